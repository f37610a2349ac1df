namespace A
{
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal sealed class PS
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal PS()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(CA.P(125764), typeof(PS).Assembly);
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
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string chartPanel
		{
			get
			{
				return ResourceManager.GetString(CA.P(94468), resourceCulture);
			}
		}

		internal static string controlPanel
		{
			get
			{
				return ResourceManager.GetString(CA.P(94408), resourceCulture);
			}
		}

		internal static string eliEvaluationPanel
		{
			get
			{
				return ResourceManager.GetString(CA.P(94348), resourceCulture);
			}
		}

		internal static string eliLeniStampPanel
		{
			get
			{
				return ResourceManager.GetString(CA.P(94433), resourceCulture);
			}
		}

		internal static string eliRequirementsPanel
		{
			get
			{
				return ResourceManager.GetString(CA.P(90704), resourceCulture);
			}
		}

		internal static string energyPanel
		{
			get
			{
				return ResourceManager.GetString(CA.P(94385), resourceCulture);
			}
		}

		internal static string evaluationPanel
		{
			get
			{
				return ResourceManager.GetString(CA.P(94489), resourceCulture);
			}
		}

		internal static string informationPanel
		{
			get
			{
				return ResourceManager.GetString(CA.P(94288), resourceCulture);
			}
		}

		internal static string mainPanel
		{
			get
			{
				return ResourceManager.GetString(CA.P(94520), resourceCulture);
			}
		}

		internal static string timelinePanel
		{
			get
			{
				return ResourceManager.GetString(CA.P(94321), resourceCulture);
			}
		}

		internal static string treePanel
		{
			get
			{
				return ResourceManager.GetString(CA.P(90745), resourceCulture);
			}
		}
	}
}
