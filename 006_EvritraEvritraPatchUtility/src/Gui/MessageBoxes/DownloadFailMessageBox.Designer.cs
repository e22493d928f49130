namespace Evritra.EvritraPatchUtility.Gui.MessageBoxes
{
    partial class DownloadFailMessageBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadFailMessageBox));
            this.labelDownloadFail = new System.Windows.Forms.Label();
            this.btnRetry = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbError = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDownloadFail
            // 
            this.labelDownloadFail.AccessibleDescription = null;
            this.labelDownloadFail.AccessibleName = null;
            resources.ApplyResources(this.labelDownloadFail, "labelDownloadFail");
            this.labelDownloadFail.Font = null;
            this.labelDownloadFail.Name = "labelDownloadFail";
            // 
            // btnRetry
            // 
            this.btnRetry.AccessibleDescription = null;
            this.btnRetry.AccessibleName = null;
            resources.ApplyResources(this.btnRetry, "btnRetry");
            this.btnRetry.BackgroundImage = null;
            this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pbError
            // 
            this.pbError.AccessibleDescription = null;
            this.pbError.AccessibleName = null;
            resources.ApplyResources(this.pbError, "pbError");
            this.pbError.BackgroundImage = null;
            this.pbError.Font = null;
            this.pbError.ImageLocation = null;
            this.pbError.Name = "pbError";
            this.pbError.TabStop = false;
            // 
            // DownloadFailMessageBox
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.labelDownloadFail);
            this.Controls.Add(this.pbError);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadFailMessageBox";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbError;
        private System.Windows.Forms.Label labelDownloadFail;
        private System.Windows.Forms.Button btnRetry;
        private System.Windows.Forms.Button btnCancel;
    }
}
