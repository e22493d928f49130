using System;
using System.Windows;
using System.Windows.Data;

namespace SMSEditor
{
    /// <summary>
    /// Formats a phone value and its contact type for display, and splits edited text back into
    /// parts.
    /// </summary>
    public class PhonePresentationConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        // From DataModel to UI
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = String.Empty;
            if (values != null && values[0] != null)
            {
                result = values[0].ToString();
                // The type is appended in parentheses only when it is present and not NotDefined,
                // for example "123 (Mobile)". Input with fewer than two values throws.
                if (values[1] != null && values[1].ToString() != Contact.ContactType.NotDefined.ToString())
                    result += " (" + values[1].ToString() + ")";
            }
            return result;
        }

        // From UI to DataModel
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            string[] aTemp = new string[4];
            // Fixed slices: characters 0-2, then 3-15, then 16-17, then the whole text. Input
            // shorter than 18 characters makes Substring throw.
            aTemp = new string[] { value.ToString().Substring(0, 3), value.ToString().Substring(3, 13), value.ToString().Substring(16, 2), value.ToString() };
            return aTemp;
        }

        #endregion IMultiValueConverter Members
    }
}
