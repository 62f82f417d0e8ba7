/*
 * Pairs a measured value with its limit, each parsed from a string into a NumericResultEntity.
 * Assigning either side gives the new entity the other side's unit, then re-runs
 * EvaluationHandler.Evaluate into ResultSymbol. It then fires TriggerEvaluationEventHandler so
 * listeners can react. ExternalEvaluate recomputes the result without firing that event.
 */
using System;
using System.ComponentModel;
using static PATLite.Model.PrintDocument.EvaluationHandler;

namespace PATLite.Model.PrintDocument
{
    public class ValueLimitNumericResult : INotifyPropertyChanged
    {
        /// <summary>
        /// No evaluation runs here, so ResultSymbol holds the default ResultTypes value until a
        /// setter or ExternalEvaluate runs.
        /// </summary>
        public ValueLimitNumericResult(string value, string limit)
        {
            _valueNumericEntity = new Helpers.NumericResultEntity(value);
            _limitNumericEntity = new Helpers.NumericResultEntity(limit);
        }

        public event EventHandler TriggerEvaluationEventHandler;


        private Helpers.NumericResultEntity _valueNumericEntity;
        private Helpers.NumericResultEntity _limitNumericEntity;

        public Helpers.NumericResultEntity ValueNumericEntity
        {
            get
            {
                return _valueNumericEntity;
            }
            set
            {
                _valueNumericEntity = value;
                // The unit is taken from the limit and written onto the assigned object itself, so
                // the entity passed in is changed. A null value throws here before any state is
                // evaluated.
                _valueNumericEntity.Unit = _limitNumericEntity.Unit;
                // The PropertyChanged for ResultSymbol fires here, before the trigger event and
                // before the notification for ValueNumericEntity.
                ResultSymbol = EvaluationHandler.Evaluate(_valueNumericEntity, _limitNumericEntity);
                TriggerEvaluationEventHandler?.Invoke(this, EventArgs.Empty);
                RaisePropertyChanged("ValueNumericEntity");
            }
        }

        public Helpers.NumericResultEntity LimitNumericEntity
        {
            get
            {
                return _limitNumericEntity;
            }
            set
            {
                _limitNumericEntity = value;
                // This mirrors the value setter: the unit comes from the current value, so
                // whichever side is assigned takes the other side's unit.
                _limitNumericEntity.Unit = _valueNumericEntity.Unit;
                ResultSymbol = EvaluationHandler.Evaluate(_valueNumericEntity, _limitNumericEntity);
                TriggerEvaluationEventHandler?.Invoke(this, EventArgs.Empty);
                RaisePropertyChanged("LimitNumericEntity");
            }
        }

        /// <summary>
        /// Raises PropertyChanged for ResultSymbol only; TriggerEvaluationEventHandler is not
        /// fired, so calling this from a handler of that event does not recurse.
        /// </summary>
        public void ExternalEvaluate()
        {
            ResultSymbol = EvaluationHandler.Evaluate(_valueNumericEntity, _limitNumericEntity);
        }


        private ResultTypes _resultSymbol;
        public ResultTypes ResultSymbol
        {
            get
            {
                return _resultSymbol;
            }
            set
            {
                _resultSymbol = value;
                RaisePropertyChanged("ResultSymbol");
            }
        }



        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string fieldName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(fieldName));
            }
        }

    }
}
