/*
 * Shows the zoomlines of one luminairing tub as a left-to-right strip of LuminaireController
 * panels inside sPnl, and exports a picture of that strip from a toolbar. CreateZoomlinePanel
 * picks the tub, and RebuildControllers replaces every child of sPnl from LuminaireConfiguration.
 * After that, ProjectNotifier and configuration events add, remove or hide controllers as the
 * project changes. UpdateVisibleControlPositions packs the children side by side after each
 * change. sPanel_SizeChanged stretches or shrinks their heights. GetClipboardData composes a
 * bitmap of the visible parts for the clipboard or for a file.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using SelbeZo;
using SelbeZo.Data;
using SelbeZo.Data.UI;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using ObjectModifiedEventArgs = A.CL;
using ConfigurationChangedEventArgs = A.DL;
using DisplayModeEventArgs = System.EventArgs;
using DisplayConfig = A.HD;


#endregion


namespace SelbeZo.UI
{
    public partial class ControlPanel : UserControl
    {
        private System.ComponentModel.IContainer components;
        private UltraToolbarsManager toolbarConfigurationImages;
        private UltraToolbarsDockArea _ControlPanel_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _ControlPanel_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsDockArea _ControlPanel_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _ControlPanel_Toolbars_Dock_Area_Right;
        private Panel sPnl;
        private UltraLabel lblPlaceholder;
        private UltraScrollBar hScrollbar;
        private UltraScrollBar vScrollbar;
        /// <summary>
        /// Index of the tub whose zoomlines are shown; -1 until CreateZoomlinePanel is called. Add
        /// and remove events act only when their TubeIndex equals this value.
        /// </summary>
        private int luminairingTubeIndex = -1;
        private PanelScroller scroller;
        /// <summary>
        /// Raised after a controller's close request has been passed to LuminaireConfiguration,
        /// with the same sender and arguments.
        /// </summary>
        public  EventHandler<ObjectModifiedEventArgs> LuminaireClosed = null;

        /// <summary>
        /// Singleton subscriptions are skipped in design mode, and Dispose mirrors that check so it
        /// only removes what was added here.
        /// </summary>
        public ControlPanel()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the "popupConfiguration" tool is created
            // there.
            toolbarConfigurationImages.SetContextMenuUltra(this, "popupConfiguration");
            if (!Constants.IsDesignMode())
            {
                ProjectNotifier.Current.ObjectAdded += Notifier_ObjectAdded;
                ProjectNotifier.Current.ObjectRemoved += Notifier_ObjectRemoved;
                ProjectNotifier.Current.DisplayModeChanged += Notifier_DisplayModeChanged;
                LuminaireConfiguration.Current.ConfigurationChanged += Configuration_Changed;
            }

            // The scroller needs the controls built by InitializeComponent. StretchThreshold is
            // compared against this control's height in sPanel_SizeChanged.
            this.scroller = new PanelScroller(this, sPnl, hScrollbar, vScrollbar, lblPlaceholder);
            this.scroller.StretchThreshold = 200;
            sPnl.SizeChanged += new EventHandler(sPanel_SizeChanged);
        }

        
        /// <summary>
        /// The static notifiers hold references to these handlers, so unsubscribing here keeps them
        /// from calling into a disposed control.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if( disposing )
            {
                if (!Constants.IsDesignMode())
                {
                    ProjectNotifier.Current.ObjectAdded -= Notifier_ObjectAdded;
                    ProjectNotifier.Current.ObjectRemoved -= Notifier_ObjectRemoved;
                    ProjectNotifier.Current.DisplayModeChanged -= Notifier_DisplayModeChanged;
                    LuminaireConfiguration.Current.ConfigurationChanged -= Configuration_Changed;
                }
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// The tool keys "clipboardExport" and "saveImage" are matched as strings in
        /// toolbarConfigurationImages_ToolClick. The popup menu holds its own tools with the same
        /// keys, so both routes run the same action.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("clipboardExport");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("saveImage");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("popupConfiguration");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("clipboardExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("saveImage");
            this.sPnl = new System.Windows.Forms.Panel();
            this.vScrollbar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.hScrollbar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.lblPlaceholder = new Infragistics.Win.Misc.UltraLabel();
            this._ControlPanel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolbarConfigurationImages = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ControlPanel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlPanel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlPanel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarConfigurationImages)).BeginInit();
            this.SuspendLayout();
            // 
            // sPnl
            // 
            resources.ApplyResources(this.sPnl, "sPnl");
            this.sPnl.Name = "sPnl";
            // 
            // vScrollbar
            // 
            resources.ApplyResources(this.vScrollbar, "vScrollbar");
            this.vScrollbar.Name = "vScrollbar";
            this.vScrollbar.NonAutoSize = new System.Drawing.Size(80, 16);
            this.vScrollbar.ScrollBarInfo.Enabled = true;
            this.vScrollbar.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.vScrollbar.ScrollBarInfo.SetFocusOnClick = true;
            // 
            // hScrollbar
            // 
            resources.ApplyResources(this.hScrollbar, "hScrollbar");
            this.hScrollbar.Name = "hScrollbar";
            this.hScrollbar.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // lblPlaceholder
            // 
            appearance1.BackColor = System.Drawing.Color.LightGray;
            this.lblPlaceholder.Appearance = appearance1;
            resources.ApplyResources(this.lblPlaceholder, "lblPlaceholder");
            this.lblPlaceholder.Name = "lblPlaceholder";
            // 
            // _ControlPanel_Toolbars_Dock_Area_Top
            // 
            this._ControlPanel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlPanel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._ControlPanel_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ControlPanel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ControlPanel_Toolbars_Dock_Area_Top, "_ControlPanel_Toolbars_Dock_Area_Top");
            this._ControlPanel_Toolbars_Dock_Area_Top.Name = "_ControlPanel_Toolbars_Dock_Area_Top";
            this._ControlPanel_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolbarConfigurationImages;
            // 
            // toolbarConfigurationImages
            // 
            this.toolbarConfigurationImages.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.False;
            this.toolbarConfigurationImages.DesignerFlags = 1;
            this.toolbarConfigurationImages.DockWithinContainer = this;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(255, 224, 100);
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.Color.FromArgb(88, 89, 91);
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.toolbarConfigurationImages.MenuSettings.HotTrackAppearance = appearance2;
            appearance3.BackColor = System.Drawing.Color.FromArgb(228, 228, 228);
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(187, 187, 187);
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.toolbarConfigurationImages.MenuSettings.IconAreaAppearance = appearance3;
            this.toolbarConfigurationImages.ShowFullMenusDelay = 500;
            this.toolbarConfigurationImages.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            appearance4.Image = global::SelbeZo.Properties.Resources.ClipboardLarge;
            buttonTool1.SharedProps.AppearancesLarge.Appearance = appearance4;
            appearance5.Image = global::SelbeZo.Properties.Resources.ClipboardSmall;
            buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool1.SharedProps.Caption = resources.GetString("clipboardExport.SharedProps.Caption");
            appearance6.Image = global::SelbeZo.Properties.Resources.SaveImageLarge;
            buttonTool2.SharedProps.AppearancesLarge.Appearance = appearance6;
            appearance7.Image = global::SelbeZo.Properties.Resources.SaveImageSmall;
            buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance7;
            buttonTool2.SharedProps.Caption = resources.GetString("saveImage.SharedProps.Caption");
            popupMenuTool1.SharedProps.Caption = resources.GetString("popupConfiguration.SharedProps.Caption");
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4});
            this.toolbarConfigurationImages.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            popupMenuTool1});
            this.toolbarConfigurationImages.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.toolbarConfigurationImages_ToolClick);
            // 
            // _ControlPanel_Toolbars_Dock_Area_Bottom
            // 
            this._ControlPanel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlPanel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._ControlPanel_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ControlPanel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ControlPanel_Toolbars_Dock_Area_Bottom, "_ControlPanel_Toolbars_Dock_Area_Bottom");
            this._ControlPanel_Toolbars_Dock_Area_Bottom.Name = "_ControlPanel_Toolbars_Dock_Area_Bottom";
            this._ControlPanel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolbarConfigurationImages;
            // 
            // _ControlPanel_Toolbars_Dock_Area_Left
            // 
            this._ControlPanel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlPanel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._ControlPanel_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ControlPanel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ControlPanel_Toolbars_Dock_Area_Left, "_ControlPanel_Toolbars_Dock_Area_Left");
            this._ControlPanel_Toolbars_Dock_Area_Left.Name = "_ControlPanel_Toolbars_Dock_Area_Left";
            this._ControlPanel_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolbarConfigurationImages;
            // 
            // _ControlPanel_Toolbars_Dock_Area_Right
            // 
            this._ControlPanel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlPanel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._ControlPanel_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ControlPanel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ControlPanel_Toolbars_Dock_Area_Right, "_ControlPanel_Toolbars_Dock_Area_Right");
            this._ControlPanel_Toolbars_Dock_Area_Right.Name = "_ControlPanel_Toolbars_Dock_Area_Right";
            this._ControlPanel_Toolbars_Dock_Area_Right.ToolbarsManager = this.toolbarConfigurationImages;
            // 
            // ControlPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.Controls.Add(this.lblPlaceholder);
            this.Controls.Add(this.hScrollbar);
            this.Controls.Add(this.vScrollbar);
            this.Controls.Add(this.sPnl);
            this.Controls.Add(this._ControlPanel_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ControlPanel_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._ControlPanel_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ControlPanel_Toolbars_Dock_Area_Right);
            this.Name = "ControlPanel";
            ((System.ComponentModel.ISupportInitialize)(this.toolbarConfigurationImages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Zoomline pane management

        /// <summary>
        /// Every configuration change discards and recreates all controllers rather than patching
        /// them.
        /// </summary>
        private void Configuration_Changed(object sender, ConfigurationChangedEventArgs e)
        {
            RebuildControllers();
        }
        
        public void CreateZoomlinePanel(int tubeIndex)
        {
            CreateZoomlinePanel(tubeIndex, false);
        }
        
        /// <summary>
        /// Clears the selection. With suppressRebuild the old controllers stay in sPnl until a
        /// later rebuild, such as one triggered by Configuration_Changed.
        /// </summary>
        public void CreateZoomlinePanel(int tubeIndex, bool suppressRebuild)
        {
            luminairingTubeIndex = tubeIndex;
            selRefId = 0;

            if (!suppressRebuild)
            {
                RebuildControllers();
            }
        }

        /// <summary>
        /// The control is hidden and layout suspended while children are swapped, so the
        /// intermediate states are not laid out or shown.
        /// </summary>
        private void RebuildControllers()
        {
            Visible = false;
            SuspendLayout();

            Control c;
            // Iterates backwards because each Remove shifts the indexes of later children. The
            // Resize hook is detached before Dispose so a disposed controller cannot trigger a
            // relayout.
            for (int i = sPnl.Controls.Count - 1; i >= 0; i--)
            {
                c = sPnl.Controls[i];
                c.Resize -= new EventHandler(UpdateVisibleControlPositions);
                sPnl.Controls.Remove(c);
                c.Dispose();
                c = null;
            }
            sPnl.Controls.Clear();

            LuminairingTub tub = LuminaireConfiguration.Current.GetTub(luminairingTubeIndex);
            if (tub != null)
            {
                // AddLuminaireController returns null for luminaires already configured elsewhere,
                // so the strip can hold fewer controllers than tub.Zoomlines.
                for (int i = 0; i < tub.Zoomlines.Count; i++)
                {
                    int id = tub.Zoomlines[i].Id;
                    LuminaireController lc = AddLuminaireController(luminairingTubeIndex, id);
                }
            }

            UpdateVisibleControlPositions(this, EventArgs.Empty);

            ResumeLayout();
            Visible = true;
        }

        /// <summary>
        /// Returns null, adding nothing, when LuminaireConfiguration already has this luminaire
        /// configured, so callers must check for null.
        /// </summary>
        private LuminaireController AddLuminaireController(int tubeIndex, int luminaireId)
        {
            // Do not add luminaires that are already configured.
            if (LuminaireConfiguration.Current.FindConfiguredLuminaire(luminaireId) != null)
                return null;

            LuminaireController luminaireScr = LuminaireControllerFactory.Create(luminairingTubeIndex, luminaireId);
            // Height is limited to 200–350 and width to 1000. The Resize hook repacks the strip
            // whenever a controller changes size.
            luminaireScr.MinimumSize = new Size(0, 200);
            luminaireScr.MaximumSize = new Size(1000, 350);
            luminaireScr.Resize += new EventHandler(UpdateVisibleControlPositions);
            luminaireScr.CloseRequested += new EventHandler<ObjectModifiedEventArgs>(LuminaireController_Close);
            luminaireScr.Enter += new EventHandler(LuminaireController_Enter);

            sPnl.Controls.Add(luminaireScr);;

            return luminaireScr;
        }

        /// <summary>
        /// Only acts when the event's tub is the one shown. Every child is cast to
        /// LuminaireController, so sPnl must contain nothing else.
        /// </summary>
        private void CloseLuminaireById(int tubeIndex, int luminaireId)
        {
            if (tubeIndex == luminairingTubeIndex)
            {
                foreach (Control c in sPnl.Controls)
                {
                    if (((LuminaireController)c).RefId == luminaireId)
                    {
                        c.Resize -= new EventHandler(UpdateVisibleControlPositions);
                        sPnl.Controls.Remove(c);
                        c.Dispose();
                        // Leaving the loop right after Remove avoids continuing to enumerate a
                        // collection that has just changed.
                        break;
                    }
                }
            }
        }


        private void LuminaireController_Enter(object sender, EventArgs e)
        {
            int curRefId = (sender as LuminaireController).RefId;
        }

        /// <summary>
        /// The controller is not removed here. It is closed in LuminaireConfiguration first, and
        /// then outside listeners are notified.
        /// </summary>
        private void LuminaireController_Close(object sender, ObjectModifiedEventArgs e)
        {
            LuminaireConfiguration.Current.CloseLuminaire((sender as LuminaireController).RefId);

            // pass the close-event to the outside
            if (LuminaireClosed != null)
                LuminaireClosed(sender, e);
        }

        private void Notifier_ObjectAdded(object sender, ObjectModifiedEventArgs e)
        {
            if (e.TubeIndex == luminairingTubeIndex)
            {
                SuspendLayout();
                // A null result (already configured) leaves the strip unchanged.
                LuminaireController c = AddLuminaireController(luminairingTubeIndex, e.ObjectId);
                if (c != null)
                {
                    // Moving the new controller to index 0 makes it the leftmost one, because
                    // UpdateVisibleControlPositions places children in collection order.
                    sPnl.Controls.SetChildIndex(c, 0);
                    UpdateVisibleControlPositions(this, EventArgs.Empty);
                }
                ResumeLayout();
            }
        }

        private void Notifier_ObjectRemoved(object sender, ObjectModifiedEventArgs e)
        {
            CloseLuminaireById(e.TubeIndex, e.ObjectId);
            UpdateVisibleControlPositions(this, EventArgs.Empty );
        }

        // sets corresponding zoomline selected
        public void SetSelected(int zoomlineIndex)
        {
            // A RefId of 0 means nothing is selected, so SetSelected(0) only clears the previous
            // selection. Controllers are matched by RefId, not by position.
            if (selRefId != 0)
            {
                foreach (Control c in sPnl.Controls)
                {
                    if (((LuminaireController)c).RefId == selRefId)
                    {
                        ((LuminaireController)c).IsSelected = false;
                        break;
                    }
                }
            }

            selRefId = zoomlineIndex;

            if (selRefId != 0)
            {
                foreach (Control c in sPnl.Controls)
                {
                    if (((LuminaireController)c).RefId == selRefId)
                    {
                        ((LuminaireController)c).IsSelected = true;
                        // Scrolls sPnl so the newly selected controller becomes visible.
                        sPnl.ScrollControlIntoView(c);
                        break;
                    }
                }
            }
        }

        private void Notifier_DisplayModeChanged(object sender, DisplayModeEventArgs e)
        {
            // A hidden panel skips the update. Each controller is shown only when neither overview
            // nor full-screen mode is active.
            if (this.Visible)
            {
                SuspendLayout();
                foreach (Control c in sPnl.Controls)
                {
                    c.Visible = !Configurator.Current.IsOverviewMode && !Configurator.Current.IsFullScreenMode;
                }
                ResumeLayout();
            }
        }
        #endregion

        #region Copies zoomline image to clipboard

        private void toolbarConfigurationImages_ToolClick(object sender, ToolClickEventArgs e)
        {
            if (e.Tool.Key == "clipboardExport")
            {
                CopyImageToClipBoard();
            }
            else if (e.Tool.Key == "saveImage")
            {
                SaveClipboardContentsToFile();
            }
        }

        /// <summary>
        /// Renders a fresh bitmap with GetClipboardData rather than reading the clipboard, hands it
        /// to the Configurator, then disposes it.
        /// </summary>
        private void SaveClipboardContentsToFile()
        {
            Bitmap zlBmp = GetClipboardData();

            Configurator.Current.SaveImageToFile(zlBmp);

            zlBmp.Dispose();
        }

        private void CopyImageToClipBoard()
        {
            Bitmap zlBmp = GetClipboardData();

            Clipboard.SetImage(zlBmp);

            zlBmp.Dispose();
        }
        
        /// <summary>
        /// Builds the export image according to the configured CopyMode. Any other mode returns
        /// null.
        /// </summary>
        private Bitmap GetClipboardData()
        {
            Bitmap copyOfTiledImage = null;
            
            switch (DisplayConfig.Instance.Settings.CopyMode)
            {
                case CopyMode.Content:
                    #region Clipboard contains configurator contents

                    // Content mode gives an image the size of this control. The grey fill matches
                    // this control's BackColor, so areas not covered by a child look as they do on
                    // screen.
                    copyOfTiledImage = new Bitmap(this.Width, this.Height);

                    // draw backround panel
                    Graphics controlGraphics = Graphics.FromImage(copyOfTiledImage);
                    SolidBrush backgroundBrush = new SolidBrush(Color.FromArgb(150, 150, 150));
                    // On a fresh Graphics from a bitmap, ClipBounds covers the whole bitmap.
                    controlGraphics.FillRectangle(backgroundBrush, controlGraphics.ClipBounds);
                    backgroundBrush.Dispose();
                    controlGraphics.Dispose();

                    // draw scroll controls, and panel
                    Graphics tileGraphics = Graphics.FromImage(copyOfTiledImage);

                    Bitmap tmpBmp;
                    // Each part is drawn into its own temporary bitmap and pasted at its Location,
                    // which is relative to this control, so the parts land where they appear on
                    // screen. The try/finally disposes the temporary bitmap even if drawing
                    // throws.
                    tmpBmp = new Bitmap(sPnl.Width, sPnl.Height);
                    try
                    {
                        sPnl.DrawToBitmap(tmpBmp, new Rectangle(0, 0, sPnl.Width, sPnl.Height));
                        tileGraphics.DrawImage(tmpBmp, new Point(sPnl.Location.X, sPnl.Location.Y));
                    }
                    finally
                    {
                        if (tmpBmp != null)
                            tmpBmp.Dispose();
                    }

                    
                    // Hidden parts are skipped. sPnl itself is always drawn.
                    if (lblPlaceholder.Visible)
                    {
                        tmpBmp = new Bitmap(lblPlaceholder.Width, lblPlaceholder.Height);
                        try
                        {
                            lblPlaceholder.DrawToBitmap(tmpBmp, new Rectangle(0, 0, lblPlaceholder.Width, lblPlaceholder.Height));
                            tileGraphics.DrawImage(tmpBmp, new Point(lblPlaceholder.Location.X, lblPlaceholder.Location.Y));
                        }
                        finally
                        {
                            if (tmpBmp != null)
                                tmpBmp.Dispose();
                        }
                    }



                    if (hScrollbar.Visible)
                    {
                        tmpBmp = new Bitmap(hScrollbar.Width, hScrollbar.Height);
                        try
                        {
                            hScrollbar.DrawToBitmap(tmpBmp, new Rectangle(0, 0, hScrollbar.Width, hScrollbar.Height));
                            tileGraphics.DrawImage(tmpBmp, new Point(hScrollbar.Location.X, hScrollbar.Location.Y));
                        }
                        finally
                        {
                            if (tmpBmp != null)
                                tmpBmp.Dispose();
                        }
                    }


                    if (vScrollbar.Visible)
                    {
                        tmpBmp = new Bitmap(vScrollbar.Width, vScrollbar.Height);
                        try
                        {
                            vScrollbar.DrawToBitmap(tmpBmp, new Rectangle(0, 0, vScrollbar.Width, vScrollbar.Height));
                            tileGraphics.DrawImage(tmpBmp, new Point(vScrollbar.Location.X, vScrollbar.Location.Y));
                        }
                        finally
                        {
                            if (tmpBmp != null)
                                tmpBmp.Dispose();
                        }
                    }

                    tileGraphics.Dispose();
                    #endregion
                    break;

                case CopyMode.Complete:
                    #region Clipboard contains complete application

                    // Complete mode uses the whole dock pane hosting this control, including the
                    // pane's own frame drawn by pane.Element.
                    DockableControlPane pane = MainForm.Instance.DockManager.PaneFromControl(this);

                    copyOfTiledImage = new Bitmap(pane.ActualSize.Width, pane.ActualSize.Height);

                    Graphics g = Graphics.FromImage(copyOfTiledImage);

                    pane.Element.Draw(g, new Rectangle(0, 0, pane.ActualSize.Width, pane.ActualSize.Height), true, AlphaBlendMode.Disabled);

                    // Places this control at the bottom of the pane image. For example, a
                    // 400-pixel pane and a 382-pixel control give y = 18.
                    DrawToBitmap(copyOfTiledImage, new Rectangle(0, pane.ActualSize.Height - this.Size.Height, this.Width, this.Height));


                    Bitmap tmpBmp2;

                    if (lblPlaceholder.Visible)
                    {
                        tmpBmp2 = new Bitmap(lblPlaceholder.Width, lblPlaceholder.Height);
                        try
                        {
                            lblPlaceholder.DrawToBitmap(tmpBmp2, new Rectangle(0, 0, lblPlaceholder.Width, lblPlaceholder.Height));
                            // The fixed 18-pixel offset lines the redrawn parts up with the copy
                            // drawn above only when the pane is exactly 18 pixels taller than this
                            // control.
                            g.DrawImage(tmpBmp2, new Point(lblPlaceholder.Location.X, lblPlaceholder.Location.Y + 18));
                        }
                        finally
                        {
                            if (tmpBmp2 != null)
                                tmpBmp2.Dispose();
                        }
                    }


                    if (hScrollbar.Visible)
                    {
                        tmpBmp2 = new Bitmap(hScrollbar.Width, hScrollbar.Height);
                        try
                        {
                            hScrollbar.DrawToBitmap(tmpBmp2, new Rectangle(0, 0, hScrollbar.Width, hScrollbar.Height));
                            g.DrawImage(tmpBmp2, new Point(hScrollbar.Location.X, 18+hScrollbar.Location.Y));
                        }
                        finally
                        {
                            if (tmpBmp2 != null)
                                tmpBmp2.Dispose();
                        }
                    }


                    if (vScrollbar.Visible)
                    {
                        tmpBmp2 = new Bitmap(vScrollbar.Width, vScrollbar.Height);
                        try
                        {
                            vScrollbar.DrawToBitmap(tmpBmp2, new Rectangle(0, 0, vScrollbar.Width, vScrollbar.Height));
                            g.DrawImage(tmpBmp2, new Point(vScrollbar.Location.X, 18 + vScrollbar.Location.Y));
                        }
                        finally
                        {
                            if (tmpBmp2 != null)
                                tmpBmp2.Dispose();
                        }
                    }


                    g.Dispose();
                    #endregion
                    break;
            } // switch


            return copyOfTiledImage;
        }

        #endregion
       

        #region Logic: Uptade control positions

        /// <summary>
        /// Packs controllers edge to edge in collection order. For example, widths 300 and 250 give
        /// Left values 0 and 300, with the next one at 550. Only Left is changed, and sender and e
        /// are ignored, so it works as both an event handler and a direct call.
        /// </summary>
        private void UpdateVisibleControlPositions(object sender, EventArgs e)
        {
            for (int i = 0; i < sPnl.Controls.Count; i++)
            {
                if (i > 0)
                {
                    sPnl.Controls[i].Left = sPnl.Controls[i - 1].Right;
                }
                else
                {
                    sPnl.Controls[i].Left = 0;
                }
            }
        }

        #endregion


        #region Control Resizing

        private void sPanel_SizeChanged(object sender, EventArgs e)
        {
            // Returns early while no scroller exists.
            if (scroller == null)
                return;

            sPnl.SuspendLayout();
            // Uses this control's height, not sPnl's. At 250 each child takes sPnl's height, which
            // WinForms then clamps to the controller's 200–350 limits. At 200 or below each child
            // returns to its MinimumSize height.
            if (this.Height > scroller.StretchThreshold)
            {
                foreach (Control c in sPnl.Controls)
                {
                    c.Height = sPnl.Height;
                }
            }
            else
            {
                foreach (Control c in sPnl.Controls)
                {
                    // This cast requires every child of sPnl to be a LuminaireController.
                    c.Height = ((LuminaireController)c).MinimumSize.Height;
                }
            }
            sPnl.ResumeLayout();
        }

        #endregion

        internal void ApplyToolbarStyle()
        {
            this.SuspendLayout();
            // Layout is suspended so the style change is applied in one layout pass.
            ToolbarStyler.Apply(this, toolbarConfigurationImages);
            this.ResumeLayout();
        }

        /// <summary>
        /// RefId of the selected controller, 0 for none. It is reset by CreateZoomlinePanel and
        /// changed by SetSelected.
        /// </summary>
        private int selRefId = 0;
    }
}
