using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Timeline of one node in a scene's timeline set (XS.Q): the node id and its actions.
	/// </summary>
	public sealed class MI
	{
		private List<JJ> actions = new List<JJ>();

		public MI()
		{
		}

		public int C { get; set; }

		public List<JJ> S
		{
			get { return actions; }
		}

		public bool T { get; set; }
	}
}
