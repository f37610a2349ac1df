// Stand-in for the hidden-string accessor CA and the resource decryptor DA, both missing from the
// tree. The hidden texts live in an encrypted resource that is not in the repository; they are not
// decoded. Every id gives a neutral placeholder made from the id alone ("S" and its digits).
namespace A
{
    using System.Globalization;
    using System.IO;

    internal static class CA
    {
        /// <summary>
        /// The same id always gives the same text, so a placeholder serves as a file name, an XML
        /// name, a dictionary key or a format string without arguments.
        /// </summary>
        internal static string P(int id)
        {
            return string.Intern("S" + id.ToString(CultureInfo.InvariantCulture));
        }
    }

    internal static class DA
    {
        /// <summary>
        /// The encrypted resources are absent, so there is nothing to decrypt: the result is null,
        /// and StringTable falls back to CA's placeholders.
        /// </summary>
        internal static byte[] Q(long key, Stream stream)
        {
            return null;
        }
    }
}
