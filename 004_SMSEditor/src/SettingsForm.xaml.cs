/*
 * Shows a settings window built the same way as the contact picker. The constructor chooses a
 * borderless transparent look or a standard resizable one, takes the owner's message list, builds
 * the XAML content, sets tooltips and wires the Apply and Close buttons. Apply asks the inner
 * settings control to save and uses its success as the dialog result, while Close reports false. A
 * SizeChanged handler keeps the main grid and the inner control matched to the window width.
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
    /// Interaction logic for SettingsForm.xaml
    /// </summary>
    public partial class SettingsForm : Window
    {
        /// <summary>
        /// Holds the same list reference as the owner's listSMSMessage when an owner is given, and
        /// stays null otherwise.
        /// </summary>
        private List<SMSMessage> listSMSMessage = null;
        private BTW_SMS_Inbox objBTW_SMS_Inbox;

        public SettingsForm(Window owner, WindowStyle windowStyle)
        {
            App.LogTrace(false, "+SettingsForm.SettingsForm", false);
            App.SetFlowDirection(this);
            // An exception inside this block is logged and the rest of the block is skipped. The
            // SizeChanged handler is still attached, because it is added after the try.
            try
            {
                // WPF permits transparency only with WindowStyle None, so it is enabled in this
                // branch alone.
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

                this.Owner = owner;
                this.Cursor = Cursors.Wait;

                this.Unloaded += new RoutedEventHandler(SettingsForm_Unloaded);
                this.Loaded += new RoutedEventHandler(SettingsForm_Loaded);

                if (this.Owner != null)
                {
                    objBTW_SMS_Inbox = (BTW_SMS_Inbox)Owner;
                    listSMSMessage = objBTW_SMS_Inbox.listSMSMessage;
                }

                // Named elements can be used only after this call.
                InitializeComponent();

                if (windowStyle == WindowStyle.None)
                {
                    SettingsFormBorder.Visibility = Visibility.Visible;
                    SettingsFormBorder.Background = (Brush)System.Windows.Application.Current.FindResource(BTW_SMS_Inbox.sWindowBackgrund);
                    SettingsFormBorder.BorderBrush = (Brush)System.Windows.Application.Current.FindResource("BTWBorderBrushSolidBrush");
                    SettingsFormBorder.BorderThickness = new Thickness(9);
                    SettingsFormBorder.CornerRadius = new CornerRadius(30);
                    SettingsMainGrid.RowDefinitions[0].Height = new GridLength(20, GridUnitType.Auto);
                    Settings_UsrCtrl_InsideBorder.Margin = new Thickness(0, 0, 0, -6);

                }
                else
                {
                    // In the standard window the button captions turn black and the inner
                    // control's bottom margin becomes -10 instead of -6.
                    ContactListDoneTextBlock.Foreground = Brushes.Black;
                    ContactListCloseTextBlock.Foreground = Brushes.Black;
                    Settings_UsrCtrl_InsideBorder.Margin = new Thickness(0, 0, 0, -10);
                }
                InvalidateVisual();


                this.Init();
                this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                this.MouseLeftButtonDown += new MouseButtonEventHandler(SettingsForm_MouseLeftButtonDown);
                this.SettingsApplyButton.Click += new RoutedEventHandler(SettingsApplyButton_Click);
                this.SettingsCloseButton.Click += new RoutedEventHandler(SettingsCloseButton_Click);
            }
            catch (Exception ex)
            {
                App.LogTrace(true, ex.Message + Environment.NewLine + ex.StackTrace, false);
            }
            finally
            {
                Cursor = null;
            }
            App.LogTrace(false, "-SettingsForm.SettingsForm", false);
            // Attached at the end of construction, so the first layout resize already fits the
            // grid to the window.
            this.SizeChanged += new SizeChangedEventHandler(SettingsForm_SizeChanged);
        }

        /// <summary>
        /// Lets the window be dragged by a left press on any part of it.
        /// </summary>
        private void SettingsForm_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        #region CLIENT CONTROLS EVENTS
        //window client controls events

        private void SettingsCloseButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            App.LogTrace(false, "+SettingsForm.SettingsCloseButton_Click", false);
            DialogResult = false;
            App.LogTrace(false, "-SettingsForm.SettingsCloseButton_Click", false);
            this.Close();
        }




        private void SettingsApplyButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            App.LogTrace(false, "+SettingsForm.SettingsApplyButton_Click", false);
            if (Settings_UsrCtrl_Inside != null)
            {
                // SaveSettingsData decides the result: true when it reports success, and false
                // when it fails or the inner control is missing. The window closes in every case.
                if (Settings_UsrCtrl_Inside.SaveSettingsData())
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
            App.LogTrace(false, "-SettingsForm.SettingsApplyButton_Click", false);
            this.Close();
        }
        #endregion

        #region WINDOWS EVENTS
        /// <summary>
        /// Fits the grid to the window and the inner control to the grid. Before the first layout
        /// pass ActualWidth is 0, so the declared Width is used instead. Example: an ActualWidth of
        /// 600 gives a grid 582 wide and an inner control 564 wide.
        /// </summary>
        private void SettingsForm_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            double gridWidth;
            if (this.ActualWidth == 0)
            {
                gridWidth = this.Width - 18;
            }
            else
            {
                gridWidth = this.ActualWidth - 18;
            }
            SettingsMainGrid.Width = gridWidth;
            Settings_UsrCtrl_Inside.Width = gridWidth - 18;
        }

        private void SettingsForm_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void SettingsForm_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Unlike the contact picker, only EnableLargeImageToolTip is consulted here, choosing
        /// between two style keys. One ToolTip instance serves both buttons.
        /// </summary>
        private void Init()
        {
            #region GUI

            //buttons and their tooltips
            App.LogTrace(false, "+SettingsForm.Init", false);
            if (AppSettings.EnableLargeImageToolTip == true)
            {
                ToolTip largeImageToolTipMiddleButton = new ToolTip();
                largeImageToolTipMiddleButton.Style = (Style)FindResource("BTWButtonToolTipStyle");

                SettingsApplyButton.ToolTip = largeImageToolTipMiddleButton;
                SettingsCloseButton.ToolTip = largeImageToolTipMiddleButton;
            }
            else
            {
                ToolTip simpleToolTip = new ToolTip();
                simpleToolTip.Style = (Style)FindResource("BTWToolTipStyle");
                SettingsApplyButton.ToolTip = simpleToolTip;
                SettingsCloseButton.ToolTip = simpleToolTip;
            }
            App.LogTrace(false, "-SettingsForm.Init", false);
            #endregion
        }

    }
}
