/*
 * Code-behind for a WPF user control whose constructor only loads its XAML content.
 */
namespace SMSEditor
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class Message_UsrCtrl : UserControl
    {
        public Message_UsrCtrl()
        {
            this.InitializeComponent();
        }
    }
}
