using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using reg.FunkcjeWewnetrzne;

namespace reg
{
    /// <summary>
    /// Krok z danymi właściciela (UserData), dalej CH4. W trybie klucza USB dane trafiają także na klucz.
    /// </summary>
    internal class CH3 : UserControl
    {
        public bool FastHardwareKeyRegister = false;

        private frmRejestruj Owner;
        private TableLayoutPanel tableLayoutPanel1;
        private KryptonTextBox textBoxNazwa, textBoxUlica, textBoxKod, textBoxMiasto, textBoxKraj, textBoxTel, textBoxFax, textBoxEmail;
        private KryptonCheckBox checkBoxAcceptPE, checkBoxReklamy;
        private KryptonLabel labelUSB;
        private Control ribbonButtonNext;

        public CH3(frmRejestruj owner)
        {
            Owner = owner;
            Name = "CH3";
            tableLayoutPanel1 = owner.UkladKroku(this, 12, ribbonButtonBack_Click, ribbonButtonNext_Click);
            ribbonButtonNext = tableLayoutPanel1.Controls["ribbonButtonNext"];
            textBoxNazwa = DodajPole("labelNazwa");
            textBoxUlica = DodajPole("labelUlica");
            textBoxKod = DodajPole("labelKod");
            textBoxMiasto = DodajPole("labelMiasto");
            textBoxKraj = DodajPole("labelKraj");
            textBoxTel = DodajPole("labelTel");
            textBoxFax = DodajPole("labelFax");
            textBoxEmail = DodajPole("labelEmail");
            checkBoxAcceptPE = new KryptonCheckBox();
            checkBoxAcceptPE.Name = "checkBoxAcceptPE";
            checkBoxAcceptPE.AutoSize = true;
            tableLayoutPanel1.Controls.Add(checkBoxAcceptPE, 1, 8);
            checkBoxReklamy = new KryptonCheckBox();
            checkBoxReklamy.Name = "checkBoxReklamy";
            checkBoxReklamy.AutoSize = true;
            tableLayoutPanel1.Controls.Add(checkBoxReklamy, 1, 9);
            labelUSB = new KryptonLabel();
            labelUSB.Name = "labelUSB";
            tableLayoutPanel1.Controls.Add(labelUSB, 1, 10);

            Owner.lang.WczytajAutoDlaKontenera(Controls, false, Name);
            Owner.ZmienInfo("Info3");
            labelUSB.Text = "";

            Owner.NrPublicznyDostepu++;
            UserData dane = Owner.KlasaRejestracji.DaneUrzytkownika;
            dane.NrPublic--;
            textBoxNazwa.Text = dane.Nazwa;
            textBoxUlica.Text = dane.Ulica;
            textBoxKod.Text = dane.Kod;
            textBoxMiasto.Text = dane.Miasto;
            textBoxKraj.Text = dane.Kraj;
            textBoxTel.Text = dane.tel;
            textBoxFax.Text = dane.fax;
            textBoxEmail.Text = dane.Email;
            checkBoxAcceptPE.Checked = dane.AcceptPE;
            checkBoxReklamy.Checked = dane.Reklamy;
            textBoxNazwa.TextChanged += textBoxNazwa_TextChanged;
            textBoxNazwa_TextChanged(textBoxNazwa, EventArgs.Empty);
        }

        /// <summary>
        /// Wiersz z opisem (z pliku językowego według nazwy) i polem tekstowym.
        /// </summary>
        private KryptonTextBox DodajPole(string nazwaOpisu)
        {
            KryptonLabel opis = new KryptonLabel();
            opis.Name = nazwaOpisu;
            opis.Anchor = AnchorStyles.Left;
            KryptonTextBox pole = new KryptonTextBox();
            pole.Dock = DockStyle.Fill;
            int wiersz = tableLayoutPanel1.Controls.Count / 2 - 1;
            tableLayoutPanel1.Controls.Add(opis, 0, wiersz);
            tableLayoutPanel1.Controls.Add(pole, 1, wiersz);
            return pole;
        }

        /// <summary>
        /// Bez nazwy właściciela nie można przejść dalej.
        /// </summary>
        private void textBoxNazwa_TextChanged(object sender, EventArgs e)
        {
            ribbonButtonNext.Enabled = textBoxNazwa.Text.Trim().Length > 0;
        }

        private void ribbonButtonBack_Click(object sender, EventArgs e)
        {
            Owner.NrPublicznyDostepu++;
            bool wyborKodow = Owner.KlasaRejestracji.TeleKeyEnable && !FastHardwareKeyRegister;
            Dispose();
            if (wyborKodow)
            {
                ObiektRejestracji.oknoRejestracji.ShowControl(new CH8(ObiektRejestracji.oknoRejestracji));
            }
            else
            {
                CH2 ch2 = new CH2(ObiektRejestracji.oknoRejestracji);
                ch2.FastHardwareKeyRegister = FastHardwareKeyRegister;
                ObiektRejestracji.oknoRejestracji.ShowControl(ch2);
            }
        }

        /// <summary>
        /// Zapisuje dane w UserData (nazwa według reguły licznika), w trybie klucza USB także na kluczu,
        /// i przechodzi do CH4.
        /// </summary>
        private void ribbonButtonNext_Click(object sender, EventArgs e)
        {
            Owner.NrPublicznyDostepu++;
            UserData dane = Owner.KlasaRejestracji.DaneUrzytkownika;
            dane.NrPublic++;
            dane.Nazwa = textBoxNazwa.Text.Trim();
            dane.Ulica = textBoxUlica.Text.Trim();
            dane.Kod = textBoxKod.Text.Trim();
            dane.Miasto = textBoxMiasto.Text.Trim();
            dane.Kraj = textBoxKraj.Text.Trim();
            dane.tel = textBoxTel.Text.Trim();
            dane.fax = textBoxFax.Text.Trim();
            dane.Email = textBoxEmail.Text.Trim();
            dane.AcceptPE = checkBoxAcceptPE.Checked;
            dane.Reklamy = checkBoxReklamy.Checked;

            Owner.NrPublicznyDostepu++;
            if (Owner.KlasaRejestracji.TeleKeyEnable)
            {
                labelUSB.Text = Owner.lang.ReadString(Name, "labelWriteToUSB", "labelWriteToUSB");
                Refresh();
                Dictionary<string, string> daneKlucza = new Dictionary<string, string>();
                daneKlucza.Add("Miasto", dane.Miasto);
                daneKlucza.Add("KodPocztowy", dane.Kod);
                daneKlucza.Add("Ulica", dane.Ulica);
                daneKlucza.Add("Telefon", dane.tel);
                daneKlucza.Add("Fax", dane.fax);
                daneKlucza.Add("EMail", dane.Email);
                daneKlucza.Add("Panstwo", dane.Kraj);
                bool zapisano = funkcjeReg.ZapiszNazweDoKluczaUSB(textBoxNazwa.Text.Trim()) && funkcjeReg.ZapiszRozszezoneDaneDoKluczaUSB(daneKlucza);
                if (FastHardwareKeyRegister)
                {
                    Owner.NrPublicznyDostepu++;
                    Owner.KlasaRejestracji.SN.NrWywolania++;
                    Owner.NrPublicznyDostepu++;
                    zapisano = zapisano && funkcjeReg.ZapiszSNDoKluczaUSB(Owner.KlasaRejestracji.SN.SN);
                }
                if (!zapisano)
                {
                    labelUSB.Text = Owner.lang.ReadString(Name, "ErrorWriteToUSB", "ErrorWriteToUSB");
                    return;
                }
            }

            Dispose();
            CH4 ch4 = new CH4(ObiektRejestracji.oknoRejestracji);
            ch4.FastHardwareKeyRegister = FastHardwareKeyRegister;
            ObiektRejestracji.oknoRejestracji.ShowControl(ch4);
        }
    }
}
