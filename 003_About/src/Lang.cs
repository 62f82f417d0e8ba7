using System.Windows.Forms;

/// <summary>
/// Plik językowy okien WinForms (About, reg): teksty kontrolek z sekcji okna według nazwy kontrolki.
/// </summary>
internal class Lang
{
    private readonly Napisy napisy;

    public Lang(string fileName)
    {
        napisy = new Napisy(fileName, "Settings", false);
    }

    public string ReadString(string section, string name, string defaultValue)
    {
        return napisy.ReadString(section, name, defaultValue);
    }

    /// <summary>
    /// Kod języka pliku (PL, EN, ...) z sekcji Lang.
    /// </summary>
    public string ReadLanguage()
    {
        return napisy.ReadString("Lang", "Lang", "PL");
    }

    /// <summary>
    /// Ustawia tekst każdej kontrolki (także zagnieżdżonej) z sekcji section według jej nazwy.
    /// Kontrolka bez wpisu zachowuje swój tekst, gdy zachowajBezWpisu, a inaczej pokazuje swoją nazwę.
    /// </summary>
    public void AutoReadForControls(Control.ControlCollection controls, bool zachowajBezWpisu, string section)
    {
        foreach (Control c in controls)
        {
            string tekst = napisy.ReadString(section, c.Name, zachowajBezWpisu ? null : c.Name);
            if (tekst != null && !string.IsNullOrEmpty(c.Name))
            {
                c.Text = tekst;
            }
            AutoReadForControls(c.Controls, zachowajBezWpisu, section);
        }
    }

    public void WczytajAutoDlaKontenera(Control.ControlCollection controls, bool zachowajBezWpisu, string section)
    {
        AutoReadForControls(controls, zachowajBezWpisu, section);
    }
}
