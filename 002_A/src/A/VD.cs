namespace A
{
	/// <summary>
	/// Registry view OR-ed into the access mask by RegistryReader: T the default view, S the
	/// 32-bit view (KEY_WOW64_32KEY).
	/// </summary>
	public enum VD
	{
		T = 0,
		S = 0x0200
	}
}
