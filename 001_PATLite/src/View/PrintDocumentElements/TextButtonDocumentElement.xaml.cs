/*
 * Shows a text with a Positive/Negative result, either as a button that toggles the result or as a
 * plain label for printing. A click flips the stored result, updates the button and raises
 * TriggerEvaluationEventHandler so the owner can recompute its verdicts. Setting IsReadOnly does
 * no more than set IsPrintable.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PATLite.Model.PrintDocument;

namespace PATLite.View.PrintDocumentElements
{
    /// <summary>
    /// Interaction logic for TextButtonDocumentElement.xaml
    /// </summary>
    public partial class TextButtonDocumentElement : UserControl, IEvaluationDocumentElement
    {
        #region Public events

        /// <summary>
        /// Raised after each toggle; the owning page uses it to refresh its summaries.
        /// </summary>
        public event EventHandler TriggerEvaluationEventHandler;

        #endregion

        #region Private fields and properties

        /// <summary>
        /// The single source of Result, set by the constructor and by each click.
        /// </summary>
        private EvaluationHandler.ResultTypes _currentResultType;
        
        #endregion

        #region Public properties

        /// <summary>
        /// The label text is copied from the result at the moment this is set, so a later toggle
        /// only shows after IsPrintable is set true again.
        /// </summary>
        public bool IsPrintable
        {
            set 
            {
                if (value)
                {
                    evaluationButton.Visibility = Visibility.Hidden;
                    evaluationLabel.Content = EvaluationHandler.GetStringFromType(_currentResultType);
                    evaluationLabel.Visibility = Visibility.Visible;
                }
                else
                {
                    evaluationLabel.Visibility = Visibility.Hidden;
                    evaluationButton.Visibility = Visibility.Visible;
                }
            }
        }
        
        /// <summary>
        /// Read-only means printable here: the button is hidden, so it can no longer be clicked to
        /// change the result.
        /// </summary>
        public bool IsReadOnly
        {
            set
            {
                IsPrintable = value;
            }
        }

        public EvaluationHandler.ResultTypes Result
        {
            get
            {
                return _currentResultType;
            }
        }
        #endregion

        #region Constructor

        public TextButtonDocumentElement(string text, EvaluationHandler.ResultTypes type)
        {
            this.InitializeComponent();

            textLabel.Content = text;
            _currentResultType = type;
            evaluationButton.Content = EvaluationHandler.GetStringFromType(_currentResultType);
        }

        #endregion

        #region Eventhandlers

        /// <summary>
        /// Positive becomes Negative, and any other value becomes Positive. The button text is
        /// updated before the event fires, so listeners read the new Result.
        /// </summary>
        private void OnEvaluationButtonClick(object sender, RoutedEventArgs e)
        {
            if (_currentResultType == EvaluationHandler.ResultTypes.Positive)
            {
                _currentResultType = EvaluationHandler.ResultTypes.Negative;
            }
            else
            {
                _currentResultType = EvaluationHandler.ResultTypes.Positive;
            }
            evaluationButton.Content = EvaluationHandler.GetStringFromType(_currentResultType);

            if (TriggerEvaluationEventHandler != null)
            {
                TriggerEvaluationEventHandler(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
