// Test-side stand-in for PATLite's App (App.xaml.cs, a WPF Application that cannot load here): only
// the statics that PATLite's model reads, from the shipped language and columns files. Every test
// runs as a demo copy.
using System;
using System.IO;
using PATLite.Resources.ExternalHandlers;

namespace PATLite
{
    public static class App
    {
        internal static readonly Lang LanguageResources = new Lang(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PATLite_lang_EN.xml"));

        internal static readonly Napisy ColumnsSetup = new Napisy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PATLite_columns.xml"), "Settings", false);

        public static readonly Version OutputXmlVersion = new Version(1, 0, 0, 0);

        public static bool IsDemo
        {
            get { return true; }
        }
    }
}
