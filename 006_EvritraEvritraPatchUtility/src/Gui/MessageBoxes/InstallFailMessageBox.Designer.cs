namespace Evritra.EvritraPatchUtility.Gui.MessageBoxes
{
    partial class InstallFailMessageBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallFailMessageBox));
            this.labelFailToInstall = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.pbError = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFailToInstall
            // 
            this.labelFailToInstall.AccessibleDescription = null;
            this.labelFailToInstall.AccessibleName = null;
            resources.ApplyResources(this.labelFailToInstall, "labelFailToInstall");
            this.labelFailToInstall.Font = null;
            this.labelFailToInstall.Name = "labelFailToInstall";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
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
            // InstallFailMessageBox
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = null;
            this.Controls.Add(this.pbError);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelFailToInstall);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InstallFailMessageBox";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelFailToInstall;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox pbError;
    }
}
