using A;

namespace Vivaldi {
    using System.Reflection;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class EnergyStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal EnergyStrings() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(CA.P(84737), typeof(EnergyStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string All {
            get {
                return FG.P().GetString(CA.P(22674), resourceCulture);
            }
        }
        
        internal static string CO2Emmision {
            get {
                return FG.P().GetString(CA.P(84746), resourceCulture);
            }
        }
        
        internal static string CO2EmmisionPerArea {
            get {
                return FG.P().GetString(CA.P(84769), resourceCulture);
            }
        }
        
        internal static string CO2EmmisionRate {
            get {
                return FG.P().GetString(CA.P(84806), resourceCulture);
            }
        }
        
        internal static string CO2EmmisionRate2 {
            get {
                return FG.P().GetString(CA.P(84837), resourceCulture);
            }
        }
        
        internal static string Day {
            get {
                return FG.P().GetString(CA.P(84870), resourceCulture);
            }
        }
        
        internal static string ElectricityTariff {
            get {
                return FG.P().GetString(CA.P(82926), resourceCulture);
            }
        }
        
        internal static string EnergyCost {
            get {
                return FG.P().GetString(CA.P(83003), resourceCulture);
            }
        }
        
        internal static string EnergyTariff {
            get {
                return FG.P().GetString(CA.P(84877), resourceCulture);
            }
        }

        internal static string Month {
            get {
                return FG.P().GetString(CA.P(84902), resourceCulture);
            }
        }
        
        internal static string PowerConsumption {
            get {
                return FG.P().GetString(CA.P(83024), resourceCulture);
            }
        }
        
        internal static string PowerConsumptionPerArea {
            get {
                return FG.P().GetString(CA.P(84913), resourceCulture);
            }
        }
        
        internal static string RoomSize {
            get {
                return FG.P().GetString(CA.P(84960), resourceCulture);
            }
        }
        
        internal static string RoomSize2 {
            get {
                return FG.P().GetString(CA.P(84977), resourceCulture);
            }
        }
        
        internal static string Timeframe {
            get {
                return FG.P().GetString(CA.P(2268), resourceCulture);
            }
        }
        
        internal static string Undefined {
            get {
                return FG.P().GetString(CA.P(84996), resourceCulture);
            }
        }
        
        internal static string Week {
            get {
                return FG.P().GetString(CA.P(85015), resourceCulture);
            }
        }
        
        internal static string WholeDay {
            get {
                return FG.P().GetString(CA.P(85024), resourceCulture);
            }
        }
        
        internal static string Year {
            get {
                return FG.P().GetString(CA.P(85041), resourceCulture);
            }
        }
    }
}
