/*
 * Answers lookups on the loaded configuration through two levels of indirection. A message name or
 * control property first maps to a dictionary key. The LocalizedDictionary then maps that key and
 * the requested culture to text, falling back to the default entry. A missing message or control
 * yields null. The three collections are set in the constructor and never replaced.
 */
using System.Collections.Generic;
using Melvera.Internationalization.Data;

namespace Melvera.Internationalization.Configuration
{
    /// <summary>
    /// Represents an internatilized resource
    /// </summary>
    class InternatiolizedResource : IInternatiolizedResource
    {
        /// <summary>
        /// Keyed by top-level control name; each entry holds its properties and its named children.
        /// </summary>
        private readonly IDictionary<string, LocalizedControl> controls;
        private readonly LocalizedDictionary localizedDictionary;
        /// <summary>
        /// Maps a message name to its dictionary key (the value-ref attribute).
        /// </summary>
        private readonly IDictionary<string, string> messages;

        public InternatiolizedResource(LocalizedDictionary localizedDictionary, IDictionary<string, string> messages,
                                       IDictionary<string, LocalizedControl> controls)
        {
            this.localizedDictionary = localizedDictionary;
            this.messages = messages;
            this.controls = controls;
        }

        #region IInternatiolizedResource members

        /// <summary>
        /// Gets the localized message by resource key and culture info
        /// </summary>
        public string GetLocalizedMessage(string key, Culture culture)
        {
            // An unknown message name gives null; a known name whose key has no translation gets
            // the dictionary's fallback text instead.
            if (!this.messages.ContainsKey(key)) return null;

            return this.localizedDictionary[this.messages[key], culture];
        }

        /// <summary>
        /// Gets localized properties for a specified control
        /// </summary>
        public IDictionary<string, string> GetLocalizedPropertiesForControl(string controlName, Culture culture)
        {
            if (!this.controls.ContainsKey(controlName)) return null;

            IDictionary<string, string> localizedProperties;
            LocalizedControl localizedControl = this.controls[controlName];

            // A new map is built on each call, so callers may change it without touching the
            // stored definition; a property name listed twice for one control makes Add throw.
            localizedProperties = new Dictionary<string, string>();

            foreach (LocalizedProperty localizedProperty in localizedControl.Properties)
            {
                localizedProperties.Add(localizedProperty.Name,
                                        this.localizedDictionary[localizedProperty.Value, culture]);
            }

            return localizedProperties;
        }

		/// <summary>
		/// Gets localized properties for a specified sub control
		/// </summary>
        public IDictionary<string, string> GetLocalizedPropertiesForSubControl(string parentControlName, string subControlName, Culture culture)
		{
            IDictionary<string, string> localizedProperties;

            // Null is returned when either the parent or the child entry is missing, which lets
            // ComponentResourceManager skip that control.
            if (this.controls.ContainsKey(parentControlName))
            {
                LocalizedControl localizedControl = this.controls[parentControlName];
                if (localizedControl.ContainsControl(subControlName))
                {
                    LocalizedControl nestedControl = localizedControl.GetControlByName(subControlName);
                    localizedProperties = new Dictionary<string, string>();

                    foreach (LocalizedProperty localizedProperty in nestedControl.Properties)
                    {

                        localizedProperties.Add(localizedProperty.Name,
                                                this.localizedDictionary[localizedProperty.Value, culture]);
                    }

                    return localizedProperties;
                }
            }
			
			return null;	
		}
		#endregion

        private IDictionary<string, string> ConvertLocalizedPropertyToDictionary(IList<LocalizedProperty> properties)
        {
            IDictionary<string, string> localizedProperties = new Dictionary<string, string>();

            foreach (LocalizedProperty localizedProperty in properties)
            {
                localizedProperties.Add(localizedProperty.Name, localizedProperty.Value);
            }

            return localizedProperties;
        }

        #region IInternatiolizedResource Members


        /// <summary>
        /// Lists the supportted languages in the internatilized resource
        /// </summary>
        /// <returns></returns>
        public IList<Culture> GetSupportedLanguages()
        {
            // Only cultures with at least one stored entry are reported; default entries have no
            // culture and are not listed.
            return this.localizedDictionary.GetSupportedLanguages();
        }

        #endregion
    }
}
