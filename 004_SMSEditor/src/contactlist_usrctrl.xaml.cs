/*
 * Shows contacts in recent, Outlook and phone lists and collects the contacts the user picks from
 * any of them into SelectedContacts. The constructor fills the recent and Outlook lists from the
 * static collections on Contact, then subscribes to Contact.ContactListUpadateEvent so that later
 * reloads replace a list's ItemsSource through the UI dispatcher. Each selection handler appends
 * to the shared SelectedContacts list, and only Init empties it, so a caller reads the list after
 * picking and calls Init before the next round.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Media.Effects;

namespace SMSEditor
{
    /// <summary>
    /// Interaction logic for ContactList_UsrCtrl.xaml
    /// </summary>
    public partial class ContactList_UsrCtrl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// All three selection handlers append to this list and only Init empties it, so selecting
        /// the same contact twice stores it twice.
        /// </summary>
        public List<Contact> SelectedContacts = new List<Contact>();

        public ContactList_UsrCtrl()
        {
            App.LogTrace(false, "+ContactList_UsrCtrl.ContactList_UsrCtrl");

            InitializeComponent();

            // The Outlook tab is made visible only when this setting is on; otherwise it keeps the
            // visibility set in markup.
            if (AppSettings.InsertOutlookContacts)
                OutlookContactTabItem.Visibility = Visibility.Visible;

            // The first contents come from the static Contact collections, and later changes
            // arrive through the event subscribed below.
            UpadteOutlookContactList(Contact.contactsFromOutlook);
            UpadteRecentContactList(Contact.contactsFromSMS);

            RecentContactList.SelectionChanged += new SelectionChangedEventHandler(RecentContactList_SelectionChanged);
            OutlookContactList.SelectionChanged += new SelectionChangedEventHandler(OutlookContactList_SelectionChanged);
            PhoneContactList.SelectionChanged += new SelectionChangedEventHandler(PhoneContactList_SelectionChanged);
            Contact.ContactListUpadateEvent += new Contact.ContactListUpadateHanlder(Contact_ContactListUpadateEvent);

            App.LogTrace(false, "-ContactList_UsrCtrl.ContactList_UsrCtrl");
        }

        public void Init()
        {
            App.LogTrace(false, "+ContactList_UsrCtrl.Init");
            SelectedContacts.Clear();
            App.LogTrace(false, "-ContactList_UsrCtrl.Init");
        }

        private void PhoneContactList_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            App.LogTrace(false, "+ContactList_UsrCtrl.PhoneContactList_SelectionChanged");
            // SelectedItem is null when the selection is cleared, so only an actual pick is added.
            if (PhoneContactList.SelectedItem != null)
                SelectedContacts.Add((Contact)PhoneContactList.SelectedItem);
            App.LogTrace(false, "-ContactList_UsrCtrl.PhoneContactList_SelectionChanged");
        }

        private void OutlookContactList_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            App.LogTrace(false, "+ContactList_UsrCtrl.OutlookContactList_SelectionChanged");
            if (OutlookContactList.SelectedItem != null)
                SelectedContacts.Add((Contact)OutlookContactList.SelectedItem);
            App.LogTrace(false, "-ContactList_UsrCtrl.OutlookContactList_SelectionChanged");
        }

        private void RecentContactList_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            App.LogTrace(false, "+ContactList_UsrCtrl.RecentContactList_SelectionChanged");
            if (RecentContactList.SelectedItem != null)
                SelectedContacts.Add((Contact)RecentContactList.SelectedItem);
            App.LogTrace(false, "-ContactList_UsrCtrl.RecentContactList_SelectionChanged");
        }

        /// <summary>
        /// Only SMSMessage (the Recent tab) and Outlook updates are handled. Any other list type is
        /// ignored.
        /// </summary>
        private void Contact_ContactListUpadateEvent(Contact.ContactListType contactListType, List<Contact> contactList)
        {
            if (contactListType == Contact.ContactListType.SMSMessage)
                UpadteRecentContactList(contactList);

            if (contactListType == Contact.ContactListType.Outlook)
                UpadteOutlookContactList(contactList);
        }

        /// <summary>
        /// This parameterless delegate type lets the lambdas below be passed to Dispatcher.Invoke,
        /// which takes a Delegate rather than a bare lambda.
        /// </summary>
        private delegate void FreeDelegate();

        private void UpadteRecentContactList(List<Contact> contactList)
        {
            // Invoke runs the assignment synchronously on the control's UI thread, so the update
            // event can be raised from a worker thread without touching the list control from that
            // thread.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, (FreeDelegate)(() =>
            {
                RecentContactList.ItemsSource = contactList;
            }));
        }

        private void UpadteOutlookContactList(List<Contact> contactList)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, (FreeDelegate)(() =>
            {
                OutlookContactList.ItemsSource = contactList;
            }));
        }
    }

}
