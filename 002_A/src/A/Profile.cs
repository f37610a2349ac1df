/*
 * AJ is a plain record of a name, category, description, float value, default flag and file name.
 * Each is read and written through a property, with no checks and no derived values.
 */
namespace A
{
    public sealed partial class AJ
    {
        private string name;

        private string category;

        private float value;

        private bool isDefault;

        private string fileName;

        private string description;

        /// <summary>
        /// Only description gets a start value, the empty string. Name, category and fileName start
        /// null, value starts at 0 and isDefault at false, so readers of those strings must allow
        /// null.
        /// </summary>
        public AJ()
        {
            this.description = "";
        }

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

        public string Category
        {
            get
            {
                return this.category;
            }
            set
            {
                this.category = value;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        public float Value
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

        /// <summary>
        /// Setting IsDefault on one instance does not clear it on any other, and nothing here keeps
        /// it unique.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return this.isDefault;
            }
            set
            {
                this.isDefault = value;
            }
        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }
    }
}
