// Stand-in for a PAT meter on a COM port together with its MeterReader plug-in (the meter is a
// device). It answers on the port named in MeterReaderStandIn.ini beside this dll and serves the
// two memory images, ObrazPamieci and ObrazPamieciMOC, from the files that the same file names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using MeterReader;

namespace MeterReaderStandIn
{
    public class StandInMeter : Meter, IMeterPat, IMeterName
    {
        public override event EventSearchComHandler OnSearchCom;
        public override event EventEndSearchHandler OnEndSearch;
        public override event EventEndReadDataHandler OnEndReadData;
        public override event EventProgresReadDataHandler OnProgresReadData;
        public override event EventStatusChangeHandler OnStatusChange;

        private volatile bool _aborted;
        private Dictionary<string, string> _settings = new Dictionary<string, string>();

        public override string MeterName { get { return "StandInMeter"; } }
        public string GetMeterName() { return MeterName; }

        public string ObrazPamieci { get; private set; }
        public string ObrazPamieciMOC { get; private set; }

        public override void AllowConnection() { _aborted = false; }
        public override void AbortConnection() { _aborted = true; }
        public override void EndSearch() { _aborted = true; }

        public override void AutoSearch() { Search(null); }

        /// <summary>MeterConnection passes "SearchCom" followed by the chosen port.</summary>
        public override void ManualSearch(string port) { Search(port.Substring("SearchCom".Length)); }

        /// <summary>
        /// The meter is found when both memory-image files exist and the search covers its port.
        /// Like a serial search this runs on its own thread; an aborted search gives no reply.
        /// </summary>
        private void Search(string port)
        {
            new Thread(() =>
            {
                _settings = ReadSettings();
                string meterPort = Setting("Port");
                if (OnSearchCom != null) OnSearchCom(port ?? meterPort);
                bool found = (port == null || port == meterPort)
                    && File.Exists(ImagePath("ObrazPamieci")) && File.Exists(ImagePath("ObrazPamieciMOC"));
                if (!_aborted && OnEndSearch != null) OnEndSearch(found, found ? meterPort : null, found ? MeterName : "");
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Reads both images and reports the result. Latin-1 keeps each byte of a file as one
        /// character, as the meter sends its memory over the port.
        /// </summary>
        public override void ReadMeasurePointData()
        {
            MeterReadResult result;
            try
            {
                string[] keys = { "ObrazPamieci", "ObrazPamieciMOC" };
                string[] images = new string[keys.Length];
                for (int i = 0; i < keys.Length; i++)
                {
                    if (_aborted) return;
                    if (OnStatusChange != null) OnStatusChange(Path.GetFileName(ImagePath(keys[i])));
                    images[i] = File.ReadAllText(ImagePath(keys[i]), Encoding.GetEncoding(28591));
                    if (OnProgresReadData != null) OnProgresReadData(i + 1, keys.Length, false);
                }
                ObrazPamieci = images[0];
                ObrazPamieciMOC = images[1];
                result = ObrazPamieci.Length == 0 ? MeterReadResult.NoData : MeterReadResult.DataReadSuccesfully;
            }
            catch (Exception)
            {
                result = MeterReadResult.DeviceIsNotResponding;
            }
            if (!_aborted && OnEndReadData != null) OnEndReadData(result);
        }

        /// <summary>This meter hands its results over as memory images only.</summary>
        public override List<Dictionary<string, string>> ExportMeasurePointDataToListDictionary()
        {
            return new List<Dictionary<string, string>>();
        }

        private static string Folder
        {
            get { return Path.GetDirectoryName(typeof(StandInMeter).Assembly.Location); }
        }

        /// <summary>Lines "key=value"; lines starting with ';' are comments.</summary>
        private static Dictionary<string, string> ReadSettings()
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();
            string file = Path.Combine(Folder, "MeterReaderStandIn.ini");
            if (!File.Exists(file)) return settings;
            foreach (string line in File.ReadAllLines(file))
            {
                int separator = line.IndexOf('=');
                if (separator > 0 && !line.StartsWith(";"))
                    settings[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
            return settings;
        }

        private string Setting(string key)
        {
            string value;
            return _settings.TryGetValue(key, out value) ? value : "";
        }

        private string ImagePath(string key)
        {
            return Path.Combine(Folder, Setting(key));
        }
    }
}
