/*
 * Finds the first entry in an XML manifest file that fits a request: a Patch element whose events
 * match crash data or an event id, an Update element listing a given version, or a SelfUpdator
 * element newer than the running application. Each lookup reopens the file, walks the candidate
 * elements in document order and copies each one out as markup with ReadOuterXml. A Match overload
 * then parses that copy with its own reader. The first hit is turned into a PatchInfo by
 * GetPatchInfoFromInnerXml or GetSelfUpdatorFromInnerXml, which call ReadCommandLine for command
 * text and return codes; no hit returns null. In UpdatePatch mode, reading a patch also writes
 * notification, custom-mode and reboot settings into the shared ConfigManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Core
{
    class ManifestParser
    {
        /// <summary>
        /// Reader over the manifest. Each lookup replaces it with a new one, so it only means
        /// something during the current call.
        /// </summary>
        private XmlReader xr;
        private string manifestFile;

        /// <summary>
        /// Only stores the path. The file is opened anew by every lookup, so a missing or locked
        /// file raises its exception from the lookup call, not from here.
        /// </summary>
        public ManifestParser(string manifestFile)
        {
            this.manifestFile = manifestFile;
        }

        /// <summary>
        /// Returns the first Patch, in file order, that contains an Event matching every
        /// non-ignored crash field, or null when none does.
        /// </summary>
        internal PatchInfo GetPatchInfo(CrashInformation crashInformation)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            using (StreamReader sr = new StreamReader(manifestFile))
            {
                xr = XmlReader.Create(sr);

                // ReadToFollowing jumps to the next Patch start tag. ReadOuterXml then copies the
                // whole element, tags included, and leaves the reader after its end tag, so the
                // next pass starts after this element.
                while (xr.ReadToFollowing("Patch"))
                {
                    string innerXml = xr.ReadOuterXml();

                    if (!Match(innerXml, crashInformation))
                    {
                        continue;
                    }
                    else
                    {
                        // Stops at the first match; later Patch elements that would also match are
                        // never read.
                        return GetPatchInfoFromInnerXml(innerXml);
                    }
                }                            
            }

            return null;
        }

        /// <summary>
        /// Same scan as the crash lookup, but over Update elements, matched by a version listed
        /// inside each one.
        /// </summary>
        internal PatchInfo GetPatchInfo(UpdateInformation updateInformation)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            using (StreamReader sr = new StreamReader(manifestFile))
            {
                xr = XmlReader.Create(sr);

                while (xr.ReadToFollowing("Update"))
                {
                    string innerXml = xr.ReadOuterXml();

                    if (!Match(innerXml, updateInformation))
                    {
                        continue;
                    }
                    else
                    {
                        return GetPatchInfoFromInnerXml(innerXml);
                    }
                }
            }

            return null;


        }

        /// <summary>
        /// Same scan over Patch elements, but matching on an Event's id attribute instead of the
        /// crash fields.
        /// </summary>
        internal PatchInfo GetPatchInfo(string werID)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            using (StreamReader sr = new StreamReader(manifestFile))
            {
                xr = XmlReader.Create(sr);

                while (xr.ReadToFollowing("Patch"))
                {
                    string innerXml = xr.ReadOuterXml();

                    if (!Match(innerXml, werID))
                    {
                        continue;
                    }
                    else
                    {
                        return GetPatchInfoFromInnerXml(innerXml);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Looks only at the first SelfUpdator element in the file and returns its data only when
        /// its Version is higher than the running product's version.
        /// </summary>
        internal PatchInfo GetSelfUpdator()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            using (StreamReader sr = new StreamReader(manifestFile))
            {
                xr = XmlReader.Create(sr);

                // An if rather than a loop, so a second SelfUpdator element is never considered.
                if (xr.ReadToFollowing("SelfUpdator"))
                {
                    string innerXml = xr.ReadOuterXml();

                    bool needSelfUpdating = false;
                    using (StringReader inner_sr = new StringReader(innerXml))
                    {
                        XmlTextReader innerXmlTextReader = new XmlTextReader(inner_sr);
                        // With no Version child, needSelfUpdating stays false and the method
                        // returns null.
                        if (innerXmlTextReader.ReadToFollowing("Version"))
                        {
                            string strUpdatorVersion = innerXmlTextReader.ReadInnerXml();
                            // The Version constructor throws on text that isn't two to four dotted
                            // numbers, for example "2.1 beta"; nothing here catches it.
                            Version updatorVersion = new Version(strUpdatorVersion);
                            if (updatorVersion.CompareTo(new Version(System.Windows.Forms.Application.ProductVersion)) > 0)
                            {
                                EventLogger.WriteInfo(string.Format("A self updating patch is available, the version after upgrading is {0}", updatorVersion.ToString()));
                                needSelfUpdating = true;
                            }
                        }
                    }

                    if (needSelfUpdating)
                    {
                        return GetSelfUpdatorFromInnerXml(innerXml);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Checks the Event elements under Fixes in turn. For each one, eight children in fixed
        /// order are compared, ignoring case, with CrashInfo[0] to CrashInfo[7]. A child carrying
        /// ignore="true" is skipped. The first mismatch moves on to the next Event, and the first
        /// Event that gets through all eight checks makes the result true. CrashInfo must therefore
        /// hold at least eight entries.
        /// </summary>
        private bool Match(string innerXml, CrashInformation crashInformation)
        {
            bool matched = false;

            using (StringReader sr = new StringReader(innerXml))
            {
                XmlTextReader xTextReader = new XmlTextReader(sr);
                // Without a Fixes element the result stays false.
                if (xTextReader.ReadToFollowing("Fixes"))
                {
                    while (xTextReader.ReadToFollowing("Event"))
                    {
                        bool bIgnore = false;
                        // Each child is found by scanning forward, so every Event must hold all
                        // eight children in this order. If one is missing, the scan runs on into
                        // the next Event's elements.
                        xTextReader.ReadToFollowing("AppName");
                        // bool.TryParse sets false when the attribute is absent (null) or isn't
                        // "true"/"false" in any case, so the field is then compared. Only a
                        // parsable true skips it.
                        bool.TryParse(xTextReader["ignore"], out bIgnore);
                        if (false == bIgnore)
                        {
                            // ReadInnerXml consumes the element, so the next ReadToFollowing
                            // starts after it.
                            string appName = xTextReader.ReadInnerXml();
                            if (string.Compare(appName, crashInformation.CrashInfo[0], StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                continue;
                            }
                        }

                        xTextReader.ReadToFollowing("AppVer");
                        bool.TryParse(xTextReader["ignore"], out bIgnore);
                        if (false == bIgnore)
                        {
                            string appVer = xTextReader.ReadInnerXml();
                            if (string.Compare(appVer, crashInformation.CrashInfo[1], StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                continue;
                            }
                        }
                        
                        xTextReader.ReadToFollowing("AppLinkDate");
                        bool.TryParse(xTextReader["ignore"], out bIgnore);
                        if (false == bIgnore)
                        {
                            string appLinkDate = xTextReader.ReadInnerXml();
                            if (string.Compare(appLinkDate, crashInformation.CrashInfo[2], StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                continue;
                            }
                        }
                        xTextReader.ReadToFollowing("ModName");
                        bool.TryParse(xTextReader["ignore"], out bIgnore);
                        if (false == bIgnore)
                        {
                            string modName = xTextReader.ReadInnerXml();
                            if (string.Compare(modName, crashInformation.CrashInfo[3], StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                continue;
                            }
                        }

                        xTextReader.ReadToFollowing("ModVer");
                        bool.TryParse(xTextReader["ignore"], out bIgnore);
                        if (false == bIgnore)
                        {
                            string modVer = xTextReader.ReadInnerXml();
                            if (string.Compare(modVer, crashInformation.CrashInfo[4], StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                continue;
                            }
                        }

                        xTextReader.ReadToFollowing("ModLinkDate");
                        bool.TryParse(xTextReader["ignore"], out bIgnore);
                        if (false == bIgnore)
                        {
                            string mLinkDate = xTextReader.ReadInnerXml();
                            if (string.Compare(mLinkDate, crashInformation.CrashInfo[5], StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                continue;
                            }
                        }

                        xTextReader.ReadToFollowing("Offset");
                        bool.TryParse(xTextReader["ignore"], out bIgnore);
                        if (false == bIgnore)
                        {
                            string offset = xTextReader.ReadInnerXml();
                            if (string.Compare(offset, crashInformation.CrashInfo[6], StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                continue;
                            }
                        }

                        xTextReader.ReadToFollowing("ErrorCode");
                        bool.TryParse(xTextReader["ignore"], out bIgnore);
                        if (false == bIgnore)
                        {
                            string errorCode = xTextReader.ReadInnerXml();
                            if (string.Compare(errorCode, crashInformation.CrashInfo[7], StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                continue;
                            }
                        }

                        // Reached only when every field either matched or was ignored.
                        matched = true;
                        break;
                    }
                }
            }

            return matched;

        }

        /// <summary>
        /// True when any Version inside Versions equals updateinformation.ToString(), ignoring
        /// case. For example " 1.2.3 " matches "1.2.3" because the manifest text is trimmed; the
        /// current version is not trimmed.
        /// </summary>
        private bool Match(string innerXml, UpdateInformation updateinformation)
        {
            bool matched = false;

            using (StringReader sr = new StringReader(innerXml))
            {
                XmlTextReader xTextReader = new XmlTextReader(sr);
                if (xTextReader.ReadToFollowing("Versions"))
                {
                    while (xTextReader.ReadToFollowing("Version"))
                    {
                        string version = xTextReader.ReadInnerXml().Trim();
                        // Recomputed for each Version element; its value does not change within
                        // the loop.
                        string curVersion = updateinformation.ToString();
                        if (string.Compare(version, curVersion, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            matched = true;
                            break;
                        }
                    }
                }
            }

            return matched;
        }

        /// <summary>
        /// True when any Event under Fixes has an id attribute exactly equal to werID. This is an
        /// ordinal, case-sensitive comparison through string inequality.
        /// </summary>
        private bool Match(string innerXml, string werID)
        {
            bool matched = false;

            using (StringReader sr = new StringReader(innerXml))
            {
                XmlTextReader xTextReader = new XmlTextReader(sr);
                if (xTextReader.ReadToFollowing("Fixes"))
                {
                    while (xTextReader.ReadToFollowing("Event"))
                    {
                        // An Event without an id gives null here, which differs from any non-null
                        // werID.
                        if (xTextReader["id"] != werID)
                        {
                            continue;
                        }

                        matched = true;
                        break;
                    }
                }
            }

            return matched;
        }

        /// <summary>
        /// Reads one forward-only reader through the element, so the manifest must keep this order:
        /// Description, Size, ReleaseDate, [Severity, Longtime], Path, [ApplicabilityCmd],
        /// InstallCmd, [CustomMode], Reboot, [Platform], [TestMode]. The flags let optional
        /// elements be skipped. Without them, ReadToFollowing on an absent name would run the
        /// reader to the end and break every later read. The bracketed Severity, Longtime and
        /// CustomMode are read only in UpdatePatch mode.
        /// </summary>
        private static PatchInfo GetPatchInfoFromInnerXml(string innerXml)
        {
            // Checks for the optional elements by their start tag in the element text; a word in
            // a description is escaped there, so it does not set the flag.
            bool containsApplicabilityCmd = false;
            if (innerXml.Contains("<ApplicabilityCmd"))
            {
                containsApplicabilityCmd = true;
            }

            bool containsPlatform = false;
            if (innerXml.Contains("<Platform"))
            {
                containsPlatform = true;
            }

            bool containsTestMode = false;
            if (innerXml.Contains("<TestMode"))
            {
                containsTestMode = true;
            }

            PatchInfo patchInfo = new PatchInfo();
            using (StringReader sr = new StringReader(innerXml))
            {
                XmlTextReader inner_xTextReader = new XmlTextReader(sr);

                inner_xTextReader.ReadToFollowing("Description");
                patchInfo.Description = inner_xTextReader.ReadInnerXml();

                inner_xTextReader.ReadToFollowing("Size");
                // ReadElementContentAsLong throws when the text isn't an integer. "1048576" gives
                // 1048576, and the reader then moves past the end tag.
                patchInfo.Size = inner_xTextReader.ReadElementContentAsLong();

                inner_xTextReader.ReadToFollowing("ReleaseDate");
                patchInfo.ReleaseDate = inner_xTextReader.ReadInnerXml();

                // Severity and Longtime are read only in UpdatePatch mode; in WERPatch mode the
                // reader passes over them on its way to Path.
                if (UpdateModeEnum.UpdatePatch == GarteniaEnvironment.ConfigManager.UpdateMode)
                {
                    inner_xTextReader.ReadToFollowing("Severity");
                    // Upper-casing lets "Critical" or "critical" parse to CRITICAL. Any other text
                    // makes Enum.Parse throw ArgumentException, which is not caught in this
                    // method.
                    patchInfo.Severity = (SeverityLevelEnum)Enum.Parse(typeof(SeverityLevelEnum), inner_xTextReader.ReadInnerXml().ToUpper());
                    // Side effect on shared configuration: the patch's severity picks which
                    // configured notification method becomes current.
                    if (SeverityLevelEnum.CRITICAL == patchInfo.Severity)
                    {
                        GarteniaEnvironment.ConfigManager.CurNotificationMethod = GarteniaEnvironment.ConfigManager.NotificationMethodForCritical;
                    }
                    else
                    {
                        GarteniaEnvironment.ConfigManager.CurNotificationMethod = GarteniaEnvironment.ConfigManager.NotificationMethodForRecommended;
                    }
                    inner_xTextReader.ReadToFollowing("Longtime");
                    patchInfo.LongTime = inner_xTextReader.ReadInnerXml();
                }

                inner_xTextReader.ReadToFollowing("Path");
                patchInfo.CabFilePath = inner_xTextReader.ReadInnerXml();

                string cmd, arg;
                int[] ret;
                // Read only when the element is present, and through the four-output overload, so
                // this command carries no failure codes.
                if (containsApplicabilityCmd)
                {
                    inner_xTextReader.ReadToFollowing("ApplicabilityCmd");
                    ReadCommandLine(inner_xTextReader, out cmd, out arg, out ret);
                    patchInfo.ApplicabilityCommand = new Command(cmd, arg, ret);
                }

                inner_xTextReader.ReadToFollowing("InstallCmd");
                int[] retFailure;
                // The install command uses the five-output overload, so it also gets failure
                // codes, which default to {-100}.
                ReadCommandLine(inner_xTextReader, out cmd, out arg, out ret, out retFailure);
                patchInfo.InstallCommand = new Command(cmd, arg, ret, retFailure);

                if (UpdateModeEnum.UpdatePatch == GarteniaEnvironment.ConfigManager.UpdateMode)
                {
                    inner_xTextReader.ReadToFollowing("CustomMode");
                    // Required in UpdatePatch mode and not guarded. Only XML boolean text ("true",
                    // "false", "1", "0") is accepted, and anything else throws.
                    patchInfo.CustomMode = inner_xTextReader.ReadElementContentAsBoolean();
                    if (patchInfo.CustomMode)
                    {
                        try
                        {
                            GarteniaEnvironment.ConfigManager.CustomMode = true;
                            inner_xTextReader.ReadToFollowing("Reboot");
                            // Text such as "ForceReboot" becomes FORCEREBOOT. A missing or unknown
                            // value lands in the catch, which records NONE in both the patch and
                            // the configuration.
                            patchInfo.RebootType = (RebootTypeForCustomModeEnum)Enum.Parse(typeof(RebootTypeForCustomModeEnum), inner_xTextReader.ReadElementContentAsString().ToUpper());
                            GarteniaEnvironment.ConfigManager.RebootType = patchInfo.RebootType;
                        }
                        catch
                        {
                            EventLogger.WriteError("Exception occur when reading node 'reboot', set to default value.");
                            patchInfo.RebootType = RebootTypeForCustomModeEnum.NONE;
                            GarteniaEnvironment.ConfigManager.RebootType = patchInfo.RebootType;
                        }
                    }
                    else
                    {
                        try
                        {
                            GarteniaEnvironment.ConfigManager.CustomMode = false;
                            inner_xTextReader.ReadToFollowing("Reboot");
                            // In the non-custom branch, a missing or non-boolean Reboot falls back
                            // to false through the catch below.
                            patchInfo.NeedReboot = inner_xTextReader.ReadElementContentAsBoolean();
                        }
                        catch
                        {
                            EventLogger.WriteError("Exception occur when reading node 'reboot', set to default value.");
                            patchInfo.NeedReboot = false;
                        }
                    }
                }
                else
                {
                    inner_xTextReader.ReadToFollowing("Reboot");
                    // In WERPatch mode Reboot is read without a guard, so a missing or non-boolean
                    // value throws to the caller.
                    patchInfo.NeedReboot = inner_xTextReader.ReadElementContentAsBoolean();
                }

                if (containsPlatform)
                {
                    inner_xTextReader.ReadToFollowing("Platform");
                    // Splits on commas without trimming: "x86, x64" gives "x86" and " x64".
                    patchInfo.Platform = inner_xTextReader.ReadInnerXml().Split(new char[]{','});
                }

                if (containsTestMode)
                {
                    inner_xTextReader.ReadToFollowing("TestMode");
                    patchInfo.Test = inner_xTextReader.ReadElementContentAsBoolean();
                }

            }

            return patchInfo;
        }

        /// <summary>
        /// Builds patch data for the updater itself. Description, size, release date, reboot,
        /// platform and test flag are fixed values, and only Path and InstallCmd come from the
        /// element.
        /// </summary>
        private static PatchInfo GetSelfUpdatorFromInnerXml(string innerXml)
        {
            PatchInfo patchInfo = new PatchInfo();
            using (StringReader sr = new StringReader(innerXml))
            {
                patchInfo.Description = "Self updating patch for Gartenia";
                patchInfo.Size = 0;
                patchInfo.ReleaseDate = "2010-08-09";
                patchInfo.NeedReboot = false;
                patchInfo.Platform = new string[]{ "*.*.*.*"};
                patchInfo.Test = false;                
                XmlTextReader inner_xTextReader = new XmlTextReader(sr);

                inner_xTextReader.ReadToFollowing("Path");
                patchInfo.CabFilePath = inner_xTextReader.ReadInnerXml();

                inner_xTextReader.ReadToFollowing("InstallCmd");
                string cmd, arg;
                int[] ret;
                // Uses the four-output overload, so the self-update command has return codes but
                // no failure codes.
                ReadCommandLine(inner_xTextReader, out cmd, out arg, out ret);
                patchInfo.InstallCommand = new Command(cmd, arg, ret);
            }

            return patchInfo;
        }

        /// <summary>
        /// Turns one command element into return codes plus a command and its arguments. The reader
        /// must sit on the element's start tag so its attributes are visible, and ReadInnerXml then
        /// consumes the element. From ret="0, 3010,x", the entries that parse as integers
        /// (surrounding spaces are allowed) are kept, giving {0, 3010}.
        /// </summary>
        private static void ReadCommandLine(XmlTextReader xmlReader, out string cmd, out string arg, out int[] rets)
        {
            // HasAttributes is checked before the attribute indexer is used.
            if (xmlReader.HasAttributes && null != xmlReader["ret"])
            {
                string[] strRets = xmlReader["ret"].Split(new char[] { ',' });
                List<int> daRets = new List<int>(8);
                foreach(string s in strRets)
                {
                    int val;
                    if (int.TryParse(s, out val))
                    {
                        daRets.Add(val);
                    }
                }
                
                // When ret is empty or no entry parses, for example ret="x", the default {0} is
                // used, the same as when the attribute is absent.
                if (daRets.Count > 0)
                {
                    rets = daRets.ToArray();
                }
                else
                {
                    rets = new int[] { 0 };
                }
            }
            else
            {
                rets = new int[] { 0 };            // if not specify the return value array, set it with the default value {0}
            }
            string strCmdAndArg = xmlReader.ReadInnerXml();
            cmd = string.Empty;
            arg = string.Empty;
            string[] array;
            if (strCmdAndArg.StartsWith(@"""")) //path contains space, in this case, we identify the portion in ""...""" as path, and all that follows as argument
            {
                // Example: "\"C:\\a b\\setup.exe\" /q \"/log:a b\"" splits into "C:\\a b\\setup.exe" and
                // " /q \"/log:a b\"", giving the command and the rest as the argument, leading space kept.
                array = strCmdAndArg.Split(new string[] { @"""" }, 3, StringSplitOptions.None);
                // array[0] is the empty text before the opening quote. Without a closing quote the
                // split yields two pieces, so "\"setup.exe" gives cmd "setup.exe" and an empty
                // argument.
                cmd = array[1];
                if (array.Length > 2)
                {
                    arg = array[2];
                }
            }
            else
            {
                // Without quotes the first word is the command and all that follows, quotes
                // included, the argument: "setup.exe /q /norestart" gives "/q /norestart". Empty
                // text makes array[0] throw.
                array = strCmdAndArg.Split(new string[] { " " }, 2, StringSplitOptions.RemoveEmptyEntries);
                cmd = array[0];
                arg = array.Length > 1 ? array[1] : string.Empty;
            }
        }

        /// <summary>
        /// Same as the four-output overload, and also reads a "retFailure" attribute the same way.
        /// retFailure="5,7" gives {5, 7}, and an absent, empty or wholly unparsable value gives
        /// {-100}. Each attribute falls back to its own default on its own.
        /// </summary>
        private static void ReadCommandLine(XmlTextReader xmlReader, out string cmd, out string arg, out int[] rets, out int[] retsFailure)
        {
            // When the element has no attributes at all, the else branch below sets both defaults.
            if (xmlReader.HasAttributes)
            {
                if (null == xmlReader["ret"])
                {
                    rets = new int[] { 0 };
                }
                else
                {
                    string[] strRets = xmlReader["ret"].Split(new char[] { ',' });
                    List<int> daRets = new List<int>(8);
                    foreach (string s in strRets)
                    {
                        int val;
                        if (int.TryParse(s, out val))
                        {
                            daRets.Add(val);
                        }
                    }

                    if (daRets.Count > 0)
                    {
                        rets = daRets.ToArray();
                    }
                    else
                    {
                        rets = new int[] { 0 };
                    }
                }

                if (null == xmlReader["retFailure"])
                {
                    retsFailure = new int[]{-100};
                }
                else
                {
                    string[] strRetFailure = xmlReader["retFailure"].Split(new char[] { ',' });
                    List<int> daRetFailure = new List<int>(8);
                    foreach (string s in strRetFailure)
                    {
                        int val;
                        if (int.TryParse(s, out val))
                        {
                            daRetFailure.Add(val);
                        }
                    }

                    if (daRetFailure.Count > 0)
                    {
                        retsFailure = daRetFailure.ToArray();
                    }
                    else
                    {
                        retsFailure = new int[] { -100 };
                    }
                }
            }
            else
            {
                rets = new int[] { 0 };            // if not specify the return value array, set it with the default value {0}
                retsFailure = new int[] { -100 };
            }


            // The command text is split exactly as in the four-output overload: a leading quoted
            // path becomes the command with the rest as the argument; otherwise the first space
            // splits them.
            string strCmdAndArg = xmlReader.ReadInnerXml();
            cmd = string.Empty;
            arg = string.Empty;
            string[] array;
            if (strCmdAndArg.StartsWith(@"""")) //path contains space, in this case, we identify the portion in ""...""" as path, and all that follows as argument
            {
                // A string delimiter and a limit of 3 keep later quotes inside the argument: "\"a
                // b.exe\" /x \"y z\"" gives cmd "a b.exe" and argument " /x \"y z\"".
                array = strCmdAndArg.Split(new string[] { @"""" }, 3, StringSplitOptions.None);
                cmd = array[1];
                if (array.Length > 2)
                {
                    arg = array[2];
                }
            }
            else
            {
                array = strCmdAndArg.Split(new string[] { " " }, 2, StringSplitOptions.RemoveEmptyEntries);
                // Text that is empty or only spaces leaves the array empty, and array[0] throws.
                cmd = array[0];
                arg = array.Length > 1 ? array[1] : string.Empty;
            }
        }
    }
}
