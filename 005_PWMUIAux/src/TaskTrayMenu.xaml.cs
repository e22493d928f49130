using System;
using System.Windows;
using Evritra.PowerManager.PWMUICtl;

namespace PWMUIAux
{
    /// <summary>
    /// The power manager's tray menu (window "PMTaskTrayMenu"): battery charge, the Battery
    /// Stretch and Performance Stretch switches, help and about, all from the control library.
    /// It needs no Application: an installer's custom action hosts it.
    /// </summary>
    public partial class TaskTrayMenu : Window
    {
        private bool windowIsClosedImmediately;
        private bool isClosing;
        private Action<PWMUICtlDll> chosenAction;

        public TaskTrayMenu()
        {
            InitializeComponent();
            RefreshMenu();
        }

        /// <summary>
        /// Set before Show: the window is created and closed again at once.
        /// </summary>
        public bool WindowIsClosedImmediately
        {
            get { return windowIsClosedImmediately; }
            set { windowIsClosedImmediately = value; }
        }

        public new void Show()
        {
            base.Show();
            if (windowIsClosedImmediately)
                Close();
        }

        /// <summary>
        /// Shows the menu by the tray until an item is chosen or the menu loses the focus, then
        /// carries out Help or About once the menu is gone.
        /// </summary>
        public void ShowMenu()
        {
            ShowDialog();
            if (chosenAction != null)
            {
                using (PWMUICtlDll dll = new PWMUICtlDll())
                    chosenAction(dll);
            }
        }

        private void RefreshMenu()
        {
            using (Battery battery = new Battery(BatteryNo.total))
                batteryText.Text = battery.IsInstalled ? battery.RemainingPercent.Text + "  " + battery.Status.Text : battery.Status.Text;
            using (BatteryStretch batteryStretch = new BatteryStretch())
            {
                batteryStretchItem.Visibility = batteryStretch.IsCapable() ? Visibility.Visible : Visibility.Collapsed;
                batteryStretchItem.Header = batteryStretch.GetStatus();
                batteryStretchItem.IsChecked = batteryStretch.IsEnable();
            }
            using (PerformanceStretch performanceStretch = new PerformanceStretch())
            {
                performanceStretchItem.Visibility = performanceStretch.IsCapable() ? Visibility.Visible : Visibility.Collapsed;
                performanceStretchItem.IsChecked = performanceStretch.IsEnabled();
            }
        }

        /// <summary>
        /// The size is known once laid out; the menu sits in the corner above the tray.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Rect workArea = SystemParameters.WorkArea;
            Left = workArea.Right - ActualWidth;
            Top = workArea.Bottom - ActualHeight;
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            if (!isClosing)
                Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            isClosing = true;
        }

        private void BatteryStretch_Click(object sender, RoutedEventArgs e)
        {
            using (BatteryStretch batteryStretch = new BatteryStretch())
            {
                if (batteryStretch.IsEnable())
                    batteryStretch.Disable();
                else
                    batteryStretch.Enable();
            }
            Close();
        }

        private void PerformanceStretch_Click(object sender, RoutedEventArgs e)
        {
            using (PerformanceStretch performanceStretch = new PerformanceStretch())
            {
                if (performanceStretch.IsEnabled())
                    performanceStretch.Disable();
                else
                    performanceStretch.Enable();
            }
            Close();
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            chosenAction = dll => dll.ShowHelpFile();
            Close();
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            chosenAction = dll => dll.ShowAboutDialog();
            Close();
        }
    }
}
