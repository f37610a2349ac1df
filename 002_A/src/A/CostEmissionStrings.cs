namespace A
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using SelbeZo.Controls;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal sealed class CostEmissionStrings
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal CostEmissionStrings()
        {    
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new ResourceManager(StringTable.Get(82859), typeof(CostEmissionStrings).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string CO2Emission
        {
            get { return CostEmissionStrings.ResourceManager.GetString(StringTable.Get(55997), resourceCulture); }
        }

        internal static string CO2EmissionRate
        {
            get { return CostEmissionStrings.ResourceManager.GetString(StringTable.Get(82868), resourceCulture); }
        }

        internal static string ConnectedLoad
        {
            get { return CostEmissionStrings.ResourceManager.GetString(StringTable.Get(82899), resourceCulture); }
        }

        internal static string ElectricityTariff
        {
            get { return CostEmissionStrings.ResourceManager.GetString(StringTable.Get(82926), resourceCulture); }
        }

        internal static string Emission
        {
            get { return CostEmissionStrings.ResourceManager.GetString(StringTable.Get(82961), resourceCulture); }
        }

        internal static string EmissionRate
        {
            get { return CostEmissionStrings.ResourceManager.GetString(StringTable.Get(82978), resourceCulture); }
        }

        internal static string EnergyCost
        {
            get { return CostEmissionStrings.ResourceManager.GetString(StringTable.Get(83003), resourceCulture); }
        }
        
        internal static string PowerConsumption
        {
            get { return CostEmissionStrings.ResourceManager.GetString(StringTable.Get(83024), resourceCulture); }
        }

        internal static string RoomArea
        {
            get { return CostEmissionStrings.ResourceManager.GetString(StringTable.Get(83057), resourceCulture); }
        }

        internal static string SaveProjectInformations
        {
            get { return CostEmissionStrings.ResourceManager.GetString(StringTable.Get(83074), resourceCulture); }
        }
        internal static string SpecificConnectedLoad
        {
            get { return CostEmissionStrings.ResourceManager.GetString(StringTable.Get(83121), resourceCulture); }
        }
    }
}
