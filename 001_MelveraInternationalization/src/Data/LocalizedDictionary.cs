/*
 * Stores translated strings by dictionary key and culture, plus defaults that belong to no
 * culture. A lookup tries the exact key and culture first, then the default for the key, then a
 * "PHRASE_" placeholder. Both stores keep the first value added for a key and ignore later ones;
 * the reader relies on this to let override files win.
 */
using System.Collections.Generic;
using System;


namespace Melvera.Internationalization.Data
{
	internal class LocalizedDictionary
	{
		private readonly IDictionary<string,string> defualtValues = new Dictionary<string, string>();
		private readonly IDictionary<DictionaryKey,string> entries = new Dictionary<DictionaryKey, string>();

        public LocalizedDictionary()
		{ }

		#region accessors

		/// <summary>
		/// Default indexer
		/// </summary>
        public string this[string key, Culture culture]
		{
			// Example: with the default OK = "OK" and a de entry OK = "Gut", asking for OK in de
			// gives "Gut", in fr gives "OK", and an unknown key Foo gives "PHRASE_Foo". The
			// culture must not be null, because the key's hash uses it.
			get
			{
				DictionaryKey dictionaryKey = new DictionaryKey(key, culture);
                if (entries.ContainsKey(dictionaryKey))
					return entries[dictionaryKey];
				else if (this.defualtValues.ContainsKey(key))
					return this.defualtValues[key];
				else
					return "PHRASE_" + key;
			}
		}

		/// <summary>
		/// Add a localized entry to collection
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		public void AddDefault(string key, string value)
		{
            if (!this.defualtValues.ContainsKey(key))
                this.defualtValues.Add(key, value);
		}

        /// <summary>
        /// Add a localized entry to collection
        /// </summary>
        /// <param name="key"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
		public void Add(string key, Culture culture, string value)
		{
			// A null culture marks a default entry, as produced for the default dictionary file.
			if(culture == null)
			{
				AddDefault(key, value);
				return;
			}

			DictionaryKey dictionaryKey = new DictionaryKey(key, culture);
			// A later value for an existing key and culture pair is ignored.
			if (!entries.ContainsKey(dictionaryKey))
			{
				entries.Add(new DictionaryKey(key, culture), value);
			}
		}


		#endregion

        /// <summary>
        /// Lists all the culture overrides located in the dictionary.
        /// </summary>
        /// <returns></returns>
        public IList<Culture> GetSupportedLanguages()
        {
            List<Culture> supportLanguages = new List<Culture>();
            IList<Culture> foundLanguages = new List<Culture>();

            foreach (DictionaryKey key in this.entries.Keys)
            {
                foundLanguages.Add(key.Culture);
            }


            // Duplicates are removed with Culture.Equals, which compares names, so two separate
            // Culture instances for "de" are listed once.
            foreach (Culture culture in foundLanguages)
            {
                if (supportLanguages.Find((info => info.Equals(culture))) == null)
                    supportLanguages.Add(culture);
            }

            return supportLanguages;
        }


        /// <summary>
        /// A key used by resource manager to index localized messages
        /// It is of <key, Culture> form
        /// </summary>
        private class DictionaryKey
        {
            private Culture culture;
            private string key;

            public DictionaryKey(string key, Culture culture)
            {
                this.key = key;
                this.culture = culture;
            }

            public string Key
            {
                get { return this.key; }
                set { this.key = value; }
            }

            public Culture Culture
            {
                get { return this.culture; }
                set { this.culture = value; }
            }

			public override int GetHashCode()
			{
				return key.GetHashCode() ^ culture.GetHashCode();
			}

            /// <summary>
            /// Equality compares the key and the culture name, matching GetHashCode because Culture
            /// hashes its Name; both need a non-null culture.
            /// </summary>
            public override bool Equals(object obj)
            {
                DictionaryKey d = obj as DictionaryKey;
                if (d == null) return false;

                return this.Key == d.Key && this.Culture.Name == d.Culture.Name;
            }
        }
    }
}
