using System;

namespace A
{
	/// <summary>
	/// Colour tables: the RGB of a colour temperature, the white point (XYZ, Y = 1) of a colour
	/// temperature, and the components of an RGB colour.
	/// </summary>
	public static class VI
	{
		/// <summary>RGB (0..255) of a black body at kelvin, 1000 K to 40000 K.</summary>
		public static int[] J(int kelvin)
		{
			double t = Math.Max(1000, Math.Min(40000, kelvin)) / 100.0;
			double r = t <= 66 ? 255 : 329.698727446 * Math.Pow(t - 60, -0.1332047592);
			double g = t <= 66 ? 99.4708025861 * Math.Log(t) - 161.1195681661 : 288.1221695283 * Math.Pow(t - 60, -0.0755148492);
			double b = t >= 66 ? 255 : t <= 19 ? 0 : 138.5177312231 * Math.Log(t - 10) - 305.0447927307;
			return new int[] { Clamp(r), Clamp(g), Clamp(b) };
		}

		/// <summary>
		/// White point XYZ (Y = 1) at kelvin, 1667 K to 25000 K: on the Planckian locus up to 4000 K,
		/// above on the daylight locus, so that 6500 K is the reference white D65 (ZM.J).
		/// </summary>
		public static float[] L(int kelvin)
		{
			double t = Math.Max(1667, Math.Min(25000, kelvin));
			double x = t <= 4000
				? -0.2661239e9 / (t * t * t) - 0.2343589e6 / (t * t) + 0.8776956e3 / t + 0.179910
				: t <= 7000 ? -4.6070e9 / (t * t * t) + 2.9678e6 / (t * t) + 0.09911e3 / t + 0.244063
				: -2.0064e9 / (t * t * t) + 1.9018e6 / (t * t) + 0.24748e3 / t + 0.237040;
			double y = t <= 2222 ? -1.1063814 * x * x * x - 1.34811020 * x * x + 2.18555832 * x - 0.20219683
				: t <= 4000 ? -0.9549476 * x * x * x - 1.37418593 * x * x + 2.09137015 * x - 0.16748867
				: -3 * x * x + 2.87 * x - 0.275;
			return new float[] { (float)(x / y), 1f, (float)((1 - x - y) / y) };
		}

		/// <summary>Red, green and blue of 0..255 as components 0..1.</summary>
		public static float[] T(int red, int green, int blue)
		{
			return new float[] { red / 255f, green / 255f, blue / 255f };
		}

		private static int Clamp(double value)
		{
			return (int)Math.Max(0, Math.Min(255, Math.Round(value)));
		}
	}
}
