/*
 * Error dialog offering Retry and Cancel; each button's DialogResult closes the form and tells the
 * caller of ShowDialog which one was chosen. Layout and text come from resources, and OnLoad sets
 * the caption and icon from ConfigManager, replacing the null icon set in InitializeComponent.
 */
using System;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using System.Windows.Forms;
using System.Drawing;

namespace Evritra.EvritraPatchUtility.Gui.MessageBoxes
{
    public class SearchConnectionFailMessageBox : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelCannotAccess;
        private System.Windows.Forms.Button btnRetry;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pbError;

        public SearchConnectionFailMessageBox()
        {
            InitializeComponent();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchConnectionFailMessageBox));
            this.labelCannotAccess = new System.Windows.Forms.Label();
            this.btnRetry = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbError = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCannotAccess
            // 
            this.labelCannotAccess.AccessibleDescription = null;
            this.labelCannotAccess.AccessibleName = null;
            resources.ApplyResources(this.labelCannotAccess, "labelCannotAccess");
            this.labelCannotAccess.Font = null;
            this.labelCannotAccess.Name = "labelCannotAccess";
            // 
            // btnRetry
            // 
            this.btnRetry.AccessibleDescription = null;
            this.btnRetry.AccessibleName = null;
            resources.ApplyResources(this.btnRetry, "btnRetry");
            this.btnRetry.BackgroundImage = null;
            this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnRetry.Font = null;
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
            this.btnCancel.Font = null;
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
            // SearchConnectionFailMessageBox
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = null;
            this.Controls.Add(this.pbError);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.labelCannotAccess);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchConnectionFailMessageBox";
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Runs after InitializeComponent, so these values override the resource caption.
            Text = ConfigManager.Title;
            Icon = ConfigManager.Icon;
        }

    }
}
