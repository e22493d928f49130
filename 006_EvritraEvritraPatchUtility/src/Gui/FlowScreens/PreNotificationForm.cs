/*
 * Asks whether to search for a patch, with the subject filled into the label when the form loads.
 * Search may turn asking off, then moves to the search screen through MainForm. Cancel logs a
 * warning and hands UserCancelForUpdate to MainForm.ShowFailResultForUpdate. The do-not-ask box is
 * shown only in WERPatch mode, and the Search handler writes the setting only while the box is
 * visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    /// <summary>
    /// First screen when the user is asked before searching. Search moves on to SEARCH, Cancel
    /// ends with UserCancelForUpdate. For crash fixes the user may turn the question off; update
    /// mode decides it from the call type alone.
    /// </summary>
    public class PreNotificationForm : ChildFormBase
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pbInfo;
        private System.Windows.Forms.Label labelAsk;
        private System.Windows.Forms.CheckBox cbDoNotAsk;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;

        public PreNotificationForm()
        {
            InitializeComponent();

            // The system question icon is taken at 32x32 and turned into a bitmap, because the
            // picture box shows an Image, not an Icon.
            Icon icon = new Icon(SystemIcons.Question, 32, 32);
            pbInfo.Image = icon.ToBitmap();
            // Visibility is fixed here, once, from the mode read at construction; btnSearch_Click
            // tests Visible, so the box counts only when it was shown.
            cbDoNotAsk.Visible = (UpdateModeEnum.WERPatch == ConfigManager.UpdateMode);
        }

        private void PreNotificationForm_Load(object sender, EventArgs e)
        {
            // {0} names what the search is for: the application of the crash, or the device
            // version in update mode.
            string subject;
            if (UpdateModeEnum.WERPatch == ConfigManager.UpdateMode)
            {
                subject = ConfigManager.TVTAppName;
            }
            else
            {
                // The else branch covers every mode other than WERPatch, not only UpdatePatch.
                subject = WorkObject.UpdateInformation.ToString();
            }
            // The text comes from the resources applied in InitializeComponent, and every "{0}" in
            // it is replaced; a text with no "{0}" stays as it is.
            labelAsk.Text = labelAsk.Text.Replace("{0}", subject);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (cbDoNotAsk.Visible && cbDoNotAsk.Checked)
            {
                // MainForm.OnLoad reads this flag to choose PRENOTIFICATION or NOTIFICATION as the
                // first screen.
                ConfigManager.AskBeforeSearch = false;
            }
            MainForm.Instance.ShowSearchChildForm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            EventLogger.WriteWarning("User cancels before searching for patch.");
            // The fail screen that follows maps UserCancelForUpdate to the IDS_USERCANCEL text.
            MainForm.Instance.ShowFailResultForUpdate(RetCode.UserCancelForUpdate);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreNotificationForm));
            this.pbInfo = new System.Windows.Forms.PictureBox();
            this.labelAsk = new System.Windows.Forms.Label();
            this.cbDoNotAsk = new System.Windows.Forms.CheckBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbInfo
            // 
            resources.ApplyResources(this.pbInfo, "pbInfo");
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.TabStop = false;
            // 
            // labelAsk
            // 
            resources.ApplyResources(this.labelAsk, "labelAsk");
            this.labelAsk.Name = "labelAsk";
            // 
            // cbDoNotAsk
            // 
            resources.ApplyResources(this.cbDoNotAsk, "cbDoNotAsk");
            this.cbDoNotAsk.Name = "cbDoNotAsk";
            this.cbDoNotAsk.UseVisualStyleBackColor = true;
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PreNotificationForm
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cbDoNotAsk);
            this.Controls.Add(this.labelAsk);
            this.Controls.Add(this.pbInfo);
            this.Name = "PreNotificationForm";
            this.Load += new System.EventHandler(this.PreNotificationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
