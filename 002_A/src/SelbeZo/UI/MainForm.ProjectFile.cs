/*
 * Runs the main window's project lifecycle: new, open, LDT/IES import, save and close, along with
 * refilling the room, group and object menus from the selected node. Loading clears scene and
 * model, opens the archive through ProjectArchive, reads the model stream with FileIO.ZipFile,
 * rebuilds the tree, and then restores window placement, dock layout and panel settings from the
 * archive's settings and layout entries. Saving writes the model XML, serialises the model into
 * the archive with the settings and layout entries, and then saves in place or to a new path.
 * Change detection compares a fresh serialisation byte by byte against the stored model entry or
 * the snapshot in m_tempTallStream from SaveCleanState. New, Open, importLDTFile and form closing
 * all ask CanModDelProject before discarding anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Infragistics.Win.UltraWinToolbars;
using SelbeZo;
using SelbeZo.Document;
using SelbeZo.Data;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinTree;
using System.Drawing.Drawing2D;
using SelbeZo.Document.Undo;
using System.Xml;
using System.Security.Cryptography;
using System.Media;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using ICSharpCode.SharpZipLib.GZip;
using SelbeZo.Moduls;
using SelbeZo.UI;
using SelbeZoUI.UI.Viewer;
using PathElement = A.PX;
using ProjectCipher = A.TL;

namespace SelbeZo.UI
{
	/// <summary>
	/// Main GUI window
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{

        #region ibcsubs

        /// <summary>
        /// Fills the StaticScene and DynamicScene popups with the scenes of the room that holds the
        /// selected node, narrowed by the tree's current root path.
        /// </summary>
        private void SetRoomMainMenu()
        {
            int selectedIndex = DataBase.Modell.Instance.GetTreeNodeFromNode(this.m_selectedNode, NodeType.Room);
            DataBase.Modell.Instance.GetRoom(selectedIndex);
            List<DataBase.Node> tmpstatic = DataBase.Modell.Instance.GetNodesForType(selectedIndex, NodeType.StaticScene);
            List<DataBase.Node> tmpdynamic = DataBase.Modell.Instance.GetNodesForType(selectedIndex, NodeType.DynamicScene);

            // Each path element of type Node keeps only the scenes whose id PathMatch accepts
            // against that element, so the filters combine: with two Node elements, a scene must
            // match both to stay listed.
            List<PathElement> path = this.m_treeView.GetRootPath();
            foreach (PathElement elem in path)
            {
                if (elem.m_type == VirtualNodeType.Node)
                {
                    List<DataBase.Node> newlist = new List<DataBase.Node>();
                    foreach (DataBase.Node scene in tmpstatic)
                    {
                        if (TreeManager.Instance.PathMatch(scene.m_id, elem.m_id))
                            newlist.Add(scene);
                    }
                    tmpstatic = newlist;

                    newlist = new List<DataBase.Node>();
                    foreach (DataBase.Node scene in tmpdynamic)
                    {
                        if (TreeManager.Instance.PathMatch(scene.m_id, elem.m_id))
                            newlist.Add(scene);
                    }
                    tmpdynamic = newlist;
                }
            }

            // Clears the popup down to its first child before refilling, so entries from a
            // previously selected room do not stay behind.
            this.EmptySubTools("StaticScene");

            foreach (DataBase.Node scene in tmpstatic)
            {
                // The tool key is the prefix plus the scene id, and the image lines below look the
                // tool up by that same key, so both must build it identically.
                this.AddSubTool(scene.m_name, "StaticScene" + scene.m_id.ToString(), "StaticScene", false);

                this.ultraToolbarsManager1.Tools["StaticScene" + scene.m_id.ToString()].SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.ICONSTATICSCENE20X20;
                this.ultraToolbarsManager1.Tools["StaticScene" + scene.m_id.ToString()].SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.ICONSTATICSCENE32X32;
            }

            this.EmptySubTools("DynamicScene");

            // Made visible on every call, whether or not any dynamic scenes survive the filtering.
            this.ultraToolbarsManager1.Tools["DynamicScene"].SharedProps.Visible = true;
            foreach (DataBase.Node scene in tmpdynamic)
            {
                this.AddSubTool(scene.m_name, "StaticScene" + scene.m_id.ToString(), "DynamicScene", false);

                this.ultraToolbarsManager1.Tools["StaticScene" + scene.m_id.ToString()].SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.ICONDYNAMICSCENE20X20;
                this.ultraToolbarsManager1.Tools["StaticScene" + scene.m_id.ToString()].SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.ICONDYNAMICSCENE32X32;
            }
        }

        /// <summary>
        /// Enables the SetGroup popup and fills it with the groups available to the selected node,
        /// or disables it when the path mixes luminaire types. For a room with m_isLA set, the
        /// candidates are the luminaire nodes of the PlaneLuminaireArray entries in the selected
        /// node's plane assembly. Otherwise they are the room's ControlGroup nodes.
        /// </summary>
        public void SetGroupMainMenu()
        {
            int selectedIndex = DataBase.Modell.Instance.GetTreeNodeFromNode(this.m_selectedNode, NodeType.Room);
            DataBase.Room room = DataBase.Modell.Instance.GetRoom(selectedIndex);

            List<DataBase.Node> tmplum = new List<DataBase.Node>();
            if (room.m_isLA)
            {
                DataBase.PlaneAssembly plasm = DataBase.Modell.Instance.GetPlaneAssembly(this.m_selectedNode);
                foreach (DataBase.PlaneLuminaire plum in plasm.m_planelums)
                {
                    if (plum is DataBase.PlaneLuminaireArray)
                        tmplum.Add(DataBase.Modell.Instance.GetNode(plum.m_luminaireId));
                }
            }
            else
                tmplum.AddRange(DataBase.Modell.Instance.GetNodesForType(selectedIndex, NodeType.ControlGroup));

            List<PathElement> path = this.m_treeView.GetRootPath();
            // Takes the first luminaire type found on the path and disables SetGroup as soon as a
            // different one appears. Path elements with types A, A stay enabled, A then B disables
            // it, and elements without a luminaire file are ignored. The early return skips the
            // refill below.
            LuminaireType type = LuminaireType.None;
            foreach (PathElement elem in path)
            {
                DataBase.LuminaireFile lum = DataBase.Modell.Instance.GetLuminaireFile(elem.m_id);
                if (lum != null)
                {
                    if (type != lum.m_type)
                    {
                        if (type == LuminaireType.None)
                            type = lum.m_type;
                        else
                        {
                            this.ultraToolbarsManager1.Tools["SetGroup"].SharedProps.Enabled = false;
                            return;
                        }
                    }
                }
            }
            this.ultraToolbarsManager1.Tools["SetGroup"].SharedProps.Enabled = true;

            // Narrows the candidates through CheckGroupMatch for each Node-type path element, in
            // the same way SetRoomMainMenu narrows scenes.
            foreach (PathElement elem in path)
            {
                if (elem.m_type == VirtualNodeType.Node)
                {
                    List<DataBase.Node> newlist = new List<DataBase.Node>();
                    foreach (DataBase.Node lum in tmplum)
                    {
                        if (DataBase.Modell.Instance.CheckGroupMatch(lum.m_id, elem.m_id))
                            newlist.Add(lum);
                    }
                    tmplum = newlist;
                }
            }

            this.EmptySubTools("SetGroup");

            foreach (DataBase.Node lum in tmplum)
            {
                // Keys are "SetGroupId" plus the node id, and the icon lines depend on that key.
                this.AddSubTool(lum.m_name, "SetGroupId" + lum.m_id.ToString(), "SetGroup", false);

                this.ultraToolbarsManager1.Tools["SetGroupId" + lum.m_id.ToString()].SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.ICONGROUP20X20;
                this.ultraToolbarsManager1.Tools["SetGroupId" + lum.m_id.ToString()].SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.ICONGROUP32X32;
            }
        }
        /// <summary>
        /// Removes the children of the named popup from the last one backwards until only the first
        /// is left. The cast throws if the tool is not a PopupMenuTool. The loop ends only if
        /// removing a tool from the manager's collection also takes it out of this popup's Tools.
        /// </summary>
        private void EmptySubTools(string ToolName)
        {
            PopupMenuTool objectPopupMenu = (PopupMenuTool)this.ultraToolbarsManager1.Tools[ToolName];
            while (objectPopupMenu.Tools.Count > 1)
            {
                ToolBase objectPopupMenuSubTool = objectPopupMenu.Tools[objectPopupMenu.Tools.Count - 1];
                this.ultraToolbarsManager1.Tools.Remove(objectPopupMenuSubTool);
            }
        }

        /// <summary>
        /// Sets the image-related tools inside a BeginUpdate/EndUpdate pair so the toolbar redraws
        /// once. Image is always disabled here and its icons are reset. Delete needs a room with an
        /// image path and a mode other than Simple, while DeleteImage needs only the path. For
        /// example, a room with an image in Simple mode gets Delete off and DeleteImage on.
        /// </summary>
        private void SetObjectMenu()
        {
            this.ultraToolbarsManager1.BeginUpdate();

            this.ultraToolbarsManager1.Tools["Image"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Image"].SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.ICONIMAGE20X20;
            this.ultraToolbarsManager1.Tools["Image"].SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.ICONIMAGE32X32;

            int treeIndex = DataBase.Modell.Instance.GetTreeNodeFromNode(this.m_selectedNode, NodeType.Room);
            DataBase.Room room = DataBase.Modell.Instance.GetRoom(treeIndex);
            if (room != null && !string.IsNullOrEmpty(room.m_image_path) && room.m_image_mode != ImageMode.Simple)
                this.ultraToolbarsManager1.Tools["Delete"].SharedProps.Enabled = true;
            else
                this.ultraToolbarsManager1.Tools["Delete"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["DeleteImage"].SharedProps.Enabled = room != null && !string.IsNullOrEmpty(room.m_image_path);

            this.ultraToolbarsManager1.EndUpdate();
        }
        /// <summary>
        /// Sets the title of the dock pane that hosts the tree view to the localized document
        /// title.
        /// </summary>
        private void SetTreeViewTitle()
        {
            this.m_dockManager.PaneFromControl(this.m_treeView).Text = translate.GetLocTranslation("title.document");
        }

        /// <summary>
        /// Resets to an empty, unnamed project once the user allows it. The data, scene, archive
        /// and model are cleared, units return to the default, and the filename becomes null. With
        /// a null filename, CanModDelProject compares later edits against the snapshot taken here
        /// rather than against an archive entry.
        /// </summary>
        private void New()
        {
            if (!CanModDelProject())
                return;

            delOldData();
            Scene.Instance.AllNodesClean();
            ProjectArchive.Instance.Clear();
            DataBase.Modell.Instance.Clean();
            DataBase.Modell.Instance.Settings.Units = DataBase.UnitSystem.Default;
            m_currentFilename = null;
            disableAllControls();

            this.SetObjectMenu();

            initializeMyControls(true);
            SaveCleanState();
            SetPropertyFrame();
        }

        /// <summary>
        /// Closing is the same as New: the unsaved-changes prompt, and then an empty unnamed
        /// project.
        /// </summary>
        private void CloseProject()
        {
            New();
        }

        /// <summary>
        /// Asks about unsaved changes, shows the open dialog in the configured directory, and loads
        /// the chosen file. The title, object menu and controls are refreshed even when the dialog
        /// is cancelled.
        /// </summary>
        private void Open()
        {
            if (!CanModDelProject())
                return;

            this.m_openFileDialog.InitialDirectory = SelbeZo.HelpClass.Instance.M_Config.Dir;
            this.m_openFileDialog.FileName = "";
            DialogResult openDialogResult = this.m_openFileDialog.ShowDialog();
            if (openDialogResult == DialogResult.OK)
                LoadFile(this.m_openFileDialog.FileName);

            SetTreeViewTitle();
            this.SetObjectMenu();
            initializeMyControls(false);
        }

        /// <summary>
        /// Clears the current scene and model before checking that the path exists, so a missing
        /// file leaves an empty model and nothing more is done. The path is made absolute first so
        /// it can later be compared with m_currentFilename.
        /// </summary>
        private void LoadFile(string FileName)
        {
            string zipFileName = FileName;
            zipFileName = Path.GetFullPath(zipFileName);

            delOldData();
            Scene.Instance.AllNodesClean();
            DataBase.Modell.Instance.Clean();
            disableAllControls();

            if (File.Exists(zipFileName))
            {
                Scene.Instance.AllNodesClean();
                try
                {
                    // The form is disabled and m_staticLoad is set for the duration of the load.
                    // The finally block resets both and refreshes the property frame on success
                    // and on every failure.
                    this.m_FilenameLoadLabel.Cursor = Cursors.WaitCursor;
                    this.Enabled = false;
                    this.m_staticLoad = true;
                    // The archive must be opened before FullLoad, which reads the model stream
                    // from it. FullLoad's legacy flag then decides in RestorePosition whether the
                    // saved dock layout or the default one is used. SaveCleanState runs last,
                    // after every step that may still alter the model.
                    ProjectArchive.Instance.Open(zipFileName);
                    bool defaultLayout = FullLoad(zipFileName);
                    DataBase.Modell.Instance.BuildTree();
                    DataBase.Modell.Instance.UpdateAll();
                    disableAllControls();
                    m_currentFilename = zipFileName;
                    HelpClass.Instance.AddNewDir(m_currentFilename);
                    SetTreeView();
                    SetListView();
                    initializeMyControls(false);
                    RestorePosition(defaultLayout);
                    DataBase.Modell.Instance.UpdateAll();
                    this.m_staticLoad = false;
                    SelectTreeNode(this.m_treeView.RootNode);
                    SaveCleanState();
                }
                catch (WrongFileException e1)
                {
                    // Each failure path calls ConfigFile.CheckRenderingFinished and shows a
                    // message owned by ConfigFile.CanSwitch. It then empties the model, clears the
                    // filename and retakes the snapshot, so the failed file does not count as
                    // open.
                    bool finished = ConfigFile.CheckRenderingFinished();
                    DialogResult result1 = MessageBox.Show(ConfigFile.CanSwitch, String.Format(translate.GetLocTranslation("message.projectNotAFile"), e1.FileName), translate.GetLocTranslation("sentence.error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    DataBase.Modell.Instance.Clean();
                    this.disableAllControls();
                    m_currentFilename = null;
                    SaveCleanState();
                }
                catch (Exception d)
                {
                    bool finished = ConfigFile.CheckRenderingFinished();
                    // An IOException whose message holds both of these substrings gets its own
                    // warning. The return still runs the finally block.
                    if (d is System.IO.IOException)
                    {
                        if (d.Message.Contains("0x80070020"))
                        {
                            if (d.Message.Contains("selbezo"))
                            {
                                DialogResult result = MessageBox.Show(ConfigFile.CanSwitch, translate.GetLocTranslation("message.projectCannotOpenTemp"), translate.GetLocTranslation("sentence.error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                DataBase.Modell.Instance.Clean();
                                this.disableAllControls();
                                m_currentFilename = null;
                                SaveCleanState();
                                return;
                            }
                        }
                    }
                    // Every other failure is reported as an unsupported file format.
                    DialogResult result2 = MessageBox.Show(ConfigFile.CanSwitch, translate.GetLocTranslation("message.error.fileFormatUnsupported"), translate.GetLocTranslation("sentence.error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    DataBase.Modell.Instance.Clean();
                    this.disableAllControls();
                    m_currentFilename = null;
                    SaveCleanState();
                }
                finally
                {
                    this.m_FilenameLoadLabel.Cursor = Cursors.Default;
                    this.Enabled = true;
                    this.m_staticLoad = false;
                    SetPropertyFrame();
                }
            }
        }

        /// <summary>
        /// Lets the user pick an LDT or IES file, resets the project as New does (without
        /// delOldData), and passes the file to ImportForm. Cancelling the picker leaves the project
        /// as it is. The clean snapshot is taken once ImportForm.Instance.Open returns.
        /// </summary>
        private void importLDTFile()
        {
            if (!CanModDelProject())
                return;

            OpenFileDialog ldtImportDialog = new OpenFileDialog();
            ldtImportDialog.Filter = "LDT (*.ldt)|*.ldt|IES (*.ies)|*.ies";

            if (ldtImportDialog.ShowDialog() == DialogResult.OK)
            {
                Scene.Instance.AllNodesClean();
                ProjectArchive.Instance.Clear();
                DataBase.Modell.Instance.Clean();
                DataBase.Modell.Instance.Settings.Units = DataBase.UnitSystem.Default;
                m_currentFilename = null;
                this.disableAllControls();

                this.SetObjectMenu();
                initializeMyControls(true);
                UI.Viewer.ImportForm.Instance.Open(ldtImportDialog.FileName);
                SaveCleanState();
            }
        }

        /// <summary>
        /// Loads the model from the archive's M_VIVRESOURCE entry, or from M_VIVSAVING when that
        /// entry is absent. FileName is only passed to the FileIO.ZipFile constructor. The return
        /// value is IsLegacy, which LoadFile forwards to RestorePosition to choose the default
        /// layout.
        /// </summary>
        private bool FullLoad(string FileName)
        {
            Stream projectStream = ProjectArchive.Instance.GetStreamFromZip(HelpClass.M_VIVRESOURCE);
            if (projectStream == null)
                projectStream = ProjectArchive.Instance.GetStreamFromZip(HelpClass.M_VIVSAVING);

            FileIO.ZipFile zip = new FileIO.ZipFile(FileName);
            zip.Load(projectStream);
            bool defaultLayout = zip.IsLegacy();
            projectStream.Close();
            return defaultLayout;
        }

        /// <summary>
        /// Wraps the stream in a read-mode CryptoStream using the transform from a new
        /// ProjectCipher instance's CreateDecryptor.
        /// </summary>
        private CryptoStream CreateDecryptStream(Stream stream)
        {
            return new CryptoStream(stream, new ProjectCipher().CreateDecryptor(), CryptoStreamMode.Read);
        }

        /// <summary>
        /// Wraps the stream in a write-mode CryptoStream using the transform from a new
        /// ProjectCipher instance's CreateEncryptor.
        /// </summary>
        private CryptoStream CreateEncryptStream(Stream stream)
        {
            return new CryptoStream(stream, new ProjectCipher().CreateEncryptor(), CryptoStreamMode.Write);
        }

        /// <summary>
        /// Restores window, layout and panel settings from the archive using the saved dock layout
        /// rather than the default one.
        /// </summary>
        private void RestorePosition()
        {
            RestorePosition(false);
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        private bool CanImportProject()
        {
            return true;
        }

        /// <summary>
        /// Saves the project and returns true on success, or false when the user cancels the dialog
        /// or saving fails. A plain save becomes Save As after an informational message whenever
        /// the archive reports HasZipStreamChanged.
        /// </summary>
        private bool Save(bool saveAs)
        {
            string lastFilename = m_currentFilename;

            if (!saveAs)
            {
                if (ProjectArchive.Instance.HasZipStreamChanged)
                {
                    ConfigFile.CheckRenderingFinished();
                    MessageBox.Show(ConfigFile.CanSwitch, translate.GetLocTranslation("message.saveOE"), translate.GetLocTranslation("sentence.information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    saveAs = true;
                }
            }

            if (saveAs || string.IsNullOrEmpty(lastFilename))
            {
                // An unnamed project gets a proposed name from the root node with invalid filename
                // characters removed one by one. For example, "Office: 1" becomes "Office 1.vldx".
                // A named project reopens the dialog on its current folder and file.
                if (string.IsNullOrEmpty(lastFilename))
                {
                    SaveAsDialog.InitialDirectory = HelpClass.Instance.M_Config.Dir;
                    DataBase.Node root = DataBase.Modell.Instance.GetNode(DataBase.Node.RootIndex);
                    String name = root.m_name;
                    foreach (char t in Path.GetInvalidFileNameChars())
                    {
                        while (name.Contains(t.ToString()))
                        {
                            int z1 = name.IndexOf(t);
                            name = name.Remove(z1, 1);
                        }
                    }
                    SaveAsDialog.FileName = name + ".vldx";
                }
                else
                {
                    SaveAsDialog.InitialDirectory = Path.GetDirectoryName(lastFilename);
                    SaveAsDialog.FileName = Path.GetFileName(lastFilename);
                }
                if (SaveAsDialog.ShowDialog() == DialogResult.OK)
                    lastFilename = SaveAsDialog.FileName;
                else
                    return false;
            }

            // The model XML is written before any archive work, so the serialisation below
            // reflects the current model.
            DataBase.Modell.Instance.WriteXml();

            try
            {
                this.m_FilenameLoadLabel.Cursor = Cursors.WaitCursor;
                this.Enabled = false;

                // Order matters here. The existing target is copied to .Essex first. The archive
                // streams are flushed and the file folder refreshed. Then the model, settings and
                // layout entries are added, and only after that is the archive written.
                OpenEssFile(lastFilename);
                ProjectArchive.Instance.SaveStream(true);
                Scene.Instance.RefreshDateiOrdner();

                FillProject(lastFilename);

                SaveSide();

                // The paths are compared case-insensitively. A match saves in place, and anything
                // else writes the archive to the new path and stores that path in absolute form.
                if (m_currentFilename != null && m_currentFilename.Equals(lastFilename, StringComparison.InvariantCultureIgnoreCase))
                {
                    ProjectArchive.Instance.Save();
                }
                else
                {
                    try
                    {
                        ProjectArchive.Instance.SaveAsStream(lastFilename);
                    }
                    catch (FileNotFoundException e1)
                    {
                        // A missing target folder shows the path and returns false before
                        // m_currentFilename changes. The finally block still re-enables the form.
                        bool finished = ConfigFile.CheckRenderingFinished();
                        DialogResult result1 = MessageBox.Show(ConfigFile.CanSwitch, translate.GetLocTranslation("message.projectPathNotFound") + '\n' + e1.FileName, translate.GetLocTranslation("sentence.error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    m_currentFilename = Path.GetFullPath(lastFilename);
                }

                // Only after a successful write are the directory history, views and controls
                // refreshed and the snapshot retaken.
                HelpClass.Instance.AddNewDir(m_currentFilename);
                SetTreeView();
                SetListView();
                initializeMyControls(false);
                SaveCleanState();
                return true;
            }
            catch (Exception e)
            {
                // Any other failure shows a general save error and returns false, and the clean
                // snapshot is left untouched.
                bool finished = ConfigFile.CheckRenderingFinished();
                DialogResult result = MessageBox.Show(ConfigFile.CanSwitch, translate.GetLocTranslation("message.errorProjectSave"), translate.GetLocTranslation("sentence.error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                this.m_FilenameLoadLabel.Cursor = Cursors.Default;
                this.Enabled = true;
            }

        }

        /// <summary>
        /// Copies an existing target file next to itself with the extension changed, overwriting
        /// any earlier copy. For example, C:\p\a.vldx is copied to C:\p\a.Essex. A target that does
        /// not exist yet is skipped.
        /// </summary>
        private void OpenEssFile(string Filename)
        {
            if (File.Exists(Filename))
            {
                string essFile = Path.ChangeExtension(Filename, ".Essex");
                File.Copy(Filename, essFile, true);
            }
        }

        /// <summary>
        /// Serialises the current model into memory and stores it as the archive's M_VIVRESOURCE
        /// entry. It uses the same BeginUpdate then Save sequence as CanModDelProject and
        /// SaveCleanState, so the stored bytes compare equal to a fresh serialisation of an
        /// unchanged model.
        /// </summary>
        private void FillProject(string Filename)
        {
            Stream memStream = new MemoryStream();

            FileIO.ZipFile zip = new FileIO.ZipFile(Filename);
            zip.BeginUpdate();
            zip.Save(memStream);
            ProjectArchive.Instance.AddZipStream(HelpClass.M_VIVRESOURCE, memStream, true);
        }

        /// <summary>
        /// Appends the window's restored rectangle and its state name to windowsElem, in the same
        /// format RestoreRoot reads. The values come from rcNormalPosition, so a maximized window
        /// still stores its restore size. Width is right minus left: left 100 and right 900 give
        /// 800.
        /// </summary>
        private void SaveWindowState(XmlDocument doc, XmlElement windowsElem)
        {
            MainForm.WINDOWPLACEMENT rect;
            rect = new MainForm.WINDOWPLACEMENT();
            // GetWindowPlacement requires length to hold the structure size before the call.
            rect.length = Marshal.SizeOf(rect);
            MainForm.GetWindowPlacement(this.Handle, ref rect);

            XmlElement rootleftElem = doc.CreateElement("left");
            rootleftElem.InnerText = rect.rcNormalPosition.left.ToString();

            windowsElem.AppendChild(rootleftElem);

            XmlElement roottopElem = doc.CreateElement("top");
            roottopElem.InnerText = rect.rcNormalPosition.top.ToString();

            windowsElem.AppendChild(roottopElem);

            XmlElement rootwidthElem = doc.CreateElement("width");
            rootwidthElem.InnerText = (rect.rcNormalPosition.right - rect.rcNormalPosition.left).ToString();

            windowsElem.AppendChild(rootwidthElem);

            XmlElement rootheightElem = doc.CreateElement("height");
            rootheightElem.InnerText = (rect.rcNormalPosition.bottom - rect.rcNormalPosition.top).ToString();
            windowsElem.AppendChild(rootheightElem);

            XmlElement rootstatusElem = doc.CreateElement("windowstatus");
            rootstatusElem.InnerText = this.WindowState.ToString();
            windowsElem.AppendChild(rootstatusElem);


        }

        /// <summary>
        /// Reads left, top, width, height and windowstatus from the element and applies them. A
        /// null element is ignored. A missing child or a non-numeric value throws, and Enum.Parse
        /// expects a FormWindowState name such as "Maximized".
        /// </summary>
        private void RestoreRoot(XmlElement settingsRootElem)
        {
            if (settingsRootElem != null)
            {
                Rectangle rootrect = new Rectangle();

                XmlElement rootleftElem = (XmlElement)settingsRootElem.SelectSingleNode("left");
                rootrect.X = Int32.Parse(rootleftElem.InnerText);

                XmlElement roottopElem = (XmlElement)settingsRootElem.SelectSingleNode("top");
                rootrect.Y = Int32.Parse(roottopElem.InnerText);

                XmlElement rootwidthElem = (XmlElement)settingsRootElem.SelectSingleNode("width");
                rootrect.Width = Int32.Parse(rootwidthElem.InnerText);

                XmlElement rootheightElem = (XmlElement)settingsRootElem.SelectSingleNode("height");
                rootrect.Height = Int32.Parse(rootheightElem.InnerText);


                XmlElement rootstatusElem = (XmlElement)settingsRootElem.SelectSingleNode("windowstatus");
                FormWindowState rootstatus = (FormWindowState)Enum.Parse(typeof(FormWindowState), rootstatusElem.InnerText);

                RestoreRoot(rootrect.X, rootrect.Y, rootrect.Width, rootrect.Height, rootstatus);
            }
        }
        /// <summary>
        /// Applies a position, size and state through SetWindowPlacement. The right and bottom
        /// edges are derived from the size: x 100 with width 800 gives right 900. The min and max
        /// positions are set to -1, and showCmd follows the state. A Normal state is also assigned
        /// to WindowState before the placement is applied.
        /// </summary>
        private void RestoreRoot(int x, int y, int width, int height, FormWindowState rootstatus)
        {
            Rectangle rootrect = new Rectangle();
            rootrect.X = x;
            rootrect.Y = y;
            rootrect.Width = width;
            rootrect.Height = height;

            MainForm.WINDOWPLACEMENT rect;
            rect = new MainForm.WINDOWPLACEMENT();
            rect.length = Marshal.SizeOf(rect);
            rect.ptMinPosition.x = -1;
            rect.ptMinPosition.y = -1;
            rect.ptMaxPosition.x = -1;
            rect.ptMaxPosition.y = -1;
            rect.rcNormalPosition.left = rootrect.Left;
            rect.rcNormalPosition.right = rootrect.Right;
            rect.rcNormalPosition.top = rootrect.Top;
            rect.rcNormalPosition.bottom = rootrect.Bottom;

            if (rootstatus == FormWindowState.Minimized)
                rect.showCmd = (int)CmdShow.SW_SHOWMINIMIZED;
            else if (rootstatus == FormWindowState.Maximized)
                rect.showCmd = (int)CmdShow.SW_SHOWMAXIMIZED;
            else
                rect.showCmd = (int)CmdShow.SW_SHOWNORMAL;

            if (rootstatus == FormWindowState.Normal)
                this.WindowState = FormWindowState.Normal;
            MainForm.SetWindowPlacement(this.Handle, ref rect);
        }
        /// <summary>
        /// Restores window placement, dock layout and tree and list settings from the archive's
        /// M_SETTINGS entry. Without that entry nothing is restored, not even the dock layout.
        /// XmlResolver is null so the document does not resolve external resources, and its first
        /// child is taken as the root that SaveSide writes.
        /// </summary>
        private void RestorePosition(bool defaultLayout)
        {
            Stream settingsStream = ProjectArchive.Instance.GetStreamFromZip(HelpClass.M_SETTINGS);
            if (settingsStream != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(settingsStream);
                XmlElement reports = (XmlElement)doc.FirstChild;
                RestoreRoot((XmlElement)reports.SelectSingleNode(HelpClass.M_WINDOW));

                XmlElement rootElem = (XmlElement)reports.SelectSingleNode(HelpClass.M_WINDOW);
                // Parses the same window element as RestoreRoot and builds and applies the
                // placement in the same way.
                if (rootElem != null)
                {
                    Rectangle rootrect = new Rectangle();

                    XmlElement rootleftElem = (XmlElement)rootElem.SelectSingleNode("left");
                    rootrect.X = Int32.Parse(rootleftElem.InnerText);

                    XmlElement roottopElem = (XmlElement)rootElem.SelectSingleNode("top");
                    rootrect.Y = Int32.Parse(roottopElem.InnerText);

                    XmlElement rootwidthElem = (XmlElement)rootElem.SelectSingleNode("width");
                    rootrect.Width = Int32.Parse(rootwidthElem.InnerText);

                    XmlElement rootheightElem = (XmlElement)rootElem.SelectSingleNode("height");
                    rootrect.Height = Int32.Parse(rootheightElem.InnerText);

                    MainForm.WINDOWPLACEMENT rect = new MainForm.WINDOWPLACEMENT();
                    rect.length = Marshal.SizeOf(rect);
                    rect.ptMinPosition.x = -1;
                    rect.ptMinPosition.y = -1;
                    rect.ptMaxPosition.x = -1;
                    rect.ptMaxPosition.y = -1;
                    rect.rcNormalPosition.left = rootrect.Left;
                    rect.rcNormalPosition.right = rootrect.Right;
                    rect.rcNormalPosition.top = rootrect.Top;
                    rect.rcNormalPosition.bottom = rootrect.Bottom;

                    XmlElement rootstatusElem = (XmlElement)rootElem.SelectSingleNode("windowstatus");
                    FormWindowState rootstatus = (FormWindowState)Enum.Parse(typeof(FormWindowState), rootstatusElem.InnerText);

                    if (rootstatus == FormWindowState.Minimized)
                        rect.showCmd = (int)CmdShow.SW_SHOWMINIMIZED;
                    else if (rootstatus == FormWindowState.Maximized)
                        rect.showCmd = (int)CmdShow.SW_SHOWMAXIMIZED;
                    else
                        rect.showCmd = (int)CmdShow.SW_SHOWNORMAL;

                    if (rootstatus == FormWindowState.Normal)
                        this.WindowState = FormWindowState.Normal;
                    MainForm.SetWindowPlacement(this.Handle, ref rect);
                }

                // Legacy files get the default dock layout. Otherwise the M_LAYOUT entry is loaded
                // when present, and the tree pane's title follows the model's ViewMode.
                if (defaultLayout)
                    LoadDefaultLayout();
                else
                {
                    Stream layoutStream = ProjectArchive.Instance.GetStreamFromZip(HelpClass.M_LAYOUT);
                    if (layoutStream != null)
                    {
                        this.m_dockManager.LoadFromXML(layoutStream);
                        layoutStream.Close();
                        RefreshDockedPanes();
                        if (DataBase.Modell.Instance.ViewMode == ViewMode.Document)
                            this.m_dockManager.PaneFromControl(this.m_treeView).Text = translate.GetLocTranslation("title.document");
                        else
                            this.m_dockManager.PaneFromControl(this.m_treeView).Text = translate.GetLocTranslation("title.variants");

                        layoutStream.Dispose();
                        // The layout entry is fetched again and read as text. The extra panel is
                        // shown only if that text contains M_LAYOUTKEY.
                        StreamReader reader = new StreamReader(ProjectArchive.Instance.GetStreamFromZip(HelpClass.M_LAYOUT));
                        this.m_extraPanel.Visible = reader.ReadToEnd().Contains(HelpClass.M_LAYOUTKEY);
                    }
                }

                // The tree and list views each restore their own settings, and only when their
                // elements exist.
                XmlElement panelElem = (XmlElement)reports.SelectSingleNode(HelpClass.M_VIEWERWINDOW);
                if (panelElem != null)
                {
                    this.m_treeView.RestoreLocalSettings(doc, panelElem);
                }
                XmlElement filesElem = (XmlElement)reports.SelectSingleNode(HelpClass.M_APPLICATION);
                if (filesElem != null)
                {
                    this.m_listView.RestoreLocalSettings(doc, filesElem);
                }
                settingsStream.Close();
            }
        }

        /// <summary>
        /// Builds the settings XML (window placement in SaveWindowState's format, then the tree and
        /// list view settings) and the dock layout. It adds them as the M_SETTINGS and M_LAYOUT
        /// entries that RestorePosition reads back. Save calls it before writing the archive.
        /// </summary>
        private void SaveSide()
        {
            MemoryStream memStream = new MemoryStream();

            // Settings
            XmlDocument doc = new XmlDocument();
            XmlElement reports = doc.CreateElement(HelpClass.M_XMLMAIN);
            reports.SetAttribute("type", "settings");

            XmlElement rootElem = doc.CreateElement(HelpClass.M_WINDOW);
            MainForm.WINDOWPLACEMENT rect;
            rect = new MainForm.WINDOWPLACEMENT();
            rect.length = Marshal.SizeOf(rect);
            MainForm.GetWindowPlacement(this.Handle, ref rect);

            XmlElement rootleftElem = doc.CreateElement("left");
            rootleftElem.InnerText = rect.rcNormalPosition.left.ToString();

            rootElem.AppendChild(rootleftElem);

            XmlElement roottopElem = doc.CreateElement("top");
            roottopElem.InnerText = rect.rcNormalPosition.top.ToString();

            rootElem.AppendChild(roottopElem);

            XmlElement rootwidthElem = doc.CreateElement("width");
            rootwidthElem.InnerText = (rect.rcNormalPosition.right - rect.rcNormalPosition.left).ToString();

            rootElem.AppendChild(rootwidthElem);

            XmlElement rootheightElem = doc.CreateElement("height");
            rootheightElem.InnerText = (rect.rcNormalPosition.bottom - rect.rcNormalPosition.top).ToString();
            rootElem.AppendChild(rootheightElem);

            XmlElement rootstatusElem = doc.CreateElement("windowstatus");
            rootstatusElem.InnerText = this.WindowState.ToString();
            rootElem.AppendChild(rootstatusElem);

            reports.AppendChild(rootElem);

            XmlElement panelElem = doc.CreateElement(HelpClass.M_VIEWERWINDOW);
            this.m_treeView.SaveLocalSettings(doc, panelElem);
            reports.AppendChild(panelElem);
            XmlElement filesElem = doc.CreateElement(HelpClass.M_APPLICATION);
            this.m_listView.SaveLocalSettings(doc, filesElem);
            reports.AppendChild(filesElem);
            doc.AppendChild(reports);

            doc.Save(memStream);
            ProjectArchive.Instance.AddZipStream(HelpClass.M_SETTINGS, memStream, true);

            MemoryStream layoutStream = new MemoryStream();
            this.m_dockManager.SaveAsXML(layoutStream);
            ProjectArchive.Instance.AddZipStream(HelpClass.M_LAYOUT, layoutStream, true);
        }

        /// <summary>
        /// Takes the baseline snapshot for an unnamed project, serialized the same way
        /// CanModDelProject serializes, so that a freshly created or reset project compares as
        /// unchanged (and a loaded or saved one, as the load or save left it). Must be called after
        /// the model reaches its clean state.
        /// </summary>
        private void SaveCleanState()
        {
            FileIO.ZipFile zip = new FileIO.ZipFile(m_currentFilename);
            zip.BeginUpdate();
            // The previous snapshot is closed before being replaced, so only one stays open.
            if (m_tempTallStream != null)
                m_tempTallStream.Close();
            m_tempTallStream = new MemoryStream();
            zip.Save(m_tempTallStream);
        }

        /// <summary>
        /// Saves the favourites browser state first, even when the close is then cancelled. Closing
        /// is cancelled when CanModDelProject returns false. After the base handler runs,
        /// ConfigFile.RenderingFinished is reset.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            saveDateiFavoritenbrowser();
            if (!CanModDelProject())
            {
                e.Cancel = true;
                return;
            }
            base.OnFormClosing(e);
            SelbeZo.ConfigFile.RenderingFinished = false;
        }

        /// <summary>
        /// Returns true when the current project may be discarded. m_goodQuit skips every check.
        /// Otherwise a fresh serialisation is compared with the stored model entry for a named
        /// project, or with the snapshot for an unnamed one. A difference prompts the user: Yes
        /// returns Save's result, No returns true, and Cancel returns false.
        /// </summary>
        private bool CanModDelProject()
        {
            if (m_goodQuit)
                return true;

            bool wasChanged = false;
            MemoryStream lastStream = new MemoryStream();
            FileIO.ZipFile zip = new FileIO.ZipFile(m_currentFilename);
            zip.BeginUpdate();
            if (m_currentFilename != null)
            {
                Stream oldStream;
                // The stored model entry is M_VIVRESOURCE, with M_VIVSAVING used when it is
                // absent. This is the same fallback FullLoad uses.
                if (((oldStream = ProjectArchive.Instance.GetStreamFromZip(HelpClass.M_VIVRESOURCE)) == null))
                {
                    zip.Save(lastStream);
                    oldStream = ProjectArchive.Instance.GetStreamFromZip(HelpClass.M_VIVSAVING);
                    wasChanged = !CompareTwoStreams(lastStream, oldStream);
                    oldStream.Close();
                }
                else
                {
                    zip.Save(lastStream);
                    wasChanged = !CompareTwoStreams(lastStream, oldStream);
                    oldStream.Close();
                }
            }
            else
            {
                zip.Save(lastStream);
                wasChanged = !CompareTwoStreams(lastStream, m_tempTallStream);
            }
            // A load can complete what the file left out: the model as it stood after the load or the last save counts as unchanged too.
            if (m_currentFilename != null && wasChanged)
                wasChanged = !CompareTwoStreams(lastStream, m_tempTallStream);

            lastStream.Close();

            if (wasChanged)
            {
                String name;

                // The prompt names an unnamed project by its root node and a named one by its file
                // name without extension, so C:\p\Hall.vldx is shown as "Hall".
                if (string.IsNullOrEmpty(m_currentFilename))
                {
                    DataBase.Node root = DataBase.Modell.Instance.GetNode(DataBase.Node.RootIndex);
                    name = root.m_name;
                }
                else
                    name = Path.GetFileNameWithoutExtension(m_currentFilename);

                ConfigFile.CheckRenderingFinished();
                DialogResult result = MessageBox.Show(ConfigFile.CanSwitch, String.Format(translate.GetLocTranslation("message.saveProjectBeforeQuit"), name), translate.GetLocTranslation("sentence.attention"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                    return Save(false);
                if (result == DialogResult.No)
                    return true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares two streams byte for byte, rewinding each first if it can seek. This moves
        /// their positions as a side effect. A null stream counts as different. Both are read in
        /// 1024-byte chunks in lockstep, and any difference in chunk length or content returns
        /// false. Two equal 1500-byte streams read 1024, then 476, then 0, and return true.
        /// </summary>
        private bool CompareTwoStreams(Stream stream1, Stream stream2)
        {
            if (stream1 == null || stream2 == null)
                return false;

            if (stream1.CanSeek)
                stream1.Position = 0;
            if (stream2.CanSeek)
                stream2.Position = 0;

            int sz = 1024;
            byte[] buffer1 = new byte[sz];
            byte[] buffer2 = new byte[sz];
            while (true)
            {
                int p = stream1.Read(buffer1, 0, sz);
                int p2 = stream2.Read(buffer2, 0, sz);
                if (p != p2)
                    return false;
                if (p == 0)
                    return true;
                for (int i = 0; i < p; i++)
                {
                    if (buffer1[i] != buffer2[i])
                        return false;
                }
            }
        }
        #endregion
	}
}
