/*
 * Exposes a fixed seven-slot string array that callers fill in place.
 */
namespace SelbeZo.Output.Data
{
    public class EnergyTariffData
    {
        string[] data = new string[7];
        public string[] Data
        {
            get { return data; }
        }
    }
}
