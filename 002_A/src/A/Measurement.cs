/*
 * TJ stores the settings and result figures of a measurement: text fields, a maintenance factor, a
 * grid size with a centimetre copy, minimum, maximum, average and uniformity values, a height, two
 * display flags and an X, Y, Z offset. Every property is a plain stored value. The only coupling
 * is that setting GridSize also rewrites GridSizeCentimeters, and nothing here computes the
 * minimum, maximum, average or uniformity.
 */
using System;

namespace A
{
    public sealed partial class TJ
    {
        private float maintenanceFactor;
        private float gridSizeCentimeters;
        private string name;
        private string description;
        private string type;
        private string reference;
        private string comment;
        private float minimum;
        private float maximum;
        private float average;
        private float uniformity;
        private float height;
        private bool showGrid;
        private bool showValues;
        private float offsetX;
        private float offsetY;
        private float offsetZ;
        private float gridSize;

        /// <summary>
        /// The defaults are written to the fields, bypassing the GridSize setter. A new object
        /// therefore has gridSize 5 but GridSizeCentimeters 0 until GridSize is assigned.
        /// </summary>
        public TJ()
        {
            // maintenanceFactor starts at 1. Other floats start at 0, strings at null and flags at
            // false.
            this.maintenanceFactor = 1f;
            this.gridSize = 5f;
        }

        public float MaintenanceFactor
        {
            get
            {
                return this.maintenanceFactor;
            }
            set
            {
                this.maintenanceFactor = value;
            }
        }

        /// <summary>
        /// Setting GridSize multiplies the value by 100 into the centimetre field: 5 gives 500 and
        /// 0.25 gives 25.
        /// </summary>
        public float GridSize
        {
            get
            {
                return this.gridSize;
            }
            set
            {
                this.gridSize = value;
                this.gridSizeCentimeters = this.gridSize * 100f;
            }
        }

        public float GridSizeCentimeters
        {
            get
            {
                return this.gridSizeCentimeters;
            }
            // This setter writes only the centimetre field, so GridSize keeps its old value and
            // the two can disagree. A later GridSize assignment overwrites whatever was set here.
            set
            {
                this.gridSizeCentimeters = value;
            }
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

        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public string Reference
        {
            get
            {
                return this.reference;
            }
            set
            {
                this.reference = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        /// <summary>
        /// Minimum, Maximum and Average are not checked against each other, so Minimum can exceed
        /// Maximum.
        /// </summary>
        public float Minimum
        {
            get
            {
                return this.minimum;
            }
            set
            {
                this.minimum = value;
            }
        }

        public float Maximum
        {
            get
            {
                return this.maximum;
            }
            set
            {
                this.maximum = value;
            }
        }

        public float Average
        {
            get
            {
                return this.average;
            }
            set
            {
                this.average = value;
            }
        }

        /// <summary>
        /// Uniformity is stored as given, with no range check, and is not derived from the other
        /// figures.
        /// </summary>
        public float Uniformity
        {
            get
            {
                return this.uniformity;
            }
            set
            {
                this.uniformity = value;
            }
        }

        public float Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }

        /// <summary>
        /// ShowGrid and ShowValues are independent flags, and neither touches the grid size fields.
        /// </summary>
        public bool ShowGrid
        {
            get
            {
                return this.showGrid;
            }
            set
            {
                this.showGrid = value;
            }
        }

        public bool ShowValues
        {
            get
            {
                return this.showValues;
            }
            set
            {
                this.showValues = value;
            }
        }

        /// <summary>
        /// The three offsets are separate floats, with no origin or unit enforced here.
        /// </summary>
        public float OffsetX
        {
            get
            {
                return this.offsetX;
            }
            set
            {
                this.offsetX = value;
            }
        }

        public float OffsetY
        {
            get
            {
                return this.offsetY;
            }
            set
            {
                this.offsetY = value;
            }
        }

        public float OffsetZ
        {
            get
            {
                return this.offsetZ;
            }
            set
            {
                this.offsetZ = value;
            }
        }
    }
}
