/*
 * Shows the accumulated energy and cooling-load values for one measure key, with a bar for their
 * ratio, inside a scrollable WinForms user control. KeySetzen stores the key in MaßnahmenID, and
 * Energiebilanz_Info_aktualisieren uses it to rebuild a Groesse, pass the key to the embedded
 * EnergyAndCOInformations control and, unless only the size is requested, fill the labels and the
 * bar. Unless Parameters.Anti_Flackern_Document is set, OnLoad subscribes to document, Baugruppen
 * and parameter events that call the same refresh, and Dispose removes those handlers.
 * Context-menu clicks go through toolbarsManager_ToolClick to a text copy, a clipboard image or a
 * PNG export. Both image paths get their bitmap from CreateBitmap, which picks its layout from
 * Parameters.Kopierparameter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.Misc;
using SelbeZo.Data;
using SelbeZo;

namespace SelbeZo.UI
{
	/// <summary>
	/// Panel, welches die aufgelaufenen Leistunsbilanzen darstellt
	/// </summary>
    public class EnergyPanel : UserControl, SelbeZo.IOwnerDrawPanel
    {

		/// <summary>
		/// Scroll-Verhalten
		/// </summary>
	    private PanelScroller scrollProzedere;

		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager;
		private Infragistics.Win.Misc.UltraButton Fusszeile_Button;
		/// <summary>
		/// Embedded control that receives the measure key and supplies the tooltip text and the
		/// string for the clipboard copy.
		/// </summary>
		private EnergyAndCOInformations energyAndCoInformationsControl1;
		private Infragistics.Win.Misc.UltraLabel label_Kühllast_Wert;
		private Infragistics.Win.Misc.UltraLabel label_Energie_Wert;
		private Infragistics.Win.Misc.UltraLabel label_Energie_Titel;
		private Infragistics.Win.Misc.UltraLabel label_Kühllast_Titel;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar xultraProgressBar_Kühllast_CO2;
		private System.Windows.Forms.ToolTip Toolitp_Fusszeile_Button;
		private System.Windows.Forms.Panel PL_Enthalten;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar Vertikale_ScrollLeiste1;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar Horizontale_ScrollLeiste1;
		private Infragistics.Win.Misc.UltraLabel PL_Gewerke;
		private Infragistics.Win.Misc.UltraButton vlh_IconButton_energien;
		private System.Windows.Forms.ToolTip Toolitp_FusszeileTitel;
		private Infragistics.Win.Misc.UltraFlowLayoutManager flowLayoutManager;
		private System.Windows.Forms.Panel PL_Fusszeile;

		/// <summary>
		/// Key of the measure shown. It stays -1 until KeySetzen runs, and every refresh builds its
		/// Groesse from it.
		/// </summary>
		private int MaßnahmenID = -1;

		
		public EnergyPanel()
        {
			// Must run first, because every designer field used below is created inside
			// InitializeComponent.
			InitializeComponent();

			//Kontextmenü
			this.toolbarsManager.SetContextMenuUltra(this, "menuitem_kontext_14");

			// Overrides the false that InitializeComponent assigns to the embedded control.
			energyAndCoInformationsControl1.AlleAktiv = true;

			//Anti-Flackern im VLT nicht aktiv
			if (!SelbeZo.Parameters.Anti_Flackern_Document)
			{
				this.Tooltips_Aktualisieren();
			}

			// Created last, once the content panel, both scroll bars and PL_Gewerke exist.
			scrollProzedere = new PanelScroller(this, PL_Enthalten, Horizontale_ScrollLeiste1, Vertikale_ScrollLeiste1, PL_Gewerke);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Subscriptions are made here rather than in the constructor. With the anti-flicker
			// flag set, none are made and the values only change through KeySetzen.
			if (!SelbeZo.Parameters.Anti_Flackern_Document)
			{
				SelbeZo.DocService.Current.BeforeSizeChanged += DocService_Current_BeforeSizeChanged;
				SelbeZo.DocService.Current.BeforeSizeDeleted += DocService_Current_BeforeSizeDeleted;
				SelbeZo.DocService.Current.AfterSizeDeleted += DocService_Current_AfterSizeDeleted;
				SelbeZo.Data.BaugruppenEvents.Current.AfterChanged += Baugruppen_AfterChanged;
				SelbeZo.Data.ParameterEvents.Current.AfterChanged += Parameters_AfterChanged;
				SelbeZo.DocService.Current.AfterSizeChanged += DocService_Current_AfterSizeChanged;
				SelbeZo.DocService.Current.AfterSelectionChanged += DocService_Current_AfterSelectionChanged;
				SelbeZo.DocService.Current.AfterNewBuildingDeleted += OnDocumentChanged;

				//Tooltip vom FooterTitel
				Toolitp_FusszeileTitel.SetToolTip(this.vlh_IconButton_energien, SelbeZo.Translator.Translate(SelbeZo.StringPool.Get(72307)));
			}
        }

		/// <summary>
		/// Handler for AfterNewBuildingDeleted. It does a full refresh, so the labels and the bar
		/// are recomputed.
		/// </summary>
		void OnDocumentChanged(object sender, EventArgs e)
		{
			this.Energiebilanz_Info_aktualisieren(false);
		}

		void DocService_Current_AfterSizeDeleted(object sender, SelbeZo.DocService.SizeEventArgs e)
		{
			//Kalkulierte Werte aktualisieren
			this.Energiebilanz_Info_aktualisieren(false);
		}

		void DocService_Current_AfterSelectionChanged(object sender, SelbeZo.DocService.SizeEventArgs e)
		{
			this.Energiebilanz_Info_aktualisieren(false);
		}

		void Parameters_AfterChanged(object sender, SelbeZo.Data.ParameterChangedEventArgs e)
		{
			//Kalkulierte Werte aktualisieren
			this.Energiebilanz_Info_aktualisieren(true);

			this.Tooltips_Aktualisieren();
		}

		/// <summary>
		/// Only reacts when the changed index equals the current key; changes to any other group
		/// are ignored. Before KeySetzen runs, only index -1 matches.
		/// </summary>
		void Baugruppen_AfterChanged(object sender, SelbeZo.DocService.SizeChangedEventArgs e)
		{
			if (e.Index == MaßnahmenID)
			{
				//Kalkulierte Werte aktualisieren
				this.Energiebilanz_Info_aktualisieren(false);

				this.Tooltips_Aktualisieren();
			}
		}

		/// <summary>
		/// Passes true, so only the embedded control gets the key again. The labels and the bar
		/// keep their old values until a handler that passes false runs.
		/// </summary>
		void DocService_Current_AfterSizeChanged(object sender, SelbeZo.DocService.SizeChangedEventArgs e)
		{
			//Kalkulierte Werte aktualisieren
			this.Energiebilanz_Info_aktualisieren(true);

			this.Tooltips_Aktualisieren();
		}

		void DocService_Current_BeforeSizeDeleted(object sender, SelbeZo.DocService.SizeEventArgs e)
		{
			//Kalkulierte Werte aktualisieren
			this.Energiebilanz_Info_aktualisieren(false);
		}

		/// <summary>
		/// Like the size-changed handler, this refreshes only the embedded control and the tooltip,
		/// not the labels.
		/// </summary>
		void DocService_Current_BeforeSizeChanged(object sender, SelbeZo.DocService.SizeEventArgs e)
		{
			//Kalkulierte Werte aktualisieren
			this.Energiebilanz_Info_aktualisieren(true);

			this.Tooltips_Aktualisieren();
		}

		private void Fusszeile_Button_Click(object sender, EventArgs e)
		{
			MainForm.LayoutManager.ShowEnergyBalance();
		}

		/// <summary>
		/// The keys compared here come from the same StringPool ids that InitializeComponent uses
		/// to create the copy, copy-image and save button tools. A key matching none of them, such
		/// as the popup menu's own key, does nothing.
		/// </summary>
		private void toolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if (e.Tool.Key == SelbeZo.StringPool.Get(13073))
			{
				CopyToClipBoard();
				return;
			}

			if (e.Tool.Key == SelbeZo.StringPool.Get(13082))
			{
				zeichneInZEFestToolStripMenuItem_Click();
				return;
			}

			if (e.Tool.Key == SelbeZo.StringPool.Get(13109))
			{
				zeichneAlsPngToolStripMenuItem_Click();
			}
		}

		/// <summary>
		/// Key für eine bestimmte Maßnahme setzen
		/// </summary>
		/// <param name="Key"></param>
		public void KeySetzen(int Key)
		{
			// The key must be stored before the refresh, since Energiebilanz_Info_aktualisieren
			// reads it from this field.
			MaßnahmenID = Key;

			//Kalkulierte Werte aktualisieren
			this.Energiebilanz_Info_aktualisieren(false);

			this.Tooltips_Aktualisieren();
		}



		/// <summary>
		/// Größe / Werte im Energiebilanz Panel aktualisieren
		/// </summary>
		/// <param name="nurGrößeNeuHolen">nur Größe neu holen</param>
		private void Energiebilanz_Info_aktualisieren(bool nurGrößeNeuHolen)
		{
			// The Groesse is built even when the method returns early, and the embedded control is
			// always given the current key.
			Groesse thisSize = new Groesse(MaßnahmenID, true);

			//Energiebilanz aktualisieren
			energyAndCoInformationsControl1.KeySetzen(MaßnahmenID);

			// True is passed by the handlers for size changes and parameter changes. The label and
			// bar updates below are skipped for them.
			if (nurGrößeNeuHolen)
			{
				return;
			}

			//aufgelaufene Energie in kWh
			double energie = thisSize.AuflaufendeEnergie_kWh();
			double kühllast = thisSize.AuflaufendeKühllast_kWh();

			// Both labels share one numeric format and one unit suffix taken from the StringPool.
			label_Energie_Wert.Text = energie.ToString(SelbeZo.StringPool.Get(36725)) + SelbeZo.StringPool.Get(72356);
			label_Kühllast_Wert.Text = kühllast.ToString(SelbeZo.StringPool.Get(36725)) + SelbeZo.StringPool.Get(72356);


			Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBar = xultraProgressBar_Kühllast_CO2;

			if (kühllast != 0)
			{
				// The bar shows energy as a percentage of cooling load, rounded and capped at 100.
				// For example, 35 / 50 gives 70, while 120 / 100 gives 120, which is capped to
				// 100. A cooling load of 0 takes the else branch, so no division by zero reaches
				// the int cast.
				progressBar.Value = Math.Min((int)(Math.Round(100.0 * energie / kühllast, 0)), 100);
			}
			else
			{
				progressBar.Value = 0;
			}

			
		}

		/// <summary>
		/// Maßnahme in die Zwischenablage kopieren
		/// </summary>
		public void CopyToClipBoard()
        {
			// The clipboard text is built entirely by the embedded control; this panel adds
			// nothing of its own.
			Clipboard.SetText(energyAndCoInformationsControl1.CopyString());
		}

		#region ActionFunctions

		/// <summary>
		/// Zeichnet die Panel in eine PNG-Datei
		/// </summary>
		private void zeichneAlsPngToolStripMenuItem_Click()
		{
			// The bitmap is disposed once the export call returns.
			Bitmap newbmp = this.CreateBitmap();

			SelbeZo.ImageExport.Current.SaveAsPng(newbmp);
			newbmp.Dispose();
		}

		/// <summary>
		/// Kopiert das Panel in die Zwischenablage
		/// </summary>
		private void zeichneInZEFestToolStripMenuItem_Click()
		{
			Bitmap newbmp = this.CreateBitmap();
			Clipboard.SetImage(newbmp);

			newbmp.Dispose();
		}

		/// <summary>
		/// Erzeugt ein Bitmap-Objekt des Panels abhängig von der gewählten Einstellung bezüglich des Umfangs der Abbildung.
		/// </summary>
		/// <returns>erstelltes Bitmap-Objekt</returns>
		private Bitmap CreateBitmap()
		{
			// Bitmap-Objekt wird erzeugt
			Bitmap bmp = null;

			// Umfang der Abbildung wird geprüft
			switch (Parameters.Kopierparameter)
			{
				#region MDIWindow
							
				// Draws onto a light-gray bitmap the size of this control in three passes. First
				// comes the first EnergyAndCOInformations in PL_Enthalten, then its other visible
				// children, then the visible direct children that are not Panels. Later passes
				// paint over earlier ones.
				case CopyMode.Content:
					{
						// Bitmap-Objekt sowie dessen Graphik werden erstellt
						bmp = new Bitmap(Width, Height);
						Graphics graphics = Graphics.FromImage(bmp);

						// Hintergrund der Graphik soll passend zum Hintergrund des Panels gegraut sein
						using (SolidBrush brush = new SolidBrush(System.Drawing.Color.LightGray))
						{
							// gesamte Graphik graut
							graphics.FillRectangle(brush, graphics.ClipBounds);
						}
						graphics.Dispose();
						

						Graphics bigGraphics = Graphics.FromImage(bmp);

						// Holds the first EnergyAndCOInformations found, so the second pass can
						// skip that exact instance.
						Control EuF = null;

						// Auf dem Panel befinden sich verschiedene Steuerelemente, die gezeichnet werden müssen.
						// Zunächst zeichnen wir Maßnahmen, bei denen es sich um ein EuF-Steuerelement handelt.
						foreach (Control ctrl in this.PL_Enthalten.Controls)
						{
							EuF = ctrl as SelbeZo.UI.EnergyAndCOInformations;

							if (EuF != null)
							{
								// Das EuF-Steuerelement wird in ein Bitmap-Objekt gezeichnet 
								using (Bitmap bit = new Bitmap(ctrl.Width, ctrl.Height))
								{
									ctrl.DrawToBitmap(bit, new Rectangle(0, 0, ctrl.Width, ctrl.Height));

									// dieses Bitmap-Objekt wird anschließend in das Bitmap-Objekt gemalt
									bigGraphics.DrawImage(bit, new Point(ctrl.Location.X + PL_Enthalten.Location.X, ctrl.Location.Y + PL_Enthalten.Location.Y));
								}

								// Es kann immer nur ein sichtbares EuF-Steuerelement geben und dieses wurde somit bereits gezeichnet
								break;
							}
						}

						// Alle anderen Maßnahmen werden anschließend gezeichnet				
						foreach (Control ctrl in this.PL_Enthalten.Controls)
						{
							if (EuF.Equals(ctrl) == false)
							{
								// Nur sichtbare Maßnahmen werden gezeichnet
								if (ctrl.Visible)
								{
									// Das sichtbare Maßnahmen-Steuerelement wird in ein Bitmap-Objekt gezeichnet 
									using (Bitmap bit = new Bitmap(ctrl.Width, ctrl.Height))
									{
										ctrl.DrawToBitmap(bit, new Rectangle(0, 0, ctrl.Width, ctrl.Height));

										// das Bitmap-Objekt des Maßnahmen-Steuerelements wird auf das Bitmap-Objekt gemalt
										bigGraphics.DrawImage(bit, new Point(ctrl.Location.X + PL_Enthalten.Location.X, ctrl.Location.Y + PL_Enthalten.Location.Y));
									}
								}
							}
						}

						// Alle anderen Steuerelemente, die auf dem Panel sind, müssen noch gezeichnet werden.
						foreach (Control ctrl in this.Controls)
						{
							// The Panel test excludes PL_Enthalten, whose children were already
							// drawn. PL_Gewerke and the scroll bars are still included.
							// PL_Fusszeile is a Panel, but it sits inside PL_Enthalten, so the
							// second pass draws it.
							if (ctrl.Visible && (ctrl as Panel) is null)
							{
								// Sichtbares Steuerelement ist kein Panel-Steuerelement
								// Das Steuerelement wird in ein Bitmap-Objekt gezeichnet 
								using (Bitmap bit = new Bitmap(ctrl.Width, ctrl.Height))
								{
									ctrl.DrawToBitmap(bit, new Rectangle(0, 0, ctrl.Width, ctrl.Height));

									// Das Bitmap-Objekt des Steuerelements wird auf das Bitmap-Objekt gemalt
									bigGraphics.DrawImage(bit, new Point(ctrl.Location.X, ctrl.Location.Y));
								}
							}
						}
						bigGraphics.Dispose();


						break;
					}
				#endregion

				#region CompleteWindow
				// Sizes the bitmap to the dock pane and draws the whole pane element. It then
				// draws this control bottom-aligned and repeats the three passes shifted down by
				// 18 pixels. Finally it redraws the pane element clipped to the top 18 rows, over
				// anything the passes put there. For example, with a pane height of 400 and a
				// control height of 382, the control is drawn at y = 18, matching the shift.
				case CopyMode.Complete:
					{
						// MDI-Child-Fenster ermitteln
						Infragistics.Win.UltraWinDock.DockableControlPane thisPane = MainForm.LayoutManager.DockManager.PaneFromControl(this);

						// Bitmap-Objekt sowie dessen Graphik werden erstellt
						bmp = new Bitmap(thisPane.ActualSize.Width, thisPane.ActualSize.Height);

						Graphics bigGraphics = Graphics.FromImage(bmp);

						// MDI-Child-Fenster wird in das Bitmap-Objekt gemalt
						thisPane.Element.Draw(bigGraphics, new Rectangle(0, 0, thisPane.ActualSize.Width, thisPane.ActualSize.Height), true, Infragistics.Win.AlphaBlendMode.Standard);

						// Das Panel wird in das Bitmap-Objekt gemalt
						DrawToBitmap(bmp, new Rectangle(0, thisPane.ActualSize.Height - Size.Height, Width, Height));

						// Same first-match search as in Content mode. Positions here also get the
						// extra 18-pixel shift.
						Control EuF = null;

						// Auf dem Panel befinden sich verschiedene Steuerelemente, die gezeichnet werden müssen.
						// Zunächst zeichnen wir Maßnahmen, bei denen es sich um ein EuF-Steuerelement handelt.
						foreach (Control ctrl in this.PL_Enthalten.Controls)
						{
							EuF = ctrl as EnergyAndCOInformations;

							if (EuF != null)
							{
								// Das EuF-Steuerelement wird in ein Bitmap-Objekt gezeichnet 
								using (Bitmap bit = new Bitmap(ctrl.Width, ctrl.Height))
								{
									ctrl.DrawToBitmap(bit, new Rectangle(0, 0, ctrl.Width, ctrl.Height));

									// dieses Bitmap-Objekt wird anschließend in das Bitmap-Objekt gemalt
									bigGraphics.DrawImage(bit, new Point(ctrl.Location.X + PL_Enthalten.Location.X, 18 + ctrl.Location.Y + PL_Enthalten.Location.Y));
								}

								// Es kann immer nur ein sichtbares EuF-Steuerelement geben und dieses wurde somit bereits gezeichnet
								break;
							}
						}

						// Alle anderen Maßnahmen werden anschließend gezeichnet				
						foreach (Control ctrl in this.PL_Enthalten.Controls)
						{
							if (EuF.Equals(ctrl) == false)
							{
								// Nur sichtbare Maßnahmen werden gezeichnet
								if (ctrl.Visible)
								{
									// Das sichtbare Maßnahmen-Steuerelement wird in ein Bitmap-Objekt gezeichnet 
									using (Bitmap bit = new Bitmap(ctrl.Width, ctrl.Height))
									{
										ctrl.DrawToBitmap(bit, new Rectangle(0, 0, ctrl.Width, ctrl.Height));

										// das Bitmap-Objekt des Maßnahmen-Steuerelements wird auf das Bitmap-Objekt gemalt
										bigGraphics.DrawImage(bit, new Point(ctrl.Location.X + PL_Enthalten.Location.X, 18 + ctrl.Location.Y + PL_Enthalten.Location.Y));
									}
								}
							}
						}

						// Alle anderen Steuerelemente, die auf dem Panel sind, müssen noch gezeichnet werden.
						foreach (Control ctrl in this.Controls)
						{
							// Direct children of this control get only the 18-pixel shift.
							// Content-panel children also add PL_Enthalten's location.
							if (ctrl.Visible && (ctrl as Panel) is null)
							{
								// Sichtbares Steuerelement ist kein Panel-Steuerelement
								// Das Steuerelement wird in ein Bitmap-Objekt gezeichnet 
								using (Bitmap bit = new Bitmap(ctrl.Width, ctrl.Height))
								{
									ctrl.DrawToBitmap(bit, new Rectangle(0, 0, ctrl.Width, ctrl.Height));

									// Das Bitmap-Objekt des Steuerelements wird auf das Bitmap-Objekt gemalt
									bigGraphics.DrawImage(bit, new Point(ctrl.Location.X, 18 + ctrl.Location.Y));
								}
							}
						}

						// MDI-Child-Fenster wird in das Bitmap-Objekt gemalt
						thisPane.Element.Draw(bigGraphics, new Rectangle(0, 0, thisPane.ActualSize.Width, 18), true, Infragistics.Win.AlphaBlendMode.Standard);

						bigGraphics.Dispose();
						break;
					}
				#endregion
			}
			// For a Kopierparameter other than Content or Complete, neither case runs and null is
			// returned.
			return bmp;
		}


		#endregion

		/// <summary>
		/// Tooltips aktualisieren
		/// </summary>
		private void Tooltips_Aktualisieren()
		{
			// The tooltip text comes from the embedded control, so it follows whatever key that
			// control last received.
			Toolitp_Fusszeile_Button.SetToolTip(Fusszeile_Button, energyAndCoInformationsControl1.Tooltipstring());
		}

		#region IOwnerDrawPanel Members

		/// <summary>
		/// Sprachen-Refresh
		/// </summary>
		public void PJP() { RefreshLanguage(); }

		/// <summary>
		/// Layout stays suspended while the resources, the menu texts, the embedded control and the
		/// title tooltip are applied again. ResumeLayout then lays out the control once.
		/// </summary>
		public void RefreshLanguage()
		{
			this.SuspendLayout();

			SelbeZo.LanguageResources.Apply(this);

			SelbeZo.MenuRessourcen.SetMenu(this, this.toolbarsManager);

			//EnergieundCO2 Bilanz intern
			energyAndCoInformationsControl1.RefreshLanguage();

			//Tooltips
			Toolitp_FusszeileTitel.SetToolTip(vlh_IconButton_energien, SelbeZo.Translator.Translate(SelbeZo.StringPool.Get(72307)));

			this.ResumeLayout();
		}

		/// <summary>
		/// Neu zeichnen wenn das Form seine Größe ändert.
		/// </summary>
		private void vlh_IOwnerDrawPanel_Resize(object sender, EventArgs e)
		{
			//aktualisieren
			xultraProgressBar_Kühllast_CO2.Refresh();

			// On every resize, the bar, the content panel and the whole control are repainted in
			// that order.
			PL_Enthalten.Refresh();
			this.Refresh();
		}

        #endregion

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Removes every handler OnLoad may have added, even when the anti-flicker flag meant none
		/// were added. Without this, the shared event sources would keep calling into a disposed
		/// control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				SelbeZo.DocService.Current.BeforeSizeChanged -= DocService_Current_BeforeSizeChanged;
				SelbeZo.DocService.Current.BeforeSizeDeleted -= DocService_Current_BeforeSizeDeleted;
				SelbeZo.DocService.Current.AfterSizeDeleted -= DocService_Current_AfterSizeDeleted;
				SelbeZo.Data.BaugruppenEvents.Current.AfterChanged -= Baugruppen_AfterChanged;
				SelbeZo.Data.ParameterEvents.Current.AfterChanged -= Parameters_AfterChanged;
				SelbeZo.DocService.Current.AfterSizeChanged -= DocService_Current_AfterSizeChanged;
				SelbeZo.DocService.Current.AfterSelectionChanged -= DocService_Current_AfterSelectionChanged;
				SelbeZo.DocService.Current.AfterNewBuildingDeleted -= OnDocumentChanged;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The tool keys come from StringPool ids that toolbarsManager_ToolClick compares against.
		/// The popup key matches the one the constructor passes to SetContextMenuUltra. The bar
		/// starts at 70 and shows that value until the first full refresh, and the resize handler
		/// is also wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnergyPanel));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuitem_kontext_14");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(SelbeZo.StringPool.Get(13073));
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(SelbeZo.StringPool.Get(13082));
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool(SelbeZo.StringPool.Get(13109));
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool(SelbeZo.StringPool.Get(13073));
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool(SelbeZo.StringPool.Get(13082));
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool(SelbeZo.StringPool.Get(13109));
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			this.Fusszeile_Button = new Infragistics.Win.Misc.UltraButton();
			this.label_Kühllast_Wert = new Infragistics.Win.Misc.UltraLabel();
			this.label_Energie_Wert = new Infragistics.Win.Misc.UltraLabel();
			this.label_Energie_Titel = new Infragistics.Win.Misc.UltraLabel();
			this.label_Kühllast_Titel = new Infragistics.Win.Misc.UltraLabel();
			this.xultraProgressBar_Kühllast_CO2 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.Toolitp_Fusszeile_Button = new System.Windows.Forms.ToolTip(this.components);
			this.PL_Enthalten = new System.Windows.Forms.Panel();
			this.vlh_IconButton_energien = new Infragistics.Win.Misc.UltraButton();
			this.Horizontale_ScrollLeiste1 = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			this.Vertikale_ScrollLeiste1 = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			this.PL_Gewerke = new Infragistics.Win.Misc.UltraLabel();
			this.Toolitp_FusszeileTitel = new System.Windows.Forms.ToolTip(this.components);
			this.flowLayoutManager = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
			this.PL_Fusszeile = new System.Windows.Forms.Panel();
			this.energyAndCoInformationsControl1 = SelbeZo.ControlFactory.CreateEnergyAndCOInformations();
			this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.PL_Enthalten.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flowLayoutManager)).BeginInit();
			this.PL_Fusszeile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
			this.SuspendLayout();
			// 
			// Fusszeile_Button
			// 
			appearance1.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance1.ImageBackground = SelbeZo.ImageResources.ButtonNormal();
			appearance1.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
			appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.Fusszeile_Button.Appearance = appearance1;
			resources.ApplyResources(this.Fusszeile_Button, SelbeZo.StringPool.Get(72404));
			appearance2.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance2.ImageBackground = SelbeZo.ImageResources.ButtonHot();
			appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.Fusszeile_Button.HotTrackAppearance = appearance2;
			this.Fusszeile_Button.Name = SelbeZo.StringPool.Get(72404);
			this.Fusszeile_Button.Padding = new System.Drawing.Size(4, 0);
			appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance3.ImageBackground = SelbeZo.ImageResources.ButtonHot();
			appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.Fusszeile_Button.PressedAppearance = appearance3;
			this.Fusszeile_Button.ShowFocusRect = false;
			this.Fusszeile_Button.ShowOutline = false;
			this.Fusszeile_Button.UseAppStyling = false;
			this.Fusszeile_Button.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.Fusszeile_Button.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.Fusszeile_Button.Click += new System.EventHandler(this.Fusszeile_Button_Click);
			// 
			// label_Kühllast_Wert
			// 
			resources.ApplyResources(this.label_Kühllast_Wert, SelbeZo.StringPool.Get(72433));
			this.label_Kühllast_Wert.Name = SelbeZo.StringPool.Get(72433);
			// 
			// label_Energie_Wert
			// 
			resources.ApplyResources(this.label_Energie_Wert, SelbeZo.StringPool.Get(72474));
			this.label_Energie_Wert.Name = SelbeZo.StringPool.Get(72474);
			// 
			// label_Energie_Titel
			// 
			resources.ApplyResources(this.label_Energie_Titel, SelbeZo.StringPool.Get(25042));
			this.label_Energie_Titel.Name = SelbeZo.StringPool.Get(25042);
			// 
			// label_Kühllast_Titel
			// 
			resources.ApplyResources(this.label_Kühllast_Titel, SelbeZo.StringPool.Get(25133));
			this.label_Kühllast_Titel.Name = SelbeZo.StringPool.Get(25133);
			// 
			// xultraProgressBar_Kühllast_CO2
			// 
			appearance4.BackColor = System.Drawing.Color.White;
			appearance4.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance4.BorderColor = System.Drawing.Color.Black;
			appearance4.ForeColor = System.Drawing.Color.Black;
			this.xultraProgressBar_Kühllast_CO2.Appearance = appearance4;
			this.xultraProgressBar_Kühllast_CO2.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
			appearance5.BackColor = System.Drawing.Color.FromArgb(255, 242, 191);
			appearance5.BackColor2 = System.Drawing.Color.FromArgb(255, 204, 0);
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Rectangular;
			appearance5.ForeColor = System.Drawing.Color.Black;
			this.xultraProgressBar_Kühllast_CO2.FillAppearance = appearance5;
			resources.ApplyResources(this.xultraProgressBar_Kühllast_CO2, SelbeZo.StringPool.Get(72509));
			this.xultraProgressBar_Kühllast_CO2.Name = SelbeZo.StringPool.Get(72509);
			this.xultraProgressBar_Kühllast_CO2.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
			this.xultraProgressBar_Kühllast_CO2.UseAppStyling = false;
			this.xultraProgressBar_Kühllast_CO2.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
			this.xultraProgressBar_Kühllast_CO2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.xultraProgressBar_Kühllast_CO2.Value = 70;
			// 
			// Toolitp_Fusszeile_Button
			// 
			this.Toolitp_Fusszeile_Button.AutoPopDelay = 15000;
			this.Toolitp_Fusszeile_Button.InitialDelay = 500;
			this.Toolitp_Fusszeile_Button.ReshowDelay = 100;
			// 
			// PL_Enthalten
			// 
			resources.ApplyResources(this.PL_Enthalten, SelbeZo.StringPool.Get(542));
			this.PL_Enthalten.Controls.Add(this.PL_Fusszeile);
			this.PL_Enthalten.Controls.Add(this.label_Kühllast_Titel);
			this.PL_Enthalten.Controls.Add(this.xultraProgressBar_Kühllast_CO2);
			this.PL_Enthalten.Controls.Add(this.energyAndCoInformationsControl1);
			this.PL_Enthalten.Controls.Add(this.label_Energie_Titel);
			this.PL_Enthalten.Controls.Add(this.label_Kühllast_Wert);
			this.PL_Enthalten.Controls.Add(this.label_Energie_Wert);
			this.PL_Enthalten.Name = SelbeZo.StringPool.Get(542);
			// 
			// vlh_IconButton_energien
			// 
			appearance6.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance6.ImageBackground = SelbeZo.ImageResources.ButtonNormal();
			appearance6.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
			appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.vlh_IconButton_energien.Appearance = appearance6;
			resources.ApplyResources(this.vlh_IconButton_energien, SelbeZo.StringPool.Get(72542));
			appearance7.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance7.ImageBackground = SelbeZo.ImageResources.ButtonHot();
			appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.vlh_IconButton_energien.HotTrackAppearance = appearance7;
			this.vlh_IconButton_energien.Name = SelbeZo.StringPool.Get(72542);
			this.vlh_IconButton_energien.Padding = new System.Drawing.Size(4, 0);
			appearance8.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance8.ImageBackground = SelbeZo.ImageResources.ButtonHot();
			appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.vlh_IconButton_energien.PressedAppearance = appearance8;
			this.vlh_IconButton_energien.ShowFocusRect = false;
			this.vlh_IconButton_energien.ShowOutline = false;
			this.vlh_IconButton_energien.UseAppStyling = false;
			this.vlh_IconButton_energien.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.vlh_IconButton_energien.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// Horizontale_ScrollLeiste1
			// 
			resources.ApplyResources(this.Horizontale_ScrollLeiste1, SelbeZo.StringPool.Get(623));
			this.Horizontale_ScrollLeiste1.Name = SelbeZo.StringPool.Get(623);
			this.Horizontale_ScrollLeiste1.NonAutoSize = new System.Drawing.Size(80, 16);
			// 
			// Vertikale_ScrollLeiste1
			// 
			resources.ApplyResources(this.Vertikale_ScrollLeiste1, SelbeZo.StringPool.Get(588));
			this.Vertikale_ScrollLeiste1.Name = SelbeZo.StringPool.Get(588);
			this.Vertikale_ScrollLeiste1.NonAutoSize = new System.Drawing.Size(80, 16);
			this.Vertikale_ScrollLeiste1.ScrollBarInfo.Enabled = true;
			this.Vertikale_ScrollLeiste1.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.Vertikale_ScrollLeiste1.ScrollBarInfo.SetFocusOnClick = true;
			// 
			// PL_Gewerke
			// 
			appearance9.BackColor = System.Drawing.Color.LightGray;
			this.PL_Gewerke.Appearance = appearance9;
			resources.ApplyResources(this.PL_Gewerke, SelbeZo.StringPool.Get(565));
			this.PL_Gewerke.Name = SelbeZo.StringPool.Get(565);
			// 
			// Toolitp_FusszeileTitel
			// 
			this.Toolitp_FusszeileTitel.AutoPopDelay = 15000;
			this.Toolitp_FusszeileTitel.InitialDelay = 500;
			this.Toolitp_FusszeileTitel.ReshowDelay = 100;
			// 
			// flowLayoutManager
			// 
			this.flowLayoutManager.ContainerControl = this.PL_Fusszeile;
			this.flowLayoutManager.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
			// 
			// PL_Fusszeile
			// 
			this.PL_Fusszeile.Controls.Add(this.Fusszeile_Button);
			this.PL_Fusszeile.Controls.Add(this.vlh_IconButton_energien);
			resources.ApplyResources(this.PL_Fusszeile, SelbeZo.StringPool.Get(11256));
			this.PL_Fusszeile.Name = SelbeZo.StringPool.Get(11256);
			// 
			// energyAndCoInformationsControl1
			// 
			this.energyAndCoInformationsControl1.BackColor = System.Drawing.Color.LightGray;
			this.energyAndCoInformationsControl1.AlleAktiv = false;
			resources.ApplyResources(this.energyAndCoInformationsControl1, SelbeZo.StringPool.Get(72559));
			this.energyAndCoInformationsControl1.Name = SelbeZo.StringPool.Get(72559);
			this.energyAndCoInformationsControl1.Eingebettet = true;
			// 
			// toolbarsManager
			// 
			this.toolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.False;
			this.toolbarsManager.DesignerFlags = 1;
			this.toolbarsManager.DockWithinContainer = this;
			appearance10.BackColor = System.Drawing.Color.White;
			appearance10.BackColor2 = System.Drawing.Color.FromArgb(255, 224, 100);
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance10.BorderColor = System.Drawing.Color.FromArgb(88, 89, 91);
			appearance10.ForeColor = System.Drawing.Color.Black;
			this.toolbarsManager.MenuSettings.HotTrackAppearance = appearance10;
			appearance11.BackColor = System.Drawing.Color.FromArgb(228, 228, 228);
			appearance11.BackColor2 = System.Drawing.Color.FromArgb(187, 187, 187);
			appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.toolbarsManager.MenuSettings.IconAreaAppearance = appearance11;
			this.toolbarsManager.ShowFullMenusDelay = 500;
			this.toolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			popupMenuTool1.SharedProps.Caption = resources.GetString(SelbeZo.StringPool.Get(662));
			popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool1,
			buttonTool2,
			buttonTool3});
			appearance12.Image = SelbeZo.ImageResources.CopyLarge();
			buttonTool4.SharedProps.AppearancesLarge.Appearance = appearance12;
			appearance13.Image = SelbeZo.ImageResources.CopySmall();
			buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance13;
			buttonTool4.SharedProps.Caption = resources.GetString(SelbeZo.StringPool.Get(695));
			appearance14.Image = SelbeZo.ImageResources.CopyLarge();
			buttonTool5.SharedProps.AppearancesLarge.Appearance = appearance14;
			appearance15.Image = SelbeZo.ImageResources.CopySmall();
			buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance15;
			buttonTool5.SharedProps.Caption = resources.GetString(SelbeZo.StringPool.Get(730));
			appearance16.Image = SelbeZo.ImageResources.SaveLarge();
			buttonTool6.SharedProps.AppearancesLarge.Appearance = appearance16;
			appearance17.Image = SelbeZo.ImageResources.SaveSmall();
			buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance17;
			buttonTool6.SharedProps.Caption = resources.GetString(SelbeZo.StringPool.Get(765));
			this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			popupMenuTool1,
			buttonTool4,
			buttonTool5,
			buttonTool6});
			this.toolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.toolbarsManager_ToolClick);
			// 
			// EnergyPanel
			// 
			resources.ApplyResources(this, SelbeZo.StringPool.Get(1207));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightGray;
			this.Controls.Add(this.PL_Gewerke);
			this.Controls.Add(this.Vertikale_ScrollLeiste1);
			this.Controls.Add(this.Horizontale_ScrollLeiste1);
			this.Controls.Add(this.PL_Enthalten);
			this.Name = SelbeZo.StringPool.Get(72608);
			this.Resize += new System.EventHandler(this.vlh_IOwnerDrawPanel_Resize);
			this.PL_Enthalten.ResumeLayout(false);
			this.PL_Enthalten.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.flowLayoutManager)).EndInit();
			this.PL_Fusszeile.ResumeLayout(false);
			this.PL_Fusszeile.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

    }
}
