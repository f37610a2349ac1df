/*
 * Stands in for System.Nullable inside this namespace, so every Nullable<T> here resolves to it,
 * including Nullable<string>, which System.Nullable does not allow. It only reads from XML: a nil
 * attribute, an empty element, or content that fails to parse leaves HasValue false. Writing
 * throws. The implicit conversion lets plain values be assigned directly.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace EULumdatReader.VALTAREL
{
    public struct Nullable<T> : IXmlSerializable
    {
        private T value;
        private bool hasValue;
        public override string ToString()
        {
            if (!hasValue)
            {
                return "(null)";
            }
            // With no value this returns "(null)" rather than an empty string.
            return value.ToString();
        }
        private Nullable(T value)
        {
            this.hasValue = true;
            this.value = value;
        }
        public bool HasValue
        {
            get { return hasValue; }
        }
        public T Value
        {
            // Returns default(T) when HasValue is false.
            get { return value; }
        }
        
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Only an attribute literally named nil with the text "true" counts as null.
            if (reader.GetAttribute("nil") == "true")
            {
                ReadNullValue();            
            }
            else
            {
                ReadNonNullValue(reader);
            }
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Any XmlSerializer write of an object containing one of these properties fails here.
            throw new NotSupportedException();
        }

        private void ReadNullValue()
        {
            hasValue = false;
        }

        private void ReadNonNullValue(XmlReader reader)
        {
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            // For a self-closing element, ReadStartElement has already consumed it whole, so there
            // is no content to read.
            if (isEmpty || string.IsNullOrEmpty(reader.Value))
            {
                hasValue = false;
            }
            else
            {
                try
                {
                    value = (T)reader.ReadContentAs(typeof(T), null);
                    hasValue = true;
                }
                catch (Exception)
                {
                    // We can't do anything sensible in the face of invalid XML
                }
            }
            // The end tag is read only for non-empty elements, matching the consumption above.
            if (!isEmpty)
            {
                try
                {
                    reader.ReadEndElement();
                }
                catch (Exception)
                {
                    // We can't do anything sensible in the face of invalid XML
                }
            }
        }

        public static implicit operator Nullable<T>(T value)
        {
            return new Nullable<T>(value);
        }
    }
}
