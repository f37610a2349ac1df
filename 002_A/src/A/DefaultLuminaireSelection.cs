/*
 * Subclass of RD that adds nothing, so it starts with the defaults RD sets.
 */
namespace A
{
	public sealed class TD:RD
	{
		public TD()
		{
		}
	}
}
