/*
 * Keeps the program's registration details in static fields that the whole program shares.
 * Initialise must run first, because it creates the Rejestracja object that every other method
 * calls through. CheckRegistration then either copies an eight-line record into the fields and
 * clears the demo flag, or fills the fields with placeholder values and sets the flag. GetFullInfo
 * joins whichever values are present into one multi-line text.
 */
using System;
using Microsoft.Win32;
using System.Windows;
using PATLite.Resources.ExternalHandlers;

public static class Registration
{
    public static string UserName = null;
    public static string Address = null;
    public static string PhoneNumber = null;
    public static string Fax = null;
    public static string Mail = null;

    public static bool Beta = false;
    public static string Dopisek {
        get {
            // The value is trimmed on read, so the beta marker set in Initialise comes back
            // without its padding spaces. Outside beta it is an empty string.
            return dopisek.Trim();
        }
    }
    private static string dopisek = "";

    public static bool IsDemo
    {
        get
        {
            return isDemo;
        }
    }

    static reg.Reg Rejestracja = null;
    static uint programID = 0;
    /// <summary>
    /// Passed by ref to every Rejestracja call, so whatever one call leaves in it is what the next
    /// call receives.
    /// </summary>
    static string haszWywolania = "";
    static int NumerWywolania = 1;
    /// <summary>
    /// Starts true, so IsDemo reports demo mode until CheckRegistration accepts a record.
    /// </summary>
    static bool isDemo = true;

    public static void Initialise(uint ProgramID, bool IsBeta, string langName)
    {
        Logger.LogInfo("Initializaing Registration.");
        Rejestracja = new reg.Reg();
        Beta = IsBeta;
        if(Beta)
        {
            dopisek = " (beta!) ";
        }
        programID =         ProgramID;
        string sprzet =     Rejestracja.a5(programID);
        string dysk =       Rejestracja.a8();
        Rejestracja.a1(dysk, langName, sprzet,System.Windows.Forms.Application.ProductVersion,ref haszWywolania);
        Logger.LogInfo("Registration initialized.");
    }

    public static bool CheckRegistration()
    {
        Logger.LogInfo("Checking Registration");
        // In this class a7 is called before each a3, a4 and a2 call, always with the shared
        // haszWywolania and NumerWywolania.
        Rejestracja.a7(ref haszWywolania, ref NumerWywolania);

        if (Rejestracja.a3(haszWywolania) == true)
        {
            Rejestracja.a7(ref haszWywolania, ref NumerWywolania);
            string[] rejInfo = Rejestracja.a4(haszWywolania).Split(new char[] { '\n' });

            // Only a split into exactly eight parts counts as registered. Any other count falls
            // through to the placeholder values below.
            if (rejInfo != null && rejInfo.Length == 8)
            {
                UserName = rejInfo[0];
                Address = rejInfo[1] + "\n" + rejInfo[2] + " " + rejInfo[3];
                PhoneNumber = rejInfo[5];
                Fax = rejInfo[6];
                Mail = rejInfo[7];
                isDemo = false;
                // The return value is isDemo, so false here means registered.
                return isDemo;
            }
        }
        isDemo = true;
        string org = "EFNP";
        string demo = "";
        for(int i = 0; i < org.Length; i++)
        {
            // Each character code of org is lowered by one to build the placeholder text.
            demo += Convert.ToChar(Convert.ToInt32(org[i]) - 1);
        }
        UserName = demo;
        Address = "ul."+demo+" 1\n" + "00-00 " + demo;
        PhoneNumber = "+00 00 000 000";
        Fax = "+00 00 000 000";
        Mail = demo+"@" + demo+".pl";
        Logger.LogInfo("Checking Registration Finished");
        return isDemo;
    }

    public static void ShowRegistrationForm()
    {
        Logger.LogInfo("Initializing registration form");
        Rejestracja.a7(ref haszWywolania, ref NumerWywolania);
        Rejestracja.a2(haszWywolania);
        // Running the check again after the form refreshes the fields and IsDemo.
        CheckRegistration();
    }

    public static string GetFullInfo()
    {
        Logger.LogInfo("Getting full Registration info");
        string fullInfo = "";
        // UserName and Address are added even when null, which concatenates as empty. The phone,
        // fax and e-mail lines appear only when non-empty.
        fullInfo += UserName;
        fullInfo += "\n" + Address;
        if(!string.IsNullOrEmpty(PhoneNumber))
        {
            if (System.Environment.OSVersion.Version.Major < 6)
            {
                fullInfo += "\n" + "tel.:" + PhoneNumber;
            }
            else
            {
                fullInfo += "\n" + "☎" + PhoneNumber;
            }
        }
        if(!string.IsNullOrEmpty(Fax))
        {
            fullInfo += "\n" + "Fax:" + Fax;
        }
        if(!string.IsNullOrEmpty(Mail))
        {
            fullInfo += "\n" + "e-mail:" + Mail;
        }
        Logger.LogInfo("Getting full Registration info finished.");
        return fullInfo;
    }
}
