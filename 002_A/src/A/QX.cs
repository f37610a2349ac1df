namespace A
{
	/// <summary>
	/// Where TreeNodeHighlightDrawFilter marks a node: a line above (J), below (L), the text
	/// itself (P); D allows all, F is none.
	/// </summary>
	[System.Flags]
	public enum QX
	{
		F = 0,
		J = 1,
		L = 2,
		P = 4,
		D = J | L | P
	}
}
