/*
 * Builds a new observable collection from ExceptionsStore.Read, with one fresh ExceptionListData
 * per saved entry, in stored order. An absent or empty registry key gives an empty collection.
 */
using System.Collections.ObjectModel;

namespace PWMUI
{
    /// <summary>
    /// Loads the saved exceptions list for display.
    /// </summary>
    public class ExceptionsLoader
    {
        public ObservableCollection<ExceptionListData> GetExceptionListData()
        {
            ObservableCollection<ExceptionListData> listData = new ObservableCollection<ExceptionListData>();
            foreach (ExceptionSettings settings in ExceptionsStore.Read())
            {
                ExceptionListData data = new ExceptionListData();
                data.UpdateWithSettings(settings);
                listData.Add(data);
            }
            return listData;
        }
    }
}
