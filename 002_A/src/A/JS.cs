/*
 * Applies translated text to Windows Forms controls and toolbar tools. The culture-based methods
 * use the Melvera.Internationalization resource managers with culture HD.W.H.DX. The
 * designer-style methods read an entry named after the control from a
 * System.ComponentModel.ComponentResourceManager. The culture walk and the one-level walk do not
 * descend into children of type J; they call PJP on them instead. The recursive walk visits every
 * descendant and does not call PJP.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Text;
using Melvera.Internationalization;
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Forms;

namespace A
{
	internal static class JS
	{
		/// <summary>
		/// Each tool key is cleaned and combined with the control's type name into a lookup key.
		/// The caption is replaced only when D.P returns non-null; otherwise the existing caption,
		/// or the one set just below, stays.
		/// </summary>
		public static void LocalizeToolsCaptions(Control control, UltraToolbarsManager toolbarsManager)
		{
			string controlName = control.GetType().Name;

			foreach (ToolBase tool in toolbarsManager.Tools)
			{
				string strUsedToolName = tool.Key.Replace(CA.P(46080), "");

				// This key gets its caption set to the same string before the lookup, so it keeps
				// a caption even when the lookup returns null.
				if(strUsedToolName == CA.P(94006))
				{
					tool.SharedProps.Caption = CA.P(94006);
				}

				StringBuilder sb = new StringBuilder(String.Format(CA.P(69794), controlName, strUsedToolName));

				// Spaces become underscores so the composed key contains none; a second
				// substitution follows.
				sb.Replace(' ', '_');
				sb.Replace(CA.P(13139), CA.P(41089));

				strUsedToolName = sb.ToString();

				string localizedCaption = D.P(strUsedToolName);

				if (localizedCaption != null)
				{
					tool.SharedProps.Caption = localizedCaption;
				}
			}
		}

		///////////////////////////////////////////////////////////////////
		/// Наложение переводов на управляющие элементы дизайнера форм ///
		///////////////////////////////////////////////////////////////////
		public static void LocalizeControl(Control control)
		{
			// The resources are applied to control itself first, then its children are walked; a J
			// child gets PJP and its subtree is left to it.
			Culture cultureObj = Culture.Create(HD.W.H.DX);
			Melvera.Internationalization.ComponentResourceManager comRes = new Melvera.Internationalization.ComponentResourceManager();
			comRes.ApplyResource(control, cultureObj);

			foreach (Control subControl in control.Controls)
			{
				if(subControl is J)
				{
					(subControl as J).PJP();
				}
				else
					JS.LocalizeControl(subControl);
			}
		}

		public static void LocalizeControl(Control parentControl, Control control)
		{
			Culture cultureObj = Culture.Create(HD.W.H.DX);
			Melvera.Internationalization.ComponentResourceManager comRes = new Melvera.Internationalization.ComponentResourceManager();
			comRes.ApplyResourceForSubControls(parentControl.GetType().Name, control, cultureObj);
		}

		public static void ApplyLocalizedText(Control control, System.ComponentModel.ComponentResourceManager resources)
		{
			// Captured so that localizing a TimeSpanPicker24h leaves its displayed time alone: its
			// Text is read here and restored after the resource is applied.
			SelbeZo.Controls.TimeSpanPicker24h tsp24h = control as SelbeZo.Controls.TimeSpanPicker24h;


			string strBeforeText = null;

			if (tsp24h != null)
			{
				strBeforeText = tsp24h.Text;
			}

			// The key is the control's Name plus a fixed suffix; a missing entry gives null and
			// leaves Text unchanged.
			string resource = resources.GetString(control.Name + CA.P(63754));

			if (resource != null)
			{
				control.Text = resource;
			}

			if (tsp24h != null)
			{
				tsp24h.Text = strBeforeText;
			}
		}

		public static void ApplyLocalizedTextToChildControls(Control control)
		{
			// Resources are looked up for the control's own type, so the entries must sit in that
			// type's resource file.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(control.GetType());
			ApplyLocalizedTextToChildControls(control, resources);
		}

		public static void ApplyLocalizedTextToChildControls(Control control, System.ComponentModel.ComponentResourceManager resources)
		{
			// Layout is suspended so the container lays out once at ResumeLayout. Only direct
			// children are handled here; grandchildren are not visited.
			control.SuspendLayout();

			foreach (Control subControl in control.Controls)
			{
				ApplyLocalizedText(subControl, resources);

				if(subControl is J)
				{
					(subControl as J).PJP();
				}
			}

			control.ResumeLayout();
		}

		public static string GetLocalizedText(String key)
		{
			// When F.L() is true, the key itself is returned untranslated.
			if(F.L())
				return key;

			Culture cultureObj = Culture.Create(HD.W.H.DX);
			MessageResourceManager mrm = new MessageResourceManager();
			return mrm.GetLocalizedMessage(key, cultureObj);
		}

		public static string GetLocalizedProperty(string parentControlName, string childControlName, string propertyName)
		{
			Culture cultureObj = Culture.Create(HD.W.H.DX);
			Melvera.Internationalization.ComponentResourceManager comRes = new Melvera.Internationalization.ComponentResourceManager();
			return comRes.GetPropertyValueForSubControl(parentControlName, childControlName, propertyName, cultureObj);
		}

		public static void ApplyLocalizedTextToChildControlsRecursively(Control control, System.ComponentModel.ComponentResourceManager resources)
		{
			// Each level suspends its own layout, and the control's own text is set before its
			// children are visited.
			control.SuspendLayout();			
			ApplyLocalizedText(control, resources);

			foreach (Control subControl in control.Controls)
			{
				ApplyLocalizedTextToChildControlsRecursively(subControl, resources);
			}

			control.ResumeLayout();
		}
	}
}
