/*
 * Keeps one shared instance that edits scenes and their per-node timelines, and turns timeline
 * data into light states. Editing methods find a scene's light by node id through GJ, or a node's
 * timeline through FindTimeline, change it, then raise matching events. Most timeline edits end in
 * CalculateSceneFromScenario, which interpolates every light at the timeline set's current time O
 * and recomputes the scene's sequence step fields. Handlers subscribed in the constructor keep
 * lights, channel lists and actions in line when nodes, luminaires, control groups or sequences
 * change elsewhere. The IP and AP flags let callers suppress some events and recalculations while
 * they make several edits.
 */
namespace A
{
    using System;
    using System.Collections.Generic;

    public sealed partial class CC
    {
        // The instance of this singleton.
        private static CC instance;
        /// <summary>
        /// Backing field for IP. While true, both LM overloads and DM skip OnTimelineChanged, RJ
        /// and CalculateSceneFromScenario skip their change events, and AM stops after updating
        /// only the chosen action, with no counterpart sync and no event.
        /// </summary>
        private bool suppressNotifications;
        public bool IP
        {
            get
            {
                return suppressNotifications;
            }
            set
            {
                suppressNotifications = value;
            }
        }
        /// <summary>
        /// Backing field for AP. While true, both LM overloads and DM add or remove actions without
        /// calling CalculateSceneFromScenario, so scene lights keep their previous state until a
        /// later call recalculates. SM, IM, TM, CM, FJ and ZJ do not check this flag.
        /// </summary>
        private bool suppressCalculation;
        public bool AP
        {
            get
            {
                return suppressCalculation;
            }
            set
            {
                suppressCalculation = value;
            }
        }

        /// <summary>
        /// Private, so RP is the only way to get an instance. The constructor wires seven handlers
        /// to events on A.PP.JM; from then on, outside changes reach this class through those
        /// handlers and not through direct calls.
        /// </summary>
        private CC()
        {
            A.PP.JM.LP += OnNodesDeleted;
            A.PP.JM.CP += OnLuminaireChanged;
            A.PP.JM.IP += OnControlGroupTypeChanged;
            A.PP.JM.RP += OnSequenceChanged;
            A.PP.JM.TP += OnSequenceStepChanged;
            A.PP.JM.ZP += OnLuminaireTypeChanged;
            A.PP.JM.KP += OnLuminaireReset;
        }

        /// <summary>
        /// A Singleton should maintain a globally accessible instance of itself.
        /// Therefore the instance is returned through a public static method.
        /// </summary>
        public static CC RP
        {
            // Creates the instance on the first read, and again on the first read after TP has set
            // the field back to null.
            get
            {
                if (instance == null)
                {
                    instance = new CC();
                }
                return instance;
            }
        }

        /// <summary>
        /// When the singleton is no longer needed, it can be deleted.
        /// This method will dispose the sinleton and reinitialize it, so
        /// the program can work in a clean state once again.
        /// </summary>
        public static void TP()
        {
            // Only drops the reference. The next RP read builds a fresh instance, whose
            // constructor subscribes its own handlers. The subscriptions made by the dropped
            // instance are not removed here.
            instance = null;
        }

        /// <summary>
        /// Adds a light for nodeId to scene sceneId and returns it. Returns null when KM finds no
        /// scene, or when the user answers No to the overlap prompt. The light's class depends on
        /// which lookup recognises the node while the room's roomSettings.QP flag is set; otherwise
        /// it is a plain PJ. The new light starts with DP true and gets initial values from
        /// InitializeLightState. When the scene has a timeline set, the node also gets a timeline
        /// seeded with one or two actions.
        /// </summary>
        public PJ WP(int sceneId, int nodeId, bool updateVirtualNodes = true)
        {
            var scene = A.PP.JM.KM(sceneId);
            PJ light = null;
            if (scene != null)
            {
                // Only control groups need the overlap check; every other node type falls straight
                // through to the common add path below.
                switch (A.PP.JM.LM(nodeId))
                {
                    case SelbeZo.Data.NodeType.ControlGroup:
                        var controlGroup = A.PP.JM.ZM(nodeId);
                        // Collects the ids of scene lights that are already members of the group
                        // being added. Example: the group's D holds {4, 7} and the scene has
                        // lights for nodes 3 and 7, so overlapping ends as {7}.
                        var overlapping = new List<int>();
                        if (controlGroup != null)
                        {
                            foreach (var member in scene.LP)
                            {
                                if (controlGroup.D.Contains(member.QP))
                                {
                                    overlapping.Add(member.QP);
                                }
                            }

                            if (overlapping.Count > 0)
                            {
                                // Asking first keeps the change reversible. Answering No returns
                                // null before anything in the scene is touched; answering Yes
                                // removes each overlapping member through VP, which raises its own
                                // removal and scene-change events per member.
                                if (System.Windows.Forms.MessageBox.Show(UA.P(CA.P(115689)), UA.P(CA.P(5674)),
                                        System.Windows.Forms.MessageBoxButtons.YesNo,
                                        System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    // Removal happens after the scan, so scene.LP is never changed
                                    // while the foreach above is enumerating it.
                                    foreach (var memberId in overlapping)
                                    {
                                        VP(sceneId, memberId);
                                    }
                                }
                                else
                                {
                                    return null;
                                }
                            }
                        }

                        break;
                }

                // roomSettings is read without a null check on the next line, so AM has to return
                // settings for the room that CM reports for this scene.
                var roomId = A.PP.JM.CM(sceneId, SelbeZo.Data.NodeType.Room);
                var roomSettings = A.PP.JM.AM(roomId);
                // When the room flag is set and QM recognises the node, every scene light that QM
                // also recognises is removed first. After the add, the new node is therefore the
                // only one in the scene that QM recognises.
                if (roomSettings.QP && A.PP.JM.QM(nodeId) != null)
                {
                    var replaced = new List<int>();
                    foreach (var member in scene.LP)
                    {
                        var dynamicContent = A.PP.JM.QM(member.QP);
                        if (dynamicContent != null)
                        {
                            replaced.Add(member.QP);
                        }
                    }

                    foreach (var memberId in replaced)
                    {
                        VP(sceneId, memberId);
                    }

                    // The AD object is created here but is added to the scene only after this
                    // branch. The loop below calls TP on each OC light that is already in the
                    // scene.
                    light = new AD();
                    foreach (var member in scene.LP)
                    {
                        if (member is OC)
                        {
                            (member as OC).TP();
                        }
                    }
                }
                else if (roomSettings.QP && A.PP.JM.WM(nodeId) != null)
                {
                    // For a node that WM recognises, DP on that object returns a different node
                    // id. The light, its timeline and the raised events all use that returned id
                    // instead of the requested one.
                    var facadeNode = A.PP.JM.WM(nodeId);
                    var memberId = facadeNode.DP(roomId, sceneId, nodeId);
                    light = new OC();
                    nodeId = memberId;
                }
                else if (roomSettings.QP && A.PP.JM.EM(nodeId) != null)
                {
                    light = new OC();
                }
                else if (roomSettings.QP && A.PP.JM.ZM(nodeId) is TD)
                {
                    light = new ZC();
                }
                else
                {
                    light = new PJ();
                }

                // nodeId may have been replaced in the WM branch, so QP holds the id that was
                // actually stored.
                light.QP = nodeId;
                light.DP = true;
                InitializeLightState(light, nodeId);
                // The light is appended to LP and its timeline to Q in the same call. This keeps
                // the two lists index-aligned, which CalculateSceneFromScenario relies on when it
                // pairs LP[i] with Q[i].
                scene.LP.Add(light);
                var timelineSet = A.PP.JM.BM(sceneId);
                if ((timelineSet != null))
                {
                    var timeline = new MI();
                    timeline.C = nodeId;
                    // The timeline must be in Q before LM runs. LM finds it through FindTimeline
                    // and does nothing, returning 0, when no timeline exists for the node.
                    timelineSet.Q.Add(timeline);
                    var isDimmable = A.PP.JM.LT(nodeId);
                    // The first action sits at roomSettings.XJ.T with value 1. A second action at
                    // XJ.W is skipped only when T is zero and W is exactly one day. In that case
                    // the 00:00 call has already made LM add its own 24:00 companion. Example: T
                    // 06:00, W 22:00 on a node for which LT returns false gives actions 06:00→1
                    // and 22:00→0.
                    LM(sceneId, nodeId, roomSettings.XJ.T, 1);
                    if (roomSettings.XJ.T != TimeSpan.Zero || roomSettings.XJ.W != TimeSpan.FromDays(1))
                    {
                        if (isDimmable)
                        {
                            LM(sceneId, nodeId, roomSettings.XJ.W, 1);
                        }
                        else
                        {
                            LM(sceneId, nodeId, roomSettings.XJ.W, 0);
                        }
                    }
                }

                // Listeners hear about the added light before the scene-level and time events. All
                // three are raised whether or not a timeline was created.
                OnLightAdded(this, new CL(sceneId, nodeId));
                OnSceneChanged(this, new DL(sceneId));
                OnTimeChanged(this, new DL(sceneId));
                if (light is OC)
                {
                    // Passing false for updateVirtualNodes skips both KS calls for OC lights.
                    // Lights of every other class never trigger them.
                    if (updateVirtualNodes)
                    {
                        A.PP.JM.KS(sceneId);
                        A.PP.JM.KS(light.QP, SelbeZo.Data.VirtualNodeType.SceneMember);
                    }
                }
            }

            return light;
        }

        /// <summary>
        /// Gives a fresh PJ its starting state from the node's luminaire, or neutral values for
        /// other nodes. LM passes new JJ actions here too, so a new action starts from the same
        /// values as a newly added light. Channel levels are appended to HP and never cleared, so
        /// the object passed in is expected to start with an empty HP. Each luminaire branch reads
        /// EJ[0], so a luminaire needs at least one channel.
        /// </summary>
        private void InitializeLightState(PJ light, int nodeId)
        {
            MJ luminaire;
            if ((luminaire = A.PP.JM.TM(nodeId)) != null)
            {
                switch (luminaire.WJ)
                {
                    case SelbeZo.Data.LuminaireType.White:
                    case SelbeZo.Data.LuminaireType.Colored:
                        // White and Colored luminaires take the value from channel 0's LP, and the
                        // colour from channel 0's SP, IP and AP.
                        light.IP = luminaire.EJ[0].LP;
                        light.SP(new[] {luminaire.EJ[0].SP, luminaire.EJ[0].IP, luminaire.EJ[0].AP});
                        break;
                    case SelbeZo.Data.LuminaireType.RGBW:
                        // RGBW needs one HP entry per luminaire channel, each starting at that
                        // channel's LP. HP must be filled before SC.L and SC.P run, because both
                        // derive the colour and IP from those levels.
                        for (var channel = 0; channel < luminaire.EJ.Count; channel++)
                        {
                            light.HP.Add(luminaire.EJ[channel].LP);
                        }

                        var rgb = SC.L(luminaire, light);
                        light.SP(rgb);
                        light.IP = (float) SC.P(luminaire, light);
                        break;
                    case SelbeZo.Data.LuminaireType.VirtualRGB:
                        light.IP = luminaire.EJ[0].LP;
                        // VirtualRGB takes its colour from channel 0's QP, HP and VP, not from SP,
                        // IP and AP as the White and Colored cases do.
                        light.SP(new[] {luminaire.EJ[0].QP, luminaire.EJ[0].HP, luminaire.EJ[0].VP});
                        break;
                    case SelbeZo.Data.LuminaireType.TunableWhite:
                        light.IP = luminaire.EJ[0].LP;
                        // TunableWhite sets AP from the luminaire's YJ and leaves the colour as
                        // the PJ constructor made it. Any other luminaire type leaves the whole
                        // object unchanged.
                        light.AP = luminaire.YJ;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Nodes that are not luminaires start with IP 1 and colour (1, 1, 1). A control
                // group also gets T channel entries of 1, so its HP length matches the group's
                // channel count.
                light.IP = 1;
                light.SP(new[] {1.0f, 1.0f, 1.0f});
                RD controlGroup = A.PP.JM.ZM(nodeId);
                if (controlGroup != null)
                {
                    for (var channel = 0; channel < controlGroup.T; channel++)
                    {
                        light.HP.Add(1);
                    }
                }
            }
        }

        /// <summary>
        /// Mixes the light's channel levels into one colour and one IP value. Each channel adds
        /// level × component × weight (MP) to a running total, and the largest possible total per
        /// component is tracked alongside. Requires light.HP to have at least as many entries as
        /// luminaire.EJ.
        /// </summary>
        public void HP(PJ light, MJ luminaire)
        {
            var red = 0.0f;
            var green = 0.0f;
            var blue = 0.0f;
            var maxRed = 0.0f;
            var maxGreen = 0.0f;
            var maxBlue = 0.0f;
            for (var channel = 0; channel < luminaire.EJ.Count; channel++)
            {
                var level = light.HP[channel];
                var weight = luminaire.EJ[channel].MP;
                var channelRed = luminaire.EJ[channel].SP;
                var channelGreen = luminaire.EJ[channel].IP;
                var channelBlue = luminaire.EJ[channel].AP;
                red += level * channelRed * weight;
                maxRed += channelRed * weight;
                green += level * channelGreen * weight;
                maxGreen += channelGreen * weight;
                blue += level * channelBlue * weight;
                maxBlue += channelBlue * weight;
            }

            // Dividing by the largest possible component keeps the ratios between 0 and 1 when
            // levels are between 0 and 1. Example: channel 0 has colour (1, 0, 0), weight 1, level
            // 0.5; channel 1 has colour (0, 0, 1), weight 1, level 1. The totals are red 0.5 and
            // blue 1, each maximum is 1, so the ratios are (0.5, 0, 1).
            var maximum = Math.Max(maxRed, Math.Max(maxGreen, maxBlue));
            if (maximum > 0.0f)
            {
                var redRatio = red / maximum;
                var greenRatio = green / maximum;
                var blueRatio = blue / maximum;
                // The strongest ratio becomes IP, and the colour is rescaled so its strongest
                // component is 1. In the example, IP becomes 1 and the colour stays (0.5, 0, 1);
                // with levels 0.25 and 0.5 instead, IP would be 0.5 and the colour (0.5, 0, 1)
                // again.
                var intensity = Math.Max(redRatio, Math.Max(greenRatio, blueRatio));
                light.IP = intensity;
                if (intensity > 0.0f)
                {
                    light.SP(new[]
                        {
                            redRatio / intensity,
                            greenRatio / intensity,
                            blueRatio / intensity
                        });
                }
                else
                {
                    // With every level at zero, dividing by intensity would be a division by zero.
                    // The colour falls back to the full-output mix instead, so the example gives
                    // (1, 0, 1) with IP 0.
                    light.SP(new[]
                        {
                            maxRed / maximum,
                            maxGreen / maximum,
                            maxBlue / maximum
                        });
                }
            }
            else
            {
                // No channel can contribute anything, so the colour is black. In this branch IP is
                // left as it was.
                light.SP(new[] {0.0f, 0.0f, 0.0f});
            }
        }

        /// <summary>
        /// Removes node nodeId's light and timeline from scene sceneId. deleteNode works in three
        /// states. Null deletes the node through RL only when the removed light is an OC. True
        /// always deletes it. False never does. Only the first matching light and the first
        /// matching timeline are removed. The break after each Remove is needed, because continuing
        /// a foreach over a list just changed throws. When KM finds a scene, the events are raised
        /// even if no light matched.
        /// </summary>
        public void VP(int sceneId, int nodeId, bool? deleteNode = null)
        {
            UC scene = A.PP.JM.KM(sceneId);
            if (scene != null)
            {
                foreach (PJ light in scene.LP)
                {
                    if (light.QP == nodeId)
                    {
                        if (deleteNode == null)
                        {
                            if (light is OC)
                            {
                                deleteNode = true;
                            }
                        }

                        scene.LP.Remove(light);
                        break;
                    }
                }

                XS timelineSet = A.PP.JM.BM(sceneId);
                if (timelineSet != null)
                {
                    foreach (MI timeline in timelineSet.Q)
                    {
                        if (timeline.C == nodeId)
                        {
                            timelineSet.Q.Remove(timeline);
                            break;
                        }
                    }
                }

                // deleteNode stays null when no light matched, or when the matched light is not an
                // OC; then RL is not called.
                if (deleteNode != null)
                {
                    if ((bool) deleteNode)
                    {
                        A.PP.JM.RL(nodeId);
                    }
                }

                OnLightRemoved(this, new CL(sceneId, nodeId));
                OnSceneChanged(this, new DL(sceneId));
            }
        }

        /// <summary>
        /// Tells whether nodeId may be added to scene sceneId. Returns false when any of these
        /// hold: the node's room differs from the scene's room; KM finds no scene; the node is a
        /// control group whose S is None; the group shares a member with any control group already
        /// in the scene; the node already has a light in the scene; or the node is a member of a
        /// non-TD control group already in the scene. Example: the scene holds group 10 with D {4,
        /// 7}, so node 7 returns false.
        /// </summary>
        public bool EP(int sceneId, int nodeId)
        {
            UC scene = A.PP.JM.KM(sceneId);
            var roomId = A.PP.JM.CM(sceneId, SelbeZo.Data.NodeType.Room);
            if (roomId != A.PP.JM.CM(nodeId, SelbeZo.Data.NodeType.Room))
            {
                return false;
            }

            if (scene != null)
            {
                if (A.PP.JM.LM(nodeId) == SelbeZo.Data.NodeType.ControlGroup)
                {
                    RD controlGroup = A.PP.JM.ZM(nodeId);
                    if (controlGroup.S == SelbeZo.Data.LuminaireType.None)
                    {
                        return false;
                    }

                    // Group-to-group overlap is checked against every control group already in the
                    // scene, TD groups included. The membership check further down skips TD
                    // groups.
                    foreach (PJ light in scene.LP)
                    {
                        if (A.PP.JM.LM(light.QP) == SelbeZo.Data.NodeType.ControlGroup)
                        {
                            RD existingGroup = A.PP.JM.ZM(light.QP);
                            foreach (int memberId in controlGroup.D)
                            {
                                if (existingGroup.D.Contains(memberId))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                foreach (PJ light in scene.LP)
                {
                    if (light.QP == nodeId)
                    {
                        return false;
                    }

                    if (A.PP.JM.LM(light.QP) == SelbeZo.Data.NodeType.ControlGroup)
                    {
                        RD existingGroup = A.PP.JM.ZM(light.QP);
                        if (existingGroup is TD)
                        {
                            continue;
                        }

                        if (existingGroup.D.Contains(nodeId))
                        {
                            return false;
                        }
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Raised through OnLightAdded from WP, after the light and its timeline are in place.
        /// </summary>
        public event EventHandler<CL> D;

        private void OnLightAdded(object sender, CL e)
        {
            if (D != null)
            {
                D(sender, e);
            }
        }

        /// <summary>
        /// Raised through OnLightRemoved from VP, and from OnNodesDeleted once for each light it
        /// removes.
        /// </summary>
        public event EventHandler<CL> C;

        private void OnLightRemoved(object sender, CL e)
        {
            if (C != null)
            {
                C(sender, e);
            }
        }

        /// <summary>
        /// Assigns sequence sequenceId to the scene, sets RP to true and raises S before even
        /// looking the sequence up. When the sequence is found and the scene has a timeline set,
        /// every step id is appended to H, with no clearing and no check for ids already there, and
        /// the scene is recalculated. Without a timeline set, SP points at the first step and a
        /// scene change is raised. When the sequence is not found, only S is raised.
        /// </summary>
        public void ZP(int sceneId, int sequenceId)
        {
            UC scene = A.PP.JM.KM(sceneId);
            if (scene != null)
            {
                scene.CP = sequenceId;
                scene.RP = true;
                OnSequenceAssigned(this, new DL(sceneId));
                YC sequence = A.PP.JM.YM(sequenceId);
                if (sequence != null)
                {
                    XS timelineSet = A.PP.JM.BM(sceneId);
                    if (timelineSet != null)
                    {
                        foreach (DI step in sequence.C)
                        {
                            timelineSet.H.Add(step.D);
                        }

                        // The timeline path raises no scene change here;
                        // CalculateSceneFromScenario raises it at its end, unless IP is set.
                        CalculateSceneFromScenario(sceneId);
                    }
                    else
                    {
                        if (sequence.C.Count > 0)
                        {
                            scene.SP = sequence.C[0].D;
                        }

                        OnSceneChanged(this, new DL(sceneId));
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when KM finds the scene and that scene's CP is 0. Any other case
        /// returns false.
        /// </summary>
        public bool KP(int sceneId, int nodeId)
        {
            UC scene = A.PP.JM.KM(sceneId);
            if (scene != null)
            {
                if (scene.CP == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Undoes ZP for the scene: CP and SP go to 0, RP to false, and the timeline set's selected
        /// step ids in H are cleared. Listeners get the sequence event first, then the scene
        /// change.
        /// </summary>
        public void BP(int sceneId, int sequenceId)
        {
            UC scene = A.PP.JM.KM(sceneId);
            if (scene != null)
            {
                scene.CP = 0;
                scene.SP = 0;
                scene.RP = false;
                XS timelineSet = A.PP.JM.BM(sceneId);
                if (timelineSet != null)
                {
                    timelineSet.H.Clear();
                }

                OnSequenceAssigned(this, new DL(sceneId));
                OnSceneChanged(this, new DL(sceneId));
            }
        }

        public void NP(int sceneId, int nodeId, bool active)
        {
            UC scene = A.PP.JM.KM(sceneId);
            if (scene != null)
            {
                // Comparing first means a call that repeats the current value raises no scene
                // change.
                if (scene.RP != active)
                {
                    scene.RP = active;
                    OnSceneChanged(this, new DL(sceneId));
                }
            }
        }

        /// <summary>
        /// Jumps to step stepId by setting SP. AP is set to 1, the same field
        /// CalculateSceneFromScenario fills with the fraction of time left until the next step.
        /// </summary>
        public void UP(int sceneId, int nodeId, int stepId)
        {
            UC scene = A.PP.JM.KM(sceneId);
            if (scene != null)
            {
                scene.SP = stepId;
                scene.AP = 1;
                OnSceneChanged(this, new DL(sceneId));
            }
        }

        /// <summary>
        /// Selects or deselects step stepId in the timeline set's H list and recalculates.
        /// Selecting appends the id and sorts, which keeps H ascending but does not stop an id
        /// being listed twice. Deselecting removes only the first occurrence. The recalculation
        /// runs even when nothing in H changed.
        /// </summary>
        public void FJ(int sceneId, int nodeId, int stepId, bool selected)
        {
            XS timelineSet = A.PP.JM.BM(sceneId);
            if ((timelineSet != null))
            {
                if (selected)
                {
                    timelineSet.H.Add(stepId);
                    timelineSet.H.Sort();
                }
                else
                {
                    timelineSet.H.Remove(stepId);
                }

                CalculateSceneFromScenario(sceneId);
            }
        }

        /// <summary>
        /// Raised through OnSequenceAssigned from ZP, BP and OnNodesDeleted.
        /// </summary>
        public event EventHandler<DL> S;

        private void OnSequenceAssigned(object sender, DL e)
        {
            if (S != null)
            {
                S(sender, e);
            }
        }

        /// <summary>
        /// Handles a change to sequence e.P in every scene that uses it. A scene with a timeline
        /// set keeps only the selected step ids that still exist, in the sequence's order. Example:
        /// H {9, 3} and the sequence now holds steps 3 and 5, so H becomes {3}. Scenes without a
        /// timeline set get their SP checked instead. Each scene from KM is used without a null
        /// check, so every id from UM has to resolve.
        /// </summary>
        private void OnSequenceChanged(object sender, CS e)
        {
            YC sequence = A.PP.JM.YM(e.P);
            if (sequence != null)
            {
                foreach (int sceneId in A.PP.JM.UM())
                {
                    UC scene = A.PP.JM.KM(sceneId);
                    if (scene.CP == e.P)
                    {
                        XS timelineSet = A.PP.JM.BM(sceneId);
                        if (timelineSet != null)
                        {
                            // H is copied before clearing because it is rebuilt from the
                            // sequence's own step list; reading from H while adding to it would
                            // not work.
                            List<int> selectedSteps = new List<int>();
                            selectedSteps.AddRange(timelineSet.H);
                            timelineSet.H.Clear();
                            foreach (DI step in sequence.C)
                            {
                                if (selectedSteps.Contains(step.D))
                                {
                                    timelineSet.H.Add(step.D);
                                }
                            }

                            CalculateSceneFromScenario(sceneId);
                        }
                        else
                        {
                            if (scene.SP != 0)
                            {
                                bool stepExists = false;
                                foreach (DI step in sequence.C)
                                {
                                    if (step.D == scene.SP)
                                    {
                                        stepExists = true;
                                        break;
                                    }
                                }

                                // The current step no longer exists, so SP moves to the first
                                // step, or to 0 when the sequence is empty. Dynamic scenes are
                                // recalculated, which raises their scene change at the end; any
                                // other scene only needs the event.
                                if (!stepExists)
                                {
                                    if (sequence.C.Count > 0)
                                    {
                                        scene.SP = sequence.C[0].D;
                                    }
                                    else
                                    {
                                        scene.SP = 0;
                                    }

                                    switch (A.PP.JM.LM(sceneId))
                                    {
                                        case SelbeZo.Data.NodeType.DynamicScene:
                                            CalculateSceneFromScenario(sceneId);
                                            break;
                                        default:
                                            OnSceneChanged(this, new DL(sceneId));
                                            break;
                                    }
                                }
                            }
                            else if (sequence.C.Count > 0)
                            {
                                scene.SP = sequence.C[0].D;
                                switch (A.PP.JM.LM(sceneId))
                                {
                                    case SelbeZo.Data.NodeType.DynamicScene:
                                        CalculateSceneFromScenario(sceneId);
                                        break;
                                    default:
                                        OnSceneChanged(this, new DL(sceneId));
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes only scenes whose sequence is e.J and whose current step SP is e.L. Dynamic
        /// scenes are recalculated; others just raise a scene change. Changes to steps other than
        /// the current one are ignored here.
        /// </summary>
        private void OnSequenceStepChanged(object sender, IS e)
        {
            foreach (int sceneId in A.PP.JM.UM())
            {
                UC scene = A.PP.JM.KM(sceneId);
                if (scene.CP == e.J)
                {
                    if (scene.SP == e.L)
                    {
                        switch (A.PP.JM.LM(sceneId))
                        {
                            case SelbeZo.Data.NodeType.DynamicScene:
                                CalculateSceneFromScenario(sceneId);
                                break;
                            default:
                                OnSceneChanged(this, new DL(sceneId));
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changes no state. It calls BM for the node and raises the light, scenario-light and
        /// scene events, in the same order the editing methods use.
        /// </summary>
        public void XJ(int sceneId, int nodeId)
        {
            BM(sceneId, nodeId);
            OnLightChanged(this, new CL(sceneId, nodeId));
            OnScenarioLightChanged(this, new CL(sceneId, nodeId));
            OnSceneChanged(this, new DL(sceneId));
        }

        /// <summary>
        /// Switches the light's DP. For a node where LT returns false, the value jumps to 1 or 0
        /// through DJ, and DJ raises its own events first; the following assignment repeats what DJ
        /// already stored. For other nodes DJ receives the unchanged IP, so DJ returns early. In
        /// both cases BM and the light and scene events follow, so one call can raise those events
        /// twice.
        /// </summary>
        public void LJ(int sceneId, int nodeId, bool on)
        {
            var light = GJ(sceneId, nodeId);
            if (light != null)
            {
                if (light.DP != on)
                {
                    light.DP = on;
                    if (A.PP.JM.LT(nodeId) == false)
                    {
                        if (on)
                        {
                            DJ(sceneId, nodeId, 1.0f);
                            light.IP = 1.0f;
                        }
                        else
                        {
                            DJ(sceneId, nodeId, 0.0f);
                            light.IP = 0.0f;
                        }
                    }
                    else
                    {
                        DJ(sceneId, nodeId, light.IP);
                    }

                    BM(sceneId, nodeId);
                    OnLightChanged(this, new CL(sceneId, nodeId));
                    OnSceneChanged(this, new DL(sceneId));
                }
            }
        }

        /// <summary>
        /// Sets IP and raises events only when the value differs. Setting exactly 0 also zeroes
        /// every HP channel; a later non-zero value does not restore them.
        /// </summary>
        public void DJ(int sceneId, int nodeId, float intensity)
        {
            var light = GJ(sceneId, nodeId);
            if (light != null)
            {
                if (light.IP != intensity)
                {
                    light.IP = intensity;
                    if (intensity == 0)
                    {
                        for (var channel = 0; channel < light.HP.Count; channel++)
                        {
                            light.HP[channel] = 0;
                        }
                    }

                    BM(sceneId, nodeId);
                    OnLightChanged(this, new CL(sceneId, nodeId));
                    OnScenarioLightChanged(this, new CL(sceneId, nodeId));
                    OnSceneChanged(this, new DL(sceneId));
                }
            }
        }

        /// <summary>
        /// Same change-only pattern as DJ, applied to AP.
        /// </summary>
        public void CJ(int sceneId, int nodeId, int colorTemperature)
        {
            PJ light = GJ(sceneId, nodeId);
            if (light != null)
            {
                if (light.AP != colorTemperature)
                {
                    light.AP = colorTemperature;
                    BM(sceneId, nodeId);
                    OnLightChanged(this, new CL(sceneId, nodeId));
                    OnScenarioLightChanged(this, new CL(sceneId, nodeId));
                    OnSceneChanged(this, new DL(sceneId));
                }
            }
        }

        /// <summary>
        /// Returns the light's IP, or -1 when no scene or light is found for the two ids.
        /// </summary>
        public float SJ(int sceneId, int nodeId)
        {
            PJ light = GJ(sceneId, nodeId);
            if (light != null)
            {
                return light.IP;
            }

            return -1;
        }

        /// <summary>
        /// True when time lies between the timeline set's W.WP and W.QP, both ends included.
        /// Example: a range of 06:00 to 18:00 gives true at 18:00 and false at 18:01. Without a
        /// timeline set the result is false.
        /// </summary>
        private bool IsInTimeRange(int sceneId, TimeSpan time)
        {
            XS timelineSet = A.PP.JM.BM(sceneId);
            if (timelineSet != null)
            {
                if (time >= timelineSet.W.WP)
                {
                    if (time <= timelineSet.W.QP)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes colour component component through SP(component, value) when it differs from
        /// CP[component]. component is used as an index into CP without checks, so it has to be a
        /// valid index.
        /// </summary>
        public void AJ(int sceneId, int nodeId, int component, float value)
        {
            PJ light = GJ(sceneId, nodeId);
            if (light != null)
            {
                if (light.CP[component] != value)
                {
                    light.SP(component, value);
                    BM(sceneId, nodeId);
                    OnLightChanged(this, new CL(sceneId, nodeId));
                    OnScenarioLightChanged(this, new CL(sceneId, nodeId));
                    OnSceneChanged(this, new DL(sceneId));
                }
            }
        }

        /// <summary>
        /// Sets one HP channel and recomputes IP. Luminaire nodes use SC.L and SC.P on the light
        /// itself. For other nodes found by ZM, each member gets a temporary PJ holding a copy of
        /// the group's levels; its IP is worked out against the member's luminaire, and the average
        /// divides by the full member count. Example: three members, two found with values 0.6 and
        /// 0.9, one not found by TM, gives (0.6 + 0.9) / 3 = 0.5. Events are skipped while IP is
        /// set.
        /// </summary>
        public void RJ(int sceneId, int nodeId, int channel, float value)
        {
            PJ light = GJ(sceneId, nodeId);
            if (light != null)
            {
                if (light.HP[channel] != value)
                {
                    light.HP[channel] = value;
                    switch (A.PP.JM.LM(nodeId))
                    {
                        case SelbeZo.Data.NodeType.LuminaireGroup:
                        case SelbeZo.Data.NodeType.SingleLuminaire:
                            MJ luminaire = A.PP.JM.TM(nodeId);
                            float[] rgb = SC.L(luminaire, light);
                            light.SP(rgb);
                            light.IP = (float) SC.P(luminaire, light);
                            break;
                        default:
                            float average = 0.0f;
                            RD controlGroup = A.PP.JM.ZM(nodeId);
                            if (controlGroup != null)
                            {
                                foreach (int memberId in controlGroup.D)
                                {
                                    PJ memberLight = new PJ();
                                    memberLight.HP.AddRange(light.HP);
                                    MJ memberLuminaire = A.PP.JM.TM(memberId);
                                    if (memberLuminaire != null)
                                    {
                                        float[] memberRgb = SC.L(memberLuminaire, memberLight);
                                        memberLight.SP(memberRgb);
                                        memberLight.IP = (float) SC.P(memberLuminaire, memberLight);
                                        average += memberLight.IP / controlGroup.D.Count;
                                    }
                                }

                                light.IP = average;
                            }

                            break;
                    }

                    if (IP == false)
                    {
                        BM(sceneId, nodeId);
                        OnLightChanged(this, new CL(sceneId, nodeId));
                        OnScenarioLightChanged(this, new CL(sceneId, nodeId));
                        OnSceneChanged(this, new DL(sceneId));
                    }
                }
            }
        }

        /// <summary>
        /// Raised through OnLightChanged from every light edit, from recalculation when the time is
        /// in range, and from the luminaire and reset handlers.
        /// </summary>
        public event EventHandler<CL> T;

        private void OnLightChanged(object sender, CL e)
        {
            if (T != null)
            {
                T(sender, e); // Refresh the display
            }
        }

        /// <summary>
        /// Raised only by RM, after a light has been overwritten from an action.
        /// </summary>
        public event EventHandler<CL> W;

        private void OnLightRestored(object sender, CL e)
        {
            if (W != null)
            {
                W(sender, e);
            }
        }

        /// <summary>
        /// Raised only by the direct editing methods: XJ, DJ, CJ, AJ and RJ.
        /// </summary>
        public event EventHandler<CL> Q;

        private void OnScenarioLightChanged(object sender, CL e)
        {
            if (Q != null)
            {
                Q(sender, e); // Refresh the scenario
            }
        }

        /// <summary>
        /// Raised only from OnSceneChanged, as the first of its notifications.
        /// </summary>
        public event EventHandler<DL> H;

        private void OnLightListChanged(object sender, DL e)
        {
            if (H != null)
            {
                H(sender, e); // Refresh the lightlist
            }
        }

        /// <summary>
        /// O and K are both raised by OnSceneChanged, O first, after the room has been passed to YS
        /// with false.
        /// </summary>
        public event EventHandler<DL> O;

        public event EventHandler<DL> K;

        /// <summary>
        /// Every scene-level change goes through here. The order is fixed: H listeners first, then
        /// YS for the scene's room, then O and K.
        /// </summary>
        private void OnSceneChanged(object sender, DL e)
        {
            OnLightListChanged(sender, e);
            int roomId = A.PP.JM.CM(e.P, SelbeZo.Data.NodeType.Room);
            A.PP.JM.YS(roomId, false);
            if (null != O)
            {
                O(sender, e);
            }

            if (null != K)
            {
                K(sender, e);
            }
        }

        /// <summary>
        /// Public way for callers to raise the full scene-change sequence without changing
        /// anything.
        /// </summary>
        public void EJ(int sceneId)
        {
            OnSceneChanged(this, new DL(sceneId));
        }

        /// <summary>
        /// Linear search for the first light whose QP equals nodeId. Returns null when no scene is
        /// found or no light matches. Almost every light edit in this class starts here.
        /// </summary>
        public PJ GJ(int sceneId, int nodeId)
        {
            UC scene = A.PP.JM.KM(sceneId);
            if (scene != null)
            {
                foreach (PJ light in scene.LP)
                {
                    if (light.QP == nodeId)
                    {
                        return light;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Brings lights and actions in line with the new type of luminaire e.P. When HM returns a
        /// group id above 0, every id that VM lists for that group counts as affected; otherwise
        /// only e.P does. The scene from KM is used without a null check. Each scene that had a
        /// light changed raises one scene change after its lights are processed.
        /// </summary>
        private void OnLuminaireTypeChanged(object sender, CS e)
        {
            MJ luminaire = A.PP.JM.TM(e.P);
            int groupId = A.PP.JM.HM(e.P);
            if (luminaire != null)
            {
                foreach (int sceneId in A.PP.JM.UM())
                {
                    bool changed = false;
                    UC scene = A.PP.JM.KM(sceneId);
                    List<int> affectedIds = new List<int>();
                    if (groupId > 0)
                    {
                        affectedIds.AddRange(A.PP.JM.VM(groupId));
                    }
                    else
                    {
                        affectedIds.Add(e.P);
                    }

                    foreach (PJ light in scene.LP)
                    {
                        if (affectedIds.Contains(light.QP))
                        {
                            switch (luminaire.WJ)
                            {
                                case SelbeZo.Data.LuminaireType.RGBW:
                                {
                                    // RGBW lights need exactly one HP entry per channel. Extra
                                    // entries are removed from the end, and missing ones are
                                    // filled with that channel's LP. Example: 5 entries on a
                                    // 4-channel luminaire drop the last one; 2 entries gain
                                    // EJ[2].LP and EJ[3].LP.
                                    if (light.HP.Count != luminaire.EJ.Count)
                                    {
                                        while (light.HP.Count > luminaire.EJ.Count)
                                        {
                                            light.HP.RemoveAt(light.HP.Count - 1);
                                        }

                                        for (int channel = light.HP.Count; channel < luminaire.EJ.Count; channel++)
                                        {
                                            light.HP.Add(luminaire.EJ[channel].LP);
                                        }
                                    }

                                    float[] rgb = SC.L(luminaire, light);
                                    light.SP(rgb);
                                    light.IP = (float) SC.P(luminaire, light);
                                    OnLightChanged(this, new CL(sceneId, light.QP));
                                    changed = true;
                                }
                                    break;
                                default:
                                    // Other types have no per-channel levels, so HP is emptied. A
                                    // light whose HP is already empty counts as unchanged.
                                    if (light.HP.Count > 0)
                                    {
                                        light.HP.Clear();
                                        OnLightChanged(this, new CL(sceneId, light.QP));
                                        changed = true;
                                    }

                                    break;
                            }
                        }
                    }

                    if (changed)
                    {
                        OnSceneChanged(this, new DL(sceneId));
                    }

                    XS timelineSet = A.PP.JM.BM(sceneId);
                    if (timelineSet != null)
                    {
                        changed = false;
                        foreach (MI timeline in timelineSet.Q)
                        {
                            // Timelines are matched on e.P alone, unlike the lights above, which
                            // use the whole affected list. Only the first matching timeline is
                            // processed, because of the break after it.
                            if (timeline.C == e.P)
                            {
                                foreach (JJ action in timeline.S)
                                {
                                    switch (luminaire.WJ)
                                    {
                                        case SelbeZo.Data.LuminaireType.RGBW:
                                        {
                                            if (action.HP.Count != luminaire.EJ.Count)
                                            {
                                                while (action.HP.Count > luminaire.EJ.Count)
                                                {
                                                    action.HP.RemoveAt(action.HP.Count - 1);
                                                }

                                                for (int channel = action.HP.Count; channel < luminaire.EJ.Count; channel++)
                                                {
                                                    action.HP.Add(luminaire.EJ[channel].LP);
                                                }
                                            }

                                            // Actions get the same resizing as lights, then the
                                            // first three values from SC.L and the IP from SC.P.
                                            // Every RGBW action marks the timeline as changed,
                                            // even when nothing differed.
                                            float[] actionRgb = SC.L(luminaire, (PJ) action);
                                            action.CP[0] = actionRgb[0];
                                            action.CP[1] = actionRgb[1];
                                            action.CP[2] = actionRgb[2];
                                            action.IP = (float) SC.P(luminaire, action);
                                            changed = true;
                                        }
                                            break;
                                        default:
                                            if (action.HP.Count > 0)
                                            {
                                                action.HP.Clear();
                                                changed = true;
                                            }

                                            break;
                                    }

                                    // The second switch runs after the first. For White and
                                    // Colored, each action's colour is reset to channel 0's SP, IP
                                    // and AP.
                                    switch (luminaire.WJ)
                                    {
                                        case SelbeZo.Data.LuminaireType.Colored:
                                        case SelbeZo.Data.LuminaireType.White:
                                            action.CP[0] = luminaire.EJ[0].SP;
                                            action.CP[1] = luminaire.EJ[0].IP;
                                            action.CP[2] = luminaire.EJ[0].AP;
                                            break;
                                        default:
                                            break;
                                    }
                                }

                                break;
                            }
                        }

                        if (changed)
                        {
                            OnTimelineChanged(this, new CL(sceneId, e.P));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds node e.P's timeline in the scene that GI returns. All actions are cleared, then
        /// LM adds one at roomSettings.XJ.T with value 1 and one at XJ.W with 1 or 0, depending on
        /// LT. Unlike WP, both calls always run. Nothing happens unless the scene has both a light
        /// and a timeline for the node.
        /// </summary>
        private void OnLuminaireReset(object sender, CS e)
        {
            int sceneId = A.PP.JM.GI();
            XS timelineSet = A.PP.JM.BM(sceneId);
            UC scene = A.PP.JM.KM(sceneId);
            if (timelineSet != null)
            {
                PJ light = null;
                foreach (PJ candidate in scene.LP)
                {
                    if (candidate.QP == e.P)
                    {
                        light = candidate;
                        break;
                    }
                }

                MI timeline = null;
                foreach (MI candidateTimeline in timelineSet.Q)
                {
                    if (candidateTimeline.C == e.P)
                    {
                        timeline = candidateTimeline;
                        break;
                    }
                }

                if ((light != null) && (timeline != null))
                {
                    var roomSettings = A.PP.JM.AM(A.PP.JM.CM(e.P, SelbeZo.Data.NodeType.Room));
                    bool isDimmable = A.PP.JM.LT(e.P);
                    // The actions are cleared before LM runs, so LM's 00:00 and 24:00 companion
                    // checks see an empty timeline and add companions as needed.
                    timeline.S.Clear();
                    LM(sceneId, e.P, roomSettings.XJ.T, 1.0f);
                    if (isDimmable)
                    {
                        LM(sceneId, e.P, roomSettings.XJ.W, 1.0f);
                    }
                    else
                    {
                        LM(sceneId, e.P, roomSettings.XJ.W, 0.0f);
                    }

                    OnLightChanged(this, new CL(sceneId, e.P));
                    OnTimelineChanged(this, new CL(sceneId, e.P));
                }
            }
        }

        /// <summary>
        /// Moves the scene's current timeline time O. Recalculation and the time event happen only
        /// when the value actually changes.
        /// </summary>
        public void ZJ(int sceneId, TimeSpan time)
        {
            XS timelineSet = A.PP.JM.BM(sceneId);
            if (timelineSet != null)
            {
                if (timelineSet.O != time)
                {
                    timelineSet.O = time;
                    CalculateSceneFromScenario(sceneId);
                    OnTimeChanged(this, new DL(sceneId));
                }
            }
        }

        /// <summary>
        /// Returns O, or a zero TimeSpan when the scene has no timeline set.
        /// </summary>
        public TimeSpan KJ(int sceneId)
        {
            XS timelineSet = A.PP.JM.BM(sceneId);
            if (timelineSet != null)
            {
                return timelineSet.O;
            }

            return new TimeSpan();
        }

        public bool IsCalculatingSceneFromScenario { get; internal set; }

        /// <summary>
        /// Recomputes the scene from its timelines at time O. QZ.P is called with true first and
        /// with false in the finally block, so the second call runs even if something in between
        /// throws. Lights and timelines are paired by index, so scene.LP and timelineSet.Q must
        /// have the same order, and Q at least as many entries as LP.
        /// </summary>
        private void CalculateSceneFromScenario(int sceneId)
        {
            try
            {
                QZ.P(this, true); // Lock
                XS timelineSet = A.PP.JM.BM(sceneId);
                if (timelineSet != null)
                {
                    UC scene = A.PP.JM.KM(sceneId);
                    if (scene != null)
                    {
                        for (var index = 0; index < scene.LP.Count; index++)
                        {
                            InterpolateLight(scene.LP[index], timelineSet.Q[index], timelineSet.O);
                            // Lights are always recalculated, but a light change is reported only
                            // while O is inside the range that IsInTimeRange checks.
                            if (IsInTimeRange(sceneId, timelineSet.O))
                            {
                                OnLightChanged(this, new CL(sceneId, scene.LP[index].QP));
                            }
                        }

                        if (scene.CP != 0)
                        {
                            YC sequence = A.PP.JM.YM(scene.CP);
                            if (sequence != null && sequence.C.Count > 0)
                            {
                                // The sequence window runs from the first step's time minus W.EP
                                // to the last step's time plus W.GP, and is written onto the
                                // sequence object itself. The code takes C[0] as the earliest step
                                // and the last entry as the latest, so C has to be ordered by T.
                                sequence.S = sequence.C[0].T - timelineSet.W.EP;
                                sequence.T = sequence.C[sequence.C.Count - 1].T + timelineSet.W.GP;
                            }

                            if (sequence != null)
                            {
                                int previousStep = -1, nextStep = -1;
                                // Outside the window both step fields are set to -1 and AP keeps
                                // its old value.
                                if ((timelineSet.O < sequence.S) || (timelineSet.O > sequence.T))
                                {
                                    scene.IP = -1;
                                    scene.SP = -1;
                                }
                                else
                                {
                                    TimeSpan previousTime = sequence.S, nextTime = sequence.T;
                                    // Only steps whose id is in H count. The last counted step at
                                    // or before O becomes previous, and the first counted step
                                    // after O becomes next. When no step qualifies, previous or
                                    // next stays -1 and the window edge is used as its time.
                                    foreach (DI step in sequence.C)
                                    {
                                        if (timelineSet.H.Contains(step.D) == false)
                                        {
                                            continue;
                                        }

                                        if (step.T > timelineSet.O)
                                        {
                                            nextStep = step.D;
                                            nextTime = step.T;
                                            break;
                                        }
                                        else
                                        {
                                            previousStep = step.D;
                                            previousTime = step.T;
                                        }
                                    }

                                    scene.SP = previousStep;
                                    scene.IP = nextStep;
                                    // AP is the fraction of the gap still left. Example: steps 1
                                    // at 08:00 and 2 at 10:00, O 09:00, gives (36000 − 32400) /
                                    // (36000 − 28800) = 0.5. With the window starting at 07:30 and
                                    // O 07:45, previous is -1 and AP = 15/30 = 0.5. When both
                                    // times are equal, the float division gives Infinity or NaN
                                    // rather than throwing.
                                    scene.AP = (float) (nextTime.TotalSeconds - timelineSet.O.TotalSeconds) /
                                               (float) (nextTime.TotalSeconds - previousTime.TotalSeconds);
                                }
                            }
                        }

                        if (IP == false)
                        {
                            OnSceneChanged(this, new DL(sceneId));
                        }
                    }
                }
            }
            finally
            {
                QZ.P(this, false); // Unlock
            }
        }

        /// <summary>
        /// Raised through OnTimeChanged from WP, ZJ and IM.
        /// </summary>
        public event EventHandler<DL> N;

        private void OnTimeChanged(object sender, DL e)
        {
            if (N != null)
            {
                N(sender, e);
            }
        }

        /// <summary>
        /// Sets the light from its timeline at the given time, assuming timeline.S is sorted by
        /// time. With no actions, DP becomes false and IP is the luminaire's channel 0 XP, or 0
        /// when the node has no luminaire. Before the first action or after the last, DP becomes
        /// false, IP 0 and AP 6500, and the colour and channel levels come from the last action.
        /// Copying runs over light.HP's count, so each action needs at least that many HP entries.
        /// </summary>
        private void InterpolateLight(PJ light, MI timeline, TimeSpan time)
        {
            int actionCount = timeline.S.Count;
            if (actionCount == 0)
            {
                MJ luminaire = A.PP.JM.TM(light.QP);
                light.DP = false;
                light.IP = ((luminaire != null) ? (luminaire.EJ[0].XP) : 0.0f);
                return;
            }

            if ((actionCount == 0) || (time < timeline.S[0].EP || time > timeline.S[actionCount - 1].EP))
            {
                JJ lastAction = timeline.S[actionCount - 1];
                light.DP = false;
                light.IP = 0.0f;
                light.AP = 6500;
                light.SP(lastAction.CP);
                for (int channel = 0; channel < light.HP.Count; channel++)
                {
                    light.HP[channel] = lastAction.HP[channel];
                }

                return;
            }

            light.DP = true;
            // The scan runs backwards. A time equal to an action's time applies that action
            // directly, so when two actions share a time, the later one in the list wins.
            // Otherwise the pair that brackets the time is blended.
            for (var index = actionCount - 1; index >= 0; --index)
            {
                if (time <= timeline.S[index].EP)
                {
                    if (time == timeline.S[index].EP)
                    {
                        ApplyAction(light, timeline.S[index]);
                        return;
                    }
                    else if (index > 0)
                    {
                        if (time > timeline.S[index - 1].EP)
                        {
                            // The ratio is measured in ticks between the two actions. Example:
                            // actions at 06:00 and 08:00 with time 07:30 give 1.5 h / 2 h = 0.75
                            // toward the later action.
                            float ratio = (float) (time - timeline.S[index - 1].EP).Ticks /
                                          (float) (timeline.S[index].EP - timeline.S[index - 1].EP).Ticks;
                            BlendActions(light, timeline.S[index - 1], timeline.S[index], ratio);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies one action onto the light. IP and AP are always taken. For a TunableWhite
        /// luminaire, or a control group of that type, the colour comes from VI.J(action.AP), with
        /// each integer component scaled by the same constant; any other node copies the action's
        /// CP. Channel levels copy over action.HP's count, so the light needs at least that many
        /// entries.
        /// </summary>
        private void ApplyAction(PJ light, JJ action)
        {
            var isDimmable = A.PP.JM.LT(light.QP);
            light.IP = action.IP;
            light.AP = action.AP;
            MJ luminaire = A.PP.JM.TM(light.QP);
            RD controlGroup = A.PP.JM.ZM(light.QP);
            if (((luminaire != null) && (luminaire.WJ == SelbeZo.Data.LuminaireType.TunableWhite)) ||
                ((controlGroup != null) && (controlGroup.S == SelbeZo.Data.LuminaireType.TunableWhite)))
            {
                int[] rgb = VI.J(action.AP);
                light.SP(new[]
                    {
                        0.003921569f * rgb[0],
                        0.003921569f * rgb[1],
                        0.003921569f * rgb[2]
                    });
            }
            else
            {
                light.SP(action.CP);
            }

            for (var channel = 0; channel < action.HP.Count; channel++)
            {
                light.HP[channel] = action.HP[channel];
            }

            // For a node where LT returns false, DP is true only when IP is exactly 1. Any other
            // stored value, 0.5 for example, leaves the light off.
            if (isDimmable == false)
            {
                light.DP = (light.IP == 1);
            }
        }

        /// <summary>
        /// Blends two neighbouring actions for a time between them. When LT returns true, each
        /// value is (1 − ratio) × from + ratio × to. Example: ratio 0.25 with IP going from 0.2 to
        /// 1.0 gives 0.4. AP from 3000 to 5000 at ratio 1/3 gives 3666.67, and the int cast
        /// truncates it to 3666. When LT returns false, nothing is blended: the earlier action's
        /// values hold until the next action's time.
        /// </summary>
        private void BlendActions(PJ light, JJ from, JJ to, float ratio)
        {
            bool isDimmable = A.PP.JM.LT(light.QP);
            if (isDimmable)
            {
                light.AP = (int) ((1 - ratio) * from.AP + ratio * to.AP);
                light.IP = (1 - ratio) * from.IP + ratio * to.IP;
                MJ luminaire = A.PP.JM.TM(light.QP);
                RD controlGroup = A.PP.JM.ZM(light.QP);
                if (((luminaire != null) && (luminaire.WJ == SelbeZo.Data.LuminaireType.TunableWhite)) ||
                    ((controlGroup != null) && (controlGroup.S == SelbeZo.Data.LuminaireType.TunableWhite)))
                {
                    // TunableWhite colours are blended after VI.J has turned each AP into a
                    // colour, so the blend follows the two converted colours rather than a
                    // converted blended AP.
                    int[] fromRgb = VI.J(from.AP);
                    int[] toRgb = VI.J(to.AP);
                    light.SP(new[]
                        {
                            (1 - ratio) * (0.003921569f * fromRgb[0]) + ratio * (0.003921569f * toRgb[0]),
                            (1 - ratio) * (0.003921569f * fromRgb[1]) + ratio * (0.003921569f * toRgb[1]),
                            (1 - ratio) * (0.003921569f * fromRgb[2]) + ratio * (0.003921569f * toRgb[2])
                        });
                }
                else
                {
                    light.SP(new[]
                        {
                            (1 - ratio) * (from.CP[0]) + ratio * (to.CP[0]),
                            (1 - ratio) * (from.CP[1]) + ratio * (to.CP[1]),
                            (1 - ratio) * (from.CP[2]) + ratio * (to.CP[2])
                        });
                }

                for (var channel = 0; channel < light.HP.Count; channel++)
                {
                    light.HP[channel] = (1 - ratio) * (from.HP[channel]) + ratio * (to.HP[channel]);
                }
            }
            else
            {
                light.AP = (from.AP);
                light.IP = (from.IP);
                MJ luminaire = A.PP.JM.TM(light.QP);
                RD controlGroup = A.PP.JM.ZM(light.QP);
                if (((luminaire != null) && (luminaire.WJ == SelbeZo.Data.LuminaireType.TunableWhite)) ||
                    ((controlGroup != null) && (controlGroup.S == SelbeZo.Data.LuminaireType.TunableWhite)))
                {
                    int[] rgb = VI.J(from.AP);
                    light.SP(new[]
                        {
                            0.003921569f * rgb[0],
                            0.003921569f * rgb[1],
                            0.003921569f * rgb[2]
                        });
                }
                else
                {
                    light.SP(from.CP);
                }

                for (var channel = 0; channel < light.HP.Count; channel++)
                {
                    light.HP[channel] = (from.HP[channel]);
                }

                // A non-dimmable light is off for the whole span when the earlier action's IP is
                // exactly 0.
                if (from.IP == 0.0f)
                {
                    light.DP = false;
                }
            }

            // InterpolateLight sets DP to true before calling here, so this step changes IP only
            // on the path where the line above has just set DP to false.
            if (light.DP == false)
            {
                light.IP = 0.0f;
            }
        }

        /// <summary>
        /// Raised only when a caller invokes JM; the handler receives a plain EventArgs.
        /// </summary>
        public event EventHandler<EventArgs> U;

        public void JM()
        {
            if (U != null)
            {
                U(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raised only when a caller invokes MM, again with a plain EventArgs.
        /// </summary>
        public event EventHandler<EventArgs> FP;

        public void MM()
        {
            if (FP != null)
            {
                FP(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns the last count actions up to the newest (the one added last), newest first, or null
        /// when the timeline has fewer; actions later in the day (its preset times, its end at 24:00) are not counted.
        /// </summary>
        public List<JJ> XM(int sceneId, int nodeId, int count)
        {
            // The newest action is the one with the highest QP, and the list position after it
            // bounds the result. Example: actions in time order with QP [4, 8, 6] give newest 8
            // and end 2. Count 2 returns [8, 4]; count 3 returns null. For an empty timeline,
            // IndexOf(null) is -1 and end is 0, so any count above 0 returns null and count 0
            // returns an empty list.
            MI timeline = FindTimeline(sceneId, nodeId);
            if (timeline != null)
            {
                JJ newest = null;
                foreach (JJ action in timeline.S)
                    if (newest == null || action.QP > newest.QP) newest = action;
                int end = timeline.S.IndexOf(newest) + 1;
                if (end >= count)
                {
                    List<JJ> lastActions = new List<JJ>();
                    for (int offset = 1; offset <= count; offset++)
                    {
                        lastActions.Add(timeline.S[end - offset]);
                    }

                    return lastActions;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds an action at time for the node and returns its new id from ZX, or 0 when the node
        /// has no timeline in the scene. The requested value is clamped into the luminaire's
        /// channel 0 XP to LP range. Each HP channel gets the value clamped to that channel's own
        /// range. Example: XP 0.1, LP 0.9 and a request of 1 store 0.9.
        /// </summary>
        public int LM(int sceneId, int nodeId, TimeSpan time, float intensity)
        {
            MI timeline = FindTimeline(sceneId, nodeId);
            if (timeline != null)
            {
                JJ action = new JJ();
                action.QP = A.PP.JM.ZX();
                action.EP = time;
                InitializeLightState(action, nodeId);
                MJ luminaire = A.PP.JM.TM(nodeId);
                // For a control group, each member in turn clamps the running value and overwrites
                // the channels, so the last member's range decides the result. Example: members
                // with ranges 0.3–1 and 0–0.2 and a request of 0.1 give 0.3 after the first and
                // 0.2 after the second. Members are used without a null check, so each must
                // resolve through TM.
                if (luminaire != null)
                {
                    if (luminaire.EJ[0].XP > intensity)
                    {
                        intensity = luminaire.EJ[0].XP;
                    }
                    else if (luminaire.EJ[0].LP < intensity)
                    {
                        intensity = luminaire.EJ[0].LP;
                    }

                    for (int channel = 0; channel < action.HP.Count; ++channel)
                    {
                        action.HP[channel] = Math.Max(luminaire.EJ[channel].XP, Math.Min(luminaire.EJ[channel].LP, intensity));
                    }
                }
                else
                {
                    RD controlGroup = A.PP.JM.ZM(nodeId);
                    if (controlGroup != null)
                    {
                        foreach (int memberId in controlGroup.D)
                        {
                            luminaire = A.PP.JM.TM(memberId);
                            if (luminaire.EJ[0].XP > intensity)
                            {
                                intensity = luminaire.EJ[0].XP;
                            }
                            else if (luminaire.EJ[0].LP < intensity)
                            {
                                intensity = luminaire.EJ[0].LP;
                            }

                            for (int channel = 0; channel < action.HP.Count; ++channel)
                            {
                                action.HP[channel] = Math.Max(luminaire.EJ[channel].XP, Math.Min(luminaire.EJ[channel].LP, intensity));
                            }
                        }
                    }
                }

                action.IP = intensity; // The alpha value of the action
                timeline.S.Add(action);
                // Keeps timeline.S ordered by time, with equal times ordered by ascending id.
                // InterpolateLight, XM and DX rely on this order.
                timeline.S.Sort(delegate(JJ first, JJ second)
                {
                    int result = first.EP.Ticks.CompareTo(second.EP.Ticks);
                    if (result == 0)
                    {
                        if (first.QP < second.QP)
                        {
                            return -1;
                        }
                        else if (first.QP > second.QP)
                        {
                            return 1;
                        }
                    }

                    return result;
                });
                // 00:00 and 24:00 are kept as a pair. Adding one creates the other with the same
                // clamped value when it does not yet exist. The nested call finds the boundary
                // action just added and stops, so the recursion goes only one level deep. The
                // nested call raises its own timeline event and recalculation.
                if (time == new TimeSpan(0, 0, 0))
                {
                    bool hasEndOfDay = false;
                    foreach (JJ existing in timeline.S)
                    {
                        if (existing.EP == new TimeSpan(24, 0, 0))
                        {
                            hasEndOfDay = true;
                            break;
                        }
                    }

                    if (hasEndOfDay == false)
                    {
                        LM(sceneId, nodeId, new TimeSpan(24, 0, 0),
                            intensity); // Add terminating added at midnight (at 12 am).
                    }
                }
                else
                {
                    if (time == new TimeSpan(24, 0, 0))
                    {
                        bool hasStartOfDay = false;
                        foreach (JJ existing in timeline.S)
                        {
                            if (existing.EP == new TimeSpan(0, 0, 0))
                            {
                                hasStartOfDay = true;
                                break;
                            }
                        }

                        if (hasStartOfDay == false)
                        {
                            LM(sceneId, nodeId, new TimeSpan(0, 0, 0),
                                intensity); // Add terminating added at midnight (at 12 am).
                        }
                    }
                }

                // With neither flag set, one LM call raises OnTimelineChanged and recalculates; a
                // call that also creates a day-boundary companion does both twice.
                if (!IP)
                {
                    OnTimelineChanged(this, new CL(sceneId, nodeId));
                }

                if (!AP)
                {
                    CalculateSceneFromScenario(sceneId);
                }

                return action.QP; // Send back the ID of the action
            }

            return 0;
        }

        /// <summary>
        /// Same as the other overload, except that the action's colour is overwritten with the
        /// first three entries of color after InitializeLightState has set its own colour. This
        /// overload does not create the 00:00 or 24:00 companion. color needs at least three
        /// entries.
        /// </summary>
        public int LM(int sceneId, int nodeId, TimeSpan time, float intensity, float[] color)
        {
            MI timeline = FindTimeline(sceneId, nodeId);
            if (timeline != null)
            {
                JJ action = new JJ();
                action.QP = A.PP.JM.ZX();
                InitializeLightState(action, nodeId);
                action.EP = time;
                action.CP[0] = color[0];
                action.CP[1] = color[1];
                action.CP[2] = color[2];
                MJ luminaire = A.PP.JM.TM(nodeId);
                if (luminaire != null)
                {
                    if (luminaire.EJ[0].XP > intensity)
                    {
                        intensity = luminaire.EJ[0].XP;
                    }
                    else if (luminaire.EJ[0].LP < intensity)
                    {
                        intensity = luminaire.EJ[0].LP;
                    }

                    for (int channel = 0; channel < action.HP.Count; ++channel)
                    {
                        action.HP[channel] = Math.Max(luminaire.EJ[channel].XP, Math.Min(luminaire.EJ[channel].LP, intensity));
                    }
                }
                else
                {
                    RD controlGroup = A.PP.JM.ZM(nodeId);
                    if (controlGroup != null)
                    {
                        foreach (int memberId in controlGroup.D)
                        {
                            luminaire = A.PP.JM.TM(memberId);
                            if (luminaire.EJ[0].XP > intensity)
                            {
                                intensity = luminaire.EJ[0].XP;
                            }
                            else if (luminaire.EJ[0].LP < intensity)
                            {
                                intensity = luminaire.EJ[0].LP;
                            }

                            for (int channel = 0; channel < action.HP.Count; ++channel)
                            {
                                action.HP[channel] = Math.Max(luminaire.EJ[channel].XP, Math.Min(luminaire.EJ[channel].LP, intensity));
                            }
                        }
                    }
                }

                action.IP = intensity; // The alpha value of the action
                timeline.S.Add(action);
                timeline.S.Sort(delegate(JJ first, JJ second)
                {
                    int result = first.EP.Ticks.CompareTo(second.EP.Ticks);
                    if (result == 0)
                    {
                        if (first.QP < second.QP)
                        {
                            return -1;
                        }
                        else if (first.QP > second.QP)
                        {
                            return 1;
                        }
                    }

                    return result;
                });
                if (!IP)
                {
                    OnTimelineChanged(this, new CL(sceneId, nodeId));
                }

                if (!AP)
                {
                    CalculateSceneFromScenario(sceneId);
                }

                return action.QP; // Send back the ID of the action
            }

            return 0;
        }

        /// <summary>
        /// Removes action actionId. Removing the 00:00 action also removes the first 24:00 action,
        /// and the reverse, so the day-boundary pair never ends up half removed. When no action has
        /// that id, removedTime stays MaxValue and nothing else is removed. Events and
        /// recalculation follow the IP and AP flags.
        /// </summary>
        public void DM(int sceneId, int nodeId, int actionId)
        {
            MI timeline = FindTimeline(sceneId, nodeId);
            if (timeline != null)
            {
                TimeSpan removedTime = TimeSpan.MaxValue;
                foreach (JJ action in timeline.S)
                {
                    if (action.QP == actionId)
                    {
                        removedTime = action.EP;
                        timeline.S.Remove(action);
                        break;
                    }
                }

                if (removedTime == new TimeSpan(0, 0, 0))
                {
                    foreach (JJ counterpart in timeline.S)
                    {
                        if (counterpart.EP == new TimeSpan(24, 0, 0))
                        {
                            timeline.S.Remove(counterpart);
                            break;
                        }
                    }
                }
                else if (removedTime == new TimeSpan(24, 0, 0))
                {
                    foreach (JJ counterpart in timeline.S)
                    {
                        if (counterpart.EP == new TimeSpan(0, 0, 0))
                        {
                            timeline.S.Remove(counterpart);
                            break;
                        }
                    }
                }

                if (!IP)
                {
                    OnTimelineChanged(this, new CL(sceneId, nodeId));
                }

                if (!AP)
                {
                    CalculateSceneFromScenario(sceneId);
                }
            }
        }

        /// <summary>
        /// Removes every action of the node. Unlike DM, it always raises the timeline event and
        /// recalculates, whatever IP and AP are set to.
        /// </summary>
        public void CM(int sceneId, int nodeId)
        {
            MI timeline = FindTimeline(sceneId, nodeId);
            if (timeline != null)
            {
                timeline.S.Clear();
                OnTimelineChanged(this, new CL(sceneId, nodeId));
                CalculateSceneFromScenario(sceneId);
            }
        }

        /// <summary>
        /// Moves action actionId to time and sets its value, then keeps the day-boundary partner in
        /// step and recalculates, whatever AP is set to. When nothing differs, the action and its
        /// events are skipped, but the boundary handling and recalculation still run.
        /// </summary>
        public void SM(int sceneId, int nodeId, int actionId, TimeSpan time, float intensity)
        {
            MI timeline = FindTimeline(sceneId, nodeId);
            if (timeline != null)
            {
                TimeSpan previousTime = TimeSpan.MaxValue;
                foreach (JJ action in timeline.S)
                {
                    if (action.QP == actionId)
                    {
                        bool isDimmable = A.PP.JM.LT(nodeId);
                        if (isDimmable == false)
                        {
                            // Non-dimmable nodes accept only 0 or 1. Example: 0.49 becomes 0 and
                            // 0.5 becomes 1, and the snapped value is also the one written to the
                            // boundary partner.
                            intensity = intensity < 0.5f ? 0.0f : 1.0f; // Lighting must be a switch
                        }

                        previousTime = action.EP;
                        if (action.EP == time && action.IP == intensity) // If nothing has changed, not necessary 2 b redone
                        {
                            break;
                        }

                        action.EP = time;
                        action.IP = intensity;
                        OnActionChanged(this, new SL(sceneId, nodeId, actionId));
                        int index = timeline.S.IndexOf(action);
                        // Only the direct neighbours are checked, so a sort runs only when the
                        // move broke the order. This sort compares times alone, and List.Sort is
                        // unstable, so actions sharing a time may change places.
                        bool outOfOrder = (index > 0 && timeline.S[index - 1].EP.Ticks > time.Ticks) ||
                                          (index + 1 < timeline.S.Count && timeline.S[index + 1].EP.Ticks < time.Ticks);
                        if (outOfOrder)
                        {
                            timeline.S.Sort(delegate(JJ first, JJ second)
                            {
                                int result = first.EP.Ticks.CompareTo(second.EP.Ticks);
                                return result;
                            });
                            OnTimelineChanged(this, new CL(sceneId, nodeId));
                        }

                        break;
                    }
                }

                // previousTime stops a second boundary action being created for an action that
                // already sat at 00:00 or 24:00. When actionId matched nothing, previousTime stays
                // MaxValue and a boundary time still creates the partner.
                if ((time == new TimeSpan(0, 0, 0)))
                {
                    bool hasEndOfDay = false;
                    foreach (JJ counterpart in timeline.S)
                    {
                        if (counterpart.EP == new TimeSpan(24, 0, 0))
                        {
                            hasEndOfDay = true;
                            if (counterpart.IP == intensity)
                            {
                                break;
                            }

                            counterpart.IP = intensity;
                            OnActionChanged(this, new SL(sceneId, nodeId, counterpart.QP));
                            break;
                        }
                    }

                    if (hasEndOfDay == false)
                    {
                        if (previousTime != time)
                        {
                            LM(sceneId, nodeId, new TimeSpan(24, 0, 0),
                                intensity); // Add terminating added at midnight (at 12 am).
                        }
                    }
                }
                else
                {
                    if (time == new TimeSpan(24, 0, 0))
                    {
                        bool hasStartOfDay = false;
                        foreach (JJ counterpart in timeline.S)
                        {
                            if (counterpart.EP == new TimeSpan(0, 0, 0))
                            {
                                hasStartOfDay = true;
                                if (counterpart.IP == intensity)
                                {
                                    break;
                                }

                                counterpart.IP = intensity;
                                OnActionChanged(this, new SL(sceneId, nodeId, counterpart.QP));
                                break;
                            }
                        }

                        if (hasStartOfDay == false)
                        {
                            if (previousTime != time)
                            {
                                // Add terminating added at midnight (at 12 am).
                                LM(sceneId, nodeId, new TimeSpan(0, 0, 0), intensity);
                            }
                        }
                    }
                }

                CalculateSceneFromScenario(sceneId);
            }
        }

        /// <summary>
        /// Variant of SM used while dragging. The value is not snapped, and the scene light is
        /// updated through DJ right away when O is in range. Changes to the boundary partner are
        /// reported by setting changed to true; it is never set back to false, so the caller must
        /// start it at false. At the end, the scene time O follows the edit and the scene is
        /// recalculated only while O is in range.
        /// </summary>
        public void IM(int sceneId, int nodeId, int actionId, TimeSpan time, float intensity, ref bool changed, float currentHours)
        {
            MI timeline = FindTimeline(sceneId, nodeId);
            if (timeline != null)
            {
                TimeSpan previousTime = TimeSpan.MaxValue;
                foreach (JJ action in timeline.S)
                {
                    if (action.QP == actionId)
                    {
                        previousTime = action.EP;
                        if (action.EP == time && action.IP == intensity) // If nothing has changed, not necessary 2 b redone
                        {
                            break;
                        }

                        action.EP = time;
                        action.IP = intensity;
                        if (IsInTimeRange(sceneId, KJ(sceneId)))
                        {
                            DJ(sceneId, nodeId, intensity);
                        }

                        OnActionChanged(this, new SL(sceneId, nodeId, actionId));
                        int index = timeline.S.IndexOf(action);
                        bool outOfOrder = (index > 0 && timeline.S[index - 1].EP.Ticks > time.Ticks) ||
                                          (index + 1 < timeline.S.Count && timeline.S[index + 1].EP.Ticks < time.Ticks);
                        if (outOfOrder)
                        {
                            timeline.S.Sort(delegate(JJ first, JJ second)
                            {
                                int result = first.EP.Ticks.CompareTo(second.EP.Ticks);
                                return result;
                            });
                        }

                        break;
                    }
                }

                if ((time == new TimeSpan(0, 0, 0)))
                {
                    bool hasEndOfDay = false;
                    foreach (JJ counterpart in timeline.S)
                    {
                        if (counterpart.EP == new TimeSpan(24, 0, 0))
                        {
                            hasEndOfDay = true;
                            if (counterpart.IP == intensity)
                            {
                                break;
                            }

                            counterpart.IP = intensity;
                            changed = true;
                            break;
                        }
                    }

                    if (hasEndOfDay == false && previousTime != time)
                    {
                        LM(sceneId, nodeId, new TimeSpan(24, 0, 0),
                            intensity); // Add terminating added at midnight (at 12 am).
                        changed = true;
                    }
                    else
                    {
                        // Reached when a 24:00 action already exists or the moved action was
                        // already at 00:00; the last action gets a change event when it sits at
                        // one day.
                        JJ lastAction = timeline.S[timeline.S.Count - 1];
                        if (lastAction.EP == TimeSpan.FromDays(1))
                        {
                            OnActionChanged(this, new SL(sceneId, nodeId, lastAction.QP));
                        }
                    }
                }
                else
                {
                    if (time == new TimeSpan(24, 0, 0))
                    {
                        bool hasStartOfDay = false;
                        foreach (JJ counterpart in timeline.S)
                        {
                            if (counterpart.EP == new TimeSpan(0, 0, 0))
                            {
                                hasStartOfDay = true;
                                if (counterpart.IP == intensity)
                                {
                                    break;
                                }

                                counterpart.IP = intensity;
                                changed = true;
                                break;
                            }
                        }

                        if (hasStartOfDay == false && previousTime != time)
                        {
                            LM(sceneId, nodeId, new TimeSpan(0, 0, 0),
                                intensity); // Add terminating added at midnight (at 12 am).
                            changed = true;
                        }
                        else
                        {
                            JJ firstAction = timeline.S[0];
                            if (firstAction.EP == TimeSpan.FromDays(1))
                            {
                                OnActionChanged(this, new SL(sceneId, nodeId, firstAction.QP));
                            }
                        }
                    }
                }

                XS timelineSet = A.PP.JM.BM(sceneId);
                if (timelineSet != null)
                {
                    if (timelineSet.O != time)
                    {
                        // O takes the edited time unless time is 00:00 or currentHours is 0; then
                        // it takes currentHours. Example: time 00:00 with currentHours 13.5 gives
                        // O 13:30, and time 10:00 with currentHours 0 gives O 00:00.
                        if (time != TimeSpan.Zero && currentHours != 0)
                        {
                            timelineSet.O = time;
                        }
                        else
                        {
                            timelineSet.O = TimeSpan.FromHours(currentHours);
                        }

                        OnTimeChanged(this, new DL(sceneId));
                    }
                }

                if (IsInTimeRange(sceneId, timelineSet.O))
                {
                    CalculateSceneFromScenario(sceneId);
                }
            }
        }

        /// <summary>
        /// Copies the light's current IP, AP, colour and channel levels into action actionId. While
        /// IP is set, it stops after updating the action, with no partner sync and no event. For a
        /// 00:00 or 24:00 action, the partner at the other boundary gets the same values and both
        /// ids are reported. When no such partner exists, no event is raised at all. Channels copy
        /// over light.HP's count.
        /// </summary>
        public void AM(int sceneId, int nodeId, int actionId)
        {
            MI timeline = FindTimeline(sceneId, nodeId);
            PJ light = GJ(sceneId, nodeId);
            if (timeline != null)
            {
                if (light != null)
                {
                    foreach (JJ action in timeline.S)
                    {
                        if (action.QP == actionId)
                        {
                            action.IP = light.IP;
                            action.AP = light.AP;
                            action.CP[0] = light.CP[0];
                            action.CP[1] = light.CP[1];
                            action.CP[2] = light.CP[2];
                            for (int channel = 0; channel < light.HP.Count; channel++)
                            {
                                action.HP[channel] = light.HP[channel];
                            }

                            if (IP)
                            {
                                break;
                            }

                            if (action.EP == TimeSpan.Zero)
                            {
                                foreach (JJ counterpart in timeline.S)
                                {
                                    if (counterpart.EP == TimeSpan.FromDays(1))
                                    {
                                        counterpart.AP = light.AP;
                                        counterpart.IP = light.IP;
                                        counterpart.CP[0] = light.CP[0];
                                        counterpart.CP[1] = light.CP[1];
                                        counterpart.CP[2] = light.CP[2];
                                        for (int channel = 0; channel < light.HP.Count; channel++)
                                        {
                                            counterpart.HP[channel] = light.HP[channel];
                                        }

                                        OnActionChanged(this, new SL(sceneId, nodeId, actionId));
                                        OnActionChanged(this, new SL(sceneId, nodeId, counterpart.QP));
                                    }
                                }

                                break;
                            }

                            if (action.EP == TimeSpan.FromDays(1))
                            {
                                foreach (JJ counterpart in timeline.S)
                                {
                                    if (counterpart.EP == TimeSpan.Zero)
                                    {
                                        counterpart.AP = light.AP;
                                        counterpart.IP = light.IP;
                                        counterpart.CP[0] = light.CP[0];
                                        counterpart.CP[1] = light.CP[1];
                                        counterpart.CP[2] = light.CP[2];
                                        for (int channel = 0; channel < light.HP.Count; channel++)
                                        {
                                            counterpart.HP[channel] = light.HP[channel];
                                        }

                                        OnActionChanged(this, new SL(sceneId, nodeId, actionId));
                                        OnActionChanged(this, new SL(sceneId, nodeId, counterpart.QP));
                                    }
                                }

                                break;
                            }

                            OnActionChanged(this, new SL(sceneId, nodeId, actionId));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The reverse of AM: the light takes the action's stored IP, AP, colour and channel
        /// levels. Only W is raised; there is no BM call, no scene event and no recalculation.
        /// </summary>
        public void RM(int sceneId, int nodeId, int actionId)
        {
            MI timeline = FindTimeline(sceneId, nodeId);
            PJ light = GJ(sceneId, nodeId);
            if (timeline != null)
            {
                if (light != null)
                {
                    foreach (JJ action in timeline.S)
                    {
                        if (action.QP == actionId)
                        {
                            light.IP = action.IP;
                            light.AP = action.AP;
                            light.SP(action.CP);
                            for (int channel = 0; channel < light.HP.Count; channel++)
                            {
                                light.HP[channel] = action.HP[channel];
                            }

                            OnLightRestored(this, new CL(sceneId, nodeId));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets one colour component of action actionId, after clamping it to the luminaire's
        /// channel 0 range for that component: 0 uses RP to QP, 1 uses TP to HP, 2 uses WP to VP.
        /// Example: component 1 with range 0.2 to 0.8 and value 0.9 stores 0.8. Without a
        /// luminaire, or for another component index, the value is stored unclamped.
        /// </summary>
        public void TM(int sceneId, int nodeId, int actionId, int component, float value)
        {
            MJ luminaire = A.PP.JM.TM(nodeId);
            if (luminaire != null)
            {
                switch (component)
                {
                    case 0:
                        float minimumRed = luminaire.EJ[0].RP;
                        float maximumRed = luminaire.EJ[0].QP;
                        if (minimumRed > value)
                        {
                            value = luminaire.EJ[0].RP;
                        }
                        else if (maximumRed < value)
                        {
                            value = luminaire.EJ[0].QP;
                        }

                        break;
                    case 1:
                        float minimumGreen = luminaire.EJ[0].TP;
                        float maximumGreen = luminaire.EJ[0].HP;
                        if (minimumGreen > value)
                        {
                            value = luminaire.EJ[0].TP;
                        }
                        else if (maximumGreen < value)
                        {
                            value = luminaire.EJ[0].HP;
                        }

                        break;
                    case 2:
                        float minimumBlue = luminaire.EJ[0].WP;
                        float maximumBlue = luminaire.EJ[0].VP;
                        if (minimumBlue > value)
                        {
                            value = luminaire.EJ[0].WP;
                        }
                        else if (maximumBlue < value)
                        {
                            value = luminaire.EJ[0].VP;
                        }

                        break;
                }
            }

            MI timeline = FindTimeline(sceneId, nodeId);
            if (timeline != null)
            {
                foreach (JJ action in timeline.S)
                {
                    if (action.QP == actionId)
                    {
                        if (action.CP[component] == value)
                        {
                            break;
                        }

                        action.CP[component] = value;
                        // A 00:00 or 24:00 action passes the new component to its partner.
                        // counterpartId stays -1 when no partner exists, and then the second event
                        // is skipped.
                        if (action.EP == TimeSpan.Zero)
                        {
                            int counterpartId = -1;
                            foreach (JJ counterpart in timeline.S)
                            {
                                if (counterpart.EP == TimeSpan.FromDays(1))
                                {
                                    counterpart.CP[component] = value;
                                    counterpartId = counterpart.QP;
                                    break;
                                }
                            }

                            OnActionChanged(this, new SL(sceneId, nodeId, actionId));
                            if (counterpartId <= -1)
                            {
                                break;
                            }

                            OnActionChanged(this, new SL(sceneId, nodeId, counterpartId));
                            break;
                        }
                        else if (action.EP == TimeSpan.FromDays(1))
                        {
                            int counterpartId = -1;
                            foreach (JJ counterpart in timeline.S)
                            {
                                if (counterpart.EP == TimeSpan.Zero)
                                {
                                    counterpart.CP[component] = value;
                                    counterpartId = counterpart.QP;
                                    break;
                                }
                            }

                            OnActionChanged(this, new SL(sceneId, nodeId, actionId));
                            if (counterpartId <= -1)
                            {
                                break;
                            }

                            OnActionChanged(this, new SL(sceneId, nodeId, counterpartId));
                            break;
                        }
                        else
                        {
                            OnActionChanged(this, new SL(sceneId, nodeId, actionId));
                            break;
                        }
                    }
                }

                // Recalculation runs whenever the node has a timeline, even when the value was
                // already equal and nothing changed.
                CalculateSceneFromScenario(sceneId);
            }
        }

        /// <summary>
        /// Sets GP on action actionId and, for 00:00 or 24:00 actions, on the partner at the other
        /// boundary. actionTime is recorded before the equality check, so the partner is brought in
        /// line even when the action itself already had the requested value. Only objects whose GP
        /// changes raise an event.
        /// </summary>
        public void WM(int sceneId, int nodeId, int actionId, bool enabled)
        {
            MI timeline = FindTimeline(sceneId, nodeId);
            if (timeline != null)
            {
                TimeSpan actionTime = TimeSpan.MaxValue;
                foreach (JJ action in timeline.S)
                {
                    if (action.QP == actionId)
                    {
                        actionTime = action.EP;
                        if (action.GP == enabled)
                        {
                            break;
                        }

                        action.GP = enabled;
                        OnActionChanged(this, new SL(sceneId, nodeId, actionId));
                        break;
                    }
                }

                if ((actionTime == new TimeSpan(0, 0, 0)))
                {
                    foreach (JJ counterpart in timeline.S)
                    {
                        if (counterpart.EP == new TimeSpan(24, 0, 0))
                        {
                            if (counterpart.GP == enabled)
                            {
                                break;
                            }

                            counterpart.GP = enabled;
                            OnActionChanged(this, new SL(sceneId, nodeId, counterpart.QP));
                            break;
                        }
                    }
                }
                else if ((actionTime == new TimeSpan(24, 0, 0)))
                {
                    foreach (JJ counterpart in timeline.S)
                    {
                        if (counterpart.EP == new TimeSpan(0, 0, 0))
                        {
                            if (counterpart.GP == enabled)
                            {
                                break;
                            }

                            counterpart.GP = enabled;
                            OnActionChanged(this, new SL(sceneId, nodeId, counterpart.QP));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as WM without the day-boundary partner, so a 00:00 or 24:00 action can end up with
        /// a GP that differs from its partner's.
        /// </summary>
        public void QM(int sceneId, int nodeId, int actionId, bool enabled)
        {
            MI timeline = FindTimeline(sceneId, nodeId);
            if (timeline != null)
            {
                foreach (JJ action in timeline.S)
                {
                    if (action.QP == actionId)
                    {
                        if (action.GP == enabled)
                        {
                            break;
                        }

                        action.GP = enabled;
                        OnActionChanged(this, new SL(sceneId, nodeId, actionId));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Raised through OnActionChanged for each action whose stored values an edit changes,
        /// including day-boundary partners.
        /// </summary>
        public event EventHandler<SL> PP;

        private void OnActionChanged(object sender, SL e)
        {
            if (PP != null)
            {
                PP(sender, e);
            }
        }

        /// <summary>
        /// Raised through OnTimelineChanged when actions are added, removed, reordered or reshaped.
        /// </summary>
        public event EventHandler<CL> JP;

        private void OnTimelineChanged(object sender, CL e)
        {
            if (JP != null)
            {
                JP(sender, e);
            }
        }

        /// <summary>
        /// Returns the first timeline whose C equals nodeId, or null when there is no timeline set
        /// or none matches. Every action edit above goes through here, so a node without a timeline
        /// makes those methods do nothing.
        /// </summary>
        private MI FindTimeline(int sceneId, int nodeId)
        {
            XS timelineSet = A.PP.JM.BM(sceneId);
            if (timelineSet != null)
            {
                foreach (MI timeline in timelineSet.Q)
                {
                    if (timeline.C == nodeId)
                    {
                        return timeline;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Snaps time to the timeline set's grid interval W.CP, then checks the result. It returns
        /// false and restores the caller's time when the snapped time is already taken or would
        /// break the 00:00 and 24:00 pair. When the node has no timeline, it returns true with time
        /// unchanged.
        /// </summary>
        public bool GM(int sceneId, int nodeId, ref TimeSpan time, int actionId)
        {
            TimeSpan originalTime = new TimeSpan(time.Ticks);
            MI timeline = FindTimeline(sceneId, nodeId);
            if (timeline != null)
            {
                XS timelineSet = A.PP.JM.BM(sceneId);
                if (timelineSet != null)
                {
                    int minutes;
                    TimeSpan interval = timelineSet.W.CP;
                    // Only the Hours and Minutes parts of the interval are checked, so an interval
                    // of, for example, 30 seconds is treated as no grid and time is truncated to
                    // whole minutes.
                    if (interval.Hours > 0 || timelineSet.W.CP.Minutes > 0)
                    {
                        // Integer division finds the grid point at or below the time. Example:
                        // interval 15 minutes and time 10:08 give (608 / 15) × 15 = 600, so lower
                        // is 10:00 and upper is 10:15.
                        minutes = ((int) (time.TotalHours * 60) / (int) (timelineSet.W.CP.TotalHours * 60)) *
                                  ((int) (timelineSet.W.CP.TotalHours * 60));
                    }
                    else
                    {
                        minutes = (int) (time.TotalHours * 60);
                    }

                    TimeSpan lower = new TimeSpan(minutes / 60, minutes - ((minutes / 60) * 60), 0);
                    TimeSpan upper = new TimeSpan((lower.Ticks) + (timelineSet.W.CP.Ticks));
                    float upperHours = (float) upper.TotalHours;
                    double totalMinutes = time.TotalMinutes;
                    var distanceToLower = (int) (totalMinutes - lower.TotalMinutes);
                    double upperMinutes = upper.TotalMinutes;
                    int distanceToUpper = (int) (upperMinutes - time.TotalMinutes);
                    // The nearer grid point wins, and a tie goes to lower. Example: 10:08 is 8
                    // minutes from lower and 7 from upper, so it snaps to 10:15; 10:07:30
                    // truncates both distances to 7 and snaps to 10:00. An upper beyond 24 hours
                    // forces lower: interval 50 minutes and time 23:50 give 23:20, because 24:10
                    // is past the day.
                    if (distanceToLower < distanceToUpper || upperHours > 24)
                    {
                        time = new TimeSpan((lower.Ticks));
                    }
                    else if (distanceToLower > distanceToUpper)
                    {
                        time = new TimeSpan((upper.Ticks));
                    }
                    else
                    {
                        time = new TimeSpan((lower.Ticks));
                    }
                }

                // A different action already at the snapped time rejects the move. The action
                // being moved may keep its own time.
                foreach (JJ action in timeline.S)
                {
                    if (action.EP == time)
                    {
                        if (action.QP != actionId)
                        {
                            time = originalTime;
                            return false;
                        }
                    }
                }

                var isDayBoundary = false;
                foreach (JJ action in timeline.S)
                {
                    if (action.QP == actionId)
                    {
                        // A 00:00 or 24:00 action cannot be moved away from its boundary.
                        if (action.EP == new TimeSpan(0, 0, 0) || action.EP == new TimeSpan(24, 0, 0))
                        {
                            isDayBoundary = true;
                            if (time != action.EP)
                            {
                                time = originalTime;
                                return false;
                            }
                        }
                    }
                }

                // New actions (id 0) and ordinary actions cannot snap onto 00:00 or 24:00 while
                // any action already sits at either, because that pair is managed by LM and SM.
                if ((actionId == 0 || !isDayBoundary))
                {
                    if (time == new TimeSpan(0, 0, 0) || time == new TimeSpan(24, 0, 0))
                    {
                        foreach (JJ action in timeline.S)
                        {
                            if (action.EP == new TimeSpan(0, 0, 0) || action.EP == new TimeSpan(24, 0, 0))
                            {
                                time = originalTime;
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sets VP to false and stores exposure in EP, then refreshes through KM. The scene is used
        /// without a null check here, so it has to exist.
        /// </summary>
        public void YM(int sceneId, float exposure)
        {
            UC scene = A.PP.JM.KM(sceneId);
            scene.VP = false;
            scene.EP = exposure;
            KM(sceneId);
        }

        /// <summary>
        /// Sets VP to true and leaves EP as it is, then refreshes the scene through KM.
        /// </summary>
        public void OM(int sceneId)
        {
            UC scene = A.PP.JM.KM(sceneId);
            scene.VP = true;
            KM(sceneId);
        }

        /// <summary>
        /// Stores toneMapping in TP. A supplied toneMappingValue goes to QP for Gamma and to WP for
        /// any other mapping, and a supplied secondaryValue goes to HP. A null argument leaves its
        /// field untouched.
        /// </summary>
        public void ZM(int sceneId, SelbeZo.Data.ToneMapping toneMapping, float? toneMappingValue = null, float? secondaryValue = null)
        {
            UC scene = A.PP.JM.KM(sceneId);
            scene.TP = toneMapping;
            if (toneMappingValue != null)
            {
                if (toneMapping == SelbeZo.Data.ToneMapping.Gamma)
                {
                    scene.QP = toneMappingValue.Value;
                }
                else
                {
                    scene.WP = toneMappingValue.Value;
                }
            }

            if (secondaryValue != null)
            {
                scene.HP = secondaryValue.Value;
            }

            KM(sceneId);
        }

        /// <summary>
        /// When CM reports a Facade id of 0 or more for the scene, RP is called on every OC light
        /// before the scene change is raised through EJ. The event is raised either way.
        /// </summary>
        public void KM(int sceneId)
        {
            UC scene = A.PP.JM.KM(sceneId);
            if (scene == null)
            {
                return;
            }

            int facadeId = A.PP.JM.CM(sceneId, SelbeZo.Data.NodeType.Facade);
            if (facadeId >= 0)
            {
                foreach (PJ light in scene.LP)
                {
                    if ((light) is OC)
                    {
                        (light as OC).RP();
                    }
                }
            }

            EJ(sceneId);
        }

        /// <summary>
        /// Calls FX on the node's own OS object and on each member of a TD group. Every
        /// light-editing method calls this before raising its events, so those objects are updated
        /// before listeners run.
        /// </summary>
        public void BM(int sceneId, int nodeId)
        {
            OS facadeMember = A.PP.JM.EM(nodeId);
            if (facadeMember != null)
            {
                facadeMember.FX();
            }

            TD facadeGroup = A.PP.JM.ZM(nodeId) as TD;
            if (facadeGroup != null)
            {
                foreach (int memberId in facadeGroup.D)
                {
                    OS member = A.PP.JM.EM(memberId);
                    if (member != null)
                    {
                        member.FX();
                    }
                }
            }
        }

        /// <summary>
        /// Removes every trace of the deleted ids in e.J. Each scene loses the lights for those
        /// nodes, raising C per light. A scene whose sequence id is in the same list loses its
        /// sequence and raises S. Each changed scene raises one scene change. Lights are collected
        /// first and removed afterwards, because removing inside the foreach would break the
        /// enumeration. The scene from KM is used without a null check.
        /// </summary>
        private void OnNodesDeleted(object sender, SS e)
        {
            List<PJ> removedLights = new List<PJ>();
            foreach (int sceneId in A.PP.JM.UM())
            {
                bool changed = false;
                UC scene = A.PP.JM.KM(sceneId);
                foreach (PJ light in scene.LP)
                {
                    if (e.J.Contains(light.QP))
                    {
                        removedLights.Add(light);
                    }
                }

                if (removedLights.Count > 0)
                {
                    foreach (PJ light in removedLights)
                    {
                        scene.LP.Remove(light);
                        OnLightRemoved(this, new CL(sceneId, light.QP));
                    }

                    // removedLights is shared across scenes, so it is cleared after each use to
                    // keep one scene's lights out of the next scene's removal.
                    removedLights.Clear();
                    changed = true;
                }

                if (scene.CP != 0)
                {
                    if (e.J.Contains(scene.CP))
                    {
                        scene.CP = 0;
                        OnSequenceAssigned(this, new DL(sceneId));
                        changed = true;
                    }
                }

                if (changed)
                {
                    OnSceneChanged(this, new DL(sceneId));
                }
            }

            // Timelines are handled in a separate pass over the scene ids from PX. Each matching
            // timeline has its actions cleared before it is removed, and removal again waits until
            // the scan is done.
            foreach (int timelineSceneId in A.PP.JM.PX())
            {
                XS timelineSet = A.PP.JM.BM(timelineSceneId);
                if (timelineSet != null)
                {
                    List<MI> removedTimelines = new List<MI>();
                    foreach (MI timeline in timelineSet.Q)
                    {
                        if (e.J.Contains(timeline.C))
                        {
                            timeline.S.Clear();
                            removedTimelines.Add(timeline);
                        }
                    }

                    foreach (MI timeline in removedTimelines)
                    {
                        timelineSet.Q.Remove(timeline);
                    }
                }
            }
        }

        /// <summary>
        /// A scene counts as affected when luminaire e.P is one of its lights or a member of one of
        /// its control groups, as GetSceneLuminaires lists them.
        /// </summary>
        private void OnLuminaireChanged(object sender, CS e)
        {
            foreach (int sceneId in A.PP.JM.UM())
            {
                List<int> luminaireIds = GetSceneLuminaires(sceneId);
                if (luminaireIds.Contains(e.P))
                {
                    OnSceneChanged(this, new DL(sceneId));
                }
            }
        }

        /// <summary>
        /// Brings lights and actions for control group e.P in line with its new type. For RGBW, HP
        /// is padded with 1 or trimmed from the end to the group's channel count T; any other type
        /// clears HP. Only the first matching light per scene is processed, because of the break.
        /// The scene from KM is used without a null check.
        /// </summary>
        private void OnControlGroupTypeChanged(object sender, CS e)
        {
            RD controlGroup = A.PP.JM.ZM(e.P);
            if (controlGroup != null)
            {
                foreach (int sceneId in A.PP.JM.UM())
                {
                    UC scene = A.PP.JM.KM(sceneId);
                    foreach (PJ light in scene.LP)
                    {
                        if (light.QP == e.P)
                        {
                            if (controlGroup.S == SelbeZo.Data.LuminaireType.RGBW)
                            {
                                while (controlGroup.T > light.HP.Count)
                                {
                                    light.HP.Add(1);
                                }

                                while (controlGroup.T < light.HP.Count)
                                {
                                    light.HP.RemoveAt(light.HP.Count - 1);
                                }
                            }
                            else
                            {
                                light.HP.Clear();
                            }

                            OnSceneChanged(this, new DL(sceneId));
                            break;
                        }
                    }

                    XS timelineSet = A.PP.JM.BM(sceneId);
                    if (timelineSet != null)
                    {
                        bool changed = false;
                        foreach (MI timeline in timelineSet.Q)
                        {
                            if (timeline.C == e.P)
                            {
                                foreach (JJ action in timeline.S)
                                {
                                    switch (controlGroup.S)
                                    {
                                        // Actions follow the same resizing as the light. Every
                                        // RGBW action marks the timeline as changed, even when its
                                        // length was already right.
                                        case SelbeZo.Data.LuminaireType.RGBW:
                                        {
                                            if (action.HP.Count != controlGroup.T)
                                            {
                                                while (action.HP.Count > controlGroup.T)
                                                {
                                                    action.HP.RemoveAt(action.HP.Count - 1);
                                                }

                                                for (int channel = action.HP.Count; channel < controlGroup.T; channel++)
                                                {
                                                    action.HP.Add(1);
                                                }
                                            }

                                            changed = true;
                                        }
                                            break;
                                        default:
                                            if (action.HP.Count > 0)
                                            {
                                                action.HP.Clear();
                                                changed = true;
                                            }

                                            break;
                                    }

                                    // For Colored and White groups, each action's colour is reset
                                    // to (1, 1, 1), the neutral colour InitializeLightState gives
                                    // nodes without a luminaire.
                                    switch (controlGroup.S)
                                    {
                                        case SelbeZo.Data.LuminaireType.Colored:
                                        case SelbeZo.Data.LuminaireType.White:
                                            action.CP[0] = 1;
                                            action.CP[1] = 1;
                                            action.CP[2] = 1;
                                            break;
                                    }
                                }

                                break;
                            }
                        }

                        if (changed)
                        {
                            OnTimelineChanged(this, new CL(sceneId, e.P));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the luminaire ids a scene uses. SingleLuminaire and LuminaireGroup lights add
        /// their own id, and control groups add all of their members. Other node types add nothing,
        /// and an id can appear more than once when a luminaire is both a light and a group member.
        /// </summary>
        private List<int> GetSceneLuminaires(int sceneId)
        {
            List<int> luminaireIds = new List<int>();
            UC scene = A.PP.JM.KM(sceneId);
            if (scene != null)
            {
                foreach (PJ light in scene.LP)
                {
                    SelbeZo.Data.NodeType nodeType = A.PP.JM.LM(light.QP);
                    switch (nodeType)
                    {
                        case SelbeZo.Data.NodeType.SingleLuminaire:
                        case SelbeZo.Data.NodeType.LuminaireGroup:
                            luminaireIds.Add(light.QP);
                            break;
                        case SelbeZo.Data.NodeType.ControlGroup:
                        {
                            RD controlGroup = A.PP.JM.ZM(light.QP);
                            if (controlGroup != null)
                            {
                                luminaireIds.AddRange(controlGroup.D);
                            }
                        }
                            break;
                    }
                }
            }

            return luminaireIds;
        }

        /// <summary>
        /// Adds each luminaire of the scene, except VirtualRGB ones, to the room's DynamicScene
        /// node found by NX, through WP, and returns that node's id. The WP calls can show the
        /// overlap prompt and raise their add events. Each id must resolve through TM, because
        /// luminaire is used without a null check.
        /// </summary>
        public int JX(int sceneId)
        {
            int roomId = A.PP.JM.CM(sceneId, SelbeZo.Data.NodeType.Room);
            int dynamicSceneId = A.PP.JM.NX(roomId, SelbeZo.Data.NodeType.DynamicScene, -1);
            foreach (int luminaireId in GetSceneLuminaires(sceneId))
            {
                MJ luminaire = A.PP.JM.TM(luminaireId);
                if (luminaire.WJ != SelbeZo.Data.LuminaireType.VirtualRGB)
                {
                    WP(dynamicSceneId, luminaireId);
                }
            }

            return dynamicSceneId;
        }

        /// <summary>
        /// Applies incoming channel values to the scene's luminaire lights. List.Contains uses XJ's
        /// Equals, so only the objects in changedValues update a light. Afterwards every light in
        /// the scene raises a light change, followed by one scene change.
        /// </summary>
        public void MX(List<XJ> changedValues, int sceneId)
        {
            bool anyOn = false;
            foreach (PJ light in A.PP.JM.KM(sceneId).LP)
            {
                MJ luminaire = A.PP.JM.TM(light.QP);
                if (luminaire != null)
                {
                    foreach (BL channelSet in luminaire.FM)
                    {
                        XJ channelValue;
                        switch (luminaire.WJ)
                        {
                            case SelbeZo.Data.LuminaireType.White:
                            case SelbeZo.Data.LuminaireType.Colored:
                                // White and Colored luminaires read only the first value of each
                                // channel set; both IP and DP come from it.
                                channelValue = channelSet.P[0];
                                if (changedValues.Contains(channelValue))
                                {
                                    light.IP = channelValue.AJ;
                                    light.DP = channelValue.SJ;
                                }

                                break;
                            case SelbeZo.Data.LuminaireType.RGBW:
                            {
                                // anyOn is reset for each channel set, so with several sets, the
                                // last RGBW set decides DP. It counts every channel's SJ, changed
                                // or not, while only changed channels update HP. Example: channel
                                // 0 unchanged with SJ true and channel 1 changed with SJ false
                                // leave DP true. The colour and IP are then derived again from the
                                // levels.
                                anyOn = false;
                                for (var channel = 0; channel < channelSet.P.Count; ++channel)
                                {
                                    channelValue = channelSet.P[channel];
                                    if (channelValue.SJ)
                                    {
                                        anyOn = true;
                                    }

                                    if (changedValues.Contains(channelValue))
                                    {
                                        light.HP[channel] = channelValue.AJ;
                                    }
                                }

                                light.DP = anyOn;
                                float[] rgb = SC.L(luminaire, light);
                                light.SP(rgb);
                                light.IP = (float) SC.P(luminaire, light);
                            }

                                break;
                            case SelbeZo.Data.LuminaireType.VirtualRGB:
                                break;
                        }
                    }
                }
            }

            UC scene = A.PP.JM.KM(sceneId);
            for (var index = 0; index < scene.LP.Count; ++index)
            {
                OnLightChanged(this, new CL(sceneId, scene.LP[index].QP));
            }

            OnSceneChanged(this, new DL(sceneId));
        }

        /// <summary>
        /// Returns the grid point strictly before time. Example: interval 15 minutes and time 10:07
        /// give ceiling(607/15) − 1 = 40 steps, so 10:00; time 10:15 also gives 10:00. A zero
        /// interval steps back one minute. There is no clamping, so 00:00 with interval 15 gives
        /// −00:15. Without a timeline set, time is returned unchanged.
        /// </summary>
        public TimeSpan XX(int sceneId, TimeSpan time)
        {
            XS timelineSet = A.PP.JM.BM(sceneId);
            if (timelineSet != null)
            {
                double minutes = time.TotalMinutes;
                double intervalMinutes = timelineSet.W.CP.TotalMinutes;
                if (intervalMinutes != 0)
                {
                    return TimeSpan.FromMinutes((Math.Ceiling(minutes / intervalMinutes) - 1) * intervalMinutes);
                }

                return TimeSpan.FromMinutes(minutes - 1);
            }

            return time;
        }

        /// <summary>
        /// Returns the grid point strictly after time. Example: interval 15 minutes and time 10:07
        /// give floor(607/15) + 1 = 41 steps, so 10:15; time 10:15 gives 10:30. A zero interval
        /// steps forward one minute, and the result can pass 24:00 because nothing clamps it.
        /// </summary>
        public TimeSpan LX(int sceneId, TimeSpan time)
        {
            XS timelineSet = A.PP.JM.BM(sceneId);
            if (timelineSet != null)
            {
                double minutes = time.TotalMinutes;
                double intervalMinutes = timelineSet.W.CP.TotalMinutes;
                if (intervalMinutes != 0)
                {
                    return TimeSpan.FromMinutes((Math.Floor(minutes / intervalMinutes) + 1) * intervalMinutes);
                }

                return TimeSpan.FromMinutes(minutes + 1);
            }

            return time;
        }

        /// <summary>
        /// Finds the latest action time strictly before time across all of the scene's timelines.
        /// found separates "no earlier action" from an action at 00:00; with no earlier action,
        /// time itself comes back.
        /// </summary>
        public TimeSpan DX(int sceneId, TimeSpan time)
        {
            XS timelineSet = A.PP.JM.BM(sceneId);
            if (timelineSet != null)
            {
                bool found = false;
                TimeSpan previous = new TimeSpan();
                foreach (MI timeline in timelineSet.Q)
                {
                    foreach (JJ action in timeline.S)
                    {
                        if (action.EP < time)
                        {
                            if (found == false)
                            {
                                found = true;
                                previous = action.EP;
                            }
                            else if ((action.EP) > previous)
                            {
                                previous = action.EP;
                            }
                        }
                    }
                }

                if (found)
                {
                    return previous;
                }
            }

            return time;
        }

        /// <summary>
        /// Mirror of DX: the earliest action time strictly after time, across all timelines, or
        /// time itself when no action lies later.
        /// </summary>
        public TimeSpan CX(int sceneId, TimeSpan time)
        {
            XS timelineSet = A.PP.JM.BM(sceneId);
            if (timelineSet != null)
            {
                bool found = false;
                TimeSpan next = new TimeSpan();
                foreach (MI timeline in timelineSet.Q)
                {
                    foreach (JJ action in timeline.S)
                    {
                        if (action.EP > time)
                        {
                            if (found == false)
                            {
                                found = true;
                                next = action.EP;
                            }
                            else if ((action.EP) < next)
                            {
                                next = action.EP;
                            }
                        }
                    }
                }

                if (found)
                {
                    return next;
                }
            }

            return time;
        }

        /// <summary>
        /// Checks that the listed scenes can be merged by AX. Returns false with a message from
        /// UA.P when the list is empty, a scene is not found, sequences differ, light counts
        /// differ, or lights do not match. On success error is null. Both sequence branches come
        /// down to requiring each scene's CP to equal the first scene's CP.
        /// </summary>
        public bool SX(List<int> sceneIds, out string error)
        {
            if (sceneIds.Count == 0)
            {
                error = UA.P(CA.P(62535));
                return false;
            }

            bool isFacade = A.PP.JM.CM(sceneIds[0], SelbeZo.Data.NodeType.Facade) > 0;
            UC firstScene = A.PP.JM.KM(sceneIds[0]);
            if (firstScene == null)
            {
                error = UA.P(CA.P(62535));
                return false;
            }

            int sequenceId = firstScene.CP;
            List<int> firstNodeIds = new List<int>();
            foreach (PJ light in firstScene.LP)
            {
                firstNodeIds.Add(light.QP);
            }

            for (var index = 1; index < sceneIds.Count; ++index)
            {
                UC scene = A.PP.JM.KM(sceneIds[index]);
                if (scene == null)
                {
                    error = UA.P(CA.P(62535));
                    return false;
                }

                if (sequenceId != 0)
                {
                    if (scene.CP != sequenceId)
                    {
                        error = UA.P(CA.P(115774));
                        return false;
                    }
                }
                else
                {
                    if (scene.CP != 0)
                    {
                        error = UA.P(CA.P(115774));
                        return false;
                    }
                }

                if (scene.LP.Count != firstNodeIds.Count)
                {
                    error = UA.P(CA.P(115855));
                    return false;
                }

                // Scenes under a facade are matched by IX. Only ZC and OC lights of the first
                // scene need a partner; AD and other light classes are skipped. Each found partner
                // is excluded from later searches, so two lights cannot share one partner.
                if (isFacade)
                {
                    List<int> matchedIds = new List<int>();
                    foreach (PJ light in firstScene.LP)
                    {
                        if (light is AD)
                        {
                            continue;
                        }

                        if (light is ZC || light is OC)
                        {
                            int matchId = IX(sceneIds[0], sceneIds[index], light.QP, matchedIds.ToArray());
                            if (matchId == -1)
                            {
                                error = UA.P(CA.P(115855));
                                return false;
                            }

                            matchedIds.Add(matchId);
                        }
                    }
                }
                else
                {
                    // Other scenes need the same node ids. Together with the equal counts checked
                    // above, every light of a later scene must reuse a node id from the first
                    // scene.
                    foreach (PJ light in scene.LP)
                    {
                        if (!firstNodeIds.Contains(light.QP))
                        {
                            error = UA.P(CA.P(115855));
                            return false;
                        }
                    }
                }
            }

            error = null;
            return true;
        }

        /// <summary>
        /// Finds the light in scene sceneId that corresponds to nodeId, skipping ids in
        /// excludedIds, and returns -1 when none fits. A single facade member matches the first OC
        /// light whose OS object has the same TX and whose XX and DX each differ by less than
        /// 0.001. Example: (1.0, 2.0) against (1.0005, 1.9998) differs by at most 0.0005, so they
        /// match.
        /// </summary>
        public int IX(int referenceSceneId, int sceneId, int nodeId, int[] excludedIds)
        {
            List<int> excluded = new List<int>(excludedIds);
            KL nodeInfo = A.PP.JM.XM(nodeId);
            OS facadeMember = A.PP.JM.EM(nodeId);
            TD facadeGroup = A.PP.JM.ZM(nodeId) as TD;
            UC scene = A.PP.JM.KM(sceneId);
            if (nodeInfo != null)
            {
                if (scene != null)
                {
                    if (facadeMember != null)
                    {
                        foreach (PJ light in scene.LP)
                        {
                            if (light is OC)
                            {
                                if (!excluded.Contains(light.QP))
                                {
                                    OS candidate = A.PP.JM.EM(light.QP);
                                    if (candidate != null)
                                    {
                                        bool sameType = candidate.TX == facadeMember.TX;
                                        bool samePosition = Math.Max(Math.Abs(facadeMember.XX - candidate.XX),
                                                                Math.Abs(facadeMember.DX - candidate.DX)) <
                                                            0.001;
                                        if (sameType && samePosition)
                                        {
                                            return light.QP;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (facadeGroup != null)
                    {
                        foreach (PJ light in scene.LP)
                        {
                            if (light is ZC)
                            {
                                if (!excluded.Contains(light.QP))
                                {
                                    TD candidateGroup = A.PP.JM.ZM(light.QP) as TD;
                                    KL candidateInfo = A.PP.JM.XM(light.QP);
                                    if (candidateGroup != null && candidateInfo != null)
                                    {
                                        // A TD group matches a ZC light whose group has the same
                                        // O, the same member count, and a distinct partner for
                                        // each member by the same type and position test. Each
                                        // member takes the first free candidate that fits, and a
                                        // member left without a partner rejects that light.
                                        if (nodeInfo.O == candidateInfo.O)
                                        {
                                            if (facadeGroup.D.Count == candidateGroup.D.Count)
                                            {
                                                List<int> matchedMembers = new List<int>();
                                                bool mismatch = false;
                                                foreach (int memberId in facadeGroup.D)
                                                {
                                                    bool memberMatched = false;
                                                    facadeMember = A.PP.JM.EM(memberId);
                                                    foreach (int candidateMemberId in candidateGroup.D)
                                                    {
                                                        OS candidateMember = A.PP.JM.EM(candidateMemberId);
                                                        if (candidateMember != null)
                                                        {
                                                            if (matchedMembers.Contains(candidateMemberId) == false)
                                                            {
                                                                bool sameType = candidateMember.TX == facadeMember.TX;
                                                                bool samePosition = Math.Max(
                                                                                        Math.Abs(facadeMember.XX - candidateMember.XX),
                                                                                        Math.Abs(facadeMember.DX - candidateMember.DX)) < 0.001;
                                                                if (sameType && samePosition)
                                                                {
                                                                    memberMatched = true;
                                                                    matchedMembers.Add(candidateMemberId);
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    if (memberMatched == false)
                                                    {
                                                        mismatch = true;
                                                        break;
                                                    }
                                                }

                                                if (mismatch == false)
                                                {
                                                    return light.QP;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Builds per-light timelines in targetSceneId from a series of scenes, placing scene i's
        /// state at times[i]. The target is first filled from the first scene through FP, and O
        /// starts at the first scene's current step time, or 00:00. The range is set to start and
        /// end. times needs an entry per scene, and BM must return a timeline set for the target.
        /// </summary>
        public void AX(List<int> sceneIds, List<TimeSpan> times, int targetSceneId, TimeSpan start, TimeSpan end)
        {
            XS timelineSet = A.PP.JM.BM(targetSceneId);
            RP sceneCopier = new RP();
            sceneCopier.FP(sceneIds[0], targetSceneId);
            bool isFacade = false;
            int facadeId = A.PP.JM.CM(sceneIds[0], SelbeZo.Data.NodeType.Facade);
            if (facadeId > 0)
            {
                isFacade = true;
            }

            UC firstScene = A.PP.JM.KM(sceneIds[0]);
            DI currentStep = A.PP.JM.OM(firstScene.CP, firstScene.SP);
            if (currentStep != null)
            {
                timelineSet.O = currentStep.T;
            }
            else
            {
                timelineSet.O = TimeSpan.FromMinutes(0);
            }

            timelineSet.W.WP = start;
            timelineSet.W.QP = end;
            int lightIndex = 0;
            foreach (PJ light in firstScene.LP)
            {
                MI timeline = new MI();
                // Under a facade, the timeline takes the node of the target light at the same
                // index. This relies on the target's lights being in the first scene's order after
                // FP.
                if (isFacade)
                {
                    UC targetScene = A.PP.JM.KM(targetSceneId);
                    timeline.C = targetScene.LP[lightIndex].QP;
                }
                else
                {
                    timeline.C = light.QP;
                }

                JJ firstAction = new JJ();
                firstAction.QP = A.PP.JM.ZX();
                firstAction.IP = light.IP;
                firstAction.AP = light.AP;
                firstAction.CP[0] = light.CP[0];
                firstAction.CP[1] = light.CP[1];
                firstAction.CP[2] = light.CP[2];
                foreach (float level in light.HP)
                {
                    firstAction.HP.Add(level);
                }

                firstAction.EP = times[0];
                timeline.S.Add(firstAction);
                for (var sceneIndex = 1; sceneIndex < sceneIds.Count; sceneIndex++)
                {
                    UC scene = A.PP.JM.KM(sceneIds[sceneIndex]);
                    List<int> matchedIds = new List<int>();
                    foreach (PJ candidate in scene.LP)
                    {
                        // The candidate is used when IX picks it or when its node id equals the
                        // first scene's light id, so a shared id also matches under a facade. At
                        // most one action per later scene is added per light, because of the
                        // break.
                        if ((isFacade && candidate.QP ==
                             this.IX(sceneIds[0], sceneIds[sceneIndex], light.QP, matchedIds.ToArray())) ||
                            candidate.QP == light.QP)
                        {
                            matchedIds.Add(candidate.QP);
                            JJ action = new JJ();
                            action.QP = A.PP.JM.ZX();
                            action.IP = candidate.IP;
                            action.AP = candidate.AP;
                            action.CP[0] = candidate.CP[0];
                            action.CP[1] = candidate.CP[1];
                            action.CP[2] = candidate.CP[2];
                            foreach (float level in candidate.HP)
                            {
                                action.HP.Add(level);
                            }

                            action.EP = times[sceneIndex];
                            timeline.S.Add(action);
                            break;
                        }
                    }
                }

                // Actions are created in scene order, so sorting by time is needed when times is
                // not ascending. Timelines are appended in the first scene's light order, the
                // order in which CalculateSceneFromScenario pairs Q with LP.
                timeline.S.Sort(delegate(JJ first, JJ second)
                {
                    return Comparer<long>.Default.Compare(first.EP.Ticks, second.EP.Ticks);
                });
                timelineSet.Q.Add(timeline);
                lightIndex++;
            }

            // Each source scene's current step id is added to H, so those steps count as selected
            // when the scene is recalculated.
            foreach (int sceneId in sceneIds)
            {
                UC scene = A.PP.JM.KM(sceneId);
                timelineSet.H.Add(scene.SP);
            }
        }
    }
}
