using System.Collections.Generic;
using Melvera.Internationalization.Data;

namespace Melvera.Internationalization
{
    /// <summary>
    /// Represents an internatilized resource
    /// </summary>
    public interface IInternatiolizedResource
    {
        /// <summary>
        /// Gets the localized message by resource key and culture info
        /// </summary>
        string GetLocalizedMessage(string key, Culture culture);


        /// <summary>
        /// Gets localized properties for a specified control
        /// </summary>
        IDictionary<string, string> GetLocalizedPropertiesForControl(string controlName, Culture culture);

        /// <summary>
        /// Gets localized properties for a specified sub control
        /// </summary>
        IDictionary<string, string> GetLocalizedPropertiesForSubControl(string parentControlName, string subControlName, Culture culture);

        /// <summary>
        /// Lists the supportted languages in the internatilized resource
        /// </summary>
        IList<Culture> GetSupportedLanguages();
    }
}
