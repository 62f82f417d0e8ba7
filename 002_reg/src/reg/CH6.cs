using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using reg.FunkcjeWewnetrzne;

namespace reg
{
    /// <summary>
    /// Krok dla istniejącej rejestracji (z CH1): wpisany kod aktywacji jest sprawdzany tak jak w CH5,
    /// a poprawny zapisany; dalej CH7.
    /// </summary>
    internal class CH6 : UserControl
    {
        private frmRejestruj Owner;
        private TableLayoutPanel tableLayoutPanel1;
        private KryptonLabel label1, labelBlad;
        private KryptonTextBox textBox1;

        public CH6(frmRejestruj owner)
        {
            Owner = owner;
            Name = "CH6";
            tableLayoutPanel1 = owner.UkladKroku(this, 4, ribbonButtonBack_Click, ribbonButtonNext_Click);
            label1 = new KryptonLabel();
            label1.Name = "label1";
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.SetColumnSpan(label1, 2);
            textBox1 = new KryptonTextBox();
            textBox1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Controls.Add(textBox1, 0, 1);
            tableLayoutPanel1.SetColumnSpan(textBox1, 2);
            labelBlad = new KryptonLabel();
            labelBlad.ForeColor = System.Drawing.Color.Red;
            tableLayoutPanel1.Controls.Add(labelBlad, 0, 2);
            tableLayoutPanel1.SetColumnSpan(labelBlad, 2);

            Owner.lang.WczytajAutoDlaKontenera(Controls, false, Name);
            Owner.ZmienInfo("Info6");
        }

        private void ribbonButtonBack_Click(object sender, EventArgs e)
        {
            Dispose();
            ObiektRejestracji.oknoRejestracji.ShowControl(new CH1(ObiektRejestracji.oknoRejestracji));
        }

        /// <summary>
        /// Poprawny kod trafia do rejestracji i do rejestru (albo na klucz USB); błędny pokazuje powód.
        /// </summary>
        private void ribbonButtonNext_Click(object sender, EventArgs e)
        {
            string nowyAK = textBox1.Text.Replace("-", "").Trim();
            if (!CH5.SprawdzPoprawnoscKodu(Owner, ref nowyAK))
            {
                labelBlad.Text = Owner.lang.ReadString(Name, "ErrorBadCode", "ErrorBadCode") + nowyAK;
                return;
            }
            Owner.NrPublicznyDostepu++;
            Owner.KlasaRejestracji.AK = nowyAK;
            Owner.NrPublicznyDostepu++;
            if (Owner.KlasaRejestracji.TeleKeyEnable)
            {
                funkcjeReg.ZapiszAKDoKluczaUSB(nowyAK);
            }
            else
            {
                CH5.ZapiszDoRejestruPoAktywacji(Owner, true);
            }
            Dispose();
            ObiektRejestracji.oknoRejestracji.ShowControl(new CH7(ObiektRejestracji.oknoRejestracji));
        }
    }
}
