using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace A
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal sealed class VP
	{
		internal VP()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(VP.resourceMan, null))
				{
					VP.resourceMan = new ResourceManager(CA.P(7603), typeof(VP).Assembly);
				}
				return VP.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return VP.resourceCulture;
			}
			set
			{
				VP.resourceCulture = value;
			}
		}

		internal static string Group
		{
			get
			{
				return VP.ResourceManager.GetString(CA.P(7612), VP.resourceCulture);
			}
		}

		internal static string IlluminancePicking
		{
			get
			{
				return VP.ResourceManager.GetString(CA.P(7623), VP.resourceCulture);
			}
		}

		internal static string LuminancePicking
		{
			get
			{
				return VP.ResourceManager.GetString(CA.P(7660), VP.resourceCulture);
			}
		}

		internal static string NodeCannotBeEmpty
		{
			get
			{
				return VP.ResourceManager.GetString(CA.P(7693), VP.resourceCulture);
			}
		}

		internal static string Single
		{
			get
			{
				return VP.ResourceManager.GetString(CA.P(7728), VP.resourceCulture);
			}
		}

		internal static string StopPicking
		{
			get
			{
				return VP.ResourceManager.GetString(CA.P(7741), VP.resourceCulture);
			}
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}
