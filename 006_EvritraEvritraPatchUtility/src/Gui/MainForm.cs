using System;
using System.Drawing;
using System.Windows.Forms;

using Evritra.EvritraPatchUtility.Gui.FlowScreens;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Gui
{
    /// <summary>
    /// The one top-level window of the flow. It hosts the screens of ChildFormCollection and
    /// moves between them: PRENOTIFICATION, SEARCH, NOTIFICATION, DOWNLOAD, INSTALL, then
    /// RESULTSUCCESS, or a fail result from any step. Its title is ConfigManager.Title, which is
    /// what a second instance looks for.
    /// </summary>
    public class MainForm : Form
    {
        private static MainForm instance = null;

        private ChildFormCollection childForms;
        private ChildFormBase currentChildForm = null;

        /// <summary>
        /// Created on first use, on the thread that runs the window: Main's thread, or the thread
        /// that a click on the tray icon starts.
        /// </summary>
        internal static MainForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MainForm();
                }
                return instance;
            }
        }

        private MainForm()
        {
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(500, 230);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ConfigManager.Title;
            if (ConfigManager.Icon != null)
            {
                this.Icon = ConfigManager.Icon;
            }
            // The screens read the mode in their constructors, so they are built once the mode is
            // final.
            childForms = new ChildFormCollection();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without the ask-before-search step, Main has already searched and found a patch.
            if (ConfigManager.AskBeforeSearch)
            {
                ShowChildForm("PRENOTIFICATION");
            }
            else
            {
                ShowChildForm("NOTIFICATION");
            }
        }

        internal void ShowSearchChildForm()
        {
            ShowChildForm("SEARCH");
        }

        internal void ShowNotificationChildForm()
        {
            ShowChildForm("NOTIFICATION");
        }

        internal void ShowDownloadPatchChildForm()
        {
            ShowChildForm("DOWNLOAD");
        }

        internal void ShowInstallPatchChildForm()
        {
            ShowChildForm("INSTALL");
        }

        internal void ShowResultSuccessChildForm()
        {
            ShowChildForm("RESULTSUCCESS");
        }

        /// <summary>
        /// Records retCode as the program's return code and ends the flow on the fail screen of the
        /// mode: RESULTFAILFORUPDATE in update mode, RESULTFAIL for crash fixes.
        /// </summary>
        internal void ShowFailResultForUpdate(RetCode retCode)
        {
            ConfigManager.GARTENIAReturnCode = retCode;
            EventLogger.WriteInfo("The flow ends without an install. return code:" + (int)retCode);
            if (UpdateModeEnum.UpdatePatch == ConfigManager.UpdateMode)
            {
                ShowChildForm("RESULTFAILFORUPDATE");
            }
            else
            {
                ShowChildForm("RESULTFAIL");
            }
        }

        private void ShowChildForm(string name)
        {
            // Screens change on the window's own thread. Under Mono a background worker's
            // completion is posted to the first UI thread, which is Main's when the window was
            // opened from the tray icon.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(ShowChildForm), name);
                return;
            }
            ChildFormBase childForm = childForms[name];
            if (currentChildForm != null)
            {
                currentChildForm.Hide();
                this.Controls.Remove(currentChildForm);
            }
            currentChildForm = childForm;
            childForm.Dock = DockStyle.Fill;
            this.Controls.Add(childForm);
            EventLogger.WriteInfo("Showing screen " + name);
            childForm.Show();
        }
    }
}
