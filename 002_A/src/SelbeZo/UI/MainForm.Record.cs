/*
 * Groups plain integers into private value types nested in the main form, and a composite record
 * embeds two pairs and a quad beside three integers of its own.
 */
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using System.Security;
using System.Security.Permissions;
using LogicNP.CryptoLicensing;

namespace SelbeZo.UI
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The fields are public, but only MainForm code can reach them because the struct itself
        /// is private.
        /// </summary>
        private struct IntPair
        {
            public int First;
            public int Second;
        }

        private struct IntQuad
        {
            public int First;
            public int Second;
            public int Third;
            public int Fourth;
        }

        /// <summary>
        /// The nested structs sit inline, so the record holds eleven integers by value and
        /// assigning it copies all of them.
        /// </summary>
        private struct CompositeRecord
        {
            public int First;
            public int Second;
            public int Third;
            public MainForm.IntPair FirstPair;
            public MainForm.IntPair SecondPair;
            public MainForm.IntQuad Quad;
        }
    }
}
