using System.Xml;
using System.Xml.Schema;

namespace PATLite.Model.DictionaryHandlers
{
    /// <summary>
    /// Meter entry, kept as the attributes of its Meter element.
    /// </summary>
    public class MeterDictionaryEntry : DictionaryEntry
    {
        private string _identificator;
        private string _meterName;

        public string Identificator
        {
            get { return _identificator; }
            set { _identificator = value; RaisePropertyChanged("Identificator"); }
        }

        public string MeterName
        {
            get { return _meterName; }
            set { _meterName = value; RaisePropertyChanged("MeterName"); }
        }

        public override XmlSchema GetSchema()
        {
            return null;
        }

        public override void ReadXml(XmlReader reader)
        {
            Identificator = reader.GetAttribute("identificator");
            MeterName = reader.GetAttribute("name");
            reader.Skip();
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("identificator", Identificator);
            writer.WriteAttributeString("name", MeterName);
        }
    }
}
