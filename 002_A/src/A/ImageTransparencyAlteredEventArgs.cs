using System;

namespace A
{
  /// <summary>
  /// When the transparency of an image changes, the
  /// transparency of the displayed image can be changed with the
  /// ImageTransparencyAlteredEventArgs
  /// </summary>
  public sealed class ImageTransparencyAlteredEventArgs : EventArgs
  {
    // Local storage for event data
    YS tint;
    /// <summary>
    /// Stored as a byte, so opacity can only be 0 to 255. Callers must clamp wider values before
    /// constructing.
    /// </summary>
    byte opacity;

    /// <summary>
    /// Initialize the ImageTransparencyAlteredEventArgs with the new transparency
    /// </summary>
    /// <param name="oTint">The new transparency tint that the displayed image should have.</param>
    /// <param name="yOpacity">The new opacity (0-255, transparent to opaque) that the displayed image should have.</param>
    public ImageTransparencyAlteredEventArgs(YS oTint, byte yOpacity)
    {
      opacity = yOpacity;
      tint = oTint;
    }

    /// <summary>
    /// Gets the transparency tint of the image.
    /// </summary>
    public YS Tint
    {
      get {return tint;}
    }

    /// <summary>
    /// Gets the opacity 0-255 transparency of the image.
    /// </summary>
    public byte Opacity
    {
      get { return opacity; }
    }

    /// <summary>
    /// Gets the opacity of the image in floating point form.
    /// </summary>
    /// <returns>The opacity (1.0 is opaque, 0.0 is transparent) as a floating point number.</returns>
    public float OpacityFloat()
    {
      // Divides by 255 to map the byte onto 0.0 to 1.0. For example, 0 gives 0.0, 128 gives about
      // 0.502 and 255 gives exactly 1.0.
      return (float)(opacity) / (255.0f);
    }
  }
}
