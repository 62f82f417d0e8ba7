/*
 * Turns text downloaded from a meter into lists of fields, one list per measurement, then into an
 * XML results document. It also moves results between XML, DataTable rows and the header entries
 * (meter, inspector, client, customer, protocol). Parse must run first: it checks the start and
 * end markers and each record's checksum, and fills two parallel lists that
 * CreateXmlDocFromSavedMeterData later reads by fixed field position. SaveTableAsXml and
 * CreateXmlDocFromSavedMeterData write the same header block, and DownloadDictionaryEntries reads
 * that block back into the header properties. AddResult writes each result element for both
 * writers and drops empty values, so passing "" produces no element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Linq;
using System.Data;

using PATLite.Resources.ExternalHandlers;
using PATLite.Model.DictionaryHandlers;
namespace PATLite.Model.ResultsHandlers
{
    /// <summary>
    /// Class for storing measurements' results
    /// </summary>
    public class ResultsProcessor
    {
        /// <summary>
        /// Raised only by GetTableFromXml, after it logs an exception and before it returns null,
        /// so subscribers learn that loading failed.
        /// </summary>
        public event System.EventHandler ParserErrorEventHandler;
        /// <summary>
        /// One list of text fields per meter record, filled by Parse.
        /// CreateXmlDocFromSavedMeterData reads these fields by index, so their order must match
        /// the meter's record layout. The field stays null until Parse gets past its null and
        /// marker checks.
        /// </summary>
        private List<List<string>> _regularDataRows;
        /// <summary>
        /// Power fields, paired by index with _regularDataRows: entry h holds the power pieces
        /// consumed while checking regular record h. Parse always adds a new entry to both lists at
        /// the same time.
        /// </summary>
        private List<List<string>> _powerDataRows;

        #region DDLReader functions

        /// <summary>
        /// Method parsing data downloaded from the meter
        /// </summary>
        /// <returns>Number of parsed measurements or -1 on error</returns>
        public int Parse(string meterRegularData, string meterPowerData)
        {
            // Both inputs are logged raw before any check. Returns -1 for null or empty regular
            // data, a missing marker or a checksum mismatch, 0 for the exact literal tested below,
            // and otherwise the number of records.
            Logger.LogBinaryData("Binary Dane:", meterRegularData);
            Logger.LogBinaryData("Binary DaneMoc:", meterPowerData);
            if (meterRegularData != null)
            {
                if (meterRegularData.Length > 0)
                {
                    // The regular data must start with U+0013 and end with U+0011; the power data
                    // is not checked for either marker.
                    if (meterRegularData[0] != '\u0013')
                    {
                        Logger.LogError("PARSER:Brak znacznika startowego w danych!");
                        return -1;
                    }

                    if (meterRegularData[meterRegularData.Length - 1] != '\u0011')
                    {
                        Logger.LogError("PARSER:Brak znacznika końcowego w danych!");
                        return -1;
                    }
                    // Trim strips every leading and trailing U+0011 or U+0013, not just one of
                    // each. meterPowerData is trimmed without a null check, so a null power string
                    // alongside valid regular data throws here, and Parse does not catch it.
                    meterRegularData = meterRegularData.Trim(new Char[] { '\u0011', '\u0013' });
                    meterPowerData = meterPowerData.Trim(new Char[] { '\u0011', '\u0013' });

                    // Each list starts with one open record; fields are appended to the last
                    // entry, and a new entry is opened after each verified checksum.
                    _regularDataRows = new List<List<string>>();
                    _regularDataRows.Add(new List<string>());

                    _powerDataRows = new List<List<string>>();
                    _powerDataRows.Add(new List<string>());
                    // The comparison runs after trimming, so the markers are not part of the
                    // literal. On this input both lists keep one empty record and 0 is returned.
                    if (meterRegularData == ".Nx$18\r\n")
                    {
                        return 0;
                    }
                    int indexP = 0;
                    // The pieces split on ';' are the fields. A piece containing '$' ends a
                    // record, and the text after '$' is that record's checksum in hex.
                    string[] tempRowsR = meterRegularData.Split(';');
                    string[] tempRowsP = meterPowerData.Split(';');

                    // These are running byte sums. Byte addition wraps modulo 256, so the checksum
                    // is the low eight bits of the sum of the character codes.
                    Byte sumR = 0, sumP = 0;
                    foreach (string tempRowR in tempRowsR)
                    {
                        // columns[0] is the field text. A second column exists only when the piece
                        // contains '$'; a piece with more than one '$' is stored as a field but
                        // never treated as the end of a record.
                        string[] columns = tempRowR.Split('$');
                        //unikniecie sumy dla puste

                        string tempP;
                        tempP = columns[0];
                        // Split removed the ';' after this field, so it is added back for the sum.
                        // A piece that ends the record has no ';' after it and contributes '$'
                        // instead, added below. Example: "A;B$E2" gives 'A'(65) + ';'(59) +
                        // 'B'(66) + '$'(36) = 226 = 0xE2, which matches.
                        if (columns.Length == 1)
                            tempP += ";";

                        // Convert.ToByte(char) throws OverflowException for any character code
                        // above 255, and Parse does not catch it.
                        for (int i = 0; i < tempP.Length; i++)
                            sumR += Convert.ToByte(tempP[i]);

                        tempP = columns[0];
                        // The replacement comes after the sum is taken, so the checksum covers the
                        // raw codes 234 and 230 while the stored field carries Ω and μ. Power
                        // fields get no such replacement.
                        tempP = tempP.Replace(Convert.ToChar(234), 'Ω');
                        tempP = tempP.Replace(Convert.ToChar(230), 'μ');

                        // The text before '$' is stored even for the piece that ends the record,
                        // so each record's last field is the one followed by the checksum.
                        _regularDataRows[_regularDataRows.Count - 1].Add(tempP);
                        if (columns.Length == 2)
                        {
                            byte sumaKontrolnaR = 0;
                            byte sumaKontrolnaP = 0;

                            // CR and LF are stripped from the checksum text. If the rest is not
                            // valid hex, TryParse fails silently and leaves the expected value at
                            // 0.
                            tempP = columns[1];
                            tempP = tempP.Replace("\n", "");
                            tempP = tempP.Replace("\r", "");
                            Byte.TryParse(tempP, NumberStyles.HexNumber, null, out sumaKontrolnaR);
                            sumR += Convert.ToByte('$');
                            if (sumR != sumaKontrolnaR)
                            {
                                Logger.LogError("PARSER:Błędna suma kontrolna danych!");
                                return -1;
                            }
                            // Power pieces are consumed from indexP onward until one holding '$',
                            // whose checksum is checked the same way. indexP then points past it,
                            // so regular record n pairs with power record n. If the power pieces
                            // run out first, no power checksum is checked for this record.
                            for (int i = indexP; i < tempRowsP.Length; i++)
                            {
                                columns = tempRowsP[i].Split('$');


                                // Power pieces follow the same sum rule as regular ones, and the
                                // text before '$' of every consumed power piece, including the
                                // last, is stored as a power field.
                                tempP = columns[0];
                                if (columns.Length == 1)
                                    tempP += ";";

                                for (int j = 0; j < tempP.Length; j++)
                                    sumP += Convert.ToByte(tempP[j]);


                                tempP = columns[0];
                                _powerDataRows[_powerDataRows.Count - 1].Add(tempP);
                                indexP = i + 1;
                                if (columns.Length == 2)
                                {
                                    tempP = columns[1];
                                    tempP = tempP.Replace("\n", "");
                                    tempP = tempP.Replace("\r", "");

                                    Byte.TryParse(tempP, NumberStyles.HexNumber, null, out sumaKontrolnaP);
                                    sumP += Convert.ToByte('$');
                                    if (sumP != sumaKontrolnaP)
                                    {
                                        Logger.LogError("PARSER:Błędna suma kontrolna danych mocy!");
                                        return -1;
                                    }
                                    // Leaves the power loop as soon as one power record has been
                                    // checked, so the next regular record resumes at indexP.
                                    break;
                                }
                            }
                            // Both lists get a fresh record and both sums restart at zero, so each
                            // checksum covers exactly one record.
                            _regularDataRows.Add(new List<string>());
                            _powerDataRows.Add(new List<string>());
                            sumR = 0;
                            sumP = 0;
                        }
                    }
                    // Data that ends with a checksummed record leaves an empty record opened after
                    // the last checksum, and it is removed from both lists. If the data ends
                    // without a '$' piece, the unfinished record is kept and counted.
                    if (_regularDataRows[_regularDataRows.Count - 1].Count == 0)
                    {
                        _regularDataRows.Remove(_regularDataRows[_regularDataRows.Count - 1]);
                        _powerDataRows.Remove(_powerDataRows[_powerDataRows.Count - 1]);
                    }
                    if (_regularDataRows.Count != _powerDataRows.Count)
                    {
                        Logger.LogError("PARSER:Liczba pomiarów mocy i danych jest różna!");
                        return -1;
                    }

                    // The record count includes a trailing record that has no checksum.
                    return _regularDataRows.Count;
                }
            }
            // Reached for null or empty regular data.
            return -1;
        }

        /// <summary>
        /// These header entries are written into every XML document produced here and are replaced
        /// by DownloadDictionaryEntries. Client and Customer share a type, but only Client's NIP is
        /// written or read.
        /// </summary>
        public ClientDictionaryEntry Client{ get; set; }
        public InspectorDictionaryEntry Inspector { get; set; }
        public MeterDictionaryEntry Meter { get; set; }
        public ClientDictionaryEntry Customer { get; set; }
        /// <summary>
        /// Written as the orderNumber and reason attributes of the Protocol element and read back
        /// by DownloadDictionaryEntries.
        /// </summary>
        public string ProtocolOrderNumber { get; set; }
        public string ReasonOfMeasurements { get; set; }
        /// <summary>
        /// Appends one child element named identificator to set, holding the raw value plus a
        /// symbol and a description looked up in App.LanguageResources under section "N00". Null or
        /// empty values add nothing, and identificator must be a valid XML element name. Each
        /// written symbol is appended to _identificators, which only grows. Any exception is logged
        /// and swallowed, so a failing field is skipped while the caller goes on to the next one.
        /// </summary>
        private void AddResult(XmlDocument document, XmlElement set, string identificator, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    
                    XmlElement result = (XmlElement)set.AppendChild(document.CreateElement(identificator));
                    string symbol = App.LanguageResources.ReadStringFromValue("N00", identificator, "symbol", "LangValueNotFound");
                    string description = App.LanguageResources.ReadString("N00", identificator, "LangValueNotFound");
                    result.SetAttribute("symbol", symbol);
                    result.SetAttribute("value", value);
                    result.SetAttribute("description", description);
                    _identificators.Add(symbol);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Set from the version attribute of XmlInformation by DownloadDictionaryEntries. Output
        /// documents write App.OutputXmlVersion instead of this value.
        /// </summary>
        public Version CurrentXmlVersion { get; set; }
        /// <summary>
        /// Generates XmlDocument from current table
        /// </summary>
        /// <returns>Generated XmlDocument</returns>
        public XmlDocument SaveTableAsXml(System.Collections.IList selectedItems)
        {
            // Builds the same XmlInformation and BasicInformation header as
            // CreateXmlDocFromSavedMeterData, then one Set per selected row. Meter, Inspector,
            // Client and Customer must be non-null: after a failed DownloadDictionaryEntries they
            // are null and this method throws, since nothing here catches.
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlNode meterMeasurementResults = doc.AppendChild(doc.CreateElement("MeterMeasurementResults"));


            // The declaration is inserted before the root element because the root was appended
            // first.
            doc.InsertBefore(xmldecl, doc.DocumentElement);

            XmlElement xmlFileInformation = (XmlElement)meterMeasurementResults.AppendChild(doc.CreateElement("XmlInformation"));
            // The created attribute uses the current culture's short date format, so its text
            // depends on the machine's culture.
            xmlFileInformation.SetAttribute("version", App.OutputXmlVersion.ToString());
            xmlFileInformation.SetAttribute("created", DateTime.Today.ToShortDateString());

            
            XmlElement information = (XmlElement)meterMeasurementResults.AppendChild(doc.CreateElement("BasicInformation"));

            XmlElement element = (XmlElement)information.AppendChild(doc.CreateElement("Meter"));
            element.SetAttribute("identificator",   Meter.Identificator);
            element.SetAttribute("name",            Meter.MeterName);

            element = (XmlElement)information.AppendChild(doc.CreateElement("Inspector"));
            element.SetAttribute("identificator", Inspector.Identificator);
            element.SetAttribute("name", Inspector.InspectorName);
            element.SetAttribute("priviliges", Inspector.Priviliges);

            element = (XmlElement)information.AppendChild(doc.CreateElement("Client"));
            element.SetAttribute("identificator", Client.Identificator);
            element.SetAttribute("name", Client.ClientName);
            element.SetAttribute("nip", Client.NIP);
            element.SetAttribute("address", Client.Address);
            element.SetAttribute("postalCode", Client.PostalCode);
            element.SetAttribute("city", Client.City);

            element = (XmlElement)information.AppendChild(doc.CreateElement("Customer"));
            element.SetAttribute("identificator", Customer.Identificator);
            element.SetAttribute("name", Customer.ClientName);
            element.SetAttribute("address", Customer.Address);
            element.SetAttribute("postalCode", Customer.PostalCode);
            element.SetAttribute("city", Customer.City);
            element = (XmlElement)information.AppendChild(doc.CreateElement("Protocol"));
            element.SetAttribute("orderNumber", ProtocolOrderNumber);
            element.SetAttribute("reason",      ReasonOfMeasurements);




            XmlElement results = (XmlElement)meterMeasurementResults.AppendChild(doc.CreateElement("Results"));
            // count is the number of selected items, and each Set's number runs from 0 in
            // selection order.
            results.SetAttribute("count", selectedItems.Count.ToString());

            int number = 0;
            // Every item must be a DataRowView, otherwise the cast throws InvalidCastException.
            foreach (DataRowView selectedItem in selectedItems)
            {
                XmlElement set = (XmlElement)results.AppendChild(doc.CreateElement("Set"));
                set.SetAttribute("number", number.ToString());
                number++;
                // Every column of the row's table becomes a field. Cells holding DBNull turn into
                // an empty string and are therefore left out by AddResult.
                foreach (DataColumn dataColumn in selectedItem.DataView.Table.Columns)
                {
                    AddResult(doc, set, dataColumn.ColumnName, selectedItem[dataColumn.ColumnName].ToString());                   
                }
            }
            return doc;
        }
        /// <summary>
        /// Generates empty table
        /// </summary>
        /// <returns>DataTable with labels</returns>
        public DataTable GetEmptyTable()
        {
            // Columns come from the "DataPreviewFormColumns" section of App.ColumnsSetup, in the
            // order it returns them, and each keeps its visibility value as an extended property.
            // The table has no rows; GetTableFromXml builds the same columns before filling rows.
            DataTable dt = new DataTable();
            var columns = App.ColumnsSetup.ReadAllSetcionElements("DataPreviewFormColumns", "visibility");
           
            DataColumn column;
            foreach (var columnEntry in columns)
            {
                column = new DataColumn(columnEntry.Key);
                column.ExtendedProperties.Add("visibility", columnEntry.Value);
                dt.Columns.Add(column);
            }
            
            return dt;
        }

        /// <summary>
        /// Holds the symbols of every element written by AddResult, gathered across all documents
        /// built by this instance.
        /// </summary>
        List<string> _identificators;
        /// <summary>
        /// Parses XmlDocument obtained from file and generates DataTable with measurements
        /// </summary>
        /// <param name="doc">Xml document obtained</param>
        /// <returns>Prepared DataTable</returns> 
        public DataTable GetTableFromXml(XmlDocument doc)
        {
            // Any exception inside is logged, raises ParserErrorEventHandler and makes the method
            // return null. Causes include a missing Results element, a field with no matching
            // column, a missing value attribute or a non-element child inside a Set.
            try
            {
                DataTable dataTable = new DataTable();

                var columns = App.ColumnsSetup.ReadAllSetcionElements("DataPreviewFormColumns", "visibility");

                DataColumn column;
                foreach (var columnEntry in columns)
                {
                    column = new DataColumn(columnEntry.Key);
                    column.ExtendedProperties.Add("visibility", columnEntry.Value);
                    dataTable.Columns.Add(column);
                }

                XmlNode root = doc.DocumentElement;
                // Only direct children of the root are searched, in either spelling, and the first
                // match is used. If none exists, results is null and the loop below throws, ending
                // in the catch.
                var rootSets = from XmlNode set in root.ChildNodes
                               where set.Name == "Results" || set.Name == "results"
                               select set;

                XmlNode results = rootSets.FirstOrDefault();
                // Each child of Results becomes one row. Its number attribute is ignored, so rows
                // follow document order.
                foreach (XmlNode result in results.ChildNodes)
                {
                    DataRow row = dataTable.NewRow();

                    // The element name selects the column and its value attribute gives the cell.
                    // A field whose name is not among the configured columns makes the row indexer
                    // throw ArgumentException, while columns with no field stay DBNull.
                    foreach (XmlElement identificator in result.ChildNodes)
                    {
                        row[identificator.Name] = identificator.Attributes["value"].Value.ToString();
                    }
                    dataTable.Rows.Add(row);

                }
                return dataTable;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.ToString());
                if (ParserErrorEventHandler != null)
                {
                    ParserErrorEventHandler(this, EventArgs.Empty);
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the header back in three independent try blocks, so a failure in one part does not
        /// stop the others: entries first, then the XML version, then the protocol.
        /// </summary>
        public void DownloadDictionaryEntries(XmlDocument doc)
        {
            try
            {
                // Every listed element and attribute must exist. A missing one throws, and the
                // catch then sets all four entries to null, discarding any already read. No nip
                // attribute is read for Customer.
                XmlNode root = doc.DocumentElement;
                XmlNode xmlBasenInformation = root.SelectSingleNode("BasicInformation");
                XmlNode xmlClientInformation = xmlBasenInformation.SelectSingleNode("Client");
                XmlNode xmlInspectorInformtion = xmlBasenInformation.SelectSingleNode("Inspector");
                XmlNode xmlMeterInformation = xmlBasenInformation.SelectSingleNode("Meter");
                XmlNode xmlCustomerInformation = xmlBasenInformation.SelectSingleNode("Customer");



                Client = new ClientDictionaryEntry();
                Client.Identificator    = xmlClientInformation.Attributes["identificator"].Value.ToString();
                Client.ClientName       = xmlClientInformation.Attributes["name"].Value.ToString();
                Client.NIP              = xmlClientInformation.Attributes["nip"].Value.ToString();
                Client.Address          = xmlClientInformation.Attributes["address"].Value.ToString();
                Client.City             = xmlClientInformation.Attributes["city"].Value.ToString();
                Client.PostalCode       = xmlClientInformation.Attributes["postalCode"].Value.ToString();


                Customer = new ClientDictionaryEntry();
                Customer.Identificator  = xmlCustomerInformation.Attributes["identificator"].Value.ToString();
                Customer.ClientName     = xmlCustomerInformation.Attributes["name"].Value.ToString();
                Customer.Address        = xmlCustomerInformation.Attributes["address"].Value.ToString();
                Customer.City           = xmlCustomerInformation.Attributes["city"].Value.ToString();
                Customer.PostalCode     = xmlCustomerInformation.Attributes["postalCode"].Value.ToString();


                Inspector = new InspectorDictionaryEntry();
                Inspector.Identificator = xmlInspectorInformtion.Attributes["identificator"].Value.ToString();
                Inspector.InspectorName = xmlInspectorInformtion.Attributes["name"].Value.ToString();
                Inspector.Priviliges    = xmlInspectorInformtion.Attributes["priviliges"].Value.ToString();


                Meter = new MeterDictionaryEntry();
                Meter.Identificator     = xmlMeterInformation.Attributes["identificator"].Value.ToString();
                Meter.MeterName         = xmlMeterInformation.Attributes["name"].Value.ToString();

            }
            catch (Exception)
            {
                // After this, SaveTableAsXml throws and CreateXmlDocFromSavedMeterData returns
                // null until new entries are assigned.
                Client = null;
                Customer = null;
                Inspector = null;
                Meter = null;
                Logger.LogInfo("Basic information could not be parsed");
            }
            try
            {
                XmlNode root = doc.DocumentElement;
                XmlNode xmlFileInformation = root.SelectSingleNode("XmlInformation");
                // An unparsable version string gives 1.0.0.0. A missing XmlInformation element or
                // version attribute throws instead, leaving CurrentXmlVersion unchanged.
                Version ver = new Version(1, 0, 0, 0);
                if (Version.TryParse(xmlFileInformation.Attributes["version"].Value, out Version parsed)) ver = parsed;
                CurrentXmlVersion = ver;

            }
            catch (Exception)
            {                
                Logger.LogInfo("Xml version information could not be parsed");
            }


            try
            {
                XmlNode root = doc.DocumentElement;
                XmlNode xmlBasenInformation = root.SelectSingleNode("BasicInformation");
                XmlNode xmlProtocol = xmlBasenInformation.SelectSingleNode("Protocol");
                // The assignments happen in order, so a missing reason attribute leaves the new
                // order number alongside the old reason. A missing Protocol element leaves both
                // values unchanged; in every case only an info line is logged.
                ProtocolOrderNumber = xmlProtocol.Attributes["orderNumber"].Value.ToString();
                ReasonOfMeasurements = xmlProtocol.Attributes["reason"].Value.ToString();
            }
            catch (Exception)
            {
                Logger.LogInfo("Protocol information could not be parsed");
            }
        }
        /// <summary>
        /// Default CTOR for doucment.
        /// </summary>
        public ResultsProcessor()
        {
            // Empty entries let the XML writers run before any header has been read, and
            // _identificators must exist before AddResult is first called.
            Client = new ClientDictionaryEntry();
            Inspector = new InspectorDictionaryEntry();
            Meter = new MeterDictionaryEntry();
            Customer = new ClientDictionaryEntry();
            _identificators = new List<string>();
        }

        #endregion


        #region XmlWriterReader functions

        /// <summary>
        /// Creates XmlDocument from saved measurements' results
        /// </summary>
        /// <returns>Generated XmlDocument</returns>
        public XmlDocument CreateXmlDocFromSavedMeterData()
        {
            // Requires a successful Parse: if _regularDataRows is null, the exception is caught
            // and logged and null is returned, as with any other failure inside. The header
            // written here matches SaveTableAsXml.
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                XmlNode meterMeasurementResults = doc.AppendChild(doc.CreateElement("MeterMeasurementResults"));


                doc.InsertBefore(xmldecl, doc.DocumentElement);

                XmlElement xmlFileInformation = (XmlElement)meterMeasurementResults.AppendChild(doc.CreateElement("XmlInformation"));
                xmlFileInformation.SetAttribute("version", App.OutputXmlVersion.ToString());
                xmlFileInformation.SetAttribute("created", DateTime.Today.ToShortDateString());
                XmlElement information = (XmlElement)meterMeasurementResults.AppendChild(doc.CreateElement("BasicInformation"));

                XmlElement element = (XmlElement)information.AppendChild(doc.CreateElement("Meter"));
                element.SetAttribute("identificator", Meter.Identificator);
                element.SetAttribute("name", Meter.MeterName);

                element = (XmlElement)information.AppendChild(doc.CreateElement("Inspector"));
                element.SetAttribute("identificator", Inspector.Identificator);
                element.SetAttribute("name", Inspector.InspectorName);
                element.SetAttribute("priviliges", Inspector.Priviliges);

                element = (XmlElement)information.AppendChild(doc.CreateElement("Client"));
                element.SetAttribute("identificator", Client.Identificator);
                element.SetAttribute("name", Client.ClientName);
                element.SetAttribute("nip", Client.NIP);
                element.SetAttribute("address", Client.Address);
                element.SetAttribute("postalCode", Client.PostalCode);
                element.SetAttribute("city", Client.City);

                element = (XmlElement)information.AppendChild(doc.CreateElement("Customer"));
                element.SetAttribute("identificator", Customer.Identificator);
                element.SetAttribute("name", Customer.ClientName);
                element.SetAttribute("address", Customer.Address);
                element.SetAttribute("postalCode", Customer.PostalCode);
                element.SetAttribute("city", Customer.City);

                element = (XmlElement)information.AppendChild(doc.CreateElement("Protocol"));
                element.SetAttribute("orderNumber", ProtocolOrderNumber);
                element.SetAttribute("reason", ReasonOfMeasurements);

                int rowNumber = 0;
                int powerRowNumber = 0;

                /******************************KOLEJNE POMIARY***********************/

                XmlElement results = (XmlElement)meterMeasurementResults.AppendChild(doc.CreateElement("Results"));
                // count is the total number of parsed records, even when fewer Set elements follow
                // because of the demo cap or skipped records.
                results.SetAttribute("count", this._regularDataRows.Count.ToString());
                int resultsCount = _regularDataRows.Count;
                // In demo mode only the first three records are written.
                if (App.IsDemo && resultsCount > 2) resultsCount = 3;
                for (int h = 0; h < resultsCount; h++)
                {
                    string dataStr = string.Empty;
                    string timeStr = string.Empty;
                    XmlElement set;

                    // _powerDataRows[h] exists for every h because Parse grows both lists
                    // together.
                    List<string> meterResultRow = _regularDataRows[h];
                    List<string> powerResultRow = _powerDataRows[h];

                    // These hold values cut from the 40-character package. They stay null when the
                    // record has fewer than two fields, which skips the standard, transformer and
                    // protection-class output and sends the comparator field to its empty branch.
                    string _badaniePole = null;
                    string _badanieTransformatora = null;
                    string _badanieKomparatora = null;
                    string _protectionClassString2 = null;
                    string _protectionClassString1 = null;
                    string _measurementOptions = null;

                    // rowNumber is a cursor into the record. After the two increments below it is
                    // 1, so index 0 is never read and index 1 is the package.
                    rowNumber = -1;
                    powerRowNumber = -1;

                    /************Pomiary ****************************************/
                    rowNumber++;
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        string packageStr = meterResultRow[rowNumber];
                        // A package of any other length skips the whole record: no Set is
                        // appended, and the number attributes show a gap at h.
                        if (packageStr.Length != 40)
                        {
                            continue;
                        }
                        // Each value is two hex digits, taken at character offsets 0, 2, 4, 6, 8
                        // and 12.
                        _measurementOptions = packageStr.Substring(0, 2);
                        _protectionClassString1 = packageStr.Substring(2, 2);
                        _protectionClassString2 = packageStr.Substring(4, 2);
                        _badanieKomparatora = packageStr.Substring(6, 2);
                        _badanieTransformatora = packageStr.Substring(8, 2);
                        _badaniePole = packageStr.Substring(12, 2);
                    }

                    // The Set's number is the record index h, not a running count of Sets written.
                    set = (XmlElement)results.AppendChild(doc.CreateElement("Set"));
                    set.SetAttribute("number", h.ToString());

                    if (_badaniePole != null)
                    {
                        //norma pomiaru:
                        int packet;
                        // The high four bits of the byte select the standard, matched on its
                        // binary text without leading zeros. Example: "35" is 0x35 = 53, and 53 &
                        // 240 = 48 = "110000", giving N3; "D0" gives "11010000", N15. A failed
                        // parse or any unlisted value gives N00.
                        int.TryParse(_badaniePole, NumberStyles.HexNumber, null, out packet);
                        packet = packet & Convert.ToInt32("11110000", 2);
                        _badaniePole = Convert.ToString(packet, 2);
                        switch (_badaniePole)
                        {
                            case "10000"://'POM_Norma 1
                                _badaniePole = "N1";
                                break;
                            case "100000"://POM_Norma 2
                                _badaniePole = "N2";
                                break;
                            case "110000"://POM_Norma 3
                                _badaniePole = "N3";
                                break;
                            case "1000000": //POM_Norma 4
                                _badaniePole = "N4";
                                break;
                            case "1010000": //POM_Norma 5
                                _badaniePole = "N5";
                                break;
                            case "1100000": //POM_Norma 6
                                _badaniePole = "N6";
                                break;
                            case "1110000": //POM_Norma 7
                                _badaniePole = "N7";
                                break;
                            case "10000000": //POM_Norma 8
                                _badaniePole = "N8";
                                break;
                            case "10010000": //POM_Norma 9
                                _badaniePole = "N9";
                                break;
                            case "10100000": //POM_Norma 10
                                _badaniePole = "N10";
                                break;
                            case "10110000": //POM_Norma 11
                                _badaniePole = "N11";
                                break;
                            case "11000000": //POM_Norma 12
                                _badaniePole = "N12";
                                break;
                            case "11010000": //POM_Norma 15
                                _badaniePole = "N15";
                                break;
                            default:
                                _badaniePole = "N00";
                                break;
                        }
                        // The written value is the language-resource entry for the chosen key.
                        // _badaniePole keeps the key itself, which later selects the N15 field
                        // names.
                        string _packetValue = App.LanguageResources.ReadStringFromValue("N00", _badaniePole, "value", "LangValueNotFound");
                        AddResult(doc, set, "POM_Norma", _packetValue);
                    }

                    // Skips index 2. Index 3 is the measurement kind, and indices 4 and 5 are a
                    // first date and time, both of which later fields can override.
                    rowNumber++;
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        //rodzaj pomiaru:
                        AddResult(doc, set, "POM_RodzajPomiaru", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        dataStr = meterResultRow[rowNumber];
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        timeStr = meterResultRow[rowNumber];
                    }
                    // Bit 0 of the package byte at offset 4 decides whether the explanation flags
                    // are written at all. The flags themselves come from the transformer byte at
                    // offset 8.
                    if (_badanieTransformatora != null)
                    {
                        int packet;
                        int.TryParse(_protectionClassString2, NumberStyles.HexNumber, null, out packet);
                        bool reasonForTNotMeasured = (packet & Convert.ToInt32("00000001", 2)) == 0;
                        if (reasonForTNotMeasured == true)
                        {
                            //wyjasnienie niewykonania pomiarow TF:
                            int transformerPacket;
                            int.TryParse(_badanieTransformatora, NumberStyles.HexNumber, null, out transformerPacket);
                            // Each flag is "True" when its bit is clear and "False" when it is
                            // set. Example: transformer byte "05" sets bits 0 and 2, so
                            // POM_WO_SZBZ and POM_WO_OIEUBZ are "False" and the other three are
                            // "True".
                            AddResult(doc, set, "POM_WO_SZBZ", ((transformerPacket & Convert.ToInt32("00000001", 2)) <= 0).ToString());
                            AddResult(doc, set, "POM_WO_OIEUBZ", ((transformerPacket & Convert.ToInt32("00000100", 2)) <= 0).ToString());
                            AddResult(doc, set, "POM_WO_SIBZ", ((transformerPacket & Convert.ToInt32("00000010", 2)) <= 0).ToString());
                            AddResult(doc, set, "POM_WO_SPWOGBZ", ((transformerPacket & Convert.ToInt32("00001000", 2)) <= 0).ToString());
                            AddResult(doc, set, "POM_WO_IKOWPOT", ((transformerPacket & Convert.ToInt32("00010000", 2)) <= 0).ToString());

                            if (_measurementOptions != null)
                            {
                                int optionsPacket;
                                int.TryParse(_measurementOptions, NumberStyles.HexNumber, null, out optionsPacket);
                                // POM_TF_TFUP is added only when bit 6 (value 64) of the options
                                // byte is set. Its value comes from bit 7 (value 128) of the
                                // transformer byte.
                                if ((optionsPacket & Convert.ToInt32("1000000", 2)) > 0)
                                {
                                    AddResult(doc, set, "POM_TF_TFUP", ((transformerPacket & Convert.ToInt32("10000000", 2)) <= 0).ToString());
                                }
                            }
                        }
                        else
                        {
                            // AddResult ignores empty values, so this branch adds no elements.
                            AddResult(doc, set, "POM_WO_SZBZ", "");
                            AddResult(doc, set, "POM_WO_OIEUBZ", "");
                            AddResult(doc, set, "POM_WO_SIBZ", "");
                            AddResult(doc, set, "POM_WO_SPWOGBZ", "");
                            AddResult(doc, set, "POM_WO_IKOWPOT", "");
                            AddResult(doc, set, "POM_WO_INNE", "");
                            AddResult(doc, set, "POM_TF_TFUP", "");
                        }
                    }
                    //sprawdzenie nie wykonania tf_tufp
                    if (_badanieKomparatora != null)
                    {
                        int comparatorPacket;
                        int.TryParse(_badanieKomparatora, NumberStyles.HexNumber, null, out comparatorPacket);
                        // The value is "True" when bit 7 of the comparator byte at offset 6 is
                        // clear. With no package, the empty value in the else branch writes
                        // nothing.
                        AddResult(doc, set, "POM_TF_TUZWP", ((comparatorPacket & Convert.ToInt32("10000000", 2)) <= 0).ToString());
                    }
                    else
                    {
                        AddResult(doc, set, "POM_TF_TUZWP", "");
                    }

                    // Indices 6 to 49 are read as pairs of fields: the first of each pair is
                    // written under an MW identifier and the second under GW. Indices 50 and 51 go
                    // to POM_MW_PSPG and POM_GW_UBEZ. Each index is written only if the record is
                    // long enough to hold it.
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_RSL", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_RSL", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_RDIFFSL", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_RDIFFSL", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_RISO", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_RISO", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_UISO", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_UISO", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        // For standard N15, the pairs at indices 14-15, 18-19, 24-25, 28-29, 42-43
                        // and 44-45 are written under different identifiers, while the index
                        // layout stays the same.
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_MW_IPESPAWARKI1", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_MW_IDIFF", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_GW_IPESPAWARKI1", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_GW_IDIFF", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_UAC1", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_UAC1", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_MW_VDC", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_MW_UAC2", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;

                    if (rowNumber < meterResultRow.Count)
                    {
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_GW_VDC", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_GW_UAC2", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_EGA", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_EGA", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_IPANC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_IPANC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_MW_IPESPAWARKI2", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_MW_IEANC", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_GW_IPESPAWARKI2", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_GW_IEANC", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_IEASFC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_IEASFC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_MW_IPESPAWARKI3", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_MW_IGNC", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_GW_IPESPAWARKI3", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_GW_IGNC", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_IGSFC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_IGSFC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_IPAACNC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_IPAACNC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_IPAACSFC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_IPAACSFC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_IPADCNC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_IPADCNC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_IPADCSFC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_IPADCSFC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_IPHACNC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_IPHACNC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_MW_RISO500", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_MW_IPHACSFC", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_GW_RISO500", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_GW_IPHACSFC", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_MW_RISO1000", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_MW_IPHDCNC", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        if (_badaniePole == "N15")
                        {
                            AddResult(doc, set, "POM_GW_RISO1000", meterResultRow[rowNumber]);
                        }
                        else
                        {
                            AddResult(doc, set, "POM_GW_IPHDCNC", meterResultRow[rowNumber]);
                        }
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_IPHDCSFC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_IPHDCSFC", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_TWN", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_TWN", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_PSPG", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_GW_UBEZ", meterResultRow[rowNumber]);
                    }
                    // Indices 52 and 53 are skipped. Index 54 replaces the earlier date from index
                    // 4 when the record holds it.
                    rowNumber++;
                    rowNumber++;
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        dataStr = meterResultRow[rowNumber];
                    }
                    // The date must match "dd.MM.yy" exactly under the current culture, otherwise
                    // no date element is written. A match is rewritten in the current culture's
                    // short date format.
                    if (!string.IsNullOrEmpty(dataStr))
                    {
                        DateTime data = DateTime.Today;
                        if (DateTime.TryParseExact(dataStr, "dd.MM.yy", CultureInfo.CurrentCulture, DateTimeStyles.None, out data) == true)
                        {
                            //data pomiarów:
                            AddResult(doc, set, "POM_DataPomiaru", data.ToShortDateString());
                        }
                    }

                    // Index 55 is the time. The earlier time from index 5 is used only when the
                    // record is too short to hold index 55.
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        //czas pomiarów:
                        AddResult(doc, set, "POM_CzasPomiaru", meterResultRow[rowNumber]);
                    }
                    else if (!string.IsNullOrEmpty(timeStr))
                    {
                        AddResult(doc, set, "POM_CzasPomiaru", timeStr);
                    }
                    // Indices 56 to 63 are device and client fields, 64 to 73 the ten repair
                    // fields and 74 the test number. Missing ones are simply not written, since
                    // the empty fallbacks add nothing.
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_OpisUrzadenia", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_ProducentUrzadenia", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_TypUrzadenia", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_NrIdentUrzadenia", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_NawaKlienta", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_UlicaKlienta", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_KodPocztowyKlienta", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_AdresKlienta", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_Naprawa1", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_Naprawa2", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_Naprawa3", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_Naprawa4", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_Naprawa5", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_Naprawa6", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_Naprawa7", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_Naprawa8", meterResultRow[rowNumber]);
                    }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_Naprawa9", meterResultRow[rowNumber]);
                    }
                    else { AddResult(doc, set, "POM_Naprawa9", ""); }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {

                        AddResult(doc, set, "POM_Naprawa10", meterResultRow[rowNumber]);
                    }
                    else { AddResult(doc, set, "POM_Naprawa10", ""); }
                    rowNumber++;
                    if (rowNumber < meterResultRow.Count)
                    {
                        AddResult(doc, set, "POM_NR_BADANIA", meterResultRow[rowNumber]);
                    }
                    else { AddResult(doc, set, "POM_NR_BADANIA", ""); }
                    /*********************************POWER RESULTS*/
                    powerRowNumber++;
                    // The power fields are read from indices 0 to 4 of the paired power record, in
                    // the same bounds-checked way.
                    if (powerRowNumber < powerResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_PMAX", powerResultRow[powerRowNumber]);
                    }
                    else { AddResult(doc, set, "POM_MW_PMAX", ""); }

                    powerRowNumber++;
                    if (powerRowNumber < powerResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_PF", powerResultRow[powerRowNumber]);
                    }
                    else { AddResult(doc, set, "POM_GW_TWN", ""); }

                    powerRowNumber++;
                    if (powerRowNumber < powerResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_IMAX", powerResultRow[powerRowNumber]);
                    }
                    else { AddResult(doc, set, "POM_MW_IMAX", ""); }

                    powerRowNumber++;
                    if (powerRowNumber < powerResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_ZE", powerResultRow[powerRowNumber]);
                    }
                    else { AddResult(doc, set, "POM_MW_ZE", ""); }

                    powerRowNumber++;
                    if (powerRowNumber < powerResultRow.Count)
                    {
                        AddResult(doc, set, "POM_MW_T", powerResultRow[powerRowNumber]);
                    }
                    else { AddResult(doc, set, "POM_MW_T", ""); }

                    //klasa ochronnosci
                    if (_protectionClassString1 != null)
                    {
                        // Only the low two bits of the package byte at offset 2 count. Binary "1"
                        // gives I, "0" gives II, "10" gives III, and "11" falls to the default I.
                        // Example: "06" & 3 = 2, which is "10", so the class is III.
                        int protectionClassPacket;
                        int.TryParse(_protectionClassString1, NumberStyles.HexNumber, null, out protectionClassPacket);
                        protectionClassPacket = protectionClassPacket & Convert.ToInt32("00000011", 2);
                        _protectionClassString1 = Convert.ToString(protectionClassPacket, 2);
                        switch (_protectionClassString1)
                        {
                            case "1":
                                _protectionClassString1 = "I";
                                break;
                            case "0":
                                _protectionClassString1 = "II";
                                break;
                            case "10":
                                _protectionClassString1 = "III";
                                break;
                            default:
                                _protectionClassString1 = "I";
                                break;
                        }
                        AddResult(doc, set, "POM_ProtectionClass", _protectionClassString1);
                    }
                }

                /************END OF CREATION ******/
                return doc;
            }
            catch (Exception exception)
            {
                // Any exception ends the whole document: nothing built so far is returned, only
                // null.
                Logger.LogError(exception);
                return null;
            }
        }
        #endregion
    }
}
