/*
 * Runs a patch search on a BackgroundWorker as soon as the form loads, then hands the outcome to
 * MainForm. DoWork builds a PatchSearcher from ConfigManager.UpdateMode and the matching
 * WorkObject data and reports a bool in e.Result. When a ConnectionFailureException is caught, it
 * also sets flagOfConnectFailure, which RunWorkerCompleted reads on the UI thread. A connection
 * failure lets the user retry through a dialog until the retry budget runs out. Any other failure
 * becomes a fail code chosen by the update mode and ConfigManager.GARTENIAReturnCode.
 */
using System;
using System.Windows.Forms;
using Evritra.EvritraPatchUtility.Util.Logging;
using Evritra.EvritraPatchUtility.Gui.MessageBoxes;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Exceptions;

namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    public partial class SearchingPatchForm : ChildFormBase
    {
        /// <summary>
        /// Written by DoWork on the worker thread and read by RunWorkerCompleted. It is cleared
        /// before each retry so that the next run's outcome is judged on its own.
        /// </summary>
        private bool flagOfConnectFailure = false;
        //Adding the policy of retry 3 times to solve the tmeout problem
        private int m_iRetryLimit = 3;

        public SearchingPatchForm()
        {
            InitializeComponent();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only raises CancellationPending, so the running search is not
            // interrupted. When it returns, DoWork's finally block marks the run cancelled and
            // RunWorkerCompleted ignores it. The fail result is shown here straight away instead.
            backgroundWorker1.CancelAsync();
            EventLogger.WriteWarning("User cancels searching for patch.");
            MainForm.Instance.ShowFailResultForUpdate(RetCode.UserCancelForUpdate);
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Starts as false, so every path that does not reach a successful search, including an
            // exception, reports failure.
            e.Result = false;
            try
            {
                Engine.PatchSearcher patchSearcher = null;

                // If UpdateMode matches neither case, patchSearcher stays null and the Search call
                // throws a NullReferenceException, which the generic catch logs as a failure.
                switch (ConfigManager.UpdateMode)
                {
                    case UpdateModeEnum.WERPatch:
                        patchSearcher = new Engine.PatchSearcher(WorkObject.CrashInformation);
                        break;

                    case UpdateModeEnum.UpdatePatch:
                        patchSearcher = new Engine.PatchSearcher(WorkObject.UpdateInformation);
                        break;
                }

                // Only RetCode.Success counts as found. Any other return code leaves Result false,
                // and RunWorkerCompleted then takes the reason from
                // ConfigManager.GARTENIAReturnCode.
                if (RetCode.Success == patchSearcher.Search())
                {
                    e.Result = true;
                }

            }
            catch (WEREventIDNotFoundException ex)
            {
                e.Result = false;
                EventLogger.WriteError(string.Format("Failed to find a patch matching the event ID. Error message: {0}", ex.Message));
            }
            catch (ConnectionFailureException ex)
            {
                e.Result = false;
                this.flagOfConnectFailure = true;
                EventLogger.WriteError(string.Format("Failed to connect to the server. Error message: {0}", ex.Message));
            }
            catch (Exception ex)
            {
                e.Result = false;
                EventLogger.WriteException(string.Format("Exception occurred while searching for patch. Error message: {0}", ex.Message));
            }
            finally
            {
                // Runs on every path, so a cancel requested during the search marks the run
                // cancelled even if it succeeded or threw.
                if (backgroundWorker1.CancellationPending)
                {
                    e.Cancel = true;
                }
            }

        }

        private void SearchingPatchForm_Load(object sender, EventArgs e)
        {
            // Starting from Load means the search begins as soon as the screen appears. The
            // completion handler runs back on the UI thread, so it can show dialogs.
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Cancelled runs do nothing here because btn_Cancel_Click has already reported the
            // cancellation.
            if (e.Cancelled == false)
            {
                if ((bool)e.Result)
                {
                    MainForm.Instance.ShowNotificationChildForm();
                }
                else
                {
                    if (this.flagOfConnectFailure)
                    {
                        //Adding the policy of retry 3 times to solve the tmeout problem
                        if (m_iRetryLimit > 0)
                        {
                            // The limit starts at 3, and the log shows the count before this
                            // decrement. Failures one to three each offer the retry dialog,
                            // leaving the limit at 2, 1 and then 0. A fourth connection failure
                            // goes straight to ManifestDownloadFailed.
                            m_iRetryLimit--;
                            EventLogger.WriteWarning("Error occur on downloading manifest, retry left:" + (m_iRetryLimit + 1) + " times");
                            SearchConnectionFailMessageBox searchConnectionFailMessageBox = new SearchConnectionFailMessageBox();
                            if (searchConnectionFailMessageBox.ShowDialog(this) == DialogResult.Retry)
                            {
                                // The flag is cleared before restarting, so a later failure that
                                // is not a connection failure is not counted against the retry
                                // budget.
                                this.flagOfConnectFailure = false;
                                backgroundWorker1.RunWorkerAsync();
                            }
                            else
                            {
                                MainForm.Instance.ShowFailResultForUpdate(RetCode.UserCancelForUpdate);
                            }
                        }
                        else
                        {
                            MainForm.Instance.ShowFailResultForUpdate(RetCode.ManifestDownloadFailed);
                        }
                    }
                    else
                    {
                        // For a failure that is not a connection failure, WER mode shows the
                        // no-patch dialog and then reports UnexpectedError. Update mode passes
                        // NoManifestFound or NoUpdateFound through unchanged and maps any other
                        // code to UnexpectedError.
                        if (UpdateModeEnum.WERPatch == ConfigManager.UpdateMode)
                        {
                            NoPatchFoundMessageBox noPatchFoundMessageBox = new NoPatchFoundMessageBox();
                            noPatchFoundMessageBox.ShowDialog(this);
                            MainForm.Instance.ShowFailResultForUpdate(RetCode.UnexpectedError);
                        }
                        else
                        {
                            if (ConfigManager.GARTENIAReturnCode == RetCode.NoManifestFound)
                            {
                                MainForm.Instance.ShowFailResultForUpdate(RetCode.NoManifestFound);
                            }
                            else if (ConfigManager.GARTENIAReturnCode == RetCode.NoUpdateFound)
                            {
                                MainForm.Instance.ShowFailResultForUpdate(RetCode.NoUpdateFound);
                            }
                            else
                            {
                                MainForm.Instance.ShowFailResultForUpdate(RetCode.UnexpectedError);
                            }
                        }
                    }
                }
            }
        }
    }
}
