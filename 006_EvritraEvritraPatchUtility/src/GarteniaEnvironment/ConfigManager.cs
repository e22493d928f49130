/*
 * Holds process-wide settings in static fields of one internal class, filled from setters and from
 * registry values under the machine and current-user hives. Most getters read the registry or
 * build a path on first use and cache it, so TVT, Manifest and UpdateMode must be set before those
 * first reads, and later changes to them leave cached values alone. Policy-style settings read the
 * machine policy key first, then the user policy key, then a plain configuration key, and fall
 * back to a built-in default. The two notification-method getters and LastModifiedOfManifest are
 * not cached and query the registry on every read. Schema and key file paths are built from the
 * folder of the running assembly.
 */
using System;
using Evritra.EvritraPatchUtility.Util;
using Microsoft.Win32;
using System.IO;
using Evritra.EvritraPatchUtility.Util.Logging;
using System.Diagnostics;
using System.Drawing;

namespace Evritra.EvritraPatchUtility.GarteniaEnvironment
{
    internal class ConfigManager
    {
        //
        // TVT Configuration
        //
        private static string tvtAppName = null;
        /// <summary>
        /// Short code that selects the registry subkey used by TVTAppName and
        /// LastModifiedOfManifest, and names the manifest file in WERPatch mode.
        /// </summary>
        private static string tvt;
        public static string TVT
        {
            get { return ConfigManager.tvt; }
            set { ConfigManager.tvt = value; }
        }

        /// <summary>
        /// Plain flag that no other member of this class reads or writes.
        /// </summary>
        private static bool longtime;
        public static bool LongTime
        {
            get { return ConfigManager.longtime; }
            set { ConfigManager.longtime = value; }
        }

        public static string TVTAppName
        {
            get
            {
                if (ConfigManager.tvtAppName == null)
                {
                    // Read once per process and cached. TVT must be set before the first read,
                    // because it selects the subkey; a null TVT makes the key
                    // "Software\Evritra\GARTENIA\".
                    if (!RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Evritra\\GARTENIA\\" + ConfigManager.tvt, "TVTApplicationName",
                        RegistryValueKind.String, out ConfigManager.tvtAppName))
                    {
                        // Fallback used when the registry has no application name. For example,
                        // TVT "PM" gives "Power Manager", and an unlisted code such as "XYZ" is
                        // returned as it is. A null TVT leaves the cached name null, so the next
                        // read queries the registry again.
                        switch (ConfigManager.tvt)
                        {
                            case "AC":
                                ConfigManager.tvtAppName = "Access Connection";
                                break;
                            case "RNR":
                                ConfigManager.tvtAppName = "Rescue and Recovery";
                                break;
                            case "PM":
                                ConfigManager.tvtAppName = "Power Manager";
                                break;
                            default:
                                ConfigManager.tvtAppName = ConfigManager.tvt;
                                break;
                        }
                    }
                }
                // Returns the cached field, so later changes to TVT do not change the name once it
                // is non-null.
                return tvtAppName;
            }
        }


        //
        // CommandLine related
        //

        private static string title = null;
        public static string Title
        {
            get { return ConfigManager.title; }
            set
            {
                // A null, empty or literal "true" value selects the default title, and any other
                // string is stored as given. The getter returns null until the setter has run
                // once.
                if (string.IsNullOrEmpty(value) || value == "true")
                {
                    ConfigManager.title = "Evritra Patch Utility";
                }
                else
                {
                    ConfigManager.title = value;
                }
            }
        }

        /// <summary>
        /// Stored as given. The Icon getter interprets it, treating empty or "true" as no icon.
        /// </summary>
        private static string iconPath;
        public static string IconPath
        {
            get { return ConfigManager.iconPath; }
            set { ConfigManager.iconPath = value; }
        }

        /// <summary>
        /// Cache for the extracted icon. It stays null after a failed extraction, so each later
        /// read tries the file again and logs again.
        /// </summary>
        private static Icon icon = null;
        public static Icon Icon
        {
            get
            {
                if (ConfigManager.icon == null)
                {
                    // Same empty-or-"true" rule as Title. It returns null without caching or
                    // logging anything.
                    if (string.IsNullOrEmpty(iconPath) || iconPath == "true")
                    {
                        return null;
                    }
                    try
                    {
                        // ExtractAssociatedIcon gives the icon shown for that file. The result is
                        // cached only when non-null.
                        Icon tmpIcon = Icon.ExtractAssociatedIcon(iconPath);
                        if (tmpIcon != null)
                        {
                            ConfigManager.icon = tmpIcon;
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        // Each of the three handlers logs the path and message and then falls
                        // through, so the getter returns null after any failure. The specific
                        // handlers come first because the general Exception handler would
                        // otherwise catch both.
                        EventLogger.WriteException(string.Format("Failed to extract icon from file \"{0}\". Error message: {1}", iconPath, ex.Message));
                    }
                    catch (FileNotFoundException fileNotFoundEx)
                    {
                        EventLogger.WriteException(string.Format("Failed to find the file to extract icon \"{0}\". Error message: {1}", iconPath, fileNotFoundEx.Message));
                    }
                    catch (Exception ex)
                    {
                        EventLogger.WriteException(string.Format("Failed to extract icon from file \"{0}\". Error message: {1}", iconPath, ex.Message));
                    }
                }
                return ConfigManager.icon;
            }
        }

        private static string serverPath = null;
        public static string ServerPath
        {
            get
            {
                if (ConfigManager.serverPath == null)
                {
                    // WERPatch mode reads "ServerPath" and the other modes read
                    // "ServerPathForUpdate", each with its own default. Because the result is
                    // cached, UpdateMode must be set before the first read, and switching modes
                    // afterwards keeps the first server.
                    if (updatemode == UpdateModeEnum.WERPatch)
                    {
                        if (!RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Evritra\\GARTENIA",
                                "ServerPath", RegistryValueKind.String, out ConfigManager.serverPath))
                        {
                            ConfigManager.serverPath = "http://download.updates.example/pub/lpupatches/";
                        }
                    }
                    else
                    {
                        if (!RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Evritra\\GARTENIA",
                                     "ServerPathForUpdate", RegistryValueKind.String, out ConfigManager.serverPath))
                        {
                            ConfigManager.serverPath = "http://download.updates.example/pub/lpuupdates/";
                        }
                    }
                }
                return ConfigManager.serverPath;
            }

        }
        private static string userAgent = null;
        public static string UserAgent
        {
            get
            {
                if (ConfigManager.userAgent == null)
                {
                    // Read once and cached. "LPUv1" is used when the value is missing.
                    if (!RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Evritra\\GARTENIA",
                        "UserAgent", RegistryValueKind.String, out ConfigManager.userAgent))
                    {
                        ConfigManager.userAgent = "LPUv1";
                    }
                }

                return ConfigManager.userAgent;
            }
        }
        private static string manifestServerPath = null;
        public static string ManifestServerPath
        {
            get
            {
                if (UpdateModeEnum.WERPatch == UpdateMode)
                {
                    if (ConfigManager.manifestServerPath == null)
                    {
                        ConfigManager.manifestServerPath = ServerPath + "/" + tvt + ".manifest.xml";
                    }
                }
                else
                {
                    if (ConfigManager.manifestServerPath == null)
                    {
                        ConfigManager.manifestServerPath = ServerPath + "/" + manifest;
                    }
                }
                return ConfigManager.manifestServerPath;
            }

        }
        private static string[] manifestSchemaPaths = null;
        public static string[] ManifestSchemaPaths
        {
            get
            {
                if (ConfigManager.manifestSchemaPaths == null)
                {
                    if (UpdateMode == UpdateModeEnum.WERPatch)
                    {
                        // The first entry depends on the mode and the signature schema is shared.
                        // Both paths come from InstallDir, and the array is cached with the mode
                        // in force at the first read.
                        ConfigManager.manifestSchemaPaths = new string[2] { Path.Combine(InstallDir, "Manifest.xsd"), Path.Combine(InstallDir, "ManifestSignature.xsd") };
                    }
                    else
                    {
                        ConfigManager.manifestSchemaPaths = new string[2] { Path.Combine(InstallDir, "ManifestForUpdate.xsd"), Path.Combine(InstallDir, "ManifestSignature.xsd") };
                    }
                }
                return ConfigManager.manifestSchemaPaths;
            }

        }
        private static string rsaPublicKeyPath = null;
        public static string RSAPublicKeyPath
        {
            get
            {
                if (ConfigManager.rsaPublicKeyPath == null)
                {
                    // Built from InstallDir and cached. Whether the file exists is not checked
                    // here.
                    ConfigManager.rsaPublicKeyPath = Path.Combine(InstallDir, "rsaKeyPublic.xml");
                }
                return ConfigManager.rsaPublicKeyPath;
            }

        }

        /// <summary>
        /// Not cached. Each read queries the current user's subkey for the current TVT, so a value
        /// written by the setter is seen on the next read. The getter returns whatever the lookup
        /// leaves in its out value.
        /// </summary>
        public static string LastModifiedOfManifest
        {
            get
            {
                string lastModified = null;

                RegistryUtil.GetRegistryValue<string>(RegistryHive.CurrentUser, "Software\\Evritra\\GARTENIA\\" + ConfigManager.tvt,
                         "LastModifiedOfManifest", RegistryValueKind.String, out lastModified);
                return lastModified;
            }
            set
            {
                // A null or empty value throws before anything is written, so the stored timestamp
                // is never cleared through this setter.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Parameter is invalid when saving LastModifiedOfManifest to registry.");
                }
                RegistryUtil.SetRegistryValue<string>(RegistryHive.CurrentUser, "Software\\Evritra\\GARTENIA\\" + ConfigManager.tvt,
                        "LastModifiedOfManifest", RegistryValueKind.String, value);
            }
        }

        /// <summary>
        /// Get the installation directory of GARTENIA
        /// </summary>
        private static string installDir = null;
        /// <summary>
        /// Used by ManifestSchemaPaths and RSAPublicKeyPath. It is computed once and reused.
        /// </summary>
        public static string InstallDir
        {
            get
            {
                if (ConfigManager.installDir == null)
                {
                    // Taken from the program's own assembly, so the schema and key paths below
                    // resolve next to the program file also when a runtime host runs it.
                    ConfigManager.installDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                }
                return ConfigManager.installDir;
            }
        }

        private static string executeFolder = null;
        public static string ExecuteFolder
        {
            get
            {
                if (ConfigManager.executeFolder == null)
                {
                    string tmpExecuteFolder = Path.GetTempPath();
                    // For example, a temp path of "C:\Temp\" gives "C:\Temp\Evritra\GARTENIA". The
                    // path is cached even if creating the folder fails, so callers may get a
                    // folder that does not exist.
                    ConfigManager.executeFolder = Path.Combine(tmpExecuteFolder, "Evritra\\GARTENIA");
                    if (!Directory.Exists(ConfigManager.executeFolder))
                    {
                        try
                        {
                            Directory.CreateDirectory(ConfigManager.executeFolder);
                        }
                        catch (Exception ex)
                        {
                            // A failure is only logged. The cached path is still returned below.
                            EventLogger.WriteException(string.Format("Can not create executeFolder \"{0}\": {1}", ConfigManager.executeFolder, ex.Message));
                        }

                    }
                }
                return ConfigManager.executeFolder;
            }
        }

        /// <summary>
        /// Nullable so that "not yet read" differs from false.
        /// </summary>
        private static bool? testMode = null;
        public static bool TestMode
        {
            get
            {
                if (testMode == null)
                {
                    // Set to false before the lookup, so a missing value or one other than TEST
                    // leaves false cached for the process.
                    testMode = false;
                    string mode = null;
                    bool hasMode = RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Evritra\\GARTENIA", "Mode",
                        RegistryValueKind.String, out mode);
                    if (hasMode)
                    {
                        // Upper-cased and trimmed first, so " test " counts as TEST.
                        if (mode.ToUpper().Trim() == "TEST")
                        {
                            testMode = true;
                        }
                    }
                }
                // The field cannot be null here because it was assigned false above whenever it
                // was null.
                return (bool)testMode;
            }
        }

        /// <summary>
        /// Whether asking user before search. Just for displaying.
        /// </summary>
        private static bool? askBeforeSearch = null;
        public static bool AskBeforeSearch
        {
            get
            {
                // Outside WERPatch mode, the getter only returns the field; before the setter
                // has run it gives the same default as WERPatch mode, asking.
                if (updatemode == UpdateModeEnum.WERPatch)
                {
                    // Starts at true, and only the text "NO" (any case, surrounding spaces
                    // ignored) turns asking off. A machine policy value, when present, decides
                    // alone: a machine value of "yes" keeps true even if the user policy says
                    // "NO". The last fallback is the current user's plain key, which is where the
                    // setter writes.
                    if (askBeforeSearch == null)
                    {
                        askBeforeSearch = true;
                        string inputValue = null;
                        //machine config
                        bool hasMachineValue = RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Policies\\Evritra\\GARTENIA",
                        "AskBeforeSearch", RegistryValueKind.String, out inputValue);
                        //user config
                        string userConfig = null;
                        bool hasUserValue = RegistryUtil.GetRegistryValue<string>(RegistryHive.CurrentUser, "Software\\Policies\\Evritra\\GARTENIA",
                        "AskBeforeSearch", RegistryValueKind.String, out userConfig);
                        if (hasMachineValue)
                        {
                            if (inputValue.Trim().ToUpper() == "NO")
                            {
                                askBeforeSearch = false;
                            }
                        }
                        else if (hasUserValue)
                        {
                            if (userConfig.Trim().ToUpper() == "NO")
                            {
                                askBeforeSearch = false;
                            }
                        }
                        else
                        {
                            string tmpValue = null;
                            bool hasTempConf = RegistryUtil.GetRegistryValue<string>(RegistryHive.CurrentUser, "Software\\Evritra\\GARTENIA",
                            "AskBeforeSearch", RegistryValueKind.String, out tmpValue);
                            if (hasTempConf)
                            {
                                if (tmpValue.Trim().ToUpper() == "NO")
                                {
                                    askBeforeSearch = false;
                                }
                            }
                        }
                    }
                }
                // The fallback to true covers modes other than WERPatch when the setter has not
                // run.
                return askBeforeSearch ?? true;
            }
            set
            {
                // In WERPatch mode the value goes only to the registry and the cached field is
                // left alone. If the getter has already run, it keeps returning the old value for
                // the rest of the process. If it has not, it sees the new value unless a policy
                // value takes precedence.
                if (updatemode == UpdateModeEnum.WERPatch)
                {
                    string strValue = value ? "YES" : "NO";
                    RegistryUtil.SetRegistryValue<string>(RegistryHive.CurrentUser, "Software\\Evritra\\GARTENIA",
                         "AskBeforeSearch", RegistryValueKind.String, strValue);
                }
                else
                {
                    // In the other modes the value lives only in memory for this process.
                    askBeforeSearch = value;
                }
            }
        }

        /// <summary>
        /// Whether GARTENIA is enabled, read from the policy keys of machine and user
        /// and, failing those, from the machine configuration key.
        /// </summary>
        private static bool? garteniaIsEnabled = null;
        public static bool GarteniaIsEnabled
        {
            get
            {
                if (garteniaIsEnabled == null)
                {
                    // Starts at true and is cached after the first read. Only "NO" (any case,
                    // spaces trimmed) disables. The machine policy value, when present, decides
                    // even if its text is something else. The final fallback reads the machine
                    // hive, unlike AskBeforeSearch, which falls back to the current user.
                    garteniaIsEnabled = true;
                    string inputValue = null;
                    //machine config
                    bool hasMachineValue = RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Policies\\Evritra\\GARTENIA",
                    "Enabled", RegistryValueKind.String, out inputValue);
                    //user config
                    string userConfig = null;
                    bool hasUserValue = RegistryUtil.GetRegistryValue<string>(RegistryHive.CurrentUser, "Software\\Policies\\Evritra\\GARTENIA",
                    "Enabled", RegistryValueKind.String, out userConfig);
                    if (hasMachineValue)
                    {
                        if (inputValue.Trim().ToUpper() == "NO")
                        {
                            garteniaIsEnabled = false;
                        }
                    }
                    else if (hasUserValue)
                    {
                        if (userConfig.Trim().ToUpper() == "NO")
                        {
                            garteniaIsEnabled = false;
                        }
                    }
                    else
                    {
                        string tmpValue = null;
                        bool hasTempConf = RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Evritra\\GARTENIA",
                        "Enabled", RegistryValueKind.String, out tmpValue);
                        if (hasTempConf)
                        {
                            if (tmpValue.Trim().ToUpper() == "NO")
                            {
                                garteniaIsEnabled = false;
                            }
                        }
                    }
                }
                return (bool)garteniaIsEnabled;
            }
        }

        /// <summary>
        /// Plain flag. Nothing in this class reads it.
        /// </summary>
        private static bool continueAfterSelfUpdate = false;
        public static bool ContinueAfterSelfUpdate
        {
            get { return ConfigManager.continueAfterSelfUpdate; }
            set { ConfigManager.continueAfterSelfUpdate = value; }
        }

        /// <summary>
        /// Manifest file name appended to ServerPath by ManifestServerPath outside WERPatch mode.
        /// It must be set before that path's first read.
        /// </summary>
        private static string manifest;
        public static string Manifest
        {
            get { return ConfigManager.manifest; }
            set { ConfigManager.manifest = value; }
        }

        private static CallTypeEnum calltype = CallTypeEnum.MANUAL;
        public static CallTypeEnum Calltype
        {
            get { return ConfigManager.calltype; }
            set { ConfigManager.calltype = value; }
        }

        /// <summary>
        /// Read by ServerPath, ManifestServerPath, ManifestSchemaPaths and AskBeforeSearch, several
        /// of which cache their results. Changing the mode after those reads does not affect them.
        /// </summary>
        private static UpdateModeEnum updatemode = UpdateModeEnum.WERPatch;
        public static UpdateModeEnum UpdateMode
        {
            get { return ConfigManager.updatemode; }
            set { ConfigManager.updatemode = value; }
        }

        //the value of notificationMethodForCritical is default
        private static NotificationMethodEnum notificationMethodForCritical = NotificationMethodEnum.DIALOG;

        /// <summary>
        /// Not cached. Each read queries up to three registry values and overwrites the field, so
        /// the field's initial value matters only before the first read. Precedence is machine
        /// policy, then user policy, then the machine configuration key. Recognized text is
        /// BALLOON, DIALOG or QUIET after trimming and upper-casing, so " quiet" gives QUIET. Any
        /// other text, or no value at all, gives DIALOG, and a present machine value such as "NONE"
        /// gives DIALOG without consulting the user value.
        /// </summary>
        public static NotificationMethodEnum NotificationMethodForCritical
        {
            get
            {
                string inputValue1 = null;
                string inputValue2 = null;
                //machine config
                bool hasMachineValue = RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Policies\\Evritra\\GARTENIA\\NotificationMethod",
                "Critical", RegistryValueKind.String, out inputValue1);
                //user config
                bool hasUserValue = RegistryUtil.GetRegistryValue<string>(RegistryHive.CurrentUser, "Software\\Policies\\Evritra\\GARTENIA\\NotificationMethod",
                "Critical", RegistryValueKind.String, out inputValue2);
                if (hasMachineValue)
                {
                    if (inputValue1.Trim().ToUpper() == "BALLOON")
                    {
                        notificationMethodForCritical = NotificationMethodEnum.BALLOON;
                    }
                    else if (inputValue1.Trim().ToUpper() == "DIALOG")
                    {
                        notificationMethodForCritical = NotificationMethodEnum.DIALOG;
                    }
                    else if (inputValue1.Trim().ToUpper() == "QUIET")
                    {
                        notificationMethodForCritical = NotificationMethodEnum.QUIET;
                    }
                    else
                    {
                        notificationMethodForCritical = NotificationMethodEnum.DIALOG;
                    }

                }
                else if (hasUserValue)
                {
                    if (inputValue2.Trim().ToUpper() == "BALLOON")
                    {
                        notificationMethodForCritical = NotificationMethodEnum.BALLOON;
                    }
                    else if (inputValue2.Trim().ToUpper() == "DIALOG")
                    {
                        notificationMethodForCritical = NotificationMethodEnum.DIALOG;
                    }
                    else if (inputValue2.Trim().ToUpper() == "QUIET")
                    {
                        notificationMethodForCritical = NotificationMethodEnum.QUIET;
                    }
                    else
                    {
                        notificationMethodForCritical = NotificationMethodEnum.DIALOG;
                    }
                }
                else
                {
                    string tmpValue = null;
                    bool hasTempValue = RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Evritra\\GARTENIA\\NotificationMethod",
                    "Critical", RegistryValueKind.String, out tmpValue);
                    if (hasTempValue)
                    {
                        if (tmpValue.Trim().ToUpper() == "BALLOON")
                        {
                            notificationMethodForCritical = NotificationMethodEnum.BALLOON;
                        }
                        else if (tmpValue.Trim().ToUpper() == "DIALOG")
                        {
                            notificationMethodForCritical = NotificationMethodEnum.DIALOG;
                        }
                        else if (tmpValue.Trim().ToUpper() == "QUIET")
                        {
                            notificationMethodForCritical = NotificationMethodEnum.QUIET;
                        }
                        else
                        {
                            notificationMethodForCritical = NotificationMethodEnum.DIALOG;
                        }
                    }
                    else
                    {
                        notificationMethodForCritical = NotificationMethodEnum.DIALOG;
                    }
                }
                return notificationMethodForCritical;
            }
        }

        //the value of notificationMethodForRecommended is default
        private static NotificationMethodEnum notificationMethodForRecommended = NotificationMethodEnum.BALLOON;
        /// <summary>
        /// Same lookup order and parsing as NotificationMethodForCritical, but unrecognized or
        /// missing values give BALLOON. For example, user policy "Dialog" with no machine policy
        /// gives DIALOG.
        /// </summary>
        public static NotificationMethodEnum NotificationMethodForRecommended
        {

            get
            {
                string inputValue1 = null;
                string inputValue2 = null;
                //machine config
                bool hasMachineValue = RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Policies\\Evritra\\GARTENIA\\NotificationMethod",
                "Recommended", RegistryValueKind.String, out inputValue1);
                //user config
                bool hasUserValue = RegistryUtil.GetRegistryValue<string>(RegistryHive.CurrentUser, "Software\\Policies\\Evritra\\GARTENIA\\NotificationMethod",
                "Recommended", RegistryValueKind.String, out inputValue2);
                if (hasMachineValue)
                {
                    if (inputValue1.Trim().ToUpper() == "BALLOON")
                    {
                        notificationMethodForRecommended = NotificationMethodEnum.BALLOON;
                    }
                    else if (inputValue1.Trim().ToUpper() == "DIALOG")
                    {
                        notificationMethodForRecommended = NotificationMethodEnum.DIALOG;
                    }
                    else if (inputValue1.Trim().ToUpper() == "QUIET")
                    {
                        notificationMethodForRecommended = NotificationMethodEnum.QUIET;
                    }
                    else
                    {
                        notificationMethodForRecommended = NotificationMethodEnum.BALLOON;
                    }
                }
                else if (hasUserValue)
                {
                    if (inputValue2.Trim().ToUpper() == "BALLOON")
                    {
                        notificationMethodForRecommended = NotificationMethodEnum.BALLOON;
                    }
                    else if (inputValue2.Trim().ToUpper() == "DIALOG")
                    {
                        notificationMethodForRecommended = NotificationMethodEnum.DIALOG;
                    }
                    else if (inputValue2.Trim().ToUpper() == "QUIET")
                    {
                        notificationMethodForRecommended = NotificationMethodEnum.QUIET;
                    }
                    else
                    {
                        notificationMethodForRecommended = NotificationMethodEnum.BALLOON;
                    }
                }
                else
                {
                    string tmpValue = null;
                    bool hasTempValue = RegistryUtil.GetRegistryValue<string>(RegistryHive.LocalMachine, "Software\\Evritra\\GARTENIA\\NotificationMethod",
                    "Recommended", RegistryValueKind.String, out tmpValue);
                    if (hasTempValue)
                    {
                        if (tmpValue.Trim().ToUpper() == "BALLOON")
                        {
                            notificationMethodForRecommended = NotificationMethodEnum.BALLOON;
                        }
                        else if (tmpValue.Trim().ToUpper() == "DIALOG")
                        {
                            notificationMethodForRecommended = NotificationMethodEnum.DIALOG;
                        }
                        else if (tmpValue.Trim().ToUpper() == "QUIET")
                        {
                            notificationMethodForRecommended = NotificationMethodEnum.QUIET;
                        }
                        else
                        {
                            notificationMethodForRecommended = NotificationMethodEnum.BALLOON;
                        }
                    }
                    else
                    {
                        notificationMethodForRecommended = NotificationMethodEnum.BALLOON;
                    }
                }
                return notificationMethodForRecommended;
            }
        }



        /// <summary>
        /// Set from outside and not derived from the two notification getters above.
        /// </summary>
        private static NotificationMethodEnum curNotificationMethod = NotificationMethodEnum.DIALOG;
        public static NotificationMethodEnum CurNotificationMethod
        {
            get { return ConfigManager.curNotificationMethod; }
            set { ConfigManager.curNotificationMethod = value; }
        }

        /// <summary>
        /// Starts as UnexpectedError, so any run that never assigns a result reports that code.
        /// </summary>
        private static RetCode garteniaReturnCode = RetCode.UnexpectedError;
        public static RetCode GARTENIAReturnCode
        {
            get { return ConfigManager.garteniaReturnCode; }
            set { ConfigManager.garteniaReturnCode = value; }
        }

        /// <summary>
        /// Plain flag with no logic here. It defaults to false.
        /// </summary>
        private static bool custommode = false;
        public static bool CustomMode
        {
            get { return ConfigManager.custommode; }
            set { ConfigManager.custommode = value; }
        }

        /// <summary>
        /// Plain setting that defaults to NONE. This class does not read it.
        /// </summary>
        private static RebootTypeForCustomModeEnum reboottype = RebootTypeForCustomModeEnum.NONE;
        public static RebootTypeForCustomModeEnum RebootType
        {
            get { return ConfigManager.reboottype; }
            set { ConfigManager.reboottype = value; }
        }
    }
}
