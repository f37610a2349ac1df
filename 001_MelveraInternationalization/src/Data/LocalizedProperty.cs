/*
 * Immutable pair of a control property name and the dictionary key that supplies its translated
 * value.
 */
namespace Melvera.Internationalization.Data
{
    internal class LocalizedProperty
    {
        private string name;
        private string value;

        public LocalizedProperty(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// This is a dictionary key, not display text.
        /// </summary>
        public string Value
        {
            get { return this.value; }
        }
    }
}
