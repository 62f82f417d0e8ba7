/*
 * Wraps a TestDescription instance that the constructor creates fresh for each view model.
 */
using PATLite.Model.ResultsHandlers;

namespace PATLite.ViewModel
{
    public class TestDescriptionViewModel
    {
        public TestDescription TestDescription { get; set; }

        public TestDescriptionViewModel()
        {
            this.TestDescription = new TestDescription();
        }

    }
}
