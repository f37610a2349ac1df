using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelbeZo.Data;
using Infragistics.Win.UltraWinTabControl;
using SelbeZo.Util;
using Resource = SelbeZo.UI.Localizer;
using Infragistics.Win;
using SceneElement = A.PJ;
using LightControlElement = A.OC;
using FacadeGroupElement = A.ZC;
using FacadeBackgroundInstanceElement = A.AD;
using RFile = A.KL;
using Infragistics.Win.UltraWinTree;

namespace SelbeZo.UI
{
    /// <summary>
    /// Constains multiple tabs that contain the element properties or 
    /// resulting values.
    /// </summary>
    public partial class InspectorPanel : UserControl
    {
        #region Fields

        /// <summary>
        /// type of the tree node element
        /// </summary>
        private VirtualNodeType nodeKind;
        /// <summary>
        /// The scheme type for this element
        /// </summary>
        private NodeType nodeType;
        /// <summary>
        /// The scheme type of the parent
        /// </summary>
        private NodeType parentType;
        /// <summary>
        /// Key of the node element.
        /// </summary>
        private int key;
        /// <summary>
        /// Key of the indirect element for example the daylight sequence for a calculation plane.
        /// </summary>
        private int indirectKey;
        /// <summary>
        /// Remember how many scenes there were, so we know if we need to update the daylight controls.
        /// </summary>
        private int nrOfScenes;

        #endregion Fields

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="InspectorPanel"/> class.
        /// </summary>
        public InspectorPanel()
        {
            InitializeComponent();
            PageLayout.Arrange(ultraTabControl);
            // Tab texts are set after InitializeComponent because the tabs only exist once it has
            // run.
            initialpaneltext();
        }

        /// <summary>
        /// Shows the data for a tree node of type <paramref name="nodeKind"/> and the key
        /// <paramref name="key"/>.
        /// </summary>
        /// <param name="nodeKind">The kind of the node in the tree.</param>
        /// <param name="key">The key of the selected node.</param>
        /// <param name="indirectKey">The key of the direct link, if it exisits</param>
        public void FillNodeData(VirtualNodeType nodeKind, int key, int indirectKey)
        {
            // set the new ids
            this.key = key;
            this.indirectKey = indirectKey;
            NodeType indirectType = NodeType.None;

            //get the node type of the tree entry
            // remember if were dealing with a daylight element (seq. or sched.)
            NodeType type = App.Model.Catalog.GetNodeType(key);
            // if normal node
            if (nodeKind == VirtualNodeType.Node)
            {
                indirectType = type;
            }
            else
            {
                // For virtual nodes the displayed tabs depend on the linked element, so the type
                // is taken from indirectKey, not from key.
                indirectType = App.Model.Catalog.GetNodeType(indirectKey); // daylight sequence for examle
            }
            // The tabs are rebuilt only when the node kind or the resolved type changes. For scene
            // members they are also rebuilt when the parent type or the number of scenes in the
            // document changes. Otherwise only the visible tab is refilled, which keeps the
            // current tab selected.
            if (this.nodeKind != nodeKind || this.nodeType != indirectType || 
                (nodeKind == VirtualNodeType.SceneMember && 
                (type != this.parentType || nrOfScenes != MainForm.Instance.Document.GetScenes().Count)))
            {
                // The scene count is stored here so that the next call can tell whether scenes
                // were added or removed. The check for more than one scene in UpdateTabs depends
                // on it.
                nrOfScenes = MainForm.Instance.Document.GetScenes().Count;  // update scenes
                // remember for next call
                this.nodeKind = nodeKind;
                // nodeType holds the type of the indirect element for virtual nodes and the node's
                // own type for plain nodes. UpdateTabs and updateFromWidget both switch on this
                // value.
                this.nodeType = indirectType;  // indirect parent type
                // parentType always holds the type of key itself, even for virtual nodes where
                // nodeType comes from indirectKey.
                this.parentType = type;

                // update tabs
                UpdateTabs();
            }
            else // Only the data can change, no type.
            {
                // Update the data in the visible control.
                updateFromWidget();
            }
        }

        /// <summary>
        /// helper function that does the update
        /// </summary>
        private void UpdateTabs()
        {
            //first hide all tabpages
            hideAllTabPages();

            if (this.nodeKind == VirtualNodeType.Node)
            {
                // only one of the specific elements is selected
                switch (nodeType)
                {
                    case NodeType.Project:
                        inputPageControl.Tab.Visible = true;
                        adressPageControl.Tab.Visible = true;
                        contactPageControl.Tab.Visible = true;
                        localSettingsPageControl.Tab.Visible = true;
                        break;
                    case NodeType.Room:
                        inputPageControl.Tab.Visible = true;
                        buildingPageControl.Tab.Visible = true;
                        break;
                    case NodeType.Facade:
                        inputPageControl.Tab.Visible = true;
                        break;
                    case NodeType.LuminairesFolder:
                    case NodeType.DaylightFolder:
                        imagesPageControl.Tab.Visible = true;
                        break;
                    case NodeType.FacadeBackground:
                        inputPageControl.Tab.Visible = true;
                        facadeBackgroundPageControl.Tab.Visible = true;
                        break;
                    case NodeType.FacadeLuminaireLibraryEntry:
                        inputPageControl.Tab.Visible = true;
                        photometricPageControl.Tab.Visible = true;
                        lightDistributionPageControl.Tab.Visible = true;
                        luminairePageControl.Tab.Visible = true;
                        break;
                    case NodeType.SingleLuminaire:
                    case NodeType.LuminaireGroup:
                        inputPageControl.Tab.Visible = true;
                        luminairePageControl.Tab.Visible = true;
                        photometricPageControl.Tab.Visible = true;
                        // The light distribution tab is shown only when the luminaire has a room
                        // ancestor.
                        if (App.Model.Catalog.GetRoomByKey(
                            App.Model.Catalog.GetParent(key, NodeType.Room)) != null)
                        {
                            lightDistributionPageControl.Tab.Visible = true;
                        }
                        break;
                    case NodeType.DaylightSequence:
                        inputPageControl.Tab.Visible = true;
                        timesPageControl.Tab.Visible = true;
                        break;
                    case NodeType.ControlGroup:
                        inputPageControl.Tab.Visible = true;
                        break;
                    case NodeType.StaticScene:
                        inputPageControl.Tab.Visible = true;
                        conditionsPageControl.Tab.Visible = true;
                        mappingPageControl.Tab.Visible = true;
                        break;
                    case NodeType.DynamicScene:
                        inputPageControl.Tab.Visible = true;
                        timelineSettingsPageControl.Tab.Visible = true;
                        mappingPageControl.Tab.Visible = true;
                        break;
                    case NodeType.CalculationPlane:
                        inputPageControl.Tab.Visible = true;
                        calcPlanePageControl.Tab.Visible = true;
                        break;
                }
            }
            else
            {// one of the virtual tree types is visible
                if (this.nodeKind == VirtualNodeType.DaylightElement)
                {
                    inputPageControl.Tab.Visible = true;
                }
                else if (this.nodeKind == VirtualNodeType.GroupMember)
                {
                    inputPageControl.Tab.Visible = true;
                }
                else if(this.nodeKind == VirtualNodeType.SceneMember)
                {// scene control members
                    // This is the scene element that links the scene (indirectKey) with the member
                    // (key). The type checks below choose the tabs from it.
                    SceneElement indirectElement = App.Model.RelationCache.FindDirect(indirectKey, key);
                    switch (nodeType)
                    {
                        // Nothing is shown for the dynamic scenes folder. That view is built by
                        // ShowVirtualDynamicSceneFolder.
                        case NodeType.DynamicScenesFolder:
                            break;
                        case NodeType.StaticScene:
                            staticScenePageControl.Tab.Visible = true;
                            // Facade background instances use their own instance page in place of
                            // the static scene page.
                            if (indirectElement is FacadeBackgroundInstanceElement)
                            {
                                staticScenePageControl.Tab.Visible = false;
                                facadeInstancePageControl.Tab.Visible = true;
                            }
                            // For light control members the static scene page is turned back on.
                            // The later check on the scene count can still hide it.
                            if (indirectElement is LightControlElement)
                            {
                                inputPageControl.Tab.Visible = true;
                                staticScenePageControl.Tab.Visible = true;
                            }
                            else if (indirectElement is FacadeGroupElement)
                            {
                                lightDistributionPageControl.Tab.Visible = true;
                            }
                            // hide on slecet many
                            if (MainForm.Instance.Document.GetScenes().Count > 1)
                            {
                                staticScenePageControl.Tab.Visible = false;
                            }
                            break;
                        case NodeType.DynamicScene:
                            dynamicScenePageControl.Tab.Visible = true;
                            if (indirectElement is FacadeBackgroundInstanceElement)
                            {
                                // For a facade background instance, only the instance page is left
                                // among the scene pages.
                                dynamicScenePageControl.Tab.Visible = false;
                                staticScenePageControl.Tab.Visible = false;
                                facadeInstancePageControl.Tab.Visible = true;
                            }
                            if (indirectElement is LightControlElement)
                            {
                                inputPageControl.Tab.Visible = true;
                                staticScenePageControl.Tab.Visible = true;
                            }
                            else if (indirectElement is FacadeGroupElement)
                            {
                                lightDistributionPageControl.Tab.Visible = true;
                            }
                            // hide on slecet many
                            if (MainForm.Instance.Document.GetScenes().Count > 1)
                            {
                                staticScenePageControl.Tab.Visible = false;
                            }
                            break;
                        case NodeType.FacadeControlGroup:
                            lightDistributionPageControl.Tab.Visible = true;
                            break;
                    }
                }
                else if (this.nodeKind == VirtualNodeType.SceneDaylight)
                {
                    timesPageControl.Tab.Visible = true;
                }
            }
            // Selecting the first displayed tab triggers updateFromWidget through
            // SelectedTabChanged. If no tab was made visible, the selection may be null and
            // nothing is filled.
            ultraTabControl.SelectedTab = ultraTabControl.FirstDisplayedTab;
        }

        /// <summary>
        /// Initially hide all tabpages.
        /// </summary>
        private void hideAllTabPages()
        {
            // Clearing the selection first means the later selection of the first displayed tab
            // always raises SelectedTabChanged, and that event fills the panel.
            ultraTabControl.SelectedTab = null;
            foreach (UltraTab tab in this.ultraTabControl.Tabs)
            {
                tab.Visible = false;
            }
            // Widgets are cleared so that a newly shown tab never shows data from the previous
            // element.
            this.generalProps.clearWidget();
            this.imagesViewer.clearImages();
            this.controlProps.clearWidget();
            this.condProps.clearWidget();
            this.timelineProps.clearWidget();
            this.timesProps.clearWidget();
            this.createDynScenesProps.clearWidget();
        }

        /// <summary>
        /// Update viewer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraTabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // Each tab change refills only the newly selected page. Hidden pages are not kept up
            // to date.
            updateFromWidget();
        }

        /// <summary>
        /// Update the panel depeniding on the selected tab.
        /// </summary>
        public void updateFromWidget()
        {
            UltraTab tab = this.ultraTabControl.SelectedTab;
            if (tab == this.inputPageControl.Tab)
            {
                // The general page receives the node kind and both keys because it serves plain
                // nodes and virtual nodes alike.
                this.generalProps.fillPanel(nodeKind, key, indirectKey);
            }
            else if (tab == this.adressPageControl.Tab)
            {
                this.contactProps.FillProjectAddress();
            }
            else if (tab == this.contactPageControl.Tab)
            {
                this.contactPropsRoom.FillProjectDistributor();
            }
            else if (tab == this.buildingPageControl.Tab)
            {
                this.roomDetailsControl.FillPanel(key);
            }
            else if (tab == this.imagesPageControl.Tab)
            {
                // Find out if we're dealing with the daylight folder
                NodeType type = App.Model.Catalog.GetNodeType(key);
                imagesViewer.FillPanel(key, type == NodeType.DaylightFolder);
            }
            else if (tab == this.photometricPageControl.Tab)
            {// photometric data info
                // Library entries store their photometric data under the parent of their file, so
                // the file's ParentKey is passed together with the entry key.
                if (nodeType == NodeType.FacadeLuminaireLibraryEntry)
                {
                    RFile file = App.Model.Catalog.GetFileData(key);
                    photoPropsControl.FillPanel(file.ParentKey, key);
                }
                else
                {
                    // -1 is passed when there is no separate library entry key.
                    photoPropsControl.FillPanel(key, -1);
                }
            }
            else if (tab == this.facadeBackgroundPageControl.Tab)
            {// background image
                this.facadeBackgroundViewer.FillPanel(key);
            }
            else if(tab == this.lightDistributionPageControl.Tab)
            {
                this.lightDistributionViewer.FillPanel(key);
            }
            else if (tab == this.timesPageControl.Tab)
            {
                // Plain daylight sequences are filled by key alone. Scene daylight nodes also pass
                // the scene's indirectKey.
                if (nodeKind == VirtualNodeType.Node)
                {
                    timesProps.FillPanel(key);
                }
                else if (nodeKind == VirtualNodeType.SceneDaylight)
                {
                    // For scene daylight nodes the argument order is indirectKey first, then key.
                    timesProps.FillPanel(indirectKey, key);
                }
            }
            else if (tab == this.conditionsPageControl.Tab)
            {
                condProps.FillPanel(key);
            }
            else if (tab == this.mappingPageControl.Tab)
            {// static/dynamic scene - mapping table
                mappingPropsControl.FillPanel(key);
            }
            else if (tab == this.staticScenePageControl.Tab)
            {
                // The scene key (indirectKey) comes first and the member key second. The same
                // order is used for the facade instance and dynamic scene pages.
                controlProps.FillPanel(indirectKey, key);
            }
            else if(tab == this.facadeInstancePageControl.Tab)
            {
                facadeInstPropsControl.FillPanel(indirectKey, key);
            }
            else if (tab == this.timelineSettingsPageControl.Tab)
            {
                timelineSettProps.FillPanel(key);
            }
            else if(tab == this.dynamicScenePageControl.Tab)
            {
                timelineProps.FillPanel(indirectKey, key);
            }
            else if(tab == this.calcPlanePageControl.Tab)
            {
                calcPlaneProps.FillPanel(key);
            }
            else if (tab == this.luminairePageControl.Tab)
            {
                // Same rule as the photometric tab: a library entry is shown through its file's
                // parent key.
                if (nodeType == NodeType.FacadeLuminaireLibraryEntry)
                {
                    RFile file = App.Model.Catalog.GetFileData(key);
                    luminairePropsControl.FillPanel(file.ParentKey);
                }
                else
                {
                    // For single luminaires and light groups
                    luminairePropsControl.FillPanel(key);
                }
            }
            // This check is separate from the chain above. Any other tab being shown resets
            // LockEventHappened.
            if (tab == this.localSettingsPageControl.Tab)
            {
                localSettingsControl.FillPanel(key);
            }
            else
            {
                localSettingsControl.LockEventHappened = false;
            }
        }

        /// <summary>
        /// This method creates a virtual dynamic scenes folder child with 
        /// all the selected static scenes and shows in the inspector panel
        /// </summary>
        /// <param name="selectedStaticscenes">The selected static scenes</param>
        public void ShowVirtualDynamicSceneFolder(List<int> selectedStaticscenes)
        {
            // disable all tabs
            hideAllTabPages();

            // show tab for dynamic scene creator
            createDynScenesPageControl.Tab.Visible = true;
            // The widget is made visible explicitly because hideAllTabPages cleared it.
            this.createDynScenesProps.Visible = true;
            // The tab is selected after it is made visible. Selecting a hidden tab may have no
            // effect.
            ultraTabControl.SelectedTab = createDynScenesPageControl.Tab;

            // send refernces of selected scenes that the user selected
            createDynScenesProps.FillPanel(selectedStaticscenes);      
        }

        /// <summary>
        /// Enables or disables all tabs.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public void EnableTabs(bool enable, NodeType indirectKeyType)
        {
            // Every tab is visited, so tabs added later follow enable unless they get their own
            // rule here.
            foreach (UltraTab tab in ultraTabControl.Tabs)
            {
                // The general tab is always left enabled, so EnableTabs(false) still has a tab to
                // select below.
                if (tab.Key == "generalTab")
                {
                    tab.Enabled = true;
                }
                else if (tab.Key == "timelineSettingsTab")
                {
                    // In the designer, "timelineSettingsTab" is the key of the calculation plane
                    // page. That tab stays enabled while a calculation plane is the indirect
                    // element, whatever enable says.
                    if (indirectKeyType == NodeType.CalculationPlane)
                    {
                        tab.Enabled = true;
                    }
                    else
                    {
                        tab.Enabled = enable;
                    }
                }
                else
                {
                    tab.Enabled = enable;
                }
            }
            // if not all nodes are seleceted, a dynmic scene folder node is 
            // selected and we go to the genral tab 
            if (enable == false)
            {
                // With the other tabs disabled, the general tab is selected so that no disabled
                // tab stays active.
                ultraTabControl.SelectedTab = ultraTabControl.Tabs["generalTab"];
            }
            // hide general tab if a scene in simulation view is selected since we cant edit it anymore
            if (this.nodeType == NodeType.CalculationPlane)
            {
                // a calc plane is selected, so we need to show at least the general page
                generalProps.SetVisible(true);
            }
            else
            {
                // For calculation planes the general page stays visible even when tabs are
                // disabled.
                generalProps.SetVisible(enable);
            }
        }
        #endregion

        /// <summary>
        /// Fixes minimize Bug for store/restore state
        /// </summary>
        internal void fixMinimizedBug()
        {
            // Layout is suspended while all texts are replaced, to avoid relayouts part way
            // through.
            this.SuspendLayout();
            // Localizer.Process can overwrite the tab texts, so initialpaneltext runs afterwards
            // to set them again.
            Localizer.Process(this);
            initialpaneltext();
            this.ResumeLayout();
        }

        /// <summary>
        /// Set the text for the ultra tabs.
        /// </summary>
        private void initialpaneltext()
        {
            string controlName = this.GetType().Name;
            foreach (UltraTab tab in ultraTabControl.Tabs)
            {
                // Resource names have the form "InspectorPanel.<tab key>", for example
                // "InspectorPanel.generalTab".
                string ls = Resource.GetString(controlName + "." + tab.Key);
                // A tab with no resource string keeps its designer text.
                if (ls != null)
                {
                    tab.Text = ls;                                        
                }
            }
        }

        /// <summary>
        /// Selects the newly added method.
        /// </summary>
        public void SelectNewlyAddedMethod()
        {
            // In the designer, "timesTab" is the key of the local settings page.
            ultraTabControl.SelectedTab = ultraTabControl.Tabs["timesTab"];
        }
    }
}
