using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using About;
using Xunit;
using Programs = reg_wspulne.Programy.ListaProgramow;

namespace About.Tests
{
    /// <summary>The update server stand-in on a free port, answering from a fresh data folder.</summary>
    public sealed class UpdateServerFixture
    {
        /// <summary>
        /// A fresh folder for each fixture, so files from another run cannot answer these requests.
        /// </summary>
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "about-tests-" + Guid.NewGuid().ToString("N"));

        public UpdateServerFixture()
        {
            Directory.CreateDirectory(DataFolder);
            File.WriteAllText(Path.Combine(DataFolder, "PATLite.version"), "2.5.1\n");
            File.WriteAllText(Path.Combine(DataFolder, "PATLite_EN.opis"), "<html><body>New meters</body></html>");
            File.WriteAllText(Path.Combine(DataFolder, "Foton2.version"), "3.0.0\n");
            // Both a plain and an EN file exist for Foton2, so the test can check that the
            // language-specific one wins.
            File.WriteAllText(Path.Combine(DataFolder, "Foton2_EN.version"), "3.1.0\n");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            // Main never returns, so it runs on a background thread that does not keep the test
            // process alive.
            Thread server = new Thread(() => UpdateServer.Program.Main(new[] { port, DataFolder })) { IsBackground = true };
            server.Start();
            // This gives the listener time to start before the first request.
            Thread.Sleep(500);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
        }
    }

    public class FrmUpdateTests : IClassFixture<UpdateServerFixture>
    {
        private static readonly string LanguageFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "About_lang.xml");

        /// <summary>
        /// The fixture is taken only so that xUnit starts the server before these tests.
        /// </summary>
        public FrmUpdateTests(UpdateServerFixture server)
        {
        }

        [Fact]
        public void Dialog_shows_the_servers_version_and_enables_download()
        {
            string newest = null;
            string shown = null;
            bool downloadEnabled = false;
            Thread ui = new Thread(() =>
            {
                EventHandler idle = null;
                // This runs on each idle of this thread's message loop. It is unhooked before
                // Close so it reads the visible dialog only once.
                idle = (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        FrmUpdate frm = f as FrmUpdate;
                        if (frm != null && frm.Visible)
                        {
                            Application.Idle -= idle;
                            newest = frm.najnowszawersja;
                            shown = frm.Controls.Find("lNajnowszaWersja", true)[0].Text;
                            downloadEnabled = frm.Controls.Find("GlassButtonPobierz", true)[0].Enabled;
                            frm.Close();
                            return;
                        }
                    }
                };
                Application.Idle += idle;
                // "1.0.0" is older than the server's 2.5.1, so the download button should be
                // enabled.
                FrmUpdate.ShowUpdate(LanguageFile, Programs.PATLite, "1.0.0", true);
            });
            // WinForms dialogs need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // A dialog that never appears fails the test after 60 s instead of hanging it.
            Assert.True(ui.Join(TimeSpan.FromSeconds(60)));

            Assert.Equal("2.5.1", newest);
            Assert.Equal("2.5.1", shown);
            Assert.True(downloadEnabled);
        }

        [Fact]
        public void The_newest_version_for_the_language_comes_first_and_no_data_gives_none()
        {
            Assert.Equal("3.1.0", FrmUpdate.SprawdzNajnowszaWersje(Programs.Foton2, "EN"));
            Assert.Null(FrmUpdate.SprawdzNajnowszaWersje(Programs.TelbetorPAT, "EN"));
        }

        [Fact]
        public void Notify_choice_survives_the_registry_round_trip()
        {
            bool notify;
            bool off;
            FrmUpdate.WczytajZRejestru(Programs.Foton2, out notify, out off);
            // This writes to this user's registry and leaves the values there after the test.
            FrmUpdate.ZapiszDoRejestru(Programs.Foton2, false, true);
            FrmUpdate.WczytajZRejestru(Programs.Foton2, out notify, out off);
            Assert.False(notify);
            Assert.True(off);
        }
    }
}
