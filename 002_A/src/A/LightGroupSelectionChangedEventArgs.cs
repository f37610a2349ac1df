using System;

namespace A
{
	/// <summary>
	/// When the lightgroup tab is selected, information regarding the selected lightgroup is transfered to the image viewer
	/// so that the colorpicker can be set to that lightgroups color. The LightGroupSelectionChangedEventArgs is the class
	/// used for doing this.
	/// </summary>
  public sealed class LightGroupSelectionChangedEventArgs : EventArgs
  {
    bool secondary;
    float offset;
    YS lightGroupColor;

    /// <summary>
    /// Initializes an instance of the LightGroupSelectionChangedEventArgs class for primary light groups.
    /// </summary>
		/// <param name="F">Offset around Primary</param>
		public LightGroupSelectionChangedEventArgs(float F)
		{
			offset = F;
			// The one-argument form always describes a primary group and always carries the fixed
			// colour YS(255, GS.D) rather than a picked one.
			lightGroupColor = new YS(255, GS.D);
			secondary = false;
		}

		/// <summary>
		/// Initializes an instance of the LightGroupSelectionChangedEventArgs class with the given color and whether or not its for a secondary light..
		/// </summary>
		/// <param name="F">Offset around primary or secondary</param>
		/// <param name="oPicked">The light group color selected</param>
		/// <param name="bSecondary">True if its for a secondary light group, false if its for a primary light group.</param>
		public LightGroupSelectionChangedEventArgs(float F, YS oPicked, bool bSecondary)
		{
			// The offset is stored unchecked; no range is enforced here. The colour and flag are
			// taken as given.
			offset = F;
			lightGroupColor = oPicked;
			secondary = bSecondary;
		}
		
		/// <summary>
		/// Gets if the light group is for a secondary light.
		/// </summary>
		public bool WasSecondaryChanged
		{
			get { return secondary; }
		}

		/// <summary>
		/// Gets the offset around primary or secondary for the selected lightgroup.
		/// </summary>
		public float OffsetAroundPrimarySecondary
		{
			get { return offset; }
		}

    /// <summary>
		/// Gets the color of the light group selected.
    /// </summary>
    public YS LightGroupColor
    {
      get { return lightGroupColor; }
    }
  }
}
