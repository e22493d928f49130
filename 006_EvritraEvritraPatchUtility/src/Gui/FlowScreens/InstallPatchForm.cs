/*
 * The install runs off the UI thread. Load starts backgroundWorker1, DoWork stores the bool from
 * DownloadPatchForm.InstallPatch in Result, and RunWorkerCompleted, which runs back on the UI
 * thread, picks the next MainForm screen. Besides Result, the completion handler reads
 * ConfigManager.GARTENIAReturnCode. The worker's handlers are attached in InitializeComponent,
 * which the constructor calls before Load can fire.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Gui.MessageBoxes;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    /// <summary>
    /// Extracts and installs the downloaded package on a background worker, the same way custom
    /// mode does it without a window. Success moves on to RESULTSUCCESS; a refused elevation ends
    /// as a user cancel; any other failure shows InstallFailMessageBox and ends with
    /// UpdateInstallFailed. The install cannot be cancelled.
    /// </summary>
    public class InstallPatchForm : ChildFormBase
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelInstalling;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        public InstallPatchForm()
        {
            InitializeComponent();
        }

        private void InstallPatchForm_Load(object sender, EventArgs e)
        {
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Result is set to false before the try, so a thrown exception still leaves a bool.
            // The (bool) cast in the completion handler then reads it as a failure instead of
            // meeting null.
            e.Result = false;
            try
            {
                e.Result = DownloadPatchForm.InstallPatch();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed here. The completion handler sees only the
                // false result.
                EventLogger.WriteException(string.Format("Exception occurred while installing patch. Error message: {0}", ex.Message));
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The return code is checked before Result, so InvokedByLimitUser ends as a user
            // cancel even when Result is true.
            if (ConfigManager.GARTENIAReturnCode == RetCode.InvokedByLimitUser)
            {
                MainForm.Instance.ShowFailResultForUpdate(RetCode.UserCancelForUpdate);
            }
            else if ((bool)e.Result)
            {
                MainForm.Instance.ShowResultSuccessChildForm();
            }
            else
            {
                EventLogger.WriteError("Update installation failed, return code: " + (int)RetCode.UpdateInstallFailed);
                InstallFailMessageBox installFailMessageBox = new InstallFailMessageBox();
                // The box is modal to this screen, so the failure screen appears only after the
                // user dismisses it.
                installFailMessageBox.ShowDialog(this);
                MainForm.Instance.ShowFailResultForUpdate(RetCode.UpdateInstallFailed);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The marquee style shows that work is going on without a percentage, since the worker
        /// reports no progress.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallPatchForm));
            this.labelInstalling = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // labelInstalling
            // 
            resources.ApplyResources(this.labelInstalling, "labelInstalling");
            this.labelInstalling.Name = "labelInstalling";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // InstallPatchForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelInstalling);
            this.Name = "InstallPatchForm";
            this.Load += new System.EventHandler(this.InstallPatchForm_Load);
            this.ResumeLayout(false);
        }
    }
}
