/*
 * Holds small scene helpers: rotation of CM weekday flags with a fixed Monday-to-Sunday list, a
 * region record of mode, bounds and points, a static stopwatch timer, and dimming curves built
 * from percent points. Only the timer keeps shared state: its single static stopwatch is replaced
 * by Start and read by ElapsedSeconds and Log, so Start must run before either of them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using SelbeZo.Data;
using WeekdayShifter = A.SM;

namespace A
{
	public sealed partial class SM
	{
		/// <summary>
		/// Kept in week order, Monday first, and returned as is by AllDays.
		/// </summary>
		private static CM[] s_days = new CM[]
		{
			CM.Monday,
			CM.Tuesday,
			CM.Wednesday,
			CM.Thursday,
			CM.Friday,
			CM.Saturday,
			CM.Sunday
		};

		/// <summary>
		/// Doubling the value moves every set day one flag up. Sunday has no flag above it, so it
		/// is handled apart.
		/// </summary>
		public static CM ShiftForward(CM days)
		{
			bool flag = (days & CM.Sunday) == CM.Sunday;
			CM cm = (CM)((int)days * 2);
			// When Sunday was set, 128 is taken off the doubled value and Monday is set, so Sunday
			// wraps round to Monday while the other days just move up one.
			if (flag)
			{
				cm = (cm - 128);
				cm |= CM.Monday;
			}
			return cm;
		}

		/// <summary>
		/// Integer halving moves every set day one flag down and drops the lowest one. A set Monday
		/// is therefore added back as Sunday.
		/// </summary>
		public static CM ShiftBackward(CM days)
		{
			bool flag = (days & CM.Monday) == CM.Monday;
			CM cm = (CM)((int)days / 2);
			if (flag)
			{
				cm |= CM.Sunday;
			}
			return cm;
		}

		public static IEnumerable<CM> AllDays()
		{
			return WeekdayShifter.s_days;
		}
	}

	public sealed partial class IM
	{
		/// <summary>
		/// IM only stores what callers give it. Points can be edited in place, or replaced as a
		/// whole through its setter.
		/// </summary>
		private RegionMode m_mode;

		private Rectangle m_bounds;

		private List<Point> m_points = new List<Point>();

		public RegionMode Mode
		{
			get
			{
				return this.m_mode;
			}
			set
			{
				this.m_mode = value;
			}
		}

		public Rectangle Bounds
		{
			get
			{
				return this.m_bounds;
			}
			set
			{
				this.m_bounds = value;
			}
		}

		public List<Point> Points
		{
			get
			{
				return this.m_points;
			}
			set
			{
				this.m_points = value;
			}
		}
	}

	internal sealed class PerformanceTimer
	{
		/// <summary>
		/// Shared by all callers. Each Start throws away the previous stopwatch, and until the
		/// first Start this is null, so reading the time fails.
		/// </summary>
		private static Stopwatch s_stopwatch;

		public static void Start()
		{
			PerformanceTimer.s_stopwatch = new Stopwatch();
			PerformanceTimer.s_stopwatch.Start();
		}

		public static double ElapsedSeconds()
		{
			return PerformanceTimer.s_stopwatch.Elapsed.TotalSeconds;
		}

		public static void Checkpoint()
		{
		}

		/// <summary>
		/// Reads the seconds since the last Start. It appends them, with the message and a trailing
		/// ". ", to a fixed log file and also writes them to the console.
		/// </summary>
		public static void Log(string message = "")
		{
			double num = PerformanceTimer.ElapsedSeconds();
			string text = string.IsNullOrEmpty(message) ? "" : message + ". ";
			File.AppendAllText("C:/Users/user/performance.log", string.Format("{0} {1}", num, text));
			Console.WriteLine("{0}: {1}", num, message);
		}
	}

	public sealed class DimmingCurvePoint
	{
		private int m_percent;

		private float m_outgoing;

		private float m_incoming;

		public int Percent
		{
			get
			{
				return this.m_percent;
			}
			set
			{
				this.m_percent = value;
			}
		}

		public float Outgoing
		{
			get
			{
				return this.m_outgoing;
			}
			set
			{
				this.m_outgoing = value;
			}
		}

		public float Incoming
		{
			get
			{
				return this.m_incoming;
			}
			set
			{
				this.m_incoming = value;
			}
		}

		public DimmingCurvePoint()
		{
		}

		/// <summary>
		/// Outgoing and Incoming are both the percent as a fraction. 40 gives Outgoing and
		/// Incoming 0.4.
		/// </summary>
		public DimmingCurvePoint(int percent)
		{
			float num = (float)percent / 100f;
			this.Percent = percent;
			this.Outgoing = num;
			this.Incoming = num;
		}

		public DimmingCurvePoint(int percent, float outgoing, float incoming)
		{
			this.Percent = percent;
			this.Outgoing = outgoing;
			this.Incoming = incoming;
		}
	}

	public sealed class DimmingCurve
	{
		private string m_name;

		private string m_description;

		private List<DimmingCurvePoint> m_points = new List<DimmingCurvePoint>();

		public string Name
		{
			get
			{
				return this.m_name;
			}
			set
			{
				this.m_name = value;
			}
		}

		public string Description
		{
			get
			{
				return this.m_description;
			}
			set
			{
				this.m_description = value;
			}
		}

		/// <summary>
		/// There is no setter, so callers add and remove points on this same list. It starts empty.
		/// </summary>
		public List<DimmingCurvePoint> Points
		{
			get
			{
				return this.m_points;
			}
		}

		/// <summary>
		/// The curve's string form is its Name, which is null until it is set.
		/// </summary>
		public override string ToString()
		{
			return this.m_name;
		}
	}
}
