using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using PATLite.Model.DictionaryHandlers;
using PATLite.Model.PrintDocument;
using PATLite.Model.ResultsHandlers;
using PATLite.ViewModel;
using Xunit;
using static PATLite.Model.PrintDocument.EvaluationHandler;

namespace PATLite.Tests
{
    public class PATLiteTests
    {
        private static string Text(string key)
        {
            // Status texts come from the same language file the program reads, so the expectations
            // follow its wording.
            return App.LanguageResources.ReadString("MeterConnection", key, "LangValueNotFound");
        }

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "patlite-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Starts this assembly as the meter page's program (MeterRead) on the given port, with a
        /// fresh folder as its application data, where the results file is written.
        /// </summary>
        private static string ReadMeter(string port, string applicationData)
        {
            // This runs this test assembly itself, whose entry point is MeterRead, in its own
            // process beside the plug-in files.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PATLite.Tests.exe") + "\" " + port);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            // Under mono, ApplicationData follows XDG_CONFIG_HOME, so the results file lands in
            // the fresh folder.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = applicationData;
            using (Process read = Process.Start(start))
            {
                // Output is read to the end before waiting, so a full pipe cannot stall the child.
                string output = read.StandardOutput.ReadToEnd();
                // The child's output becomes the failure message when it does not exit in time.
                Assert.True(read.WaitForExit(60000), output);
                return output;
            }
        }

        [Fact]
        public void Reading_the_stand_in_meter_gives_three_rows_in_a_demo_copy()
        {
            string applicationData = NewFolder();
            string output = ReadMeter("Auto", applicationData);
            Assert.Contains("Completed", output);
            Assert.Contains("Auto,StandInMeter: " + Text("DataReadSuccesfully"), output);

            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(applicationData, "PATResultsTemp.xml"));
            DataTable table = new ResultsProcessor().GetTableFromXml(doc);
            Assert.Equal(3, table.Rows.Count);
            DataRow first = table.Rows[0];
            // The date goes through ToShortDateString, so the expectation follows the current
            // culture.
            Assert.Equal(new object[] { "0001", "Wiertarka", "SN-10021", new DateTime(2024, 3, 12).ToShortDateString(), "0.08Ω", "<0.30Ω", ">299MΩ", "1.0MΩ" },
                new[] { first["POM_NR_BADANIA"], first["POM_OpisUrzadenia"], first["POM_NrIdentUrzadenia"], first["POM_DataPomiaru"],
                    first["POM_MW_RSL"], first["POM_GW_RSL"], first["POM_MW_RISO"], first["POM_GW_RISO"] });
        }

        [Fact]
        public void Reading_on_a_port_with_no_meter_ends_not_found_and_writes_no_results()
        {
            string applicationData = NewFolder();
            string output = ReadMeter("COM2", applicationData);
            Assert.Contains("Auto,StandInMeter: " + Text("MeterNotFoundStatus"), output);
            Assert.DoesNotContain("Completed", output);
            // When no meter is found, no results file must be created.
            Assert.False(File.Exists(Path.Combine(applicationData, "PATResultsTemp.xml")));
        }

        [Fact]
        public void Memory_images_are_refused_on_a_checksum_mismatch_and_norm_8_is_kept()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MeterImages");
            // Code page 28591 maps each byte to one char, so the image text is read unchanged.
            string image = File.ReadAllText(Path.Combine(folder, "ObrazPamieci.txt"), System.Text.Encoding.GetEncoding(28591));
            string power = File.ReadAllText(Path.Combine(folder, "ObrazPamieciMOC.txt"), System.Text.Encoding.GetEncoding(28591));
            // The first record's norm nibble becomes 8; its checksum rises by the 7 that '8' adds over '1'.
            string norm8 = image.Replace(";0001018000001000", ";0001018000008000").Replace("0001$AB", "0001$B2");
            ResultsProcessor processor = new ResultsProcessor();
            // Parse gives the record count, 4 here, or -1 on a checksum mismatch. For the edit
            // above: AB is 171 and B2 is 178.
            Assert.Equal(4, processor.Parse(norm8, power));
            Assert.Equal("Norm 8", processor.GetTableFromXml(processor.CreateXmlDocFromSavedMeterData()).Rows[0]["POM_Norma"]);

            // A value or a power value changed in transfer no longer matches its row's checksum.
            Assert.Equal(-1, new ResultsProcessor().Parse(image.Replace("0.08", "0.09"), power));
            // Power values are checked against the checksum too.
            Assert.Equal(-1, new ResultsProcessor().Parse(image, power.Replace("0.65kW", "0.66kW")));
        }

        [Fact]
        public void Chosen_rows_saved_with_their_protocol_details_load_back()
        {
            DataTable table = new ResultsProcessor().GetEmptyTable();
            foreach (string device in new[] { "Wiertarka", "Czajnik", "Lampa" })
            {
                DataRow row = table.NewRow();
                // Rows.Count is taken before Add, so the numbers run "0001" to "0003".
                row["POM_NR_BADANIA"] = "000" + (table.Rows.Count + 1);
                row["POM_OpisUrzadenia"] = device;
                row["POM_GW_RSL"] = "<0.30Ω";
                table.Rows.Add(row);
            }
            ResultsProcessor saver = new ResultsProcessor
            {
                Meter = new MeterDictionaryEntry { Identificator = "M1", MeterName = "StandInMeter" },
                Inspector = new InspectorDictionaryEntry { Identificator = "I1", InspectorName = "Jan Nowak", Priviliges = "E1" },
                Client = new ClientDictionaryEntry { Identificator = "C1", ClientName = "Serwis", NIP = "5260001122", Address = "Polna 1", PostalCode = "00-001", City = "Warszawa" },
                Customer = new ClientDictionaryEntry { Identificator = "K1", ClientName = "Firma Testowa", Address = "Lipowa 2", PostalCode = "30-001", City = "Kraków" },
                ProtocolOrderNumber = "Z/7/2024",
                ReasonOfMeasurements = "Periodic"
            };
            string file = Path.Combine(NewFolder(), "results.xml");
            // Only rows 0 and 2 are saved, so the loaded table has 2 rows matching them in order.
            saver.SaveTableAsXml(new ArrayList { table.DefaultView[0], table.DefaultView[2] }).Save(file);

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            ResultsProcessor loader = new ResultsProcessor();
            DataTable loaded = loader.GetTableFromXml(doc);
            Assert.Equal(2, loaded.Rows.Count);
            // Comparing ItemArray checks every column, empty ones included, across the round trip.
            Assert.Equal(table.Rows[0].ItemArray, loaded.Rows[0].ItemArray);
            Assert.Equal(table.Rows[2].ItemArray, loaded.Rows[1].ItemArray);
            // The dictionary entries and protocol details come back from the same document as the
            // rows.
            loader.DownloadDictionaryEntries(doc);
            Assert.Equal(new[] { "M1", "StandInMeter", "I1", "Jan Nowak", "E1", "C1", "5260001122", "Warszawa", "K1", "Firma Testowa", "Kraków", "Z/7/2024", "Periodic" },
                new[] { loader.Meter.Identificator, loader.Meter.MeterName, loader.Inspector.Identificator, loader.Inspector.InspectorName, loader.Inspector.Priviliges,
                    loader.Client.Identificator, loader.Client.NIP, loader.Client.City, loader.Customer.Identificator, loader.Customer.ClientName, loader.Customer.City,
                    loader.ProtocolOrderNumber, loader.ReasonOfMeasurements });
        }

        [Fact]
        public void A_file_with_no_results_loads_as_null_and_raises_the_parser_error()
        {
            XmlDocument doc = new XmlDocument();
            // The document has an XmlInformation element and no result rows.
            doc.LoadXml("<MeterMeasurementResults><XmlInformation version=\"1.0.0.0\" /></MeterMeasurementResults>");
            ResultsProcessor loader = new ResultsProcessor();
            bool raised = false;
            loader.ParserErrorEventHandler += (sender, e) => raised = true;
            Assert.Null(loader.GetTableFromXml(doc));
            Assert.True(raised);
        }

        [Fact]
        public void A_test_added_by_hand_becomes_the_next_row_with_its_checks()
        {
            TestDescription description = new TestDescription
            {
                Norm = "N8", DeviceName = "Grzejnik", SerialNumber = "SN-777", DeviceType = "OH-9", ProtectionClass = "I",
                Manufacturer = "Ciepło", TestDate = new DateTime(2024, 3, 14), TestTime = "09:05"
            };
            // Twelve adds leave ten records, because adding stops at 10.
            for (int i = 0; i < 12; i++)
            {
                description.AddEmptyExaminedRecord();
            }
            Assert.Equal(10, description.ExaminedRecords.Count);
            // Eight removals leave two records, for the two checks below.
            for (int i = 0; i < 8; i++)
            {
                description.RemoveLastExaminedRecord();
            }
            description.ExaminedRecords[0].Description = "Casing";
            description.ExaminedRecords[0].Evaluation = ResultTypes.Positive;
            description.ExaminedRecords[1].Description = "Cable";
            description.ExaminedRecords[1].Evaluation = ResultTypes.Negative;

            BrowseResults results = new BrowseResults();
            DataRow earlier = results.Table.NewRow();
            // The new row's number follows the last row's, "0041" to "0042", kept at four digits.
            earlier["POM_NR_BADANIA"] = "0041";
            results.Table.Rows.Add(earlier);
            results.AddTestDescription(description);

            Assert.Equal(2, results.Table.Rows.Count);
            DataRow added = results.Table.Rows[1];
            Assert.Equal(new object[] { "0042", "N8", "Grzejnik", "SN-777", "OH-9", "I", "Ciepło", new DateTime(2024, 3, 14).ToShortDateString(), "09:05",
                    "Casing\u0002True\u0001Cable\u0002False\u0001" },
                new[] { added["POM_NR_BADANIA"], added["POM_Norma"], added["POM_OpisUrzadenia"], added["POM_NrIdentUrzadenia"], added["POM_TypUrzadenia"],
                    added["POM_ProtectionClass"], added["POM_ProducentUrzadenia"], added["POM_DataPomiaru"], added["POM_CzasPomiaru"], added["POM_AdditionalTests"] });
        }

        [Fact]
        public void The_dictionary_file_is_created_refuses_a_repeated_identificator_and_reads_back()
        {
            string file = Path.Combine(NewFolder(), "PATDictionary.xml");
            // The constructor creates the file when it does not exist.
            XmlDictionaryViewModel model = new XmlDictionaryViewModel(file);
            Assert.True(File.Exists(file));

            DataDictionary dictionary = model.Dictionary;
            Assert.True(dictionary.AddToDictionary(new ClientDictionaryEntry { Identificator = "C1", ClientName = "Serwis", City = "Warszawa" }));
            // A repeated Identificator is refused even with other data; the first entry, "Serwis",
            // is the one read back.
            Assert.False(dictionary.AddToDictionary(new ClientDictionaryEntry { Identificator = "C1", ClientName = "Inny" }));
            Assert.True(dictionary.AddToDictionary(new InspectorDictionaryEntry { Identificator = "I1", InspectorName = "Jan Nowak" }));
            Assert.True(dictionary.AddToDictionary(new MeterDictionaryEntry { Identificator = "M1", MeterName = "StandInMeter" }));
            model.SaveDictionary();

            DataDictionary back = DataDictionary.Deserialize(file);
            Assert.Equal(new[] { "C1", "Serwis", "Warszawa", "I1", "Jan Nowak", "M1", "StandInMeter" },
                new[] { back.Clients.Single().Identificator, back.Clients[0].ClientName, back.Clients[0].City, back.Inspectors.Single().Identificator,
                    back.Inspectors[0].InspectorName, back.Meters.Single().Identificator, back.Meters[0].MeterName });
        }

        private static ResultTypes Verdict(string value, string limit)
        {
            ValueLimitNumericResult result = new ValueLimitNumericResult(value, limit);
            // ResultSymbol holds the verdict only after ExternalEvaluate.
            result.ExternalEvaluate();
            return result.ResultSymbol;
        }

        [Fact]
        public void A_less_than_limit_is_a_maximum_any_other_a_minimum_and_an_equal_value_fails()
        {
            // A "<" limit is a maximum that the value must stay strictly below.
            Assert.Equal(ResultTypes.Positive, Verdict("0.12mA", "<0.50mA"));
            Assert.Equal(ResultTypes.Negative, Verdict("0.45Ω", "<0.30Ω"));
            Assert.Equal(ResultTypes.Negative, Verdict("0.30Ω", "<0.30Ω"));
            // ">0.1Ω" has only a lower bound, so it cannot prove it is under a maximum.
            Assert.Equal(ResultTypes.Negative, Verdict(">0.1Ω", "<0.30Ω"));
            // Any other limit is a minimum, and ">299MΩ" is above 1.0MΩ.
            Assert.Equal(ResultTypes.Positive, Verdict(">299MΩ", "1.0MΩ"));
            Assert.Equal(ResultTypes.Negative, Verdict("0.8MΩ", "1.0MΩ"));
            // An equal value fails against a minimum, as it does against a maximum.
            Assert.Equal(ResultTypes.Negative, Verdict("500V", "500V"));
        }
    }
}
