using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace SMSEditor
{
    /// <summary>
    /// The main window. It shows one form at a time: the inbox, one message, a new message, or the
    /// settings when SettingsScreenView puts them inside this window; ContactsScreenView can put
    /// the contacts beside the new message. BTW_SMS shows one instance of it again and again, so
    /// there closing only hides it.
    /// </summary>
    public partial class BTW_SMS_Inbox : Window
    {
        public enum FormType
        {
            Inbox,
            Message,
            Create,
            Settings
        }

        /// <summary>
        /// Key of the background brush, also used by the dialogs this window owns.
        /// </summary>
        public static string sWindowBackgrund
        {
            get { return AppSettings.WindowBackground; }
        }

        /// <summary>
        /// A copy of the helper's last published list, so the helper's thread never changes what the
        /// inbox shows.
        /// </summary>
        public List<SMSMessage> listSMSMessage = new List<SMSMessage>();
        private SMSMessage currentMessage;
        private FormType currentForm = FormType.Inbox;

        private delegate void EmptyDelegate();

        public BTW_SMS_Inbox()
        {
            App.LogTrace(false, "+BTW_SMS_Inbox.BTW_SMS_Inbox");
            App.SetFlowDirection(this);
            InitializeComponent();
            Title = App.m_DeviceName;
            ApplySettings();
            CarrierTextBlock.Text = AppSettings.CarrierName;
            SignalTextBlock.Text = string.Format(App.GetResourceString("Signal_Strength"), AppSettings.PhoneSignalStrength);
            BatteryTextBlock.Text = string.Format(App.GetResourceString("Battery_Level"), AppSettings.BatteryLevel);
            // The new-message form reads the SMS contacts as soon as the user types, even before
            // the first download has brought any.
            Contact.GetAllContactLists("Default", listSMSMessage);

            // The helper raises its status and progress events without a null check, and AppInit
            // creates it, so they are attached first.
            BTW_SMS_EventHelper.SMSStatusBarStausEvent += BTW_SMS_EventHelper_SMSStatusBarStausEvent;
            BTW_SMS_EventHelper.SMSProgressBarEvent += BTW_SMS_EventHelper_SMSProgressBarEvent;
            BTW_SMS_EventHelper.SMSUpdatedMessageListEvent += BTW_SMS_EventHelper_SMSUpdatedMessageListEvent;
            BTW_SMS_EventHelper.SMSCarrierNameEvent += BTW_SMS_EventHelper_SMSCarrierNameEvent;
            BTW_SMS_EventHelper.SMSPhoneSignalStrengthEvent += BTW_SMS_EventHelper_SMSPhoneSignalStrengthEvent;
            BTW_SMS_EventHelper.SMSBatteryEvent += BTW_SMS_EventHelper_SMSBatteryEvent;

            // There is no device for the "FFFFFF" address, nor after a failed start.
            if (App.m_btwConfig != null)
            {
                App.AppInit();
            }
            App.LogTrace(false, "-BTW_SMS_Inbox.BTW_SMS_Inbox");
        }

        public BTW_SMS_Inbox(FormType formType)
            : this()
        {
            SetFormToOpen(formType);
        }

        /// <summary>
        /// A new message and the settings start from new controls, so they show current values.
        /// </summary>
        public void SetFormToOpen(FormType formType)
        {
            App.LogTrace(false, "+BTW_SMS_Inbox.SetFormToOpen " + formType);
            if (formType == FormType.Create)
            {
                CreateHost.Content = new CreateNewMessage_UsrCtrl(this);
                ContactsPanel.Visibility = Visibility.Collapsed;
            }
            else if (formType == FormType.Settings)
            {
                SettingsHost.Content = new Settings_UsrCtrl();
            }
            InboxPanel.Visibility = formType == FormType.Inbox ? Visibility.Visible : Visibility.Collapsed;
            MessagePanel.Visibility = formType == FormType.Message ? Visibility.Visible : Visibility.Collapsed;
            CreatePanel.Visibility = formType == FormType.Create ? Visibility.Visible : Visibility.Collapsed;
            SettingsPanel.Visibility = formType == FormType.Settings ? Visibility.Visible : Visibility.Collapsed;
            currentForm = formType;
            App.LogTrace(false, "-BTW_SMS_Inbox.SetFormToOpen");
        }

        /// <summary>
        /// Shows the contacts beside the new-message form, for ContactsScreenView Window_Inside_Main;
        /// a new list, so nothing is selected yet.
        /// </summary>
        public void ShowContactList()
        {
            App.LogTrace(false, "+BTW_SMS_Inbox.ShowContactList");
            ContactsHost.Content = new ContactList_UsrCtrl();
            ContactsPanel.Visibility = Visibility.Visible;
            App.LogTrace(false, "-BTW_SMS_Inbox.ShowContactList");
        }

        /// <summary>
        /// Position, size, background and the inbox rows (widths, tooltips, sort) follow AppSettings.
        /// </summary>
        private void ApplySettings()
        {
            Left = AppSettings.WindowLocationLeft;
            Top = AppSettings.WindowLocationTop;
            Width = AppSettings.WindowSizeWidth;
            Height = AppSettings.WindowSizeHeight;
            SetResourceReference(BackgroundProperty, sWindowBackgrund);
            ShowInbox();
        }

        private void PreserveWindowSettings()
        {
            if (AppSettings.EnablePreserveSettings)
            {
                AppSettings.WindowLocationLeft = Left;
                AppSettings.WindowLocationTop = Top;
                AppSettings.WindowSizeWidth = Width;
                AppSettings.WindowSizeHeight = Height;
            }
        }

        /// <summary>
        /// Setting the list again rebuilds the rows, which read their widths and tooltip setting when
        /// they are made.
        /// </summary>
        private void ShowInbox()
        {
            InboxListView.ItemsSource = null;
            InboxListView.ItemsSource = listSMSMessage;
            ICollectionView view = CollectionViewSource.GetDefaultView(listSMSMessage);
            view.SortDescriptions.Clear();
            string property = SortProperty(AppSettings.SortMessageLastHeaderClicked);
            if (property != null)
            {
                ListSortDirection direction = AppSettings.SortMessageLastDirection == ListSortDirection.Descending.ToString() ? ListSortDirection.Descending : ListSortDirection.Ascending;
                view.SortDescriptions.Add(new SortDescription(property, direction));
            }
        }

        /// <summary>
        /// Maps a column header's Tag, the value the settings' sort column also stores, to the
        /// SMSMessage property it shows; no header keeps the helper's newest-first order.
        /// </summary>
        private static string SortProperty(string header)
        {
            switch (header)
            {
                case "From":
                    return "Name";
                case "Received":
                    return "Received";
                case "Message":
                    return "Body";
                default:
                    return null;
            }
        }

        private void OpenMessage(SMSMessage message)
        {
            if (message == null)
            {
                return;
            }
            App.LogTrace(false, "+BTW_SMS_Inbox.OpenMessage " + message.ItemId);
            currentMessage = message;
            MessageView.ContactName.Text = message.Name;
            MessageView.ContactFrom.Text = message.From;
            MessageView.ContactDate.Text = message.Received.ToString();
            MessageView.ContactMessage.Text = message.Body;
            SetFormToOpen(FormType.Message);
            if (!message.Read)
            {
                BTW_SMS_EventHelper.ReadSMSMessage(int.Parse(message.ItemId));
            }
            App.LogTrace(false, "-BTW_SMS_Inbox.OpenMessage");
        }

        /// <summary>
        /// A hint shown in italics counts as an empty box.
        /// </summary>
        private static string TypedText(TextBox textBox, string hint)
        {
            if (textBox.FontStyle == FontStyles.Italic && textBox.Text == hint)
            {
                return string.Empty;
            }
            return textBox.Text;
        }

        #region WINDOWS EVENTS
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            PreserveWindowSettings();
            // BTW_SMS shows this window again with ShowDialog, which a closed window cannot do. As
            // the application's main window it closes, and the application exits.
            if (Application.Current.MainWindow != this)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void InboxButton_Click(object sender, RoutedEventArgs e)
        {
            SetFormToOpen(FormType.Inbox);
        }

        private void CreateButton_Click(object sender, RoutedEventArgs e)
        {
            SetFormToOpen(FormType.Create);
        }

        private void InboxHeader_Click(object sender, RoutedEventArgs e)
        {
            string header = ((Button)e.OriginalSource).Tag.ToString();
            // A second click on the same column turns the order around.
            if (AppSettings.SortMessageLastHeaderClicked == header && AppSettings.SortMessageLastDirection == ListSortDirection.Ascending.ToString())
            {
                AppSettings.SortMessageLastDirection = ListSortDirection.Descending.ToString();
            }
            else
            {
                AppSettings.SortMessageLastDirection = ListSortDirection.Ascending.ToString();
            }
            AppSettings.SortMessageLastHeaderClicked = header;
            ShowInbox();
        }

        private void InboxListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OpenMessage(InboxListView.SelectedItem as SMSMessage);
        }

        private void InboxListView_ButtonClick(object sender, RoutedEventArgs e)
        {
            FrameworkElement button = e.OriginalSource as FrameworkElement;
            if (button != null && button.Name == "MessageButton")
            {
                OpenMessage(button.DataContext as SMSMessage);
            }
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            SMSMessage message = null;
            if (currentForm == FormType.Message)
            {
                message = currentMessage;
            }
            else if (currentForm == FormType.Inbox)
            {
                message = InboxListView.SelectedItem as SMSMessage;
            }
            if (message == null)
            {
                return;
            }
            NotificationWindow notificationWindow = new NotificationWindow(this, App.GetResourceString("Delete_Title"), App.GetResourceString("Deleting_Message"), NotificationWindow.MessageNotificationWindowType.WaitingWindow,
                System.Drawing.SystemIcons.Information, BTW_SMS_EventHelper.SMSMessageStatus.MSG_STATUS_DELETING, NotificationWindow.CommandMethodType.Delete, new object[] { int.Parse(message.ItemId) });
            if (notificationWindow.ShowDialog() == true)
            {
                SetFormToOpen(FormType.Inbox);
            }
        }

        private void SendButton_Click(object sender, RoutedEventArgs e)
        {
            CreateNewMessage_UsrCtrl createNewMessage = (CreateNewMessage_UsrCtrl)CreateHost.Content;
            string to = TypedText(createNewMessage.CreateNewMessageToTextBox, createNewMessage.stringCreateNewMessageTo).Trim();
            string body = TypedText(createNewMessage.CreateNewMessageBodyTextBox, createNewMessage.stringCreateNewMessageBody);
            if (to.Length == 0 || body.Trim().Length == 0)
            {
                StatusTextBlock.Text = to.Length == 0 ? createNewMessage.stringCreateNewMessageTo : createNewMessage.stringCreateNewMessageBody;
                return;
            }
            NotificationWindow notificationWindow = new NotificationWindow(this, App.GetResourceString("Send_Title"), App.GetResourceString("Sending_Message"), NotificationWindow.MessageNotificationWindowType.WaitingWindow,
                System.Drawing.SystemIcons.Information, BTW_SMS_EventHelper.SMSMessageStatus.MSG_STATUS_SENDING, NotificationWindow.CommandMethodType.Send, new object[] { to, body });
            if (notificationWindow.ShowDialog() == true)
            {
                SetFormToOpen(FormType.Inbox);
            }
        }

        /// <summary>
        /// Opens the settings as CreateNewMessage_UsrCtrl opens the contacts: inside this window,
        /// borderless, or as a tool window for Window_Default and any other value.
        /// </summary>
        private void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
            PreserveWindowSettings();
            if (AppSettings.SettingsScreenView.Equals(App.GetResourceString("Window_Inside_Main")))
            {
                SetFormToOpen(FormType.Settings);
                return;
            }
            SettingsForm settingsForm = null;
            if (AppSettings.SettingsScreenView.Equals(App.GetResourceString("Window_None")))
                settingsForm = new SettingsForm(this, WindowStyle.None);
            else
                settingsForm = new SettingsForm(this, WindowStyle.ToolWindow);
            if (settingsForm.ShowDialog() == true)
            {
                ApplySettings();
            }
        }

        /// <summary>
        /// As ContactListForm's Done: the first contact picked goes into the To box.
        /// </summary>
        private void ContactsDoneButton_Click(object sender, RoutedEventArgs e)
        {
            List<Contact> selectedContacts = ((ContactList_UsrCtrl)ContactsHost.Content).SelectedContacts;
            if (selectedContacts.Count > 0)
            {
                CreateNewMessage_UsrCtrl createNewMessage = (CreateNewMessage_UsrCtrl)CreateHost.Content;
                createNewMessage.CreateNewMessageToTextBox.Text = selectedContacts[0].From;
                createNewMessage.CreateNewMessageToTextBox.Focus();
            }
            ContactsPanel.Visibility = Visibility.Collapsed;
        }

        private void ContactsCloseButton_Click(object sender, RoutedEventArgs e)
        {
            ContactsPanel.Visibility = Visibility.Collapsed;
        }

        private void SettingsApplyButton_Click(object sender, RoutedEventArgs e)
        {
            if (((Settings_UsrCtrl)SettingsHost.Content).SaveSettingsData())
            {
                ApplySettings();
                SetFormToOpen(FormType.Inbox);
            }
        }

        private void SettingsCloseButton_Click(object sender, RoutedEventArgs e)
        {
            SetFormToOpen(FormType.Inbox);
        }
        #endregion

        #region HELPER EVENTS
        // The helper raises these on the phone's callback thread too, so each update is marshalled
        // to this window's thread; Invoke makes the raising thread wait for it.

        void BTW_SMS_EventHelper_SMSUpdatedMessageListEvent(List<SMSMessage> smsMessageList)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new EmptyDelegate(delegate
            {
                listSMSMessage = new List<SMSMessage>(smsMessageList);
                Contact.GetAllContactLists("Default", listSMSMessage);
                ShowInbox();
            }));
        }

        void BTW_SMS_EventHelper_SMSStatusBarStausEvent(string str)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new EmptyDelegate(delegate
            {
                StatusTextBlock.Text = str;
            }));
        }

        void BTW_SMS_EventHelper_SMSProgressBarEvent(int value, int maxValue, bool visibility, string str)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new EmptyDelegate(delegate
            {
                InboxProgressBar.Maximum = maxValue;
                InboxProgressBar.Value = value;
                InboxProgressBar.Visibility = visibility ? Visibility.Visible : Visibility.Collapsed;
                ProgressTextBlock.Text = str;
            }));
        }

        void BTW_SMS_EventHelper_SMSCarrierNameEvent(string carrierName)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new EmptyDelegate(delegate
            {
                CarrierTextBlock.Text = carrierName;
            }));
        }

        void BTW_SMS_EventHelper_SMSPhoneSignalStrengthEvent(int value)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new EmptyDelegate(delegate
            {
                SignalTextBlock.Text = string.Format(App.GetResourceString("Signal_Strength"), value);
            }));
        }

        void BTW_SMS_EventHelper_SMSBatteryEvent(int value)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new EmptyDelegate(delegate
            {
                BatteryTextBlock.Text = string.Format(App.GetResourceString("Battery_Level"), value);
            }));
        }
        #endregion
    }
}
