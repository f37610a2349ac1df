/*
 * Shows a modal message with a checkbox and reports whether the user ticked it. Each static Show
 * overload builds a private instance through the matching constructor, runs it with ShowDialog and
 * reads the checkbox after the dialog closes. The constructors set the message, the optional
 * caption and the label position, then resize the form to fit the label. Escape and Enter pressed
 * on any control or on the form end the dialog through one shared key handler.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using System.Windows.Forms;

namespace SelbeZo.UI.Dialogs
{
	public partial class CheckboxMessageBox : System.Windows.Forms.Form
	{
		private CheckboxMessageBox()
		{
			this.InitializeComponent();
		}

		private CheckboxMessageBox(string message)
		{
			this.InitializeComponent();
			this.ultraLabel1.Text = message;
			// The form height is the label height plus 134, which leaves room below the text for
			// the checkbox and buttons. For example, a 40-pixel label gives a form 174 pixels
			// tall.
			base.Size = new System.Drawing.Size(base.Size.Width, this.ultraLabel1.Size.Height + 134);
		}

		private CheckboxMessageBox(string message, string caption)
		{
			this.InitializeComponent();
			this.ultraLabel1.Text = message;
			base.Text = caption;
			this.ultraLabel1.Location = new System.Drawing.Point(13, 12);
			base.Size = new System.Drawing.Size(base.Size.Width, this.ultraLabel1.Size.Height + 134);
		}

		private CheckboxMessageBox(string message, string caption, System.Windows.Forms.MessageBoxIcon icon)
		{
			this.InitializeComponent();
			this.ultraLabel1.Text = message;
			base.Text = caption;
			System.Windows.Forms.MessageBoxIcon messageBoxIcon = icon;
			// Only Exclamation shows the flag picture, moving the label to x = 70 so it clears the
			// picture. Every other icon value hides the picture and keeps the label at the left
			// margin of 13.
			if (messageBoxIcon == System.Windows.Forms.MessageBoxIcon.Exclamation)
			{
				this.ultraLabel1.Location = new System.Drawing.Point(70, 12);
				this.flagPicture.Visible = true;
			}
			else
			{
				this.ultraLabel1.Location = new System.Drawing.Point(13, 12);
				this.flagPicture.Visible = false;
			}
			base.Size = new System.Drawing.Size(base.Size.Width, this.ultraLabel1.Size.Height + 134);
		}

		public static System.Windows.Forms.DialogResult Show(string message, out bool isChecked)
		{
			CheckboxMessageBox checkboxMessageBox = new CheckboxMessageBox(message);
			System.Windows.Forms.DialogResult dialogResult = checkboxMessageBox.ShowDialog();
			isChecked = false;
			// A ticked checkbox counts only when the dialog ends with OK, so Cancel, Escape or
			// closing the window report false.
			if (dialogResult == System.Windows.Forms.DialogResult.OK && checkboxMessageBox.ultraCheckEditor1.Checked)
			{
				isChecked = true;
			}
			return dialogResult;
		}

		public static System.Windows.Forms.DialogResult Show(string message, string caption, out bool isChecked)
		{
			CheckboxMessageBox checkboxMessageBox = new CheckboxMessageBox(message, caption);
			System.Windows.Forms.DialogResult dialogResult = checkboxMessageBox.ShowDialog();
			isChecked = false;
			if (dialogResult == System.Windows.Forms.DialogResult.OK && checkboxMessageBox.ultraCheckEditor1.Checked)
			{
				isChecked = true;
			}
			return dialogResult;
		}

		public static System.Windows.Forms.DialogResult Show(string message, string caption, System.Windows.Forms.MessageBoxIcon icon, out bool isChecked)
		{
			CheckboxMessageBox checkboxMessageBox = new CheckboxMessageBox(message, caption, icon);
			System.Windows.Forms.DialogResult dialogResult = checkboxMessageBox.ShowDialog();
			isChecked = false;
			if (dialogResult == System.Windows.Forms.DialogResult.OK && checkboxMessageBox.ultraCheckEditor1.Checked)
			{
				isChecked = true;
			}
			return dialogResult;
		}

		/// <summary>
		/// Setting DialogResult on a modal form closes it. Escape maps to Cancel and Enter maps to
		/// OK, the same results that ultraButton1 and ultraButton2 give when clicked.
		/// </summary>
		private void Msg_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\u001b')
			{
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				return;
			}
			if (e.KeyChar == '\r')
			{
				base.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CheckboxMessageBox));
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			this.ultraButton1 = new UltraButton();
			this.ultraButton2 = new UltraButton();
			this.ultraCheckEditor1 = new UltraCheckEditor();
			this.ultraLabel1 = new UltraLabel();
			this.flagPicture = new System.Windows.Forms.Label();
			base.SuspendLayout();
			this.ultraButton1.AccessibleDescription = null;
			this.ultraButton1.AccessibleName = null;
			componentResourceManager.ApplyResources(this.ultraButton1, "ultraButton1");
			this.ultraButton1.BackgroundImage = null;
			this.ultraButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ultraButton1.Font = null;
			this.ultraButton1.Name = "ultraButton1";
			this.ultraButton1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Msg_KeyPress);
			this.ultraButton2.AccessibleDescription = null;
			this.ultraButton2.AccessibleName = null;
			componentResourceManager.ApplyResources(this.ultraButton2, "ultraButton2");
			this.ultraButton2.BackgroundImage = null;
			this.ultraButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ultraButton2.Font = null;
			this.ultraButton2.Name = "ultraButton2";
			this.ultraButton2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Msg_KeyPress);
			this.ultraCheckEditor1.AccessibleDescription = null;
			this.ultraCheckEditor1.AccessibleName = null;
			componentResourceManager.ApplyResources(this.ultraCheckEditor1, "ultraCheckEditor1");
			this.ultraCheckEditor1.BackgroundImage = null;
			this.ultraCheckEditor1.Font = null;
			this.ultraCheckEditor1.Name = "ultraCheckEditor1";
			this.ultraCheckEditor1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Msg_KeyPress);
			this.ultraLabel1.AccessibleDescription = null;
			this.ultraLabel1.AccessibleName = null;
			componentResourceManager.ApplyResources(this.ultraLabel1, "ultraLabel1");
			componentResourceManager.ApplyResources(appearance, "appearance1");
			appearance.TextTrimming = TextTrimming.None;
			this.ultraLabel1.Appearance = appearance;
			this.ultraLabel1.BackgroundImage = null;
			this.ultraLabel1.Font = null;
			this.ultraLabel1.MaximumSize = new System.Drawing.Size(600, 500);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.UseOsThemes = DefaultableBoolean.False;
			this.flagPicture.AccessibleDescription = null;
			this.flagPicture.AccessibleName = null;
			componentResourceManager.ApplyResources(this.flagPicture, "flagPicture");
			this.flagPicture.Font = null;
			this.flagPicture.Name = "flagPicture";
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.flagPicture);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.ultraButton1);
			this.Controls.Add(this.ultraButton2);
			this.Controls.Add(this.ultraCheckEditor1);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CheckboxMessageBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Msg_KeyPress);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private System.ComponentModel.IContainer components;

		private UltraButton ultraButton1;

		private UltraButton ultraButton2;

		private UltraCheckEditor ultraCheckEditor1;

		private Infragistics.Win.Misc.UltraLabel ultraLabel1;

		private System.Windows.Forms.Label flagPicture;
	}
}
