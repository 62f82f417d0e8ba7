/*
 * Code-behind for a WPF user control whose content comes entirely from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace PATLite.View.PrintDocumentElements
{
    /// <summary>
    /// TextTextDocumentElement.xaml の相互作用ロジック
    /// </summary>
    public partial class TextTextDocumentElement : UserControl
    {
        /// <summary>
        /// コンストラクタです.
        /// </summary>
        public TextTextDocumentElement()
        {
            // Builds the XAML-defined content; without this call the control stays empty.
            InitializeComponent();
        }
    }
}
