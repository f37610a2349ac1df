using System;
using System.Windows.Forms;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    // The energy and CO2 panel under the names the chart panel uses, and the panel's own names for
    // the project: the figures come from the core's energy calculation (A.FI, EnergyStatus).
    public partial class EnergyAndCOInformations
    {
        public bool DEP { get { return DisplayEnergyAndCOInformationsStringInUI; } set { DisplayEnergyAndCOInformationsStringInUI = value; } }
        public bool XEP { get { return DisplayPowerPointReportStyle; } set { DisplayPowerPointReportStyle = value; } }
        public void AEP(int nodeId) { DisplayEnergyAndCOInfoForSelectedID(nodeId); }
        public string REP() { return ToStringScaled(); }
        public string TEP() { return DetablillaText(); }
        public void PJP() { LocalizeUI(); }

        // The same members under the energy balance panel's (EnergyPanel) names.
        public bool AlleAktiv { get { return DEP; } set { DEP = value; } }
        public bool Eingebettet { get { return XEP; } set { XEP = value; } }
        public void KeySetzen(int nodeId) { AEP(nodeId); }
        public string CopyString() { return REP(); }
        public string Tooltipstring() { return TEP(); }
        public void RefreshLanguage() { PJP(); }
    }

    /// <summary>The chart panel under the name the main form uses for relocalising it.</summary>
    internal static class ChartPanelNames
    {
        public static void LJ(this ChartPanel panel) { panel.UpdateLanguage(); }
    }

    /// <summary>
    /// The figures of a scene (or luminaire) from A.FI: the four columns are the periods day, week,
    /// month and year; the five rows are energy, primary energy (CO2), energy per area, cost
    /// (primary energy of the tariffs) and primary energy per area, as the report (A.RL) fills them.
    /// </summary>
    internal sealed class MyAsuroCalculator
    {
        public enum AsuroDataCategory { Heating, Cooling, Lighting, SCSystem }

        private readonly A.FI energy;

        public MyAsuroCalculator(int nodeId, bool reportMode)
        {
            // As in the report: only a static scene counts its luminaires without control sources.
            energy = new A.FI(nodeId, A.PP.JM.LM(nodeId) == NodeType.StaticScene);
        }

        private static A.FI.ZS Period(AsuroDataCategory category) { return (A.FI.ZS)(int)category; }

        public double GetEnergyResult(AsuroDataCategory category) { return energy.PP(Period(category)); }
        public double GetCO2Result(AsuroDataCategory category) { return energy.XP(Period(category)); }
        public double GetWaterResult(AsuroDataCategory category) { return energy.JP(Period(category)); }
        public double GetFinancialResult(AsuroDataCategory category) { return energy.MP(Period(category)); }
        public double GetComfortResult(AsuroDataCategory category) { return energy.LP(Period(category)); }
    }

    /// <summary>MyProject.MyAsuroData: the project's energy settings (A.PP.JM.IM) and rooms.</summary>
    internal static class MyProject
    {
        public static readonly Data MyAsuroData = new Data();

        /// <summary>The panel relocalises through PJP; no separate language event is raised.</summary>
        public static event EventHandler<LanguageChangedEventArgs> LanguageChanged { add { } remove { } }

        public sealed class Data
        {
            public readonly Settings MyProjectSettings = new Settings();
            public readonly NodeManager MyNodeManager = new NodeManager();

            public int GetParentNodeID(int id, NodeType type) { return A.PP.JM.CM(id, type); }
            public Room GetSelectedRoom(int id) { A.W settings = A.PP.JM.AM(id); return settings == null ? null : new Room(id, settings); }
            /// <summary>The core has no spaces inside rooms.</summary>
            public Space GetSelectedSpace(int id) { return null; }
        }

        public sealed class Settings
        {
            /// <summary>The factor A.FI multiplies consumption with for primary energy.</summary>
            public float PrimaryEnergyFactor { get { return A.PP.JM.IM.IP.Q; } }
            /// <summary>The country whose tariffs apply.</summary>
            public string EnergySource { get { return A.PP.JM.IM.IP.T; } }
            /// <summary>The project has no building module grid.</summary>
            public readonly Dimensions ModuleSize = new Dimensions();
        }

        public sealed class Dimensions
        {
            public float Length;
            public float Width;
        }

        public sealed class NodeManager
        {
            public readonly ProjectNode MyProjectNode = new ProjectNode();
        }

        public sealed class ProjectNode
        {
            /// <summary>The factor of the tariffs (A.FI's statistics factor).</summary>
            public float EnergyCoefficient { get { return A.PP.JM.IM.RP.D; } }
        }
    }

    internal sealed class Space
    {
    }

    internal static class AppProject
    {
        /// <summary>The program runs one project; no clone of it exists.</summary>
        public static bool IsClonedMode() { return false; }
    }

    internal static class AppEvents
    {
        /// <summary>A project was loaded or made new (A.PP's loaded event).</summary>
        public static event EventHandler<EventArgs> PostFinishNewProject { add { A.PP.JM.RJ += value; } remove { A.PP.JM.RJ -= value; } }
    }

    internal static class FileWriter
    {
        public const string m_Delim = "\t";
    }

    internal static class FileNames
    {
        public const string EnergyInformationCategoryKey = "Energy\t";
        public const string CO2InformationCategoryKey = "CO2\t";
        public const string WaterInformationCategoryKey = "EnergyPerArea\t";
        public const string FinancialInformationCategoryKey = "Cost\t";
        public const string ComfortInformationCategoryKey = "CO2PerArea\t";
        public const string EnergySourceKey = "EnergySource\t";
        public const string CorrectionCoefficientKey = "Coefficient\t";
        public const string ScaleTypeKey = "Scale\t";
    }

    internal static class MyLanguage
    {
        public static void LocalizeControls(Control control) { A.JS.LocalizeControl(control); }
    }

    internal enum LanguageID { English }

    internal sealed class LanguageChangedEventArgs : EventArgs
    {
        public LanguageID NewLanguageID { get; set; }
    }
}
