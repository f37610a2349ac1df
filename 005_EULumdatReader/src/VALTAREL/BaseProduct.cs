/*
 * Holds a product's identity for XmlSerializer: an id read from an XML attribute, plus article
 * name, numbers and description elements that may be missing or empty.
 */
using System;

namespace EULumdatReader.VALTAREL
{
    public class BaseProduct
    {
        [System.Xml.Serialization.XmlAttribute()]
        public Int64 id { get; set; }
        public Nullable<string> ArticleName { get; set; }
        public Nullable<Int64> ArticleOrderNo { get; set; }
        public Nullable<Int64> ArticleEanNo { get; set; }
        public Nullable<Int64> ArticleCatNo { get; set; }
        public Nullable<string> ArticleDescription { get; set; }
    }
}
