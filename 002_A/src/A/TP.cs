namespace A
{
	/// <summary>
	/// Mark on a temperature bar (TemperatureBar.GP): the temperature, its label (empty: the
	/// number is shown) and whether it is drawn highlighted.
	/// </summary>
	public sealed class TP
	{
		public TP(int temperature, string label, bool highlighted)
		{
			D = temperature;
			L = label;
			C = highlighted;
		}

		public int D { get; private set; }

		public string L { get; private set; }

		public bool C { get; private set; }
	}
}
