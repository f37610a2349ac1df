/*
 * WJ holds three independent flags (active, visible and selected) and an outline polygon. The
 * flags are plain stored values with no link between them.
 */
using PolygonWithHoles = A.HJ;

namespace A
{
    public sealed partial class WJ
    {
        private bool isActive;
        private bool isVisible;
        private bool isSelected;
        private PolygonWithHoles outline;

        public WJ()
        {
            this.outline = new PolygonWithHoles();
        }

        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                this.isActive = value;
            }
        }

        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }
            set
            {
                this.isVisible = value;
            }
        }

        /// <summary>
        /// The outline has no setter. It is created in the constructor and kept for the object's
        /// life, so changes go through its Vertices list.
        /// </summary>
        public PolygonWithHoles Outline
        {
            get
            {
                return this.outline;
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
            }
        }
    }
}
