using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>
    /// A room or facade of the project as the view and the property panels read it: its image
    /// settings (A.W) under the room's node id.
    /// </summary>
    internal sealed partial class Room
    {
        private readonly int id;
        private readonly W settings;

        public Room(int id, W settings, bool isEditingRegion = false)
        {
            this.id = id;
            this.settings = settings;
            IsEditingRegion = isEditingRegion;
        }

        public int Id { get { return id; } }
        public W Settings { get { return settings; } }
        public TimelineSettings TimelineSettings { get { return new TimelineSettings(settings.XJ); } }
        public TimelineSettings Timeline { get { return TimelineSettings; } }
        public IM Region { get { return settings.EP; } }
        public System.Drawing.Size ImageSize { get { return settings.UP; } }
        public ImageMode ImageMode { get { return settings.BP; } }
        public LightingValueOption StoredQuantity { get { return settings.CJ; } }
        public LightingValueOption DisplayQuantity { get { return settings.SJ; } }
        public LightingValueOption PickingQuantity { get { return settings.IJ; } }
        public bool IsPhysicallyMetered { get { return settings.QP; } }
        public bool IsEditingRegion { get; set; }
        public bool RegionChanged { get; set; }
        public bool DebugMode { get { return false; } }
        /// <summary>The room's area in square metres (the area the energy figures are divided by).</summary>
        public double AreaInMSquared { get { return settings.HJ.O; } }
        /// <summary>The images are not scaled against a mesh.</summary>
        public float MeshImageScalingFactor { get { return 1f; } }
    }
}
