/*
 * Wires the main window to the project model. On load it subscribes to project events, restores
 * the layout, and then opens the last project or builds a new one from the first room, scenes
 * folder and scene it finds. Tree selections flow through OnProjectControl, which decides whether
 * to reload via InitProjectWthRoom; that method is the one place that stores actual_room_ID and
 * pushes a scene ID to every panel. Toolbar clicks land in OpenPrj, which first routes prefixed
 * keys and otherwise looks up the key text in a lazily built table and switches on its index. The
 * two node-text methods return localized strings per node type and, as a side effect, enable or
 * hide record-related tools.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using PhotometricPlugInInfo = A.PX;

namespace SelbeZo.UI
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Lazily built map from the resolved text of each ToolKeyStringIDs entry to its position
		/// in that array. The position is the case number switched on in OpenPrj. It stays null
		/// until the first unprefixed tool click.
		/// </summary>
		private static Dictionary<string, int> toolKeyIndices;

		// string table ids of the tool keys, in the order of their command index
		private static readonly int[] ToolKeyStringIDs =
		{
			86335, 85845, 86358, 86383, 86408, 13109, 85081, 85110, 85165, 86439,
			76082, 86448, 86461, 86508, 86557, 86606, 86659, 86696, 13073, 77780,
			86731, 86750, 86789, 86830, 17963, 85974, 17915, 86853, 86902, 86923,
			86986, 87027, 87074, 87107, 87152, 87183, 87254, 87311, 87380, 87435,
			87484, 87519, 87576, 87619, 87658, 87683, 87724, 87751, 87792, 87819,
			87868, 87903, 87924, 87933, 87946, 87955, 87966, 87973, 87994, 88013,
			88042, 88069, 88090, 88131, 88160, 88179, 85590, 88214, 85941, 88273,
			17501, 15967, 88318, 88337, 88364, 88383, 88440, 88489, 88534, 85629,
			85684, 85713, 88573, 88600, 85886, 85486, 85351, 85742, 85437, 85398,
			88641, 88682, 88723, 76544, 88760, 88777, 88824, 88875, 17540, 85263,
			79015, 52645, 86032
		};

		/// <summary>
		/// Order matters here. Event subscriptions come before any project is created or opened
		/// below, so OnOpen/OnClose raised by those calls reach this form. The toolbar and
		/// recent-file UI are set up before the project is loaded. The project-sensitive UI and
		/// status text are set up only after a project exists.
		/// </summary>
		protected override void OnLoad(EventArgs p_EventArgs)
		{
			// Raises the Load event first, so Load handlers run even when the license check below
			// ends startup early.
			base.OnLoad(p_EventArgs);

			// A true result stops all further initialization: no handlers are attached and no
			// project is opened.
			if(LicenseHandler.OnStart())
				return;

			// be notified of Project Opening/Closing and UI Refresh commands
			luminairePanel.StatusChanged +=
				new EventHandler<AppStatusEventArgs>(this.Me_StatusChanged);
			ProjectManager.Instance.OnOpen +=
				new EventHandler<SelectionEventArgs>(this.ProjMan_OnOpen);
			ProjectManager.Instance.OnClose +=
				new EventHandler<EventArgs>(this.ProjMan_OnClose);
			ProjectManager.Instance.OnRefresh +=
				new EventHandler<EventArgs>(this.ProjMan_OnRefresh);

			InitializeUI(true);

			WindowLayout.ShowLastWindowState(this, toolbarsManager);

			InitWindow();
			InitialUpdate();
			InitToolbars();
			UpdateMostRecentMenu();

			// An empty or null LastProject setting takes the new-project path. Any other value is
			// handed to OpenProject as a file path.
			if(string.IsNullOrEmpty(AppSettings.Instance.Options.LastProject))
			{
				// no last used project - create new project
				SelectDefaultRoom();
				CreateNewProject();
			}
			else
			{
				OpenProject(AppSettings.Instance.Options.LastProject);
			}

			AppSettings.Instance.ApplyState(ApplicationState.Current);

			InitProjectSensitiveUI();
			InitStatusBarText();
			Activate();

			bool noerr = Spectrum.UpdateLocalSpectrumLibraryIfRequired();
		}

		private void InitProjectRTP(int room_uID)
		{
		}

		/// <summary>
		/// Looks up the rooms under the tree root and uses the first one. This needs at least one
		/// room, because indexing an empty List throws ArgumentOutOfRangeException.
		/// </summary>
		private void InitProjectSensitiveUI()
		{
			System.Collections.Generic.List<SelbeZo.Data.TreeNode> nodeList = ProjectManager.Instance.SelectFromNodeManager(SelbeZo.Data.TreeNode.RootID, SelbeZo.Data.NodeType.Room);
			int room_ID = nodeList[0].ID;
			InitProjectRTP(room_ID);
		}

		/// <summary>
		/// Walks the tree from the root to the first Room, then its first StaticScenesFolder, then
		/// the first item in that folder. Each level is taken with [0], so every level must have at
		/// least one child. The scene ID found is what InitProjectWthRoom receives.
		/// </summary>
		private void SelectDefaultRoom()
		{
			// The local database and both panels' databases are initialized before any node lookup
			// below.
			LocalDatabase.InitDataBase();
			treePanel.InitDataBase();
			scenePanel.InitDataBase();

			// get project default room
			System.Collections.Generic.List<SelbeZo.Data.TreeNode> nodeList = ProjectManager.Instance.SelectFromNodeManager(SelbeZo.Data.TreeNode.RootID, SelbeZo.Data.NodeType.Room);
			int default_room_ID = nodeList[0].ID;
			// set default scene folder as default selected folder
			System.Collections.Generic.List<SelbeZo.Data.TreeNode> nodeList2 = ProjectManager.Instance.SelectFromNodeManager(default_room_ID, SelbeZo.Data.NodeType.StaticScenesFolder);
			int default_sceneFolder_ID = nodeList2[0].ID;
			// The tree is told which scene folder is active before the scene inside it is loaded.
			treePanel.SetActSceneFolder(default_sceneFolder_ID);

			// get default scene ID
			System.Collections.Generic.List<SelbeZo.Data.TreeNode> nodeList3 = ProjectManager.Instance.SelectFolderContent( default_sceneFolder_ID);
			int default_scene_ID = nodeList3[0].ID;
			InitProjectWthRoom(default_scene_ID);

			actual_selection = null;
			// Only the Management user state gets the first caption for the tree pane. Every other
			// state gets the second.
			if( ProjectManager.Instance.UserState == UserStates.Management)
			{
				((DockablePaneBase)dockManager.PaneFromControl(treePanel)).Text = Translator.Translate( StringTable.Get(86043));
			}
			else
			{
				((DockablePaneBase)dockManager.PaneFromControl(treePanel)).Text = Translator.Translate( StringTable.Get(86076));
			}
		}

		/// <summary>
		/// Central switch point for the shown scene. It records the ID in actual_room_ID and
		/// selects the scene and its saved state in ProjectManager before each panel receives the
		/// same ID. The room related to the ID goes to InitProjectRTP. Only luminairePanel also
		/// receives isProjectLevel.
		/// </summary>
		private void InitProjectWthRoom( int room_ID)
		{
			actual_room_ID = room_ID;
			InitProjectRTP( ProjectManager.Instance.GetRelatedNodeID(room_ID, SelbeZo.Data.NodeType.Room));

			ProjectManager.Instance.SelectScene(room_ID);
			treePanel.ActSelectedRoom_ID = room_ID;
			treePanel.RefreshTreeView();
			// Scene state is loaded after SelectScene and the tree refresh. It is loaded before
			// the panels read the scene through SetScene.
			ProjectManager.Instance.LoadSceneState(room_ID);

			scenePanel.SetScene(room_ID);
			luminairePanel.SetScene(room_ID, isProjectLevel);
			calculationPlanePanel.SetScene(room_ID);
			propertiesPanel.SetScene(room_ID);
			viewPanel.SetScene(room_ID);
			resultsPanel.SetScene(room_ID);
			spectrumPanel.SetScene(room_ID);
			daylightPanel.SetScene(room_ID);
			lightTransportPanel.SetScene(room_ID);
			sceneEditorPanel.SetScene(room_ID);

			// Forces a full garbage collection after every scene switch, once the panels have
			// dropped their previous scene data.
			GC.Collect();
		}

		public TreePanel Tree
		{
			get
			{
				return treePanel;
			}
		}

		/// <summary>
		/// Handles a tree selection change. At project level it simply enters the first room.
		/// Otherwise it resolves the selected node to a scene and reloads only when needed.
		/// Highlights are updated, and actual_ID is remembered for the next call's comparison.
		/// </summary>
		private void OnProjectControl( object sender, EventArgs p_EventArgs)
		{
			// Node selections use the node's own ID. Any other virtual node type falls back to the
			// tree's active scene folder.
			SelbeZo.Data.VirtualNodeType cvnType = treePanel.SelectedVirtualNodeType;

			// At project level actual_ID is reset to 0 and only the first ID from GetRoomIDs is
			// used. With no rooms nothing is loaded. The early return also skips SetFileText.
			if (isProjectLevel)
			{
				actual_ID = 0;
				foreach (int room_ID in ProjectManager.Instance.GetRoomIDs())
				{
					InitProjectWthRoom(room_ID);
					break;
				}
				return;
			}

			int node_ID;
			if (cvnType == SelbeZo.Data.VirtualNodeType.Node)
			{
				node_ID = treePanel.SelectedNodeID;
			}
			else
			{
				node_ID = treePanel.ActSceneFolder;
			}			
			SelbeZo.Data.NodeType node_type = ProjectManager.Instance.GetNodeType(node_ID);

			if( node_type == SelbeZo.Data.NodeType.StaticScene || node_type == SelbeZo.Data.NodeType.DynamicScene)
			{
				// Reloads unless the node equals both actual_room_ID and actual_ID. For example,
				// with actual_room_ID 5 and actual_ID 5, selecting 5 again keeps the loaded scene.
				// With actual_ID 7, selecting 5 reloads it.
				if(node_ID != actual_room_ID)
				{
					InitProjectWthRoom( node_ID);
				}
				else if(actual_ID != node_ID)
					 {
					     InitProjectWthRoom(node_ID);
					 }
			
				// highlight luminaires of selected object
				if(cvnType == SelbeZo.Data.VirtualNodeType.SceneMember)
				{
					// highlight selected object
					luminairePanel.HighlightLuminaire( treePanel.SelectedNodeID);
					calculationPlanePanel.HighlightCalcVP( treePanel.SelectedNodeID);
				}
				else
				{	// remove all highlights
					luminairePanel.HighlightLuminaire( 0);
					calculationPlanePanel.HighlightCalcVP( 0);
				}
			}
			else if(node_type == SelbeZo.Data.NodeType.FacadeControlGroup)
				 {
					 int child_Scene = node_ID;
					 System.Collections.Generic.List<int> res = ProjectManager.Instance.SelectChildRelations( child_Scene);
					 if (res.Count > 0)
					 {
						 // node_ID is replaced by the child here, so actual_ID ends up holding the
						 // child scene, not the group.
						 node_ID = res[0];								
						 if(node_ID != actual_room_ID)
						 {
							 InitProjectWthRoom( node_ID);
						 }
						 else if(actual_ID != node_ID)
							 {
								 InitProjectWthRoom(node_ID);
							 }
			
						 // highlight luminaires of selected object
						 if(cvnType == SelbeZo.Data.VirtualNodeType.SceneMember)
						 {
							 // highlight child control group
							 luminairePanel.HighlightLuminaire( treePanel.SelectedNodeID);
							 calculationPlanePanel.HighlightCalcVP( treePanel.SelectedNodeID);
						 }
						 else
						 {	// remove all highlights
							 luminairePanel.HighlightLuminaire( 0);
							 calculationPlanePanel.HighlightCalcVP( 0);
						 }
					 }
				 }
			else
			{
				// Covers every other node type, such as folders, luminaires and calculation
				// planes. It switches scenes only when the node belongs to a different room than
				// the one now shown.
				int room_ID1 = -1;
				int room_of_newnode_ID = ProjectManager.Instance.GetRelatedNodeID( node_ID, SelbeZo.Data.NodeType.Room);

				// When the current scene has default room links, its related room is the
				// comparison point. Otherwise the new node's own room is used, which makes the
				// comparison below false and suppresses any switch.
				if (ProjectManager.Instance.GetDefaultRoomLinks(actual_room_ID) != null)
				{
					room_ID1 = ProjectManager.Instance.GetRelatedNodeID(actual_room_ID, SelbeZo.Data.NodeType.Room);
				}
				else
				{
					room_ID1 = room_of_newnode_ID;
				}

				// A related-room result of 0 never triggers a switch. When the room changes, its
				// first StaticScene is loaded, so that room needs at least one.
				if( room_of_newnode_ID != 0 && room_of_newnode_ID != room_ID1) // to prevent some error
				{
					System.Collections.Generic.List<SelbeZo.Data.TreeNode> res = ProjectManager.Instance.SelectFromNodeManager( room_of_newnode_ID, SelbeZo.Data.NodeType.StaticScene);
					InitProjectWthRoom(res[0].ID);
				}

				// Non-scene selections reset the luminaire panel to scene 0 and clear both
				// highlights, whether or not a switch happened.
				luminairePanel.SetScene(0);
				luminairePanel.HighlightLuminaire( 0);
				calculationPlanePanel.HighlightCalcVP( 0);
			}

			// CalculationPlane is handled by the branch above too. This extra step only opens its
			// results.
			if (node_type == SelbeZo.Data.NodeType.CalculationPlane)
			{
				ShowCalculationPlaneResults(node_type);
			}

			// Recorded after all branches, so the next selection compares against this node.
			actual_ID = node_ID;

			SetFileText();
		}

		private void OnRoomSelected(object sender, SelectionEventArgs e)
		{
			InitProjectWthRoom(e.ID);
		}

		/// <summary>
		/// Runs before a toolbar dropdown opens and reacts only to one tool key. It enables at most
		/// one of two tools, based on what the tree's active room is related to. Facade is checked
		/// first, so a scene with both a facade and a room relation enables the facade tool.
		/// </summary>
		private void OnMostRecentlyUsedFiles(System.Object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
		{
			if( e.Tool.Key == StringTable.Get(86123))
			{             
				if( ProjectManager.Instance.GetRelatedNodeID( treePanel.ActSelectedRoom_ID, SelbeZo.Data.NodeType.Facade) > 0)
				{
					toolbarsManager.Tools[StringTable.Get(86001)].SharedProps.Enabled = true;
					toolbarsManager.Tools[StringTable.Get(86136)].SharedProps.Enabled = false;
				}
				else if( ProjectManager.Instance.GetRelatedNodeID( treePanel.ActSelectedRoom_ID, SelbeZo.Data.NodeType.Room) > 0)
					{
						toolbarsManager.Tools[StringTable.Get(86001)].SharedProps.Enabled = false;
						toolbarsManager.Tools[StringTable.Get(86136)].SharedProps.Enabled = true;
					}
					else
					{
						toolbarsManager.Tools[StringTable.Get(86001)].SharedProps.Enabled = false;
						toolbarsManager.Tools[StringTable.Get(86136)].SharedProps.Enabled = false;
					}
			}
		}

		/// <summary>
		/// Central tool-click handler. Keys are matched against four prefixes first, in order, so a
		/// key starting with one of them never reaches the command table. Each prefix branch
		/// handles its own suffix.
		/// </summary>
		private void OpenPrj(object sender, ToolClickEventArgs e)
		{
			// Tools with this prefix only show their caption plus a fixed suffix in the status
			// bar.
			if(e.Tool.Key.StartsWith(StringTable.Get(86163)))
			{
				SetStatusText( e.Tool.SharedProps.Caption + StringTable.Get(86198));
			}
			else if( e.Tool.Key.StartsWith(StringTable.Get(86207)))
				 {
					 // Recent-file tools: the caption is the file path. If the user declines to
					 // resolve unsaved changes, nothing is opened.
					 if( !QuerySaveChanges())
						 return;

					 if( File.Exists( e.Tool.SharedProps.Caption))
					 {
						 OpenProject( e.Tool.SharedProps.Caption);
					 }
					 else
					 {
						 // When the file is gone, the user is asked whether to drop it. Yes
						 // removes both the toolbar entry and the stored recent-project entry. No
						 // leaves both in place.
						 if( MessageBox.Show( Path.GetFileNameWithoutExtension(e.Tool.SharedProps.Caption) + 
							 StringTable.Get(6086) + Translator.Translate(StringTable.Get(86234)), Translator.Translate(StringTable.Get(1846)), 
							    MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == 
							DialogResult.Yes)
						 {
							 // remove the corresponding tool
							 toolbarsManager.Tools.Remove(e.Tool);
							 // The tool object is still readable after removal from the
							 // collection, so its caption can identify the stored entry.
							 AppSettings.Instance.RemoveRecentProject(e.Tool.SharedProps.Caption);
						 }
					 }
				 }
			else if( e.Tool.Key.StartsWith(StringTable.Get(86279)) )
				 {
					 // The rest of the key after the prefix must be a decimal integer, or
					 // int.Parse throws FormatException. For example, prefix P with key P3
					 // activates live view 3.
					 int windowIndex = int.Parse(e.Tool.Key.Substring(StringTable.Get(86279).Length));
					 ActivateLiveView(windowIndex);
				 }
			else if( e.Tool.Key.StartsWith(StringTable.Get(86300)) )
				 {
					 // Same suffix parsing as above, yielding the plug-in ID. No extra argument is
					 // passed to RunPlugIn.
					 int plugInID = int.Parse(e.Tool.Key.Substring(StringTable.Get(86300).Length));
					 RunPlugIn(plugInID, null);
				 }
			else
			{
				string key = e.Tool.Key;
				if (key == null)
					return;

				if(toolKeyIndices == null)
				{
					// The map is filled in a local and published only when complete, so it is
					// never seen half built. Dictionary.Add throws ArgumentException if two string
					// IDs resolve to the same text. The field then stays null and the build is
					// retried on the next click.
					Dictionary<string, int> indices = new Dictionary<string, int>(ToolKeyStringIDs.Length);
					for (int i = 0; i < ToolKeyStringIDs.Length; ++i)
					{
						indices.Add(StringTable.Get(ToolKeyStringIDs[i]), i);
					}
					toolKeyIndices = indices;
				}

				int number;

				// Keys that match no entry are ignored. Several adjacent indices, such as 23 and
				// 24, share one action, so two different tool keys run the same command.
				if(toolKeyIndices.TryGetValue(key, out number))
				{
					switch( number)
					{
						case 0:
									ImportProject();
									break;
						case 1:
									ExportProject();
									break;
						case 2:
									OpenProject();
									break;
						case 3:
									SaveProject(false);
									break;
						case 4:
									SaveProject(true);
									break;
						case 5:
									sceneEditorPanel.ExportView();
									break;
						case 6:
									CloseProject();
									break;
						case 7:
						case 8:
						case 9:
									Close();
									break;
						case 10:
									ShowProjectProperties();
									break;
						case 11:
									ShowRoomProperties();
									break;
						case 12:
									AddScene(SelbeZo.Data.NodeType.StaticScene);
									break;
						case 13:
									AddScene(SelbeZo.Data.NodeType.DynamicScene);
									break;
						case 14:
									AddRoom();
									break;
						case 15:
									AddFacade();
									break;
						case 16:
									AddFacadeBackground();
									break;
						case 17:
									AddFacadeLuminaire();
									break;
						case 18:
									ImportLuminaires();
									break;
						case 19:
									ImportDaylight();
									break;
						case 20:
									ImportSpectrum();
									break;
						case 21:
									RenameNode();
									break;
						case 22:
									DeleteNode();
									break;
						case 23:
						case 24:
									CopyNode();
									break;
						case 25:
						case 26:
									PasteNode();
									break;
						case 27:
						case 28:
									DuplicateNode();
									break;
						case 29:
						case 30:
									ShowNodeProperties();
									break;
						case 31:
						case 32:
									AddLuminaireFromLibrary(SelbeZo.Data.NodeType.SingleLuminaire);
									break;
						case 33:
						case 34:
									AddLuminaireFromLibrary(SelbeZo.Data.NodeType.LuminaireGroup);
									break;
						case 35:
						case 36:
									AddNode(SelbeZo.Data.NodeType.SingleLuminaire);
									break;
						case 37:
						case 38:
									AddNode(SelbeZo.Data.NodeType.LuminaireGroup);
									break;
						case 39:
						case 40:
									AddNode(SelbeZo.Data.NodeType.DaylightSequence);
									break;
						case 41:
						case 42:
									AddFacadeControlGroup();
									break;
						case 43:
						case 44:
									AddNode(SelbeZo.Data.NodeType.StaticScene);
									break;
						case 45:
						case 46:
									AddNode(SelbeZo.Data.NodeType.DynamicScene);
									break;
						case 47:
						case 48:
									AddNode(SelbeZo.Data.NodeType.ControlGroup);
									break;
						case 49:
						case 50:
									AddNode(SelbeZo.Data.NodeType.CalculationPlane);
									break;
						case 51:
									sceneEditorPanel.Commands.ZoomIn();
									break;
						case 52:
									sceneEditorPanel.Commands.ZoomOut();
									break;
						case 53:
									sceneEditorPanel.Commands.ZoomAll();
									break;
						case 54:
									ResetView();
									break;
						case 55:
									sceneEditorPanel.Commands.Pan();
									break;
						case 56:
									sceneEditorPanel.Commands.Rotate();
									break;
						case 57:
									sceneEditorPanel.Commands.ViewTop();
									break;
						case 58:
									sceneEditorPanel.Commands.ViewFront();
									break;
						case 59:
									sceneEditorPanel.Commands.ViewSide();
									break;
						case 60:
									sceneEditorPanel.Commands.ViewPerspective();
									break;
						case 61:
									StartCalculation();
									break;
						case 62:
									StopCalculation();
									break;
						case 63:
									InitialUpdate();
									break;
						case 64:
									ShowResults();
									break;
						case 65:
									ExportResults();
									break;
						case 66:
									ShowReport();
									break;
						case 67:
									sceneEditorPanel.ExportImage();
									break;
						case 68:
									ShowRecordFromLxDialog();
									break;
						case 69:
						case 70:
									ShowAbout();
									break;
						case 71:
									ShowDockedPane(treePanel);
									break;
						case 72:
									ShowDockedPane(sceneEditorPanel);
									break;
						case 73:
									ShowDockedPane(luminairePanel);
									break;
						case 74:
									ShowDockedPane(calculationPlanePanel);
									break;
						case 75:
									ShowDockedPane(propertiesPanel);
									break;
						case 76:
									ShowDockedPane(resultsPanel);
									break;
						case 77:
									ShowDockedPane(viewPanel);
									break;
						case 78:
									ShowDockedPane(scenePanel);
									break;
						case 79:
									ShowSettings();
									break;
						case 80:
									ShowLicenseInfo();
									break;
						case 81:
									ShowDockedPane(lightTransportPanel);
									break;
						case 82:
									ResetLayout();
									break;
						case 83:
									ProjectManager.Instance.RecalculateRoom(actual_room_ID);
									break;
						case 84:
									PlaceholderCommand();
									break;
						case 85:
									ShowHelp();
									break;
						case 86:
									HelpViewer.Instance.Show();
									break;
						case 87:
						case 88:
									ShowDataSheet();
									break;
						case 89:
									BackGround_F();
									break;
						case 90:
									ShowSpectrumLibrary();
									break;
						case 91:
									EditLuminaireRecords();
									break;
						case 92:
									ImportPhotometry();
									break;
						case 93:
									ExportPhotometry();
									break;
						case 94:
									ShowEnergyCalculation();
									break;
						case 95:
									ShowPhotometricData();
									break;
						case 96:
									ShowColorTemperature();
									break;
						case 97:
									ApplyLuminaireChanges();
									break;
						case 98:
									ShowDaylightSettings();
									break;
						case 99:
									ShowSequencePlayer();
									break;
						case 100:
									ShowStatistics();
									break;
						case 101:
									ShowDockedPane(outputPanel);
									break;
					}
				}
			}
		}

		/// <summary>
		/// Brings a docked panel back into view and gives it focus. Show comes before Activate so a
		/// hidden pane is visible before it is focused.
		/// </summary>
		private void ShowDockedPane(Control control)
		{
			DockablePaneBase pane = (DockablePaneBase)dockManager.PaneFromControl(control);
			if (pane == null) return; // the main panel fills the window: it has no pane and is always shown
			pane.Show();
			pane.Activate();
		}

		/// <summary>
		/// Opens the data sheet for the current actual_room_ID as a modal dialog, blocking until it
		/// closes.
		/// </summary>
		public void ShowDataSheet()
		{
			SelbeZo.UI.Dialogs.EliLeniDataSheet ss = DataSheetFactory.Create(actual_room_ID);
			ss.ShowDialog();
		}

		private void BackGround_F()
		{			
			lightTransportPanel.RecalculateLT();
		}

		/// <summary>
		/// Creates a record scene from the current one and switches to it before the dialog opens.
		/// The scene is also assigned to the current project. The window title is refreshed before
		/// and after the modal dialog.
		/// </summary>
		private void ShowRecordFromLxDialog()
		{
            int actual_ID_save = actual_room_ID;
            int new_actual_ID = RecordManager.Instance.CreateRecordScene(actual_room_ID);
            InitProjectWthRoom(new_actual_ID);
            RecordManager.Instance.AssignProject(ProjectManager.Instance.GetProjectID(), new_actual_ID);
            SelbeZo.UI.Dialogs.RecordFromLxForm obj = RecordFromLxFormFactory.Create(new_actual_ID);
            SetFileText();
            DialogResult dr1 = obj.ShowDialog(this);
            SetFileText();
            // Only a No result switches back to the previously shown scene. Any other result keeps
            // the new record scene loaded.
            if (dr1 == DialogResult.No)
            {
                InitProjectWthRoom(actual_ID_save);
            }
        }

		private void PlaceholderCommand()
		{
		}

		/// <summary>
		/// Returns the localized label for a node type, and null for types without a case. Some
		/// cases also update toolbar state from the current tree selection. Those cases read the
		/// first selection, so they need at least one.
		/// </summary>
		public string GetNodeDisplayedText(SelbeZo.Data.NodeType n)
		{
			switch( n)
			{
				case SelbeZo.Data.NodeType.Project:
							return StringTable.Get(88928);
				case SelbeZo.Data.NodeType.Room:
							return StringTable.Get(88953);
				case SelbeZo.Data.NodeType.FacadeLuminairesFolder:
							return StringTable.Get(88972);
				case SelbeZo.Data.NodeType.LuminairesFolder:				
					 {
						 // Counts dirty main luminaires in both the MP and LP lists of the
						 // selected node's room. The count of 0 or more decides the enabled state
						 // of the tool that OpenPrj maps to ShowPhotometricData.
						 List<PhotometricPlugInInfo> selections = treePanel.GetSelectedNodePlugInInfo();
						 int room_ID = ProjectManager.Instance.GetRelatedNodeID( selections[0].ID, SelbeZo.Data.NodeType.Room);
						 int c = 0;
						 foreach( MainLuminaireData master2 in ProjectManager.Instance.GetMainLuminairesMP(room_ID))
						 {
							 if (master2.Dirty)
							 {
								 c++;
							 }
						 }
						 foreach (MainLuminaireData master in ProjectManager.Instance.GetMainLuminairesLP(room_ID))
						 {
							 if (master.Dirty)
							 {
								 c++;
							 }
						 }
						 toolbarsManager.Tools[StringTable.Get(88777)].SharedProps.Enabled = c > 0;
					 }
					 return StringTable.Get(89031);
				case SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry:
							// handle menu items
							UpdateMenuItems();
							// display
							return StringTable.Get(89076);
				case SelbeZo.Data.NodeType.SingleLuminaire:
				case SelbeZo.Data.NodeType.LuminaireGroup:
					 {
					     List<PhotometricPlugInInfo> sels = treePanel.GetSelectedNodePlugInInfo();
					     // Only a Node-type first selection updates the tool that OpenPrj maps to
					     // EditLuminaireRecords. It is enabled when that luminaire exists and has
					     // at least one record.
					     if (sels[0].Type == SelbeZo.Data.VirtualNodeType.Node)
					     {
							 MainLuminaireData master = ProjectManager.Instance.GetMainLuminaire( sels[0].ID);
							 if( master != null && master.Records.Count > 0)
							 {
								 toolbarsManager.Tools[StringTable.Get(88682)].SharedProps.Enabled = true;
							 }
							 else
							 {
								 toolbarsManager.Tools[StringTable.Get(88682)].SharedProps.Enabled = false;
							 }
						 }

                        // The tree toolbar's tool whose key OpenPrj maps to ApplyLuminaireChanges
                        // is enabled exactly while the project has pending changes.
                        treeToolbarsManager.Tools[StringTable.Get(88875)].SharedProps.Enabled = ProjectManager.Instance.HasPendingChanges;

						UpdateMenuItems();

						SetHead();
					 }
					 return StringTable.Get(89147);
				case SelbeZo.Data.NodeType.DaylightFolder:
					 return StringTable.Get(89176);
				case SelbeZo.Data.NodeType.DaylightSequence:
					 return StringTable.Get(89217);
				case SelbeZo.Data.NodeType.ControlGroupsFolder:
					 return StringTable.Get(89262);
				case SelbeZo.Data.NodeType.ControlGroup:
					 {
						 UpdateMenuItems();
					 }
					 return StringTable.Get(89315);
				case SelbeZo.Data.NodeType.StaticScenesFolder:
					 return StringTable.Get(89352);
				case SelbeZo.Data.NodeType.StaticScene:
					 {
						 List<PhotometricPlugInInfo> selections = treePanel.GetSelectedNodePlugInInfo();
						 // Static and dynamic scenes pick their label by whether the first
						 // selection has a related Facade with an ID above 0.
						 if( ProjectManager.Instance.GetRelatedNodeID( selections[0].ID, SelbeZo.Data.NodeType.Facade) > 0)
						 {
							 return StringTable.Get(89403);
						 }
						 else
						 {
							 return StringTable.Get(89452);
						 }
					 }
				case SelbeZo.Data.NodeType.DynamicScenesFolder:
					 return StringTable.Get(89487);
				case SelbeZo.Data.NodeType.DynamicScene:
					 {
						 List<PhotometricPlugInInfo> selections = treePanel.GetSelectedNodePlugInInfo();
						 if( ProjectManager.Instance.GetRelatedNodeID( selections[0].ID, SelbeZo.Data.NodeType.Facade) > 0)
						 {
							 return StringTable.Get(89540);
						 }
						 else
						 {
							 return StringTable.Get(89591);
						 }
					 }
				case SelbeZo.Data.NodeType.CalculationPlanesFolder:
					 return StringTable.Get(89628);
				case SelbeZo.Data.NodeType.CalculationPlane:
					 return StringTable.Get(89689);
				case SelbeZo.Data.NodeType.Facade:
					 return StringTable.Get(89734);
				case SelbeZo.Data.NodeType.FacadeBackgroundsFolder:
					 return StringTable.Get(89757);
				case SelbeZo.Data.NodeType.FacadeBackground:
					 UpdateMenuItems();
					 return StringTable.Get(89804);
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns the status-bar text for a node type, and null for any type not listed. For
		/// luminaires, groups and control groups it also sets the visibility and enabled state of
		/// the records tool.
		/// </summary>
		public string GetNodeStatusBarText( SelbeZo.Data.NodeType n)
		{
			switch( n)
			{
				case SelbeZo.Data.NodeType.LuminaireGroup:
				case SelbeZo.Data.NodeType.SingleLuminaire:
				case SelbeZo.Data.NodeType.ControlGroup:
					{
						// The records tool, which OpenPrj maps to EditLuminaireRecords, is hidden
						// for control groups and shown for luminaires and groups.
						if (n == SelbeZo.Data.NodeType.ControlGroup)
						{
							toolbarsManager.Tools[StringTable.Get(88682)].SharedProps.Visible = false;
						}
						else
						{
							toolbarsManager.Tools[StringTable.Get(88682)].SharedProps.Visible = true;
						}

						List<PhotometricPlugInInfo> selections = treePanel.GetSelectedNodePlugInInfo();
						bool hasRecords = false;
						// Unlike GetNodeDisplayedText, every selection is checked here. One
						// Node-type selection with records is enough to enable the tool.
						foreach (PhotometricPlugInInfo selection in selections)
						{
							if (selection.Type == SelbeZo.Data.VirtualNodeType.Node)
							{
								MainLuminaireData master = ProjectManager.Instance.GetMainLuminaire(selection.ID);
								if (master != null && master.Records.Count > 0)
								{
									hasRecords = true;
								}
							}
						}

						if (hasRecords)
						{
							toolbarsManager.Tools[StringTable.Get(88682)].SharedProps.Enabled = true;
						}
						else
						{
							toolbarsManager.Tools[StringTable.Get(88682)].SharedProps.Enabled = false;
						}

						UpdateMenuItems();

						SetHead();

						treeToolbarsManager.Tools[StringTable.Get(88875)].SharedProps.Enabled = ProjectManager.Instance.HasPendingChanges;
						return StringTable.Get(89849);
					}
				case SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry:
					 {
						 UpdateMenuItems();
						 return StringTable.Get(89902);
					 }
				case SelbeZo.Data.NodeType.StaticScene:
							return StringTable.Get(90003);
				// These four node types share one status-bar string.
				case SelbeZo.Data.NodeType.Room:
				case SelbeZo.Data.NodeType.DaylightSequence:
				case SelbeZo.Data.NodeType.DynamicScene:
				case SelbeZo.Data.NodeType.CalculationPlane:
							return StringTable.Get(8720);
			}

			return null;
		}
	}
}
