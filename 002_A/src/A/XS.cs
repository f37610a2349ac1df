/*
 * Groups the inputs, output indices, timestamp and flags of one processing step, plus the
 * remaining screenshot timestamps stored as MS pairs of a time and a flag. Each list and the AI
 * are created once with the instance and exposed by getter only, so callers fill and clear them in
 * place. FP starts true and the other flags start false.
 */
using System;
using System.Collections.Generic;

namespace A
{
	public sealed class XS
	{
		public struct MS
		{			
			public TimeSpan F;
			public bool P;
		};

		public AI W
		{
			get { return eRadianceToneMapper; }
		}

		public List<MI> Q
		{
			get { return mInput; }
		}

		public List<Int32> H
		{
			get { return mOutput; }
		}

		public TimeSpan O
		{
			get { return tTimestamp; }
			set { tTimestamp = value; }
		}

		public bool K
		{
			get { return bValid; }
			set { bValid = value; }
		}

		public bool N
		{
			get { return bNoCache; }
			set { bNoCache = value; }
		}

		public List<MS> U
		{
			get { return mRemainingScreenshotTimestamps; }
		}

		public bool FP
		{
			get { return bRecordRequirements; }
			set { bRecordRequirements = value; }
		}

		public XS()
		{
		}

		private AI eRadianceToneMapper = new AI();

		private List<MI> mInput = new List<MI>();
		private List<Int32> mOutput = new List<Int32>();
		private List<MS> mRemainingScreenshotTimestamps = new List<MS>();

		private System.TimeSpan tTimestamp;
		private bool bValid;
		private bool bNoCache;
		private bool bRecordRequirements = true;		
	}
}
