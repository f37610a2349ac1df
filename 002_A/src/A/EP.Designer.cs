using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace A
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal sealed class EP
	{
		internal EP()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(EP.resourceMan, null))
				{
					EP.resourceMan = new ResourceManager(CA.P(7764), typeof(EP).Assembly);
				}
				return EP.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return EP.resourceCulture;
			}
			set
			{
				EP.resourceCulture = value;
			}
		}

		internal static string FormName
		{
			get
			{
				return EP.ResourceManager.GetString(CA.P(7773), EP.resourceCulture);
			}
		}

		internal static string Import
		{
			get
			{
				return EP.ResourceManager.GetString(CA.P(7790), EP.resourceCulture);
			}
		}

		internal static string LicenseExpired
		{
			get
			{
				return EP.ResourceManager.GetString(CA.P(7803), EP.resourceCulture);
			}
		}

		internal static string LicenseNotValid
		{
			get
			{
				return EP.ResourceManager.GetString(CA.P(7832), EP.resourceCulture);
			}
		}

		internal static string Registered
		{
			get
			{
				return EP.ResourceManager.GetString(CA.P(7863), EP.resourceCulture);
			}
		}

		internal static string WrongLicenseNumber
		{
			get
			{
				return EP.ResourceManager.GetString(CA.P(7884), EP.resourceCulture);
			}
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}
