using System.Globalization;


namespace Melvera.Internationalization
{
	/// <summary>
	/// Abstracts away a .Net CultureInfo. A Null value is an invariant culture.
	/// </summary>
	public abstract class Culture
	{
		/// <summary>
		/// Returns the English name of the culture
		/// </summary>
		public abstract string EnglishName { get; }

		/// <summary>
		/// Returns the native name of the culture
		/// </summary>
		public abstract string NativeName { get; }

		/// <summary>
		/// Returns the cultures name
		/// </summary>
		public abstract string Name { get; }

		/// <summary>
		/// Any name that CultureInfo rejects still yields a culture, a PlainCulture carrying the
		/// raw name, so dictionary files for unknown tags still load.
		/// </summary>
		public static Culture Create(string name)
		{
			try
			{
				return new CultureInfoCultureWrapper(new CultureInfo(name));
			}
			catch (System.Exception)
			{
				return new PlainCulture(name);
			}
		}

		/// <summary>
		/// Two cultures are equal when their Name values match, whatever the wrapper type, so a
		/// PlainCulture and a wrapped CultureInfo with the same name compare equal.
		/// </summary>
		public override bool Equals(object other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			if(!(other is Culture)) return false;

			Culture c = other as Culture;
			return Name == c.Name;
		}

		/// <summary>
		/// The hash comes from Name to stay consistent with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return this.Name.GetHashCode();
		}

	}
}
