/*
 * GJ holds six descriptive strings for a sensor: name, manufacturer, model, serial number, port
 * and description. CopyFrom overwrites all six from another instance, and every field starts null.
 */
using Sensor = A.GJ;

namespace A
{
    public sealed partial class GJ
    {
        private string name;
        private string manufacturer;
        private string model;
        private string serialNumber;
        /// <summary>
        /// Port is a free-form string, and no format is checked here.
        /// </summary>
        private string port;
        private string description;

        public GJ()
        {
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string Manufacturer
        {
            get
            {
                return this.manufacturer;
            }
            set
            {
                this.manufacturer = value;
            }
        }

        public string Model
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                this.serialNumber = value;
            }
        }

        public string Port
        {
            get
            {
                return this.port;
            }
            set
            {
                this.port = value;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Copies every field, including nulls, so this instance's values are replaced rather than
        /// merged. A null source throws NullReferenceException at the first read. Strings are
        /// immutable, so sharing the references with source keeps the two objects independent.
        /// </summary>
        public void CopyFrom(Sensor source)
        {
            this.name = source.name;
            this.manufacturer = source.manufacturer;
            this.model = source.model;
            this.serialNumber = source.serialNumber;
            this.port = source.port;
            this.description = source.description;
        }
    }
}
