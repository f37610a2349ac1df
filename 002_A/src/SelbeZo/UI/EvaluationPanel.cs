/*
 * Shows a grid of statistics for the calculation planes under the room of the chosen calculation
 * object, with one row of seven labels per plane, and keeps it current through tree, calculation
 * and settings events. SelectNewCalcObject stores the object index and recomputes the lock state
 * and pane title. ResetContent then rebuilds the rows from the room's calculation-plane children,
 * applying the filter combo. UpdateRow fills each row's six value cells with scaled, formatted
 * numbers and turns a cell red when its value breaks the plane's limit. OnResize splits the two
 * header panels into thirds, and UpdateRowWidth lines each row up under them at 22-pixel steps.
 * The context menu copies the grid as tab-separated text, or renders the panel to a bitmap for the
 * clipboard or a saved file.
 */
namespace SelbeZo.UI {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinScrollBar;
    using Infragistics.Win.UltraWinToolbars;
    using SelbeZo.Data;
    using NodeEventArgs = A.CS;

    public partial class EvaluationPanel : UserControl {
        /// <summary>
        /// Tree index of the calculation object whose room is listed. It is set only by
        /// SelectNewCalcObject. While it is -1, ResetContent removes the rows and disables the
        /// panel instead of building a grid.
        /// </summary>
        private int m_calcObjectIndex = -1;
        /// <summary>
        /// Rows in display order. After ResetContent each row's m_position equals its index here,
        /// because the position counter only advances for rows that pass the filter.
        /// </summary>
        private List<GridRow> m_gridRows = new List<GridRow>();
        /// <summary>
        /// Set when an image calculation starts and cleared at the end of a successful ResetContent
        /// rebuild. While it is true, UpdateRow shows the profile's current statistics without
        /// calling ReadContent first.
        /// </summary>
        private bool m_reset;
        /// <summary>
        /// True when the calculation module is unlicensed and the object is a dynamic scene.
        /// ResetContent then empties the grid, and UpdateResultPanelName appends the not-licensed
        /// text to the pane title.
        /// </summary>
        private bool m_dynamicSceneLocked;
        /// <summary>
        /// Drives both scrollbars and the corner label for panelGrid. It is built in the
        /// constructor after InitializeComponent, because it needs those controls to exist.
        /// </summary>
        private EditorScrollbarHelper m_gridScrollbarHelper;
        private IContainer components;
        private Panel panelEditorHorizontal;
        private UltraComboEditor cbLightingValueOption;
        private UltraComboEditor cbCalculationPlaneFilter;
        private Panel panelTitle;
        private UltraLabel lbTitleIlluminance;
        private UltraLabel lbTitleNeutral;
        private UltraLabel lbTitleWarm;
        private UltraLabel lbTitleLuminanceUniformity;
        private Panel panelTitleUnderlined;
        private UltraLabel lbTitleIlluminanceUniformity;
        private UltraLabel lbTitleFalseColorRed;
        private UltraLabel lbTitleFalseColorGreen;
        private UltraLabel lbTitleFalseColorBlue;
        private UltraToolbarsManager utmMain;
        private UltraLabel lbScrollCorner;
        private UltraScrollBar scrollbarX;
        private UltraScrollBar scrollbarY;
        private Panel panelGrid;

        public EvaluationPanel() {
            InitializeComponent();

            // In a demo run none of these tree, calculation or settings events reach the panel. It
            // then refreshes only through its own control events, ResetFilterControls and
            // SelectNewCalcObject.
            if (!VividDemo.IsDemoRun()) {
                Main.Tree.newNodeSelected += HandleNewNodeSelected;
                Main.Tree.newImageCalculated += HandleNewImageCalculated;
                Main.Tree.nodeChanged += HandleNodeChanged;
                Main.Tree.nodeUpdateStatus += HandleNodeUpdateStatus;
                Main.Tree.renameNode += HandleRenameNode;
                Main.Tree.cloneNode += HandleCloneNode;
                Main.Tree.newNodeCreated += HandleNewNodeCreated;
                Main.Tree.treeReset += HandleTreeReset;
                Main.Tree.calcProfileSelected += HandleCalcProfileSelected;
                Main.Calculation.settingsChanged += HandleCalculationSettingsChanged;
                Main.Calculation.imageCalculationComplete += HandleImageCalculationComplete;
                Main.Calculation.imageCalculationStarted += HandleImageCalculationStarted;
                Main.Settings.settingsChanged += HandleSettingsChanged;
            }

            // Attaches the shared context menu. Clicks on its tools arrive in utmMain_ToolClick.
            utmMain.SetContextMenuUltra(this, Tools.ContextMenuEvaluationPanel);

            m_gridScrollbarHelper = new EditorScrollbarHelper(this, panelGrid, scrollbarY, scrollbarX, lbScrollCorner);
            // Matches the 460-pixel minimum width that InitializeComponent gives panelGrid.
            m_gridScrollbarHelper.MinWidth = 460;
        }

        /// <summary>
        /// Rebuilds only when the profile event concerns a calculation-plane node. Other node types
        /// leave the rows untouched.
        /// </summary>
        private void HandleCalcProfileSelected(object sender, NodeEventArgs e) {
            if (Main.Tree.NodeType(e.NodeID) == NodeType.CalculationPlane) {
                ResetContent();
            }
        }

        /// <summary>
        /// A clone causes no change here; a cloned plane shows up at the next ResetContent.
        /// </summary>
        private void HandleCloneNode(object sender, NodeEventArgs e) {
        }

        /// <summary>
        /// Refreshes only the first row bound to the renamed node, then returns. UpdateRow rewrites
        /// the name label from row.m_name.
        /// </summary>
        private void HandleRenameNode(object sender, NodeEventArgs e) {
            GridRow row;
            foreach (GridRow row_loopVariable in m_gridRows) {
                row = row_loopVariable;
                if (row.m_bindedNodeIndex == e.NodeID) {
                    UpdateRow(row);
                    return;
                }
            }
        }

        /// <summary>
        /// Unlike the rename handler, the loop keeps going, so every row bound to the node is
        /// refreshed.
        /// </summary>
        private void HandleNodeUpdateStatus(object sender, NodeEventArgs e) {
            GridRow row;
            foreach (GridRow row_loopVariable in m_gridRows) {
                row = row_loopVariable;
                if (row.m_bindedNodeIndex == e.NodeID) {
                    UpdateRow(row);
                }
            }
        }

        /// <summary>
        /// Filter index 1 keeps only planes whose Visible flag is set. A node change can therefore
        /// add or drop rows, and only that filter needs a full rebuild here.
        /// </summary>
        private void HandleNodeChanged(object sender, EventArgs e) {
            if (cbCalculationPlaneFilter.SelectedIndex == 1) {
                ResetContent();
            }
        }

        private void HandleNewImageCalculated(object sender, NodeEventArgs e) {
            ResetContent();
        }

        private void HandleNewNodeSelected(object sender, NodeEventArgs e) {
            ResetContent();
        }

        /// <summary>
        /// Rebuilds only when the new node resolves to a room through Main.Tree.Room. Any other new
        /// node is ignored.
        /// </summary>
        private void HandleNewNodeCreated(object sender, NodeEventArgs e) {
            var room = Main.Tree.Room(e.NodeID);
            if (room != null) {
                ResetContent();
            }
        }

        /// <summary>
        /// Refreshes the values of the existing rows. The set of rows is not rebuilt.
        /// </summary>
        private void HandleTreeReset(object sender, EventArgs e) {
            GridRow row;
            foreach (GridRow row_loopVariable in m_gridRows) {
                row = row_loopVariable;
                UpdateRow(row);
            }
        }

        /// <summary>
        /// Only marks each profile's results invalid; no label is redrawn here.
        /// </summary>
        private void HandleCalculationSettingsChanged(object sender, EventArgs e) {
            GridRow row;
            foreach (GridRow row_loopVariable in m_gridRows) {
                row = row_loopVariable;
                row.m_calcProfile.InvalidateResults();
            }
        }

        /// <summary>
        /// UpdateRow stops rereading profile data until the next ResetContent clears this flag.
        /// </summary>
        private void HandleImageCalculationStarted(object sender, CalculationEventArgs e) {
            m_reset = true;
        }

        /// <summary>
        /// Refreshes every row once the calculation finishes. If no ResetContent ran since the
        /// start, m_reset is still set and UpdateRow skips ReadContent.
        /// </summary>
        private void HandleImageCalculationComplete(object sender, CalculationEventArgs e) {
            GridRow row;
            foreach (GridRow row_loopVariable in m_gridRows) {
                row = row_loopVariable;
                UpdateRow(row);
            }
        }

        /// <summary>
        /// Only licensing changes matter here. The lock and title are recomputed first, because
        /// ResetContent reads m_dynamicSceneLocked to decide whether to build any rows.
        /// </summary>
        private void HandleSettingsChanged(object sender, SettingsEventArgs e) {
            if (e.Kind == SettingsChangeKind.Licensing) {
                UpdateDynamicSceneLock();
                UpdateResultPanelName();
                foreach (GridRow row in m_gridRows) {
                    RemoveRow(row);
                }
                ResetContent();
            }
        }

        /// <summary>
        /// Index 0 maps to Illuminance and any other index to Luminance. The choice is stored on
        /// the room that is the root of the current object, and then every row is redrawn in the
        /// new mode.
        /// </summary>
        private void cbLightingValueOption_ValueChanged(object sender, EventArgs e) {
            var indexRoom = Main.Tree.Root(m_calcObjectIndex, NodeType.Room);
            var lightingValueOption = (LightingValueOption)(cbLightingValueOption.SelectedIndex == 0 ? LightingValueOption.Illuminance : LightingValueOption.Luminance);
            Main.Tree.SetRoomLightingValueOption(indexRoom, lightingValueOption);
            GridRow row;
            foreach (GridRow row_loopVariable in m_gridRows) {
                row = row_loopVariable;
                UpdateRow(row);
            }
        }

        private void cbCalculationPlaneFilter_ValueChanged(object sender, EventArgs e) {
            ResetContent();
        }

        /// <summary>
        /// These keys match the ButtonTool keys created in InitializeComponent. Any other key is
        /// ignored.
        /// </summary>
        private void utmMain_ToolClick(object sender, ToolClickEventArgs e) {
            if (e.Tool.Key == "MenuCopyText") {
                CopyText();
            } else if (e.Tool.Key == "MenuCopyImage") {
                CopyImage();
            } else if (e.Tool.Key == "MenuSaveImage") {
                SaveImage();
            }
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);

            // AutoSize stays off while the widths below are derived from panelGrid.Width, and it
            // is switched back on after the rows are resized.
            panelGrid.AutoSize = false;

            // Each header panel takes half of the grid width after 156 pixels are reserved. For a
            // grid 460 pixels wide, (460 - 156) / 2 = 152.
            panelTitle.Width = (panelGrid.Width - 156) / 2;
            // Integer thirds leave a remainder, which goes to the third label so the three widths
            // add up exactly. With 152 pixels the labels are 50, 50 and 52 wide.
            lbTitleIlluminance.Width = lbTitleWarm.Width = panelTitle.Width / 3;
            lbTitleNeutral.Width = panelTitle.Width - 2 * lbTitleIlluminance.Width;
            // Each label is placed at the right edge of the one before it, so these lines must run
            // after the widths are set.
            lbTitleWarm.Location = new Point(lbTitleIlluminance.Bounds.Right, lbTitleWarm.Location.Y);
            lbTitleNeutral.Location = new Point(lbTitleWarm.Bounds.Right, lbTitleNeutral.Location.Y);

            panelTitleUnderlined.Width = panelTitle.Width;
            // The second header panel starts 2 pixels right of the first. It uses the same
            // three-way split, with the remainder going to the Red label.
            panelTitleUnderlined.Location = new Point(panelTitle.Bounds.Right + 2, panelTitleUnderlined.Location.Y);
            lbTitleFalseColorBlue.Width = lbTitleFalseColorGreen.Width = panelTitleUnderlined.Width / 3;
            lbTitleFalseColorRed.Width = panelTitleUnderlined.Width - 2 * lbTitleFalseColorBlue.Width;
            lbTitleFalseColorGreen.Location = new Point(lbTitleFalseColorBlue.Bounds.Right, lbTitleFalseColorGreen.Location.Y);
            lbTitleFalseColorRed.Location = new Point(lbTitleFalseColorGreen.Bounds.Right, lbTitleFalseColorRed.Location.Y);

            // Rows copy the header widths and positions, so this must run after both header panels
            // are laid out.
            foreach (GridRow row in m_gridRows) {
                UpdateRowWidth(row);
            }

            panelGrid.AutoSize = true;
        }

        protected override void OnVisibleChanged(EventArgs e) {
            base.OnVisibleChanged(e);
            // The settings enum values are cast straight to combo indices, so their order must
            // match the order of the combo items. If an index changes, its ValueChanged handler
            // runs before the ResetContent below.
            cbLightingValueOption.SelectedIndex = (int)Main.Settings.Current.LightingValueOption;
            cbCalculationPlaneFilter.SelectedIndex = (int)Main.Settings.Current.ObjectionsFilter;
            ResetContent();
        }

        /// <summary>
        /// Only syncs the combos with the settings; no explicit rebuild happens here.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            cbLightingValueOption.SelectedIndex = (int)Main.Settings.Current.LightingValueOption;
            cbCalculationPlaneFilter.SelectedIndex = (int)Main.Settings.Current.ObjectionsFilter;
        }

        /// <summary>
        /// Public entry for choosing the object. It updates the lock and title but does not call
        /// ResetContent; the grid is rebuilt by the next event that calls it.
        /// </summary>
        public void SelectNewCalcObject(int objectIndex) {
            m_calcObjectIndex = objectIndex;
            UpdateDynamicSceneLock();
            UpdateResultPanelName();
        }

        /// <summary>
        /// Values below 10, and NaN because the comparison is negated, get two decimals, so 3.14159
        /// gives "3.14". Values of 10 or more are rounded to an integer by Convert.ToInt32, which
        /// rounds halves to even, so 42.6 gives "43" and 12.5 gives "12". Formatting follows the
        /// current culture.
        /// </summary>
        private string formatString(float number) {
            if (!(number >= 10)) {
                return number.ToString("0.00");
            } else {
                return Convert.ToInt32(number).ToString();
            }
        }

        /// <summary>
        /// Fills one row's six value cells. The first three show average, minimum and maximum, the
        /// last three show the same statistics passed through the plane data's converters, and each
        /// cell's colour shows whether it meets the plane's limit.
        /// </summary>
        private void UpdateRow(GridRow row) {
            var calcObject = Main.Tree.CalculationObject(m_calcObjectIndex);
            var room = Main.Tree.Room(Main.Tree.Root(m_calcObjectIndex, NodeType.Room));

            // With no calculation object or no room, the labels keep whatever they showed before.
            if (calcObject == null || room == null) {
                return;
            }

            // Profile data is reread only when no rebuild is pending and no calculation is
            // running.
            if (!m_reset) {
                if (!MainForm.InstanceUI.IsCalculationRunning) {
                    row.m_calcProfile.GetData(m_calcObjectIndex).ReadContent();
                }
            }

            row.m_labelName.Text = row.m_name;

            // ResetContent clears this flag before each initial UpdateRow, so a rebuild asks the
            // tree to validate every row's status.
            if (!row.m_calcProfile.NodeUpdateStatusValid) {
                Main.Tree.ValidateUpdateStatus(row.m_bindedNodeIndex);
            }

            // The unscaled average is compared with -1 just below. An average of -1 clears the six
            // cells and leaves them black.
            var averageValue = row.m_calcProfile.AverageValue * calcObject.CalculatedImageScaleFactor;
            // Each statistic is scaled by the object's CalculatedImageScaleFactor. A minimum of
            // 200 with a factor of 0.5 becomes 100.
            var minimumValue = row.m_calcProfile.MinimumValue * calcObject.CalculatedImageScaleFactor;
            var maximumValue = row.m_calcProfile.MaximumValue * calcObject.CalculatedImageScaleFactor;

            if (row.m_calcProfile.AverageValue == -1f) {
                row.m_labelIlluminance.Text = "";
                row.m_labelWarm.Text = "";
                row.m_labelNeutral.Text = "";
                row.m_labelFalseColorBlue.Text = "";
                row.m_labelFalseColorGreen.Text = "";
                row.m_labelFalseColorRed.Text = "";
                return;
            }

            // The converters take the already-scaled values; their results feed the three
            // right-hand cells.
            var data = row.m_calcProfile.GetData(m_calcObjectIndex);
            var convertedAverage = data.ConvertAverage(averageValue);
            var convertedMinimum = data.ConvertMinimum(minimumValue);
            var convertedMaximum = data.ConvertMaximum(maximumValue);
            // The limits stay at -1 unless a branch below loads them. Every red check needs a
            // limit of at least 0, so -1 turns colouring off.
            var limitAverage = -1f;
            var limitMinimum = -1f;
            var limitMaximum = -1f;

            // Labels are reused across updates, so all six are reset to black first. Otherwise a
            // cell that was red earlier would stay red after its value recovered.
            row.m_labelIlluminance.Appearance.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
            row.m_labelWarm.Appearance.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
            row.m_labelNeutral.Appearance.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
            row.m_labelFalseColorBlue.Appearance.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
            row.m_labelFalseColorGreen.Appearance.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
            row.m_labelFalseColorRed.Appearance.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);

            // The room's scaling factor is applied only to the displayed text. The limit checks
            // below compare the values before this factor.
            var resultScalingFactor = room.MeshImageScalingFactor;
            // Index 1 of the lighting combo is the luminance view.
            if (cbLightingValueOption.SelectedIndex == 1) {
                // In the luminance view each value is multiplied by π and divided by the
                // reflectance percent over 100. With reflectance 50 and a value of 100, this gives
                // π × 100 / 0.5 ≈ 628.3.
                if (row.m_calcProfile.IsResultsLambertian) {
                    var reflectance = row.m_calcProfile.Reflectance / 100f;
                    averageValue = (float)(Math.PI * averageValue / reflectance);
                    minimumValue = (float)(Math.PI * minimumValue / reflectance);
                    maximumValue = (float)(Math.PI * maximumValue / reflectance);
                    convertedAverage = (float)(Math.PI * convertedAverage / reflectance);
                    convertedMinimum = (float)(Math.PI * convertedMinimum / reflectance);
                    convertedMaximum = (float)(Math.PI * convertedMaximum / reflectance);
                    limitAverage = row.m_calcProfile.AverageLimit;
                    limitMinimum = row.m_calcProfile.MinimumLimit;
                    limitMaximum = row.m_calcProfile.MaximumLimit;

                    row.m_labelIlluminance.Text = formatString(averageValue * resultScalingFactor);
                    row.m_labelWarm.Text = formatString(minimumValue * resultScalingFactor);
                    row.m_labelNeutral.Text = formatString(maximumValue * resultScalingFactor);
                    row.m_labelFalseColorBlue.Text = formatString(convertedAverage * resultScalingFactor);
                    row.m_labelFalseColorGreen.Text = formatString(convertedMinimum * resultScalingFactor);
                    row.m_labelFalseColorRed.Text = formatString(convertedMaximum * resultScalingFactor);
                } else {
                    // Non-Lambertian results have no luminance here. All six cells show the
                    // not-applicable text, and the limits stay at -1, so nothing turns red.
                    var displayString = Tools.String_SelbeZo_Arg_NotApplicable;
                    row.m_labelIlluminance.Text = displayString;
                    row.m_labelWarm.Text = displayString;
                    row.m_labelNeutral.Text = displayString;
                    row.m_labelFalseColorBlue.Text = displayString;
                    row.m_labelFalseColorGreen.Text = displayString;
                    row.m_labelFalseColorRed.Text = displayString;
                }
            } else {
                // In the illuminance view the scaled values are shown as they are, and the limits
                // are always loaded.
                row.m_labelIlluminance.Text = formatString(averageValue * resultScalingFactor);
                row.m_labelWarm.Text = formatString(minimumValue * resultScalingFactor);
                row.m_labelNeutral.Text = formatString(maximumValue * resultScalingFactor);
                row.m_labelFalseColorBlue.Text = formatString(convertedAverage * resultScalingFactor);
                row.m_labelFalseColorGreen.Text = formatString(convertedMinimum * resultScalingFactor);
                row.m_labelFalseColorRed.Text = formatString(convertedMaximum * resultScalingFactor);
                limitAverage = row.m_calcProfile.AverageLimit;
                limitMinimum = row.m_calcProfile.MinimumLimit;
                limitMaximum = row.m_calcProfile.MaximumLimit;
            }

            // Average and minimum turn red when they fall below their limit, and maximum turns red
            // when it exceeds its limit. For example, with an average limit of 300, an unscaled
            // average of 280 is red even if the room factor makes the text read higher.
            if (limitAverage >= 0 && averageValue < limitAverage) {
                row.m_labelIlluminance.Appearance.ForeColor = Color.FromArgb(0xCC, 0x0, 0x0);
            }
            if (limitMinimum >= 0 && minimumValue < limitMinimum) {
                row.m_labelWarm.Appearance.ForeColor = Color.FromArgb(0xCC, 0x0, 0x0);
            }
            if (limitMaximum >= 0 && maximumValue > limitMaximum) {
                row.m_labelNeutral.Appearance.ForeColor = Color.FromArgb(0xCC, 0x0, 0x0);
            }
            if (limitAverage >= 0 && convertedAverage < limitAverage) {
                row.m_labelFalseColorBlue.Appearance.ForeColor = Color.FromArgb(0xCC, 0x0, 0x0);
            }
            if (limitMinimum >= 0 && convertedMinimum < limitMinimum) {
                row.m_labelFalseColorGreen.Appearance.ForeColor = Color.FromArgb(0xCC, 0x0, 0x0);
            }
            if (limitMaximum >= 0 && convertedMaximum > limitMaximum) {
                row.m_labelFalseColorRed.Appearance.ForeColor = Color.FromArgb(0xCC, 0x0, 0x0);
            }
        }

        /// <summary>
        /// Row y is the bottom of the editor panel, plus 2, plus 22 per position. With the panel
        /// bottom at 30, the row at position 3 sits at 30 + 2 + 66 = 98.
        /// </summary>
        private void UpdateRowWidth(GridRow row) {
            var y = panelEditorHorizontal.Bounds.Bottom + 2 + 22 * row.m_position;

            // Cells copy the header label widths, so OnResize must set those widths before this
            // runs.
            row.m_labelIlluminance.Width = lbTitleIlluminance.Width;
            row.m_labelWarm.Width = lbTitleWarm.Width;
            row.m_labelNeutral.Width = lbTitleNeutral.Width;
            row.m_labelFalseColorBlue.Width = lbTitleFalseColorBlue.Width;
            row.m_labelFalseColorGreen.Width = lbTitleFalseColorGreen.Width;
            row.m_labelFalseColorRed.Width = lbTitleFalseColorRed.Width;
            // The name cell spans the width of the combo panel and sits under it.
            row.m_labelName.Width = panelEditorHorizontal.Width;

            row.m_labelName.Location = new Point(panelEditorHorizontal.Location.X, y);
            // The header labels are children of the header panels, so a cell's x is the panel x
            // plus the label x inside the panel.
            row.m_labelIlluminance.Location = new Point(panelTitle.Location.X, y);
            row.m_labelWarm.Location = new Point(panelTitle.Location.X + lbTitleWarm.Location.X, y);
            row.m_labelNeutral.Location = new Point(panelTitle.Location.X + lbTitleNeutral.Location.X, y);
            row.m_labelFalseColorBlue.Location = new Point(panelTitleUnderlined.Location.X, y);
            row.m_labelFalseColorGreen.Location = new Point(panelTitleUnderlined.Location.X + lbTitleFalseColorGreen.Location.X, y);
            row.m_labelFalseColorRed.Location = new Point(panelTitleUnderlined.Location.X + lbTitleFalseColorRed.Location.X, y);
        }

        /// <summary>
        /// Creates the seven labels of a row and adds them to panelGrid. Odd rows get the lighter
        /// 0xEC grey and even rows the darker 0xDE grey, and the value cells are right-aligned. The
        /// caller fills in name, position, profile and node index.
        /// </summary>
        private GridRow AddRow(bool isOdd) {
            var newGridRow = new GridRow();
            newGridRow.m_labelName = new UltraLabel();

            var backColorField = newGridRow.m_labelName.Appearance;
            backColorField.BackColor = isOdd ? System.Drawing.Color.FromArgb(0xec, 0xec, 0xec) : System.Drawing.Color.FromArgb(0xde, 0xde, 0xde);
            newGridRow.m_labelName.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            panelGrid.Controls.Add(newGridRow.m_labelName);

            newGridRow.m_labelIlluminance = new UltraLabel();
            newGridRow.m_labelIlluminance.Appearance.BackColor = isOdd ? System.Drawing.Color.FromArgb(0xec, 0xec, 0xec) : System.Drawing.Color.FromArgb(0xde, 0xde, 0xde);
            newGridRow.m_labelIlluminance.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            newGridRow.m_labelIlluminance.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            panelGrid.Controls.Add(newGridRow.m_labelIlluminance);

            newGridRow.m_labelWarm = new UltraLabel();
            newGridRow.m_labelWarm.Appearance.BackColor = isOdd ? System.Drawing.Color.FromArgb(0xec, 0xec, 0xec) : System.Drawing.Color.FromArgb(0xde, 0xde, 0xde);
            newGridRow.m_labelWarm.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            newGridRow.m_labelWarm.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            panelGrid.Controls.Add(newGridRow.m_labelWarm);

            newGridRow.m_labelNeutral = new UltraLabel();
            newGridRow.m_labelNeutral.Appearance.BackColor = isOdd ? System.Drawing.Color.FromArgb(0xec, 0xec, 0xec) : System.Drawing.Color.FromArgb(0xde, 0xde, 0xde);
            newGridRow.m_labelNeutral.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            newGridRow.m_labelNeutral.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            panelGrid.Controls.Add(newGridRow.m_labelNeutral);

            newGridRow.m_labelFalseColorBlue = new UltraLabel();
            newGridRow.m_labelFalseColorBlue.Appearance.BackColor = isOdd ? System.Drawing.Color.FromArgb(0xec, 0xec, 0xec) : System.Drawing.Color.FromArgb(0xde, 0xde, 0xde);
            newGridRow.m_labelFalseColorBlue.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            newGridRow.m_labelFalseColorBlue.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            panelGrid.Controls.Add(newGridRow.m_labelFalseColorBlue);

            newGridRow.m_labelFalseColorGreen = new UltraLabel();
            newGridRow.m_labelFalseColorGreen.Appearance.BackColor = isOdd ? System.Drawing.Color.FromArgb(0xec, 0xec, 0xec) : System.Drawing.Color.FromArgb(0xde, 0xde, 0xde);
            newGridRow.m_labelFalseColorGreen.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            newGridRow.m_labelFalseColorGreen.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            panelGrid.Controls.Add(newGridRow.m_labelFalseColorGreen);

            newGridRow.m_labelFalseColorRed = new UltraLabel();
            newGridRow.m_labelFalseColorRed.Appearance.BackColor = isOdd ? System.Drawing.Color.FromArgb(0xec, 0xec, 0xec) : System.Drawing.Color.FromArgb(0xde, 0xde, 0xde);
            newGridRow.m_labelFalseColorRed.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            newGridRow.m_labelFalseColorRed.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            panelGrid.Controls.Add(newGridRow.m_labelFalseColorRed);

            return newGridRow;
        }

        /// <summary>
        /// Removes each of the seven labels from panelGrid and disposes it. The GridRow object
        /// itself stays in m_gridRows; ResetContent clears the list after removing the rows.
        /// </summary>
        private void RemoveRow(GridRow row) {
            panelGrid.Controls.Remove(row.m_labelName);
            row.m_labelName.Dispose();
            panelGrid.Controls.Remove(row.m_labelIlluminance);
            row.m_labelIlluminance.Dispose();
            panelGrid.Controls.Remove(row.m_labelWarm);
            row.m_labelWarm.Dispose();
            panelGrid.Controls.Remove(row.m_labelNeutral);
            row.m_labelNeutral.Dispose();
            panelGrid.Controls.Remove(row.m_labelFalseColorBlue);
            row.m_labelFalseColorBlue.Dispose();
            panelGrid.Controls.Remove(row.m_labelFalseColorGreen);
            row.m_labelFalseColorGreen.Dispose();
            panelGrid.Controls.Remove(row.m_labelFalseColorRed);
            row.m_labelFalseColorRed.Dispose();
        }

        /// <summary>
        /// Rebuilds the grid from the tree: it drops the old rows, adds one row for each
        /// calculation plane under the room that passes the filter, and then fills in their values.
        /// </summary>
        private void ResetContent() {
            // With no object, or with a locked dynamic scene, the old labels are removed and the
            // panel is disabled without building anything.
            if (m_calcObjectIndex == -1 || m_dynamicSceneLocked) {
                foreach (GridRow row in m_gridRows) {
                    RemoveRow(row);
                }

                Enabled = false;
                return;
            }

            // Layout is suspended so that adding dozens of labels does not trigger a relayout for
            // each one. Both branches below reach the matching resume calls.
            SuspendLayout();
            panelGrid.SuspendLayout();

            foreach (GridRow existingRow in m_gridRows) {
                RemoveRow(existingRow);
            }
            m_gridRows.Clear();

            var indexRoom = Main.Tree.Root(m_calcObjectIndex, NodeType.Room);
            var room = Main.Tree.Room(indexRoom);

            // Rows are built only for an existing room whose image mode is not Simple, with a
            // licensed calculation module. Otherwise the panel is disabled and left with an empty
            // grid.
            if (room != null && room.ImageMode != ImageMode.Simple && Main.Tree.CalcModuleLicensed) {
                Enabled = true;
                cbLightingValueOption.Enabled = true;
                var nodes = Main.Tree.Children(indexRoom, NodeType.CalculationPlane);
                int i = 0;

                foreach (var nodeTree in nodes) {
                    var calcData = Main.Tree.ProfileData(nodeTree.NodeIndex);
                    // Filter index 1 skips planes that are not visible, index 2 keeps only the
                    // selected plane, and index 0 keeps every plane.
                    if (cbCalculationPlaneFilter.SelectedIndex == 1 && !calcData.Visible) {
                        continue;
                    }
                    if (cbCalculationPlaneFilter.SelectedIndex == 2 && calcData != Main.Tree.SelectedCalculationPlane()) {
                        continue;
                    }
                    // i counts only the rows that were added, so stripes and positions stay
                    // contiguous past filtered-out planes. The first row (i = 0) gets the darker
                    // grey.
                    var row = AddRow(i % 2 == 1);
                    row.m_name = nodeTree.Name;
                    row.m_position = i;
                    row.m_calcProfile = calcData;
                    row.m_bindedNodeIndex = nodeTree.NodeIndex;
                    i++;
                    UpdateRowWidth(row);
                    m_gridRows.Add(row);
                }
                // Values are filled in a second pass, after every row exists and is placed.
                // Clearing NodeUpdateStatusValid makes UpdateRow ask the tree to validate each
                // node.
                foreach (GridRow row in m_gridRows) {
                    row.m_calcProfile.NodeUpdateStatusValid = false;
                    UpdateRow(row);
                }
                // From here on, UpdateRow calls may reread profile data again.
                m_reset = false;
            } else {
                Enabled = false;
            }

            panelGrid.ResumeLayout();
            ResumeLayout();
        }

        /// <summary>
        /// The text has two header lines, made from the combo texts and the localized header
        /// string. Each row follows as seven tab-separated cells, exactly as displayed, so
        /// not-applicable text and empty cells are copied as they are.
        /// </summary>
        private void CopyText() {
            var builder = new StringBuilder();
            builder.Append(cbLightingValueOption.Text).Append(" - ").AppendLine();
            builder.Append(cbCalculationPlaneFilter.Text).AppendLine(Tools.String_EvaluationPanel_CopyHeader);
            foreach (var row in m_gridRows) {
                builder.Append(row.m_labelName.Text).Append("\t");
                builder.Append(row.m_labelIlluminance.Text).Append("\t");
                builder.Append(row.m_labelWarm.Text).Append("\t");
                builder.Append(row.m_labelNeutral.Text).Append("\t");
                builder.Append(row.m_labelFalseColorBlue.Text).Append("\t");
                builder.Append(row.m_labelFalseColorGreen.Text).Append("\t");
                builder.AppendLine(row.m_labelFalseColorRed.Text);
            }
            Clipboard.SetText(builder.ToString());
        }

        /// <summary>
        /// Both image exports render through CreateImageFromObject, which uses the copy mode from
        /// settings, and dispose the bitmap afterwards.
        /// </summary>
        private void SaveImage() {
            var bitmap = CreateImageFromObject();
            Main.ImageManager.SaveImage(bitmap);
            bitmap.Dispose();
        }

        private void CopyImage() {
            var bitmap = CreateImageFromObject();
            Clipboard.SetImage(bitmap);
            bitmap.Dispose();
        }

        /// <summary>
        /// Renders the pane for export. Content mode makes a bitmap the size of this panel, and
        /// Complete mode makes one the size of the whole dock pane. For any other mode the result
        /// is null.
        /// </summary>
        private Bitmap CreateImageFromObject() {
            Bitmap resultImage = null;

            switch (Main.Settings.Current.ImageCopyMode) {
                case CopyMode.Content:
                    // The background is filled light grey before the pane chrome is drawn 18
                    // pixels lower.
                    resultImage = new System.Drawing.Bitmap(Width, Height);
                    Graphics g = Graphics.FromImage(resultImage);
                    System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray);
                    g.FillRectangle(br, g.ClipBounds);
                    br.Dispose();
                    g.Dispose();

                    Infragistics.Win.UltraWinDock.DockableControlPane pane = MainForm.InstanceUI.Dockmanager.PaneFromControl(this);
                    Graphics toolWindowGraphics = Graphics.FromImage(resultImage);
                    pane.Element.Draw(toolWindowGraphics, new Rectangle(0, 18, pane.ActualSize.Width, pane.ActualSize.Height), true, Infragistics.Win.AlphaBlendMode.Standard);
                    // The panel is drawn at the pane height minus the panel height minus 18. A
                    // 300-pixel pane with a 250-pixel panel puts it at y = 32.
                    DrawToBitmap(resultImage, new Rectangle(0, pane.ActualSize.Height - this.Size.Height - 18, Width, Height));

                    // The scrollbars and the corner label are each rendered to their own bitmap
                    // and painted at their control location, and only when they are visible.
                    if (scrollbarY.Visible) {
                        using (System.Drawing.Bitmap imageScrollBarY = new System.Drawing.Bitmap(scrollbarY.Width, scrollbarY.Height))
                        {
                            scrollbarY.DrawToBitmap(imageScrollBarY, new System.Drawing.Rectangle(0, 0, scrollbarY.Width, scrollbarY.Height));
                            toolWindowGraphics.DrawImage(imageScrollBarY, scrollbarY.Location.X, scrollbarY.Location.Y);
                        }
                    }
                    if (scrollbarX.Visible) {
                        using (System.Drawing.Bitmap imageScrollBarX = new System.Drawing.Bitmap(scrollbarX.Width, scrollbarX.Height))
                        {
                            scrollbarX.DrawToBitmap(imageScrollBarX, new System.Drawing.Rectangle(0, 0, scrollbarX.Width, scrollbarX.Height));
                            toolWindowGraphics.DrawImage(imageScrollBarX, scrollbarX.Location.X, scrollbarX.Location.Y);
                        }
                    }
                    if (lbScrollCorner.Visible) {
                        using (System.Drawing.Bitmap imageCorner = new System.Drawing.Bitmap(lbScrollCorner.Width, lbScrollCorner.Height))
                        {
                            lbScrollCorner.DrawToBitmap(imageCorner, new System.Drawing.Rectangle(0, 0, lbScrollCorner.Width, lbScrollCorner.Height));
                            toolWindowGraphics.DrawImage(imageCorner, lbScrollCorner.Location.X, lbScrollCorner.Location.Y);
                        }
                    }
                    toolWindowGraphics.Dispose();

                    break;
                case CopyMode.Complete:
                    pane = MainForm.InstanceUI.Dockmanager.PaneFromControl(this);
                    // Complete mode sizes the bitmap to the pane and draws the chrome at the
                    // origin. The panel goes at the pane height minus the panel height.
                    resultImage = new System.Drawing.Bitmap(pane.ActualSize.Width, pane.ActualSize.Height);
                    toolWindowGraphics = System.Drawing.Graphics.FromImage(resultImage);
                    pane.Element.Draw(toolWindowGraphics, new Rectangle(0, 0, pane.ActualSize.Width, pane.ActualSize.Height), true, Infragistics.Win.AlphaBlendMode.Standard);
                    DrawToBitmap(resultImage, new Rectangle(0, pane.ActualSize.Height - this.Size.Height, Width, Height));

                    if (scrollbarY.Visible) {
                        using (System.Drawing.Bitmap imageScrollBarY = new System.Drawing.Bitmap(scrollbarY.Width, scrollbarY.Height))
                        {
                            scrollbarY.DrawToBitmap(imageScrollBarY, new System.Drawing.Rectangle(0, 0, scrollbarY.Width, scrollbarY.Height));
                            // In this mode the overlays are moved 18 pixels down from their
                            // control location.
                            toolWindowGraphics.DrawImage(imageScrollBarY, scrollbarY.Location.X, 18 + scrollbarY.Location.Y);
                        }
                    }
                    if (scrollbarX.Visible) {
                        using (System.Drawing.Bitmap imageScrollBarX = new System.Drawing.Bitmap(scrollbarX.Width, scrollbarX.Height))
                        {
                            scrollbarX.DrawToBitmap(imageScrollBarX, new System.Drawing.Rectangle(0, 0, scrollbarX.Width, scrollbarX.Height));
                            toolWindowGraphics.DrawImage(imageScrollBarX, scrollbarX.Location.X, 18 + scrollbarX.Location.Y);
                        }
                    }
                    if (lbScrollCorner.Visible) {
                        using (System.Drawing.Bitmap imageCorner = new System.Drawing.Bitmap(lbScrollCorner.Width, lbScrollCorner.Height))
                        {
                            lbScrollCorner.DrawToBitmap(imageCorner, new System.Drawing.Rectangle(0, 0, lbScrollCorner.Width, lbScrollCorner.Height));
                            toolWindowGraphics.DrawImage(imageCorner, lbScrollCorner.Location.X, 18 + lbScrollCorner.Location.Y);
                        }
                    }
                    toolWindowGraphics.Dispose();

                    break;
            }

            return resultImage;
        }

        /// <summary>
        /// The lock is set only when the node exists, the calculation module is unlicensed and the
        /// node is a dynamic scene. When Node returns null the lock is cleared.
        /// </summary>
        private void UpdateDynamicSceneLock() {
            var node = Main.Tree.Node(m_calcObjectIndex);

            if (node != null) {
                m_dynamicSceneLocked = !Main.Tree.CalcModuleLicensed && node.NodeType == NodeType.DynamicScene;
                return;
            }
            m_dynamicSceneLocked = false;
        }

        /// <summary>
        /// When the panel is not in a dock pane, nothing changes. When locked, the pane caption
        /// gets a separator and the not-licensed text, while the tab keeps the plain title.
        /// </summary>
        private void UpdateResultPanelName() {
            Infragistics.Win.UltraWinDock.DockableControlPane pane = MainForm.InstanceUI.Dockmanager.PaneFromControl(this);
            if (pane != null) {
                var title = new StringBuilder(Tools.Translate(Tools.String_EvaluationPanel_Title));
                if (m_dynamicSceneLocked) {
                    title.Append(Tools.TitleSeparator);
                    title.Append(Tools.Translate(Tools.String_DynamicSceneNotLicensed));
                }
                pane.Text = title.ToString();
                pane.TextTab = Tools.Translate(Tools.String_EvaluationPanel_Title);
            }
        }

        /// <summary>
        /// Reapplies the localized combo texts and help string while keeping the user's current
        /// selections.
        /// </summary>
        public void ResetFilterControls() {
            this.SuspendLayout();
            // The indices are saved first, because Clear and the new item texts can reset what the
            // combos show.
            var selectedObjectIndex = cbCalculationPlaneFilter.SelectedIndex;
            var lightingValueOptionIndex = cbLightingValueOption.SelectedIndex;
            MainForm.InstanceHelpController.SetWindowsHelpString(this);

            cbCalculationPlaneFilter.Items[0].DisplayText = Distiller.Localization.GetString(this.GetType().Name, "valueListItem1", Tools.HelpStringPrefix);
            cbCalculationPlaneFilter.Items[1].DisplayText = Distiller.Localization.GetString(this.GetType().Name, "valueListItem2", Tools.HelpStringPrefix);
            cbCalculationPlaneFilter.Items[2].DisplayText = Distiller.Localization.GetString(this.GetType().Name, "valueListItem3", Tools.HelpStringPrefix);
            cbCalculationPlaneFilter.Clear();
            cbCalculationPlaneFilter.SelectedIndex = selectedObjectIndex;

            cbLightingValueOption.Items[0].DisplayText = Distiller.Localization.GetString(this.GetType().Name, "valueListItem4", Tools.HelpStringPrefix);
            cbLightingValueOption.Items[1].DisplayText = Distiller.Localization.GetString(this.GetType().Name, "valueListItem5", Tools.HelpStringPrefix);
            cbLightingValueOption.Clear();
            cbLightingValueOption.SelectedIndex = lightingValueOptionIndex;
            // Lays the headers and rows out again after the new texts.
            this.OnResize(new EventArgs());

            Tools.AdjustToolbarsColoring(this, utmMain);

            UpdateResultPanelName();
            this.ResumeLayout();

            cbCalculationPlaneFilter.Refresh();
            cbLightingValueOption.Refresh();

            // Stepping through indices 0 and 1 and back to the saved one makes the selection pass
            // through a different value before landing. A ValueChanged with the saved index
            // therefore fires, which rebuilds the grid for the filter and rewrites the room option
            // for the lighting combo.
            cbCalculationPlaneFilter.SelectedIndex = 0;
            cbCalculationPlaneFilter.SelectedIndex = 1;
            cbCalculationPlaneFilter.SelectedIndex = selectedObjectIndex;
            cbLightingValueOption.SelectedIndex = 0;
            cbLightingValueOption.SelectedIndex = 1;
            cbLightingValueOption.SelectedIndex = lightingValueOptionIndex;
        }

        /// <summary>
        /// Only the components container is disposed explicitly here; the child controls go through
        /// the base Control disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The filter combo has three items and the lighting combo two,
        /// matching the indices tested elsewhere, and the menu tool keys match those handled in
        /// utmMain_ToolClick.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvaluationPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("tlsContextMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MenuCopyText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MenuCopyImage");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MenuSaveImage");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MenuCopyText");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MenuCopyImage");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MenuSaveImage");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.panelEditorHorizontal = new System.Windows.Forms.Panel();
            this.cbCalculationPlaneFilter = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cbLightingValueOption = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.lbTitleLuminanceUniformity = new Infragistics.Win.Misc.UltraLabel();
            this.lbTitleNeutral = new Infragistics.Win.Misc.UltraLabel();
            this.lbTitleWarm = new Infragistics.Win.Misc.UltraLabel();
            this.lbTitleIlluminance = new Infragistics.Win.Misc.UltraLabel();
            this.panelTitleUnderlined = new System.Windows.Forms.Panel();
            this.lbTitleIlluminanceUniformity = new Infragistics.Win.Misc.UltraLabel();
            this.lbTitleFalseColorRed = new Infragistics.Win.Misc.UltraLabel();
            this.lbTitleFalseColorGreen = new Infragistics.Win.Misc.UltraLabel();
            this.lbTitleFalseColorBlue = new Infragistics.Win.Misc.UltraLabel();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.scrollbarY = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.scrollbarX = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.lbScrollCorner = new Infragistics.Win.Misc.UltraLabel();
            this.utmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.panelEditorHorizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCalculationPlaneFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLightingValueOption)).BeginInit();
            this.panelTitle.SuspendLayout();
            this.panelTitleUnderlined.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEditorHorizontal
            // 
            this.panelEditorHorizontal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelEditorHorizontal.Controls.Add(this.cbCalculationPlaneFilter);
            this.panelEditorHorizontal.Controls.Add(this.cbLightingValueOption);
            resources.ApplyResources(this.panelEditorHorizontal, "panelEditorHorizontal");
            this.panelEditorHorizontal.Name = "panelEditorHorizontal";
            // 
            // cbCalculationPlaneFilter
            // 
            resources.ApplyResources(this.cbCalculationPlaneFilter, "cbCalculationPlaneFilter");
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.Gray;
            this.cbCalculationPlaneFilter.Appearance = appearance1;
            this.cbCalculationPlaneFilter.BackColor = System.Drawing.Color.White;
            appearance2.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance2.ForegroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
            this.cbCalculationPlaneFilter.ButtonAppearance = appearance2;
            this.cbCalculationPlaneFilter.DropDownListWidth = 165;
            this.cbCalculationPlaneFilter.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem1.DataValue = "A";
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem2.DataValue = "B";
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem3.DataValue = "C";
            resources.ApplyResources(valueListItem3, "valueListItem3");
            this.cbCalculationPlaneFilter.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.cbCalculationPlaneFilter.LimitToList = true;
            this.cbCalculationPlaneFilter.Name = "cbCalculationPlaneFilter";
            this.cbCalculationPlaneFilter.Nullable = false;
            this.cbCalculationPlaneFilter.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cbCalculationPlaneFilter.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cbCalculationPlaneFilter.ValueChanged += new System.EventHandler(this.cbCalculationPlaneFilter_ValueChanged);
            // 
            // cbLightingValueOption
            // 
            resources.ApplyResources(this.cbLightingValueOption, "cbLightingValueOption");
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance3.BorderColor = System.Drawing.Color.Gray;
            this.cbLightingValueOption.Appearance = appearance3;
            this.cbLightingValueOption.BackColor = System.Drawing.Color.White;
            appearance4.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance4.ForegroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
            this.cbLightingValueOption.ButtonAppearance = appearance4;
            this.cbLightingValueOption.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem4.DataValue = "A";
            resources.ApplyResources(valueListItem4, "valueListItem4");
            valueListItem5.DataValue = "B";
            resources.ApplyResources(valueListItem5, "valueListItem5");
            this.cbLightingValueOption.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5});
            this.cbLightingValueOption.LimitToList = true;
            this.cbLightingValueOption.Name = "cbLightingValueOption";
            this.cbLightingValueOption.Nullable = false;
            this.cbLightingValueOption.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cbLightingValueOption.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cbLightingValueOption.ValueChanged += new System.EventHandler(this.cbLightingValueOption_ValueChanged);
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelTitle.Controls.Add(this.lbTitleLuminanceUniformity);
            this.panelTitle.Controls.Add(this.lbTitleNeutral);
            this.panelTitle.Controls.Add(this.lbTitleWarm);
            this.panelTitle.Controls.Add(this.lbTitleIlluminance);
            resources.ApplyResources(this.panelTitle, "panelTitle");
            this.panelTitle.Name = "panelTitle";
            // 
            // lbTitleLuminanceUniformity
            // 
            resources.ApplyResources(this.lbTitleLuminanceUniformity, "lbTitleLuminanceUniformity");
            appearance5.FontData.BoldAsString = resources.GetString("appearance5.FontData.BoldAsString");
            resources.ApplyResources(appearance5, "appearance5");
            this.lbTitleLuminanceUniformity.Appearance = appearance5;
            this.lbTitleLuminanceUniformity.Name = "lbTitleLuminanceUniformity";
            // 
            // lbTitleNeutral
            // 
            resources.ApplyResources(this.lbTitleNeutral, "lbTitleNeutral");
            resources.ApplyResources(appearance6, "appearance6");
            this.lbTitleNeutral.Appearance = appearance6;
            this.lbTitleNeutral.Name = "lbTitleNeutral";
            // 
            // lbTitleWarm
            // 
            resources.ApplyResources(this.lbTitleWarm, "lbTitleWarm");
            resources.ApplyResources(appearance7, "appearance7");
            this.lbTitleWarm.Appearance = appearance7;
            this.lbTitleWarm.Name = "lbTitleWarm";
            // 
            // lbTitleIlluminance
            // 
            resources.ApplyResources(this.lbTitleIlluminance, "lbTitleIlluminance");
            resources.ApplyResources(appearance8, "appearance8");
            this.lbTitleIlluminance.Appearance = appearance8;
            this.lbTitleIlluminance.Name = "lbTitleIlluminance";
            // 
            // panelTitleUnderlined
            // 
            this.panelTitleUnderlined.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelTitleUnderlined.Controls.Add(this.lbTitleIlluminanceUniformity);
            this.panelTitleUnderlined.Controls.Add(this.lbTitleFalseColorRed);
            this.panelTitleUnderlined.Controls.Add(this.lbTitleFalseColorGreen);
            this.panelTitleUnderlined.Controls.Add(this.lbTitleFalseColorBlue);
            resources.ApplyResources(this.panelTitleUnderlined, "panelTitleUnderlined");
            this.panelTitleUnderlined.Name = "panelTitleUnderlined";
            // 
            // lbTitleIlluminanceUniformity
            // 
            resources.ApplyResources(this.lbTitleIlluminanceUniformity, "lbTitleIlluminanceUniformity");
            appearance9.FontData.BoldAsString = resources.GetString("appearance9.FontData.BoldAsString");
            resources.ApplyResources(appearance9, "appearance9");
            this.lbTitleIlluminanceUniformity.Appearance = appearance9;
            this.lbTitleIlluminanceUniformity.Name = "lbTitleIlluminanceUniformity";
            // 
            // lbTitleFalseColorRed
            // 
            resources.ApplyResources(this.lbTitleFalseColorRed, "lbTitleFalseColorRed");
            resources.ApplyResources(appearance10, "appearance10");
            this.lbTitleFalseColorRed.Appearance = appearance10;
            this.lbTitleFalseColorRed.Name = "lbTitleFalseColorRed";
            // 
            // lbTitleFalseColorGreen
            // 
            resources.ApplyResources(this.lbTitleFalseColorGreen, "lbTitleFalseColorGreen");
            resources.ApplyResources(appearance11, "appearance11");
            this.lbTitleFalseColorGreen.Appearance = appearance11;
            this.lbTitleFalseColorGreen.Name = "lbTitleFalseColorGreen";
            // 
            // lbTitleFalseColorBlue
            // 
            resources.ApplyResources(this.lbTitleFalseColorBlue, "lbTitleFalseColorBlue");
            resources.ApplyResources(appearance12, "appearance12");
            this.lbTitleFalseColorBlue.Appearance = appearance12;
            this.lbTitleFalseColorBlue.Name = "lbTitleFalseColorBlue";
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Controls.Add(this.panelEditorHorizontal);
            this.panelGrid.Controls.Add(this.panelTitle);
            this.panelGrid.Controls.Add(this.panelTitleUnderlined);
            this.panelGrid.MinimumSize = new System.Drawing.Size(460, 0);
            this.panelGrid.Name = "panelGrid";
            // 
            // scrollbarY
            // 
            resources.ApplyResources(this.scrollbarY, "scrollbarY");
            this.scrollbarY.Name = "scrollbarY";
            this.scrollbarY.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // scrollbarX
            // 
            resources.ApplyResources(this.scrollbarX, "scrollbarX");
            this.scrollbarX.Name = "scrollbarX";
            this.scrollbarX.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // lbScrollCorner
            // 
            resources.ApplyResources(this.lbScrollCorner, "panelCells");
            this.lbScrollCorner.Name = "panelCells";
            // 
            // utmMain
            // 
            this.utmMain.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.False;
            this.utmMain.DesignerFlags = 1;
            this.utmMain.DockWithinContainer = this;
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(100)))));
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            appearance13.ForeColor = System.Drawing.Color.Black;
            this.utmMain.MenuSettings.HotTrackAppearance = appearance13;
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.utmMain.MenuSettings.IconAreaAppearance = appearance14;
            this.utmMain.ShowFullMenusDelay = 500;
            this.utmMain.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            popupMenuTool1.SharedProps.Caption = resources.GetString("tlsContextMenu.SharedProps.Caption");
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3});
            appearance15.Image = global::SelbeZo.Properties.Resource.V5Menu_CopyText32;
            buttonTool4.SharedProps.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = global::SelbeZo.Properties.Resource.V5Menu_CopyText16;
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance16;
            buttonTool4.SharedProps.Caption = resources.GetString("buttonTool4.SharedProps.Caption");
            appearance17.Image = global::SelbeZo.Properties.Resource.V5Menu_CopyText32;
            buttonTool5.SharedProps.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = global::SelbeZo.Properties.Resource.V5Menu_CopyText16;
            buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance18;
            buttonTool5.SharedProps.Caption = resources.GetString("buttonTool5.SharedProps.Caption");
            appearance19.Image = global::SelbeZo.Properties.Resource.V5Menu_SaveImage32;
            buttonTool6.SharedProps.AppearancesLarge.Appearance = appearance19;
            appearance20.Image = global::SelbeZo.Properties.Resource.V5Menu_SaveImage16;
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance20;
            buttonTool6.SharedProps.Caption = resources.GetString("buttonTool6.SharedProps.Caption");
            this.utmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool4,
            buttonTool5,
            buttonTool6});
            this.utmMain.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utmMain_ToolClick);
            // 
            // EvaluationPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.lbScrollCorner);
            this.Controls.Add(this.scrollbarX);
            this.Controls.Add(this.scrollbarY);
            this.Controls.Add(this.panelGrid);
            this.DoubleBuffered = true;
            this.Name = "EvaluationPanel";
            this.panelEditorHorizontal.ResumeLayout(false);
            this.panelEditorHorizontal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCalculationPlaneFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLightingValueOption)).EndInit();
            this.panelTitle.ResumeLayout(false);
            this.panelTitleUnderlined.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// One line of the grid. It holds its display position, the tree node it is bound to, the
        /// plane name, the plane profile, and the seven labels that show them.
        /// </summary>
        private sealed class GridRow {
            /// <summary>
            /// Zero-based display order. UpdateRowWidth multiplies it by 22 to get the row's
            /// vertical offset.
            /// </summary>
            public int m_position;
            /// <summary>
            /// Compared with an event's NodeID by the rename and status handlers to find the rows
            /// to refresh.
            /// </summary>
            public int m_bindedNodeIndex;
            public string m_name;
            /// <summary>
            /// The profile from Main.Tree.ProfileData. Its statistics, limits, reflectance and data
            /// converters feed UpdateRow, and the filter compares it with the selected plane.
            /// </summary>
            public CalculationPlane m_calcProfile;
            public UltraLabel m_labelName;
            public UltraLabel m_labelIlluminance;
            public UltraLabel m_labelWarm;
            public UltraLabel m_labelNeutral;
            public UltraLabel m_labelFalseColorBlue;
            public UltraLabel m_labelFalseColorGreen;
            public UltraLabel m_labelFalseColorRed;
        }
    }
}
