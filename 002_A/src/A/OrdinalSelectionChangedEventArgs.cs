using System;

namespace A
{
	/// <summary>
	/// When an ordinal is selected, the image viewer is notified which one it is
	/// with the OrdinalSelectionChangedEventArgs, so that the image the ordinal belongs to
	/// can be selected as well.
	/// </summary>
  public sealed class OrdinalSelectionChangedEventArgs : EventArgs
  {
    int colorId;
    YS ex;

    /// <summary>
    /// Initializes an new instance of the OrdinalSelectionChangedEventArgs class.
    /// </summary>
    /// <param name="iColorId">The color id of the ordinal picked.</param>
    /// <param name="oEx">An extended coded color representation of the ordinal.</param>
    public OrdinalSelectionChangedEventArgs(int iColorId, YS oEx)
    {
      // The id and the extended colour are stored separately as given. Nothing here checks that
      // they describe the same ordinal.
      colorId = iColorId;
      ex = oEx;
    }

    /// <summary>
    /// Gets the ordinal color id which indicates what image it came from.
    /// </summary>
    public int ColorId
    {
      get { return colorId; }
    }

    /// <summary>
    /// Gets the extended color id of the ordinal.
    /// </summary>
    public YS Ex
    {
      get { return ex; }
    }
  }
}
