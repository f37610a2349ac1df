/*
 * XML binding for a Message element: name is the key callers ask for, and value-ref names the
 * dictionary entry that holds the text for each culture.
 */
using System;
using System.Xml.Serialization;

namespace Melvera.Internationalization.Configuration.Xml
{
    /// <summary>
    /// a message from resource
    /// </summary>
    [Serializable]
    public class Message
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
