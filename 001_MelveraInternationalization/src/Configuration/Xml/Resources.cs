/*
 * Root of translation.xml: a Resources element holding Messages and Controls wrapper elements,
 * whose items bind to Message and Control.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melvera.Internationalization.Configuration.Xml
{
    [Serializable]
    [XmlRoot(ElementName = "Resources")]
    public class Resources
    {
        private List<Control> controls;
        private List<Message> messages;

        [XmlArrayItem(ElementName = "Message")]
        public List<Message> Messages
        {
            get { return this.messages; }
            set { this.messages = value; }
        }

        [XmlArrayItem(ElementName = "Control")]
        public List<Control> Controls
        {
            get { return this.controls; }
            set { this.controls = value; }
        }
    }
}
