/*
 * Keeps a DataTable of test results for binding and appends one row per TestDescription. The
 * constructor takes the starting table from ResultsProcessor. AddTestDescription fills only the
 * columns that table already has, except POM_AdditionalTests, which it adds when missing. Each new
 * row gets the four-digit POM_NR_BADANIA that follows the last row's, and changes are announced
 * through PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows;
using PATLite.Resources.ExternalHandlers;

namespace PATLite.Model.ResultsHandlers
{
    public class BrowseResults : INotifyPropertyChanged
    {
        private DataTable _table;

        public DataTable Table
        {
            get { return _table; }

            set
            {
                _table = value;
                RaisePropertyChanged("Table");
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public BrowseResults()
        {
            // No PropertyChanged is raised here, since no handler can be attached before
            // construction ends.
            ResultsProcessor resultsProcessor = new ResultsProcessor();
            _table = resultsProcessor.GetEmptyTable();
        }

        public void AddTestDescription(TestDescription testDescription)
        {
            try
            {
                // Columns.Add with only a name creates a string column, so the later check before
                // writing the encoded records always passes.
                if (!_table.Columns.Contains("POM_AdditionalTests"))
                {
                    _table.Columns.Add("POM_AdditionalTests");
                }

                DataRow newRow = _table.NewRow();

                // Each field is copied only when the table has a matching column; absent columns
                // are skipped without error.
                if (_table.Columns.Contains("POM_Norma"))
                {
                    newRow["POM_Norma"] = testDescription.Norm;
                }
                if (_table.Columns.Contains("POM_OpisUrzadenia"))
                {
                    newRow["POM_OpisUrzadenia"] = testDescription.DeviceName;
                }
                if (_table.Columns.Contains("POM_NrIdentUrzadenia"))
                {
                    newRow["POM_NrIdentUrzadenia"] = testDescription.SerialNumber;
                }
                if (_table.Columns.Contains("POM_TypUrzadenia"))
                {
                    newRow["POM_TypUrzadenia"] = testDescription.DeviceType;
                }
                if (_table.Columns.Contains("POM_ProtectionClass"))
                {
                    newRow["POM_ProtectionClass"] = testDescription.ProtectionClass;
                }
                if (_table.Columns.Contains("POM_ProducentUrzadenia"))
                {
                    newRow["POM_ProducentUrzadenia"] = testDescription.Manufacturer;
                }
                if (_table.Columns.Contains("POM_DataPomiaru"))
                {
                    newRow["POM_DataPomiaru"] = testDescription.TestDate.ToShortDateString();
                }
                if (_table.Columns.Contains("POM_CzasPomiaru"))
                {
                    newRow["POM_CzasPomiaru"] = testDescription.TestTime;
                }

                // Numbering continues from the last row, not the highest: a last value of "0041"
                // parses to 41 and gives "0042". An empty table or an unparsable last value leaves
                // "0001". The "0000" format pads to at least four digits, so 9999 becomes "10000".
                string nr_badania = "0001";
                if (_table.Rows.Count > 0)
                {
                    int ID = 0;
                    String STRDbLastID = _table.Rows[_table.Rows.Count - 1]["POM_NR_BADANIA"].ToString();

                    if (int.TryParse(STRDbLastID, out ID))
                        nr_badania = (ID + 1).ToString("0000"); 
                }

                if (_table.Columns.Contains("POM_NR_BADANIA"))
                {
                    newRow["POM_NR_BADANIA"] = nr_badania;
                }

                if (_table.Columns.Contains("POM_AdditionalTests"))
                {
                    newRow["POM_AdditionalTests"] = testDescription.EncodeExaminedRecords();
                }
                           

                _table.Rows.Add(newRow);
                // Raised although the Table reference is unchanged, telling listeners that a row
                // was added.
                RaisePropertyChanged("Table");
            }
            catch (Exception exception)
            {
             
                // Any exception is logged and swallowed; if it occurs before Rows.Add, no row is
                // added and no notification is raised.
                Logger.LogError(exception);
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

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
