/*
 * Runs the form for writing a new message: a recipient box with a drop-down of matching contacts,
 * a picker button, and a body box with a character counter. Both text boxes show a localized
 * placeholder in italics while empty and unfocused, and italic text equal to the placeholder is
 * what marks a box as holding no real input. Typing in the recipient box filters
 * Contact.contactsFromSMS into the combo box, and the Down key moves focus into that list.
 * Choosing an entry, or a contact from the picker, writes its From value back into the recipient
 * box. The body handler keeps the text at iMessageMaxLength characters by cutting off the rest,
 * and it updates the remaining-characters counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Resources;
using System.Windows.Input;
using System.Windows.Threading;
using System.Net.Mail;

namespace SMSEditor
{
    /// <summary>
    /// Interaction logic for CreateNewMessage_UsrCtrl.xaml
    /// </summary>
    public partial class CreateNewMessage_UsrCtrl : UserControl
    {
        /// <summary>
        /// Body length limit: the counter counts down from this value, and any text longer than it
        /// is cut back to it.
        /// </summary>
        private int iMessageMaxLength = 160;
        /// <summary>
        /// Placeholder for the recipient box; it only counts as a placeholder while the box is also
        /// italic, so a typed entry with the same words is kept.
        /// </summary>
        public string stringCreateNewMessageTo = App.GetResourceString("Type_Address");
        public string stringCreateNewMessageBody = App.GetResourceString("Type_Send_Message");
        /// <summary>
        /// Owner passed to ContactListForm. It is cast to BTW_SMS_Inbox when the contact list is
        /// shown inside the main window.
        /// </summary>
        private Window WindowOwner;
        /// <summary>
        /// Position of the focused combo item during arrow-key moves.
        /// </summary>
        private int iCurrentIndex;
        /// <summary>
        /// Position at the last arrow-key check; -1 means none. It is reset to -1 each time the
        /// suggestion list changes.
        /// </summary>
        private int iPreviousIndex = -1;

        public CreateNewMessage_UsrCtrl(Window owner)
        {
            App.LogTrace(false, "+CreateNewMessage_UsrCtrl.CreateNewMessage_UsrCtrl", false);
            this.WindowOwner = owner;

            InitializeComponent();
            this.CreateNewMessageBodyTextBox.TextChanged += new TextChangedEventHandler(CreateNewMessageBodyTextBox_TextChanged);
            this.CreateNewMessageBodyTextBox.GotFocus += new RoutedEventHandler(CreateNewMessageBodyTextBox_GotFocus);
            this.CreateNewMessageBodyTextBox.LostFocus += new RoutedEventHandler(CreateNewMessageBodyTextBox_LostFocus);
            this.CreateNewMessageToTextBox.GotFocus += new RoutedEventHandler(CreateNewMessageToTextBox_GotFocus);
            this.CreateNewMessageToTextBox.LostFocus += new RoutedEventHandler(CreateNewMessageToTextBox_LostFocus);
            this.CreateNewMessageToButton.Click += new RoutedEventHandler(CreateNewMessageToButton_Click);
            // The list starts with every contact. Recipient edits then replace it with a filtered
            // list or null.
            this.CreateNewMessageToComboBox.ItemsSource = Contact.contactsFromSMS;
            // Not focusable until the Down key in the recipient box enables it, so the list does
            // not take focus by itself.
            this.CreateNewMessageToComboBox.Focusable = false;
            this.CreateNewMessageToComboBox.SelectionChanged += new SelectionChangedEventHandler(CreateNewMessageToComboBox_SelectionChanged);
            this.CreateNewMessageToTextBox.TextChanged += new TextChangedEventHandler(CreateNewMessageToTextBox_TextChanged);
            this.CreateNewMessageToTextBox.KeyUp += new KeyEventHandler(CreateNewMessageToTextBox_KeyUp);
            App.LogTrace(false, "-CreateNewMessage_UsrCtrl.CreateNewMessage_UsrCtrl", false);
        }

        /// <summary>
        /// Sends focus back to the recipient box when an arrow key leaves the index unchanged. With
        /// the first item focused, the first key-up finds iPreviousIndex at -1 and stores 0; a
        /// further Up stays at 0, matches, and returns focus to the text box.
        /// </summary>
        private void OnComboBoxItem_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            ComboBoxItem comboBoxItemTemp = (ComboBoxItem)sender;
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                if (comboBoxItemTemp != null)
                {
                    // The item's Content is the bound Contact, so IndexOf gives its place in the
                    // list.
                    iCurrentIndex = this.CreateNewMessageToComboBox.Items.IndexOf(comboBoxItemTemp.Content);
                    if (iPreviousIndex == iCurrentIndex)
                    {
                        this.CreateNewMessageToComboBox.Focusable = false;
                        this.CreateNewMessageToTextBox.Focus();
                    }
                    if (iCurrentIndex == 0)
                        iPreviousIndex = 0;
                }
            }
        }

        private void CreateNewMessageToTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                // After a filter with no match the source is null, so Down leaves focus in the
                // text box.
                if (this.CreateNewMessageToComboBox.ItemsSource != null)
                {
                    this.CreateNewMessageToComboBox.Focusable = true;
                    this.CreateNewMessageToComboBox.Focus();
                }
            }
        }

        private void CreateNewMessageToTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Setting the placeholder on LostFocus also changes the text, so the placeholder runs
            // through this filter as well.
            if (this.CreateNewMessageToTextBox.Text != string.Empty)
            {
                List<Contact> ListContactsTemp = new List<Contact>();
                // Substring match on From with string.Contains, which compares ordinally and
                // case-sensitively; typing "06" keeps every contact whose From contains "06".
                ListContactsTemp = Contact.contactsFromSMS.FindAll(TempContact => TempContact.From.Contains(this.CreateNewMessageToTextBox.Text));
                if (ListContactsTemp.Count > 0)
                {
                    this.CreateNewMessageToComboBox.ItemsSource = null;
                    this.CreateNewMessageToComboBox.ItemsSource = ListContactsTemp;
                    // A new list starts the arrow-key return check afresh.
                    iPreviousIndex = -1;
                    this.CreateNewMessageToComboBox.IsDropDownOpen = true;
                    return;
                }
                else
                {
                    this.CreateNewMessageToComboBox.ItemsSource = null;
                    this.CreateNewMessageToComboBox.IsDropDownOpen = false;
                    iPreviousIndex = -1;
                    return;
                }

            }
            else
            {
                this.CreateNewMessageToComboBox.ItemsSource = null;
                this.CreateNewMessageToComboBox.IsDropDownOpen = false;
                iPreviousIndex = -1;
            }
        }

        private void CreateNewMessageToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.CreateNewMessageToComboBox.SelectedItem != null)
            {
                // Writing From into the recipient box raises its TextChanged. That filters again
                // on the full value, leaving the contacts whose From contains the chosen one.
                if (!string.IsNullOrEmpty(this.CreateNewMessageToComboBox.SelectedItem.ToString()))
                {
                    Contact contactTemp = ((Contact)this.CreateNewMessageToComboBox.SelectedItem);
                    if (contactTemp != null)
                        this.CreateNewMessageToTextBox.Text = contactTemp.From.ToString();
                }
            }
        }

        void CreateNewMessageToButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            App.LogTrace(false, "+CreateNewMessage_UsrCtrl.CreateNewMessageToButton_Click", false);
            // Three cases by setting: Window_Inside_Main asks the owner to show its list,
            // Window_None opens a borderless dialog, and any other value opens a tool-window
            // dialog.
            if (!AppSettings.ContactsScreenView.Equals(App.GetResourceString("Window_Inside_Main")))
            {
                ContactListForm contactFormTemp = null;
                if (AppSettings.ContactsScreenView.Equals(App.GetResourceString("Window_None")))
                    contactFormTemp = new ContactListForm(this.WindowOwner, WindowStyle.None);
                else if (AppSettings.ContactsScreenView.Equals(App.GetResourceString("Window_Default")))
                    contactFormTemp = new ContactListForm(this.WindowOwner, WindowStyle.ToolWindow);
                else
                    contactFormTemp = new ContactListForm(this.WindowOwner, WindowStyle.ToolWindow);   // Pour les autres cas

                // Only a true dialog result fills the box, and only the first selected contact is
                // used.
                if ((bool)contactFormTemp.ShowDialog())
                {
                    this.CreateNewMessageToTextBox.Text = contactFormTemp.SelectedContacts[0].From;
                    this.CreateNewMessageToTextBox.Focus();
                }
            }
            else
            {
                // The main window shows the contact list beside this form.
                ((BTW_SMS_Inbox)this.WindowOwner).ShowContactList();
            }
            App.LogTrace(false, "-CreateNewMessage_UsrCtrl.CreateNewMessageToButton_Click", false);
        }

        private void CreateNewMessageToTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // The placeholder is put back when the box is empty, or when it already holds the
            // italic placeholder.
            if ((this.CreateNewMessageToTextBox.Text.Length <= 0) ||
                ((this.CreateNewMessageToTextBox.Text == this.stringCreateNewMessageTo) && (this.CreateNewMessageToTextBox.FontStyle == FontStyles.Italic)))
            {
                // Font style is set before the text so that the resulting TextChanged already sees
                // italic text.
                this.CreateNewMessageToTextBox.FontStyle = FontStyles.Italic;
                this.CreateNewMessageToTextBox.Text = stringCreateNewMessageTo;
            }
        }

        private void CreateNewMessageToTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Only the italic placeholder is cleared. The font becomes Normal in every case so
            // that typed text is not italic.
            if ((this.CreateNewMessageToTextBox.Text == this.stringCreateNewMessageTo) &&
                (this.CreateNewMessageToTextBox.FontStyle == FontStyles.Italic))
            {
                this.CreateNewMessageToTextBox.Text = string.Empty;
            }
            this.CreateNewMessageToTextBox.FontStyle = FontStyles.Normal;
        }

        private void CreateNewMessageBodyTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same placeholder rule as the recipient box, using the body placeholder.
            if ((this.CreateNewMessageBodyTextBox.Text.Length <= 0) ||
                ((this.CreateNewMessageBodyTextBox.Text == this.stringCreateNewMessageBody) && (this.CreateNewMessageBodyTextBox.FontStyle == FontStyles.Italic)))
            {
                // Italic must be set before the text: TextChanged then recognises the placeholder
                // and shows the full count instead of subtracting its length.
                this.CreateNewMessageBodyTextBox.FontStyle = FontStyles.Italic;
                this.CreateNewMessageBodyTextBox.Text = stringCreateNewMessageBody;
            }
        }

        private void CreateNewMessageBodyTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if ((this.CreateNewMessageBodyTextBox.Text == this.stringCreateNewMessageBody) &&
                (this.CreateNewMessageBodyTextBox.FontStyle == FontStyles.Italic))
            {
                // Clearing while still italic makes TextChanged see length 0 and show the full
                // count.
                this.CreateNewMessageBodyTextBox.Text = string.Empty;
            }
            this.CreateNewMessageBodyTextBox.FontStyle = FontStyles.Normal;
        }


        /// <summary>
        /// The counter shows characters left out of the limit. With the limit at 160, an empty body
        /// or the placeholder shows 160/160, a 10-character body 150/160, and a 160-character body
        /// 0/160.
        /// </summary>
        private void CreateNewMessageBodyTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The length includes the placeholder, so the placeholder is told apart from real text
            // by its italic style further down.
            int iTbCharCount = this.CreateNewMessageBodyTextBox.Text.Length;
            if (iTbCharCount <= 0)
            {
                this.CreateNewMessageLengthTextBlock.Text = string.Format("{0}/{0}", this.iMessageMaxLength);
            }
            else if (iTbCharCount < this.iMessageMaxLength)
            {
                // if bebian texto de referencia //
                if ((this.CreateNewMessageBodyTextBox.Text == this.stringCreateNewMessageBody) &&
                    (this.CreateNewMessageBodyTextBox.FontStyle == FontStyles.Italic))
                {
                    this.CreateNewMessageLengthTextBlock.Text = string.Format("{0}/{0}", this.iMessageMaxLength);
                }
                // En caso contrario //
                else
                    this.CreateNewMessageLengthTextBlock.Text = string.Format("{0}/{1}", this.iMessageMaxLength - iTbCharCount, this.iMessageMaxLength);
            }
            else if (iTbCharCount == this.iMessageMaxLength)
            {
                // Exactly at the limit the counter shows 0/160.
                this.CreateNewMessageLengthTextBlock.Text = string.Format("{0}/{1}", this.iMessageMaxLength - iTbCharCount, this.iMessageMaxLength);
            }
            else
            {
                // Over the limit the text is cut to its first iMessageMaxLength characters. That
                // assignment raises TextChanged again, which lands in the equal branch; pasting
                // 170 characters leaves 160 and shows 0/160.
                this.CreateNewMessageBodyTextBox.Text = this.CreateNewMessageBodyTextBox.Text.Substring(0, this.iMessageMaxLength);
            }
        }

        private void CreateNewMessageToTextBox_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }


    }

}
