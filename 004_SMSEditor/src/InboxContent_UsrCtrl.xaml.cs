/*
 * Code-behind for a WPF user control that only loads its XAML-defined content when constructed.
 */
namespace SMSEditor
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class InboxContent_UsrCtrl : UserControl
    {
        public InboxContent_UsrCtrl()
        {
            this.InitializeComponent();
        }
    }
}
