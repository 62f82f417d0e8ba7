// Stand-in for the MeterReader plug-in contract: the base class of a meter plug-in, its result
// codes, events and the two interfaces MeterConnection casts a plug-in to. Only the members
// MeterConnection uses; each plug-in supplies the behaviour.
using System;
using System.Collections.Generic;

namespace MeterReader
{
    public enum MeterReadResult
    {
        DataReadSuccesfully,
        NoData,
        NoPortCom,
        DeviceIsNotResponding,
        DataIsDamaged,
        Error
    }

    public delegate void EventSearchComHandler(string com);
    public delegate void EventEndSearchHandler(Boolean MeterWasFound, string ComPortName, string meterReply);
    public delegate void EventEndReadDataHandler(MeterReadResult result);
    public delegate void EventProgresReadDataHandler(int number, int countNumber, bool procent);
    public delegate void EventStatusChangeHandler(string text);

    public interface IMeterName
    {
        string GetMeterName();
    }

    public interface IMeterPat
    {
        string ObrazPamieci { get; }
        string ObrazPamieciMOC { get; }
    }

    public abstract class Meter
    {
        public abstract event EventSearchComHandler OnSearchCom;
        public abstract event EventEndSearchHandler OnEndSearch;
        public abstract event EventEndReadDataHandler OnEndReadData;
        public abstract event EventProgresReadDataHandler OnProgresReadData;
        public abstract event EventStatusChangeHandler OnStatusChange;

        public abstract string MeterName { get; }

        public abstract void AllowConnection();
        public abstract void AutoSearch();
        public abstract void ManualSearch(string port);
        public abstract void ReadMeasurePointData();
        public abstract void AbortConnection();
        public abstract void EndSearch();
        public abstract List<Dictionary<string, string>> ExportMeasurePointDataToListDictionary();
    }
}
