namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    partial class DownloadPatchForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadPatchForm));
            this.labelDownloading = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelStatistics = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btn_CancelDownload = new System.Windows.Forms.Button();
            this.timerToReportDownloadSpeed = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelDownloading
            // 
            this.labelDownloading.AutoEllipsis = true;
            resources.ApplyResources(this.labelDownloading, "labelDownloading");
            this.labelDownloading.Name = "labelDownloading";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // labelStatistics
            // 
            resources.ApplyResources(this.labelStatistics, "labelStatistics");
            this.labelStatistics.Name = "labelStatistics";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // btn_CancelDownload
            // 
            resources.ApplyResources(this.btn_CancelDownload, "btn_CancelDownload");
            this.btn_CancelDownload.Name = "btn_CancelDownload";
            this.btn_CancelDownload.UseVisualStyleBackColor = true;
            this.btn_CancelDownload.Click += new System.EventHandler(this.btn_CancelDownload_Click);
            // 
            // timerToReportDownloadSpeed
            // 
            this.timerToReportDownloadSpeed.Interval = 400;
            this.timerToReportDownloadSpeed.Tick += new System.EventHandler(this.timerToReportDownloadSpeed_Tick);
            // 
            // DownloadPatchForm
            // 
            this.AcceptButton = this.btn_CancelDownload;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btn_CancelDownload);
            this.Controls.Add(this.labelStatistics);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelDownloading);
            this.Name = "DownloadPatchForm";
            this.Load += new System.EventHandler(this.DownloadPatchForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDownloading;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelStatistics;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button btn_CancelDownload;
        private System.Windows.Forms.Timer timerToReportDownloadSpeed;
    }
}
