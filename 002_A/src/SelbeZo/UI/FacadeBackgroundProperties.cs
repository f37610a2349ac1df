/*
 * A WinForms panel that shows and edits three numeric values, one decimal and two integers, of a
 * settings object looked up by node id. MJP stores the node id and fills the text boxes through
 * RefreshValues. Each text box's Leave handler reads that node's settings again, parses the typed
 * text with the invariant culture, writes the value back and refreshes the boxes. Two events on
 * the shared A.PP.JM object change the toggle button text and the status label while an operation
 * runs; the constructor subscribes to them and Dispose unsubscribes.
 */
using System;
using System.Windows.Forms;
using SelbeZo.Data;
using SelbeZo.UI;

namespace SelbeZo.UI
{
    public class FacadeBackgroundProperties : UserControl, A.J
    {
        /// <summary>
        /// Stays 0 until MJP is called, so edits made before then go to whatever settings QM
        /// returns for id 0.
        /// </summary>
        private int nodeId;
        private NodeType nodeType;
        private bool isUpdating;
        private A.PM scrollHelper;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar firstScrollBar;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar secondScrollBar;
        private System.Windows.Forms.Panel outerPanel;
        private System.Windows.Forms.Panel scrollPanel;
        private System.Windows.Forms.Panel contentPanel;
        private Infragistics.Win.Misc.UltraFlowLayoutManager flowLayoutManager;
        private Infragistics.Win.Misc.UltraLabel headerLabel;
        private System.Windows.Forms.Label firstLabel;
        private System.Windows.Forms.Label secondLabel;
        private System.Windows.Forms.TextBox decimalValueTextBox;
        private System.Windows.Forms.TextBox secondIntegerTextBox;
        private System.Windows.Forms.Label thirdLabel;
        private System.Windows.Forms.TextBox firstIntegerTextBox;
        private System.Windows.Forms.Label fourthLabel;
        private Infragistics.Win.Misc.UltraLabel statusLabel;
        private Infragistics.Win.Misc.UltraButton toggleButton;

        public FacadeBackgroundProperties()
        {
            this.InitializeComponent();
            // Has to come after InitializeComponent, because the panels, scroll bars and label
            // passed here are created there and would be null before.
            this.scrollHelper = new A.PM(this, this.scrollPanel, this.secondScrollBar, this.firstScrollBar, this.headerLabel);
            this.scrollHelper.QJ(this.Margin.Top, true);
            // These handlers are attached to a shared object and detached in Dispose, so that
            // object does not keep this panel reachable after it is disposed.
            A.PP.JM.IJ += new System.EventHandler<System.EventArgs>(this.OnOperationStarted);
            A.PP.JM.AJ += new System.EventHandler<System.EventArgs>(this.OnOperationFinished);
            this.statusLabel.Visible = false;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            A.F.L();
        }

        public void MJP(int nodeId)
        {
            this.nodeId = nodeId;
            this.nodeType = A.PP.JM.XM(this.nodeId).H;
            this.RefreshValues();
        }

        private void RefreshValues()
        {
            // If there are no settings, the boxes keep their old text. ToString uses the current
            // culture, so the decimal may be shown with a comma, which the decimal Leave handler
            // turns back into a dot.
            A.DC settings = A.PP.JM.QM(this.nodeId);
            if (settings == null)
            {
                return;
            }
            this.isUpdating = true;
            this.decimalValueTextBox.Text = settings.RM.ToString();
            this.firstIntegerTextBox.Text = settings.IM.ToString();
            this.secondIntegerTextBox.Text = settings.AM.ToString();
            this.isUpdating = false;
        }

        public void PJP()
        {
            // Suspending layout means the work done by A.IR.P(this) causes a single layout pass,
            // at ResumeLayout.
            this.SuspendLayout();
            A.IR.P(this);
            this.ResumeLayout();
        }

        private void DecimalValueTextBox_Leave(object sender, System.EventArgs e)
        {
            A.DC settings = A.PP.JM.QM(this.nodeId);
            if (settings == null)
            {
                return;
            }
            double value = settings.RM;
            // Every comma becomes a dot before parsing, so "1,5" reads as 1.5, but "1,000" reads
            // as 1, not one thousand.
            bool parsed = double.TryParse(this.decimalValueTextBox.Text.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value);
            if (!parsed)
            {
                // A failed TryParse sets value to 0, so the stored value has to be put back here.
                value = settings.RM;
            }
            // Sets the lower bound: "0" or "-3" is stored as 0.0001.
            settings.RM = System.Math.Max(0.0001, value);
            this.RefreshValues();
        }

        private void FirstIntegerTextBox_Leave(object sender, System.EventArgs e)
        {
            A.DC settings = A.PP.JM.QM(this.nodeId);
            if (settings == null)
            {
                return;
            }
            int value = settings.IM;
            // NumberStyles.Any allows thousands separators, so "1,000" is read as one thousand
            // with the invariant culture.
            bool parsed = int.TryParse(this.firstIntegerTextBox.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value);
            // Text outside the int range also fails, for example "3000000000", and then the old
            // value is kept. "12.0" parses as 12, but "12.5" fails.
            if (!parsed)
            {
                value = settings.IM;
            }
            settings.IM = value;
            this.RefreshValues();
        }

        private void SecondIntegerTextBox_Leave(object sender, System.EventArgs e)
        {
            A.DC settings = A.PP.JM.QM(this.nodeId);
            if (settings == null)
            {
                return;
            }
            int value = settings.AM;
            bool parsed = int.TryParse(this.secondIntegerTextBox.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value);
            if (!parsed)
            {
                value = settings.AM;
            }
            settings.AM = value;
            this.RefreshValues();

            // Only this handler also calls Update on MainForm.LM.CX after the value is stored.
            MainForm.LM.CX.Update();
        }

        private void ToggleButton_Click(object sender, System.EventArgs e)
        {
            // HI runs when A.YT.L returns false for the shared object, and EI runs when it returns
            // true.
            if (!A.YT.L(A.PP.JM))
            {
                A.PP.JM.HI();
            }
            else
            {
                A.PP.JM.EI();
            }
        }

        private void OnOperationStarted(object sender, System.EventArgs e)
        {
            this.statusLabel.Visible = false;
            this.toggleButton.AutoSize = false;
            this.toggleButton.Text = A.UA.P(A.CA.P(125193));
            this.statusLabel.Visible = true;
        }

        private void OnOperationFinished(object sender, System.EventArgs e)
        {
            this.statusLabel.Visible = true;
            this.toggleButton.Text = A.UA.P(A.CA.P(125246));
            this.statusLabel.Visible = false;
            // Reloads the boxes so they show what the settings hold once the operation is over.
            this.RefreshValues();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Passing a new delegate still removes the handler, because delegates compare
                // equal when their target and method are the same.
                A.PP.JM.IJ -= new System.EventHandler<System.EventArgs>(this.OnOperationStarted);
                A.PP.JM.AJ -= new System.EventHandler<System.EventArgs>(this.OnOperationFinished);
            }
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: content panel inside scroll panel inside outer panel. The flow
        /// layout manager centres the scroll panel's children in one vertical column without
        /// wrapping. The BeginInit and SuspendLayout calls are paired with the EndInit and
        /// ResumeLayout calls at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FacadeBackgroundProperties));
            Infragistics.Win.Appearance buttonAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance hotTrackAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance pressedAppearance = new Infragistics.Win.Appearance();
            this.firstScrollBar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.secondScrollBar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.outerPanel = new System.Windows.Forms.Panel();
            this.scrollPanel = new System.Windows.Forms.Panel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.statusLabel = new Infragistics.Win.Misc.UltraLabel();
            this.toggleButton = new Infragistics.Win.Misc.UltraButton();
            this.firstIntegerTextBox = new System.Windows.Forms.TextBox();
            this.fourthLabel = new System.Windows.Forms.Label();
            this.secondIntegerTextBox = new System.Windows.Forms.TextBox();
            this.thirdLabel = new System.Windows.Forms.Label();
            this.firstLabel = new System.Windows.Forms.Label();
            this.secondLabel = new System.Windows.Forms.Label();
            this.decimalValueTextBox = new System.Windows.Forms.TextBox();
            this.flowLayoutManager = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.headerLabel = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.firstScrollBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondScrollBar)).BeginInit();
            this.outerPanel.SuspendLayout();
            this.scrollPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutManager)).BeginInit();

            this.SuspendLayout();

            componentResourceManager.ApplyResources(this.firstScrollBar, A.CA.P(3385));
            this.firstScrollBar.Name = A.CA.P(3385);
            this.firstScrollBar.NonAutoSize = new System.Drawing.Size(80, 17);
            componentResourceManager.ApplyResources(this.secondScrollBar, A.CA.P(3406));
            this.secondScrollBar.Name = A.CA.P(3406);
            this.secondScrollBar.NonAutoSize = new System.Drawing.Size(80, 17);

            componentResourceManager.ApplyResources(this.outerPanel, A.CA.P(542));
            this.outerPanel.Controls.Add(this.scrollPanel);
            this.outerPanel.Name = A.CA.P(542);

            componentResourceManager.ApplyResources(this.scrollPanel, A.CA.P(3535));
            this.scrollPanel.Controls.Add(this.contentPanel);
            this.scrollPanel.Name = A.CA.P(3535);

            this.contentPanel.Controls.Add(this.statusLabel);
            this.contentPanel.Controls.Add(this.toggleButton);
            this.contentPanel.Controls.Add(this.firstIntegerTextBox);
            this.contentPanel.Controls.Add(this.fourthLabel);
            this.contentPanel.Controls.Add(this.secondIntegerTextBox);
            this.contentPanel.Controls.Add(this.thirdLabel);
            this.contentPanel.Controls.Add(this.firstLabel);
            this.contentPanel.Controls.Add(this.secondLabel);
            this.contentPanel.Controls.Add(this.decimalValueTextBox);
            componentResourceManager.ApplyResources(this.contentPanel, A.CA.P(3714));
            this.contentPanel.Name = A.CA.P(3714);

            componentResourceManager.ApplyResources(this.statusLabel, A.CA.P(125301));
            this.statusLabel.Name = A.CA.P(125301);
            buttonAppearance.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            buttonAppearance.ImageBackground = A.DQ.P();
            buttonAppearance.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
            buttonAppearance.ImageBackgroundStyle = ((Infragistics.Win.ImageBackgroundStyle)(Infragistics.Win.ImageBackgroundStyle.Stretched));
            componentResourceManager.ApplyResources(buttonAppearance, A.CA.P(9406));
            componentResourceManager.ApplyResources(buttonAppearance.FontData, A.CA.P(9365));
            ((Infragistics.Shared.SubObjectBase)(buttonAppearance)).ForceApplyResources = A.CA.P(35531);
            this.toggleButton.Appearance = buttonAppearance;
            componentResourceManager.ApplyResources(this.toggleButton, A.CA.P(125336));
            hotTrackAppearance.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            hotTrackAppearance.ImageBackground = A.LQ.P();
            hotTrackAppearance.ImageBackgroundStyle = ((Infragistics.Win.ImageBackgroundStyle)(Infragistics.Win.ImageBackgroundStyle.Stretched));
            componentResourceManager.ApplyResources(hotTrackAppearance, A.CA.P(9525));
            componentResourceManager.ApplyResources(hotTrackAppearance.FontData, A.CA.P(9484));
            ((Infragistics.Shared.SubObjectBase)(hotTrackAppearance)).ForceApplyResources = A.CA.P(35531);
            this.toggleButton.HotTrackAppearance = hotTrackAppearance;
            this.toggleButton.Name = A.CA.P(125336);
            this.toggleButton.Padding = new System.Drawing.Size(5, 0);
            pressedAppearance.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            pressedAppearance.ImageBackground = A.LQ.P();
            pressedAppearance.ImageBackgroundStyle = ((Infragistics.Win.ImageBackgroundStyle)(Infragistics.Win.ImageBackgroundStyle.Stretched));
            componentResourceManager.ApplyResources(pressedAppearance, A.CA.P(9679));
            componentResourceManager.ApplyResources(pressedAppearance.FontData, A.CA.P(9638));
            ((Infragistics.Shared.SubObjectBase)(pressedAppearance)).ForceApplyResources = A.CA.P(35531);
            this.toggleButton.PressedAppearance = pressedAppearance;
            this.toggleButton.ShowFocusRect = false;
            this.toggleButton.ShowOutline = false;
            this.toggleButton.UseAppStyling = false;
            this.toggleButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.toggleButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.toggleButton.Click += new System.EventHandler(this.ToggleButton_Click);
            componentResourceManager.ApplyResources(this.firstIntegerTextBox, A.CA.P(125371));
            this.firstIntegerTextBox.Name = A.CA.P(125371);
            this.firstIntegerTextBox.Leave += new System.EventHandler(this.FirstIntegerTextBox_Leave);
            componentResourceManager.ApplyResources(this.fourthLabel, A.CA.P(3772));
            this.fourthLabel.Name = A.CA.P(3772);

            componentResourceManager.ApplyResources(this.secondIntegerTextBox, A.CA.P(125400));
            this.secondIntegerTextBox.Name = A.CA.P(125400);
            this.secondIntegerTextBox.Leave += new System.EventHandler(this.SecondIntegerTextBox_Leave);
            componentResourceManager.ApplyResources(this.thirdLabel, A.CA.P(3785));
            this.thirdLabel.Name = A.CA.P(3785);
            componentResourceManager.ApplyResources(this.firstLabel, A.CA.P(3922));
            this.firstLabel.Name = A.CA.P(3922);
            componentResourceManager.ApplyResources(this.secondLabel, A.CA.P(3987));
            this.secondLabel.Name = A.CA.P(3987);
            componentResourceManager.ApplyResources(this.decimalValueTextBox, A.CA.P(125429));
            this.decimalValueTextBox.Name = A.CA.P(125429);
            this.decimalValueTextBox.Leave += new System.EventHandler(this.DecimalValueTextBox_Leave);

            this.flowLayoutManager.ContainerControl = this.scrollPanel;
            this.flowLayoutManager.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Center;
            this.flowLayoutManager.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.flowLayoutManager.VerticalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Center;
            this.flowLayoutManager.WrapItems = false;
            componentResourceManager.ApplyResources(this.headerLabel, A.CA.P(565));
            this.headerLabel.Name = A.CA.P(565);

            componentResourceManager.ApplyResources(this, A.CA.P(1207));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.outerPanel);
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.secondScrollBar);
            this.Controls.Add(this.firstScrollBar);
            this.Name = A.CA.P(125468);

            ((System.ComponentModel.ISupportInitialize)(this.firstScrollBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondScrollBar)).EndInit();
            this.outerPanel.ResumeLayout(false);
            this.outerPanel.PerformLayout();
            this.scrollPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutManager)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
