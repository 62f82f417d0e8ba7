/*
 * Bundles the four view models the application uses into one object. It creates none of them and
 * only stores the instances passed to its constructor, so the caller decides whether they are
 * shared.
 */
using PATLite.Model.DictionaryHandlers;
using PATLite.Resources.ExternalHandlers;
using PATLite.Model.ResultsHandlers;
using PATLite.Model.MeterConnection;

namespace PATLite.ViewModel
{
    public class AppViewModel
    {
        public BrowseResultsViewModel BrowseResultsViewModel { get; set; }
        public MeterHandlerViewModel MeterHandlerViewModel { get; set; }
        public XmlDictionaryViewModel XmlDictionaryViewModel { get; set; }
        public TestDescriptionViewModel TestDescriptionViewModel { get; set; }
        /// <summary>
        /// Arguments are stored as given, without null checks.
        /// </summary>
        public AppViewModel(BrowseResultsViewModel browseResultsViewModel, MeterHandlerViewModel meterHandlerViewModel, XmlDictionaryViewModel xmlDictionaryViewModel, TestDescriptionViewModel testDescriptionViewModel)
        {
            this.BrowseResultsViewModel = browseResultsViewModel;
            this.MeterHandlerViewModel = meterHandlerViewModel;
            this.XmlDictionaryViewModel = xmlDictionaryViewModel;
            this.TestDescriptionViewModel = testDescriptionViewModel;
        }

    }

}
