/*
 * Shows the node's energy, CO2, water, financial and comfort results for Heating, Cooling,
 * Lighting and SCSystem in four panels, with a scale combo box choosing which panels are shown. A
 * change of scale sets panel visibility, then ResizeControls lays out the visible panels and sets
 * the control width, then DisplayEnergyAndCOInfoForSelectedID refills only the visible panels from
 * a new MyAsuroCalculator. ToStringScaled and DetablillaText read the shown labels and the project
 * data back into text. The shared state is _scale, the stored node ID and the report flag.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using SelbeZo.Data;
using SelbeZo.Properties;

namespace SelbeZo.UI {
    /// <summary>
    /// The Energy and CO2 Informations panel.
    /// </summary>
	public partial class EnergyAndCOInformations : UserControl, ILocalizable {


        #region Global properties


        /// <summary>
        /// Gets or sets a property that specifies whether or not the '/m^2' string should be
        /// appended.
        /// </summary>
        [Category("Appearance"), Browsable(true)]
        public bool DisplayEnergyAndCOInformationsStringInUI
        {
            get
            {
                // Only returns the flag; the suffix work happens in the setter.
                return _displayEnergyAndCOInformationsStringInUI;
            }
            set
            {
                // The setter calls LocalizeColors on every assignment, so each assignment of true
                // appends the suffix to the labels' current texts.
                _displayEnergyAndCOInformationsStringInUI = value;
                LocalizeColors();
            }
        }


        /// <summary>
        /// Appends the per square meter string to the unit labels.
        /// </summary>
        private void LocalizeColors()
        {
            // When the flag is false nothing changes, and nothing here removes a suffix appended
            // earlier.
            if (_displayEnergyAndCOInformationsStringInUI)
            {
                lblWattsPerSqMPC.Text += Strings.PerSquareMeterWattsString;
                lblWattsPerSqMEquipment.Text += Strings.PerSquareMeterWattsString;
                lblWattsPerSqMSCDomesticHotWater.Text += Strings.PerSquareMeterWattsString;
                lblWattsPerSqMHeating.Text += Strings.PerSquareMeterWattsString;
                lblWattsPerSqMScale.Text += Strings.PerSquareMeterWattsString;
            }
        }


            /// <summary>
            /// Gets or sets the bool value specifying whether the component 
            /// is being used as a report or on the UI.
            /// </summary>
    	    public bool DisplayPowerPointReportStyle
            {
                // The flag is passed to MyAsuroCalculator only inside
                // DisplayEnergyAndCOInfoForSelectedID, so setting it takes effect on the next
                // display call, not immediately.
                get { return _reportMode; }
                set { _reportMode = value; }
            }

            #endregion








            #region Events

    
    
            /// <summary>
            /// Method occurs when a new project was opened.  Recall this method to re-create data.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            void AppEvents_PostFinishNewProject(object sender, EventArgs e)
	        {
	            // Recomputes for the node stored by the last display call; before any such call
	            // the field still holds its default of 0.
	            DisplayEnergyAndCOInfoForSelectedID(_nodeIDOfAnalysisType);
	        }



            /// <summary>
            /// On changed drop down list.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void cbScale_ValueChanged(object sender, EventArgs e)
	        {
		        // The cast relies on the combo items being in the same order as the ScaleType
		        // values, 0 to 4: W, HP, kcal/hr, kBtu/hr, TR.
		        _scale = (ScaleType) cbScale.SelectedIndex;
		        // W shows all four data panels, and every other scale shows exactly one: TR shows
		        // SCSystem, kBtuhr shows Lighting, kcalhr shows Cooling and HP shows pnlLabels.
		        // Visibility has to be set before the refill below, because the refill skips
		        // hidden panels.
		        pnlDataSCSystem.Visible = (_scale == ScaleType.W 
                        || _scale == ScaleType.TR);
		        pnlDataLighting.Visible = (_scale == ScaleType.W || 
                        _scale == ScaleType.kBtuhr);
                pnlDataCooling.Visible = (_scale == ScaleType.W || 
                        _scale == ScaleType.kcalhr);
		        pnlLabels.Visible = _scale == ScaleType.W || 
                        _scale == ScaleType.HP;

                // Layout runs before the refill, so the control already has its final width when
                // the texts change.
                ResizeControls();
		        DisplayEnergyAndCOInfoForSelectedID(_nodeIDOfAnalysisType);
	        }



            /// <summary>
            /// Called when the control has finished loading.
            /// </summary>
            protected override void OnLoad(EventArgs e)
            {
	            base.OnLoad(e);

 		        // In cloned mode the primary-energy label and the width are left as the designer
 		        // set them.
 		        if (!AppProject.IsClonedMode())
		        {

			        DisplayScaleControls();
                    // Uses the same width rule as the end of ResizeControls, so that a reload
                    // gives the same size as a scale change.
                    Width = _scale == ScaleType.W 
                                ? pnlDataSCSystem.Bounds.Right 
                                : pnlLabels.Location.X + _controlsMaxWidthSmall;
                }
            }



            /// <summary>
            /// Displays the scale controls.
            /// </summary>
	        private void DisplayScaleControls()
	        {
                // The label text is built from the project's PrimaryEnergyFactor, placed between a
                // prefix string and a suffix string.
                lblWattsPerSqMSCPump.Text = Strings.PrimaryEnergyString + MyProject.MyAsuroData.MyProjectSettings.PrimaryEnergyFactor + Strings.PrimaryEnergySuffixString;
                // Right-aligns the label in pnlEquipment: x is the panel width minus the label's
                // Width after the new text is set, and y is copied from
                // lblWattsPerSqMSCDomesticHotWater.
                lblWattsPerSqMSCPump.Location = new Point(pnlEquipment.Width - lblWattsPerSqMSCPump.Width, lblWattsPerSqMSCDomesticHotWater.Location.Y);
	        }



            /// <summary>
            /// Resize controls.
            /// </summary>
	        private void ResizeControls()
	        {
                // For W, three panels get width 77 and are chained left to right from pnlLabels.
                // For example, with pnlLabels at X=10: Cooling goes to X=87, Lighting to X=164 and
                // SCSystem to X=241.
                switch (_scale)
                {
                        case ScaleType.W:
                                pnlLabels.Width = _controlsWidthMedium;
                                pnlDataCooling.Width = _controlsWidthMedium;
                                pnlDataLighting.Width = _controlsWidthMedium;

                                pnlDataCooling.Location = new Point(pnlLabels.Bounds.Right, pnlDataCooling.Location.Y);
                                pnlDataLighting.Location = new Point(pnlDataCooling.Bounds.Right, pnlDataLighting.Location.Y);
                                pnlDataSCSystem.Location = new Point(pnlDataLighting.Bounds.Right, pnlDataSCSystem.Location.Y);
                                break;

                        // For HP only pnlLabels is widened to 98. It keeps its position, which is
                        // the X where the other scales place their single panel.
                        case ScaleType.HP:
                                pnlLabels.Width = _controlsMaxWidthSmall;
                                break;

                        // A single-panel scale widens its panel to 98 and moves it to pnlLabels'
                        // X. The W case re-chains the panels from pnlLabels, so switching back to
                        // W restores their positions.
                        case ScaleType.kcalhr:
                                pnlDataCooling.Width = _controlsMaxWidthSmall;
                                pnlDataCooling.Location = new Point(pnlLabels.Location.X, pnlDataCooling.Location.Y);
                                break;

                        case ScaleType.kBtuhr:
                                pnlDataLighting.Width = _controlsMaxWidthSmall;
                                pnlDataLighting.Location = new Point(pnlLabels.Location.X, pnlDataLighting.Location.Y);
                                break;

                        case ScaleType.TR:
                                pnlDataSCSystem.Width = _controlsMaxWidthSmall;
                                pnlDataSCSystem.Location = new Point(pnlLabels.Location.X, pnlDataSCSystem.Location.Y);
                                break;
		        }
        		
		        // For W the width reaches the right edge of SCSystem. For any other scale it is
		        // pnlLabels.X + 98, the right edge of the one visible panel. For example,
		        // pnlLabels at X=10 gives a width of 108.
		        int _width = _scale == ScaleType.W 
                        ? pnlDataSCSystem.Bounds.Right 
                        : pnlLabels.Location.X + _controlsMaxWidthSmall;
		        Width = _width;
	        }



            /// <summary>
            /// Displays the data for node.
            /// </summary>
            /// <param name="nodeId">The node ID.</param>
            public void DisplayEnergyAndCOInfoForSelectedID(int nodeId)
            {
                // Stored so the new-project handler and scale changes can redisplay the same node
                // later.
                _nodeIDOfAnalysisType = nodeId;
                // A new calculator is built on every call, using the current report flag.
                MyAsuroCalculator _myAs = new MyAsuroCalculator(_nodeIDOfAnalysisType, _reportMode);

                // Hidden panels are skipped and keep their old text. ToStringScaled reads only the
                // panels that are visible for the current scale, so that old text is not exported.
                if (pnlLabels.Visible)
                {
                    // "F0" rounds to a whole number with no decimals, so 12.6 becomes "13". In
                    // pnlLabels the Heating results go to lblCoolingDesc (energy),
                    // lblFinalEnergyDesc (CO2), lblTotalHeatingDesc (water), lblTotalCoolingDesc
                    // (financial) and lblPrimaryEnergyDesc (comfort). ToStringScaled depends on
                    // this label-to-result mapping.
                    lblCoolingDesc.Text = _myAs.GetEnergyResult(
                        MyAsuroCalculator.AsuroDataCategory.Heating).ToString("F0");
                    lblFinalEnergyDesc.Text = _myAs.GetCO2Result(
                        MyAsuroCalculator.AsuroDataCategory.Heating).ToString("F0");
                    lblTotalHeatingDesc.Text = _myAs.GetWaterResult(
                        MyAsuroCalculator.AsuroDataCategory.Heating).ToString("F0");
                    lblTotalCoolingDesc.Text = _myAs.GetFinancialResult(
                        MyAsuroCalculator.AsuroDataCategory.Heating).ToString("F0");
                    lblPrimaryEnergyDesc.Text = _myAs.GetComfortResult(
                        MyAsuroCalculator.AsuroDataCategory.Heating).ToString("F0");
                }

                // The Cooling results fill pnlDataCooling in this order: water, energy, CO2,
                // financial and comfort.
                if (pnlDataCooling.Visible)
                {
                    lblWattsPerSqMWSHeatsink.Text = _myAs.GetWaterResult(
                        MyAsuroCalculator.AsuroDataCategory.Cooling).ToString("F0");
                    lblWattsPerSqMRefrigeration.Text = _myAs.GetEnergyResult(
                        MyAsuroCalculator.AsuroDataCategory.Cooling).ToString("F0");
                    lblWattsPerSqMRoomSCTotal.Text = _myAs.GetCO2Result(
                        MyAsuroCalculator.AsuroDataCategory.Cooling).ToString("F0");
                    lblWattsPerSqMPHR.Text = _myAs.GetFinancialResult(
                        MyAsuroCalculator.AsuroDataCategory.Cooling).ToString("F0");
                    lblWattsPerSqMTAHOutlet.Text = _myAs.GetComfortResult(
                        MyAsuroCalculator.AsuroDataCategory.Cooling).ToString("F0");
                }

		        // The Lighting results use the same five result kinds, placed in pnlDataLighting.
		        if (pnlDataLighting.Visible)
		        {
                    lblWattsPerSqMLL.Text = _myAs.GetWaterResult(
                        MyAsuroCalculator.AsuroDataCategory.Lighting).ToString("F0");
                    lblWattsPerSqMLightingCircuitry.Text = _myAs.GetEnergyResult(
                        MyAsuroCalculator.AsuroDataCategory.Lighting).ToString("F0");
                    lblWattsPerSqMSpecialLighting.Text = _myAs.GetCO2Result(
                        MyAsuroCalculator.AsuroDataCategory.Lighting).ToString("F0");
                    lblWattsPerSqMLandscapeLighting.Text = _myAs.GetFinancialResult(
                        MyAsuroCalculator.AsuroDataCategory.Lighting).ToString("F0");
                    lblWattsPerSqMLightingRoom.Text = _myAs.GetComfortResult(
                        MyAsuroCalculator.AsuroDataCategory.Lighting).ToString("F0");
		        }

                // The SCSystem results use the same five result kinds, placed in pnlDataSCSystem.
                if (pnlDataSCSystem.Visible)
                {
                    lblWattsPerSqMSCDistribution.Text = _myAs.GetWaterResult(
                        MyAsuroCalculator.AsuroDataCategory.SCSystem).ToString("F0");
                    lblWattsPerSqMSCGeneratorTotalCooling.Text = _myAs.GetEnergyResult(
                        MyAsuroCalculator.AsuroDataCategory.SCSystem).ToString("F0");
                    lblWattsPerSqMSCTotal.Text = _myAs.GetCO2Result(
                        MyAsuroCalculator.AsuroDataCategory.SCSystem).ToString("F0");
                    lblWattsPerSqMTotal.Text = _myAs.GetFinancialResult(
                        MyAsuroCalculator.AsuroDataCategory.SCSystem).ToString("F0");
                    lblWattsPerSqMSCSystem.Text = _myAs.GetComfortResult(
                        MyAsuroCalculator.AsuroDataCategory.SCSystem).ToString("F0");
                }
	        }




            /// <summary>
            /// Returns a string with the data currently being displayed.
            /// </summary>
            /// <returns></returns>
	        public string ToStringScaled()
	        {
		        // Row index 0 is energy, 1 is CO2, 2 is water, 3 is financial and 4 is comfort,
		        // which matches the five category keys written below.
		        string[] _data = new string[5];
		        // For W, each row joins four columns in the order Heating, Cooling, Lighting,
		        // SCSystem, separated by FileWriter.m_Delim.
		        if (_scale == ScaleType.W)
		        {
                    _data[0] = lblCoolingDesc.Text + FileWriter.m_Delim + lblWattsPerSqMRefrigeration.Text + FileWriter.m_Delim + lblWattsPerSqMLightingCircuitry.Text + FileWriter.m_Delim + lblWattsPerSqMSCGeneratorTotalCooling.Text;
                    _data[1] = lblFinalEnergyDesc.Text + FileWriter.m_Delim + lblWattsPerSqMRoomSCTotal.Text + FileWriter.m_Delim + lblWattsPerSqMSpecialLighting.Text + FileWriter.m_Delim + lblWattsPerSqMSCTotal.Text;
                    _data[2] = lblTotalHeatingDesc.Text + FileWriter.m_Delim + lblWattsPerSqMWSHeatsink.Text + FileWriter.m_Delim + lblWattsPerSqMLL.Text + FileWriter.m_Delim + lblWattsPerSqMSCDistribution.Text;
                    _data[3] = lblTotalCoolingDesc.Text + FileWriter.m_Delim + lblWattsPerSqMPHR.Text + FileWriter.m_Delim + lblWattsPerSqMLandscapeLighting.Text + FileWriter.m_Delim + lblWattsPerSqMTotal.Text;
                    _data[4] = lblPrimaryEnergyDesc.Text + FileWriter.m_Delim + lblWattsPerSqMTAHOutlet.Text + FileWriter.m_Delim + lblWattsPerSqMLightingRoom.Text + FileWriter.m_Delim + lblWattsPerSqMSCSystem.Text;
		        }
                else if (_scale == ScaleType.HP)
                {
                    // Single-panel scales write one value per row, taken from the only panel that
                    // was filled.
                    _data[0] = lblCoolingDesc.Text;
                    _data[1] = lblFinalEnergyDesc.Text;
                    _data[2] = lblTotalHeatingDesc.Text;
                    _data[3] = lblTotalCoolingDesc.Text;
                    _data[4] = lblPrimaryEnergyDesc.Text;
                }
                else if (_scale == ScaleType.kcalhr)
                {
                    _data[0] = lblWattsPerSqMRefrigeration.Text;
                    _data[1] = lblWattsPerSqMRoomSCTotal.Text;
                    _data[2] = lblWattsPerSqMWSHeatsink.Text;
                    _data[3] = lblWattsPerSqMPHR.Text;
                    _data[4] = lblWattsPerSqMTAHOutlet.Text;
                }
                else if (_scale == ScaleType.kBtuhr)
                {
                    _data[0] = lblWattsPerSqMLightingCircuitry.Text;
                    _data[1] = lblWattsPerSqMSpecialLighting.Text;
                    _data[2] = lblWattsPerSqMLL.Text;
                    _data[3] = lblWattsPerSqMLandscapeLighting.Text;
                    _data[4] = lblWattsPerSqMLightingRoom.Text;
                }
		        else if (_scale == ScaleType.TR)
		        {
                    _data[0] = lblWattsPerSqMSCGeneratorTotalCooling.Text;
                    _data[1] = lblWattsPerSqMSCTotal.Text;
                    _data[2] = lblWattsPerSqMSCDistribution.Text;
                    _data[3] = lblWattsPerSqMTotal.Text;
                    _data[4] = lblWattsPerSqMSCSystem.Text;
                }


                // The output has five category lines, then the energy source, the coefficient and
                // the scale, and finally the room area with no line break after it.
                StringBuilder _str = new StringBuilder(); 
		        _str.AppendLine(FileNames.EnergyInformationCategoryKey + _data[0])  ; 
		        _str.AppendLine(FileNames.CO2InformationCategoryKey + _data[1])  ; 
		        _str.AppendLine(FileNames.WaterInformationCategoryKey + _data[2])  ; 
		        _str.AppendLine(FileNames.FinancialInformationCategoryKey + _data[3])  ; 
		        _str.AppendLine(FileNames.ComfortInformationCategoryKey + _data[4])  ; 

				_str.AppendLine(FileNames.EnergySourceKey + MyProject.MyAsuroData.MyProjectSettings.EnergySource); 
                // The coefficient and the selected scale each take their own line, and the area
                // is written on the last line.
                _str.AppendLine(FileNames.CorrectionCoefficientKey + 
                    MyProject.MyAsuroData.MyNodeManager.MyProjectNode.EnergyCoefficient); 
				// The enum's ToString writes the member name, such as "kcalhr", not the combo's
				// display text.
				_str.AppendLine(FileNames.ScaleTypeKey + _scale) ; 

				// The room is looked up through the Room-type parent of the stored node.
				Room _r = MyProject.MyAsuroData.GetSelectedRoom(
                    MyProject.MyAsuroData.GetParentNodeID(_nodeIDOfAnalysisType, NodeType.Room));
				// When no room is found, 0 is written as the area.
				if (_r != null) _str.Append(_r.AreaInMSquared) ; else _str.Append(0); 

				return _str.ToString();
	        }


	        /// <summary>
	        /// Creates a text describing the project settings, the room area and the space.
	        /// </summary>
	        /// <returns></returns>
	        public string DetablillaText()
	        {
		        string _s;
                // Each entry is written as a text, a value separator and a value, and the entries
                // are joined by Strings.LineSeparator.
                _s = Strings.EnergySourceText + Strings.ValueSeparator + 
                    MyProject.MyAsuroData.MyProjectSettings.EnergySource.ToString() + Strings.LineSeparator +
                    Strings.CorrectionCoefficientText + Strings.ValueSeparator + 
                    MyProject.MyAsuroData.MyNodeManager.MyProjectNode.EnergyCoefficient.ToString() + Strings.LineSeparator +
                    Strings.RoomAreaText + Strings.ValueSeparator;
                Room _room = MyProject.MyAsuroData.GetSelectedRoom(
                    MyProject.MyAsuroData.GetParentNodeID(_nodeIDOfAnalysisType, NodeType.Room));
                // The area is shown only for a found room with an area above zero. Otherwise
                // NoRoomAreaText is shown, unlike ToStringScaled, which writes 0.
                _s += _room != null && _room.AreaInMSquared > 0d
                    ? _room.AreaInMSquared.ToString() : Strings.NoRoomAreaText;
                _s = _s + Strings.LineSeparator + Strings.SpaceText + Strings.ValueSeparator;
                // When the node has a space, a fixed text is shown. Otherwise the project module
                // size is shown as Length, then DimensionSeparator, then Width.
                Space _space = MyProject.MyAsuroData.GetSelectedSpace(_nodeIDOfAnalysisType);
                if (_space != null)
                    _s += Strings.SpaceDefinedText;
                else
                    _s = _s + MyProject.MyAsuroData.MyProjectSettings.ModuleSize.Length.ToString() + 
                        Strings.DimensionSeparator + MyProject.MyAsuroData.MyProjectSettings.ModuleSize.Width.ToString();
		        return _s;
	        }
            /// <summary>
            /// Refreshes the scale controls when the language changes.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The event arguments.</param>
            private void Language_LanguageChanged(object sender, LanguageChangedEventArgs e)
            {
                // Only a switch to English rebuilds the primary-energy label. After a switch to
                // any other language it keeps its current text.
                if (e.NewLanguageID == LanguageID.English)
                {
                    DisplayScaleControls();
                }
            }



            /// <summary>
            /// Localizes the texts of the scale items.
            /// </summary>
            private void LocalizeScaleLabelTexts()
	        {
                // The selection is saved and restored so that the chosen scale survives the change
                // of display texts.
                int _selected = cbScale.SelectedIndex;

                // The five item indexes have to stay aligned with the ScaleType values used in
                // cbScale_ValueChanged.
                cbScale.Items[0].DisplayText = Strings.SelectTextForScaleInWPerM;
                cbScale.Items[1].DisplayText = Strings.SelectTextForScaleInHPPerM;
                cbScale.Items[2].DisplayText = Strings.SelectTextForScaleInkCalPerHrPerM;
                cbScale.Items[3].DisplayText = Strings.SelectTextForScaleInKBtuPerHrPerM;
                cbScale.Items[4].DisplayText = Strings.SelectTextForScaleInTRPerMPerM;

                cbScale.SelectedIndex = _selected;
		        cbScale.Refresh(); 
	        }


        #endregion


        #region ILocalizable members

        /// <summary>
        /// Localize the UI.
        /// </summary>
        public void LocalizeUI()
        {
            // The order is: localize controls from resources, append the per-area suffix, relabel
            // the scale items, then rerun OnLoad to rebuild the primary-energy label and the
            // width. Calling OnLoad also raises the Load event again.
            SuspendLayout();
            MyLanguage.LocalizeControls(this);
            LocalizeColors();
            LocalizeScaleLabelTexts();
            OnLoad(new EventArgs());
            ResumeLayout();
        }


        #endregion


        /// <summary>
        /// The scale types selectable in the scale combo box.
        /// </summary>
        private enum ScaleType
        {
            /// <summary>
            /// Each value equals its combo item index. cbScale_ValueChanged casts the index to this
            /// enum, and the constructor converts W to an index, so reordering the values would
            /// break both.
            /// </summary>
            W = 0,
            HP = 1,
            kcalhr = 2,
            kBtuhr = 3,
            TR = 4,
        }
    }
}
