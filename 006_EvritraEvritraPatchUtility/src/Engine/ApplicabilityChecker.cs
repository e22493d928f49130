/*
 * Decides whether an update applies to this machine. The public IsTargetedPlatform takes a
 * platform list and returns true when the list is empty or any non-empty entry names a platform
 * the local machine matches. Names the Platform type rejects are logged and count as no match.
 * Verify runs a check command from ExtractFolder under ConfigManager.ExecuteFolder with a visible
 * window and returns whether its exit code was expected.
 */
using System;
using Evritra.EvritraPatchUtility.Util.Logging;
using System.Security.Cryptography;
using System.IO;
using Microsoft.Win32;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility.Util;

namespace Evritra.EvritraPatchUtility.Engine
{
    class ApplicabilityChecker
    {
        internal static bool IsTargetedPlatform(string[] platforms)
        {
            bool flag = false;
            // An empty array means no restriction and returns true, but an array holding only
            // empty strings returns false.
            if (platforms.Length > 0)
            {
                foreach (string platform in platforms)
                {
                    // Empty platform elements are skipped.
                    if (platform == String.Empty)
                    {
                        continue;
                    }
                    else if (IsTargetedPlatform(platform))
                    {
                        flag = true;
                        break;
                    }
                }
            }
            else
            {
                flag = true;
            }

            return flag;
        }

        internal static bool Verify(Command cmd)
        {
            // Uses the same folder that GarteniaEnvironmentManager.CleanupExtractFolder deletes.
            cmd.SetWorkingDirectory(Path.Combine(ConfigManager.ExecuteFolder , @"ExtractFolder"));
            bool hideWindow = false;
            return cmd.Run(hideWindow);
        }

        private static bool IsTargetedPlatform(string platform)
        {
            bool flag = false;

            if (!string.IsNullOrEmpty(platform))
            {
                try
                {
                    Evritra.EvritraPatchUtility.Util.LocalMachine.Platform p = new Evritra.EvritraPatchUtility.Util.LocalMachine.Platform(platform);
                    flag = p.IfTargeting();
                }
                catch (ArgumentException e)
                {
                    EventLogger.WriteError(string.Format("{0} is not a valid platform. Error message: {1}", platform, e.Message));
                }
            }

            return flag;
        }
    }
}
