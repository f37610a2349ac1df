using System;

namespace A
{
	/// <summary>
	/// This class contains static methods for calculating 
	/// results from a soft source (bitmap) set.
	/// </summary>
	public sealed class SC
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public SC( )
		{
		}

		/// <summary>
		/// The sum of the weight factors in the source spectra.
		/// </summary>
		/// <param name="srcSet">A spectra set object.</param>
		/// <returns>Sum of weights in percentage</returns>
		public static double F(MJ srcSet)
		{
			// An empty set gives 0. The callers then use equal weighting, and their loops do
			// nothing, so they return zeros.
			double weightSum = 0.0;
			foreach (TS spectrum in srcSet.EJ)
				weightSum += spectrum.DP;

			return weightSum;
		}

		/// <summary>
		/// Calculate the relative luminance using spectra data in the source set 
		/// and the luminosity curve data in the luminosity set, return the result.
		/// </summary>
		/// <param name="srcSet">A source spectra data set.</param>
		/// <param name="lumSet">A luminosity function data set.</param>
		/// <returns>Calculated ressult in lm/W.</returns>
		public static double P(MJ srcSet, PJ lumSet)
		{
			double weightSum = SC.F(srcSet);
			double result = 0.0;
			for( int index = 0; index < srcSet.EJ.Count; index ++ )
			{
				TS spectrum = (TS) srcSet.EJ[index];
				// Spectra past the end of the luminosity set are skipped without renormalising, so
				// a short luminosity set lowers the result.
				if(lumSet.HP.Count > index)
				{
					// With all weights zero, each spectrum counts equally: four spectra give 1/4
					// each.
					if(weightSum == 0.0)
						result += 1.0 / srcSet.EJ.Count * lumSet.HP[index];
					else
						result += spectrum.DP / weightSum * lumSet.HP[index];
				}
			}
			return result;
		}
	
		/// <summary>
		/// Calculate the RGB radiance using spectra data in the source set, return the result.
		/// </summary>
		/// <param name="srcSet">A source spectra data set.</param>
		/// <returns>Calculated ressult.</returns>
		public static float[] J(MJ srcSet)
		{
			double weightSum = SC.F(srcSet);
			double red = 0.0, green = 0.0, blue = 0.0;
			for(int index = 0; index < srcSet.EJ.Count; index ++ )
			{
				TS spectrum = (TS) srcSet.EJ[index];
				// Same fallback as in P: equal shares of 1/Count when the weights sum to zero.
				if(weightSum == 0.0)
				{
					red += 1.0 / srcSet.EJ.Count * ((TS)srcSet.EJ[index]).SP;
					green += 1.0 / srcSet.EJ.Count * ((TS)srcSet.EJ[index]).IP;
					blue += 1.0 / srcSet.EJ.Count * ((TS)srcSet.EJ[index]).AP;
				}
				else
				{
					// Each weight is divided by the total, so weights need not add to 100. For
					// example, weights 30 and 70 become 0.3 and 0.7, and red is 0.3*SP0 + 0.7*SP1.
					red += spectrum.DP / weightSum * ((TS)srcSet.EJ[index]).SP;
					green += spectrum.DP / weightSum * ((TS)srcSet.EJ[index]).IP;
					blue += spectrum.DP / weightSum * ((TS)srcSet.EJ[index]).AP;
				}
			}
			// The sums are kept in double and narrowed to float only here, so rounding happens
			// once.
			float[] res = new float[3];
			res[0] = (float) red;
			res[1] = (float) green;
			res[2] = (float) blue;
			return res;
		}
	
		/// <summary>
		/// Calculate the relative luminance using spectra data in the source set, 
		/// Also multiply the RGB channel weight factor of each spectrum.
		/// return the result.
		/// </summary>
		/// <param name="srcSet">A source spectra data set.</param>
		/// <returns>Calculated ressult.</returns>
		public static float[] L(MJ srcSet)
		{
			double weightSum = SC.F(srcSet);
			double red = 0.0, green = 0.0, blue = 0.0;
			float[] radiance = SC.J( srcSet );
			Math.Max( radiance[0], Math.Max( radiance[1], radiance[2] ) );

			for(int index = 0; index < srcSet.EJ.Count; index ++ )
			{
				TS spectrum = (TS) srcSet.EJ[index];
				// Same weighting as J, with each term also multiplied by the spectrum's MP factor.
				if(weightSum == 0.0)
				{
					red += 1.0 / srcSet.EJ.Count * ((TS)srcSet.EJ[index]).MP * ((TS)srcSet.EJ[index]).SP;
					green += 1.0 / srcSet.EJ.Count * ((TS)srcSet.EJ[index]).MP * ((TS)srcSet.EJ[index]).IP;
					blue += 1.0 / srcSet.EJ.Count * ((TS)srcSet.EJ[index]).MP * ((TS)srcSet.EJ[index]).AP;
				}
				else
				{
					// For example, with weights 50 and 50 and MP values 1 and 0, only the first
					// spectrum's SP counts, at half strength.
					red += spectrum.DP / weightSum * ((TS)srcSet.EJ[index]).MP * ((TS)srcSet.EJ[index]).SP;
					green += spectrum.DP / weightSum * ((TS)srcSet.EJ[index]).MP * ((TS)srcSet.EJ[index]).IP;
					blue += spectrum.DP / weightSum * ((TS)srcSet.EJ[index]).MP * ((TS)srcSet.EJ[index]).AP;
				}
			}
			float[] res = new float[3];
			res[0] = (float) red;
			res[1] = (float) green;
			res[2] = (float) blue;
			return res;
		}

		/// <summary>
		/// Calculate the relative luminance using spectra data in the source set and
		/// multiply the luminosity curve data in the luminosity set. return the result.
		/// </summary>
		/// <param name="srcSet">A source spectra data set.</param>
		/// <param name="lumSet">A luminosity function data set.</param>
		/// <returns>Calculated ressult.</returns>
		public static float[] L(MJ srcSet, PJ lumSet)
		{
			double weightSum = SC.F(srcSet);
			double red = 0.0, green = 0.0, blue = 0.0;
			float[] radiance = SC.J( srcSet );
			float maxChannel = Math.Max( radiance[0], Math.Max( radiance[1], radiance[2] ) );
			for( int index = 0; index < srcSet.EJ.Count; index ++ )
			{
				TS spectrum = (TS) srcSet.EJ[index];
				// Only spectra that have a luminosity entry at the same index contribute. The
				// weights are not renormalised over that subset, so a shorter luminosity set
				// lowers every channel.
				if(lumSet.HP.Count > index)
				{
					if(weightSum == 0.0)
					{
						red += 1.0 / srcSet.EJ.Count * lumSet.HP[index] * ((TS)srcSet.EJ[index]).SP;
						green += 1.0 / srcSet.EJ.Count * lumSet.HP[index] * ((TS)srcSet.EJ[index]).IP;
						blue += 1.0 / srcSet.EJ.Count * lumSet.HP[index] * ((TS)srcSet.EJ[index]).AP;
					}
					else
					{
						red += spectrum.DP / weightSum * lumSet.HP[index] * ((TS)srcSet.EJ[index]).SP;
						green += spectrum.DP / weightSum * lumSet.HP[index] * ((TS)srcSet.EJ[index]).IP;
						blue += spectrum.DP / weightSum * lumSet.HP[index] * ((TS)srcSet.EJ[index]).AP;
					}
				}
			}
			// Divides by the brightest channel of the plain radiance from J, not of the sums built
			// here, so a result channel can exceed 1. When that channel is zero, all three come
			// back as zero rather than infinity or NaN.
			if( maxChannel != 0.0f)
			{
				float[] res = new float[3];
				res[0] = (float)(red * 1 / maxChannel);
				res[1] = (float)(green * 1 / maxChannel); 
				res[2] = (float)(blue * 1 / maxChannel);
		
				return res;
			}
			return new float[3];
		}
	}
}
