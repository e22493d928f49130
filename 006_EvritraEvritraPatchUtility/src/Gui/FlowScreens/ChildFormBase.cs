using System.Windows.Forms;

namespace Evritra.EvritraPatchUtility.Gui.FlowScreens
{
    /// <summary>
    /// Base of the flow screens. A screen is a borderless form that is not top-level: MainForm
    /// places it in its client area and shows one screen at a time. A screen does its work in
    /// Load, which runs the first time it is shown.
    /// </summary>
    public class ChildFormBase : Form
    {
        public ChildFormBase()
        {
            this.TopLevel = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
        }
    }
}
