// Stand-ins for the obfuscator's accessor, invoke and localisation proxies on the core classes,
// which are missing from the tree: each hands on to the member it wraps.
namespace A
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinToolbars;

    // OS: the render, tone-mapping and registration flags, the intensity-map size divisor and the
    // remembered translation.
    internal static class DK { internal static void P(OS os, bool value) { os.RequiresRender = value; } }
    internal static class LH { internal static bool L(OS os) { return os.RequiresRender; } }
    internal static class LK { internal static void P(OS os, bool value) { os.RequiresTonemapping = value; } }
    internal static class XH { internal static bool L(OS os) { return os.RequiresTonemapping; } }
    internal static class XK { internal static void P(OS os, bool value) { os.RequiresRegistration = value; } }
    internal static class SK { internal static void P(OS os, int value) { os.IntensityMapSizeDivisor = value; } }
    internal static class CK { internal static int P(OS os) { return os.IntensityMapSizeDivisor; } }
    internal static class IK { internal static void P(OS os, PointF value) { os.RememberedTranslation = value; } }

    // PP: the measurement-tape mode and the two fields of the ancestor-cache key PP.O.
    internal static class YT
    {
        internal static bool J(PP pp) { return pp.IsInMeasurementTapeMode; }
        internal static bool L(PP pp) { return pp.IsInMeasurementTapeMode; }
    }
    internal static class GT { internal static void P(PP pp, bool value) { pp.IsInMeasurementTapeMode = value; } }
    internal static class VR { internal static void P(ref PP.O key, int value) { key.Id = value; } }
    internal static class HR { internal static void P(ref PP.O key, SelbeZo.Data.NodeType value) { key.Type = value; } }
    internal static class ZT { internal static int P(ref PP.O key) { return key.Id; } }
    internal static class OT { internal static SelbeZo.Data.NodeType P(ref PP.O key) { return key.Type; } }

    // CC: the lock held while a scene is calculated from its scenario.
    internal static class QZ { internal static void P(CC cc, bool value) { cc.IsCalculatingSceneFromScenario = value; } }
    internal static class OE { internal static bool P(CC cc) { return cc.IsCalculatingSceneFromScenario; } }

    internal static class VE { internal static bool P(RL report) { return report.Transparency; } }
    internal static class OK { internal static void P(NL action, int index) { action(index); } }

    // CP: the project's date and name, then the client (GJ JP) and editor (GJ MP) contacts as
    // AP.OnSettingsChanged hands them on, GJ's O, H, Q, W, S, T taken as name, company, address,
    // phone, fax and e-mail (no caller shows which is which).
    internal static class IW { internal static void P(CP cp, DateTime value) { cp.Date = value; } }
    internal static class SW { internal static void P(CP cp, string value) { cp.Name = value; } }
    internal static class CW { internal static void P(CP cp, string value) { cp.ClientName = value; } }
    internal static class DW { internal static void P(CP cp, string value) { cp.ClientCompany = value; } }
    internal static class LW { internal static void P(CP cp, string value) { cp.ClientAddress = value; } }
    internal static class XW { internal static void P(CP cp, string value) { cp.ClientPhone = value; } }
    internal static class MW { internal static void P(CP cp, string value) { cp.ClientFax = value; } }
    internal static class JW { internal static void P(CP cp, string value) { cp.ClientEMail = value; } }
    internal static class PW { internal static void P(CP cp, string value) { cp.EditorName = value; } }
    internal static class FW { internal static void P(CP cp, string value) { cp.EditorCompany = value; } }
    internal static class UT { internal static void P(CP cp, string value) { cp.EditorAddress = value; } }
    internal static class NT { internal static void P(CP cp, string value) { cp.EditorPhone = value; } }
    internal static class BT { internal static void P(CP cp, string value) { cp.EditorFax = value; } }
    internal static class KT { internal static void P(CP cp, string value) { cp.EditorEMail = value; } }

    // Localisation: translated texts (UA: the key itself where there is none; D: null, which keeps a tool's caption) and control captions through JS.
    internal static class UA { internal static string P(string key) { return JS.GetLocalizedText(key) ?? key; } }
    internal static class D { internal static string P(string key) { return JS.GetLocalizedText(key); } }
    internal static class IR { internal static void P(Control control) { JS.LocalizeControl(control); } }
    internal static class JR { internal static void P(Control control, UltraToolbarsManager toolbarsManager) { JS.LocalizeToolsCaptions(control, toolbarsManager); } }

    /// <summary>
    /// The application version as "major.minor.build", the form LX compares project files with.
    /// </summary>
    internal static class FX
    {
        internal static string P
        {
            get { return typeof(FX).Assembly.GetName().Version.ToString(3); }
        }
    }

    /// <summary>
    /// The image-extension table PP builds on first use.
    /// </summary>
    internal static class LA
    {
        internal static Dictionary<string, int> D;

        /// <summary>
        /// The table's extensions are hidden texts (placeholders), so an image the table lacks is
        /// classed by what its readers accept: an RGBE header ("#?", as ZM.VJ reads HDR files) is
        /// the HDR entry 6, a file System.Drawing opens is a plain image (0).
        /// </summary>
        internal static bool K(string file, out int index)
        {
            index = -1;
            try
            {
                byte[] head = new byte[2];
                using (System.IO.FileStream stream = System.IO.File.OpenRead(file))
                {
                    stream.Read(head, 0, 2);
                }
                if (head[0] == '#' && head[1] == '?')
                {
                    index = 6;
                }
                else
                {
                    using (Image image = Image.FromFile(file))
                    {
                        index = 0;
                    }
                }
            }
            catch (Exception)
            {
            }
            return index >= 0;
        }

        /// <summary>
        /// The photometry extensions are hidden texts too: the photometry reader, which knows its
        /// formats (EULUMDAT, VALTAREL), decides; it reads nothing from other files and throws on a
        /// broken one, as loading it would.
        /// </summary>
        internal static bool T(string file)
        {
            return new EULumdatReader.LDTFile(file).Intensities.Count > 0;
        }
    }
}
