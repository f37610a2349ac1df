namespace VividObject
{
    /// <summary>
    /// The hidden-string table as the licence code names it.
    /// </summary>
    internal static class Strings
    {
        internal static string Get(int id)
        {
            return A.StringTable.Get(id);
        }
    }
}

namespace VividConfig
{
    /// <summary>
    /// Where a setting lives in the registry: the application's key under the current user.
    /// </summary>
    internal enum RegistryArea
    {
        Application
    }

    /// <summary>
    /// Reads the program's settings from the registry; the default value is the machine-wide one.
    /// </summary>
    internal static class RegistrySettings
    {
        internal static string ReadValue(RegistryArea area, string key, string name)
        {
            return System.Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\" + key, name, ""));
        }

        internal static string ReadDefaultValue(RegistryArea area, string key, string name)
        {
            return System.Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\" + key, name, ""));
        }
    }
}
