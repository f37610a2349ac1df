namespace SelbeZo.UI
{
    /// <summary>The data of a room as the panels read it: its area (the room surface A.RJ of its settings A.W).</summary>
    internal sealed class RoomData
    {
        private readonly A.W settings;

        public RoomData(int roomId)
        {
            settings = A.PP.JM.AM(roomId);
        }

        public float Area { get { return settings == null ? 0f : settings.HJ.O; } }
    }
}
