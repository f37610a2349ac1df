/*
 * A modal dialog for entering a non-negative double, which the caller reads back through
 * LuminanceValue or Luminance after it closes. Return, line feed or Escape typed in the editor set
 * DialogResult, closing a dialog shown with ShowDialog, just as the OK and Cancel buttons do. Only
 * the parameterless constructor makes the editor select all its text on focus and click.
 */
namespace SelbeZo.UI.Dialogs
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;

    public class LuminancePickingForm : Form
    {
        #region Fields
		private System.ComponentModel.IContainer components;
        private UltraButton btOk;
        private UltraNumericEditor npLuminanceValue;
        private UltraButton btCancel;
        private UltraLabel lbLuminanceSelection;
        #endregion Fields 

        #region Constructors
        public LuminancePickingForm()
        {
            InitializeComponent();

            npLuminanceValue.Enter += delegate { npLuminanceValue.SelectAll(); };
            npLuminanceValue.Click += delegate { npLuminanceValue.SelectAll(); };
        }

        public LuminancePickingForm(float max, float current)
        {
            InitializeComponent();

            // Presets the editor to the product, so max 100 and current 0.5 give 50.
            npLuminanceValue.Value = max * current;
        } 
        #endregion Constructors

        #region Properties
        public double LuminanceValue
        {
            // Unboxes the editor's Value, which holds a double since NumericType is Double.
            get { return (double) npLuminanceValue.Value; }
        } 

        public double Luminance { get { return LuminanceValue; } }
        #endregion Properties

        #region Methods
        void npLuminanceValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13 || 
                e.KeyChar == (char)10 )
            {
                this.DialogResult = DialogResult.OK;
            }
            else if (e.KeyChar == (char)(int)Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LuminancePickingForm));
            this.btOk = new Infragistics.Win.Misc.UltraButton();
            this.npLuminanceValue = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.btCancel = new Infragistics.Win.Misc.UltraButton();
            this.lbLuminanceSelection = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.npLuminanceValue)).BeginInit();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btOk, "btOk");
            this.btOk.Name = "btOk";
            // 
            // npLuminanceValue
            // 
            this.npLuminanceValue.FormatString = "N";
            resources.ApplyResources(this.npLuminanceValue, "npLuminanceValue");
            this.npLuminanceValue.MinValue = 0;
            this.npLuminanceValue.Name = "npLuminanceValue";
            this.npLuminanceValue.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.npLuminanceValue.PromptChar = ' ';
            this.npLuminanceValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.npLuminanceValue_KeyPress);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            // 
            // lbLuminanceSelection
            // 
            resources.ApplyResources(this.lbLuminanceSelection, "lbLuminanceSelection");
            this.lbLuminanceSelection.Name = "lbLuminanceSelection";
            // 
            // LuminancePickingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.lbLuminanceSelection);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.npLuminanceValue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LuminancePickingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.npLuminanceValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Methods 
    }
}
