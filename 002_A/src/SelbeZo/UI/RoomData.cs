namespace SelbeZo
{
    // In namespace SelbeZo (not SelbeZo.UI), so that it does not clash with the report's RoomData where both are imported.
    /// <summary>The data of a room as the panels read it: its area (the room surface A.RJ of its settings A.W).</summary>
    internal sealed partial class RoomData
    {
        private readonly A.W settings;

        public RoomData(int roomId)
        {
            settings = A.PP.JM.AM(roomId);
        }

        public float Area { get { return settings == null ? 0f : settings.HJ.O; } }
    }
}
