/*
 * Failure screen derived from ChildFormBase, showing localized labels, an information icon and one
 * button. On load it removes the last item of MainForm's system menu. Clicking the button sets the
 * process exit code to FailAndReportWER and exits the application. Layout and text come from the
 * form's resources in InitializeComponent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Evritra.EvritraPatchUtility.Engine;

namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    public class ResultFailForm : ChildFormBase
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.PictureBox pbInfo;

        [DllImport("User32")]
        private static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);

        [DllImport("User32")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("User32")]
        private static extern int GetMenuItemCount(IntPtr hWnd);

        /// <summary>
        /// Makes RemoveMenu treat its position argument as a zero-based index rather than a command
        /// id.
        /// </summary>
        private const int MF_BYPOSITION = 0x400;

        public ResultFailForm()
        {
            InitializeComponent();

            Icon icon = new Icon(SystemIcons.Information, 32, 32);
            pbInfo.Image = icon.ToBitmap();
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DisableCloseButton();
        }

        private void DisableCloseButton()
        {
            // Works on the menu of MainForm.Instance, not on this form's menu; with seven items,
            // the item at index 6 is removed. Every load of a ResultFailForm removes one more
            // item.
            IntPtr hMenu = GetSystemMenu(MainForm.Instance.Handle, false);
            int nMenuCount = GetMenuItemCount(hMenu);
            RemoveMenu(hMenu, nMenuCount - 1, MF_BYPOSITION);
        }



        private void btnNext_Click(object sender, EventArgs e)
        {
            // The exit code is set before Application.Exit so the process ends with it.
            Environment.ExitCode = (int)RetCode.FailAndReportWER;
            Application.Exit();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Environment.ExitCode = (int)RetCode.FailAndSuppressWER;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultFailForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.pbInfo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // pbInfo
            // 
            resources.ApplyResources(this.pbInfo, "pbInfo");
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.TabStop = false;
            // 
            // ResultFailForm
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pbInfo);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ResultFailForm";
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
