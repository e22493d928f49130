/*
 * Shows the completion screen after a patch or update is installed and turns the user's final
 * choice into the program's result before closing the application. On load it reads NeedReboot
 * from the PatchInfo that the search left in WorkObject. Without a reboot only an OK button
 * remains, and with one the Reboot and Cancel choices stay. Each button handler records its code
 * and then calls Application.Exit, so the code is always set before exit.
 */
using System;
using System.Windows.Forms;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    /// <summary>
    /// Final screen after a successful install. In update mode it reports through
    /// ConfigManager.GARTENIAReturnCode, and in patch mode through Environment.ExitCode.
    /// </summary>
    public class ResultSuccessForm : ChildFormBase
    {
        private Label label2;
        private Label label3;
        private Button btnReboot;
        private Button btnCancel;
        private PictureBox pbComplete;
        private Button btnOK;
        private System.ComponentModel.IContainer components = null;

        public ResultSuccessForm()
        {
            InitializeComponent();
        }
        
        private void ResultSuccessForm_Load(object sender, EventArgs e)
        {
            // With no PatchInfo the designer layout is left as it is and nothing is logged.
            if (null != WorkObject.PatchInfo)
            {
                if (!WorkObject.PatchInfo.NeedReboot)
                {
                    label3.Text = "";
                    btnReboot.Visible = false;
                    btnCancel.Visible = false;
                    btnOK.Visible = true;
                    // OK takes over Cancel's place, since Reboot and Cancel are both hidden.
                    btnOK.Location = btnCancel.Location;
                    if (ConfigManager.UpdateMode == UpdateModeEnum.UpdatePatch)
                    {
                        ConfigManager.GARTENIAReturnCode = RetCode.SuccessForUpdate;
                        EventLogger.WriteInfo("Successfully download and install update, no reboot required. return code:" + (int)RetCode.SuccessForUpdate);
                    }
                    else
                    {
                        // In patch mode Load only logs; Environment.ExitCode is set when OK is
                        // clicked.
                        EventLogger.WriteInfo("Successfully download and install patch, no reboot required. return code:" + (int)RetCode.Success);
                    }
                }
                else
                {
                    if (ConfigManager.UpdateMode == UpdateModeEnum.UpdatePatch)
                    {
                        // In update mode SuccessForUpdate is set now, and Reboot or Cancel may
                        // later replace it.
                        ConfigManager.GARTENIAReturnCode = RetCode.SuccessForUpdate;
                        EventLogger.WriteInfo("Successfully download and install update, reboot is required.");
                    }
                    else
                    {
                        EventLogger.WriteInfo("Successfully download and install patch, reboot is required.");
                    }
                }
            }

        }
        private void btnReboot_Click(object sender, EventArgs e)
        {
            if (ConfigManager.UpdateMode == UpdateModeEnum.UpdatePatch)
            {
                // This handler only records the code and exits; it does not restart the machine
                // itself.
                ConfigManager.GARTENIAReturnCode = RetCode.SuccessForUpdateAndRestartRequired;
                EventLogger.WriteInfo("User select to reboot system now. return code:" + (int)RetCode.SuccessForUpdateAndRestartRequired);
            }
            else
            {
                Environment.ExitCode = (int)RetCode.RestartNowRequired;
                EventLogger.WriteInfo("User select to reboot system now. return code:" + (int)RetCode.RestartNowRequired);
            }
            Application.Exit();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (ConfigManager.UpdateMode == UpdateModeEnum.UpdatePatch)
            {
                ConfigManager.GARTENIAReturnCode = RetCode.SuccessForUpdate;
                EventLogger.WriteInfo("User select to reboot system later. return code:" + (int)RetCode.SuccessForUpdate);
            }
            else
            {
                Environment.ExitCode = (int)RetCode.Success;
                EventLogger.WriteInfo("User select to reboot system later. return code:" + (int)RetCode.Success);
            }
            Application.Exit();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ConfigManager.UpdateMode == UpdateModeEnum.UpdatePatch)
            {
                ConfigManager.GARTENIAReturnCode = RetCode.SuccessForUpdate;
            }
            else
            {
                Environment.ExitCode = (int)RetCode.Success;
            }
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

        /// <summary>
        /// Texts, positions and visibility come from the form's resources, and Load then changes
        /// that layout in code; AcceptButton is btnReboot.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultSuccessForm));
            this.label2 = new Label();
            this.label3 = new Label();
            this.btnReboot = new Button();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.pbComplete = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbComplete)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnReboot
            // 
            resources.ApplyResources(this.btnReboot, "btnReboot");
            this.btnReboot.Name = "btnReboot";
            this.btnReboot.UseVisualStyleBackColor = true;
            this.btnReboot.Click += new EventHandler(this.btnReboot_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // pbComplete
            // 
            this.pbComplete.ErrorImage = null;
            this.pbComplete.Image = Properties.Resources.Complete;
            resources.ApplyResources(this.pbComplete, "pbComplete");
            this.pbComplete.InitialImage = null;
            this.pbComplete.Name = "pbComplete";
            this.pbComplete.TabStop = false;
            // 
            // ResultSuccessForm
            // 
            this.AcceptButton = this.btnReboot;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pbComplete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnReboot);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Name = "ResultSuccessForm";
            this.Load += new EventHandler(this.ResultSuccessForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbComplete)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
