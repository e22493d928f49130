/*
 * Runs one external program and judges its exit code against a list of accepted codes. Run passes
 * the stored file name and arguments to ExecuteCommand, which looks the program up in the
 * directory given to SetWorkingDirectory, starts it, waits for it to finish and returns its exit
 * code. Run then logs and returns false if that code is not in the list. SetWorkingDirectory has
 * to be called before Run to take effect. On Vista or later, for a user without admin rights, a
 * program that needs elevation is started with the "runas" verb. A start failure is logged, and
 * for native error 1223 a return code is recorded in ConfigManager or Environment.ExitCode,
 * depending on the update mode.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Evritra.EvritraPatchUtility.Util;
using Evritra.EvritraPatchUtility.Util.Logging;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using System.ComponentModel;
using System.IO;

namespace Evritra.EvritraPatchUtility.Core
{
    class Command
    {
        private string m_fileName;
        private string m_arguments;
        /// <summary>
        /// Must not be null: Run calls Contains on it through IList&lt;int&gt;, which an array
        /// implements, and codes must match exactly.
        /// </summary>
        private int[] m_expectedReturnCodes;
        private int[] m_expectedFailureReturnCodes;

        /// <summary>
        /// Empty by default, so without SetWorkingDirectory the program is looked for directly in
        /// the process's current directory.
        /// </summary>
        private string workingDirectory = String.Empty;

        internal Command(string inFileName, string inArguments, int[] inRetCodes)
        {
            m_fileName = inFileName;
            m_arguments = inArguments;
            m_expectedReturnCodes = inRetCodes;
        }

        internal Command(string inFileName, string inArguments, int[] inRetCodes, int[] inFailureRetCodes)
        {
            m_fileName = inFileName;
            m_arguments = inArguments;
            m_expectedReturnCodes = inRetCodes;
            m_expectedFailureReturnCodes = inFailureRetCodes;
        }

        internal string FileName
        {
            get
            {
                return m_fileName;
            }
        }

        internal string Arguments
        {
            get
            {
                return m_arguments;
            }
        }

        internal int[] ExpectedReturnCodes
        {
            get
            {
                return m_expectedReturnCodes;
            }
        }

        internal int[] ExpectedFailureReturnCodes
        {
            get
            {
                return m_expectedFailureReturnCodes;
            }
        }

        public bool Run(bool hideWindow)
        {
            int actualReturnCode = ExecuteCommand(m_fileName, m_arguments, hideWindow);
            bool isExpected = ((IList<int>)m_expectedReturnCodes).Contains(actualReturnCode);
            if (!isExpected)
            {

                EventLogger.WriteError(string.Format(@"The return code of the command ""{0}"", arg ""{1}"" is {2}, which does not match any of the expected return codes.",
                    m_fileName, m_arguments, actualReturnCode));
            }

            return isExpected;
        }

        public void SetWorkingDirectory(string workingDirectory)
        {
            this.workingDirectory = workingDirectory;
        }

        private int ExecuteCommand(string cmd, string arg, bool hideWindow)
        {
            // Stays int.MinValue when cmd is null or empty or when the start throws, so Run counts
            // those cases as unexpected unless that value is in the accepted list.
            int returnValue = int.MinValue;
            if (!string.IsNullOrEmpty(cmd))
            {
                if (null == arg)
                {
                    arg = string.Empty;
                }

                // Only the last segment of cmd is kept, and any folder part is replaced by the
                // working directory. Example: cmd "bin\setup.exe", working directory
                // "ExtractFolder" and current directory "C:\app" give
                // "C:\app\ExtractFolder\setup.exe".
                string fileName = Path.GetFileName(cmd);
                string fullPath = null;
                if (Path.IsPathRooted(workingDirectory))
                {
                    fullPath = Path.Combine ( workingDirectory , fileName) ;
                }
                else
                {
                    fullPath = Path.Combine(Path.Combine(Environment.CurrentDirectory, workingDirectory), fileName) ;
                }

                Process processTask = new Process();

                ProcessStartInfo si = new ProcessStartInfo();

                si.FileName = fullPath;
                si.Arguments = arg;

                // Hiding the window needs UseShellExecute set to false. The Verb set below is
                // honored only with shell execute on, so it turns shell execute back on.
                if (hideWindow)
                {
                    si.UseShellExecute = false;
                    si.CreateNoWindow = true;
                }

                processTask.StartInfo = si;

                // The elevation test reads the resolved full path, so it examines the same file
                // that will be started.
                if (SecurityUtil.IsVistaOrHigher() && (!SecurityUtil.IsAdmin()))
                {
                    if (SecurityUtil.IsElevationRequired(fullPath))
                    {
                        EventLogger.WriteInfo("Target application require elevation.");
                        processTask.StartInfo.Verb = "runas";
                        processTask.StartInfo.UseShellExecute = true;
                    }
                }

                try
                {
                    processTask.Start();

                    // Blocks the calling thread until the program ends; there is no timeout.
                    processTask.WaitForExit();

                    returnValue = processTask.ExitCode;

                    processTask.Close();
                }
                catch (Exception e)
                {
                    Win32Exception ex =  e as Win32Exception;
                    
                    if (null != ex)
                    {
                        // Only this native error code changes the outcome beyond logging: in
                        // UpdatePatch mode it sets ConfigManager.GARTENIAReturnCode to
                        // InvokedByLimitUser, otherwise the process exit code becomes UserCancel.
                        if (1223 == ex.NativeErrorCode)
                        {
                            if (UpdateModeEnum.UpdatePatch == ConfigManager.UpdateMode)
                            {
                                ConfigManager.GARTENIAReturnCode = RetCode.InvokedByLimitUser;
                            }
                            else
                            {
                                Environment.ExitCode = (int)RetCode.UserCancel;
                            }
                        }
                        
                    }
                    // Every exception, Win32 or not, is logged with the command, arguments and
                    // working directory, and the method then returns int.MinValue.
                    EventLogger.WriteException(string.Format("Exception occurred when executing command: \"{0}\", args: \"{1}\" in working directory: \"{2}\". Error message: {3}",
                   cmd, arg, this.workingDirectory, e.Message));
                }
            }

            return returnValue;
        }
    }
}
