namespace A
{
	/// <summary>Work item of PD.F for one index.</summary>
	public delegate void NL(int index);

	/// <summary>Worker run of PD.F.</summary>
	public delegate void UL();
}
