/*
 * Owns a DataDictionary that is loaded from a file or created there, and to which client,
 * inspector and meter entries are added. Entries come from a results XML file, either a temporary
 * file in the roaming application data folder or the last saved file, read through
 * ResultsProcessor. Entries that AddToDictionary accepts are also remembered as the last selection
 * in GeneralSettings. RetrieveCustomerInformation instead builds the customer from rows selected
 * in a grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PATLite.Model;
using PATLite.Model.DictionaryHandlers;
using System.Xml.Serialization;
using PATLite.Resources.ExternalHandlers;
using System.IO;
using System.Windows.Forms;
using PATLite.Model.ResultsHandlers;
using System.Xml;
using System.Collections;
using System.Data;

namespace PATLite.ViewModel
{
    public class XmlDictionaryViewModel
    {
        /// <summary>
        /// This public field is assigned only in the constructor; the other methods read and change
        /// it in place.
        /// </summary>
        public DataDictionary Dictionary;

        internal XmlDictionaryViewModel(string fileName)
        {
            // If the file is missing or deserialising returns null, a new empty dictionary is
            // created and saved straight away under fileName.
            Dictionary = File.Exists(fileName) ? DataDictionary.Deserialize(fileName) : null;
            if (Dictionary == null)
            {
                Dictionary = new DataDictionary();
                Dictionary.FileName = fileName;
                Dictionary.Save();
            }
        }

        public void SaveDictionary()
        {
            Dictionary.Save();
        }

        public void SaveAsSelected(PATLite.Model.DictionaryHandlers.DictionaryEntry entry)
        {
            // Each type is tested on its own, so only the identificator setting that matches the
            // entry's runtime type is updated. The settings are still saved on every call, even
            // when no type matched.
            if (entry is ClientDictionaryEntry)
            {
                GeneralSettings.Default.LastSelectedClientIdentificator = ((ClientDictionaryEntry)entry).Identificator;
            }
            if (entry is InspectorDictionaryEntry)
            {
                GeneralSettings.Default.LastSelectedInspectorIdentificator = ((InspectorDictionaryEntry)entry).Identificator;
            }
            if (entry is MeterDictionaryEntry)
            {
                GeneralSettings.Default.LastSelectedMeterIdentificator = ((MeterDictionaryEntry)entry).Identificator;
            }
            GeneralSettings.Default.Save();
        }

        private void ProcessDictionaryInformation(XmlDocument doc)
        {
            ResultsProcessor resultsProcessor = new ResultsProcessor();
            resultsProcessor.DownloadDictionaryEntries(doc);

            // The && keeps null entries away from AddToDictionary. An entry is stored as the last
            // selection only when AddToDictionary returns true.
            if (resultsProcessor.Client != null && Dictionary.AddToDictionary(resultsProcessor.Client))
            {
                SaveAsSelected(resultsProcessor.Client);
            }
            if (resultsProcessor.Inspector != null && Dictionary.AddToDictionary(resultsProcessor.Inspector))
            {
                SaveAsSelected(resultsProcessor.Inspector);
            }
            if (resultsProcessor.Meter != null && Dictionary.AddToDictionary(resultsProcessor.Meter))
            {
                SaveAsSelected(resultsProcessor.Meter);
            }
            // Customer is kept when the XML supplies none. OrderNumber and ReasonOfTest are
            // overwritten on every call with whatever the processor holds, null included.
            if (resultsProcessor.Customer != null)
            {
                this.Dictionary.Customer = resultsProcessor.Customer;
            }
            this.Dictionary.OrderNumber = resultsProcessor.ProtocolOrderNumber;
            this.Dictionary.ReasonOfTest = resultsProcessor.ReasonOfMeasurements;
        }

        public void LoadDictionaryInformationFromXml(bool isNewResult)
        {
            XmlDocument doc = new XmlDocument();
            if (isNewResult)
            {
                // A missing temporary file leaves the dictionary untouched. A file that exists but
                // is not well-formed XML makes doc.Load throw an XmlException, which is not caught
                // here.
                var tempResultsFullFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\PATResultsTemp.xml";
                if (File.Exists(tempResultsFullFilePath))
                {
                    doc.Load(tempResultsFullFilePath);
                    this.ProcessDictionaryInformation(doc);
                }
            }
            else
            {
                // The saved path is checked for null, emptiness and existence before loading;
                // otherwise nothing happens.
                if (!string.IsNullOrEmpty(GeneralSettings.Default.LastSavedFullFilePath)
                && File.Exists(GeneralSettings.Default.LastSavedFullFilePath))
                {
                    doc.Load(GeneralSettings.Default.LastSavedFullFilePath);
                    this.ProcessDictionaryInformation(doc);
                }
            }
        }

        public void RetrieveCustomerInformation(IList selectedItems)
        {
            // The customer is replaced before the loop, so an earlier customer is cleared even
            // when no selected row supplies a value.
            this.Dictionary.Customer = new ClientDictionaryEntry();

            // Rows are read from the last selected item backwards, and the first row with a
            // non-empty value in any of the four columns supplies the customer, after which the
            // method returns. With two rows where the last has all four empty, the values come
            // from the first; fields that row leaves empty keep the new entry's defaults. Every
            // item must be a DataRowView, or the cast throws.
            for (int i = selectedItems.Count - 1; i >= 0; i--)
            {
                DataRowView drv = (DataRowView)selectedItems[i];
                var tmpVal = string.Empty;
                bool ok = false;
                if (drv.DataView.Table.Columns.Contains("POM_NawaKlienta"))
                {
                    tmpVal = drv["POM_NawaKlienta"].ToString();
                    if (!string.IsNullOrEmpty(tmpVal))
                    {
                        this.Dictionary.Customer.ClientName = tmpVal;
                        ok = true;
                    }
                }
                if (drv.DataView.Table.Columns.Contains("POM_UlicaKlienta"))
                {
                    tmpVal = drv["POM_UlicaKlienta"].ToString();
                    if (!string.IsNullOrEmpty(tmpVal))
                    {
                        this.Dictionary.Customer.Address = tmpVal;
                        ok = true;
                    }
                }
                if (drv.DataView.Table.Columns.Contains("POM_KodPocztowyKlienta"))
                {
                    tmpVal = drv["POM_KodPocztowyKlienta"].ToString();
                    if (!string.IsNullOrEmpty(tmpVal))
                    {
                        this.Dictionary.Customer.PostalCode = tmpVal;
                        ok = true;
                    }
                }
                if (drv.DataView.Table.Columns.Contains("POM_AdresKlienta"))
                {
                    // The value of POM_AdresKlienta is stored in City.
                    tmpVal = drv["POM_AdresKlienta"].ToString();
                    if (tmpVal != null && tmpVal != string.Empty)
                    {
                        this.Dictionary.Customer.City = tmpVal;
                        ok = true;
                    }
                }
                if (ok)
                {
                    return;
                }
            }
        }

    }


}
