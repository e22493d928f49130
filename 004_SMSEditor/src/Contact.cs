/*
 * Represents one phone contact (name, number and phone type) and builds contact lists from two
 * sources: the Outlook contacts folder through Office interop, and the senders of a list of SMS
 * messages. The public entry points start the work on a thread-pool thread by calling BeginInvoke
 * on a delegate bound to GetContactsFromList, which chooses the source by whether a message list
 * was passed. When a load finishes, its callback calls EndInvoke and raises
 * ContactListUpadateEvent with the list type and the result. It then stores the result in
 * contactsFromOutlook or contactsFromSMS. Callbacks run on the worker thread, so subscribers that
 * touch UI have to marshal to it themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Controls;
using System.Reflection;

namespace SMSEditor
{
    public class Contact
    {
        #region ENUM
        /// <summary>
        /// NotDefined is used for every contact taken from SMS messages; Home, Mobile and Work mark
        /// which Outlook phone field an entry came from.
        /// </summary>
        public enum ContactType { NotDefined, Home, Mobile, Work };
        #endregion

        #region Constructors

        /// <summary>
        /// Builds an empty contact of NotDefined type, which the loaders then fill through the
        /// properties.
        /// </summary>
        public Contact()
            : this(string.Empty, string.Empty)
        {
        }

        public Contact(string name, string from)
            : this(name, from, ContactType.NotDefined)
        {
        }

        public Contact(string name, string from, ContactType contactType)
        {
            App.LogTrace(false, "+Contact.Contact", false);
            Name = name;
            From = from;
            ContactPhoneType = contactType;
            App.LogTrace(false, "-Contact.Contact", false);
        }
        #endregion

        #region Property
        public string Name
        {
            get;
            set;
        }

        public string From
        {
            get;
            set;
        }

        public ContactType ContactPhoneType
        {
            get;
            set;
        }

        #endregion
        
        #region Static Data Members 

        /// <summary>
        /// Cached results, null until the matching load callback completes; each completed load
        /// replaces the whole list, assigned from the worker thread after subscribers have been
        /// notified.
        /// </summary>
        public static List<Contact> contactsFromSMS = null;

        public static List<Contact> contactsFromOutlook = null;

        #endregion

        #region Delegate
        /// <summary>
        /// Receives which source produced the list and the list itself, which can be empty or cut
        /// short when the loader logged an exception.
        /// </summary>
        public delegate void ContactListUpadateHanlder(ContactListType contactListType, List<Contact> contactList);

        /// <summary>
        /// Matches GetContactsFromList so one delegate type drives both loaders; BeginInvoke on it
        /// runs the call on a thread-pool thread.
        /// </summary>
        private delegate List<Contact> CasheContactsHanlder(
               string contactFolderName, List<SMSMessage> smsMessageList);
        #endregion


        /// <summary>
        /// Represents the contact list type
        /// </summary>
        public enum ContactListType
        {
            SMSMessage = 0,
            Outlook = 1,
        };

        #region EventHanlder

        private static ContactListUpadateHanlder contactListUpdateHandler;

        /// <summary>
        /// This is event where the Main Window will subscribe to when the list has been
        /// completely loaded.
        /// </summary>
        public static event ContactListUpadateHanlder ContactListUpadateEvent
        {
            // Synchronized on a static accessor locks on the type, so concurrent subscribe and
            // unsubscribe calls cannot lose a handler while the combined delegate is rebuilt.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                contactListUpdateHandler = contactListUpdateHandler + value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                contactListUpdateHandler = contactListUpdateHandler - value;
            }
        }



        #endregion   
   

        #region Contact List Retrieval Implementation  

        /// <summary>
        /// Gets the contact list from the outlook contact list.
        /// </summary>
        private static List<Contact> GetContactsFromOutlookList(string folderName)
        {                   
             App.LogTrace(false,"+Contact.GetContactsFromOutlookList",false);
            List<Contact> outlookContacts = null;
            object missingValue = System.Reflection.Missing.Value;
            try
            {
                Microsoft.Office.Interop.Outlook.MAPIFolder otlkContacts = null;
                // Created before interop starts, so any failure below still returns a list, empty
                // or partial, rather than null.
                outlookContacts = new List<Contact>();
                Microsoft.Office.Interop.Outlook._Application otlkObj = new Microsoft.Office.Interop.Outlook.ApplicationClass();
                // "Default" or an empty name selects Outlook's default contacts folder; any other
                // name is matched exactly against the direct subfolders of that default folder.
                if (folderName == "Default" || string.IsNullOrEmpty(folderName))
                {
                    // If the session has no folders, or no subfolder name matches below,
                    // otlkContacts stays null; reading its Items then throws, the exception is
                    // logged, and the empty list created above is returned.
                    if (otlkObj.Session.Folders.Count > 0)
                    {
                        otlkContacts = otlkObj.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
                    }
                }
                else
                {
                    Microsoft.Office.Interop.Outlook.MAPIFolder tempOtlkContacts = otlkObj.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
                    foreach (Microsoft.Office.Interop.Outlook.MAPIFolder tempFolder in tempOtlkContacts.Folders)
                    {
                        if (tempFolder.Name == folderName)
                        {
                            otlkContacts = tempFolder;
                            break;
                        }
                    }
                }                
                // Only contact items are read; distribution lists and other items in the folder
                // are skipped.
                foreach (Microsoft.Office.Interop.Outlook._ContactItem contactItem in otlkContacts.Items.OfType<Microsoft.Office.Interop.Outlook._ContactItem>())
                {
                    // Null name fields are replaced by empty strings before joining.
                    string firstName = contactItem.FirstName == null ? string.Empty : contactItem.FirstName;
                    string lastName = contactItem.LastName == null ? string.Empty : contactItem.LastName;
                    // Joined with a single space even when a part is missing, so a contact with
                    // only the first name "Ann" gets the name "Ann ".
                    string fullName = firstName + " " + lastName;

                    // Track which numbers were actually added, so the later duplicate checks
                    // compare only against entries already in the list.
                    bool hasAddedHomeNumber = false;
                    bool hasAddedMobileNumber = false;

                    // Numbers shorter than 10 characters are ignored; the length counts every
                    // character, including spaces and punctuation.
                    if (!string.IsNullOrEmpty(contactItem.HomeTelephoneNumber) && contactItem.HomeTelephoneNumber.Length >= 10)
                    {
                        Contact tempContact = new Contact();
                        tempContact.Name = fullName;
                        tempContact.From = contactItem.HomeTelephoneNumber;
                        tempContact.ContactPhoneType = ContactType.Home;

                        outlookContacts.Add(tempContact);
                        hasAddedHomeNumber = true;
                        tempContact = null;
                    }

                    if (!string.IsNullOrEmpty(contactItem.MobileTelephoneNumber) && contactItem.MobileTelephoneNumber.Length >= 10)
                    {
                        bool isDuplicate = false;

                        // Each Outlook item yields at most one entry per distinct number: with
                        // home and mobile both "0123456789", only the Home entry is added, and a
                        // business number equal to either added one is skipped too.
                        if (hasAddedHomeNumber && contactItem.MobileTelephoneNumber.Equals(contactItem.HomeTelephoneNumber))
                        {
                            isDuplicate = true;
                        }

                        if (!isDuplicate)
                        {
                            Contact tempContact = new Contact();
                            tempContact.Name = fullName;
                            tempContact.From = contactItem.MobileTelephoneNumber;
                            tempContact.ContactPhoneType = ContactType.Mobile;

                            outlookContacts.Add(tempContact);
                            hasAddedMobileNumber = true;
                            tempContact = null;
                        }
                    }

                    if (!string.IsNullOrEmpty(contactItem.BusinessTelephoneNumber) && contactItem.BusinessTelephoneNumber.Length >= 10)
                    {
                        bool isDuplicate = false;

                        // Compared as exact strings, so the same number written with different
                        // formatting counts as distinct.
                        if (hasAddedHomeNumber && contactItem.BusinessTelephoneNumber.Equals(contactItem.HomeTelephoneNumber))
                        {
                            isDuplicate = true;
                        }

                        if (hasAddedMobileNumber && contactItem.BusinessTelephoneNumber.Equals(contactItem.MobileTelephoneNumber))
                        {
                            isDuplicate = true;
                        }

                        if (!isDuplicate)
                        {
                            Contact tempContact = new Contact();
                            tempContact.Name = fullName;
                            tempContact.From = contactItem.BusinessTelephoneNumber;
                            tempContact.ContactPhoneType = ContactType.Work;

                            outlookContacts.Add(tempContact);
                            tempContact = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; callers get whatever was collected before the failure.
                App.LogTrace(true, ex.Message + Environment.NewLine + ex.StackTrace,false);
            }
             App.LogTrace(false,"-Contact.GetContactsFromOutlookList",false);
            return outlookContacts;
        }

        /// <summary>
        /// Get Contact List from the supplied list
        /// </summary>
        private static List<Contact> GetContactsFromSMSMessageList(List<SMSMessage> smsMessageList)
        {
           App.LogTrace(false,"+Contact.GetContactsFromSMSMessageList",false);
            List<Contact> smsContacts = null;
            try
            {
                // A null message list yields null here; GetContactsFromList never passes null,
                // since it sends that case to Outlook instead.
                if (smsMessageList != null)
                {
                    smsContacts = new List<Contact>();

                    foreach (SMSMessage smsmsgs in smsMessageList)
                    {
                        string name = smsmsgs.Name == null ? string.Empty : smsmsgs.Name;
                        // Messages without a sender number are skipped; a missing name becomes an
                        // empty string.
                        if (!string.IsNullOrEmpty(smsmsgs.From))
                        {
                            Contact tempContact = new Contact();
                            tempContact.Name = name;
                            tempContact.From = smsmsgs.From;
                            tempContact.ContactPhoneType = ContactType.NotDefined;

                            // Deduplicates on name, number and type together, so the same number
                            // seen with two different names gives two entries. The scan is linear
                            // per message, so the whole pass grows with the square of the distinct
                            // senders.
                            if (!smsContacts.Exists(delegate(Contact tempContact1)
                            {
                                if (tempContact1.Name == tempContact.Name &&
                                    tempContact1.From == tempContact.From &&
                                    tempContact1.ContactPhoneType == tempContact.ContactPhoneType)
                                {
                                    return true;
                                }
                                return false;
                            }))
                            {
                                smsContacts.Add(tempContact);
                            }

                            tempContact = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App.LogTrace(true, ex.Message + Environment.NewLine + ex.StackTrace,false);
            }
            App.LogTrace(false,"-Contact.GetContactsFromSMSMessageList",false);
            return smsContacts;
        }

        /// <summary>
        ///  Get Contact List. If contact List is null, then Get Outlook Contacts List.
        /// </summary>
        private static List<Contact> GetContactsFromList(string contactFolderName, List<SMSMessage> smsMessageList)
        {
            List<Contact> contactsList = new List<Contact>();
            contactsList.Clear();
            App.LogTrace(false, "+Contact.GetContactsFromList", false);
            // The message list alone chooses the source: null means Outlook with the given folder,
            // anything else means SMS senders, and the folder name is then ignored.
            if (smsMessageList == null)
            {
                contactsList = GetContactsFromOutlookList(contactFolderName);
            }
            else
            {
                contactsList = GetContactsFromSMSMessageList(smsMessageList);
            }
            App.LogTrace(false, "-Contact.GetContactsFromList", false);
            return contactsList;
        }

          #region Background Loading
                /// <summary>
        ///  This is a callback that will be invoked when the outlook contacts
        ///  have been loaded.
        /// </summary>
        private static void CallbackForGetContactsFromOutlook(IAsyncResult result)
        {
           App.LogTrace(false,"+Contact.CallbackForGetContactsFromOutlook",false); 
            // The delegate was passed as the async state so EndInvoke can be called on the same
            // instance; EndInvoke returns the list and would rethrow an exception escaping
            // GetContactsFromList.
            CasheContactsHanlder cc = (CasheContactsHanlder)result.AsyncState;
            List<Contact> outlookContacts = cc.EndInvoke(result);

            // notify the event that the contact list has been loaded.
            // Read once, so a subscriber removed on another thread meanwhile cannot leave it null.
            ContactListUpadateHanlder handler = contactListUpdateHandler;
            if (handler != null)
            {
                // Subscribers run before contactsFromOutlook is assigned, so inside the handler
                // the static field still holds the previous list; use the argument instead.
                handler(ContactListType.Outlook, outlookContacts);
            }
            contactsFromOutlook = outlookContacts;
           App.LogTrace(false,"-Contact.CallbackForGetContactsFromOutlook",false);
        }

        /// <summary>
        /// This is a callback that will be invoked when the SMSMessage's 
        /// contacts has been loaded.
        /// </summary>
        private static void CallbackForGetContactsFromSMSMessageList(IAsyncResult result)
        {
           App.LogTrace(false,"+Contact.CallbackForGetContactsFromSMSMessageList",false);
            CasheContactsHanlder cc = (CasheContactsHanlder)result.AsyncState;
            List<Contact> smsMessageContacts = cc.EndInvoke(result);

            // notify the event that the contact list has been loaded.
            ContactListUpadateHanlder handler = contactListUpdateHandler;
            if (handler != null)
            {
                // As in the Outlook callback, subscribers see the new list before contactsFromSMS
                // is updated.
                handler(ContactListType.SMSMessage, smsMessageContacts);
            }
            contactsFromSMS = smsMessageContacts;
           App.LogTrace(false,"-Contact.CallbackForGetContactsFromSMSMessageList",false);
        }

        /// <summary>
        ///Get Contacts From Outlook
        /// </summary>    
        private static void GetContactsFromOutlook(string contactFolderName)
        {
            CasheContactsHanlder cc = new CasheContactsHanlder(GetContactsFromList);
            // Passes null for the message list so GetContactsFromList takes the Outlook path; the
            // delegate itself goes in as state for the callback.
            cc.BeginInvoke(contactFolderName, null, new AsyncCallback(CallbackForGetContactsFromOutlook), cc);
        }

        /// <summary>
        ///  Get Contacts From SMS messages
        /// </summary>        
        private static void GetContactsFromSMSMessages(List<SMSMessage> smsMessageList)
        {
            CasheContactsHanlder cc = new CasheContactsHanlder(GetContactsFromList);
            // The folder name is empty and unused on this path; a null smsMessageList would
            // instead reach the Outlook loader with the default folder, and its result would still
            // be reported as ContactListType.SMSMessage.
            cc.BeginInvoke(string.Empty,smsMessageList, new AsyncCallback(CallbackForGetContactsFromSMSMessageList), cc);
        }

        #endregion

        #endregion

        #region Public Static Methods
        /// <summary>
        ///  Get Contacts from SMS messages and Outlook
        /// </summary>        
        public static void GetAllContactLists(string contactFolderName,List<SMSMessage> smsMessageList)
        {
           App.LogTrace(false,"+Contact.GetAllContactLists",false);
            // Outlook loading starts only when InsertOutlookContacts is set. Both loads run
            // concurrently, so their callbacks, and the two event notifications, can arrive in
            // either order.
            if (AppSettings.InsertOutlookContacts)
            {
                GetContactsFromOutlook(contactFolderName);
            }            
            GetContactsFromSMSMessages(smsMessageList);
           App.LogTrace(false,"-Contact.GetAllContactLists",false);
        }

        /// <summary>
        /// Get Outlook contacts
        /// </summary>
        public static void GetOutlookContacts(string contactFolderName)
        {
           App.LogTrace(false,"+Contact.GetOutlookContacts",false);
            // Unlike GetAllContactLists, this starts the Outlook load regardless of
            // InsertOutlookContacts.
            GetContactsFromOutlook(contactFolderName);
           App.LogTrace(false,"-Contact.GetOutlookContacts",false);
        }

        /// <summary>
        /// Get Contacts from SMS messages.
        /// </summary>
        public static void GetSMSMessagesContacts(List<SMSMessage> smsMessageList)
        {
           App.LogTrace(false,"+Contact.GetSMSMessagesContacts",false);
            // Returns at once; the result arrives later through ContactListUpadateEvent and
            // contactsFromSMS.
            GetContactsFromSMSMessages(smsMessageList);
           App.LogTrace(false,"-Contact.GetSMSMessagesContacts",false);
        }

        #endregion
   }
}
