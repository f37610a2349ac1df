/*
 * Maps a photometry element: an id attribute plus content type, file and data strings.
 */
namespace EULumdatReader.VALTAREL
{
    public class Photometry
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string id { get; set; }
        public string ContentType { get; set; }
        public string File { get; set; }
        public string Data { get; set; }
    }
}
