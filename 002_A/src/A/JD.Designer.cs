namespace A {
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Reflection;
	using System.Resources;
	using System.Runtime.CompilerServices;


	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
	internal sealed class JD {

		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal JD() {
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager {
			get {
				if (ReferenceEquals(JD.resourceMan, null)) {
					JD.resourceMan = new ResourceManager(CA.P(84556), typeof(JD).Assembly);
				}
				return JD.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture {
			get {
				return JD.resourceCulture;
			}
			set {
				JD.resourceCulture = value;
			}
		}

		internal static string Copy_as_Image {
			get {
				return BE.P().GetString(CA.P(36051), JD.resourceCulture);
			}
		}

		internal static string Delete_Point {
			get {
				return BE.P().GetString(CA.P(84565), JD.resourceCulture);
			}
		}

		internal static string Insert_Point {
			get {
				return BE.P().GetString(CA.P(84590), JD.resourceCulture);
			}
		}

		internal static string Save_Image {
			get {
				return BE.P().GetString(CA.P(36342), JD.resourceCulture);
			}
		}

		internal static string Viewport_options {
			get {
				return BE.P().GetString(CA.P(84615), JD.resourceCulture);
			}
		}
	}
}
