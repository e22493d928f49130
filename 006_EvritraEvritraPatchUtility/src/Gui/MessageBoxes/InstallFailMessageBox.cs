/*
 * Error dialog closed by its OK button. The constructor draws a 32x32 system error icon into the
 * picture box, and OnLoad takes the window title and icon from ConfigManager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Util;

namespace Evritra.EvritraPatchUtility.Gui.MessageBoxes
{
    public partial class InstallFailMessageBox : Form
    {
        public InstallFailMessageBox()
        {
            InitializeComponent();
            Icon errorIcon = new Icon(SystemIcons.Error, 32, 32);
            pbError.Image = errorIcon.ToBitmap();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Text = ConfigManager.Title;
            this.Icon = ConfigManager.Icon;
        }
    }
}
