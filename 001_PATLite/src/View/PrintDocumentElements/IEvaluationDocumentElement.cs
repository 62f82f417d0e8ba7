using System;
using PATLite.Model.PrintDocument;

namespace PATLite.View.PrintDocumentElements
{
    /// <summary>
    /// A protocol row that carries a result and tells when it is evaluated again.
    /// </summary>
    public interface IEvaluationDocumentElement
    {
        event EventHandler TriggerEvaluationEventHandler;

        EvaluationHandler.ResultTypes Result { get; }
    }
}
