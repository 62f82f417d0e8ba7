/*
 * A user control that pairs a label with a text box whose value can still be read, written and
 * locked after construction. ValueChanged hands its subscribers to the box's LostFocus, so
 * listeners are called when focus leaves the box and not on each keystroke.
 */
using System.Windows;
using System.Windows.Controls;

namespace PATLite.View.PrintDocumentElements
{
    /// <summary>
    /// Interaction logic for TextValueDocumentElement.xaml
    /// </summary>
    public partial class TextValueDocumentElement : UserControl
    {

		public TextValueDocumentElement(string text, string value)
        {
            InitializeComponent();
            textLabel.Content = text;
			valueTextBox.Text = value;
        }

		public bool IsReadOnly
		{
			set { valueTextBox.IsReadOnly = value; }
		}

		public string Value
		{
			get { return valueTextBox.Text; }
			set { valueTextBox.Text = value; }
		}

		public event RoutedEventHandler ValueChanged
		{
			add { valueTextBox.LostFocus += value; }
			remove { valueTextBox.LostFocus -= value; }
		}
		

    }
}
