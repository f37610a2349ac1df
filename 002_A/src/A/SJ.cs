/*
 * Exposes localized strings named after timeline, curve-point and image commands as static
 * properties. Each property fetches its string through HQ.P().GetString, passing a name computed
 * by CA.P and the culture last stored through Culture. ResourceManager builds its own manager from
 * a base name also computed by CA.P. The string properties do not go through that manager.
 */
namespace A
{
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal sealed class SJ
	{

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal SJ()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// The manager is created on the first read and kept in the static field, so later
				// reads return the same instance.
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(CA.P(36042), typeof(SJ).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				// Null until set. The string properties read this field on every call, so a change
				// affects every later lookup at once.
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string Copy_as_Image
		{
			get
			{
				// Each read does a fresh lookup with nothing cached, so the result always follows
				// the current Culture value.
				return HQ.P().GetString(CA.P(36051), resourceCulture);
			}
		}

		internal static string Copy_Timeline
		{
			get
			{
				return HQ.P().GetString(CA.P(36078), resourceCulture);
			}
		}

		internal static string Copy_Timelines_as_Image
		{
			get
			{
				return HQ.P().GetString(CA.P(36105), resourceCulture);
			}
		}

		internal static string Delete_Curve_Point
		{
			get
			{
				return HQ.P().GetString(CA.P(36152), resourceCulture);
			}
		}

		internal static string Insert_Curve_Point
		{
			get
			{
				return HQ.P().GetString(CA.P(36189), resourceCulture);
			}
		}

		internal static string Load_Timeline
		{
			get
			{
				return HQ.P().GetString(CA.P(36226), resourceCulture);
			}
		}

		internal static string Lock_Curve_Point
		{
			get
			{
				return HQ.P().GetString(CA.P(36253), resourceCulture);
			}
		}

		internal static string Lock_Timeline
		{
			get
			{
				return HQ.P().GetString(CA.P(36286), resourceCulture);
			}
		}

		internal static string Paste_Timeline
		{
			get
			{
				return HQ.P().GetString(CA.P(36313), resourceCulture);
			}
		}

		internal static string Save_Image
		{
			get
			{
				return HQ.P().GetString(CA.P(36342), resourceCulture);
			}
		}

		internal static string Save_Timeline
		{
			get
			{
				return HQ.P().GetString(CA.P(36363), resourceCulture);
			}
		}

		internal static string Save_Timelines_as_Image
		{
			get
			{
				return HQ.P().GetString(CA.P(36390), resourceCulture);
			}
		}

		internal static string Single_Timeline_Options
		{
			get
			{
				return HQ.P().GetString(CA.P(36437), resourceCulture);
			}
		}

		internal static string Timelines_Options
		{
			get
			{
				return HQ.P().GetString(CA.P(36484), resourceCulture);
			}
		}
	}
}
