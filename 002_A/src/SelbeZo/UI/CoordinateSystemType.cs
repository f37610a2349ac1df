using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>
    /// The calculation plane panel's name for a room whose secondary values are luminances, from
    /// which the illuminance is derived (the wall case).
    /// </summary>
    internal static class CoordinateSystemType
    {
        public const LightingValueOption Wall = LightingValueOption.Luminance;
    }
}
