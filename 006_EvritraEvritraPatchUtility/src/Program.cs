/*
 * Runs the patch utility. It reads the command line, or the saved arguments after a self update,
 * and checks that the feature is enabled. When a call type is given, it also checks that only one
 * instance per manifest runs and that the caller is an administrator. It then builds crash or
 * update information into WorkObject. When ConfigManager.AskBeforeSearch is false it searches
 * without UI and returns at once on failure. Otherwise, or on success, it shows a tray balloon,
 * finishes quietly, or runs MainForm. The exit code is a RetCode value, taken from
 * ConfigManager.GARTENIAReturnCode in UpdatePatch mode and from Environment.ExitCode otherwise.
 */
using System;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using Evritra.EvritraPatchUtility.Gui.FlowScreens;
using Evritra.EvritraPatchUtility.Util;
using Evritra.EvritraPatchUtility.Gui.MessageBoxes;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Util.Logging;
using Evritra.EvritraPatchUtility.Gui;
using Evritra.EvritraPatchUtility.Engine;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility.Exceptions;

namespace Evritra.EvritraPatchUtility
{
    /// <summary>
    /// main entry point
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    static class Program
    {
        /// <summary>
        /// SW_RESTORE restores a minimized window when CheckSingleton brings an already running
        /// instance forward.
        /// </summary>
        const int SW_RESTORE = 9;
        const int SW_SHOW = 5;
        /// <summary>
        /// Tray icon for balloon mode. It is created in Main and disposed by notifyIcon_Click, and
        /// stays null in every other mode.
        /// </summary>
        private static NotifyIcon notifyIcon = null;

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string strClassName, String strWindowName);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd); 

        [DllImport("user32.dll")]  
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]  
        private static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]  
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Native administrator check, used to refuse non-administrative callers when a call type
        /// is given.
        /// </summary>
        [DllImport("gartenia_lib.dll")]
        private static extern bool AmIAdministrator();

    
        /// <summary>
        ///application entry
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [STAThread]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        static Int32 Main(String[] args)
        {
            EventLogger.WriteInfo("Received arguments: " + Environment.CommandLine);
            // Exits before any other work, including the singleton check, when ConfigManager
            // reports the feature disabled.
            if (!ConfigManager.GarteniaIsEnabled)
            {
                EventLogger.WriteError("Gartenia is disabled by Active Directory.");
                return (int)RetCode.GarteniaDisabledByAD;
            }
            // Setting this first also makes the relative "arguments.txt" fallback in GetParser
            // resolve against the install directory.
            Directory.SetCurrentDirectory(ConfigManager.InstallDir);	//if gartenia.exe is invoked by scheduler GARTENIA2.0 needs to set it as the install path.
            GarteniaEnvironmentManager.SetOverridingCurrentUICulture();

            // GetParser may replace the real command line with saved arguments, or end the
            // process. CheckSingleton may also end it when another instance holds the mutex.
            // Without a call type the mutex stays null.
            ParameterParser parser = GetParser();
            Mutex mutex = null;
            CheckSingleton(parser, ref mutex);
           
            //Title
            ConfigManager.Title = parser["title"];
            // A missing or empty title falls back to the default name.
            if("" == ConfigManager.Title || null == ConfigManager.Title)
            {
                ConfigManager.Title = "Evritra Patch Utility";
            }
            //Icon
            ConfigManager.IconPath = parser["icon"];
            //verify whether call type is set.
            if (null != parser["calltype"])		//auto or manual mode
            {
                // Enum.Parse throws on an unknown call type such as "foo", and the catch turns
                // that into InvalidIOParameter. Any given call type also forces UpdatePatch mode.
                try
                {
                    ConfigManager.Calltype = (CallTypeEnum) Enum.Parse(typeof(CallTypeEnum), parser["calltype"].ToUpper());
                    ConfigManager.UpdateMode = UpdateModeEnum.UpdatePatch;
                    ConfigManager.Manifest = parser["manifest"];
                    // Non-administrators are refused for both call types. Only MANUAL shows a
                    // message box first; AUTO exits silently with the same code.
                    if (!AmIAdministrator())
                    {
                        if (CallTypeEnum.MANUAL == (CallTypeEnum)Enum.Parse(typeof(CallTypeEnum), parser["calltype"].ToUpper()))
                        {
						    LimitUserMessageBox limitUserMsgBox =  new LimitUserMessageBox();
						    limitUserMsgBox.ShowDialog();
                        }
                        EventLogger.WriteError("GARTENIA is invoked by non-administrative user, GARTENIA will exit now.return code:" + (int)RetCode.InvokedByLimitUser);
						return (int)RetCode.InvokedByLimitUser;  

				    }

                    // Validation runs after the administrator check, so a non-administrator with
                    // bad arguments gets InvokedByLimitUser rather than InvalidIOParameter.
                    if (!ValidateParameters(parser))
                    {
                        EventLogger.WriteError("The parameters passed in are insufficient or invalid. return code:" + (int)RetCode.InvalidIOParameter);
                        return (int)RetCode.InvalidIOParameter;
                    }
                }
                catch(Exception ex)
                {			
                    EventLogger.WriteError("The parameters passed in are insufficient or invalid. return code:" + (int)RetCode.InvalidIOParameter+" ex:"+ex.Message);		
                    return (int)RetCode.InvalidIOParameter;
                }
            }

    		//active inventory parameter
            if (UpdateModeEnum.UpdatePatch == ConfigManager.UpdateMode)
            {
                // AUTO searches at once without UI, while MANUAL asks first. Outside UpdatePatch
                // mode, AskBeforeSearch keeps whatever ConfigManager already holds, and only the
                // tvt parameter is read.
                if(CallTypeEnum.AUTO == ConfigManager.Calltype)
                {
                    //inav will never show ask before search form
                    ConfigManager.AskBeforeSearch = false;
                }
                else
                {
                    ConfigManager.AskBeforeSearch = true;
                }
            }
            else
            {
                ConfigManager.TVT = parser["tvt"];
            }

            // At most one of these is built, matching the mode. An ArgumentException from the
            // factory ends the run: ParamsInvalid for WER, InvalidIOParameter for updates.
            CrashInformation crashInfo = null;
            UpdateInformation updateInfo = null;
            switch (ConfigManager.UpdateMode)
            {
                case UpdateModeEnum.WERPatch:
                    //create the CrashInformation object from parameters
                    try
                    {
                        crashInfo = CrashInformation.GetCrashInfoFromParameterParser(parser);						
                    }
                    catch (ArgumentException)
                    {
                        EventLogger.WriteException("Invalid or insufficient crash information. Return 3.");
                        return (int)RetCode.ParamsInvalid;
                    }                    
                    WorkObject.CrashInformation = crashInfo;
                    break;
                case UpdateModeEnum.UpdatePatch:
                     //create the UpdateInformation object from parameters
                    try
                    {
                        updateInfo = UpdateInformation.GetUpdateInfoFromParameterParser(parser);						
                    }
                    catch (ArgumentException)
                    {
                        EventLogger.WriteException("Invalid or insufficient update information. Return " + (int)RetCode.InvalidIOParameter + ".");
                        return (int)RetCode.InvalidIOParameter;
                    }                   
                    WorkObject.UpdateInformation = updateInfo;
                    break;
            }

            // Without a prompt the search runs here, before any window exists. On success, control
            // falls through to the UI code below.
            if (!ConfigManager.AskBeforeSearch)
            {
		        // execute search AutoMode 
		        RetCode ret = RetCode.UnexpectedError;
		        // ret starts as UnexpectedError, so any exception in WER mode still counts as a
		        // failure. The same holds for any exception other than ConnectionFailureException
		        // in UpdatePatch mode.
		        try
		        {
                    PatchSearcher patchSearcher = null;
                    switch (ConfigManager.UpdateMode)
                    {
                        case UpdateModeEnum.WERPatch:
                            patchSearcher = new PatchSearcher(WorkObject.CrashInformation);
                            ret = patchSearcher.Search();
                            break;
                        case UpdateModeEnum.UpdatePatch:
                            patchSearcher = new PatchSearcher(WorkObject.UpdateInformation);
                            ret = patchSearcher.Search();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Only UpdatePatch maps a connection failure to ManifestDownloadFailed. Other
                    // UpdatePatch exceptions are not logged here; they reach the UnexpectedError
                    // log line further down.
                    if (ConfigManager.UpdateMode == UpdateModeEnum.UpdatePatch)
                    {
                        if (ex is ConnectionFailureException)
                        {
                            ret = RetCode.ManifestDownloadFailed;
                            EventLogger.WriteError("Failed to download manifest file from server.");
                        }

                    }
                    else
                    {
                        EventLogger.WriteException(String.Format("Exception occurred while searching for patch. Error message: {0}", ex.Message));
                    }
                }

		        //something goes wrong
		        if (ret != RetCode.Success)
		        {
		            //cleanup extract folder
		            GarteniaEnvironmentManager.CleanupExtractFolder();
                    // Every WER failure returns FailAndReportWER, whatever ret was. Update
                    // failures are logged by code and returned through GARTENIAReturnCode. A code
                    // missing from the inner switch is still returned, just without a log line.
                    switch (ConfigManager.UpdateMode)
                    {
                        case UpdateModeEnum.WERPatch:
                            EventLogger.WriteError("Failed to get available patch. Return 2.");
                            return (int)RetCode.FailAndReportWER;
                        default:
                            switch (ret)
                            {
                                case RetCode.UnexpectedError:
                                    EventLogger.WriteError("unexpected error in auto mode. return code:" + (int)RetCode.UnexpectedError);
                                    break;
                                case RetCode.ManifestDownloadFailed:
                                    EventLogger.WriteError("GARTENIA failed to download manifest file in auto mode. return code:" + (int)RetCode.ManifestDownloadFailed);
                                    break;
                                case RetCode.UpdateDownloadFailed:
                                    EventLogger.WriteError("GARTENIA failed to download update in auto mode. return code:" + (int)RetCode.UpdateDownloadFailed);
                                    break;
                                case RetCode.UpdateInstallFailed:
                                    EventLogger.WriteError("GARTENIA failed to install update in auto mode. return code:" + (int)RetCode.UpdateInstallFailed);
                                    break;
                                case RetCode.NoManifestFound:
                                    EventLogger.WriteError("no manifest found on server in auto mode return code:" + (int)RetCode.NoManifestFound);
                                    break;
                                case RetCode.NoUpdateFound:
                                    EventLogger.WriteError("no suitable update found on server in auto mode. return code:" + (int)RetCode.NoUpdateFound);
                                    break;
                                case RetCode.UserCancelForUpdate:
                                case RetCode.InvokedByLimitUser:
                                    EventLogger.WriteError("User cancel search and download process in auto mode. return code:" + (int)RetCode.UserCancelForUpdate);
                                    break;
                            }                            
                            // For example, a search that returns InvokedByLimitUser logs the
                            // user-cancel message and exits with UserCancelForUpdate's value.
                            if (ret == RetCode.InvokedByLimitUser)
                            {
                                //If GARTENIA is invoked by non-administrative user, we consider it as user cancel update action.	
                                ConfigManager.GARTENIAReturnCode = RetCode.UserCancelForUpdate;
                            }
                            else
                            {
                                ConfigManager.GARTENIAReturnCode = ret;                                
                            }
                            break;
                    }

			        return (int)ConfigManager.GARTENIAReturnCode;
		        }
            }
		    // setup handlers for exception and thread exit
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
		    // The handlers are attached only after the silent search, so they cover just the UI
		    // phase. Both set Environment.ExitCode, which Main returns outside UpdatePatch mode.
		    Application.ThreadException += new ThreadExceptionEventHandler(UnhandledExceptionHandler);
		    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // OnApplicationExit runs when the message loops end and decides whether the extract
            // folder is removed.
            Application.ApplicationExit += new EventHandler(OnApplicationExit);

		    // exe mode 
		    Application.EnableVisualStyles();
		    Application.SetCompatibleTextRenderingDefault(false);
            // AUTO with BALLOON shows a tray balloon and runs a message loop with no form.
            // Clicking the icon opens MainForm on a new thread.
            if ((CallTypeEnum.AUTO == ConfigManager.Calltype) 
                && (NotificationMethodEnum.BALLOON == ConfigManager.CurNotificationMethod))
            {
                ResourceManager resMan = new ResourceManager("Evritra.EvritraPatchUtility.Resx.Resource", Assembly.GetExecutingAssembly());
                string strUpdateFound = "A new update is available.";
                // Falls back to the English text when the resource is missing or empty.
                if (("" != resMan.GetString("IDS_UPDATEFOUND")) && (null != resMan.GetString("IDS_UPDATEFOUND")))
                {
                    strUpdateFound = resMan.GetString("IDS_UPDATEFOUND");
                }
                notifyIcon = new NotifyIcon();
                notifyIcon.Icon = ConfigManager.Icon;
                notifyIcon.Visible = true;
                notifyIcon.Text = strUpdateFound;
                notifyIcon.ShowBalloonTip(Int32.MaxValue, ConfigManager.Title, strUpdateFound, ToolTipIcon.Info);
                notifyIcon.Click += new EventHandler(notifyIcon_Click);
                // This formless loop ends only through Application.Exit. StartGUI calls it after
                // MainForm closes, and the unhandled-exception handlers call it too.
                Application.Run();

            }
            else if ((CallTypeEnum.AUTO == ConfigManager.Calltype)
                && (NotificationMethodEnum.QUIET == ConfigManager.CurNotificationMethod))
            {
                // With AUTO given on the command line, AskBeforeSearch is false, so this branch
                // follows a successful silent search and shows nothing.
                EventLogger.WriteInfo("quiet mode finished, please check log for detail.");
            }
            else
            {
                Application.Run(MainForm.Instance);
            }
            // CheckSingleton created the mutex owned by this thread, so it is released here, on
            // the same thread, once the message loop has ended.
            if (mutex != null)
            {
                mutex.ReleaseMutex();
            }
			
			// UpdatePatch always returns GARTENIAReturnCode, even when an exception handler set
			// Environment.ExitCode.
			if(ConfigManager.UpdateMode == UpdateModeEnum.UpdatePatch)
			{
				return (int)ConfigManager.GARTENIAReturnCode;
			}

            // Outside UpdatePatch mode this is 0 unless ExitCode was set, for example by the
            // unhandled-exception handlers.
            return Environment.ExitCode;
		}

        /// <summary>
        /// get parser from parameters
        /// </summary>
        /// <returns></returns>
        private static ParameterParser GetParser()
        {
            // A non-empty continueafterselfupdate value marks a restart after a self update. Its
            // value is read as the previous working directory.
            ParameterParser parser = new ParameterParser(Environment.GetCommandLineArgs());
            bool continueafterselfupdate = false;
            if (!String.IsNullOrEmpty(parser["continueafterselfupdate"]))
            {
                continueafterselfupdate = true;
            }
            ConfigManager.ContinueAfterSelfUpdate = continueafterselfupdate;
            if (continueafterselfupdate)
            {
                bool bParsed = false;
                // If the given directory does not exist, the args file is looked up relative to
                // the current directory.
                string strArgsFile = "arguments.txt";
                try
                {
                    string startupWorkDir = parser["continueafterselfupdate"];
                    if (Directory.Exists(startupWorkDir))
                    {
                        strArgsFile = Path.Combine(startupWorkDir, "arguments.txt");
                        string extractFolder = Path.Combine(startupWorkDir, "ExtractFolder");
                        // A leftover ExtractFolder under that directory is removed. Any error here
                        // is only logged, and the args file is still tried.
                        if (Directory.Exists(extractFolder))
                        {
                            Directory.Delete(extractFolder, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventLogger.WriteException(ex.Message);
                }

                EventLogger.WriteInfo("The args file is " + strArgsFile);
                if (File.Exists(strArgsFile))
                {
                    try
                    {
                        using (StreamReader sr = new StreamReader(strArgsFile))
                        {
                            // The saved text replaces the real command line entirely.
                            // ContinueAfterSelfUpdate was stored earlier, so it stays true.
                            parser = ParameterParser.GetParserFromCommandLine(sr.ReadToEnd());
                            bParsed = true;
                        }
                        // The file is deleted after reading so that a later restart cannot reuse
                        // it. Read and delete errors are swallowed, and a failed delete still
                        // counts as parsed.
                        File.Delete(strArgsFile);
                    }
                    catch
                    {
                    }
                }

                if (bParsed == false)
                {
                    EventLogger.WriteError("Gartenia restarts after self updating but Gartenia could not get the arguments of last run.");
                    // Exit code -1 is not a RetCode value, and the process ends without returning
                    // to Main.
                    Environment.Exit(-1);
                }
            }
            return parser;
        }

		/// <summary>
		/// handler for unhandled exceptions
		/// </summary>
		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			EventLogger.WriteException(String.Format("Unhandled exception. Error message: {0}", e.ExceptionObject.ToString()));
			// Sets the code that Main returns outside UpdatePatch mode. Application.Exit then ends
			// every message loop, so Main resumes after Application.Run.
			Environment.ExitCode = (int)RetCode.UnexpectedError;
			Application.Exit();
		}

		/// <summary>
		/// handler for unhandled exceptions
		/// </summary>
		static void UnhandledExceptionHandler(object sender, ThreadExceptionEventArgs e)
		{
			// Only the exception message is logged here, whereas the AppDomain handler logs the
			// exception's full ToString text.
			EventLogger.WriteException(String.Format("Unhandled exception. Error message: {0}", e.Exception.Message));
			Environment.ExitCode = (int)RetCode.UnexpectedError;
			Application.Exit();
		}

        /// <summary>
        /// restore system when application exit
        /// </summary>
        static void OnApplicationExit(object sender, EventArgs e)
        {
            // The extract folder is kept when installation failed. In every other case, including
            // success, it is removed.
            if (ConfigManager.GARTENIAReturnCode != RetCode.UpdateInstallFailed)
            {
                GarteniaEnvironmentManager.CleanupExtractFolder();
            }
        }

        /// <summary>
        /// check if inav pass arguments properly
        /// </summary>
        /// <param name="arrParams"></param>
        /// <returns></returns>
        static private bool ValidateParameters(ParameterParser arrParams)
        {	
            // Returns true only when manifest has no invalid file-name characters and appversion
            // has exactly four '-' separated parts. A missing parameter or any exception gives
            // false.
            bool result = false;

            try
            {			
                if (null != arrParams["manifest"])
                {				
                // Builds ^[^...]+$ from the escaped invalid characters, so the whole value must be
                // one or more allowed characters. For example, "a/b.xml" fails on '/', and an
                // empty string fails the +.
                string invalidFileNameChars = "^[^"
                    + string.Join("", Array.ConvertAll(System.IO.Path.GetInvalidFileNameChars(), x => Regex.Escape(x.ToString())))
                    + "]+$";
                Regex containsABadCharacter = new Regex(invalidFileNameChars, RegexOptions.Compiled);

                result = containsABadCharacter.IsMatch(arrParams["manifest"].ToString());
                }
                else
                {
                    return false;
                }
                if (null != arrParams["appversion"])
                {
                    String[] sVerSplit = arrParams["appversion"].Split('-');
                    if (sVerSplit.Length != 4)
                    {
                        result = false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                result = false;
            }

            return result;                  	
        }

        /// <summary>
        /// check if gartenia is running, only allow one instance now
        /// </summary>
        /// <param name="parser"></param>
        private static void CheckSingleton(ParameterParser parser, ref Mutex mutex)
        {
            try
            {
                // Runs only with a call type. Without one, no mutex is taken and several instances
                // may run at once.
                if (null != parser["calltype"])
                {
                    bool createdNew;
                    string manifestName;
                    if (null != parser["manifest"])
                    {
                        manifestName = parser["manifest"];
                        // Spaces are stripped for the mutex name, so "My Patch.xml" becomes
                        // Global\MyPatch.xml. The Global prefix makes the name visible across
                        // sessions.
                        manifestName = manifestName.Replace(" ", "");
                    }
                    else
                    {
                        manifestName = "EvritraPatchUtility";
                    }
                    // initiallyOwned is true, so this thread holds the mutex whenever createdNew
                    // is true. Main releases it at the end of the run.
                    mutex = new Mutex(true, @"Global\" + manifestName, out createdNew);
                    string title;
                    if (null != parser["title"])
                    {
                        title = parser["title"];
                    }
                    else
                    {
                        // FindWindow matches a top-level window by this exact caption. A missing
                        // title uses the same default name as Main.
                        title = "Evritra Patch Utility";
                    }
                    if (!createdNew)
                    {
                        
                        //show windows
                        IntPtr ptrWindow = FindWindow(null, title);
                        // A found window is brought to the front, and it is restored only when it
                        // is both visible and minimized. Whether or not a window is found, this
                        // process then exits with 0.
                        if (ptrWindow.ToInt32() != 0)
                        {
                            SetForegroundWindow(ptrWindow);

                            if (IsWindowVisible(ptrWindow) != false)
                            {
                                if (IsIconic(ptrWindow) != false)
                                    ShowWindow(ptrWindow, SW_RESTORE);
                            }
                        }
                        System.Environment.Exit(0);
                    }
                }
                else
                {
                    mutex = null;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Dispose removes the tray icon. MainForm then runs on a new STA thread, which WinForms UI
        /// requires, while the main thread stays in its formless loop.
        /// </summary>
        static void notifyIcon_Click(object sender, EventArgs e)
        {
            notifyIcon.Dispose();
            Thread thr = new Thread(new ThreadStart(StartGUI));
            thr.SetApartmentState(ApartmentState.STA);
            thr.Name = "Evritra Patch Utility";
            thr.Start();
        }
        static void StartGUI()
        {
            Application.DoEvents();
            // The UI culture is set again because culture is per thread and this thread is new.
            GarteniaEnvironmentManager.SetOverridingCurrentUICulture();
            Application.Run(MainForm.Instance);
            // Exiting here also ends the main thread's formless Application.Run, which lets Main
            // release the mutex and return.
            Application.Exit();
        }

    }
}
