/*
 * Builds a scrollable editor for the condition attached to the selected graph node, with one row
 * per linked luminaire entry holding a name label, four numeric editors and a check box.
 * ChangeNode stores the node id and rebuilds the rows from Graph.GraphManager.GetCond. Edits flow
 * back to Data.Database.DatabaseManager through the ValueChanged and CheckedChanged handlers,
 * which find their row by comparing the sender with each Item's controls. Database and graph
 * events rebuild all rows, refresh one row's values or reapply editor ranges when they concern the
 * current node. The bLocked flag is raised while the code itself writes editor values, so the
 * numeric handlers do not send those values back to the database.
 */
namespace SelbeZo.UI
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using SelbeZo.Controls;
    using SelbeZo.Data;

    /// <summary>
    /// Shows the properties of the current conditions
    /// </summary>
    public class ConditionsProperties : UserControl, INodeView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Id of the graph node whose condition is shown, or 0 after ResetNodeId; every database
        /// write and every event filter below uses it.
        /// </summary>
        private int nodeid;

        /// <summary>
        /// True while rows are built or refreshed by code; the four numeric ValueChanged handlers
        /// return at once while it is set.
        /// </summary>
        private bool bLocked = false;

        /// <summary>
        /// Drives the two scroll bars over scrollarea_panel; it is created after
        /// InitializeComponent because it needs the designer-created controls.
        /// </summary>
        private PanelManager m_PanelManager;

        /// <summary>
        /// One entry per row on screen, in build order; it is the only record of which dynamically
        /// added controls must be removed on the next rebuild.
        /// </summary>
        List<Item> m_arrItems = new List<Item>();

        /// <summary>
        /// Creates ...
        /// </summary>
        public ConditionsProperties()
        {
            InitializeComponent();

            // The four event subscriptions are made only when General.LicenseIsValid returns
            // false; otherwise the rows are rebuilt only through ChangeNode.
            if (!General.LicenseIsValid())
            {
                Data.Database.DatabaseManager.RoomWidthChanged += new System.EventHandler<DatabaseEventArgs>(DatabaseManager_RoomWidthChanged);
                Data.Database.DatabaseManager.RoomHeightChanged += new System.EventHandler<DatabaseEventArgs>(DatabaseManager_RoomHeightChanged);
                Data.Database.DatabaseManager.LeniLinkModified += new System.EventHandler<DatabaseEventArgs>(Database_LeniLinkModified);
                Graph.GraphManager.LeniDefChanged += new System.EventHandler<SelectedNodeEventArgs>(DatabaseManager_LeniDefChanged);
            }
            m_PanelManager = new PanelManager(this, scrollarea_panel, vscrollbar, hscrollbar, dummy_panel);
            m_PanelManager.WidthMax = 265;
        }

        /// <summary>
        /// Stores the node and always rebuilds every row, even when the id is unchanged.
        /// </summary>
        public void ChangeNode(int nodeid)
        {
            this.nodeid = nodeid;

            ChangeLeniList();
        }

        /// <summary>
        /// Clears the id without rebuilding, so the existing rows stay on screen; until ChangeNode
        /// runs again, edits in them are written with node id 0 and events for real nodes no longer
        /// match.
        /// </summary>
        public void ResetNodeId()
        {
            this.nodeid = 0;
        }

        /// <summary>
        /// Removes the old row controls, then walks cond.leni_link in order and adds a row for each
        /// link whose leni exists, finishing by letting PanelManager recompute the scroll area;
        /// with no condition for nodeid the panel ends up empty.
        /// </summary>
        private void ChangeLeniList()
        {
            // Raised before any editor value is assigned, so SetValues below does not trigger
            // database writes from the numeric handlers.
            bLocked = true;

            int leniid;

            // Old controls are detached from the panel before the list is cleared, because after
            // Clear they could no longer be found.
            foreach (Item item in m_arrItems)
            {
                scrollarea_panel.Controls.Remove(item.label);
                scrollarea_panel.Controls.Remove(item.panel_right);
            }

            m_arrItems.Clear();

            Data.Cond cond = Graph.GraphManager.GetCond(nodeid);
            if (cond != null)
            {
                // Counts only rows actually built, so a link with a missing leni leaves no gap and
                // row positions and colours stay consecutive.
                int c2 = 0;
                for (int i = 0; i < cond.leni_link.Count; i++)
                {
                    leniid = cond.leni_link[i].leni_id;

                    Data.Leni leni = Graph.GraphManager.GetLeni(leniid);
                    if (leni != null)
                    {
                        c2++;

                        Item item = new Item();
                        item.leni_id = leniid;

                        item.label = new Infragistics.Win.Misc.UltraLabel();
                        item.label.UseAppStyling = false;
                        {
                            // Odd rows (c2 = 1, 3, ...) get grey 236 and even rows grey 222,
                            // giving alternating bands; the right panel below uses the same rule.
                            if (c2 % 2 == 0)
                                item.label.Appearance.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
                            else
                                item.label.Appearance.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
                            item.label.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
                        }

                        // The label text stays empty when no graph node exists for the leni id.
                        Graph.Node node = Graph.GraphManager.GetNode(leniid);
                        if (node != null)
                        {
                            item.label.Text = node.Name;
                        }

                        // Rows are 22 pixels apart below the header: c2 = 1 gives y = 49, c2 = 2
                        // gives y = 71.
                        item.label.Location = new System.Drawing.Point(2, 27 + c2 * (20 + 2));
                        item.label.Size = new System.Drawing.Size(104, 21);
                        scrollarea_panel.Controls.Add(item.label);

                        item.panel_right = new System.Windows.Forms.Panel();
                        if (c2 % 2 == 0)
                            item.panel_right.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
                        else
                            item.panel_right.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
                        item.panel_right.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                        | System.Windows.Forms.AnchorStyles.Right)));
                        // The label spans x 2 to 106; the right panel starts at 108, and the width
                        // Width - 111 leaves a 3 pixel margin on the right, while the Right anchor
                        // stretches it when the scroll area resizes.
                        item.panel_right.Location = new System.Drawing.Point(108, 27 + c2 * (20 + 2));
                        item.panel_right.Size = new System.Drawing.Size(scrollarea_panel.Width - 111, 21);
                        scrollarea_panel.Controls.Add(item.panel_right);
                        {
                            // c1 holds the link colour as an angle; c2 to c4 hold values[0] to
                            // values[2] as percentages, matching SetValues.
                            item.c1 = NumericEditorEx.Create();
                            item.c1.ValueType = NumericEditorEx.ValueKind.Angle360;
                            item.c1.Location = new System.Drawing.Point(0 + 3, 0);
                            item.c1.Size = new System.Drawing.Size(32, 21);
                            item.c1.Appearance.BackColorDisabled = System.Drawing.Color.Transparent;
            item.c1.Appearance.BorderColor = System.Drawing.Color.Gray;
                            item.c1.UseAppStyling = false;
                            item.c1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                            item.c1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                            item.c1.ValueChanged += new System.EventHandler(input1_ValueChanged);
                            item.c1.Click += new System.EventHandler(General.OnEditControlClick);
                            item.c1.Enter += new System.EventHandler(General.OnEditControlClick);
                            item.panel_right.Controls.Add(item.c1);
                        }

                        {
                            item.c2 = NumericEditorEx.Create();
                            item.c2.ValueType = NumericEditorEx.ValueKind.Percent;
                            // Editors are 32 wide with 1 pixel gaps, so x = 3 + n * 33 gives 3,
                            // 36, 69 and 102 for c1 to c4, and the last ends at 134, before the
                            // check box at 140.
                            item.c2.Location = new System.Drawing.Point(0 + 3 + 1 * (32 + 1), 0);
                            item.c2.Size = new System.Drawing.Size(32, 21);
                            item.c2.Appearance.BackColorDisabled = System.Drawing.Color.Transparent;
                            item.c2.Appearance.BorderColor = System.Drawing.Color.Gray;
                            item.c2.UseAppStyling = false;
                            item.c2.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                            item.c2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                            item.c2.ValueChanged += new System.EventHandler(input2_ValueChanged);
                            item.c2.Click += new System.EventHandler(General.OnEditControlClick);
                            item.c2.Enter += new System.EventHandler(General.OnEditControlClick);
                            item.panel_right.Controls.Add(item.c2);
                        }
                        {
                            item.c3 = NumericEditorEx.Create();
                            item.c3.ValueType = NumericEditorEx.ValueKind.Percent;
                            item.c3.Location = new System.Drawing.Point(0 + 3 + 2 * (32 + 1), 0);
                            item.c3.Size = new System.Drawing.Size(32, 21);
                            item.c3.Appearance.BackColorDisabled = System.Drawing.Color.Transparent;
                            item.c3.Appearance.BorderColor = System.Drawing.Color.Gray;
                            item.c3.UseAppStyling = false;
                            item.c3.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                            item.c3.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                            item.c3.ValueChanged += new System.EventHandler(input3_ValueChanged);
                            item.c3.Click += new System.EventHandler(General.OnEditControlClick);
                            item.c3.Enter += new System.EventHandler(General.OnEditControlClick);
                            item.panel_right.Controls.Add(item.c3);
                        }
                        {
                            item.c4 = NumericEditorEx.Create();
                            item.c4.ValueType = NumericEditorEx.ValueKind.Percent;
                            item.c4.Location = new System.Drawing.Point(0 + 3 + 3 * (32 + 1), 0);
                            item.c4.Size = new System.Drawing.Size(32, 21);
                            item.c4.Appearance.BackColorDisabled = System.Drawing.Color.Transparent;
                            item.c4.Appearance.BorderColor = System.Drawing.Color.Gray;
                            item.c4.UseAppStyling = false;
                            item.c4.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                            item.c4.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                            item.c4.ValueChanged += new System.EventHandler(input4_ValueChanged);
                            item.c4.Click += new System.EventHandler(General.OnEditControlClick);
                            item.c4.Enter += new System.EventHandler(General.OnEditControlClick);
                            item.panel_right.Controls.Add(item.c4);
                        }

                        item.checkBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
                        item.checkBox.Location = new System.Drawing.Point(140, 2 + 1);
                        item.checkBox.Size = new System.Drawing.Size(15, 15);
                        item.checkBox.Style = Infragistics.Win.EditCheckStyle.Custom;
                        item.checkBox.Appearance.Image = SelbeZo.Utility.EditorImages.CheckedOnSimpleImage.Value;
                        item.checkBox.CheckedAppearance.Image = SelbeZo.Utility.EditorImages.CheckedOnDoubleImage.Value;
                        item.checkBox.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                        item.checkBox.Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
                        item.checkBox.CheckedChanged += new System.EventHandler(checkbox_Checked);
                        item.panel_right.Controls.Add(item.checkBox);

                        // The item is listed before its values are set, so a handler fired by
                        // SetValues can already find its row in m_arrItems.
                        m_arrItems.Add(item);

                        {
                            SetValues(item, cond.leni_link[i]);
                        }

                        // Enabling follows the loaded check state; an unchecked row has all four
                        // editors disabled.
                        CheckValues(item);

                        {
                            // Ranges are applied after the values; when no leni definition is
                            // found, the editors keep their default ranges.
                            SetValueBoundaries(item);
                        }
                    }
                }
            }

            m_PanelManager.UpdateArea(scrollarea_panel.Margin.Bottom);
            
            bLocked = false;
        }

        /// <summary>
        /// Writes the colour value of the sender's row without a channel index, unlike the other
        /// three handlers, and stops at the first matching row.
        /// </summary>
        private void input1_ValueChanged(object sender, System.EventArgs e)
        {
            if (bLocked)
                return;

            foreach (Item item in m_arrItems)
            {
                if (item.c1 == sender)
                {
                    Data.Database.DatabaseManager.CondChangeLeniGroupValue(nodeid, item.leni_id, item.c1.Value);
                    break;
                }
            }
        }
        /// <summary>
        /// Passes channel index 0; input3 and input4 pass 1 and 2, matching values[0] to values[2]
        /// in SetValues.
        /// </summary>
        private void input2_ValueChanged(object sender, System.EventArgs e)
        {
            if (bLocked)
                return;

            foreach (Item item in m_arrItems)
            {
                if (item.c2 == sender)
                {
                    Data.Database.DatabaseManager.CondChangeLeniGroupValue(nodeid, item.leni_id, 0, item.c2.Value);
                    break;
                }
            }
        }
        private void input3_ValueChanged(object sender, System.EventArgs e)
        {
            if (bLocked)
                return;

            foreach (Item item in m_arrItems)
            {
                if (item.c3 == sender)
                {
                    Data.Database.DatabaseManager.CondChangeLeniGroupValue(nodeid, item.leni_id, 1, item.c3.Value);
                    break;
                }
            }
        }
        private void input4_ValueChanged(object sender, System.EventArgs e)
        {
            if (bLocked)
                return;

            foreach (Item item in m_arrItems)
            {
                if (item.c4 == sender)
                {
                    Data.Database.DatabaseManager.CondChangeLeniGroupValue(nodeid, item.leni_id, 2, item.c4.Value);
                    break;
                }
            }
        }

        /// <summary>
        /// Stores the sender row's check state and then enables or disables its editors; it has no
        /// bLocked test, so it runs whenever Checked changes, including through SetValues.
        /// </summary>
        private void checkbox_Checked(object sender, System.EventArgs e)
        {
            foreach (Item item in m_arrItems)
            {
                if (item.checkBox == sender)
                {
                    bool bCheck = item.checkBox.Checked;

                    Data.Database.DatabaseManager.CondToggleLeniGroupCheck(nodeid, item.leni_id, bCheck);

                    CheckValues(item);
                    break;
                }
            }
        }
        /// <summary>
        /// Disabling rather than hiding keeps the row layout fixed, and the transparent
        /// BackColorDisabled lets disabled editors show the row colour.
        /// </summary>
        private void CheckValues(Item item)
        {
            bool bCheck = item.checkBox.Checked;
            item.c1.Enabled = bCheck;
            item.c2.Enabled = bCheck;
            item.c3.Enabled = bCheck;
            item.c4.Enabled = bCheck;
        }

        /// <summary>
        /// Assigns all five controls from the link; both callers raise bLocked first, so the
        /// numeric handlers ignore these assignments.
        /// </summary>
        private void SetValues(Item item, Data.LeniLink link)
        {
            item.c1.Value = link.color;
            item.c2.Value = link.values[0];
            item.c3.Value = link.values[1];
            item.c4.Value = link.values[2];
            item.checkBox.Checked = link.check;
        }

        /// <summary>
        /// A room size change for the shown node triggers a full rebuild; events for other nodes
        /// are ignored, here and in the height handler.
        /// </summary>
        private void DatabaseManager_RoomWidthChanged(object sender, DatabaseEventArgs e)
        {
            if (e.nodeid == nodeid)
            {
                ChangeLeniList();
            }
        }

        private void DatabaseManager_RoomHeightChanged(object sender, DatabaseEventArgs e)
        {
            if (e.nodeid == nodeid)
            {
                ChangeLeniList();
            }
        }

        /// <summary>
        /// Refreshes one row instead of rebuilding: it finds the link position i whose leni_id
        /// equals e.strid and rewrites m_arrItems[i], doing nothing if i is past the end of the
        /// list.
        /// </summary>
        private void Database_LeniLinkModified(object sender, DatabaseEventArgs e)
        {
            if (e.nodeid == nodeid)
            {
                Data.Cond cond = Graph.GraphManager.GetCond(e.nodeid);
                if (cond != null)
                {
                    for (int i = 0; i < cond.leni_link.Count; i++)
                    {
                        if (cond.leni_link[i].leni_id == e.strid)
                        {
                            if (i >= m_arrItems.Count)
                            {
                                return;
                            }
                            else
                            {
                                // The lock keeps the numeric handlers from writing the refreshed
                                // values back to the database.
                                bLocked = true;
                                SetValues(m_arrItems[i], cond.leni_link[i]);
                                bLocked = false;

                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the editor ranges from the first channel of the leni definition, chosen by
        /// luminaire type.
        /// </summary>
        private void SetValueBoundaries(Item item)
        {
            Data.LeniDef led = Graph.GraphManager.GetLeniDef(item.leni_id);
            if (led == null)
                return;

            switch (led.leni_type)
            {
                // For White and Colored, c1 ranges from min_val to max_val, while c2 to c4 each
                // get equal min and max, pinning them to val1, val2 and val3.
                case Data.LuminaireType.White:
                case Data.LuminaireType.Colored:
                    {
                        item.c1.MinValue = led.chan[0].min_val;
                        item.c1.MaxValue = led.chan[0].max_val;

                        item.c2.MinValue = led.chan[0].val1;
                        item.c2.MaxValue = led.chan[0].val1;
                        item.c3.MinValue = led.chan[0].val2;
                        item.c3.MaxValue = led.chan[0].val2;
                        item.c4.MinValue = led.chan[0].val3;
                        item.c4.MaxValue = led.chan[0].val3;
                    }
                break;

                // For RGBW, all four editors range from 0 to 1 and are read-only.
                case Data.LuminaireType.RGBW:
                    {
                        item.c1.MinValue = 0.0f;
                        item.c1.MaxValue = 1.0f;
                        item.c1.ReadOnly = true;

                        item.c2.MinValue = 0.0f;
                        item.c2.MaxValue = 1.0f;
                        item.c2.ReadOnly = true;
                        item.c3.MinValue = 0.0f;
                        item.c3.MaxValue = 1.0f;
                        item.c3.ReadOnly = true;
                        item.c4.MinValue = 0.0f;
                        item.c4.MaxValue = 1.0f;
                        item.c4.ReadOnly = true;
                    }
                break;

                // For VirtualRGB, each editor takes its own min and max pair from chan[0].
                case Data.LuminaireType.VirtualRGB:
                    {
                        item.c1.MinValue = led.chan[0].min_val;
                        item.c1.MaxValue = led.chan[0].max_val;

                        item.c2.MinValue = led.chan[0].min_val1;
                        item.c2.MaxValue = led.chan[0].max_val1;
                        item.c3.MinValue = led.chan[0].min_val2;
                        item.c3.MaxValue = led.chan[0].max_val2;
                        item.c4.MinValue = led.chan[0].min_val3;
                        item.c4.MaxValue = led.chan[0].max_val3;
                    }
                break;

                // Any other type leaves the ranges as they were.
                default:
                break;
            }
        }

        /// <summary>
        /// Reapplies the ranges to every row whose leni id equals the changed node, so several rows
        /// can be updated.
        /// </summary>
        private void DatabaseManager_LeniDefChanged(object sender, SelectedNodeEventArgs e)
        {
            for (int i = 0; i < m_arrItems.Count; i++)
            {
                Item item = m_arrItems[i];
                if (e.nodeid == item.leni_id)
                {
                    SetValueBoundaries(item);
                }
            }
        }

        /// <summary>
        /// Layout is suspended while resources are reapplied, so the control lays out only once.
        /// </summary>
        public void TranslateStrings()
        {
            this.SuspendLayout();
            // 
            // Since we are a UserControl, we have to set our own resources back onto ourselves.
            // 
            ResourcesEx.ResourcesEx.ApplyResources(this, this);

            this.ResumeLayout();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionsProperties));
            this.title_ultraLabel = new Infragistics.Win.Misc.UltraLabel();
            this.data_panel = new System.Windows.Forms.Panel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.vscrollbar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.hscrollbar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.dummy_panel = new Infragistics.Win.Misc.UltraLabel();
            this.scrollarea_panel = new System.Windows.Forms.Panel();
            this.data_panel.SuspendLayout();
            this.scrollarea_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // title_ultraLabel
            // 
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            resources.ApplyResources(appearance25, "appearance25");
            this.title_ultraLabel.Appearance = appearance25;
            resources.ApplyResources(this.title_ultraLabel, "title_ultraLabel");
            this.title_ultraLabel.Name = "title_ultraLabel";
            this.title_ultraLabel.UseAppStyling = false;
            // 
            // data_panel
            // 
            resources.ApplyResources(this.data_panel, "data_panel");
            this.data_panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.data_panel.Controls.Add(this.ultraLabel5);
            this.data_panel.Controls.Add(this.ultraLabel4);
            this.data_panel.Controls.Add(this.ultraLabel3);
            this.data_panel.Controls.Add(this.ultraLabel2);
            this.data_panel.Controls.Add(this.ultraLabel1);
            this.data_panel.Name = "data_panel";
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // vscrollbar
            // 
            resources.ApplyResources(this.vscrollbar, "vscrollbar");
            this.vscrollbar.Name = "vscrollbar";
            this.vscrollbar.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // hscrollbar
            // 
            resources.ApplyResources(this.hscrollbar, "hscrollbar");
            this.hscrollbar.Name = "hscrollbar";
            this.hscrollbar.NonAutoSize = new System.Drawing.Size(80, 16);
            this.hscrollbar.ScrollBarInfo.Enabled = true;
            this.hscrollbar.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.hscrollbar.ScrollBarInfo.SetFocusOnClick = true;
            // 
            // dummy_panel
            // 
            resources.ApplyResources(this.dummy_panel, "dummy_panel");
            this.dummy_panel.Name = "dummy_panel";
            // 
            // scrollarea_panel
            // 
            this.scrollarea_panel.Controls.Add(this.title_ultraLabel);
            this.scrollarea_panel.Controls.Add(this.data_panel);
            resources.ApplyResources(this.scrollarea_panel, "scrollarea_panel");
            this.scrollarea_panel.Name = "scrollarea_panel";
            // 
            // ConditionsProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scrollarea_panel);
            this.Controls.Add(this.dummy_panel);
            this.Controls.Add(this.hscrollbar);
            this.Controls.Add(this.vscrollbar);
            this.Name = "ConditionsProperties";
            this.data_panel.ResumeLayout(false);
            this.data_panel.PerformLayout();
            this.scrollarea_panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Groups the controls of one row with the leni id they edit; the handlers match sender
        /// against these fields to find the row.
        /// </summary>
        private sealed class Item
        {
            public int leni_id;
            public Infragistics.Win.Misc.UltraLabel label;

            public System.Windows.Forms.Panel panel_right;
            /// <summary>
            /// c1 edits the link colour, and c2, c3 and c4 edit values[0], values[1] and values[2].
            /// </summary>
            public NumericEditorEx c1, c2, c3, c4;
            public Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBox;
        }

        private Infragistics.Win.Misc.UltraLabel title_ultraLabel;
        private System.Windows.Forms.Panel data_panel;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar vscrollbar;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar hscrollbar;
        private Infragistics.Win.Misc.UltraLabel dummy_panel;
        private System.Windows.Forms.Panel scrollarea_panel;
    }
}
