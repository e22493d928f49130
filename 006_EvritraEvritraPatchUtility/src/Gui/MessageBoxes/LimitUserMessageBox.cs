/*
 * Fixed error dialog with a single OK button that closes it. The constructor draws the system
 * error icon at 32x32, and OnLoad takes the caption and window icon from ConfigManager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;

namespace Evritra.EvritraPatchUtility.Gui.MessageBoxes
{
    public partial class LimitUserMessageBox : Form
    {

        public LimitUserMessageBox()
        {
            InitializeComponent();

            Icon tempIcon = new Icon(SystemIcons.Error, 32, 32);
            pbError.Image = tempIcon.ToBitmap();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Text = ConfigManager.Title;
            this.Icon = ConfigManager.Icon;
        }
    }
}
