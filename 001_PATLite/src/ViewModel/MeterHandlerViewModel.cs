/*
 * Wraps a MeterHandler instance that the constructor creates fresh for each view model.
 */
using PATLite.Model.MeterConnection;

namespace PATLite.ViewModel
{
    public class MeterHandlerViewModel
    {
        public MeterHandler MeterHandler { get; set; }
        public MeterHandlerViewModel()
        {
            this.MeterHandler = new MeterHandler();
        }
    }
}
