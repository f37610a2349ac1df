/*
 * XML binding for a Property element: name is the control property to set, and value-ref is the
 * dictionary key whose translation becomes its value.
 */
using System;
using System.Xml.Serialization;

namespace Melvera.Internationalization.Configuration.Xml
{
    [Serializable]
    public class Property
    {
        private string name;
        private string valueRef;

        [XmlAttribute(AttributeName = "name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [XmlAttribute(AttributeName = "value-ref")]
        public string ValueRef
        {
            get { return this.valueRef; }
            set { this.valueRef = value; }
        }

    }
}
