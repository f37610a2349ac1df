/*
 * Maps certificates for XmlSerializer. Each CertType has an id attribute and optional name and
 * class elements, and its picture is kept out of XML. Certificates is a list of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EULumdatReader.VALTAREL
{
    public class CertType
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string id { get; set; }
        public Nullable<string> CertName { get; set; }
        public Nullable<string> CertClass { get; set; }
        [System.Xml.Serialization.XmlIgnore()]
        public Image CertPicto { get; set; }
    }
    public class Certificates : List<CertType>
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string id { get; set; }
    }
}
