/*
 * Finds a meter on a serial port and reads it through meter plug-ins found by reflection, and
 * reports status text and UI flags through the shared MeterHandler. The constructor fills the port
 * list and the meter list, and StartOrAbortSearch either picks a meter and starts a search or
 * stops a running one. From there the meter's events carry control. OnSearchFinished either reads
 * the meter or, in auto mode, tries the next meter name. OnDataReadingFinished keeps the memory
 * images, parses them with ResultsProcessor, saves an XML file and raises
 * DataReadingCompletedEventHandler. _isAbortPossible marks a running search and decides what the
 * start button does.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using MeterReader;
using System.Reflection;
using System.Windows.Forms;
using PATLite.Resources.ExternalHandlers;
using PATLite.Model.ResultsHandlers;
using System.Xml;

namespace PATLite.Model.MeterConnection
{
    public class MeterConnection
    {
        /// <summary>
        /// Set once ReadMeasurePointData returns without throwing; lets StopSearch process the
        /// stored memory images when no search is running.
        /// </summary>
        private bool _isReadingCompleted;
        /// <summary>
        /// True while a search runs: set by SetAbortButtonOn, cleared by SetAbortButtonOff. It
        /// gates StartOrAbortSearch, StopSearch, the auto chain to the next meter and the final
        /// parse in OnDataReadingFinished.
        /// </summary>
        private bool _isAbortPossible;

        /// <summary>
        /// True when the "Auto" meter entry is chosen; then a failed search goes on to the next
        /// meter name in the list.
        /// </summary>
        private bool  _isAutoSearch = true;
        private MeterHandler _meterHandler;
        
        /// <summary>
        /// One instance per plug-in class, with its events hooked; rebuilt by FillComboboxMeterName
        /// and searched by name in CreateMeterObject.
        /// </summary>
        private List<Meter> _meters = new List<Meter>();
        public event System.EventHandler DataReadingCompletedEventHandler;
        /// <summary>
        /// Meter in use; null when no plug-in matches the chosen name, in which case
        /// SearchForDevice only resets the UI.
        /// </summary>
        private Meter _meter;
        /// <summary>
        /// Set only when a search finds a meter; ReadMeasurements does nothing while it is null,
        /// and it fills the {0} in port error texts.
        /// </summary>
        private string _comPortName;
        public string MeterRegularMemoryData;
        public string MeterPowerMemoryData;

        /// <summary>
        /// Measure-point export of the last successful read; a non-null value also lets the parse
        /// step run.
        /// </summary>
        public List<Dictionary<string, string>> ListOfDictionaries;

        public string MeterName { get; set; }

        /// <summary>
        /// The handler must be stored first because every later step writes to it; an exception is
        /// logged, so the object can be left with partial lists.
        /// </summary>
        public MeterConnection(MeterHandler handler)
        {
            
            try
            {
                _meterHandler = handler;
                
                LoadMetersAndPorts(true);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// A null meter is skipped; each call adds another set of handlers, and
        /// FillComboboxMeterName calls it once per new instance.
        /// </summary>
        private void SetMeterEvents(Meter meter)
        {
            if (meter != null)
            {
                meter.OnSearchCom += new EventSearchComHandler(OnSearchComStarted);
                meter.OnEndSearch += new EventEndSearchHandler(OnSearchFinished);
                meter.OnEndReadData += new EventEndReadDataHandler(OnDataReadingFinished);
                meter.OnProgresReadData += new EventProgresReadDataHandler(OnDataReadProgressChanged);
                meter.OnStatusChange += new EventStatusChangeHandler(OnStatusChanged);
            
            }
        }
        /// <summary>
        /// Progress events are received but ignored.
        /// </summary>
        private void OnDataReadProgressChanged(int number, int countNumber, bool procent)
        {
            
        }
        private void OnStatusChanged(string text)
        {
            _meterHandler.CounterData = text;   
        }
        /// <summary>
        /// Maps the result to localized status text and re-enables input. An Error reloads ports
        /// and meters. Other failures clear the memory images, and NoPortCom also refreshes the
        /// ports. On success it copies the images and the export, waits a second, and if the search
        /// is still marked running it parses, saves XML and raises the completion event.
        /// </summary>
        private void OnDataReadingFinished(MeterReadResult result)
        {
            string readCounterData = "";

            switch (result)
            {
                
                // The port name may be null here if no port was recorded, and string.Format then
                // fills the placeholder with an empty string.
                case MeterReadResult.NoPortCom:
                    readCounterData = string.Format(App.LanguageResources.ReadString("MeterConnection",
                        "NoPortComResult", "LangValueNotFound"), _comPortName);
                    break;
                case MeterReadResult.DeviceIsNotResponding:
                    readCounterData = string.Format(App.LanguageResources.ReadString("MeterConnection",
                        "DeviceIsNotRespondingResult", "LangValueNotFound"), _comPortName);
                    break;
                case MeterReadResult.NoData:
                    readCounterData = App.LanguageResources.ReadString("MeterConnection",
                        "NoDataResult", "LangValueNotFound");
                    break;
                case MeterReadResult.DataReadSuccesfully:
                    readCounterData = App.LanguageResources.ReadString("MeterConnection",
                        "DataReadSuccesfully", "LangValueNotFound");
                    break;
                case MeterReadResult.Error:
                    readCounterData = App.LanguageResources.ReadString("MeterConnection",
                        "ErrorResult", "LangValueNotFound");
                    break;
                case MeterReadResult.DataIsDamaged:
                    readCounterData = App.LanguageResources.ReadString("MeterConnection",
                        "DataIsDamagedResult", "LangValueNotFound");
                    break;
                // A result not listed leaves the status as an empty string.
                default:
                    break;
            }
            _meterHandler.CounterData = readCounterData;
            SwitchToInterfaceReadyMode();
            if (result == MeterReadResult.Error)
            {
                // LoadMetersAndPorts(true) builds new meter instances and also clears the abort
                // state, so the early return skips SetAbortButtonOff.
                LoadMetersAndPorts(true);
                return;
            }
            else if (result != MeterReadResult.DataReadSuccesfully)
            {
                _meterHandler.IsProgressBarEnabled = false;
                MeterRegularMemoryData = null;
                MeterPowerMemoryData = null;
                if (result == MeterReadResult.NoPortCom)
                {
                    // Only the port list is refreshed; the meter instances are kept.
                    LoadMetersAndPorts(false);
                    
                }
            }
            else
            {
                _meterHandler.IsProgressBarEnabled = true;
                _meterHandler.IsInputUIEnabled = true;
                if (_meter != null)
                {
                    // Plug-in types are only loaded when they implement IMeterPat (see
                    // GetMeterTypes), which is what this cast relies on.
                    IMeterPat readMeter = (IMeterPat)_meter;

                    MeterRegularMemoryData = readMeter.ObrazPamieci;
                    
                    MeterPowerMemoryData = readMeter.ObrazPamieciMOC;
                    ListOfDictionaries = new List<Dictionary<string, string>>();

                    ListOfDictionaries = _meter.ExportMeasurePointDataToListDictionary();
                }
                // Blocks the calling thread for one second before the data is checked.
                System.Threading.Thread.Sleep(1000);
                // && binds tighter than ||, so this reads: (both images set and search running) or
                // (export set and search running). An abort clears the flag first, and processing
                // is then skipped.
                if ((MeterRegularMemoryData != null && MeterPowerMemoryData != null 
                    && _isAbortPossible) || ListOfDictionaries!=null && _isAbortPossible)
                {
                    // Przetworzenie danych
                    ResultsProcessor processor = new ResultsProcessor();
                    // Reads the images back through the handler's MeterConnection rather than
                    // through this instance's fields.
                    int rowCount = processor.Parse(_meterHandler.MeterConnection.MeterRegularMemoryData, _meterHandler.MeterConnection.MeterPowerMemoryData);

                    // -1 shows the error text, 0 the no-data text; only a positive row count goes
                    // on to the XML file.
                    if (rowCount == -1) _meterHandler.CounterData = App.LanguageResources.ReadString("MeterConnection", "ErrorResult", "LangValueNotFound");
                    else if (rowCount == 0) _meterHandler.CounterData = App.LanguageResources.ReadString("MeterConnection", "NoDataResult", "LangValueNotFound");

               


                    if (rowCount > 0)
                    {
                        XmlDocument doc =  processor.CreateXmlDocFromSavedMeterData();
                        if (doc != null)
                        {

                            // Fixed file name in the roaming application data folder, overwritten
                            // by each read.
                            string MeterResultFile = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\PATResultsTemp.xml";
                            doc.Save(MeterResultFile);
                            Thread.Sleep(1000);

                            // Raised only after the file is saved, so listeners find it on disk.
                            DataReadingCompletedEventHandler(this, new EventArgs());
                        }
                    }
                    
                }

            }
            // Resets the running flag, the progress bar and the button text on the paths that
            // reach here.
            SetAbortButtonOff();
        }
        private void OnSearchComStarted(string com)
        {
            string counterData = string.Format(App.LanguageResources.ReadString("MeterConnection",
                "SearchingOnStatus", "LangValueNotFound"), com);

            try
            {
                _meterHandler.CounterData = counterData;
                
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            
           

        }
        /// <summary>
        /// A found meter with a non-empty port leads straight to ReadMeasurements. Otherwise the
        /// port is cleared and the UI is made ready. While auto mode and a running search hold, the
        /// next meter is tried; if not, the abort state is cleared.
        /// </summary>
        private void OnSearchFinished(Boolean MeterWasFound, string ComPortName, string meterReply)
        {

            try
            {
                if (MeterWasFound && (!string.IsNullOrEmpty(ComPortName)))
                {
                    _meterHandler.CounterData = App.LanguageResources.ReadString("MeterConnection",
                        "MeterFoundStatus", "LangValueNotFound");
                    _comPortName = ComPortName;
                    ReadMeasurements();

                }
                else
                {
                    _meterHandler.CounterData = App.LanguageResources.ReadString("MeterConnection",
                        "MeterNotFoundStatus", "LangValueNotFound");
                    _comPortName = null;

                    SwitchToInterfaceReadyMode();
                    _meterHandler.IsProgressBarEnabled = false;
                    if (_isAutoSearch && _isAbortPossible)
                    {
                        try
                        {
                            // Keeps the button in its abort state while the next meter is tried.
                            SetAbortButtonOn();
                            SearchNextMeter();
                        }
                        catch (Exception ex)
                        {

                            Logger.LogError("Problem z wyszukaniem następnego miernika:\n" + ex.Message);

                        }
                    }
                    else
                    {
                        SetAbortButtonOff();
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }

           

        }

        private void SwitchToInterfaceSearchMode()
        {
            _meterHandler.IsInputUIEnabled = false;
        }

        private void SwitchToInterfaceReadyMode()
        {
            _meterHandler.IsInputUIEnabled = true;
        }
        /// <summary>
        /// Starts a search on the current meter after clearing the old memory images and locking
        /// input. Port index 0 is the "Auto" entry that LoadMetersAndPorts inserts, so it means an
        /// automatic port search. Any other index sends "SearchCom" plus the port name, e.g.
        /// "SearchComCOM3", to ManualSearch.
        /// </summary>
        private void SearchForDevice()
        {
            SetAbortButtonOn();
            MeterRegularMemoryData = null;
            MeterPowerMemoryData = null;
            SwitchToInterfaceSearchMode();
            System.Threading.Thread.Sleep(100);
            if (_meter != null)
            {
                _meter.AllowConnection();
                if (_meterHandler.SelectedComPortIndex == 0)
                {

                    _meter.AutoSearch();
                }
                else
                {
                    string port = "SearchCom" + _meterHandler.SelectedComPortName;
                    _meter.ManualSearch(port);
                }
            }
            else
            {
                // No plug-in goes by the chosen name, so nothing searches: the page is ready again.
                SetAbortButtonOff();
                SwitchToInterfaceReadyMode();
            }


        }
        /// <summary>
        /// Does nothing until a search has recorded a port. _isReadingCompleted is set only if the
        /// read call does not throw.
        /// </summary>
        private void ReadMeasurements()
        {

            try
            {
                if (_comPortName == null) return;
                

                if (_meter != null)
                {
                    _meter.ReadMeasurePointData();
                    _isReadingCompleted = true;
                }
                
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }

            
        }

        /// <summary>
        /// With a search running, it aborts the meter connection and resets the button. Otherwise,
        /// after a read, it parses the stored images again and repeats the XML save and completion
        /// event of the success path in OnDataReadingFinished.
        /// </summary>
        public void StopSearch()
        {
            
            try
            {
                if (_isAbortPossible)
                {
                    if (_meter != null)
                    {
                        _meter.AbortConnection();

                    }
                    SetAbortButtonOff();
                    _meterHandler.CounterData = App.LanguageResources.ReadString("MeterConnection","SearchAborted", "LangValueNotFound");

                }
                else if (_isReadingCompleted)
                {
                    ResultsProcessor processor = new ResultsProcessor();
                    int rowCount = processor.Parse(_meterHandler.MeterConnection.MeterRegularMemoryData,
                        _meterHandler.MeterConnection.MeterPowerMemoryData);

                    if (rowCount == -1) _meterHandler.CounterData = App.LanguageResources.ReadString("MeterConnection", "ErrorResult", "LangValueNotFound");
                    else if (rowCount == 0) _meterHandler.CounterData = App.LanguageResources.ReadString("MeterConnection", "NoDataResult", "LangValueNotFound");


                    if (rowCount > 0)
                    {
                        XmlDocument doc = processor.CreateXmlDocFromSavedMeterData();
                        if (doc != null)
                        {

                            string MeterResultFile = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\PATResultsTemp.xml";
                            doc.Save(MeterResultFile);
                            Thread.Sleep(1000);

                            DataReadingCompletedEventHandler(this, new EventArgs());
                        }
                    }

                }
            }
            catch (Exception ex)
            {

                Logger.LogInfo("Problem z zamknięciem formy mierniki:\n");
                Logger.LogError(ex);

            }
        }

        /// <summary>
        /// The flag and the button text are changed together, so the text always matches what
        /// StartOrAbortSearch will do.
        /// </summary>
        private void SetAbortButtonOn()
        {
            _isAbortPossible = true;
            _meterHandler.StartButtonContent = App.LanguageResources.ReadString("MeterConnection", "ButtonContentAbortSearch", "LangValueNotFound");
        }
        private void SetAbortButtonOff()
        {
            _isAbortPossible = false;
            _meterHandler.IsProgressBarEnabled = false;
            _meterHandler.StartButtonContent = App.LanguageResources.ReadString("MeterConnection", "ButtonContentStartSearch", "LangValueNotFound");
        }

        /// <summary>
        /// Finds the current meter's name in the list and moves to the entry after it. For
        /// ["Auto","A","B"] with current "A" (index 1), "B" is searched next. With current "B"
        /// (index 2), 3 is not below the count 3, so the chain ends and the abort state is cleared.
        /// </summary>
        private void SearchNextMeter()
        {
            if (_isAutoSearch)
            {
                try
                {
                    string meterName = ((IMeterName)_meter).GetMeterName();
                    int meterIndex = _meterHandler.ListOfMeterNames.IndexOf(meterName);
                    if (meterIndex > -1 && ((meterIndex + 1) < _meterHandler.ListOfMeterNames.Count) && (_meterHandler.ListOfMeterNames[meterIndex + 1] !=null))
                    {
                        string newMeterString = _meterHandler.ListOfMeterNames[meterIndex + 1].ToString();
                        CreateMeterObject(newMeterString);
                        SearchForDevice();
                    }
                    else
                    {
                        SetAbortButtonOff();

                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }

            }
        }

        /// <summary>
        /// Keeps only the text before the first space, e.g. "ABC 100" becomes "ABC". Split returns
        /// at least one element, so index 0 exists.
        /// </summary>
        private void CreateMeterObject(string meterString)
        {
            string[] splittedText = meterString.Split(' ');
            if (splittedText.Length > 0 && splittedText[0] != null)
            {
                meterString = splittedText[0];
            }


            if (meterString != null && meterString != "")
            {
                // With no match, _meter becomes null while MeterName keeps its previous value.
                _meter = _meters.Find(m => m.MeterName == meterString);
                if (_meter != null)
                {
                    MeterName = meterString;
                }
                
            }
        }

        /// <summary>
        /// Rebuilds the name list with "Auto" first, then one name per plug-in class. A load error
        /// is logged and stops the remaining plug-ins, but the names already added stay.
        /// </summary>
        private void FillComboboxMeterName()
        {

            try
            {

                string autoZendeViaMeter = "Auto";
                _meterHandler.ListOfMeterNames.Clear();
                _meterHandler.ListOfMeterNames.Add(autoZendeViaMeter);


                try
                {
                    _meters.Clear();
                    IList<string> dlls = GetDllList();

                    foreach (string dll in dlls)
                    {
                        Assembly asm = Assembly.LoadFile(dll);
                        Type[] asmTypes;
                        try
                        {
                            asmTypes = asm.GetTypes();
                        }
                        catch (ReflectionTypeLoadException e)
                        {
                            // On a partial load, e.Types holds null for types that failed;
                            // GetMeterTypes skips those nulls.
                            asmTypes = e.Types;
                        }

                        Type[] typesCustomClasses = GetMeterTypes(asmTypes);
                      
                        foreach (Type t in typesCustomClasses)
                        {
                            // Needs a public parameterless constructor; without one,
                            // GetConstructor returns null and Invoke throws into the catch below.
                            ConstructorInfo constructor = t.GetConstructor(new Type[] { });
                            // Classes are filtered only on IMeterPat, so this cast and the one to
                            // Meter throw for a class that is not also an IMeterName and a Meter.
                            IMeterName inst = (IMeterName)constructor.Invoke(new object[] { });
                            String name = inst.GetMeterName();


                            Meter metr = (Meter)inst;
                            SetMeterEvents(metr);


                            _meters.Add(metr);

                            _meterHandler.ListOfMeterNames.Add(name);
                        }

                    }

                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }

                SelectMeterInCombobox(autoZendeViaMeter);
                
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Lists .dll files in the executable's folder whose full path contains "MeterReader". The
        /// extension test ignores case, and the path test includes the folder part. Any error
        /// returns the files gathered so far.
        /// </summary>
        private IList<string> GetDllList()
        {
            IList<string> files = new List<string>();
            try
            {
                string executablePath = Path.GetDirectoryName(Application.ExecutablePath);

                string[] allFilesFullPath = Directory.GetFiles(executablePath);

                foreach (string fullPath in allFilesFullPath)
                {
                    if (fullPath.Contains("MeterReader"))
                    {
                        FileInfo fileInformation = new FileInfo(fullPath);

                        if (fileInformation.Extension.ToLower() == ".dll")
                        {
                            files.Add(fullPath);
                        }
                    }
                }
            }
            catch (Exception) { }

            return files;
        }

        /// <summary>
        /// Picks the given name's index only when it is above 0, else index 0. With "Auto" at index
        /// 0, the call from FillComboboxMeterName selects 0.
        /// </summary>
        private void SelectMeterInCombobox(string zendeviaDefaultMeter)
        {

            lock (_meterHandler.ListOfMeterNames)
            {
                if (zendeviaDefaultMeter != null && zendeviaDefaultMeter != "" && _meterHandler.ListOfMeterNames.IndexOf(zendeviaDefaultMeter) > 0)
                {
                    _meterHandler.SelectedMeterIndex = _meterHandler.ListOfMeterNames.IndexOf(zendeviaDefaultMeter);
                }
                else _meterHandler.SelectedMeterIndex = 0;
            }

        }

        /// <summary>
        /// Keeps public classes that implement an interface named "IMeterPat"; GetInterface matches
        /// by name, and null entries are skipped.
        /// </summary>
        private Type[] GetMeterTypes(Type[] iTypes)
        {
            List<Type> TypesCustomClasses = new List<Type>();
            foreach (Type baseType in iTypes)
            {
                if (baseType != null && baseType.IsClass && !baseType.IsNotPublic)
                {
                    Type typeCustomIface = baseType.GetInterface("IMeterPat");
                    if (typeCustomIface != null)
                        TypesCustomClasses.Add(baseType);
                }
            }
            return TypesCustomClasses.ToArray();
        }
        private void EndPreviousSearching()
        {
            try
            {
                if(_meter!=null)
                _meter.EndSearch();
                
              
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }

        }
        
        /// <summary>
        /// Starts from the first list entry and prefers the selected name when there is one. "Auto"
        /// sets auto mode and starts with the entry right after "Auto". Any other name sets manual
        /// mode and ends an earlier search. If "Auto" is the only entry, no plug-in matches it,
        /// _meter becomes null and SearchForDevice just resets the UI.
        /// </summary>
        private void CreateMeterObject()
        {
            try
            {
                string meterString = "";
                if (_meterHandler.ListOfMeterNames.Count > 0)
                {
                    meterString = _meterHandler.ListOfMeterNames[0].ToString();
                }
                if (_meterHandler.SelectedMeterName != null)
                {
                    meterString = _meterHandler.SelectedMeterName.ToString();
                }
                string firstMeter = meterString;
                if (meterString == "Auto")
                {
                    _isAutoSearch = true;
                    int meterIndex = _meterHandler.ListOfMeterNames.IndexOf(meterString);
                    if (meterIndex > -1 && ((meterIndex + 1) < _meterHandler.ListOfMeterNames.Count) && (_meterHandler.ListOfMeterNames[meterIndex + 1] != null))
                    {
                        firstMeter = _meterHandler.ListOfMeterNames[meterIndex + 1].ToString();
                    }
                }
                else
                {
                    _isAutoSearch = false;
                    EndPreviousSearching();
                }
                SetAbortButtonOn();
                if (_isAbortPossible)
                {
                    CreateMeterObject(firstMeter);
                    SearchForDevice();
                }
            }
            catch (Exception ex)
            {

                Logger.LogError("Problem z utworzeniem miernika:\n" + ex.Message);

            }
        }
        
        /// <summary>
        /// Refills the port list with "Auto" inserted at index 0. It selects an entry named
        /// "setting" when one sits past index 0, else index 0. With loadMeters, it also rebuilds
        /// the meters and clears the abort state.
        /// </summary>
        private void LoadMetersAndPorts(bool loadMeters)
        {
            try
            {
                _meterHandler.ListOfPortComNames.Clear();
                _meterHandler.ListOfPortComNames.AddRange(GetSerialPorts());
                _meterHandler.ListOfPortComNames.Insert(0, "Auto");
                if (_meterHandler.ListOfPortComNames.IndexOf("setting") > 0)
                {
                    _meterHandler.SelectedComPortIndex = _meterHandler.ListOfPortComNames.IndexOf("setting");
                }
                else _meterHandler.SelectedComPortIndex = 0;

                if (loadMeters)
                {
                    FillComboboxMeterName();

                    
                    SetAbortButtonOff();
                }

            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
           
                
            
        }
        

        private bool AreNoSerialPortsConnected()
        {
            string[] ports = SerialPort.GetPortNames();

            if (ports == null || ports.Length <= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private string[] GetSerialPorts()
        {

            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// Handles the single start/abort button: with no search running it starts one, otherwise
        /// it stops the running search.
        /// </summary>
        public void StartOrAbortSearch()
        {
            if (_isAbortPossible == false)
            {
                try
                {
                    _meterHandler.IsProgressBarEnabled = true;
                    CreateMeterObject();
                    
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }

            }
            else
            {
                
                StopSearch();
                
            }


        }
    }


}
