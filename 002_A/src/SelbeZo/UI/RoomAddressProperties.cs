/*
 * A WinForms user control that edits the X value, block-insert flag, Z and Z angle of one room
 * address picked by index from MainApp.AddressManager. LoadScaleSettings fills the editors from
 * that address, and the event handlers write edits back: X when its editor is left, the flag when
 * the check changes, and Z and Z angle on every value change through AddressManager setters. The
 * shared currIndex ties loading and writing together, so edits go to whichever address was loaded
 * last.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace SelbeZo.UI
{
	public class RoomAddressProperties : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Index of the address every handler reads or writes; stays 0 until LoadScaleSettings
		/// runs.
		/// </summary>
		private int								currIndex = 0;
		private PanelManager								pm;
		private System.ComponentModel.IContainer components = null;
		private Infragistics.Win.Misc.UltraLabel ultraLabel15;
		private Infragistics.Win.Misc.UltraLabel ultraLabel16;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numAddressX;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAddressAlign;
		protected System.Windows.Forms.Panel xinfoPanel;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraAddressTranslations;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraAddressRotations;
		private Infragistics.Win.Misc.UltraLabel ultraLabel40;
		private Infragistics.Win.Misc.UltraLabel ultraLabel18;
		private Infragistics.Win.Misc.UltraLabel ultraLabel17;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraAddressZangle;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel41;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraAddressZ;

		public RoomAddressProperties()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();

            // The three numeric editors call Globals.SelectEditorText on both Enter and Click; the
            // checkbox does not.
            numAddressX.Enter += new System.EventHandler(Globals.SelectEditorText);
            numAddressX.Click += new System.EventHandler(Globals.SelectEditorText);
            ultraAddressZ.Enter += new System.EventHandler(Globals.SelectEditorText);
            ultraAddressZ.Click += new System.EventHandler(Globals.SelectEditorText);
            ultraAddressZangle.Enter += new System.EventHandler(Globals.SelectEditorText);
            ultraAddressZangle.Click += new System.EventHandler(Globals.SelectEditorText);

			// Built after InitializeComponent because the panel, scroll bars and label fields are
			// null before it runs.
			this.pm = new PanelManager(this, this.xinfoPanel, this.ultraAddressTranslations, this.ultraAddressRotations, this.ultraLabel40);
		}

		public void LoadScaleSettings(int index)
		{
			// Set before the editors are filled, because filling Z and Z angle raises
			// ValueChanged, and those handlers write straight back to the address at currIndex.
			this.currIndex = index;
			RoomAddress currAddress = MainApp.AddressManager.GetRoomAddressByIndex(this.currIndex);
			// When no address matches, the editors keep their old values even though currIndex
			// already points at the new index.
			if (currAddress == null) return;

			this.numAddressX.Value			= currAddress.X;
			this.chkAddressAlign.Checked	= currAddress.UseBlockInsert;
			this.ultraAddressZ.Value		= currAddress.Z;
			this.ultraAddressZangle.Value	= currAddress.Z_angle;
		}

		private void ResetX(object sender, System.EventArgs e)
		{
			RoomAddress currAddress = MainApp.AddressManager.GetRoomAddressByIndex(this.currIndex);
			if (currAddress == null) return;

			// The editor value goes through its string form to become an int, and the address is
			// written only when it differs: stored 120, editor 250, so X becomes 250.
			if ( currAddress.X != int.Parse(this.numAddressX.Value.ToString()) )
				currAddress.X = int.Parse(this.numAddressX.Value.ToString());
		}

		private void ChangeAlign(object sender, System.EventArgs e)
		{
			RoomAddress currAddress = MainApp.AddressManager.GetRoomAddressByIndex(this.currIndex);
			if (currAddress == null) return;

			if ( currAddress.UseBlockInsert != chkAddressAlign.Checked )
				currAddress.UseBlockInsert = chkAddressAlign.Checked;
		}

		private void ResetZangle(object sender, System.EventArgs e)
		{
			// Converted to double and then narrowed to float; unlike X, the setter runs on every
			// change with no equality check.
			float fAngle = (float)System.Convert.ToDouble(this.ultraAddressZangle.Value);
			MainApp.AddressManager.SetRoomAddressAngle(this.currIndex, fAngle);		
		}

		private void ResetZ(object sender, System.EventArgs e)
		{
			float fZ = (float)System.Convert.ToDouble(this.ultraAddressZ.Value);
			MainApp.AddressManager.SetRoomAddressZ(this.currIndex, fZ);		
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoomAddressProperties));
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
            this.numAddressX = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkAddressAlign = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.xinfoPanel = new System.Windows.Forms.Panel();
            this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel17 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraAddressZangle = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel41 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraAddressZ = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraAddressTranslations = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.ultraAddressRotations = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.ultraLabel40 = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.numAddressX)).BeginInit();
            this.xinfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraAddressZangle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraAddressZ)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel15
            // 
            this.ultraLabel15.AccessibleDescription = null;
            this.ultraLabel15.AccessibleName = null;
            resources.ApplyResources(this.ultraLabel15, "ultraLabel15");
            this.ultraLabel15.BackgroundImage = null;
            this.ultraLabel15.Font = null;
            this.ultraLabel15.Name = "ultraLabel15";
            // 
            // ultraLabel16
            // 
            this.ultraLabel16.AccessibleDescription = null;
            this.ultraLabel16.AccessibleName = null;
            resources.ApplyResources(this.ultraLabel16, "ultraLabel16");
            this.ultraLabel16.BackgroundImage = null;
            this.ultraLabel16.Font = null;
            this.ultraLabel16.Name = "ultraLabel16";
            // 
            // numAddressX
            // 
            this.numAddressX.AccessibleDescription = null;
            this.numAddressX.AccessibleName = null;
            resources.ApplyResources(this.numAddressX, "numAddressX");
            appearance11.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance11.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance11, "appearance11");
            this.numAddressX.Appearance = appearance11;
            this.numAddressX.BackgroundImage = null;
            this.numAddressX.Font = null;
            this.numAddressX.MaskInput = ((string)(resources.GetObject("numAddressX.MaskInput")));
            this.numAddressX.MaxValue = 99999;
            this.numAddressX.MinValue = 0;
            this.numAddressX.Name = "numAddressX";
            this.numAddressX.PromptChar = ' ';
            this.numAddressX.UseAppStyling = false;
            this.numAddressX.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.numAddressX.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.numAddressX.Leave += new System.EventHandler(this.ResetX);
            // 
            // chkAddressAlign
            // 
            this.chkAddressAlign.AccessibleDescription = null;
            this.chkAddressAlign.AccessibleName = null;
            resources.ApplyResources(this.chkAddressAlign, "chkAddressAlign");
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            appearance12.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance12.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance12, "appearance12");
            this.chkAddressAlign.Appearance = appearance12;
            this.chkAddressAlign.BackgroundImage = null;
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            resources.ApplyResources(appearance13, "appearance13");
            this.chkAddressAlign.CheckedAppearance = appearance13;
            this.chkAddressAlign.Font = null;
            this.chkAddressAlign.Name = "chkAddressAlign";
            this.chkAddressAlign.Style = Infragistics.Win.EditCheckStyle.Custom;
            this.chkAddressAlign.UseAppStyling = false;
            this.chkAddressAlign.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.chkAddressAlign.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.chkAddressAlign.CheckedChanged += new System.EventHandler(this.ChangeAlign);
            // 
            // xinfoPanel
            // 
            this.xinfoPanel.AccessibleDescription = null;
            this.xinfoPanel.AccessibleName = null;
            resources.ApplyResources(this.xinfoPanel, "xinfoPanel");
            this.xinfoPanel.BackgroundImage = null;
            this.xinfoPanel.Controls.Add(this.ultraLabel18);
            this.xinfoPanel.Controls.Add(this.ultraLabel17);
            this.xinfoPanel.Controls.Add(this.ultraAddressZangle);
            this.xinfoPanel.Controls.Add(this.ultraLabel5);
            this.xinfoPanel.Controls.Add(this.ultraLabel15);
            this.xinfoPanel.Controls.Add(this.ultraLabel41);
            this.xinfoPanel.Controls.Add(this.ultraAddressZ);
            this.xinfoPanel.Controls.Add(this.chkAddressAlign);
            this.xinfoPanel.Controls.Add(this.ultraLabel16);
            this.xinfoPanel.Controls.Add(this.numAddressX);
            this.xinfoPanel.Font = null;
            this.xinfoPanel.Name = "xinfoPanel";
            // 
            // ultraLabel18
            // 
            this.ultraLabel18.AccessibleDescription = null;
            this.ultraLabel18.AccessibleName = null;
            resources.ApplyResources(this.ultraLabel18, "ultraLabel18");
            this.ultraLabel18.BackgroundImage = null;
            this.ultraLabel18.Font = null;
            this.ultraLabel18.Name = "ultraLabel18";
            // 
            // ultraLabel17
            // 
            this.ultraLabel17.AccessibleDescription = null;
            this.ultraLabel17.AccessibleName = null;
            resources.ApplyResources(this.ultraLabel17, "ultraLabel17");
            this.ultraLabel17.BackgroundImage = null;
            this.ultraLabel17.Font = null;
            this.ultraLabel17.Name = "ultraLabel17";
            // 
            // ultraAddressZangle
            // 
            this.ultraAddressZangle.AccessibleDescription = null;
            this.ultraAddressZangle.AccessibleName = null;
            resources.ApplyResources(this.ultraAddressZangle, "ultraAddressZangle");
            appearance14.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance14.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance14, "appearance14");
            this.ultraAddressZangle.Appearance = appearance14;
            this.ultraAddressZangle.BackgroundImage = null;
            this.ultraAddressZangle.Font = null;
            this.ultraAddressZangle.FormatString = "";
            this.ultraAddressZangle.MaskInput = ((string)(resources.GetObject("ultraAddressZangle.MaskInput")));
            this.ultraAddressZangle.MaxValue = 99999.9;
            this.ultraAddressZangle.MinValue = 0;
            this.ultraAddressZangle.Name = "ultraAddressZangle";
            this.ultraAddressZangle.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraAddressZangle.PromptChar = ' ';
            this.ultraAddressZangle.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraAddressZangle.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraAddressZangle.ValueChanged += new System.EventHandler(this.ResetZangle);
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.AccessibleDescription = null;
            this.ultraLabel5.AccessibleName = null;
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.BackgroundImage = null;
            this.ultraLabel5.Font = null;
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // ultraLabel41
            // 
            this.ultraLabel41.AccessibleDescription = null;
            this.ultraLabel41.AccessibleName = null;
            resources.ApplyResources(this.ultraLabel41, "ultraLabel41");
            this.ultraLabel41.BackgroundImage = null;
            this.ultraLabel41.Font = null;
            this.ultraLabel41.Name = "ultraLabel41";
            // 
            // ultraAddressZ
            // 
            this.ultraAddressZ.AccessibleDescription = null;
            this.ultraAddressZ.AccessibleName = null;
            resources.ApplyResources(this.ultraAddressZ, "ultraAddressZ");
            appearance15.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance15.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance15, "appearance15");
            this.ultraAddressZ.Appearance = appearance15;
            this.ultraAddressZ.BackgroundImage = null;
            this.ultraAddressZ.Font = null;
            this.ultraAddressZ.FormatString = "";
            this.ultraAddressZ.MaskInput = ((string)(resources.GetObject("ultraAddressZ.MaskInput")));
            this.ultraAddressZ.MaxValue = 99999.9;
            this.ultraAddressZ.MinValue = 0;
            this.ultraAddressZ.Name = "ultraAddressZ";
            this.ultraAddressZ.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraAddressZ.PromptChar = ' ';
            this.ultraAddressZ.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraAddressZ.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraAddressZ.ValueChanged += new System.EventHandler(this.ResetZ);
            // 
            // ultraAddressTranslations
            // 
            this.ultraAddressTranslations.AccessibleDescription = null;
            this.ultraAddressTranslations.AccessibleName = null;
            resources.ApplyResources(this.ultraAddressTranslations, "ultraAddressTranslations");
            this.ultraAddressTranslations.BackgroundImage = null;
            this.ultraAddressTranslations.Font = null;
            this.ultraAddressTranslations.Name = "ultraAddressTranslations";
            this.ultraAddressTranslations.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // ultraAddressRotations
            // 
            this.ultraAddressRotations.AccessibleDescription = null;
            this.ultraAddressRotations.AccessibleName = null;
            resources.ApplyResources(this.ultraAddressRotations, "ultraAddressRotations");
            this.ultraAddressRotations.BackgroundImage = null;
            this.ultraAddressRotations.Font = null;
            this.ultraAddressRotations.Name = "ultraAddressRotations";
            this.ultraAddressRotations.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // ultraLabel40
            // 
            this.ultraLabel40.AccessibleDescription = null;
            this.ultraLabel40.AccessibleName = null;
            resources.ApplyResources(this.ultraLabel40, "ultraLabel40");
            this.ultraLabel40.BackgroundImage = null;
            this.ultraLabel40.Font = null;
            this.ultraLabel40.Name = "ultraLabel40";
            // 
            // RoomAddressProperties
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.ultraLabel40);
            this.Controls.Add(this.ultraAddressRotations);
            this.Controls.Add(this.ultraAddressTranslations);
            this.Controls.Add(this.xinfoPanel);
            this.Name = "RoomAddressProperties";
            ((System.ComponentModel.ISupportInitialize)(this.numAddressX)).EndInit();
            this.xinfoPanel.ResumeLayout(false);
            this.xinfoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraAddressZangle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraAddressZ)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
