/*
 * Edits a list of exception entries held in an observable collection that is bound to the list
 * view. Create fills that collection from ExceptionsLoader and binds it. The add button runs
 * ValidateInput on the name box before AddException writes the name into the shared
 * ExceptionSettings object and appends a row built from it. The delete button removes the selected
 * rows after a yes/no prompt. Edits reach ExceptionsInformer only when OkClick calls Apply, which
 * passes it the whole collection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Evritra.PowerManager.PWMUICtl;

namespace PWMUI
{
    public partial class ExceptionsPanel : UserControl, ISubWindowPanel2
    {
        /// <summary>
        /// Only its SelectedPath is read, to seed the file dialog's starting folder.
        /// </summary>
        System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        System.Windows.Forms.OpenFileDialog openFileDialog;
        /// <summary>
        /// One shared instance: each AddException overwrites its Name and Manual before building a
        /// row, and SetExceptionSettings can swap in another instance.
        /// </summary>
        ExceptionSettings _exceptionSettings = new ExceptionSettings();
        System.Collections.ObjectModel.ObservableCollection<ExceptionListData> _listData = new System.Collections.ObjectModel.ObservableCollection<ExceptionListData>();
        ExceptionsInformer _informer = new ExceptionsInformer();
        private bool _isNewAction = true;
        /// <summary>
        /// True only while the delete confirmation box is open.
        /// </summary>
        private bool isChildWindowPopup = false;

        public ExceptionsPanel()
        {
            InitializeComponent();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog.DefaultExt = "exe";
            this.openFileDialog.Filter = "exe files (*.exe)|*.exe";
            // Loads and binds the list before the panel is first shown.
            this.Refresh();
            nameTextBox.Focus();
        }

        internal void SetActionMode(bool isNewAction)
        {
            this._isNewAction = isNewAction;
        }

        internal void SetExceptionSettings(ExceptionSettings exceptionSettings)
        {
            this._exceptionSettings = exceptionSettings;
        }

        public ExceptionSettings GetExceptionSettings()
        {
            return this._exceptionSettings;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this._informer.Refresh();
        }

        /// <summary>
        /// Uses exact, case-sensitive string comparison, so "App.exe" and "app.exe" count as
        /// different names.
        /// </summary>
        private bool NameAlreadyExist(string name)
        {
            for (int i = 0; i < this._listData.Count; i++)
            {
                if (this._listData[i].Name == name) return true;
            }

            return false;
        }

        /// <summary>
        /// Call only after ValidateInput passes, because no name checks are done here. The row is
        /// built from the shared _exceptionSettings, so values set on it earlier carry over to
        /// later rows.
        /// </summary>
        public void AddException()
        {
            ExceptionListData newData = new ExceptionListData();
            try
            {
                this._exceptionSettings.Name = nameTextBox.Text;
                this._exceptionSettings.Manual = "true";
            }
            catch (Exception)
            {
            }
            newData.UpdateWithSettings(this._exceptionSettings);
            this._listData.Add(newData);
            // Clears the box so the next entry starts empty.
            nameTextBox.Text = null;
            if (this._listData.Count > 0)
            {
                delActionBtn.IsEnabled = true;
            }
        }

        /// <summary>
        /// Runs every check, even after one has failed. Any failure focuses the box, selects its
        /// text and makes the result false. Names may have 1 to 32 characters after trimming, must
        /// not contain quotes or slashes, and must not duplicate an existing row.
        /// </summary>
        public bool ValidateInput()
        {
            bool isValidateInput = true;

            // The trim is written back into the box, so "  tool.exe " is both checked and later
            // stored as "tool.exe".
            nameTextBox.Text = nameTextBox.Text.Trim();

            if (nameTextBox.Text.Length > 32)
            {
                nameTextBox.Focus();
                nameTextBox.SelectAll();
                isValidateInput = false;
            }

            if (string.Empty == nameTextBox.Text)
            {
                nameTextBox.Focus();
                nameTextBox.SelectAll();
                isValidateInput = false;
            }

            if (nameTextBox.Text.Contains("\"") ||
                nameTextBox.Text.Contains("'") ||
                nameTextBox.Text.Contains(@"\") ||
                nameTextBox.Text.Contains("/"))
            {
                nameTextBox.Focus();
                nameTextBox.SelectAll();
                isValidateInput = false;
            }

            if (NameAlreadyExist(nameTextBox.Text))
            {
                nameTextBox.Focus();
                nameTextBox.SelectAll();
                isValidateInput = false;
            }
            return isValidateInput;
        }

        private void exceptionListView_Loaded(object sender, RoutedEventArgs e)
        {
            if (this._listData.Count == 0)
            {
                delActionBtn.IsEnabled = false;
            }
        }

        public void Refresh()
        {
            Create();
        }

        public void Create()
        {
            ExceptionsLoader loader = new ExceptionsLoader();
            // Replaces the collection, so rows added or removed but not yet applied are discarded.
            this._listData = loader.GetExceptionListData();

            exceptionsListView.ItemsSource = this._listData;

            if (exceptionsListView.ItemContainerGenerator != null)
            {
                exceptionsListView.ItemContainerGenerator.StatusChanged += new EventHandler(this.OnListViewStatusChanged);
            }

            exceptionsListView.Loaded += new RoutedEventHandler(exceptionListView_Loaded);
        }

        private void OnListViewStatusChanged(object sender, EventArgs e)
        {
        }

        public bool OkClick()
        {
            Apply();
            return true;
        }

        public void CancelClick()
        {
        }

        public void addActionBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!ValidateInput())
                return;

            this.AddException();
        }

        private void browseActionBtn_Click(object sender, RoutedEventArgs e)
        {
            this.folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            this.openFileDialog.Filter = "exe files (*.exe)|*.exe";
            this.folderBrowserDialog.ShowNewFolderButton = false;
            this.openFileDialog.InitialDirectory = folderBrowserDialog.SelectedPath;
            this.openFileDialog.FileName = null;

            System.Windows.Forms.DialogResult result =
                this.openFileDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                string exceptionFileName = openFileDialog.FileName;
                // Keeps the text after the last backslash. For C:\Tools\run.exe, posSlash is 8 and
                // the box gets run.exe. With no backslash, LastIndexOf returns -1 and the whole
                // string is kept.
                int posSlash = exceptionFileName.Trim().LastIndexOf(@"\");
                exceptionFileName = exceptionFileName.Substring(posSlash + 1);
                nameTextBox.Text = exceptionFileName;
            }
        }

       
        private void delActionBtn_Click(object sender, RoutedEventArgs e)
        {
            // With no selection there is nothing to confirm or delete.
            if (exceptionsListView.SelectedItems.Count < 1)
                return;

            string title = (string)FindResource("CaptionPowerManager");
            string message = (string)FindResource("MessageConfirmExceptionDeletion");

            Evritra.PowerManager.PWMUICtl.Resource PWMRC = new Evritra.PowerManager.PWMUICtl.Resource();
            if (null != PWMRC)
            {
                this.isChildWindowPopup = true;
                if (false == PWMRC.ShowYesNoQuestionMessageBox(message))
                {
                    this.isChildWindowPopup = false;
                    return;
                }
                this.isChildWindowPopup = false;
            }

            // The selection is copied first because removing rows from _listData also changes
            // SelectedItems, which would break the enumeration.
            System.Collections.ObjectModel.ObservableCollection<ExceptionListData> selectedItems = new System.Collections.ObjectModel.ObservableCollection<ExceptionListData>();

            foreach (ExceptionListData item in this.exceptionsListView.SelectedItems)
            {
                selectedItems.Add(item);
            }

            foreach (ExceptionListData item in selectedItems)
            {
                _listData.Remove(item);
            }

            // Keeps delete disabled once the list is empty, matching the check made when the list
            // view loads.
            if (this._listData.Count == 0)
            {
                delActionBtn.IsEnabled = false;
            }
        }

        private void exceptionsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Passes every current row, unchanged ones included, not just the edits.
        /// </summary>
        public void Apply()
        {
            this._informer.Apply(this._listData);
        }
    }
}
