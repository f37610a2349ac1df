// Stand-ins for the obfuscator's proxies on the window classes (SelbeZo.UI, SelbeZo.Controls),
// which are missing from the tree: constructor proxies hand on to the constructor of the class they
// stand for, accessor and invoke proxies to the member they wrap.
namespace A
{
    using System;
    using System.Windows.Forms;
    using SelbeZo.Controls;
    using SelbeZo.UI;
    using SelbeZo.UI.Dialogs;

    internal static class DR { internal static TimeSpanPicker24h P() { return new TimeSpanPicker24h(); } }
    internal static class MQ { internal static WeekdaysController P() { return new WeekdaysController(); } }
    internal static class SQ { internal static TimelineSettingsProperties P() { return new TimelineSettingsProperties(); } }
    internal static class HE { internal static OutputProgress P() { return new OutputProgress(); } }
    internal static class VK { internal static Form P() { return new SplashScreenForm(); } }
    internal static class TE { internal static EnergyAndCOInformations P() { return new EnergyAndCOInformations(); } }
    internal static class IQ { internal static ContactProperties P() { return new ContactProperties(); } }
    internal static class CQ { internal static VideoPanel P() { return new VideoPanel(); } }
    internal static class QV { internal static OptionsForm P() { return new OptionsForm(); } }
    internal static class HG { internal static DeletePanelConfigurationForm P() { return new DeletePanelConfigurationForm(); } }
    internal static class EG { internal static Register P() { return new Register(); } }
    internal static class GG { internal static NoHelpDialog P() { return new NoHelpDialog(); } }
    internal static class JG { internal static MainForm P() { return new MainForm(); } }
    // The two Help-menu dialogs of MainForm.Setup (IS and TS): the form each stood for is not named
    // anywhere, so the about box and the update notice are taken.
    internal static class VG { internal static Form P() { return new About(); } }
    internal static class YG { internal static Form P() { return new CheckForUpdatesForm(); } }
    internal static class WV { internal static DynamicSceneStoreForm P(int studioId, TimeSpan duration) { return new DynamicSceneStoreForm(studioId, duration); } }

    internal static class PG { internal static void P(MainForm form, bool value) { form.DebugInfoMode = value; } }
    internal static class MK { internal static void P(OutputProgress.CancelHandler handler) { handler(); } }

    // Ruler: TW/RR the start value V0, WW/AR the end value V1, RW/TR the marked value V, AW/WR the
    // direction (Ruler_Paint swaps the ends with swap = WW; AR(TW); RR(swap)).
    internal static class WW { internal static double P(Ruler ruler) { return ruler.V1; } }
    internal static class RR { internal static void L(Ruler ruler, double value) { ruler.V0 = value; } }
    internal static class TW { internal static double P(Ruler ruler) { return ruler.V0; } }
    internal static class AR { internal static void L(Ruler ruler, double value) { ruler.V1 = value; } }
    internal static class RW { internal static double? P(Ruler ruler) { return ruler.V; } }
    internal static class TR { internal static void L(Ruler ruler, double? value) { ruler.V = value; } }
    internal static class AW { internal static Ruler.WP P(Ruler ruler) { return ruler.Direction; } }
    internal static class WR { internal static void L(Ruler ruler, Ruler.WP value) { ruler.Direction = value; } }
}
