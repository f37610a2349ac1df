/*
 * Shows and edits a tree of output choices: the report parts, then each room with its luminaires,
 * control groups, static scenes, dynamic scenes and the time points of those dynamic scenes.
 * BuildTimelineTree rebuilds the whole tree from ProjectManager data whenever a project or
 * calculation event fires while the panel is visible, and UpdateChecks then copies the stored
 * output flags into the check boxes. A user check goes through BeforeCheck, which caps checked
 * times, and then AfterCheck, which sets parent states upward, pushes the state down to children
 * and writes flags and timeline times back to the project. The _batchUpdating flag is shared so
 * that check changes made by code skip those handlers. Expanded states are kept by node key in
 * _nodeStates so they survive rebuilds, and they can be saved to and restored from XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

using SelbeZo.Controls;
using SelbeZo.Data;
using Resources = SelbeZo.Properties.Resources;

namespace SelbeZo.UI
{
	public partial class OutputPanel : UserControl
	{
		/// <summary>
		/// The maximum number of checked time nodes per dynamic scene.
		/// </summary>
		protected const int MaxCheckedTimes = 6;

		/// <summary>
		/// An object to store additional node info.
		/// </summary>
		private sealed class NodeInfo
		{
			/*********************
			 * PROPERTIES        *
			 *********************/

			/// <summary>
			/// The timeline definition of the owning room.
			/// </summary>
			public TimelineDefinition Timeline;

			/// <summary>
			/// The type of node.
			/// </summary>
			public TreeNodeKind Kind = TreeNodeKind.Option;

			/// <summary>
			/// The ID of the project item this node stands for.
			/// </summary>
			public int Id = -1;
		}

		#region Property Filters

		/// <summary>
		/// Moves the node elements following the checkbox of each node.
		/// </summary>
		protected sealed class NodeCreationFilter : IUIElementCreationFilter
		{
			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="NodeCreationFilter"></see>
			/// </summary>
			public NodeCreationFilter()
			{
			}

			#endregion Constructor

			#region IUIElementCreationFilter Members

			/// <summary>
			/// Create child elements.
			/// </summary>
			/// <param name="parent">Parent</param>
			public void AfterCreateChildElements(UIElement parent)
			{
				// Runs after the tree has laid out a node's parts. Parts up to and including the
				// check box keep their place. Every part after the check box moves 3 pixels right,
				// because offset only becomes 3 once the check box has been passed. This leaves a
				// gap between the custom 13x13 check image and the node's icon and label.
				if (parent is TreeNodeUIElement)
				{
					int offset = 0;
					foreach (UIElement child in parent.ChildElements)
					{
						child.Rect = new Rectangle(new Point(child.Rect.Location.X + offset, child.Rect.Location.Y), child.Rect.Size);

						if (child is NodeCheckBoxUIElement)
						{
							offset = 3;
						}
					}
				}
			}

			/// <summary>
			/// Before creating child elements.
			/// </summary>
			/// <param name="parent">Parent</param>
			/// <returns>False</returns>
			public bool BeforeCreateChildElements(UIElement parent)
			{
				// Returning false lets the tree build its default child elements, which
				// AfterCreateChildElements then shifts.
				return false;
			}

			#endregion IUIElementCreationFilter Members
		}

		/// <summary>
		/// Draws the checkbox artwork at the left of each node.
		/// </summary>
		protected sealed class CheckBoxDrawFilter : IUIElementDrawFilter
		{
			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="CheckBoxDrawFilter"></see>
			/// </summary>
			public CheckBoxDrawFilter()
			{
			}

			#endregion Constructor

			#region IUIElementDrawFilter Members

			/// <summary>
			/// Gets the drawing phases to filter; only node checkboxes are filtered.
			/// </summary>
			/// <param name="drawParams">The drawing parameters of the current draw operation.</param>
			/// <returns>The drawing phase or phases to filter before they are rendered.</returns>
			DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
			{
				// Only check box elements are filtered, so every other element draws normally.
				if (!(drawParams.Element is NodeCheckBoxUIElement))
					return DrawPhase.None;

				return DrawPhase.BeforeDrawElement;
			}

			/// <summary>
			/// Draws an image for the check state of the node instead of the normal check box.
			/// </summary>
			/// <param name="drawPhase">The phase that is about to execute.</param>
			/// <param name="drawParams">The drawing parameters of the current draw operation.</param>
			/// <returns>True if the element has been drawn here, otherwise false.</returns>
			bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
			{
				// If the element belongs to no tree node, false lets the tree draw its own check
				// box.
				UltraTreeNode node = drawParams.Element.GetContext(typeof(UltraTreeNode)) as UltraTreeNode;
				if (node == null)
					return false;

				Image img;
				// Each of the three check states maps to its own resource image, and Unchecked
				// falls to the default branch.
				switch (node.CheckedState)
				{
				case CheckState.Checked:
					img = Resources.PaneS_Check;
					break;

				case CheckState.Indeterminate:
					img = Resources.checkBox_indeterminate;
					break;

				default:
					img = Resources.checkBox_none;
					break;
				}

				Rectangle r = drawParams.Element.Rect;
				// The image is scaled into a 13x13 square at the element's top-left corner,
				// whatever its own size.
				drawParams.Graphics.DrawImage(img, new Rectangle(r.Location, new Size(13, 13)), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);

				// Returning true tells the tree this element has been drawn, so the default check
				// box is not painted over the image.
				return true;
			}

			#endregion IUIElementDrawFilter Members
		}

		#endregion Property Filters

		/// <summary>
		/// An enumeration of possible node types.
		/// </summary>
		private enum TreeNodeKind : int
		{
			Root = 0,

			Folder = 1,

			Luminaire = 2,

			StaticScene = 3,

			/// <summary>
			/// Dynamic scene nodes are tri-state and own the time nodes. Their check state is kept
			/// apart from their times when states are derived.
			/// </summary>
			DynamicScene = 4,

			Option = 5,

			Room = 6,

			ControlGroup = 7,

			/// <summary>
			/// Time nodes are editable children of a dynamic scene node. Their NodeInfo.Id holds
			/// the scene's id, not an id of their own.
			/// </summary>
			Time = 8
		}

		#region Members

		/// <summary>
		/// Set while code changes check states, so that BeforeCheck and AfterCheck return at once
		/// instead of limiting, propagating again and writing back.
		/// </summary>
		private bool _batchUpdating = false;

		private IContainer components;

		/// <summary>
		/// A dictionary storing the expanded/collapsed state of non-root nodes.
		/// </summary>
		/// <remarks>
		/// Used to maintain the expanded/collapsed state between refreshes, since this implementation regenerates the tree from scratch upon updates.
		/// </remarks>
		protected Dictionary<string, bool> _nodeStates = new Dictionary<string, bool>();

		/// <summary>
		/// The editor used for editing time nodes.
		/// </summary>
		protected UltraControlContainerEditor _tpContainer;

		/// <summary>
		/// A flag fixing focus issues with the context menu strip.
		/// </summary>
		protected bool _tempDisableToolEvents = false;

		/// <summary>
		/// The tree is rebuilt from scratch by BuildTimelineTree. The nodes built in
		/// InitializeComponent are discarded by ResetNodes.
		/// </summary>
		private UltraTree m_utUltraTree;

		private TableLayoutPanel m_tplBase;

		/// <summary>
		/// Header row holding m_pctImg and m_lblText. BuildTimelineTree makes it visible only when
		/// the project root has a Facade child.
		/// </summary>
		private TableLayoutPanel m_tpl;

		private Label m_lblText;

		private PictureBox m_pctImg;

		#endregion Members

		#region Constructor/Destructor
		/// <summary>
		/// Initializes a new <see cref="OutputPanel"/>.
		/// </summary>
		public OutputPanel()
			: base()
		{
			// InitializeComponent must run first, because it creates m_utUltraTree, which the next
			// line configures.
			InitializeComponent();

			m_utUltraTree.DrawsFocusRect = DefaultableBoolean.False;
		}
		#endregion

		#region Events
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Everything below uses the ProjectManager, CalculationManager and MainForm
			// singletons, so it is wired only at run time and not in the designer.
			if (!ControlHelper.IsDesignTime())
			{
				// Time editor for the time nodes.
				_tpContainer = new UltraControlContainerEditor() { EditingControl = new TimeSpanPicker24h() { MinimumValue = new TimeSpan(0, 0, 0), MaximumValue = new TimeSpan(24, 0, 0), Padding = 0 } };
				// The shared editor for time node labels is a 24-hour picker limited to 0:00
				// through 24:00. CreateTimeNode assigns it to each time node, so it must exist
				// before the first rebuild.
				_tpContainer.ApplyOwnerAppearanceToEditingControl = true;
				// Selecting all text on enter and on click lets typed input replace the whole
				// time.
				_tpContainer.EditingControl.Enter += new EventHandler(ControlHelper.SelectAllOnEnter);
				_tpContainer.EditingControl.Click += new EventHandler(ControlHelper.SelectAllOnEnter);
				// Leaving the picker, or losing focus, ends the label edit of the first selected
				// node without cancelling it. This triggers ValidateLabelEdit and AfterLabelEdit.
				_tpContainer.EditingControl.Leave += new EventHandler(_tp_Leave);
				_tpContainer.EditingControl.LostFocus += new EventHandler(_tp_LostFocus);

				// Wire events.
				VisibleChanged += new EventHandler(_panel_UpdateStatus);

				ProjectManager.Current.Saving += new EventHandler<EventArgs>(_panel_UpdateChecks);
				// Each of these events leads to a full rebuild through _panel_UpdateStatus, which
				// does nothing while the panel is hidden. The VisibleChanged handler catches up
				// when the panel is shown again.
				ProjectManager.Current.ItemAdded += new EventHandler<ProjectItemEventArgs>(_panel_UpdateStatus);
				ProjectManager.Current.ItemRemoved += new EventHandler<ProjectItemEventArgs>(_panel_UpdateStatus);
				ProjectManager.Current.SettingsChanged += new EventHandler<SettingsEventArgs>(_panel_UpdateStatus);
				ProjectManager.Current.ItemRenamed += new EventHandler<ProjectItemEventArgs>(_panel_UpdateStatus);
				ProjectManager.Current.ItemMoved += new EventHandler<ProjectItemEventArgs>(_panel_UpdateStatus);
				ProjectManager.Current.ItemsImported += new EventHandler<ImportEventArgs>(_panel_UpdateStatus);
				ProjectManager.Current.ItemChanged += new EventHandler<ProjectItemEventArgs>(_panel_UpdateStatus);
				ProjectManager.Current.DataChanged += new EventHandler<DataEventArgs>(_panel_UpdateStatus);
				ProjectManager.Current.Loaded += new EventHandler<EventArgs>(_panel_UpdateStatus);
				CalculationManager.Current.Started += new EventHandler<CalculationEventArgs>(_panel_UpdateStatus);
				CalculationManager.Current.Finished += new EventHandler<CalculationEventArgs>(_panel_UpdateStatus);
				CalculationManager.Current.ResultsChanged += new EventHandler<DataEventArgs>(_panel_UpdateStatus);

				// BeforeCheck enforces the rule of at most six checked times per scene. AfterCheck
				// propagates the change and stores it.
				m_utUltraTree.BeforeCheck += new BeforeCheckEventHandler(_uTree_BeforeCheck);
				m_utUltraTree.AfterCheck += new AfterNodeChangedEventHandler(_uTree_AfterCheck);

				m_utUltraTree.MouseDown += new MouseEventHandler(_uTree_MouseDown);
				m_utUltraTree.ValidateLabelEdit += new ValidateLabelEditEventHandler(_uTree_ValidateLabelEdit);
				m_utUltraTree.AfterLabelEdit += new AfterNodeChangedEventHandler(_uTree_AfterLabelEdit);
				m_utUltraTree.BeforeCollapse += new BeforeNodeChangedEventHandler(_uTree_BeforeCollapse);
				m_utUltraTree.AfterCollapse += new AfterNodeChangedEventHandler(_uTree_AfterCollapse);
				m_utUltraTree.AfterExpand += new AfterNodeChangedEventHandler(_uTree_AfterExpand);
				m_utUltraTree.Override.NodeSpacingAfter = 1;
				m_utUltraTree.Override.NodeSpacingBefore = 1;
				m_utUltraTree.Override.LabelEditAppearance.FontData.SizeInPoints = 10f;

				// The creation filter shifts labels to the right of the check box, and the draw
				// filter swaps the check box for images.
				m_utUltraTree.CreationFilter = new NodeCreationFilter();
				m_utUltraTree.DrawFilter = new CheckBoxDrawFilter();

				// Hook event handlers.
				MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40223)].ToolClick += new ToolClickEventHandler(timelineCheck_ToolClick);
				// These toolbar tools belong to the main form and are shared. Each handler finds
				// its target through the first selected tree node and returns early while
				// _tempDisableToolEvents is set.
				MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40258)].ToolClick += new ToolClickEventHandler(timelineNodes_ToolClick);
				MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40295)].ToolClick += new ToolClickEventHandler(timelineAdd_ToolClick);
				MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40332)].ToolClick += new ToolClickEventHandler(timelineDeleteNode_ToolClick);
				MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40375)].ToolClick += new ToolClickEventHandler(timelineRenameNode_ToolClick);
			}
		}

		private void _tp_LostFocus(object sender, EventArgs e)
		{
			if (m_utUltraTree.SelectedNodes.Count > 0)
			{
				m_utUltraTree.SelectedNodes[0].EndEdit(false);
			}
		}

		private void _tp_Leave(object sender, EventArgs e)
		{
			if (m_utUltraTree.SelectedNodes.Count > 0)
			{
				m_utUltraTree.SelectedNodes[0].EndEdit(false);
			}
		}

		private void _uTree_AfterExpand(object sender, NodeEventArgs e)
		{
			// Keys are built from item ids, so a stored state still matches the same node after a
			// rebuild.
			_nodeStates[e.TreeNode.Key] = true;
		}

		private void _uTree_AfterCollapse(object sender, NodeEventArgs e)
		{
			_nodeStates[e.TreeNode.Key] = false;
		}

		private void _panel_UpdateChecks(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Root-level nodes cannot collapse. The root is built expanded with no expansion
		/// indicator, so it always stays open.
		/// </summary>
		private void _uTree_BeforeCollapse(object sender, CancelableNodeEventArgs e)
		{
			// Prevent the root node from being collapsed.
			if (e.TreeNode.IsRootLevelNode)
			{
				e.Cancel = true;
			}
			else
			{
				e.Cancel = false;
			}
		}

		private void _uTree_ValidateLabelEdit(object sender, ValidateLabelEditEventArgs e)
		{
			// Parse the edited time.
			string[] flds = e.LabelEditText.Split(new Char[] { ':' }, 3);
			// The label is read as up to three colon-separated fields: hours, then minutes, then
			// seconds. Missing fields count as 0, so "7:30" gives 7 h 30 min 0 s.
			int ss = flds.Length < 3 ? 0 : Convert.ToInt32(flds[2]);
			int mm = flds.Length < 2 ? 0 : Convert.ToInt32(flds[1]);

			if (flds.Length < 1)
			{
				// We need at least hours...
				e.Cancel = true;
				e.StayInEditMode = true;
				return;
			}

			int hh = Convert.ToInt32(flds[0]);
			TimeSpan ts = new TimeSpan(hh, mm, ss);

			// Sanity check node times.
			UltraTreeNode parent = e.Node.Parent;
			// The parent is the dynamic scene node, and its Id selects the timeline settings. A
			// time outside Range.Start..Range.End shows an error and keeps the editor open.
			if (parent.Tag is NodeInfo)
			{
				NodeInfo parentInfo = parent.Tag as NodeInfo;
				TimelineSettings settings = ProjectManager.Current.GetTimelineSettings(parentInfo.Id);
				TimeSpan min = settings.Range.Start;
				TimeSpan max = settings.Range.End;
				if ((ts < min) ||
						(ts > max))
				{
					DialogResult result = MessageBox.Show(
							string.Format(Language.Translate(StringTable.Get(40392)), FormatTime(min, parentInfo.Timeline), FormatTime(max, parentInfo.Timeline)),
							Language.Translate(StringTable.Get(1846)),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error
							);
					e.Cancel = true;
					e.StayInEditMode = true;
					return;
				}

				// Check for existing entries.
				string time = FormatTime(ts, parentInfo.Timeline);
				if (e.Node.Text != time)
				{
					foreach (UltraTreeNode uNode in e.Node.Parent.Nodes)
					{
						if (uNode.Text == time)
						{
							// Choosing OK on the warning leaves the loop and accepts the
							// duplicate. Choosing Cancel rejects the edit and keeps the editor
							// open.
							if (MessageBox.Show(
									Language.Translate(StringTable.Get(40471)),
									Language.Translate(StringTable.Get(5674)),
									MessageBoxButtons.OKCancel,
									MessageBoxIcon.Warning
									) != DialogResult.Cancel)
							{
								break;
							}

							e.Cancel = true;
							e.StayInEditMode = true;
							return;
						}
					}
				}
			}

			// Reaching this point accepts the edit.
			e.Cancel = false;
		}

		private void _uTree_AfterLabelEdit(object sender, NodeEventArgs e)
		{
			// Parse the edited time.
			string[] flds = e.TreeNode.Text.Split(new Char[] { ':' }, 3);
			// The committed text is parsed again the same way as in ValidateLabelEdit.
			int ss = flds.Length < 3 ? 0 : Convert.ToInt32(flds[2]);
			int mm = flds.Length < 2 ? 0 : Convert.ToInt32(flds[1]);

			if (flds.Length < 1)
			{
				// We need at least hours...
				e.TreeNode.Remove();
				return;
			}

			int hh = Convert.ToInt32(flds[0]);
			TimeSpan ts = new TimeSpan(hh, mm, ss);

			// Clamp the time to the timeline range and recreate the node.
			if (e.TreeNode.Tag is NodeInfo)
			{
				NodeInfo nodeInfo = e.TreeNode.Tag as NodeInfo;
				UltraTreeNode parent = e.TreeNode.Parent;
				if (parent.Tag is NodeInfo)
				{
					NodeInfo parentInfo = parent.Tag as NodeInfo;
					TimelineSettings settings = ProjectManager.Current.GetTimelineSettings(parentInfo.Id);
					TimeSpan min = settings.Range.Start;
					TimeSpan max = settings.Range.End;
					// Clamps the time to the range in whole seconds. For a range of 6:00–20:00, an
					// input of 21:30 (77400 s) becomes 72000 s, which is 20:00.
					ts = new TimeSpan(0, 0, (int)Math.Max(min.TotalSeconds, Math.Min(max.TotalSeconds, ts.TotalSeconds)));
					// A hand-edited time turns off auto distribution, so the next rebuild does not
					// overwrite it with evenly spread times.
					settings.AutoDistribute = false;
					// The edited node is replaced with a fresh node, because the key encodes the
					// time. It keeps the old check state.
					UltraTreeNode addnode = CreateTimeNode(ts, parentInfo.Id, (e.TreeNode.CheckedState == CheckState.Checked), nodeInfo.Timeline, false);
					e.TreeNode.Remove();
					// If a sibling already has the new key, that sibling is selected and the
					// edited node is simply dropped, so the scene never holds two nodes with the
					// same time.
					if (parent.Nodes.Exists(addnode.Key))
					{
						addnode = parent.Nodes[addnode.Key];
					}
					else
					{
						parent.Nodes.Add(addnode);
					}
					m_utUltraTree.SelectedNodes.Clear();
					addnode.Selected = true;
					// Scene children sort ascending by label text, so the sort is refreshed before
					// _panel_OK writes the times back in node order.
					m_utUltraTree.RefreshSort(parent.Nodes);
					_panel_OK(parent.Nodes, parentInfo.Id);
					m_utUltraTree.ActiveNode = addnode;
					// Recomputes the scene's check state from its siblings and upward.
					_node_Refill(addnode);
				}
			}
		}

		/// <summary>
		/// Replaces the timeline's Times with one entry per child node, in node order. Each entry
		/// takes its time from the label text and Enabled from the node's check.
		/// </summary>
		private void _panel_OK(TreeNodesCollection nodes, int id)
		{
			TimelineSettings settings = ProjectManager.Current.GetTimelineSettings(id);
			settings.Times.Clear();

			foreach (UltraTreeNode node in nodes)
			{
				TimeSpan newTiming = default(TimeSpan);

				try
				{
					// One field is read as hours, two as hours and minutes, and three as hours,
					// minutes and seconds. A node whose text does not parse is skipped by the
					// catch, so it is left out of Times.
					string[] flds = node.Text.Split(new Char[] { ':' });
					if (flds.Length < 2)
					{
						newTiming = new TimeSpan(Convert.ToInt32(flds[0]), 0, 0);
					}
					else if (flds.Length < 3)
					{
						newTiming = new TimeSpan(Convert.ToInt32(flds[0]), Convert.ToInt32(flds[1]), 0);
					}
					else
					{
						newTiming = new TimeSpan(Convert.ToInt32(flds[0]), Convert.ToInt32(flds[1]), Convert.ToInt32(flds[2]));
					}

					settings.Times.Add(new TimelineSettings.TimeEntry()
					{
						Enabled = (node.CheckedState == CheckState.Checked),
						Time = newTiming
					});
				}
				catch (Exception)
				{ }
			}
		}

		private void timelineRenameNode_ToolClick(object sender, ToolClickEventArgs e)
		{
			if (_tempDisableToolEvents)
				return;

			if (m_utUltraTree.SelectedNodes.Count == 0)
				return;

			UltraTreeNode currentNode = m_utUltraTree.SelectedNodes[0];
			if (!(currentNode.Tag is NodeInfo))
				return;

			NodeInfo nodeInfo = currentNode.Tag as NodeInfo;
			// Only time nodes can be renamed. Editing starts only if label editing resolves to
			// allowed for the node.
			if (nodeInfo.Kind == TreeNodeKind.Time)
			{
				UltraTreeNode parent = currentNode.Parent;
				NodeInfo parentInfo = parent.Tag as NodeInfo;
				ProjectManager.Current.GetTimelineSettings(parentInfo.Id).AutoDistribute = false;

				if (currentNode.LabelEditResolved)
				{
					currentNode.BeginEdit();
				}
			}
		}

		private void timelineDeleteNode_ToolClick(object sender, ToolClickEventArgs e)
		{
			if (_tempDisableToolEvents)
				return;

			if (m_utUltraTree.SelectedNodes.Count == 0)
				return;

			UltraTreeNode currentNode = m_utUltraTree.SelectedNodes[0];
			if (!(currentNode.Tag is NodeInfo))
				return;

			NodeInfo nodeInfo = currentNode.Tag as NodeInfo;
			if (nodeInfo.Kind == TreeNodeKind.Time)
			{
				UltraTreeNode parent = currentNode.Parent;
				// Once the node is removed, the remaining times are written back. If any remain,
				// the first one is used to recompute the scene's state from its siblings.
				currentNode.Remove();
				if (parent.Nodes.Count > 0)
				{
					_node_Refill(parent.Nodes[0]);
				}
				NodeInfo parentInfo = parent.Tag as NodeInfo;
				ProjectManager.Current.GetTimelineSettings(parentInfo.Id).AutoDistribute = false;
				_panel_OK(parent.Nodes, parentInfo.Id);
			}
		}

		private void timelineAdd_ToolClick(object sender, ToolClickEventArgs e)
		{
			if (_tempDisableToolEvents)
				return;

			if (m_utUltraTree.SelectedNodes.Count == 0)
				return;

			UltraTreeNode currentNode = m_utUltraTree.SelectedNodes[0];
			if (!(currentNode.Tag is NodeInfo))
				return;

			NodeInfo nodeInfo = currentNode.Tag as NodeInfo;
			TimeSpan ts = default(TimeSpan);
			// The target scene is the selected node itself, or the parent when a time node is
			// selected.
			UltraTreeNode parent = currentNode;
			if (nodeInfo.Kind == TreeNodeKind.Time)
			{
				parent = currentNode.Parent;
			}
			NodeInfo parentInfo = parent.Tag as NodeInfo;
			bool check = true;

			int checkedNodes = 0;
			foreach (UltraTreeNode uNode in parent.Nodes)
			{
				if (uNode.CheckedState == CheckState.Checked)
				{
					checkedNodes++;
				}
			}

			// The new time starts checked unless six or more siblings are already checked.
			if (checkedNodes >= MaxCheckedTimes)
				check = false;
			// With isNew the key uses a fixed suffix and the time is zero. A pending new node for
			// the same scene is therefore reused instead of adding a second one.
			UltraTreeNode node = CreateTimeNode(ts, parentInfo.Id, check, parentInfo.Timeline, true);
			if (parent.Nodes.Exists(node.Key))
			{
				node = parent.Nodes[node.Key];
			}
			else
			{
				parent.Nodes.Add(node);
			}
			// Editing starts at once. AfterLabelEdit then replaces the pending node with one keyed
			// by the entered time.
			node.BeginEdit();
			ProjectManager.Current.GetTimelineSettings(parentInfo.Id).AutoDistribute = false;
			_panel_OK(parent.Nodes, parentInfo.Id);
			_node_Refill(node);
		}

		private void timelineCheck_ToolClick(object sender, ToolClickEventArgs e)
		{
			if (_tempDisableToolEvents)
				return;

			if (m_utUltraTree.SelectedNodes.Count == 0)
				return;

			// Only sets the check state of the selected node. AfterCheck does the propagation and
			// stores the change.
			if ((e.Tool as StateButtonTool).Checked)
			{
				m_utUltraTree.SelectedNodes[0].CheckedState = CheckState.Checked;
				return;
			}

			m_utUltraTree.SelectedNodes[0].CheckedState = CheckState.Unchecked;
		}

		private void timelineNodes_ToolClick(object sender, ToolClickEventArgs e)
		{
			if (_tempDisableToolEvents)
				return;

			if (m_utUltraTree.SelectedNodes.Count == 0 || !(m_utUltraTree.SelectedNodes[0].Tag is NodeInfo))
				return;

			UltraTreeNode parent = m_utUltraTree.SelectedNodes[0];
			if (!(parent.Tag is NodeInfo))
				return;

			NodeInfo nodeInfo = parent.Tag as NodeInfo;
			if (nodeInfo.Kind == TreeNodeKind.Time)
			{
				parent = parent.Parent;
				nodeInfo = parent.Tag as NodeInfo;
			}
			// Works only on a dynamic scene, either selected directly or through one of its time
			// nodes.
			if (nodeInfo.Kind != TreeNodeKind.DynamicScene)
				return;
			if ((e.Tool as StateButtonTool).Checked)
			{
				if (MessageBox.Show(
						Language.Translate(StringTable.Get(40556)),
						Language.Translate(StringTable.Get(5674)),
						MessageBoxButtons.OKCancel,
						MessageBoxIcon.Warning
						) == DialogResult.OK)
				{
					// After confirmation, DistributeTimes replaces the times with six evenly
					// spread checked entries. The child nodes are then rebuilt from those entries,
					// skipping any time whose key already exists.
					ProjectManager.Current.GetTimelineSettings(nodeInfo.Id).AutoDistribute = true;
					_distributeNodeTiming(parent, nodeInfo.Id, nodeInfo.Timeline);
					parent.Nodes.Clear();
					foreach (TimelineSettings.TimeEntry ts in ProjectManager.Current.GetTimelineSettings(nodeInfo.Id).Times)
					{
						UltraTreeNode node = CreateTimeNode(ts.Time, nodeInfo.Id, ts.Enabled, nodeInfo.Timeline, false);
						if (!parent.Nodes.Exists(node.Key))
						{
							parent.Nodes.Add(node);
						}
					}
					// DistributeTimes always adds six entries, so at least one child node exists
					// to recompute the scene's check state.
					_node_Refill(parent.Nodes[0]);
					_panel_OK(parent.Nodes, nodeInfo.Id);
				}
			}
			else
			{
				// Unchecking only clears the flag. The current times stay as they are.
				ProjectManager.Current.GetTimelineSettings(nodeInfo.Id).AutoDistribute = false;
			}
		}

		private void _uTree_MouseDown(object sender, MouseEventArgs e)
		{
			UltraTreeNode clickedNode = m_utUltraTree.GetNodeFromPoint(e.X, e.Y);

			if (clickedNode != null)
			{
				// Clicking another node ends any label edit in progress on the active node without
				// cancelling it.
				if (clickedNode != m_utUltraTree.ActiveNode)
				{
					if (m_utUltraTree.ActiveNode != null && m_utUltraTree.ActiveNode.IsEditing)
					{
						m_utUltraTree.ActiveNode.EndEdit(false);
					}
				}
			}

			if (e.Button == MouseButtons.Right)
			{
				if (null != clickedNode)
				{
					m_utUltraTree.ActiveNode = clickedNode;

					string report = null;

					if (clickedNode.Tag is NodeInfo)
					{
						// Show context menu.

						NodeInfo nodeInfo = clickedNode.Tag as NodeInfo;

						// Needed because the context menu will highlight a proposed selection on
						// the last selected node.
						m_utUltraTree.SelectedNodes.Clear();	// Needed because the context menu will highlight a proposed selection on the last selected node.
						clickedNode.Selected = true;

						// While tool visibility and checked states are set, any tool handler that
						// runs returns at once, so none of them acts on the tree.
						_tempDisableToolEvents = true;

						// All timeline tools are hidden first, and each node kind then shows only
						// the tools it supports.
						MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40258)].SharedProps.Visible = false;
						MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40295)].SharedProps.Visible = false;
						MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40332)].SharedProps.Visible = false;
						MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40375)].SharedProps.Visible = false;

						switch (nodeInfo.Kind)
						{
						case TreeNodeKind.DynamicScene:
							report = StringTable.Get(40643);
							MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40258)].SharedProps.Visible = true;
							(MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40258)] as StateButtonTool).Checked = ProjectManager.Current.GetTimelineSettings(nodeInfo.Id).AutoDistribute;

							MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40295)].SharedProps.Visible = true;
							(MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40223)] as StateButtonTool).Checked = (clickedNode.CheckedState != CheckState.Unchecked);
							break;

						case TreeNodeKind.Time:
							report = StringTable.Get(40643);
							MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40258)].SharedProps.Visible = true;
							(MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40258)] as StateButtonTool).Checked = ProjectManager.Current.GetTimelineSettings(nodeInfo.Id).AutoDistribute;

							MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40295)].SharedProps.Visible = true;
							MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40332)].SharedProps.Visible = true;
							MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40375)].SharedProps.Visible = true;
							(MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40223)] as StateButtonTool).Checked = (clickedNode.CheckedState != CheckState.Unchecked);
							break;

						case TreeNodeKind.Folder:
						case TreeNodeKind.Luminaire:
						case TreeNodeKind.StaticScene:
						case TreeNodeKind.Option:
						case TreeNodeKind.Room:
						case TreeNodeKind.ControlGroup:
							// The other kinds get the same popup with only the check tool enabled.
							// The root leaves report null, so no popup is shown.
							report = StringTable.Get(40643);
							(MainForm.Instance.ToolbarsManager.Tools[StringTable.Get(40223)] as StateButtonTool).Checked = (clickedNode.CheckedState != CheckState.Unchecked);
							break;
						}

						_tempDisableToolEvents = false;
					}

					if (report != null)
						MainForm.Instance.ToolbarsManager.ShowPopup(report, m_utUltraTree.PointToScreen(new Point(e.X, e.Y)));
				}
			}
		}

		private void _uTree_BeforeCheck(object sender, BeforeCheckEventArgs e)
		{
			if (_batchUpdating)
				return;

			// A click that would make a node indeterminate is turned into a real toggle: Checked
			// becomes Unchecked, and anything else becomes Checked. The user therefore never sets
			// Indeterminate directly.
			if (e.NewValue == CheckState.Indeterminate)
			{
				if (e.TreeNode.CheckedState == CheckState.Checked)
				{
					e.NewValue = CheckState.Unchecked;
				}
				else
				{
					e.NewValue = CheckState.Checked;
				}
			}

			if (e.NewValue == CheckState.Checked)
			{
				if (e.TreeNode.Tag is NodeInfo)
				{
					NodeInfo nodeInfo = e.TreeNode.Tag as NodeInfo;
					if (nodeInfo.Kind == TreeNodeKind.Time)
					{
						// Counts the checked siblings, and the node itself is still unchecked
						// here. With six already checked, checking a seventh time is cancelled
						// after a warning.
						int checkedCount = 0;
						foreach (UltraTreeNode childNode in e.TreeNode.Parent.Nodes)
						{
							if (childNode.CheckedState == CheckState.Checked)
							{
								checkedCount++;
							}
						}
						if (checkedCount >= MaxCheckedTimes)
						{
							DialogResult result = MessageBox.Show(
								Language.Translate(StringTable.Get(40710)),
								Language.Translate(StringTable.Get(5674)),
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning
								);
							e.Cancel = true;
						}
					}
				}
			}
		}

		private void _uTree_AfterCheck(object sender, NodeEventArgs e)
		{
			if (_batchUpdating)
				return;
			// Code-driven check changes made by the calls below skip BeforeCheck's limit and this
			// handler.
			_batchUpdating = true;

			// Handle node checking, propagation.
			_node_Refill(e.TreeNode);
			// The order is to fix ancestors first, then push the state to descendants, then store
			// this node's own flag.
			_node_Adopt(e.TreeNode);
			UpdateChecks(e.TreeNode);

			_batchUpdating = false;

			// Update the appropriate timeline settings.
			if (e.TreeNode.Tag is NodeInfo)
			{
				NodeInfo nodeInfo = e.TreeNode.Tag as NodeInfo;
				// A time change rewrites its scene's times. A scene change rewrites the scene's
				// own children. Both turn auto distribution off.
				if (nodeInfo.Kind == TreeNodeKind.Time)
				{
					UltraTreeNode parent = e.TreeNode.Parent;
					NodeInfo parentInfo = parent.Tag as NodeInfo;
					TimelineSettings settings = ProjectManager.Current.GetTimelineSettings(parentInfo.Id);
					settings.AutoDistribute = false;
					_panel_OK(parent.Nodes, parentInfo.Id);
					return;
				}
				if (nodeInfo.Kind == TreeNodeKind.DynamicScene)
				{
					NodeInfo tagInfo = e.TreeNode.Tag as NodeInfo;
					TimelineSettings settings = ProjectManager.Current.GetTimelineSettings(tagInfo.Id);
					settings.AutoDistribute = false;
					_panel_OK(e.TreeNode.Nodes, tagInfo.Id);
				}
			}
		}

		private void _node_Adopt(UltraTreeNode node)
		{
			// Only tri-state nodes with children push their state down, and an indeterminate state
			// is never pushed. Check-box leaves return here.
			if (node.Nodes.Count == 0 || node.NodeStyleResolved != NodeStyle.CheckBoxTriState || node.CheckedState == CheckState.Indeterminate)
				return;

			if (node.Tag is NodeInfo)
			{
				NodeInfo nodeInfo = node.Tag as NodeInfo;
				if (nodeInfo.Kind == TreeNodeKind.DynamicScene)
				{
					// "Refill" checked/unchecked to match parent.
					if (node.CheckedState == CheckState.Checked)
					{
						// Refill max 6 check marks, rest unchecked.
						int counter = 0;
						foreach (UltraTreeNode childNode in node.Nodes)
						{
							if (counter++ < MaxCheckedTimes)
							{
								childNode.CheckedState = CheckState.Checked;
							}
							else
							{
								childNode.CheckedState = CheckState.Unchecked;
							}
						}
					}
					_panel_OK(node.Nodes, nodeInfo.Id);
					return;
				}

				// Other groups copy their state to each child, store it, and recurse into any
				// subgroups.
				foreach (UltraTreeNode childNode in node.Nodes)
				{
					childNode.CheckedState = node.CheckedState;
					UpdateChecks(childNode);
					_node_Adopt(childNode);
				}
			}
		}

		private void _node_Refill(UltraTreeNode node)
		{
			bool leaveBatchUpdating = false;
			// Remembers whether this call set the batch flag, so that only the outermost call
			// clears it.
			if (!_batchUpdating)
			{
				_batchUpdating = true;
				leaveBatchUpdating = true;
			}
			// Stops at the root, where there is no parent, and at nodes without a check box.
			if ((node.Parent == null) ||
					((node.NodeStyleResolved != NodeStyle.CheckBox) && (node.NodeStyleResolved != NodeStyle.CheckBoxTriState)))
				return;
			if (node.Tag is NodeInfo)
			{
				NodeInfo nodeInfo = node.Tag as NodeInfo;
				// A time node does not set its scene's state, because a scene's check is
				// independent of its times. The walk still continues upward from the scene.
				if (nodeInfo.Kind != TreeNodeKind.Time)
				{
					// ParentNodesCollection includes the node itself. With three siblings of which
					// two are checked, the parent becomes Indeterminate. All checked gives
					// Checked, and none checked or indeterminate gives Unchecked.
					int parentCount = node.ParentNodesCollection.Count;

					int checkedCount = 0;
					int indeterminateCount = 0;
					foreach (UltraTreeNode childNode in node.ParentNodesCollection)
					{
						if (childNode.CheckedState == CheckState.Checked)
							checkedCount++;
						else if (childNode.CheckedState == CheckState.Indeterminate)
							indeterminateCount++;
					}

					if (checkedCount == parentCount)
					{
						node.Parent.CheckedState = CheckState.Checked;
					}
					else if (checkedCount == 0 && indeterminateCount == 0)
					{
						node.Parent.CheckedState = CheckState.Unchecked;
					}
					else
					{
						node.Parent.CheckedState = CheckState.Indeterminate;
					}
				}
				// The recursion climbs to the top-level node.
				_node_Refill(node.Parent);

				if (leaveBatchUpdating)
				{
					_batchUpdating = false;
				}
			}
		}

		private CheckState _node_WarnIndeterminate(UltraTreeNode node)
		{
			// A node without NodeInfo counts as unchecked and is left as it is.
			if (!(node.Tag is NodeInfo))
				return CheckState.Unchecked;

			NodeInfo data = node.Tag as NodeInfo;
			// Leaves and dynamic scenes keep their own state. Every other node takes a state
			// derived from its children.
			if (node.Nodes.Count == 0 || (data.Kind == TreeNodeKind.DynamicScene))
				return node.CheckedState;

			int nodeCount = node.Nodes.Count;
			int checkedCount = 0;
			int indeterminateCount = 0;
			foreach (UltraTreeNode childNode in node.Nodes)
			{
				CheckState curState = _node_WarnIndeterminate(childNode);
				if (curState == CheckState.Checked)
					checkedCount++;
				else if (curState == CheckState.Indeterminate)
					indeterminateCount++;
			}

			// For a folder with two luminaires of which one is checked, checkedCount is 1, so the
			// result stays Indeterminate. If both are checked, the later test overrides it with
			// Checked.
			CheckState ret = CheckState.Indeterminate;

			if (checkedCount == 0 && indeterminateCount == 0)
				ret = CheckState.Unchecked;

			if (checkedCount == nodeCount)
				ret = CheckState.Checked;

			node.CheckedState = ret;
			return ret;
		}

		private void _panel_UpdateStatus(object sender, EventArgs e)
		{
			// Rebuilds and re-checks only while visible. VisibleChanged calls this again when the
			// panel is shown.
			if (Visible)
			{
				BuildTimelineTree();
				UpdateChecks();
			}
		}

		internal void RefreshTimelineTree()
		{
			SuspendLayout();
			// Retranslates control texts without rebuilding the tree.
			Translator.TranslateControl(this);
			ResumeLayout();
		}

		private UltraTreeNode _getNodeForKey(string key)
		{
			return m_utUltraTree.GetNodeByKey(key);
		}

		private void _setNodeCheckStateForKey(string key, bool state)
		{
			UltraTreeNode node = m_utUltraTree.GetNodeByKey(key);
			// Keys with no node, such as those of removed empty folders, are ignored.
			if (node != null)
				node.CheckedState = (state ? CheckState.Checked : CheckState.Unchecked);
		}

		internal void UpdateChecks()
		{
			// The tree has to be built before checks can be applied.
			if (m_utUltraTree.Nodes.Count == 0)
				return;

			// Every check set below is made by code, so the batch flag keeps the check handlers
			// from writing those values straight back.
			_batchUpdating = true;

			ProjectItem project = ProjectManager.Current.GetItem(ProjectItem.Root);

			// Output options.
			_setNodeCheckStateForKey(StringTable.Get(40803), ProjectManager.Current.OutputOptions.IncludeOverview);
			_setNodeCheckStateForKey(StringTable.Get(40830), ProjectManager.Current.OutputOptions.IncludeDetails);
			_setNodeCheckStateForKey(StringTable.Get(40837), ProjectManager.Current.OutputOptions.IncludeTimeline);

			// Rooms.
			foreach (ProjectItem room in ProjectManager.Current.GetChildren(project.Id))
			{
				RoomSettings roomSettings = ProjectManager.Current.GetRoomSettings(room.Id);
				// Keys are the same prefix plus item id that BuildTimelineTree uses, so each
				// stored flag finds its node.
				_setNodeCheckStateForKey(StringTable.Get(40888) + room.Id, roomSettings.OutputEnabled);
				_setNodeCheckStateForKey(StringTable.Get(40929) + room.Id, roomSettings.OutputCalculationPlanes);
				foreach (ProjectItem folder in ProjectManager.Current.GetChildren(room.Id))
				{
					NodeType nodeType = folder.Type;
					switch (nodeType)
					{
					case NodeType.LuminairesFolder:
						foreach (ProjectItem item in ProjectManager.Current.GetChildren(folder.Id))
						{
							LuminaireSettings l = ProjectManager.Current.GetLuminaire(item.Id);
							_setNodeCheckStateForKey(StringTable.Get(40952) + item.Id, l.Output);
						}
						break;

					case NodeType.ControlGroupsFolder:
						foreach (ProjectItem item in ProjectManager.Current.GetChildren(folder.Id))
						{
							ControlGroupSettings cg = ProjectManager.Current.GetControlGroup(item.Id);
							_setNodeCheckStateForKey(StringTable.Get(40973) + item.Id, cg.Output);
						}
						break;

					case NodeType.StaticScenesFolder:
						foreach (ProjectItem item in ProjectManager.Current.GetChildren(folder.Id))
						{
							SceneSettings scene = ProjectManager.Current.GetScene(item.Id);
							_setNodeCheckStateForKey(StringTable.Get(41002) + item.Id, scene.Output);
						}
						break;

					case NodeType.DynamicScenesFolder:
						foreach (ProjectItem item in ProjectManager.Current.GetChildren(folder.Id))
						{
							SceneSettings scene = ProjectManager.Current.GetScene(item.Id);
							TimelineSettings settings = ProjectManager.Current.GetTimelineSettings(item.Id);
							_setNodeCheckStateForKey(StringTable.Get(41029) + item.Id, scene.Output);

							foreach (TimelineSettings.TimeEntry ts in settings.Times)
							{
								TimeSpan time = ts.Time;
								// Builds a time node's key from the scene id and hours, minutes
								// and seconds. This matches the key CreateTimeNode gives times
								// under one day.
								_setNodeCheckStateForKey(StringTable.Get(41058) + item.Id + StringTable.Get(41089) + time.Hours + StringTable.Get(41089) + time.Minutes + StringTable.Get(41089) + time.Seconds, ts.Enabled);
							}
						}
						break;

					case NodeType.ControlGroup:
						break;

					case NodeType.StaticScene:
						break;
					}
				}
			}

			// Only leaf states were set from the project. Folder, room and root states are then
			// derived bottom-up from the first top-level node.
			_node_WarnIndeterminate(m_utUltraTree.Nodes[0]);

			_batchUpdating = false;
		}

		/// <summary>
		/// Walks the whole subtree. Nodes with no stored state keep the state they were built with.
		/// </summary>
		protected void RestoreExpandedFlags(TreeNodesCollection nodes)
		{
			foreach (UltraTreeNode node in nodes)
			{
				bool expanded = false;
				if (_nodeStates.TryGetValue(node.Key, out expanded))
				{
					node.Expanded = expanded;
				}

				RestoreExpandedFlags(node.Nodes);
			}
		}

		internal void UpdateChecks(UltraTreeNode node)
		{
			// Indeterminate counts as not checked.
			bool isChecked = (node.CheckedState == CheckState.Checked);

			int id = 0;
			try
			{
				// The id comes from NodeInfo when it is 0 or more. Otherwise it is parsed from the
				// key text after its last underscore, and without an underscore the whole key is
				// parsed. If parsing fails, the id stays 0.
				id = (node.Tag is NodeInfo && ((NodeInfo)node.Tag).Id >= 0) ? ((NodeInfo)node.Tag).Id : Convert.ToInt32(node.Key.Substring(node.Key.LastIndexOf('_') + 1));
			}
			catch (Exception)
			{
			}

			// The three report options match by exact key, and the rest match by prefix, with the
			// first match winning. Keys matching none of these write nothing.
			if (node.Key == StringTable.Get(40803))
				ProjectManager.Current.OutputOptions.IncludeOverview = isChecked;
			else if (node.Key == StringTable.Get(40830))
				ProjectManager.Current.OutputOptions.IncludeDetails = isChecked;
			else if (node.Key == StringTable.Get(40837))
				ProjectManager.Current.OutputOptions.IncludeTimeline = isChecked;
			else if (node.Key.StartsWith(StringTable.Get(40888)))
				ProjectManager.Current.GetRoomSettings(id).OutputEnabled = isChecked;
			else if (node.Key.StartsWith(StringTable.Get(40929)))
				ProjectManager.Current.GetRoomSettings(id).OutputCalculationPlanes = isChecked;
			else if (node.Key.StartsWith(StringTable.Get(40952)))
				ProjectManager.Current.GetLuminaire(id).Output = isChecked;
			else if (node.Key.StartsWith(StringTable.Get(40973)))
				ProjectManager.Current.GetControlGroup(id).Output = isChecked;
			else if (node.Key.StartsWith(StringTable.Get(41002)))
				ProjectManager.Current.GetScene(id).Output = isChecked;
			else if (node.Key.StartsWith(StringTable.Get(41029)))
				ProjectManager.Current.GetScene(id).Output = isChecked;
		}

		/// <summary>
		/// Serializes the expanded/collapsed node states to an XML document.
		/// </summary>
		public void SaveToXml(XmlDocument doc, XmlElement wDoc)
		{
			// Writes one element per stored key, holding the key and a true or false attribute.
			// doc is used only to create the elements.
			foreach (KeyValuePair<string, bool> kvp in _nodeStates)
			{
				XmlElement elt = doc.CreateElement(StringTable.Get(41092));
				elt.SetAttribute(StringTable.Get(41101), kvp.Key);
				elt.SetAttribute(StringTable.Get(1413), kvp.Value ? StringTable.Get(11728) : StringTable.Get(3289));
				wDoc.AppendChild(elt);
			}
		}

		/// <summary>
		/// De-serializes the expanded/collapsed node states from an XML document.
		/// </summary>
		public void RestoreFromXml(XmlDocument doc, XmlElement wDoc)
		{
			// Replaces every stored state. Any attribute value other than the true string reads as
			// collapsed.
			_nodeStates.Clear();
			foreach (XmlElement elt in wDoc.GetElementsByTagName(StringTable.Get(41092)))
			{
				_nodeStates[elt.Attributes[StringTable.Get(41101)].Value] = elt.Attributes[StringTable.Get(1413)].Value == StringTable.Get(11728);
			}

			// Applies the states below the first top-level node, so the tree must already be
			// built.
			RestoreExpandedFlags(m_utUltraTree.Nodes[0].Nodes);
		}
		#endregion

		#region Build

		internal void BuildTimelineTree()
		{
			SuspendLayout();

			// Discards every node, including the designer ones, because the tree is rebuilt from
			// scratch.
			m_utUltraTree.ResetNodes();

			ProjectItem project = ProjectManager.Current.GetItem(ProjectItem.Root);

			// Build ultratree.
			UltraTreeNode root = new UltraTreeNode(StringTable.Get(41108), Language.Translate(StringTable.Get(41117)));
			// By default, expand the root node.
			root.Expanded = true;
			int index = root.LeftImages.Add(Resources.blueGradTreeNodeOutput);
			root.Tag = new NodeInfo { Kind = TreeNodeKind.Root };
			// Together with BeforeCollapse, this keeps the root always open.
			root.Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;

			index = m_utUltraTree.Nodes.Add(root);

			UltraTreeNode output = new UltraTreeNode(StringTable.Get(41196), Language.Translate(StringTable.Get(41203)));
			index = output.LeftImages.Add(Resources.blueGradTreeNodeOutput);
			output.Override.NodeStyle = NodeStyle.CheckBoxTriState;
			output.Tag = new NodeInfo { Kind = TreeNodeKind.Folder };
			// The report options group holds three check-box options, whose keys UpdateChecks and
			// UpdateChecks(node) match exactly.
			index = root.Nodes.Add(output);

			UltraTreeNode overview = new UltraTreeNode(StringTable.Get(40803), Language.Translate(StringTable.Get(41294)));
			index = overview.LeftImages.Add(Resources.blueGradTreeNodeTick);
			overview.Override.NodeStyle = NodeStyle.CheckBox;
			overview.Tag = new NodeInfo { Kind = TreeNodeKind.Option };
			index = output.Nodes.Add(overview);

			UltraTreeNode details = new UltraTreeNode(StringTable.Get(40830), Language.Translate(StringTable.Get(41359)));
			index = details.LeftImages.Add(Resources.blueGradTreeNodeTick);
			details.Override.NodeStyle = NodeStyle.CheckBox;
			details.Tag = new NodeInfo { Kind = TreeNodeKind.Option };
			index = output.Nodes.Add(details);

			UltraTreeNode timeline = new UltraTreeNode(StringTable.Get(40837), Language.Translate(StringTable.Get(41428)));
			index = timeline.LeftImages.Add(Resources.blueGradTreeNodeTick);
			timeline.Override.NodeStyle = NodeStyle.CheckBox;
			timeline.Tag = new NodeInfo { Kind = TreeNodeKind.Option };
			index = output.Nodes.Add(timeline);

			bool hasFacade = false;
			foreach (ProjectItem room in ProjectManager.Current.GetChildren(project.Id))
			{
				// Facade items get no node. They only make the header row visible at the end.
				if (room.Type == NodeType.Facade)
				{
					hasFacade = true;
					continue;
				}

				UltraTreeNode roomNode = new UltraTreeNode(StringTable.Get(41515) + room.Id, room.Name);
				RoomSettings roomSettings = ProjectManager.Current.GetRoomSettings(room.Id);
				index = roomNode.LeftImages.Add(Resources.blueGradTreeNodeRoom);
				roomNode.Override.NodeStyle = NodeStyle.CheckBoxTriState;
				roomNode.Tag = new NodeInfo { Kind = TreeNodeKind.Room, Id = room.Id };
				index = root.Nodes.Add(roomNode);

				// The luminaires folder also holds the room's output option, so it is never empty
				// and is never removed below.
				UltraTreeNode luminairesGroup = new UltraTreeNode(StringTable.Get(41526) + room.Id, Language.Translate(StringTable.Get(41549)));
				index = luminairesGroup.LeftImages.Add(Resources.blueGradTreeNodeFolderLuminaires);
				luminairesGroup.Override.NodeStyle = NodeStyle.CheckBoxTriState;
				luminairesGroup.Tag = new NodeInfo { Kind = TreeNodeKind.Folder };
				index = roomNode.Nodes.Add(luminairesGroup);

				UltraTreeNode roomOutput = new UltraTreeNode(StringTable.Get(40888) + room.Id, Language.Translate(StringTable.Get(41610)));
				index = roomOutput.LeftImages.Add(Resources.blueGradTreeNodeTick);
				roomOutput.Override.NodeStyle = NodeStyle.CheckBox;
				roomOutput.Tag = new NodeInfo { Kind = TreeNodeKind.Option, Id = room.Id };
				index = luminairesGroup.Nodes.Add(roomOutput);

				UltraTreeNode controlsGroup = new UltraTreeNode(StringTable.Get(41687) + room.Id, Language.Translate(StringTable.Get(41718)));
				index = controlsGroup.LeftImages.Add(Resources.blueGradTreeNodeFolderControlGroups);
				controlsGroup.Override.NodeStyle = NodeStyle.CheckBoxTriState;
				controlsGroup.Tag = new NodeInfo { Kind = TreeNodeKind.Folder };
				index = roomNode.Nodes.Add(controlsGroup);

				UltraTreeNode statScnes = new UltraTreeNode(StringTable.Get(41785) + room.Id, Language.Translate(StringTable.Get(41814)));
				index = statScnes.LeftImages.Add(Resources.blueGradTreeNodeFolderStaticScenes);
				statScnes.Override.NodeStyle = NodeStyle.CheckBoxTriState;
				statScnes.Tag = new NodeInfo { Kind = TreeNodeKind.Folder };
				index = roomNode.Nodes.Add(statScnes);

				UltraTreeNode dynmcScnes = new UltraTreeNode(StringTable.Get(41879) + room.Id, Language.Translate(StringTable.Get(41910)));
				index = dynmcScnes.LeftImages.Add(Resources.blueGradTreeNodeFolderDynamicScenes);
				dynmcScnes.Override.NodeStyle = NodeStyle.CheckBoxTriState;
				dynmcScnes.Tag = new NodeInfo { Kind = TreeNodeKind.Folder };
				index = roomNode.Nodes.Add(dynmcScnes);

				// These counters decide which empty folders are removed after all of the room's
				// children have been read.
				int statScnCount = 0;
				int dynScnCount = 0;
				int controlGroupCount = 0;
				int calculationPlaneCount = 0;

				foreach (ProjectItem folder in ProjectManager.Current.GetChildren(room.Id))
				{
					NodeType folderType = folder.Type;
					switch (folderType)
					{
					case NodeType.LuminairesFolder:
						foreach (ProjectItem item in ProjectManager.Current.GetChildren(folder.Id))
						{
							UltraTreeNode luminaireNode = new UltraTreeNode(StringTable.Get(40952) + item.Id, item.Name);
							index = luminaireNode.LeftImages.Add(Resources.blueGradTreeNodeLuminaire);
							luminaireNode.Override.NodeStyle = NodeStyle.CheckBox;
							luminaireNode.Tag = new NodeInfo { Kind = TreeNodeKind.Luminaire, Id = item.Id };
							index = luminairesGroup.Nodes.Add(luminaireNode);
						}
						break;

					case NodeType.ControlGroupsFolder:
						foreach (ProjectItem item in ProjectManager.Current.GetChildren(folder.Id))
						{
							UltraTreeNode controlGroupNode = new UltraTreeNode(StringTable.Get(40973) + item.Id, item.Name);
							index = controlGroupNode.LeftImages.Add(Resources.blueGradTreeNodeSensor);
							controlGroupNode.Override.NodeStyle = NodeStyle.CheckBox;
							controlGroupNode.Tag = new NodeInfo { Kind = TreeNodeKind.ControlGroup, Id = item.Id };
							index = controlsGroup.Nodes.Add(controlGroupNode);
							controlGroupCount++;
						}
						break;

					case NodeType.StaticScenesFolder:
						foreach (ProjectItem item in ProjectManager.Current.GetChildren(folder.Id))
						{
							UltraTreeNode tnStatSce = new UltraTreeNode(StringTable.Get(41002) + item.Id, item.Name);
							index = tnStatSce.LeftImages.Add(Resources.blueGradTreeNodeStatusLight);
							tnStatSce.Override.NodeStyle = NodeStyle.CheckBox;
							tnStatSce.Tag = new NodeInfo { Kind = TreeNodeKind.StaticScene, Id = item.Id };
							index = statScnes.Nodes.Add(tnStatSce);
							statScnCount++;
						}
						break;

					case NodeType.DynamicScenesFolder:
						foreach (ProjectItem item in ProjectManager.Current.GetChildren(folder.Id))
						{
							UltraTreeNode dyScnNode = new UltraTreeNode(StringTable.Get(41029) + item.Id, item.Name);
							index = dyScnNode.LeftImages.Add(Resources.blueGradTreeNodeMagicLamp);
							dyScnNode.Override.NodeStyle = NodeStyle.CheckBoxTriState;
							// The scene node keeps the room's timeline definition, so its times
							// are formatted in that style. Its children sort ascending by label
							// text.
							dyScnNode.Tag = new NodeInfo { Kind = TreeNodeKind.DynamicScene, Id = item.Id, Timeline = roomSettings.Timeline.Definition };
							dyScnNode.Nodes.Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
							dyScnNode.Nodes.Override.SortComparer = StringComparer.InvariantCulture;
							index = dynmcScnes.Nodes.Add(dyScnNode);
							dynScnCount++;

							TimelineSettings settings = ProjectManager.Current.GetTimelineSettings(item.Id);
							// With auto distribution on, the times are regenerated on every
							// rebuild before nodes are made for them.
							if (settings.AutoDistribute)
								_distributeNodeTiming(dyScnNode, item.Id, roomSettings.Timeline.Definition);

							foreach (TimelineSettings.TimeEntry ts in settings.Times)
							{
								UltraTreeNode timeNode = CreateTimeNode(ts.Time, item.Id, ts.Enabled, roomSettings.Timeline.Definition, false);
								// If Add fails, for example because a key is already in the tree,
								// only that time entry is skipped.
								try
								{
									index = dyScnNode.Nodes.Add(timeNode);
								}
								catch (Exception)
								{
								}
							}
						}
						break;

					case NodeType.CalculationPlanesFolder:
						calculationPlaneCount += ProjectManager.Current.GetChildren(folder.Id).Count;
						break;

					case NodeType.ControlGroup:
						break;

					case NodeType.StaticScene:
						break;

					case NodeType.DynamicScene:
						break;
					}
				}

				// Empty groups are removed after the loop, because items can only be counted once
				// all folders have been read.
				if (controlGroupCount == 0)
					controlsGroup.Remove();
				if (statScnCount == 0)
					statScnes.Remove();
				if (dynScnCount == 0)
					dynmcScnes.Remove();

				// The calculation planes option appears only when the room has planes. Its
				// NodeInfo keeps Id -1, so UpdateChecks(node) takes the id from its key.
				if (calculationPlaneCount > 0)
				{
					UltraTreeNode planesNode = new UltraTreeNode(StringTable.Get(40929) + room.Id, Language.Translate(StringTable.Get(41977)));
					index = planesNode.LeftImages.Add(Resources.blueGradTreeNodeOutput);
					planesNode.Override.NodeStyle = NodeStyle.CheckBox;
					planesNode.Tag = new NodeInfo { Kind = TreeNodeKind.Option };
					index = roomNode.Nodes.Add(planesNode);
				}
			}

			// Expanded states are restored before layout resumes, so the rebuilt tree opens as it
			// was before.
			RestoreExpandedFlags(root.Nodes);
			ResumeLayout(true);

			m_tpl.Visible = hasFacade;
		}

		protected void _distributeNodeTiming(UltraTreeNode node, int id, TimelineDefinition timeline)
		{
			// Only the id is used, to fetch the settings that DistributeTimes fills.
			TimelineSettings settings = ProjectManager.Current.GetTimelineSettings(id);
			DistributeTimes(settings);
		}

		/// <summary>
		/// Replaces the times of a timeline by six checked times spread evenly over its range.
		/// </summary>
		/// <param name="settings">The timeline settings to fill.</param>
		public static void DistributeTimes(TimelineSettings settings)
		{
			settings.Times.Clear();
			TimeSpan end = settings.Range.End;
			TimeSpan start = settings.Range.Start;
			TimeSpan current = start;
			// The step is a fifth of the range, truncated to whole seconds. For 6:00–20:00 that is
			// 50400 / 5 = 10080 s (2 h 48 min).
			TimeSpan step = new TimeSpan(0, 0, (int)((end - start).TotalSeconds / 5d));
			for (int i = 0; i < 6; i++)
			{
				TimelineSettings.TimeEntry entry = default(TimelineSettings.TimeEntry);
				TimeSpan time;
				// The first and last times are kept exact. The last time is start + 5 × step,
				// which can fall up to a few seconds short of End after truncation.
				if (i <= 0)
				{
					time = current;
				}
				else if (i >= 5)
				{
					time = current;
				}
				else
				{
					// Inner times are rounded to quarter hours.
					time = new TimeSpan(0, 0, (int)(900d * Math.Round(current.TotalSeconds / 900d)));
				}
				entry.Time = time;
				// All six entries are enabled, which matches MaxCheckedTimes.
				entry.Enabled = true;
				settings.Times.Add(entry);
				current += step;
			}
		}

		protected string FormatTime(TimeSpan ts, TimelineDefinition timeline)
		{
			// Hours come from Math.Floor(TotalHours), so 24:00 stays 24 and does not wrap to 0.
			// The HoursMinutes definition leaves out seconds.
			if (timeline == TimelineDefinition.HoursMinutes)
				return string.Format(StringTable.Get(35667), Math.Floor(ts.TotalHours), ts.Minutes);

			return string.Format(StringTable.Get(42060), Math.Floor(ts.TotalHours), ts.Minutes, ts.Seconds);
		}

		private UltraTreeNode CreateTimeNode(TimeSpan ts, int id, bool chkState, TimelineDefinition timeline, bool isNew = false)
		{
			string time;
			UltraTreeNode timeNode;
			NodeInfo nodeInfo;
			// A new node uses a fixed key suffix in place of the time, so each scene can have only
			// one pending new node.
			if (isNew)
			{
				time = StringTable.Get(41058) + id + StringTable.Get(42101);
			}
			else
			{
				time = StringTable.Get(41058) + id + StringTable.Get(41089) + Math.Floor(ts.TotalHours) + StringTable.Get(41089) + ts.Minutes + StringTable.Get(41089) + ts.Seconds;
			}
			timeNode = new UltraTreeNode(time, FormatTime(ts, timeline));
			timeNode.LeftImages.Add(Resources.blueGradTreeNodeTick);
			timeNode.Override.NodeStyle = NodeStyle.CheckBox;
			timeNode.Override.LabelEdit = DefaultableBoolean.True;
			// The shared picker becomes this node's label editor. The node's NodeInfo carries the
			// scene id and timeline that the edit and check handlers read through the parent.
			timeNode.Override.EditorComponent = _tpContainer;
			timeNode.CheckedState = (chkState ? CheckState.Checked : CheckState.Unchecked);

			nodeInfo = new NodeInfo();
			nodeInfo.Kind = TreeNodeKind.Time;
			nodeInfo.Timeline = timeline;
			nodeInfo.Id = id;
			timeNode.Tag = nodeInfo;

			return timeNode;
		}
		#endregion

		private void _uTree_BeforeNodesDeleted(object sender, BeforeNodesDeletedEventArgs e)
		{
			// Cancels every delete that the tree raises this event for.
			e.Cancel = true;
		}

		#region Status
		/// <summary>
		/// The number of checked root-level nodes in the tree.
		/// </summary>
		public int CheckedNodeCount
		{
			get
			{
				// Counts top-level nodes that are not unchecked, so indeterminate nodes count too.
				int iCnt = 0;
				foreach (UltraTreeNode node in m_utUltraTree.Nodes)
				{
					if (node.CheckedState != CheckState.Unchecked)
						iCnt++;
				}
				return iCnt;
			}
		}
		#endregion

		private void Ultratree1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double-click starts editing a selected time node. The handler does not read its
			// event arguments, so null is passed.
			timelineRenameNode_ToolClick(sender, null);
		}

		private void _panel_OnLayout(object sender, EventArgs e)
		{
			// Keeps the base layout panel the same size as the control whenever the control's size
			// changes.
			m_tplBase.Width = this.Width;
			m_tplBase.Height = this.Height;
		}

		#region WinForms
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only when called from Dispose(), not from a
			// finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode1 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputPanel));
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode2 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode3 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode4 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.Override override2 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode5 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.Override override3 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.UltraWinTree.Override override4 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode6 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.Override override5 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.UltraWinTree.Override override6 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.UltraWinTree.Override override7 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			this.m_utUltraTree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.m_tplBase = new System.Windows.Forms.TableLayoutPanel();
			this.m_tpl = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblText = new System.Windows.Forms.Label();
			this.m_pctImg = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.m_utUltraTree)).BeginInit();
			this.m_tplBase.SuspendLayout();
			this.m_tpl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pctImg)).BeginInit();
			this.SuspendLayout();
			// 
			// m_utUltraTree
			// 
			appearance1.BorderColor = System.Drawing.Color.Gray;
			this.m_utUltraTree.Appearance = appearance1;
			this.m_utUltraTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_utUltraTree.HideSelection = false;
			this.m_utUltraTree.ImagePadding = 2;
			this.m_utUltraTree.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.m_utUltraTree.Location = new System.Drawing.Point(0, 55);
			this.m_utUltraTree.Margin = new System.Windows.Forms.Padding(0);
			this.m_utUltraTree.Name = StringTable.Get(42110);
			this.m_utUltraTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
			ultraTreeNode1.Key = StringTable.Get(42131);
			ultraTreeNode1.LeftImages.Add(resources.GetObject(StringTable.Get(42172)));
			ultraTreeNode2.Key = StringTable.Get(42223);
			ultraTreeNode2.LeftImages.Add(resources.GetObject(StringTable.Get(42278)));
			ultraTreeNode3.Key = StringTable.Get(42329);
			ultraTreeNode3.LeftImages.Add(resources.GetObject(StringTable.Get(42356)));
			override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
			ultraTreeNode3.Override = override1;
			ultraTreeNode3.Text = StringTable.Get(42329);
			ultraTreeNode4.Key = StringTable.Get(42407);
			ultraTreeNode4.LeftImages.Add(resources.GetObject(StringTable.Get(42440)));
			override2.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
			ultraTreeNode4.Override = override2;
			ultraTreeNode4.Text = StringTable.Get(42407);
			ultraTreeNode5.Key = StringTable.Get(42491);
			ultraTreeNode5.LeftImages.Add(resources.GetObject(StringTable.Get(42542)));
			override3.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
			ultraTreeNode5.Override = override3;
			ultraTreeNode5.Text = StringTable.Get(42491);
			ultraTreeNode2.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode3,
            ultraTreeNode4,
            ultraTreeNode5});
			override4.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBoxTriState;
			ultraTreeNode2.Override = override4;
			ultraTreeNode2.Text = StringTable.Get(42223);
			ultraTreeNode6.Key = StringTable.Get(42593);
			ultraTreeNode6.LeftImages.Add(resources.GetObject(StringTable.Get(42606)));
			override5.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBoxTriState;
			ultraTreeNode6.Override = override5;
			ultraTreeNode6.Text = StringTable.Get(42593);
			ultraTreeNode1.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode2,
            ultraTreeNode6});
			override6.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBoxTriState;
			ultraTreeNode1.Override = override6;
			ultraTreeNode1.Text = StringTable.Get(42131);
			this.m_utUltraTree.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode1});
			appearance2.BorderColor = System.Drawing.Color.Transparent;
			override7.NodeAppearance = appearance2;
			appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(100)))));
			appearance3.ForeColor = System.Drawing.Color.Black;
			override7.SelectedNodeAppearance = appearance3;
			this.m_utUltraTree.Override = override7;
			appearance4.BorderAlpha = Infragistics.Win.Alpha.Opaque;
			appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(9429))));
			appearance4.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 3, 3, 3);
			appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			scrollBarLook1.ButtonAppearance = appearance4;
			appearance5.BorderAlpha = Infragistics.Win.Alpha.Opaque;
			appearance5.Image = resources.GetObject(StringTable.Get(9548));
			appearance5.ImageBackground = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(9583))));
			appearance5.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 3, 3, 3);
			appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
			scrollBarLook1.ThumbAppearanceHorizontal = appearance5;
			appearance6.BorderAlpha = Infragistics.Win.Alpha.Opaque;
			appearance6.Image = resources.GetObject(StringTable.Get(9702));
			appearance6.ImageBackground = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(9737))));
			appearance6.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 3, 3, 3);
			appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
			scrollBarLook1.ThumbAppearanceVertical = appearance6;
			appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			appearance7.BackColor2 = System.Drawing.Color.LightGray;
			appearance7.BorderAlpha = Infragistics.Win.Alpha.Opaque;
			scrollBarLook1.TrackAppearance = appearance7;
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			scrollBarLook1.TrackAppearanceHorizontal = appearance8;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			scrollBarLook1.TrackAppearanceVertical = appearance9;
			this.m_utUltraTree.ScrollBarLook = scrollBarLook1;
			this.m_utUltraTree.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToLastItem;
			this.m_utUltraTree.ShowRootLines = false;
			this.m_utUltraTree.Size = new System.Drawing.Size(254, 162);
			this.m_utUltraTree.TabIndex = 0;
			this.m_utUltraTree.UseAppStyling = false;
			this.m_utUltraTree.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.m_utUltraTree.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_utUltraTree.BeforeDelete += new Infragistics.Win.UltraWinTree.BeforeNodeDeleteChangedEventHandler(this._uTree_BeforeNodesDeleted);
			this.m_utUltraTree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Ultratree1_MouseDoubleClick);
			// 
			// m_tplBase
			// 
			this.m_tplBase.ColumnCount = 1;
			this.m_tplBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tplBase.Controls.Add(this.m_utUltraTree, 0, 1);
			this.m_tplBase.Controls.Add(this.m_tpl, 0, 0);
			this.m_tplBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tplBase.Location = new System.Drawing.Point(0, 0);
			this.m_tplBase.Name = StringTable.Get(37795);
			this.m_tplBase.RowCount = 2;
			this.m_tplBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tplBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tplBase.Size = new System.Drawing.Size(254, 217);
			this.m_tplBase.TabIndex = 1;
			// 
			// m_tpl
			// 
			this.m_tpl.AutoSize = true;
			this.m_tpl.ColumnCount = 2;
			this.m_tpl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tpl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tpl.Controls.Add(this.m_lblText, 1, 0);
			this.m_tpl.Controls.Add(this.m_pctImg, 0, 0);
			this.m_tpl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tpl.Location = new System.Drawing.Point(3, 3);
			this.m_tpl.Name = StringTable.Get(42657);
			this.m_tpl.RowCount = 1;
			this.m_tpl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tpl.Size = new System.Drawing.Size(248, 49);
			this.m_tpl.TabIndex = 1;
			// 
			// m_lblText
			// 
			this.m_lblText.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_lblText.AutoSize = true;
			this.m_lblText.Font = new System.Drawing.Font(StringTable.Get(7112), 7F);
			this.m_lblText.Location = new System.Drawing.Point(41, 5);
			this.m_lblText.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.m_lblText.Name = StringTable.Get(3987);
			this.m_lblText.Size = new System.Drawing.Size(204, 39);
			this.m_lblText.TabIndex = 4;
			this.m_lblText.Text = StringTable.Get(42686);
			// 
			// m_pctImg
			// 
			this.m_pctImg.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_pctImg.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(42876))));
			this.m_pctImg.Location = new System.Drawing.Point(3, 8);
			this.m_pctImg.Name = StringTable.Get(42911);
			this.m_pctImg.Size = new System.Drawing.Size(32, 32);
			this.m_pctImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_pctImg.TabIndex = 2;
			this.m_pctImg.TabStop = false;
			// 
			// OutputPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.LightGray;
			this.Controls.Add(this.m_tplBase);
			this.Font = new System.Drawing.Font(StringTable.Get(7112), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Name = StringTable.Get(42934);
			this.Size = new System.Drawing.Size(254, 217);
			this.SizeChanged += new System.EventHandler(this._panel_OnLayout);
			((System.ComponentModel.ISupportInitialize)(this.m_utUltraTree)).EndInit();
			this.m_tplBase.ResumeLayout(false);
			this.m_tplBase.PerformLayout();
			this.m_tpl.ResumeLayout(false);
			this.m_tpl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pctImg)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
