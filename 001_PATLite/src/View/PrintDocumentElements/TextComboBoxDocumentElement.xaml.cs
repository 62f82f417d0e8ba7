/*
 * Shows a text with a drop-down of options. IsPrintable replaces the drop-down with a label
 * showing the selection at that moment.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace PATLite.View.PrintDocumentElements
{
    /// <summary>
    /// Interaction logic for TextComboBoxDocumentElement.xaml
    /// </summary>
    public partial class TextComboBoxDocumentElement : UserControl
    {
        #region Constructor

        public TextComboBoxDocumentElement(string text, List<string> options)
        {
            this.InitializeComponent();

            choiceComboBox.ItemsSource = options;

            textLabel.Content = text;

            // With an empty list nothing is selected, and the printable label is then empty.
            if (options.Count > 0)
            {
                choiceComboBox.SelectedIndex = 0;
            }
        }
        
        #endregion

        #region Public properties

        public bool IsPrintable
        {
            set
            {
                if (value == true)
                {
                    // A snapshot of the selection; choosing another item later does not update the
                    // label until IsPrintable is set again.
                    valueLabel.Content = choiceComboBox.SelectedItem != null ? choiceComboBox.SelectedItem.ToString() : string.Empty;
                    choiceComboBox.Visibility = Visibility.Hidden;
                    valueLabel.Visibility = Visibility.Visible;
                    
                }
                else
                {
                    choiceComboBox.Visibility = Visibility.Visible;
                    valueLabel.Visibility = Visibility.Hidden;
                }
            }
        }

        #endregion

    }
}
