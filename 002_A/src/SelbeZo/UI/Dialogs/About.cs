/*
 * Builds the About dialog's text from application resource strings, then lays it out. The
 * constructor runs the designer setup, then UpdateText, then UpdateSizeAndLocation, in that order,
 * because the layout code reads the sizes and positions of controls that already hold their text.
 * The link labels open their clicked link text through the shell.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;

namespace SelbeZo.UI.Dialogs
{
    public partial class About : Form
    {
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="About"/> class.
        /// </summary>
        public About()
        {
            this.InitializeComponent();

            // Text must be filled in before UpdateSizeAndLocation measures the company label and
            // the trail panel.
            this.UpdateText();
            this.UpdateSizeAndLocation();
        }
        #endregion //Construction

        #region Private Methods

        #region UpdateText

        private void UpdateText()
        {
            this.Text = SelbeZo.UI.Res.Application.GetString( "STR_About_Title" );

            string sFlavor = "";
            string sSuffix = "";

            sFlavor = "Flavor";

            string sProcessorType = SelbeZo.Core.Global.Configuration.ProcessorType;

            // This panel holds the data-to-save button, the standard disclaimer and the CuddlyCode
            // label, so all three stay hidden.
            this.ultraPanel_EmptySpace.Visible = false;

            string sApplicationDescription = "";

            this.ultraLabel_ApplicationName.Text = SelbeZo.UI.Res.Application.GetString( "LBL_About_ProductName" );

            // Placeholder {0} receives the processor type followed by "Flavor" (a type "P" gives
            // "PFlavor", since the suffix is empty). Placeholder {1} receives the current version
            // alone, since the description is empty.
            this.ultraLabel_Copyright07_08.Text = string.Format( SelbeZo.UI.Res.Application.GetString("LBL_About_Copyright")
                                                          , sProcessorType + sFlavor + sSuffix
                                                          , SelbeZo.Core.Global.Configuration.CurrentVersion + sApplicationDescription
                                                          );

            this.ultraLabel_Contact.Text = SelbeZo.UI.Res.Application.GetString("LBL_About_Contact");
            this.ultraLabel_Company.Text = SelbeZo.UI.Res.Application.GetString( "LBL_About_Company" );
            this.ultraLabel_Copyright1.Text = SelbeZo.UI.Res.Application.GetString("LBL_About_Copyright_07");
            this.ultraLabel_Version.Text = SelbeZo.UI.Res.Application.GetString("LBL_About_Version");

            this.ultraFormattedLinkLabel_EMailAddress.Value = SelbeZo.UI.Res.Application.GetString( "LBL_About_Email" );
            this.ultraFormattedLinkLabel_Url.Value = SelbeZo.UI.Res.Application.GetString( "LBL_About_URL" );
        }

        #endregion //UpdateText

        #region UpdateSizeAndLocation

        private void UpdateSizeAndLocation()
        {
            // Adjust the size and location of the Ok button.

            this.ultraButton_OK.Size = new Size( 29, 16 );
            // The button is anchored to the bottom-right corner with 10 px right and 12 px bottom
            // margins. For a 300x200 client area it lands at (300-29-10, 200-16-12) = (261, 172).
            this.ultraButton_OK.Location = new Point( this.ClientSize.Width - this.ultraButton_OK.Width - 10, this.ClientSize.Height - this.ultraButton_OK.Height - 12 );

            // Position the links to not have a gap between them.
            this.ultraFormattedLinkLabel_Url.Location = new Point( this.ultraLabel_Company.Location.X + this.ultraLabel_Company.Size.Width,
                this.ultraFormattedLinkLabel_Url.Location.Y );

            // The form's height follows the trail panel's bottom edge plus 20 px, so the stacked
            // panels set the dialog's height.
            this.Height = this.ultraPanel_Trail.Height + this.ultraPanel_Trail.Top + 20;
        }

        #endregion //UpdateSizeAndLocation

        #endregion //Private Methods	

        #region Private Events

        private void ultraButton_OK_Click( object sender, EventArgs e )
        {
        }

        private void ultraFormattedLinkLabel_Url_LinkClicked( object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e )
        {
            // Hands the clicked link text to the shell, which opens it with the default handler
            // for its scheme.
            System.Diagnostics.Process.Start( e.LinkText );
        }

        private void ultraFormattedLinkLabel_EMailAddress_LinkClicked( object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e )
        {
            System.Diagnostics.Process.Start( e.LinkText );
        }

        private void ultraButton_DataToSave_Click( object sender, EventArgs e )
        {
        }
        #endregion //Private Events
    }
}
