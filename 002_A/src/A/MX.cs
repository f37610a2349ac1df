namespace A
{
	/// <summary>
	/// A value image of the engine (ZM.VJ.OJ): JP is the hdrutil handle of its float pixels.
	/// </summary>
	public sealed class MX
	{
		public MX(int hdrId)
		{
			JP = hdrId;
		}

		public int JP { get; private set; }
	}

	/// <summary>
	/// How ZM.VJ.KM works out the levels of a light: F = from the light's own state.
	/// </summary>
	public enum RM
	{
		F
	}
}
