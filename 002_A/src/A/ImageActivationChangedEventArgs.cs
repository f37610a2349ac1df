using System;
using System.Collections.Generic;

namespace A
{
  /// <summary>
  /// When an image is activated, deactivated, added or removed, the ImageAnalysis tool is updated to reflect this.
  /// To do this, the ImageActivationChangedEventArgs is used
  /// </summary>
  public sealed partial class CX : EventArgs
  {
    // Data
    List<XJ> images;

		/// <summary>
		/// Initializes a new instance of the ImageActivationChangedEventArgs class.
		/// </summary>
		/// <param name="oImages">A list of XJ each of which boxes one of the images that has either been activated or deactivated.</param>
    public CX(List<XJ> oImages)
    {
      // The list is stored by reference, not copied, so later changes to it are visible to
      // handlers. A null list is not rejected here.
      images = oImages;
    }

    /// <summary>
    /// Gets the list of XJs of images that have been activated or deactivated.
    /// </summary>
    public List<XJ> Images
    {
      get { return images; }
    }
  }
}
