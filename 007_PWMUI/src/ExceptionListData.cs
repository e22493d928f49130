using System.ComponentModel;

namespace PWMUI
{
    /// <summary>
    /// One row of the exceptions list; the list shows Name.
    /// </summary>
    public class ExceptionListData : INotifyPropertyChanged
    {
        private string name;
        private string manual;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Manual
        {
            get { return manual; }
            set
            {
                manual = value;
                OnPropertyChanged("Manual");
            }
        }

        /// <summary>
        /// Copies the values, so the settings object may be reused for the next row.
        /// </summary>
        public void UpdateWithSettings(ExceptionSettings settings)
        {
            Name = settings.Name;
            Manual = settings.Manual;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
