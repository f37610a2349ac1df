namespace A
{
	/// <summary>
	/// Start step in YI between saving the settings and reading them back. Nothing in the tree
	/// shows work for it, so it does nothing.
	/// </summary>
	internal static class PK
	{
		internal static void P()
		{
		}
	}
}
