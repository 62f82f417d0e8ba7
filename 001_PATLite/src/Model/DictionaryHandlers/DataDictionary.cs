/*
 * Keeps three recent-entry lists (clients, inspectors and meters) and stores them as XML in the
 * file named by FileName. AddToDictionary picks the list by the entry's runtime type and appends
 * the entry only if its identifier is new, then trims the list to at most 15 entries. When the
 * identifier is already present, it saves that identifier as the last selected one in the user
 * settings instead. Deserialize reads a file and records its name, and Save writes back to that
 * name, so Save needs FileName set first. Customer, OrderNumber and ReasonOfTest are excluded from
 * XML and live only in memory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;
using System.Xml;

namespace PATLite.Model.DictionaryHandlers
{
    /// <summary>
    /// abstract class
    /// </summary>
    public abstract class DictionaryEntry : IXmlSerializable
        , INotifyPropertyChanged

    {
        /// <summary>
        /// Each concrete entry writes its own XML; XmlSerializer calls ReadXml and WriteXml for
        /// every element when the Clients, Inspectors and Meters arrays are serialized.
        /// </summary>
        public abstract XmlSchema GetSchema();
        public abstract void ReadXml(XmlReader reader);
        public abstract void WriteXml(XmlWriter writer);


        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string fieldName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null reference.
            var handler = PropertyChanged;
            if (null != handler)
                handler(this, new PropertyChangedEventArgs(fieldName));
        }
    }

    /// <summary>
    /// Data dictionary definition
    /// </summary>
    [XmlType()]
    public class DataDictionary
        : INotifyPropertyChanged
    {
        private string _fileName;

        /// <summary>
        /// Full data dictionary file name
        /// </summary>
        [XmlIgnore()]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Upper bound for each of the three lists. For example, with 15 clients stored, adding a
        /// 16th raises Count to 16, and the trim loop removes index 0, the earliest appended entry.
        /// </summary>
        private int _maxDictionaryCount = 15;

        private ObservableCollection<ClientDictionaryEntry> _clients = null;
        private ObservableCollection<InspectorDictionaryEntry> _inspectors = null;
        private ObservableCollection<MeterDictionaryEntry> _meters = null;

        /// <summary>
        /// Default constructor. Initializse all subcollections
        /// </summary>
        public DataDictionary()
        {
            _clients = new ObservableCollection<ClientDictionaryEntry>();
            _inspectors = new ObservableCollection<InspectorDictionaryEntry>();
            _meters = new ObservableCollection<MeterDictionaryEntry>();

            // XmlSerializer builds instances through this constructor, so deserialized
            // dictionaries also start with empty collections and a non-null Customer.
            _customer = new ClientDictionaryEntry();

        }


        /// <summary>
        /// Adds item to dictionary
        /// </summary>
        /// <param name="entry">dictionary entry</param>
        /// <returns>True if succesfull</returns>
        public bool AddToDictionary(DictionaryEntry entry)
        {
            // An entry of any other type, or with a null or empty Identificator, falls through to
            // the final return false without changing anything.
            if (entry is ClientDictionaryEntry)
            {
                ClientDictionaryEntry clientEntry = entry as ClientDictionaryEntry;
                if (!string.IsNullOrEmpty(clientEntry.Identificator))
                {
                    // The duplicate check is an exact, case-sensitive string comparison of
                    // Identificator. The _clients field and the Clients property refer to the same
                    // collection.
                    var q = from c in _clients
                            where c.Identificator == clientEntry.Identificator
                            select c;
                    if (q.Count() == 0)
                    {
                        Clients.Add(clientEntry);
                        // A loop rather than a single removal, so a list already over the limit
                        // (for example, one loaded from a file with more entries) is cut back to
                        // 15.
                        while (Clients.Count > _maxDictionaryCount)
                        {
                            Clients.RemoveAt(0);
                        }
                        return true;
                    }
                    else
                    {
                        // A duplicate is not added again. Its identifier is stored as the last
                        // selected client and the user settings are saved at once, yet the method
                        // still returns false.
                        GeneralSettings.Default.LastSelectedClientIdentificator = clientEntry.Identificator;
                        GeneralSettings.Default.Save();
                    }
                }
            }
            else if (entry is InspectorDictionaryEntry)
            {
                InspectorDictionaryEntry inspectorEntry = entry as InspectorDictionaryEntry;
                if (!string.IsNullOrEmpty(inspectorEntry.Identificator))
                {
                    var q = from c in _inspectors
                            where c.Identificator == inspectorEntry.Identificator
                            select c;
                    if (q.Count() == 0)
                    {
                        Inspectors.Add(inspectorEntry);
                        while (Inspectors.Count > _maxDictionaryCount)
                        {
                            Inspectors.RemoveAt(0);
                        }

                        return true;
                    }
                    else
                    {
                        // Same handling as for clients: a known inspector becomes the remembered
                        // selection.
                        GeneralSettings.Default.LastSelectedInspectorIdentificator = inspectorEntry.Identificator;
                        GeneralSettings.Default.Save();
                    }
                }
            }
            else if (entry is MeterDictionaryEntry)
            {
                MeterDictionaryEntry meterEntry = entry as MeterDictionaryEntry;
                if (!string.IsNullOrEmpty(meterEntry.Identificator))
                {

                    var q = from c in _meters
                            where c.Identificator == meterEntry.Identificator
                            select c;
                    if (q.Count() == 0)
                    {
                        Meters.Add(meterEntry);
                        while (Meters.Count > _maxDictionaryCount)
                        {
                            Meters.RemoveAt(0);
                        }

                        return true;
                    }
                    else
                    {

                        // Same handling as for clients: a known meter becomes the remembered
                        // selection.
                        GeneralSettings.Default.LastSelectedMeterIdentificator = meterEntry.Identificator;
                        GeneralSettings.Default.Save();
                    }
                }
            }

            // Returned for an unknown entry type, an empty identifier or an identifier already in
            // the list.
            return false;
        }



        /// <summary>
        /// Collection of clients
        /// </summary>
        [XmlArrayItem(typeof(ClientDictionaryEntry), ElementName = "Client")]
        [XmlArray("Clients")]
        public ObservableCollection<ClientDictionaryEntry> Clients
        {
            get { return _clients; }
            // Replacing the whole collection raises PropertyChanged, so bound views switch to the
            // new instance. Changes to its items are reported by the collection itself.
            set
            {
                _clients = value;
                RaisePropertyChanged("Clients");
            }
        }

        /// <summary>
        /// Collection of inspectors
        /// </summary>
        [XmlArrayItem(ElementName = "Inspector")]
        [XmlArray("Inspectors")]
        public ObservableCollection<InspectorDictionaryEntry> Inspectors
        {
            get { return _inspectors; }
            set
            {
                _inspectors = value;
                RaisePropertyChanged("Inspectors");
            }
        }

        /// <summary>
        /// Collection of meters
        /// </summary>
        [XmlArrayItem(ElementName = "Meter")]
        [XmlArray("Meters")]
        public ObservableCollection<MeterDictionaryEntry> Meters
        {
            get { return _meters; }
            set
            {
                _meters = value;
                RaisePropertyChanged("Meters");
            }
        }

        /// <summary>
        /// This field and the two after it are marked XmlIgnore, so Serialize never writes them and
        /// Deserialize leaves them at their constructor values.
        /// </summary>
        private ClientDictionaryEntry _customer = null;
        /// <summary>
        /// Customer to be send
        /// </summary>
        [XmlIgnore()]
        public ClientDictionaryEntry Customer
        {

            get { return _customer; }
            set
            {
                _customer = value;
                RaisePropertyChanged("Customer");
            }
        }

        private string _orderNumber;
        /// <summary>
        /// Order number if filled
        /// </summary>
        [XmlIgnore()]
        public string OrderNumber
        {

            get { return _orderNumber; }
            set
            {
                _orderNumber = value;
                RaisePropertyChanged("OrderNumber");
            }
        }

        private string _reasonOfTest;
        /// <summary>
        /// Reason of test
        /// </summary>
        [XmlIgnore()]
        public string ReasonOfTest
        {
            get { return _reasonOfTest; }
            set
            {
                _reasonOfTest = value;
                RaisePropertyChanged("ReasonOfTest");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Separate from DictionaryEntry's notifier because DataDictionary does not derive from it.
        /// </summary>
        private void RaisePropertyChanged(string fieldName)
        {
            var handler = PropertyChanged;
            if (null != handler)
                handler(this, new PropertyChangedEventArgs(fieldName));
        }



        /// <summary>
        /// Serialize data dictionary to array of bytes
        /// </summary>
        /// <returns>array of bytes for save to disk</returns>
        public byte[] Serialize()
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Only the public read/write properties without XmlIgnore are written, which here
                // means the three collections.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(DataDictionary));

                xmlSerializer.Serialize(memoryStream, this);
                // ToArray copies the buffer before the using block disposes the stream.
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Static method for deserialize to object
        /// </summary>
        /// <param name="fileName">full file name of the data dictionary</param>
        /// <returns>Data Dictionary object or null if the file cannot be deserialized</returns>
        public static DataDictionary Deserialize(string fileName)
        {
            // Opening with FileMode.Open sits outside the try, so a missing or locked file throws
            // to the caller instead of returning null.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open))
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(DataDictionary));
                    DataDictionary ret = (DataDictionary)xmlSerializer.Deserialize(fileStream);
                    // FileName is not serialized, so it is set here to let a later Save write back
                    // to the same file.
                    ret.FileName = fileName;
                    return ret;
                }
                catch (Exception)
                {
                    // Any deserialization error, such as malformed XML, yields null, and callers
                    // must check for it.
                    return null;
                }
            }
        }


        /// <summary>
        /// Saves dictionary to current file name.
        /// </summary>
        public void Save()
        {
            // FileMode.Create creates the file or empties an existing one when it opens, before
            // Serialize runs. A null _fileName makes the FileStream constructor throw.
            using (FileStream fileStream = new FileStream(_fileName, FileMode.Create))
            {
                byte[] data = this.Serialize();
                fileStream.Write(data, 0, data.Length);
            }
        }
    }
}
