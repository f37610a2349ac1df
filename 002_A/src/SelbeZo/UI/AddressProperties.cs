/*
 * Shows and edits addressing for one node held by MethodClass.WorkBook. SetPropertyPanel stores
 * the node ID, tears down the rows built for the previous node, then reads the node type and
 * luminaire info to set the fixed editors and build one row of numeric editors per address. Leave
 * handlers write edits straight back into the LuminaireInfo that WorkBook returns. A change to the
 * address count instead goes through WorkBook.SetLuminaireAddressCount, and the panel is then
 * rebuilt from scratch. The generated rows are kept in luminaireAddresses, which maps each editor
 * back to its address and value position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinEditors;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using SelbeZo.Data;
using PropertyManager = A.PM;
namespace SelbeZo.UI {
    /// <summary>
    /// 组件的属性窗口类
    /// </summary>
    public partial class AddressProperties : UserControl, IPropertyPanel {
        /// <summary>
        /// Rows built by the last SetPropertyPanel call; list position i holds the row for
        /// AddressS[i], and each row's ValueS position j holds the editor for ValueS[j].
        /// </summary>
        private List<AddressNumeral> luminaireAddresses;
        /// <summary>
        /// Every handler reads this, so each one acts on whichever node was loaded last.
        /// </summary>
        private int nodeID;
        private PropertyManager EAPM;

        public AddressProperties() {
            InitializeComponent();
            luminaireAddresses = new List<AddressNumeral>();
            this.PatchOutChannels.Enter += new System.EventHandler(SelbeZo.MethodClass.TextBoxSelectALL);
            this.PatchOutChannels.Click += new System.EventHandler(SelbeZo.MethodClass.TextBoxSelectALL);
            this.NumChannel.Enter += new System.EventHandler(SelbeZo.MethodClass.TextBoxSelectALL);
            this.NumChannel.Click += new System.EventHandler(SelbeZo.MethodClass.TextBoxSelectALL);
            this.ChannelCount.Enter += new System.EventHandler(SelbeZo.MethodClass.TextBoxSelectALL);
            this.ChannelCount.Click += new System.EventHandler(SelbeZo.MethodClass.TextBoxSelectALL);
            // Must come after InitializeComponent, because it is given the designer-created
            // window, scroll bars and title label.
            EAPM = new PropertyManager(this, this.PropertiesWindow, scrollProperties, scrollPropertiesBack, this.titleProperty);

        }

        #region 修改地址选中控件编号
        /// <summary>
        /// One generated row: AddressPanel carries the numbered label on the left, ValuePanel
        /// carries one editor per value on the right, and Index is the row's position in AddressS.
        /// </summary>
        private class AddressNumeral {
            public Panel AddressPanel;
            public Panel ValuePanel;
            public UltraLabel IndexLabel;
            public List<UltraNumericEditor> ValueS;
            public int Index;
            public AddressNumeral() {
                AddressPanel = new Panel();
                ValuePanel = new Panel();
                IndexLabel = new UltraLabel();
                ValueS = new List<UltraNumericEditor>();
            }
        }
        #endregion

        public void SetPropertyPanel(int ID) {
            
            nodeID = ID;
            // Old rows are removed from PropertiesWindow and their editors, label and panels
            // disposed; without this, every call would stack new rows on top of the old ones.
            foreach (AddressNumeral everyLuminaireAddress in luminaireAddresses) {
                PropertiesWindow.Controls.Remove(everyLuminaireAddress.AddressPanel);
                PropertiesWindow.Controls.Remove(everyLuminaireAddress.ValuePanel);
                foreach (UltraNumericEditor PerLuminaireAddressItemsValue in everyLuminaireAddress.ValueS) {
                    everyLuminaireAddress.ValuePanel.Controls.Remove(PerLuminaireAddressItemsValue);
                    PerLuminaireAddressItemsValue.Dispose();
                }
                everyLuminaireAddress.IndexLabel.Dispose();
                everyLuminaireAddress.ValuePanel.Dispose();
                everyLuminaireAddress.AddressPanel.Dispose();
            }
            // Clearing resets the row count that the row placement below uses as its vertical
            // offset.
            luminaireAddresses.Clear();
            NodeType NodeType= MethodClass.WorkBook.GetNodeType(nodeID);
            LuminaireInfo luminaireInfo = MethodClass.WorkBook.GetLuminaireInfo(nodeID);
            ChangeToNodeType(NodeType);
            ChangeToLuminaireType(luminaireInfo.Type);
            // NumChannel writes back only on Leave, so setting its value here does not trigger
            // SetLuminaireAddressCount.
            NumChannel.Value = luminaireInfo.AddressS.Count;
            PatchOutChannels.Value = luminaireInfo.PatchOutChannels;
            PanelDmxAddress.Controls.Clear();
            #region 判断修改地址编号
            // VirtualRGB gets no header labels and no rows, matching the fields that
            // ChangeToLuminaireType hides for it.
            if (luminaireInfo.Type != SelbeZo.Data.LuminaireType.VirtualRGB) {
                if (luminaireInfo.AddressS.Count > 0) {
                    // The header takes its column count from the first address only, while each
                    // row below uses its own address's count; for example, column i = 2 gets x = 6
                    // + 62 = 68 and the text Channel followed by "3".
                    for (int i = 0; i < luminaireInfo.AddressS[0].ValueS.Count; ++i) {
                        UltraLabel IndexLabel = new UltraLabel();
                        IndexLabel.AutoSize = true;
                        IndexLabel.Text = Properties.Resources.Channel+ (i+1).ToString();
                        IndexLabel.Location = new Point(6 + i * 31, 16);
                        PanelDmxAddress.Controls.Add(IndexLabel);
                    }

                    for (int i = 0; i < luminaireInfo.AddressS.Count; ++i) {
                        AddressNumeral everyLuminaireAddress = new AddressNumeral();
                        everyLuminaireAddress.Index = i;
                        everyLuminaireAddress.AddressPanel.Size = new Size(AddressPanel.Width, 21);
                        // Rows are 21 px tall with a 2 px gap, so each one starts 23 px below the
                        // last; the third row (count 2) sits at AddressPanel.Bottom + 48.
                        everyLuminaireAddress.AddressPanel.Location = new Point(AddressPanel.Left, AddressPanel.Bottom + 2 + 23 * luminaireAddresses.Count);
                        everyLuminaireAddress.AddressPanel.BackColor = Color.FromArgb(222, 222, 222);
                        everyLuminaireAddress.ValuePanel.Size = new Size(PanelDmxAddress.Width, 21);
                        // Top is copied from AddressPanel, so both halves of a row line up on the
                        // same y.
                        everyLuminaireAddress.ValuePanel.Location = new Point(PanelDmxAddress.Left, everyLuminaireAddress.AddressPanel.Top);
                        everyLuminaireAddress.ValuePanel.BackColor = Color.FromArgb(222, 222, 222);
                        everyLuminaireAddress.IndexLabel.Text = Properties.Resources.number + (i + 1).ToString();
                        everyLuminaireAddress.IndexLabel.Location = new Point(3, 3);
                        for (int j = 0; j < luminaireInfo.AddressS[i].ValueS.Count; ++j) {

                            UltraNumericEditor editor = new UltraNumericEditor();
                            // Editors are 30 px wide on a 31 px pitch, the same pitch as the
                            // header labels above.
                            editor.Location = new Point(2 + j * 31, 0);
                            editor.Size = new Size(30, 21);
                            editor.PromptChar = ' ';
                            editor.MaskInput = "nnn";
                            editor.MinValue = -1;
                            editor.MaxValue = 63;
                            editor.Value = luminaireInfo.AddressS[i].ValueS[j].Value;
                            editor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                            editor.UseAppStyling = false;
                            editor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                            editor.Appearance.BackColor = Color.White;
                            editor.Appearance.BorderColor = Color.Gray;
                            // Edits are written back on Leave, not on each keystroke.
                            editor.Leave += new System.EventHandler(LuminaireAddressValue_Leave);
                            editor.Enter += new System.EventHandler(SelbeZo.MethodClass.TextBoxSelectALL);
                            editor.Click += new System.EventHandler(SelbeZo.MethodClass.TextBoxSelectALL);
                            everyLuminaireAddress.ValueS.Add(editor);
                            everyLuminaireAddress.ValuePanel.Controls.Add(editor);
                        }
                        everyLuminaireAddress.AddressPanel.Controls.Add(everyLuminaireAddress.IndexLabel);
                        luminaireAddresses.Add(everyLuminaireAddress);
                        PropertiesWindow.Controls.AddRange(new Control[] { everyLuminaireAddress.AddressPanel, everyLuminaireAddress.ValuePanel });
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// 受光点DMX地址某个值改变
        /// </summary>
        /// <param name="sender"></param>

        #region 修改组件地址
        private void LuminaireAddressValue_Leave(object sender, EventArgs e) {
            // Both indices start at 0; they are replaced by the matching row's Index and by the
            // editor's position, found by reference, within that row.
            SelbeZo.LuminaireInfo luminaireInfo = MethodClass.WorkBook.GetLuminaireInfo(nodeID);
            int index1 = 0;
            int index2 = 0;
            foreach (AddressNumeral everyLuminaireAddress in luminaireAddresses) {
                if (everyLuminaireAddress.ValueS.Contains((UltraNumericEditor)sender)) {
                    index1 = everyLuminaireAddress.Index;
                    // The bound comes from the model, which matches the row's editor count because
                    // the row was built from the same AddressS entry.
                    for (int i = 0; i < luminaireInfo.AddressS[index1].ValueS.Count; i++) {
                        if (everyLuminaireAddress.ValueS[i] == sender) {
                            index2 = i;
                            break;
                        }
                    }
                    break;
                }
            }
            int enteredValue;
            // An empty or non-numeric Value (Convert.ToString of null gives "") fails TryParse, so
            // the stored value is left unchanged.
            if (!int.TryParse(Convert.ToString(((UltraNumericEditor)sender).Value), out enteredValue)) {
                return;
            }
            // The write happens only when the value differs, narrowed to byte to match the stored
            // field.
            if (luminaireInfo.AddressS[index1].ValueS[index2].Value != enteredValue)
            {
                luminaireInfo.AddressS[index1].ValueS[index2].Value =(byte) enteredValue;
            }

        }
        #endregion

        /// <summary>
        /// 更改组件类型到另一类型
        /// </summary>
        /// <param name="NodeType">组件的节点类型</param>
        void ChangeToNodeType(NodeType NodeType) {
            // Only groups can change their address count; any type other than the two listed
            // leaves NumChannel's Enabled state as it was.
            switch (NodeType) {
                case Data.NodeType.LuminaireGroup:
                    NumChannel.Enabled = true;
                    break;
                case Data.NodeType.SingleLuminaire:
                    NumChannel.Enabled = false;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 更改组件类型
        /// </summary>
        /// <param name="LuminaireType">组件的光源类型</param>

        #region 修改组件类型
        void ChangeToLuminaireType(SelbeZo.Data.LuminaireType LuminaireType) {
            // Colored and White always show a channel count of 1, while RGBW shows the first
            // address's value count and so needs at least one address. VirtualRGB hides every
            // field except the two type controls, and any other type leaves the panel untouched.
            switch (LuminaireType) {
                case Data.LuminaireType.Colored:
                    this.LuminaireType.Text = Properties.Resources.TinyCluster;
                    ChannelCount.Value = 1;
                    EnableFields(true);
                    break;
                case Data.LuminaireType.RGBW:
                    this.LuminaireType.Text = Properties.Resources.RGBWComponent;
                    ChannelCount.Value = MethodClass.WorkBook.GetLuminaireInfo(nodeID).AddressS[0].ValueS.Count;
                    EnableFields(true);
                    break;
                case Data.LuminaireType.White:
                    this.LuminaireType.Text = Properties.Resources.Fader;
                    ChannelCount.Value = 1;
                    EnableFields(true);
                    break;
                case Data.LuminaireType.VirtualRGB:
                    this.LuminaireType.Text = Properties.Resources.LightColor;
                    EnableFields(false);
                    NodeType.Visible = true;
                    this.LuminaireType.Visible = true;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 控件面板是否隐藏
        /// <summary>
        /// Toggles every direct child of PropertiesWindow. SetPropertyPanel calls it after the old
        /// rows are removed and before the new ones are added, so generated rows keep their default
        /// visibility.
        /// </summary>
        void EnableFields(bool Show) {
            foreach (Control PropertyObject in PropertiesWindow.Controls) {
                PropertyObject.Visible =Show;
            }
            if (Show==false) {
                this.NodeType.Visible = true;
                this.LuminaireType.Visible = true;
            }
        }
        #endregion



        /// <summary>
        /// 组件命络编号改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        #region 修改组件地址编号
        void AddressValue_ValueChanged(object sender, EventArgs e) {
            this.PatchOutChannels.Focus();
            MethodClass.WorkBook.SetLuminaireAddressCount(nodeID, Convert.ToInt32(this.NumChannel.Value));
            SetPropertyPanel(nodeID);
        }
        #endregion

        /// <summary>
        /// 组件编号改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        #region 修改组件贴Dmx输出通道数
        private void AddressValueBox_Leave(object sender, EventArgs e) {
            // Wired to PatchOutChannels' Leave (range -1 to 15). Unlike the per-value handler it
            // uses int.Parse, which throws if the value text is not an integer, and it writes only
            // when the number changed.
            LuminaireInfo luminaireInfo= MethodClass.WorkBook.GetLuminaireInfo(nodeID);
            if (luminaireInfo.PatchOutChannels!=int.Parse(this.PatchOutChannels.Value.ToString())) {
                luminaireInfo.PatchOutChannels = int.Parse(this.PatchOutChannels.Value.ToString());
            }
        }
        #endregion

        /// <summary>
        /// 重绘组件
        /// </summary>
        public void RefreshPropertyPanel() {
            // Layout is suspended while MethodClass.ClearAndSetCultureAndState runs on this
            // control, then resumed once.
            this.SuspendLayout();
            SelbeZo.MethodClass.ClearAndSetCultureAndState(this);
            this.ResumeLayout();
        }
    }
}
