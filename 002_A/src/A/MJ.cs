/*
 * Holds the settings of one lighting design area: its total and operating areas, luminaire type,
 * colour temperature choices, brightness, colour options, the curve and description object it
 * links to, and four lists of group data created with the object. Most members are plain get/set
 * pairs with no checks. lumFlux and DM work out luminous flux from the two areas, the number of
 * entries in myGroupPro and the description object. They pick a formula by PP.JM.ML() and the
 * description's VP flag. FGlfx multiplies lumFlux by the value ZM.VJ.SJ returns, and the
 * short-named members forward to the longer-named ones.
 */
using System;
using System.Collections.Generic;
using SelbeZo.Data;
namespace A
{
	/*
	* 照明设计区域，根据组灯的分布特征，设计标志定义。
	* 
	*/
	public class MJ
	{
		#region 成员变量
		/**标记该设计区域是否为当前选中的*/
		private bool tagSelected = false;

		/**该区域中亮灯的数量*/
		private bool tagLightAmount = false;
		/**修改的时间*/
		private System.DateTime mLast_change_DateTime;

		/**照明设计区域的面积*/
		private float fTotalArea = 0.0f;

		/** 持续照明设计区域的面积*/
		private float fOperatingArea = 0.0f;

		/**设计区域中的灯具类型*/
		private LuminaireType mTypeLuminaire;

		/**是否固定色温*/
		private bool mTagColorTemperature = false;
		/**色温*/
		private string mColorTemperature;
		/**特艺色档位*/
		private int mDelianHighestRank;
		/**饱和灯具类型*/
		private LuminaireColorOption mLuminaireColorOption;
		/**固定色坐标*/
		private float[] mFixedCoordinate;
		/**此区域关联的曲线*/
		private YJ mCurveHandle;

		/**对应配比的灯组*/
		private List<LI> mGlists = new List<LI>();
		/**此区域对应灯组类型的配比*/
		private List<BL> mGlproportions = new List<BL>();
		/**此区域对应灯组类型的配比*/
		private List<XI> mGlrgb_proportions = new List<XI>();
		/**灯具颜色设置关联的灯组*/
		private List<TS> mLuminaireColorSetting = new List<TS>();

		private int mDYCT = 2700; //单一色温
		private int mDYCT_ = 6500; //单一色温
		/// <summary>
		/// Created with the object and never replaced, so CM_DesignDescription and XM always return
		/// this same instance; lumFlux and DM read its VP, EP and LP members.
		/// </summary>
		private TJ _PsptnCpbltDscrptn = new TJ();
		#endregion

		public MJ()
		{

		}
		/// <summary>
		/// 判断当前那一帧的时候，所选照明设计区域，用来判断在对设计区域进行分区的时候，允许选择已经选择照明设计区域
		/// </summary>
		public bool XZBZ
		{
			get { return tagSelected; }
			set { tagSelected = value; }
		}
		/// <summary>
		/// 判断是否表示该区域中是亮灯的
		/// </summary>
		public bool LightAmountTag
		{
			get { return tagLightAmount; }
			set { tagLightAmount = value; }
		}
		/// <summary>
		/// 记录时间
		/// </summary>
		public System.DateTime BJSJ
		{
			// Holds default(DateTime), that is DateTime.MinValue, until a value is assigned.
			get { return mLast_change_DateTime; }
			set { mLast_change_DateTime = value; }
		}

		/// <summary>
		/// 该设计区域中的总面积
		/// </summary>
		public virtual float fMJ
		{
			get { return fTotalArea; }
			set { fTotalArea = value; }
		}
		/// <summary>
		/// 持续照明区域中的总面积
		/// </summary>
		public virtual float fTotalMJ
		{
			get { return fOperatingArea; }
			set { fOperatingArea = value; }
		}
		/// <summary>
		/// 对应配比的灯组的信息
		/// </summary>
		public List<LI> myLight
		{
			// Returns the list created with the object, not a copy. None of the four list
			// properties has a setter, so they never return null, and callers change their
			// contents in place.
			get { return mGlists; }
		}


		/// <summary>
		/// 这个对象表示当前照明设计区域中的灯具的类型
		/// </summary>
		public virtual LuminaireType myLampType
		{
			get { return mTypeLuminaire; }
			set { mTypeLuminaire = value; }
		}

		/// <summary>
		/// 判断是否固定色温
		/// </summary>
		public virtual bool myGDstt
		{
			get { return mTagColorTemperature; }
			set { mTagColorTemperature = value; }
		}

		/// <summary>
		/// 色温取值
		/// </summary>
		public virtual string ColorTemperature
		{
			get { return mColorTemperature; }
			set { mColorTemperature = value; }
		}


		private float mBrightness = 1.0f;
		/// <summary>
		/// 亮度曲线
		/// </summary>
		public virtual float Brightness
		{
			get { return mBrightness; }
			set { mBrightness = value; }
		}

		public int myDelianHighestRank
		{
			get { return mDelianHighestRank; }
			set { mDelianHighestRank = value; }
		}
		/// <summary>
		/// 饱和度
		/// </summary>
		public List<BL> myGroupPro
		{
			get { return mGlproportions; }
		}
		/// <summary>
		/// rgp饱和度比例
		/// </summary>
		public List<XI> myGroupRGBPro
		{
			get { return mGlrgb_proportions; }
		}
		/// <summary>
		/// 灯具颜色选项
		/// </summary>
		public LuminaireColorOption myLuminaireColorOption
		{
			get { return mLuminaireColorOption; }
			set { mLuminaireColorOption = value; }
		}
		/// <summary>
		/// 灯具颜色设置的分页信息列表
		/// </summary>
		public virtual List<TS> myLuminaireColor
		{
			get { return mLuminaireColorSetting; }
		}

		/// <summary>
		/// 单一色温的分页信息
		/// </summary>
		public virtual int singleColorTemperature
		{
			get { return mDYCT; }
			set { mDYCT = value; }
		}
		public virtual int singleColorTemperature_
		{
			get { return mDYCT_; }
			set { mDYCT_ = value; }
		}
		/// <summary>
		/// 固定色坐标
		/// </summary>
		public float[] FixedCoordinate
		{
			// Null until assigned. The array is stored and returned by reference, so any change to
			// its elements is seen by everyone holding it.
			get { return mFixedCoordinate; }
			set { mFixedCoordinate = value; }
		}


		/// <summary>
		/// 此区域所关联的曲线
		/// </summary>
		public virtual YJ myCurveHandle
		{
			get { return mCurveHandle; }
			set { mCurveHandle = value; }
		}
		/// <summary>
		/// 持续照明设计区域介绍
		/// </summary>
		public TJ CM_DesignDescription
		{
			get { return _PsptnCpbltDscrptn; }
		}

		/// <summary>
		/// 该区域的光通量(教室中包含持续照明和重点照明；图书馆只包含重点照明)
		/// </summary>
		/// <returns>光通量值</returns>
		public double lumFlux
		{
			get
			{
				// Example with ML() true and VP true: fTotalMJ 10, fMJ 20 and three myGroupPro
				// entries give DM 30 and a result of 50. With VP false, both EP branches return
				// LP, so EP does not change the result.
				if (PP.JM.ML())
				{
					if (CM_DesignDescription.VP)
					{
						return DM + this.fMJ;
					}
					else
					{
						if (CM_DesignDescription.EP)
						{
							return CM_DesignDescription.LP;
						}
						else
						{
							return CM_DesignDescription.LP;
						}
					}
				}
				else
				{
					// When ML() is false, the area is multiplied by the entry count: fMJ 20 with
					// three entries gives 60, and an empty list gives 0.
					return this.fMJ * myGroupPro.Count;
				}
			}
		}
		/// <summary>
		/// 持续照明区域的光通量
		/// </summary>
		/// <returns>光通量值</returns>
		public double DM
		{
			get
			{
				// Mirrors lumFlux: when ML() is true, only the VP case yields a non-zero value;
				// when it is false, the operating area is returned as it is.
				if (PP.JM.ML())
				{
					if (CM_DesignDescription.VP)
					{
						return this.fTotalMJ * myGroupPro.Count;
					}
					else
					{
						if (CM_DesignDescription.EP)
						{
							return 0;
						}
						else
						{
							return 0;
						}
					}
				}
				else
				{
					return this.fTotalMJ;
				}
			}
		}
		/// <summary>
		/// 乘以光效因子后的光通量
		/// </summary>
		/// <param name="changeValue">光效因子</param>
		/// <returns>光通量值</returns>
		public double FGlfx(int id, double changeValue)
		{
			// changeValue is scaled by 100 and rounded by Convert.ToInt32, so 0.8 becomes 80. The
			// returned factor multiplies a lumFlux computed at call time, so the current
			// ColorTemperature, areas and list count all apply.
			double change = ZM.VJ.SJ(this.ColorTemperature, System.Convert.ToInt32(changeValue * 100));
			return lumFlux * change;
		}
		//当照明设计区域中的灯具为天翼灯时候为false，为其他灯具时候为true,初始化为true
		private bool SFysd = true;

		public bool SFysds
		{
			get { return SFysd; }
			set { SFysd = value; }
		}

		// The names the rest of the program uses; each hands on to the member above.
		public virtual List<TS> EJ { get { return myLuminaireColor; } }
		public TJ XM { get { return CM_DesignDescription; } }
		public List<BL> FM { get { return myGroupPro; } }
		public virtual LuminaireType WJ { get { return myLampType; } set { myLampType = value; } }
		public virtual YJ OJ { get { return myCurveHandle; } set { myCurveHandle = value; } }
		public virtual bool QJ { get { return myGDstt; } set { myGDstt = value; } }
		public virtual float RJ { get { return fMJ; } set { fMJ = value; } }
		/// <summary>
		/// This float TJ is the operating area fTotalMJ that DM uses; the description object is XM.
		/// </summary>
		public virtual float TJ { get { return fTotalMJ; } set { fTotalMJ = value; } }
		public List<LI> NJ { get { return myLight; } }
		public virtual string HJ { get { return ColorTemperature; } set { ColorTemperature = value; } }
		public virtual float VJ { get { return Brightness; } set { Brightness = value; } }
		public LuminaireColorOption JM { get { return myLuminaireColorOption; } set { myLuminaireColorOption = value; } }
		public int UJ { get { return myDelianHighestRank; } set { myDelianHighestRank = value; } }
		public List<XI> PM { get { return myGroupRGBPro; } }
		public virtual int GJ { get { return singleColorTemperature; } set { singleColorTemperature = value; } }
		/// <summary>
		/// This int YJ is the second single colour temperature, 6500 by default; the linked curve
		/// is OJ.
		/// </summary>
		public virtual int YJ { get { return singleColorTemperature_; } set { singleColorTemperature_ = value; } }
		public System.DateTime BJ { get { return BJSJ; } set { BJSJ = value; } }
		/// <summary>
		/// LM and CM compute their result again on every read, through lumFlux and FGlfx.
		/// </summary>
		public double LM { get { return lumFlux; } }
		public double CM(int id, double changeValue) { return FGlfx(id, changeValue); }
		/// <summary>True once the luminaire has its own image (PP.NJ assignment); false for OS.</summary>
		public bool ZJ { get; set; }
		/// <summary>Whether BJ holds a date.</summary>
		public bool KJ { get; set; }
		/// <summary>Whether the luminaire is listed in the report output.</summary>
		public bool SM { get; set; } = true;
	}

}
