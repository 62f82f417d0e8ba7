/*
 * Wraps a Napisy instance, built from a file name, a stream or an XmlDocument, and reads strings
 * from it by section and key. Only ReadString rewrites the text it returns.
 */
using System.IO;
using System.Xml;

namespace PATLite.Resources.ExternalHandlers
{
    internal class Lang
    {
        private string fileName;

        private string rootName;

        public Napisy langfile;

        public Lang(string fileName, string rootName)
        {
            this.fileName = fileName;
            this.rootName = rootName;
            // Only this constructor hands the file name and root name on to Napisy.
            this.langfile = new Napisy(fileName, this.rootName, false);
        }

        public Lang(string fileName) : this(fileName, "Settings")
        {
        }

        public Lang(Stream file, string rootName)
        {
            this.rootName = rootName;
            this.langfile = new Napisy(file);
        }

        public Lang(Stream file) : this(file, "Settings")
        {
        }

        public Lang(XmlDocument xmlDocument)
        {
            this.rootName = "Settings";
            this.langfile = new Napisy(xmlDocument);
        }

        public string ReadString(string section, string name, string defaultValue)
        {
            string str = this.langfile.ReadString(section, name, defaultValue);
            if (str != null)
            {
                // Each "#47" token becomes a slash, so "a#47b" returns "a/b"; a null result is
                // passed on as null.
                return str.Replace("#47", "/");
            }
            return null;
        }

        public string ReadStringFromValue(string section, string name, string valueName, string defaultValue)
        {
            // Returned as is, without the "#47" replacement.
            return this.langfile.ReadStringExactValue(section, name, valueName, defaultValue);
        }

        internal string WczytajJezyk()
        {
            // Reads key Lang of section Lang, with "??" as the default value.
            return this.langfile.ReadString("Lang", "Lang", "??");
        }
    }
}
