/*
 * Holds the details of one device test (standard, device identity, protection class, maker, date
 * and time) plus a list of examined records, for a bound user interface. Each property setter
 * stores the value and then raises PropertyChanged under that property's name, even when the value
 * is unchanged. The record list starts empty and grows or shrinks one entry at a time through
 * AddEmptyExaminedRecord and RemoveLastExaminedRecord. EncodeExaminedRecords flattens the list
 * into one delimited string.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace PATLite.Model.ResultsHandlers
{
    public class TestDescription : INotifyPropertyChanged
    {
        private string _norm;
        private string _deviceName;
        private string _serialNumber;
        private string _deviceType;
        private string _protectionClass;
        private string _manufacturer;
        /// <summary>
        /// Both defaults are fixed when the object is created: the date is today at midnight, and
        /// the time is the current short time formatted for the current culture.
        /// </summary>
        private DateTime _testDate = DateTime.Today;
        private string _testTime = DateTime.Now.ToShortTimeString();
        private ObservableCollection<ExaminedRecord> _examinedRecords;

        public string Norm
        {
            get { return _norm; }
            set
            {
                _norm = value;
                RaisePropertyChanged("Norm");
            }
        }

        public string DeviceName
        {
            get { return _deviceName; }
            set
            {
                _deviceName = value;
                RaisePropertyChanged("DeviceName");
            }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                _serialNumber = value;
                RaisePropertyChanged("SerialNumber");
            }
        }

        public string DeviceType
        {
            get { return _deviceType; }
            set
            {
                _deviceType = value;
                RaisePropertyChanged("DeviceType");
            }
        }

        public string ProtectionClass
        {
            get { return _protectionClass; }
            set
            {
                _protectionClass = value;
                RaisePropertyChanged("ProtectionClass");
            }
        }

        public string Manufacturer
        {
            get { return _manufacturer; }
            set
            {
                _manufacturer = value;
                RaisePropertyChanged("Manufacturer");
            }
        }

        public DateTime TestDate
        {
            get { return _testDate; }
            set
            {
                _testDate = value;
                RaisePropertyChanged("TestDate");
            }
        }

        public string TestTime
        {
            get { return _testTime; }
            set
            {
                _testTime = value;
                RaisePropertyChanged("TestTime");
            }
        }

        /// <summary>
        /// Replacing the whole collection raises ExaminedRecords. Adding or removing items inside
        /// it is reported by the ObservableCollection's own events instead.
        /// </summary>
        public ObservableCollection<ExaminedRecord> ExaminedRecords
        {
            get { return _examinedRecords; }
            set
            {
                _examinedRecords = value;
                RaisePropertyChanged("ExaminedRecords");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starting with an empty list lets records be added and encoded at once, without assigning
        /// ExaminedRecords first.
        /// </summary>
        public TestDescription()
        {
            _examinedRecords = new ObservableCollection<ExaminedRecord>();
        }

        public string EncodeExaminedRecords()
        {
            // Each record becomes Description, char code 2, "True" or "False", then char code 1,
            // and the last record keeps its trailing separator. For example, "Cable" Positive then
            // "Plug" Negative gives "Cable\x02True\x01Plug\x02False\x01". An empty list gives an
            // empty string.
            String result = string.Empty;
            foreach (var record in _examinedRecords)
            {
                // Any status other than Positive is written as "False".
                var pass = (record.Evaluation == PrintDocument.EvaluationHandler.ResultTypes.Positive) ? "True" : "False";
                result += record.Description
                           + Convert.ToChar(2)
                           + pass
                           + Convert.ToChar(1);
            }

            return result;
        }

        public void RemoveLastExaminedRecord()
        {
            // With a null or empty list the call does nothing.
            if (_examinedRecords != null && _examinedRecords.Count > 0)
            {
                _examinedRecords.RemoveAt(_examinedRecords.Count - 1);
            }
        }

        public void AddEmptyExaminedRecord()
        {
            // The list holds at most 10 records. Calls made once it is full are ignored without
            // notice.
            if (_examinedRecords != null && _examinedRecords.Count < 10)
            {
                _examinedRecords.Add(new ExaminedRecord());
            }
        }

        /// <summary>
        /// The name passed in must match the property name exactly, or bindings to that property
        /// will not refresh. With no subscribers, nothing is raised.
        /// </summary>
        private void RaisePropertyChanged(String fieldName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(fieldName));
            }
        }


    }
}
