using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Net;
using System.Threading;
using Programs = reg_wspulne.Programy.ListaProgramow;

namespace About
{
    public partial class FrmUpdate : KryptonForm
    {

        Lang lang;
        Programs program;

        public string wersja;
        public string najnowszawersja;

        public bool CzyZamknac = false;

        int dxmouse = 0;
        int dymouse = 0;

        /// <summary>
        /// Uses a DNS lookup as a connectivity probe; any resolution failure counts as offline.
        /// </summary>
        public static bool CzyJestNet()
        {
            try
            {
                System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostEntry("www.google.com");
                if (hostEntry != null) return true;
            }
            catch
            {
                return false;
            }

            return false;
        }


        /// <summary>
        /// Tries the request up to three times with a 5-second timeout each, pausing 1 second after
        /// every failed attempt. Returns null if all three fail. Lines are joined without
        /// separators, so line breaks in the reply are lost.
        /// </summary>
        private static string GetFromNet(string link)
        {
            string resposne = null;
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    System.Net.HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(link);
                    request.Proxy = System.Net.WebRequest.DefaultWebProxy;
                    request.Timeout = 5000;
                    using System.Net.WebResponse response = request.GetResponse();
                    using StreamReader stream = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8);
                    while (!stream.EndOfStream)
                    {
                        result.Append(stream.ReadLine());
                    }
                    resposne = result.ToString();
                    // Setting i past the loop limit and breaking both end the loop, so the pause
                    // is skipped after a success.
                    i = int.MaxValue;
                    break;
                }
                catch (Exception ex)
                {
                    Logger.WriteError("Problem z połączeniem z serwerem w czasie pobierania aktualizacji: " + ex.ToString());
                    // Clears the result of the failed attempt so that null is returned if no later
                    // attempt succeeds.
                    resposne = null;
                }
                Thread.Sleep(1000);
            }
            return resposne;
        }

        internal FrmUpdate(Lang _lang, Programs _program, string _wersja, bool checkAutoUpdate)
        {
            this.Cursor = Cursors.WaitCursor;
            InitializeComponent();
            // Major version below 6 means pre-Vista Windows, where the custom form chrome is
            // turned off.
            if (Environment.OSVersion.Version.Major < 6)
            {
                AllowFormChrome = false;
            }
            this.Text = Application.ProductName;
            lang = _lang;

            // Control texts are read from the "FrmUpdate" section of the language file, keyed by
            // control Tag.
            lang.AutoReadForControls(this.Controls, true, "FrmUpdate");
            program = _program;
            wersja = _wersja;

            cBPowiadamiajNastepnymRazem.Checked = checkAutoUpdate;

        }

        /// <summary>
        /// Otwiera okno aktualizacji programu z tekstami z pliku językowego languageFile.
        /// </summary>
        public static DialogResult ShowUpdate(string languageFile, Programs program, string wersja, bool checkAutoUpdate)
        {
            // The form is disposed as soon as the modal dialog returns.
            using (FrmUpdate frm = new FrmUpdate(new Lang(languageFile), program, wersja, checkAutoUpdate))
            {
                return frm.ShowDialog();
            }
        }


        /// <summary>
        /// Maps the UI language to the download-group suffix each program is published with.
        /// Examples: TelbetorReportsPlus with "A" gives "DE"; any default program with "RU" gives
        /// "EN"; "PL" always becomes empty, so no suffix is appended.
        /// </summary>
        private static string ValidateLangForProgram(string lang, Programs program)
        {
            switch (program)
            {
                case Programs.TelbetorSchematic2:
                case Programs.TelbetorPE5:
                    lang = "PL";
                    break;
                case Programs.TelbetorReportsPlus:
                    if ((lang == "A") || (lang == "DE"))
                    {
                        lang = "DE";
                    }
                    else
                    {
                        lang = "PL";
                    }
                    break;
                case Programs.TelbetorReports:
                    lang = "RU";
                    break;
                default:
                    if (lang != "PL")
                    {
                        lang = "EN";
                    }
                    break;
            }

            // Polish is the unsuffixed base group.
            if (lang == "PL") lang = "";

            return lang.ToUpper();
        }

        public static string SprawdzNajnowszaWersje(Programs program, string lang)
        {
            string lan = ValidateLangForProgram(lang, program);
            // Example: TelbetorReportsPlus with "DE" requests
            // grupa=TelbetorReportsPlus_DE&version=true.
            string grupalang = "http://www.vendor.example/download.php?grupa=" + program.ToString();
            if (!string.IsNullOrEmpty(lan))
            {
                grupalang = grupalang + "_" + lan;
            }
            grupalang += "&version=true";
            string data = GetFromNet(grupalang);

            // A reply of "true" means the server has nothing for the language-specific group. In
            // that case the group without a language suffix is tried instead.
            if (data == "true")
            {
                grupalang = "http://www.vendor.example/download.php?grupa=" + program.ToString() + "&version=true";
                data = GetFromNet(grupalang);
            }

            // "true" from the fallback request is also treated as "no version", so callers get
            // null rather than the literal string.
            if (data == "true")
            {
                data = null;
            }

            return data;
        }

        private void FrmUpdate_Load(object sender, EventArgs e)
        {
            lWersja.Text = wersja;
            lNajnowszaWersja.Text = najnowszawersja;
        }

        private string PobierzZmiany(Programs program)
        {
            string lan = ValidateLangForProgram(lang.ReadLanguage(), program);

            string grupalang = "http://www.vendor.example/download.php?grupa=" + program.ToString();
            if (!string.IsNullOrEmpty(lan))
            {
                grupalang = grupalang + "_" + lan;
            }
            grupalang += "&opis=true";
            string data = GetFromNet(grupalang);

            // Same fallback as for the version: "true" means no language-specific description
            // exists.
            if (data == "true")
            {
                grupalang = "http://www.vendor.example/download.php?grupa=" + program.ToString() + "&opis=true";
                data = GetFromNet(grupalang);
            }

            if (data == "true")
                return null;
            else
                return data;
        }

        private void Pobierz_Click(object sender, EventArgs e)
        {
            string tmplink = "";

            switch (program)
            {
                case Programs.Foton12464:
                    tmplink = "http://www.vendor.example/download.php?grupa=Foton12464";
                    break;
                case Programs.PATExpert:
                    tmplink = "http://www.vendor.example/download.php?grupa=PATExpert";
                    break;
                case Programs.PATLite:
                    tmplink = "http://www.vendor.example/download.php?grupa=PATLite";
                    break;
                case Programs.patManager:
                    tmplink = "http://www.vendor.example/download.php?grupa=patManager";
                    break;
                case Programs.TelbetorReports:
                    tmplink = "http://www.vendor.example/download.php?grupa=TelbetorReports";
                    break;
                case Programs.TelbetorReportsPlus:
                    tmplink = "http://www.vendor.example/download.php?grupa=TelbetorReportsPlus";
                    break;
                case Programs.TelbetorProtocols:
                    tmplink = "http://www.vendor.example/download.php?grupa=TelbetorProtocols";
                    break;
                case Programs.TelbetorPE4:
                    tmplink = "http://www.vendor.example/download.php?grupa=TelbetorPE4";
                    break;
                case Programs.TelbetorReader:
                    tmplink = "http://www.vendor.example/download.php?grupa=TelbetorReader";
                    break;
                case Programs.TelbetorSchematic:
                    tmplink = "http://www.vendor.example/download.php?grupa=TelbetorSchematic";
                    break;
                case Programs.TelbetorKalkulacje:
                    tmplink = "http://www.vendor.example/download.php?grupa=TelbetorKalkulacje";
                    break;
                case Programs.TelbetorPAT:
                    tmplink = "http://www.vendor.example/download.php?grupa=TelbetorPAT";
                    break;
                case Programs.TelbetorPE5:
                    tmplink = "http://www.vendor.example/download.php?grupa=TelbetorPE5";
                    break;
                case Programs.Foton2:
                    tmplink = "http://www.vendor.example/download.php?grupa=Foton2";
                    break;
                default:
                    // Fallback for programs without an explicit link: the group name is the enum
                    // name with spaces removed.
                    tmplink = "http://www.vendor.example/download.php?grupa=" + program.ToString().Replace(" ", null);
                    break;
            }

            Process.Start(tmplink);
            // Close raises FormClosed, which saves the notification setting to the registry.
            CzyZamknac = true;
            this.Close();
            return;
        }

        private void FrmUpdate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Persists the checkbox on every close and always resets the permanent-off flag to
            // false.
            ZapiszDoRejestru(program, cBPowiadamiajNastepnymRazem.Checked, false);
        }

        /// <summary>
        /// The key must already exist, because OpenSubKey returns null for a missing key.
        /// WczytajZRejestru creates it. Any failure here is only logged.
        /// </summary>
        public static void ZapiszDoRejestru(Programs program, bool czyPowiadamiac, bool updateOffPernament)
        {
            try
            {
                RegistryKey SOFTWARE = Registry.CurrentUser;
                SOFTWARE = SOFTWARE.OpenSubKey(@"SOFTWARE\JalvoRio\UpdateAutoCheck\", true);
                // SetValue stores a bool as its text ("True"/"False"), which is why the reader
                // parses the values with bool.TryParse.
                SOFTWARE.SetValue(program.ToString(), czyPowiadamiac);
                SOFTWARE.SetValue(program.ToString() + "_OFF", updateOffPernament);
                SOFTWARE.Close();
            }
            catch (Exception ex)
            {
                Logger.WriteError("Update save to registry error:" + ex.Message);
            }
        }

        /// <summary>
        /// The defaults are notify = true and off = false. They are used when the key or a value is
        /// absent, and again when reading throws.
        /// </summary>
        public static void WczytajZRejestru(Programs program, out bool czyPowiadamiac, out bool updateOffPernament)
        {
            czyPowiadamiac = true;
            updateOffPernament = false;
            try
            {
                RegistryKey SOFTWARE = Registry.CurrentUser;
                RegistryKey dane = SOFTWARE.OpenSubKey(@"SOFTWARE\JalvoRio\UpdateAutoCheck\");
                object czyPowiadamiacTmp;
                object updateOffPernamentTmp;
                // On the first run the key is created so that later writes by ZapiszDoRejestru can
                // open it.
                if (dane == null)
                {
                    SOFTWARE.CreateSubKey(@"SOFTWARE\JalvoRio\UpdateAutoCheck\", RegistryKeyPermissionCheck.ReadWriteSubTree).Close();
                    dane = SOFTWARE.OpenSubKey(@"SOFTWARE\JalvoRio\UpdateAutoCheck\");
                }

                if (dane == null)
                {
                    czyPowiadamiacTmp = true;
                    updateOffPernamentTmp = false;
                }
                else
                {
                    czyPowiadamiacTmp = dane.GetValue(program.ToString());
                    updateOffPernamentTmp = dane.GetValue(program.ToString() + "_OFF");
                }
                if (czyPowiadamiacTmp != null)
                {
                    bool tmp;
                    // A value that is present but cannot be parsed yields false, not the default.
                    bool.TryParse(czyPowiadamiacTmp.ToString(), out tmp);
                    czyPowiadamiac = tmp;
                }

                if (updateOffPernamentTmp != null)
                {
                    bool tmp;
                    bool.TryParse(updateOffPernamentTmp.ToString(), out tmp);
                    updateOffPernament = tmp;
                }

                dane.Close();
            }
            catch (Exception ex)
            {
                Logger.WriteError("UPDATE: Cannot read data from registry:" + ex.Message);
                czyPowiadamiac = true;
                updateOffPernament = false;
            }

        }

        private void GlassButtonZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lNajnowszaWersjaText_Click(object sender, EventArgs e)
        {

        }

        private void flowPanelMenu1_MouseDown(object sender, MouseEventArgs e)
        {
            dxmouse = e.X;
            dymouse = e.Y;
            return;

        }

        /// <summary>
        /// Moves the window by the cursor's offset from the point recorded on mouse down, while the
        /// left button is held.
        /// </summary>
        private void flowPanelMenu1_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left == e.Button)
            {
                Left += e.X - dxmouse;
                Top += e.Y - dymouse;
            }
            return;
        }


        private DialogResult ShowNofoundDialog()
        {
            string txt = lang.ReadString(this.Name, "NoFound", null);
            if (program == Programs.patManager)
            {
                // patManager is distributed through a different site, so the address in the
                // message text is swapped.
                txt = txt.Replace(@"www.vendor.example", @"www.partner.example");
            }
            return KryptonMessageBox.Show(this, txt, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

        }

        /// <summary>
        /// Returns true only when a non-empty latest version was obtained and the change list was
        /// loaded without an exception. The change list may be null if the server had none.
        /// </summary>
        internal bool LoadData()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                najnowszawersja = SprawdzNajnowszaWersje(program, lang.ReadLanguage());
                Cursor = Cursors.WaitCursor;
            }
            catch
            {
                return false;
            }
            Cursor = Cursors.WaitCursor;
            if (!string.IsNullOrEmpty(najnowszawersja))
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    Cursor = Cursors.WaitCursor;
                    lNajnowszaWersja.Text = najnowszawersja;
                    string html = PobierzZmiany(program);
                    webBrowserChanges.DocumentText = html;
                    Cursor = Cursors.WaitCursor;
                }
                catch
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        private void FrmUpdate_Shown(object sender, EventArgs e)
        {
            // The placeholder text is shown and the window is repainted, with pending messages
            // pumped, before LoadData blocks the UI thread on network calls.
            webBrowserChanges.DocumentText = lang.ReadString(Name, "LoadData", "");
            Cursor = Cursors.WaitCursor;
            PerformNeedPaint(true);
            RecalcNonClient();
            RedrawNonClient();
            Update();
            Refresh();
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            Cursor = Cursors.WaitCursor;
            // Download and the checkbox are enabled only after a successful load.
            if (LoadData())
            {
                GlassButtonPobierz.Enabled = true;
                cBPowiadamiajNastepnymRazem.Enabled = true;
            }

            Cursor = Cursors.Default;
            // A disabled download button at this point means loading failed.
            if (GlassButtonPobierz.Enabled == false)
            {
                if (ShowNofoundDialog() == DialogResult.Yes)
                {
                    string link = null;
                    if (program == Programs.patManager)
                    {
                        link = @"http://www.partner.example/english/produkte/patmanager.htm";
                    }
                    else
                    {
                        link = @"http://www.vendor.example/index.php?option=com_docman&Itemid=81&lang=";
                        // Languages other than PL, RU and EN fall back to the Polish page.
                        switch (lang.ReadLanguage())
                        {
                            case "PL":
                                link = link + "pl";
                                break;
                            case "RU":
                                link = link + "ru";
                                break;
                            case "EN":
                                link = link + "en";
                                break;
                            default:
                                link = link + "pl";
                                break;
                        }
                    }
                    Process.Start(link);
                }
                // Setting DialogResult on a modal form closes it once this handler returns.
                DialogResult = DialogResult.Cancel;
            }
            PerformNeedPaint(true);
            RecalcNonClient();
            RedrawNonClient();
            Refresh();
            Update();
        }
    }
}
