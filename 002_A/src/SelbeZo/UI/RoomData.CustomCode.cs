namespace SelbeZo
{
    /// <summary>What MainForm.CustomCode reads of a room: whether it is a facade (its settings are an A.Q).</summary>
    internal sealed partial class RoomData
    {
        public bool IsFacadeVisible { get { return settings is A.Q; } }

        /// <summary>The core's rooms have no daylight 3D set-up.</summary>
        public UI.Project3DConfiguration Geometry3DConfiguration { get { return UI.Project3DConfiguration.standard; } }
    }
}
