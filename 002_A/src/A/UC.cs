/*
 * Settings bag for tone mapping and colour: channel levels, saturation, tone-mapping choice and
 * parameters, grey range, temperature, chroma shift and calibration switches. It also holds a list
 * of PJ entries and a WJ, both created once per instance. Most properties store values unchanged.
 * GP and YP keep the grey range ordered by swapping when a new bound would cross the other.
 */
using System;
using System.Collections.Generic;

namespace A
{
	public sealed partial class UC
	{
		public UC()
		{
		}

		/// <summary>
		/// Getter only, so callers edit this one list in place.
		/// </summary>
		public List<PJ> LP
		{
			get { return nUserSettings; }
		}

		public Int32 DP
		{
			get { return nRed; }
			set { nRed = value; }
		}

		public Int32 CP
		{
			get { return nGreen; }
			set { nGreen = value; }
		}

		public Int32 SP
		{
			get { return nBlue; }
			set { nBlue = value; }
		}

		public Int32 IP
		{
			get { return nWhite; }
			set { nWhite = value; }
		}

		public float AP
		{
			get { return fColorSaturation; }
			set { fColorSaturation = value; }
		}


		public bool RP
		{
			get { return bUseColorPrimaries; }
			set { bUseColorPrimaries = value; }
		}

		public SelbeZo.Data.ToneMapping TP
		{
			get { return eToneMapping; }
			set { eToneMapping = value; }
		}

		public float WP
		{
			get { return fBiasFactor; }
			set { fBiasFactor = value; }
		}

		public float QP
		{
			get { return fContrast; }
			set { fContrast = value; }
		}

		public float HP
		{
			get { return fMiddleGrey; }
			set { fMiddleGrey = value; }
		}

		public bool VP
		{
			get { return bLADebug; }
			set { bLADebug = value; }
		}

		public float EP
		{
			get { return fGlare; }
			set { fGlare = value; }
		}

		/// <summary>
		/// If the new minimum exceeds the maximum, the old maximum becomes the minimum and the
		/// value becomes the maximum. With 0.01 and 100, setting 150 gives 100 and 150.
		/// </summary>
		public float GP
		{
			get { return fMinGrey; }
			set
			{
				if (value > nMaxGrey)
				{
					fMinGrey = nMaxGrey;
					nMaxGrey = value;

					return;
				}

				fMinGrey = value;
			}
		}

		public float YP
		{
			get { return nMaxGrey; }
			set
			{
				// Mirror of GP: a maximum below the current minimum swaps roles. With 0.01 and
				// 100, setting 0.005 gives a minimum of 0.005 and a maximum of 0.01.
				if (value < this.GP)
				{
					nMaxGrey = this.GP;
					fMinGrey = value;

					return;
				}

				nMaxGrey = value;
			}
		}

		public Int32 ZP
		{
			get { return nTemperature; }
			set { nTemperature = value; }
		}

		public float KP
		{
			get { return nChromaShift; }
			set { nChromaShift = value; }
		}

		public WJ BP
		{
			get { return mSpectralCalibrationSettings; }
		}

		public bool NP
		{
			get { return bPerformColorCalibration; }
			set { bPerformColorCalibration = value; }
		}

		public bool UP
		{
			get { return bDebugColorCalibration; }
			set { bDebugColorCalibration = value; }
		}

		private List<PJ> nUserSettings = new List<PJ>();
		private Int32 nRed;
		private Int32 nGreen;
		private Int32 nBlue;
		private Int32 nWhite;
		private float fColorSaturation = 1.0f;

		private bool bUseColorPrimaries;
		private SelbeZo.Data.ToneMapping eToneMapping;

		/// <summary>
		/// A new instance starts with bias 0.18, contrast 1.36 and middle grey 20.
		/// </summary>
		private float fBiasFactor = 0.18f;
		private float fContrast = 1.36f;
		private float fMiddleGrey = 20.0f;
		private bool bLADebug;
		private float fGlare;

		private float fMinGrey = 0.01f;
		private float nMaxGrey = 100.0f;

		/// <summary>
		/// Defaults to 6500, the same value the temperature editor starts at.
		/// </summary>
		private Int32 nTemperature = 6500;
		private float nChromaShift = 1.0f;

		private WJ mSpectralCalibrationSettings = new WJ();
		private bool bPerformColorCalibration = true;
		private bool bDebugColorCalibration;

	};
}
