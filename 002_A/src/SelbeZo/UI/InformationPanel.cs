/*
 * Shows details of the current project, room and scene as a user control: contact data, room area
 * and description, scene description, and calculation results for the selected node. Events from
 * CoreAdaptor, CalculationManager and SettingsManager drive the refreshes, and the two combo boxes
 * let the user pick a room and a scene, which is passed on through InformationIdChanged. The
 * fields hold shared state: m_SelectedNodeId chooses whose results are shown and exported, and
 * m_RefreshComboBoxes silences the selection handlers while the combo lists are filled or selected
 * in code. A bit mask in the settings decides which row groups are visible and which go into the
 * clipboard and file export.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using System.IO;
using SelbeZo.Data;
using System.Text;

namespace SelbeZo.UI
{
    public partial class InformationPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// ID whose RoomResults feed the result labels and the export. It is set by
        /// OnSelectedSceneChanged and SetSelectedNodeId.
        /// </summary>
        private int m_SelectedNodeId;
        /// <summary>
        /// Room whose scenes the panel follows. It is written only by SetSelectedNodeId and is read
        /// by OnNodeAdded to restore the room selection and to filter added static scenes.
        /// </summary>
        private int m_SelectedRoom;
        /// <summary>
        /// While false, OnSelectedRoomChanged and OnSelectedSceneChanged return at once. Code that
        /// changes the combo items or SelectedIndex clears it first, so a programmatic change is
        /// not taken as a user choice. It is set back to true afterwards, not to its earlier value.
        /// </summary>
        private bool m_RefreshComboBoxes = true;
        /// <summary>
        /// Gets the table, both scroll bars and the status label. It is created after
        /// InitializeComponent, so these controls exist by then.
        /// </summary>
        private InfoPanelScrollPanel infoPanelScrollPanel;

        public InformationPanel()
        {
            InitializeComponent();
            // In the designer the singletons are not used. Only the designer controls, the context
            // menu and the scroll panel are set up there.
            if (!DesignModeHelper.IsDesignMode())
            {
                CoreAdaptor.Instance.NodeAdded += OnNodeAdded;
                CoreAdaptor.Instance.NodeChanged += OnNodeChanged;
                CoreAdaptor.Instance.NodesDeleted += OnNodesDeleted;
                CoreAdaptor.Instance.ProjectOpened += OnProjectOpened;
                CoreAdaptor.Instance.RoomChanged += OnRoomChanged;
                CoreAdaptor.Instance.SelectedNodeIdChanged += OnSelectedNodeIdChanged;
                CalculationManager.Instance.NodeCalculated += OnNodeCalculated;
                CoreAdaptor.Instance.ProjectDataChanged += OnProjectDataChanged;
                SettingsManager.Instance.SettingChanged += OnSettingChanged;

                // These are hooked after the core events. Selection changes made later in the
                // constructor run with the flag cleared, so the handlers ignore them.
                cb_AvailableRooms.SelectionChanged += new EventHandler(OnSelectedRoomChanged);
                cb_ProjectsInRoom.SelectionChanged += new EventHandler(OnSelectedSceneChanged);

                // The invalid ID leaves the node-name text as it is. Customer and planner contact
                // texts are still filled.
                UpdateProjectInformation(Node.INVALID_NODE_ID);

                // Fills the room list with every room. The returned index is not used for a
                // selection here.
                int index = SetSelectedRoom(0, NodeType.Room, cb_AvailableRooms);

                UpdateVisibility();
            }

            // The popup tool holds the same copy and export keys as the toolbar buttons.
            // Right-clicking the panel ends in CopyInformationToClipboard.
            m_toolbarsManager.SetContextMenuUltra(this, "fensterAnzeigenToolStripMenuItem");

            infoPanelScrollPanel = new InfoPanelScrollPanel(this, tableLayoutPanel1, VscrollImage, HscrollImage, labelScrollStatus);
        }

        private void OnProjectDataChanged(object sender, EventArgs e)
        {
            UpdateResultLabels();
        }

        private void OnNodeCalculated(object sender, NodeCalculatedEventArgs e)
        {
            // Results from any other node do not touch the labels.
            if (e.NodeId == m_SelectedNodeId)
            {
                UpdateResultLabels();
            }
        }

        private void OnSettingChanged(object sender, SettingChangedEventArgs e)
        {
            // The mask only changes which rows are visible. The unit, work-plane height and grid
            // settings appear inside the result texts, so those rows are rebuilt instead.
            if (e.Setting == SettingType.InformationElements)
            {
                UpdateVisibility();
            }
            else if (e.Setting == SettingType.LengthUnit || e.Setting == SettingType.WorkPlaneHeight || e.Setting == SettingType.GridUnit)
            {
                UpdateResultLabels();
            }
        }

        private void OnProjectOpened(object sender, EventArgs e)
        {
            UpdateProjectInformation(Node.INVALID_NODE_ID);
        }

        private void OnSelectedSceneChanged(object sender, EventArgs e)
        {
            if (!m_RefreshComboBoxes)
            {
                return;
            }

            // The item Tag holds the scene's node ID as a boxed int.
            SuspendLayout();
            int sceneId = (int) cb_ProjectsInRoom.SelectedItem.Tag;
            m_SelectedNodeId = sceneId;
            Node scene = CoreAdaptor.Instance.GetNode(sceneId);
            // Cleared first so that a scene without a description shows an empty row instead of
            // the previous scene's text.
            lb_SceneName.Text = (string) null;
            if (scene.Description != null)
            {
                lb_SceneName.Text = scene.Description.ToString();
            }
            ResumeLayout();

            // The panel reports the user's choice to its listeners. m_SelectedNodeId is already
            // updated, but the result labels are not rebuilt here.
            OnInformationIdChanged(this, new IntDataChanged(m_SelectedNodeId));
        }

        private void OnSelectedNodeIdChanged(object sender, IntDataChanged e)
        {
            // m_SelectedNodeId is not changed by this handler. Only the texts for that node type
            // are refreshed, and types that are not listed are ignored.
            switch (CoreAdaptor.Instance.GetNodeType(e.TheId))
            {
                case NodeType.Project:
                    UpdateProjectInformation(e.TheId);
                    break;
                case NodeType.Room:
                    UpdatePropertiesForRoom(e.TheId);
                    break;
                case NodeType.StaticScene:
                case NodeType.DynamicScene:
                    UpdatePropertiesForScene(e.TheId);
                    break;
                case NodeType.DynamicScenesFolder:
                    break;
            }
        }

        private void OnNodeAdded(object sender, IntDataChanged e)
        {
            Node node = CoreAdaptor.Instance.GetNode(e.TheId);
            if (node.Type == NodeType.Room)
            {
                // Rebuilds the room list so it includes the new room, then reselects
                // m_SelectedRoom. Adding a room therefore does not move the selection to it.
                SetSelectedRoom(node.ID, NodeType.Room, cb_AvailableRooms);
                SelectComboBoxItem(m_SelectedRoom, cb_AvailableRooms);
            }
            else if (node.Type == NodeType.StaticScene)
            {
                Node room = CoreAdaptor.Instance.GetNode(CoreAdaptor.Instance.GetParentOfType(node.ID, NodeType.Room));
                // A static scene added to another room leaves the scene list alone.
                if (room.ID == m_SelectedRoom)
                {
                    SetSelectedRoom(node.ID, NodeType.StaticScene, cb_ProjectsInRoom);
                    SelectComboBoxItem(m_SelectedNodeId, cb_ProjectsInRoom);
                }
            }
            else if (node.Type == NodeType.DynamicScene)
            {
                // A dynamic scene rebuilds the list for its own room, with no check against
                // m_SelectedRoom.
                SetSelectedRoom(node.ID, NodeType.DynamicScene, cb_ProjectsInRoom);
                SelectComboBoxItem(m_SelectedNodeId, cb_ProjectsInRoom);
            }
        }

        private void OnNodesDeleted(object sender, IntDeletedMultipleEventArgs e)
        {
            // Each deleted ID is taken out of both lists. Both loops break right after Remove, so
            // the collection is never iterated after it has changed. Removing the selected item
            // changes the selection, which the handlers ignore while the flag is cleared.
            m_RefreshComboBoxes = false;
            foreach (int iid in e.Ids)
            {
                foreach (var item in cb_AvailableRooms.Items)
                {
                    if ((int)item.Tag == iid)
                    {
                        cb_AvailableRooms.Items.Remove(item);
                        break;
                    }
                }
                foreach (var item in cb_ProjectsInRoom.Items)
                {
                    if ((int)item.Tag == iid)
                    {
                        cb_ProjectsInRoom.Items.Remove(item);
                        break;
                    }
                }
            }
            m_RefreshComboBoxes = true;
        }

        private void UpdateVisibility()
        {
            int visibility = (int)SettingsManager.Instance.Settings.InformationElements;
            SuspendLayout();
            // Bit 1 controls the node-name row, 2 the customer row, 4 the planner row, 8 the room
            // rows, 16 the scene rows and 32 all result rows. For example, a mask of 9 (1 + 8)
            // shows only the node-name and room groups.
            lb_NodeName.Visible = (visibility & 1) > 0;
            this.label2.Visible = (visibility & 1) > 0;
            lb_NodeDescription.Visible = (visibility & 2) > 0;
            this.label5.Visible = (visibility & 2) > 0;
            lb_ProjectName.Visible = (visibility & 4) > 0;
            this.label9.Visible = (visibility & 4) > 0;
            lb_RoomName.Visible = (visibility & 8) > 0;
            this.label12.Visible = (visibility & 8) > 0;
            cb_AvailableRooms.Visible = (visibility & 8) > 0;
            this.label15.Visible = (visibility & 16) > 0;
            lb_SceneName.Visible = (visibility & 16) > 0;
            cb_ProjectsInRoom.Visible = (visibility & 16) > 0;
            this.label16.Visible = (visibility & 32) > 0;
            this.label20.Visible = (visibility & 32) > 0;
            this.label22.Visible = (visibility & 32) > 0;
            this.panel3.Visible = (visibility & 32) > 0;
            this.panel4.Visible = (visibility & 32) > 0;
            this.label24.Visible = (visibility & 32) > 0;
            this.label25.Visible = (visibility & 32) > 0;
            ResumeLayout();
        }

        public void RefreshComboBoxes()
        {
            // The scene list is left as it is. Only the contact texts and the room items are
            // rebuilt.
            UpdateProjectInformation(Node.INVALID_NODE_ID);
            SetSelectedRoom(0, NodeType.Room, cb_AvailableRooms);
        }

        public void SetSelectedNodeId(int iNodeId)
        {
            // Stored first because UpdateResultLabels below reads it.
            m_SelectedNodeId = iNodeId;
            int roomId = CoreAdaptor.Instance.GetParentOfType(m_SelectedNodeId, NodeType.Room);
            // A parent ID of 0 counts as no room, so the room text and m_SelectedRoom keep their
            // earlier values.
            if (roomId != 0)
            {
                m_SelectedRoom = roomId;
                UpdatePropertiesForRoom(roomId);
            }
            UpdatePropertiesForScene(m_SelectedNodeId);
            UpdateResultLabels();
        }

        private void OnSelectedRoomChanged(object sender, EventArgs e)
        {
            if (m_RefreshComboBoxes)
            {
                // Uses the first static scene of the picked room. This needs the room to have at
                // least one, because an empty list makes the index throw.
                int iNodeId = (int) cb_AvailableRooms.SelectedItem.Tag;
                List<Node> scenes = CoreAdaptor.Instance.GetNodesOfType(iNodeId, NodeType.StaticScene);
                int sceneId = scenes[0].ID;

                UpdatePropertiesForRoom(iNodeId);
                UpdatePropertiesForScene(sceneId);

                // m_SelectedNodeId is not changed here. Listeners get the scene ID and may call
                // SetSelectedNodeId back.
                OnInformationIdChanged(this, new IntDataChanged(sceneId));
            }
        }

        private void OnRoomChanged(object sender, IntDataChanged e)
        {
            UpdatePropertiesForRoom(e.TheId);
            UpdateResultLabels();
        }

        private void OnNodeChanged(object sender, IntDataChanged e)
        {
            switch (CoreAdaptor.Instance.GetNodeType(e.TheId))
            {
                case NodeType.Project:
                    UpdateProjectInformation(e.TheId);
                    break;
                case NodeType.Room:
                    // The room list is rebuilt first so that a renamed room shows its new name.
                    // UpdatePropertiesForRoom then selects it by ID.
                    SetSelectedRoom(e.TheId, NodeType.Room, cb_AvailableRooms);
                    UpdatePropertiesForRoom(e.TheId);
                    break;
                case NodeType.StaticScene:
                case NodeType.DynamicScene:
                    UpdatePropertiesForScene(e.TheId);
                    break;
                case NodeType.DynamicScenesFolder:
                    break;
            }
        }

        private void SelectComboBoxItem(int iIdToSelect, Infragistics.Win.UltraWinEditors.UltraComboEditor comboBox)
        {
            SuspendLayout();
            m_RefreshComboBoxes = false;

            // Linear search on the item Tags. If no item carries the ID, the current selection
            // stays.
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if ((int) comboBox.Items[i].Tag == iIdToSelect)
                {
                    comboBox.SelectedIndex = i;
                    break;
                }
            }

            m_RefreshComboBoxes = true;
            ResumeLayout();
        }

        private void UpdateProjectInformation(int iNodeId)
        {
            SuspendLayout();
            // With INVALID_NODE_ID, GetNode may give null. The node-name text is replaced only
            // when a node is found.
            Node node = CoreAdaptor.Instance.GetNode(iNodeId);
            ProjectData projectData = CoreAdaptor.Instance.ProjectData;

            if (node != null)
            {
                lb_NodeName.Text = (string) null;
                StringBuilder sb = new StringBuilder();
                // The node name and description share one label, one per line. A null description
                // still adds an empty line.
                sb.AppendLine(node.Name);
                sb.AppendLine(node.Description);
                lb_NodeName.Text = sb.ToString();
            }

            lb_NodeDescription.Text = (string) null;
            // The customer contact fills lb_NodeDescription and the planner contact fills
            // lb_ProjectName, each cleared first so a missing contact leaves an empty row.
            if (projectData.Customer != null)
            {
                lb_NodeDescription.Text = GetContactText(projectData.Customer);
            }

            lb_ProjectName.Text = (string) null;
            if (projectData.Planner != null)
            {
                lb_ProjectName.Text = GetContactText(projectData.Planner);
            }

            ResumeLayout();
        }

        private static string GetContactText(ContactInfo contact)
        {
            // Non-empty fields go in a fixed order, one per line. For example, company "A", no
            // name, street "B" and nothing else gives "A", "B", each followed by a newline.
            StringBuilder sb = new StringBuilder();
            AppendIfNotEmpty(sb, contact.Company);
            AppendIfNotEmpty(sb, contact.Name);
            AppendIfNotEmpty(sb, contact.Street);
            AppendIfNotEmpty(sb, contact.City);
            AppendIfNotEmpty(sb, contact.Phone);
            AppendIfNotEmpty(sb, contact.Email);
            return sb.ToString();
        }

        private static void AppendIfNotEmpty(StringBuilder sb, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                sb.AppendLine(value);
            }
        }

        /// <summary>
        /// Rebuilds comboBoxToUpdate from the core and returns the position of iIdToSelect, or 0
        /// when it is not found. Nothing gets selected here. Callers in this class select by ID
        /// afterwards through SelectComboBoxItem. Other node types clear no items and return 0.
        /// </summary>
        private int SetSelectedRoom(int iIdToSelect, NodeType nType, Infragistics.Win.UltraWinEditors.UltraComboEditor comboBoxToUpdate)
        {
            SuspendLayout();

            m_RefreshComboBoxes = false;

            int result = 0;

            if (nType == NodeType.Room)
            {
                // INVALID_NODE_ID as the parent asks for rooms across the whole project.
                var children = CoreAdaptor.Instance.GetNodesOfType(Node.INVALID_NODE_ID, NodeType.Room);
                // Clearing with the flag false keeps the selection change this causes away from
                // the handlers.
                comboBoxToUpdate.Items.Clear();
                int i = 0;
                foreach (var node in children)
                {
                    var comboboxItem = new Infragistics.Win.ValueListItem();
                    comboboxItem.DataValue = node.Name;
                    comboboxItem.DisplayText = node.Name;
                    comboboxItem.Tag = node.ID;
                    if (node.ID == iIdToSelect)
                    {
                        result = i;
                    }

                    int a = comboBoxToUpdate.Items.Add(comboboxItem);
                    i++;
                }
            }
            else if (nType == NodeType.StaticScene || nType == NodeType.DynamicScene)
            {
                // The list is built for the room that contains iIdToSelect. Static and dynamic
                // scenes are handled the same way, so UpdatePropertiesForScene passes DynamicScene
                // for either kind.
                int iParent = CoreAdaptor.Instance.GetParentOfType(iIdToSelect, NodeType.Room);
                //Kinder hinzufügen
                List<Node> liste2 = CoreAdaptor.Instance.GetNodesOfType(iParent, NodeType.DynamicScene);
                List<Node> liste3 = CoreAdaptor.Instance.GetNodesOfType(iParent, NodeType.StaticScene);
                comboBoxToUpdate.Items.Clear();
                int a = 0;
                // Static scenes are listed first and dynamic scenes after them.
                if (liste3.Count != 0)
                {
                    //Ein Operating Variation hinzufügen
                    for (int i = 0; i < liste3.Count; i++)
                    {
                        var comboboxItem = new Infragistics.Win.ValueListItem();
                        comboboxItem.DataValue = liste3[i].Name;
                        comboboxItem.DisplayText = liste3[i].Name;
                        comboboxItem.Tag = liste3[i].ID;
                        if (liste3[i].ID == iIdToSelect)
                        {
                            result = i;
                        }

                        comboBoxToUpdate.Items.Add(comboboxItem);

                        // a ends up as the index of the last static item. It is added to the
                        // dynamic-scene position when a dynamic scene matches.
                        a = i;
                    }
                }

                if (liste2.Count != 0)
                {
                    //weitere Operating Variations hinzufügen
                    for (int i = 0; i < liste2.Count; i++)
                    {
                        var comboboxItem = new Infragistics.Win.ValueListItem();
                        comboboxItem.DataValue = liste2[i].Name;
                        comboboxItem.DisplayText = liste2[i].Name;
                        comboboxItem.Tag = liste2[i].ID;
                        if (liste2[i].ID == iIdToSelect)
                        {
                            result = i + a;
                        }

                        comboBoxToUpdate.Items.Add(comboboxItem);
                    }
                }
            }

            m_RefreshComboBoxes = true;
            ResumeLayout();
            return result;
        }

        /// <summary>
        /// Raised only for the user's choices in the room and scene combos. It carries the chosen
        /// scene's ID.
        /// </summary>
        public event EventHandler<IntDataChanged> InformationIdChanged;

        private void OnInformationIdChanged(object ob, IntDataChanged Data)
        {
            if (InformationIdChanged != null)
            {
                InformationIdChanged(ob, Data);
            }
        }

        private void UpdatePropertiesForRoom(int iRoomId)
        {
            SuspendLayout();
            // Selecting by ID also keeps the room combo in step when the room was chosen
            // elsewhere, for example in SetSelectedNodeId.
            SelectComboBoxItem(iRoomId, cb_AvailableRooms);

            RoomData roomData = CoreAdaptor.Instance.GetRoomData(iRoomId);
            StringBuilder sb = new StringBuilder();
            // The first line is the localized "RoomArea" prefix and the area value in the current
            // culture's number format. The room's description follows when it is not null.
            sb.AppendLine(ResourceManager.Instance.GetString("RoomArea") + " " + roomData.Area.ToString());

            Node room = CoreAdaptor.Instance.GetNode(iRoomId);
            if (room.Description != null)
            {
                sb.AppendLine(room.Description.ToString());
            }

            lb_RoomName.Text = (string) null;
            lb_RoomName.Text = sb.ToString();
            ResumeLayout();
        }

        private void UpdatePropertiesForScene(int iSceneId)
        {
            SuspendLayout();
            // The scene list is refilled for the room of iSceneId before selecting it, because the
            // scene may belong to another room than the one listed.
            SetSelectedRoom(iSceneId, NodeType.DynamicScene, cb_ProjectsInRoom);
            SelectComboBoxItem(iSceneId, cb_ProjectsInRoom);
            lb_SceneName.Text = (string) null;

            Node jsonObject = CoreAdaptor.Instance.GetNode(iSceneId);
            if (jsonObject.Description != null)
            {
                lb_SceneName.Text = jsonObject.Description.ToString();
            }

            ResumeLayout();
        }

        private string GetInformationStringFromActiveVariation()
        {
            // Builds the same result lines as UpdateResultLabels. The grid spacing and uniformity
            // lines use the longer resource strings.
            StringBuilder sb = new StringBuilder();
            RoomResults results = new RoomResults(m_SelectedNodeId);
            Settings settings = SettingsManager.Instance.Settings;

            // The factor 1000 and the int cast truncate. For example, 1.2345 becomes 1234.
            int totalPower = (int)(results.GetTotalPower() * 1000d);
            sb.AppendLine(ResourceManager.Instance.GetString("TotalPower") + " " + totalPower.ToString());

            double specificPower = results.GetSpecificPower() * 1000d;
            // "0.00" rounds to two decimals in the current culture. For example, 0.012345 times
            // 1000 gives 12.35.
            sb.AppendLine(ResourceManager.Instance.GetString("SpecificPower") + " " + specificPower.ToString("0.00"));

            float workPlaneHeight = settings.WorkPlaneHeight;
            sb.AppendLine(ResourceManager.Instance.GetString("WorkPlaneHeight") + " " + workPlaneHeight.ToString() + " " + settings.LengthUnit);

            float gridSpacing = CoreAdaptor.Instance.ProjectData.CalculationSettings.GridSpacing;
            sb.AppendLine(ResourceManager.Instance.GetString("GridSpacing") + " " + gridSpacing.ToString() + " " + settings.GridUnit);

            double average = results.GetAverage(RoomResults.ResultKind.Illuminance);
            sb.AppendLine(ResourceManager.Instance.GetString("AverageValue") + " " + average.ToString("0.00"));

            double minimum = results.GetMinimum(RoomResults.ResultKind.Illuminance);
            sb.AppendLine(ResourceManager.Instance.GetString("MinimumValue") + " " + minimum.ToString("0.00") + " " + settings.LengthUnit);

            double uniformity = results.GetUniformity(RoomResults.ResultKind.Illuminance);
            sb.AppendLine(ResourceManager.Instance.GetString("Uniformity") + " " + uniformity.ToString("0.00"));

            return sb.ToString();
        }

        private void UpdateResultLabels()
        {
            // Results are recomputed from m_SelectedNodeId on each call. Every result label is
            // rewritten even while its row is hidden.
            RoomResults results = new RoomResults(m_SelectedNodeId);
            Settings settings = SettingsManager.Instance.Settings;

            int totalPower = (int)(results.GetTotalPower() * 1000d);
            label16.Text = ResourceManager.Instance.GetString("TotalPower") + " " + totalPower.ToString();

            double specificPower = results.GetSpecificPower() * 1000d;
            label25.Text = ResourceManager.Instance.GetString("SpecificPower") + " " + specificPower.ToString("0.00");

            float workPlaneHeight = settings.WorkPlaneHeight;
            label22.Text = ResourceManager.Instance.GetString("WorkPlaneHeight") + " " + workPlaneHeight.ToString() + " " + settings.LengthUnit;

            float gridSpacing = CoreAdaptor.Instance.ProjectData.CalculationSettings.GridSpacing;
            label17.Text = ResourceManager.Instance.GetString("GridSpacingShort") + " " + gridSpacing.ToString() + " " + settings.GridUnit;

            double average = results.GetAverage(RoomResults.ResultKind.Illuminance);
            label24.Text = ResourceManager.Instance.GetString("AverageValue") + " " + average.ToString("0.00");

            double minimum = results.GetMinimum(RoomResults.ResultKind.Illuminance);
            label20.Text = ResourceManager.Instance.GetString("MinimumValue") + " " + minimum.ToString("0.00") + " " + settings.LengthUnit;

            double uniformity = results.GetUniformity(RoomResults.ResultKind.Illuminance);
            label21.Text = ResourceManager.Instance.GetString("UniformityShort") + " " + uniformity.ToString("0.00");
        }

        private string UpdateInformationString()
        {
            // The same bits as UpdateVisibility decide which groups are exported. Each group
            // writes its caption label and then its values.
            int visibility = (int)SettingsManager.Instance.Settings.InformationElements;
            StringBuilder sb = new StringBuilder();

            if ((visibility & 1) > 0)
            {
                sb.AppendLine(this.label2.Text);
                sb.AppendLine(this.lb_NodeName.Text);
            }

            if ((visibility & 2) > 0)
            {
                sb.AppendLine(this.label5.Text);
                sb.AppendLine(this.lb_NodeDescription.Text);
            }

            if ((visibility & 4) > 0)
            {
                sb.AppendLine(this.label9.Text);
                sb.AppendLine(this.lb_ProjectName.Text);
            }

            if ((visibility & 8) > 0)
            {
                sb.AppendLine(this.label12.Text);
                // For the room and scene groups the combo text is written before the description
                // text, so the selected name appears in the export.
                sb.AppendLine(this.cb_AvailableRooms.Text);
                sb.AppendLine(this.lb_RoomName.Text);
            }

            if ((visibility & 16) > 0)
            {
                sb.AppendLine(this.label15.Text);
                sb.AppendLine(this.cb_ProjectsInRoom.Text);
                sb.AppendLine(this.lb_SceneName.Text);
            }

            if ((visibility & 32) > 0)
            {
                // The result lines are rebuilt from RoomResults and not copied from the labels, so
                // they carry the longer captions.
                sb.AppendLine(GetInformationStringFromActiveVariation());
            }

            return sb.ToString();
        }

        private void CopyInformationToClipboard(object ob, ToolClickEventArgs e)
        {
            // A single handler serves every tool click and picks the action by tool key. Keys it
            // does not know do nothing.
            if (e.Tool.Key == "ExportCopyButton")
            {
                // Clipboard.SetText throws on an empty string, which the text is when the mask has
                // no bits set; then nothing is copied.
                string text = UpdateInformationString();
                if (text.Length > 0)
                {
                    Clipboard.SetText(text);
                }
                return;
            }
            // The toolbar buttons and the context menu items share these keys, so both reach the
            // same branch.
            if (e.Tool.Key == "ExportDataButton")
            {
                SaveToFile();
            }
        }

        private void SaveToFile()
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = ResourceManager.Instance.GetString("Export");
            // Only .txt is offered in the dialog.
            saveFileDialog.Filter = "Info Dateien|*.txt";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // File.CreateText overwrites an existing file of the chosen name. The text is
                    // gathered with the same mask as the clipboard copy.
                    StreamWriter sr = File.CreateText(saveFileDialog.FileName);
                    sr.Write(UpdateInformationString());
                    // A failure to write is shown to the user. If Write throws, Close is skipped
                    // and the file stays open until the writer is finalized.
                    sr.Close();
                }
                catch (Exception ex)
                {
                    // The message box is titled with the localized "Export" string that the dialog
                    // also used.
                    MessageBox.Show(ex.Message, saveFileDialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        internal void UpdateLanguageSpecificList()
        {
            SuspendLayout();
            // Reapplying resources resets the captions. The computed texts below are rebuilt
            // because their prefixes come from localized strings too.
            ResourceManager.Instance.ApplyResources(this);

            // Without a selected room only the captions and the toolbar change.
            if (cb_AvailableRooms.SelectedItem != null)
            {
                // The Tag of the selected room item is what is passed below, both as the parent
                // for the scene lookup and to UpdatePropertiesForRoom.
                int sceneId = (int) cb_AvailableRooms.SelectedItem.Tag;
                var sceneIdsInSession = CoreAdaptor.Instance.GetNodesOfType(sceneId, NodeType.StaticScene);
                int listeObjecte = sceneIdsInSession[0].ID; //erster item ist die static scene
                UpdateProjectInformation(Node.INVALID_NODE_ID);
                // The scene is refreshed before the room. The scene step refills the scene combo,
                // and the room step then reselects the room and redraws its text.
                UpdatePropertiesForScene(listeObjecte);
                UpdatePropertiesForRoom(sceneId);
                UpdateResultLabels();
            }

            // Toolbar texts are applied last, after the panel's own resources.
            ToolbarResourceHelper.ApplyResources(this, m_toolbarsManager);
            ResumeLayout();
        }
    }
}
