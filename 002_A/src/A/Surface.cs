/*
 * RJ describes a surface by width, length and height, an X, Y, Z offset, a rotation, a name and an
 * outline polygon. All numbers are stored as given. Area is the only derived value and is
 * recomputed from width and length on each read.
 */
using PolygonWithHoles = A.HJ;

namespace A
{
    public sealed partial class RJ
    {
        private float width;
        private float length;
        private float height;
        private float offsetX;
        private float offsetY;
        private float offsetZ;
        private float rotation;
        private string name;
        private PolygonWithHoles outline;

        /// <summary>
        /// The outline is created here and Outline has no setter, so the polygon instance stays the
        /// same for the object's life. Fill it through its Vertices list or CopyFrom.
        /// </summary>
        public RJ()
        {
            this.outline = new PolygonWithHoles();
        }

        public float Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        public float Length
        {
            get
            {
                return this.length;
            }
            set
            {
                this.length = value;
            }
        }

        /// <summary>
        /// Area is length times width: 4 × 2.5 gives 10. It ignores height, rotation and the
        /// outline's vertices, and a negative side gives a negative area.
        /// </summary>
        public float Area
        {
            get
            {
                return this.length * this.width;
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

        public float Rotation
        {
            get
            {
                return this.rotation;
            }
            set
            {
                this.rotation = value;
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

        public PolygonWithHoles Outline
        {
            get
            {
                return this.outline;
            }
        }
    }
}
