namespace SelbeZo.UI
{
    partial class InspectorPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InspectorPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab13 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab14 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab15 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab16 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab17 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab18 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab19 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab20 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab21 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab22 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab23 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.inputPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.generalProps = new SelbeZo.UI.GeneralProperties();
            this.localSettingsPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.localSettingsControl = new SelbeZo.UI.LocalSettings();
            this.luminairePageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.luminairePropsControl = new SelbeZo.UI.PowerProperties();
            this.lightDistributionPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lightDistributionViewer = new SelbeZo.UI.LightDistributionProperties();
            this.leniPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.leniProps = new SelbeZo.UI.LeniProperties();
            this.adressPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.contactProps = new SelbeZo.UI.ContactProperties();
            this.contactPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.contactPropsRoom = new SelbeZo.UI.ContactProperties();
            this.buildingPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.roomDetailsControl = new SelbeZo.UI.RoomDetailsProperties();
            this.roomAdressPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.roomAddressProps = new SelbeZo.UI.RoomAddressProperties();
            this.imagesPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.imagesViewer = new SelbeZo.UI.ImagesProperties();
            this.photometricPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.photoPropsControl = new SelbeZo.UI.LuminaireProperties();
            this.generalAddressPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.addressProps = new SelbeZo.UI.AddressProperties();
            this.timesPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.timesProps = new SelbeZo.UI.TimesProperties();
            this.conditionsPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.condProps = new SelbeZo.UI.ConditionsProperties();
            this.timelineSettingsPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.timelineSettProps = new SelbeZo.UI.TimelineSettingsProperties();
            this.staticScenePageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.controlProps = new SelbeZo.UI.ControlProperties();
            this.dynamicScenePageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.timelineProps = new SelbeZo.UI.TimelineProperties();
            this.calcPlanePageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.calcPlaneProps = new SelbeZo.UI.CalculationPlaneProperties();
            this.createDynScenesPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.createDynScenesProps = new SelbeZo.UI.CreateDynamicSceneProperties();
            this.eliLeniPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.eliLeniProps = new SelbeZo.UI.EliLeniProperties();
            this.mappingPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mappingPropsControl = new SelbeZo.UI.MappingProperties();
            this.facadeBackgroundPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.facadeBackgroundViewer = new SelbeZo.UI.FacadeBackgroundProperties();
            this.facadeInstancePageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.facadeInstPropsControl = new SelbeZo.UI.FacadeBackgroundInstanceProperties();
            this.ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.inputPageControl.SuspendLayout();
            this.localSettingsPageControl.SuspendLayout();
            this.luminairePageControl.SuspendLayout();
            this.lightDistributionPageControl.SuspendLayout();
            this.leniPageControl.SuspendLayout();
            this.adressPageControl.SuspendLayout();
            this.contactPageControl.SuspendLayout();
            this.buildingPageControl.SuspendLayout();
            this.roomAdressPageControl.SuspendLayout();
            this.imagesPageControl.SuspendLayout();
            this.photometricPageControl.SuspendLayout();
            this.generalAddressPageControl.SuspendLayout();
            this.timesPageControl.SuspendLayout();
            this.conditionsPageControl.SuspendLayout();
            this.timelineSettingsPageControl.SuspendLayout();
            this.staticScenePageControl.SuspendLayout();
            this.dynamicScenePageControl.SuspendLayout();
            this.calcPlanePageControl.SuspendLayout();
            this.createDynScenesPageControl.SuspendLayout();
            this.eliLeniPageControl.SuspendLayout();
            this.mappingPageControl.SuspendLayout();
            this.facadeBackgroundPageControl.SuspendLayout();
            this.facadeInstancePageControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
            this.ultraTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // inputPageControl
            // 
            this.inputPageControl.Controls.Add(this.generalProps);
            resources.ApplyResources(this.inputPageControl, "inputPageControl");
            this.inputPageControl.Name = "inputPageControl";
            // 
            // generalProps
            // 
            resources.ApplyResources(this.generalProps, "generalProps");
            this.generalProps.Name = "generalProps";
            // 
            // localSettingsPageControl
            // 
            this.localSettingsPageControl.Controls.Add(this.localSettingsControl);
            resources.ApplyResources(this.localSettingsPageControl, "localSettingsPageControl");
            this.localSettingsPageControl.Name = "localSettingsPageControl";
            // 
            // localSettingsControl
            // 
            resources.ApplyResources(this.localSettingsControl, "localSettingsControl");
            this.localSettingsControl.LockEventHappened = false;
            this.localSettingsControl.Name = "localSettingsControl";
            // 
            // luminairePageControl
            // 
            this.luminairePageControl.Controls.Add(this.luminairePropsControl);
            resources.ApplyResources(this.luminairePageControl, "luminairePageControl");
            this.luminairePageControl.Name = "luminairePageControl";
            // 
            // luminairePropsControl
            // 
            resources.ApplyResources(this.luminairePropsControl, "luminairePropsControl");
            this.luminairePropsControl.Name = "luminairePropsControl";
            // 
            // lightDistributionPageControl
            // 
            this.lightDistributionPageControl.Controls.Add(this.lightDistributionViewer);
            resources.ApplyResources(this.lightDistributionPageControl, "lightDistributionPageControl");
            this.lightDistributionPageControl.Name = "lightDistributionPageControl";
            // 
            // lightDistributionViewer
            // 
            resources.ApplyResources(this.lightDistributionViewer, "lightDistributionViewer");
            this.lightDistributionViewer.Name = "lightDistributionViewer";
            // 
            // leniPageControl
            // 
            this.leniPageControl.Controls.Add(this.leniProps);
            resources.ApplyResources(this.leniPageControl, "leniPageControl");
            this.leniPageControl.Name = "leniPageControl";
            // 
            // leniProps
            // 
            resources.ApplyResources(this.leniProps, "leniProps");
            this.leniProps.Name = "leniProps";
            // 
            // adressPageControl
            // 
            this.adressPageControl.Controls.Add(this.contactProps);
            resources.ApplyResources(this.adressPageControl, "adressPageControl");
            this.adressPageControl.Name = "adressPageControl";
            // 
            // contactProps
            // 
            resources.ApplyResources(this.contactProps, "contactProps");
            this.contactProps.Name = "contactProps";
            // 
            // contactPageControl
            // 
            this.contactPageControl.Controls.Add(this.contactPropsRoom);
            resources.ApplyResources(this.contactPageControl, "contactPageControl");
            this.contactPageControl.Name = "contactPageControl";
            // 
            // contactPropsRoom
            // 
            resources.ApplyResources(this.contactPropsRoom, "contactPropsRoom");
            this.contactPropsRoom.Name = "contactPropsRoom";
            // 
            // buildingPageControl
            // 
            this.buildingPageControl.Controls.Add(this.roomDetailsControl);
            resources.ApplyResources(this.buildingPageControl, "buildingPageControl");
            this.buildingPageControl.Name = "buildingPageControl";
            // 
            // roomDetailsControl
            // 
            resources.ApplyResources(this.roomDetailsControl, "roomDetailsControl");
            this.roomDetailsControl.Name = "roomDetailsControl";
            // 
            // roomAdressPageControl
            // 
            this.roomAdressPageControl.Controls.Add(this.roomAddressProps);
            resources.ApplyResources(this.roomAdressPageControl, "roomAdressPageControl");
            this.roomAdressPageControl.Name = "roomAdressPageControl";
            // 
            // roomAddressProps
            // 
            resources.ApplyResources(this.roomAddressProps, "roomAddressProps");
            this.roomAddressProps.Name = "roomAddressProps";
            // 
            // imagesPageControl
            // 
            this.imagesPageControl.Controls.Add(this.imagesViewer);
            resources.ApplyResources(this.imagesPageControl, "imagesPageControl");
            this.imagesPageControl.Name = "imagesPageControl";
            // 
            // imagesViewer
            // 
            resources.ApplyResources(this.imagesViewer, "imagesViewer");
            this.imagesViewer.Name = "imagesViewer";
            // 
            // photometricPageControl
            // 
            this.photometricPageControl.Controls.Add(this.photoPropsControl);
            resources.ApplyResources(this.photometricPageControl, "photometricPageControl");
            this.photometricPageControl.Name = "photometricPageControl";
            // 
            // photoPropsControl
            // 
            this.photoPropsControl.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.photoPropsControl, "photoPropsControl");
            this.photoPropsControl.Name = "photoPropsControl";
            // 
            // generalAddressPageControl
            // 
            this.generalAddressPageControl.Controls.Add(this.addressProps);
            resources.ApplyResources(this.generalAddressPageControl, "generalAddressPageControl");
            this.generalAddressPageControl.Name = "generalAddressPageControl";
            // 
            // addressProps
            // 
            this.addressProps.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.addressProps, "addressProps");
            this.addressProps.Name = "addressProps";
            // 
            // timesPageControl
            // 
            this.timesPageControl.Controls.Add(this.timesProps);
            resources.ApplyResources(this.timesPageControl, "timesPageControl");
            this.timesPageControl.Name = "timesPageControl";
            // 
            // timesProps
            // 
            resources.ApplyResources(this.timesProps, "timesProps");
            this.timesProps.Name = "timesProps";
            // 
            // conditionsPageControl
            // 
            this.conditionsPageControl.Controls.Add(this.condProps);
            resources.ApplyResources(this.conditionsPageControl, "conditionsPageControl");
            this.conditionsPageControl.Name = "conditionsPageControl";
            // 
            // condProps
            // 
            resources.ApplyResources(this.condProps, "condProps");
            this.condProps.Name = "condProps";
            // 
            // timelineSettingsPageControl
            // 
            this.timelineSettingsPageControl.Controls.Add(this.timelineSettProps);
            resources.ApplyResources(this.timelineSettingsPageControl, "timelineSettingsPageControl");
            this.timelineSettingsPageControl.Name = "timelineSettingsPageControl";
            // 
            // timelineSettProps
            // 
            resources.ApplyResources(this.timelineSettProps, "timelineSettProps");
            this.timelineSettProps.Name = "timelineSettProps";
            // 
            // staticScenePageControl
            // 
            this.staticScenePageControl.Controls.Add(this.controlProps);
            resources.ApplyResources(this.staticScenePageControl, "staticScenePageControl");
            this.staticScenePageControl.Name = "staticScenePageControl";
            // 
            // controlProps
            // 
            resources.ApplyResources(this.controlProps, "controlProps");
            this.controlProps.Name = "controlProps";
            // 
            // dynamicScenePageControl
            // 
            this.dynamicScenePageControl.Controls.Add(this.timelineProps);
            resources.ApplyResources(this.dynamicScenePageControl, "dynamicScenePageControl");
            this.dynamicScenePageControl.Name = "dynamicScenePageControl";
            // 
            // timelineProps
            // 
            resources.ApplyResources(this.timelineProps, "timelineProps");
            this.timelineProps.Name = "timelineProps";
            // 
            // calcPlanePageControl
            // 
            this.calcPlanePageControl.Controls.Add(this.calcPlaneProps);
            resources.ApplyResources(this.calcPlanePageControl, "calcPlanePageControl");
            this.calcPlanePageControl.Name = "calcPlanePageControl";
            // 
            // calcPlaneProps
            // 
            this.calcPlaneProps.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.calcPlaneProps, "calcPlaneProps");
            this.calcPlaneProps.Name = "calcPlaneProps";
            // 
            // createDynScenesPageControl
            // 
            this.createDynScenesPageControl.Controls.Add(this.createDynScenesProps);
            resources.ApplyResources(this.createDynScenesPageControl, "createDynScenesPageControl");
            this.createDynScenesPageControl.Name = "createDynScenesPageControl";
            // 
            // createDynScenesProps
            // 
            this.createDynScenesProps.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.createDynScenesProps, "createDynScenesProps");
            this.createDynScenesProps.Name = "createDynScenesProps";
            // 
            // eliLeniPageControl
            // 
            this.eliLeniPageControl.Controls.Add(this.eliLeniProps);
            resources.ApplyResources(this.eliLeniPageControl, "eliLeniPageControl");
            this.eliLeniPageControl.Name = "eliLeniPageControl";
            // 
            // eliLeniProps
            // 
            resources.ApplyResources(this.eliLeniProps, "eliLeniProps");
            this.eliLeniProps.Name = "eliLeniProps";
            // 
            // mappingPageControl
            // 
            this.mappingPageControl.Controls.Add(this.mappingPropsControl);
            resources.ApplyResources(this.mappingPageControl, "mappingPageControl");
            this.mappingPageControl.Name = "mappingPageControl";
            // 
            // mappingPropsControl
            // 
            resources.ApplyResources(this.mappingPropsControl, "mappingPropsControl");
            this.mappingPropsControl.Name = "mappingPropsControl";
            // 
            // facadeBackgroundPageControl
            // 
            this.facadeBackgroundPageControl.Controls.Add(this.facadeBackgroundViewer);
            resources.ApplyResources(this.facadeBackgroundPageControl, "facadeBackgroundPageControl");
            this.facadeBackgroundPageControl.Name = "facadeBackgroundPageControl";
            // 
            // facadeBackgroundViewer
            // 
            resources.ApplyResources(this.facadeBackgroundViewer, "facadeBackgroundViewer");
            this.facadeBackgroundViewer.Name = "facadeBackgroundViewer";
            // 
            // facadeInstancePageControl
            // 
            this.facadeInstancePageControl.Controls.Add(this.facadeInstPropsControl);
            resources.ApplyResources(this.facadeInstancePageControl, "facadeInstancePageControl");
            this.facadeInstancePageControl.Name = "facadeInstancePageControl";
            // 
            // facadeInstPropsControl
            // 
            resources.ApplyResources(this.facadeInstPropsControl, "facadeInstPropsControl");
            this.facadeInstPropsControl.Name = "facadeInstPropsControl";
            // 
            // ultraTabControl
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.LightGray;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ultraTabControl.ActiveTabAppearance = appearance1;
            appearance2.BackColor = System.Drawing.Color.FromArgb(228, 228, 228);
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(144, 144, 144);
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance2.BorderColor = System.Drawing.Color.Gray;
            appearance2.ForeColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.ultraTabControl.Appearance = appearance2;
            appearance3.BackColor = System.Drawing.Color.LightGray;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.ultraTabControl.ClientAreaAppearance = appearance3;
            this.ultraTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl.Controls.Add(this.inputPageControl);
            this.ultraTabControl.Controls.Add(this.adressPageControl);
            this.ultraTabControl.Controls.Add(this.contactPageControl);
            this.ultraTabControl.Controls.Add(this.buildingPageControl);
            this.ultraTabControl.Controls.Add(this.roomAdressPageControl);
            this.ultraTabControl.Controls.Add(this.imagesPageControl);
            this.ultraTabControl.Controls.Add(this.photometricPageControl);
            this.ultraTabControl.Controls.Add(this.generalAddressPageControl);
            this.ultraTabControl.Controls.Add(this.timesPageControl);
            this.ultraTabControl.Controls.Add(this.conditionsPageControl);
            this.ultraTabControl.Controls.Add(this.timelineSettingsPageControl);
            this.ultraTabControl.Controls.Add(this.staticScenePageControl);
            this.ultraTabControl.Controls.Add(this.dynamicScenePageControl);
            this.ultraTabControl.Controls.Add(this.calcPlanePageControl);
            this.ultraTabControl.Controls.Add(this.mappingPageControl);
            this.ultraTabControl.Controls.Add(this.createDynScenesPageControl);
            this.ultraTabControl.Controls.Add(this.eliLeniPageControl);
            this.ultraTabControl.Controls.Add(this.luminairePageControl);
            this.ultraTabControl.Controls.Add(this.leniPageControl);
            this.ultraTabControl.Controls.Add(this.localSettingsPageControl);
            this.ultraTabControl.Controls.Add(this.lightDistributionPageControl);
            this.ultraTabControl.Controls.Add(this.facadeBackgroundPageControl);
            this.ultraTabControl.Controls.Add(this.facadeInstancePageControl);
            resources.ApplyResources(this.ultraTabControl, "ultraTabControl");
            this.ultraTabControl.InterTabSpacing = new Infragistics.Win.DefaultableInteger(3);
            this.ultraTabControl.Name = "ultraTabControl";
            this.ultraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            appearance4.BackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.ultraTabControl.TabHeaderAreaAppearance = appearance4;
            ultraTab1.Key = "generalTab";
            ultraTab1.TabPage = this.inputPageControl;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "timesTab";
            ultraTab2.TabPage = this.localSettingsPageControl;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "luminaireTab";
            ultraTab3.TabPage = this.luminairePageControl;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab4.Key = "lightDistributionTab";
            ultraTab4.TabPage = this.lightDistributionPageControl;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab5.Key = "leniTab";
            ultraTab5.TabPage = this.leniPageControl;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab6.Key = "addressTab";
            ultraTab6.TabPage = this.adressPageControl;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            ultraTab7.Key = "contactTab";
            ultraTab7.TabPage = this.contactPageControl;
            resources.ApplyResources(ultraTab7, "ultraTab7");
            ultraTab7.ForceApplyResources = "";
            ultraTab8.Key = "buildingTab";
            ultraTab8.TabPage = this.buildingPageControl;
            resources.ApplyResources(ultraTab8, "ultraTab8");
            ultraTab8.ForceApplyResources = "";
            ultraTab9.Key = "roomAddressTab";
            ultraTab9.TabPage = this.roomAdressPageControl;
            resources.ApplyResources(ultraTab9, "ultraTab9");
            ultraTab9.ForceApplyResources = "";
            ultraTab10.Key = "imagesTab";
            ultraTab10.TabPage = this.imagesPageControl;
            resources.ApplyResources(ultraTab10, "ultraTab10");
            ultraTab10.ForceApplyResources = "";
            ultraTab11.Key = "photometricTab";
            ultraTab11.TabPage = this.photometricPageControl;
            resources.ApplyResources(ultraTab11, "ultraTab11");
            ultraTab11.ForceApplyResources = "";
            ultraTab12.Key = "generalAddressTab";
            ultraTab12.TabPage = this.generalAddressPageControl;
            resources.ApplyResources(ultraTab12, "ultraTab12");
            ultraTab12.ForceApplyResources = "";
            ultraTab13.Key = "daylightTimesTab";
            ultraTab13.TabPage = this.timesPageControl;
            resources.ApplyResources(ultraTab13, "ultraTab13");
            ultraTab13.ForceApplyResources = "";
            ultraTab14.Key = "conditionsTab";
            ultraTab14.TabPage = this.conditionsPageControl;
            resources.ApplyResources(ultraTab14, "ultraTab14");
            ultraTab14.ForceApplyResources = "";
            ultraTab15.Key = "sceneTimelineSettingsTab";
            ultraTab15.TabPage = this.timelineSettingsPageControl;
            resources.ApplyResources(ultraTab15, "ultraTab15");
            ultraTab15.ForceApplyResources = "";
            ultraTab16.Key = "staticSceneTab";
            ultraTab16.TabPage = this.staticScenePageControl;
            resources.ApplyResources(ultraTab16, "ultraTab16");
            ultraTab16.ForceApplyResources = "";
            ultraTab17.Key = "dynamicSceneTab";
            ultraTab17.TabPage = this.dynamicScenePageControl;
            resources.ApplyResources(ultraTab17, "ultraTab17");
            ultraTab17.ForceApplyResources = "";
            ultraTab18.Key = "timelineSettingsTab";
            ultraTab18.TabPage = this.calcPlanePageControl;
            resources.ApplyResources(ultraTab18, "ultraTab18");
            ultraTab18.ForceApplyResources = "";
            ultraTab19.Key = "createDynamicScenesTab";
            ultraTab19.TabPage = this.createDynScenesPageControl;
            resources.ApplyResources(ultraTab19, "ultraTab19");
            ultraTab19.ForceApplyResources = "";
            ultraTab20.Key = "eliLeniTab";
            ultraTab20.TabPage = this.eliLeniPageControl;
            resources.ApplyResources(ultraTab20, "ultraTab20");
            ultraTab20.ForceApplyResources = "";
            ultraTab21.Key = "mappingTab";
            ultraTab21.TabPage = this.mappingPageControl;
            resources.ApplyResources(ultraTab21, "ultraTab21");
            ultraTab21.ForceApplyResources = "";
            ultraTab22.Key = "facadeBackgroundTab";
            ultraTab22.TabPage = this.facadeBackgroundPageControl;
            resources.ApplyResources(ultraTab22, "ultraTab22");
            ultraTab22.ForceApplyResources = "";
            ultraTab23.Key = "facadeBackgroundInstanceTab";
            ultraTab23.TabPage = this.facadeInstancePageControl;
            resources.ApplyResources(ultraTab23, "ultraTab23");
            ultraTab23.ForceApplyResources = "";
            this.ultraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11,
            ultraTab12,
            ultraTab13,
            ultraTab14,
            ultraTab15,
            ultraTab16,
            ultraTab17,
            ultraTab18,
            ultraTab19,
            ultraTab20,
            ultraTab21,
            ultraTab22,
            ultraTab23});
            this.ultraTabControl.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // InspectorPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.Controls.Add(this.ultraTabControl);
            this.Name = "InspectorPanel";
            this.inputPageControl.ResumeLayout(false);
            this.localSettingsPageControl.ResumeLayout(false);
            this.luminairePageControl.ResumeLayout(false);
            this.lightDistributionPageControl.ResumeLayout(false);
            this.leniPageControl.ResumeLayout(false);
            this.adressPageControl.ResumeLayout(false);
            this.contactPageControl.ResumeLayout(false);
            this.buildingPageControl.ResumeLayout(false);
            this.roomAdressPageControl.ResumeLayout(false);
            this.imagesPageControl.ResumeLayout(false);
            this.photometricPageControl.ResumeLayout(false);
            this.generalAddressPageControl.ResumeLayout(false);
            this.timesPageControl.ResumeLayout(false);
            this.conditionsPageControl.ResumeLayout(false);
            this.timelineSettingsPageControl.ResumeLayout(false);
            this.staticScenePageControl.ResumeLayout(false);
            this.dynamicScenePageControl.ResumeLayout(false);
            this.calcPlanePageControl.ResumeLayout(false);
            this.createDynScenesPageControl.ResumeLayout(false);
            this.eliLeniPageControl.ResumeLayout(false);
            this.mappingPageControl.ResumeLayout(false);
            this.facadeBackgroundPageControl.ResumeLayout(false);
            this.facadeInstancePageControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
            this.ultraTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl inputPageControl;
        private SelbeZo.UI.GeneralProperties generalProps;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl adressPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl contactPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl buildingPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl roomAdressPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl imagesPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl photometricPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl generalAddressPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl timesPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl conditionsPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl timelineSettingsPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl staticScenePageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl dynamicScenePageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl calcPlanePageControl;
        private SelbeZo.UI.ContactProperties contactProps;
        private SelbeZo.UI.ContactProperties contactPropsRoom;
        private SelbeZo.UI.RoomDetailsProperties roomDetailsControl;
        private SelbeZo.UI.RoomAddressProperties roomAddressProps;
        private SelbeZo.UI.ImagesProperties imagesViewer;
        private SelbeZo.UI.LuminaireProperties photoPropsControl;
        private SelbeZo.UI.AddressProperties addressProps;
        private SelbeZo.UI.TimesProperties timesProps;
        private SelbeZo.UI.ConditionsProperties condProps;
        private SelbeZo.UI.TimelineSettingsProperties timelineSettProps;
        private SelbeZo.UI.ControlProperties controlProps;
        private SelbeZo.UI.TimelineProperties timelineProps;
        private SelbeZo.UI.CalculationPlaneProperties calcPlaneProps;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl mappingPageControl;
        private SelbeZo.UI.MappingProperties mappingPropsControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl createDynScenesPageControl;
        private SelbeZo.UI.CreateDynamicSceneProperties createDynScenesProps;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl eliLeniPageControl;
        private SelbeZo.UI.EliLeniProperties eliLeniProps;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl luminairePageControl;
        private SelbeZo.UI.PowerProperties luminairePropsControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl leniPageControl;
        private SelbeZo.UI.LeniProperties leniProps;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl localSettingsPageControl;
        private SelbeZo.UI.LocalSettings localSettingsControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl lightDistributionPageControl;
        private SelbeZo.UI.LightDistributionProperties lightDistributionViewer;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl facadeBackgroundPageControl;
        private SelbeZo.UI.FacadeBackgroundProperties facadeBackgroundViewer;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl facadeInstancePageControl;
        private SelbeZo.UI.FacadeBackgroundInstanceProperties facadeInstPropsControl;
    }
}
