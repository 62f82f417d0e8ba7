/*
 * Holds one examined item's description and its ResultTypes evaluation, raising PropertyChanged
 * from each setter so bound views refresh.
 */
using System.ComponentModel;
using static PATLite.Model.PrintDocument.EvaluationHandler;

namespace PATLite.Model.ResultsHandlers
{
    public class ExaminedRecord : INotifyPropertyChanged
    {
        #region Properties
        private string _description;
        public string Description
        {
            get { return _description; }
            set
            {
                // Notification fires on every assignment, even when the new value equals the old
                // one.
                _description = value;
                RaisePropertyChanged("Description");
            }
        }

        private ResultTypes _evaluation;
        public ResultTypes Evaluation
        {
            get { return _evaluation; }
            set
            {
                _evaluation = value;
                RaisePropertyChanged("Evaluation");
            }
        }
        #endregion Properties

        /// <summary>
        /// Parameterless, so instances start empty and are filled through the setters; Description
        /// stays null until assigned.
        /// </summary>
        public ExaminedRecord()
        {  
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes the property name to any subscribed handlers; with none attached it does nothing.
        /// </summary>
        private void RaisePropertyChanged(string fieldName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(fieldName));
            }
        }
        #endregion INotifyPropertyChanged
    }
}
