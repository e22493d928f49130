using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PWMUI
{
    /// <summary>
    /// Reads and saves the exceptions list; what Apply saves is what the next load shows.
    /// </summary>
    public class ExceptionsInformer
    {
        private List<ExceptionSettings> exceptions = new List<ExceptionSettings>();

        /// <summary>
        /// Reads the saved list.
        /// </summary>
        public void Refresh()
        {
            exceptions = ExceptionsStore.Read();
        }

        /// <summary>
        /// Saves the whole list in place of the saved one.
        /// </summary>
        public void Apply(ObservableCollection<ExceptionListData> listData)
        {
            ExceptionsStore.Write(listData);
            Refresh();
        }
    }
}
