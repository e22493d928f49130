/*
 * Error dialog with an error icon, a localized message and an OK button whose DialogResult closes
 * it and returns OK from ShowDialog. Layout and text come from resources, and OnLoad then replaces
 * the caption and icon with ConfigManager.Title and ConfigManager.Icon.
 */
using System;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using System.Windows.Forms;
using System.Drawing;

namespace Evritra.EvritraPatchUtility.Gui.MessageBoxes
{
    public class NoPatchFoundMessageBox : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelNoPatchFound;

        private System.Windows.Forms.Button btnOK;

        private System.Windows.Forms.PictureBox pbError;

        public NoPatchFoundMessageBox()
        {
            InitializeComponent();

            // The 32x32 system error icon is shown as a bitmap in the picture box.
            Icon icon = new Icon(SystemIcons.Error, 32, 32);
            pbError.Image = icon.ToBitmap();
            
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoPatchFoundMessageBox));
            this.labelNoPatchFound = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.pbError = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNoPatchFound
            // 
            this.labelNoPatchFound.AccessibleDescription = null;
            this.labelNoPatchFound.AccessibleName = null;
            resources.ApplyResources(this.labelNoPatchFound, "labelNoPatchFound");
            this.labelNoPatchFound.Name = "labelNoPatchFound";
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
            this.pbError.InitialImage = null;
            this.pbError.Name = "pbError";
            this.pbError.TabStop = false;
            // 
            // NoPatchFoundMessageBox
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = null;
            this.Controls.Add(this.pbError);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelNoPatchFound);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoPatchFoundMessageBox";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            Text = ConfigManager.Title;
            Icon = ConfigManager.Icon;
        }


    }
}
