/*
 * Downloads the patch on a BackgroundWorker while showing progress and speed, then hands the patch
 * on for installation. Load fills the label templates and the server and local paths, starts the
 * 400 ms speed timer and runs the worker. The worker's PatchDownloader updates totalSize,
 * downloadedBytes, counter and m_bDownloading by reference, and the timer reads them on the UI
 * thread. On completion, a successful download is installed on a pool thread in custom mode, or
 * through the main form's install screen otherwise. A failed download offers a retry until
 * m_iRetryLimit runs out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Evritra.EvritraPatchUtility;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility.Engine;
using Evritra.EvritraPatchUtility.Gui.MessageBoxes;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Util;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    public partial class DownloadPatchForm : ChildFormBase
    {
        private StringBuilder sbStatisticMessage = new StringBuilder();
        /// <summary>
        /// Label text with {0}, {1} and {2} placeholders, copied before InitializeLabels fills
        /// them; each timer tick rebuilds the label from it.
        /// </summary>
        private string statisticMessage;
        private int counter = 0; //count buffer
        /// <summary>
        /// Counter value at the previous tick; the difference gives the buffers read during one
        /// interval.
        /// </summary>
        private int counterAtLastTick = 0;

        private long totalSize;
        private long downloadedBytes = 0;
        private const int BUFSIZE = 4096;

        private string m_serverPath;
        private string m_localPath;
        /// <summary>
        /// Retries the user may still request after a failed download; RunWorkerCompleted counts it
        /// down.
        /// </summary>
        private int m_iRetryLimit = 3;
        bool m_bDownloading = false;

        public DownloadPatchForm()
        {
            InitializeComponent();
        }

        private void DownloadPatchForm_Load(object sender, EventArgs e)
        {
            // Labels come first because statisticMessage must be copied before its placeholders
            // are replaced, and the paths must be set before DoWork reads them.
            InitializeLabels();
            SetServerPathAndLocalPath();
            timerToReportDownloadSpeed.Start();
            backgroundWorker1.RunWorkerAsync();
        }

        private void SetServerPathAndLocalPath()
        {
            string extractFolder = Path.Combine(ConfigManager.ExecuteFolder, "ExtractFolder");
            m_localPath = Path.Combine(extractFolder, Path.GetFileName(WorkObject.PatchInfo.CabFilePath));
            if (WorkObject.PatchInfo.CabFilePath.Trim().StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                m_serverPath = WorkObject.PatchInfo.CabFilePath;
            }
            else
            {
                // Example: a relative cab path "p/a.exe" becomes ServerPath + "/p/a.exe", while
                // the local copy is always ExtractFolder\a.exe. InstallPatch rebuilds the same
                // local path, so the two must stay in step.
                m_serverPath = ConfigManager.ServerPath + @"/" + WorkObject.PatchInfo.CabFilePath;
            }
        }

        private void InitializeLabels()
        {
            labelDownloading.Text = labelDownloading.Text.Replace("{0}", WorkObject.PatchInfo.CabFilePath);
            statisticMessage = labelStatistics.Text;
            totalSize = WorkObject.PatchInfo.Size;
            // Example: a size of 5242880 bytes shows as 5.00 MB total, with the downloaded amount
            // and the speed starting at 0.00.
            labelStatistics.Text = statisticMessage
                .Replace("{0}", "0.00")
                .Replace("{1}", string.Format("{0:0.00}", ((float)totalSize / 1024 / 1024)))
                .Replace("{2}", "0.00");
        }

        private void btn_CancelDownload_Click(object sender, EventArgs e)
        {
            // CancelAsync only requests a stop. DoWork then marks the run cancelled, so
            // RunWorkerCompleted neither installs nor retries. The failure screen is shown at
            // once, without waiting for the worker.
            backgroundWorker1.CancelAsync();
            EventLogger.WriteWarning("User cancels downloading the patch.");
            MainForm.Instance.ShowFailResultForUpdate(RetCode.UserCancelForUpdate);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reset on every run so that a retry starts its progress and speed counts from zero.
            downloadedBytes = 0;
            counter = 0;
            m_bDownloading = false;
            counterAtLastTick = 0;

            PatchDownloader downloader = new PatchDownloader(m_serverPath, m_localPath, backgroundWorker1);
            try
            {
                // The downloader writes the shared fields by reference as it goes; its return
                // value becomes e.Result, which RunWorkerCompleted reads.
                e.Result = downloader.Download(ref totalSize, ref downloadedBytes, ref counter, ref m_bDownloading, e);
            }
            catch (Exception ex)
            {
                EventLogger.WriteException(string.Format("Unknown exception occurred when downloading patch. Error massage: {0}", ex.Message));
                // An exception counts as a failed download and so goes through the retry path.
                e.Result = false;
            }
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        private void InstallPatchInCustomMode(Object obj)
        {
            Thread.Sleep(200);

            // This runs on a pool thread, and a window may only be hidden on its own UI thread.
            ((Form)obj).Invoke(new MethodInvoker(((Form)obj).Hide));
            // Extraction and installation run synchronously on this pool thread while the form
            // stays hidden.
            bool bInstallResult = InstallPatch();
            // A user who declined elevation in UpdatePatch mode is reported as a cancelled update.
            if (ConfigManager.GARTENIAReturnCode == RetCode.InvokedByLimitUser)
            {
                ConfigManager.GARTENIAReturnCode = RetCode.UserCancelForUpdate;
            }
            else if (bInstallResult)
            {
                // A reboot type outside these five cases leaves the return code as it was.
                switch (ConfigManager.RebootType)
                {
                    case RebootTypeForCustomModeEnum.NONE:
                        ConfigManager.GARTENIAReturnCode = RetCode.SuccessForUpdate;
                        break;
                    case RebootTypeForCustomModeEnum.NEEDREBOOT:
                        ConfigManager.GARTENIAReturnCode = RetCode.SuccessForUpdateAndRestartRequired;
                        break;
                    case RebootTypeForCustomModeEnum.NEEDSHUTDOWN:
                        ConfigManager.GARTENIAReturnCode = RetCode.SuccessForUpdateAndShutdownRequired;
                        break;
                    case RebootTypeForCustomModeEnum.FORCEREBOOT:
                        ConfigManager.GARTENIAReturnCode = RetCode.SuccessForUpdateAndRestartForced;
                        break;
                    case RebootTypeForCustomModeEnum.FORCESHUTDOWN:
                        ConfigManager.GARTENIAReturnCode = RetCode.SuccessForUpdateAndShutdownForced;
                        break;
                }
                EventLogger.WriteInfo("Successfully download and install update,return code:" + (int)ConfigManager.GARTENIAReturnCode);
            }
            else
            {
                EventLogger.WriteError("Update installation failed, return code: " + (int)ConfigManager.GARTENIAReturnCode);
            }
            ((Form)obj).Invoke(new MethodInvoker(Application.Exit));
        }

        internal static bool InstallPatch()
        {
            string cabFileName = Path.GetFileName(WorkObject.PatchInfo.CabFilePath);
            string extractFolder = Path.Combine(ConfigManager.ExecuteFolder, "ExtractFolder");
            string cabFilePath = Path.Combine(extractFolder, cabFileName);
            // Install(false) adds no /argsPath; the path must match m_localPath, where the
            // download was saved.
            PatchInstaller installer = new PatchInstaller(WorkObject.PatchInfo, cabFilePath);
            return installer.Install(false);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (timerToReportDownloadSpeed != null)
            {
                timerToReportDownloadSpeed.Stop();
            }

            // e.Result is only read when the run was not cancelled. A cancelled run does nothing
            // more, because the cancel button has already shown the failure screen.
            if (!e.Cancelled)
            {
                if ((bool)e.Result)
                {
                    if (ConfigManager.CustomMode)
                    {
                        ParameterizedThreadStart install = InstallPatchInCustomMode;
                        // EndInvoke raises what the install threw, to the unhandled exception handler.
                        install.BeginInvoke(this.ParentForm, install.EndInvoke, null);
                    }
                    else
                    {
                        MainForm.Instance.ShowInstallPatchChildForm();
                    }
                }
                else  //download failed
                {
                    // With a limit of 3, the first three failures each ask the user to retry, and
                    // the fourth ends with UpdateDownloadFailed. The logged count is the value
                    // after the decrement plus one, so the first failure logs 3.
                    if (m_iRetryLimit > 0)
                    {
                        --m_iRetryLimit;

                        EventLogger.WriteWarning("Error occur on downloading update, retry left:" + (m_iRetryLimit + 1) + " times");
                        DownloadFailMessageBox box = new DownloadFailMessageBox();

                        if (box.ShowDialog(this) == DialogResult.Retry)
                        {
                            // Retry restarts both the timer and the worker, and DoWork resets the
                            // counters.
                            timerToReportDownloadSpeed.Start();
                            backgroundWorker1.RunWorkerAsync();
                        }
                        else
                        {
                            MainForm.Instance.ShowFailResultForUpdate(RetCode.UserCancelForUpdate);
                        }
                    }
                    else
                    {
                        MainForm.Instance.ShowFailResultForUpdate(RetCode.UpdateDownloadFailed);
                    }
                }
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Values come from the downloader's ReportProgress calls and must lie within the bar's
            // range.
            progressBar1.Value = e.ProgressPercentage;
        }

        private void timerToReportDownloadSpeed_Tick(object sender, EventArgs e)
        {
            // The label only changes while a download is active and new buffers have arrived since
            // the last tick; otherwise it keeps its last text.
            if (m_bDownloading)
            {
                if (counter != counterAtLastTick)
                {
                    sbStatisticMessage.Remove(0, sbStatisticMessage.Length);
                    sbStatisticMessage.Append(statisticMessage);
                    sbStatisticMessage.Replace("{0}", string.Format("{0:0.00}", ((float)downloadedBytes) / 1024 / 1024));
                    sbStatisticMessage.Replace("{1}", string.Format("{0:0.00}", ((float)totalSize) / 1024 / 1024));
                    // Speed treats each counter step as one BUFSIZE buffer: 10 new buffers in a
                    // 400 ms tick give 10 * 4096 * 1000 / 1024 / 400 = 100.00 KB per second.
                    sbStatisticMessage.Replace("{2}", string.Format("{0:0.00}", ((counter - counterAtLastTick) * BUFSIZE * 1000f / 1024 / timerToReportDownloadSpeed.Interval)));

                    counterAtLastTick = counter;
                    labelStatistics.Text = sbStatisticMessage.ToString();
                }
            }
        }
    }
}
