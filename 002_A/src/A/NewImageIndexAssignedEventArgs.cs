using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// When a new image is loaded and it is assigned an image index, that image index is passed from the ImageLoader to each of the main
	/// areas of the interface using the NewImageIndexAssignedEventArgs class
	/// </summary>
  public sealed partial class AX : EventArgs
  {
		int index;
    List<XJ> images;

		/// <summary>
		/// Constructor initializes the new NewImageIndexAssignedEventArgs.
		/// </summary>
		/// <param name="iIndex">The image index assigned to the newly loaded image.</param>
		/// <param name="oImages">The boxed images associated with the new index.</param>
    public AX(int iIndex, List<XJ> oImages)
    {
      // The index is stored as given. Nothing here rejects a negative value.
      index = iIndex;
			// The list is kept by reference, not copied, so later changes by the caller reach
			// handlers. Null is accepted.
			images = oImages;
    }

    /// <summary>
    /// Gets the index of a newly loaded image.
    /// </summary>
    public int Index
    {
      get { return index; }
    }

    /// <summary>
    /// Gets the list of boxed images associated with a newly added index.
    /// </summary>
    public List<XJ> Images
    {
      get { return images; }
    }
  }
}
