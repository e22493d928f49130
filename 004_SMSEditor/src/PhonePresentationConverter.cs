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
            string[] aTemp = new string[2];
            // Splits the "number (type)" text that Convert makes back into the number and the
            // type; text without " (" is the whole number, with the type NotDefined that Convert
            // leaves out.
            string sText = value.ToString();
            int iTypeStart = sText.LastIndexOf(" (");
            if (iTypeStart >= 0 && sText.EndsWith(")"))
                aTemp = new string[] { sText.Substring(0, iTypeStart), sText.Substring(iTypeStart + 2, sText.Length - iTypeStart - 3) };
            else
                aTemp = new string[] { sText, Contact.ContactType.NotDefined.ToString() };
            return aTemp;
        }

        #endregion IMultiValueConverter Members
    }
}
