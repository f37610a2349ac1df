/*
 * Holds glare-evaluation parameters and per-key luminance statistics for one calculation. LS keeps
 * integer indices that start at -1, meaning unset, along with three float indices, an enable flag
 * and an output object created once with the instance. WP hands out one DS per integer key,
 * creating it on first request, and QP drops them all. Callers then feed samples into each DS
 * through T, W and Q, which keep a running minimum, maximum and mean.
 */
using System;
using System.Collections.Generic;

namespace A
{
	public sealed partial class LS
	{

		public LS()
		{
		}

		/// <summary>
		/// Reads and writes CalculationEnabled, which is false until set.
		/// </summary>
		public bool U
		{
			get
			{
				return CalculationEnabled;
			}
			set
			{
				CalculationEnabled = value;
			}
		}
		
		/// <summary>
		/// Read-only, so the IM created with the instance is the only one ever returned; callers
		/// fill it in place.
		/// </summary>
		public IM FP
		{
			get
			{
				return mCalculationOutput;
			}
		}

		public Int32 PP
        {
            get { return nDiscomfortGlareIndicatorMap; }
            set { nDiscomfortGlareIndicatorMap = value; }
        }

        /// <summary>
        /// True once PP has been set to zero or more; the field starts at -1, so a fresh instance
        /// reports false.
        /// </summary>
        public bool JP
        {
            get { return nDiscomfortGlareIndicatorMap >= 0; }
        }

        public bool MP
        {
            get { return SatisfiesMaximumGlareIndex; }
            set { SatisfiesMaximumGlareIndex = value; }
        }

        public Int32 XP
        {
            get { return nMaximumGlareIndex; }
            set { nMaximumGlareIndex = value; }
        }

        public Int32 LP
        {
            get { return nDiscomfortGlareIndicator; }
            set { nDiscomfortGlareIndicator = value; }
        }

        public Int32 DP
        {
            get { return nMedianLuminanceLowOutlierOffset; }
            set { nMedianLuminanceLowOutlierOffset = value; }
        }

        public Int32 CP
        {
            get { return nMedianLuminanceHighOutlierOffset; }
            set { nMedianLuminanceHighOutlierOffset = value; }
        }
        
        public Int32 SP
        {
            get { return nAverageLuminanceLowOutlierOffset; }
            set { nAverageLuminanceLowOutlierOffset = value; }
        }

        public Int32 IP
        {
            get { return nAverageLuminanceHighOutlierOffset; }
            set { nAverageLuminanceHighOutlierOffset = value; }
        }
		
		public float AP
		{
			get { return nSmallurGlareLocationIndex; }
			set { nSmallurGlareLocationIndex = value; }
		}

		public float RP
        {
            get { return nSmallurGlareIncidenceIndex; }
            set { nSmallurGlareIncidenceIndex = value; }
        }

        public float TP
        {
            get { return nSmallurGlareAvoidanceIndex; }
            set { nSmallurGlareAvoidanceIndex = value; }
        }
        
		/// <summary>
		/// Get-or-create: a missing key gets a new DS with all values at -1, and later calls with
		/// that key return the same object with its samples. For example, WP(3) called twice leaves
		/// one entry.
		/// </summary>
		public DS WP(Int32 nLu)
		{
			DS tRecords;
			if (!mLuminanceStatistics.TryGetValue(nLu, out tRecords))
			{
				mLuminanceStatistics.Add(nLu, new DS());
			}

			return mLuminanceStatistics[nLu];
		}

		/// <summary>
		/// Removes every DS; objects already handed out keep their values, but WP builds new ones
		/// for later requests.
		/// </summary>
		public void QP()
		{
			mLuminanceStatistics.Clear();
		}

		bool CalculationEnabled;
		IM mCalculationOutput = new IM();

		Int32 nDiscomfortGlareIndicatorMap = -1;

		bool SatisfiesMaximumGlareIndex = false;
        Int32 nMaximumGlareIndex = -1;

		Int32 nDiscomfortGlareIndicator = -1;

        Int32 nMedianLuminanceLowOutlierOffset = -1;
        Int32 nMedianLuminanceHighOutlierOffset = -1;

        Int32 nAverageLuminanceLowOutlierOffset = -1;
        Int32 nAverageLuminanceHighOutlierOffset = -1;

		float nSmallurGlareLocationIndex;
        float nSmallurGlareIncidenceIndex;
        float nSmallurGlareAvoidanceIndex;

		Dictionary<Int32, DS> mLuminanceStatistics = new Dictionary<Int32, DS>();
	}

	/// <summary>
	/// Running statistics over float samples, where -1 in a field means no sample has set it yet.
	/// </summary>
	public sealed class DS
	{
		public DS()
		{
			Reset();
		}

		public float D
		{
			get { return fMinimum; }
		}

		public float C
		{
			get { return fAverage; }
		}

		public float S
		{
			get { return fMaximum; }
		}

		/// <summary>
		/// Keeps the smallest sample so far and returns it; while the field is still -1 the sample
		/// is taken as is. Samples 5 then 3 return 5, then 3.
		/// </summary>
		public float T(float fLum)
		{
			if (fMinimum < 0 || fLum < fMinimum)
			{
				fMinimum = fLum;
			}

			return fMinimum;
		}

		/// <summary>
		/// Same scheme as T for the largest sample: samples 3 then 5 return 3, then 5.
		/// </summary>
		public float W(float fLum)
		{
			if (fMaximum < 0 || fLum > fMaximum)
			{
				fMaximum = fLum;
			}

			return fMaximum;
		}

		/// <summary>
		/// Updates the mean from the stored count without keeping the samples. First call: the
		/// average is -1, so it takes fLum and the count goes from 0 to 1. Later, with a mean of 10
		/// over 2 samples, adding 16 gives (10*2+16)/3 = 12 and the count becomes 3.
		/// </summary>
		public float Q(float fLum)
		{
			if (fAverage < 0 || iSampleCount == 0)
			{
				fAverage = fLum;
				iSampleCount = 0;
			}
			else
			{
				fAverage = (fAverage * iSampleCount + fLum) / (iSampleCount + 1);
			}

			iSampleCount += 1;

			return fAverage;
		}

		/// <summary>
		/// Puts all three values back to the -1 sentinel and the count to 0; the constructor calls
		/// it so a new DS starts in this state.
		/// </summary>
		public void Reset()
		{
			iSampleCount = 0;
			fMinimum = -1;
			fMaximum = -1;
			fAverage = -1;
		}

		int iSampleCount;
		float fMinimum;
		float fAverage;
		float fMaximum;
	}
}
