/*
 * Supplies localized messages and labels from a second embedded resource table of this assembly.
 * The properties are named for luminaire change refusals and warnings, colour channel names,
 * colour temperature prompts and range errors, and trichromatic and luminance labels. It works the
 * same way as BI. The ResourceManager property creates the manager on first access and caches it
 * statically. Every string property reads one key with the culture held in Culture, so all texts
 * follow one shared culture setting.
 */
namespace A
{
   [global::System.Diagnostics.DebuggerNonUserCode, global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Runtime.CompilerServices.CompilerGenerated]
   internal sealed class NI
   {
      /// <summary>
      /// Shared by all properties and created lazily on the first read of ResourceManager, after
      /// which the same instance is returned.
      /// </summary>
      private static global::System.Resources.ResourceManager resourceMan;

      /// <summary>
      /// Null until Culture is set. With null, lookups use the calling thread's current UI culture.
      /// </summary>
      private static global::System.Globalization.CultureInfo resourceCulture;

      [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Resources.ResourceManager ResourceManager
      {
         get
         {
            // The manager is built only when the cache is still empty, against this class's own
            // assembly, so its table is looked up there.
            if (object.ReferenceEquals(NI.resourceMan, null))
            {
               global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(CA.P(131339), typeof(NI).Assembly);
               NI.resourceMan = resourceManager;
            }
            return NI.resourceMan;
         }
      }

      /// <summary>
      /// Setting this changes the language of every later read from this class. Strings read before
      /// the change keep their old text.
      /// </summary>
      [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Globalization.CultureInfo Culture
      {
         get
         {
            return NI.resourceCulture;
         }
         set
         {
            NI.resourceCulture = value;
         }
      }

      /// <summary>
      /// Each property performs a fresh lookup on every read, so a Culture change shows up the next
      /// time the text is fetched.
      /// </summary>
      internal static string CannotChangeChannelsNumber
      {
         get
         {
            // Returns null when the key exists for no culture in the fallback chain, so callers
            // that format or show the text get null, not an empty string.
            return ResourceManager.GetString(CA.P(131348), NI.resourceCulture);
         }
      }

      internal static string CannotChangeLuminaire
      {
         get
         {
            return ResourceManager.GetString(CA.P(131401), NI.resourceCulture);
         }
      }

      internal static string CannotChangeLuminaireDimmable
      {
         get
         {
            return ResourceManager.GetString(CA.P(131444), NI.resourceCulture);
         }
      }

      internal static string ChangeLuminaireType
      {
         get
         {
            return ResourceManager.GetString(CA.P(131503), NI.resourceCulture);
         }
      }

      internal static string ChangeLuminaireTypeFailed
      {
         get
         {
            return ResourceManager.GetString(CA.P(131542), NI.resourceCulture);
         }
      }

      internal static string ColourBlue
      {
         get
         {
            return ResourceManager.GetString(CA.P(131593), NI.resourceCulture);
         }
      }

      internal static string ColourGreen
      {
         get
         {
            return ResourceManager.GetString(CA.P(131614), NI.resourceCulture);
         }
      }

      internal static string ColourRed
      {
         get
         {
            return ResourceManager.GetString(CA.P(131637), NI.resourceCulture);
         }
      }

      internal static string DefaultColorTemperatureName
      {
         get
         {
            return ResourceManager.GetString(CA.P(131656), NI.resourceCulture);
         }
      }

      internal static string EnterProperTempValue
      {
         get
         {
            return ResourceManager.GetString(CA.P(131711), NI.resourceCulture);
         }
      }

      /// <summary>
      /// Read like the others. It is only a string, and it does not itself warn or block anything.
      /// </summary>
      internal static string LuminaireDimmableChangeWarning
      {
         get
         {
            return ResourceManager.GetString(CA.P(131752), NI.resourceCulture);
         }
      }

      internal static string LuminanceY
      {
         get
         {
            return ResourceManager.GetString(CA.P(131813), NI.resourceCulture);
         }
      }

      internal static string New
      {
         get
         {
            return ResourceManager.GetString(CA.P(124241), NI.resourceCulture);
         }
      }

      /// <summary>
      /// Only the text is stored here. The temperature range itself is checked, if at all, where
      /// this message is used.
      /// </summary>
      internal static string TemperatureValueOutOfRange
      {
         get
         {
            return ResourceManager.GetString(CA.P(131834), NI.resourceCulture);
         }
      }

      /// <summary>
      /// The X and Y trichromatic labels come from two separate keys, so each can be translated on
      /// its own.
      /// </summary>
      internal static string TrichromaticValueX
      {
         get
         {
            return ResourceManager.GetString(CA.P(131887), NI.resourceCulture);
         }
      }

      internal static string TrichromaticValueY
      {
         get
         {
            return ResourceManager.GetString(CA.P(131924), NI.resourceCulture);
         }
      }

      internal static string UserSpecific
      {
         get
         {
            return ResourceManager.GetString(CA.P(131961), NI.resourceCulture);
         }
      }

      /// <summary>
      /// Instances carry no state; every member is static and reached through the class name.
      /// </summary>
      internal NI()
      {
      }
   }
}
