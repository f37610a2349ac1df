/*
 * Holds a timeline definition, output settings and a start, end and interval time span as plain
 * get/set state, and H overwrites all five fields from another instance so this one matches it.
 */
using System;

namespace A
{
	public sealed class FS
	{
		public FS()
		{
		}

		public SelbeZo.Data.TimelineDefinition C
		{
			get { return timelineDefinition; }
			set { timelineDefinition = value; }
		}

		public CM S
		{
			get { return outputSettings; }
			set { outputSettings = value; }
		}

		public TimeSpan T
		{
			get { return startPoint; }
			set { startPoint = value; }
		}

		public TimeSpan W
		{
			get { return endPoint; }
			set { endPoint = value; }
		}
		
		public TimeSpan Q
		{
			get { return interval; }
			set { interval = value; }
		}
		
		/// <summary>
		/// ES must be non-null; each field is assigned in turn with no checks.
		/// </summary>
		public void H(FS ES)
		{
			timelineDefinition = ES.timelineDefinition;
			interval = ES.interval;
			outputSettings = ES.outputSettings;
			startPoint = ES.startPoint;
			endPoint = ES.endPoint;
		}

		private SelbeZo.Data.TimelineDefinition timelineDefinition;
		private CM outputSettings;
		private TimeSpan startPoint;
		private TimeSpan endPoint;
		private TimeSpan interval;
	}
}
