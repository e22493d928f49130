namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    partial class NotificationForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationForm));
            this.btnInstall = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.labelUpdateFound = new System.Windows.Forms.Label();
            this.descriptionPanel1 = new Evritra.EvritraPatchUtility.Gui.FlowScreens.DescriptionPanel();
            this.pbInfo = new System.Windows.Forms.PictureBox();
            this.lbLongtimeWarning = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnInstall
            // 
            resources.ApplyResources(this.btnInstall, "btnInstall");
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // labelUpdateFound
            // 
            resources.ApplyResources(this.labelUpdateFound, "labelUpdateFound");
            this.labelUpdateFound.Name = "labelUpdateFound";
            // 
            // descriptionPanel1
            // 
            resources.ApplyResources(this.descriptionPanel1, "descriptionPanel1");
            this.descriptionPanel1.Name = "descriptionPanel1";
            // 
            // pbInfo
            // 
            resources.ApplyResources(this.pbInfo, "pbInfo");
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.TabStop = false;
            // 
            // lbLongtimeWarning
            // 
            resources.ApplyResources(this.lbLongtimeWarning, "lbLongtimeWarning");
            this.lbLongtimeWarning.Name = "lbLongtimeWarning";
            // 
            // NotificationForm
            // 
            this.AcceptButton = this.btnInstall;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pbInfo);
            this.Controls.Add(this.labelUpdateFound);
            this.Controls.Add(this.lbLongtimeWarning);
            this.Controls.Add(this.descriptionPanel1);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.btnCancel);
            this.Name = "NotificationForm";
            this.Load += new System.EventHandler(this.NotificationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbInfo;		
        private System.Windows.Forms.Label labelUpdateFound;
        private System.Windows.Forms.Label lbLongtimeWarning;
        private DescriptionPanel descriptionPanel1;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.Button btnCancel;
    }
}
