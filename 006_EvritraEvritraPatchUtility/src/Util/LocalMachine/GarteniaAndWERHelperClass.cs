/*
 * Detects the local CPU architecture, Windows version and edition, service pack and build, and
 * tests them against a four-part platform string of the form
 * architecture.edition.servicepack.build. SystemInfo reads the machine through GetNativeSystemInfo
 * and Environment.OSVersion and hands edition detection to OSEditionHelperClass. That class
 * queries WMI Win32_OperatingSystem into static fields shared by its three per-version methods.
 * Platform parses the string into enum masks and numeric limits, and IfTargeting compares them
 * with fresh SystemInfo results. Architecture and edition are matched by substring tests against
 * the text of the masks, so the strings SystemInfo returns must appear in those enum names.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Security.Cryptography;
using System.Management;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility.Exceptions;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Util.LocalMachine
{
    /// <summary>
    /// Static helpers that query the running machine on every call; nothing is cached between
    /// calls.
    /// </summary>
    class SystemInfo
    {
        /// <summary>
        /// Mirrors the native SYSTEM_INFO layout field by field. Sequential layout keeps each
        /// offset aligned with the native struct, so the fields must not be reordered or removed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_INFO
        {
            /// <summary>
            /// Placed first so that wProcessorArchitecture sits at offset 0 of the whole struct,
            /// where the native call writes it.
            /// </summary>
            internal _PROCESSOR_INFO_UNION uProcessorInfo;
            public uint pagesize;
            public IntPtr minimumApplicationAddress;
            public IntPtr maximumApplicationAddress;
            public IntPtr activeProcessorMask;
            public uint numberOfProcessors;
            public uint processorType;
            public uint allocationGranularity;
            public ushort processorLevel;
            public ushort processorRevision;
        }

        /// <summary>
        /// Explicit offsets overlay wProcessorArchitecture on the low half of dwOemId, as the
        /// native union does, and put wReserved in the high half.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct _PROCESSOR_INFO_UNION
        {
            [FieldOffset(0)]
            internal uint dwOemId;
            [FieldOffset(0)]
            internal ushort wProcessorArchitecture;
            [FieldOffset(2)]
            internal ushort wReserved;
        }

        /// <summary>
        /// The native variant reports the machine's real architecture even to a 32-bit process
        /// running under WOW64.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void GetNativeSystemInfo([MarshalAs(UnmanagedType.Struct)]ref SYSTEM_INFO lpSystemInfo);

        /// <summary>
        /// Maps the architecture code to the strings the platform matching expects, for example 9
        /// to "x64". Any code without a case returns "Unknown Architecture", which never matches a
        /// Platform mask.
        /// </summary>
        public static string GetCPUArchitecture()
        {
            string architecture = "Unknown Architecture";

            SYSTEM_INFO sysInfo = new SYSTEM_INFO();
            GetNativeSystemInfo(ref sysInfo);
            switch (sysInfo.uProcessorInfo.wProcessorArchitecture)
            {
                case 0:
                    architecture = "x86";
                    break;

                case 6:
                    architecture = "IA64";
                    break;

                case 9:
                    architecture = "x64";
                    break;
            }

            return architecture;
        }

        /// <summary>
        /// Dispatches on the major.minor version: 5.1 goes to the XP helper, 6.0 to Vista, 6.1 to
        /// Windows 7, and 6.2 returns "Win8" with no edition. Any other version returns "Invalid".
        /// </summary>
        public static string GetOSAndEdition()
        {
            string os = "Invalid";
            Version OSVer = Environment.OSVersion.Version;
            if (OSVer.Major == 5 && OSVer.Minor == 1)
            {
                os = OSEditionHelperClass.GetWindowsXPID();
            }
            else if (OSVer.Major == 6 && OSVer.Minor == 0)
            {
                os = OSEditionHelperClass.GetWindowsVistaID();
            }
            else if (OSVer.Major == 6 && OSVer.Minor == 1)
            {
                os = OSEditionHelperClass.GetWindows7ID();
            }
            else if (OSVer.Major == 6 && OSVer.Minor == 2)
            {
                os = "Win8";
            }

            return os;
        }

        /// <summary>
        /// Reduces the edition string to its family prefix, for example "Win7HomePremium" becomes
        /// "Win7". "Invalid" and any unrecognised prefix stay "Invalid".
        /// </summary>
        public static string GetOS()
        {
            string os = "Invalid";

            string osAndEdition = GetOSAndEdition();
            if (osAndEdition != "Invalid")
            {
                if (osAndEdition.StartsWith("WinXP", StringComparison.OrdinalIgnoreCase))
                {
                    os = "WinXP";
                }
                else if (osAndEdition.StartsWith("WinVista", StringComparison.OrdinalIgnoreCase))
                {
                    os = "WinVista";
                }
                else if (osAndEdition.StartsWith("Win7", StringComparison.OrdinalIgnoreCase))
                {
                    os = "Win7";
                }
                else if (osAndEdition.StartsWith("Win8", StringComparison.OrdinalIgnoreCase))
                {
                    os = "Win8";
                }
            }

            return os;
        }

        /// <summary>
        /// Parses the OSVersion text for the level. For example, "Service Pack 2, v.3311" becomes
        /// "2, v.3311", is cut at the comma to "2", and gives 2. An empty or unparsable string
        /// gives 0, and the prefix removal is case-sensitive.
        /// </summary>
        public static int GetServicePack()
        {
            int servicePack = 0;

            if (!String.IsNullOrEmpty(Environment.OSVersion.ServicePack))
            {
                string spString = Environment.OSVersion.ServicePack.Replace("Service Pack ", "");
                if (spString.Contains(","))
                    spString = spString.Remove(spString.IndexOf(','));
                int sp;
                if (int.TryParse(spString, out sp))
                {
                    servicePack = sp;
                }
            }

            return servicePack;
        }

        /// <summary>
        /// Major, minor and build all come from the same Environment.OSVersion that GetOSAndEdition
        /// uses.
        /// </summary>
        public static int GetBuildNumber()
        {
            return Environment.OSVersion.Version.Build;
        }
    }

    /// <summary>
    /// Converts WMI operating-system values into edition strings. The static fields are shared by
    /// all three Get methods and are overwritten by every InitializeParameters call, so each method
    /// reads them straight after refreshing them.
    /// </summary>
    class OSEditionHelperClass
    {
        private const string INVALID = "Invalid";
        /// <summary>
        /// Exactly 512 is read as the XP Home edition; it is also the fallback used when WMI cannot
        /// supply the value.
        /// </summary>
        private static int suiteMask;

        private static int operatingSystemSKU;
        private static int productType;


        /// <summary>
        /// Only suiteMask decides the edition: exactly 512 gives "WinXPHome" and any other value
        /// gives "WinXPProfessional". For example, 512 combined with 256 is 768 and yields
        /// Professional. If the WMI query fails, the method returns "Invalid".
        /// </summary>
        public static string GetWindowsXPID()
        {
            string osAndEdition = INVALID;

            // Passing false skips reading OperatingSystemSKU, since the XP edition is decided from
            // suiteMask alone.
            if (InitializeParameters(false))
            {
                osAndEdition = "WinXP";

                if (suiteMask == 512)
                {
                    osAndEdition += "Home";
                }
                else
                {
                    osAndEdition += "Professional";
                }
            }

            return osAndEdition;
        }

        public static string GetWindowsVistaID()
        {
            string osAndEdition = INVALID;

            if (InitializeParameters(true))
            {
                osAndEdition = "WinVista";
                // Listed supported SKUs append an edition name, and the listed unsupported SKUs
                // reset the result to "Invalid". An SKU with no case, such as 0x10, leaves the
                // bare family name "WinVista".
                switch (operatingSystemSKU)
                {
                    case 0x00000001:
                        osAndEdition += "Ultimate";
                        break;
                    case 0x00000002:
                    case 0x00000005:
                        osAndEdition += "HomeBasic";
                        break;
                    case 0x00000003:
                        osAndEdition += "HomePremium";
                        break;
                    case 0x00000004:
                        osAndEdition += "Enterprise";
                        break;
                    case 0x00000006:
                        osAndEdition += "Business";
                        break;
                    case 0x0000000B:
                        osAndEdition += "Starter";
                        break;
                    case 0x00000007:
                    case 0x00000008:
                    case 0x00000009:
                    case 0x0000000A:
                    case 0x0000000C:
                    case 0x0000000D:
                    case 0x0000000E:
                    case 0x0000000F:
                    case 0x00000011:
                    case 0x00000012:
                    case 0x00000013:
                    case 0x00000014:
                    case 0x00000015:
                    case 0x00000016:
                    case 0x00000017:
                    case 0x00000018:
                    case 0x00000019:
                        osAndEdition = INVALID;
                        break;
                }
            }

            return osAndEdition;
        }

        public static string GetWindows7ID()
        {
            string osAndEdition = INVALID;

            if (InitializeParameters(true))
            {
                osAndEdition = "Win7";
                // Same scheme as Vista, with extra codes mapping to the same editions, for example
                // 0x1A to "Win7HomePremium" and 0x30 to "Win7Professional". An SKU with no case
                // leaves the bare "Win7".
                switch (operatingSystemSKU)
                {
                    case 0x00000001:
                    case 0x0000001C:
                        osAndEdition += "Ultimate";
                        break;
                    case 0x00000004:
                    case 0x0000001B:
                        osAndEdition += "Enterprise";
                        break;
                    case 0x00000002:
                    case 0x00000005:
                        osAndEdition += "HomeBasic";
                        break;
                    case 0x00000003:
                    case 0x0000001A:
                        osAndEdition += "HomePremium";
                        break;
                    case 0x0000000B:
                        osAndEdition += "Starter";
                        break;
                    case 0x00000030:
                    case 0x00000031:
                        osAndEdition += "Professional";
                        break;
                    case 0x00000007:
                    case 0x00000008:
                    case 0x00000009:
                    case 0x0000000A:
                    case 0x0000000C:
                    case 0x0000000D:
                    case 0x0000000E:
                    case 0x0000000F:
                    case 0x00000011:
                    case 0x00000012:
                    case 0x00000013:
                    case 0x00000014:
                    case 0x00000015:
                    case 0x00000016:
                    case 0x00000017:
                    case 0x00000018:
                    case 0x00000019:
                    case 0x0000001D:
                    case 0x0000001E:
                    case 0x0000001F:
                    case 0x00000020:
                    case 0x00000021:
                    case 0x00000022:
                    case 0x00000023:
                    case 0x00000024:
                    case 0x00000025:
                    case 0x00000026:
                    case 0x00000027:
                    case 0x00000028:
                    case 0x00000029:
                    case 0x0000002A:
                    case 0x0000002B:
                    case 0x0000002C:
                    case 0x0000002D:
                    case 0x0000002E:
                        osAndEdition = INVALID;
                        break;
                }
            }

            return osAndEdition;
        }

        /// <summary>
        /// Reads every Win32_OperatingSystem row; normally there is one. A ManagementException
        /// while reading ProductType or SuiteMask is logged and replaced with 1 or 512. Any other
        /// failure, including a missing property whose ToString throws, or a bad SKU, reaches the
        /// outer catches and returns false. A query with no rows still returns true and leaves the
        /// fields at their earlier values.
        /// </summary>
        private static bool InitializeParameters(bool getSKU)
        {
            bool returnValue = true;
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
                foreach (ManagementObject item in searcher.Get())
                {
                    try
                    {
                        // The invariant culture keeps number parsing independent of the user's
                        // regional settings.
                        productType = Int32.Parse(item["ProductType"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (ManagementException me)
                    {
                        EventLogger.WriteException(string.Format("Failed to get the ProductType of the system. Error message: {0}", me.Message));
                        productType = 1;
                    }
                    try
                    {
                        suiteMask = Int32.Parse(item["SuiteMask"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (ManagementException me)
                    {
                        EventLogger.WriteException(string.Format("Failed to get the SuiteMask of the system. Error message: {0}", me.Message));
                        suiteMask = 512;
                    }
                    if (getSKU)
                    {
                        operatingSystemSKU = Int32.Parse(item["OperatingSystemSKU"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (ManagementException me)
            {
                EventLogger.WriteException(string.Format("Failed to get the OS edition of the system. Error message: {0}", me.Message));
                returnValue = false;
            }
            catch (Exception ex)
            {
                EventLogger.WriteException(string.Format("Failed to get the OS edition of the system. Error message: {0}", ex.Message));
                returnValue = false;
            }

            return returnValue;
        }
    }

    #region Platform class

    /// <summary>
    /// Describes a target platform parsed from a string. The constructor throws on any malformed
    /// part, so a constructed instance always holds all four criteria.
    /// </summary>
    class Platform
    {
        /// <summary>
        /// CPU architecture
        /// </summary>
        private CPUArchitecture cpuArchitecture;

        /// <summary>
        /// OS edition
        /// </summary>
        private OS_Edition os_Edition;

        /// <summary>
        /// The service pack level of the OS.
        /// </summary>
        private int splevel;

        /// <summary>
        /// The build number of the OS.
        /// </summary>
        private int build;

        /// <summary>
        /// Example: "x64.Win7*.ServicePack1.*" is upper-cased and split into "X64", "WIN7*",
        /// "SERVICEPACK1" and "*". That gives the X64 mask, every Windows 7 edition, a minimum
        /// service pack of 1, and the current machine's build.
        /// </summary>
        public Platform(string p)
        {
            if (p == null)
            {
                throw new ArgumentNullException("Platform string is null.");
            }
            //Breakdown the platform string into pieces.
            string[] valueArray = p.ToUpper(CultureInfo.InvariantCulture).Split(new char[] { '.' });
            // Splitting on dots means no part may itself contain a dot, and there must be exactly
            // four parts.
            if (valueArray.Length != 4)
            {
                throw new ArgumentException("Platform string is invalid");
            }

            //CPU architecture
            switch (valueArray[0].Trim())
            {
                // "*" and "?" act as wildcards: "*64" covers X64 and IA64, and a bare wildcard
                // covers all three architectures.
                case "X86":
                    cpuArchitecture = CPUArchitecture.X86;
                    break;
                case "X64":
                    cpuArchitecture = CPUArchitecture.X64;
                    break;
                case "IA64":
                    cpuArchitecture = CPUArchitecture.IA64;
                    break;
                case "*64":
                case "?64":
                    cpuArchitecture = CPUArchitecture.X64 | CPUArchitecture.IA64;
                    break;
                case "*":
                case "?":
                    cpuArchitecture = CPUArchitecture.X86 | CPUArchitecture.X64 | CPUArchitecture.IA64;
                    break;
                default:
                    throw new ArgumentException(string.Format("{0} is Unsupported CPU arichitecture.", valueArray[0]), p);
            }

            //OS Edition
            switch (valueArray[1].Trim())
            {
                // A family name, with or without a trailing wildcard, expands to every edition of
                // that family; a full edition name selects a single flag.
                case "WINXP":
                case "WINXP*":
                case "WINXP?":
                    os_Edition = OS_Edition.WinXPStarter | OS_Edition.WinXPHome |
                        OS_Edition.WinXPProfessional | OS_Edition.WinXPTabletPC |
                        OS_Edition.WinXPMediaCenter;
                    break;
                case "WINXPSTARTER":
                    os_Edition = OS_Edition.WinXPStarter;
                    break;
                case "WINXPPROFESSIONAL":
                    os_Edition = OS_Edition.WinXPProfessional;
                    break;
                case "WINXPHOME":
                    os_Edition = OS_Edition.WinXPHome;
                    break;
                case "WINXPTABLETPC":
                    os_Edition = OS_Edition.WinXPTabletPC;
                    break;
                case "WINXPMEDIACENTER":
                    os_Edition = OS_Edition.WinXPMediaCenter;
                    break;

                case "WINVISTA":
                case "WINVISTA*":
                case "WINVISTA?":
                    os_Edition = OS_Edition.WinVistaStarter | OS_Edition.WinVistaHomeBasic |
                        OS_Edition.WinVistaHomePremium | OS_Edition.WinVistaBusiness |
                        OS_Edition.WinVistaEnterprise | OS_Edition.WinVistaUltimate;
                    break;
                case "WINVISTASTARTER":
                    os_Edition = OS_Edition.WinVistaStarter;
                    break;
                case "WINVISTAHOMEBASIC":
                    os_Edition = OS_Edition.WinVistaHomeBasic;
                    break;
                case "WINVISTAHOMEPREMIUM":
                    os_Edition = OS_Edition.WinVistaHomePremium;
                    break;
                case "WINVISTABUSINESS":
                    os_Edition = OS_Edition.WinVistaBusiness;
                    break;
                case "WINVISTAENTERPRISE":
                    os_Edition = OS_Edition.WinVistaEnterprise;
                    break;
                case "WINVISTAULTIMATE":
                    os_Edition = OS_Edition.WinVistaUltimate;
                    break;

                case "WIN7":
                case "WIN7*":
                case "WIN7?":
                    os_Edition = OS_Edition.Win7Starter | OS_Edition.Win7HomeBasic |
                        OS_Edition.Win7HomePremium | OS_Edition.Win7Professional |
                        OS_Edition.Win7Enterprise | OS_Edition.Win7Ultimate;
                    break;
                case "WIN7STARTER":
                    os_Edition = OS_Edition.Win7Starter;
                    break;
                case "WIN7HOMEBASIC":
                    os_Edition = OS_Edition.Win7HomeBasic;
                    break;
                case "WIN7HOMEPREMIUM":
                    os_Edition = OS_Edition.Win7HomePremium;
                    break;
                case "WIN7PROFESSIONAL":
                    os_Edition = OS_Edition.Win7Professional;
                    break;
                case "WIN7ENTERPRISE":
                    os_Edition = OS_Edition.Win7Enterprise;
                    break;
                case "WIN7ULTIMATE":
                    os_Edition = OS_Edition.Win7Ultimate;
                    break;
                // Windows 8 has a single flag, matching GetOSAndEdition, which returns "Win8"
                // without an edition.
                case "WIN8":
                case "WIN8*":
                case "WIN8?":
                    os_Edition = OS_Edition.Win8;
                    break;

                // A bare wildcard selects every edition this parser knows.
                case "*":
                case "?":
                    os_Edition = OS_Edition.WinXPStarter | OS_Edition.WinXPHome |
                        OS_Edition.WinXPProfessional | OS_Edition.WinXPTabletPC |
                        OS_Edition.WinXPMediaCenter | OS_Edition.WinVistaStarter |
                        OS_Edition.WinVistaHomeBasic | OS_Edition.WinVistaHomePremium |
                        OS_Edition.WinVistaBusiness | OS_Edition.WinVistaEnterprise |
                        OS_Edition.WinVistaUltimate | OS_Edition.Win7Starter |
                        OS_Edition.Win7HomeBasic | OS_Edition.Win7HomePremium |
                        OS_Edition.Win7Professional | OS_Edition.Win7Enterprise |
                        OS_Edition.Win7Ultimate | OS_Edition.Win8;
                    break;
                default:
                    throw new ArgumentException(string.Format("{0} is unsupported OS edition.", valueArray[1]), p);
            }

            //Parse Service Pack
            string sp = valueArray[2].Trim(); 
            // A wildcard service pack is stored as the int.MinValue sentinel, which IfTargeting
            // treats as no minimum. Otherwise "SERVICEPACK2" and a plain "2" both parse to 2.
            if (sp.Contains("*") || sp.Contains("?"))
            {
                splevel = int.MinValue;
            }
            else if (!int.TryParse(sp.Replace("SERVICEPACK", ""), out splevel))
            {
                throw new ArgumentException("Invalid service pack level.");
            }

            //Parse Build Number
            if (valueArray[3].Trim().Contains("*") || valueArray[3].Trim().Contains("?"))
            {
                // A wildcard build becomes the current machine's build, so the exact equality test
                // in IfTargeting passes on this machine.
                build = SystemInfo.GetBuildNumber();
            }
            else if (!int.TryParse(valueArray[3].Trim(), out build))
            {
                throw new ArgumentException("Invalid build number.");
            }
        }

        /// <summary>
        /// Check if the platform is the one we are targeting.
        /// </summary>
        public bool IfTargeting()
        {
            // The mask's text must contain the detected architecture, ignoring case. For example,
            // a mask covering X64 and IA64 includes "X64", so a detected "x64" passes.
            string cpuArc = SystemInfo.GetCPUArchitecture();
            if (!cpuArchitecture.ToString().ToUpper(CultureInfo.InvariantCulture).Contains(cpuArc.ToUpper(CultureInfo.InvariantCulture)))
            {
                return false;
            }

            // Uses the same substring test, so a family-only string such as "WinVista" from an
            // unmatched SKU passes against any Vista edition name in the mask, while "Invalid"
            // fails.
            string osAndEdition = SystemInfo.GetOSAndEdition();
            if (!os_Edition.ToString().ToUpper(CultureInfo.InvariantCulture).Contains(osAndEdition.ToUpper(CultureInfo.InvariantCulture)))
            {
                return false;
            }
            // The service pack is a minimum: with a target of 1, a machine on SP2 passes and one
            // on SP0 fails.
            int sp = SystemInfo.GetServicePack();
            if (splevel != int.MinValue)
            {
                if (sp < splevel)
                {
                    return false;
                }
            }

            // The build must match exactly unless it holds the int.MinValue sentinel.
            int buildNumber = SystemInfo.GetBuildNumber();
            if (build != int.MinValue)
            {
                if (build != buildNumber)
                {
                    return false;
                }
            }

            return true;
        }
    }

    #endregion
}
