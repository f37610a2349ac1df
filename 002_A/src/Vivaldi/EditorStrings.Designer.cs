using A;

namespace Vivaldi {
    using System.Reflection;
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class EditorStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal EditorStrings() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(CA.P(84728), typeof(EditorStrings).Assembly);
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

        internal static string Client {
            get {
                return UE.P().GetString(CA.P(71506), resourceCulture);
            }
        }
        
        internal static string Conditions {
            get {
                return UE.P().GetString(CA.P(71822), resourceCulture);
            }
        }
        
        internal static string Controlling {
            get {
                return UE.P().GetString(CA.P(71918), resourceCulture);
            }
        }
        
        internal static string CreateDynamicScene {
            get {
                return UE.P().GetString(CA.P(72035), resourceCulture);
            }
        }
        
        internal static string DaylightTimes {
            get {
                return UE.P().GetString(CA.P(71774), resourceCulture);
            }
        }
        
        internal static string DesignDetails {
            get {
                return UE.P().GetString(CA.P(71538), resourceCulture);
            }
        }
        
        internal static string DimmingScaling {
            get {
                return UE.P().GetString(CA.P(71666), resourceCulture);
            }
        }
        
        internal static string Editor {
            get {
                return UE.P().GetString(CA.P(71474), resourceCulture);
            }
        }
        
        internal static string ELILENI {
            get {
                return UE.P().GetString(CA.P(72093), resourceCulture);
            }
        }
        
        internal static string Evaluation {
            get {
                return UE.P().GetString(CA.P(69773), resourceCulture);
            }
        }
        
        internal static string General {
            get {
                return UE.P().GetString(CA.P(69758), resourceCulture);
            }
        }
        
        internal static string Images {
            get {
                return UE.P().GetString(CA.P(71632), resourceCulture);
            }
        }
        
        internal static string LENI {
            get {
                return UE.P().GetString(CA.P(71465), resourceCulture);
            }
        }
        
        internal static string LocalSettings {
            get {
                return UE.P().GetString(CA.P(13046), resourceCulture);
            }
        }
        
        internal static string LuxmateControl {
            get {
                return UE.P().GetString(CA.P(71584), resourceCulture);
            }
        }
        
        internal static string Power {
            get {
                return UE.P().GetString(CA.P(71398), resourceCulture);
            }
        }
        
        internal static string RoomLuxmateControl {
            get {
                return UE.P().GetString(CA.P(71716), resourceCulture);
            }
        }
        
        internal static string TimelineDetails {
            get {
                return UE.P().GetString(CA.P(71962), resourceCulture);
            }
        }
        
        internal static string TimelineSettings {
            get {
                return UE.P().GetString(CA.P(71864), resourceCulture);
            }
        }
        
        internal static string ToneMapping {
            get {
                return UE.P().GetString(CA.P(72127), resourceCulture);
            }
        }
    }
}
