/*
 * Builds a fixed-width activation dialog with two tabs on an Infragistics tab control: one with a
 * multiline code box, a read-only info box and a validate option, and one with name, e-mail and
 * license key fields. The constructor creates the controls, hides the loader image and fills the
 * info box from an embedded text resource. On show, the form brings itself to the front and puts
 * focus in the code box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.FormattedLinkLabel;
using System.IO;
using System.Reflection;
using SelbeZo.Core;

namespace SelbeZo.UI.Dialogs
{
	public class Activation : Form
	{

	  private System.ComponentModel.IContainer components = null;

	  private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
	  private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
	  private Infragistics.Win.UltraWinTabControl.UltraTabPageControl Offline;
	  private Infragistics.Win.UltraWinEditors.UltraCheckEditor validateCheckEditor;
	  private Infragistics.Win.Misc.UltraButton activateButton;
	  private Infragistics.Win.Misc.UltraLabel codeLabel;
	  private Infragistics.Win.Misc.UltraButton switchTabButton;
	  private Infragistics.Win.Misc.UltraLabel noInternetLabel;
	  private Infragistics.Win.Misc.UltraLabel instructionsLabel;
	  private Infragistics.Win.Misc.UltraLabel instructionsLabel2;
	  private Infragistics.Win.UltraWinTabControl.UltraTabPageControl Online;
	  private Infragistics.Win.Misc.UltraLabel ultraLabel3;
	  private Infragistics.Win.Misc.UltraLabel ultraLabel2;
	  private Infragistics.Win.Misc.UltraLabel ultraLabel1;
	  private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor3;
	  private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor2;
	  private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
	  private Infragistics.Win.Misc.UltraLabel onlineInfoLabel;
	  private Infragistics.Win.Misc.UltraButton onlineActivateButton;
	  private System.Windows.Forms.PictureBox loaderPictureBox;
	  private Infragistics.Win.Misc.UltraLabel onlineNoteLabel;
	  private System.Windows.Forms.SaveFileDialog saveFileDialog1;
	  private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel FormattedLinkLabel3;
	  private TextBox infoTextBox;
	  private TextBox codeTextBox;
	  private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel FormattedLinkLabel2;
	  private OpenFileDialog openFileDialog1;
	  private Infragistics.Win.Misc.UltraButton pasteButton;

	  public Activation()
	  {
		InitializeComponent();

		// The loader image is visible by default after InitializeComponent, so it is hidden here
		// until something shows it.
		this.loaderPictureBox.Visible = false;

		// The name must match the manifest resource name exactly; if it does not,
		// GetManifestResourceStream returns null and the StreamReader constructor throws
		// ArgumentNullException.
		using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("SelbeZo.Resources.ActivationInfo.txt")))
		{
		  this.infoTextBox.Text = sr.ReadToEnd();
		}
	  }

	  protected override void OnShown(EventArgs e)
	  {
		base.OnShown(e);

		// Setting TopMost, activating, then clearing TopMost brings the dialog in front of other
		// windows once without keeping it above them afterwards.
		TopMost = true;

		Activate();

		TopMost = false;

		// Focusing the code box raises its Enter event, which selects any existing text.
		this.codeTextBox.Focus();
	  }

	  void switchTabButton_Click(object sender, EventArgs e)
	  {
		// Index 1 is the second tab added by AddRange, whose page is Online; reordering that array
		// changes which page this selects.
		this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs[1];
	  }

	  void activateButton_Click(object sender, EventArgs e)
	  {
		
	  }

	  void onlineActivateButton_Click(object sender, EventArgs e)
	  {

	  }

	  void codeTextBox_Enter(object sender, EventArgs e)
	  {

		this.codeTextBox.SelectAll();
	  }

	  void codeTextBox_Click(object sender, EventArgs e)
	  {
		// Click repeats the selection because a click inside an already focused box raises no
		// Enter event.
		this.codeTextBox.SelectAll();
	  }

	  void pasteButton_Click(object sender, EventArgs e)
	  {
	  }

	  #region Windows Form Designer generated code

	  /// <summary>
	  /// Clean up any resources being used.
	  /// </summary>
	  protected override void Dispose(bool disposing)
	  {
		// Owned components are released only on an explicit Dispose, not from the finalizer path.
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
		Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Activation));
		Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
		Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
		Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
		this.Offline = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
		this.pasteButton = new Infragistics.Win.Misc.UltraButton();
		this.codeTextBox = new System.Windows.Forms.TextBox();
		this.infoTextBox = new System.Windows.Forms.TextBox();
		this.loaderPictureBox = new System.Windows.Forms.PictureBox();
		this.validateCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.activateButton = new Infragistics.Win.Misc.UltraButton();
		this.codeLabel = new Infragistics.Win.Misc.UltraLabel();
		this.switchTabButton = new Infragistics.Win.Misc.UltraButton();
		this.noInternetLabel = new Infragistics.Win.Misc.UltraLabel();
		this.instructionsLabel = new Infragistics.Win.Misc.UltraLabel();
		this.instructionsLabel2 = new Infragistics.Win.Misc.UltraLabel();
		this.Online = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
		this.FormattedLinkLabel2 = new UltraFormattedLinkLabel();
		this.FormattedLinkLabel3 = new UltraFormattedLinkLabel();
		this.onlineNoteLabel = new Infragistics.Win.Misc.UltraLabel();
		this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
		this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
		this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
		this.ultraTextEditor3 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.ultraTextEditor2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.onlineInfoLabel = new Infragistics.Win.Misc.UltraLabel();
		this.onlineActivateButton = new Infragistics.Win.Misc.UltraButton();
		this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
		this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
		this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
		this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		this.Offline.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.loaderPictureBox)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.validateCheckEditor)).BeginInit();
		this.Online.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor3)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor2)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
		this.ultraTabControl1.SuspendLayout();
		this.SuspendLayout();
		// 
		// Offline
		// 
		this.Offline.Controls.Add(this.pasteButton);
		this.Offline.Controls.Add(this.codeTextBox);
		this.Offline.Controls.Add(this.infoTextBox);
		this.Offline.Controls.Add(this.loaderPictureBox);
		this.Offline.Controls.Add(this.validateCheckEditor);
		this.Offline.Controls.Add(this.activateButton);
		this.Offline.Controls.Add(this.codeLabel);
		this.Offline.Controls.Add(this.switchTabButton);
		this.Offline.Controls.Add(this.noInternetLabel);
		this.Offline.Controls.Add(this.instructionsLabel);
		this.Offline.Controls.Add(this.instructionsLabel2);
		this.Offline.Location = new System.Drawing.Point(1, 22);
		this.Offline.Name = "Offline";
		this.Offline.Size = new System.Drawing.Size(492, 329);
		// 
		// pasteButton
		// 
		this.pasteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		appearance10.BorderAlpha = Infragistics.Win.Alpha.Transparent;
		appearance10.ImageBackground = Resources.DialogButtonNormal;
		appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
		this.pasteButton.Appearance = appearance10;
		this.pasteButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
		this.pasteButton.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
		appearance8.ImageBackground = Resources.DialogButtonHover;
		this.pasteButton.HotTrackAppearance = appearance8;
		this.pasteButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.pasteButton.Location = new System.Drawing.Point(371, 49);
		this.pasteButton.Name = "BH";
		this.pasteButton.ShowFocusRect = false;
		this.pasteButton.ShowOutline = false;
		this.pasteButton.Size = new System.Drawing.Size(105, 18);
		this.pasteButton.TabIndex = 21;
		this.pasteButton.Text = "Paste from Clipboard";
		this.pasteButton.UseAppStyling = false;
		this.pasteButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
		this.pasteButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
		this.pasteButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
		this.pasteButton.Click += new System.EventHandler(this.pasteButton_Click);
		// 
		// codeTextBox
		// 
		this.codeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.codeTextBox.BackColor = System.Drawing.Color.White;
		this.codeTextBox.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
		this.codeTextBox.Location = new System.Drawing.Point(10, 73);
		this.codeTextBox.Multiline = true;
		this.codeTextBox.Name = "TB1";
		this.codeTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		this.codeTextBox.Size = new System.Drawing.Size(466, 43);
		this.codeTextBox.TabIndex = 20;
		this.codeTextBox.Click += new System.EventHandler(this.codeTextBox_Click);
		this.codeTextBox.Enter += new System.EventHandler(this.codeTextBox_Enter);
		// 
		// infoTextBox
		// 
		this.infoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.infoTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
		this.infoTextBox.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
		this.infoTextBox.Location = new System.Drawing.Point(10, 151);
		this.infoTextBox.Multiline = true;
		this.infoTextBox.Name = "TB2";
		this.infoTextBox.ReadOnly = true;
		this.infoTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.infoTextBox.Size = new System.Drawing.Size(466, 75);
		this.infoTextBox.TabIndex = 19;
		this.infoTextBox.TabStop = false;
		// 
		// loaderPictureBox
		// 
		this.loaderPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.loaderPictureBox.Image = Resources.Loader;
		this.loaderPictureBox.Location = new System.Drawing.Point(351, 234);
		this.loaderPictureBox.Name = "PP";
		this.loaderPictureBox.Size = new System.Drawing.Size(16, 16);
		this.loaderPictureBox.TabIndex = 18;
		this.loaderPictureBox.TabStop = false;
		// 
		// validateCheckEditor
		// 
		this.validateCheckEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.validateCheckEditor.Location = new System.Drawing.Point(10, 232);
		this.validateCheckEditor.Name = "CB";
		this.validateCheckEditor.Size = new System.Drawing.Size(329, 20);
		this.validateCheckEditor.TabIndex = 17;
		this.validateCheckEditor.Text = "Validate Activation when Vivaldi starts";
		// 
		// activateButton
		// 
		this.activateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		appearance11.BorderAlpha = Infragistics.Win.Alpha.Transparent;
		appearance11.ImageBackground = Resources.DialogButtonNormal;
		appearance11.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
		this.activateButton.Appearance = appearance11;
		this.activateButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
		this.activateButton.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
		appearance14.ImageBackground = Resources.DialogButtonHover;
		this.activateButton.HotTrackAppearance = appearance14;
		this.activateButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.activateButton.Location = new System.Drawing.Point(371, 233);
		this.activateButton.Name = "BC";
		this.activateButton.ShowFocusRect = false;
		this.activateButton.ShowOutline = false;
		this.activateButton.Size = new System.Drawing.Size(105, 18);
		this.activateButton.TabIndex = 16;
		this.activateButton.Text = "Activate";
		this.activateButton.UseAppStyling = false;
		this.activateButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
		this.activateButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
		this.activateButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
		this.activateButton.Click += new System.EventHandler(this.activateButton_Click);
		// 
		// codeLabel
		// 
		appearance17.TextVAlignAsString = "Middle";
		this.codeLabel.Appearance = appearance17;
		this.codeLabel.Location = new System.Drawing.Point(10, 122);
		this.codeLabel.Name = "TS";
		this.codeLabel.Size = new System.Drawing.Size(462, 23);
		this.codeLabel.TabIndex = 15;
		this.codeLabel.Text = "Paste your Northwind service Activation Code here:";
		// 
		// switchTabButton
		// 
		this.switchTabButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
		appearance3.ImageBackground = Resources.DialogButtonNormal;
		appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
		this.switchTabButton.Appearance = appearance3;
		this.switchTabButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
		this.switchTabButton.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
		appearance1.ImageBackground = Resources.DialogButtonHover;
		this.switchTabButton.HotTrackAppearance = appearance1;
		this.switchTabButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.switchTabButton.Location = new System.Drawing.Point(371, 292);
		this.switchTabButton.Name = "BR";
		this.switchTabButton.ShowFocusRect = false;
		this.switchTabButton.ShowOutline = false;
		this.switchTabButton.Size = new System.Drawing.Size(105, 18);
		this.switchTabButton.TabIndex = 13;
		this.switchTabButton.Text = "Cancel";
		this.switchTabButton.UseAppStyling = false;
		this.switchTabButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
		this.switchTabButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
		this.switchTabButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
		this.switchTabButton.Click += new System.EventHandler(this.switchTabButton_Click);
		// 
		// noInternetLabel
		// 
		this.noInternetLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		appearance4.BackColor = System.Drawing.Color.Transparent;
		appearance4.TextHAlignAsString = "Left";
		this.noInternetLabel.Appearance = appearance4;
		this.noInternetLabel.Location = new System.Drawing.Point(10, 294);
		this.noInternetLabel.Name = "H";
		this.noInternetLabel.Size = new System.Drawing.Size(351, 21);
		this.noInternetLabel.TabIndex = 12;
		this.noInternetLabel.Text = "You do not have a computer connected to the Internet";
		// 
		// instructionsLabel
		// 
		this.instructionsLabel.Location = new System.Drawing.Point(10, 14);
		this.instructionsLabel.Name = "XS";
		this.instructionsLabel.Size = new System.Drawing.Size(462, 32);
		this.instructionsLabel.TabIndex = 11;
		this.instructionsLabel.Text = "If you want to activate your Vivaldi license, you need a computer connected to the internet and follow the";
		// 
		// instructionsLabel2
		// 
		this.instructionsLabel2.Location = new System.Drawing.Point(10, 52);
		this.instructionsLabel2.Name = "Q";
		this.instructionsLabel2.Size = new System.Drawing.Size(349, 15);
		this.instructionsLabel2.TabIndex = 10;
		this.instructionsLabel2.Text = "instructions on the service page documentation menu";
		// 
		// Online
		// 
		this.Online.Controls.Add(this.FormattedLinkLabel2);
		this.Online.Controls.Add(this.FormattedLinkLabel3);
		this.Online.Controls.Add(this.onlineNoteLabel);
		this.Online.Controls.Add(this.ultraLabel3);
		this.Online.Controls.Add(this.ultraLabel2);
		this.Online.Controls.Add(this.ultraLabel1);
		this.Online.Controls.Add(this.ultraTextEditor3);
		this.Online.Controls.Add(this.ultraTextEditor2);
		this.Online.Controls.Add(this.ultraTextEditor1);
		this.Online.Controls.Add(this.onlineInfoLabel);
		this.Online.Controls.Add(this.onlineActivateButton);
		this.Online.Location = new System.Drawing.Point(-10000, -10000);
		this.Online.Name = "Online";
		this.Online.Size = new System.Drawing.Size(492, 329);
		// 
		// FormattedLinkLabel2
		// 
		this.FormattedLinkLabel2.Location = new System.Drawing.Point(9, 252);
		this.FormattedLinkLabel2.Name = "FormattedLinkLabel2";
		this.FormattedLinkLabel2.Size = new System.Drawing.Size(459, 39);
		this.FormattedLinkLabel2.TabIndex = 35;
		this.FormattedLinkLabel2.TabStop = true;
		this.FormattedLinkLabel2.Value = resources.GetString("FormattedLinkLabel2.Value");
		// 
		// FormattedLinkLabel3
		// 
		appearance13.TextHAlignAsString = "Center";
		appearance13.TextVAlignAsString = "Top";
		this.FormattedLinkLabel3.Appearance = appearance13;
		this.FormattedLinkLabel3.Location = new System.Drawing.Point(9, 49);
		this.FormattedLinkLabel3.Name = "FormattedLinkLabel3";
		this.FormattedLinkLabel3.Size = new System.Drawing.Size(459, 29);
		this.FormattedLinkLabel3.TabIndex = 34;
		this.FormattedLinkLabel3.TabStop = true;
		this.FormattedLinkLabel3.Value = "Visit the activation service page to activate your license online.";
		// 
		// onlineNoteLabel
		// 
		this.onlineNoteLabel.Font = new System.Drawing.Font("Arial", 8.25F);
		this.onlineNoteLabel.Location = new System.Drawing.Point(8, 88);
		this.onlineNoteLabel.Name = "onlineNoteLabel";
		this.onlineNoteLabel.Size = new System.Drawing.Size(461, 28);
		this.onlineNoteLabel.TabIndex = 32;
		this.onlineNoteLabel.Text = "If the online activation fails, use the activation code on the first page.";
		// 
		// ultraLabel3
		// 
		this.ultraLabel3.Location = new System.Drawing.Point(9, 190);
		this.ultraLabel3.Name = "ultraLabel3";
		this.ultraLabel3.Size = new System.Drawing.Size(125, 17);
		this.ultraLabel3.TabIndex = 30;
		this.ultraLabel3.Text = "License Key:";
		// 
		// ultraLabel2
		// 
		this.ultraLabel2.Location = new System.Drawing.Point(9, 162);
		this.ultraLabel2.Name = "ultraLabel2";
		this.ultraLabel2.Size = new System.Drawing.Size(125, 17);
		this.ultraLabel2.TabIndex = 29;
		this.ultraLabel2.Text = "E-mail:";
		// 
		// ultraLabel1
		// 
		this.ultraLabel1.Location = new System.Drawing.Point(9, 135);
		this.ultraLabel1.Name = "ultraLabel1";
		this.ultraLabel1.Size = new System.Drawing.Size(125, 17);
		this.ultraLabel1.TabIndex = 28;
		this.ultraLabel1.Text = "Name:";
		// 
		// ultraTextEditor3
		// 
		this.ultraTextEditor3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		appearance6.BackColor = System.Drawing.Color.White;
		this.ultraTextEditor3.Appearance = appearance6;
		this.ultraTextEditor3.BackColor = System.Drawing.Color.White;
		this.ultraTextEditor3.Location = new System.Drawing.Point(140, 186);
		this.ultraTextEditor3.Name = "ultraTextEditor3";
		this.ultraTextEditor3.Size = new System.Drawing.Size(344, 21);
		this.ultraTextEditor3.TabIndex = 27;
		// 
		// ultraTextEditor2
		// 
		this.ultraTextEditor2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		appearance5.BackColor = System.Drawing.Color.White;
		this.ultraTextEditor2.Appearance = appearance5;
		this.ultraTextEditor2.BackColor = System.Drawing.Color.White;
		this.ultraTextEditor2.Location = new System.Drawing.Point(140, 158);
		this.ultraTextEditor2.Name = "ultraTextEditor2";
		this.ultraTextEditor2.Size = new System.Drawing.Size(344, 21);
		this.ultraTextEditor2.TabIndex = 26;
		// 
		// ultraTextEditor1
		// 
		this.ultraTextEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		appearance9.BackColor = System.Drawing.Color.White;
		this.ultraTextEditor1.Appearance = appearance9;
		this.ultraTextEditor1.BackColor = System.Drawing.Color.White;
		this.ultraTextEditor1.Location = new System.Drawing.Point(140, 131);
		this.ultraTextEditor1.Name = "ultraTextEditor1";
		this.ultraTextEditor1.Size = new System.Drawing.Size(344, 21);
		this.ultraTextEditor1.TabIndex = 25;
		// 
		// onlineInfoLabel
		// 
		this.onlineInfoLabel.Font = new System.Drawing.Font("Arial", 8.25F);
		this.onlineInfoLabel.Location = new System.Drawing.Point(8, 14);
		this.onlineInfoLabel.Name = "onlineInfoLabel";
		this.onlineInfoLabel.Size = new System.Drawing.Size(461, 29);
		this.onlineInfoLabel.TabIndex = 24;
		this.onlineInfoLabel.Text = "Enter your license data and press the button to activate your license online.";
		// 
		// onlineActivateButton
		// 
		this.onlineActivateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		appearance18.BorderAlpha = Infragistics.Win.Alpha.Transparent;
		appearance18.ImageBackground = Resources.DialogButtonNormal;
		appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
		this.onlineActivateButton.Appearance = appearance18;
		this.onlineActivateButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
		this.onlineActivateButton.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
		appearance2.ImageBackground = Resources.DialogButtonHover;
		this.onlineActivateButton.HotTrackAppearance = appearance2;
		this.onlineActivateButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.onlineActivateButton.Location = new System.Drawing.Point(379, 213);
		this.onlineActivateButton.Name = "onlineActivateButton";
		this.onlineActivateButton.ShowFocusRect = false;
		this.onlineActivateButton.ShowOutline = false;
		this.onlineActivateButton.Size = new System.Drawing.Size(105, 18);
		this.onlineActivateButton.TabIndex = 23;
		this.onlineActivateButton.Text = "Activate Online";
		this.onlineActivateButton.UseAppStyling = false;
		this.onlineActivateButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
		this.onlineActivateButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
		this.onlineActivateButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
		this.onlineActivateButton.Click += new System.EventHandler(this.onlineActivateButton_Click);
		// 
		// ultraTabControl1
		// 
		appearance15.BorderAlpha = Infragistics.Win.Alpha.Opaque;
		appearance15.BorderColor = System.Drawing.Color.Black;
		appearance15.BorderColor2 = System.Drawing.Color.White;
		appearance15.ForeColor = System.Drawing.Color.Black;
		this.ultraTabControl1.ActiveTabAppearance = appearance15;
		appearance7.BackColor = System.Drawing.Color.White;
		appearance7.BackColor2 = System.Drawing.Color.White;
		appearance7.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
		appearance7.BorderColor = System.Drawing.Color.DimGray;
		appearance7.ForeColor = System.Drawing.Color.Black;
		this.ultraTabControl1.Appearance = appearance7;
		this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
		this.ultraTabControl1.Controls.Add(this.Offline);
		this.ultraTabControl1.Controls.Add(this.Online);
		this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.ultraTabControl1.Location = new System.Drawing.Point(10, 80);
		this.ultraTabControl1.Margin = new System.Windows.Forms.Padding(5);
		this.ultraTabControl1.Name = "ultraTabControl1";
		this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
		this.ultraTabControl1.Size = new System.Drawing.Size(494, 352);
		this.ultraTabControl1.SpaceAfterTabs = new Infragistics.Win.DefaultableInteger(0);
		this.ultraTabControl1.SpaceBeforeTabs = new Infragistics.Win.DefaultableInteger(0);
		appearance16.BackColor = System.Drawing.Color.White;
		appearance16.BorderAlpha = Infragistics.Win.Alpha.Opaque;
		appearance16.BorderColor = System.Drawing.Color.Black;
		this.ultraTabControl1.TabHeaderAreaAppearance = appearance16;
		this.ultraTabControl1.TabIndex = 1;
		this.ultraTabControl1.TabPadding = new System.Drawing.Size(2, 1);
		ultraTab1.TabPage = this.Offline;
		ultraTab1.Text = "Activate";
		ultraTab2.TabPage = this.Online;
		ultraTab2.Text = "Cancel";
		this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
		this.ultraTabControl1.UseAppStyling = false;
		this.ultraTabControl1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
		this.ultraTabControl1.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
		this.ultraTabControl1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
		this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
		// 
		// ultraTabSharedControlsPage1
		// 
		this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
		this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
		this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(492, 329);
		// 
		// saveFileDialog1
		// 
		this.saveFileDialog1.DefaultExt = "lic";
		this.saveFileDialog1.FileName = "vivaldi_license_register";
		this.saveFileDialog1.Filter = "Registration Key Files (*.lic)|*.lic|All file (*.*)|*.*";
		this.saveFileDialog1.Title = "Exort Registration Key";
		// 
		// openFileDialog1
		// 
		this.openFileDialog1.DefaultExt = "lic";
		this.openFileDialog1.Filter = "Registration Key Files (*.lic)|*.lic|All file (*.*)|*.*";
		this.openFileDialog1.Title = "Exort Registration Key";
		// 
		// Activation
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.White;
		this.BackgroundImage = Resources.SplashScreen864 as System.Drawing.Image;
		this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.ClientSize = new System.Drawing.Size(514, 442);
		this.Controls.Add(this.ultraTabControl1);
		this.DoubleBuffered = true;
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MaximumSize = new System.Drawing.Size(520, 9999);
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(520, 470);
		this.Name = "Activation";
		this.Padding = new System.Windows.Forms.Padding(10, 80, 10, 10);
		this.ShowIcon = false;
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Activation";
		this.Offline.ResumeLayout(false);
		this.Offline.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.loaderPictureBox)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.validateCheckEditor)).EndInit();
		this.Online.ResumeLayout(false);
		this.Online.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor3)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor2)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
		this.ultraTabControl1.ResumeLayout(false);
		this.ResumeLayout(false);
	  }

	#endregion
	}
}
