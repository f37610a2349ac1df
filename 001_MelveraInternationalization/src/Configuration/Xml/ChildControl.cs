/*
 * XML binding for a named child entry inside a Control definition; it carries its own Property
 * list and has no children of its own.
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
	public class ChildControl
	{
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
	}
}
