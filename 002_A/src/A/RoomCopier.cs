/*
 * Copies a room and everything stored under it in the node store reached through PP.JM by making
 * new nodes and copying each object's fields and lists across. CopyRoom drives the copy: first the
 * room, its geometry and settings and its direct children, then the contents of its luminaire,
 * daylight, control group, static scene, dynamic scene and calculation plane folders. The idMap
 * field records each source id against its new id, and MapId translates stored references through
 * it, so referenced objects must be copied before the objects that refer to them. MapRooms fills
 * the same map by pairing objects of two existing rooms by position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using SelbeZo.Data;

using CA = A.CA;

namespace A
{
    #region RoomCopier
    public sealed partial class RP
    {
        #region Fields
        /// <summary>
        /// When true, CopyNode appends the string from CA.P(7097) to each copied name. CopyRoom
        /// clears it while copying the room's contents, so only the room itself gets the suffix,
        /// and sets it back before returning.
        /// </summary>
        private bool addCopySuffix = true;
        /// <summary>
        /// Maps each source object id to the id of its copy, or of its paired object after
        /// MapRooms. Dictionary.Add throws on a key already present, so through Add each source id
        /// can be recorded only once per instance; CopySceneContent writes through the indexer
        /// instead.
        /// </summary>
        private Dictionary<int, int> idMap = new Dictionary<int, int>();

        // We need to sort DI Daylight sets based on the DateTime that they are created and added to the set
        private static Comparison<DI> DaylightTimeComparison = delegate(DI first, DI second)
            {
                // Orders items by tick count, earliest first: an item at 100 ticks sorts before
                // one at 200 because Compare returns a negative value.
                return Comparer<long>.Default.Compare(first.T.Ticks, second.T.Ticks);
            };
        #endregion

        #region Construction
        public RP() { }
        #endregion

        #region Methods

        /// <summary>
        /// Creates a complete copy of a room
        /// </summary>
        /// <param name="roomId">The source room</param>
        /// <returns>The new room</returns>
        public int CopyRoom(int roomId)
        {
            // create the new room
            int newRoomId = this.CopyNode(roomId, KL.F);

            // CopyNode above created the new room node using the incoming suffix rule. Its W data
            // is read back by the new id and filled field by field from the source room.
            W source = PP.JM.AM(roomId);
            W target = PP.JM.AM(newRoomId);

            // CopyRoomGeometry replaces the target's point list instead of appending to it.
            this.CopyRoomGeometry(roomId, newRoomId);

            target.HP = source.HP;
            target.GP = source.GP;
            target.YP = source.YP;
            target.ZP = source.ZP;
            target.KP = source.KP;
            target.BP = source.BP;
            target.NP = source.NP;
            target.UP = source.UP;

            target.DJ = source.DJ;
            target.LJ = source.LJ;

            // The target PJ must not already hold any of the source keys, since Dictionary.Add
            // throws on a duplicate key.
            foreach (KeyValuePair<NodeType, int> kv in source.PJ)
            {
                target.PJ.Add(kv.Key, kv.Value);
            }

            target.HJ.K = source.HJ.K;
            target.HJ.Q = source.HJ.Q;
            target.HJ.PP = source.HJ.PP;
            target.HJ.U = source.HJ.U;
            target.HJ.FP = source.HJ.FP;
            target.HJ.JP = source.HJ.JP;
            target.HJ.H = source.HJ.H;
            target.HJ.N = source.HJ.N;

            target.HJ.MP.J(source.HJ.MP);

            target.XJ.H(source.XJ);

            // From here on CopyNode keeps names unchanged, so every object copied below keeps its
            // source name.
            this.addCopySuffix = false;

            // child nodes
            foreach (KL child in PP.JM.DM(roomId))
            {
                // Each direct child of the source room, including the folders, is copied as a bare
                // node that carries only its name, type and K. The folders' contents are copied by
                // the loops below.
                this.CopyNode(child.W, newRoomId);
            }

            // luminaires
            foreach (KL luminaire in this.GetFolderChildren(roomId, NodeType.LuminairesFolder))
            {
                // Luminaires are copied first, so their new ids are already in idMap when control
                // groups and scenes translate their luminaire references.
                this.CopyRoomLuminaire(luminaire.W, newRoomId);
            }

            // daylight sets
            foreach (KL daylight in this.GetFolderChildren(roomId, NodeType.DaylightFolder))
            {
                // Daylight sets and their items are copied and mapped before any scene, so their
                // ids are in idMap when the scenes go through MapId.
                this.CopyDaylight(daylight.W, newRoomId);
            }

            // control groups
            foreach (KL controlGroup in this.GetFolderChildren(roomId, NodeType.ControlGroupsFolder))
            {
                // Control groups come after the luminaires because CopyControlGroup translates
                // member ids through idMap. They come before the scenes, whose pattern ids are
                // also mapped.
                CopyControlGroup(controlGroup.W, newRoomId);
            }

            // static scenes
            foreach (KL staticScene in this.GetFolderChildren(roomId, NodeType.StaticScenesFolder))
            {
                CopyStaticScene(staticScene.W, newRoomId);
            }

            // dynamic scenes
            foreach (KL dynamicScene in this.GetFolderChildren(roomId, NodeType.DynamicScenesFolder))
            {
                // Dynamic scenes translate their id list and tracks through idMap, so they also
                // have to follow the objects they refer to.
                this.CopyDynamicScene(dynamicScene.W, newRoomId);
            }

            // calculation planes
            foreach (KL plane in this.GetFolderChildren(roomId, NodeType.CalculationPlanesFolder))
            {
                // Calculation planes copy only their own fields and neither read nor write idMap.
                CopyCalculationPlane(plane.W, newRoomId);
            }

            // Restores the default, so a later CopyNode call from another method adds the suffix
            // again.
            this.addCopySuffix = true;
            return newRoomId;
        }

        /// <summary>
        /// Copies the luminaire and sets the correct links to the target control group
        /// </summary>
        /// <param name="luminaireId">The luminaire id</param>
        /// <param name="controlGroupId">The control group id</param>
        /// <returns>The new luminaire id</returns>
        public int CopyLuminaire(int luminaireId, int controlGroupId)
        {
            // Stays 0 and is returned as is when EM finds no luminaire for the id.
            int result = 0;

            OS source = PP.JM.EM(luminaireId);
            if (source == null)
            {
                return result;
            }

            OC sourcePattern = source.QX;

            // WP returns a pattern for the control group and the source's TX. Its QP is then used
            // as the new luminaire's id, both to fetch the copy and as the return value.
            PJ pattern = CC.RP.WP(controlGroupId, source.TX, false);

            OS copy = PP.JM.EM(pattern.QP);

            copy.ZJ = source.ZJ;
            copy.UJ = source.UJ;

            // The copy's FM is emptied and rebuilt from new BL and XJ objects built from each
            // source item's RP, so the copy holds none of the source's BL or XJ instances.
            copy.FM.Clear();
            foreach (BL sourceBlock in source.FM)
            {
                BL block = new BL();
                foreach (XJ sourceItem in sourceBlock.P)
                {
                    XJ item = new XJ(sourceItem.RP);
                    block.P.Add(item);
                }

                copy.FM.Add(block);
            }

            copy.XX = source.XX;
            copy.DX = source.DX;
            copy.CX = source.CX;

            copy.OM.MP = source.OM.MP;
            copy.OM.FP = source.OM.FP;
            copy.OM.JP = source.OM.JP;
            copy.OM.PP = source.OM.PP;
            copy.OM.DP = source.OM.DP;
            copy.OM.LP = source.OM.LP;

            copy.OM.N = source.OM.N;
            copy.OM.U = source.OM.U;

            // light pattern
            pattern.DP = sourcePattern.DP;
            pattern.AP = sourcePattern.AP;
            pattern.IP = sourcePattern.IP;

            // The loop runs over the length of the source pattern's CP, so the new pattern's CP
            // must be at least as long or the index fails.
            for (int i = 0; i < sourcePattern.CP.Length; i++)
            {
                pattern.CP[i] = sourcePattern.CP[i];
            }

            // add the new luminaire to the target control group
            CC.RP.XJ(controlGroupId, pattern.QP);

            // PX runs on the copy only after all its fields are set and the pattern has been added
            // to the group.
            copy.PX();

            return pattern.QP;
        }

        /// <summary>
        /// Creates a node under parentId with the source's type H, named from the source and given
        /// the CA.P(7097) suffix while addCopySuffix is true, then copies K. The new id comes from
        /// ZX and is returned even if XM cannot read the new node back, in which case K is not
        /// copied.
        /// </summary>
        private int CopyNode(int sourceId, int parentId)
        {
            KL source = PP.JM.XM(sourceId);
            int newId = PP.JM.ZX();

            string name = source.O;
            if (this.addCopySuffix)
            {
                name += CA.P(7097);
            }

            PP.JM.PL(newId, parentId, source.H, name, -1);

            KL copy = PP.JM.XM(newId);
            if (copy != null)
            {
                copy.K = source.K;
            }

            return newId;
        }

        /// <summary>
        /// Scans the room's direct children for the first node whose H equals folderType and
        /// returns that folder's children from DM. A second folder of the same type is never
        /// examined. A room without such a folder yields a new empty list, so callers can loop over
        /// or count the result without a null check.
        /// </summary>
        private List<KL> GetFolderChildren(int roomId, NodeType folderType)
        {
            foreach (KL child in PP.JM.DM(roomId))
            {
                if (child.H == folderType)
                {
                    return PP.JM.DM(child.W);
                }
            }

            return new List<KL>();
        }

        public void CopyRoomGeometry(int fromRoomId, int toRoomId)
        {
            // A room is not copied onto itself. If both ids resolved to the same W, the Clear
            // below would empty the point list before it was read back.
            if (fromRoomId == toRoomId)
            {
                return;
            }

            // get the from and to W objects
            W source = PP.JM.AM(fromRoomId);
            W target = PP.JM.AM(toRoomId);

            // start with the internal positions
            target.EP.L = source.EP.L;
            target.EP.D = source.EP.D;
            // The target's point list is replaced, not extended. Point is a value type, so each
            // point that is added is its own copy.
            target.EP.C.Clear();

            foreach (Point point in source.EP.C)
            {
                target.EP.C.Add(point);
            }

            // and now the centerlines
            target.JJ = source.JJ;
        }

        /// <summary>
        /// Copies a luminaire as a new node in roomId's luminaire folder, located through SL. The
        /// copy gets the fields, lights, FM blocks, EJ settings and XM values, and the id pair is
        /// recorded in idMap so that groups and scenes copied later point at the copy.
        /// </summary>
        public int CopyRoomLuminaire(int luminaireId, int roomId)
        {
            int folderId = PP.JM.SL(roomId, NodeType.LuminairesFolder);
            int newId = this.CopyNode(luminaireId, folderId);

            MJ source = PP.JM.TM(luminaireId);
            MJ copy = PP.JM.TM(newId);

            copy.ZJ = source.ZJ;
            copy.RJ = source.RJ;
            copy.TJ = source.TJ;
            copy.WJ = source.WJ;
            copy.HJ = source.HJ;
            copy.VJ = source.VJ;
            copy.UJ = source.UJ;
            copy.OJ = source.OJ;

            W room = PP.JM.AM(roomId);

            foreach (LI sourceLight in source.NJ)
            {
                LI light = new LI();
                light.O(sourceLight);
                copy.NJ.Add(light);

                // This runs inside the light loop, so a luminaire with no NJ entries never fills
                // the room's NP, and once NP is set later lights skip it. NP and UP are then taken
                // from the room that CM finds for the source luminaire.
                if (string.IsNullOrEmpty(room.NP))
                {
                    int sourceRoomId = PP.JM.CM(luminaireId, NodeType.Room);
                    W sourceRoom = PP.JM.AM(sourceRoomId);

                    room.NP = sourceRoom.NP;
                    room.UP = sourceRoom.UP;
                }
            }

            copy.FM.Clear();
            foreach (BL sourceBlock in source.FM)
            {
                BL block = new BL();
                foreach (XJ sourceItem in sourceBlock.P)
                {
                    XJ item = new XJ(sourceItem.RP);
                    block.P.Add(item);
                }

                copy.FM.Add(block);
            }

            copy.EJ.Clear();
            foreach (TS sourceSetting in source.EJ)
            {
                TS setting = new TS();
                setting.CP(sourceSetting);
                copy.EJ.Add(setting);
            }

            // Each luminaire id can be mapped only once per instance. Copying the same luminaire a
            // second time, or copying one that MapRooms already paired, makes Add throw.
            this.idMap.Add(luminaireId, newId);

            copy.XM.RP = source.XM.RP;
            copy.XM.TP = source.XM.TP;
            copy.XM.IP = source.XM.IP;
            copy.XM.AP = source.XM.AP;
            copy.XM.CP = source.XM.CP;
            copy.XM.SP = source.XM.SP;
            copy.XM.MP = source.XM.MP;
            copy.XM.YP = source.XM.YP;
            copy.XM.GP = source.XM.GP;
            copy.XM.ZP = source.XM.ZP;
            copy.XM.XP = source.XM.XP;
            copy.XM.VP = source.XM.VP;
            copy.XM.DP = source.XM.DP;
            copy.XM.LP = source.XM.LP;
            copy.XM.WP = source.XM.WP;
            copy.XM.QP = source.XM.QP;
            copy.XM.EP = source.XM.EP;

            return newId;
        }

        /// <summary>
        /// Creates the daylight set node in the target room's daylight folder and copies each
        /// source item by its D through CopyDaylightItem. The set's own id pair is recorded after
        /// the pairs for its items.
        /// </summary>
        public int CopyDaylight(int daylightId, int roomId)
        {
            int folderId = PP.JM.SL(roomId, NodeType.DaylightFolder);
            int newId = this.CopyNode(daylightId, folderId);

            YC source = PP.JM.YM(daylightId);
            foreach (DI item in source.C)
            {
                this.CopyDaylightItem(daylightId, item.D, newId);
            }

            this.idMap.Add(daylightId, newId);
            return newId;
        }

        /// <summary>
        /// Finds the first item in the source set whose D equals itemId and appends a copy with a
        /// fresh ZX id to the target set. It returns that id, or returns 0 without adding or
        /// mapping anything when no item matches.
        /// </summary>
        public int CopyDaylightItem(int sourceDaylightId, int itemId, int targetDaylightId)
        {
            YC source = PP.JM.YM(sourceDaylightId);
            YC target = PP.JM.YM(targetDaylightId);

            // The room is the one that holds the target set. Its NP is filled from the source
            // set's room if NP is still empty when a light is copied.
            int roomId = PP.JM.CM(targetDaylightId, NodeType.Room);
            W room = PP.JM.AM(roomId);

            foreach (DI sourceItem in source.C)
            {
                if (sourceItem.D == itemId)
                {
                    DI item = new DI();
                    item.D = PP.JM.ZX();
                    item.C = sourceItem.C;
                    item.T = sourceItem.T;

                    foreach (LI sourceLight in sourceItem.S)
                    {
                        LI light = new LI();
                        light.O(sourceLight);
                        item.S.Add(light);

                        if (string.IsNullOrEmpty(room.NP))
                        {
                            int sourceRoomId = PP.JM.CM(sourceDaylightId, NodeType.Room);
                            W sourceRoom = PP.JM.AM(sourceRoomId);

                            room.NP = sourceRoom.NP;
                            room.UP = sourceRoom.UP;
                        }
                    }

                    target.C.Add(item);
                    // Sorting after every add keeps the target list in creation-time order. Adding
                    // items at times 300, 100 and 200 one by one gives [300], then [100, 300],
                    // then [100, 200, 300].
                    target.C.Sort(DaylightTimeComparison);

                    // Records the item pair, so later MapId calls translate references to this
                    // item.
                    this.idMap.Add(itemId, item.D);

                    return item.D;
                }
            }

            return 0;
        }

        /// <summary>
        /// Copies a control group into the room's control group folder and rewrites each member id
        /// through MapId. With idMap {12 -&gt; 40}, members [12, 13] become [40, 13], so members
        /// whose luminaires were not copied first still point at the originals.
        /// </summary>
        public int CopyControlGroup(int controlGroupId, int roomId)
        {
            int folderId = PP.JM.SL(roomId, NodeType.ControlGroupsFolder);
            int newId = this.CopyNode(controlGroupId, folderId);

            RD source = PP.JM.ZM(controlGroupId);
            RD target = PP.JM.ZM(newId);

            foreach (int luminaireId in source.D)
            {
                int mappedId = MapId(luminaireId);
                target.D.Add(mappedId);
            }

            this.idMap.Add(controlGroupId, newId);
            return newId;
        }

        /// <summary>
        /// Creates a control group node in the room's control group folder. For each member of the
        /// source group it makes a new luminaire through CopyLuminaire in targetId instead of
        /// reusing copies mapped earlier. The group's id pair is recorded before the loop.
        /// </summary>
        public int CopyControlGroupWithLuminaires(int controlGroupId, int roomId, int targetId)
        {
            int folderId = PP.JM.SL(roomId, NodeType.ControlGroupsFolder);
            int newId = this.CopyNode(controlGroupId, folderId);

            // create base info
            RD source = PP.JM.ZM(controlGroupId);
            PP.JM.ZM(newId);
            CC.RP.WP(targetId, newId, false);

            this.idMap.Add(controlGroupId, newId);

            foreach (int luminaireId in source.D)
            {
                int newLuminaireId = this.CopyLuminaire(luminaireId, targetId);
                PP.JM.UX(PP.JM, new CS(newLuminaireId));
                // VP and DD are applied to a new luminaire only when CD returns true for the new
                // group and that luminaire.
                if (PP.JM.CD(newId, newLuminaireId))
                {
                    CC.RP.VP(targetId, newLuminaireId, new bool?(false));
                    PP.JM.DD(newId, newLuminaireId);
                }
            }

            return newId;
        }

        /// <summary>
        /// Returns 40 for 12 when idMap holds {12 -&gt; 40} and returns 13 unchanged for 13, so ids
        /// of objects that were never copied or paired pass through as they are.
        /// </summary>
        private int MapId(int id)
        {
            int mappedId;
            if (this.idMap.TryGetValue(id, out mappedId))
            {
                return mappedId;
            }

            return id;
        }

        /// <summary>
        /// Creates the scene node in the room's static scene folder and fills it through
        /// CopySceneContent.
        /// </summary>
        public int CopyStaticScene(int sceneId, int roomId)
        {
            int folderId = PP.JM.SL(roomId, NodeType.StaticScenesFolder);
            int newId = this.CopyNode(sceneId, folderId);

            this.CopySceneContent(sceneId, newId);
            return newId;
        }

        /// <summary>
        /// Copies UC scene data from one scene to another and translates the ids it holds through
        /// idMap. A source scene under a facade gets new facade copies of its groups and
        /// luminaires; any other scene gets plain pattern copies that point at objects mapped
        /// earlier.
        /// </summary>
        public void CopySceneContent(int fromSceneId, int toSceneId)
        {
            // find the from and to MC objects
            UC source = PP.JM.KM(fromSceneId);
            UC target = PP.JM.KM(toSceneId);

            // check for facade
            bool isFacade = false;
            // A positive id from CM means the source scene sits under a Facade node. The check is
            // made once and decides the branch for every pattern.
            int facadeId = PP.JM.CM(fromSceneId, NodeType.Facade);
            if (facadeId > 0)
            {
                isFacade = true;
            }

            foreach (PJ pattern in source.LP)
            {
                // Under a facade only AD, ZC and OC patterns are copied. They are tested in that
                // order and the first match wins; a pattern of any other type is left out of the
                // target.
                if (isFacade)
                {
                    // export Ad vertices
                    if (pattern is AD)
                    {
                        // An AD pattern keeps its own QP. The identity entry is written through
                        // the indexer, so it never throws even when the id is already mapped.
                        AD vertex = new AD();
                        vertex.QP = pattern.QP;
                        this.idMap[pattern.QP] = vertex.QP;

                        vertex.NP = (pattern as AD).NP;
                        vertex.YP = (pattern as AD).YP;
                        vertex.KP = (pattern as AD).KP;
                        vertex.ZP = (pattern as AD).ZP;
                        vertex.BP = (pattern as AD).BP;

                        target.LP.Add(vertex);
                    }
                    // export control group definition
                    else if (pattern is ZC)
                    {
                        // look for the control group
                        TD sourceGroup = PP.JM.ZM(pattern.QP) as TD;
                        KL sourceNode = PP.JM.XM(pattern.QP);
                        // If either the group or its node is missing, the pattern is dropped and
                        // nothing is created for it.
                        if (sourceGroup != null && sourceNode != null)
                        {
                            // create the facade control group
                            int groupId = PP.JM.NX(facadeId, NodeType.FacadeControlGroup, -1);
                            TD facadeGroup = PP.JM.ZM(groupId) as TD;

                            KL groupNode = PP.JM.XM(groupId);
                            PP.JM.HL(groupId, sourceNode.O);
                            groupNode.K = sourceNode.K;
                           
                            // loop the luminaires
                            if (facadeGroup != null)
                            {
                                // Only luminaires that EM resolves are copied. Each copy is made
                                // by the source luminaire's WX for the facade, the target scene
                                // and TX, takes CX, XX, DX and three OM fields from the source,
                                // and is added to the new group with DD.
                                foreach (int luminaireId in sourceGroup.D)
                                {
                                    OS luminaire = PP.JM.EM(luminaireId);
                                    if (luminaire != null)
                                    {
                                        // make a copy of the luminaire and assign it's colors based on the
                                        // line color of the corresponding LD
                                        int copyId = luminaire.WX.DP(facadeId, toSceneId, luminaire.TX);
                                        OS copy = PP.JM.EM(copyId);

                                        copy.CX = luminaire.CX;
                                        copy.XX = luminaire.XX;
                                        copy.DX = luminaire.DX;
                                        copy.OM.JP = luminaire.OM.JP;
                                        copy.OM.MP = luminaire.OM.MP;
                                        copy.OM.PP = luminaire.OM.PP;

                                        PP.JM.DD(groupId, copyId);
                                    }
                                }

                                // The pattern is added only when the new group could be read as
                                // TD. It points at the new facade group and remaps the source
                                // group id to it, so later MapId calls return the facade copy.
                                // Only three CP values carry over.
                                ZC groupPattern = new ZC();
                                groupPattern.QP = groupId;
                                this.idMap[pattern.QP] = groupPattern.QP;

                                groupPattern.DP = pattern.DP;
                                groupPattern.IP = pattern.IP;
                                groupPattern.AP = pattern.AP;

                                groupPattern.CP[0] = pattern.CP[0];
                                groupPattern.CP[1] = pattern.CP[1];
                                groupPattern.CP[2] = pattern.CP[2];

                                foreach (float value in pattern.HP)
                                {
                                    groupPattern.HP.Add(value);
                                }

                                target.LP.Add(groupPattern);
                            }
                        }
                    }
                    // export facade lighting definition
                    else if (pattern is OC)
                    {
                        // look for the luminaire
                        OS luminaire = PP.JM.EM(pattern.QP);
                        // A luminaire that cannot be found drops the pattern. Otherwise a facade
                        // copy is made the same way as for group members, and the new pattern
                        // points at it and remaps the source luminaire id.
                        if (luminaire != null)
                        {
                            int copyId = luminaire.WX.DP(facadeId, toSceneId, luminaire.TX);
                            OS copy = PP.JM.EM(copyId);

                            copy.CX = luminaire.CX;
                            copy.XX = luminaire.XX;
                            copy.DX = luminaire.DX;
                            copy.OM.JP = luminaire.OM.JP;
                            copy.OM.MP = luminaire.OM.MP;
                            copy.OM.PP = luminaire.OM.PP;

                            OC luminairePattern = new OC();
                            luminairePattern.QP = copyId;
                            this.idMap[pattern.QP] = luminairePattern.QP;

                            luminairePattern.DP = pattern.DP;
                            luminairePattern.IP = pattern.IP;
                            luminairePattern.AP = pattern.AP;

                            luminairePattern.CP[0] = pattern.CP[0];
                            luminairePattern.CP[1] = pattern.CP[1];
                            luminairePattern.CP[2] = pattern.CP[2];

                            foreach (float value in pattern.HP)
                            {
                                luminairePattern.HP.Add(value);
                            }

                            target.LP.Add(luminairePattern);
                        }
                    }
                }
                else
                {
                    // create a new pattern definition for th pattern
                    PJ copyPattern = new PJ();
                    // Outside a facade every pattern becomes a base PJ whatever its source type,
                    // so only QP, DP, IP, AP, three CP values and HP carry over. QP is translated
                    // so that it refers to a copied luminaire or group when one was mapped.
                    copyPattern.QP = this.MapId(pattern.QP);

                    copyPattern.DP = pattern.DP;
                    copyPattern.IP = pattern.IP;
                    copyPattern.AP = pattern.AP;

                    copyPattern.CP[0] = pattern.CP[0];
                    copyPattern.CP[1] = pattern.CP[1];
                    copyPattern.CP[2] = pattern.CP[2];

                    foreach (float value in pattern.HP)
                    {
                        copyPattern.HP.Add(value);
                    }

                    target.LP.Add(copyPattern);
                }
            }

            // general
            target.DP = source.DP;
            target.CP = this.MapId(source.CP);

            // SP takes a translated id chosen between the source's SP and IP. A negative SP picks
            // IP, a negative IP picks SP, and when both are set AP decides: IP at 0.5 or below, SP
            // above. With SP 5, IP 9 and AP 0.3 the result is MapId(9); with AP 0.8 it is
            // MapId(5).
            if (source.SP < 0)
            {
                target.SP = this.MapId(source.IP);
            }
            else if (source.IP < 0)
            {
                target.SP = this.MapId(source.SP);
            }
            else if (source.AP <= 0.5f)
            {
                target.SP = this.MapId(source.IP);
            }
            else
            {
                target.SP = this.MapId(source.SP);
            }


            target.RP = source.RP;
            // AP is set to 1.0 instead of being copied.
            target.AP = 1.0f;
            target.TP = source.TP;
            target.QP = source.QP;
            target.WP = source.WP;
            target.VP = source.VP;
            target.EP = source.EP;
            target.YP = source.YP;
            target.GP = source.GP;
            target.ZP = source.ZP;
            target.HP = source.HP;
            target.KP = source.KP;

            target.BP.T = source.BP.T;
            target.BP.D = source.BP.D;
            target.BP.C = source.BP.C;
            target.BP.S.J(source.BP.S);
        }

        public int CopyDynamicScene(int sceneId, int roomId)
        {
            int folderId = PP.JM.SL(roomId, NodeType.DynamicScenesFolder);
            int newId = this.CopyNode(sceneId, folderId);

            // The shared UC part is copied first through CopySceneContent, which also updates
            // idMap for facade scenes, before the XS part below maps its ids.
            this.CopySceneContent(sceneId, newId);

            XS source = PP.JM.BM(sceneId);
            XS target = PP.JM.BM(newId);

            target.O = source.O;
            target.W.YP(source.W);

            // Each id in H is translated through idMap, and unmapped ids are kept as they are.
            foreach (int id in source.H)
            {
                target.H.Add(this.MapId(id));
            }

            foreach (MI sourceTrack in source.Q)
            {
                MI track = new MI();
                // Each track's C is translated, while each key gets a new id from ZX instead of
                // the source key's id. Only three CP values are copied, as for scene patterns.
                track.C = this.MapId(sourceTrack.C);

                foreach (JJ sourceKey in sourceTrack.S)
                {
                    JJ key = new JJ();
                    key.QP = PP.JM.ZX();

                    key.EP = sourceKey.EP;
                    key.IP = sourceKey.IP;
                    key.AP = sourceKey.AP;

                    key.CP[0] = sourceKey.CP[0];
                    key.CP[1] = sourceKey.CP[1];
                    key.CP[2] = sourceKey.CP[2];

                    foreach (float value in sourceKey.HP)
                    {
                        key.HP.Add(value);
                    }

                    key.GP = sourceKey.GP;

                    track.S.Add(key);
                }

                target.Q.Add(track);
            }

            return newId;
        }

        /// <summary>
        /// Creates the plane node in the room's calculation plane folder and copies the LS fields.
        /// The point list is replaced with copies of the source points, and no idMap entry is
        /// recorded for the plane.
        /// </summary>
        public int CopyCalculationPlane(int planeId, int roomId)
        {
            int folderId = PP.JM.SL(roomId, NodeType.CalculationPlanesFolder);
            int newId = this.CopyNode(planeId, folderId);

            LS source = PP.JM.NM(planeId);
            LS target = PP.JM.NM(newId);

            target.PP = source.PP;

            target.FP.L = source.FP.L;
            target.FP.D = source.FP.D;
            target.DP = source.DP;
            target.IP = source.IP;
            target.XP = source.XP;
            target.CP = source.CP;
            target.LP = source.LP;
            target.SP = source.SP;
            target.FP.C.Clear();

            foreach (Point point in source.FP.C)
            {
                target.FP.C.Add(point);
            }

            return newId;
        }

        /// <summary>
        /// Pairs the objects of two existing rooms by position and records each pair in idMap, so
        /// MapId then translates source room ids into target room ids. It returns false at the
        /// first mismatch, and pairs recorded before that mismatch stay in idMap.
        /// </summary>
        public bool MapRooms(int sourceRoomId, int targetRoomId, bool luminairesOnly)
        {
            // same targets
            if (sourceRoomId == targetRoomId)
            {
                // Equal ids need no entries, since MapId already returns unmapped ids unchanged.
                return true;
            }

            // get the luminaires
            List<KL> sourceLuminaires = this.GetFolderChildren(sourceRoomId, NodeType.LuminairesFolder);
            List<KL> targetLuminaires = this.GetFolderChildren(targetRoomId, NodeType.LuminairesFolder);

            // Luminaires are matched index by index in the order DM lists them. Both rooms need
            // the same count, and each pair must agree on WJ and on the number of EJ entries.
            // Three source luminaires against two target ones return false before any entry is
            // added.
            if (sourceLuminaires.Count != targetLuminaires.Count)
            {
                return false;
            }
            for (int i = 0; i < sourceLuminaires.Count; i++)
            {
                MJ sourceLuminaire = PP.JM.TM(sourceLuminaires[i].W);
                MJ targetLuminaire = PP.JM.TM(targetLuminaires[i].W);

                if (sourceLuminaire.WJ != targetLuminaire.WJ)
                {
                    return false;
                }

                if (sourceLuminaire.EJ.Count != targetLuminaire.EJ.Count)
                {
                    return false;
                }

                this.idMap.Add(sourceLuminaires[i].W, targetLuminaires[i].W);
            }

            // check other things if needed
            if (!luminairesOnly)
            {
                // control groups
                List<KL> sourceGroups = this.GetFolderChildren(sourceRoomId, NodeType.ControlGroupsFolder);
                List<KL> targetGroups = this.GetFolderChildren(targetRoomId, NodeType.ControlGroupsFolder);
                // Control groups are checked only by count and paired by position; their members
                // are not compared.
                if (sourceGroups.Count != targetGroups.Count)
                {
                    return false;
                }

                for (int i = 0; i < sourceGroups.Count; i++)
                {
                    this.idMap.Add(sourceGroups[i].W, targetGroups[i].W);
                }

                // daylight
                List<KL> sourceDaylight = this.GetFolderChildren(sourceRoomId, NodeType.DaylightFolder);
                List<KL> targetDaylight = this.GetFolderChildren(targetRoomId, NodeType.DaylightFolder);
                if (sourceDaylight.Count != targetDaylight.Count)
                {
                    return false;
                }

                // Daylight sets must match in count, and each pair must match in item count. Items
                // are paired by index, and then the sets themselves are paired.
                for (int i = 0; i < sourceDaylight.Count; i++)
                {
                    YC sourceSet = PP.JM.YM(sourceDaylight[i].W);
                    YC targetSet = PP.JM.YM(targetDaylight[i].W);

                    if (sourceSet.C.Count != targetSet.C.Count)
                    {
                        return false;
                    }

                    for (int j = 0; j < sourceSet.C.Count; j++)
                    {
                        this.idMap.Add(sourceSet.C[j].D, targetSet.C[j].D);
                    }

                    this.idMap.Add(sourceDaylight[i].W, targetDaylight[i].W);
                }
            }

            return true;
        }
        #endregion
    }
    #endregion
}
