namespace A
{
	/// <summary>
	/// Channel editor as the channel panels place it (implemented by TemperatureChannelEditor).
	/// </summary>
	public interface WL
	{
		bool Enabled { get; set; }

		bool Visible { get; set; }

		int Left { get; set; }
	}
}
