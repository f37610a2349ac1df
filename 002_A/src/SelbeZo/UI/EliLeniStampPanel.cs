/*
 * A Windows Forms user control that shows a preview panel with two scroll bars and a position
 * label, all handed to a PreviewManager built right after the designer layout. On load, unless the
 * application is in report mode, it subscribes to project, configuration and project-store events.
 * Those handlers refresh the preview and scroll bars, filtering node events against the room node
 * id held in mProjNodeID, which CurrentModelIdxChanged sets. Toolbar clicks are dispatched by tool
 * key to export or clipboard routines, and ExportPreviewImage renders the panel to a bitmap file.
 */
#region "Imports"

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;

using SelbeZo.Data;
#endregion

namespace SelbeZo.UI
{
    public class EliLeniStampPanel : System.Windows.Forms.UserControl , I18nControl
    {
        #region Constructors/destructors and initializers
        public EliLeniStampPanel()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();
            // The manager must be built after InitializeComponent, because previewPanel, the
            // scroll bars and the label are still null before it runs.
            mPreviewManager = new PreviewManager(this, previewPanel, Vertical , Horizontal , LabelPosition);
            mPreviewManager.Width = 228;
            mPreviewManager.Height = 297;

        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In report mode no handlers are attached, so the panel does not follow later project,
            // color or unit changes.
            if (!SelbeZoApplication.ReportMode)
            {
                AbstractProject.ActiveProject.ObjectBeforeChange += ObjectChanged;
                AbstractProject.ActiveProject.ObjectAdded += ObjectAdded;
                ApplicationConfig.sInstance.MeasurementSystemChanged += MeasurementSystemChanged;
                ApplicationConfig.sInstance.ApplicationColorChanged += ApplicationColorChanged;
                AbstractProject.ActiveProject.ProjectLoaded += ProjectLoaded;
                CurrentProjectStore.sInstance.ProjectNodeAssigned += ProjectLuminaireModelAssigned;
                SkinningPanelEnabled();

            }
        }

        /// <summary>Applies the current language (the main form calls it on a language change).</summary>
        public void PJP() { A.JS.LocalizeControl(this); }

        void SkinningPanelEnabled()
        {
        }

        void ProjectLuminaireModelAssigned(object sender, ProjectNodeAssignedEventArgs e)
        {

            SkinningPanelEnabled();
        }

        public void CurrentModelIdxChanged(int idx)
        {
            // The index is mapped to a room node id and stored before the refresh, so that later
            // ObjectChanged and ObjectAdded calls compare against the new id.
            Int32 newIdx = AbstractProject.ActiveProject.GetNodeID(idx, NodeType.Room);
            mProjNodeID = newIdx;
            UpdateScrollBars();
            UpdatePreviewPanel();
        }

        void ObjectChanged(object sender, ObjectChangedEventArgs e)
        {
            // Only events for the tracked node refresh the panel. Until CurrentModelIdxChanged
            // runs, mProjNodeID is 0, so only an event with NodeId 0 matches.
            if (e.NodeId == mProjNodeID)
            {
                UpdatePreviewPanel();
                UpdateScrollBars();
            }
        }

        void ObjectAdded(object sender, ObjectChangedEventArgs e)
        {
            // The added node's id is passed through GetNodeID with NodeType.Room, and that result
            // is compared with the tracked id rather than the raw NodeId.
            if (mProjNodeID == AbstractProject.ActiveProject.GetNodeID(e.NodeId, NodeType.Room))
            {
               UpdatePreviewPanel();
                UpdateScrollBars();
            }
        }

        void ApplicationColorChanged(object sender, EventArgs e)
        {

            UpdatePreviewPanel();
        }
        void ProjectLoaded(object sender, EventArgs e)
        {

            UpdatePreviewPanel();
            UpdateScrollBars();
        }
        void MeasurementSystemChanged(object sender, EventArgs e)
        {

            // A unit change touches only the scroll bars, leaving the preview image as it is.
            UpdateScrollBars();
        }

        public void ExportPreviewImage()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = SelbeZoResourceManager.Instance.GetString("FileDialog_CropBitmapImage");
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The bitmap takes the panel's current size (536 by 201 as laid out by the
                // designer), so a resized panel exports at its new size. Image.Save(string) does
                // not pick an encoder from the file extension or from the chosen filter.
                Bitmap previewImage = new Bitmap(previewPanel.Size.Width, previewPanel.Size.Height);
                previewPanel.DrawToBitmap(previewImage, new Rectangle(0, 0, previewImage.Width, previewImage.Height));
                previewImage.Save(saveFileDialog.FileName);
            }
        }
        public void PrintPreviewImage()
        {
      

        }
        /// <summary>
        /// Events related to button clicks.
        /// Jumps to appropriate methods on the basis of buttons touch
        /// </summary>
        /// <param name="sender"> Button</param>
        /// <param name="e">EventArgs</param>
        private void StampPanel_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Tools are matched by key only, so the popup menu entries created with the keys
            // "Save" and "Print" reach the same cases. Any other key, such as "SavePreviewAs",
            // falls through and does nothing.
            switch (((ToolEventArgs)e).Tool.Key)
            {
                
                case "Save":
                    Export_Preview();
                    break;
                case "Print":
                    Copy_Clipboard();
                    break;
            }
        }
        void Export_Preview()
        {
             SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = SelbeZoResourceManager.Instance.GetString("FileDialog_CropBitmapImage");
            // FilterIndex is 1-based, so this mapping (BMP 1, JPG 2, TGA 3, TIFF 4) must follow
            // the order of entries in the FileDialog_CropBitmapImage resource string. Any other
            // format leaves the dialog's default index.
            switch (CurrentProjectStore.sInstance.SettingsProxy.ImageFormat)
            {
                case ImagingFormat.BMP: saveFileDialog.FilterIndex = 1;
                    break;
                case ImagingFormat.JPG: saveFileDialog.FilterIndex = 2;
                    break;
                case ImagingFormat.TGA: saveFileDialog.FilterIndex = 3;
                    break;
                case ImagingFormat.TIFF: saveFileDialog.FilterIndex = 4;
                    break;

            }
           
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

            }
        }
        #endregion
        #region Private Methods
      
        void UpdateScrollBars()
        {
        }

        void UpdatePreviewPanel()
        {
        }

        void Copy_Clipboard()
        {
           

        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, not during
            // finalization.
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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.ButtonTool Save = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Print = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool backgroundColorToolbar = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SavePreviewAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool backGroundClrChange = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool backGroundChooseFromImg = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            this.Vertical = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.Horizontal = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.LabelPosition = new Infragistics.Win.Misc.UltraLabel();
            this.previewPanel = new System.Windows.Forms.Panel();
            this._StampPanel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.StampPanel_Toolbars_Manager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._StampPanel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._StampPanel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._StampPanel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.previewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StampPanel_Toolbars_Manager)).BeginInit();
            this.SuspendLayout();
            // 
            // Vertical
            // 
            this.Vertical.Location = new System.Drawing.Point(-1, 222);
            this.Vertical.Name = "Vertical";
            this.Vertical.NonAutoSize = new System.Drawing.Size(80, 17);
            this.Vertical.Size = new System.Drawing.Size(80, 17);
            this.Vertical.TabIndex = 1;
            // 
            // Horizontal
            // 
            this.Horizontal.Location = new System.Drawing.Point(384, 222);
            this.Horizontal.Name = "Horizontal";
            this.Horizontal.NonAutoSize = new System.Drawing.Size(80, 17);
            this.Horizontal.Size = new System.Drawing.Size(80, 17);
            this.Horizontal.TabIndex = 2;
            // 
            // LabelPosition
            // 
            this.LabelPosition.Location = new System.Drawing.Point(227, 222);
            this.LabelPosition.Name = "LabelPosition";
            this.LabelPosition.Size = new System.Drawing.Size(16, 17);
            this.LabelPosition.TabIndex = 3;
            this.LabelPosition.Text = "LabelPosition";
            // 
            // previewPanel
            // 
            this.previewPanel.Location = new System.Drawing.Point(0, 0);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(536, 201);
            this.previewPanel.TabIndex = 4;
            // 
            // _StampPanel_Toolbars_Dock_Area_Left
            // 
            this._StampPanel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._StampPanel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._StampPanel_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._StampPanel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._StampPanel_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._StampPanel_Toolbars_Dock_Area_Left.Name = "_StampPanel_Toolbars_Dock_Area_Left";
            this._StampPanel_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 203);
            this._StampPanel_Toolbars_Dock_Area_Left.ToolbarsManager = this.StampPanel_Toolbars_Manager;
            // 
            // StampPanel_Toolbars_Manager
            // 
            this.StampPanel_Toolbars_Manager.DesignerFlags = 1;
            this.StampPanel_Toolbars_Manager.DockWithinContainer = this;
            this.StampPanel_Toolbars_Manager.ShowFullMenusDelay = 500;
            this.StampPanel_Toolbars_Manager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            appearance1.Image = ImgIconStrip.SaveBitmap;
            Save.SharedProps.AppearancesLarge.Appearance = appearance1;
            appearance2.Image = ImgIconStrip.ImgSave_Small;
            Save.SharedProps.AppearancesSmall.Appearance = appearance2;
            Save.SharedProps.Caption = "Copy to clipboard";
            appearance3.Image = ImgIconStrip.Printer;
            Print.SharedProps.AppearancesLarge.Appearance = appearance3;
            appearance4.Image = ImgIconStrip.Print_Small;
            Print.SharedProps.AppearancesSmall.Appearance = appearance4;
            Print.SharedProps.Caption = "Copy to clipboard for printing";
            backgroundColorToolbar.SharedProps.Caption = "Export preview as "; 
            backgroundColorToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            backGroundClrChange,
            backGroundChooseFromImg});
            this.StampPanel_Toolbars_Manager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Save,
            Print,
            backgroundColorToolbar});
            this.StampPanel_Toolbars_Manager.ToolClick += new  Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.StampPanel_ToolClick);
            // 
            // _StampPanel_Toolbars_Dock_Area_Right
            // 
            this._StampPanel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._StampPanel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._StampPanel_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._StampPanel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._StampPanel_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(538, 0);
            this._StampPanel_Toolbars_Dock_Area_Right.Name = "_StampPanel_Toolbars_Dock_Area_Right";
            this._StampPanel_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 203);
            this._StampPanel_Toolbars_Dock_Area_Right.ToolbarsManager = this.StampPanel_Toolbars_Manager;
            // 
            // _StampPanel_Toolbars_Dock_Area_Top
            // 
            this._StampPanel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._StampPanel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._StampPanel_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._StampPanel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._StampPanel_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._StampPanel_Toolbars_Dock_Area_Top.Name = "_StampPanel_Toolbars_Dock_Area_Top";
            this._StampPanel_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(538, 0);
            this._StampPanel_Toolbars_Dock_Area_Top.ToolbarsManager = this.StampPanel_Toolbars_Manager;
            // 
            // _StampPanel_Toolbars_Dock_Area_Bottom
            // 
            this._StampPanel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._StampPanel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._StampPanel_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._StampPanel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._StampPanel_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 203);
            this._StampPanel_Toolbars_Dock_Area_Bottom.Name = "_StampPanel_Toolbars_Dock_Area_Bottom";
            this._StampPanel_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(538, 0);
            this._StampPanel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.StampPanel_Toolbars_Manager;
            // 
            // EliLeniStampPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.LabelPosition);
            this.Controls.Add(this.Horizontal);
            this.Controls.Add(this.Vertical);
            this.Controls.Add(this._StampPanel_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._StampPanel_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._StampPanel_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._StampPanel_Toolbars_Dock_Area_Bottom);
            this.Name = "EliLeniStampPanel";
            this.Size = new System.Drawing.Size(538, 203);
            this.previewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StampPanel_Toolbars_Manager)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Class members

        /// <summary>
        /// Holds the room node id whose events trigger a refresh. It starts at 0 and changes only
        /// in CurrentModelIdxChanged.
        /// </summary>
        private int mProjNodeID = 0;
        /// <summary>
        /// Created once in the constructor and bound to previewPanel, Vertical, Horizontal and
        /// LabelPosition.
        /// </summary>
        private PreviewManager mPreviewManager;
        private System.ComponentModel.IContainer components;
        private UltraScrollBar Vertical;
        private UltraScrollBar Horizontal;
        private UltraLabel LabelPosition;
        private System.Windows.Forms.Panel previewPanel;
        private UltraToolbarsManager StampPanel_Toolbars_Manager;
        private UltraToolbarsDockArea _StampPanel_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _StampPanel_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _StampPanel_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _StampPanel_Toolbars_Dock_Area_Bottom;
        #endregion
    }
}
