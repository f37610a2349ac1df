using System;
using System.Collections.Generic;

namespace A
{
  /// <summary>
  /// Used when the image viewer needs to close the tab responsible for tracking a displayed image (usually after the image has been
  /// permanently removed) the CloseImageTabEventArgs is used to transfer the needed information to the ImageAnalysis tab
  /// </summary>
  public sealed class CloseImageTabEventArgs : EventArgs
  {
    List<XJ> images;

    /// <summary>
    /// Initializes an instance of the CloseImageTabEventArgs class.
    /// </summary>
    /// <param name="oImages">A list containing the standalone image references of all images to close tabs for.</param>
    public CloseImageTabEventArgs(List<XJ> oImages)
    {
      // The list is kept by reference and not copied, so handlers see any later change to it. Null
      // is not rejected.
      images = oImages;
    }

    /// <summary>
    /// Gets the references to all of the images to have tabs closed
    /// </summary>
    public List<XJ> Images
    {
      get { return images; }
    }
  }
}
