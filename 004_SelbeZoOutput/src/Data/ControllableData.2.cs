namespace SelbeZo.Output.Data {
    /// <summary>
    /// Represents a controllable data object. This interface specifies methods common to both scene and drive data objects. This is
    /// needed for the chart data objects to be able to work on either control type without knowledge about object class.
    /// </summary>
    public interface ControllableData {

        // The name
        string Name { get; }

        // Red
        byte R { get; }

        // Green
        byte G { get; }

        // Blue
        byte B { get; }

        // Dimmable
        bool Dimmable { get; }
    }
}
