/*
 * Hosts two controls in one row by putting them into the leftUserControl and rightUserControl
 * content hosts.
 */
using System.Windows;
using System.Windows.Controls;

namespace PATLite.View.PrintDocumentElements
{
    /// <summary>
    /// Interaction logic for TableRowDocumentElement.xaml
    /// </summary>
    public partial class TableRowDocumentElement : UserControl
    {
        public TableRowDocumentElement(Control leftControl, Control rightControl)
        {
            this.InitializeComponent();
            // Both arguments are cast to UserControl, so a Control that is not a UserControl
            // throws InvalidCastException here.
            leftUserControl.Content = (UserControl)leftControl;
            rightUserControl.Content = (UserControl)rightControl;
        }
    }
}
