using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace A
{
    public static class RegistryRoot
    {
		/// <summary>HKEY_LOCAL_MACHINE</summary>
        public static UIntPtr LOCAL_MACHINE = new UIntPtr(unchecked((uint)(0x80000000 + 2)));
		/// <summary>HKEY_CURRENT_USER</summary>
        public static UIntPtr CURRENT_USER = new UIntPtr(unchecked((uint)(0x80000000 + 1)));
    }

    public static class RegistryReader
    {
        /// <summary>
        /// Only query rights are requested, so the key is opened read-only.
        /// </summary>
        private const int KEY_QUERY_VALUE = 1;

        [DllImport("Advapi32.dll")]
        private static extern uint RegOpenKeyEx(UIntPtr hKey, string subKey, uint ulOptions, int samDesired, out int phkResult);

        [DllImport("Advapi32.dll")]
        private static extern uint RegCloseKey(int hKey);

        [DllImport("advapi32.dll")]
        public static extern int RegQueryValueEx(
		    int hKey,
		    string lpValueName,
		    int lpReserved,
		    ref uint lpType,
		    System.Text.StringBuilder lpData,
		    ref uint lpcbData );

        /// <summary>
        /// Gets a string value from the Windows registry.
        /// </summary>
        /// <param name="hKey">Root key under which the subkey is located. Use the predefined constants: LOCAL_MACHINE and CURRENT_USER</param>
        /// <param name="subKey">The path to the key</param>
        /// <param name="propName">The string value to get</param>
        /// <returns>The registry string value, or null if the subkey does not exist</returns>
        public static string GetString(UIntPtr hKey, string subKey, string propName)
        {
            return GetString(hKey, subKey, VD.T, propName);
        }

        /// <summary>
        /// Gets a string value from the 32-bit view of the Windows registry.
        /// </summary>
        /// <param name="hKey">Root key under which the subkey is located. Use the predefined constants: LOCAL_MACHINE and CURRENT_USER</param>
        /// <param name="subKey">The path to the key</param>
        /// <param name="propName">The string value to get</param>
        /// <returns>The registry string value, or null if the subkey does not exist</returns>
        public static string GetStringForced32(UIntPtr hKey, string subKey, string propName)
        {
            return GetString(hKey, subKey, VD.S, propName);
        }

        /// <summary>
        /// Get a registry string value using P/Invoke.
        /// </summary>
        /// <param name="hKey">Root key under which the subkey is located. Use the predefined constants: LOCAL_MACHINE and CURRENT_USER</param>
        /// <param name="subKey">The path to the key</param>
        /// <param name="view">On a 64-bit OS, defines which part of the registry to read.</param>
        /// <param name="propName">The string value to get</param>
        /// <returns>The registry string value, or null if the subkey does not exist</returns>
        public static string GetString(UIntPtr hKey, string subKey, VD view, string propName)
        {
            int hkResult = 0;
            try
            {
                // The view value is OR-ed into the access mask to choose the registry view.
                uint result = RegOpenKeyEx(hKey, subKey, 0, KEY_QUERY_VALUE | (int)view, out hkResult);

                // Any nonzero status, such as a missing subkey, yields null.
                if (result != 0)
                {
                    return null;
                }

                uint dataType = 0;
                // The buffer length is passed in bytes while the StringBuilder holds 1024
                // characters.
                uint dataLen = 1024;
                StringBuilder lpData = new StringBuilder(1024);

                // The query status is ignored; a missing value gives an empty string rather than
                // null.
                int c = RegQueryValueEx(hkResult, propName, 0, ref dataType, lpData, ref dataLen);

                string data = lpData.ToString();

                return data;
            }
            finally
            {
                // A handle of 0 means the key was never opened, so there is nothing to close.
                if (hkResult != 0)
                {
                    RegCloseKey(hkResult);
                }
            }
        }
    }
}
