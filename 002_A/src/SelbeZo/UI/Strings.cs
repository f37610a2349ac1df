/*
 * Supplies the energy panels' texts. The separators are fixed constants, while each word property
 * calls Text on every read, so the text comes back from A.JS under its key with the
 * "EnergyAndCOInformations." prefix each time.
 */
namespace SelbeZo.UI
{
    /// <summary>
    /// Texts of the energy panels: the separators are plain, the words come from the translations (A.JS).
    /// </summary>
    internal static class Strings
    {
        public const string ValueSeparator = ": ";
        public const string DimensionSeparator = " x ";
        /// <summary>
        /// This is the platform's line break, a runtime value, so it is static readonly rather than
        /// const.
        /// </summary>
        public static readonly string LineSeparator = System.Environment.NewLine;
        public const string SpaceText = "";

        public static string PerSquareMeterWattsString { get { return Text("PerSquareMeterWatts"); } }
        public static string PrimaryEnergyString { get { return Text("PrimaryEnergy"); } }
        public static string PrimaryEnergySuffixString { get { return Text("PrimaryEnergySuffix"); } }
        public static string EnergySourceText { get { return Text("EnergySource"); } }
        public static string CorrectionCoefficientText { get { return Text("CorrectionCoefficient"); } }
        public static string RoomAreaText { get { return Text("RoomArea"); } }
        public static string NoRoomAreaText { get { return Text("NoRoomArea"); } }
        public static string SpaceDefinedText { get { return Text("SpaceDefined"); } }
        /// <summary>
        /// Despite their unit-like names, these five read the keys ScaleDay, ScaleWeek, ScaleMonth,
        /// ScaleYear and ScaleAll, in that order.
        /// </summary>
        public static string SelectTextForScaleInWPerM { get { return Text("ScaleDay"); } }
        public static string SelectTextForScaleInHPPerM { get { return Text("ScaleWeek"); } }
        public static string SelectTextForScaleInkCalPerHrPerM { get { return Text("ScaleMonth"); } }
        public static string SelectTextForScaleInKBtuPerHrPerM { get { return Text("ScaleYear"); } }
        public static string SelectTextForScaleInTRPerMPerM { get { return Text("ScaleAll"); } }

        /// <summary>The options dialog's texts, looked up by the id's name.</summary>
        public static string GetString(SelbeZo.Utils.StringID id) { return A.UA.P(id.ToString()); }

        private static string Text(string key)
        {
            // For example, RoomAreaText asks A.JS for "EnergyAndCOInformations.RoomArea".
            return A.JS.GetLocalizedText("EnergyAndCOInformations." + key);
        }
    }
}
