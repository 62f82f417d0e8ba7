/*
 * Runs one step of a registration wizard: it shows an animated progress bar and then, on a worker
 * thread, either writes the user's registration data to a text file on the desktop or sends it to
 * an activation server and checks the activation key that comes back. The choice comes from
 * metodaWysylki, which CH5_Przygotowanie reads when the control loads. Each worker changes the UI
 * only through Invoke on the ChangeTextLabel, SetEnd and ChangeCursor delegates. SetEnd stores an
 * outcome code in efektPowodzenia, and the Next button reads it to close the owner form or move on
 * to CH7. All data is read from and written to the owner frmRejestruj's KlasaRejestracji, and
 * nearly every read is preceded by increments or decrements of NrPublicznyDostepu, SN.NrWywolania
 * or DaneUrzytkownika.NrPublic, so moving or copying a read changes how often those counters move.
 */
#region Using directives

using reg.FunkcjeWewnetrzne;
using reg_wspulne;
using static reg_wspulne.Programy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

#endregion

namespace reg
{
    /// <summary>
    /// Wizard page whose Load event starts the chosen send method; the worker's outcome decides
    /// what Next and Back do afterwards.
    /// </summary>
    internal class CH5 : UserControl
    {
        /// <summary>
        /// In hardware key mode, true makes both the file and the URL use the "Hardware Key2"
        /// ProgramID and the single SN.SN value instead of the comma-joined ListaSN; Back copies it
        /// to CH4.
        /// </summary>
        public bool FastHardwareKeyRegister = false;

        public static void Reset()
        {



        }




        /// <summary>
        /// Host form, cast to frmRejestruj at every use; the parameterless constructor leaves it
        /// null, so only the owner constructor can run the workers.
        /// </summary>
        private Form Owner;
        /// <summary>
        /// Read in CH5_Przygotowanie: 1 starts the file writer, 3 starts the network sender, 2
        /// starts nothing.
        /// </summary>
        public int metodaWysylki;
        /// <summary>
        /// Outcome code stored by SetEnd: 0 failure, 1 saved or waiting, 2 activated; it starts at
        /// 0, so Next closes the owner until a worker reports otherwise.
        /// </summary>
        private int efektPowodzenia;

        /// <summary>
        /// Holds designer components such as imageList1 and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private VistaStyleProgressBar.ProgressBar progressBar1;
        private PictureBox pictureBox1;
        private ImageList imageList1;
        private KryptonGroup kryptonGroup1;
        private KryptonLabel label1;
        private VisualTaskDialog.MessageButton ribbonButtonNext;
        private VisualTaskDialog.MessageButton ribbonButtonBack;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// These three delegates let the worker threads pass cursor, label and end-state changes to
        /// the UI thread through Control.Invoke.
        /// </summary>
        private delegate void DelegateChangeCursor(Cursor cursor);
        private delegate void DelegateChangeTextLabel(string s);
        private delegate void DelegateSetEnd(int kod);

        /// <summary>
        /// Designer constructor; Owner stays null here.
        /// </summary>
        public CH5()
        {
            //
            // Wymagane dla obs³ugi Projektanta
            //
            InitializeComponent();
        }

        /// <summary>
        /// Runtime constructor: takes colours from the owner's Krypton palette, loads localized
        /// texts for the child controls under this control's Name, and switches the owner's info
        /// panel to the "Info5" entry; an owner that is not a frmRejestruj throws
        /// InvalidCastException at the first cast.
        /// </summary>
        public CH5(Form owner)
        {
            //
            // Wymagane dla obs³ugi Projektanta
            //
            InitializeComponent();
            // The page uses the PanelClient colour and the table uses FormClient, so the two areas
            // take different palette colours.
            BackColor =
                ((frmRejestruj) owner).kryptonManager1.GlobalPalette.GetBackColor1(
                                                                                   PaletteBackStyle.PanelClient,
                                                                                   PaletteState.Normal);
            tableLayoutPanel1.BackColor =
                ((frmRejestruj) owner).kryptonManager1.GlobalPalette.GetBackColor1(
                                                                                   PaletteBackStyle.FormClient,
                                                                                   PaletteState.Normal);
            // Must be assigned before the next two lines, which reach the language object and info
            // panel through Owner.
            this.Owner = owner;
            ((frmRejestruj) Owner).lang.WczytajAutoDlaKontenera(Controls, false, Name);
            ((frmRejestruj) Owner).ZmienInfo("Info5");
        }

        private void ChangeTextLabel(string s)
        {
            // Touches a control, so workers call it only through Invoke.
            label1.Text = s;
        }

        /// <summary>
        /// Turns an outcome code into the final bar look and button states; for example SetEnd(2)
        /// gives a full green ellipse bar, Back disabled, Next enabled and a bold 12-point label;
        /// any code other than 0, 1 or 2 only stores efektPowodzenia and resets the cursor.
        /// </summary>
        private void SetEnd(int kod)
        {
            efektPowodzenia = kod;
            // Code 1 (file saved, or the server asked for mail): orange bar; Back is off, so only
            // Next, which closes the form, stays usable.
            if (kod == 1)
            {
                progressBar1.Styl = VistaStyleProgressBar.StylePaska.Elipsa;
                progressBar1.Value = progressBar1.MaxValue;
                progressBar1.EndColor = Color.Orange;
                progressBar1.StartColor = Color.Orange;

                ribbonButtonBack.Enabled = false;
                ribbonButtonNext.Enabled = true;
            }
            else
            {
                // Code 0 (failure): red bar with both buttons enabled, so the user can go Back to
                // CH4 and try again.
                if (kod == 0)
                {
                    progressBar1.Styl = VistaStyleProgressBar.StylePaska.Elipsa;
                    progressBar1.Value = progressBar1.MaxValue;
                    progressBar1.EndColor = Color.Red;
                    progressBar1.StartColor = Color.Red;

                    ribbonButtonBack.Enabled = true;
                    ribbonButtonNext.Enabled = true;
                }
                else
                {
                    // Code 2 (activation confirmed): green bar; Next then leads to CH7.
                    if (kod == 2)
                    {
                        progressBar1.Styl = VistaStyleProgressBar.StylePaska.Elipsa;
                        progressBar1.Value = progressBar1.MaxValue;
                        progressBar1.EndColor = Color.LimeGreen;
                        progressBar1.StartColor = Color.LimeGreen;

                        ribbonButtonBack.Enabled = false;
                        ribbonButtonNext.Enabled = true;

                        // Keeps the current font family but fixes the size at 12 and the style at
                        // bold.
                        label1.Font = new Font(label1.Font.FontFamily, 12, FontStyle.Bold);
                    }
                }
            }
            // Runs for every code, so the wait cursor set in CH5_Przygotowanie is always cleared
            // here.
            Cursor = Cursors.Default;
        }

        private void ChangeCursor(Cursor cursor)
        {
            Cursor = cursor;
        }

        /// <summary>
        /// File method, run on a worker thread: writes one "Key:[value]" line per field to
        /// REGISTRATION_&lt;programs&gt;.txt on the desktop, reports the path in the label, sets
        /// outcome 1 and stores the data with wyslano false; any exception shows labelZapisError,
        /// sets outcome 0 and still stores the data.
        /// </summary>
        private void ZapiszDoPlikuSoftware()
        {
            try
            {
                DelegateChangeTextLabel del = ChangeTextLabel;
                // "!!!" is the fallback text when the language entry is missing.
                Invoke(del, ((frmRejestruj) Owner).lang.ReadString(Name, "labelZapis", "!!!"));
                // Shows the "zapis" image, a key given in InitializeComponent.
                pictureBox1.Image = imageList1.Images["zapis"];

                StreamWriter sr;
                ListaProgramow lpr;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;

                // Program list used both in the file name and in the header line; hardware key
                // mode replaces it with SPRZETOWY.
                lpr = ((frmRejestruj) Owner).KlasaRejestracji.SN.Programy;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
                {
                    lpr = (ListaProgramow.SPRZETOWY);
                }

                // Commas in the enum text become underscores, so the text "A, B" gives
                // REGISTRATION_A_ B.txt in the desktop folder.
                string plik = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) +
                              "\\REGISTRATION_" + lpr.ToString().Replace(",", "_") + ".txt";

                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                // The HID is stored in KlasaRejestracji.HID, not only written here, because
                // ZapiszDoRejestru later reuses that stored value in software mode.
                if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu += 1;
                    ((frmRejestruj) Owner).KlasaRejestracji.HID =
                        funkcjeReg.OdczytajPeselKluczaUSB();
                }
                else
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    ((frmRejestruj) Owner).KlasaRejestracji.HID =
                        funkcjeReg.DajHIDCPU(4);
                }

                // File.CreateText creates the file or overwrites an existing one with the same
                // name and writes UTF-8.
                sr = File.CreateText(plik);

                // The header uses spaces where the file name used underscores, e.g. "A  B" for "A,
                // B".
                sr.WriteLine("REJESTRACJA: " + lpr.ToString().Replace(",", " "));
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                // In hardware key mode the ProgramID line holds a fixed marker, Program holds
                // IDProgramu and Version holds the number of serials in ListaSN, e.g. 3 for three
                // keys.
                if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
                {
                    if (FastHardwareKeyRegister)
                    {
                        sr.WriteLine("ProgramID:[Hardware Key2]");
                    }
                    else
                    {
                        sr.WriteLine("ProgramID:[Hardware Key]");
                    }
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    sr.WriteLine("Program:[" + ((frmRejestruj) Owner).KlasaRejestracji.IDProgramu + "]");
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    sr.WriteLine("Version:[" +
                                 ((frmRejestruj) Owner).KlasaRejestracji.SN.ListaSN.Count + "]");
                }
                else
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    // In software mode the same three keys carry IDProgramu, the application's
                    // product name and its product version.
                    sr.WriteLine("ProgramID:[" + ((frmRejestruj) Owner).KlasaRejestracji.IDProgramu + "]");
                    sr.WriteLine("Program:[" + Application.ProductName + "]");
                    sr.WriteLine("Version:[" + Application.ProductVersion + "]");
                }
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic -= 1;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                // Address and contact fields follow in a fixed order: Nazwa, Ulica, Kod, Miasto,
                // Kraj, Tel, Fax, EMail.
                sr.WriteLine("Nazwa:[" +
                             ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Nazwa + "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                sr.WriteLine("Ulica:[" +
                             ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Ulica + "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                sr.WriteLine("Kod:[" + ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Kod +
                             "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                sr.WriteLine("Miasto:[" +
                             ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Miasto + "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                sr.WriteLine("Kraj:[" + ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Kraj +
                             "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                sr.WriteLine("Tel:[" + ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.tel +
                             "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                sr.WriteLine("Fax:[" + ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.fax +
                             "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                sr.WriteLine("EMail:[" +
                             ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Email + "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                sr.WriteLine("HID:[" + ((frmRejestruj) Owner).KlasaRejestracji.HID + "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                // Bools are written through default string concatenation, giving "True" or
                // "False"; the URL version uppercases them instead.
                sr.WriteLine("Update:[" +
                             ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.AcceptPE + "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                sr.WriteLine("Reklama:[" +
                             ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Reklamy + "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                // The SN line holds SN.SN in software mode and in fast hardware key mode;
                // otherwise it holds all of ListaSN joined with commas.
                if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
                {
                    if (FastHardwareKeyRegister)
                    {
                        ((frmRejestruj) Owner).NrPublicznyDostepu += 1;
                        ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania += 1;
                        ((frmRejestruj) Owner).NrPublicznyDostepu += 1;
                        sr.WriteLine("SN:[" + ((frmRejestruj) Owner).KlasaRejestracji.SN.SN + "]");
                    }
                    else
                    {
                        ((frmRejestruj) Owner).NrPublicznyDostepu++;
                        ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                        ((frmRejestruj) Owner).NrPublicznyDostepu++;
                        List<String> listaSN =
                            ((frmRejestruj) Owner).KlasaRejestracji.SN.ListaSN;
                        // Join loop: ["A", "B"] gives "A,B", an empty list gives an empty string,
                        // and ["", "B"] gives "B" because a comma is added only once SnOut is
                        // non-empty.
                        String SnOut = "";
                        foreach (String sn in listaSN)
                        {
                            if (SnOut.Length > 0)
                            {
                                SnOut += ",";
                            }
                            SnOut += sn;
                        }
                        sr.WriteLine("SN:[" + SnOut + "]");
                    }
                }
                else
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu += 1;
                    ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania += 1;
                    ((frmRejestruj) Owner).NrPublicznyDostepu += 1;
                    sr.WriteLine("SN:[" +
                                 ((frmRejestruj) Owner).KlasaRejestracji.SN.SN + "]");
                }
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                // OldSN carries SN.SNUpdate.
                sr.WriteLine("OldSN:[" +
                             ((frmRejestruj) Owner).KlasaRejestracji.SN.SNUpdate + "]");
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic -= 1;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                // UID is the user name passed through ZakodujASCI.
                sr.WriteLine("UID:[" +
                             funkcjeWspulne.ZakodujASCI(
                                                        ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika
                                                                                .Nazwa) + "]");
                // Closing the writer flushes the buffered lines to disk.
                sr.Close();

                // The #plik# placeholder in the message is replaced with the full path of the file
                // just written.
                String s = ((frmRejestruj) Owner).lang.ReadString(Name, "labelZapisEnd", "!!!").Replace("#plik#",
                                                                                                        plik);
                // For patManager a separate text is used when the language file has it; the null
                // default marks it as missing, and then the generic text stays.
                if (Reg.aktualnyProgram == ListaProgramow.patManager)
                {
                    String testDranelor = ((frmRejestruj) Owner).lang.ReadString(Name, "labelZapisEndDranelor", null);
                    if (testDranelor != null)
                    {
                        s = testDranelor.Replace("#plik#", plik);
                    }
                }

                DelegateChangeTextLabel del2 = ChangeTextLabel;
                Invoke(del2, s);

                DelegateSetEnd delSetEnd = SetEnd;
                // Outcome 1: Back disabled, Next closes the owner form.
                Invoke(delSetEnd, 1);

                // The registry record is stored without an activation key.
                ZapiszDoRejestru(false);

                DelegateChangeCursor delChrusor = ChangeCursor;
                Invoke(delChrusor, Cursors.Default);
            }
            catch
            {
                // Error path: the label shows labelZapisError, the outcome is set to 0, and the
                // registry record is still written.
                DelegateChangeTextLabel del = ChangeTextLabel;
                Invoke(del, ((frmRejestruj) Owner).lang.ReadString(Name, "labelZapisError", "!!!"));

                DelegateSetEnd delSetEnd2 = SetEnd;
                Invoke(delSetEnd2, 0);

                ZapiszDoRejestru(false);
                DelegateChangeCursor delChrusor = ChangeCursor;
                Invoke(delChrusor, Cursors.Default);
            }
        }
        /// <summary>
        /// Checks an activation key against one computed locally: after dashes are removed and the
        /// text is trimmed it must be 32 characters long, its first two characters pick the HID
        /// variant, and GenerujAK(number, user name, HID, SN) must equal the key without dashes; on
        /// every failure the ref argument is replaced with " AK CRC error", which callers then
        /// show.
        /// </summary>
        internal static bool SprawdzPoprawnoscKodu(Form Owner, ref string nowyAK)
        {
            int nrPolaczenia = 0;
            string programUID = "";

            // Example: "0A1B-..." counts only non-dash characters, so a key written in groups
            // still needs exactly 32 characters.
            int length = nowyAK.Replace("-", null).Trim().Length;
            if (length != 32)
            {
                nowyAK = " AK CRC error";
                return false;
            }

            // "04..." yields 4, while a non-numeric prefix leaves nrPolaczenia at 0 because
            // TryParse's failure is ignored.
            Int32.TryParse(nowyAK.Substring(0, 2), out nrPolaczenia);
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic--;
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            programUID = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Nazwa;
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
            ((frmRejestruj) Owner).NrPublicznyDostepu++;

            String programSN = ((frmRejestruj) Owner).KlasaRejestracji.SN.SN;
            String _HID;
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
            {
                _HID = funkcjeReg.OdczytajPeselKluczaUSB();
            }
            else
            {
                // Unlike the fixed DajHIDCPU(4) in the senders, this HID depends on the number
                // taken from the key itself.
                _HID = funkcjeReg.DajHIDCPU(nrPolaczenia);
            }

            // The shared counter is bumped before each key generation.
            funkcjeWspulne.NRPublicznyAK++;
            String aktualnyAK = funkcjeWspulne.GenerujAK(nrPolaczenia, programUID, _HID,
                                                         programSN);

            // Exact, case-sensitive comparison; only dashes are removed from the received key.
            if (nowyAK.Replace("-", "") == aktualnyAK)
            {
                return true;
            }
            nowyAK = " AK CRC error";
            return false;
        }
        /// <summary>
        /// Builds the activation request from mode, user data, HID and serials, sends it with up to
        /// three tries, and returns the response body, or "ERROR" if no try succeeded; on an "OK;"
        /// reply with AcceptPE set it also opens a second address in the browser.
        /// </summary>
        private String GetUrlResponseBySerwer()
        {
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
            {
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.HID =
                    funkcjeReg.OdczytajPeselKluczaUSB();
            }
            else
            {
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.HID =
                    funkcjeReg.DajHIDCPU(4);
            }

            // programSN follows the same mode rules as the SN line of the file: a single SN.SN, or
            // ListaSN joined with commas.
            String programSN = "";
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
            {
                if (FastHardwareKeyRegister)
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu += 1;
                    ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania += 1;
                    ((frmRejestruj) Owner).NrPublicznyDostepu += 1;

                    programSN = ((frmRejestruj) Owner).KlasaRejestracji.SN.SN;
                }
                else
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    List<String> listaSN =
                        ((frmRejestruj) Owner).KlasaRejestracji.SN.ListaSN;
                    foreach (String sn in listaSN)
                    {
                        if (programSN.Length > 0)
                        {
                            programSN += ",";
                        }

                        programSN += sn;
                    }
                }
            }
            else
            {
                ((frmRejestruj) Owner).NrPublicznyDostepu += 1;
                ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania += 1;
                ((frmRejestruj) Owner).NrPublicznyDostepu += 1;
                programSN = ((frmRejestruj) Owner).KlasaRejestracji.SN.SN;
            }


            // The base address ends in "?", so the first parameter is appended without "&".
            StringBuilder strBuilder = new StringBuilder(@"http://www.activation.example/registration/autoAct.aspx?");
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
            {
                if (FastHardwareKeyRegister)
                {
                    strBuilder.Append("ProgramID=" + HttpUtility.UrlEncode("Hardware Key2"));
                }
                else
                {
                    strBuilder.Append("ProgramID=" + HttpUtility.UrlEncode("Hardware Key"));
                }
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                // As in the file, Version in hardware key mode is the count of serials, converted
                // to text by concatenating with an empty string.
                strBuilder.Append("&Version=" +
                                  HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.SN.ListaSN.Count +
                                                        ""));
            }
            else
            {
                // In software mode ProgramID and Version carry the application's product name and
                // version.
                strBuilder.Append("ProgramID=" + HttpUtility.UrlEncode(Application.ProductName));
                strBuilder.Append("&Version=" + HttpUtility.UrlEncode(Application.ProductVersion));
            }

            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic -= 1;


            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&Nazwa=" +
                              HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Nazwa));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&Ulica=" +
                              HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Ulica));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&Kod=" +
                              HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Kod));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&Miasto=" +
                              HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Miasto));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&Kraj=" +
                              HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Kraj));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&Tel=" +
                              HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.tel));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&Fax=" +
                              HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.fax));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&EMail=" +
                              HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Email));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&HID=" + HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.HID));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            // Bools are sent as "TRUE" or "FALSE" after ToUpper.
            strBuilder.Append("&Update=" +
                              HttpUtility.UrlEncode(
                                                    ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.AcceptPE.
                                                                                    ToString().ToUpper()));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&Reklama=" +
                              HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Reklamy.
                                                                              ToString().ToUpper()));
            // UrlEncode turns the joining commas into "%2c", so the server gets the whole list in
            // one parameter.
            strBuilder.Append("&SN=" + HttpUtility.UrlEncode(programSN));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&OldSN=" +
                              HttpUtility.UrlEncode(((frmRejestruj) Owner).KlasaRejestracji.SN.SNUpdate));
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic -= 1;
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            strBuilder.Append("&UID=" +
                              HttpUtility.UrlEncode(
                                                    funkcjeWspulne.ZakodujASCI(
                                                                               ((frmRejestruj) Owner).KlasaRejestracji.
                                                                                                      DaneUrzytkownika.
                                                                                                      Nazwa)));

            // The CRC input is the name, a salt, the serials, a second salt, the HID, street and
            // e-mail, each with its label, followed by today's date.
            String stringToCrc = "";
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic -= 1;
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            stringToCrc = "NaZwA:" + ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Nazwa;
            stringToCrc += "CRC_SALT_1";
            stringToCrc += programSN;
            stringToCrc += "CRC_SALT_2";
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            stringToCrc = stringToCrc + "HID=" + ((frmRejestruj) Owner).KlasaRejestracji.HID;
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            stringToCrc = stringToCrc + "Ulica=" + ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Ulica;
            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            stringToCrc = stringToCrc + "EMail=" + ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Email;
            // Local date in yyyy-MM-dd form, so the check value changes at local midnight.
            stringToCrc += DateTime.Now.ToString("yyyy-MM-dd");
            // The joined text is hashed through KodujMD5 and appended without URL encoding.
            stringToCrc = funkcjeWspulne.KodujMD5(stringToCrc);
            strBuilder.Append("&CRC=" + stringToCrc);

            String odpowiedz = null;
            // Up to three tries with a 5-second timeout each; success leaves through break, and
            // every failure logs, sets "ERROR" and waits 3 seconds, including after the third try,
            // so the worst case is about 24 seconds.
            for (int proba = 0; proba < 3; proba++)
            {
                try
                {
                    HttpWebRequest zapytanie = (HttpWebRequest) WebRequest.Create(strBuilder.ToString());
                    zapytanie.Proxy = WebRequest.DefaultWebProxy;
                    zapytanie.Timeout = 5000;
                    WebResponse odpowiedzSerwera = zapytanie.GetResponse();
                    // Lines are appended without separators, so a body of "OK;" and "ABC" on two
                    // lines reads as "OK;ABC".
                    StreamReader czytnik = new StreamReader(odpowiedzSerwera.GetResponseStream(), Encoding.UTF8);
                    StringBuilder odczyt = new StringBuilder();
                    while (czytnik.Peek() != -1)
                    {
                        odczyt.Append(czytnik.ReadLine());
                    }
                    odpowiedz = odczyt.ToString();
                    break;
                }
                catch (Exception ex)
                {
                    Logger.WriteError("Problem z połączeniem z serwerem: " + ex);
                    odpowiedz = "ERROR";
                }
                Thread.Sleep(3000);
            }

            // The loop always assigns odpowiedz, so this is only a fallback to "ERROR".
            if (odpowiedz == null)
            {
                odpowiedz = "ERROR";
            }
            // Every reply that does not start with "OK;", e.g. "NO;ErrorCod:3;Mail:NO" or "ERROR",
            // goes back unchanged to WyslijPrzezNeta.
            if (!odpowiedz.StartsWith("OK;"))
            {
                return odpowiedz;
            }

            ((frmRejestruj) Owner).NrPublicznyDostepu++;
            // Runs only for a successful activation with AcceptPE set.
            if (((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.AcceptPE)
            {
                stringToCrc = "";
                StringBuilder portalBuilder = new StringBuilder("http://www.portal.example/rejestroj.php?");
                String wartosc;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic -= 1;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                wartosc = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Nazwa;
                portalBuilder.Append("&Nazwa=" + HttpUtility.UrlEncode(wartosc));
                // Each value is followed by ".", so the portal CRC input is
                // "name.street.code.city.country.tel.fax.email." followed by a salt before
                // hashing.
                stringToCrc = stringToCrc + wartosc + ".";
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                wartosc = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Ulica;
                portalBuilder.Append("&Ulica=" + HttpUtility.UrlEncode(wartosc));
                stringToCrc = stringToCrc + wartosc + ".";
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                wartosc = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Kod;
                portalBuilder.Append("&Kod=" + HttpUtility.UrlEncode(wartosc));
                stringToCrc = stringToCrc + wartosc + ".";
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                wartosc = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Miasto;
                portalBuilder.Append("&Miasto=" + HttpUtility.UrlEncode(wartosc));
                stringToCrc = stringToCrc + wartosc + ".";
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                wartosc = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Kraj;
                portalBuilder.Append("&Kraj=" + HttpUtility.UrlEncode(wartosc));
                stringToCrc = stringToCrc + wartosc + ".";
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                wartosc = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.tel;
                portalBuilder.Append("&Tel=" + HttpUtility.UrlEncode(wartosc));
                stringToCrc = stringToCrc + wartosc + ".";
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                wartosc = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.fax;
                portalBuilder.Append("&Fax=" + HttpUtility.UrlEncode(wartosc));
                stringToCrc = stringToCrc + wartosc + ".";
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                wartosc = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Email;
                portalBuilder.Append("&EMail=" + HttpUtility.UrlEncode(wartosc));
                stringToCrc = stringToCrc + wartosc + ".";
                stringToCrc += "PORTAL_CRC_SALT";
                stringToCrc = funkcjeWspulne.KodujMD5(stringToCrc);
                portalBuilder.Append("&CRC=" + stringToCrc);
                try
                {
                    // Process.Start on the URL lets the shell open it; any failure is swallowed,
                    // so it never affects the activation result.
                    Process.Start(portalBuilder.ToString());
                }
                catch (Exception)
                {
                }
            }
            // Returns the server's original "OK;" response whether or not the portal was opened.
            return odpowiedz;
        }
        /// <summary>
        /// Network method, run on a worker thread: sends the request, accepts "OK;&lt;key&gt;" (two
        /// parts) or "NO;ErrorCod:&lt;codes&gt;;Mail:&lt;flag&gt;" (three parts), treats anything
        /// else as "ERROR", then on a verified key stores it, sets outcome 2 and shows the summary
        /// dialog.
        /// </summary>
        private void WyslijPrzezNeta()
        {
            String s;

            try
            {
                DelegateChangeTextLabel delSetLabelText = ChangeTextLabel;
                Invoke(delSetLabelText, ((frmRejestruj) Owner).lang.ReadString(Name, "labelWyslij1", "!!!"));

                // Shows the "wyslij" image from imageList1.
                pictureBox1.Image = imageList1.Images["wyslij"];

                s = GetUrlResponseBySerwer();
                // A reply beginning with this XHTML doctype is an HTML page, not a protocol
                // answer, so it is treated as "ERROR".
                if (s.StartsWith("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\""))
                {
                    s = "ERROR";
                }
                // "OK;ABC" splits into ["OK", "ABC"] and "NO;ErrorCod:3,7;Mail:YES" into three
                // parts; "ERROR" gives one part and fails both checks.
                string[] s2 = s.Split(new char[] {';'});
                if (s2.Length == 2)
                {
                    if (s2[0] != "OK")
                    {
                        s = "ERROR";
                    }
                }
                else if (s2.Length == 3)
                {
                    if (s2[0] != "NO")
                    {
                        s = "ERROR";
                    }
                }
                else
                {
                    s = "ERROR";
                }
                // Failure: the data is stored without a key, labelWyslij5 is shown, outcome 0
                // leaves Back enabled, and the method ends.
                if (s == "ERROR")
                {
                    ZapiszDoRejestru(false);
                    Invoke(delSetLabelText, ((frmRejestruj) Owner).lang.ReadString(Name, "labelWyslij5", "labelWyslij5"));
                    DelegateSetEnd delSetEnd2 = SetEnd;
                    Invoke(delSetEnd2, 0);

                    DelegateChangeCursor delChrusor = ChangeCursor;
                    Invoke(delChrusor, Cursors.Default);
                    return;
                }

                bool poprawnaOdpowiedz = false;
                String nowyAK = "";
                bool wyslijMail = false;
                if (s2[0] == "OK")
                {
                    poprawnaOdpowiedz = true;
                    // The second part is the candidate key, checked below.
                    nowyAK = s2[1];

                    wyslijMail = false;
                }
                else
                {
                    // "ErrorCod:3,7" becomes "3,7", and each non-empty code turns into a line "[3]
                    // " plus the Error3 text from the "Error" section, or the bare code when that
                    // text is missing.
                    poprawnaOdpowiedz = false;
                    nowyAK = s2[1];
                    nowyAK = nowyAK.Replace("ErrorCod:", null);
                    string[] ss = nowyAK.Split(new char[] {','});
                    nowyAK = "\n";
                    for (int i = 0; i < ss.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(ss[i]))
                        {
                            nowyAK += "[" + ss[i] + "] " +
                                      ((frmRejestruj) Owner).lang.ReadString(
                                                                             "Error",
                                                                             "Error" + ss[i], ss[i]) + "\n";
                        }
                    }
                    // Mail is requested only by an exact "Mail:YES" in the third part.
                    wyslijMail = s2[2] == "Mail:YES";
                }

                // The && skips the check for "NO" replies; when the check fails, nowyAK becomes "
                // AK CRC error", which is later appended to labelWyslij3.
                if (poprawnaOdpowiedz && SprawdzPoprawnoscKodu(Owner, ref nowyAK))
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    ((frmRejestruj) Owner).KlasaRejestracji.AK = nowyAK;
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    // In hardware key mode the key is written to the USB key; otherwise it goes to
                    // the registry with wyslano true.
                    if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
                    {
                        DelegateChangeTextLabel delSetLabelText2 = ChangeTextLabel;
                        Invoke(delSetLabelText2,
                               ((frmRejestruj) Owner).lang.ReadString("CH3", "labelWriteToUSB",
                                                                      "Zapis danych do klucza"));
                        ((frmRejestruj) Owner).NrPublicznyDostepu++;
                        funkcjeReg.ZapiszAKDoKluczaUSB(((frmRejestruj) Owner).KlasaRejestracji.AK);
                    }
                    else
                    {
                        ZapiszDoRejestruPoAktywacji(Owner, true);
                    }

                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    // The %1% placeholder is replaced with the stored activation key.
                    string info = ((frmRejestruj) Owner).lang.ReadString(Name, "labelWyslij6", "labelWyslij6").Replace(
                                                                                                                      "%1%",
                                                                                                                      ((
                                                                                                                       frmRejestruj
                                                                                                                       ) Owner).
                                                                                                                                                                                              KlasaRejestracji
                                                                                                                                                                                              .
                                                                                                                                                                                              AK);
                    DelegateChangeTextLabel delSetLabelText3 = ChangeTextLabel;
                    Invoke(delSetLabelText3, info);

                    DelegateSetEnd delSetEnd = SetEnd;
                    // Outcome 2 has to be stored before ShowDialogInfo runs, because that method
                    // calls the Next handler, which reads efektPowodzenia.
                    Invoke(delSetEnd, 2);

                    DelegateChangeCursor delChrusor = ChangeCursor;
                    Invoke(delChrusor, Cursors.Default);
                    // Invoke is synchronous, so the worker waits on the UI thread until the modal
                    // summary dialog is closed.
                    this.Invoke(new EventHandler(ShowDialogInfo));

                    return;
                }
                else // nie uda³ siê odczyt klucza - nie ma prawidlowego kodu
                {
                    // The full server response is logged before one of the two failure branches
                    // runs.
                    Logger.WriteError("REJESTRACJA:" + s);
                    // When mail was requested the data is stored with wyslano true, a mail message
                    // is shown (labelWyslij4, or the patManager variant if present), and outcome 1
                    // makes Next close the form.
                    if (wyslijMail)
                    {
                        ZapiszDoRejestru(true);
                        String labelWyslij4 = null;
                        if (Reg.aktualnyProgram == ListaProgramow.patManager)
                        {
                            labelWyslij4 = ((frmRejestruj) Owner).lang.ReadString(Name, "labelWyslij4Dranelor", null);
                            if (labelWyslij4 != null)
                            {
                                DelegateChangeTextLabel delSetLabelText4 = ChangeTextLabel;
                                Invoke(delSetLabelText4, labelWyslij4);
                            }
                            else
                            {
                                DelegateChangeTextLabel delSetLabelText5 = ChangeTextLabel;
                                Invoke(delSetLabelText5, ((frmRejestruj) Owner).lang.ReadString(Name, "labelWyslij4", "labelWyslij4"));
                            }
                        }
                        else
                        {
                            DelegateChangeTextLabel delSetLabelText6 = ChangeTextLabel;
                            Invoke(delSetLabelText6, ((frmRejestruj) Owner).lang.ReadString(Name, "labelWyslij4", "labelWyslij4"));
                        }

                        DelegateSetEnd delSetEnd = SetEnd;
                        Invoke(delSetEnd, 1);

                        DelegateChangeCursor delChrusor2 = ChangeCursor;
                        Invoke(delChrusor2, Cursors.Default);
                        return;
                    }
                    // Plain failure: the data is stored without a key, labelWyslij3 is shown
                    // followed by the error list or " AK CRC error", and outcome 0 is set.
                    ZapiszDoRejestru(false);
                    DelegateChangeTextLabel delSetLabelText7 = ChangeTextLabel;
                    Invoke(delSetLabelText7,((frmRejestruj) Owner).lang.ReadString(
                                                                                   Name, "labelWyslij3", "labelWyslij3") + nowyAK);

                    DelegateSetEnd delSetEnd2 = SetEnd;
                    Invoke(delSetEnd2, 0);

                    DelegateChangeCursor delChrusor = ChangeCursor;
                    Invoke(delChrusor, Cursors.Default);
                }
            }
            catch (Exception ex)
            {
                // Unexpected exception: treated like a plain failure; the label is updated through
                // label1.Invoke.
                ZapiszDoRejestru(false);
                label1.Invoke(new DelegateChangeTextLabel(ChangeTextLabel), ((frmRejestruj) Owner).lang.ReadString(Name, "labelWyslij3", "!!!"));

                DelegateSetEnd delSetEnd = SetEnd;
                Invoke(delSetEnd, 0);

                DelegateChangeCursor delChrusor = ChangeCursor;
                Invoke(delChrusor, Cursors.Default);
            }
        }
        /// <summary>
        /// Runs on the UI thread after a successful activation: shows a task dialog whose content
        /// fills %1% SN, %2% program list text, %3% user name and %4% key, then calls the Next
        /// handler, which moves to CH7 because efektPowodzenia is already 2; an exception's message
        /// is shown in a message box.
        /// </summary>
        private void ShowDialogInfo(object sender, EventArgs e)
        {
            try
            {
                ((frmRejestruj) Owner).NrPublicznyDostepu++;

                String ak = ((frmRejestruj) Owner).KlasaRejestracji.AK;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;

                String sn = ((frmRejestruj) Owner).KlasaRejestracji.SN.SN;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic -= 1;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;

                String nazwa = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Nazwa;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;

                ListaProgramow lp = ((frmRejestruj) Owner).KlasaRejestracji.SN.Programy;

                KryptonTaskDialog okno = new KryptonTaskDialog();
                okno.FooterHyperlink = ((frmRejestruj) Owner).lang.ReadString(Name, "labelInfoMessage3", "labelInfoMessage3");
                // The footer link copies the dialog content to the clipboard.
                okno.FooterHyperlinkClicked += okno_FooterHyperlinkClicked;
                okno.FooterIcon = MessageBoxIcon.Information;
                okno.MainInstruction = ((frmRejestruj) Owner).lang.ReadString(Name, "labelInfoMessage1", "labelInfoMessage1");
                okno.Icon = MessageBoxIcon.Information;

                okno.WindowTitle = Owner.Text;
                okno.Content = ((frmRejestruj) Owner).lang.ReadString(Name, "labelInfoMessage2", "labelInfoMessage2").
                                                    Replace("%1%", sn).Replace("%2%", lp + "").Replace("%3%", nazwa).
                                                    Replace("%4%", ak);
                okno.ShowDialog(Owner);
                // Passing null sender and args works because the handler uses neither.
                ribbonButtonNext_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Replaces the clipboard with the dialog's content text; a sender of any other type is
        /// ignored.
        /// </summary>
        private void okno_FooterHyperlinkClicked(object sender, EventArgs e)
        {
            if (sender is KryptonTaskDialog)
            {
                Clipboard.Clear();
                Clipboard.SetText(((KryptonTaskDialog) sender).Content);
            }
        }

        /// <summary>
        /// Prepares the page and starts the worker: DoEvents and a 100 ms pause let the page paint,
        /// both buttons stay disabled until SetEnd re-enables them, and the bar runs an animated
        /// glow with a half-transparent orange colour.
        /// </summary>
        private void CH5_Przygotowanie()
        {
            Application.DoEvents();
            Thread.Sleep(100);

            ribbonButtonBack.Enabled = false;
            ribbonButtonNext.Enabled = false;
            progressBar1.Styl = VistaStyleProgressBar.StylePaska.Prostokat;
            progressBar1.EndColor = Color.Transparent;
            progressBar1.StartColor = Color.Transparent;
            progressBar1.GlowColor = Color.FromArgb(150, 255, 128, 0);
            progressBar1.GlowWidth = 200;
            progressBar1.Value = progressBar1.MaxValue;
            progressBar1.Animate = true;
            Application.DoEvents();
            Cursor = Cursors.WaitCursor;

            switch (metodaWysylki)
            {
                case 1:
                    {
                        // A new Thread is a foreground thread by default, so it keeps the process
                        // alive until it finishes.
                        Thread threadZapisDoPliku = new Thread(new ThreadStart(ZapiszDoPlikuSoftware));
                        threadZapisDoPliku.Start();
                        break;
                    }
                case 3:
                    {
                        // The network worker may block for tens of seconds in the retry loop,
                        // which is why it runs off the UI thread.
                        Thread threadWyslijPrzezNeta = new Thread(new ThreadStart(WyslijPrzezNeta));
                        threadWyslijPrzezNeta.Start();
                        break;
                    }
                case 2:
                    {
                        break;
                    }
                default:
                    {
                        CH5_Przygotowanie();
                        break;
                    }
            }
        }

        /// <summary>
        /// Stores the user data with funkcjeReg.ZapiszREG; in hardware key mode sn and ak stay
        /// empty, the HID is read again from the USB key and the program list is SPRZETOWY, while
        /// in software mode it reuses KlasaRejestracji.HID set by the sender methods, so it must
        /// run after them. Errors are only logged.
        /// </summary>
        private void ZapiszDoRejestru(bool wyslano)
        {
            try
            {
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic -= 1;

                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string nazwa = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Nazwa;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string ulica = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Ulica;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string kod = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Kod;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string miasto = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Miasto;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string kraj = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Kraj;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string tel = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.tel;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string fax = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.fax;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string email = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Email;
                string _HID = "";
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
                {
                    _HID = funkcjeReg.OdczytajPeselKluczaUSB();
                }
                else
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    _HID = ((frmRejestruj) Owner).KlasaRejestracji.HID;
                }

                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                bool updatePE = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.AcceptPE;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                bool reklamy = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Reklamy;
                string sn = "";
                string ak = "";
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                if (!((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    sn = ((frmRejestruj) Owner).KlasaRejestracji.SN.SN;
                    // Without wyslano the key is stored as an empty string.
                    if (wyslano)
                    {
                        ((frmRejestruj) Owner).NrPublicznyDostepu++;
                        ak = ((frmRejestruj) Owner).KlasaRejestracji.AK;
                    }
                    else
                    {
                        ak = "";
                    }
                }
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                // SNUpdate is stored as oldsn in both modes.
                string oldsn = ((frmRejestruj) Owner).KlasaRejestracji.SN.SNUpdate;

                ListaProgramow lp = 0;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
                {
                    lp = ListaProgramow.SPRZETOWY;
                }
                else
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    lp = ((frmRejestruj) Owner).KlasaRejestracji.SN.Programy;
                }
                funkcjeReg.ZapiszREG(nazwa, ulica, kod, miasto, kraj, tel, fax, email, updatePE, reklamy, lp, sn, oldsn,
                                     wyslano, ak, _HID);
            }
            catch (Exception ex)
            {
                Logger.WriteError("Błąd przy zapisie danych do rejestru:\n" + ex.Message + "\n" + ex.Source);
            }
        }

        /// <summary>
        /// Static variant used after a successful activation: same record as ZapiszDoRejestru, but
        /// SN and AK are always included regardless of mode, and it needs only the owner form, so
        /// other pages can call it.
        /// </summary>
        internal static void ZapiszDoRejestruPoAktywacji(Form Owner, bool wyslano)
        {
            try
            {
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic -= 1;

                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string nazwa = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Nazwa;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string ulica = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Ulica;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string kod = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Kod;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string miasto = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Miasto;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string kraj = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Kraj;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string tel = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.tel;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string fax = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.fax;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string email = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Email;
                string _HID = "";
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
                {
                    _HID = funkcjeReg.OdczytajPeselKluczaUSB();
                }
                else
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    _HID = ((frmRejestruj) Owner).KlasaRejestracji.HID;
                }

                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                bool updatePE = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.AcceptPE;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                bool reklamy = ((frmRejestruj) Owner).KlasaRejestracji.DaneUrzytkownika.Reklamy;
                string sn = "";
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                sn = ((frmRejestruj) Owner).KlasaRejestracji.SN.SN;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string ak = ((frmRejestruj) Owner).KlasaRejestracji.AK;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                string oldsn = ((frmRejestruj) Owner).KlasaRejestracji.SN.SNUpdate;

                ListaProgramow lp = 0;
                ((frmRejestruj) Owner).NrPublicznyDostepu++;
                if (((frmRejestruj) Owner).KlasaRejestracji.TeleKeyEnable)
                {
                    lp = ListaProgramow.SPRZETOWY;
                }
                else
                {
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    ((frmRejestruj) Owner).KlasaRejestracji.SN.NrWywolania++;
                    ((frmRejestruj) Owner).NrPublicznyDostepu++;
                    lp = ((frmRejestruj) Owner).KlasaRejestracji.SN.Programy;
                }
                funkcjeReg.ZapiszREG(nazwa, ulica, kod, miasto, kraj, tel, fax, email, updatePE, reklamy, lp, sn, oldsn,
                                     wyslano, ak, _HID);
            }
            catch (Exception ex)
            {
                Logger.WriteError("Błąd przy zapisie danych do rejestru:\n" + ex.Message + "\n" + ex.Source);
            }
        }

        /// <summary>
        /// Outcome 2 disposes this page and shows CH7 in the shared registration window; outcome 1
        /// and every other value close the owner form.
        /// </summary>
        private void ribbonButtonNext_Click(object sender, EventArgs e)
        {
            if (efektPowodzenia == 1)
            {
                ((frmRejestruj)Owner).Close();
            }
            else
            {
                if (efektPowodzenia == 2)
                {
                    Dispose();
                    CH7 u = new CH7(ObiektRejestracji.oknoRejestracji);
                    ObiektRejestracji.oknoRejestracji.ShowControl(u);
                }
                else
                {
                    ((frmRejestruj) Owner).Close();
                }
            }
        }

        /// <summary>
        /// Disposes this page and shows CH4 again, passing on FastHardwareKeyRegister so the
        /// earlier step keeps the same mode.
        /// </summary>
        private void ribbonButtonBack_Click(object sender, EventArgs e)
        {
            Dispose();
            CH4 u = new CH4(ObiektRejestracji.oknoRejestracji);
            u.FastHardwareKeyRegister = FastHardwareKeyRegister;
            ObiektRejestracji.oknoRejestracji.ShowControl(u);
        }

        /// <summary>
        /// Refresh paints the page before CH5_Przygotowanie blocks briefly and starts the worker.
        /// </summary>
        private void CH5_Load(object sender, EventArgs e)
        {
            Refresh();
            CH5_Przygotowanie();
        }

        /// <summary>
        /// Disposes the designer components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a two-column, four-row table holding the image, the progress bar, the
        /// label, and the Back and Next buttons; the image list keys "wyslij", "zapis" and
        /// "certificat" are the names the workers look images up by.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CH5));
            this.pictureBox1 = new PictureBox();
            this.progressBar1 = new VistaStyleProgressBar.ProgressBar();
            this.imageList1 = new ImageList(this.components);
            this.kryptonGroup1 = new KryptonGroup();
            this.ribbonButtonNext = new VisualTaskDialog.MessageButton();
            this.ribbonButtonBack = new VisualTaskDialog.MessageButton();
            this.label1 = new KryptonLabel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            ((ISupportInitialize) (this.pictureBox1)).BeginInit();
            ((ISupportInitialize) (this.kryptonGroup1)).BeginInit();
            ((ISupportInitialize) (this.kryptonGroup1.Panel)).BeginInit();
            this.kryptonGroup1.Panel.SuspendLayout();
            this.kryptonGroup1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // pictureBox1
            //
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pictureBox1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.pictureBox1, 2);
            this.pictureBox1.Location = new Point(4, 4);
            this.pictureBox1.Margin = new Padding(4, 4, 4, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(675, 144);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            //
            // progressBar1
            //
            this.progressBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.progressBar1, 2);
            this.progressBar1.EndColor = Color.Transparent;
            this.progressBar1.GlowColor = Color.Transparent;
            this.progressBar1.GlowWidth = 250;
            this.progressBar1.HighlightColor = Color.Transparent;
            this.progressBar1.Interval = 10;
            this.progressBar1.Location = new Point(4, 156);
            this.progressBar1.Margin = new Padding(4, 4, 4, 4);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.PauseInterval = 1;
            this.progressBar1.Size = new Size(675, 32);
            this.progressBar1.StartColor = Color.Transparent;
            this.progressBar1.Styl = VistaStyleProgressBar.StylePaska.Prostokat;
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Value = 100;
            //
            // imageList1
            //
            this.imageList1.ImageStream = ((ImageListStreamer) (resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "wyslij");
            this.imageList1.Images.SetKeyName(1, "zapis");
            this.imageList1.Images.SetKeyName(2, "certificat");
            //
            // kryptonGroup1
            //
            this.kryptonGroup1.Dock = DockStyle.Fill;
            this.kryptonGroup1.GroupBorderStyle = PaletteBorderStyle.FormMain;
            this.kryptonGroup1.Location = new Point(4, 4);
            this.kryptonGroup1.Margin = new Padding(4, 4, 4, 4);
            this.kryptonGroup1.Name = "kryptonGroup1";
            //
            // kryptonGroup1.Panel
            //
            this.kryptonGroup1.Panel.Controls.Add(this.tableLayoutPanel1);
            this.kryptonGroup1.Size = new Size(689, 407);
            this.kryptonGroup1.TabIndex = 1;
            //
            // ribbonButtonNext
            //
            this.ribbonButtonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ribbonButtonNext.AutoSize = true;
            this.ribbonButtonNext.Enabled = false;
            this.ribbonButtonNext.IgnoreAltF4 = false;
            this.ribbonButtonNext.Location = new Point(520, 359);
            this.ribbonButtonNext.Margin = new Padding(4, 4, 4, 4);
            this.ribbonButtonNext.Name = "ribbonButtonNext";
            this.ribbonButtonNext.Size = new Size(159, 38);
            this.ribbonButtonNext.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Far;
            this.ribbonButtonNext.TabIndex = 5;
            this.ribbonButtonNext.Tag = "ribbonButtonNext";
            this.ribbonButtonNext.Values.Image = Properties.Resources.next_32;
            this.ribbonButtonNext.Values.Text = "ribbonButtonNext";
            this.ribbonButtonNext.Click += new EventHandler(this.ribbonButtonNext_Click);
            //
            // ribbonButtonBack
            //
            this.ribbonButtonBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ribbonButtonBack.AutoSize = true;
            this.ribbonButtonBack.IgnoreAltF4 = false;
            this.ribbonButtonBack.Location = new Point(4, 359);
            this.ribbonButtonBack.Margin = new Padding(4, 4, 4, 4);
            this.ribbonButtonBack.Name = "ribbonButtonBack";
            this.ribbonButtonBack.Size = new Size(158, 38);
            this.ribbonButtonBack.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
            this.ribbonButtonBack.TabIndex = 4;
            this.ribbonButtonBack.Tag = "ribbonButtonBack";
            this.ribbonButtonBack.Values.Image = Properties.Resources.previous_32;
            this.ribbonButtonBack.Values.Text = "ribbonButtonBack";
            this.ribbonButtonBack.Click += new EventHandler(this.ribbonButtonBack_Click);
            //
            // label1
            //
            this.label1.Anchor = AnchorStyles.Top;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.LabelStyle = LabelStyle.TitlePanel;
            this.label1.Location = new Point(318, 196);
            this.label1.Margin = new Padding(4, 4, 4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(47, 25);
            this.label1.TabIndex = 3;
            this.label1.Tag = "label1";
            this.label1.Values.Text = "label1";
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ribbonButtonNext, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ribbonButtonBack, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(683, 401);
            this.tableLayoutPanel1.TabIndex = 6;
            //
            // CH5
            //
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.kryptonGroup1);
            this.DoubleBuffered = true;
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "CH5";
            this.Padding = new Padding(4, 4, 4, 4);
            this.Size = new Size(697, 415);
            this.Load += new EventHandler(this.CH5_Load);
            ((ISupportInitialize) (this.pictureBox1)).EndInit();
            ((ISupportInitialize) (this.kryptonGroup1.Panel)).EndInit();
            this.kryptonGroup1.Panel.ResumeLayout(false);
            ((ISupportInitialize) (this.kryptonGroup1)).EndInit();
            this.kryptonGroup1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
