using System;
using System.Collections.Generic;

namespace A
{
	public sealed partial class CS : EventArgs
	{
		Int32 nSpectralChanelSelectedIndex;

		public CS(Int32 iSpectrumIndex)
		{
			nSpectralChanelSelectedIndex = iSpectrumIndex;
		}

		public Int32 I
		{
			get { return nSpectralChanelSelectedIndex; }
		}

		public Int32 P
		{
			get { return I; }
		}
	};

	public sealed partial class SS : EventArgs
	{
		List<Int32> mIndices;
		List<EJ> mEntries;

		public SS(List<Int32> indices, List<EJ> entries)
		{
			// Stores the caller's list objects themselves, so later changes the caller makes to
			// them show through J and L.
			mIndices = indices;
			mEntries = entries;
		}

		public List<Int32> J
		{
			get { return mIndices; }
		}

		public List<EJ> L
		{
			get { return mEntries; }
		}
	};

	public sealed partial class IS : EventArgs
	{
		Int32 nFirstValue;
		Int32 nSecondValue;

		public IS(Int32 firstValue, Int32 secondValue)
		{
			nFirstValue = firstValue;
			nSecondValue = secondValue;
		}

		public Int32 J
		{
			get { return nFirstValue; }
			set { nFirstValue = value; }
		}

		public Int32 L
		{
			get { return nSecondValue; }
			set { nSecondValue = value; }
		}
	};
}
