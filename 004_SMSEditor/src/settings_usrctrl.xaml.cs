/*
 * Binds the application settings held in the static AppSettings class to the controls of a tabbed
 * settings screen. When the control loads, each boolean setting checks one radio button of its
 * Enable/Disable pair, numeric sizes and positions are written as text, and string settings select
 * the matching combo box entry. SaveSettingsData reverses that mapping into AppSettings and then
 * calls AppSettings.SetAppConfig to persist it, reporting any failure as false instead of
 * throwing. The two combo helpers convert between a stored string and a list index, and the size
 * handler keeps the four tab grids 28 units narrower than the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Configuration;
using System.Management;
using System.Diagnostics;
using MessageBox = System.Windows.MessageBox;

namespace SMSEditor
{
    /// <summary>
    /// Interaction logic for Settings_UsrCtrl.xaml
    /// </summary>
    public partial class Settings_UsrCtrl : System.Windows.Controls.UserControl
    {
        public Settings_UsrCtrl()
        {
            App.LogTrace(false, "+Settings_UsrCtrl.Settings_UsrCtrl");

            InitializeComponent();

            // The controls are filled on Loaded, so each time the control is loaded they show the
            // current AppSettings values.
            this.Loaded += new RoutedEventHandler(Settings_UsrCtrl_Loaded);
            // Switching tabs reapplies the grid widths through the size handler.
            SettingsTabControl.SelectionChanged += new SelectionChangedEventHandler(SettingsTabControl_SelectionChanged);

            this.SizeChanged += new SizeChangedEventHandler(Settings_UsrCtrl_SizeChanged);

            App.LogTrace(false, "-Settings_UsrCtrl.Settings_UsrCtrl");
        }

        private void Settings_UsrCtrl_Loaded(Object sender, RoutedEventArgs e)
        {
            App.LogTrace(false, "+Settings_UsrCtrl.Settings_UsrCtrl_Loaded");

            // Only the button that matches the setting is checked here; saving reads only the
            // Enable button of each pair and treats anything else as false.
            if (AppSettings.EnableAnimation)
                SettingsAnimationEnableRadioButton.IsChecked = true;
            else
                SettingsAnimationDisableRadioButton.IsChecked = true;

            if (AppSettings.EnableLargeImageToolTip)
                SettingsImageToolTipEnableRadioButton.IsChecked = true;
            else
                SettingsImageToolTipDisableRadioButton.IsChecked = true;

            if (AppSettings.EnableListViewItemToolTip)
                SettingsInboxMessageToolTipEnableRadioButton.IsChecked = true;
            else
                SettingsInboxMessageToolTipDisableRadioButton.IsChecked = true;

            if (AppSettings.InsertOutlookContacts)
                SettingsInsertOutlookContactsEnableRadioButton.IsChecked = true;
            else
                SettingsInsertOutlookContactsDisableRadioButton.IsChecked = true;

            if (AppSettings.EnablePreserveSettings)
                SettingsPreserveEnableRadioButton.IsChecked = true;
            else
                SettingsPreserveDisableRadioButton.IsChecked = true;

            SettingsInboxMessageFromColumnTextBox.Text = AppSettings.GridViewFromColumnWidth.ToString();
            SettingsInboxMessageReceivedColumnTextBox.Text = AppSettings.GridViewReceivedColumnWidth.ToString();
            SettingsInboxMessageMessageColumnTextBox.Text = AppSettings.GridViewMessageColumnWidth.ToString();

            SettingsLeftLocationTextBox.Text = AppSettings.WindowLocationLeft.ToString();
            SettingsTopLocationTextBox.Text = AppSettings.WindowLocationTop.ToString();
            SettingsWidthSizeTextBox.Text = AppSettings.WindowSizeWidth.ToString();
            SettingsHeightSizeTextBox.Text = AppSettings.WindowSizeHeight.ToString();

            // A stored string that matches no entry yields -1, which leaves the combo box with no
            // selection.
            SettingsBackgroundComboBox.SelectedIndex = FindItemIndexInComboxBox(SettingsBackgroundComboBox, AppSettings.WindowBackground);
            SettingsContactScreenViewComboBox.SelectedIndex = FindItemIndexInComboxBox(SettingsContactScreenViewComboBox, AppSettings.ContactsScreenView);
            SettingsSettingsScreenViewComboBox.SelectedIndex = FindItemIndexInComboxBox(SettingsSettingsScreenViewComboBox, AppSettings.SettingsScreenView);
            SettingsSortingColumnComboBox.SelectedIndex = FindItemIndexInComboxBox(SettingsSortingColumnComboBox, AppSettings.SortMessageLastHeaderClicked);
            SettingsSortingDirectionComboBox.SelectedIndex = FindItemIndexInComboxBox(SettingsSortingDirectionComboBox, AppSettings.SortMessageLastDirection);
            App.LogTrace(false, "-Settings_UsrCtrl.Settings_UsrCtrl_Loaded");
        }

        // Save the data for Settings TAB.
        public bool SaveSettingsData()
        {
            App.LogTrace(false, "+Settings_UsrCtrl.SaveSettingsData");
            try
            {
                // Values are copied into AppSettings before SetAppConfig persists them. If a
                // conversion throws part way, the settings assigned before it stay changed in
                // memory and this call persists nothing.
                SaveSettingsDataInVariables();
                AppSettings.SetAppConfig();
                App.LogTrace(false, "-Settings_UsrCtrl.SaveSettingsData");
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the conversions or from SetAppConfig is logged with its stack
                // trace and reported to the caller as false.
                App.LogTrace(true, ex.Message + Environment.NewLine + ex.StackTrace);
                App.LogTrace(false, "-Settings_UsrCtrl.SaveSettingsData");
                return false;
            }
        }

        // save the ser value in variables;
        private void SaveSettingsDataInVariables()
        {
            App.LogTrace(false, "+Settings_UsrCtrl.SaveSettingsDataInVariables");

            // Each flag becomes true only when its Enable button is checked; .Value throws
            // InvalidOperationException if IsChecked is null, and the caller's catch turns that
            // into a false result.
            if (SettingsPreserveEnableRadioButton.IsChecked.Value)
                AppSettings.EnablePreserveSettings = true;
            else
                AppSettings.EnablePreserveSettings = false;

            if (SettingsAnimationEnableRadioButton.IsChecked.Value)
                AppSettings.EnableAnimation = true;
            else
                AppSettings.EnableAnimation = false;

            if (SettingsImageToolTipEnableRadioButton.IsChecked.Value)
                AppSettings.EnableLargeImageToolTip = true;
            else
                AppSettings.EnableLargeImageToolTip = false;

            if (SettingsInboxMessageToolTipEnableRadioButton.IsChecked.Value)
                AppSettings.EnableListViewItemToolTip = true;
            else
                AppSettings.EnableListViewItemToolTip = false;

            if (SettingsInsertOutlookContactsEnableRadioButton.IsChecked.Value)
                AppSettings.InsertOutlookContacts = true;
            else
                AppSettings.InsertOutlookContacts = false;            

            AppSettings.GridViewFromColumnWidth = Convert.ToDouble(SettingsInboxMessageFromColumnTextBox.Text);
            AppSettings.GridViewReceivedColumnWidth = Convert.ToDouble(SettingsInboxMessageReceivedColumnTextBox.Text);
            AppSettings.GridViewMessageColumnWidth = Convert.ToDouble(SettingsInboxMessageMessageColumnTextBox.Text);

            AppSettings.WindowLocationLeft = Convert.ToDouble(SettingsLeftLocationTextBox.Text);
            AppSettings.WindowLocationTop = Convert.ToDouble(SettingsTopLocationTextBox.Text);
            AppSettings.WindowSizeWidth = Convert.ToDouble(SettingsWidthSizeTextBox.Text);
            AppSettings.WindowSizeHeight = Convert.ToDouble(SettingsHeightSizeTextBox.Text);

            // The selected index maps back to the entry's Tag or text. With no selection the index
            // is -1 and the stored value becomes an empty string.
            AppSettings.WindowBackground = FindItemInComboxBox(SettingsBackgroundComboBox,SettingsBackgroundComboBox.SelectedIndex);
            AppSettings.ContactsScreenView = FindItemInComboxBox(SettingsContactScreenViewComboBox,SettingsContactScreenViewComboBox.SelectedIndex);
            AppSettings.SettingsScreenView = FindItemInComboxBox(SettingsSettingsScreenViewComboBox,SettingsSettingsScreenViewComboBox.SelectedIndex);
            AppSettings.SortMessageLastHeaderClicked = FindItemInComboxBox(SettingsSortingColumnComboBox,SettingsSortingColumnComboBox.SelectedIndex);
            AppSettings.SortMessageLastDirection = FindItemInComboxBox(SettingsSortingDirectionComboBox,SettingsSortingDirectionComboBox.SelectedIndex);
            App.LogTrace(false, "-Settings_UsrCtrl.SaveSettingsDataInVariables");
        }

        // Find the index of the item in in combobox - used in Setting UserControl
        private int FindItemIndexInComboxBox(ComboBox comboBox, string str)
        {
            App.LogTrace(false, "+Settings_UsrCtrl.FindItemIndexInComboxBox");
            // Stays -1 when no entry matches or when the scan throws, so callers read -1 as no
            // match.
            int indexOfItem = -1;
            try
            {
                // Every entry must be a ComboBoxItem; any other item makes the foreach cast throw,
                // which is caught and gives -1, as does a null Tag or Content.
                foreach (ComboBoxItem item in comboBox.Items)
                {
                    // Entries whose content is a StackPanel are matched by their Tag, since the
                    // panel's ToString would give a type name rather than a value; plain entries
                    // compare their text content.
                    if (item.Content.GetType() == typeof(StackPanel))
                    {
                        if (item.Tag.ToString() == str)
                        {
                            // The break keeps the first entry whose key equals str when several
                            // share it.
                            indexOfItem = comboBox.Items.IndexOf(item);
                            break;
                        }
                    }
                    else
                    {
                        if (item.Content.ToString() == str)
                        {
                            indexOfItem = comboBox.Items.IndexOf(item);
                            break;
                        }
                    }                    
                }
                App.LogTrace(false, "-Settings_UsrCtrl.FindItemIndexInComboxBox");
                return indexOfItem;
            }
            catch (Exception ex)
            {
                App.LogTrace(true, ex.Message + Environment.NewLine + ex.StackTrace);
                App.LogTrace(false, "-Settings_UsrCtrl.FindItemIndexInComboxBox");
                return indexOfItem;
            }
        }

        // Find the string of the item in comboBox using the index - used in Setting UserControl.
        private string FindItemInComboxBox(ComboBox comboBox, int indexOfItem)
        {
            App.LogTrace(false, "+Settings_UsrCtrl.FindItemIndexInComboxBox");
            string str = string.Empty;
            try
            {
                // An index of -1 or one past the end makes Items[] throw
                // ArgumentOutOfRangeException, which the catch turns into an empty string.
                ComboBoxItem comboBoxItem = (ComboBoxItem)comboBox.Items[indexOfItem] ;
                // Uses the same Tag-or-text rule as FindItemIndexInComboxBox, so a value saved
                // here is found again on the next load.
                if (comboBoxItem.Content.GetType() == typeof(StackPanel))
                {
                    str = comboBoxItem.Tag.ToString();
                }
                else
                {
                    str = comboBoxItem.Content.ToString();
                }
                App.LogTrace(false, "-Settings_UsrCtrl.FindItemIndexInComboxBox");
                return str;
            }
            catch (Exception ex)
            {
                App.LogTrace(true, ex.Message + Environment.NewLine + ex.StackTrace);
                App.LogTrace(false, "-Settings_UsrCtrl.FindItemIndexInComboxBox");
                return str;
            }
        }

        private void Settings_UsrCtrl_SizeChanged(Object sender, SizeChangedEventArgs e)
        {
            // Each grid gets the control's Width less 28, e.g. a Width of 600 gives 572. It reads
            // Width, the assigned value, rather than the rendered ActualWidth.
            GeneralGrid.Width = this.Width - 28;
            InboxGeneralGrid.Width = this.Width - 28;
            ContactsGrid.Width = this.Width - 28;
            SettingsGrid.Width = this.Width - 28;
        }

        private void SettingsTabControl_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // The size handler reads neither argument, so null is passed for the size event
            // arguments.
            Settings_UsrCtrl_SizeChanged(sender, null);
        }
    }

}
