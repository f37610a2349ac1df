/*
 * Gives typed access to localized strings kept in an embedded resource table of this assembly. The
 * ResourceManager property builds a manager on first read and caches it in a static field. Each
 * string property then looks up one key through that manager, using the culture held in Culture.
 * Setting Culture changes the language of every later lookup, and leaving it null lets the manager
 * fall back to the current UI culture.
 */
namespace A
{
   [global::System.Diagnostics.DebuggerNonUserCode, global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), global::System.Runtime.CompilerServices.CompilerGenerated]
   internal sealed class BI
   {
      /// <summary>
      /// Shared by every lookup and created only once, on the first read of ResourceManager.
      /// </summary>
      private static global::System.Resources.ResourceManager resourceMan;

      /// <summary>
      /// Null until a caller assigns Culture.
      /// </summary>
      private static global::System.Globalization.CultureInfo resourceCulture;

      [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Resources.ResourceManager ResourceManager
      {
         get
         {
            // The manager is built only on the first read, against this class's assembly, and
            // later reads return the cached instance.
            if (object.ReferenceEquals(BI.resourceMan, null))
            {
               global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(CA.P(131232), typeof(BI).Assembly);
               BI.resourceMan = resourceManager;
            }
            return BI.resourceMan;
         }
      }

      /// <summary>
      /// A value set here applies to all properties below from the next read on. It does not clear
      /// anything already read.
      /// </summary>
      [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Globalization.CultureInfo Culture
      {
         get
         {
            return BI.resourceCulture;
         }
         set
         {
            BI.resourceCulture = value;
         }
      }

      internal static string DemoError
      {
         get
         {
            // GetString returns null when the key is not found for the culture or any culture it
            // falls back to.
            return ResourceManager.GetString(CA.P(131241), BI.resourceCulture);
         }
      }

      internal static string DemoInformation
      {
         get
         {
            return ResourceManager.GetString(CA.P(131260), BI.resourceCulture);
         }
      }

      internal static string InitMessage
      {
         get
         {
            return ResourceManager.GetString(CA.P(131291), BI.resourceCulture);
         }
      }

      internal static string LicenseError
      {
         get
         {
            return ResourceManager.GetString(CA.P(131314), BI.resourceCulture);
         }
      }

      internal static string LicenseExpired
      {
         get
         {
            return ResourceManager.GetString(CA.P(7803), BI.resourceCulture);
         }
      }

      /// <summary>
      /// Instances carry no state, because every member is static.
      /// </summary>
      internal BI()
      {
      }
   }
}
