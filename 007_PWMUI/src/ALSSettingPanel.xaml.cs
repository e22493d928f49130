/*
 * Shows a slider preset to the value passed in; the caller reads the chosen offset back through
 * GetAlsOffset, and OkClick always accepts, so nothing is saved by this panel itself.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Security.Principal;

namespace PWMUI
{
    /// <summary>
    /// Interaction logic for ALSSettingPanel.xaml
    /// </summary>
    public partial class ALSSettingPanel : UserControl, ISubWindowPanel2
    {
        public ALSSettingPanel(int iAlsValueFromReg)
        {
            InitializeComponent();
            AlsOffsetSlider.Value = iAlsValueFromReg;
        }

        public int GetAlsOffset()
        {
            // The cast truncates any fractional slider value toward zero, so 4.9 becomes 4.
            return (int)AlsOffsetSlider.Value;
        }

        public bool OkClick()
        {
            return true;
        }

        public void CancelClick()
        {
        }
    }
};
