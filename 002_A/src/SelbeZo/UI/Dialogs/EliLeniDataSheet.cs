namespace SelbeZo.UI.Dialogs
{
    using System.Windows.Forms;
    using SelbeZo.Data;

    /// <summary>
    /// Provides functionality for displaying datasheet of a selected luminaire.
    /// </summary>
    public class EliLeniDataSheet : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates ...
        /// </summary>
        public EliLeniDataSheet(int id)
        {
            // Strings are applied after InitializeComponent so that they override the designer
            // defaults.
            InitializeComponent();
            TranslateStrings(id);
        }

        /// <summary>
        /// Receives the datasheet's id from the constructor; no texts are set here yet.
        /// </summary>
        private void TranslateStrings(int id)
        {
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
            this.SuspendLayout();
            // 
            // EliLeniDataSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 275);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "EliLeniDataSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EliLeniDataSheet";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
