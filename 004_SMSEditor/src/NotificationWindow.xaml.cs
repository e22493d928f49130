/*
 * A WPF pop-up shows a message over a BTW_SMS_Inbox window, and the full constructor also runs a
 * timed SMS send or delete. When the window loads, a one-second DispatcherTimer appends cycling
 * dots to the message and runs the command on the tick that sees counter 3. It closes the window
 * when the counter reaches 50, or two counts after an SMS status event arrives. The status event
 * replaces the text and stops the dots. The last status received sets DialogResult, and
 * RemoveEvents detaches the timer and all handlers on close.
 */
namespace SMSEditor
{
    using System;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;

    public partial class NotificationWindow : Window
    {
        /// <summary>
        /// Created on first InitTimer call and stopped in StopTimer and RemoveEvents.
        /// </summary>
        private DispatcherTimer timer;
        /// <summary>
        /// Last status received; StopTimer reports success only when its name contains "COMPLETE".
        /// </summary>
        private BTW_SMS_EventHelper.SMSMessageStatus smsMessageStatus;
        private CommandMethodType commandMethodType;
        /// <summary>
        /// Tick counter, reset to 0 in InitTimer and incremented at the end of each tick.
        /// </summary>
        private int iRecentTime;
        /// <summary>
        /// Counter value at which the window closes: 50 at start, or two past the counter when a
        /// status event arrives.
        /// </summary>
        private int iStopTime;
        private int iMethodCallingTime;
        /// <summary>
        /// The three dot flags cycle so exactly one is true; the cycle starts with bOneDot.
        /// </summary>
        private bool bTwoDot;
        private bool bThreeDot;
        /// <summary>
        /// Cleared before the command runs, so the command runs at most once per window.
        /// </summary>
        private bool IsMethodNeedToCall = true;
        private bool IsProgressStringRequired = true;
        /// <summary>
        /// Send reads elements 0 and 1 as strings; Delete reads element 0 as an Int32.
        /// </summary>
        private object[] objArray = new object[2];
        /// <summary>
        /// Base text the dots are appended to, so each tick replaces the old dots instead of adding
        /// more.
        /// </summary>
        private string sNotificationMessage = string.Empty;
        private bool bOneDot = true;

        /// <summary>
        /// Only loads the XAML; no timer, command or events are wired.
        /// </summary>
        public NotificationWindow()
        {
            App.SetFlowDirection(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Positions the window against obj and shows message, but starts no timer and subscribes
        /// to nothing.
        /// </summary>
        public NotificationWindow(BTW_SMS_Inbox obj, MessageNotificationWindowType messageNotificationWindowType, string message)
        {
            App.SetFlowDirection(this);
            this.InitializeComponent();
            this.NotificationMessageTextBlock.Text = message;
            if (messageNotificationWindowType == MessageNotificationWindowType.Notification)
            {
                // Bottom-left placement: e.g. obj.Top 100, obj.Height 400, window Height 80 gives
                // Top 100+400-80-10 = 410.
                base.Left = obj.Left + 10.0;
                base.Top = (obj.Top + obj.Height) - base.Height;
                base.Top -= 10.0;
            }
            else
            {
                // Centres over obj: e.g. obj.Left 100, Width 400, window Width 200 gives Left
                // 100+200-100 = 200.
                base.Left = obj.Left + (obj.Width / 2.0);
                base.Left -= base.Width / 2.0;
                base.Top = obj.Top + (obj.Height / 2.0);
                base.Top -= base.Height / 2.0;
                this.NotificatioMessageBorder.CornerRadius = new CornerRadius(2.0);
                this.NotificatioMessageBorder.BorderThickness = new Thickness(2.0);
                this.ArrowLineGrid.Visibility = Visibility.Collapsed;
            }
        }

        public NotificationWindow(BTW_SMS_Inbox owner, string title, string message, MessageNotificationWindowType messageNotificationWindowType, Icon icon, BTW_SMS_EventHelper.SMSMessageStatus smsMessageStatus, CommandMethodType commandMethodType, object[] commandMethodParameters)
        {
            App.SetFlowDirection(this);
            this.smsMessageStatus = smsMessageStatus;
            this.InitializeComponent();
            base.Owner = owner;
            // Keeps the auto-sized window 10 units narrower than the owner.
            base.MaxWidth = owner.Width - 10.0;
            base.SizeToContent = SizeToContent.WidthAndHeight;
            base.ResizeMode = ResizeMode.NoResize;
            base.Title = title;
            base.ShowInTaskbar = false;
            // The Notification type keeps the XAML layout and sets no text here, so its text first
            // appears on the first tick as message plus dots.
            if (messageNotificationWindowType != MessageNotificationWindowType.Notification)
            {
                if (messageNotificationWindowType == MessageNotificationWindowType.Message)
                {
                    if (icon != null)
                    {
                        this.SetNotificatioMessageImage(icon);
                    }
                    base.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    this.NotificationMessageTextBlock.Text = message;
                    this.NotificatioMessageBorder.BorderThickness = new Thickness(2.0);
                    this.ArrowLineGrid.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // WaitingWindow also hides both buttons, so only the timer or a CloseWindow
                    // call can end it.
                    if (icon != null)
                    {
                        this.SetNotificatioMessageImage(icon);
                    }
                    base.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    this.NotificationMessageTextBlock.Text = message;
                    this.NotificatioMessageBorder.BorderThickness = new Thickness(2.0);
                    this.ArrowLineGrid.Visibility = Visibility.Collapsed;
                    this.NotificationWindowCloseButton.Visibility = Visibility.Collapsed;
                    this.NotificationWindowDoneButton.Visibility = Visibility.Collapsed;
                }
            }
            this.sNotificationMessage = message;
            this.NotificationWindowCloseButton.Click += new RoutedEventHandler(this.NotificationWindowCloseButton_Click);
            this.NotificationWindowDoneButton.Click += new RoutedEventHandler(this.NotificationWindowDoneButton_Click);
            // This static subscription keeps the window reachable until it is removed in
            // RemoveEvents, which also runs when the window is closed any other way.
            BTW_SMS_EventHelper.SMSMessageStatusEvent += new BTW_SMS_EventHelper.SMSMessageStatusHandler(this.BTW_SMS_EventHelper_SMSMessageStatusEvent);
            base.Closed += delegate { this.RemoveEvents(); };
            // The timer starts on Loaded, so the counting starts when the window is shown, not
            // when it is constructed.
            base.Loaded += new RoutedEventHandler(this.NotificationWindow_Loaded);
            // Keeps the caller's array reference; CallCommandMethod indexes it later.
            this.objArray = commandMethodParameters;
            this.commandMethodType = commandMethodType;
        }

        /// <summary>
        /// Status handler: Dispatcher.Invoke runs the update on the window's thread, where it shows
        /// str in full and stops the dots.
        /// </summary>
        private void BTW_SMS_EventHelper_SMSMessageStatusEvent(string str, BTW_SMS_EventHelper.SMSMessageStatus smsMessageStatus)
        {
            base.Dispatcher.Invoke(DispatcherPriority.Normal, new FreeDelegate(delegate {
                this.smsMessageStatus = smsMessageStatus;
                this.IsProgressStringRequired = false;
                this.UpdateNotificationMessage(str, true);
                // e.g. an event arriving when the counter is 7 sets the stop at 9, so the tick
                // that sees 9 closes the window.
                this.iStopTime = this.iRecentTime + 2;
            }));
        }

        /// <summary>
        /// Detaches handlers and stops the timer before closing; the Closed handler then calls
        /// RemoveEvents again.
        /// </summary>
        public void CloseWindow()
        {
            this.RemoveEvents();
            base.Close();
        }

        /// <summary>
        /// CommandMethodType.None runs nothing.
        /// </summary>
        private void CallCommandMethod()
        {
            if (this.commandMethodType == CommandMethodType.Send)
            {
                BTW_SMS_EventHelper.SendSMSMessage(this.objArray[0].ToString(), this.objArray[1].ToString());
            }
            else if (this.commandMethodType == CommandMethodType.Delete)
            {
                BTW_SMS_EventHelper.DeleteSMSMessage(Convert.ToInt32(this.objArray[0]));
            }
        }

        /// <summary>
        /// With start false nothing happens; with true the counters reset and the first tick fires
        /// one second later.
        /// </summary>
        private void InitTimer(bool start)
        {
            if (start)
            {
                if (this.timer == null)
                {
                    this.timer = new DispatcherTimer();
                }
                this.timer.Tick += new EventHandler(this.timer_Tick);
                this.timer.Interval = new TimeSpan(0, 0, 1);
                this.iRecentTime = 0;
                this.iMethodCallingTime = 3;
                this.iStopTime = 50;
                this.IsProgressStringRequired = true;
                this.timer.Start();
            }
        }

        private void NotificationWindowCloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false marks the dialog as cancelled.
            base.DialogResult = false;
            this.CloseWindow();
        }

        private void NotificationWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitTimer(true);
        }

        private void NotificationWindowDoneButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true marks the dialog as accepted.
            base.DialogResult = true;
            this.CloseWindow();
        }

        /// <summary>
        /// Shows " . ", " .. ", " ... " on successive calls and then starts the cycle over.
        /// </summary>
        private void ProgressDots()
        {
            if (this.bOneDot)
            {
                this.UpdateNotificationMessage(" . ", false);
                this.bOneDot = false;
                this.bTwoDot = true;
                this.bThreeDot = false;
            }
            else if (this.bTwoDot)
            {
                this.UpdateNotificationMessage(" .. ", false);
                this.bOneDot = false;
                this.bTwoDot = false;
                this.bThreeDot = true;
            }
            else if (this.bThreeDot)
            {
                this.UpdateNotificationMessage(" ... ", false);
                this.bOneDot = true;
                this.bTwoDot = false;
                this.bThreeDot = false;
            }
        }

        /// <summary>
        /// Stops the timer and removes the button handlers and the static status subscription.
        /// </summary>
        private void RemoveEvents()
        {
            // The timer stops with the window, so it does not tick on after the close.
            if (this.timer != null)
            {
                this.timer.Stop();
            }
            this.NotificationWindowCloseButton.Click -= new RoutedEventHandler(this.NotificationWindowCloseButton_Click);
            this.NotificationWindowDoneButton.Click -= new RoutedEventHandler(this.NotificationWindowDoneButton_Click);
            BTW_SMS_EventHelper.SMSMessageStatusEvent -= new BTW_SMS_EventHelper.SMSMessageStatusHandler(this.BTW_SMS_EventHelper_SMSMessageStatusEvent);
        }

        private void SetNotificatioMessageImage(Icon icon)
        {
            // Turns the Win32 icon handle into a WPF bitmap; Int32Rect.Empty takes the whole icon.
            BitmapSource source = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            this.NotificatioMessageImage.Width = 30.0;
            this.NotificatioMessageImage.Source = source;
        }

        /// <summary>
        /// Closes the window and sets DialogResult from the last status: a name containing
        /// "COMPLETE" gives true, any other gives false, including the status passed to the
        /// constructor if no event came.
        /// </summary>
        private void StopTimer()
        {
            this.timer.Stop();
            if (this.smsMessageStatus.ToString().Contains("COMPLETE"))
            {
                base.DialogResult = true;
            }
            else
            {
                base.DialogResult = false;
            }
            this.CloseWindow();
        }

        /// <summary>
        /// Each tick runs in this order: dots, the one-time command, the stop check, then the
        /// counter increment.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // An exception skips the rest of the tick, including the increment, and the timer
            // keeps running.
            try
            {
                if (this.IsProgressStringRequired)
                {
                    this.ProgressDots();
                }
                // The first tick sees counter 0, so the command runs on the fourth tick, about
                // four seconds after load.
                if ((this.iRecentTime >= this.iMethodCallingTime) && this.IsMethodNeedToCall)
                {
                    this.IsMethodNeedToCall = false;
                    this.CallCommandMethod();
                }
                // With no status event this is the tick that sees 50, about 51 seconds after load.
                if (this.iRecentTime >= this.iStopTime)
                {
                    this.StopTimer();
                }
                this.iRecentTime++;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Null or empty str leaves the text unchanged; otherwise str either replaces the text or
        /// is appended to the stored base message.
        /// </summary>
        private void UpdateNotificationMessage(string str, bool IsReplaceWholeString)
        {
            if (!string.IsNullOrEmpty(str))
            {
                if (IsReplaceWholeString)
                {
                    this.NotificationMessageTextBlock.Text = str;
                }
                else
                {
                    this.NotificationMessageTextBlock.Text = this.sNotificationMessage + str;
                }
            }
        }

        /// <summary>
        /// Parameterless delegate type passed to Dispatcher.Invoke.
        /// </summary>
        private delegate void FreeDelegate();

        /// <summary>
        /// Selects what CallCommandMethod runs on the tick that sees counter 3.
        /// </summary>
        public enum CommandMethodType
        {
            None,
            Send,
            Delete
        }

        /// <summary>
        /// Notification keeps the arrow and buttons; Message centres the window and hides the
        /// arrow; WaitingWindow also hides both buttons.
        /// </summary>
        public enum MessageNotificationWindowType
        {
            Message,
            Notification,
            WaitingWindow
        }
    }
}
