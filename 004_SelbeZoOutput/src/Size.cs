namespace SelbeZo.Output {
    /// <summary>
    /// Different paper sizes.
    /// </summary>
    public enum Size {
        /// <summary>
        /// The enum has no explicit values, so A4 is 0 and therefore the default value of a Size
        /// field.
        /// </summary>
        A4,
        Letter
    }
}
