using System;
using System.IO;
using System.Windows.Forms;
using Programs = reg_wspulne.Programy.ListaProgramow;

namespace AboutExample
{
    /// <summary>
    /// Plays the calling program: opens the update dialog for PATLite, as version args[0] (or 1.0.0).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string languageFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "About_lang.xml");
            DialogResult result = About.FrmUpdate.ShowUpdate(languageFile, Programs.PATLite, args.Length > 0 ? args[0] : "1.0.0", true);
            Console.WriteLine("Update dialog closed: " + result);
        }
    }
}
