namespace A
{
	/// <summary>
	/// Entry of MJ.PM (the RGB proportions of a luminaire's groups); it holds no data of its own.
	/// </summary>
	public sealed class XI
	{
	}
}
