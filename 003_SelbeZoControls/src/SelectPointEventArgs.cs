using System;

namespace SelbeZo.Controls
{
	/// <summary>
	/// Intensity point selecting event argument.
	/// </summary>
	public class SelectPointEventArgs : EventArgs
	{
		/// <summary>
		/// Time is measured from the first point of the chart, not as a wall-clock time, so a
		/// handler compares it only against other points of the same chart.
		/// </summary>
		private TimeSpan time;
		private float intensity;

		/// <summary>
		/// Gets Intensity point elapsed time from the first point.
		/// </summary>
		public TimeSpan Time
		{
			get { return this.time; }
			set { this.time = value; }
		}

		/// <summary>
		/// Gets Intensity point's intensity.
		/// </summary>
		public float Intensity
		{
			get { return this.intensity; }
			set { this.intensity = value; }
		}

		/// <summary>
		/// Initializes a new instance of the SelectPointEventArgs class.
		/// </summary>
		/// <param name="time">Intensity point's elapsed time from the first point.</param>
		/// <param name="intensity">Intensity point's intensity.</param>
		public SelectPointEventArgs(TimeSpan time, float intensity)
		{
			// Both values are stored as given; no range check is made, so the intensity may be
			// negative or zero.
			this.time = time;
			this.intensity = intensity;
		}
	}
}
