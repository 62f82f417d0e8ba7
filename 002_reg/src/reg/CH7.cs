using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace reg
{
    /// <summary>
    /// Ostatni krok po udanej aktywacji; Dalej zamyka kreator.
    /// </summary>
    internal class CH7 : UserControl
    {
        private frmRejestruj Owner;
        private KryptonLabel label1;
        private VisualTaskDialog.MessageButton ribbonButtonNext;

        public CH7(frmRejestruj owner)
        {
            Owner = owner;
            Name = "CH7";
            BackColor = owner.kryptonManager1.GlobalPalette.GetBackColor1(PaletteBackStyle.PanelClient, PaletteState.Normal);
            label1 = new KryptonLabel();
            label1.Name = "label1";
            label1.Dock = DockStyle.Fill;
            ribbonButtonNext = frmRejestruj.Przycisk("ribbonButtonNext", Properties.Resources.next_32, ribbonButtonNext_Click);
            ribbonButtonNext.Dock = DockStyle.Bottom;
            Controls.Add(label1);
            Controls.Add(ribbonButtonNext);

            Owner.lang.WczytajAutoDlaKontenera(Controls, false, Name);
            Owner.ZmienInfo("Info7");
        }

        private void ribbonButtonNext_Click(object sender, EventArgs e)
        {
            Owner.Close();
        }
    }
}
