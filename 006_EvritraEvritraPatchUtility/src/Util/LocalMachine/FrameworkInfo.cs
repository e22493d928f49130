/*
 * Reports whether .NET Framework 3.5 is present by reading the DWORD named Install under its setup
 * key in the local-machine registry hive.
 */
using Microsoft.Win32;

namespace Evritra.EvritraPatchUtility.Util.LocalMachine
{
    class FrameworkInfo
    {
        private const string Netfx35RegKeyName = @"Software\Microsoft\NET Framework Setup\NDP\v3.5";

        /// <summary>
        /// True only when RegistryUtil reports a successful read and the value is exactly 1; any
        /// other value or a failed read gives false.
        /// </summary>
        public static bool IfNETfx35Installed()
        {
            bool result = false;
            int val;
            if (RegistryUtil.GetRegistryValue<int>(RegistryHive.LocalMachine, Netfx35RegKeyName, "Install", RegistryValueKind.DWord, out val))
            {
                if (1 == val)
                {
                    result = true;
                }
            }
            
            return result;
        }
    }
}
