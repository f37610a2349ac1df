/*
 * Two small modal dialogs each read one number from the user through an Infragistics numeric
 * editor. MeasurementTapeForm reads a length of at least 0 that starts at 1, and
 * ArrangedDistributionForm reads a count from 1 to 100 that starts at 2. In both, pressing Enter
 * or Escape inside the editor sets DialogResult to OK or Cancel, matching the two buttons, and the
 * Load event runs Localize. The caller shows the dialog, checks DialogResult and then reads
 * LengthMeasured or Num (or their aliases Length and Count), which unbox the editor's current
 * Value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using A;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace SelbeZo.UI.Dialogs
{
    /// <summary>
    /// 距離を測定した長さを入力させるダイアログ クラスです。
    /// </summary>
    public class MeasurementTapeForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UltraButton okButton;
        private UltraNumericEditor numericEditor;
        private UltraButton cancelButton;
        private UltraLabel label;
        private System.Windows.Forms.Label unitLabel;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public MeasurementTapeForm()
        {
            InitializeComponent();

            // A.F.J handles both focus entry and clicks on the editor. This must follow
            // InitializeComponent, which is where numericEditor is created; before that call the
            // field is null and subscribing would throw.
            numericEditor.Enter += A.F.J;
            numericEditor.Click += A.F.J;
        }

        /// <summary>
        /// <see cref="System.Windows.Forms.Form.Dispose" />
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is never assigned in this class, so the null check is what lets
                // disposing go ahead without an exception.
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// このメソッドはデザイナのサポートに必要です。
        /// コード ファイルを修正しないで、このメソッドを 
        /// 常にコード エディタで変更してください。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MeasurementTapeForm));
            this.okButton = new UltraButton();
            this.numericEditor = new UltraNumericEditor();
            this.cancelButton = new UltraButton();
            this.label = new UltraLabel();
            this.unitLabel = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)(this.numericEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "OK");
            this.okButton.Name = "OK";
            // 
            // numericEditor
            // 
            this.numericEditor.FormatString = A.CA.P(63614);
            resources.ApplyResources(this.numericEditor, "NumericInput");
            this.numericEditor.MinValue = (object)0;
            this.numericEditor.Name = "NumericInput";
            this.numericEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numericEditor.PromptChar = ' ';
            this.numericEditor.Value = (object)1d;
            this.numericEditor.KeyPress += new KeyPressEventHandler(this.NumericEditor_KeyPress);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "Cancel");
            this.cancelButton.Name = "Cancel";
            // 
            // label
            // 
            resources.ApplyResources(this.label, "Label");
            this.label.Name = "Label";
            // 
            // unitLabel
            // 
            resources.ApplyResources(this.unitLabel, "LengthUnit");
            this.unitLabel.Name = "LengthUnit";
            // 
            // RegisterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.label);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.numericEditor);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.MeasurementTapeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 測定した長さ
        /// </summary>
        public double LengthMeasured
        {
            // The cast unboxes Value directly, so it works only while the editor holds a boxed
            // double; the initial value is the double 1d, which matches it.
            get { return (double)numericEditor.Value; }
        }

        public double Length { get { return LengthMeasured; } }

        /// <summary>
        /// numericEditor_KeyPress イベント。
        /// </summary>
        private void NumericEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Either carriage return or line feed counts as Enter. Setting DialogResult on a form
            // shown with ShowDialog closes it with that result, so no call to Close is needed.
            if (e.KeyChar == '\r' || e.KeyChar == '\n')
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // Character code 27 is Escape, which cancels the dialog the same way.
            if (e.KeyChar == 27)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
        }

        /// <summary>
        /// ローカライズ処理を実行します。
        /// </summary>
        private void Localize()
        {
            // Layout is suspended around IR.P so any control changes made there are laid out once,
            // when ResumeLayout runs.
            this.SuspendLayout();
            IR.P(this);
            this.ResumeLayout();
        }

        /// <summary>
        /// このダイアログのロードイベント。
        /// </summary>
        private void MeasurementTapeForm_Load(object sender, EventArgs e)
        {
            Localize();
        }
    }
}


namespace SelbeZo.UI.Dialogs
{
    /// <summary>
    /// 並べる個数を入力させるダイアログ クラスです。
    /// </summary>
    public class ArrangedDistributionForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UltraButton okButton;
        private UltraNumericEditor numericEditor;
        private UltraButton cancelButton;
        private UltraLabel label;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ArrangedDistributionForm()
        {
            InitializeComponent();

            numericEditor.Enter += A.F.J;
            numericEditor.Click += A.F.J;
        }

        /// <summary>
        /// 配列する個数
        /// </summary>
        public int Num
        {
            // The cast unboxes to int, so the editor's value must be a boxed int, as the initial
            // value 2 is. The 1 to 100 limits are set on the editor and are not checked here.
            get { return (int)numericEditor.Value; }
        }

        public int Count { get { return Num; } }

        /// <summary>
        /// numericEditor_KeyPress イベント。
        /// </summary>
        private void NumericEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' || e.KeyChar == '\n')
            {
                DialogResult = DialogResult.OK;
                return;
            }
            if (e.KeyChar == 27)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
        }

        /// <summary>
        /// ローカライズ処理を実行します。
        /// </summary>
        private void Localize()
        {
            this.SuspendLayout();
            IR.P(this);
            this.ResumeLayout();
        }

        /// <summary>
        /// このダイアログのロードイベント。
        /// </summary>
        private void ArrangedDistributionForm_Load(object sender, EventArgs e)
        {
            Localize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)  components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// このメソッドはデザイナのサポートに必要です。
        /// コード ファイルを修正しないで、このメソッドを 
        /// 常にコード エディタで変更してください。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ArrangedDistributionForm));
            this.okButton = new UltraButton();
            this.numericEditor = new UltraNumericEditor();
            this.cancelButton = new UltraButton();
            this.label = new UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "OK");
            this.okButton.Name = "OK";
            // 
            // numericEditor
            // 
            this.numericEditor.FormatString = A.CA.P(3289);
            resources.ApplyResources(this.numericEditor, "NumericInput");
            this.numericEditor.MaxValue = 100;
            this.numericEditor.MinValue = 1;
            this.numericEditor.Name = "NumericInput";
            this.numericEditor.PromptChar = ' ';
            this.numericEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.numericEditor.Value = 2;
            this.numericEditor.KeyPress += new KeyPressEventHandler(this.NumericEditor_KeyPress);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "Cancel");
            this.cancelButton.Name = "Cancel";
            // 
            // label
            // 
            resources.ApplyResources(this.label, "Label");
            this.label.Name = "Label";
            // 
            // ArrangedDistributionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.label);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.numericEditor);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArcMode";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.ArrangedDistributionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
