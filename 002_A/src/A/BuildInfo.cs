/*
 * Exposes two static build strings, each read afresh from other types on every access.
 */
using SelbeZo;

namespace A
{
    public static class BuildInfo
    {
        public static string BuildDate
        {
            get { return YI.O.ToString(CA.P(48559)); }
        }

        public static string BuildLabel
        {
            get { return YI.H; }
        }
    }
}
