namespace Recipe {
    /// <summary>
    /// A colour as its three channels.
    /// </summary>
    public class RGBValue {
        public int RED;
        public int GREEN;
        public int BLUE;
    }

    /// <summary>
    /// A colour with the colour temperature it stands for, in kelvin.
    /// </summary>
    public class RGBData : RGBValue {
        public int TEMP;
    }
}
