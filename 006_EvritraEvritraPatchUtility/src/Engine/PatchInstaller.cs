/*
 * Runs a downloaded patch in two external-process steps and reports whether it installed. The
 * constructor creates a random subfolder under ExtractFolder in the execute folder and prepares
 * both commands from the PatchInfo. Install first calls Extract, which runs the cab file itself
 * with /T: pointing at that folder. Only if extraction exits with 0 does Install run the install
 * command from inside the extracted folder. The install exit code is checked against the patch's
 * expected and expected-failure return code lists, and failures go to the event log and to
 * ConfigManager.GARTENIAReturnCode or Environment.ExitCode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Util;
using Evritra.EvritraPatchUtility.Util.Logging;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility;

namespace Evritra.EvritraPatchUtility.Engine
{
    class PatchInstaller
    {
        private PatchInfo patchInfo;
        private string cabFilePath;
        private string extractWorkingDir;
        private string extractCommand;
        private string extractArgs;

        private string installWorkingDir;
        private string installCommand;
        private string installArgs;
        /// <summary>
        /// Return code lists taken from the patch's install command. The success list is cast and
        /// searched without a null check, so a null success list ends in the catch block and
        /// Install returns false. The failure list may be null.
        /// </summary>
        private int[] expectedInstallRetCodes;
        private int[] expectedInstallFailureRetCodes;

        /// <summary>
        /// Execute the patch. Return whether the installation succeeded.
        /// </summary>
        public Boolean Install(bool bSelfUpdate)
        {
            //Extract the patch before executing it.
            if (!Extract())
            {
                // Nothing is installed if extraction fails; Extract has already logged why.
                return false;
            }

            bool bIsInstallSuccess = false;
            int exitCode = int.MinValue;
            if (bSelfUpdate)
            {
                // Self-update passes the execute folder to the installer as /argsPath. The field
                // itself is changed, so the error messages below log the extended arguments.
                installArgs = installArgs + " /argsPath " + "\"" + ConfigManager.ExecuteFolder + "\"";
            }
            ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(installWorkingDir, installCommand), installArgs);
            startInfo.WorkingDirectory = installWorkingDir;
            Process process = new Process();
            process.StartInfo = startInfo;
            // Elevation is only requested on Vista or later for a non-admin user, and only when
            // the installer path needs it; otherwise the process starts with the current rights.
            if (SecurityUtil.IsVistaOrHigher() && !SecurityUtil.IsAdmin())
            {
                if (SecurityUtil.IsElevationRequired(installWorkingDir + @"\" + installCommand))
                {
                    process.StartInfo.Verb = "runas";
                }
            }
            try
            {
                process.Start();
                // Blocks until the installer exits, so the caller of Install waits for the whole
                // installation.
                process.WaitForExit();

                exitCode = process.ExitCode;
                // A failure list that is null, or that holds exactly the single value -100, is
                // treated as absent, and only the success list is checked. Example: failure list
                // {5} and success list {0}; exit 5 gives UpdateInstallFailed, exit 0 succeeds, and
                // exit 7 is logged and gives UnexpectedError.
                if (expectedInstallFailureRetCodes != null && (expectedInstallFailureRetCodes.Length != 1 || expectedInstallFailureRetCodes[0] != -100))
                {
                    // Here bIsInstallSuccess briefly holds whether the code is a listed failure,
                    // and it is reset to false when it is.
                    bIsInstallSuccess = ((IList<int>)expectedInstallFailureRetCodes).Contains(exitCode);
                    if (bIsInstallSuccess)
                    {
                        ConfigManager.GARTENIAReturnCode = RetCode.UpdateInstallFailed;
                        bIsInstallSuccess = false;
                    }
                    else
                    {
                        bIsInstallSuccess = ((IList<int>)expectedInstallRetCodes).Contains(exitCode);
                        if (!bIsInstallSuccess)
                        {
                            EventLogger.WriteError(string.Format("The return code of install command \"{0}\", "
                                + "installArgs \"{1}\" in working directory \"{2}\" is {3}, "
                                + "which does not match any of the expected return codes.",
                                installCommand, installArgs, installWorkingDir, exitCode));
                            ConfigManager.GARTENIAReturnCode = RetCode.UnexpectedError;
                            bIsInstallSuccess = false;
                        }
                    }
                }
                else
                {
                    // Without a usable failure list, any code outside the success list counts as
                    // an install failure rather than an unexpected error.
                    bIsInstallSuccess = ((IList<int>)expectedInstallRetCodes).Contains(exitCode);
                    if (!bIsInstallSuccess)
                    {
                        EventLogger.WriteError(string.Format("The return code of install command \"{0}\", "
                                + "installArgs \"{1}\" in working directory \"{2}\" is {3}, "
                                + "which does not match any of the expected return codes.",
                            installCommand, installArgs, installWorkingDir, exitCode));
                        ConfigManager.GARTENIAReturnCode = RetCode.UpdateInstallFailed;
                        bIsInstallSuccess = false;
                    }
                }

            }
            catch (Exception e)
            {
                EventLogger.WriteException("Exception occurred while installing patch. Error Message: \n" + e.Message);
                // Only a Win32Exception with native error 1223 changes a return code; any other
                // exception is only logged, and Install returns false.
                Win32Exception win32Ex = e as Win32Exception;
                if (null != win32Ex)
                {
                    if (win32Ex.NativeErrorCode == 1223)
                    {
                        // In UpdatePatch mode the code goes to GARTENIAReturnCode, which
                        // InstallPatchInCustomMode maps to UserCancelForUpdate; other modes set
                        // the process exit code directly.
                        if (ConfigManager.UpdateMode == UpdateModeEnum.UpdatePatch)
                        {
                            ConfigManager.GARTENIAReturnCode = RetCode.InvokedByLimitUser;
                            EventLogger.WriteError("User cancel search and download process. return code:" + (int)RetCode.InvokedByLimitUser);
                        }
                        else
                        {
                            Environment.ExitCode = (int)RetCode.UserCancel;
                        }
                    }
                }
            }
            finally
            {
                // Close releases the Process resources on every path, including after an exception
                // from Start.
                if (process != null)
                {
                    process.Close();
                }
            }
            return bIsInstallSuccess;
        }

        /// <summary>
        /// Extract the file using the command and argument provided.
        /// </summary>
        private Boolean Extract()
        {
            bool bReturnValue = false;
            int exitCode = int.MinValue;

            // The cab file is run as the extractor from its own directory; extractArgs, set in the
            // constructor, name the target folder.
            ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(extractWorkingDir, extractCommand), extractArgs);
            startInfo.WorkingDirectory = extractWorkingDir;
            Process process = new Process();
            process.StartInfo = startInfo;
            try
            {
                process.Start();
                process.WaitForExit();
                exitCode = process.ExitCode;

                // Only exit code 0 counts as a successful extraction; this step has no list of
                // accepted codes.
                if (exitCode == 0)
                {
                    bReturnValue = true;
                }
                else
                {
                    EventLogger.WriteError(String.Format("The return code of extract command \"{0}\", extractArgs \"{1}\" in working directory \"{2}\" is {3}. "
                        + "which does not match any of the expected return codes.", extractCommand, extractArgs, extractWorkingDir, exitCode));
                }
            }
            catch (Exception e)
            {
                // An exception, such as the file failing to start, is logged and leaves the result
                // false.
                EventLogger.WriteException("Exception occurred while extracting patch. Error Message: \n" + e.Message);
            }
            finally
            {
                if (process != null)
                {
                    process.Close();
                }
            }
            return bReturnValue;
        }

        /// <summary>
        /// Prepares the extract and install commands for the given patch.
        /// </summary>
        public PatchInstaller(PatchInfo patchInfo, string cabFilePath)
        {
            this.patchInfo = patchInfo;
            this.cabFilePath = cabFilePath;

            // extract to a random folder under the extract folder
            string extractFolder = Path.Combine("ExtractFolder", Path.GetRandomFileName().Replace(".", ""));
            // The extract target and the install working directory are the same folder, which is
            // why the install command is looked up there.
            installWorkingDir = Path.Combine(ConfigManager.ExecuteFolder, extractFolder);
            if (!Directory.Exists(installWorkingDir))
            {
                Directory.CreateDirectory(installWorkingDir);
            }

            // Only the file name is kept here; Extract rejoins it with extractWorkingDir.
            extractCommand = Path.GetFileName(cabFilePath);
            extractArgs = "/T:" + "\"" + installWorkingDir + "\"";
            extractWorkingDir = Path.GetDirectoryName(cabFilePath);

            installCommand = patchInfo.InstallCommand.FileName;
            installArgs = patchInfo.InstallCommand.Arguments;
            expectedInstallRetCodes = patchInfo.InstallCommand.ExpectedReturnCodes;
            expectedInstallFailureRetCodes = patchInfo.InstallCommand.ExpectedFailureReturnCodes;
        }
    }
}
