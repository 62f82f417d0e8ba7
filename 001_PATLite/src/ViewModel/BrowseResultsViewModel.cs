/*
 * Wraps a BrowseResults instance that the constructor creates fresh for each view model.
 */
using PATLite.Model.ResultsHandlers;

namespace PATLite.ViewModel
{
    public class BrowseResultsViewModel
    {
        public BrowseResults BrowseResults { get; set; }

        public BrowseResultsViewModel()
        {
            this.BrowseResults = new BrowseResults();
        }

    }
}
