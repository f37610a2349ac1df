using System.Globalization;

namespace SelbeZo.UI.Dialogs
{
    /// <summary>
    /// The numbers in a recording's file names. Their formats are hidden strings; a format that shows
    /// no digit of the number (as the placeholders do) is followed by the number itself, so that every
    /// frame and every recording still gets a name of its own.
    /// </summary>
    internal static class RecordNumbers
    {
        public static string Format(int number, string format)
        {
            string text = number.ToString(format);
            return text == (number + 1).ToString(format) ? text + number.ToString("D4", CultureInfo.InvariantCulture) : text;
        }
    }
}
