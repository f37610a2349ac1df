/*
 * Event data carrying three integers fixed at construction; L, D and C return the F, P and J
 * arguments respectively.
 */
using System;
namespace A
{
	public sealed class SL : EventArgs
	{
		private int F;

	    private int P;

	    private int J;

		public SL(int F,int P,int J)
		{
			this.F = F;
		    this.P = P;
		    this.J = J;
		}

		public int L
		{
			get { return this.F; }
		}

		public int D
		{
			get { return this.P; }
		}

		public int C
		{
			get { return this.J; }
		}
	}
}
