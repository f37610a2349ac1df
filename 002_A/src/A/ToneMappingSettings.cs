/*
 * Colour settings for tone mapping. AS holds four shared values with defaults 1.0, 0, 1.0 and 0
 * for MP, XP, LP and DP, and CP copies them from another instance. RS adds red, green and blue
 * levels clamped to 0..255, plus a white level and five further channels stored unclamped. EP
 * scales all nine by 1/255 into a TS together with the four base values. GP and YP build that TS
 * afresh and delegate to it.
 */
using System;

namespace A
{
	public abstract class AS
	{
		public float MP
		{
			get { return nDCSat; }
			set { nDCSat = value; }
		}

		public float XP
		{
			get { return nCHUE; }
			set { nCHUE = value; }
		}

		public float LP
		{
			get { return nInIPPCnt; }
			set { nInIPPCnt = value; }
		}

		public Int32 DP
		{
			get { return nSourceType; }
			set { nSourceType = value; }
		}

		protected AS()
		{
		}

		/// <summary>
		/// S must be non-null. Only these four base fields are copied, so RS channel values on
		/// either side are left as they are.
		/// </summary>
		public void CP(AS S)
		{
			this.nDCSat = S.nDCSat;
			this.nInIPPCnt = S.nInIPPCnt;
			this.nCHUE = S.nCHUE;
			this.nSourceType = S.nSourceType;
		}

		private float nCHUE = 0;
		private Int32 nSourceType = 0;
		private float nDCSat = 1.0f;
		private float nInIPPCnt = 1.0f;
	};
}

namespace A
{
	/// <summary>
	/// Summary description for ToneMappingSettings.
	/// </summary>
	public sealed class RS : AS
	{
		public RS() : base ()
		{
		}

        #region Properties

		/// <summary>
		/// Out-of-range input is clamped, not rejected: -5 stores 0 and 300 stores 255. IP and AP
		/// follow the same rule.
		/// </summary>
		public Int32 SP
		{
			get { return mRed; }
			set
			{
				if(value < 0)
				{
					mRed = 0;
				}
				else
					if(value > 255)
				{
					mRed = 255;
				}
				else
					mRed = value;
			}
		}

		public Int32 IP
		{
			get { return mGreen; }
			set
			{
				if(value < 0)
				{
					mGreen = 0;
				}
				else
					if(value > 255)
				{
					mGreen = 255;
				}
				else
					mGreen = value;
			}
		}

		public Int32 AP
		{
			get { return mBlue; }
			set
			{
				if(value < 0)
				{
					mBlue = 0;
				}
				else
					if(value > 255)
				{
					mBlue = 255;
				}
				else
					mBlue = value;
			}
		}

		/// <summary>
		/// Unlike the three above, RP and TP through VP store any integer, so their scaled value
		/// from EP can fall outside 0..1; 510 becomes 2.0.
		/// </summary>
		public Int32 RP
		{
			get { return mWhite; }
			set { mWhite = value; }
		}

		public Int32 TP
		{
			get { return nChannel5; }
			set { nChannel5 = value; }
		}

		public Int32 WP
		{
			get { return nChannel6; }
			set { nChannel6 = value; }
		}

		public Int32 QP
		{
			get { return nChannel7; }
			set { nChannel7 = value; }
		}

		public Int32 HP
		{
			get { return nChannel8; }
			set { nChannel8 = value; }
		}

		public Int32 VP
		{
			get { return nChannel9; }
			set { nChannel9 = value; }
		}
		#endregion Properties

		#region Generalization operations

		/// <summary>
		/// Преобразование настроек цветности к виду, легко регистрируемому в информационном объекте.
		/// </summary>
		/// <returns>RGBW информационный объект</returns>
		public TS EP()
		{
			// Each call returns a new TS, so changes made to it do not flow back into these
			// settings.
			TS objItem = new TS();
			// [0;255] -> [0; 1]
			objItem.SP = (float) mRed / 255;
			objItem.IP = (float) mGreen / 255;
			objItem.AP = (float) mBlue / 255;
			objItem.RP = (float) mWhite / 255;
			objItem.TP = (float) nChannel5 / 255;
			objItem.WP = (float) nChannel6 / 255;
			objItem.QP = (float) nChannel7 / 255;
			objItem.HP = (float) nChannel8 / 255;
			objItem.VP = (float) nChannel9 / 255;
			objItem.MP = MP;
			objItem.XP = XP;
			objItem.LP = LP;
			objItem.DP = DP;

			return objItem;
		}

		/// <summary>
		/// Построение объекта на основе данных о цветности
		/// </summary>
		/// <returns>Объект для матричной арифметики DirectX</returns>
		public WS GP()
		{
			// Because EP runs on every call, the result always reflects the current channel
			// values.
			return EP().GP();
		}

		/// <summary>
		/// Массив параметров цветности
		/// </summary>
		public float[] YP()
		{
			return EP().YP();
		}
		
		#endregion Generalization operations

		#region Memberfields
		int mRed;
		int mGreen;
		int mBlue;
		int mWhite;

		int nChannel5;
		int nChannel6;
		int nChannel7;
		int nChannel8;
		int nChannel9;
		#endregion Memberfields
	}
}
