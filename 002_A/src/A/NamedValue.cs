/*
 * Holds a mutable record of a name, an integer value and an enabled flag, each exposed as a
 * read-write property over its own private field.
 */
namespace A
{
    #region NamedValue
    public sealed class NamedValue
    {
        private string name;
        private int value;
        private bool enabled;
        /// <summary>
        /// Leaves name null, value 0 and enabled false until the properties are set.
        /// </summary>
        public NamedValue() { }
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        public int Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
    }
    #endregion
}
