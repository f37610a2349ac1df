using System;

namespace A
{
	/// <summary>
	/// Reference to an image file: its id and path.
	/// </summary>
	public sealed class LI
	{
		public LI()
		{
		}

		public int C { get; set; }

		public string S { get; set; }

		/// <summary>The file's name without folder and extension.</summary>
		public string H
		{
			get { return System.IO.Path.GetFileNameWithoutExtension(S); }
		}

		public void O(LI source)
		{
			C = source.C;
			S = source.S;
		}
	}
}
