using System.Xml;
using System.Xml.Schema;

namespace PATLite.Model.DictionaryHandlers
{
    /// <summary>
    /// Client (and customer) entry, kept as the attributes of its Client element.
    /// </summary>
    public class ClientDictionaryEntry : DictionaryEntry
    {
        private string _identificator;
        private string _clientName;
        private string _address;
        private string _nip;
        private string _postalCode;
        private string _city;

        public string Identificator
        {
            get { return _identificator; }
            set { _identificator = value; RaisePropertyChanged("Identificator"); }
        }

        public string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; RaisePropertyChanged("ClientName"); }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; RaisePropertyChanged("Address"); }
        }

        public string NIP
        {
            get { return _nip; }
            set { _nip = value; RaisePropertyChanged("NIP"); }
        }

        public string PostalCode
        {
            get { return _postalCode; }
            set { _postalCode = value; RaisePropertyChanged("PostalCode"); }
        }

        public string City
        {
            get { return _city; }
            set { _city = value; RaisePropertyChanged("City"); }
        }

        public override XmlSchema GetSchema()
        {
            return null;
        }

        public override void ReadXml(XmlReader reader)
        {
            Identificator = reader.GetAttribute("identificator");
            ClientName = reader.GetAttribute("name");
            Address = reader.GetAttribute("address");
            NIP = reader.GetAttribute("nip");
            PostalCode = reader.GetAttribute("postalCode");
            City = reader.GetAttribute("city");
            reader.Skip();
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("identificator", Identificator);
            writer.WriteAttributeString("name", ClientName);
            writer.WriteAttributeString("address", Address);
            writer.WriteAttributeString("nip", NIP);
            writer.WriteAttributeString("postalCode", PostalCode);
            writer.WriteAttributeString("city", City);
        }
    }
}
