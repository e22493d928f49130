/*
 * Shows a contact picker whose look depends on the window style the caller passes: a borderless,
 * transparent window with a rounded border, or a standard resizable one. The constructor applies
 * the style, takes the owner's message list, builds the XAML content, styles it, sets tooltips
 * through Init and wires the buttons. Done copies the inner user control's selection into
 * SelectedContacts and reports true only when at least one contact was picked. Close always
 * reports false.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace SMSEditor
{
    /// <summary>
    /// Interaction logic for ContactListForm.xaml
    /// </summary>
    public partial class ContactListForm : Window
    {
        /// <summary>
        /// Set only by the Done button from the inner control's selection and null until then, so
        /// it is meaningful after the dialog returns true.
        /// </summary>
        public List<Contact> SelectedContacts;
        public Contact contact;
        /// <summary>
        /// Holds the same list reference as the owner's listSMSMessage when an owner is given, and
        /// stays null otherwise.
        /// </summary>
        private List<SMSMessage> listSMSMessage = null;
        private BTW_SMS_Inbox objBTW_SMS_Inbox;

        public ContactListForm(Window owner, WindowStyle windowStyle)
        {
            App.LogTrace(false, "+ContactListForm.ContactListForm", false);
            App.SetFlowDirection(this);
            // Every step runs in one try block, so an exception is logged and the remaining steps
            // are skipped, InitializeComponent and the button wiring included. This happens, for
            // example, when the cast fails because the owner is not a BTW_SMS_Inbox. The wait
            // cursor is reset either way.
            try
            {
                // WPF allows a transparent window only when WindowStyle is None, so transparency
                // and the grip resize mode are set in this branch alone. The transparent
                // background lets the rounded border drawn later define the window's visible
                // shape.
                if (windowStyle == WindowStyle.None)
                {
                    this.AllowsTransparency = true;
                    this.Background = Brushes.Transparent;
                    ResizeMode = System.Windows.ResizeMode.CanResizeWithGrip;
                    InvalidateVisual();
                }
                else
                {
                    ResizeMode = System.Windows.ResizeMode.CanResize;
                }
                WindowStyle = windowStyle;

                Owner = owner;
                this.Cursor = Cursors.Wait;

                this.Unloaded += new RoutedEventHandler(ContactListForm_Unloaded);
                this.Loaded += new RoutedEventHandler(ContactListForm_Loaded);

                if (Owner != null)
                {
                    objBTW_SMS_Inbox = (BTW_SMS_Inbox)Owner;
                    listSMSMessage = objBTW_SMS_Inbox.listSMSMessage;
                }

                // Named elements such as ContactListFormBorder exist only after this call, so all
                // styling of them must come after it.
                InitializeComponent();

                if (windowStyle == WindowStyle.None)
                {
                    ContactListFormBorder.Visibility = Visibility.Visible;
                    // The brush key is read from BTW_SMS_Inbox.sWindowBackgrund and looked up at
                    // application level. FindResource throws when a key is missing, which ends up
                    // in the catch below.
                    ContactListFormBorder.Background = (Brush)System.Windows.Application.Current.FindResource(BTW_SMS_Inbox.sWindowBackgrund);
                    ContactListFormBorder.BorderBrush = (Brush)System.Windows.Application.Current.FindResource("BTWBorderBrushSolidBrush");
                    ContactListFormBorder.BorderThickness = new Thickness(9);
                    ContactListFormBorder.CornerRadius = new CornerRadius(30);
                    // Auto sizing makes the first row as tall as its content.
                    ContactListMainGrid.RowDefinitions[0].Height = new GridLength(20, GridUnitType.Auto);
                    // The negative bottom margin lets the inner control extend 6 units past its
                    // cell, against 10 in the standard-window branch.
                    ContactList_UsrCtrl_InsideBorder.Margin = new Thickness(0, 0, 0, -6);
                }
                else
                {
                    ContactListDoneTextBlock.Foreground = Brushes.Black;
                    ContactListCloseTextBlock.Foreground = Brushes.Black;
                    ContactList_UsrCtrl_InsideBorder.Margin = new Thickness(0, 0, 0, -10);
                }
                InvalidateVisual();

                this.Init();
                this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // A left press anywhere starts DragMove, which is the only way to move the
                // borderless style since it has no title bar.
                this.MouseLeftButtonDown += new MouseButtonEventHandler(ContactListForm_MouseLeftButtonDown);

                this.ContactListCloseButton.Click += new RoutedEventHandler(ContactListCloseButton_Click);
                this.ContactListDoneButton.Click += new RoutedEventHandler(ContactListDoneButton_Click);
                this.ShowInTaskbar = false;
            }
            catch (Exception ex)
            {
                App.LogTrace(true, ex.Message + Environment.NewLine + ex.StackTrace, false);
            }
            finally
            {
                Cursor = null;
            }
            App.LogTrace(false, "-ContactListForm.ContactListForm", false);
        }

        #region WINDOWS EVENTS
        private void ContactListForm_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ContactListForm_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Picks one tooltip style from two settings: large-image or plain, each in a normal or
        /// default variant, giving four possible style keys. A single ToolTip instance is shared by
        /// both buttons.
        /// </summary>
        private void Init()
        {
            #region GUI

            App.LogTrace(false, "+ContactListForm.Init", false);
            //buttons and their tooltips
            if (AppSettings.EnableLargeImageToolTip == true)
            {
                ToolTip largeImageToolTipMiddleButton = new ToolTip();
                if (AppSettings.EnableNormalToolTip)
                {
                    largeImageToolTipMiddleButton.Style = (Style)FindResource("BTWNormalButtonToolTipStyle");
                }
                else
                {
                    largeImageToolTipMiddleButton.Style = (Style)FindResource("BTWButtonToolTipStyle");
                }
                ContactListDoneButton.ToolTip = largeImageToolTipMiddleButton;
                ContactListCloseButton.ToolTip = largeImageToolTipMiddleButton;
            }
            else
            {
                ToolTip simpleToolTip = new ToolTip();
                if (AppSettings.EnableNormalToolTip)
                {
                    simpleToolTip.Style = (Style)FindResource("BTWNormalToolTipStyle");
                }
                else
                {
                    simpleToolTip.Style = (Style)FindResource("BTWToolTipStyle");
                }
                ContactListDoneButton.ToolTip = simpleToolTip;
                ContactListCloseButton.ToolTip = simpleToolTip;
            }  
             App.LogTrace(false, "-ContactListForm.Init", false);
            #endregion
        }

        private void ContactListForm_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        #region CLIENT CONTROLS EVENTS
        //window client controls events
        private void ContactListDoneButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            App.LogTrace(false, "+ContactListForm.ContactListDoneButton_Click", false);
            // DialogResult becomes true only when the inner control exists and returns a non-null,
            // non-empty list. For example, one selected contact gives true, while an empty list or
            // null gives false. SelectedContacts still keeps whatever the control returned.
            if (ContactList_UsrCtrl_Inside != null)
            {
                SelectedContacts = ContactList_UsrCtrl_Inside.SelectedContacts;
                if (SelectedContacts != null)
                {
                    if (SelectedContacts.Count > 0)
                    {
                        DialogResult = true;
                    }
                    else
                    {
                        DialogResult = false;
                    }
                }
                else
                {
                    DialogResult = false;
                }
            }
            else
            {
                DialogResult = false;
            }
            App.LogTrace(false, "-ContactListForm.ContactListDoneButton_Click", false);
            // DialogResult is set before Close, so the caller's ShowDialog returns that value.
            this.Close();
        }

        private void ContactListCloseButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            App.LogTrace(false, "+ContactListForm.ContactListCloseButton_Click", false);
            DialogResult = false;
            App.LogTrace(false, "-ContactListForm.ContactListCloseButton_Click", false);
            this.Close();
        }
        #endregion

    }
}
