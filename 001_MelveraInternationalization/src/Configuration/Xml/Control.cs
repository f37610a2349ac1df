/*
 * XML binding for a top-level Control element: the name attribute is the lookup key, Properties
 * lists the properties to translate, and ChildControls lists the named child entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melvera.Internationalization.Configuration.Xml
{
    /// <summary>
    /// A form conatins controls
    /// </summary>
    [Serializable]
    public class Control
    {
        private List<ChildControl> childControls;
        private string name;
        private List<Property> properties;

        [XmlAttribute(AttributeName = "name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [XmlArrayItem(ElementName = "Property")]
        public List<Property> Properties
        {
            get { return this.properties; }
            set { this.properties = value; }
        }

		/// <summary>
		/// Serialized as a ChildControls element that wraps ChildControl items; each item becomes a
		/// child LocalizedControl keyed by its name.
		/// </summary>
		[XmlArrayItem(ElementName = "ChildControl")]
		public List<ChildControl> ChildControls
        {
			get { return this.childControls; }
			set { this.childControls = value; }
        }
    }
}
