namespace A
{
   [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCode]
   internal sealed class UI
   {
      private static global::System.Resources.ResourceManager resourceMan;

      private static global::System.Globalization.CultureInfo resourceCulture;

      [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Resources.ResourceManager ResourceManager
      {
         get
         {
            if (object.ReferenceEquals(UI.resourceMan, null))
            {
               global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(CA.P(131986), typeof(UI).Assembly);
               UI.resourceMan = resourceManager;
            }
            return UI.resourceMan;
         }
      }

      [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Globalization.CultureInfo Culture
      {
         get
         {
            return UI.resourceCulture;
         }
         set
         {
            UI.resourceCulture = value;
         }
      }

      internal static string Ends
      {
         get
         {
            return ResourceManager.GetString(CA.P(131995), UI.resourceCulture);
         }
      }

      internal static string Expired
      {
         get
         {
            return ResourceManager.GetString(CA.P(132004), UI.resourceCulture);
         }
      }

      internal UI()
      {
      }
   }
}
