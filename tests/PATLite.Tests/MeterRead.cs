using System;
using System.Threading;
using PATLite.Model.MeterConnection;

namespace PATLite.Tests
{
    /// <summary>
    /// The program a meter-read test starts: MeterConnection looks for plug-ins beside
    /// Application.ExecutablePath, so the read runs here, beside MeterReaderStandIn.dll, its ini
    /// and images. It does what the meter page does with "Auto" meter and the port given
    /// ("Auto" or a name), then prints the status the page would show.
    /// </summary>
    public static class MeterRead
    {
        public static void Main(string[] args)
        {
            MeterHandler handler = new MeterHandler();
            string startText = handler.StartButtonContent;
            handler.SelectedMeterName = handler.ListOfMeterNames[handler.SelectedMeterIndex];
            handler.SelectedComPortName = args[0];
            handler.SelectedComPortIndex = args[0] == "Auto" ? 0 : 1;
            handler.MeterConnection.DataReadingCompletedEventHandler += (sender, e) => Console.WriteLine("Completed");

            handler.StartOrAbortSearch();
            // The search and the read run on the plug-in's thread; the button shows Start again when they end.
            for (int i = 0; i < 300 && handler.StartButtonContent != startText; i++)
            {
                Thread.Sleep(100);
            }
            Console.WriteLine(string.Join(",", handler.ListOfMeterNames) + ": " + handler.CounterData);
        }
    }
}
