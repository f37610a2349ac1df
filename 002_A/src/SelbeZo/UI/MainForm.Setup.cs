using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

using SelbeZo.Data;
using SelbeZo.UI.Dialogs;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Documents.Reports.Report.Projection;
using System.Drawing.Printing;


namespace SelbeZo.UI
{
    public partial class MainForm : Form
    {
        private void WC(String caption, String key, string parentMenuKey, bool isFirstInGroup)
        {

            ButtonTool button = new ButtonTool(key);
            button.SharedProps.Caption = caption;
            PopupMenuTool parentMenu = (PopupMenuTool)LX.Tools[parentMenuKey];
            IP.Tools.Add(button);
            parentMenu.Tools.AddRange(new ToolBase[] { button });

            // The first-in-group flag is set on every instance of the shared button, so the
            // separator shows wherever the button appears.
            ToolEnumerator enumerator = button.SharedProps.ToolInstances.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ToolBase tool = enumerator.Current;
                tool.InstanceProps.IsFirstInGroup = isFirstInGroup;
            }
        }


        /// <summary>
        /// Rebuilds the panel-configuration menu: the buttons added earlier are taken out of the
        /// menu and the toolbar manager and disposed, then one entry is added for each matching
        /// file in the configuration folder, which is created first if it does not exist.
        /// </summary>
        private void QC()
        {
            foreach (ButtonTool button in O)
            {
                PopupMenuTool menu = (PopupMenuTool)LX.Tools[A.CA.P(17436)];
                menu.Tools.Remove(button);

                IP.Tools.Remove(button);
                button.Dispose();
            }
            O.Clear();

            DirectoryInfo directory = new DirectoryInfo(A.HD.W.O);
            if (!directory.Exists)
            {
                directory.Create();
            }

            FileInfo[] files = directory.GetFiles("*.macr"); // as SaveConfiguration writes them
            foreach (FileInfo file in files)
            {
                RC(Path.GetFileNameWithoutExtension(file.Name));
            }
        }
        private void HC()
        {
            DeletePanelConfigurationForm dialog = A.HG.P();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // A failed delete is ignored and the menu is rebuilt anyway, so it shows whatever
                // files are still on disk.
                try
                {
                    File.Delete(dialog.T.FullName);
                }
                catch (Exception)
                {
                }

                QC();
            }
        } 
        
        /* ------------- Printing listeners ------------ */

        private void VC()
        {
            // Printing and PDF export both stop here when this check on the current project fails,
            // before any dialog is shown.
            if (!A.RL.FP.TP(AJ))
            {
                return;
            }


            XP = new PrintDialog();
            XP.UseEXDialog = true;
            XP.AllowCurrentPage = false;
            XP.AllowSelection = false; 
            XP.AllowSomePages = false; 
            XP.Document = new PrintDocument();
            // StandardPrintController prints without the default progress dialog.
            XP.Document.PrintController = new StandardPrintController();
            XP.Document.PrintPage += new PrintPageEventHandler(OnPrintPage);
            XP.Document.EndPrint += new PrintEventHandler(EC);
            if (XP.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Clear the cached pages and rewind the page counter before printing,
                    // otherwise a second job would reuse the previous printer's layout and start
                    // past the last page.
                    LP = null;
                    DP = 0;
                    XP.Document.Print();
                }
                catch (Exception)
                {
                    DialogResult result = MessageBox.Show(A.YI.K, A.UA.P(A.CA.P(92273)), A.UA.P(A.CA.P(1846)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        /// <summary>
        /// Runs when the print job ends, whether it finished or failed mid-way; it drops the cached
        /// pages so the next job rebuilds them and brings the form back into view.
        /// </summary>
        private void EC(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            A.RL.FP.XP();
            LP = null;
            Show();
        }

        /// <summary>
        /// The PrintPage event is raised for each page to be printed.
        /// If there is more than one page to print, then set e.HasMorePages to true, else set it to false.
        /// </summary>
        /// <param name="sender"></param>      
        /// <param name="e"></param>
        private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The page collection is built once per print job on the first PrintPage call, using
            // the printer chosen in the dialog and Letter or A4 from the paper size, so every
            // later page comes from the same layout.
            if (null == LP)
            {
                LP = A.RL.FP.LP(
                    A.RL.IL.F,
                    true,
                    XP.PrinterSettings.PrinterName,
                    e.PageSettings.PaperSize.Kind == PaperKind.Letter ? SelbeZo.Output.Size.Letter : SelbeZo.Output.Size.A4
                );
            }

            /* Print specified page */
            LP[DP].Draw(new Infragistics.Documents.Reports.Graphics.Graphics(e.Graphics));

            // Advance before testing so the check compares the count of pages already drawn with
            // the total; with 3 pages, calls one and two set HasMorePages true and call three sets
            // it false.
            DP++;
            if (DP < LP.Count)
            {
                e.HasMorePages = true;

            }
            else
            {
                e.HasMorePages = false;
            }
        }
        private void YC()
        {
            if (!A.RL.FP.TP(AJ))
            {
                return;
            }
            string fileName = N;
            if (String.IsNullOrEmpty(fileName))
            {
                /* -------- if the current project has not been saved yet, ask for filename -------- */
                PM.InitialDirectory = A.HD.W.H.SM;
                A.KL project = A.PP.JM.XM(A.KL.F);
                string name = project.O;
                // Every character not allowed in a file name is stripped from the project name
                // before it is offered as the default PDF name; a project named "a/b" would be
                // proposed as "ab".
                foreach (char invalidChar in System.IO.Path.GetInvalidFileNameChars())
                {
                    while (name.Contains(invalidChar.ToString()))
                    {
                        int index = name.IndexOf(invalidChar);
                        name = name.Remove(index, 1);
                    }
                }
                PM.FileName = name + A.CA.P(92334);
            }
            else
            {
                /* -------- replace extension -------- */
                PM.FileName = System.IO.Path.GetFileNameWithoutExtension(fileName) + A.CA.P(92334);
            }
            // A saved project also puts the dialog in its own folder, overriding the default
            // directory set for unsaved projects.
            if (!String.IsNullOrEmpty(fileName))
            {
                PM.InitialDirectory = System.IO.Path.GetDirectoryName(fileName);
            }
            if (DialogResult.OK == PM.ShowDialog())
            {
                fileName = PM.FileName;
            }
            else
            {
                return;
            }
            A.RL.FP.LP(A.RL.IL.F, false, fileName, SelbeZo.Output.Size.A4);
        }
        private void OC()
        {
            List<A.PX> nodes = ZP.ZP();

            foreach (A.PX node in nodes)
            {
                if (node.J == VirtualNodeType.Node)
                {
                    A.PP.JM.UC(node.L);
                }
            }
        }
        private void ZC()
        {
            // wait a moment and if user agrees delete the site
            DialogResult r;
            r = MessageBox.Show(A.UA.P(A.CA.P(92343)), A.UA.P(A.CA.P(92430)), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);


            if (r == DialogResult.Cancel)
            {
                return;
            }

            List<A.PX> nodes = ZP.ZP();


            foreach (A.PX node in nodes)
            {
                if (node.J == VirtualNodeType.Node)
                {
                    A.PP.JM.PS(node.L);
                }
            }
        }
        private void KC(object sender, EventArgs e)
        {
            ZP.VP(ZP.WP, ZP.TP, true);
        }
        
        #region member selection events
        private void BC(object sender, A.CL e)
        {
            ZP.VP(e.J, VirtualNodeType.SceneMember, e.L);
        }
        private void NC(object sender, A.CL e)
        {
            ZP.VP(e.J, VirtualNodeType.SceneMember, e.L);
        }

        private void UC(object sender, EventArgs e)
        {
        }
        #endregion
        #region Lamp Color
        private void FS(object sender, A.CX e)
        {
            A.CC.RP.MX(e.P, T);
        }
        #endregion
        #region Data Management
        private void PS(object sender, A.AX e)
        {
            // based on selected node find current room id 
            int currentRoomId;
            if (e.J != -1)
            {
                currentRoomId = A.PP.JM.DI(e.J, T, e.L);

            }
            else
            {
                // With no selected node the first root is used and its first static scene gives
                // the room id; an empty list here throws.
                int rootId = A.PP.JM.JX(e.L)[0];
                currentRoomId = A.PP.JM.SM(rootId, SelbeZo.Data.NodeType.StaticScene)[0].W;
            }
            // if the currentRoomID is not 0 and has changed update edit panel 
            if (currentRoomId != T && currentRoomId != 0)
            {
                GX(currentRoomId);
                
                int nodeId = A.PP.JM.CM(currentRoomId, SelbeZo.Data.NodeType.Room);
                ZP.VP(A.KL.F, VirtualNodeType.Node, nodeId);
            }
        }
        #endregion
        private void JS(object sender, EventArgs e)
        {
            SL();
            CL();
        }
        private void MS()
        {
            foreach (DockableControlPane pane in DX.ControlPanes)
            {
                pane.Reset();
            }
        }
        public void XS()
        {

            /* ------ initial setup --------- */
            SuspendLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(this.GetType());
            LS();

            ZP.LM();
            GP.VP();
            VP.WJ();
            YP.NJ();

            HP.LJ();
            QP.TJ();

            AJ.EP();
            
            EP.PJP();
            KP.PJP();
            NP.PJP();
            IJ.PJP();
            BP.PJP();

            A.JR.P(this, IP);
            JoinPanelConfigurations();

            // GetFileNameWithoutExtension returns null only when N is null, so a project with no
            // file path shows as new in the title.
            if (System.IO.Path.GetFileNameWithoutExtension(N) != null)
            {
                HS(false);
            }
            else
            {
                HS(true);
            }
            A.PP.JM.SI();
            
            ResumeLayout();
        }
        private void LS()
        {

            foreach (DockableControlPane pane in FJ.ControlPanes)
            {
                pane.Text = A.UA.P(string.Format(A.CA.P(69794), A.CA.P(92523), pane.Control.Name));
            }
        }
        /// <summary>
        /// Delete the passed in menu item 
        /// </summary>
        /// <param name="property">name of the menu item </param>
        /// <param name="toolsToRemove">Tools that need to removed </param>
        /// <param name="parentMenu">ParentMenu containing the menu item </param>
        private void DS(String property, string toolsToRemove, string parentMenu)
        {
            PopupMenuTool menu = (PopupMenuTool)LX.Tools[parentMenu];
            // Menu tools are keyed by the prefix followed by the property name; the tool is
            // removed from the menu first and then from the manager, and each step is skipped when
            // the key is absent.
            int index = menu.Tools.IndexOf(toolsToRemove + property);
            if (index != -1)
            {
                menu.Tools.RemoveAt(index);
            }
            index = LX.Tools.IndexOf(toolsToRemove + property);
            if (index != -1)
            {
                LX.Tools.RemoveAt(index);
            }
        }
        /// <summary>
        /// This function will remove all tools that were added to the UltraToolbarsManager
        /// for all history files
        /// </summary>
        private void CS()
        {
            List<string> historyFiles = A.HD.W.H.MX;

            PopupMenuTool historyMenu = (PopupMenuTool)IP.Tools[A.CA.P(85050)];

            List<int> indices = new List<int>();
            foreach (ToolBase tool in historyMenu.Tools)
            {
                int index = IP.Tools.IndexOf(tool.Key);
                indices.Add(index);
            }

            // Tools are removed by index from the highest down, so each removal leaves the indices
            // still to be removed unchanged; removing from the lowest up would shift the rest and
            // delete the wrong tools.
            indices.Sort();
            for (int i = indices.Count - 1; i >= 0; i--)
            {
                IP.Tools.RemoveAt(indices[i]);
            }

            // The menu's own list is cleared only after the shared tools are gone, because the
            // loop above reads the keys from it.
            historyMenu.Tools.Clear();
        }
        private void SS()
        {
            List<string> historyFiles = A.HD.W.H.MX;
            foreach (string file in historyFiles)
            {
                TC(file);
            }

            PopupMenuTool historyMenu = (PopupMenuTool)IP.Tools[A.CA.P(85050)];
            historyMenu.SharedProps.Enabled = historyMenu.Tools.Count > 0;
        }

        private void IS()
        {
            Form form = A.VG.P();
            form.ShowDialog();
        }
        private void AS()
        {
            Register form = A.EG.P();
            form.ShowDialog();
        }
        private void RS()
        {
                        
            string currDir = Environment.CurrentDirectory; // Get current application directory

            /* ------ check the help folder ----- */
            // check if we have correct help file for this version of the software
            
            String helpFolder = Path.Combine(A.YI.U, A.CA.P(76544));
            // The help file name carries the software version up to its first '-', so only the
            // help matching this version is opened.
            String fileNamePDF = A.CA.P(92560) + A.HD.W.H.DX.Split('-')[0];
            fileNamePDF += A.CA.P(92577);
            fileNamePDF = Path.Combine(helpFolder, fileNamePDF);
                                                        
            if (System.IO.File.Exists(fileNamePDF))
            {
                // The working directory is pointed at the help folder only while the viewer starts
                // and is then put back, so relative paths elsewhere keep resolving against the
                // application directory.
                Environment.CurrentDirectory = helpFolder;
                Process.Start(fileNamePDF);
                Environment.CurrentDirectory = currDir;
                return;
            }
            
            // The second attempt appends a further suffix to the full path from the first attempt;
            // if neither file exists the no-help dialog is shown.
            fileNamePDF = Path.Combine(helpFolder, fileNamePDF + A.CA.P(92586));
            if (System.IO.File.Exists(fileNamePDF))
            {
                Environment.CurrentDirectory = helpFolder;
                Process.Start(fileNamePDF);
                Environment.CurrentDirectory = currDir;
                return;
            }
                     
            // no help file was found
            SelbeZo.UI.Dialogs.NoHelpDialog dialog = A.GG.P();
            dialog.ShowDialog();
        }
        private void TS()
        {
            Form form = A.YG.P();
            form.ShowDialog();
        }


        /// <summary>
        /// Displays the Evalution Summary window
        /// </summary>
        public void WS()
        {
            FJ.PaneFromControl(NP).Show();
            FJ.PaneFromControl(NP).Activate();
        }


        /// <summary>
        /// Displays the Eli Requirments window
        /// </summary>
        public void QS()
        {
            FJ.PaneFromControl(IJ).Show();
            FJ.PaneFromControl(IJ).Activate();
            
        }

        /// <summary>
        /// Set title text, consisting of product name and project name
        /// </summary>
        /// <param name="newProject">Indicates whether or not a new project
        /// has been created and has not yet been saved under a name.</param>
        private void HS(bool newProject)
        {
            S = "";
            S += A.CA.P(80898);
            S = S + A.FX.P + A.CA.P(92599);
            S = S + A.CA.P(80915) + A.UA.P(A.CA.P(86043)) + A.CA.P(46696);
            if (newProject)
            {
                S = S + A.CA.P(6086) + A.UA.P(A.CA.P(67140));
            }
            else
            {
                S = S + A.CA.P(6086) + System.IO.Path.GetFileNameWithoutExtension(N);
            }
            this.Text = S;
        }
        /// <summary>
        /// Synchronize the selection in the tree view and the image at the given position.
        /// </summary>
        /// <param name="type">Type of the entity to select (SceneMember, SceneMemberGroup, Room).</param>
        /// <param name="id">Id of the entity to select.</param>
        public void SynchronizeSelection(VirtualNodeType type, int id)
        {
            ZP.VP(type, id);
        }
        /// <summary>
        /// Synchronize the selection in the tree view and the currently selected image.
        /// </summary>
        public void SynchronizeSelection()
        {
            SynchronizeSelection(VirtualNodeType.Node, A.KL.F);
            ZP.SM();
        }
        /// <summary>
        /// Restarts the application.
        /// </summary>
        public void RestartApplication()
        {
            Application.Restart();
        }
        /// <summary>
        /// Handles the FormClosingEvent of the MainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void YS(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            A.ZM.EJ();
        }

        private void OS(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // CP is disposed here along with the form, only when managed resources are being
            // released.
            if (disposing) { if (CP != null) CP.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
