/*
 * Shows one text in a text box with the given font size and weight, and lets the owner change
 * whether it can be edited.
 */
using System.Windows;
using System.Windows.Controls;

namespace PATLite.View.PrintDocumentElements
{
    /// <summary>
    /// Interaction logic for TextDocumentElement.xaml
    /// </summary>
    public partial class TextDocumentElement : UserControl
    {
        #region Constructor

        public TextDocumentElement(string text, int fontSize, FontWeight fontWeight, bool isReadOnly)
        {
            this.InitializeComponent();

            titleTextBox.Text = text;
            titleTextBox.FontSize = fontSize;
            titleTextBox.FontWeight = fontWeight;
            titleTextBox.IsReadOnly = isReadOnly;
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Setter only; it lets the owner change the editability that the constructor set.
        /// </summary>
        public bool IsReadOnly
        {
            set
            {
                titleTextBox.IsReadOnly = value;
            }
        }
      
        #endregion


    }
}
