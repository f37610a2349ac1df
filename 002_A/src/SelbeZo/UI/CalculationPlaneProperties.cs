/*
 * Shows the settings of one calculation plane as two columns, primary and secondary, each with
 * three editable limit cells and three computed value cells; a value cell turns red when it breaks
 * its limit. VQP binds the control to a plane id, updates the dynamic-scene flag and the title,
 * then calls RefreshValues. RefreshValues reads the settings object and room for that id, converts
 * the three axis values with the scale from A.PP.JM.YI() and the mesh size, and fills the editors.
 * Each limit editor's ValueChanged handler writes its value back into the settings, calls
 * A.PP.JM.MS and refreshes. Events from A.PP.JM, A.CC.RP and A.HD.W also trigger refreshes, and
 * gridId stays 0 until VQP sets it.
 */
#region Using

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SelbeZo.Data;

#endregion

namespace SelbeZo.UI {
    /// <summary>
    /// Panel showing and editing the mesh settings of a calculation plane
    /// </summary>
    public partial class CalculationPlaneProperties : UserControl,
                                                      A.J
    {
        /// <summary>
        /// Plane id passed to VQP; every settings and room lookup and the id filter in
        /// OnGridModified and OnGridUpdated use it.
        /// </summary>
        private int gridId;
        /// <summary>
        /// Set by UpdateDynamicSceneState; while true, VQP and RefreshValues return before touching
        /// any editor, and UpdateTitle appends a suffix to the title.
        /// </summary>
        private bool isDynamicScene;
        /// <summary>
        /// Created at the end of the constructor from contentPanel, both scroll bars and the corner
        /// label, and kept in a field for the life of the control.
        /// </summary>
        private A.PM scrollManager;

        #region Constructors and Destructors

        public CalculationPlaneProperties() {
            // Must run first, because every later line in the constructor uses controls it
            // creates.
            InitializeComponent();

            // The five event subscriptions are made only when A.F.L() returns false; otherwise the
            // control only refreshes through direct calls such as VQP.
            if (!A.F.L()) {
                A.PP.JM.UP += OnGridUpdated;
                A.PP.JM.FJ += OnGridModified;
                A.PP.JM.GJ += OnGridRemoved;

                A.CC.RP.K += OnUnitsChanged;
                A.HD.W.P += OnApplicationStateChanged;
            }

            // The captions are set from translated text here rather than from resources; PJP looks
            // up the same two keys.
            primaryCaptionLabel.Text = A.UA.P(A.CA.P(63785));
            secondaryCaptionLabel.Text = A.UA.P(A.CA.P(63834));

            // Every value and limit editor, twelve in all, sends both Enter and Click to the same
            // A.F.J handler.
            secondaryValue2Editor.Enter += A.F.J;
            secondaryValue2Editor.Click += A.F.J;

            secondaryValue3Editor.Enter += A.F.J;
            secondaryValue3Editor.Click += A.F.J;

            secondaryValue1Editor.Enter += A.F.J;
            secondaryValue1Editor.Click += A.F.J;

            primaryValue2Editor.Enter += A.F.J;
            primaryValue2Editor.Click += A.F.J;

            primaryValue3Editor.Enter += A.F.J;
            primaryValue3Editor.Click += A.F.J;

            primaryValue1Editor.Enter += A.F.J;
            primaryValue1Editor.Click += A.F.J;

            secondaryLimit2Editor.Enter += A.F.J;
            secondaryLimit2Editor.Click += A.F.J;

            secondaryLimit3Editor.Enter += A.F.J;
            secondaryLimit3Editor.Click += A.F.J;

            secondaryLimit1Editor.Enter += A.F.J;
            secondaryLimit1Editor.Click += A.F.J;

            primaryLimit2Editor.Enter += A.F.J;
            primaryLimit2Editor.Click += A.F.J;

            primaryLimit3Editor.Enter += A.F.J;
            primaryLimit3Editor.Click += A.F.J;

            primaryLimit1Editor.Enter += A.F.J;
            primaryLimit1Editor.Click += A.F.J;

            // Done
            scrollManager = new A.PM(this, contentPanel, horizontalScrollBar, verticalScrollBar, scrollCornerLabel);
        }

        #endregion

        #region Event Handling

        private void OnGridRemoved(object sender,
                                   A.CS e) {
        }

        private void OnApplicationStateChanged(object sender,
                                               A.DJ e) {
            // Only the A.LJ.MP state triggers work, and the flag is recomputed before UpdateTitle
            // because the title reads it.
            if (e.P == A.LJ.MP) {
                UpdateDynamicSceneState();
                UpdateTitle();
            }
        }

        private void OnUnitsChanged(object sender,
                                    A.DL e) {
            // Refreshes the bound plane whatever the event carries; RefreshValues fetches the
            // scale again on each call, so the shown numbers follow the current scale.
            RefreshValues();
        }

        private void OnGridModified(object sender,
                                    A.CS e) {
            // Events for any other id are ignored; only the id passed to VQP leads to a refresh.
            if (e.P == gridId) {
                RefreshValues();
            }
        }

        private void OnGridUpdated(object sender,
                                   A.CS e) {
            if (gridId == e.P) {
                RefreshValues();
            }
        }

        #endregion

        #region Functions (4) 

        // Business Logic

        private void UpdateDynamicSceneState() {
            // The flag becomes true only when A.PP.JM.XT is false and the node for the id from
            // GI() has H equal to NodeType.DynamicScene; a null node gives false.
            int nodeId = A.PP.JM.GI();
            A.KL node = A.PP.JM.XM(nodeId);
            if (node != null) {
                isDynamicScene = A.PP.JM.XT == false && node.H == NodeType.DynamicScene;
            } else {
                isDynamicScene = false;
            }
        }


        private void UpdateTitle() {
            // Resources are looked up by the control's runtime type, and the key is titleLabel's
            // name plus a fixed suffix, so renaming titleLabel changes which string is found.
            ComponentResourceManager resources = new ComponentResourceManager(GetType());
            StringBuilder title = new StringBuilder();
            title.Append(resources.GetString(titleLabel.Name + A.CA.P(63754)));
            // In a dynamic scene a separator and a translated suffix are appended after the base
            // title.
            if (isDynamicScene) {
                title.Append(A.CA.P(6086));
                title.Append(A.UA.P(A.CA.P(13308)));
            }
            titleLabel.Text = title.ToString();
        }

        // UI Stuff

        public void VQP(int planeId) {
            // Stored first, so that the refresh at the end of this method and the later event
            // filters both use the new plane.
            gridId = planeId;

            // Determine the title
            A.W titleRoom = A.PP.JM.AM(A.PP.JM.CM(planeId,
                                                  NodeType.Room));

            // Title
            UpdateDynamicSceneState();
            // The title is updated before the dynamic-scene return, so it is correct even when no
            // values are shown.
            UpdateTitle();

            if (isDynamicScene) {
                return;
            }

            // Determine properties
            A.LS settings = A.PP.JM.NM(planeId);
            // With no settings the method returns here, and the editors keep whatever they showed
            // before.
            if (settings == null) {
                return;
            }

            // Make sure grid manager has coordinates
            if (settings.MP == false) {
                A.PP.JM.GS(planeId);
            }

            // Mesh size
            if (settings.PP != -1) {
                // PP is divided by 100 for display, so PP 25 shows 0.25 after the prefix; PP equal
                // to -1 selects a fixed text instead.
                meshSizeLabel.Text = A.CA.P(63765) + (settings.PP / 100.0f).ToString(A.CA.P(13130));
            } else {
                meshSizeLabel.Text = A.CA.P(63778);
            }

            // Pending or computed?
            int roomId = A.PP.JM.CM(gridId,
                                    NodeType.Room);
            A.W room = A.PP.JM.AM(roomId);
            // RX and AX run for the room before both header panels are enabled; RefreshValues
            // below may disable secondaryHeaderPanel again when settings.JP is false.
            if (room != null) {
                // Test X
                A.PP.JM.RX(roomId);

                // Test Y
                A.PP.JM.AX(roomId);

                // Set
                primaryHeaderPanel.Enabled = true;
                secondaryHeaderPanel.Enabled = true;
            }

            // Update
            RefreshValues();
        }

        private void RefreshValues() {
            // RefreshValues needs both the settings and the room for gridId; when either is
            // missing, no editor changes.
            if (isDynamicScene) {
                return;
            }

            // Determine properties
            A.LS settings = A.PP.JM.NM(gridId);
            A.W room = A.PP.JM.AM(A.PP.JM.CM(gridId,
                                             NodeType.Room));
            if (settings == null ||
                room == null) {
                return;
            }

            // Make sure grid manager has coordinates
            if (settings.MP == false) {
                A.PP.JM.GS(gridId);
            }

            // Check orientation
            float axis1 = settings.AP;
            // AP, RP and TP feed rows 1, 2 and 3 of both value columns; the axis1 == -1 test
            // further down decides whether any value can be shown.
            float axis3 = settings.TP;
            float axis2 = settings.RP;

            float primary1 = 0;
            float primary3 = 0;
            float primary2 = 0;

            float secondary1 = 0;
            float secondary3 = 0;
            float secondary2 = 0;

            // Display the secondary limits
            secondaryLimit1Editor.Value = settings.XP >= 0 ? (object)settings.XP : null;
            // A limit is shown only when it is zero or more; the handlers store -1 for a cleared
            // editor, so a cleared limit comes back empty.
            secondaryLimit2Editor.Value = settings.LP >= 0 ? (object)settings.LP : null;
            secondaryLimit3Editor.Value = settings.DP >= 0 ? (object)settings.DP : null;

            // Display the primary limits
            primaryLimit1Editor.Value = settings.CP >= 0 ? (object)settings.CP : null;
            primaryLimit2Editor.Value = settings.SP >= 0 ? (object)settings.SP : null;
            primaryLimit3Editor.Value = settings.IP >= 0 ? (object)settings.IP : null;

            // If this grid was not activated properly, there's nothing we can do with value
            if (axis1 == -1) {
                // The limits stay visible, but all six value cells are emptied when axis1 is -1;
                // only axis1 is tested.
                primaryValue1Editor.Value = null;
                primaryValue2Editor.Value = null;
                primaryValue3Editor.Value = null;
                secondaryValue1Editor.Value = null;
                secondaryValue2Editor.Value = null;
                secondaryValue3Editor.Value = null;
                return;
            }

            // Start by resetting the colors
            A.UC scale = A.PP.JM.YI();
            // With no scale, nothing below runs, and the value cells keep their earlier numbers
            // and colours.
            if (scale == null) {
                return;
            }

            // Each value cell is reset to black first, so a cell that was red on an earlier
            // refresh turns black again once it is back within its limit. ForeColorDisabled is the
            // text colour used while an editor is disabled.
            primaryValue1Editor.Appearance.ForeColorDisabled = Color.FromArgb(0,
                                                                              0,
                                                                              0);
            primaryValue2Editor.Appearance.ForeColorDisabled = Color.FromArgb(0,
                                                                              0,
                                                                              0);
            primaryValue3Editor.Appearance.ForeColorDisabled = Color.FromArgb(0,
                                                                              0,
                                                                              0);

            secondaryValue1Editor.Appearance.ForeColorDisabled = Color.FromArgb(0,
                                                                                0,
                                                                                0);
            secondaryValue2Editor.Appearance.ForeColorDisabled = Color.FromArgb(0,
                                                                                0,
                                                                                0);
            secondaryValue3Editor.Appearance.ForeColorDisabled = Color.FromArgb(0,
                                                                                0,
                                                                                0);

            // Determine
            if (room.IJ == CoordinateSystemType.Wall) {
                // Wall system: the primary values are the scaled axes truncated to whole numbers,
                // and the secondary values are PI × primary ÷ (PP / 100). Example: axis1 2.7, KP
                // 1, PP 50 gives primary1 2 and secondary1 = π × 2 / 0.5 ≈ 12.57.
                primary1 = (int)(axis1 * scale.KP);
                primary3 = (int)(axis3 * scale.KP);
                primary2 = (int)(axis2 * scale.KP);
                secondary1 = (float)(System.Math.PI * primary1 / (settings.PP / 100f));
                secondary2 = (float)(System.Math.PI * primary2 / (settings.PP / 100f));
                secondary3 = (float)(System.Math.PI * primary3 / (settings.PP / 100f));
            } else {
                // Any other system works the other way round: the secondary value is the truncated
                // scaled axis, and primary = secondary × PP ÷ (100π). Example: secondary1 12, PP
                // 50 gives 600 / 314.16 ≈ 1.91.
                secondary1 = (int)(axis1 * scale.KP);
                secondary3 = (int)(axis3 * scale.KP);
                secondary2 = (int)(axis2 * scale.KP);
                primary1 = (float)(secondary1 * settings.PP / (System.Math.PI * 100));
                primary3 = (float)(secondary3 * settings.PP / (System.Math.PI * 100));
                primary2 = (float)(secondary2 * settings.PP / (System.Math.PI * 100));
            }

            // Paint the values red if they're outside their limits
            if (primaryLimit1Editor.Value != null) {
                // The limit is read back through the editor's text with int.TryParse, so text that
                // does not parse leaves the cell black. The test uses the untruncated axis × KP:
                // axis1 2.7, KP 1, limit 3 turns row 1 red because 2.7 < 3.
                int limit;
                if (int.TryParse(primaryLimit1Editor.Value.ToString(),
                                 out limit)) {
                    if (axis1 * scale.KP < limit) {
                        primaryValue1Editor.Appearance.ForeColorDisabled = Color.FromArgb(204,
                                                                                          0,
                                                                                          0);
                    }
                }
            }
            if (primaryLimit2Editor.Value != null) {
                int limit;
                if (int.TryParse(primaryLimit2Editor.Value.ToString(),
                                 out limit)) {
                    if (axis2 * scale.KP < limit) {
                        primaryValue2Editor.Appearance.ForeColorDisabled = Color.FromArgb(204,
                                                                                          0,
                                                                                          0);
                    }
                }
            }

            if (primaryLimit3Editor.Value != null) {
                int limit;
                if (int.TryParse(primaryLimit3Editor.Value.ToString(),
                                 out limit)) {
                    // Row 3 turns red when above its limit, while rows 1 and 2 turn red when below
                    // theirs.
                    if (axis3 * scale.KP > limit) {
                        primaryValue3Editor.Appearance.ForeColorDisabled = Color.FromArgb(204,
                                                                                          0,
                                                                                          0);
                    }
                }
            }

            // X
            primaryValue1Editor.Value = primary1;
            // The primary values are always written here; only the secondary column depends on
            // settings.JP.
            primaryValue2Editor.Value = primary2;
            primaryValue3Editor.Value = primary3;

            // Orientation
            if (settings.JP) {
                // Size
                if (secondaryLimit1Editor.Value != null) {
                    int limit;
                    // The secondary tests compare the same axis × KP product as the primary ones,
                    // here against the secondary limits, using the same below, below, above
                    // pattern.
                    if (int.TryParse(secondaryLimit1Editor.Value.ToString(),
                                     out limit)) {
                        if (axis1 * scale.KP < limit) {
                            secondaryValue1Editor.Appearance.ForeColorDisabled = Color.FromArgb(204,
                                                                                                0,
                                                                                                0);
                        }
                    }
                }
                if (secondaryLimit2Editor.Value != null) {
                    int limit;
                    if (int.TryParse(secondaryLimit2Editor.Value.ToString(),
                                     out limit)) {
                        if (axis2 * scale.KP < limit) {
                            secondaryValue2Editor.Appearance.ForeColorDisabled = Color.FromArgb(204,
                                                                                                0,
                                                                                                0);
                        }
                    }
                }
                if (secondaryLimit3Editor.Value != null) {
                    int limit;
                    if (int.TryParse(secondaryLimit3Editor.Value.ToString(),
                                     out limit)) {
                        if (axis3 * scale.KP > limit) {
                            secondaryValue3Editor.Appearance.ForeColorDisabled = Color.FromArgb(204,
                                                                                                0,
                                                                                                0);
                        }
                    }
                }

                // Meshes
                secondaryValue1Editor.Value = secondary1;
                secondaryValue2Editor.Value = secondary2;
                secondaryValue3Editor.Value = secondary3;

                // Size
                secondaryLimit1Editor.Enabled = true;
                // With JP set, the secondary limit editors are enabled and refilled from XP, LP
                // and DP, and the secondary header panel is enabled.
                secondaryLimit2Editor.Enabled = true;
                secondaryLimit3Editor.Enabled = true;
                secondaryLimit1Editor.Value = settings.XP >= 0 ? (object)settings.XP : null;
                secondaryLimit2Editor.Value = settings.LP >= 0 ? (object)settings.LP : null;
                secondaryLimit3Editor.Value = settings.DP >= 0 ? (object)settings.DP : null;

                // Set
                secondaryHeaderPanel.Enabled = true;
            } else {
                // Meshes
                secondaryValue1Editor.Value = null;
                // Without JP, the whole secondary column is emptied and disabled, header panel
                // included, which overrides the enabling done in VQP.
                secondaryValue2Editor.Value = null;
                secondaryValue3Editor.Value = null;

                // Size
                secondaryLimit1Editor.Value = null;
                secondaryLimit2Editor.Value = null;
                secondaryLimit3Editor.Value = null;

                // Size
                secondaryLimit1Editor.Enabled = false;
                secondaryLimit2Editor.Enabled = false;
                secondaryLimit3Editor.Enabled = false;

                // Set
                secondaryHeaderPanel.Enabled = false;
            }
        }

        #endregion

        #region Event Trappers (8) 

        private void OnRoomGridChanged(object sender,
                                       System.EventArgs e) {
            A.W room = A.PP.JM.AM(A.PP.JM.CM(gridId,
                                             NodeType.Room));

            // The display is refreshed before A.PP.JM.KS is called for the plane.
            RefreshValues();

            A.PP.JM.KS(gridId);
        }

        private void OnGridRecomputed(object sender,
                                      System.EventArgs e) {
            int roomId = A.PP.JM.CM(gridId,
                                    NodeType.Room);
            // Same order as OnRoomGridChanged: refresh first, then KS for the plane.
            RefreshValues();

            A.PP.JM.KS(gridId);
        }

        private void OnPrimaryLimit1Changed(object sender,
                                            System.EventArgs e) {
            // Set
            A.LS settings = A.PP.JM.NM(gridId);

            if (settings == null) {
                return;
            }

            // Null and DBNull both mean a cleared editor and store -1, which RefreshValues shows
            // as empty. Then MS runs for the plane, and the refresh recolours the value cells
            // against the new limit.
            if (primaryLimit1Editor.Value != System.DBNull.Value &&
                primaryLimit1Editor.Value != null) {
                settings.CP = (int)primaryLimit1Editor.Value;
            } else {
                settings.CP = -1;
            }

            // Good
            A.PP.JM.MS(gridId);

            // Update
            RefreshValues();
        }

        private void OnPrimaryLimit2Changed(object sender,
                                            System.EventArgs e) {
            // Get
            A.LS settings = A.PP.JM.NM(gridId);

            if (settings == null) {
                return;
            }

            if (primaryLimit2Editor.Value != System.DBNull.Value &&
                primaryLimit2Editor.Value != null) {
                // Same pattern as OnPrimaryLimit1Changed, writing SP for row 2.
                settings.SP = (int)primaryLimit2Editor.Value;
            } else {
                settings.SP = -1;
            }

            // Good
            A.PP.JM.MS(gridId);

            // Update
            RefreshValues();
        }

        private void OnPrimaryLimit3Changed(object sender,
                                            System.EventArgs e) {
            // Get
            A.LS settings = A.PP.JM.NM(gridId);

            if (settings == null) {
                return;
            }

            if (primaryLimit3Editor.Value != System.DBNull.Value &&
                primaryLimit3Editor.Value != null) {
                // Same pattern, writing IP; this row's limit is the one that turns the value red
                // when exceeded.
                settings.IP = (int)primaryLimit3Editor.Value;
            } else {
                settings.IP = -1;
            }

            // Good
            A.PP.JM.MS(gridId);

            // Update
            RefreshValues();
        }

        private void OnSecondaryLimit1Changed(object sender,
                                              System.EventArgs e) {
            // Get
            A.LS settings = A.PP.JM.NM(gridId);

            if (settings == null) {
                return;
            }

            if (secondaryLimit1Editor.Value != System.DBNull.Value &&
                secondaryLimit1Editor.Value != null) {
                // The secondary handlers write XP, LP and DP, the fields RefreshValues reads back
                // into these editors when settings.JP is set.
                settings.XP = (int)secondaryLimit1Editor.Value;
            } else {
                settings.XP = -1;
            }

            // Good
            A.PP.JM.MS(gridId);

            // Update
            RefreshValues();
        }

        private void OnSecondaryLimit2Changed(object sender,
                                              System.EventArgs e) {
            // Get
            A.LS settings = A.PP.JM.NM(gridId);

            if (settings == null) {
                return;
            }

            if (secondaryLimit2Editor.Value != System.DBNull.Value &&
                secondaryLimit2Editor.Value != null) {
                settings.LP = (int)secondaryLimit2Editor.Value;
            } else {
                settings.LP = -1;
            }

            // Good
            A.PP.JM.MS(gridId);

            // Update
            RefreshValues();
        }

        private void OnSecondaryLimit3Changed(object sender,
                                              System.EventArgs e) {
            // Get
            A.LS settings = A.PP.JM.NM(gridId);

            if (settings == null) {
                return;
            }

            if (secondaryLimit3Editor.Value != System.DBNull.Value &&
                secondaryLimit3Editor.Value != null) {
                // Same pattern as the other limit handlers, writing DP for secondary row 3.
                settings.DP = (int)secondaryLimit3Editor.Value;
            } else {
                settings.DP = -1;
            }

            // Good
            A.PP.JM.MS(gridId);

            // Update
            RefreshValues();
        }

        #endregion

        #region IApplyLanguage Members

        public void PJP() {
            // Layout is suspended while A.IR.P(this) works on the control, then resumed at the
            // end; the two item captions use the same translation keys as the constructor.
            SuspendLayout();
            A.IR.P(this);

            Infragistics.Win.ValueListItem primaryItem = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem secondaryItem = new Infragistics.Win.ValueListItem();
            primaryItem.DisplayText = A.UA.P(A.CA.P(63785));
            secondaryItem.DisplayText = A.UA.P(A.CA.P(63834));

            ResumeLayout();
        }

        #endregion

        #region Protected 

        protected override void Dispose(bool disposing) {
            // components is disposed only on an explicit Dispose, when disposing is true;
            // base.Dispose runs in both cases.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
