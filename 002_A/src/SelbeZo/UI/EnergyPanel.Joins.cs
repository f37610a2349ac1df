// The energy balance panel's own names (EnergyPanel): the figures come from the core's energy
// calculation (A.FI, EnergyStatus), the events from the node tables (A.PP) and the settings (A.HD).
global using Groesse = A.FI;
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace A
{
    /// <summary>Groesse: the energy figures of a scene over a year.</summary>
    public sealed partial class FI
    {
        public double AuflaufendeEnergie_kWh() { return PowerConsumption(ZS.Year); }
        public double AuflaufendeKühllast_kWh() { return PrimaryEnergyConsumption(ZS.Year); }
    }
}

namespace SelbeZo
{
    public interface IOwnerDrawPanel
    {
        void RefreshLanguage();
    }

    internal static class Parameters
    {
        /// <summary>The panels always follow the document's changes.</summary>
        public const bool Anti_Flackern_Document = false;
        public static SelbeZo.Data.CopyMode Kopierparameter { get { return A.HD.Instance.Settings.CopyMode; } }
    }

    /// <summary>The hidden texts (A.CA) under the energy panel's name.</summary>
    internal static class StringPool
    {
        public static string Get(int id) { return A.CA.P(id); }
    }

    internal static class Translator
    {
        public static string Translate(string key) { return A.JS.GetLocalizedText(key); }
        public static void TranslateControl(Control control) { A.JS.LocalizeControl(control); }
    }

    internal static class LanguageResources
    {
        public static void Apply(Control control) { A.JS.LocalizeControl(control); }
    }

    internal static class MenuRessourcen
    {
        public static void SetMenu(Control control, UltraToolbarsManager toolbars) { A.JS.LocalizeToolsCaptions(control, toolbars); }
    }

    internal static class ControlFactory
    {
        public static SelbeZo.UI.EnergyAndCOInformations CreateEnergyAndCOInformations() { return new SelbeZo.UI.EnergyAndCOInformations(); }
    }

    /// <summary>The button and tool images are not in the tree: blank images.</summary>
    internal static class ImageResources
    {
        public static Image ButtonNormal() { return new Bitmap(16, 16); }
        public static Image ButtonHot() { return new Bitmap(16, 16); }
        public static Image CopyLarge() { return new Bitmap(32, 32); }
        public static Image CopySmall() { return new Bitmap(16, 16); }
        public static Image SaveLarge() { return new Bitmap(32, 32); }
        public static Image SaveSmall() { return new Bitmap(16, 16); }
    }

    internal sealed class ImageExport
    {
        public static readonly ImageExport Current = new ImageExport();

        public void SaveAsPng(Bitmap bitmap)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "PNG|*.png";
                if (dialog.ShowDialog() == DialogResult.OK)
                    bitmap.Save(dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
    }

    /// <summary>
    /// DocService.Current: the project's node changes (A.PP): a changed or removed scene or
    /// luminaire is a changed or removed "size".
    /// </summary>
    internal sealed class DocService
    {
        public static readonly DocService Current = new DocService();

        public event EventHandler<SizeChangedEventArgs> BeforeSizeChanged { add { } remove { } }
        public event EventHandler<SizeEventArgs> BeforeSizeDeleted { add { } remove { } }
        public event EventHandler<SizeEventArgs> AfterSelectionChanged { add { } remove { } }
        public event EventHandler<SizeChangedEventArgs> AfterSizeChanged { add { A.PP.JM.XP += (s, e) => value(s, new SizeChangedEventArgs(e.P)); } remove { } }
        public event EventHandler<SizeEventArgs> AfterSizeDeleted { add { A.PP.JM.LP += (s, e) => value(s, new SizeEventArgs()); } remove { } }
        public event EventHandler AfterNewBuildingDeleted { add { A.PP.JM.RJ += (s, e) => value(s, e); } remove { } }

        public class SizeEventArgs : EventArgs
        {
        }

        public sealed class SizeChangedEventArgs : SizeEventArgs
        {
            public SizeChangedEventArgs(int index) { Index = index; }
            public int Index { get; private set; }
        }
    }
}

namespace SelbeZo.Data
{
    internal sealed class BaugruppenEvents
    {
        public static readonly BaugruppenEvents Current = new BaugruppenEvents();
        public event EventHandler<SelbeZo.DocService.SizeChangedEventArgs> AfterChanged { add { A.PP.JM.XP += (s, e) => value(s, new SelbeZo.DocService.SizeChangedEventArgs(e.P)); } remove { } }
    }

    /// <summary>A change of the settings (A.HD).</summary>
    internal sealed class ParameterEvents
    {
        public static readonly ParameterEvents Current = new ParameterEvents();
        public event EventHandler<ParameterChangedEventArgs> AfterChanged { add { A.HD.Instance.DataChanged += (s, e) => value(s, new ParameterChangedEventArgs()); } remove { } }
    }

    internal sealed class ParameterChangedEventArgs : EventArgs
    {
    }
}
