using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using reg.FunkcjeWewnetrzne;
using reg_wspulne;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace reg.Tests
{
    public class RegTests
    {
        /// <summary>
        /// Runs the example, which calls reg.Reg as PATLite's Registration.cs does, as its own program,
        /// so that reg.dll lies beside the executable that the start-up hash reads.
        /// </summary>
        private static string UruchomPrzyklad(string numerSeryjny)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegExample.exe") + "\" " + numerSeryjny);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process przyklad = Process.Start(start))
            {
                // The output is read to the end before waiting, because waiting first could hang
                // once the redirected pipe's buffer fills.
                string wyjscie = przyklad.StandardOutput.ReadToEnd();
                // The limit is 60 seconds; on timeout the output captured so far becomes the
                // failure message.
                Assert.True(przyklad.WaitForExit(60000), wyjscie);
                return wyjscie;
            }
        }

        [Fact]
        public void On_a_machine_with_no_registration_the_api_reports_demo_and_the_wizard_refuses_a_serial()
        {
            // The test must start unregistered; passing false means a missing key raises no error.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\JALVORIO\PATLite", false);
            string wyjscie = UruchomPrzyklad("ABCDEFGHJKLMNPQRSTUVWXYZ12345678");
            Assert.Contains("Initialised: True", wyjscie);
            Assert.Contains("Before the wizard: not registered (demo)", wyjscie);
            Assert.Contains("Wizard step: CH1", wyjscie);
            Assert.Contains("Wizard step: CH2", wyjscie);
            Assert.Contains("Serial ABCDEFGHJKLMNPQRSTUVWXYZ12345678 refused (Next stays disabled)", wyjscie);
            Assert.Contains("After the wizard: not registered (demo)", wyjscie);
        }

        /// <summary>
        /// Types the characters into the box as keystrokes reach it: KeyPress, with the step's handlers.
        /// </summary>
        private static void Wpisz(TextBox pole, string znaki)
        {
            // OnKeyPress is protected, so it is reached through reflection; invoking it raises
            // KeyPress on the box.
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char znak in znaki)
            {
                onKeyPress.Invoke(pole, new object[] { new KeyPressEventArgs(znak) });
            }
        }

        [Fact]
        public void A_key_typed_with_the_caret_on_the_trailing_dash_is_appended_in_CH2_and_CH8()
        {
            // These are static, so they stay set for any test run after this one in the process.
            ObiektRejestracji.KatalogRoboczy = AppDomain.CurrentDomain.BaseDirectory;
            ObiektRejestracji.Jezyk = "EN";
            using (frmRejestruj kreator = new frmRejestruj())
            {
                foreach (UserControl krok in new UserControl[] { new CH2(kreator), new CH8(kreator) })
                {
                    kreator.ShowControl(krok);
                    TextBox pole = (TextBox)krok.Controls.Find("textBox1", true)[0];
                    Wpisz(pole, "ABCD");
                    Assert.Equal("ABCD-", pole.Text);
                    // The caret goes to 4, just before the dash added after the fourth character
                    // ("ABCD-" is 5 long); the test expects "EF" to land after the dash, not
                    // before it.
                    pole.Select(4, 0);
                    Wpisz(pole, "EF");
                    Assert.Equal("ABCD-EF", pole.Text);
                }
            }
        }

        [Fact]
        public void Registry_record_reads_back_and_a_tampered_one_is_refused_and_cleared()
        {
            const string sciezka = @"SOFTWARE\JALVORIO\PATExpert";
            funkcjeReg.ZapiszREG("Jan Kowalski", "Polna 1", "00-001", "Warszawa", "Polska", "221234567", "", "jan@example.pl",
                true, false, Programy.ListaProgramow.PATExpert, "SN123", "", true, "AK456", "");
            string nazwa, ulica, kod, miasto, kraj, tel, fax, email, sn, snUpdate, ak;
            bool aktualizacje, reklamy, wyslano;
            Assert.True(funkcjeReg.OdczytajREG(Programy.ListaProgramow.PATExpert, out nazwa, out ulica, out kod, out miasto, out kraj,
                out tel, out fax, out email, out aktualizacje, out reklamy, out sn, out snUpdate, out wyslano, out ak, ""));
            Assert.Equal(new[] { "Jan Kowalski", "Polna 1", "00-001", "Warszawa", "Polska", "221234567", "", "jan@example.pl", "SN123", "", "AK456" },
                new[] { nazwa, ulica, kod, miasto, kraj, tel, fax, email, sn, snUpdate, ak });
            Assert.True(aktualizacje && !reklamy && wyslano);

            using (RegistryKey klucz = Registry.LocalMachine.OpenSubKey(sciezka, true))
            {
                byte[] dane = (byte[])klucz.GetValue("RegisterFor");
                // Changing the first stored byte alters the record so that the next read must
                // refuse it, and the check below also expects the key to be deleted.
                dane[0] = (byte)'P';
                klucz.SetValue("RegisterFor", dane, RegistryValueKind.Binary);
            }
            Assert.False(funkcjeReg.OdczytajREG(Programy.ListaProgramow.PATExpert, out nazwa, out ulica, out kod, out miasto, out kraj,
                out tel, out fax, out email, out aktualizacje, out reklamy, out sn, out snUpdate, out wyslano, out ak, ""));
            Assert.Null(Registry.LocalMachine.OpenSubKey(sciezka));
        }

        [Fact]
        public void Name_and_serial_written_to_the_USB_key_read_back()
        {
            string plik = Path.GetTempFileName();
            File.WriteAllBytes(plik, new byte[256]);
            // The USB writes and reads below use the file named by this variable.
            Environment.SetEnvironmentVariable("REG_USB_KEY", plik);
            try
            {
                Assert.True(funkcjeReg.ZapiszNazweDoKluczaUSB("Jan Kowalski"));
                Assert.True(funkcjeReg.ZapiszSNDoKluczaUSB("ABCDEFGHJKLMNPQRSTUVWXYZ12345678"));
                Assert.Equal("Jan Kowalski", funkcjeReg.OdczytajNazweZKluczaUSB());
                Assert.Equal("ABCDEFGHJKLMNPQRSTUVWXYZ12345678", funkcjeReg.OdczytajSNZKluczaUSB());
            }
            finally
            {
                // The variable is cleared before the last read so that read runs with no key file
                // named.
                Environment.SetEnvironmentVariable("REG_USB_KEY", null);
                File.Delete(plik);
            }
            // Without the key nothing is read.
            Assert.Equal("", funkcjeReg.OdczytajNazweZKluczaUSB());
        }

        [Fact]
        public void UserData_name_needs_the_counter_raised_to_set_and_lowered_to_read()
        {
            UserData dane = new UserData();
            dane.NrPublic++;
            dane.Nazwa = "Jan Kowalski";
            // The counter is lowered back to its starting value before the read, and only this
            // first read is expected to return the name.
            dane.NrPublic--;
            Assert.Equal("Jan Kowalski", dane.Nazwa);
            // A read without lowering the counter clears the name.
            Assert.Equal("", dane.Nazwa);
        }
    }
}
