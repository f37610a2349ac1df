/*
 * Models one dimmable light in memory: a short address, a 24-bit serial number, brightness limits,
 * power-on and failure levels, fade settings, sixteen group flags and sixteen scene levels.
 * Brightness has a current and a target value. Direct calls set both, while fading calls set only
 * the target, and each FadeStep call moves the current value toward it. The Store…Level methods
 * and StoreScene copy the m_id byte, so callers load m_id first, either directly or with
 * StoreActualLevel. Serial checks rebuild a value from three record bytes and compare it with the
 * serial; Withdraw ends checking after a match.
 */
using System;

namespace A
{
	/// <summary>
	/// This represent a light device,you can ON or OFF it,adjust its brightness,set color or hue and so on.
	/// </summary>
	public sealed class XJ
	{
		public XJ()
			: this((byte)0xff)
		{
		}

		/// <summary>
		/// Assigns the raw address, then VC_Initialize resets every other setting. After
		/// construction all groups are off and every scene slot holds 0xff, not the 0 written in
		/// the loop.
		/// </summary>
		public XJ(byte id)
		{
			m_address = id;
			for (int i = 0; i < 16; i++)
			{
				m_groupArray[i] = false;
				m_sceneIDArray[i] = 0;
			}
			VC_Initialize();
			GenerateRandomSerialNumber();
		}

		#region LightAttribution
		private byte m_id;
		private byte m_address;
		private int m_serialNumber;
		private byte m_vRecord;
		private byte m_cRecord;
		private byte m_temperatureRecord;
		private bool m_bCheckSerial;
		private bool m_bOnOff;
		private int m_currentBrightness;
		private byte m_targetBrightness;
		private byte m_maxBrightness;
		private byte m_minBrightness;
		private byte m_systemFailureLevel;
		private byte m_powerOnLevel;
		private float m_steplen;
		private float m_fadeTime;
		private byte m_fadeStep;
		private bool[] m_groupArray = new bool[16];
		private byte[] m_sceneIDArray = new byte[16];
		#endregion

		private static System.Random random = new System.Random();

		#region 初始化
		public void VC_Initialize()
		{
			m_bOnOff = true;
			m_powerOnLevel = 254;
			m_systemFailureLevel = 254;
			m_minBrightness = 0;
			m_maxBrightness = 254;
			m_fadeTime = 0.0f;
			m_steplen = 63.25f;
			m_currentBrightness = m_powerOnLevel;
			// The limits are set first because this setter clamps to them; with min 0 and max 254,
			// the power-on level of 254 passes unchanged.
			TargetBrightness = m_powerOnLevel;
			// 0xff in all three records rebuilds to 16777215, which CompareSerial counts as at or
			// above any generated serial.
			m_cRecord = m_vRecord = m_temperatureRecord = 0xff;
			// Changes the serial only when CheckSerial is already true.
			GenerateRandomSerialNumber();
			for (int i = 0; i < 16; i++)
			{
				m_groupArray[i] = false;
				// 0xff marks an empty scene slot, which GoToScene skips.
				m_sceneIDArray[i] = 0xff;
			}
		}
		#endregion


		#region Property

		public byte id
		{
			get { return m_id; }
			set { m_id = value; }
		}

		public byte GetID()
		{
			return m_id;
		}

		public byte GetConModType()
		{
			return 0x00;
		}

		/// <summary>
		/// Returns 0x04 while the light is on and 0 while it is off; no other bit is ever set.
		/// </summary>
		public byte GetControlType()
		{
			byte bControlType = 0x00;
			if (bOnOff)
			{
				bControlType |= 0x04;
			}
			return bControlType;
		}

		public byte GetDataType()
		{
			byte id;
			if (this.m_address == 0xff)
			{
				id = 0xff;
			}
			else
			{
				// Example: address 5 gives (5 << 1) | 1 = 11. The mask keeps the result below 128,
				// so address 64 would wrap to 1. ProgramShortAddress reverses this for addresses 0
				// to 63.
				id = (byte)((this.m_address << 1) | 0x01);
				id &= 0x7f;//第8位，0 为Light定义,8位从0计数
			}
			return id;

		}

		public int Address
		{
			get
			{
				// 0xff is stored as the no-address value and reported as -1. Setting -1 stores
				// 0xff, and any other value keeps only its low byte, so 300 becomes 44.
				if (m_address == 0xff)
				{
					return -1;
				}
				return this.m_address;
			}
			set
			{
				if (value == -1)
				{
					this.m_address = 0xff;
				}
				else
				{
					this.m_address = (byte)value;
				}
			}
		}

		public int SerialNumber
		{
			get { return m_serialNumber; }
		}

		/// <summary>
		/// The three SN bytes split the 24-bit serial: 0x123456 gives low 0x56, mid 0x34 and high
		/// 0x12.
		/// </summary>
		public byte SN_Low
		{
			get { return (byte)(this.m_serialNumber); }
		}
		public byte SN_Mid
		{
			get { return (byte)(this.m_serialNumber >> 8); }
		}
		public byte SN_High
		{
			get { return (byte)(this.m_serialNumber >> 16); }
		}
		public byte vRecord
		{
			get { return this.m_vRecord; }
			set { this.m_vRecord = value; }
		}
		public byte cRecord
		{
			get { return this.m_cRecord; }
			set { this.m_cRecord = value; }
		}
		public byte temperatureRecord
		{
			get { return this.m_temperatureRecord; }
			set { this.m_temperatureRecord = value; }
		}
		public bool CheckSerial
		{
			get { return this.m_bCheckSerial; }
			set { this.m_bCheckSerial = value; }
		}

		public void GenerateRandomSerialNumber()
		{
			if (m_bCheckSerial)
			{
				// NextDouble is below 1, so the serial falls in 0 to 16777214 and fits in 24 bits.
				// One generator is shared by every instance.
				m_serialNumber = (int)(random.NextDouble() * 16777215);
			}
		}

		public bool IsSerialMatched()
		{
			if (!m_bCheckSerial)
			{
				return false;
			}
			// Rebuilds a 24-bit value with temperatureRecord as the low byte, cRecord as the
			// middle and vRecord as the high byte, the same layout as SN_Low, SN_Mid and SN_High.
			int serial = m_temperatureRecord;
			serial |= m_cRecord << 8;
			serial |= m_vRecord << 16;
			if (serial == m_serialNumber)
			{
				return true;
			}
			return false;
		}

		public bool CompareSerial()
		{
			if (!m_bCheckSerial)
			{
				return false;
			}
			int serial = m_temperatureRecord;
			serial |= m_cRecord << 8;
			serial |= m_vRecord << 16;
			// Unlike IsSerialMatched, this accepts any rebuilt value at or above the serial. For
			// example, 0x123457 against serial 0x123456 returns true here but false there.
			if (serial >= m_serialNumber)
			{
				return true;
			}
			return false;
		}

		public void Withdraw()
		{
			// Once CheckSerial is cleared, both comparisons return false, and
			// GenerateRandomSerialNumber no longer changes the serial until the flag is set again.
			if (IsSerialMatched())
			{
				m_bCheckSerial = false;
			}
		}

		public void ProgramShortAddress()
		{
			if (m_id == 0xff)
			{
				m_address = m_id;
				return;
			}
			// Example: m_id 11 gives (11 >> 1) & 0x3f = 5, the inverse of GetDataType. The mask
			// limits the address to 0 to 63.
			m_address = (byte)(m_id >> 1 & 0x3f);
		}

		public void AddToGroup(byte group)
		{
			// group must be 0 to 15; any other value throws IndexOutOfRangeException, and the same
			// holds for the scene methods.
			m_groupArray[group] = true;
		}

		public void RemoveFromGroup(byte group)
		{
			m_groupArray[group] = false;
		}

		public bool IsInGroup(byte group)
		{
			return m_groupArray[group];
		}

		public void SetGroupLow(byte groups)
		{
			for (int i = 0; i < 8; i++)
			{
				// Bit i of the byte sets group i, so 0x05 turns on groups 0 and 2 and clears
				// groups 1 and 3 to 7.
				if ((groups >> i & 1) == 1)
				{
					m_groupArray[i] = true;
				}
				else
				{
					m_groupArray[i] = false;
				}
			}
		}

		public void SetGroupHigh(byte groups)
		{
			for (int i = 0; i < 8; i++)
			{
				// Same layout shifted by eight, so 0x05 turns on groups 8 and 10.
				if ((groups >> i & 1) == 1)
				{
					m_groupArray[i + 8] = true;
				}
				else
				{
					m_groupArray[i + 8] = false;
				}
			}
		}

		public byte GetGroupLow()
		{
			byte groups = 0;
			for (int i = 0; i < 8; i++)
			{
				if (m_groupArray[i])
				{
					// Rebuilds the byte that SetGroupLow takes, so the two methods undo each
					// other.
					groups |= (byte)(1 << i);
				}
			}
			return groups;
		}

		public byte GetGroupHigh()
		{
			byte groups = 0;
			for (int i = 0; i < 8; i++)
			{
				if (m_groupArray[i + 8])
				{
					groups |= (byte)(1 << i);
				}
			}
			return groups;
		}

		public bool IsScaled
		{
			get
			{
				// True while a fade is pending, that is, while the current level has not yet
				// reached the target.
				return !(m_currentBrightness == m_targetBrightness);
			}
		}

		public bool bOnOff
		{
			get { return m_bOnOff; }
			set
			{
				// Turning off drops both the current and the target level to the minimum before
				// clearing the flag; turning on leaves the level unchanged.
				if (!value)
				{
					Brightness = m_minBrightness;
				}
				m_bOnOff = value;
			}
		}

		public byte Brightness
		{
			get { return (byte)m_currentBrightness; }
			// Sets current and target together, so no fade is left pending. Unlike
			// TargetBrightness, this does not clamp to the limits.
			set { m_currentBrightness = m_targetBrightness = value; }
		}

		public float DimmingLevel
		{
			get
			{
				// Maps the level onto a logarithmic scale, where every 84.33 steps change the
				// result tenfold. Level 254 gives 10^(253/84.33 - 1) / 100 = 1.0, and level 1
				// gives 0.001.
				return (float)(System.Math.Pow(10.0,
					(this.m_currentBrightness - 1) / 84.33333333333333 - 1.0) / 100.0);
			}
		}


		public byte TargetBrightness
		{
			get { return m_targetBrightness; }
			set
			{
				// Clamps to the range from MinBrightness to MaxBrightness; with the defaults, 255
				// becomes 254.
				if (value > this.m_maxBrightness)
				{
					m_targetBrightness = m_maxBrightness;
				}
				else if (value < this.m_minBrightness)
				{
					m_targetBrightness = m_minBrightness;
				}
				else
				{
					m_targetBrightness = value;
				}
			}
		}

		public byte MaxBrightness
		{
			get { return m_maxBrightness; }
			set { m_maxBrightness = value; }
		}

		public byte MinBrightness
		{
			get { return m_minBrightness; }
			set { m_minBrightness = value; }
		}

		public byte SystemFailureLevel
		{
			get { return m_systemFailureLevel; }
			set { m_systemFailureLevel = value; }
		}

		public byte PowerOnLevel
		{
			get { return m_powerOnLevel; }
			set { m_powerOnLevel = value; }
		}

		public float FadeRate
		{
			get { return m_steplen; }
			set { m_steplen = value; }
		}

		public float FadeTime
		{
			get { return m_fadeTime; }
			set { m_fadeTime = value; }
		}

		public void DirectArcPower(byte intensity)
		{
			this.bOnOff = true;
			// With no fade time, the level jumps at once. Otherwise only the target moves, and
			// FadeStep calls carry the current level there. A step of 0 would stop FadeStep from
			// moving, so it is raised to 1.
			if (FadeTime == 0.0f)
			{
				this.Brightness = intensity;
				return;
			}

			this.TargetBrightness = intensity;
			if (m_fadeStep == 0)
			{
				m_fadeStep = 1;
			}

		}

		public void StoreActualLevel()
		{
			// Loads the current level into m_id, so a following Store…Level or StoreScene call
			// saves it.
			m_id = Brightness;
		}

		public void StepUp()
		{
			// Moves one unit within the limits and sets the target as well; a level already at or
			// above the maximum is set to the maximum.
			if ((this.m_currentBrightness + 1) < this.m_maxBrightness)
			{
				this.Brightness = (byte)(this.Brightness + 1);
			}
			else
			{
				this.Brightness = this.m_maxBrightness;
			}
		}

		public void StepDown()
		{
			if ((this.m_currentBrightness - 1) > this.m_minBrightness)
			{
				this.Brightness = (byte)(this.Brightness - 1);
			}
			else
			{
				this.Brightness = this.m_minBrightness;
			}
		}

		public void Up()
		{
			// The step is 20% of the fade rate, rounded to nearest: the default 63.25 gives
			// (byte)13.15 = 13. Only the target moves, capped at 255 here and then clamped by
			// TargetBrightness.
			int nBrightness = this.m_currentBrightness + (byte)(m_steplen * 0.2f + 0.5f);
			if (nBrightness > 0xff)
			{
				nBrightness = 0xff;
			}
			this.TargetBrightness = (byte)(nBrightness);
		}
		public void Down()
		{
			// Floors at 0 before the target setter raises the value to the minimum if needed.
			int nBrightness = this.m_currentBrightness - (byte)(m_steplen * 0.2f + 0.5f);
			if (nBrightness < 0)
			{
				nBrightness = 0;
			}
			this.TargetBrightness = (byte)(nBrightness);
		}
		public void RecallMinLevel()
		{
			this.bOnOff = true;
			Brightness = m_minBrightness;
		}

		public void RecallMaxLevel()
		{
			this.bOnOff = true;
			Brightness = m_maxBrightness;
		}

		public void FadeStep()
		{
			if (m_currentBrightness < m_targetBrightness)
			{
				// Moves by m_fadeStep and snaps to the target rather than overshoot it: current
				// 10, target 12 and step 5 end at 12.
				m_currentBrightness += m_fadeStep;
				if (m_currentBrightness > m_targetBrightness)
				{
					m_currentBrightness = m_targetBrightness;
				}
			}
			else if (this.m_currentBrightness > this.m_targetBrightness)
			{
				m_currentBrightness -= m_fadeStep;
				if (m_currentBrightness < m_targetBrightness)
				{
					m_currentBrightness = m_targetBrightness;
				}
			}
		}


		public void StoreMaxLevel()
		{
			// These Store methods copy m_id, not the current level, so load m_id first, for
			// example with StoreActualLevel.
			m_maxBrightness = this.m_id;
		}
		public void StoreMinLevel()
		{
			m_minBrightness = this.m_id;
		}

		public void StoreSystemFailureLevel()
		{
			m_systemFailureLevel = this.m_id;
		}

		public void StorePowerOnLevel()
		{
			m_powerOnLevel = this.m_id;
		}

		public void SetStepLen()
		{
			// The step length is 506 over the square root of 2 to the power m_id; m_id 1 gives
			// about 357.8, and m_id 0 gives 506.
			this.m_steplen = (float)(506.0 / System.Math.Sqrt(System.Math.Pow(2.0, this.m_id)));
		}

		public void Set_dur()
		{
			if (this.m_id == 0)
			{
				m_fadeTime = 0.0f;
			}
			else
			{
				// 2 << (m_id - 1) equals 2 to the power m_id, because subtraction binds tighter
				// than the shift. m_id 1 gives about 707.1, and m_id 4 gives 2000.
				m_fadeTime = (float)(0.5 * System.Math.Sqrt((double)(2 << this.m_id - 1)) * 1000);
			}
		}

		public byte[] groupArray
		{
			// Returns the scene array itself, not the group flags and not a copy, so writes
			// through it change the stored scene levels.
			get { return m_sceneIDArray; }
		}

		public byte GetSceneID(byte id)
		{
			return m_sceneIDArray[id];
		}

		public void StoreScene(byte id)
		{
			this.m_sceneIDArray[id] = this.m_id;
		}

		public void ClearScene(byte id)
		{
			m_sceneIDArray[id] = 0xff;
		}

		public void GoToScene(byte id)
		{
			// An empty slot (0xff) leaves the light untouched; a stored level is applied the same
			// way DirectArcPower applies its level.
			if (m_sceneIDArray[id] != 0xff)
			{
				bOnOff = true;
				if (this.FadeTime == 0.0f)
				{
					Brightness = m_sceneIDArray[id];
				}
				else
				{
					this.TargetBrightness = m_sceneIDArray[id];
					if (m_fadeStep == 0)
					{
						m_fadeStep = 1;
					}
				}
			}
		}
		#endregion

		// The names the rest of the program uses; each hands on to the member above.
		public XJ(int address) : this((byte)0xff) { Address = address; }
		public int RP { get { return Address; } set { Address = value; } }
		public bool SJ { get { return bOnOff; } set { bOnOff = value; } }
		public byte IJ { get { return Brightness; } set { Brightness = value; } }
		public byte TJ { get { return MaxBrightness; } set { MaxBrightness = value; } }
		public byte WJ { get { return MinBrightness; } set { MinBrightness = value; } }
		public byte HJ { get { return SystemFailureLevel; } set { SystemFailureLevel = value; } }
		public byte QJ { get { return PowerOnLevel; } set { PowerOnLevel = value; } }
		public float VJ { get { return FadeRate; } set { FadeRate = value; } }
		public float EJ { get { return FadeTime; } set { FadeTime = value; } }
		public byte[] CM { get { return groupArray; } }
		public float AJ { get { return DimmingLevel; } }
		public int LJ() { return GetGroupLow(); }
		public int DJ() { return GetGroupHigh(); }
		/// <summary>
		/// MJ and cw overwrite all eight flags in their half of the group table, not just the bits
		/// that are set.
		/// </summary>
		public void MJ(byte groups) { SetGroupLow(groups); }
		public void cw(byte groups) { SetGroupHigh(groups); }
	}
}
