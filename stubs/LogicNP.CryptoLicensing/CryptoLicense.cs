// Stand-in for the LogicNP.CryptoLicensing licence library: a licence that never validates.
// Only the members the program calls are here.
using System;
using System.Text;

namespace LogicNP.CryptoLicensing
{
    public class CryptoLicense
    {
        /// <summary>The code that identifies this machine: its name.</summary>
        public virtual byte[] GetLocalMachineCode()
        {
            return Encoding.UTF8.GetBytes(Environment.MachineName);
        }
    }
}

namespace CryptoLicensing
{
    /// <summary>The program imports this namespace and uses nothing from it.</summary>
    public static class Namespace
    {
    }
}
