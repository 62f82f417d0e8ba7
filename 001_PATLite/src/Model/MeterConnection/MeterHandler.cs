/*
 * Holds the state for a meter-search screen as change-notifying properties: status texts, a
 * counter text and its colour, enable flags, and the lists and selections of COM ports and meter
 * names. The constructor builds a MeterConnection with a reference back to this object, and
 * StartOrAbortSearch hands the search request to it. Each setter stores the value and then raises
 * PropertyChanged with the property's name, so a bound view can re-read it. Any exception from a
 * search request is logged and goes no further.
 */
using PATLite.Resources.ExternalHandlers;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PATLite.Model.MeterConnection
{
    public class MeterHandler : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as an empty string, not null, so CounterData is never null before it is first
        /// set.
        /// </summary>
        private string _counterData = "";
        private string _meterInfo;
        private bool _isProgressBarEnabled;
        private string _additionalMeterInfo;
        private ConsoleColor _counterDataColor;
        /// <summary>
        /// Input controls and the start control begin enabled; only an explicit set turns them off.
        /// </summary>
        private bool _isInputUIEnabled = true;
        private bool _isStartEnabled = true;
        private string _startButtonContent;


        private MeterConnection _meterConnection;

        /// <summary>
        /// Public field behind ListOfPortComNames; assigning it directly raises no PropertyChanged,
        /// unlike the property setter.
        /// </summary>
        public List<string> _listOfPortComNames;
        private string _selectedComPortName;
        private int _selectedComPortIndex;


        /// <summary>
        /// Public field behind ListOfMeterNames; writing it directly skips change notification,
        /// just as with the port list.
        /// </summary>
        public List<string> _listOfMeterNames;
        private string _selectedMeterName;
        private int _selectedMeterIndex;



        public MeterHandler()
        {
            // Both lists are created before the connection gets this reference, so they are
            // already non-null by the time it can reach them.
            _listOfMeterNames = new List<string>();
            _listOfPortComNames = new List<string>();
            _meterConnection = new MeterConnection(this);
        }




        public string MeterInfo
        {
            get
            {
                return _meterInfo;
            }
            set
            {
                _meterInfo = value;
                RaisePropertyChanged("MeterInfo");
            }
        }

        public bool IsProgressBarEnabled
        {
            get
            {
                return _isProgressBarEnabled;
            }
            set
            {
                _isProgressBarEnabled = value;
                RaisePropertyChanged("IsProgressBarEnabled");
            }
        }

        public string AdditionalMeterInfo
        {
            get
            {
                return _additionalMeterInfo;
            }
            set
            {
                _additionalMeterInfo = value;
                RaisePropertyChanged("AdditionalMeterInfo");
            }
        }

        public string CounterData
        {
            get
            {
                return _counterData;
            }
            set
            {
                _counterData = value;
                RaisePropertyChanged("CounterData");
            }
        }

        public ConsoleColor CounterDataColor
        {
            get
            {
                return _counterDataColor;
            }
            set
            {
                _counterDataColor = value;
                RaisePropertyChanged("CounterDataColor");
            }
        }

        public bool IsInputUIEnabled
        {
            get
            {
                return _isInputUIEnabled;
            }
            set
            {
                _isInputUIEnabled = value;
                RaisePropertyChanged("IsInputUIEnabled");
            }
        }

        public bool IsStartEnabled
        {
            get
            {
                return _isStartEnabled;
            }
            set
            {
                _isStartEnabled = value;
                RaisePropertyChanged("IsStartEnabled");
            }
        }

        public string StartButtonContent
        {
            get
            {
                return _startButtonContent;
            }
            set
            {
                _startButtonContent = value;
                RaisePropertyChanged("StartButtonContent");
            }
        }


        /// <summary>
        /// Replacing the connection also redirects later StartOrAbortSearch calls, which read the
        /// backing field.
        /// </summary>
        public MeterConnection MeterConnection
        {
            get
            {
                return _meterConnection;
            }
            set
            {
                _meterConnection = value;
                RaisePropertyChanged("MeterConnection");
            }
        }

        /// <summary>
        /// The event fires only when the whole list is replaced; a List&lt;T&gt; raises nothing
        /// when items are added in place, so a bound view sees in-place changes only after a new
        /// list is assigned.
        /// </summary>
        public List<string> ListOfPortComNames
        {
            get
            {
                return _listOfPortComNames;
            }
            set
            {
                _listOfPortComNames = value;
                RaisePropertyChanged("ListOfPortComNames");
            }
        }

        public string SelectedComPortName
        {
            get
            {
                return _selectedComPortName;
            }
            set
            {
                _selectedComPortName = value;
                RaisePropertyChanged("SelectedComPortName");
            }
        }

        /// <summary>
        /// Nothing here checks the index against ListOfPortComNames or keeps it in step with
        /// SelectedComPortName; the two are set independently.
        /// </summary>
        public int SelectedComPortIndex
        {
            get
            {
                return _selectedComPortIndex;
            }
            set
            {
                _selectedComPortIndex = value;
                RaisePropertyChanged("SelectedComPortIndex");
            }
        }

        public List<string> ListOfMeterNames
        {
            get
            {
                return _listOfMeterNames;
            }
            set
            {
                _listOfMeterNames = value;
                RaisePropertyChanged("ListOfMeterNames");
            }
        }

        public string SelectedMeterName
        {
            get
            {
                return _selectedMeterName;
            }
            set
            {
                _selectedMeterName = value;
                RaisePropertyChanged("SelectedMeterName");
            }
        }

        /// <summary>
        /// Like the port index, nothing here ties this index to SelectedMeterName or to the length
        /// of ListOfMeterNames.
        /// </summary>
        public int SelectedMeterIndex
        {
            get
            {
                return _selectedMeterIndex;
            }
            set
            {
                _selectedMeterIndex = value;
                RaisePropertyChanged("SelectedMeterIndex");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every setter calls this on each assignment, even when the value is unchanged; the name
        /// passed must match the property name exactly, or a bound view won't refresh.
        /// </summary>
        private void RaisePropertyChanged(string fieldName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(fieldName));
            }
        }


        /// <summary>
        /// Any exception from the connection is caught and sent to Logger.LogError, so the caller
        /// never sees a failure. State the connection changed before throwing stays as it was.
        /// </summary>
        public void StartOrAbortSearch()
        {
            try
            {
                _meterConnection.StartOrAbortSearch();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
    }
}
