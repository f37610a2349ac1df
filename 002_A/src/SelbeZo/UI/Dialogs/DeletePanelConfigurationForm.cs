/*
 * Shows the *.macr files of a settings folder in a drop-down, so a user can pick one and the
 * choice goes back to the caller. Loading creates the folder if it is absent, lists each file by
 * its name without extension and preselects the first; with no files, the list and the OK button
 * are disabled. OK only sets the dialog result, Cancel works as the form's CancelButton, and the
 * caller reads SelectedFile after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using A;

namespace SelbeZo.UI.Dialogs
{
    /// <summary>
    /// Lists saved panel configuration files (*.macr) in the settings folder so the caller can pick
    /// one to delete; this form deletes nothing itself.
    /// </summary>
    public partial class DeletePanelConfigurationForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraButton ultraButtonOk;
        private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditorConfigurations;
        private Infragistics.Win.Misc.UltraLabel ultraLabelPrompt;

        public DeletePanelConfigurationForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so it stays null and this check
                // keeps Dispose from calling through null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeletePanelConfigurationForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ultraButtonOk = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraComboEditorConfigurations = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabelPrompt = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorConfigurations)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraButtonOk
            // 
            this.ultraButtonOk.AccessibleDescription = null;
            this.ultraButtonOk.AccessibleName = null;
            resources.ApplyResources(this.ultraButtonOk, "ultraButtonOk");
            this.ultraButtonOk.BackgroundImage = null;
            this.ultraButtonOk.Font = null;
            this.ultraButtonOk.Name = "ultraButtonOk";
            this.ultraButtonOk.Click += new System.EventHandler(this.ultraButtonOk_Click);
            // 
            // ultraButtonCancel
            // 
            this.ultraButtonCancel.AccessibleDescription = null;
            this.ultraButtonCancel.AccessibleName = null;
            resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
            this.ultraButtonCancel.BackgroundImage = null;
            this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButtonCancel.Font = null;
            this.ultraButtonCancel.Name = "ultraButtonCancel";
            // 
            // ultraComboEditorConfigurations
            // 
            this.ultraComboEditorConfigurations.AccessibleDescription = null;
            this.ultraComboEditorConfigurations.AccessibleName = null;
            resources.ApplyResources(this.ultraComboEditorConfigurations, "ultraComboEditorConfigurations");
            appearance1.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance1, "appearance1");
            this.ultraComboEditorConfigurations.Appearance = appearance1;
            this.ultraComboEditorConfigurations.BackgroundImage = null;
            appearance2.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.ImageBackground = global::A.ZH.P();
            resources.ApplyResources(appearance2, "appearance2");
            this.ultraComboEditorConfigurations.ButtonAppearance = appearance2;
            this.ultraComboEditorConfigurations.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.ultraComboEditorConfigurations.Font = null;
            this.ultraComboEditorConfigurations.Name = "ultraComboEditorConfigurations";
            this.ultraComboEditorConfigurations.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraComboEditorConfigurations.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraLabelPrompt
            // 
            this.ultraLabelPrompt.AccessibleDescription = null;
            this.ultraLabelPrompt.AccessibleName = null;
            resources.ApplyResources(this.ultraLabelPrompt, "ultraLabelPrompt");
            this.ultraLabelPrompt.BackgroundImage = null;
            this.ultraLabelPrompt.Font = null;
            this.ultraLabelPrompt.Name = "ultraLabelPrompt";
            // 
            // DeletePanelConfigurationForm
            // 
            this.AcceptButton = this.ultraButtonOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.ultraButtonCancel;
            this.Controls.Add(this.ultraLabelPrompt);
            this.Controls.Add(this.ultraComboEditorConfigurations);
            this.Controls.Add(this.ultraButtonCancel);
            this.Controls.Add(this.ultraButtonOk);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeletePanelConfigurationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorConfigurations)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DirectoryInfo settingsDir = new DirectoryInfo(HD.W.O);
            // Creating a missing folder lets GetFiles run on first use and return an empty array
            // instead of failing.
            if (!settingsDir.Exists)
                settingsDir.Create();
            FileInfo[] configurationFiles = settingsDir.GetFiles("*.macr");
            foreach (FileInfo configurationFile in configurationFiles)
            {
                // The display text drops the ".macr" extension the main window saves with, so
                // "Layout.macr" shows as "Layout"; the FileInfo rides along as the item's data
                // value.
                ValueListItem item = new ValueListItem(configurationFile, Path.GetFileNameWithoutExtension(configurationFile.Name));
                ultraComboEditorConfigurations.Items.Add(item);
            }
            // Index 0 is whichever file GetFiles returned first; no sorting is applied here.
            if (ultraComboEditorConfigurations.Items.Count > 0)
                ultraComboEditorConfigurations.SelectedIndex = 0;
            else
            {
                // With nothing to pick, disabling OK keeps that button from closing the dialog
                // with an OK result.
                ultraComboEditorConfigurations.Enabled = false;
                ultraButtonOk.Enabled = false;
            }
        }

        #region Events

        private void ultraButtonOk_Click(object sender, EventArgs e)
        {
            // On a form shown modally, assigning DialogResult closes it and hands this value back
            // to the caller.
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read only after the dialog returns OK; it is null when no listed item is selected.
        /// </summary>
        public FileInfo SelectedFile
        {
            // The as cast yields null, rather than throwing, if an item's data value is not a
            // FileInfo.
            get { return ultraComboEditorConfigurations.SelectedItem == null ? null : ultraComboEditorConfigurations.SelectedItem.DataValue as FileInfo; }
        }

        #endregion
    }
}
