/*
 * Maps the operating-mode part of the XML. An OperatingMode carries identifying attributes, an
 * optional power, a light distribution type and a list of Leo entries. Each Leo pairs an electric
 * circuit with a photometry through Reference objects, which name their target by its ref
 * attribute and flag whether it is the default.
 */
using System;
using System.Collections.Generic;

namespace EULumdatReader.VALTAREL
{
    public class Reference
    {
        [System.Xml.Serialization.XmlAttribute("ref")]
        public String refId { get; set; }
        [System.Xml.Serialization.XmlAttribute("default")]
        public Boolean isDefault { get; set; }
    }
    public class Leo
    {
        [System.Xml.Serialization.XmlAttribute()]
        public String id { get; set; }
        [System.Xml.Serialization.XmlAttribute("default")]
        public Boolean isDefault { get; set; }
        public Reference ElectricCircuit { get; set; }
        public Reference Photometry { get; set; }
    }
    public class LightDistributionType
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string TypeLDC { get; set; }
    }
    public class OperatingMode
    {
        [System.Xml.Serialization.XmlAttribute()]
        public Int64 id { get; set; }
        [System.Xml.Serialization.XmlAttribute()]
        public String name { get; set; }
        [System.Xml.Serialization.XmlAttribute()]
        public String shortname { get; set; }
        [System.Xml.Serialization.XmlAttribute("default")]
        public Boolean isDefault { get; set; }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean selected {get;set;}

        /// <summary>
        /// Uses this namespace's Nullable, so a missing or unparseable power leaves HasValue false.
        /// </summary>
        public Nullable<Double> Power { get; set; }
        public LightDistributionType LightDistributionType { get; set; }
        /// <summary>
        /// Stays null when no Leos element is present.
        /// </summary>
        public List<Leo> Leos { get; set; }
    }
}
