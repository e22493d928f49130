using System;
using System.IO;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Engine
{
    /// <summary>
    /// Installs the newer build of this program that the manifest's SelfUpdator names. The new
    /// build is started again with /continueafterselfupdate and the execute folder, where it finds
    /// this run's command line in arguments.txt.
    /// </summary>
    class GarteniaSelfUpdator
    {
        /// <summary>
        /// Downloads the self-update package to the extract folder, saves the command line, and
        /// runs the install command, which gets /argsPath with the execute folder. Returns true
        /// only when the install succeeded.
        /// </summary>
        internal static bool Install(PatchInfo info)
        {
            string extractFolder = Path.Combine(ConfigManager.ExecuteFolder, "ExtractFolder");
            string cabFilePath = Path.Combine(extractFolder, Path.GetFileName(info.CabFilePath));
            string serverPath;
            if (info.CabFilePath.Trim().StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                serverPath = info.CabFilePath;
            }
            else
            {
                serverPath = ConfigManager.ServerPath + @"/" + info.CabFilePath;
            }

            long totalSize = info.Size;
            long downloadedBytes = 0;
            int counter = 0;
            bool downloading = false;
            PatchDownloader downloader = new PatchDownloader(serverPath, cabFilePath, null);
            if (!downloader.Download(ref totalSize, ref downloadedBytes, ref counter, ref downloading, null))
            {
                EventLogger.WriteError(string.Format("Failed to download the self updating package {0}.", serverPath));
                return false;
            }

            string argsFile = Path.Combine(ConfigManager.ExecuteFolder, "arguments.txt");
            try
            {
                File.WriteAllText(argsFile, Environment.CommandLine);
            }
            catch (Exception ex)
            {
                EventLogger.WriteException(string.Format("Failed to save the arguments to {0}. Error message: {1}", argsFile, ex.Message));
                return false;
            }

            PatchInstaller installer = new PatchInstaller(info, cabFilePath);
            bool installed = installer.Install(true);
            EventLogger.WriteInfo("Self updating install result: " + installed);
            return installed;
        }
    }
}
