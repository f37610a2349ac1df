using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using SelbeZo.Data;
using Appearance = Infragistics.Win.Appearance;


namespace SelbeZo.UI {
	public partial class EnergyAndCOInformations {

        #region Fields


       private System.ComponentModel.IContainer components;
       private Panel pnlLabels;
       private UltraLabel lblPrimaryEnergyDesc;
       private UltraLabel lblTotalCoolingDesc;
       private UltraLabel lblTotalHeatingDesc;
       private UltraLabel lblFinalEnergyDesc;
       private UltraLabel lblCoolingDesc;
       private UltraLabel lblHeatingDesc;
       private Panel pnlDataSCSystem;
       private UltraLabel lblWattsPerSqMSCSystem;
       private UltraLabel lblWattsPerSqMTotal;
       private UltraLabel lblWattsPerSqMSCDistribution;
       private UltraLabel lblWattsPerSqMSCTotal;
       private UltraLabel lblWattsPerSqMSCGeneratorTotalCooling;
       private UltraLabel lblWattsPerSqMSCGenerator;
       private Panel pnlDataLighting;
       private UltraLabel lblWattsPerSqMLightingRoom;
       private UltraLabel lblWattsPerSqMLandscapeLighting;
       private UltraLabel lblWattsPerSqMLL;
       private UltraLabel lblWattsPerSqMSpecialLighting;
       private UltraLabel lblWattsPerSqMLightingCircuitry;
       private UltraLabel lblWattsPerSqMLighting;
       private Panel pnlDataCooling;
       private UltraLabel lblWattsPerSqMTAHOutlet;
       private UltraLabel lblWattsPerSqMPHR;
       private UltraLabel lblWattsPerSqMWSHeatsink;
       private UltraLabel lblWattsPerSqMRoomSCTotal;
       private UltraLabel lblWattsPerSqMRefrigeration;
       private UltraLabel lblWattsPerSqMCooling;
       private Panel pnlDataHeating;
       private UltraLabel lblWattsPerSqMAHC;
       private UltraLabel lblWattsPerSqMDHotWater;
       private UltraLabel lblWattsPerSqMBoilerCooling;
       private UltraLabel lblWattsPerSqMBoilerTotalHeating;
       private Panel pnlSC;
       private UltraLabel lblWattsPerSqMBoilerHeating;
       private UltraLabel lblWattsPerSqMHeating;
       private UltraLabel lblWattsPerSqMTAC;
       private UltraLabel lblWattsPerSqMSC;
       private UltraLabel lblWattsPerSqMSCVentilation;
       private Panel pnlEquipment;
       private UltraLabel lblWattsPerSqMSCPump;
       private UltraLabel lblWattsPerSqMSCDomesticHotWater;
       private UltraLabel lblWattsPerSqMLighterEquipment;
       private Panel pnlRooms;
       private UltraLabel lblWattsPerSqMG;
       private UltraLabel lblWattsPerSqMEquipment;
       private UltraLabel lblWattsPerSqMOther;
       private Panel pnlFloorsAndCeilings;
       private UltraLabel lblWattsPerSqMPC;
       private UltraLabel lblWattsPerSqMCooker;
       private Panel pnlScale;
       private UltraLabel lblWattsPerSqMIW;
       private UltraComboEditor cbScale;
       private UltraLabel lblWattsPerSqMScale;
       private bool _displayEnergyAndCOInformationsStringInUI;
       private ScaleType _scale;
       private bool _reportMode;
       private int _nodeIDOfAnalysisType;



        #endregion



        public EnergyAndCOInformations()
        {
            InitializeComponent();
	        if (!AppProject.IsClonedMode())
	        {
		        AppEvents.PostFinishNewProject += AppEvents_PostFinishNewProject;
                MyProject.LanguageChanged += Language_LanguageChanged;
		        LocalizeScaleLabelTexts();
		        this.cbScale.SelectedIndex = Convert.ToInt32(ScaleType.W);
	        }
        }


        #region Constants


         private static int _controlsMaxWidthSmall = 98;
         private static int _controlsWidthMedium = 77;


        #endregion




        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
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



        #region Component Designer generated code


       /// <summary>
       /// Required method for Designer support - do not modify
       /// the contents of this method with the code editor.
       /// </summary>
       private void InitializeComponent()
       {
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnergyAndCOInformations));
           Appearance appearance1 = new Appearance();
           Appearance appearance2 = new Appearance();
           Appearance appearance3 = new Appearance();
           Appearance appearance4 = new Appearance();
           Appearance appearance5 = new Appearance();
           Appearance appearance6 = new Appearance();
           Appearance appearance7 = new Appearance();
           Appearance appearance8 = new Appearance();
           Appearance appearance9 = new Appearance();
           Appearance appearance10 = new Appearance();
           Appearance appearance11 = new Appearance();
           Appearance appearance12 = new Appearance();
           Appearance appearance13 = new Appearance();
           Appearance appearance14 = new Appearance();
           Appearance appearance15 = new Appearance();
           Appearance appearance16 = new Appearance();
           Appearance appearance17 = new Appearance();
           Appearance appearance18 = new Appearance();
           Appearance appearance19 = new Appearance();
           Appearance appearance20 = new Appearance();
           Appearance appearance21 = new Appearance();
           Appearance appearance22 = new Appearance();
           Appearance appearance23 = new Appearance();
           Appearance appearance24 = new Appearance();
           Appearance appearance25 = new Appearance();
           Appearance appearance26 = new Appearance();
           Appearance appearance27 = new Appearance();
           Appearance appearance28 = new Appearance();
           Appearance appearance29 = new Appearance();
           Appearance appearance30 = new Appearance();
           ValueListItem valueListItem1 = new ValueListItem();
           ValueListItem valueListItem2 = new ValueListItem();
           ValueListItem valueListItem3 = new ValueListItem();
           ValueListItem valueListItem4 = new ValueListItem();
           ValueListItem valueListItem5 = new ValueListItem();
           this.pnlLabels = new System.Windows.Forms.Panel();
           this.lblPrimaryEnergyDesc = new Infragistics.Win.Misc.UltraLabel();
           this.lblTotalCoolingDesc = new Infragistics.Win.Misc.UltraLabel();
           this.lblTotalHeatingDesc = new Infragistics.Win.Misc.UltraLabel();
           this.lblFinalEnergyDesc = new Infragistics.Win.Misc.UltraLabel();
           this.lblCoolingDesc = new Infragistics.Win.Misc.UltraLabel();
           this.lblHeatingDesc = new Infragistics.Win.Misc.UltraLabel();
           this.pnlDataSCSystem = new System.Windows.Forms.Panel();
           this.lblWattsPerSqMSCSystem = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMTotal = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMSCDistribution = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMSCTotal = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMSCGeneratorTotalCooling = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMSCGenerator = new Infragistics.Win.Misc.UltraLabel();
           this.pnlDataLighting = new System.Windows.Forms.Panel();
           this.lblWattsPerSqMLightingRoom = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMLandscapeLighting = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMLL = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMSpecialLighting = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMLightingCircuitry = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMLighting = new Infragistics.Win.Misc.UltraLabel();
           this.pnlDataCooling = new System.Windows.Forms.Panel();
           this.lblWattsPerSqMTAHOutlet = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMPHR = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMWSHeatsink = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMRoomSCTotal = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMRefrigeration = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMCooling = new Infragistics.Win.Misc.UltraLabel();
           this.pnlDataHeating = new System.Windows.Forms.Panel();
           this.lblWattsPerSqMDHotWater = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMScale = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMAHC = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMBoilerCooling = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMBoilerTotalHeating = new Infragistics.Win.Misc.UltraLabel();
           this.pnlSC = new System.Windows.Forms.Panel();
           this.lblWattsPerSqMSCVentilation = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMBoilerHeating = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMHeating = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMTAC = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMSC = new Infragistics.Win.Misc.UltraLabel();
           this.pnlEquipment = new System.Windows.Forms.Panel();
           this.lblWattsPerSqMSCPump = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMSCDomesticHotWater = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMLighterEquipment = new Infragistics.Win.Misc.UltraLabel();
           this.pnlRooms = new System.Windows.Forms.Panel();
           this.lblWattsPerSqMG = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMEquipment = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMOther = new Infragistics.Win.Misc.UltraLabel();
           this.pnlFloorsAndCeilings = new System.Windows.Forms.Panel();
           this.lblWattsPerSqMPC = new Infragistics.Win.Misc.UltraLabel();
           this.lblWattsPerSqMCooker = new Infragistics.Win.Misc.UltraLabel();
           this.pnlScale = new System.Windows.Forms.Panel();
           this.lblWattsPerSqMIW = new Infragistics.Win.Misc.UltraLabel();
           this.cbScale = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
           this.pnlLabels.SuspendLayout();
           this.pnlDataSCSystem.SuspendLayout();
           this.pnlDataLighting.SuspendLayout();
           this.pnlDataCooling.SuspendLayout();
           this.pnlDataHeating.SuspendLayout();
           this.pnlSC.SuspendLayout();
           this.pnlEquipment.SuspendLayout();
           this.pnlRooms.SuspendLayout();
           this.pnlFloorsAndCeilings.SuspendLayout();
           this.pnlScale.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.cbScale)).BeginInit();
           this.SuspendLayout();
           // 
           // pnlLabels
           // 
           this.pnlLabels.Controls.Add(this.lblPrimaryEnergyDesc);
           this.pnlLabels.Controls.Add(this.lblTotalCoolingDesc);
           this.pnlLabels.Controls.Add(this.lblTotalHeatingDesc);
           this.pnlLabels.Controls.Add(this.lblFinalEnergyDesc);
           this.pnlLabels.Controls.Add(this.lblCoolingDesc);
           this.pnlLabels.Controls.Add(this.lblHeatingDesc);
           resources.ApplyResources(this.pnlLabels, "pnlLabels");
           this.pnlLabels.Name = "pnlLabels";
           // 
           // lblPrimaryEnergyDesc
           // 
           resources.ApplyResources(this.lblPrimaryEnergyDesc, "lblPrimaryEnergyDesc");
           appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance1, "appearance");
           this.lblPrimaryEnergyDesc.Appearance = appearance1;
           this.lblPrimaryEnergyDesc.Name = "lblPrimaryEnergyDesc";
           // 
           // lblTotalCoolingDesc
           // 
           resources.ApplyResources(this.lblTotalCoolingDesc, "lblTotalCoolingDesc");
           appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance2, "appearance1");
           this.lblTotalCoolingDesc.Appearance = appearance2;
           this.lblTotalCoolingDesc.Name = "lblTotalCoolingDesc";
           // 
           // lblTotalHeatingDesc
           // 
           resources.ApplyResources(this.lblTotalHeatingDesc, "lblTotalHeatingDesc");
           appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance3, "appearance2");
           this.lblTotalHeatingDesc.Appearance = appearance3;
           this.lblTotalHeatingDesc.Name = "lblTotalHeatingDesc";
           // 
           // lblFinalEnergyDesc
           // 
           resources.ApplyResources(this.lblFinalEnergyDesc, "lblFinalEnergyDesc");
           appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance4, "appearance3");
           this.lblFinalEnergyDesc.Appearance = appearance4;
           this.lblFinalEnergyDesc.Name = "lblFinalEnergyDesc";
           // 
           // lblCoolingDesc
           // 
           resources.ApplyResources(this.lblCoolingDesc, "lblCoolingDesc");
           appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance5, "appearance4");
           this.lblCoolingDesc.Appearance = appearance5;
           this.lblCoolingDesc.Name = "lblCoolingDesc";
           // 
           // lblHeatingDesc
           // 
           resources.ApplyResources(this.lblHeatingDesc, "lblHeatingDesc");
           appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance6, "appearance5");
           this.lblHeatingDesc.Appearance = appearance6;
           this.lblHeatingDesc.Name = "lblHeatingDesc";
           // 
           // pnlDataSCSystem
           // 
           this.pnlDataSCSystem.Controls.Add(this.lblWattsPerSqMSCSystem);
           this.pnlDataSCSystem.Controls.Add(this.lblWattsPerSqMTotal);
           this.pnlDataSCSystem.Controls.Add(this.lblWattsPerSqMSCDistribution);
           this.pnlDataSCSystem.Controls.Add(this.lblWattsPerSqMSCTotal);
           this.pnlDataSCSystem.Controls.Add(this.lblWattsPerSqMSCGeneratorTotalCooling);
           this.pnlDataSCSystem.Controls.Add(this.lblWattsPerSqMSCGenerator);
           resources.ApplyResources(this.pnlDataSCSystem, "pnlDataSCSystem");
           this.pnlDataSCSystem.Name = "pnlDataSCSystem";
           // 
           // lblWattsPerSqMSCSystem
           // 
           resources.ApplyResources(this.lblWattsPerSqMSCSystem, "lblWattsPerSqMSCSystem");
           appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance7, "appearance6");
           this.lblWattsPerSqMSCSystem.Appearance = appearance7;
           this.lblWattsPerSqMSCSystem.Name = "lblWattsPerSqMSCSystem";
           // 
           // lblWattsPerSqMTotal
           // 
           resources.ApplyResources(this.lblWattsPerSqMTotal, "lblWattsPerSqMTotal");
           appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance8, "appearance7");
           this.lblWattsPerSqMTotal.Appearance = appearance8;
           this.lblWattsPerSqMTotal.Name = "lblWattsPerSqMTotal";
           // 
           // lblWattsPerSqMSCDistribution
           // 
           resources.ApplyResources(this.lblWattsPerSqMSCDistribution, "lblWattsPerSqMSCDistribution");
           appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance9, "appearance8");
           this.lblWattsPerSqMSCDistribution.Appearance = appearance9;
           this.lblWattsPerSqMSCDistribution.Name = "lblWattsPerSqMSCDistribution";
           // 
           // lblWattsPerSqMSCTotal
           // 
           resources.ApplyResources(this.lblWattsPerSqMSCTotal, "lblWattsPerSqMSCTotal");
           appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance10, "appearance9");
           this.lblWattsPerSqMSCTotal.Appearance = appearance10;
           this.lblWattsPerSqMSCTotal.Name = "lblWattsPerSqMSCTotal";
           // 
           // lblWattsPerSqMSCGeneratorTotalCooling
           // 
           resources.ApplyResources(this.lblWattsPerSqMSCGeneratorTotalCooling, "lblWattsPerSqMSCGeneratorTotalCooling");
           appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance11, "appearance10");
           this.lblWattsPerSqMSCGeneratorTotalCooling.Appearance = appearance11;
           this.lblWattsPerSqMSCGeneratorTotalCooling.Name = "lblWattsPerSqMSCGeneratorTotalCooling";
           // 
           // lblWattsPerSqMSCGenerator
           // 
           resources.ApplyResources(this.lblWattsPerSqMSCGenerator, "lblWattsPerSqMSCGenerator");
           appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance12, "appearance11");
           this.lblWattsPerSqMSCGenerator.Appearance = appearance12;
           this.lblWattsPerSqMSCGenerator.Name = "lblWattsPerSqMSCGenerator";
           // 
           // pnlDataLighting
           // 
           this.pnlDataLighting.Controls.Add(this.lblWattsPerSqMLightingRoom);
           this.pnlDataLighting.Controls.Add(this.lblWattsPerSqMLandscapeLighting);
           this.pnlDataLighting.Controls.Add(this.lblWattsPerSqMLL);
           this.pnlDataLighting.Controls.Add(this.lblWattsPerSqMSpecialLighting);
           this.pnlDataLighting.Controls.Add(this.lblWattsPerSqMLightingCircuitry);
           this.pnlDataLighting.Controls.Add(this.lblWattsPerSqMLighting);
           resources.ApplyResources(this.pnlDataLighting, "pnlDataLighting");
           this.pnlDataLighting.Name = "pnlDataLighting";
           // 
           // lblWattsPerSqMLightingRoom
           // 
           resources.ApplyResources(this.lblWattsPerSqMLightingRoom, "lblWattsPerSqMLightingRoom");
           appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance13, "appearance12");
           this.lblWattsPerSqMLightingRoom.Appearance = appearance13;
           this.lblWattsPerSqMLightingRoom.Name = "lblWattsPerSqMLightingRoom";
           // 
           // lblWattsPerSqMLandscapeLighting
           // 
           resources.ApplyResources(this.lblWattsPerSqMLandscapeLighting, "lblWattsPerSqMLandscapeLighting");
           appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance14, "appearance13");
           this.lblWattsPerSqMLandscapeLighting.Appearance = appearance14;
           this.lblWattsPerSqMLandscapeLighting.Name = "lblWattsPerSqMLandscapeLighting";
           // 
           // lblWattsPerSqMLL
           // 
           resources.ApplyResources(this.lblWattsPerSqMLL, "lblWattsPerSqMLL");
           appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance15, "appearance14");
           this.lblWattsPerSqMLL.Appearance = appearance15;
           this.lblWattsPerSqMLL.Name = "lblWattsPerSqMLL";
           // 
           // lblWattsPerSqMSpecialLighting
           // 
           resources.ApplyResources(this.lblWattsPerSqMSpecialLighting, "lblWattsPerSqMSpecialLighting");
           appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance16, "appearance15");
           this.lblWattsPerSqMSpecialLighting.Appearance = appearance16;
           this.lblWattsPerSqMSpecialLighting.Name = "lblWattsPerSqMSpecialLighting";
           // 
           // lblWattsPerSqMLightingCircuitry
           // 
           resources.ApplyResources(this.lblWattsPerSqMLightingCircuitry, "lblWattsPerSqMLightingCircuitry");
           appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance17, "appearance16");
           this.lblWattsPerSqMLightingCircuitry.Appearance = appearance17;
           this.lblWattsPerSqMLightingCircuitry.Name = "lblWattsPerSqMLightingCircuitry";
           // 
           // lblWattsPerSqMLighting
           // 
           resources.ApplyResources(this.lblWattsPerSqMLighting, "lblWattsPerSqMLighting");
           appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance18, "appearance17");
           this.lblWattsPerSqMLighting.Appearance = appearance18;
           this.lblWattsPerSqMLighting.Name = "lblWattsPerSqMLighting";
           // 
           // pnlDataCooling
           // 
           this.pnlDataCooling.Controls.Add(this.lblWattsPerSqMTAHOutlet);
           this.pnlDataCooling.Controls.Add(this.lblWattsPerSqMPHR);
           this.pnlDataCooling.Controls.Add(this.lblWattsPerSqMWSHeatsink);
           this.pnlDataCooling.Controls.Add(this.lblWattsPerSqMRoomSCTotal);
           this.pnlDataCooling.Controls.Add(this.lblWattsPerSqMRefrigeration);
           this.pnlDataCooling.Controls.Add(this.lblWattsPerSqMCooling);
           resources.ApplyResources(this.pnlDataCooling, "pnlDataCooling");
           this.pnlDataCooling.Name = "pnlDataCooling";
           // 
           // lblWattsPerSqMTAHOutlet
           // 
           resources.ApplyResources(this.lblWattsPerSqMTAHOutlet, "lblWattsPerSqMTAHOutlet");
           appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance19, "appearance18");
           this.lblWattsPerSqMTAHOutlet.Appearance = appearance19;
           this.lblWattsPerSqMTAHOutlet.Name = "lblWattsPerSqMTAHOutlet";
           // 
           // lblWattsPerSqMPHR
           // 
           resources.ApplyResources(this.lblWattsPerSqMPHR, "lblWattsPerSqMPHR");
           appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance20, "appearance19");
           this.lblWattsPerSqMPHR.Appearance = appearance20;
           this.lblWattsPerSqMPHR.Name = "lblWattsPerSqMPHR";
           // 
           // lblWattsPerSqMWSHeatsink
           // 
           resources.ApplyResources(this.lblWattsPerSqMWSHeatsink, "lblWattsPerSqMWSHeatsink");
           appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance21, "appearance20");
           this.lblWattsPerSqMWSHeatsink.Appearance = appearance21;
           this.lblWattsPerSqMWSHeatsink.Name = "lblWattsPerSqMWSHeatsink";
           // 
           // lblWattsPerSqMRoomSCTotal
           // 
           resources.ApplyResources(this.lblWattsPerSqMRoomSCTotal, "lblWattsPerSqMRoomSCTotal");
           appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance22, "appearance21");
           this.lblWattsPerSqMRoomSCTotal.Appearance = appearance22;
           this.lblWattsPerSqMRoomSCTotal.Name = "lblWattsPerSqMRoomSCTotal";
           // 
           // lblWattsPerSqMRefrigeration
           // 
           resources.ApplyResources(this.lblWattsPerSqMRefrigeration, "lblWattsPerSqMRefrigeration");
           appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           resources.ApplyResources(appearance23, "appearance22");
           this.lblWattsPerSqMRefrigeration.Appearance = appearance23;
           this.lblWattsPerSqMRefrigeration.Name = "lblWattsPerSqMRefrigeration";
           // 
           // lblWattsPerSqMCooling
           // 
           resources.ApplyResources(this.lblWattsPerSqMCooling, "lblWattsPerSqMCooling");
           appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance24, "appearance23");
           this.lblWattsPerSqMCooling.Appearance = appearance24;
           this.lblWattsPerSqMCooling.Name = "lblWattsPerSqMCooling";
           // 
           // pnlDataHeating
           // 
           this.pnlDataHeating.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           this.pnlDataHeating.Controls.Add(this.lblWattsPerSqMDHotWater);
           this.pnlDataHeating.Controls.Add(this.lblWattsPerSqMScale);
           this.pnlDataHeating.Controls.Add(this.lblWattsPerSqMAHC);
           this.pnlDataHeating.Controls.Add(this.lblWattsPerSqMBoilerCooling);
           this.pnlDataHeating.Controls.Add(this.lblWattsPerSqMBoilerTotalHeating);
           resources.ApplyResources(this.pnlDataHeating, "pnlDataHeating");
           this.pnlDataHeating.Name = "pnlDataHeating";
           // 
           // lblWattsPerSqMDHotWater
           // 
           resources.ApplyResources(appearance25, "appearance24");
           this.lblWattsPerSqMDHotWater.Appearance = appearance25;
           resources.ApplyResources(this.lblWattsPerSqMDHotWater, "lblWattsPerSqMDHotWater");
           this.lblWattsPerSqMDHotWater.Name = "lblWattsPerSqMDHotWater";
           // 
           // lblWattsPerSqMScale
           // 
           resources.ApplyResources(this.lblWattsPerSqMScale, "lblWattsPerSqMScale");
           this.lblWattsPerSqMScale.Name = "lblWattsPerSqMScale";
           // 
           // lblWattsPerSqMAHC
           // 
           resources.ApplyResources(this.lblWattsPerSqMAHC, "lblWattsPerSqMAHC");
           this.lblWattsPerSqMAHC.Name = "lblWattsPerSqMAHC";
           // 
           // lblWattsPerSqMBoilerCooling
           // 
           resources.ApplyResources(this.lblWattsPerSqMBoilerCooling, "lblWattsPerSqMBoilerCooling");
           this.lblWattsPerSqMBoilerCooling.Name = "lblWattsPerSqMBoilerCooling";
           // 
           // lblWattsPerSqMBoilerTotalHeating
           // 
           resources.ApplyResources(this.lblWattsPerSqMBoilerTotalHeating, "lblWattsPerSqMBoilerTotalHeating");
           this.lblWattsPerSqMBoilerTotalHeating.Name = "lblWattsPerSqMBoilerTotalHeating";
           // 
           // pnlSC
           // 
           this.pnlSC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           this.pnlSC.Controls.Add(this.lblWattsPerSqMSCVentilation);
           this.pnlSC.Controls.Add(this.lblWattsPerSqMBoilerHeating);
           this.pnlSC.Controls.Add(this.lblWattsPerSqMHeating);
           this.pnlSC.Controls.Add(this.lblWattsPerSqMTAC);
           this.pnlSC.Controls.Add(this.lblWattsPerSqMSC);
           resources.ApplyResources(this.pnlSC, "pnlSC");
           this.pnlSC.Name = "pnlSC";
           // 
           // lblWattsPerSqMSCVentilation
           // 
           appearance26.BackColor = System.Drawing.Color.Transparent;
           appearance26.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
           resources.ApplyResources(appearance26, "appearance25");
           this.lblWattsPerSqMSCVentilation.Appearance = appearance26;
           resources.ApplyResources(this.lblWattsPerSqMSCVentilation, "lblWattsPerSqMSCVentilation");
           this.lblWattsPerSqMSCVentilation.Name = "lblWattsPerSqMSCVentilation";
           // 
           // lblWattsPerSqMBoilerHeating
           // 
           resources.ApplyResources(this.lblWattsPerSqMBoilerHeating, "lblWattsPerSqMBoilerHeating");
           this.lblWattsPerSqMBoilerHeating.Name = "lblWattsPerSqMBoilerHeating";
           // 
           // lblWattsPerSqMHeating
           // 
           resources.ApplyResources(this.lblWattsPerSqMHeating, "lblWattsPerSqMHeating");
           this.lblWattsPerSqMHeating.Name = "lblWattsPerSqMHeating";
           // 
           // lblWattsPerSqMTAC
           // 
           resources.ApplyResources(this.lblWattsPerSqMTAC, "lblWattsPerSqMTAC");
           this.lblWattsPerSqMTAC.Name = "lblWattsPerSqMTAC";
           // 
           // lblWattsPerSqMSC
           // 
           resources.ApplyResources(this.lblWattsPerSqMSC, "lblWattsPerSqMSC");
           this.lblWattsPerSqMSC.Name = "lblWattsPerSqMSC";
           // 
           // pnlEquipment
           // 
           this.pnlEquipment.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           this.pnlEquipment.Controls.Add(this.lblWattsPerSqMSCPump);
           this.pnlEquipment.Controls.Add(this.lblWattsPerSqMSCDomesticHotWater);
           this.pnlEquipment.Controls.Add(this.lblWattsPerSqMLighterEquipment);
           resources.ApplyResources(this.pnlEquipment, "pnlEquipment");
           this.pnlEquipment.Name = "pnlEquipment";
           // 
           // lblWattsPerSqMSCPump
           // 
           resources.ApplyResources(this.lblWattsPerSqMSCPump, "lblWattsPerSqMSCPump");
           this.lblWattsPerSqMSCPump.Name = "lblWattsPerSqMSCPump";
           // 
           // lblWattsPerSqMSCDomesticHotWater
           // 
           resources.ApplyResources(appearance27, "appearance26");
           this.lblWattsPerSqMSCDomesticHotWater.Appearance = appearance27;
           resources.ApplyResources(this.lblWattsPerSqMSCDomesticHotWater, "lblWattsPerSqMSCDomesticHotWater");
           this.lblWattsPerSqMSCDomesticHotWater.Name = "lblWattsPerSqMSCDomesticHotWater";
           // 
           // lblWattsPerSqMLighterEquipment
           // 
           resources.ApplyResources(this.lblWattsPerSqMLighterEquipment, "lblWattsPerSqMLighterEquipment");
           this.lblWattsPerSqMLighterEquipment.Name = "lblWattsPerSqMLighterEquipment";
           // 
           // pnlRooms
           // 
           this.pnlRooms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           this.pnlRooms.Controls.Add(this.lblWattsPerSqMG);
           this.pnlRooms.Controls.Add(this.lblWattsPerSqMEquipment);
           this.pnlRooms.Controls.Add(this.lblWattsPerSqMOther);
           resources.ApplyResources(this.pnlRooms, "pnlRooms");
           this.pnlRooms.Name = "pnlRooms";
           // 
           // lblWattsPerSqMG
           // 
           resources.ApplyResources(this.lblWattsPerSqMG, "lblWattsPerSqMG");
           this.lblWattsPerSqMG.Name = "lblWattsPerSqMG";
           // 
           // lblWattsPerSqMEquipment
           // 
           resources.ApplyResources(this.lblWattsPerSqMEquipment, "lblWattsPerSqMEquipment");
           this.lblWattsPerSqMEquipment.Name = "lblWattsPerSqMEquipment";
           // 
           // lblWattsPerSqMOther
           // 
           resources.ApplyResources(this.lblWattsPerSqMOther, "lblWattsPerSqMOther");
           this.lblWattsPerSqMOther.Name = "lblWattsPerSqMOther";
           // 
           // pnlFloorsAndCeilings
           // 
           this.pnlFloorsAndCeilings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
           this.pnlFloorsAndCeilings.Controls.Add(this.lblWattsPerSqMPC);
           this.pnlFloorsAndCeilings.Controls.Add(this.lblWattsPerSqMCooker);
           resources.ApplyResources(this.pnlFloorsAndCeilings, "pnlFloorsAndCeilings");
           this.pnlFloorsAndCeilings.Name = "pnlFloorsAndCeilings";
           // 
           // lblWattsPerSqMPC
           // 
           resources.ApplyResources(this.lblWattsPerSqMPC, "lblWattsPerSqMPC");
           this.lblWattsPerSqMPC.Name = "lblWattsPerSqMPC";
           // 
           // lblWattsPerSqMCooker
           // 
           resources.ApplyResources(this.lblWattsPerSqMCooker, "lblWattsPerSqMCooker");
           this.lblWattsPerSqMCooker.Name = "lblWattsPerSqMCooker";
           // 
           // pnlScale
           // 
           this.pnlScale.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           this.pnlScale.Controls.Add(this.lblWattsPerSqMIW);
           this.pnlScale.Controls.Add(this.cbScale);
           resources.ApplyResources(this.pnlScale, "pnlScale");
           this.pnlScale.Name = "pnlScale";
           // 
           // lblWattsPerSqMIW
           // 
           resources.ApplyResources(this.lblWattsPerSqMIW, "lblWattsPerSqMIW");
           appearance28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
           resources.ApplyResources(appearance28, "appearance27");
           this.lblWattsPerSqMIW.Appearance = appearance28;
           this.lblWattsPerSqMIW.Name = "lblWattsPerSqMIW";
           // 
           // cbScale
           // 
           resources.ApplyResources(this.cbScale, "cbScale");
           appearance29.BorderColor = System.Drawing.Color.Gray;
           this.cbScale.Appearance = appearance29;
           this.cbScale.AutoComplete = true;
           appearance30.BorderAlpha = Infragistics.Win.Alpha.Transparent;
           appearance30.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
           appearance30.ImageBackground = global::SelbeZo.Properties.Resources.dropdown_unselected;
           this.cbScale.ButtonAppearance = appearance30;
           this.cbScale.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
           valueListItem1.DataValue = "W";
           valueListItem2.DataValue = "HP";
           valueListItem3.DataValue = "kcal/hr";
           valueListItem4.DataValue = "kBtu/hr";
           valueListItem5.DataValue = "TR";
           this.cbScale.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5});
           this.cbScale.LimitToList = true;
           this.cbScale.Name = "cbScale";
           this.cbScale.Nullable = false;
           this.cbScale.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
           this.cbScale.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
           this.cbScale.ValueChanged += new System.EventHandler(this.cbScale_ValueChanged);
           // 
           // EnergyAndCOInformations
           // 
           resources.ApplyResources(this, "$this");
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.BackColor = System.Drawing.Color.Transparent;
           this.Controls.Add(this.pnlDataSCSystem);
           this.Controls.Add(this.pnlLabels);
           this.Controls.Add(this.pnlDataCooling);
           this.Controls.Add(this.pnlDataLighting);
           this.Controls.Add(this.pnlDataHeating);
           this.Controls.Add(this.pnlSC);
           this.Controls.Add(this.pnlEquipment);
           this.Controls.Add(this.pnlRooms);
           this.Controls.Add(this.pnlFloorsAndCeilings);
           this.Controls.Add(this.pnlScale);
           this.DoubleBuffered = true;
           this.Name = "LightingDesigner12";
           this.pnlLabels.ResumeLayout(false);
           this.pnlDataSCSystem.ResumeLayout(false);
           this.pnlDataLighting.ResumeLayout(false);
           this.pnlDataCooling.ResumeLayout(false);
           this.pnlDataHeating.ResumeLayout(false);
           this.pnlDataHeating.PerformLayout();
           this.pnlSC.ResumeLayout(false);
           this.pnlSC.PerformLayout();
           this.pnlEquipment.ResumeLayout(false);
           this.pnlEquipment.PerformLayout();
           this.pnlRooms.ResumeLayout(false);
           this.pnlRooms.PerformLayout();
           this.pnlFloorsAndCeilings.ResumeLayout(false);
           this.pnlFloorsAndCeilings.PerformLayout();
           this.pnlScale.ResumeLayout(false);
           this.pnlScale.PerformLayout();
           ((System.ComponentModel.ISupportInitialize)(this.cbScale)).EndInit();
           this.ResumeLayout(false);

        }


        #endregion
    }

}
