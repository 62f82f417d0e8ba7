using System.Windows;
using System.Windows.Controls;
using PATLite.Model.PrintDocument;

namespace PATLite.View.PrintDocumentElements
{
    /// <summary>
    /// A summary row of the protocol: its text and its result as "(+)" or "(-)".
    /// </summary>
    public class EvaluationDocumentElement : UserControl
    {
        private Label _resultLabel = new Label() { MinWidth = 60, HorizontalContentAlignment = HorizontalAlignment.Center, FontWeight = FontWeights.Bold };
        private EvaluationHandler.ResultTypes _result;

        public EvaluationDocumentElement(string text)
        {
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(_resultLabel, Dock.Right);
            panel.Children.Add(_resultLabel);
            panel.Children.Add(new Label() { Content = text, FontWeight = FontWeights.Bold });
            Content = panel;
            Result = EvaluationHandler.ResultTypes.Positive;
        }

        public EvaluationHandler.ResultTypes Result
        {
            get { return _result; }
            set
            {
                _result = value;
                _resultLabel.Content = EvaluationHandler.GetStringFromType(value);
            }
        }
    }
}
