/*
 * Page hosting a MeterHandlerControl built from the app view model. When that control reports a
 * finished reading, the page navigates to BrowseResultsPage on its dispatcher thread.
 */
using System;
using System.Windows.Controls;
using PATLite.View.Controls;
using PATLite.Model;
using PATLite.Resources.ExternalHandlers;
using System.Windows.Threading;
using System.Threading;

namespace PATLite.View
{
    /// <summary>
    /// Interaction logic for MeterHandlerPage.xaml
    /// </summary>
    public partial class MeterHandlerPage : Page, ILanguageResourcesTarget
    {
        public MeterHandlerPage(ViewModel.AppViewModel appViewModel)
        {
            InitializeComponent();
            _appViewModel = appViewModel;

            MeterHandlerControl meterHandlerUserControl = new MeterHandlerControl(
                _appViewModel.MeterHandlerViewModel,
                _appViewModel.XmlDictionaryViewModel);

            meterHandlerUserControl.ReadingFinishedEventHandler += OnReadingFinishedEventHandler;
            meterHandlerUserControl.ReadingStartedEventHandler += OnReadingStartedEventHandler;
            // ReloadLanguageResources later casts this frame content back to MeterHandlerControl,
            // so it must stay that control.
            meterHandlerFrame.Content = meterHandlerUserControl;
        }        
        private ViewModel.AppViewModel _appViewModel;

        #region ILanguageResourcesTarget Members

        public void ReloadLanguageResources(string language)
        {
            ((MeterHandlerControl)meterHandlerFrame.Content).ReloadLanguageResources(language);
        }

        #endregion

        /// <summary>
        /// Event handler wywoływany gdy użytkownik zacznie odczyt
        /// </summary>
        void OnReadingStartedEventHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event handler wywoływany po zakończeniu odczytywania w czasie działania aplikacji
        /// </summary>
        private void OnReadingFinishedEventHandler(object sender, EventArgs e)
        {
            const DispatcherPriority priority = DispatcherPriority.Normal;

            // Invoke runs the navigation on this page's dispatcher thread and blocks the caller
            // until it finishes, so the handler works even when the finish event is raised from
            // another thread.
            Dispatcher.Invoke(priority, new ThreadStart(delegate
            {
                // NavigationService is null when the page is not hosted in a navigation container;
                // the error is logged and no navigation happens.
                if (NavigationService == null)
                {
                    Logger.LogError(Name + "NavigationService is null");
                    return;
                }

                NavigationService.Navigate(new BrowseResultsPage(_appViewModel, true));
            }));
        }
    }
}
