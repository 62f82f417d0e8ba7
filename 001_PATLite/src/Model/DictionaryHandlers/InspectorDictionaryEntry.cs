using System.Xml;
using System.Xml.Schema;

namespace PATLite.Model.DictionaryHandlers
{
    /// <summary>
    /// Inspector entry, kept as the attributes of its Inspector element.
    /// </summary>
    public class InspectorDictionaryEntry : DictionaryEntry
    {
        private string _identificator;
        private string _inspectorName;
        private string _priviliges;

        public string Identificator
        {
            get { return _identificator; }
            set { _identificator = value; RaisePropertyChanged("Identificator"); }
        }

        public string InspectorName
        {
            get { return _inspectorName; }
            set { _inspectorName = value; RaisePropertyChanged("InspectorName"); }
        }

        public string Priviliges
        {
            get { return _priviliges; }
            set { _priviliges = value; RaisePropertyChanged("Priviliges"); }
        }

        public override XmlSchema GetSchema()
        {
            return null;
        }

        public override void ReadXml(XmlReader reader)
        {
            Identificator = reader.GetAttribute("identificator");
            InspectorName = reader.GetAttribute("name");
            Priviliges = reader.GetAttribute("priviliges");
            reader.Skip();
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("identificator", Identificator);
            writer.WriteAttributeString("name", InspectorName);
            writer.WriteAttributeString("priviliges", Priviliges);
        }
    }
}
