namespace SelbeZo.UI
{
	partial class ContactProperties
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxEMail;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxFax;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxOffice;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxPhone;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxSite;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxStreet;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBar1;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBar2;
		private System.Windows.Forms.Panel panelMain;


		#region Component Designer generated code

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


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactProperties));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			this.textBoxEMail = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.textBoxFax = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.textBoxOffice = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.textBoxPhone = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.textBoxSite = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.textBoxStreet = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraScrollBar1 = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			this.ultraScrollBar2 = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			this.panelMain = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.textBoxEMail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxFax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxOffice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxPhone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxSite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxStreet)).BeginInit();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxEMail
			// 
			this.textBoxEMail.AlwaysInEditMode = true;
			resources.ApplyResources(this.textBoxEMail, "textBoxEMail");
			appearance1.BackColorDisabled = System.Drawing.Color.Transparent;
			appearance1.BorderColor = System.Drawing.Color.Gray;
			this.textBoxEMail.Appearance = appearance1;
			this.textBoxEMail.MaxLength = 100;
			this.textBoxEMail.Name = "textBoxEMail";
			this.textBoxEMail.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.textBoxEMail.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.textBoxEMail.Leave += new System.EventHandler(this.textBoxEMail_Leave);
			// 
			// ultraLabel2
			// 
			resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
			this.ultraLabel2.Name = "ultraLabel2";
			// 
			// ultraLabel3
			// 
			resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
			this.ultraLabel3.Name = "ultraLabel3";
			// 
			// textBoxFax
			// 
			this.textBoxFax.AlwaysInEditMode = true;
			resources.ApplyResources(this.textBoxFax, "textBoxFax");
			appearance2.BackColorDisabled = System.Drawing.Color.Transparent;
			appearance2.BorderColor = System.Drawing.Color.Gray;
			this.textBoxFax.Appearance = appearance2;
			this.textBoxFax.MaxLength = 100;
			this.textBoxFax.Name = "textBoxFax";
			this.textBoxFax.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.textBoxFax.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.textBoxFax.Leave += new System.EventHandler(this.textBoxFax_Leave);
			// 
			// textBoxOffice
			// 
			this.textBoxOffice.AlwaysInEditMode = true;
			resources.ApplyResources(this.textBoxOffice, "textBoxOffice");
			appearance3.BackColorDisabled = System.Drawing.Color.Transparent;
			appearance3.BorderColor = System.Drawing.Color.Gray;
			this.textBoxOffice.Appearance = appearance3;
			this.textBoxOffice.MaxLength = 100;
			this.textBoxOffice.Name = "textBoxOffice";
			this.textBoxOffice.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.textBoxOffice.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.textBoxOffice.Leave += new System.EventHandler(this.textBoxOffice_Leave);
			// 
			// ultraLabel4
			// 
			resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
			this.ultraLabel4.Name = "ultraLabel4";
			// 
			// ultraLabel5
			// 
			resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
			this.ultraLabel5.Name = "ultraLabel5";
			// 
			// textBoxPhone
			// 
			this.textBoxPhone.AlwaysInEditMode = true;
			resources.ApplyResources(this.textBoxPhone, "textBoxPhone");
			appearance4.BackColorDisabled = System.Drawing.Color.Transparent;
			appearance4.BorderColor = System.Drawing.Color.Gray;
			this.textBoxPhone.Appearance = appearance4;
			this.textBoxPhone.MaxLength = 100;
			this.textBoxPhone.Name = "textBoxPhone";
			this.textBoxPhone.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.textBoxPhone.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.textBoxPhone.Leave += new System.EventHandler(this.textBoxPhone_Leave);
			// 
			// ultraLabel6
			// 
			resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
			this.ultraLabel6.Name = "ultraLabel6";
			// 
			// textBoxSite
			// 
			this.textBoxSite.AlwaysInEditMode = true;
			resources.ApplyResources(this.textBoxSite, "textBoxSite");
			appearance5.BackColorDisabled = System.Drawing.Color.Transparent;
			appearance5.BorderColor = System.Drawing.Color.Gray;
			this.textBoxSite.Appearance = appearance5;
			this.textBoxSite.MaxLength = 100;
			this.textBoxSite.Name = "textBoxSite";
			this.textBoxSite.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.textBoxSite.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.textBoxSite.Leave += new System.EventHandler(this.textBoxSite_Leave);
			// 
			// ultraLabel7
			// 
			resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
			this.ultraLabel7.Name = "ultraLabel7";
			// 
			// textBoxStreet
			// 
			this.textBoxStreet.AcceptsReturn = true;
			this.textBoxStreet.AlwaysInEditMode = true;
			resources.ApplyResources(this.textBoxStreet, "textBoxStreet");
			appearance6.BackColorDisabled = System.Drawing.Color.Transparent;
			appearance6.BorderColor = System.Drawing.Color.Gray;
			this.textBoxStreet.Appearance = appearance6;
			this.textBoxStreet.MaxLength = 255;
			this.textBoxStreet.Name = "textBoxStreet";
			this.textBoxStreet.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.textBoxStreet.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.textBoxStreet.Leave += new System.EventHandler(this.textBoxStreet_Leave);
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(this.ultraLabel1, "labelProperties");
			this.ultraLabel1.Name = "labelProperties";
			// 
			// ultraScrollBar1
			// 
			resources.ApplyResources(this.ultraScrollBar1, "ultraScrollBar1");
			this.ultraScrollBar1.Name = "ultraScrollBar1";
			this.ultraScrollBar1.NonAutoSize = new System.Drawing.Size(80, 16);
			// 
			// ultraScrollBar2
			// 
			resources.ApplyResources(this.ultraScrollBar2, "ultraScrollBar2");
			this.ultraScrollBar2.Name = "ultraScrollBar2";
			this.ultraScrollBar2.NonAutoSize = new System.Drawing.Size(80, 16);
			// 
			// panelMain
			// 
			resources.ApplyResources(this.panelMain, "panelMainBackgroundProperties");
			this.panelMain.Controls.Add(this.ultraLabel2);
			this.panelMain.Controls.Add(this.textBoxEMail);
			this.panelMain.Controls.Add(this.ultraLabel3);
			this.panelMain.Controls.Add(this.textBoxFax);
			this.panelMain.Controls.Add(this.textBoxStreet);
			this.panelMain.Controls.Add(this.textBoxOffice);
			this.panelMain.Controls.Add(this.ultraLabel7);
			this.panelMain.Controls.Add(this.ultraLabel4);
			this.panelMain.Controls.Add(this.textBoxSite);
			this.panelMain.Controls.Add(this.ultraLabel5);
			this.panelMain.Controls.Add(this.ultraLabel6);
			this.panelMain.Controls.Add(this.textBoxPhone);
			this.panelMain.Name = "panelMainBackgroundProperties";
			// 
			// ContactProperties
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.ultraScrollBar2);
			this.Controls.Add(this.ultraScrollBar1);
			this.Controls.Add(this.ultraLabel1);
			this.Name = "ContactProperties";
			((System.ComponentModel.ISupportInitialize)(this.textBoxEMail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxFax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxOffice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxPhone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxSite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxStreet)).EndInit();
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
