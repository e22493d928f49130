/*
 * Three docked controls make up the panel: a bold severity label at the top, a read-only scrolling
 * description box filling the middle, and a details label at the bottom. The details label's
 * localized text also serves as the template for the size and date line. The constructor saves
 * that template once, so every SetText fills in the original text.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Evritra.EvritraPatchUtility.Resx;

namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    /// <summary>
    /// Shows the found patch on the notification screen: its severity (updates only), its
    /// description, and its size and release date.
    /// </summary>
    public class DescriptionPanel : Panel
    {
        private System.Windows.Forms.Label labelSeverity;
        private System.Windows.Forms.TextBox textDescription;
        private System.Windows.Forms.Label labelDetails;
        private string detailsFormat;

        public DescriptionPanel()
        {
            InitializeComponent();
            // This runs after InitializeComponent has applied the resources, so the saved text
            // still holds {0} and {1}. Without the saved copy, a second SetText would find no
            // placeholders left. For example, a size of 1572864 bytes fills {0} with 1.50.
            detailsFormat = labelDetails.Text;
        }

        /// <summary>
        /// Crash fixes carry no severity, so the severity line stays hidden.
        /// </summary>
        public void SetText(string description, long size, string releaseDate)
        {
            labelSeverity.Visible = false;
            textDescription.Text = description;
            // {0} is the size in MB, {1} the release date as the manifest gives it.
            labelDetails.Text = detailsFormat
                .Replace("{0}", string.Format(CultureInfo.CurrentCulture, "{0:0.00}", (float)size / 1024 / 1024))
                .Replace("{1}", releaseDate);
        }

        /// <summary>
        /// This overload calls the three-argument version first, which hides the label. It then
        /// sets the severity text and shows the label, so this order is needed.
        /// </summary>
        public void SetText(string description, long size, string releaseDate, SeverityLevelEnum severity)
        {
            SetText(description, size, releaseDate);
            if (SeverityLevelEnum.CRITICAL == severity)
            {
                labelSeverity.Text = Resource.IDS_STR_CRITICAL + ": " + Resource.IDS_STR_CRITICAL_DESC;
            }
            else
            {
                labelSeverity.Text = Resource.IDS_STR_RECOMMENDED;
            }
            labelSeverity.Visible = true;
        }

        /// <summary>
        /// WinForms docks controls in reverse order of how they were added. The two labels
        /// therefore take the top and bottom edges before textDescription fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescriptionPanel));
            this.labelSeverity = new System.Windows.Forms.Label();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.labelDetails = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelSeverity
            // 
            this.labelSeverity.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSeverity.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelSeverity.Name = "labelSeverity";
            this.labelSeverity.Size = new System.Drawing.Size(100, 32);
            this.labelSeverity.Visible = false;
            // 
            // textDescription
            // 
            this.textDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textDescription.Multiline = true;
            this.textDescription.Name = "textDescription";
            this.textDescription.ReadOnly = true;
            this.textDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textDescription.TabStop = false;
            // 
            // labelDetails
            // 
            resources.ApplyResources(this.labelDetails, "labelDetails");
            this.labelDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelDetails.Name = "labelDetails";
            this.labelDetails.Size = new System.Drawing.Size(100, 18);
            // 
            // DescriptionPanel
            // 
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.labelDetails);
            this.Controls.Add(this.labelSeverity);
            this.ResumeLayout(false);
        }
    }
}
