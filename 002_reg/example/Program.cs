// Example of reg.dll: does with reg.Reg what PATLite's Registration.cs does (start, check, show the
// registration wizard, check again) and prints the outcome. Given a serial number as its argument,
// it walks the wizard itself (accepts the licence, goes on to the serial-number step, types the
// serial, reports whether Next is enabled and closes the wizard), so that it can run unattended.
using System;
using System.Windows.Forms;

static class Program
{
    static reg.Reg rejestracja = new reg.Reg();
    static string haszWywolania = "";
    static int numerWywolania = 1;

    [STAThread]
    static void Main(string[] args)
    {
        string sprzet = rejestracja.a5(1); // PATLite
        string dysk = rejestracja.a8();
        rejestracja.a1(dysk, "EN", sprzet, Application.ProductVersion, ref haszWywolania);
        Console.WriteLine("Initialised: " + (haszWywolania != "FALSE"));
        Console.WriteLine("Before the wizard: " + Sprawdz());

        Timer kreator = new Timer();
        kreator.Interval = 1500;
        if (args.Length > 0)
        {
            kreator.Tick += (sender, e) => Przejdz(args[0]);
            kreator.Start();
        }
        rejestracja.a7(ref haszWywolania, ref numerWywolania);
        rejestracja.a2(haszWywolania);
        kreator.Stop();
        Console.WriteLine("After the wizard: " + Sprawdz());
    }

    /// <summary>
    /// As Registration.CheckRegistration: a7 then a3, and when activated a7 then a4 (eight lines).
    /// </summary>
    static string Sprawdz()
    {
        rejestracja.a7(ref haszWywolania, ref numerWywolania);
        if (!rejestracja.a3(haszWywolania))
        {
            return "not registered (demo)";
        }
        rejestracja.a7(ref haszWywolania, ref numerWywolania);
        return "registered to " + rejestracja.a4(haszWywolania).Replace("\n", ", ");
    }

    /// <summary>
    /// One step of the unattended walk through the open wizard.
    /// </summary>
    static void Przejdz(string numerSeryjny)
    {
        Form kreator = Application.OpenForms["frmRejestruj"];
        if (kreator == null)
        {
            return;
        }
        if (kreator.Controls.Find("CH1", true).Length > 0)
        {
            Console.WriteLine("Wizard step: CH1 (licence), accepting it and pressing Next");
            ((CheckBox)kreator.Controls.Find("checkBox1", true)[0]).CheckState = CheckState.Checked;
            ((Button)kreator.Controls.Find("ribbonButtonNext", true)[0]).PerformClick();
        }
        else if (kreator.Controls.Find("CH2", true).Length > 0 && kreator.Controls.Find("textBox1", true)[0].Text.Length == 0)
        {
            Control serial = kreator.Controls.Find("textBox1", true)[0];
            Console.WriteLine("Wizard step: CH2 (serial number), typing " + numerSeryjny);
            serial.Text = numerSeryjny;
            Button dalej = (Button)kreator.Controls.Find("ribbonButtonNext", true)[0];
            Console.WriteLine("Serial " + serial.Text + (dalej.Enabled ? " accepted" : " refused (Next stays disabled)"));
        }
        else
        {
            kreator.Close();
        }
    }
}
