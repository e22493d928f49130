/*
 * Shows the update-found dialog. It fills a description panel from WorkObject.PatchInfo and lets
 * the user start the download or cancel. The constructor adjusts the layout for
 * ConfigManager.UpdateMode and puts a shield on the install button for non-administrators on Vista
 * or later. The Load handler then fills in the patch text. Both buttons hand control back to
 * MainForm.Instance, which moves to the next screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;

using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Util.Logging;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility.Util;

namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    /// <summary>
    /// forms for pop up warning dlg
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class NotificationForm : ChildFormBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        public NotificationForm()
        {
            InitializeComponent();
            // In WERPatch mode the long-running warning is hidden. The panel is then resized, and
            // the panel and both buttons move up 30 pixels to close the gap.
            if (UpdateModeEnum.WERPatch == ConfigManager.UpdateMode)
            {
                this.lbLongtimeWarning.Visible = false;
                this.descriptionPanel1.ClientSize = new Size(479, 100);
                this.descriptionPanel1.Location = new Point(this.descriptionPanel1.Location.X, this.descriptionPanel1.Location.Y - 30);
                this.btnInstall.Location = new Point(this.btnInstall.Location.X, this.btnInstall.Location.Y - 30);
                this.btnCancel.Location = new Point(this.btnCancel.Location.X, this.btnCancel.Location.Y - 30);
            }
            // ToBitmap gives a separate bitmap, so the icon can be disposed right after the
            // conversion.
            Icon iconInformation = new Icon(SystemIcons.Information, 32, 32);
            this.pbInfo.Image = iconInformation.ToBitmap();
            iconInformation.Dispose();
            // The shield only marks the button; this form does not request elevation itself.
            if(SecurityUtil.IsVistaOrHigher())
            {
                if(SecurityUtil.IsAdmin()==false)
                {
                    SecurityUtil.AddShieldToButton(btnInstall);
                }
            }
        }

        private void  btnInstall_Click(Object sender, EventArgs e)
        {
            MainForm.Instance.ShowDownloadPatchChildForm();
        }

        private void  btnCancel_Click(Object sender, EventArgs e)
        {
            MainForm.Instance.ShowFailResultForUpdate(RetCode.UserCancelForUpdate);
        }

        private void NotificationForm_Load(object sender, EventArgs e)
        {
            // When PatchInfo is null, the panel keeps its designer text and the warning keeps the
            // visibility the constructor gave it.
            if (WorkObject.PatchInfo != null)
            {
                if (UpdateModeEnum.WERPatch == ConfigManager.UpdateMode)
                {
                    // WER patches are described without a severity.
                    this.descriptionPanel1.SetText(WorkObject.PatchInfo.Description, WorkObject.PatchInfo.Size, WorkObject.PatchInfo.ReleaseDate);
                }
                else
                {
                    this.descriptionPanel1.SetText(WorkObject.PatchInfo.Description, WorkObject.PatchInfo.Size, WorkObject.PatchInfo.ReleaseDate, WorkObject.PatchInfo.Severity);
                    // Only a case-insensitive "TRUE" shows the warning. For example, "true" or
                    // "True" show it, while "yes" hides it.
                    if (WorkObject.PatchInfo.LongTime.ToUpper() == "TRUE")
                    {
                        this.lbLongtimeWarning.Visible = true;
                    }
                    else
                    {
                        this.lbLongtimeWarning.Visible = false;
                    }
                }
            }

        }

    }
}
