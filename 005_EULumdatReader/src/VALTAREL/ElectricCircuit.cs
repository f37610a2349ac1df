/*
 * Maps a luminaire's electrical data for XmlSerializer. An ElectricCircuit holds power, voltage,
 * current and frequency values, plus a nested Dimming, a Lamp and a list of ElectricCircuitVariant
 * entries. DimmingCharacteristic is a pair of attributes. Every Nullable property uses this
 * namespace's own Nullable struct, so an element that is missing, empty, marked nil or unparseable
 * leaves the property without a value instead of failing the whole read.
 */
using System;
using System.Collections.Generic;

namespace EULumdatReader.VALTAREL
{
    public class ElectricCircuitVariant
    {
        /// <summary>
        /// Read from the XML attribute named default; a missing attribute leaves false.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("default")]
        public bool Default { get; set; }
        public Nullable<string> EC_ID { get; set; }
        public Nullable<string> LaMF_ID { get; set; }
        public Nullable<string> TypeLa { get; set; }
        public Nullable<string> Flux { get; set; }
        public Nullable<string> PLa { get; set; }
        public Nullable<string> CT { get; set; }
        public Nullable<string> GroupLa_ID { get; set; }
        public Nullable<string> TypeOD_ID { get; set; }
        public Nullable<string> ManLa { get; set; }
        public Nullable<string> DESCLaMan { get; set; }
        public Nullable<string> TypeDIMC_ID { get; set; }
        public Nullable<string> TypeDIMs { get; set; }
        public Nullable<string> TypeDescEN { get; set; }
    }
    public class DimmingCharacteristic
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string TypeDIMC { get; set; }
        [System.Xml.Serialization.XmlAttribute()]
        public string Name { get; set; }
    }
    public class Lamp
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string id { get; set; }
        /// <summary>
        /// The count is an attribute parsed as int, unlike the optional element values below.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public int amount { get; set; }
        public Nullable<string> LampTypeLBS { get; set; }
        public Nullable<string> LampTypeIlcos { get; set; }
        public Nullable<string> LampSocket { get; set; }
        public Nullable<string> LampTypeExtended { get; set; }
        public Nullable<string> ColorTemperature { get; set; }
        public Nullable<string> ColorTemperature1 { get; set; }
        public Nullable<string> ColorTemperature2 { get; set; }
        /// <summary>
        /// Numeric elements are parsed as double through ReadContentAs. Text that does not parse
        /// leaves HasValue false.
        /// </summary>
        public Nullable<double> NominalPower { get; set; }
        public Nullable<double> LampFlux { get; set; }
    }
    public class Dimming
    {
        public bool IsDimmable { get; set; }
        public Nullable<double> MinDimmingRange { get; set; }
        public Nullable<double> MaxDimmingRange { get; set; }
    }
    public class ElectricCircuit
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string id { get; set; }
        public Nullable<double> Power { get; set; }
        public Nullable<double> PowerLoss { get; set; }
        public Nullable<double> StandbyPower { get; set; }
        public Nullable<double> ChargingPower { get; set; }
        public Nullable<double> Lambda { get; set; }
        public Nullable<double> VoltRated1 { get; set; }
        public Nullable<double> VoltRated2 { get; set; }
        public Nullable<double> Current1 { get; set; }
        public Nullable<double> Current2 { get; set; }
        public Nullable<double> Frequence1 { get; set; }
        public Nullable<double> Frequence2 { get; set; }
        public Dimming Dimming { get; set; }
        public Lamp Lamp { get; set; }
        /// <summary>
        /// The variants come from a child element holding one item per variant. The list stays null
        /// when that element is absent.
        /// </summary>
        public List<ElectricCircuitVariant> ElectricCircuitVariants {get;set;}
    }
}
