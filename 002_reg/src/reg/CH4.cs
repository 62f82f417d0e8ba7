using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using reg.FunkcjeWewnetrzne;

namespace reg
{
    /// <summary>
    /// Krok wyboru sposobu wysłania rejestracji: przez internet (serwer aktywacji) albo zapis do pliku
    /// na pulpicie; ustawia CH5.metodaWysylki.
    /// </summary>
    internal class CH4 : UserControl
    {
        public bool FastHardwareKeyRegister = false;

        private frmRejestruj Owner;
        private TableLayoutPanel tableLayoutPanel1;
        private KryptonLabel label1;
        private KryptonRadioButton radioButtonInternet, radioButtonPlik;

        public CH4(frmRejestruj owner)
        {
            Owner = owner;
            Name = "CH4";
            tableLayoutPanel1 = owner.UkladKroku(this, 4, ribbonButtonBack_Click, ribbonButtonNext_Click);
            label1 = new KryptonLabel();
            label1.Name = "label1";
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.SetColumnSpan(label1, 2);
            radioButtonInternet = new KryptonRadioButton();
            radioButtonInternet.Name = "radioButtonInternet";
            radioButtonInternet.AutoSize = true;
            radioButtonInternet.Checked = true;
            tableLayoutPanel1.Controls.Add(radioButtonInternet, 0, 1);
            tableLayoutPanel1.SetColumnSpan(radioButtonInternet, 2);
            radioButtonPlik = new KryptonRadioButton();
            radioButtonPlik.Name = "radioButtonPlik";
            radioButtonPlik.AutoSize = true;
            tableLayoutPanel1.Controls.Add(radioButtonPlik, 0, 2);
            tableLayoutPanel1.SetColumnSpan(radioButtonPlik, 2);

            Owner.lang.WczytajAutoDlaKontenera(Controls, false, Name);
            Owner.ZmienInfo("Info4");
        }

        private void ribbonButtonBack_Click(object sender, EventArgs e)
        {
            Dispose();
            CH3 ch3 = new CH3(ObiektRejestracji.oknoRejestracji);
            ch3.FastHardwareKeyRegister = FastHardwareKeyRegister;
            ObiektRejestracji.oknoRejestracji.ShowControl(ch3);
        }

        /// <summary>
        /// 3 - wysłanie do serwera aktywacji, 1 - zapis pliku rejestracji na pulpicie.
        /// </summary>
        private void ribbonButtonNext_Click(object sender, EventArgs e)
        {
            Dispose();
            CH5 ch5 = new CH5(ObiektRejestracji.oknoRejestracji);
            ch5.metodaWysylki = radioButtonInternet.Checked ? 3 : 1;
            ch5.FastHardwareKeyRegister = FastHardwareKeyRegister;
            ObiektRejestracji.oknoRejestracji.ShowControl(ch5);
        }
    }
}
