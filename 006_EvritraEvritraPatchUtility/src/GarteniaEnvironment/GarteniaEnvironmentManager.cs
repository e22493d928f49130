/*
 * Prepares the process environment. SetOverridingCurrentUICulture reads a language name from the
 * registry through RegistryUtil and applies it to the calling thread. CleanupExtractFolder
 * recursively deletes up to three ExtractFolder directories, under ConfigManager.InstallDir, under
 * the common application data folder and under ConfigManager.ExecuteFolder, skipping any that do
 * not exist. The first exception ends the cleanup without being logged, leaving later folders in
 * place.
 */
using System;
using Microsoft.Win32;
using System.Threading;
using System.Globalization;
using Evritra.EvritraPatchUtility.Util.Logging;
using Evritra.EvritraPatchUtility.Util;
using System.IO;
using Evritra.EvritraPatchUtility.Gui;
using Evritra.EvritraPatchUtility.Gui.MessageBoxes;
using System.Security.Principal;
using System.Windows.Forms;


namespace Evritra.EvritraPatchUtility.GarteniaEnvironment
{
    class GarteniaEnvironmentManager
    {
        /// <summary>
        /// Applies HKLM\Software\Evritra\GARTENIA\LanguageOverride to the UI culture of the calling
        /// thread only. A missing, non-string or empty value keeps the current culture.
        /// </summary>
        public static void SetOverridingCurrentUICulture()
        {
            // The "en-US" value never reaches the culture: GetRegistryValue assigns its out
            // argument before reading, so on failure it is null and this branch is skipped.
            string languageOverride = "en-US";
            if (RegistryUtil.GetRegistryValue<string>(
                RegistryHive.LocalMachine,
                @"Software\Evritra\GARTENIA",
                "LanguageOverride",
                RegistryValueKind.String,
                out languageOverride))
            {
                if (!languageOverride.Equals(string.Empty))
                {
                    try
                    {
                        // It's still safe to not catch ArgumentNullException as languageOverride is still not null at this point
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageOverride);
                    }
                    catch (ArgumentException e)
                    {
                        EventLogger.WriteException(string.Format("The LanguageOverride setting \"{0}\" is not valid. Error message: {1}",
                            languageOverride, e.Message));
                    }
                }
            }
        }

        public static void CleanupExtractFolder()
        {
            try
            {
                string extractFolder = Path.Combine(ConfigManager.ExecuteFolder, @"ExtractFolder");
                string programDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string programDataExtract = Path.Combine(programDataFolder, @"Evritra\GARTENIA\ExtractFolder");
                // Built by concatenation with a backslash, so InstallDir "C:\X" gives
                // "C:\X\ExtractFolder".
                if (Directory.Exists(ConfigManager.InstallDir + @"\ExtractFolder"))
                {
                    Directory.Delete(ConfigManager.InstallDir + @"\ExtractFolder", true);
                }
                
                if (Directory.Exists(programDataExtract))
                {
                    Directory.Delete(programDataExtract, true);
                }

                if (Directory.Exists(extractFolder))
                {
                    Directory.Delete(extractFolder, true);
                }
               

            }
            catch (Exception)
            {
            }
        }
    }
}
