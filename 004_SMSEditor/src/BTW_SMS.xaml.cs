using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace SMSEditor
{
    public partial class BTW_SMS : Window
    {
        protected DispatcherTimer Timer;
        private BTW_SMS_Inbox WindowInbox;

        private delegate void EmptyDelegate();

        /// <summary>
        /// The inbox window is created up front, so both button handlers reuse this one instance
        /// instead of building a new one per click.
        /// </summary>
        public BTW_SMS()
        {
            InitializeComponent();
            WindowInbox = new BTW_SMS_Inbox();
            // These are static events, so callbacks can arrive whether or not this window is
            // shown.
            BTW_SMS_EventHelper.SMSUnReadMessageCountEvent += BTW_SMS_EventHelper_SMSUnReadMessageCountEvent;
            App.MAPStateCallBackEvent += App_MAPStateCallBackEvent;
        }

        private void SetSMSConnectButtonContent(string str, Visibility enumVisibility)
        {
            if (SMSConnectButton != null)
            {
                SMSConnectButton.Content = str.Trim();
                SMSConnectButton.Visibility = enumVisibility;
            }
        }

        private void SetSMSContent(string str, Visibility enumVisibility)
        {
            // Invoke is synchronous: the raising thread waits until the UI thread has updated the
            // button.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new EmptyDelegate(delegate
            {
                SetSMSConnectButtonContent(str, enumVisibility);
            }));
        }

        /// <summary>
        /// Any non-zero Status brings the Connect button back, so the user can reconnect after the
        /// link changes state.
        /// </summary>
        void App_MAPStateCallBackEvent(long bda, uint cod, string strBdName, int Handle, int Status, object userData)
        {
            if (Status == 0)
            {
                return;
            }
            SetSMSContent(App.GetResourceString("Connect"), Visibility.Visible);
        }

        void BTW_SMS_EventHelper_SMSUnReadMessageCountEvent(int count)
        {
            InvokeChangeUnReadMessageCountLabel(count);
        }

        private void InvokeChangeUnReadMessageCountLabel(int count)
        {
            // The count can be raised off the UI thread, so the label update is marshalled through
            // the Dispatcher.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new EmptyDelegate(delegate
            {
                ChangeUnReadMessageCountLabel(count);
            }));
        }

        private void ChangeUnReadMessageCountLabel(int count)
        {
            SMSUnReadMessageCountLabel.Content = count;
        }

        private void SMSCreateMessageButton_Click(object sender, RoutedEventArgs e)
        {
            if (WindowInbox == null)
            {
                WindowInbox = new BTW_SMS_Inbox(BTW_SMS_Inbox.FormType.Create);
            }
            else
            {
                // Reusing the inbox window means the form type must be reset before each show.
                WindowInbox.SetFormToOpen(BTW_SMS_Inbox.FormType.Create);
            }
            WindowInbox.ShowDialog();
        }

        private void SMSInboxMessageButton_Click(object sender, RoutedEventArgs e)
        {
            if (WindowInbox == null)
            {
                WindowInbox = new BTW_SMS_Inbox();
            }
            WindowInbox.ShowDialog();
        }

        private void Window_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With the StartupUri set in App.xaml ("BTW_SMS_Inbox.xaml"), this check is true
            // because that name contains "BTW_SMS".
            if (Application.Current.StartupUri.OriginalString.Contains("BTW_SMS"))
            {
                // Saves 0, the opposite of the 1 saved after a successful connect, before dropping
                // the link.
                App.m_btwConfig.MAPSaveConfig(0);
                App.SMSMAPDisconnect();
            }
            this.Close();
            // A right-click anywhere ends the whole process, including any open inbox dialog.
            Environment.Exit(0);
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetClock();
            Timer = new DispatcherTimer();
            // The tick is not aligned to the minute, so the shown time can lag the real time by up
            // to one minute.
            Timer.Interval = new TimeSpan(0, 1, 0);
            Timer.Tick += Timer_Tick;
            Timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            SetClock();
        }

        private void SetClock()
        {
            lblTime.Text = DateTime.Now.ToShortTimeString();
        }

        private void SMSConnectButton_Click(object sender, RoutedEventArgs e)
        {
            // The button acts only while it shows the Connect text. On a failed connect it stays
            // visible for another try.
            if (SMSConnectButton.Content.ToString() == App.GetResourceString("Connect"))
            {
                if (App.SMSMAPConnect(this))
                {
                    App.m_btwConfig.MAPSaveConfig(1);
                    SMSConnectButton.Visibility = Visibility.Hidden;
                }
            }
        }
    }
}
