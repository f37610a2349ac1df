using System;

namespace A
{
  /// <summary>
  /// When the lighting group has been selected in the Image Viewer, the lightgroup information is to be passed along
  /// to the representing image analysis tab. The SelectedLightGroupChangedEventArgs class is used to do this
  /// </summary>
  public sealed class SelectedLightGroupChangedEventArgs : EventArgs
  {
    bool secondaryChanged;
    YS picked;

    /// <summary>
    /// Creates an instance of the SelectedLightGroupChangedEventArgs class
    /// </summary>
    /// <param name="bSecondaryChanged">This boolean should be true if the secondary light color has changed.</param>
    /// <param name="oPicked">The color the colorpicker has been set to.</param>
    public SelectedLightGroupChangedEventArgs(bool bSecondaryChanged, YS oPicked)
    {
      // Both values are stored as given. Nothing checks that the picked colour belongs to the kind
      // of light the flag names.
      picked = oPicked;
      secondaryChanged = bSecondaryChanged;
    }

    /// <summary>
    /// Gets if the secondary color has changed
    /// </summary>
    public bool WasSecondaryChanged
    {
      get { return secondaryChanged; }
    }
    
    /// <summary>
    /// Gets the color of the lightgroup that has been selected in the image viewer.
    /// </summary>
    public YS Picked
    {
      get { return picked; }
    }
  }
}
