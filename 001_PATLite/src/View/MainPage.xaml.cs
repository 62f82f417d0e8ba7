using System.Windows;
using System.Windows.Controls;
using PATLite.Model;

namespace PATLite.View
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : Page, ILanguageResourcesTarget
    {
        private ViewModel.AppViewModel _appViewModel;

        /// <summary>
        /// Konstruktor inicjalizujący komponenty oraz przypisujący wartość pola _appViewModel
        /// </summary>
        public MainPage(ViewModel.AppViewModel appViewModel)
        {
            // This one view model is handed to every page opened from here, so all pages share its
            // state.
            _appViewModel = appViewModel; 
            InitializeComponent();
            // Labels take the current language setting once; a later language change needs another
            // ReloadLanguageResources call.
            ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);
        }

        #region ILanguageResourcesTarget Members

        public void ReloadLanguageResources(string language)
        {
            goToMeterHandlerButton.Content = App.LanguageResources.ReadString("MainPage", "GoToMeterHandlerPageButtonContent", "LangValueNotFound");
            goToBrowseResultsButton.Content = App.LanguageResources.ReadString("MainPage", "GoToBrowseResultsPageButtonContent", "LangValueNotFound");
            goToSettingsButton.Content = App.LanguageResources.ReadString("MainPage", "GoToSettingsPageButtonContent", "LangValueNotFound");
        }

        #endregion

        /// <summary>
        /// Obsługa przycisku goToMeterHandlerButton odpowiedzialnego za przejście na stronę znajdującą się w pliku MeterHandlerPage.xaml
        /// </summary>
        private void OnGoToMeterHandlerButtonClick(object sender, RoutedEventArgs e)
        {
            // Each click builds a new page. The navigation journal keeps this page, so going back
            // returns here.
            NavigationService.Navigate(new MeterHandlerPage(_appViewModel));             
        }

        /// <summary>
        /// Obsługa przycisku goToBrowseResultsButton odpowiedzialnego za przejście na stronę znajdującą się w pliku BrowseResultsPage.xaml
        /// </summary>
        private void OnGoToBrowseResultsButtonClick(object sender, RoutedEventArgs e)
        {
            // False marks opening from the menu; MeterHandlerPage passes true when it opens
            // results after a reading.
            NavigationService.Navigate(new BrowseResultsPage(_appViewModel, false));
        }

        /// <summary>
        /// Obsługa przycisku goToSettingsButton odpowiedzialnego za przejście na stronę znajdującą się w pliku SettingsPage.xaml
        /// </summary>
        private void OnGoToSettingsButtonClick(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new SettingsPage(_appViewModel));
        }  
    }
}
