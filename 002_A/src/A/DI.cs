using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Step of a daylight sequence (YC.C): its id, time, text and images.
	/// </summary>
	public sealed partial class DI
	{
		private List<LI> images = new List<LI>();

		public DI()
		{
		}

		public int D { get; set; }

		public TimeSpan T { get; set; }

		public string C { get; set; }

		public List<LI> S
		{
			get { return images; }
		}
	}
}
