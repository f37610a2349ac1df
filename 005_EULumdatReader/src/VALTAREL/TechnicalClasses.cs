using System.Xml.Serialization;

namespace EULumdatReader.VALTAREL
{
    /// <summary>
    /// The mounting type of a product, as the element's text.
    /// </summary>
    public class MountingType
    {
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// The maintenance class of a product, as the element's text.
    /// </summary>
    public class MaintenanceClass
    {
        [XmlText]
        public string Value { get; set; }
    }
}
