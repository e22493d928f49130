using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Management;

namespace SMSEditor
{
    public partial class App : Application
    {
        public static string m_sdeviceAddr = null;
        public static string m_callingNumber = null;
        public static string m_Filenames = null;
        public static bool m_testSendFiles = false;
        public static bool m_testBrowseFiles = false;
        public static bool m_testUseCompAsSpeakerPhone = false;
        public static bool m_testPlayAudioOnMyCompThroughOtherComp = false;
        public static bool m_testPlayAudioOnOtherCompThroughMyComp = false;
        public static bool m_testBackUpContactsAndCalendar = false;
        public static bool m_testRestoreBackedUpContacts = false;
        public static bool m_testSyncronizeContactsAndCalendar = false;
        public static bool m_testBrowseFileExchangeSettingsFolder = false;
        public static bool m_testUsePhoneToConnectToInternetAutoDial = false;
        public static bool m_testUsePhoneToConnectToInternetManualDial = false;
        public static bool m_testSetNumber = false;
        public static bool m_testCallNumber = false;
        public static bool m_testHangupCall = false;
        public static bool m_testFilenames = false;
        public static bool m_testClose = false;
        public static System.Windows.Controls.Image m_imageDevice = null;

        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;

        public static wbtapiM.BTWConfig m_btwConfig = null;
        private wbtapiM.BTW_CONFIG_RETCODE m_appStartupRetCode;
        public static string m_DeviceName = String.Empty;
        private static bool m_fInvalidCommandline = false;
        private static BTW_SMS_EventHelper ObjBTW_SMS_EventHelper = null;
        private static int iHandle;

        public delegate void SMSCallbackCountHandler(int lStatus, int lValue1, int lValue2, string lpMsg, object userData);
        public delegate void SMSCallbackMsgHandler(int lIndex, string lpSender, string lpMsg, string TimeStamp, string name, int iStatus, object userData);
        public delegate void MAPStateCallBackHandler(long bda, uint cod, string strBdName, int Handle, int Status, object userData);
        public delegate void APPSMSStatuBarStausHanlder(string str);
        public delegate void SMSWaitHandler(int lHandle, int lIndex);
        public static event SMSCallbackCountHandler SMSCallbackCountEvent = null;
        public static event SMSCallbackMsgHandler SMSCallbackMsgEvent = null;
        public static event MAPStateCallBackHandler MAPStateCallBackEvent = null;
        public static event APPSMSStatuBarStausHanlder APPSMSStatusBarStausEvent = null;
        public static event SMSWaitHandler SMSWaitHanlerEvent = null;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern Boolean IsIconic(IntPtr hWnd);

        /// <summary>
        /// Finds another process of this program for the same device address, brings its window
        /// forward and returns true. An empty address matches any other instance.
        /// </summary>
        public static bool IsAppAlreadyRunning()
        {
            LogTrace(false, "+App.IsAppAlreadyRunning", false);
            bool retVal = false;
            string strdeviceAddr = "";
            if (m_sdeviceAddr != null)
            {
                strdeviceAddr = m_sdeviceAddr.ToLower();
            }
            Process currentProcess = Process.GetCurrentProcess();
            Process[] Processes = Process.GetProcesses();

            ManagementScope Scope;
            Scope = new ManagementScope();

            // WMI is queried because Process does not expose other processes' command lines.
            ObjectQuery Query = new ObjectQuery("Select * from Win32_Process");
            ManagementObjectSearcher Searcher = new ManagementObjectSearcher(Query);

            foreach (ManagementObject WmiObject in Searcher.Get())
            {
                int Id = int.Parse(WmiObject["ProcessId"].ToString());
                if (currentProcess.Id != Id)
                {
                    string currentExeName = currentProcess.ProcessName.ToLower();
                    var wmiCmdObject = WmiObject["CommandLine"];
                    if (wmiCmdObject != null)
                    {
                        string str = wmiCmdObject.ToString();
                        str = str.ToLower();
                        if ((str.Contains(currentExeName)) && (str.Contains(strdeviceAddr)))
                        {
                            foreach (Process p in Processes)
                            {
                                if (p.Id == Id)
                                {
                                    IntPtr Hwnd;
                                    Hwnd = p.MainWindowHandle;
                                    if (IsIconic(Hwnd))
                                    {
                                        ShowWindowAsync(Hwnd, SW_RESTORE);
                                    }
                                    SetForegroundWindow(Hwnd);
                                }
                            }
                            retVal = true;
                            break;
                        }
                    }
                }
            }

            LogTrace(false, "-App.IsAppAlreadyRunning", false);
            return retVal;
        }

        private void app_Startup(object sender, StartupEventArgs e)
        {
            LogTrace(false, "+App.app_Startup", false);
            AppSettings.GetAppConfig();

            // With no arguments the app shuts down, and m_fInvalidCommandline makes app_Exit show
            // the message again.
            if (e.Args.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show(App.GetResourceString("No_Command_Line_Arguments"));
                m_fInvalidCommandline = true;
                App.Current.Shutdown();
                LogTrace(false, "-App.app_Startup  - No command line arguments", false);
                return;
            }

            // Arguments take the form /name=value. The value is \w+ only, so it stops at the first
            // character that is not a letter, digit or underscore.
            string strPattern = @"(?<argname>/\w+)=(?<argvalue>\w+)";
            foreach (string strArg in e.Args)
            {
                var match = Regex.Match(strArg, strPattern);
                if (match.Success)
                {
                    switch (match.Groups["argname"].Value)
                    {

                        case "/deviceAddr":
                            m_sdeviceAddr = match.Groups["argvalue"].Value;
                            break;

                        case "/test":
                            switch (match.Groups["argvalue"].Value)
                            {
                                case "BrowseFiles":
                                    m_testBrowseFiles = true;
                                    break;
                                case "SendFiles":
                                    m_testSendFiles = true;
                                    break;
                                case "CallNumber":
                                    m_testCallNumber = true;
                                    break;
                                case "HangupCall":
                                    m_testHangupCall = true;
                                    break;
                                case "BackUpContactsAndCalendar":
                                    m_testBackUpContactsAndCalendar = true;
                                    break;
                                case "RestoreBackedUpContacts":
                                    m_testRestoreBackedUpContacts = true;
                                    break;
                                case "SyncronizeContactsAndCalendar":
                                    m_testSyncronizeContactsAndCalendar = true;
                                    break;
                                case "UseCompAsSpeakerPhone":
                                    m_testUseCompAsSpeakerPhone = true;
                                    break;
                                case "PlayAudioOnMyCompThroughOtherComp":
                                    m_testPlayAudioOnMyCompThroughOtherComp = true;
                                    break;
                                case "PlayAudioOnOtherCompThroughMyComp":
                                    m_testPlayAudioOnOtherCompThroughMyComp = true;
                                    break;
                                case "BrowseFileExchangeSettingsFolder":
                                    m_testBrowseFileExchangeSettingsFolder = true;
                                    break;
                                case "UsePhoneToConnectToInternetUsingAutoDial":
                                    m_testUsePhoneToConnectToInternetAutoDial = true;
                                    break;
                                case "UsePhoneToConnectToInternetUsingManualDial":
                                    m_testUsePhoneToConnectToInternetManualDial = true;
                                    break;
                                case "Close":
                                    m_testClose = true;
                                    break;
                            }
                            break;
                        case "/testSetNumber":
                            m_callingNumber = match.Groups["argvalue"].Value;
                            m_testSetNumber = true;
                            break;
                        case "/testSetFilenames":
                            // The value can hold characters outside \w, so the raw text after
                            // "/testSetFilenames=" (18 characters) is taken instead of the regex
                            // group.
                            m_Filenames = strArg.Substring(18);
                            // Turns "a;b" into "a""b", with each name wrapped in its own quotes.
                            m_Filenames = "\"" + m_Filenames.Replace(";", "\"\"") + "\"";
                            m_testFilenames = true;
                            break;
                        // Unknown /name=value arguments are ignored. In this loop only text that
                        // does not match the pattern at all ends startup.
                        default:
                            break;
                    }
                }
                else
                {
                    m_fInvalidCommandline = true;
                    App.Current.Shutdown();
                    LogTrace(false, "-App.app_Startup  - Invalid command line arguments", false);
                    return;
                }
            }

            // /deviceAddr is required; without it startup ends as for invalid arguments.
            if (m_sdeviceAddr == null)
            {
                m_fInvalidCommandline = true;
                App.Current.Shutdown();
                LogTrace(false, "-App.app_Startup  - No device address", false);
                return;
            }

            // Checked only after parsing, because the match uses m_sdeviceAddr.
            if (IsAppAlreadyRunning())
            {
                // The address is hex without a prefix, e.g. "1A2B" parses to 6699.
                m_btwConfig = new wbtapiM.BTWConfig(Int64.Parse(m_sdeviceAddr, System.Globalization.NumberStyles.AllowHexSpecifier));
                if (m_btwConfig != null)
                {
                    m_btwConfig = null;
                }
                App.Current.Shutdown();
                LogTrace(false, "-App.app_Startup  - App Already Running", false);
                return;
            }
            // For "FFFFFF" in any case, no config is created, so m_btwConfig stays null, LogTrace
            // stays silent and m_DeviceName stays empty.
            if (m_sdeviceAddr.ToUpper() != "FFFFFF")
            {
                m_btwConfig = new wbtapiM.BTWConfig(Int64.Parse(m_sdeviceAddr, System.Globalization.NumberStyles.AllowHexSpecifier));
                m_appStartupRetCode = m_btwConfig.Initialize();
                m_btwConfig.ODS(false, "Aftrer m_btwConfig.Initialize()");
                // On a failed Initialize, Uninitialize runs before shutdown and the field is
                // cleared, so app_Exit does not tear it down again.
                if (m_appStartupRetCode != wbtapiM.BTW_CONFIG_RETCODE.CONFIG_SUCCESS)
                {
                    if (m_btwConfig != null)
                    {
                        m_btwConfig.Uninitialize();
                        m_btwConfig = null;
                    }
                    App.Current.Shutdown();
                    LogTrace(false, "-App.app_Startup  - appStartupRetCode != BTW_CONFIG_RETCODE.CONFIG_SUCCESS", false);
                    return;
                }
            }
            if (m_btwConfig != null)
            {
                m_DeviceName = m_btwConfig.getDeviceName();
            }
        }

        /// <summary>
        /// Only the exact names he-IL and ar-SA get right-to-left. Other Hebrew or Arabic cultures,
        /// such as ar-EG, stay left-to-right.
        /// </summary>
        public static void SetFlowDirection(Window w)
        {
            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "he-IL" || System.Globalization.CultureInfo.CurrentUICulture.Name == "ar-SA")
            {
                w.FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                w.FlowDirection = FlowDirection.LeftToRight;
            }
        }

        static void App1()
        {
            string culture = "fr-FR";
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
        }

        void Dispose()
        {
            app_Exit(this, null);
        }

        /// <summary>
        /// Requires m_btwConfig to be set. The same MapObj is passed by reference as user data to
        /// every callback registration.
        /// </summary>
        public static void AppInit()
        {
            LogTrace(false, "+App.AppInit", false);
            Object MapObj = new object();

            m_btwConfig.SetCallbacks(OnServiceStatusChange, ref MapObj, onDeviceStatusChange, ref MapObj);
            m_btwConfig.SetOnMAPStatusChangedCallback(OnMapStateCallBack, ref MapObj);
            m_btwConfig.SetOnMAPMsgNotifyCallback(onMsgNotify, ref MapObj);

            // Repeated calls reuse the one helper and re-run Init instead of creating another.
            if (ObjBTW_SMS_EventHelper == null)
            {
                ObjBTW_SMS_EventHelper = new BTW_SMS_EventHelper();
            }
            else
            {
                ObjBTW_SMS_EventHelper.Init();
            }

            // A failed first connect ends the process at once.
            if (!SMSMAPConnect(MapObj))
            {
                Environment.Exit(0);
            }
            LogTrace(false, "-App.AppInit", false);
        }

        public static void OnServiceStatusChange(long bda, object userData, int lStatus)
        {
        }

        public static void onDeviceStatusChange(object userData)
        {
        }

        /// <summary>
        /// Requires a non-null m_btwConfig. Any existing MAP state is torn down first, so a
        /// reconnect always starts from a fresh connect.
        /// </summary>
        public static bool SMSMAPConnect(Object obj)
        {
            LogTrace(false, "+App.SMSMAPConnect", false);
            bool bReturn = false;
            if (m_btwConfig.m_MapState != wbtapiM.BTW_ITEM_STATE.NONE)
            {
                SMSMAPDisconnect();
            }
            LogTrace(false, "m_MapState" + m_btwConfig.m_MapState, true);
            CallAPPSMSStatusBarStausEvent(GetResourceString("Connecting"));
            wbtapiM.BTW_CONFIG_RETCODE retCode = m_btwConfig.MAPConnectMessageServer();
            LogTrace(false, "After Calling MAPConnectMessageServer", false);
            LogTrace(false, "BTW_CONFIG_RETCODE" + retCode, true);
            // Every return code except MAP_STATE_NOT_CONNECTED counts as success. The actual state
            // arrives later through OnMapStateCallBack.
            if (wbtapiM.BTW_CONFIG_RETCODE.MAP_STATE_NOT_CONNECTED != retCode)
            {
                bReturn = true;
            }
            else
            {
                CallAPPSMSStatusBarStausEvent(GetResourceString("Connect_SMS_Error"));
                bReturn = false;
            }
            LogTrace(false, "-App.SMSMAPConnect", false);
            return bReturn;
        }

        public static void CallAPPSMSStatusBarStausEvent(string str)
        {
            if (APPSMSStatusBarStausEvent != null)
            {
                APPSMSStatusBarStausEvent(str);

            }
        }

        public static void SMSMAPDisconnect()
        {
            LogTrace(false, "+App.SMSMAPDisconnect", false);
            if (m_btwConfig != null)
            {
                // Uses the handle stored by the last OnMapStateCallBack. It is 0 if no state
                // callback has arrived yet.
                m_btwConfig.MAPDisconnectMessageServer(iHandle);
            }
            LogTrace(false, "-App.SMSMAPDisconnect", false);
        }

        public static void onMsgNotify(Int32 lHandle, Int32 lStatus, Int32 lValue1, Int32 lValue2, string lpMsg, object userData)
        {
            LogTrace(false, "+App.onMsgNotify", false);

            // With no subscriber, the notification is dropped after only the entry and exit
            // traces.
            if (SMSCallbackCountEvent != null)
            {
                LogTrace(false, "onMsgNotify" + "   status = " + lStatus + " lValue1 = " + lValue1 + " lValue2 = " + lValue2 + " lpMsg = " + lpMsg, true);
                LogTrace(false, "Before SMSCallbackCountEvent", false);
                SMSCallbackCountEvent(lStatus, lValue1, lValue2, lpMsg, userData);
                LogTrace(false, "After SMSCallbackCountEvent", false);
            }
            LogTrace(false, "-App.onMsgNotify", false);
        }

        public static void onMsgRead(Int32 lHandle, Int32 lIndex, string lpSender, string lpMsg, string TimeStamp, string name, Int32 iStatus, object userData)
        {
            LogTrace(false, "+App.onMsgRead", false);
            if (SMSCallbackMsgEvent != null)
            {
                LogTrace(false, "onMsgRead" + "   lIndex = " + lIndex + " lpSender = " + lpSender + " Message = " + lpMsg + " TimeStamp = " + TimeStamp + " name = " + name + " iStatus = " + iStatus, true);
                // Messages with a null or empty sender are never forwarded to subscribers.
                if (!string.IsNullOrEmpty(lpSender))
                {
                    LogTrace(false, "Before SMSCallbackMsgEvent", false);
                    SMSCallbackMsgEvent(lIndex, lpSender, lpMsg, TimeStamp, name, iStatus, userData);
                    LogTrace(false, "After SMSCallbackMsgEvent", false);
                    // A 10 ms pause after each forwarded message.
                    Thread.Sleep(10);
                }
                else
                {
                    LogTrace(false, "Message sender is empty", false);
                }
            }

            // Raised for every read completion, including ones whose sender was empty.
            if (SMSWaitHanlerEvent != null)
            {
                SMSWaitHanlerEvent(lHandle, lIndex);
            }
            LogTrace(false, "-App.onMsgRead", false);
        }
        /// <summary>
        /// Teardown order is disconnect, delete the link, then Uninitialize. Clearing the field
        /// afterwards turns later LogTrace calls into no-ops.
        /// </summary>
        public void app_Exit(object sender, ExitEventArgs e)
        {
            LogTrace(false, "+App.app_Exit", false);
            AppSettings.SetAppConfig();

            if (m_fInvalidCommandline)
            {
                System.Windows.Forms.MessageBox.Show(App.GetResourceString("No_Command_Line_Arguments"));
            }

            if (m_btwConfig != null)
            {
                LogTrace(false, "Before MAPDisconnectMessageServer", false);
                m_btwConfig.MAPDisconnectMessageServer(iHandle);
                LogTrace(false, "delete shortcut file", false);
                m_btwConfig.MapDeleteLink();

                LogTrace(false, "After MAPDisconnectMessageServer", false);

                m_btwConfig.Uninitialize();
                m_btwConfig = null;
            }

            LogTrace(false, "-App.app_Exit", false);
        }

        /// <summary>
        /// Stores the handle on every call, whatever the Status, so a later disconnect targets the
        /// latest session.
        /// </summary>
        public static void OnMapStateCallBack(long bda, uint cod, string strBdName, int Handle, int Status, object userData)
        {
            LogTrace(false, "+App.OnMapStateCallBack", false);
            iHandle = Handle;

            // Status 0 is the only value on which the message callbacks are registered. They are
            // registered again on each such callback, using this call's userData.
            if (Status == 0)
            {
                LogTrace(false, "Before registering SetOnMAPMsgNotifyCallback and SetOnMAPReadMsgCompleteCallback", true);
                m_btwConfig.SetOnMAPMsgNotifyCallback(onMsgNotify, ref userData);
                m_btwConfig.SetOnMAPReadMsgCompleteCallback(onMsgRead, ref userData);

                if (ObjBTW_SMS_EventHelper == null)
                {
                    ObjBTW_SMS_EventHelper = new BTW_SMS_EventHelper();
                }
                else
                {
                    ObjBTW_SMS_EventHelper.Init();
                }
                LogTrace(false, "After registering SetOnMAPMsgNotifyCallback and SetOnMAPReadMsgCompleteCallback", true);
            }

            if (MAPStateCallBackEvent != null)
            {
                LogTrace(false, "Before MAPStateCallBackEvent", false);
                MAPStateCallBackEvent(bda, cod, strBdName, Handle, Status, userData);
                LogTrace(false, "After MAPStateCallBackEvent", false);
            }
            LogTrace(false, "-App.OnMapStateCallBack", false);
        }

        /// <summary>
        /// A missing key is logged and yields an empty string instead of an exception, so callers
        /// comparing texts see "".
        /// </summary>
        public static string GetResourceString(string str)
        {
            LogTrace(false, "+App.GetResourceString -" + str, false);
            string strReturn = string.Empty;
            try
            {
                strReturn = System.Windows.Application.Current.FindResource(str).ToString();
            }
            catch (Exception ex)
            {
                LogTrace(true, ex.Message + Environment.NewLine + ex.StackTrace, false);
            }

            LogTrace(false, "-App.GetResourceString -" + str, false);
            return strReturn;
        }
        /// <summary>
        /// Traces are dropped whenever m_btwConfig is null: before startup creates it, for the
        /// "FFFFFF" address, and after exit clears it.
        /// </summary>
        public static void LogTrace(bool IsError, string trace, bool isDebug = false)
        {
            if (m_btwConfig != null)
            {
                m_btwConfig.ODS(IsError, trace);
            }
        }
    }
}
