/*
 * Chooses the message from ConfigManager.GARTENIAReturnCode when the form loads. Both download
 * failures share one text, and any code not listed falls to the no-update-found text. Close only
 * calls Application.Exit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Resx;

namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    /// <summary>
    /// Last screen of an update that ended without an install. The text follows the return code
    /// that MainForm.ShowFailResultForUpdate recorded; Close ends the application with that code.
    /// </summary>
    public class ResultFailFormForUpdate : ChildFormBase
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pbInfo;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Button btnClose;

        public ResultFailFormForUpdate()
        {
            InitializeComponent();

            // This is the information icon, where the pre-search screen uses the question icon.
            Icon icon = new Icon(SystemIcons.Information, 32, 32);
            pbInfo.Image = icon.ToBitmap();
        }

        private void ResultFailFormForUpdate_Load(object sender, EventArgs e)
        {
            // The code is read on Load rather than in the constructor because MainForm builds all
            // screens up front, before ShowFailResultForUpdate records a code.
            switch (ConfigManager.GARTENIAReturnCode)
            {
                case RetCode.UserCancelForUpdate:
                    labelResult.Text = Resource.IDS_USERCANCEL;
                    break;
                case RetCode.ManifestDownloadFailed:
                case RetCode.UpdateDownloadFailed:
                    labelResult.Text = Resource.IDS_DOWNLOAD_FAILED;
                    break;
                case RetCode.UpdateInstallFailed:
                    labelResult.Text = Resource.IDS_INSTALL_FAILED;
                    break;
                // Every code not named above, success codes included, shows IDS_NOUPDATEFOUND.
                default:
                    labelResult.Text = Resource.IDS_NOUPDATEFOUND;
                    break;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Application.Exit closes the open forms and lets Application.Run return; it does not
            // set an exit code by itself.
            Application.Exit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultFailFormForUpdate));
            this.pbInfo = new System.Windows.Forms.PictureBox();
            this.labelResult = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbInfo
            // 
            resources.ApplyResources(this.pbInfo, "pbInfo");
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.TabStop = false;
            // 
            // labelResult
            // 
            resources.ApplyResources(this.labelResult, "labelResult");
            this.labelResult.Name = "labelResult";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ResultFailFormForUpdate
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.pbInfo);
            this.Name = "ResultFailFormForUpdate";
            this.Load += new System.EventHandler(this.ResultFailFormForUpdate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
