/*
 * A user control that pairs a title label with a text box and sets the label, the text and whether
 * the box is editable once, at construction.
 */
using System.Windows;
using System.Windows.Controls;
using PATLite.Model;

namespace PATLite.View.PrintDocumentElements
{
    /// <summary>
    /// Interaction logic for TextRichValueDocumentElement.xaml
    /// </summary>
    public partial class TextRichValueDocumentElement : UserControl
    {

        public TextRichValueDocumentElement(string titleText, string textBoxText, bool isReadOnly)
        {
            // InitializeComponent has to run first because it creates textLabel and valueTextBox
            // from the XAML.
            InitializeComponent();
            textLabel.Content = titleText;
            valueTextBox.Text = textBoxText;
            valueTextBox.IsReadOnly = isReadOnly;
        }

    }
}
