/*
 * Holds the editor's user settings as static fields with built-in defaults and saves them under a
 * per-user registry key. GetAppConfig opens the key and, when it already holds values, overwrites
 * each field from it. When the key is empty, it writes the current defaults through SetAppConfig,
 * so the first run seeds the registry. SetAppConfig writes every field back, and SetResources
 * pushes a converted value into the WPF application resources. Callers read and change the fields
 * directly between these calls, and nothing here synchronizes access to them.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Security;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using System.Management;
using System.ComponentModel;

namespace SMSEditor
{
    public static class AppSettings
    {

       #region fields

        // App Setting
        public static RegistryKey regKey;

        #region settings
        /// <summary>
        /// Path relative to HKEY_CURRENT_USER; both GetAppConfig and SetAppConfig open it with
        /// CreateSubKey, which creates the key if it does not exist.
        /// </summary>
        public static string RegKeyLocation = @"Software\Talvalio\BTConfig\SMSEditor";

        public static double WindowLocationTop = 50;
        public static double WindowLocationLeft = 50;
        public static double WindowSizeWidth = 300;
        public static double WindowSizeHeight = 400;
        public static double GridViewFromColumnWidth = 85;
        public static double GridViewReceivedColumnWidth = 85;
        public static double GridViewMessageColumnWidth = 85;
        public static string SortMessageLastHeaderClicked = string.Empty;
        /// <summary>
        /// Stored as the enum member's name, e.g. "Ascending", and round-tripped as a plain string.
        /// </summary>
        public static string SortMessageLastDirection = ListSortDirection.Ascending.ToString();
        public static string WindowBackground = "BTWBlackSolidBrush";
        public static bool InsertOutlookContacts = false;
        public static bool EnableAnimation = true;
        public static int BatteryLevel=3;
        public static string CarrierName=string.Empty;
        public static int PhoneSignalStrength = 5;
        public static Boolean EnableLargeImageToolTip = true;
        public static Boolean EnableListViewItemToolTip = true;
        /// <summary>
        /// Resolved through App.GetResourceString during static initialization, so the resource
        /// must be available the first time any AppSettings member is touched.
        /// </summary>
        public static string ContactsScreenView = App.GetResourceString("Window_Default");
        public static string SettingsScreenView = App.GetResourceString("Window_Default");
        public static bool EnablePreserveSettings = false;
        public static bool EnableSettingsScreen = false;
        public static bool EnableNormalToolTip = true;

        #endregion

        public static System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();

        #endregion

        #region Public Methods
        // Try to Set Resources
        public static bool SetResources(string key, Type type, object value)
        {
            // Convert.ChangeType turns the value into the requested type, e.g. the string "170"
            // with typeof(double) becomes 170.0; an unconvertible value, or null with a value
            // type, throws, which is caught and reported as false without touching the resources.
            try
            {
                var convertedValue = Convert.ChangeType(value, type);
                System.Windows.Application.Current.Resources[key] = convertedValue;
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Get App values of Registry
        /// </summary>
        public static void GetAppConfig()
        {
            // Set before the registry is read, so the tooltip image size resource exists even when
            // loading fails.
            AppSettings.SetResources("ToolTipImageSize", typeof(double), "170");
            try
            {
                regKey = Registry.CurrentUser.CreateSubKey(AppSettings.RegKeyLocation);
                // An empty key is treated as a first run: the loading branch is skipped and the
                // defaults are written instead.
                if (regKey.GetValueNames().Length > 0)
                {
                    // Each value is read in its own try so a malformed entry leaves only that
                    // field at its default and the rest still load.
                    try { WindowLocationTop = Convert.ToDouble(regKey.GetValue("WindowLocationTop")); }
                    catch { }
                    try { WindowLocationLeft = Convert.ToDouble(regKey.GetValue("WindowLocationLeft")); }
                    catch { }
                    try { WindowSizeWidth = Convert.ToDouble(regKey.GetValue("WindowSizeWidth")); }
                    catch { }
                    try { WindowSizeHeight = Convert.ToDouble(regKey.GetValue("WindowSizeHeight")); }
                    catch { }
                    try { GridViewFromColumnWidth = Convert.ToDouble(regKey.GetValue("GridViewFromColumnWidth")); }
                    catch { }
                    try { GridViewReceivedColumnWidth = Convert.ToDouble(regKey.GetValue("GridViewReceivedColumnWidth")); }
                    catch { }
                    try { GridViewMessageColumnWidth = Convert.ToDouble(regKey.GetValue("GridViewMessageColumnWidth")); }
                    catch { }
                    // Convert.ToString of a missing value yields an empty string, not the default.
                    try { SortMessageLastHeaderClicked = Convert.ToString(regKey.GetValue("SortMessageLastHeaderClicked")); }
                    catch { }
                    try { SortMessageLastDirection = Convert.ToString(regKey.GetValue("SortMessageLastDirection")); }
                    catch { }
                    try { WindowBackground = Convert.ToString(regKey.GetValue("WindowBackground")); }
                    catch { }
                    // A missing boolean value becomes false rather than keeping the field's
                    // default, so for example EnableAnimation turns off if the key exists without
                    // that entry; stored values are DWORDs, and any nonzero number converts to
                    // true.
                    try { InsertOutlookContacts = Convert.ToBoolean(regKey.GetValue("InsertOutlookContacts") == null ? false : regKey.GetValue("InsertOutlookContacts")); }
                    catch { }
                    try { EnableAnimation = Convert.ToBoolean(regKey.GetValue("EnableAnimation") == null ? false : regKey.GetValue("EnableAnimation")); }
                    catch { }
                    try { EnablePreserveSettings = Convert.ToBoolean(regKey.GetValue("EnablePreserveSettings") == null ? false : regKey.GetValue("EnablePreserveSettings")); }
                    catch { }
                    try { EnableLargeImageToolTip = Convert.ToBoolean(regKey.GetValue("EnableLargeImageToolTip") == null ? false : regKey.GetValue("EnableLargeImageToolTip")); }
                    catch { }
                    try { EnableListViewItemToolTip = Convert.ToBoolean(regKey.GetValue("EnableListViewItemToolTip") == null ? false : regKey.GetValue("EnableListViewItemToolTip")); }
                    catch { }
                    try { ContactsScreenView = Convert.ToString(regKey.GetValue("ContactsScreenView")); }
                    catch { }
                    try { SettingsScreenView = Convert.ToString(regKey.GetValue("SettingsScreenView")); }
                    catch { }
                    try { EnableSettingsScreen = Convert.ToBoolean(regKey.GetValue("EnableSettingsScreen") == null ? false : regKey.GetValue("EnableSettingsScreen")); }
                    catch { }
                    try { EnableNormalToolTip = Convert.ToBoolean(regKey.GetValue("EnableNormalToolTip") == null ? false : regKey.GetValue("EnableNormalToolTip")); }
                    catch { }
                    regKey.Close();
                }
                else
                {
                    // Closed before SetAppConfig, which reopens the key itself and reassigns
                    // regKey.
                    regKey.Close();
                    SetAppConfig();
                }
            }
            catch
            {
                regKey.Close();
            }
        }

        /// <summary>
        /// Set App values on Registry
        /// </summary>
        public static void SetAppConfig()
        {
            try
            {
                // The shared regKey field is reused here; it is closed before returning on both
                // the normal and the failing path.
                regKey = Registry.CurrentUser.CreateSubKey(AppSettings.RegKeyLocation);
                regKey.SetValue("WindowLocationTop", WindowLocationTop);
                regKey.SetValue("WindowLocationLeft", WindowLocationLeft);
                regKey.SetValue("WindowSizeWidth", WindowSizeWidth);
                regKey.SetValue("WindowSizeHeight", WindowSizeHeight);
                regKey.SetValue("GridViewFromColumnWidth", GridViewFromColumnWidth);
                regKey.SetValue("GridViewReceivedColumnWidth", GridViewReceivedColumnWidth);
                regKey.SetValue("GridViewMessageColumnWidth", GridViewMessageColumnWidth);
                regKey.SetValue("SortMessageLastHeaderClicked", SortMessageLastHeaderClicked);
                regKey.SetValue("SortMessageLastDirection", SortMessageLastDirection);
                regKey.SetValue("WindowBackground", WindowBackground);
                // Booleans are written as DWORD, giving 1 for true and 0 for false, which
                // Convert.ToBoolean in GetAppConfig reads back.
                regKey.SetValue("InsertOutlookContacts", InsertOutlookContacts, RegistryValueKind.DWord);
                regKey.SetValue("EnableAnimation", EnableAnimation, RegistryValueKind.DWord);
                regKey.SetValue("EnablePreserveSettings", EnablePreserveSettings, RegistryValueKind.DWord);
                regKey.SetValue("EnableLargeImageToolTip", EnableLargeImageToolTip, RegistryValueKind.DWord);
                regKey.SetValue("EnableListViewItemToolTip", EnableListViewItemToolTip, RegistryValueKind.DWord);
                regKey.SetValue("ContactsScreenView", ContactsScreenView);
                regKey.SetValue("SettingsScreenView", SettingsScreenView);
                regKey.SetValue("EnableSettingsScreen", EnableSettingsScreen, RegistryValueKind.DWord);
                regKey.SetValue("EnableNormalToolTip", EnableNormalToolTip, RegistryValueKind.DWord);
                regKey.Close();
            }
            catch
            {
                regKey.Close();
            }
        }
        #endregion

    }
}
