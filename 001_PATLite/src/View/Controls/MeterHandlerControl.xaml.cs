using System;
using System.Windows;
using System.Windows.Controls;
using PATLite.Model;
using PATLite.ViewModel;
using PATLite.Resources.ExternalHandlers;
using System.Threading;

namespace PATLite.View.Controls
{

    /// <summary>
    /// Kontrolka wybory licznika i portu com oraz rozpoczęcia odczytów. 
    /// </summary>
    public partial class MeterHandlerControl : UserControl, ILanguageResourcesTarget
    {
        private MeterHandlerViewModel _meterHandlerViewModel;
        private XmlDictionaryViewModel _xmlDictionaryViewModel;
        
        /// <summary>
        /// Eventy odpowiedzialne za rozpoczęcie i zakończenie odczytu. Używane przez MeterHandlerPage w celu nawigacji pomiędzy stronami.
        /// </summary>
        public event EventHandler ReadingFinishedEventHandler;
        public event EventHandler ReadingStartedEventHandler;

        /// <summary>
        /// Konstruktor przypisujący view modele, kontekst danych oraz obsługę zakończenia odczytu.
        /// </summary>
        public MeterHandlerControl(MeterHandlerViewModel meterHandlerViewModel, XmlDictionaryViewModel xmlDictionaryViewModel) 
        {
            InitializeComponent();
            _meterHandlerViewModel = meterHandlerViewModel;
            _xmlDictionaryViewModel = xmlDictionaryViewModel;
            // The start button binds StartButtonContent against this MeterHandler, so the button
            // text comes from the model.
            DataContext = _meterHandlerViewModel.MeterHandler;
            // Completion of a reading arrives through this event; each new control adds its own
            // handler to the same connection.
            _meterHandlerViewModel.MeterHandler.MeterConnection.DataReadingCompletedEventHandler += OnDataReadingCompletedEventHandler;
            ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);
        }

        #region ILanguageResourcesTarget Members

        /// <summary>
        /// Pobranie teks z pliku xml z lang (Je zyk polski lub Angielski). 
        /// </summary>
        public void ReloadLanguageResources(string languageString)
        {
            meterNameLabel.Content = App.LanguageResources.ReadString(
                "MeterHandlerControl",
                "MeterNameLabelContent",
                "LangValueNotFound");
            comPortNameLabel.Content = App.LanguageResources.ReadString(
                "MeterHandlerControl",
                "ComPortNameLabelContent",
                "LangValueNotFound");

            // The text is written to the model, not the button, and the binding carries it over.
            // Every reload resets it to the start text.
            _meterHandlerViewModel.MeterHandler.StartButtonContent = App.LanguageResources.ReadString(
                "MeterHandlerControl",
                "StartButtonContentStartSearch",
                "LangValueNotFound");
        }
        #endregion

        /// <summary>
        /// Metoda wywoływana po zakończeniu odczytu z licznika. Wysyła event'a obsługującego nawigację.
        /// </summary>
        void OnDataReadingCompletedEventHandler(object sender, EventArgs e)
        {
            // Blocks the thread that raised the completion event for 100 ms before navigation is
            // requested.
            Thread.Sleep(100);
            // With no subscriber the completion is not passed on and no navigation happens.
            if (ReadingFinishedEventHandler != null) { ReadingFinishedEventHandler(this, EventArgs.Empty); }

        }
        /// <summary>
        /// Metoda wywoływana przy naciśnięciu przycisku startButton. Powoduje wysyła rozpoczęcia odczytu z licznika, oraz wysyła event rozpoczęcia odczytu.
        /// </summary>
        private void OnStartButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Errors are logged and swallowed so a failed start or abort does not close the
                // window.
                _meterHandlerViewModel.MeterHandler.StartOrAbortSearch();

                // Raised after every click whose call did not throw, also when it aborted a
                // search, so subscribers cannot tell a start from an abort.
                if (ReadingStartedEventHandler != null) { ReadingStartedEventHandler(this, EventArgs.Empty); }
            }
            catch (Exception exception)
            {
                Logger.LogError(exception);
            }
        }
    }
}
