using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using About;
using PATLite.Resources.ExternalHandlers;
using PATLite.View;
using PATLite.ViewModel;
using Programs = reg_wspulne.Programy.ListaProgramow;

namespace PATLite
{
    /// <summary>
    /// Interaction logic for App.xaml: the start of the program.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The language shipped with the program, used while GeneralSettings.AplicationLanguage is empty.
        /// </summary>
        private const string ShippedLanguage = "EN";

        /// <summary>
        /// Texts of the chosen language (PATLite_lang_XX.xml beside the program).
        /// </summary>
        internal static Lang LanguageResources { get; private set; }

        /// <summary>
        /// The results table's columns in order, each with its visibility (PATLite_columns.xml).
        /// </summary>
        internal static Napisy ColumnsSetup { get; private set; }

        /// <summary>
        /// Version written into every results file.
        /// </summary>
        public static readonly Version OutputXmlVersion = new Version(1, 0, 0, 0);

        public static bool IsDemo
        {
            get { return Registration.IsDemo; }
        }

        /// <summary>
        /// Contractor details from the registration: name, address, phone, fax, e-mail.
        /// </summary>
        public static string RegisteredFor { get; private set; }

        private void OnStartup(object sender, StartupEventArgs e)
        {
            string wersja = System.Windows.Forms.Application.ProductVersion;
            Logger.CleanupLog(5);
            Logger.StartLogSession("PATLite", wersja);

            string katalog = AppDomain.CurrentDomain.BaseDirectory;
            if (string.IsNullOrEmpty(GeneralSettings.Default.AplicationLanguage))
            {
                GeneralSettings.Default.AplicationLanguage = ShippedLanguage;
                GeneralSettings.Default.Save();
            }
            LanguageResources = new Lang(Path.Combine(katalog, "PATLite_lang_" + GeneralSettings.Default.AplicationLanguage + ".xml"));
            ColumnsSetup = new Napisy(Path.Combine(katalog, "PATLite_columns.xml"), "Settings", false);

            Registration.Initialise((uint)Programs.PATLite, false, LanguageResources.WczytajJezyk());
            if (Registration.CheckRegistration())
            {
                Registration.ShowRegistrationForm();
            }
            RegisteredFor = Registration.GetFullInfo();

            CheckForUpdate(wersja);

            string dictionaryFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PATDictionary.xml");
            AppViewModel appViewModel = new AppViewModel(new BrowseResultsViewModel(), new MeterHandlerViewModel(),
                new XmlDictionaryViewModel(dictionaryFile), new TestDescriptionViewModel());

            NavigationWindow mainWindow = new NavigationWindow()
            {
                Title = "PATLite" + Registration.Dopisek,
                Icon = new BitmapImage(new Uri("pack://application:,,,/Resources/Images/PAT-L.ico")),
                Width = 1024,
                Height = 768
            };
            mainWindow.Navigate(new MainPage(appViewModel));
            mainWindow.Show();
        }

        /// <summary>
        /// Opens About's update dialog when the stored choices ask for notices and the update
        /// server knows a version other than the running one.
        /// </summary>
        private static void CheckForUpdate(string wersja)
        {
            bool czyPowiadamiac;
            bool updateOffPernament;
            FrmUpdate.WczytajZRejestru(Programs.PATLite, out czyPowiadamiac, out updateOffPernament);
            if (!czyPowiadamiac || updateOffPernament || !FrmUpdate.CzyJestNet())
            {
                return;
            }
            string najnowszaWersja = FrmUpdate.SprawdzNajnowszaWersje(Programs.PATLite, LanguageResources.WczytajJezyk());
            if (!string.IsNullOrEmpty(najnowszaWersja) && najnowszaWersja != wersja)
            {
                FrmUpdate.ShowUpdate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "About_lang.xml"), Programs.PATLite, wersja, czyPowiadamiac);
            }
        }
    }
}
