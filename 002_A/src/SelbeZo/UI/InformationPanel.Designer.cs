namespace SelbeZo.UI
{
    partial class InformationPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportCopyButton");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportDataButton");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("fensterAnzeigenToolStripMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportCopyButton");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportDataButton");
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label2 = new Infragistics.Win.Misc.UltraLabel();
            this.label5 = new Infragistics.Win.Misc.UltraLabel();
            this.label9 = new Infragistics.Win.Misc.UltraLabel();
            this.label12 = new Infragistics.Win.Misc.UltraLabel();
            this.label15 = new Infragistics.Win.Misc.UltraLabel();
            this.cb_AvailableRooms = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cb_ProjectsInRoom = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lb_NodeDescription = new System.Windows.Forms.Label();
            this.lb_NodeName = new System.Windows.Forms.Label();
            this.lb_ProjectName = new System.Windows.Forms.Label();
            this.lb_RoomName = new System.Windows.Forms.Label();
            this.lb_SceneName = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label25 = new Infragistics.Win.Misc.UltraLabel();
            this.label22 = new Infragistics.Win.Misc.UltraLabel();
            this.label24 = new Infragistics.Win.Misc.UltraLabel();
            this.label20 = new Infragistics.Win.Misc.UltraLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label17 = new Infragistics.Win.Misc.UltraLabel();
            this.label18 = new Infragistics.Win.Misc.UltraLabel();
            this.label19 = new Infragistics.Win.Misc.UltraLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label21 = new Infragistics.Win.Misc.UltraLabel();
            this.label23 = new Infragistics.Win.Misc.UltraLabel();
            this.label26 = new Infragistics.Win.Misc.UltraLabel();
            this.VscrollImage = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.HscrollImage = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.labelScrollStatus = new Infragistics.Win.Misc.UltraLabel();
            this.m_toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cb_AvailableRooms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ProjectsInRoom)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VscrollImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HscrollImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_toolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // cb_AvailableRooms
            // 
            appearance1.BorderColor = System.Drawing.Color.Gray;
            this.cb_AvailableRooms.Appearance = appearance1;
            appearance2.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
            this.cb_AvailableRooms.ButtonAppearance = appearance2;
            this.cb_AvailableRooms.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            resources.ApplyResources(this.cb_AvailableRooms, "cb_AvailableRooms");
            this.cb_AvailableRooms.Name = "cb_AvailableRooms";
            this.cb_AvailableRooms.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cb_AvailableRooms.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // cb_ProjectsInRoom
            // 
            appearance3.BorderColor = System.Drawing.Color.Gray;
            this.cb_ProjectsInRoom.Appearance = appearance3;
            appearance4.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance4.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
            this.cb_ProjectsInRoom.ButtonAppearance = appearance4;
            this.cb_ProjectsInRoom.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            resources.ApplyResources(this.cb_ProjectsInRoom, "cb_ProjectsInRoom");
            this.cb_ProjectsInRoom.Name = "cb_ProjectsInRoom";
            this.cb_ProjectsInRoom.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cb_ProjectsInRoom.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lb_NodeDescription, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cb_ProjectsInRoom, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.label15, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.cb_AvailableRooms, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lb_NodeName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lb_ProjectName, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lb_RoomName, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lb_SceneName, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.label16, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.label25, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.label22, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.label24, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.label20, 0, 17);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 18);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lb_NodeDescription
            // 
            resources.ApplyResources(this.lb_NodeDescription, "lb_NodeDescription");
            this.lb_NodeDescription.MaximumSize = new System.Drawing.Size(200, 0);
            this.lb_NodeDescription.Name = "lb_NodeDescription";
            // 
            // lb_NodeName
            // 
            resources.ApplyResources(this.lb_NodeName, "lb_NodeName");
            this.lb_NodeName.MaximumSize = new System.Drawing.Size(200, 0);
            this.lb_NodeName.Name = "lb_NodeName";
            // 
            // lb_ProjectName
            // 
            resources.ApplyResources(this.lb_ProjectName, "lb_ProjectName");
            this.lb_ProjectName.MaximumSize = new System.Drawing.Size(200, 0);
            this.lb_ProjectName.Name = "lb_ProjectName";
            // 
            // lb_RoomName
            // 
            this.lb_RoomName.AutoEllipsis = true;
            resources.ApplyResources(this.lb_RoomName, "lb_RoomName");
            this.lb_RoomName.MaximumSize = new System.Drawing.Size(200, 0);
            this.lb_RoomName.Name = "lb_RoomName";
            // 
            // lb_SceneName
            // 
            resources.ApplyResources(this.lb_SceneName, "lb_SceneName");
            this.lb_SceneName.MaximumSize = new System.Drawing.Size(200, 0);
            this.lb_SceneName.Name = "lb_SceneName";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.MaximumSize = new System.Drawing.Size(200, 0);
            this.label16.Name = "label16";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label17);
            this.panel4.Controls.Add(this.label18);
            this.panel4.Controls.Add(this.label19);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "";
            this.label18.Appearance = appearance5;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label21);
            this.panel3.Controls.Add(this.label23);
            this.panel3.Controls.Add(this.label26);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label23
            // 
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "";
            this.label23.Appearance = appearance6;
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // VscrollImage
            // 
            resources.ApplyResources(this.VscrollImage, "VscrollImage");
            this.VscrollImage.Name = "VscrollImage";
            this.VscrollImage.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // HscrollImage
            // 
            resources.ApplyResources(this.HscrollImage, "HscrollImage");
            this.HscrollImage.Name = "HscrollImage";
            this.HscrollImage.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // labelScrollStatus
            // 
            resources.ApplyResources(this.labelScrollStatus, "labelScrollStatus");
            this.labelScrollStatus.Name = "labelScrollStatus";
            // 
            // m_toolbarsManager
            // 
            this.m_toolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.False;
            this.m_toolbarsManager.DesignerFlags = 1;
            this.m_toolbarsManager.DockWithinContainer = this;
            appearance7.BackColor = System.Drawing.Color.White;
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(255, 224, 100);
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(88, 89, 91);
            appearance7.ForeColor = System.Drawing.Color.Black;
            this.m_toolbarsManager.MenuSettings.HotTrackAppearance = appearance7;
            appearance8.BackColor = System.Drawing.Color.FromArgb(228, 228, 228);
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(187, 187, 187);
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.m_toolbarsManager.MenuSettings.IconAreaAppearance = appearance8;
            appearance9.BackColor = System.Drawing.Color.LightGray;
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(236, 236, 236);
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.m_toolbarsManager.MenuSettings.SideStripAppearance = appearance9;
            this.m_toolbarsManager.ShowFullMenusDelay = 500;
            this.m_toolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            resources.ApplyResources(buttonTool1.SharedPropsInternal, "buttonTool1.SharedPropsInternal");
            buttonTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            buttonTool2.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4});
            popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
            this.m_toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            popupMenuTool1});
            this.m_toolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.CopyInformationToClipboard);
            // 
            // InformationPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.labelScrollStatus);
            this.Controls.Add(this.HscrollImage);
            this.Controls.Add(this.VscrollImage);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "InformationPanel";
            ((System.ComponentModel.ISupportInitialize)(this.cb_AvailableRooms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ProjectsInRoom)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VscrollImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HscrollImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_toolbarsManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private Infragistics.Win.Misc.UltraLabel label2;
        private Infragistics.Win.Misc.UltraLabel label5;
        private Infragistics.Win.Misc.UltraLabel label9;
        private Infragistics.Win.Misc.UltraLabel label12;
        private Infragistics.Win.Misc.UltraLabel label15;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cb_AvailableRooms;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cb_ProjectsInRoom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lb_NodeName;
        private System.Windows.Forms.Label lb_NodeDescription;
        private System.Windows.Forms.Label lb_ProjectName;
        private System.Windows.Forms.Label lb_RoomName;
        private System.Windows.Forms.Label lb_SceneName;
        private System.Windows.Forms.Label label16;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager m_toolbarsManager;
        private Infragistics.Win.Misc.UltraLabel label25;
        private Infragistics.Win.Misc.UltraLabel label22;
        private Infragistics.Win.Misc.UltraLabel label24;
        private Infragistics.Win.Misc.UltraLabel label20;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraLabel label18;
        private Infragistics.Win.Misc.UltraLabel label19;
        private Infragistics.Win.Misc.UltraLabel label23;
        private Infragistics.Win.Misc.UltraLabel label26;
        private Infragistics.Win.Misc.UltraLabel label17;
        private Infragistics.Win.Misc.UltraLabel label21;
        private Infragistics.Win.Misc.UltraLabel labelScrollStatus;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar HscrollImage;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar VscrollImage;
    }
}
