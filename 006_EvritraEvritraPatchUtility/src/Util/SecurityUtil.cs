/*
 * Wraps Windows security checks and native calls used by startup and the UI. It provides an OS
 * version test, an administrator role test, the UAC shield on a button, and inheritable
 * full-control rules on a folder. It also has a probe that tries to start a program suspended and
 * inspects the start failure code.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Runtime.InteropServices;

using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Util
{
    internal class SecurityUtil
    {
        /// <summary>
        /// BCM_SETSHIELD is BCM_FIRST + 0x0C = 0x160C, the button message that AddShieldToButton
        /// sends.
        /// </summary>
        internal const int BCM_FIRST = 0x1600;
        internal const int BCM_SETSHIELD = (BCM_FIRST + 0x000C);
        private const uint CREATE_SUSPENDED = 0x4;

        /// <summary>
        /// Sequential layout keeps the native field order, so CreateProcess can fill the struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct PROCESS_INFORMATION
        {

            public IntPtr hProcess;
            public IntPtr hThread;
            public int dwProcessId; 
            public int dwThreadId;
        }

        /// <summary>
        /// lpSecurityDescriptor is left null in IsElevationRequired, which gives default security.
        /// The pointer field needs the project to allow unsafe code.
        /// </summary>
        public struct SECURITY_ATTRIBUTES
        {
            public int nLength;
            public unsafe Byte* lpSecurityDescriptor;
            public int bInheritHandle;
        }

 
        /// <summary>
        /// The Unicode charset marshals the string fields as wide strings for CreateProcess.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct STARTUPINFO
        {
            public int cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public int dwX;
            public int dwY;
            public int dwXSize;
            public int dwYSize; 
            public int dwXCountChars;
            public int dwYCountChars;
            public int dwFillAttribute;
            public int dwFlags;
            public Int16 wShowWindow;
            public Int16 cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput; 
            public IntPtr hStdError;
        }


        /// <summary>
        /// SetLastError = true lets Marshal.GetLastWin32Error read the failure code after a failed
        /// call.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CreateProcess(string lpApplicationName, 
        string lpCommandLine, ref SECURITY_ATTRIBUTES lpProcessAttributes,
        ref SECURITY_ATTRIBUTES  lpThreadAttributes, bool bInheritHandles, 
        uint dwCreationFlags, IntPtr lpEnvironment, string lpCurrentDirectory,
        [In] ref STARTUPINFO lpStartupInfo, out PROCESS_INFORMATION lpProcessInformation );
         
        [DllImport("kernel32.dll")]
        static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll")]
        static extern int TerminateProcess(IntPtr hProcess, uint uExitCode); 

        [DllImport("Kernel32.dll")]
        static extern bool GetExitCodeProcess(IntPtr hProcess, ref uint lpExitCode);

        [DllImport("Kernel32.dll")]
        static extern uint GetLastError();
        


        [DllImport("user32.dll")]
        public static extern uint SendMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam);

        internal static bool IsVistaOrHigher()
        {
            // True for major version 6 or above. For example, version 10.0 gives true and 5.1
            // gives false.
            return Environment.OSVersion.Version.Major >= 6;
        }

        internal static bool IsAdmin()
        {
            WindowsIdentity id = WindowsIdentity.GetCurrent();
            WindowsPrincipal p = new WindowsPrincipal(id);
            // Under UAC, a filtered token is not in the Administrator role, so this stays false
            // until the process runs elevated.
            return p.IsInRole(WindowsBuiltInRole.Administrator);
        }

        internal static void AddShieldToButton(Button b)
        {
            // The native button draws the shield only with FlatStyle.System. Reading Handle
            // creates the control's window if it does not exist yet.
            b.FlatStyle = FlatStyle.System;
            // A nonzero lParam shows the shield, while 0 would hide it.
            SendMessage(b.Handle, BCM_SETSHIELD, 0,0xFFFFFFFF);
        }

        internal static void GrantAccessToFolder(string folder, string user)
        {
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(folder);
                DirectorySecurity dSecurity =  dInfo.GetAccessControl();
                 
                // Adds two inherit-only rules: ObjectInherit passes full control to files and
                // ContainerInherit to subfolders. Because both are InheritOnly, neither applies to
                // the folder itself.
                dSecurity.AddAccessRule(new FileSystemAccessRule(user,
                    FileSystemRights.FullControl, 
                    InheritanceFlags.ObjectInherit,
                    PropagationFlags.InheritOnly,
                    AccessControlType.Allow));

                dSecurity.AddAccessRule(new FileSystemAccessRule(user,
                    FileSystemRights.FullControl, 
                    InheritanceFlags.ContainerInherit,
                    PropagationFlags.InheritOnly,
                    AccessControlType.Allow));


                dInfo.SetAccessControl(dSecurity);

            }
            catch (Exception ex)
            {

                // Failures are logged rather than thrown, so callers cannot tell whether the rules
                // were applied.
                EventLogger.WriteError("Can not grant access to Everyone: " + ex.Message);
            }
            
        }


        /// <summary>
        /// Starts AppPath with CREATE_SUSPENDED as creation flags and, if it starts,
        /// terminates it at once. Only a start failure code of 0x2E4 gives true; any exception also
        /// gives true.
        /// </summary>
        internal static bool IsElevationRequired(string AppPath)
        {
            PROCESS_INFORMATION pi = new PROCESS_INFORMATION();
            STARTUPINFO si = new STARTUPINFO();

  
            SECURITY_ATTRIBUTES psa = new SECURITY_ATTRIBUTES();
            SECURITY_ATTRIBUTES tsa = new SECURITY_ATTRIBUTES();

            // Both attribute structs carry only their size, so the process and its thread get
            // default security.
            psa.nLength = Marshal.SizeOf(psa);
            tsa.nLength = Marshal.SizeOf(tsa);
            uint retCode=0;
            try
            {
                if (!CreateProcess(AppPath,
                    null,
                    ref psa,
                    ref tsa,
                    false,
                    CREATE_SUSPENDED,
                    IntPtr.Zero,
                    null,
                    ref si,
                    out pi))
                {
                    retCode = (uint)Marshal.GetLastWin32Error();
                }
                else
                {
                    // CREATE_SUSPENDED keeps the program from running any of its code. It is
                    // killed with exit code retCode, which is still 0 on this path.
                    TerminateProcess (pi.hProcess, retCode);
                }

                // Handles are closed on both paths; after a failed start, pi holds zero handles.
                CloseHandle(pi.hThread);
                CloseHandle(pi.hProcess);

                if (0x2E4 == retCode)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return true;
            }
        }
        
    }
}
