/*
 * Modal dialog that asks for one name and accepts it only when it is non-empty and free of spaces
 * and the characters ! & < " # \ { }. Designer code builds a text box, a label and OK/Cancel
 * buttons, wires OK to ultraButton_Ok_Click, and maps Enter and Escape to those buttons. Cancel
 * closes the dialog through its DialogResult alone. OK closes it only after validation sets
 * DialogResult.OK. ResultString exposes the entered text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using System.Drawing;

namespace SelbeZo.UI.Dialogs
{
    /// <summary>
    /// A form to prompt the user for a name.
    /// If the result is ok, it contains a name without
    /// spaces or special characters.
    /// </summary>
    public partial class ConfigurationForm : Form
    {
        private IContainer components;
        private UltraTextEditor ultraTextEditor_Name;
        private UltraLabel ultraLabel1;
        private UltraButton ultraButton_Cancel;
        private UltraButton ultraButton_Ok;
        /// <summary>
        /// Holds the preset name until OK is pressed, then the text taken from the editor.
        /// </summary>
        private string resultString;

        /// <summary>
        /// Constructor for the config interface.
        /// </summary>
        public ConfigurationForm()
        {
            InitializeComponent();
        }
        

        /// <summary>
        /// Constructor for loading the interface with an existing name.
        /// </summary>
        /// <param name="previousName">Text to load into the 'ultraTextEditor_Name' object.</param>        
        public ConfigurationForm(string previousName)
        {
            InitializeComponent();
            ultraTextEditor_Name.Text = previousName;
            // Seeding resultString means ResultString returns the previous name if the dialog is
            // cancelled.
            this.resultString = previousName;
        }

        /// <summary>
        /// Common Dispose method for C#
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing; the base class then releases
            // the form itself.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// C Sharp Method for InitizaliseComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.ultraTextEditor_Name = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraButton_Cancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton_Ok = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor_Name)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTextEditor_Name
            // 
            this.ultraTextEditor_Name.AccessibleDescription = null;
            this.ultraTextEditor_Name.AccessibleName = null;
            resources.ApplyResources(this.ultraTextEditor_Name, "ultraTextEditor_Name");
            this.ultraTextEditor_Name.BackgroundImage = null;
            this.ultraTextEditor_Name.Font = null;
            this.ultraTextEditor_Name.Name = "ultraTextEditor_Name";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AccessibleDescription = null;
            this.ultraLabel1.AccessibleName = null;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.BackgroundImage = null;
            this.ultraLabel1.Font = null;
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraButton_Cancel
            // 
            this.ultraButton_Cancel.AccessibleDescription = null;
            this.ultraButton_Cancel.AccessibleName = null;
            resources.ApplyResources(this.ultraButton_Cancel, "ultraButton_Cancel");
            this.ultraButton_Cancel.BackgroundImage = null;
            this.ultraButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButton_Cancel.Font = null;
            this.ultraButton_Cancel.Name = "ultraButton_Cancel";
            // 
            // ultraButton_Ok
            // 
            this.ultraButton_Ok.AccessibleDescription = null;
            this.ultraButton_Ok.AccessibleName = null;
            resources.ApplyResources(this.ultraButton_Ok, "ultraButton_Ok");
            this.ultraButton_Ok.BackgroundImage = null;
            this.ultraButton_Ok.Font = null;
            this.ultraButton_Ok.Name = "ultraButton_Ok";
            this.ultraButton_Ok.Click += new System.EventHandler(this.ultraButton_Ok_Click);
            // 
            // ConfigurationForm
            // 
            this.AcceptButton = this.ultraButton_Ok;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.ultraButton_Cancel;
            this.Controls.Add(this.ultraTextEditor_Name);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraButton_Cancel);
            this.Controls.Add(this.ultraButton_Ok);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MachineNameForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor_Name)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Result string
        /// </summary>
        public string ResultString
        {
            get
            {
                // After a rejected OK press this holds the rejected text, so it is reliable only
                // when the dialog returned OK.
                return resultString;
            }
        }

        /// <summary>
        /// If Okay is pressed, this method executes.
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="args">Events</param>
        private void ultraButton_Ok_Click(object sender, EventArgs args)
        {
            resultString = ultraTextEditor_Name.Text;

            // The trimmed copy only detects blank input; the character checks below run on the
            // untrimmed text, so a leading or trailing space is also rejected.
            string resultTrimmed = resultString.Trim();

            // Example: 'Lab 2' fails on the space and 'Lab#2' fails on '#', while 'Lab_2' passes.
            if (resultTrimmed.Length == 0 || (
                resultString.Contains(" ")  ||
                resultString.Contains("!")  ||
                resultString.Contains("&")  ||
                resultString.Contains("<")  ||
                resultString.Contains("\"") ||
                resultString.Contains("#")  ||
                resultString.Contains("\\") ||
                resultString.Contains("{")  ||
                resultString.Contains("}")
                ))
            {
                // Warns the user and returns without closing, so the dialog stays open for another
                // attempt.
                MessageBox.Show(A.UA.P(A.CA.P(92014)), A.UA.P(A.CA.P(1846)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            resultString = ultraTextEditor_Name.Text;
            // Setting DialogResult here is what makes ShowDialog return OK, since the OK button
            // has no DialogResult of its own.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
