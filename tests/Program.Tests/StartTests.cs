using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using A;
using SelbeZo.UI;
using Xunit;

namespace Program.Tests
{
    // The start of the program, as the exe runs it: YI.Main with the no-splash switch and a data folder.
    [Collection("Core")]
    public class StartTests
    {
        const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic;

        // The main window comes up with every tool the dispatcher handles and without the start's
        // overlay; closed as the user closes it, the start ends, writes its settings into the data
        // folder and lets the window go.
        [Fact]
        public void StartShowsTheMainWindowAndItsExitSavesTheSettings()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string settings = Path.Combine(dir, CA.P(119070), "LightDirections.xml");
            string[] missing = null, listed = null;
            // A panel configuration saved before: the start lists it in its menu.
            Directory.CreateDirectory(Path.Combine(dir, CA.P(119070), "Data"));
            File.WriteAllText(Path.Combine(dir, CA.P(119070), "Data", "Kept.macr"), "");
            int ticks = 0;
            // Once the window is up and the start's overlay gone: its tools are looked at, the
            // settings written by the start removed, and the window closed as the user closes it.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (++ticks > 600) // no window after a minute (an error box of the start): it ends
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray()) open.Close();
                var form = (MainForm)typeof(MainForm).GetField("instance", Static).GetValue(null);
                if (form == null || !form.Visible || !Get<Control>(form, "paintStubLabel").Visible) return;
                timer.Stop();
                missing = Get<int[]>(null, "ToolKeyStringIDs").Select(A.StringTable.Get)
                    .Where(key => form.ToolbarsManager.Tools.IndexOf(key) < 0).ToArray();
                listed = ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)form.ToolbarsManager.Tools[CA.P(17436)]).Tools.Select(t => t.SharedProps.Caption).ToArray();
                File.Delete(settings);
                form.Close();
            };
            HD.Q(); // so that the start reads its settings from its data folder
            MainForm.DM(); // and builds its own window
            try
            {
                timer.Start();
                typeof(YI).GetMethod("Main", Static).Invoke(null, new object[] { new[] { CA.P(131025), CA.P(130945) + "\"" + dir + "\"" } });
                Assert.NotNull(missing);
                Assert.Empty(missing);
                Assert.Contains("Kept", listed);
                Assert.True(File.Exists(settings));
                Assert.Null(typeof(MainForm).GetField("instance", Static).GetValue(null));
            }
            finally
            {
                timer.Dispose();
                typeof(YI).GetField("dataFolder", Static).SetValue(null, "");
                YI.L = false;
                HD.Q();
                Directory.Delete(dir, true);
            }
        }

        static T Get<T>(object owner, string field) =>
            (T)typeof(MainForm).GetField(field, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}
