using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// Czytnik plików językowych i ustawień (XML), wspólny dla About, reg i PATLite.
/// Układ pliku: korzeń, w nim sekcje, w sekcji jeden element na klucz, a wartości w atrybutach:
/// &lt;Settings&gt;&lt;Sekcja&gt;&lt;Klucz value="tekst" symbol="R" /&gt;&lt;/Sekcja&gt;&lt;/Settings&gt;
/// </summary>
internal class Napisy
{
    private readonly XmlDocument dokument = new XmlDocument();
    private readonly string korzen;

    public Napisy(string fileName, string rootName, bool utworzJesliBrak)
    {
        korzen = rootName;
        if (File.Exists(fileName) || !utworzJesliBrak)
        {
            dokument.Load(fileName);
        }
        else
        {
            dokument.AppendChild(dokument.CreateElement(rootName));
        }
    }

    public Napisy(Stream file)
    {
        dokument.Load(file);
        korzen = dokument.DocumentElement.Name;
    }

    public Napisy(XmlDocument xmlDocument)
    {
        dokument = xmlDocument;
        korzen = dokument.DocumentElement.Name;
    }

    private XmlElement Sekcja(string section)
    {
        XmlElement root = dokument.DocumentElement;
        if (root == null || root.Name != korzen)
        {
            return null;
        }
        return root[section];
    }

    /// <summary>
    /// Atrybut "value" klucza; defaultValue, gdy nie ma sekcji, klucza lub atrybutu.
    /// </summary>
    public string ReadString(string section, string name, string defaultValue)
    {
        return ReadStringExactValue(section, name, "value", defaultValue);
    }

    public string ReadStringExactValue(string section, string name, string valueName, string defaultValue)
    {
        XmlElement sekcja = Sekcja(section);
        XmlElement klucz = sekcja == null ? null : sekcja[name];
        if (klucz == null || !klucz.HasAttribute(valueName))
        {
            return defaultValue;
        }
        return klucz.GetAttribute(valueName);
    }

    /// <summary>
    /// Wszystkie klucze sekcji w kolejności z pliku, każdy z wartością atrybutu valueName.
    /// </summary>
    public List<KeyValuePair<string, string>> ReadAllSetcionElements(string section, string valueName)
    {
        List<KeyValuePair<string, string>> elementy = new List<KeyValuePair<string, string>>();
        XmlElement sekcja = Sekcja(section);
        if (sekcja != null)
        {
            foreach (XmlNode wezel in sekcja.ChildNodes)
            {
                XmlElement klucz = wezel as XmlElement;
                if (klucz != null)
                {
                    elementy.Add(new KeyValuePair<string, string>(klucz.Name, klucz.GetAttribute(valueName)));
                }
            }
        }
        return elementy;
    }
}
