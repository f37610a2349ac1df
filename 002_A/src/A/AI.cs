using System;

namespace A
{
	/// <summary>
	/// Timing of a timeline set or export: working time WP..QP, interval CP, recording step TP and
	/// the other spans and counts that LX saves. Defaults are those LX.LoadTiming falls back to.
	/// </summary>
	public sealed class AI
	{
		public AI()
		{
			WP = new TimeSpan(8, 0, 0);
			QP = new TimeSpan(17, 0, 0);
			TP = new TimeSpan(0, 0, 30);
			VP = new TimeSpan(24, 0, 0);
			EP = new TimeSpan(1, 0, 0);
			GP = new TimeSpan(1, 0, 0);
		}

		public TimeSpan WP { get; set; }
		public TimeSpan QP { get; set; }
		public TimeSpan CP { get; set; }
		public TimeSpan EP { get; set; }
		public TimeSpan GP { get; set; }
		public TimeSpan TP { get; set; }
		public TimeSpan JP { get; set; }
		public TimeSpan MP { get; set; }
		public TimeSpan DP { get; set; }
		public TimeSpan HP { get; set; }
		public TimeSpan VP { get; set; }
		public bool XP { get; set; }
		public bool LP { get; set; }
		public int SP { get; set; }
		public int IP { get; set; }
		public int AP { get; set; }
		public int RP { get; set; }

		public void YP(AI source)
		{
			WP = source.WP;
			QP = source.QP;
			CP = source.CP;
			EP = source.EP;
			GP = source.GP;
			TP = source.TP;
			JP = source.JP;
			MP = source.MP;
			DP = source.DP;
			HP = source.HP;
			VP = source.VP;
			XP = source.XP;
			LP = source.LP;
			SP = source.SP;
			IP = source.IP;
			AP = source.AP;
			RP = source.RP;
		}
	}
}
