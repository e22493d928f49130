/*
 * Finds the one manifest entry that fits the current crash or update request and confirms it can
 * be installed. Search downloads the manifest, checks its signature and schema, parses it, and
 * then runs each acceptance check in turn. A PatchSearcher is built with either crash information
 * or update information, and Search chooses between them by ConfigManager.UpdateMode, so the
 * constructor used must agree with that mode. Settings are read from ConfigManager, and failures
 * are written to ConfigManager.GARTENIAReturnCode as well as returned. On success the chosen
 * PatchInfo is left in WorkObject.PatchInfo, and the private helpers do the HTTP work through
 * HttpFileDownloader.
 */
using System;
using System.IO;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.BackgroundWorkers;
using Evritra.EvritraPatchUtility.Util;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility.Exceptions;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Engine
{
    /// <summary>
    /// Search the solutions (patches or updates) in the manifest file
    /// </summary>
    internal class PatchSearcher
    {
        /// <summary>
        /// Only one of these two is set, by whichever constructor ran; the other stays null.
        /// </summary>
        private CrashInformation crashInformation;
        private UpdateInformation updateInformation;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="crashInformation">The crash infomation used for searching the solution(patch) in manifest file.
        /// </param>
        public PatchSearcher(CrashInformation crashInformation)
        {
            this.crashInformation = crashInformation;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="updateInformation">The update infomation used for searching the update in manifest file.
        /// </param>
        public PatchSearcher(UpdateInformation updateInformation)
        {
            this.updateInformation = updateInformation;
        }

        /// <summary>
        /// Search the manifest file according to specific configuration, and return one patch
        /// which best matches the specific configuration.
        /// </summary>
        /// <returns>
        /// Returns RetCode.Success if search is done succesfully. Other return code if there 
        /// is some other issue. see details in <see cref="Evritra.EvritraPatchUtility.RetCode"/>
        /// </returns>
        public RetCode Search()
        {
            HttpFileDownloadInfo downloadInfo;
            string localFileName = string.Empty;

            // Exceptions from DownloadManifest, such as a bad manifest URI or a connection
            // failure, are not caught here and reach the caller of Search.
            downloadInfo = DownloadManifest();

            // Only OK and NotModified lead on; every other status ends the search with
            // NoManifestFound.
            if (downloadInfo.HttpStatus == System.Net.HttpStatusCode.OK)
            {
                if (null != downloadInfo.DateLastModified)
                {
                    // DateLastModified is nullable; when the server sent it, its string form is
                    // stored on ConfigManager.
                    ConfigManager.LastModifiedOfManifest = downloadInfo.DateLastModified.Value.ToString();
                }

                // A fresh download is read from the file the downloader wrote, not from the
                // install-folder copy used on NotModified.
                localFileName = downloadInfo.AbsoluteFileName;
            }
            else if (downloadInfo.HttpStatus == System.Net.HttpStatusCode.NotModified)
            {
                //if gartenia is set to "always use cached file" in WU, then gartenia will not receive response from server, 
                //and gartenia will use cached file instead.
                EventLogger.WriteInfo("The manifest file has not been modified since last download, so it will not be downloaded again.");
                // The cached copy is named after ConfigManager.TVT, e.g. a TVT of "ABC" gives
                // InstallDir\ABC.manifest.xml.
                localFileName = Path.Combine(ConfigManager.InstallDir, ConfigManager.TVT + ".manifest.xml");
            }
            else if (downloadInfo.HttpStatus == System.Net.HttpStatusCode.NotFound)
            {
                EventLogger.WriteError("manifest file was not found on server");
                // Every failure path both stores its code in ConfigManager.GARTENIAReturnCode and
                // returns it.
                ConfigManager.GARTENIAReturnCode = RetCode.NoManifestFound;
                return RetCode.NoManifestFound;
            }
            else
            {
                EventLogger.WriteError("Failed to download the manifest file.");
                ConfigManager.GARTENIAReturnCode = RetCode.NoManifestFound;
                return RetCode.NoManifestFound;
            }

            // The signature is checked before the schema, and both before parsing, so
            // ManifestParser only sees a file that passed both; either failure is reported as
            // NoManifestFound, the same as a missing manifest.
            if (!XmlValidator.VerifySignature(ConfigManager.RSAPublicKeyPath, localFileName))
            {
                EventLogger.WriteError("The signature of manifest file did not pass validation.");
                ConfigManager.GARTENIAReturnCode = RetCode.NoManifestFound;
                return RetCode.NoManifestFound;
            }

            if (!XmlValidator.VerifySchema(ConfigManager.ManifestSchemaPaths, localFileName))
            {
                EventLogger.WriteError("The manifest file did not pass XSD schema validation.");
                ConfigManager.GARTENIAReturnCode = RetCode.NoManifestFound;
                return RetCode.NoManifestFound;
            }

            ManifestParser parser = new ManifestParser(localFileName);

            // The self-update check is skipped when ConfigManager says this run already follows a
            // self-update.
            if (!ConfigManager.ContinueAfterSelfUpdate)
            {
                PatchInfo info = parser.GetSelfUpdator();
                if (info != null)
                {
                    // When the self-updater install succeeds the process ends at once with exit
                    // code -1, so Search never returns; if it fails or the manifest has no
                    // self-updater entry, the search goes on.
                    if (GarteniaSelfUpdator.Install(info))
                    {
                        Environment.Exit(-1);
                    }
                }
            }

            PatchInfo pinfo = null;

            // The mode picks which lookup runs; in WER mode a miss throws
            // WEREventIDNotFoundException instead of returning a code, and GARTENIAReturnCode is
            // left as it was.
            if (UpdateModeEnum.WERPatch == ConfigManager.UpdateMode)
            {
                pinfo = parser.GetPatchInfo(this.crashInformation);
                if (null == pinfo)
                {
                    throw new WEREventIDNotFoundException(string.Format("No patch is found in manifest file that matches the WER event\n {0}.",
                                  this.crashInformation.ToString()));
                }
            }
            else
            {
                pinfo = parser.GetPatchInfo(this.updateInformation);
                if (null == pinfo)
                {
                    EventLogger.WriteError("no suitable update was found, version info doesn't match.");
                    ConfigManager.GARTENIAReturnCode = RetCode.NoUpdateFound;
                    return RetCode.NoUpdateFound;
                }
            }
            //the patch information is matched with crash information.

            #region Check Test
            if (true == pinfo.Test)
            {
                // A test patch is rejected unless test mode is on; a non-test patch passes in
                // either mode.
                if (!ConfigManager.TestMode)
                {
                    EventLogger.WriteError("Test patch can not be downloaded in Active Mode.");

                    ConfigManager.GARTENIAReturnCode = RetCode.NoUpdateFound;
                    return RetCode.NoUpdateFound;
                }
            }
            #endregion


            #region Check Platform

            // A null Platform means no platform limit, so the check is skipped.
            if (null != pinfo.Platform)
            {
                if (ApplicabilityChecker.IsTargetedPlatform(pinfo.Platform) == false)
                {
                    EventLogger.WriteError("The system is not one of the targeted system.");

                    ConfigManager.GARTENIAReturnCode = RetCode.NoUpdateFound;
                    return RetCode.NoUpdateFound;
                }
            }
            #endregion


            #region Execute ApplicabilityCmd

            // A null ApplicabilityCommand skips this block; otherwise its file is downloaded first
            // and only then run through ApplicabilityChecker.Verify.
            if (null != pinfo.ApplicabilityCommand)
            {
                try
                {
                    downloadInfo = DownloadApplicabilityCMD(pinfo.ApplicabilityCommand);
                }
                catch (ArgumentException)
                {
                    // Only the ArgumentException for an empty file name is caught; a
                    // UriFormatException or connection failure from the download still propagates.
                    ConfigManager.GARTENIAReturnCode = RetCode.NoUpdateFound;
                    return RetCode.NoUpdateFound;
                }
                if (downloadInfo.HttpStatus != System.Net.HttpStatusCode.OK)
                {
                    EventLogger.WriteError("Failed to download the ApplicabilityCMD file.");
                    ConfigManager.GARTENIAReturnCode = RetCode.NoUpdateFound;
                    return RetCode.NoUpdateFound;
                }

                if (!ApplicabilityChecker.Verify(pinfo.ApplicabilityCommand))
                {
                    // Verify may have set InvokedByLimitUser itself; that code is returned as is
                    // rather than replaced by NoUpdateFound.
                    if (ConfigManager.GARTENIAReturnCode == RetCode.InvokedByLimitUser)
                    {
                        EventLogger.WriteError("ApplicabilityCMD failed, because user canceled!");
                        return ConfigManager.GARTENIAReturnCode;
                    }
                    EventLogger.WriteError("ApplicabilityCMD failed.");
                    ConfigManager.GARTENIAReturnCode = RetCode.NoUpdateFound;
                    return RetCode.NoUpdateFound;
                }
            }
            #endregion


            // The cabinet must exist on the server before the patch counts as found, so a manifest
            // entry pointing at a missing file gives NoUpdateFound.
            if (!ValidatePath(pinfo.CabFilePath))
            {
                EventLogger.WriteError(string.Format("The link in <Path> element \"{0}\" is not valid, or the file does not exist on server.",
                                                     pinfo.CabFilePath));
                ConfigManager.GARTENIAReturnCode = RetCode.NoUpdateFound;
                return RetCode.NoUpdateFound;
            }

            if (UpdateModeEnum.WERPatch == ConfigManager.UpdateMode)
            {                
                EventLogger.WriteInfo("suitable patch was found. details:\nupdate description:" + pinfo.Description +
                                      "\nReleaseDate:" + pinfo.ReleaseDate + "\nReboot:" + pinfo.NeedReboot+"\n");
            }
            else
            {
                // In custom mode the log shows RebootType rather than NeedReboot.
                if (ConfigManager.CustomMode)             
                    EventLogger.WriteInfo("suitable update was found. details:\nupdate description:" + pinfo.Description +
                                      "\nReleaseDate:" + pinfo.ReleaseDate + "\nSeverity:" + pinfo.Severity + "\nReboot:"+ pinfo.RebootType +
                                      "\nCustomMode:TRUE\n");
                else 
                    EventLogger.WriteInfo("suitable update was found. details:\nupdate description:" + pinfo.Description +
                                      "\nReleaseDate:" + pinfo.ReleaseDate + "\nSeverity:" + pinfo.Severity + "\nReboot:" + pinfo.NeedReboot +
                                      "\nCustomMode:FALSE\n");
            }
            // Later steps read the result from WorkObject.PatchInfo; ResultSuccessForm, for
            // example, reads NeedReboot from it to choose its buttons. GARTENIAReturnCode is not
            // changed on success.
            WorkObject.PatchInfo = pinfo;
            return RetCode.Success; //found suitable patch
        }

        /// <summary>
        /// Download the manifest file from update server.
        /// </summary>
        /// <returns>
        /// return a class which contains the infomation of the file which is downloaded from server. 
        /// see the details in <see cref="Evritra.EvritraPatchUtility.BackgroundWorkers.HttpFileDownloadInfo"/>
        /// </returns>
        private HttpFileDownloadInfo DownloadManifest()
        {
            // A malformed ConfigManager.ManifestServerPath is logged and rethrown, not turned into
            // a return code, so the caller of Search sees the UriFormatException.
            Uri uri = null;
            string serverManifestFile = ConfigManager.ManifestServerPath;
            try
            {
                uri = new Uri(serverManifestFile);
            }
            catch (UriFormatException ue)
            {
                EventLogger.WriteException(string.Format("Manifest file path \"{0}\" is not valid Uri format. Error message: {1}",
                                                        serverManifestFile, ue.Message));
                throw;
            }

            HttpFileDownloadInfo info = null;
            HttpFileDownloader downloader = new HttpFileDownloader(ConfigManager.UserAgent);
            try
            {
                // The manifest is saved into ConfigManager.ExecuteFolder; the returned info
                // carries the HTTP status and the saved file's absolute name that Search reads.
                info = downloader.DownloadFile(uri, ConfigManager.ExecuteFolder, true);
            }
            catch (ConnectionFailureException)
            {
                // Connection failures are logged with the server path and rethrown; other
                // exceptions from the downloader are not caught in this method.
                EventLogger.WriteException(string.Format("Connection failure while downloading manifest file {0}.", serverManifestFile));
                throw;
            }
            return info;
        }

        /// <summary>
        /// Download the applicability CMD file from server.
        /// </summary>
        /// <param name="cmd">Applicability Command class</param>
        /// <returns>
        /// return a class which contains the infomation of the file which is downloaded from server. 
        /// see the details in <see cref="Evritra.EvritraPatchUtility.BackgroundWorkers.HttpFileDownloadInfo"/>
        /// </returns>
        private HttpFileDownloadInfo DownloadApplicabilityCMD(Command cmd)
        {
            HttpFileDownloadInfo info = null;

            string fileName = cmd.FileName;
            // An empty file name throws ArgumentException before any network use; Search catches
            // this one and reports NoUpdateFound.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException("The ApplicabilityCMD file name is null or empty.", "cmd");
            }


            Uri uri = null;
            try
            {
                // The test is a case-insensitive prefix match on "http", so https links are also
                // used unchanged; any other name is joined to ServerPath with a slash, e.g.
                // "check.cmd" becomes ServerPath + "/check.cmd".
                if (fileName.Trim().StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    uri = new Uri(fileName.Trim());
                }
                else
                {
                    uri = new Uri(ConfigManager.ServerPath + "/" + fileName.Trim());
                }
            }
            catch (UriFormatException ue)
            {
                EventLogger.WriteException(string.Format("ApplicabilityCMD file path \"{0}\" is not valid Uri format. Error Message: {1}", 
                                                        fileName, ue.Message));
                throw;
            }

            HttpFileDownloader downloader = new HttpFileDownloader(ConfigManager.UserAgent);
            try
            {
                // The command file goes into an ExtractFolder subfolder of ExecuteFolder, apart
                // from the manifest saved in ExecuteFolder itself.
                string localFilePath = Path.Combine(ConfigManager.ExecuteFolder, "ExtractFolder");
                info = downloader.DownloadFile(uri, localFilePath, true);
            }
            catch (ConnectionFailureException)
            {
                // Only the path part of the URI is logged here, while DownloadManifest logs the
                // full server path.
                EventLogger.WriteException(string.Format("Connection failure while downloading ApplicabilityCMD file {0}.", uri.AbsolutePath));
                throw;
            }
            return info;
        }

        /// <summary>
        /// Check that the cabinet file path is a valid link and the file exists on server.
        /// </summary>
        /// <param name="path">Absolute link, or path relative to the server path.</param>
        /// <returns>Return true if the file exists on server, otherwise return false.</returns>
        private bool ValidatePath(string path)
        {
            // An empty path gives false at once, without contacting the server.
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                string uriString = string.Empty;
                if (path.Trim().StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    uriString = path;
                }
                else
                {
                    // Relative paths are joined with Path.Combine here, whereas
                    // DownloadApplicabilityCMD joins with "/".
                    uriString = Path.Combine(ConfigManager.ServerPath, path);
                }
                Uri uri = new Uri(uriString);

                HttpFileDownloader downloader = new HttpFileDownloader(ConfigManager.UserAgent);
                // The result is whatever CheckFile reports for the built URI.
                return downloader.CheckFile(uri);

            }
            catch (Exception)
            {
                // Any exception, from building the Uri or from CheckFile, is read as the file
                // being absent, so a bad link and a missing file both give false.
                return false;
            }
        }
    }
}
