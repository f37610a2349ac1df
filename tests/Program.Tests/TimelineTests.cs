/*
 * Drives the dynamic-scene timeline through its UI classes and checks the outcome by reading the
 * scene's tracks, time and levels back from the core. The UI classes include the timeline chart
 * element, the times panel, the dynamic-scene creation panel, the player bar, the timeline panel's
 * import and export, the record form and the main window's live recording. Private handlers and
 * fields are reached by name through Field and Call, so renaming one fails only when the test
 * runs. Handlers that open modal dialogs run under Dialogs, whose timer answers those dialogs from
 * inside their message loops. The xUnit "Core" collection keeps these tests from running in
 * parallel with others sharing the same static core.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using A;
using SelbeZo.Data;
using SelbeZo.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>Timelines, daylight sequences, dynamic scenes, playback and recording, each in a room of its own.</summary>
    [Collection("Core")]
    public class TimelineTests
    {
        /// <summary>
        /// 08:00 and 17:00 are the ends of a new scene's tracks, as the first test's "8=1 17=1"
        /// shows; the playback test measures its expected level from H8.
        /// </summary>
        private static readonly TimeSpan H8 = TimeSpan.FromHours(8), H17 = TimeSpan.FromHours(17);

        /// <summary>A new room with two luminaires and a dynamic scene holding both (tracks 08:00 to 17:00 at full level).</summary>
        internal static int NewDynamicScene(out int first, out int second)
        {
            int room = PP.JM.KX();
            first = PP.JM.NX(room, NodeType.SingleLuminaire);
            second = PP.JM.NX(room, NodeType.SingleLuminaire);
            int scene = PP.JM.NX(room, NodeType.DynamicScene);
            // The tests read track index 0 as the first luminaire's and index 1 as the second's,
            // so the luminaires are added in this order.
            CC.RP.WP(scene, first);
            CC.RP.WP(scene, second);
            return scene;
        }

        /// <summary>
        /// With NonPublic | Instance, GetField finds only fields visible on the runtime type, not
        /// private ones of base classes. An unknown name returns null, and the following GetValue
        /// then throws NullReferenceException.
        /// </summary>
        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// An exception thrown by the invoked handler reaches the test wrapped in
        /// TargetInvocationException. An overloaded name makes GetMethod throw
        /// AmbiguousMatchException.
        /// </summary>
        private static void Call(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);

        /// <summary>
        /// Renders the first series as "X=Y" pairs with at most two decimals, plus "L" when locked;
        /// for example, points (8, 1) and (12, 0.25) give "8=1 12=0.25".
        /// </summary>
        private static string Points(TimelineElement element) =>
            string.Join(" ", element.Chart.ChartList[0].Points.Select(p => $"{p.X:0.##}={p.Y:0.##}{(p.Locked ? "L" : "")}"));

        /// <summary>
        /// The backslash escapes the colon in the custom TimeSpan format, so an entry at 12 hours
        /// with 0.25 prints as "12:00=0.25".
        /// </summary>
        private static string Track(int scene, int index) =>
            string.Join(" ", PP.JM.BM(scene).Q[index].S.Select(a => $"{a.EP:hh\\:mm}={a.IP:0.##}"));

        /// <summary>What the chart raises after the user's edit of its points.</summary>
        private static void Edited(TimelineElement element) => Call(element.Chart, "OnChartChanged", element.Chart, EventArgs.Empty);

        [Fact]
        public void TimelinesOfTwoLuminairesAreEditedAndReadBack()
        {
            int scene = NewDynamicScene(out int first, out int second);
            using (var one = new TimelineElement(scene, first))
            using (var two = new TimelineElement(scene, second))
            {
                Assert.Equal("8=1 17=1", Points(one));
                one.UpdateClockTime();                      // as a change of the project's settings refreshes it
                // After the refresh, the playable range must match the working range.
                Assert.Equal((one.WorkingTimeFrom, one.WorkingTimeTo), (one.PlayableTimeFrom, one.PlayableTimeTo));
                // The user adds a point to the first chart and removes the second chart's last one.
                one.Chart.ChartList[0].Points.Insert(1, new SelbeZo.Controls.ChartPoint(12f, 0.25f));
                // The chart change handler is what the following track assertions depend on;
                // editing the points list alone raises nothing.
                Edited(one);
                var points = two.Chart.ChartList[0].Points;
                points.Remove(points.Last());
                Edited(two);
                // The second chart's removal of 17:00 leaves its track with the single 08:00
                // entry.
                Assert.Equal("08:00=1 12:00=0.25 17:00=1", Track(scene, 0));
                Assert.Equal("08:00=1", Track(scene, 1));
                Assert.Equal("8=1 12=0.25 17=1", Points(one));
                Assert.Equal("8=1", Points(two));
                CC.RP.ZJ(scene, TimeSpan.FromHours(10));
                // 10:00 lies halfway between 08:00 at 1 and 12:00 at 0.25, so the level is 1 +
                // (0.25 - 1) * 2/4 = 0.625.
                Assert.Equal(0.625f, CC.RP.SJ(scene, first), 3);
            }
        }

        [Fact]
        public void DaylightSequenceStepsSetFromTheTimesPanelBracketTheSceneTime()
        {
            int scene = NewDynamicScene(out _, out _);
            int room = PP.JM.CM(scene, NodeType.Room);
            int sequence = PP.JM.NX(room, NodeType.DaylightSequence);
            // The steps are created as twelve and then ten and only later given 12:00 and 10:00,
            // so sorting by time has to reverse them.
            int twelve = PP.JM.ED(sequence), ten = PP.JM.ED(sequence);
            CC.RP.ZP(scene, sequence);
            using (var panel = new TimesProperties())
            {
                panel.ShowSceneTimes(scene, sequence);
                var end = (SelbeZo.Controls.TimeSpanPicker24h)Field(panel, "m_dtpTimeEnd");
                end.Time = TimeSpan.FromHours(18);
                // A picker's value is committed by calling its Leave handler, as losing focus
                // would.
                Call(panel, "TimePicker_Leave", end, EventArgs.Empty);
                var rows = ((IEnumerable)Field(panel, "m_rows")).Cast<object>().ToList();
                // Zip pairs the first row with 12 hours and the second with 10 and stops at the
                // shorter input, so any further row is left unchanged.
                foreach (var (row, hours) in rows.Zip(new[] { 12, 10 }, (r, h) => (r, h)))
                {
                    var picker = (SelbeZo.Controls.TimeSpanPicker24h)row.GetType().GetField("Picker").GetValue(row);
                    picker.Time = TimeSpan.FromHours(hours);
                    Call(panel, "TimePicker_Leave", picker, EventArgs.Empty);
                }
            }
            // The steps are kept sorted by time; at 11:30 the scene is a quarter of the way back from 12:00 to 10:00.
            Assert.Equal(new[] { ten, twelve }, PP.JM.YM(sequence).C.Select(s => s.D));
            CC.RP.ZJ(scene, new TimeSpan(11, 30, 0));
            UC state = PP.JM.KM(scene);
            // SP holds the earlier step and IP the later one, whatever order the steps were
            // created in.
            Assert.Equal(ten, state.SP);
            Assert.Equal(twelve, state.IP);
            Assert.Equal(0.25f, state.AP, 3);
        }

        [Fact]
        public void DynamicSceneIsMadeFromTwoStaticScenes()
        {
            int room = PP.JM.KX();
            int luminaire = PP.JM.NX(room, NodeType.SingleLuminaire);
            int dim = PP.JM.NX(room, NodeType.StaticScene), bright = PP.JM.NX(room, NodeType.StaticScene);
            CC.RP.WP(dim, luminaire);
            // The two static scenes hold the luminaire at 0.2 and 0.8, the two ends the dynamic
            // scene fades between.
            CC.RP.DJ(dim, luminaire, 0.2f);
            CC.RP.WP(bright, luminaire);
            CC.RP.DJ(bright, luminaire, 0.8f);
            using (var panel = new CreateDynamicSceneProperties())
            {
                panel.SetLampConnections(new List<int> { dim, bright });
                ((SelbeZo.Controls.TimeSpanPicker24h)Field(panel, "timeSpanPicker24h2")).PP = TimeSpan.FromHours(6);
                ((SelbeZo.Controls.TimeSpanPicker24h)Field(panel, "timeSpanPicker24h1")).PP = TimeSpan.FromHours(20);
                // One row per static scene passed to SetLampConnections, so two are expected.
                var rows = ((IEnumerable)Field(panel, "m_PanelSceneEventDuration")).Cast<object>().ToList();
                Assert.Equal(2, rows.Count);
                // With values 9 and 15, the assertions below expect the 0.2 level at 09:00 and the
                // 0.8 level at 15:00.
                foreach (var (row, hours) in rows.Zip(new[] { 9, 15 }, (r, h) => (r, h)))
                    ((SelbeZo.Controls.TimeSpanPicker24h)row.GetType().GetField("Duration").GetValue(row)).PP = TimeSpan.FromHours(hours);
                // The click handler is called with a null sender.
                Call(panel, "CreateButtonClick", null, EventArgs.Empty);
            }
            // Single fails unless the click created exactly one dynamic scene in the room.
            int made = PP.JM.SM(room, NodeType.DynamicScene).Single().W;
            Assert.Equal(TimeSpan.FromHours(6), CC.RP.KJ(made));
            CC.RP.ZJ(made, TimeSpan.FromHours(9));
            Assert.Equal(0.2f, CC.RP.SJ(made, luminaire), 3);
            CC.RP.ZJ(made, TimeSpan.FromHours(12));
            // 12:00 is three of the six hours from 09:00 to 15:00, so the level is 0.2 + 0.6 * 3/6
            // = 0.5.
            Assert.Equal(0.5f, CC.RP.SJ(made, luminaire), 3);
            CC.RP.ZJ(made, TimeSpan.FromHours(15));
            Assert.Equal(0.8f, CC.RP.SJ(made, luminaire), 3);
        }

        [Fact]
        public void PlaybackStepsThroughTimeAndTheLevelsFollowTheTimeline()
        {
            int scene = NewDynamicScene(out int first, out _);
            // Puts a 0.2 level at 12:00 on the first luminaire's track, between its 08:00 and
            // 17:00 points at full level.
            CC.RP.LM(scene, first, TimeSpan.FromHours(12), 0.2f);
            // From 08:00 at full level down to 0.2 at 12:00: the level at t is 1 - 0.2 per hour after 08:00.
            Func<float> expected = () => 1f - 0.2f * (float)(CC.RP.KJ(scene) - H8).TotalHours;
            using (var bar = new PlayerBar())
            {
                bar.Open(scene);
                Assert.Equal(H8, CC.RP.KJ(scene));
                bar.StepForward();
                Assert.Equal(new TimeSpan(8, 15, 0), CC.RP.KJ(scene));
                // One step moves the time by 15 minutes, so the level is 1 - 0.2 * 0.25 = 0.95.
                Assert.Equal(0.95f, CC.RP.SJ(scene, first), 3);
                bar.GoToEnd();
                Assert.Equal(H17, CC.RP.KJ(scene));
                bar.GoToStart();
                bar.Play();
                System.Threading.Thread.Sleep(300);
                Call(bar, "timer_Tick", null, EventArgs.Empty);
                // After 300 ms of play and one forced tick, the time must have moved by at least a
                // minute but no further than one step.
                Assert.InRange(CC.RP.KJ(scene), H8 + TimeSpan.FromMinutes(1), new TimeSpan(8, 15, 0));
                // The expected level is computed from whatever time the tick actually reached, so
                // the timing spread does not matter.
                Assert.Equal(expected(), CC.RP.SJ(scene, first), 3);
                bar.Stop();
                bar.Reset();
            }
        }

        /// <summary>Answers the modal dialogs a handler opens: a file dialog takes the path, a message box is closed and its text kept.</summary>
        private sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// A WinForms timer ticks on the UI thread's message loop, and a modal dialog's
            /// ShowDialog runs such a loop, so the handler fires while the dialog blocks the test.
            /// </summary>
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            /// <summary>
            /// Texts of the message boxes closed so far, in order; the list can still be read after
            /// Dispose.
            /// </summary>
            public readonly List<string> Messages = new List<string>();

            public Dialogs(string path)
            {
                // After 30 seconds every modal form is closed, so a dialog the handler does not
                // recognise cannot block the run.
                var clock = System.Diagnostics.Stopwatch.StartNew();
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot because closing a form changes OpenForms during the
                    // loop.
                    foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible && f.Modal && !f.InvokeRequired).ToList())
                    {
                        if (clock.Elapsed > TimeSpan.FromSeconds(30))
                            form.Close();
                        // A form that has a msgbox_text field is treated as a message box: its
                        // text is kept and the form is closed.
                        var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        var controls = All(form).Where(c => c.Visible).ToList();
                        if (text != null)
                        {
                            Messages.Add((string)text.GetValue(form));
                            form.Close();
                        }
                        else if (controls.Any(c => c.GetType() == typeof(System.Windows.Forms.ComboBox)))
                        {
                            // Otherwise the topmost control whose type is exactly ComboBox gets
                            // the path, and the topmost visible button is clicked. Forms with
                            // neither are left open until the 30-second limit.
                            controls.Where(c => c.GetType() == typeof(System.Windows.Forms.ComboBox)).OrderBy(c => c.Top).First().Text = path;
                            ((System.Windows.Forms.Button)controls.Where(c => c is System.Windows.Forms.Button).OrderBy(c => c.Top).First()).PerformClick();
                        }
                    }
                };
                timer.Start();
            }

            /// <summary>
            /// Walks all descendants depth-first, each parent before its children.
            /// </summary>
            private static IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control parent) =>
                parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(All(c)));

            /// <summary>
            /// Disposing the timer stops the answering; Messages keeps its contents.
            /// </summary>
            public void Dispose() => timer.Dispose();
        }

        /// <summary>The timeline panel of the scene with the luminaires' elements, the given one selected.</summary>
        private static TimelinePanel Panel(int scene, int selected, params int[] luminaires)
        {
            var panel = new TimelinePanel();
            // The scene goes into the private LxProjUID field before any element is added.
            typeof(TimelinePanel).GetField("LxProjUID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, scene);
            foreach (int luminaire in luminaires)
                ((System.Windows.Forms.Control)Field(panel, "panel_Timeline")).Controls.Add(new TimelineElement(scene, luminaire));
            panel.LuminaireUIDSeclectChange(selected);
            return panel;
        }

        [Fact]
        public void LbxExportIsImportedBackEqual()
        {
            int scene = NewDynamicScene(out int first, out int second);
            // The first luminaire gets 12:00 at 0.4 and 13:30 at 0.1, so its export differs from
            // the second's default track.
            CC.RP.LM(scene, first, TimeSpan.FromHours(12), 0.4f);
            CC.RP.LM(scene, first, new TimeSpan(13, 30, 0), 0.1f);
            // A fresh temporary name per run; the finally block deletes the file even when an
            // assertion fails.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".lbx");
            try
            {
                using (var panel = Panel(scene, first, first, second))
                using (var dialogs = new Dialogs(file))
                {
                    // With the first luminaire selected, Dialogs types the path into the save
                    // dialog. The second luminaire is then selected and the same file is imported
                    // into it.
                    Call(panel, "OnTimelineMenuExportTimeLine");
                    panel.LuminaireUIDSeclectChange(second);
                    Call(panel, "OnTimelineMenuImportTimeLine");
                    Assert.Empty(dialogs.Messages);
                }
                // Track 1 belongs to the second luminaire, which must now hold the first one's
                // points.
                Assert.Equal("08:00=1 12:00=0.4 13:30=0.1 17:00=1", Track(scene, 1));
                Assert.Equal(Track(scene, 0), Track(scene, 1));
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void TextImportAppliesGoodRowsAndRefusesAFileWithABadRow()
        {
            int scene = NewDynamicScene(out int first, out _);
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".txt");
            try
            {
                using (var panel = Panel(scene, first, first))
                using (var dialogs = new Dialogs(file))
                {
                    // Rows "id hh:mm dimming r g b"; a run of equal rows keeps its first and last.
                    System.IO.File.WriteAllLines(file, new[] { "Timeline", "TimeOfDay", "", "1 06:00 50 255 255 255",
                        "2 07:00 50 255 255 255", "3 08:00 50 255 255 255", "4 09:30 80 255 255 255" });
                    Call(panel, "OnTimelineMenuImportText");
                    Assert.Empty(dialogs.Messages);
                    // The 07:00 row lies in a run of equal rows and is dropped. Dimming 50 and 80
                    // become 0.5 and 0.8.
                    Assert.Equal("06:00=0.5 08:00=0.5 09:30=0.8", Track(scene, 0));
                    System.IO.File.WriteAllLines(file, new[] { "Timeline", "TimeOfDay", "", "1 10:00 20 255 255 255", "2 11:00 x 255 255 255" });
                    Call(panel, "OnTimelineMenuImportText");
                    // The "x" dimming makes the whole file invalid.
                    Assert.Equal("The file format is invalid.", dialogs.Messages.Single());
                    // Even the valid 10:00 row of the refused file is not applied.
                    Assert.Equal("06:00=0.5 08:00=0.5 09:30=0.8", Track(scene, 0));
                }
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void RecordingWritesTheImageSequenceTheTimelineSays()
        {
            int scene = NewDynamicScene(out int first, out int second);
            // A 40 by 20 grey picture shared by both luminaires.
            string picture = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (var light = new System.Drawing.Bitmap(40, 20))
            {
                using (var graphics = System.Drawing.Graphics.FromImage(light))
                    graphics.Clear(System.Drawing.Color.Gray);
                light.Save(picture);
            }
            // Both luminaires get an LI whose S is the picture's path.
            PP.JM.TM(first).NJ.Add(new LI { S = picture });
            PP.JM.TM(second).NJ.Add(new LI { S = picture });
            PP.JM.BS(scene);
            // Both lights fade out from 08:00 to 17:00.
            foreach (MI track in PP.JM.BM(scene).Q)
                CC.RP.SM(scene, track.C, track.S.Last().QP, H17, 0f);
            // Two seconds of playback at two frames a second: four frames, 08:00 to 17:00 in steps of three hours.
            PP.JM.BM(scene).W.TP = TimeSpan.FromSeconds(2);
            A.GC settings = HD.W.H;
            // The shared settings are saved as a tuple and restored in the finally block, so later
            // tests see them unchanged.
            var saved = (settings.FX, settings.BM, settings.NM, settings.UM, settings.DM, settings.PX, settings.JX);
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
            System.IO.Directory.CreateDirectory(folder);
            // The frames take the image format of the options (DM); UM is the video page's arrow effect.
            (settings.FX, settings.BM, settings.NM, settings.UM, settings.DM, settings.PX, settings.JX) = (folder, RenderMode.Single, 2, "*^Mountain", "png", "rec", 0);
            try
            {
                // The form starts at 08:00. ShowDialog returns only once the recording closes it,
                // while Dialogs(null) collects any message box.
                using (var form = new SelbeZo.UI.Dialogs.RecordForm(scene, H8))
                using (var dialogs = new Dialogs(null))
                {
                    form.ShowDialog();
                    Assert.Empty(dialogs.Messages);
                }
                // Frames are ordered by file name; the brightness is read at (35, 2), inside the
                // 40 by 20 picture.
                var brightness = System.IO.Directory.GetFiles(folder, "*.png").OrderBy(f => f).Select(f =>
                {
                    using (var frame = new System.Drawing.Bitmap(f))
                        return frame.GetPixel(35, 2).GetBrightness();
                }).ToList();
                Assert.Equal(4, brightness.Count);
                // Each frame must be strictly darker than the one before, matching the fade to 0
                // at 17:00.
                Assert.True(brightness.Zip(brightness.Skip(1), (a, b) => a > b).All(darker => darker), string.Join(" ", brightness));
                // Recording leaves the scene's time back at 08:00.
                Assert.Equal(H8, CC.RP.KJ(scene));
            }
            finally
            {
                (settings.FX, settings.BM, settings.NM, settings.UM, settings.DM, settings.PX, settings.JX) = saved;
                System.IO.Directory.Delete(folder, true);
                System.IO.File.Delete(picture);
            }
        }

        [Fact]
        public void LiveRecordingSamplesTheLevelsIntoANewDynamicSceneKeptOnStore()
        {
            int room = PP.JM.KX();
            int luminaire = PP.JM.NX(room, NodeType.SingleLuminaire);
            int source = PP.JM.NX(room, NodeType.StaticScene);
            CC.RP.WP(source, luminaire);
            MainForm.DM();
            MainForm window = MainForm.LM;
            int scene = 0;
            try
            {
                window.Show();
                // The tree is loaded before selecting the source scene in it.
                window.Tree.InitDataBase();
                // MainForm.Dispatch's ShowRecordFromLxDialog records from the scene selected in the tree into a new scene
                // holding its luminaires, which the control panel then shows.
                window.Tree.Select(VirtualNodeType.Node, source, true);
                using (var answer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    answer.Tick += (s, e) =>
                    {
                        var form = System.Windows.Forms.Application.OpenForms.OfType<SelbeZo.UI.Dialogs.RecordFromLxForm>().SingleOrDefault();
                        // The check on scene makes the sampling run once, even though the timer
                        // keeps ticking until the dialog closes.
                        if (form != null && scene == 0)
                        {
                            scene = (int)Field(form, "studioId");
                            // Finds the control panel's controller for the recorded luminaire and
                            // the numeric editor of its last channel.
                            var controller = ((System.Windows.Forms.Control)Field(Field(window, "controlPanel"), "sPnl")).Controls.OfType<LuminaireController>().Single(c => c.RefId == luminaire);
                            var level = (SelbeZo.Controls.NumericEditorEx)Field(((IList)Field(controller, "m_Channels")).Cast<object>().Last(), "NumericEditorEx1");
                            // The live level while recording is the scene's own level of the luminaire (no sensor is
                            // read): it stays, then is moved twice on the control panel.
                            foreach (float live in new[] { 1f, 1f, 0.3f, 0.6f })
                            {
                                level.CurrentValue = live;
                                System.Threading.Thread.Sleep(300);
                                // Each forced tick takes one sample after the level is set and 300
                                // ms have passed.
                                Call(form, "Timer_Tick", null, EventArgs.Empty);
                            }
                            // BeginInvoke posts the stop to the UI thread, so it runs after this
                            // tick handler has returned.
                            form.BeginInvoke((Action)(() => Call(form, "StopButton_Click", null, EventArgs.Empty)));
                        }
                        // Each store dialog is accepted through its AcceptButton.
                        System.Windows.Forms.Application.OpenForms.OfType<SelbeZo.UI.Dialogs.DynamicSceneStoreForm>()
                            .ToList().ForEach(f => ((System.Windows.Forms.IButtonControl)f.AcceptButton).PerformClick());
                    };
                    answer.Start();
                    // This call blocks while the record dialog and store dialog are open; the
                    // timer answers both.
                    Call(window, "ShowRecordFromLxDialog");
                }
            }
            finally
            {
                // Close runs even when an assertion inside fails.
                ViewTests.Close(window);
            }
            Assert.Equal(NodeType.DynamicScene, PP.JM.LM(scene));
            Assert.Equal(room, PP.JM.CM(scene, NodeType.Room));
            // The samples after the start keep each level it had, in turn; the last, at the stop, sets the scene's length.
            var samples = PP.JM.BM(scene).Q.Single().S.Where(a => a.EP > TimeSpan.Zero && a.EP < TimeSpan.FromSeconds(10)).ToList();
            // Distinct merges the two samples taken at 1, leaving the three levels in the order
            // they were set.
            Assert.Equal(new[] { 1f, 0.3f, 0.6f }, samples.Select(a => (float)Math.Round(a.IP, 3)).Distinct());
            // The last sample's time must equal W.VP.
            Assert.Equal(samples.Last().EP, PP.JM.BM(scene).W.VP);
        }
    }
}
