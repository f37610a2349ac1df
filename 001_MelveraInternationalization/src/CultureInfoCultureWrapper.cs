/*
 * Exposes a .NET CultureInfo through Culture; Name, which Culture equality and hashing use, is the
 * CultureInfo name.
 */
using System.Globalization;

namespace Melvera.Internationalization
{
	/// <summary>
	/// Wraps a CultureInfo as a Culture
	/// </summary>
	public class CultureInfoCultureWrapper : Culture
	{
		private CultureInfo cultureInfo;

		public CultureInfoCultureWrapper(CultureInfo cultureInfo)
		{
			this.cultureInfo = cultureInfo;
		}

		#region Culture Members
	
		public override string EnglishName
		{
			// DisplayName is given in the language of the installed .NET resources, not always
			// English.
			get { return this.cultureInfo.DisplayName; }
		}
	
		public override string NativeName
		{
			get { return this.cultureInfo.NativeName; }
		}
	
		public override string Name
		{
			get { return this.cultureInfo.Name; }
		}

		#endregion
	}
}
