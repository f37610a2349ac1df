using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using A;
using SelbeZo.Data;
using SelbeZo.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>Energy, evaluation, ELI/LENI, information and report jobs, through the panels
    /// and the core classes as the program calls them.</summary>
    [Collection("Core")]
    public class EnergyTests
    {
        /// <summary>A new project (A.PP.TX) with two rooms, each with two luminaires and a static scene
        /// holding the first; returns the rooms and scenes.</summary>
        internal static (int[] rooms, int[] scenes) TwoRooms()
        {
            PP.JM.TX();
            var rooms = new[] { PP.JM.DM(KL.F)[0].W, PP.JM.KX() };
            var scenes = new int[2];
            for (int i = 0; i < 2; i++)
            {
                int on = PP.JM.NX(rooms[i], NodeType.SingleLuminaire);
                PP.JM.NX(rooms[i], NodeType.SingleLuminaire);
                foreach (KL node in PP.JM.SM(rooms[i], NodeType.SingleLuminaire))
                    PP.JM.TM(node.W).TJ = 100;          // 2 x 100 W counted as base power
                PP.JM.TM(on).RJ = 800;                   // 800 W lit in a scene (its one group x 800)
                scenes[i] = PP.JM.NX(rooms[i], NodeType.StaticScene);
                CC.RP.WP(scenes[i], on);
                PP.JM.AM(rooms[i]).HJ.Q = 5;
                PP.JM.AM(rooms[i]).HJ.H = 4;
            }
            return (rooms, scenes);
        }

        private static T Shown<T>(T control) where T : Control
        {
            var form = new Form { Width = 900, Height = 600 };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return control;
        }

        private static IEnumerable<Control> All(Control root) =>
            root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>Answers the modal windows a job opens (file dialogs, message boxes) from a timer on the
        /// UI thread; <paramref name="answer"/> is called once for each new window.</summary>
        private static Timer Answer(Action<Form> answer)
        {
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Visible && seen.Add(f)) answer(f);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Types the file name into the (Mono) file dialog and presses its Save/Open button.</summary>
        private static void FileDialog(Form dialog, string path)
        {
            All(dialog).OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = path;
            All(dialog).OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("Open")).PerformClick();
        }

        [Fact]
        public void InformationTextIsExportedToAFile()
        {
            var (rooms, scenes) = TwoRooms();
            PP.JM.HL(rooms[1], "Office");
            PP.JM.AM(rooms[1]).HJ.H = 6;
            var panel = Shown(new InformationPanel());
            var roomsCombo = (Infragistics.Win.UltraWinEditors.UltraComboEditor)typeof(InformationPanel)
                .GetField("cb_AvailableRooms", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel);
            roomsCombo.SelectedIndex = 1;               // the user picks the second room
            void Tool(string key) => typeof(InformationPanel).GetMethod("CopyInformationToClipboard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(panel, new object[] { null, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(new Infragistics.Win.UltraWinToolbars.ButtonTool(key)) });
            string file = Path.Combine(Path.GetTempPath(), "energytests-info.txt");
            File.Delete(file);
            using (Answer(f => { if (f.GetType().Name == "DialogForm") FileDialog(f, file); }))
                Tool("ExportDataButton");
            string text = File.ReadAllText(file);
            Assert.Contains("Office", text);
            Assert.Contains(" 30", text);               // its area, 5 m x 6 m
            File.Delete(file);

            var shown = new List<string>();             // a file that cannot be written is reported
            using (Answer(f => { shown.Add(f.GetType().Name); if (f.GetType().Name == "DialogForm") FileDialog(f, "/proc/energytests-info.txt"); else f.Close(); }))
                Tool("ExportDataButton");
            Assert.Contains(shown, name => name.Contains("MessageBox"));
            InformationSettings elements = HD.W.H.AM;   // with every element switched off there is nothing to copy
            HD.W.H.AM = 0;
            Tool("ExportCopyButton");
            HD.W.H.AM = elements;
            panel.FindForm().Close();
        }

        /// <summary>Export PDF as MainForm.Setup's YC runs it once its save dialog is answered: RL.FP.LP(F, false,
        /// file, A4) (YC itself needs the shown main window's output panel). Message boxes are closed.</summary>
        private static List<string> ExportPdf(string pdf)
        {
            _ = MainForm.LM;                            // LP hides and shows the main window
            var shown = new List<string>();
            using (Answer(f => { shown.Add(f.GetType().Name); if (f.GetType().Name.Contains("MessageBox")) f.Close(); }))
                RL.FP.LP(RL.IL.F, false, pdf, SelbeZo.Output.Size.A4);
            return shown;
        }

        [Fact]
        public void ReportOfTwoRoomsIsExportedToPdf()
        {
            var (rooms, scenes) = TwoRooms();
            PP.JM.HL(rooms[0], "North office");
            PP.JM.HL(rooms[1], "South office");
            PP.JM.HL(scenes[1], "Evening");
            // In the output panel's tree the user unchecks the second room's scenes: they stay out of the report.
            var output = new OutputPanel();
            output.BuildTimelineTree();
            var tree = (Infragistics.Win.UltraWinTree.UltraTree)typeof(OutputPanel).GetField("m_utUltraTree", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(output);
            IEnumerable<Infragistics.Win.UltraWinTree.UltraTreeNode> Nodes(Infragistics.Win.UltraWinTree.TreeNodesCollection nodes) =>
                nodes.Cast<Infragistics.Win.UltraWinTree.UltraTreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
            var scenesFolder = Nodes(tree.Nodes).Single(n => n.Text == "Evening").Parent;
            scenesFolder.CheckedState = CheckState.Unchecked;
            typeof(OutputPanel).GetMethod("_uTree_AfterCheck", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(output, new object[] { tree, new Infragistics.Win.UltraWinTree.NodeEventArgs(scenesFolder) });
            string pdf = Path.Combine(Path.GetTempPath(), "energytests-report.pdf");
            File.Delete(pdf);
            var shown = ExportPdf(pdf);
            Assert.Single(shown, "MessageBoxForm");     // the success message
            using (var doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            {
                // A bookmark per room, each with its luminaires and scenes below it.
                Assert.Equal(new[] { "North office", "South office" }, doc.Outlines.Skip(1).Select(o => o.Title));
                Assert.True(doc.PageCount > 10);
                Assert.Contains("Static scenes", doc.Outlines[1].Outlines.Select(o => o.Title));
                Assert.DoesNotContain("Static scenes", doc.Outlines[2].Outlines.Select(o => o.Title));
            }
            File.Delete(pdf);
        }

        [Fact]
        public void CancellingTheReportWritesNoFileAndClosesItsProgress()
        {
            TwoRooms();
            string pdf = Path.Combine(Path.GetTempPath(), "energytests-cancelled.pdf");
            File.Delete(pdf);
            var field = typeof(RL).GetField("progressDialog", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            SelbeZo.UI.Dialogs.OutputProgress progress = null;
            var user = new System.Threading.Thread(() =>
            {
                for (int i = 0; i < 500 && progress == null; i++, System.Threading.Thread.Sleep(10))
                    if (field.GetValue(null) is SelbeZo.UI.Dialogs.OutputProgress p && p.IsHandleCreated)
                    {   // the user presses the progress dialog's Cancel button
                        var cancel = (Button)typeof(SelbeZo.UI.Dialogs.OutputProgress).GetField("ultraButtonCancel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p);
                        p.Invoke(new Action(cancel.PerformClick));
                        progress = p;
                    }
            }) { IsBackground = true };
            user.Start();
            var shown = ExportPdf(pdf);
            user.Join();
            Assert.False(File.Exists(pdf));
            Assert.DoesNotContain("MessageBoxForm", shown);   // neither success nor failure is reported
            Assert.False(progress.Visible);                     // the dialog is closed: its thread has ended
        }

        [Fact]
        public void EvaluationSummaryIsOffInAnUnlicensedCopy()
        {
            var (rooms, scenes) = TwoRooms();
            PP.JM.AM(rooms[0]).BP = ImageMode.Advanced;
            PP.JM.NX(rooms[0], NodeType.CalculationPlane);
            var panel = new EvaluationPanel();
            panel.SelectNewCalcObject(scenes[0]);
            Shown(panel);                               // showing the panel rebuilds its rows
            // Without the calculation module's licence the summary stays empty and disabled.
            Assert.False(panel.Enabled);
            panel.FindForm().Close();
        }

        [Fact]
        public void LeniConditionsFollowTheStoreInAnUnlicensedCopy()
        {
            var (rooms, scenes) = TwoRooms();
            var panel = Shown(new ConditionsProperties());
            panel.ChangeNode(rooms[0]);
            var checks = All(panel).OfType<Infragistics.Win.UltraWinEditors.UltraCheckEditor>().ToList();
            Assert.Equal(2, checks.Count);              // one row per luminaire of the room
            checks[0].Checked = false;                  // the user switches the first luminaire off
            var links = SelbeZo.Data.Database.DatabaseManager.Cond(rooms[0]).leni_link;
            Assert.False(links[0].check);
            Assert.False(checks[0].Parent.Controls.Cast<Control>().First(c => c != checks[0]).Enabled);
            // Another editor changes the second link: the unlicensed panel listens to the store.
            SelbeZo.Data.Database.DatabaseManager.CondToggleLeniGroupCheck(rooms[0], links[1].leni_id, false);
            Assert.False(checks[1].Checked);
            panel.FindForm().Close();
        }

        [Fact]
        public void SceneEnergyCostAndCo2OverAWeek()
        {
            var (rooms, scenes) = TwoRooms();
            PP.JM.IM.IP.Q = 0.5f;                        // kg CO2 per kWh
            PP.JM.IM.RP.J.Clear();
            PP.JM.IM.RP.J.Add(new QC(0.25f, CM.All, TimeSpan.Zero, TimeSpan.FromDays(1), -1));
            var panel = Shown(new EnergyAndCOInformations());
            panel.KeySetzen(scenes[0]);
            // Weekdays 08:00-17:00 at 0.8 kW + 0.1 kW (the other luminaire), the rest at the 0.2 kW base:
            // 5 x (8.1 + 3) + 2 x 4.8 = 65.1 kWh a week, 32.55 kg CO2, 3.26 kWh/m2, 16.28 in cost.
            string[] rows = panel.CopyString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal("65", rows[0].Split('\t')[2]);  // energy, week column
            Assert.Equal("33", rows[1].Split('\t')[2]);  // CO2
            Assert.Equal("3", rows[2].Split('\t')[2]);   // energy per m2 (20 m2)
            Assert.Equal("16", rows[3].Split('\t')[2]);  // cost
            // A luminaire added later counts too: 5 x (9 x 1.0 + 15 x 0.3) + 2 x 7.2 = 81.9 kWh.
            PP.JM.TM(PP.JM.NX(rooms[0], NodeType.SingleLuminaire)).TJ = 100;
            panel.KeySetzen(scenes[0]);
            Assert.Equal("82", panel.CopyString().Split('\t')[2]);
            panel.FindForm().Close();
        }

        /// <summary>A scene picked in the main window's tree shows its figures in the energy pane, each row
        /// under the one before (the panel's layout resources), and in the chart and evaluation panes.</summary>
        [Fact]
        public void SceneSelectedInTheTreeShowsInTheEnergyPane()
        {
            var (rooms, scenes) = TwoRooms();
            MainForm.DM();
            MainForm form = MainForm.LM;
            try
            {
                form.Show();
                form.Tree.InitDataBase();
                form.Tree.Select(VirtualNodeType.Node, scenes[0], true);
                Application.DoEvents();
                const System.Reflection.BindingFlags field = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                var panel = All((EnergyPanel)typeof(MainForm).GetField("energyPanel", field).GetValue(form)).OfType<EnergyAndCOInformations>().Single();
                Assert.Equal("65", panel.CopyString().Split('\t')[2]);    // the week's energy of the scene
                Control header = All(panel).Single(c => c.Name == "lblHeatingDesc"), energy = All(panel).Single(c => c.Name == "lblCoolingDesc");
                Assert.True(energy.Top >= header.Bottom && energy.Width > 0);
                // The chart pane shows the scene's energy log with the same figures.
                var chart = All((ChartPanel)typeof(MainForm).GetField("chartPanel", field).GetValue(form)).OfType<EnergyAndCOInformations>().Single();
                Assert.Equal("65", chart.CopyString().Split('\t')[2]);
                // A dynamic scene picked reaches the evaluation pane, whose caption gives the unlicensed copy's answer.
                int dynamic = PP.JM.NX(rooms[0], NodeType.DynamicScene);
                form.Tree.Select(VirtualNodeType.Node, dynamic, true);
                Application.DoEvents();
                var evaluation = (EvaluationPanel)typeof(MainForm).GetField("evaluationPanel", field).GetValue(form);
                Assert.Equal(Tools.Translate(Tools.String_EvaluationPanel_Title) + Tools.TitleSeparator + Tools.Translate(Tools.String_DynamicSceneNotLicensed),
                    form.DockManager.PaneFromControl(evaluation).Text);
            }
            finally
            {
                ViewTests.Close(form);
                PP.JM.TX();
            }
        }
    }
}
