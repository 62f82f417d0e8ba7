/*
 * A document row that shows a label, a value, a limit and an evaluation cell, and it has two
 * modes. The result constructor sets mainGrid.DataContext to a ValueLimitNumericResult, so the
 * XAML bindings fill the cells, and the event and the Result property pass through to that object.
 * The literal constructor removes the bindings and fills every cell with fixed bold text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using PATLite.Model;
using PATLite.Model.PrintDocument;
using PATLite.Model.ResultsHandlers;

namespace PATLite.View.PrintDocumentElements
{
	/// <summary>
	/// Interaction logic for TextValueLimitDocumentElement.xaml
	/// </summary>
	public partial class TextValueLimitDocumentElement : UserControl, IEvaluationDocumentElement
    {

        /// <summary>
        /// Set only by the result constructor, and shared with the XAML bindings through
        /// mainGrid.DataContext.
        /// </summary>
        private ValueLimitNumericResult _valueLimitNumericResult;

        public event EventHandler TriggerEvaluationEventHandler
        {
            add
            {
                // The handler is attached before ExternalEvaluate runs, so any trigger raised
                // during that call already reaches the new subscriber.
                _valueLimitNumericResult.TriggerEvaluationEventHandler += value;
                _valueLimitNumericResult.ExternalEvaluate();
            }
            remove
            {
                _valueLimitNumericResult.TriggerEvaluationEventHandler -= value;
            }
        }

        public TextValueLimitDocumentElement(string text, ValueLimitNumericResult result)
        {
            InitializeComponent();
            textLabel.Content = text;
            _valueLimitNumericResult = result;
            mainGrid.DataContext = _valueLimitNumericResult;
        }

        /// <summary>
        /// Write-only. It applies one thickness to all four cell borders so the row's lines match.
        /// </summary>
        public Thickness BorderThicknessSetter
        {
            set
            {
                textLabelBorder.BorderThickness = value;
                valueTextBoxBorder.BorderThickness = value;
                limitTextBoxBorder.BorderThickness = value;
                evaluationLabelBorder.BorderThickness = value;
            }
        }

        public bool IsReadOnly
        {
            set
            {
                valueTextBox.IsReadOnly = value;
                limitTextBox.IsReadOnly = value;
            }
        }

		public TextValueLimitDocumentElement(string text, string value, string limit, string col)
        {
            InitializeComponent();
            // Removes the Text bindings declared in XAML, so the strings assigned below are plain
            // local values with no binding behind them.
            BindingOperations.ClearBinding(valueTextBox, TextBox.TextProperty);
            BindingOperations.ClearBinding(limitTextBox, TextBox.TextProperty);

            textLabel.Content = text;
            textLabel.FontWeight = FontWeights.Bold;
            valueTextBox.Text = value;
            valueTextBox.IsReadOnly = true;
            valueTextBox.FontWeight = FontWeights.Bold;
            limitTextBox.Text = limit;
            limitTextBox.IsReadOnly = true;
            limitTextBox.FontWeight = FontWeights.Bold;
            evaluationLabel.Content = col;
            evaluationLabel.FontWeight = FontWeights.Bold;
        }

		/// <summary>
		/// Reads and writes ResultSymbol on the result object given to the first constructor.
		/// </summary>
		public EvaluationHandler.ResultTypes Result
		{
			get { return _valueLimitNumericResult.ResultSymbol; }
			set { _valueLimitNumericResult.ResultSymbol = value; }
		}

	}
}
