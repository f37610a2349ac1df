using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace A
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal sealed class HP
	{
		internal HP()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(HP.resourceMan, null))
				{
					HP.resourceMan = new ResourceManager(CA.P(7373), typeof(HP).Assembly);
				}
				return HP.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return HP.resourceCulture;
			}
			set
			{
				HP.resourceCulture = value;
			}
		}

		internal static string Avg
		{
			get
			{
				return HP.ResourceManager.GetString(CA.P(7382), HP.resourceCulture);
			}
		}

		internal static string DeletePoint
		{
			get
			{
				return HP.ResourceManager.GetString(CA.P(7389), HP.resourceCulture);
			}
		}

		internal static string IlluminancesValues
		{
			get
			{
				return HP.ResourceManager.GetString(CA.P(7412), HP.resourceCulture);
			}
		}

		internal static string InsertActiveRegion
		{
			get
			{
				return HP.ResourceManager.GetString(CA.P(7449), HP.resourceCulture);
			}
		}

		internal static string InsertPoint
		{
			get
			{
				return HP.ResourceManager.GetString(CA.P(7486), HP.resourceCulture);
			}
		}

		internal static string LuminancesValues
		{
			get
			{
				return HP.ResourceManager.GetString(CA.P(7509), HP.resourceCulture);
			}
		}

		internal static string MainView
		{
			get
			{
				return HP.ResourceManager.GetString(CA.P(7542), HP.resourceCulture);
			}
		}

		internal static string Max
		{
			get
			{
				return HP.ResourceManager.GetString(CA.P(7559), HP.resourceCulture);
			}
		}

		internal static string RemoveActiveRegion
		{
			get
			{
				return HP.ResourceManager.GetString(CA.P(7566), HP.resourceCulture);
			}
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}
