/*
 * Lets the user enter a 32-character registration key in textBox1, kept in dashed groups of four.
 * The key is written into the owner's KlasaRejestracji.SN, analysed by funkcjeWspulne.AnalizujSN,
 * and checked against the program ID and the tele-key setting. When a key is accepted and marked
 * as an update, textBox2 appears, and a previous key must pass its own check there before Next is
 * enabled. On each check the icons for the programs in the key's package are rebuilt in
 * panelIkonek. Back and Next save both texts in static fields so a later instance restores them,
 * then hand over to CH1 or CH3; the owner must be a frmRejestruj.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using reg.FunkcjeWewnetrzne;
using reg_wspulne;
using ListaProgramow = reg_wspulne.Programy.ListaProgramow;

namespace reg
{
    internal class CH2 : UserControl
    {
        /// <summary>
        /// Remembered main key, shared by every CH2 instance so it survives moving to another step
        /// and back; empty means "seed from the owner's SN.SN".
        /// </summary>
        static string WpisanyKlucz = "";
        /// <summary>
        /// Remembered update (previous) key, shared and seeded like WpisanyKlucz but from
        /// SN.SNUpdate.
        /// </summary>
        static string WpisanyKluczUpdate = "";
        /// <summary>
        /// Passed on to CH3 by Next; when true, Next also offers to save an edited six-character
        /// HID.
        /// </summary>
        public bool FastHardwareKeyRegister = false;
        /// <summary>
        /// Clears both remembered keys, so the next CH2 built takes its texts from the owner's SN
        /// again.
        /// </summary>
        public static void Reset()
        {
            CH2.WpisanyKlucz = "";
            CH2.WpisanyKluczUpdate = "";

        }

        Form Owner;
        /// <summary>
        /// Designer constructor; Owner stays null, so the handlers that cast Owner cannot work on
        /// an instance built this way.
        /// </summary>
        public CH2()
        {
            InitializeComponent();
        }
        public CH2(Form owner)
        {
            InitializeComponent();
            // The control and both layout tables take their back colours from the owner's global
            // palette; the owner must be a frmRejestruj or these casts throw.
            BackColor = ((frmRejestruj)owner).kryptonManager1.GlobalPalette.GetBackColor1((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)57, ComponentFactory.Krypton.Toolkit.PaletteState.Normal);
            tableLayoutPanel1.BackColor = ((frmRejestruj)owner).kryptonManager1.GlobalPalette.GetBackColor1((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)19, ComponentFactory.Krypton.Toolkit.PaletteState.Normal);
            tableLayoutPanel2.BackColor = ((frmRejestruj)owner).kryptonManager1.GlobalPalette.GetBackColor1((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)19, ComponentFactory.Krypton.Toolkit.PaletteState.Normal);
            Owner = owner;
            ((frmRejestruj)Owner).lang.WczytajAutoDlaKontenera(Controls, false, Name);
            ((frmRejestruj)Owner).ZmienInfo("Info2");
            // Here and throughout the file, the owner's NrPublicznyDostepu and SN.NrWywolania
            // counters are incremented around each access to the registration data. A key
            // remembered from an earlier visit takes precedence; SN.SN is read only while nothing
            // is remembered.
            if (CH2.WpisanyKlucz.Length == 0)
            {
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++; ((frmRejestruj)Owner).NrPublicznyDostepu++;
                CH2.WpisanyKlucz = ((frmRejestruj)Owner).KlasaRejestracji.SN.SN;
            }
            if (CH2.WpisanyKluczUpdate.Length == 0)
            {
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++; ((frmRejestruj)Owner).NrPublicznyDostepu++;
                CH2.WpisanyKluczUpdate = ((frmRejestruj)Owner).KlasaRejestracji.SN.SNUpdate;
            }
            
            // Must run after Owner is set and texts are loaded, because filling textBox1 triggers
            // validation, which reads the owner and language strings.
            CH2_PoczatkoweUstawienia();
        }

        /// <summary>
        /// Restores both key boxes and, for tele-key registration, shows the HID field instead of
        /// the warning label.
        /// </summary>
        private void CH2_PoczatkoweUstawienia()
        {
            // The remembered previous key goes back first, where the key's check reads it.
            textBox2.Text = CH2.WpisanyKluczUpdate;
            // Goes through textBox1_OnPast so the remembered key is formatted with dashes; the
            // resulting TextChanged runs SprawdzPoprawnoscSN and sets up icons and Next.
            textBox1_OnPast(textBox1, CH2.WpisanyKlucz);
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            if (((frmRejestruj)Owner).KlasaRejestracji.TeleKeyEnable)
            {
                labelUwaga.Visible = false;
                LabelHID.Visible = true;
                textBoxHID.Visible = true;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                textBoxHID.Text = ((frmRejestruj)Owner).KlasaRejestracji.HID;
                // An HID shorter than six characters counts as missing, so the owner is asked for
                // one.
                if (textBoxHID.Text.Length < 6)
                {
                    ((frmRejestruj)Owner).PytajOHID(true);
                }
            }
        }
        /// <summary>
        /// Rebuilds the icon row for every program bit set in lista and removes the icons of bits
        /// not set, so repeated calls never duplicate controls; lista 0 clears the row and the
        /// caption.
        /// </summary>
        private void GenerujIkonki(reg_wspulne.Programy.ListaProgramow lista)
        {

            const int gapY = 5;
            int startX = 10;
            // The caption shows the "Pakiet" text when the AKTYWACJA_LIMITU_SENSOROW bit is set,
            // the "label2" text for any other package, and nothing for an empty one.
            if ((int)lista == 0)
            {
                label3.Text = "";
            }
            else
            {
                if ((lista & reg_wspulne.Programy.ListaProgramow.AKTYWACJA_LIMITU_SENSOROW) > 0)
                {
                    label3.Text = ((frmRejestruj)Owner).lang.ReadString(Name, "Pakiet", "!!!");
                }
                else
                {
                    label3.Text = ((frmRejestruj)Owner).lang.ReadString(Name, "label2", "!!!");
                }
            }
            ComponentFactory.Krypton.Toolkit.KryptonPanel panel = panelIkonek;
            // Each enum value is treated as a single bit tested against lista; the cast to int[]
            // needs int as the enum's underlying type.
            int[] programy = (int[])(Enum.GetValues(typeof(ListaProgramow)));
            foreach (int value in programy)
            {
                if (((long)lista &(long) value) >0)
                {
                    // An existing image and label for this bit are disposed, which removes them
                    // from the panel, so the check below then always finds the key gone and
                    // recreates both.
                    if (panel.Controls.IndexOfKey("Image" + value.ToString()) >= 0)
                    {
                        panel.Controls["Image" + value.ToString()].Dispose();
                    }
                    if (panel.Controls.IndexOfKey("Label" + value.ToString()) >= 0)
                    {
                        panel.Controls["Label" + value.ToString()].Dispose();
                    }
                    if (panel.Controls.IndexOfKey("Image" + value.ToString()) < 0)
                    {
                        PictureBox im = new PictureBox();
                        im.Name = "Image" + value.ToString();
                        im.SizeMode = PictureBoxSizeMode.AutoSize;
                        im.Image = reg_wspulne.Programy.GetImage((ListaProgramow)value);
                        im.Left = startX;
                        im.Top = 0;
                        System.Windows.Forms.Label lab = new Label();
                        lab.Name = "Label" + value.ToString();
                        lab.AutoSize = true;
                        // The caption is the enum name, translated through the
                        // "EnumListaProgramow" language section, falling back to the name itself.
                        string name = Enum.GetName(typeof(ListaProgramow), value);
                        name = ((frmRejestruj)Owner).lang.ReadString("EnumListaProgramow", name, name);
                        lab.Text = name;
                        lab.TextAlign = ContentAlignment.MiddleCenter;
                        lab.Left = startX;
                        // The label sits 5 px (gapY) below the image.
                        lab.Top = im.Top + im.Height + gapY;
                        lab.BackColor = Color.Transparent;
                        panel.Controls.Add(lab);
                        // Each column is as wide as the wider of image and label, plus a 10 px
                        // gap, with the narrower one centred. Example: startX 10, image 32, label
                        // 60 gives image Left 10+(60-32)/2 = 24 and the next startX 10+10+60 = 80.
                        if (lab.Size.Width > im.Width)
                        {
                            startX = startX + 10 + lab.Width;
                            im.Left = im.Left + (lab.Width - im.Width) / 2;
                        }
                        else
                        {
                            startX = startX + im.Width + 10;
                            lab.Left = lab.Left + (im.Width - lab.Width) / 2;
                        }
                        im.BackColor = Color.Transparent;
                        panel.Controls.Add(im);
                    }
                }
                else
                {
                    if (panel.Controls.IndexOfKey("Image" + ((uint)value).ToString()) >= 0)
                    {
                        panel.Controls["Image" + ((uint)value).ToString()].Dispose();
                    }
                    if (panel.Controls.IndexOfKey("Label" + ((uint)value).ToString()) >= 0)
                    {
                        panel.Controls["Label" + ((uint)value).ToString()].Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Copies textBox1's key into the owner's SN, analyses it and returns true only for a valid
        /// key that shares a bit with the program ID, whose hardware flag matches the tele-key
        /// setting, and that is not an update when onlyVerify is false. onlyVerify true (used from
        /// textBox2) skips the success-path UI changes, but failure paths still reset the UI.
        /// </summary>
        private bool SprawdzPoprawnoscSN(bool onlyVerify)
        {
            bool ok = false;
            bool TelePoprawny = false;
            bool update = false;
            bool teleRejestracja = false;

            ListaProgramow isProgramy = 0;
            ListaProgramow isPakiet = 0;

            // Only a full key of 32 characters, dashes and surrounding spaces ignored, is
            // analysed; shorter input just resets the UI without an error message.
            if (textBox1.Text.Trim().Replace("-", "").Length == 32)
            {
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                ((frmRejestruj)Owner).KlasaRejestracji.SN.SN = textBox1.Text.Replace("-", "");
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                funkcjeWspulne.AnalizujSN(ref ((frmRejestruj)Owner).KlasaRejestracji.SN);
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                isPakiet = ((frmRejestruj)Owner).KlasaRejestracji.SN.Programy;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                isProgramy = ((frmRejestruj)Owner).KlasaRejestracji.IDProgramu;
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                ok = ((frmRejestruj)Owner).KlasaRejestracji.SN.OK;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                teleRejestracja = ((frmRejestruj)Owner).KlasaRejestracji.TeleKeyEnable;
                // A key whose package has the SPRZETOWY bit must be used exactly when the owner
                // has tele-key registration enabled; the mismatch is rejected below.
                TelePoprawny = (isPakiet & ListaProgramow.SPRZETOWY) != 0;
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                update = ((frmRejestruj)Owner).KlasaRejestracji.SN.UpDate;
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                ListaProgramow oldprogram = ((frmRejestruj)Owner).KlasaRejestracji.SN.OldProgram;
            }
            else
            {
                GenerujIkonki(0);
                textBox2.Visible = false;
                labelUpdate.Visible = false;
                ribbonButtonNext.Enabled = false;
                errorProviderOk.SetError(groupTextBox1, "");
                toolTip1.Hide(groupTextBox1);
                return false;
            }
            // The key's package and the program ID must share at least one bit; for example,
            // package 0b0110 with ID 0b0100 gives 0b0100 > 0 and passes.
            if (ok && ((isPakiet & isProgramy) > 0))
            {
                if (TelePoprawny != teleRejestracja)
                {
                    GenerujIkonki(0);
                    textBox2.Visible = false;
                    labelUpdate.Visible = false;
                    ribbonButtonNext.Enabled = false;
                    errorProviderOk.SetError(groupTextBox1, "");
                    errorProvider.SetError(groupTextBox1, ((frmRejestruj)Owner).lang.ReadString(Name, "ErrorBadCode", "!!"));
                    toolTip1.GetToolTip(groupTextBox1);
                    // The error text is shown for 5 seconds at the bottom-right corner of the key
                    // group (offset Width, Height).
                    toolTip1.Show("", groupTextBox1, groupTextBox1.Width, groupTextBox1.Height);
                    toolTip1.Hide(groupTextBox1);
                    toolTip1.GetToolTip(groupTextBox1);
                    toolTip1.Show(((frmRejestruj)Owner).lang.ReadString(Name, "ErrorBadCode", "!!"), groupTextBox1, groupTextBox1.Width, groupTextBox1.Height, 5000);
                    return false;
                }
                else
                {
                    // When onlyVerify is true, the update box, icons and OK marker stay as they
                    // are while the previous key is typed.
                    if (!onlyVerify)
                    {
                        labelUpdate.Visible = update;
                        textBox2.Visible = update;
                        GenerujIkonki(isPakiet);
                        errorProvider.SetError(groupTextBox1, "");
                        errorProviderOk.SetError(groupTextBox1, ((frmRejestruj)Owner).lang.ReadString(Name, "OKCode", "!!"));
                        toolTip1.Hide(groupTextBox1);
                    }
                    // An update key alone does not enable Next; textBox2_TextChanged enables it
                    // once the previous key also passes.
                    if (update && !onlyVerify) return false;
                    return true;
                }
            }
            else
            {
                GenerujIkonki(0);
                textBox2.Visible = false;
                labelUpdate.Visible = false;
                ribbonButtonNext.Enabled = false;
                errorProviderOk.SetError(groupTextBox1, "");
                errorProvider.SetError(groupTextBox1, ((frmRejestruj)Owner).lang.ReadString(Name, "ErrorBadCode", "!!"));
                toolTip1.GetToolTip(groupTextBox1);
                toolTip1.Show("", groupTextBox1, groupTextBox1.Width, groupTextBox1.Height);
                toolTip1.Hide(groupTextBox1);
                toolTip1.GetToolTip(groupTextBox1);
                toolTip1.Show(((frmRejestruj)Owner).lang.ReadString(Name, "ErrorBadCode", "!!"), groupTextBox1, groupTextBox1.Width, groupTextBox1.Height, 5000);
                return false;
            }
        }

        /// <summary>
        /// Checks the previous key in textBox2 against the owner's SN.OldProgram. It enables or
        /// disables Next itself and returns the same result.
        /// </summary>
        private bool SprawdzPoprawnoscOldSN()
        {
            bool ok = false;
            bool TelePoprawny = false;
            ListaProgramow isProgramy = 0;
            ListaProgramow oldprogram = 0;
            ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            oldprogram = ((frmRejestruj)Owner).KlasaRejestracji.SN.OldProgram;
            // With no OldProgram set, any text longer than 6 characters is accepted without
            // analysis.
            if ((int)oldprogram == 0)
            {
                if (textBox2.Text.Length > 6) return true;
                return false;
            }
            if (textBox2.Text.Trim().Replace("-", "").Length == 32)
            {
                // A fresh SerialNumber is analysed so that the owner's SN, which holds the new
                // key, is not overwritten.
                SerialNumber rej = new SerialNumber();
                rej.NrWywolania++; rej.SN = textBox2.Text.Replace("-", "");
                funkcjeWspulne.AnalizujSN(ref rej);
                rej.NrWywolania++;
                isProgramy = rej.Programy;
                rej.NrWywolania++;
                ok = rej.OK;
                TelePoprawny = (isProgramy & ListaProgramow.SPRZETOWY) != 0;

            }
            else
            {
                ribbonButtonNext.Enabled = false;
                errorProviderOk.SetError(textBox2, "");
                toolTip1.Hide(textBox2);
                return false;
            }
            // The previous key must be valid, must share a bit with OldProgram, and must not be a
            // hardware (SPRZETOWY) key.
            if (ok && ((isProgramy & oldprogram) > 0) && (!TelePoprawny))
            {
                errorProvider.SetError(textBox2, "");
                errorProviderOk.SetError(textBox2, ((frmRejestruj)Owner).lang.ReadString(Name, "OKCode", "!!"));
                toolTip1.Hide(textBox2);
                ribbonButtonNext.Enabled = true;
                return true;
            }
            ribbonButtonNext.Enabled = false;
            errorProviderOk.SetError(textBox2, "");
            errorProvider.SetError(textBox2, ((frmRejestruj)Owner).lang.ReadString(Name, "ErrorBadCode", "!!"));
            toolTip1.GetToolTip(textBox2);
            toolTip1.Show("", textBox2, textBox2.Width, textBox2.Height);
            toolTip1.Hide(textBox2);
            toolTip1.GetToolTip(textBox2);
            toolTip1.Show(((frmRejestruj)Owner).lang.ReadString(Name, "ErrorBadCode", "!!"), textBox2, textBox2.Width, textBox2.Height, 5000);
            return false;
        }

        private void SprawdzPoprawnoscKodu(bool onlyUpDate)
        {
            bool ok = false;
            bool TelePoprawny = false;

            ListaProgramow isProgramy = 0;
            ListaProgramow isPakiet = 0;

            if (textBox1.Text.Trim().Replace("-", "").Length == 32)
            {
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                ((frmRejestruj)Owner).KlasaRejestracji.SN.SN = textBox1.Text.Replace("-", "");
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                funkcjeWspulne.AnalizujSN(ref ((frmRejestruj)Owner).KlasaRejestracji.SN);
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                isPakiet = ((frmRejestruj)Owner).KlasaRejestracji.SN.Programy;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                isProgramy = ((frmRejestruj)Owner).KlasaRejestracji.IDProgramu;
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                ok = ((frmRejestruj)Owner).KlasaRejestracji.SN.OK;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                TelePoprawny = ((frmRejestruj)Owner).KlasaRejestracji.TeleKeyEnable;
            }
            else
            {
                GenerujIkonki(0);
                textBox2.Visible = false;
                labelUpdate.Visible = false;
                ribbonButtonNext.Enabled = false;
                errorProviderOk.SetError(groupTextBox1, "");
                toolTip1.Hide(groupTextBox1);
                ok = false;
                return;
            }
            if (ok && ((isPakiet & isProgramy) > 0))
            {
                if ((!TelePoprawny && ((isPakiet & reg_wspulne.Programy.ListaProgramow.SPRZETOWY) == 0)) || (TelePoprawny && ((((isPakiet & ListaProgramow.AKTYWACJA_SENSOROW)) & ListaProgramow.AKTYWACJA_SENSOROW) > 0)))
                {
                    errorProvider.SetError(groupTextBox1, "");
                    errorProviderOk.SetError(groupTextBox1, ((frmRejestruj)Owner).lang.ReadString(Name, "OKCode", "!!"));
                    toolTip1.Hide(groupTextBox1);

                    bool UpdateState = false;
                    if (!onlyUpDate)
                    {
                        GenerujIkonki(isPakiet);
                        ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                        ((frmRejestruj)Owner).NrPublicznyDostepu++;
                        UpdateState = ((frmRejestruj)Owner).KlasaRejestracji.SN.UpDate;
                        labelUpdate.Visible = UpdateState;
                        textBox2.Visible = UpdateState;
                        ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                        ((frmRejestruj)Owner).NrPublicznyDostepu++;
                        ListaProgramow oldprogram = ((frmRejestruj)Owner).KlasaRejestracji.SN.OldProgram;
                    }

                    if ((UpdateState && textBox2.Text.Length >= 11) || !UpdateState)
                        ribbonButtonNext.Enabled = true;
                    else
                    {
                        ribbonButtonNext.Enabled = false;
                    }


                    return;
                }
            }
            GenerujIkonki(0);
            textBox2.Visible = false;
            labelUpdate.Visible = false;
            ribbonButtonNext.Enabled = false;
            errorProviderOk.SetError(groupTextBox1, "");
            errorProvider.SetError(groupTextBox1, ((frmRejestruj)Owner).lang.ReadString(Name, "ErrorBadCode", "!!"));
            toolTip1.GetToolTip(groupTextBox1);
            toolTip1.Show("", groupTextBox1, groupTextBox1.Width, groupTextBox1.Height);
            toolTip1.Hide(groupTextBox1);
            toolTip1.GetToolTip(groupTextBox1);
            toolTip1.Show(((frmRejestruj)Owner).lang.ReadString(Name, "ErrorBadCode", "!!"), groupTextBox1, groupTextBox1.Width, groupTextBox1.Height, 5000);
        }
        /// <summary>
        /// Strips spaces and dashes, cuts the input to 32 characters, uppercases it and inserts a
        /// dash after every fourth character. A full key becomes 8 groups, 39 characters, with no
        /// trailing dash. A shorter one whose length is a multiple of four keeps a trailing dash:
        /// "abcdefgh" becomes "ABCD-EFGH-", and "" stays "".
        /// </summary>
        private string UstawKreski(string tekst)
        {
            tekst = tekst.Replace(" ", "").Replace("-", "");
            if (tekst.Length > 32) tekst = tekst.Substring(0, 32);
            // Dash positions 4, 9, 14, … grow by 5 because each insert lengthens the text by one;
            // the Length < 39 test stops a dash after the 32nd character, where i reaches 39.
            for (int i = 4; i <= tekst.Length; i = i + 5)
            {
                if (tekst.Length < 39)
                {
                    tekst = tekst.Insert(i, "-");
                }
            }
            return tekst.ToUpper();
        }
        /// <summary>
        /// Filters keys for the main key box: paste is reformatted and validated, and Backspace is
        /// done by hand so dashes stay in place. Other allowed keys pass on to textBox1_KeyPress,
        /// and everything else is swallowed.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox tb = (TextBox)sender;
                if (e.KeyCode == Keys.V && e.Control)
                {
                    // A pasted key replaces the whole text rather than being inserted at the
                    // caret.
                    string t = Clipboard.GetText();
                    t = t.Trim().Replace("-", "");
                    if (t.Length > 32) t = t.Substring(0, 32);
                    tb.Text = UstawKreski(t);
                    tb.SelectionStart = tb.Text.Length;
                    tb.SelectionLength = 0;
                    e.SuppressKeyPress = true;
                    SprawdzPoprawnoscSN(false);

                    return;
                }
                // Allowed are letters except O, digits from both the top row and the numeric pad,
                // Backspace, Left, Right, Home and End; Delete, space and '-' fall to the final
                // else and are suppressed.
                if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z && e.KeyCode!=Keys.O) || (e.KeyData >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || e.KeyCode == Keys.Back || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
                {
                    // Any modifier suppresses the key, so Shift cannot type and Ctrl combinations
                    // other than Ctrl+V do nothing; uppercase comes from UstawKreski instead.
                    if (e.Shift || e.Control || e.Alt)
                    {
                        e.SuppressKeyPress = true;
                        return;
                    }
                    int ind = tb.SelectionStart;
                    string przed = tb.Text;
                    if (e.KeyCode == Keys.Back)
                    {
                        if (tb.SelectionLength > 0)
                        {
                            tb.SelectedText = "";
                            tb.Text = UstawKreski(tb.Text);
                        }
                        else if (ind > 0)
                        {
                            // When the caret is just after a dash, the dash and the character
                            // before it are both removed. Example: "ABCD-E" with the caret at 5
                            // becomes "ABCDE", then "ABCE", formatted as "ABCE-", with the caret
                            // at 3.
                            if (tb.Text[ind - 1] == '-')
                            {
                                tb.Text = tb.Text.Remove(ind - 1, 1);
                                ind--;
                            }
                            if (ind > 0)
                            {
                                tb.Text = tb.Text.Remove(ind - 1, 1);
                                tb.Text = UstawKreski(tb.Text);
                                tb.Select(ind - 1, 0);
                            }
                        }
                        // After a Backspace that changed the key, the analysed key and the icons
                        // are cleared.
                        if (tb.Text != przed) ZerujSycko();
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                }
                else
                {
                    e.SuppressKeyPress = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Drops the analysed key from the owner's SN and returns the step to its empty state;
        /// hiding textBox2 also clears its text through textBox2_VisibleChanged.
        /// </summary>
        private void ZerujSycko()
        {
            ((frmRejestruj)Owner).NrPublicznyDostepu++;((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
            ((frmRejestruj)Owner).NrPublicznyDostepu++;((frmRejestruj)Owner).KlasaRejestracji.SN.Reset(); 
            ribbonButtonNext.Enabled = false;
            textBox2.Visible = false;
            labelUpdate.Visible = false;
            GenerujIkonki(0);
        }
        /// <summary>
        /// Writes typed characters in overtype mode. Inside the text, the character at the caret
        /// (skipping a dash) is replaced and the next one is selected. At the end, the character is
        /// appended while fewer than 32 key characters exist.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox tb = (TextBox)sender;

                int ind = tb.SelectionStart;
                // A caret on the trailing dash stands at the end of the key, where the character
                // is appended.
                if (ind == tb.Text.Length - 1 && tb.Text[ind] == '-') ind++;

                // Example: "ABCD-EFGH" with the caret at 0 and 'x' typed becomes "xBCD-EFGH",
                // formatted as "XBCD-EFGH-", with 'B' selected.
                if (ind < tb.Text.Length)
                {
                    if (tb.Text[ind] == '-') tb.Text = tb.Text.Remove(ind, 1);
                    tb.Text = tb.Text.Remove(ind, 1);
                    tb.Text = tb.Text.Insert(ind, e.KeyChar.ToString());
                    tb.Text = UstawKreski(tb.Text);

                    if (ind + 1 < tb.Text.Length)
                    {
                        if (tb.Text[ind + 1] == '-') ind++;
                        tb.Select(ind + 1, 1);
                    }
                    e.Handled = true;
                }
                // Appending leaves the key incomplete, so Next is disabled until the following
                // validation decides again.
                if (ind == tb.Text.Length && tb.Text.Replace("-", "").Length < 32)
                {
                    ribbonButtonNext.Enabled = false;
                    tb.Text = tb.Text + e.KeyChar.ToString();
                    tb.Text = UstawKreski(tb.Text);
                    tb.Select(tb.Text.Length, 1);
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Saves both boxes in the shared fields before this control is disposed, so a later CH2
        /// restores them, and then shows CH1.
        /// </summary>
        private void ribbonButtonBack_Click(object sender, EventArgs e)
        {
            WpisanyKlucz = textBox1.Text;
            WpisanyKluczUpdate = textBox2.Text;
            Dispose();
            CH1 ch1 = new CH1(ObiektRejestracji.oknoRejestracji);
            ObiektRejestracji.oknoRejestracji.ShowControl(ch1);
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

            // The handler is detached while validating so that any text change made during the
            // check does not re-enter it.
            textBox1.TextChanged -= textBox1_TextChanged;
            toolTip1.Hide(groupTextBox1);
            errorProviderOk.Clear();
            errorProvider.Clear();
            // Next is enabled only by a full valid key that is not an update; for an update key,
            // textBox2's check takes over.
            ribbonButtonNext.Enabled = SprawdzPoprawnoscSN(false);
            textBox1.TextChanged += textBox1_TextChanged;

        }

        /// <summary>
        /// Raised by MyTextBox with pasted text and also called directly to restore the remembered
        /// key; either way the text is formatted by UstawKreski and TextChanged runs validation.
        /// </summary>
        private void textBox1_OnPast(object sender, string tekst)
        {
            if (sender is TextBox)
                ((TextBox)sender).Text = UstawKreski(tekst);
        }

        /// <summary>
        /// Rechecks the owner's SN rather than the text boxes. It then moves to CH3, and for an
        /// update key it also stores textBox2's text, dashes included, as SNUpdate.
        /// </summary>
        private void ribbonButtonNext_Click(object sender, EventArgs e)
        {
            ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            ListaProgramow pakiety = ((frmRejestruj)Owner).KlasaRejestracji.SN.Programy;
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            ListaProgramow IDprograma = ((frmRejestruj)Owner).KlasaRejestracji.IDProgramu;
            ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            if (((frmRejestruj)Owner).KlasaRejestracji.SN.OK && ((pakiety & IDprograma) > 0))
            {
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                if (((frmRejestruj)Owner).KlasaRejestracji.SN.UpDate)
                {
                    ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.SN.SNUpdate = textBox2.Text;
                }
                WpisanyKlucz = textBox1.Text;
                WpisanyKluczUpdate = textBox2.Text;
                CH3 ch3 = new CH3(ObiektRejestracji.oknoRejestracji);
                ObiektRejestracji.oknoRejestracji.ShowControl(ch3);
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                string oldPesel = ((frmRejestruj)Owner).KlasaRejestracji.HID;
                ch3.FastHardwareKeyRegister = FastHardwareKeyRegister;
                // The HID is offered for saving only in fast hardware-key mode, after the field
                // was unlocked by double-click, when it has exactly 6 characters and differs from
                // the stored HID, and only if the user answers Yes.
                if (FastHardwareKeyRegister && !textBoxHID.ReadOnly && textBoxHID.Text.Length == 6 && oldPesel != textBoxHID.Text && MessageBox.Show(((frmRejestruj)Owner).lang.ReadString("CH2", "ChangeHID", "ChangeHID"), ((frmRejestruj)Owner).Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.HID = textBoxHID.Text;
                    // The new HID is kept both in the owner's KlasaRejestracji and through
                    // funkcjeReg.ZapiszPesel.
                    funkcjeReg.ZapiszPesel(textBoxHID.Text, false);
                }
                ch3.Dock = DockStyle.Fill;
                ch3.Show();
                Dispose();
                return;
            }
            // If the owner's SN does not pass at click time, the Back button is disposed and its
            // field set to null, and the step stays open.
            ribbonButtonBack.Dispose();
            ribbonButtonBack = null;
        }

        /// <summary>
        /// Each time Next becomes enabled, the owner's SN is rechecked; if it is not OK or shares
        /// no bit with the program ID, the Next button is disposed and its field set to null.
        /// </summary>
        private void ribbonButtonNext_EnabledChanged(object sender, EventArgs e)
        {
            if (ribbonButtonNext.Enabled)
            {
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                ListaProgramow pakiety = ((frmRejestruj)Owner).KlasaRejestracji.SN.Programy;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                ListaProgramow IDprograma = ((frmRejestruj)Owner).KlasaRejestracji.IDProgramu;
                ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                if (!((frmRejestruj)Owner).KlasaRejestracji.SN.OK || ((pakiety & IDprograma) <= 0))
                {
                    ribbonButtonNext.Dispose();
                    ribbonButtonNext = null;
                }
            }
        }

        /// <summary>
        /// Showing the update box displays a hint for 3 seconds; hiding it empties its text, so a
        /// previous key is lost whenever the main key stops validating.
        /// </summary>
        private void textBox2_VisibleChanged(object sender, EventArgs e)
        {
            if (textBox2.Visible)
            {
                toolTip1.GetToolTip(textBox2);
                toolTip1.Show("", textBox2);
                toolTip1.Hide(textBox2);
                toolTip1.GetToolTip(textBox2);
                toolTip1.Show(((frmRejestruj)Owner).lang.ReadString(Name, "WriteUpDateCode", "!!"), textBox2, 3000);
            }
            else
            {
                textBox2.Text = "";
            }
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            // Text changes while the box is hidden, such as the clearing above, are ignored.
            if (textBox2.Visible)
            {
                textBox2.TextChanged -= textBox2_TextChanged;
                toolTip1.Hide(textBox2);
                errorProviderOk.Clear();
                errorProvider.Clear();
                // Next needs both the main key (without the update block, via onlyVerify) and the
                // previous key to pass.
                ribbonButtonNext.Enabled = SprawdzPoprawnoscSN(true) && SprawdzPoprawnoscOldSN();
                textBox2.TextChanged += textBox2_TextChanged;
            }
        }

        /// <summary>
        /// Double-clicking unlocks the HID field; ribbonButtonNext_Click only saves an HID from an
        /// unlocked field.
        /// </summary>
        private void textBoxHID_DoubleClick(object sender, EventArgs e)
        {
            textBoxHID.ReadOnly = false;
            LabelHID.Enabled = true;
        }

        private void textBoxHID_TextChanged(object sender, EventArgs e)
        {
            // The colour marks whether the HID has the 6 characters that Next requires before
            // saving it.
            if (textBoxHID.Text.Length == 6)
            {
                textBoxHID.ForeColor = Color.Black;
            }
            else
            {
                textBoxHID.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Leaves this step for CH8; the button starts hidden in the designer settings.
        /// </summary>
        private void buttonRegisterHKPL_Click(object sender, EventArgs e)
        {
            Dispose();
            CH8 ch8 = new CH8(ObiektRejestracji.oknoRejestracji);
            ObiektRejestracji.oknoRejestracji.ShowControl(ch8);
        }

        /// <summary>
        /// Same key filtering as textBox1_KeyDown, without direct validation or state reset. When
        /// the owner's SN has no OldProgram, it returns at once and the box accepts any input,
        /// matching the over-6-characters rule in SprawdzPoprawnoscOldSN.
        /// </summary>
        private void textBox2_KeyDown(object sender, KeyEventArgs e)
        {
            ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            ListaProgramow oldprogram = ((frmRejestruj)Owner).KlasaRejestracji.SN.OldProgram;
            if ((int)oldprogram == 0) return;
            if (sender is ComponentFactory.Krypton.Toolkit.KryptonTextBox)
            {
                ComponentFactory.Krypton.Toolkit.KryptonTextBox tb = (ComponentFactory.Krypton.Toolkit.KryptonTextBox)sender;
                if (e.KeyCode == Keys.V && e.Control)
                {
                    string t = Clipboard.GetText();
                    t = t.Trim().Replace("-", "");
                    if (t.Length > 32) t = t.Substring(0, 32);
                    tb.Text = UstawKreski(t);
                    tb.SelectionStart = tb.Text.Length;
                    tb.SelectionLength = 0;
                    e.SuppressKeyPress = true;
                    return;
                }
                if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z && e.KeyCode != Keys.O) || (e.KeyData >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || e.KeyCode == Keys.Back || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
                {
                    if (e.Shift || e.Control || e.Alt)
                    {
                        e.SuppressKeyPress = true;
                        return;
                    }
                    int ind = tb.SelectionStart;
                    if (e.KeyCode == Keys.Back)
                    {
                        if (tb.SelectionLength > 0)
                        {
                            tb.SelectedText = "";
                            tb.Text = UstawKreski(tb.Text);
                        }
                        else if (ind > 0)
                        {
                            if (tb.Text[ind - 1] == '-')
                            {
                                tb.Text = tb.Text.Remove(ind - 1, 1);
                                ind--;
                            }
                            if (ind > 0)
                            {
                                tb.Text = tb.Text.Remove(ind - 1, 1);
                                tb.Text = UstawKreski(tb.Text);
                                tb.Select(ind - 1, 0);

                            }
                        }
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }

                }
                else
                {
                    e.SuppressKeyPress = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Same overtype and append handling as textBox1_KeyPress, active only when SN.OldProgram
        /// is set; otherwise typed characters are inserted normally.
        /// </summary>
        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            ((frmRejestruj)Owner).NrPublicznyDostepu++; ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            ListaProgramow oldprogram = ((frmRejestruj)Owner).KlasaRejestracji.SN.OldProgram;
            if ((int)oldprogram == 0) return;
            if (sender is ComponentFactory.Krypton.Toolkit.KryptonTextBox)
            {
                ComponentFactory.Krypton.Toolkit.KryptonTextBox tb = (ComponentFactory.Krypton.Toolkit.KryptonTextBox)sender;

                int ind = tb.SelectionStart;
                // A caret on the trailing dash stands at the end of the key, where the character
                // is appended.
                if (ind == tb.Text.Length - 1 && tb.Text[ind] == '-') ind++;

                if (ind < tb.Text.Length)
                {
                    if (tb.Text[ind] == '-') tb.Text = tb.Text.Remove(ind, 1);
                    tb.Text = tb.Text.Remove(ind, 1);
                    tb.Text = tb.Text.Insert(ind, e.KeyChar.ToString());
                    tb.Text = UstawKreski(tb.Text);

                    if (ind + 1 < tb.Text.Length)
                    {
                        if (tb.Text[ind + 1] == '-') ind++;
                        tb.Select(ind + 1, 1);
                    }
                    e.Handled = true;
                }
                if (ind == tb.Text.Length && tb.Text.Replace("-", "").Length < 32)
                {
                    // Appending also disables Next here, until textBox2_TextChanged runs both
                    // checks again.
                    ribbonButtonNext.Enabled = false;
                    tb.Text = tb.Text + e.KeyChar.ToString();
                    tb.Text = UstawKreski(tb.Text);
                    tb.Select(tb.Text.Length, 1);
                    e.Handled = true;
                }

            }
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// MyTextBox raises OnPast in addition to the usual TextBox events.
        /// </summary>
        private MyTextBox textBox1;
        private ErrorProvider errorProvider;
        private ToolTip toolTip1;
        private ErrorProvider errorProviderOk;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label1;
        private ComponentFactory.Krypton.Toolkit.VisualTaskDialog.MessageButton ribbonButtonBack;
        private ComponentFactory.Krypton.Toolkit.VisualTaskDialog.MessageButton buttonRegisterHKPL;
        private ComponentFactory.Krypton.Toolkit.VisualTaskDialog.MessageButton ribbonButtonNext;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelUwaga;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox textBoxHID;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel LabelHID;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelUpdate;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox textBox2;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup groupTextBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Host for the icon and label controls that GenerujIkonki creates and disposes by name
        /// ("Image"/"Label" plus the bit value).
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panelIkonek;

        /// <summary>
        /// errorProvider, errorProviderOk and toolTip1 are created with the components container,
        /// so disposing it releases them too.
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
        /// Designer layout: the outer table holds the caption, the HID label and box, the inner
        /// group, the warning label and the Back, HKPL and Next buttons. The inner table stacks the
        /// key group, update label, update box, caption label3 and the icon panel, which fills the
        /// rest. Next starts disabled; textBox2, labelUpdate, the HID controls and
        /// buttonRegisterHKPL start hidden; textBoxHID starts read-only.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CH2));
            errorProvider = new ErrorProvider(components);
            toolTip1 = new ToolTip(components);
            errorProviderOk = new ErrorProvider(components);
            kryptonGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            tableLayoutPanel1 = new TableLayoutPanel();
            kryptonGroup2 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            tableLayoutPanel2 = new TableLayoutPanel();
            groupTextBox1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            textBox1 = new MyTextBox();
            label3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            labelUpdate = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            panelIkonek = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            textBox2 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            ribbonButtonNext = new ComponentFactory.Krypton.Toolkit.VisualTaskDialog.MessageButton();
            buttonRegisterHKPL = new ComponentFactory.Krypton.Toolkit.VisualTaskDialog.MessageButton();
            labelUwaga = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            label1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ribbonButtonBack = new ComponentFactory.Krypton.Toolkit.VisualTaskDialog.MessageButton();
            textBoxHID = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            LabelHID = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)errorProviderOk).BeginInit();
            ((ISupportInitialize)kryptonGroup1).BeginInit();
            ((ISupportInitialize)kryptonGroup1.Panel).BeginInit();
            kryptonGroup1.Panel.SuspendLayout();
            kryptonGroup1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)kryptonGroup2).BeginInit();
            ((ISupportInitialize)kryptonGroup2.Panel).BeginInit();
            kryptonGroup2.Panel.SuspendLayout();
            kryptonGroup2.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)groupTextBox1).BeginInit();
            ((ISupportInitialize)groupTextBox1.Panel).BeginInit();
            groupTextBox1.Panel.SuspendLayout();
            groupTextBox1.SuspendLayout();
            ((ISupportInitialize)panelIkonek).BeginInit();
            SuspendLayout();
            // 
            // errorProvider
            // 
            errorProvider.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
            errorProvider.ContainerControl = this;
            errorProvider.Icon = (Icon)resources.GetObject("errorProvider.Icon");
            // 
            // errorProviderOk
            // 
            errorProviderOk.ContainerControl = this;
            errorProviderOk.Icon = (Icon)resources.GetObject("errorProviderOk.Icon");
            // 
            // kryptonGroup1
            // 
            kryptonGroup1.Dock = DockStyle.Fill;
            kryptonGroup1.GroupBorderStyle = (ComponentFactory.Krypton.Toolkit.PaletteBorderStyle)67;
            kryptonGroup1.Location = new Point(3, 3);
            kryptonGroup1.Name = "kryptonGroup1";
            kryptonGroup1.Panel.Controls.Add(tableLayoutPanel1);
            kryptonGroup1.Size = new Size(549, 331);
            kryptonGroup1.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(kryptonGroup2, 0, 1);
            tableLayoutPanel1.Controls.Add(ribbonButtonNext, 2, 3);
            tableLayoutPanel1.Controls.Add(buttonRegisterHKPL, 1, 3);
            tableLayoutPanel1.Controls.Add(labelUwaga, 0, 2);
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(ribbonButtonBack, 0, 3);
            tableLayoutPanel1.Controls.Add(textBoxHID, 3, 0);
            tableLayoutPanel1.Controls.Add(LabelHID, 2, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(543, 325);
            tableLayoutPanel1.TabIndex = 8;
            // 
            // kryptonGroup2
            // 
            kryptonGroup2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.SetColumnSpan(kryptonGroup2, 4);
            kryptonGroup2.GroupBorderStyle = (ComponentFactory.Krypton.Toolkit.PaletteBorderStyle)67;
            kryptonGroup2.Location = new Point(3, 35);
            kryptonGroup2.Name = "kryptonGroup2";
            kryptonGroup2.Panel.Controls.Add(tableLayoutPanel2);
            kryptonGroup2.Size = new Size(537, 187);
            kryptonGroup2.TabIndex = 7;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Controls.Add(groupTextBox1, 0, 0);
            tableLayoutPanel2.Controls.Add(label3, 0, 3);
            tableLayoutPanel2.Controls.Add(labelUpdate, 0, 1);
            tableLayoutPanel2.Controls.Add(panelIkonek, 0, 4);
            tableLayoutPanel2.Controls.Add(textBox2, 0, 2);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Margin = new Padding(2);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 5;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(531, 181);
            tableLayoutPanel2.TabIndex = 7;
            // 
            // groupTextBox1
            // 
            groupTextBox1.Anchor = AnchorStyles.Top;
            groupTextBox1.AutoSizeMode = AutoSizeMode.GrowOnly;
            groupTextBox1.Location = new Point(12, 0);
            groupTextBox1.Margin = new Padding(0);
            groupTextBox1.Name = "groupTextBox1";
            groupTextBox1.Panel.Controls.Add(textBox1);
            groupTextBox1.Size = new Size(507, 35);
            groupTextBox1.TabIndex = 6;
            // 
            // textBox1
            // 
            textBox1.BorderStyle = BorderStyle.None;
            textBox1.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            textBox1.Location = new Point(3, 3);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(499, 22);
            textBox1.TabIndex = 1;
            textBox1.KeyDown += new KeyEventHandler(textBox1_KeyDown);
            textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
            textBox1.KeyPress += new KeyPressEventHandler(textBox1_KeyPress);
            textBox1.OnPast += new OnPastEventHandler(textBox1_OnPast);
            // 
            // label3
            // 
            label3.LabelStyle = (ComponentFactory.Krypton.Toolkit.LabelStyle)9;
            label3.Location = new Point(3, 90);
            label3.Name = "label3";
            label3.Size = new Size(41, 22);
            label3.TabIndex = 3;
            label3.Tag = "label3";
            label3.Values.Text = "label3";
            // 
            // labelUpdate
            // 
            labelUpdate.Location = new Point(30, 38);
            labelUpdate.Margin = new Padding(30, 3, 3, 3);
            labelUpdate.Name = "labelUpdate";
            labelUpdate.Size = new Size(76, 20);
            labelUpdate.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            labelUpdate.TabIndex = 4;
            labelUpdate.Tag = "labelUpdate";
            labelUpdate.Values.Text = "labelUpdate";
            labelUpdate.Visible = false;
            // 
            // panelIkonek
            // 
            panelIkonek.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelIkonek.Location = new Point(2, 117);
            panelIkonek.Margin = new Padding(2);
            panelIkonek.Name = "panelIkonek";
            panelIkonek.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)19;
            panelIkonek.Size = new Size(527, 62);
            panelIkonek.TabIndex = 7;
            // 
            // textBox2
            // 
            textBox2.Anchor = AnchorStyles.None;
            textBox2.Location = new Point(57, 64);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(416, 20);
            textBox2.TabIndex = 5;
            textBox2.Tag = "textBox2";
            textBox2.Visible = false;
            textBox2.KeyDown += new KeyEventHandler(textBox2_KeyDown);
            textBox2.VisibleChanged += new EventHandler(textBox2_VisibleChanged);
            textBox2.KeyPress += new KeyPressEventHandler(textBox2_KeyPress);
            textBox2.TextChanged += new EventHandler(textBox2_TextChanged);
            // 
            // ribbonButtonNext
            // 
            ribbonButtonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ribbonButtonNext.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(ribbonButtonNext, 2);
            ribbonButtonNext.Enabled = false;
            ribbonButtonNext.IgnoreAltF4 = false;
            ribbonButtonNext.Location = new Point(398, 284);
            ribbonButtonNext.Name = "ribbonButtonNext";
            ribbonButtonNext.Size = new Size(142, 38);
            ribbonButtonNext.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            ribbonButtonNext.TabIndex = 2;
            ribbonButtonNext.Tag = "ribbonButtonNext";
            ribbonButtonNext.Values.Image = reg.Properties.Resources.next_32;
            ribbonButtonNext.Values.Text = "ribbonButtonNext";
            ribbonButtonNext.Click += new EventHandler(ribbonButtonNext_Click);
            ribbonButtonNext.EnabledChanged += new EventHandler(ribbonButtonNext_EnabledChanged);
            // 
            // buttonRegisterHKPL
            // 
            buttonRegisterHKPL.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonRegisterHKPL.AutoSize = true;
            buttonRegisterHKPL.IgnoreAltF4 = false;
            buttonRegisterHKPL.Location = new Point(352, 284);
            buttonRegisterHKPL.Name = "buttonRegisterHKPL";
            buttonRegisterHKPL.Size = new Size(38, 38);
            buttonRegisterHKPL.TabIndex = 3;
            buttonRegisterHKPL.Values.Image = (Image)resources.GetObject("buttonRegisterHKPL.Values.Image");
            buttonRegisterHKPL.Values.Text = "";
            buttonRegisterHKPL.Visible = false;
            buttonRegisterHKPL.Click += new EventHandler(buttonRegisterHKPL_Click);
            // 
            // labelUwaga
            // 
            labelUwaga.Anchor = AnchorStyles.Left;
            tableLayoutPanel1.SetColumnSpan(labelUwaga, 4);
            labelUwaga.Location = new Point(3, 228);
            labelUwaga.Name = "labelUwaga";
            labelUwaga.Size = new Size(123, 50);
            labelUwaga.StateCommon.Image.ImageV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
            labelUwaga.StateCommon.ShortText.Color1 = Color.Red;
            labelUwaga.StateCommon.ShortText.Color2 = Color.Red;
            labelUwaga.StateCommon.ShortText.MultiLine = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            labelUwaga.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
            labelUwaga.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
            labelUwaga.TabIndex = 6;
            labelUwaga.Tag = "labelUwaga";
            labelUwaga.Values.Image = (Image)resources.GetObject("labelUwaga.Values.Image");
            labelUwaga.Values.Text = "labelUwaga";
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Left;
            label1.LabelStyle = (ComponentFactory.Krypton.Toolkit.LabelStyle)10;
            label1.Location = new Point(3, 3);
            label1.Name = "label1";
            label1.Size = new Size(48, 26);
            label1.TabIndex = 0;
            label1.Tag = "label1";
            label1.Values.Text = "label1";
            // 
            // ribbonButtonBack
            // 
            ribbonButtonBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ribbonButtonBack.AutoSize = true;
            ribbonButtonBack.IgnoreAltF4 = false;
            ribbonButtonBack.Location = new Point(3, 284);
            ribbonButtonBack.Name = "ribbonButtonBack";
            ribbonButtonBack.Size = new Size(141, 38);
            ribbonButtonBack.TabIndex = 1;
            ribbonButtonBack.Tag = "ribbonButtonBack";
            ribbonButtonBack.Values.Image = reg.Properties.Resources.previous_32;
            ribbonButtonBack.Values.Text = "ribbonButtonBack";
            ribbonButtonBack.Click += new EventHandler(ribbonButtonBack_Click);
            // 
            // textBoxHID
            // 
            textBoxHID.Anchor = AnchorStyles.Right;
            textBoxHID.Location = new Point(440, 6);
            textBoxHID.Name = "textBoxHID";
            textBoxHID.ReadOnly = true;
            textBoxHID.Size = new Size(100, 20);
            textBoxHID.TabIndex = 5;
            textBoxHID.Visible = false;
            textBoxHID.DoubleClick += new EventHandler(textBoxHID_DoubleClick);
            textBoxHID.TextChanged += new EventHandler(textBoxHID_TextChanged);
            // 
            // LabelHID
            // 
            LabelHID.Anchor = AnchorStyles.Right;
            LabelHID.LabelStyle = (ComponentFactory.Krypton.Toolkit.LabelStyle)10;
            LabelHID.Location = new Point(396, 3);
            LabelHID.Name = "LabelHID";
            LabelHID.Size = new Size(38, 26);
            LabelHID.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            LabelHID.TabIndex = 4;
            LabelHID.Tag = "LabelHID";
            LabelHID.Values.Text = "HID:";
            LabelHID.Visible = false;
            // 
            // CH2
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(kryptonGroup1);
            Name = "CH2";
            Padding = new Padding(3);
            Size = new Size(555, 337);
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)errorProviderOk).EndInit();
            ((ISupportInitialize)kryptonGroup1.Panel).EndInit();
            kryptonGroup1.Panel.ResumeLayout(false);
            ((ISupportInitialize)kryptonGroup1).EndInit();
            kryptonGroup1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)kryptonGroup2.Panel).EndInit();
            kryptonGroup2.Panel.ResumeLayout(false);
            ((ISupportInitialize)kryptonGroup2).EndInit();
            kryptonGroup2.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)groupTextBox1.Panel).EndInit();
            groupTextBox1.Panel.ResumeLayout(false);
            groupTextBox1.Panel.PerformLayout();
            ((ISupportInitialize)groupTextBox1).EndInit();
            groupTextBox1.ResumeLayout(false);
            ((ISupportInitialize)panelIkonek).EndInit();
            ResumeLayout(false);
        }
    }
}
