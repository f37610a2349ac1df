using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace A
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal sealed class QP
	{
		internal QP()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(QP.resourceMan, null))
				{
					QP.resourceMan = new ResourceManager(CA.P(7199), typeof(QP).Assembly);
				}
				return QP.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return QP.resourceCulture;
			}
			set
			{
				QP.resourceCulture = value;
			}
		}

		internal static string CharacterNotAcceptable
		{
			get
			{
				return QP.ResourceManager.GetString(CA.P(7208), QP.resourceCulture);
			}
		}

		internal static string CurrentRoomSize
		{
			get
			{
				return QP.ResourceManager.GetString(CA.P(7253), QP.resourceCulture);
			}
		}

		internal static string FileNameCannotBeEmpty
		{
			get
			{
				return QP.ResourceManager.GetString(CA.P(7284), QP.resourceCulture);
			}
		}

		internal static string SingleFrames
		{
			get
			{
				return QP.ResourceManager.GetString(CA.P(7327), QP.resourceCulture);
			}
		}

		internal static string VideoFiles
		{
			get
			{
				return QP.ResourceManager.GetString(CA.P(7352), QP.resourceCulture);
			}
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}
