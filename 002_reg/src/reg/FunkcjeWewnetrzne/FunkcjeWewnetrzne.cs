/*
 * Registration layer that a host program drives through the D-prefixed methods of
 * ObiektRejestracji: DInitDLL must succeed first, then each later call passes a token that must
 * match what FunkcjeRegPublic.AutoryzujNoweWywolanie produces for the stored hash and call number.
 * Registration state lives in one KlasaRejestracjeProgramu, loaded either from a USB key or from
 * the registry. It is handed to the frmRejestruj dialog and taken back afterwards, and it is
 * checked or read out on request. UserData holds the contact fields with length limits, and
 * MyTextBox cleans text pasted into a key field before passing it on through an event.
 */
using System;
using System.Runtime;
using System.Web;
using System.Web.Security;
using System.Data;
using System.Text;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using Microsoft.Win32;

using System.Resources;
using System.Management;
using reg_wspulne;
using reg;



namespace reg.FunkcjeWewnetrzne
    {
    /// <summary>
    /// A text box that takes over clipboard pasting: it cleans the clipboard text and hands it to
    /// OnPast subscribers instead of inserting it itself.
    /// </summary>
    internal class MyTextBox:System.Windows.Forms.TextBox
        {
        /// <summary>
        /// The standard Win32 paste message, sent by Ctrl+V and by the context menu's Paste.
        /// </summary>
        const int WM_PASTE=0x0302;
       

        //Define the delegate for the event
        OnPastEventHandler handler;

        /// <summary>
        /// For a paste with text on the clipboard, all hyphens are removed, the result is trimmed
        /// and it is cut to 32 characters, so "ABCD-EFGH-IJKL" reaches subscribers as
        /// "ABCDEFGHIJKL". Every other message, and a paste with no text format, goes to the
        /// default handling.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
            {
            // Any exception in this block, including one from raising the event with no
            // subscriber, is swallowed and the message falls through to base.WndProc, so the
            // normal paste then runs.
            if ((m.Msg==WM_PASTE)) 
                {
                //disable Paste event
                try
                    {
                    IDataObject iData = Clipboard.GetDataObject();
                    if (iData.GetDataPresent(DataFormats.Text)) 
                        {
                        string tekst="";
                        try
                            {
                            // If the clipboard text cannot be read, tekst stays empty and
                            // subscribers still receive an empty string.
                            tekst = iData.GetData(DataFormats.Text).ToString();
                            }
                        catch
                            {
                            }
                        // Hyphens go before trimming and truncation, so the 32-character limit
                        // counts only the characters that remain.
                        tekst=tekst.Replace("-","");
                        tekst=tekst.Trim();
                        if (tekst.Length>32)
                            {
                            tekst=tekst.Substring(0,32);
                            }
                        // The event is raised with the cleaned text; the box's own contents are
                        // changed only if a subscriber does it.
                        this.handler(this,tekst);
                        
                        
                        // Returning before base.WndProc suppresses the default paste for this
                        // message.
                        return;
                        }
                    
                    }
                catch
                    {
                    }
                 
                }
            base.WndProc(ref m);
            }
        /// <summary>
        /// Explicit accessors store subscribers in the private handler field, which WndProc invokes
        /// directly.
        /// </summary>
        public event OnPastEventHandler OnPast
            {
            add
                {
                handler += value;
                }
            remove
                {
                handler -= value;
                }
            }
        
        }
    /// <summary>
    /// Contact details of the registered user. Every setter truncates its value to a fixed maximum
    /// length, and Nazwa is also tied to a pair of access counters.
    /// </summary>
    internal class UserData
        {
        /// <summary>
        /// Together with NrPublic, this counts accesses to Nazwa: each set adds one and each get
        /// takes one away, and the access goes ahead only if the two counters are equal afterwards.
        /// </summary>
        private int _NrPrivate=0;
        /// <summary>
        /// Callers must raise this by one before each write to Nazwa and lower it by one before
        /// each read, as OdczytajZRejestruDane and DDajDaneRejestracyjne do.
        /// </summary>
        public int NrPublic=0;
        
        private string _Nazwa="";
        private string _Miasto="";
        private string _Kod="";
        private string _Kraj="";
        private string _Ulica="";
        private string _Email="";
        private string _tel="";
        private string _fax="";
        public bool Reklamy=false;
        public bool AcceptPE=false;
        public UserData()
            {
            this._NrPrivate=0;
            this.NrPublic=0;
            }
        /// <summary>
        /// Starting from 0/0, NrPublic++ and then a set leave both counters at 1, so the value is
        /// stored. A later NrPublic-- followed by a get brings both back to 0, and the stored name
        /// is returned.
        /// </summary>
        public string Nazwa
            {
            get
                {
                // The decrement comes before the comparison, so the caller's NrPublic-- must
                // already have happened.
                this._NrPrivate--;
                if (this.NrPublic!=this._NrPrivate)
                    {
                    this.Nazwa="";
                    }
                return this._Nazwa;
                }
            set
                {
                this._NrPrivate++;
                // A value is stored only when this increment brings _NrPrivate level with
                // NrPublic.
                if (this.NrPublic!=this._NrPrivate)
                    {
                    this.Nazwa="";
                    return;
                    }
                // Names longer than 50 characters are cut to their first 50 characters.
                if (value.Length>50)
                    {
                    value=value.Substring(0,50);
                    }
                this._Nazwa=value;
                }
            }
        public string Miasto
            {
            get
                {
                return this._Miasto;
                }
            set
                {
                if (value.Length>20)
                    {
                    value=value.Substring(0,20);
                    }
                this._Miasto=value;
                }
            }
        public string Kod
            {
            get
                {
                return this._Kod;
                }
            set
                {
                // Postal codes keep at most 6 characters.
                if (value.Length>6)
                    {
                    value=value.Substring(0,6);
                    }
                this._Kod=value;
                }
            }
        public string Kraj
            {
            get
                {
                return this._Kraj;
                }
            set
                {
                if (value.Length>20)
                    {
                    value=value.Substring(0,20);
                    }
                this._Kraj=value;
                }
            }
        public string Ulica
            {
            get
                {
                return this._Ulica;
                }
            set
                {
                if (value.Length>50)
                    {
                    value=value.Substring(0,50);
                    }
                this._Ulica=value;
                }
            }
        public string Email
            {
            get
                {
                return this._Email;
                }
            set
                {
                if (value.Length>50)
                    {
                    value=value.Substring(0,50);
                    }
                this._Email=value;
                }
            }
        public string tel
            {
            get
                {
                return this._tel;
                }
            set
                {
                if (value.Length>20)
                    {
                    value=value.Substring(0,20);
                    }
                this._tel=value;
                }
            }
        public string fax
            {
            get
                {
                return this._fax;
                }
            set
                {
                if (value.Length>20)
                    {
                    value=value.Substring(0,20);
                    }
                this._fax=value;
                }
            }
        }
    /// <summary>
    /// State for one program's registration, shared by reference between ObiektRejestracji and the
    /// registration dialog.
    /// </summary>
    internal class KlasaRejestracjeProgramu
        {
        /// <summary>
        /// Stays true unless DInitDLL receives a test HID in the version string; it is then set to
        /// false and HID holds the supplied value.
        /// </summary>
        public bool EnableTestHID=true;
        public reg_wspulne.Programy.ListaProgramow IDProgramu;
        public string VersiaProgramu;
        public SerialNumber SN=new SerialNumber();
        public string AK="";
        public UserData DaneUrzytkownika=new UserData();
        public string HID;
        /// <summary>
        /// True when funkcjeWspulne.SprawdzObecnoscKlucza returned a key info object; this decides
        /// whether data comes from the USB key or the registry.
        /// </summary>
        public bool TeleKeyEnable;
        public bool wyslano;
        }
    /// <summary>
    /// Entry object for the host program. HaszWywolania and NumerWywolania hold the
    /// call-authorisation state that each public method checks before doing any work.
    /// </summary>
    internal class ObiektRejestracji:IDisposable
        {
        private string HaszWywolania="";
        private int NumerWywolania=0;
        private KlasaRejestracjeProgramu RejestracjaProgramu=new KlasaRejestracjeProgramu();
        /// <summary>
        /// Jezyk and KatalogRoboczy are static, so every instance shares them, and the last
        /// DInitDLL or constructor call sets their values.
        /// </summary>
        public static string Jezyk;
        public static string KatalogRoboczy;
        private TeleKluczInfo InfoTeleKlucza=new TeleKluczInfo();
        /// <summary>
        /// Static, so at most one dialog is referenced at a time; DAktywuj_Dialog sets it for the
        /// duration of the dialog and clears it afterwards.
        /// </summary>
        internal static frmRejestruj oknoRejestracji;
        public ObiektRejestracji()
            {
            
            // Set to the directory holding the running executable, and overwritten each time an
            // instance is constructed.
            ObiektRejestracji.KatalogRoboczy=Path.GetDirectoryName(Application.ExecutablePath);
            }
        internal Programy.ListaProgramow JakiProgramWywolalRejestracje()
            {
            return this.RejestracjaProgramu.IDProgramu;
            }
        /// <summary>
        /// Loads the stored user data, serial and activation key for the current IDProgramu from
        /// the registry into RejestracjaProgramu, so IDProgramu must be set before this runs.
        /// </summary>
        private void OdczytajZRejestruDane()
            {
            try
                {
                string Nazwa="";
                string Ulica="";
                string KodPoczt="";
                string Miasto="";
                string Kraj="";
                string Telefon="";
                string Fax="";
                string Email="";
                bool AcceptPE=false;
                bool Reklamy=false;
                string SN="";
                string AK="";
                string SNUpdate="";
                bool wyslano=false;
                // Odczyt informacji zapisanych w rejestrze
                funkcjeReg.OdczytajREG(this.RejestracjaProgramu.IDProgramu, out Nazwa, out Ulica, out KodPoczt, out Miasto, out Kraj, out Telefon, out Fax, out Email, out AcceptPE, out Reklamy, out SN, out SNUpdate, out wyslano, out AK, "");
                // Needed before setting Nazwa: it raises the public counter so that the setter's
                // increment matches and the name is stored.
                this.RejestracjaProgramu.DaneUrzytkownika.NrPublic++;
                this.RejestracjaProgramu.DaneUrzytkownika.Nazwa=Nazwa;
                this.RejestracjaProgramu.DaneUrzytkownika.Ulica=Ulica;
                this.RejestracjaProgramu.DaneUrzytkownika.Kod=KodPoczt;
                this.RejestracjaProgramu.DaneUrzytkownika.Miasto=Miasto;
                this.RejestracjaProgramu.DaneUrzytkownika.Kraj=Kraj;
                this.RejestracjaProgramu.DaneUrzytkownika.tel=Telefon;
                this.RejestracjaProgramu.DaneUrzytkownika.fax=Fax;
                this.RejestracjaProgramu.DaneUrzytkownika.Email=Email;
                this.RejestracjaProgramu.DaneUrzytkownika.AcceptPE=AcceptPE;
                this.RejestracjaProgramu.DaneUrzytkownika.Reklamy=Reklamy;
                // The serial object's counter is raised before each assignment to it, here and
                // again before SNUpdate; keep each increment directly before its write.
                this.RejestracjaProgramu.SN.NrWywolania++;
                this.RejestracjaProgramu.SN.SN=SN;
                // AnalizujSN gets the serial object by ref, so it may replace it. SNUpdate is
                // assigned only after this call, on whatever object is left.
                funkcjeWspulne.AnalizujSN(ref RejestracjaProgramu.SN);
                this.RejestracjaProgramu.AK=AK;
                this.RejestracjaProgramu.SN.NrWywolania++;
                this.RejestracjaProgramu.SN.SNUpdate=SNUpdate;
                this.RejestracjaProgramu.wyslano=wyslano;
                }
            catch (Exception err)
                {
                // Any failure is only logged, and fields already assigned before the exception
                // keep their new values.
                Logger.WriteError("Błąd przy odczycie danych z rejestru:\n"+err.Message+"\n"+err.Source);
                }
            }
        /// <summary>
        /// Loads registration data when a USB key is present. The name, serial, activation key and
        /// HID always come from the key, while the address fields come from the key's extended data
        /// only when the key version is "256", and from the registry otherwise.
        /// </summary>
        private void OdczytajDaneZKluczaUSB()
            {
            try
                {
                string Nazwa="";
                string Ulica="";
                string KodPoczt="";
                string Miasto="";
                string Kraj="";
                string Telefon="";
                string Fax="";
                string Email="";
                bool AcceptPE=false;
                bool Reklamy=false;
                string SN="";
                string AK="";
                string SNUpdate="";
                bool wyslano=false;
                string HID="";
                Nazwa=funkcjeReg.OdczytajNazweZKluczaUSB();
                SN=funkcjeReg.OdczytajSNZKluczaUSB();
                AK=funkcjeReg.OdczytajAKzKluczaUSB();
                HID=funkcjeReg.OdczytajPeselKluczaUSB();
                string KeyVersion=funkcjeReg.OdczytajWersjeKluczaUSB();
                if (KeyVersion=="256")
                    {
                    // The dictionary must contain every key read below; a missing key throws
                    // before any field of RejestracjaProgramu is assigned, so the whole load is
                    // skipped and logged.
                    Dictionary<string,string> GenericData=funkcjeReg.OdczytajRozszezoneDaneZkluczaUSB();
                    // With no extended data, the address fields stay empty strings. AcceptPE,
                    // Reklamy and wyslano keep false on this branch.
                    if (GenericData!=null)
                        {
                        Ulica=GenericData["Ulica"];
                        KodPoczt=GenericData["KodPocztowy"];
                        Miasto=GenericData["Miasto"];
                        Kraj=GenericData["Panstwo"];
                        Telefon=GenericData["Telefon"];
                        Fax=GenericData["Fax"];
                        Email=GenericData["Email"];
                        }
                    } 
                else
                    {
                    // Used to discard the registry's name, serial and activation key, so that the
                    // values already read from the key are kept.
                    string emptystring="";
                    // Wersja nie obsługująca narazie takiego odczytu danych
                    funkcjeReg.OdczytajREG(Programy.ListaProgramow.SPRZETOWY, out emptystring, out Ulica, out KodPoczt, out Miasto, out Kraj, out Telefon, out Fax, out Email, out AcceptPE, out Reklamy, out emptystring, out SNUpdate, out wyslano, out emptystring, HID);
                    }
                //Wstawiam
                this.RejestracjaProgramu.DaneUrzytkownika.NrPublic++;
                this.RejestracjaProgramu.DaneUrzytkownika.Nazwa=Nazwa;
                this.RejestracjaProgramu.DaneUrzytkownika.Ulica=Ulica;
                this.RejestracjaProgramu.DaneUrzytkownika.Kod=KodPoczt;
                this.RejestracjaProgramu.DaneUrzytkownika.Miasto=Miasto;
                this.RejestracjaProgramu.DaneUrzytkownika.Kraj=Kraj;
                this.RejestracjaProgramu.DaneUrzytkownika.tel=Telefon;
                this.RejestracjaProgramu.DaneUrzytkownika.fax=Fax;
                this.RejestracjaProgramu.DaneUrzytkownika.Email=Email;
                this.RejestracjaProgramu.DaneUrzytkownika.AcceptPE=AcceptPE;
                this.RejestracjaProgramu.DaneUrzytkownika.Reklamy=Reklamy;
                this.RejestracjaProgramu.SN.NrWywolania++;
                this.RejestracjaProgramu.SN.SN=SN;
                funkcjeWspulne.AnalizujSN(ref this.RejestracjaProgramu.SN);
                this.RejestracjaProgramu.AK=AK;
                this.RejestracjaProgramu.SN.NrWywolania++;
                this.RejestracjaProgramu.SN.SNUpdate=SNUpdate;
                this.RejestracjaProgramu.HID=HID;
                this.RejestracjaProgramu.wyslano=wyslano;
                
                }
            catch (Exception err)
                {
                
                Logger.WriteError("Błąd przy odczycie danych z klucza USB:\n"+err.Message+"\n"+err.Source);
                }
            }

        #region "Wywołania wewnętrzne DLL'i"

        
        /// <summary>
        /// Starts a session. kod must equal the hash from GenerujHaszInicjacji, and kod_programu is
        /// decoded into the program ID, which is also published to Reg.aktualnyProgram.
        /// versia_programu is split on ';': the first part is the version, more than three parts
        /// are rejected, and a second part is accepted only if it is the fixed test marker, with
        /// the third part used as the HID. For example, "3.1" yields version 3.1, while
        /// "3.1;&lt;marker&gt;;X1" also sets HID to X1.
        /// </summary>
        public void DInitDLL(string kod,string LangCode,string kod_programu, string versia_programu, ref string odp)
            {
            try
                {
                this.HaszWywolania=FunkcjeRegPublic.GenerujHaszInicjacji();
                if (kod!=this.HaszWywolania)
                    {
                    odp="FALSE";
                    this.DInitDLL(kod,LangCode,"aaaaaaaa",versia_programu, ref odp);
                    Application.Exit();
                    }
                else if (kod==this.HaszWywolania)
                    {
                    // The program ID has to be set here, before the data loading at the end of
                    // this method, because the registry read is keyed by it.
                    this.RejestracjaProgramu.IDProgramu=FunkcjeRegPublic.OdszyfrujProgramID(kod_programu);
                    Reg.aktualnyProgram=RejestracjaProgramu.IDProgramu;
                    char[] separatorWersji= { ';' };
                    string[] Wersje=versia_programu.Split(separatorWersji);
                    this.RejestracjaProgramu.VersiaProgramu=Wersje[0];
                    if (Wersje.Length>3)
                        {
                        odp="FALSE";
                        this.DInitDLL(kod, LangCode,"aaaaaaaa",versia_programu, ref odp);
                        Application.Exit();
                        return;
                        }
                    else if (Wersje.Length>1)
                        {
                        if (Wersje[1]=="BRIRODORSystemsHIDTEST")
                            {
                            this.RejestracjaProgramu.EnableTestHID=false;
                            this.RejestracjaProgramu.HID=Wersje[2];
                            MessageBox.Show("Sztuczny HID:"+Wersje[2]);
                            }
                        else
                            {
                            odp="FALSE";
                            this.DInitDLL(kod, LangCode,"aaaaaaaa",versia_programu, ref odp);
                            Application.Exit();
                            return;
                            }
                        }
                    // A null result means no key was found, and TeleKeyEnable then becomes false.
                    this.InfoTeleKlucza=funkcjeWspulne.SprawdzObecnoscKlucza();
                    this.RejestracjaProgramu.TeleKeyEnable=(this.InfoTeleKlucza!=null);
                    // odp is the host's first authorisation token. NumerWywolania is then reset to
                    // 1, so the host's next call must present the token derived from that state.
                    odp=FunkcjeRegPublic.AutoryzujNoweWywolanie(ref this.HaszWywolania,ref this.NumerWywolania);
                    this.NumerWywolania=1;
                    ObiektRejestracji.Jezyk=LangCode;
                    
                    //Pobranie danych z rejestru
                    if (this.RejestracjaProgramu.TeleKeyEnable)
                        {
                        this.OdczytajDaneZKluczaUSB();
                        }
                    else
                        {
                        this.OdczytajZRejestruDane();
                        }
                    }
                }
            catch
                {
                odp="FALSE";
                this.DInitDLL(kod, LangCode,"aaaaaaaa",versia_programu, ref odp);
                Application.Exit();
                }
            }
        /// <summary>
        /// Shows the registration dialog once the token matches both the value returned by
        /// AutoryzujNoweWywolanie and the stored hash. The dialog works on the shared
        /// KlasaRejestracjeProgramu, and the object it leaves behind becomes the new state.
        /// </summary>
        public void DAktywuj_Dialog(string WywolanieZProgramu)
            {
            if (WywolanieZProgramu!=FunkcjeRegPublic.AutoryzujNoweWywolanie(ref this.HaszWywolania,ref this.NumerWywolania))
                {
                DAktywuj_Dialog(WywolanieZProgramu);
                Application.Exit();
                }
            else if (this.HaszWywolania==WywolanieZProgramu)
                {
                
                ObiektRejestracji.oknoRejestracji=new frmRejestruj();
                // The form's access counter is raised once before the state is handed over and
                // once before it is read back.
                ObiektRejestracji.oknoRejestracji.NrPublicznyDostepu++;
                ObiektRejestracji.oknoRejestracji.KlasaRejestracji=this.RejestracjaProgramu;
                // When another form is open, the first one becomes the owner, so the dialog stays
                // modal over the host's window.
                if (Application.OpenForms.Count>0)
                    {
                    ObiektRejestracji.oknoRejestracji.ShowDialog(Application.OpenForms[0]);
                    }
                else
                    {
                    ObiektRejestracji.oknoRejestracji.ShowDialog();
                    }
                ObiektRejestracji.oknoRejestracji.NrPublicznyDostepu++;
                // The state is copied back before Dispose, while the form object is still usable.
                this.RejestracjaProgramu=ObiektRejestracji.oknoRejestracji.KlasaRejestracji;

                
                oknoRejestracji.Dispose();

                oknoRejestracji=null;

                }

            }
        /// <summary>
        /// After the same token check, returns the result of funkcjeReg.SprawdzCzyZarejestrowany.
        /// That call gets the state by ref, so it can replace RejestracjaProgramu.
        /// </summary>
        public bool DSprawdzAktywacje(string WywolanieZProgramu)
            {
            try
                {
                if (WywolanieZProgramu!=FunkcjeRegPublic.AutoryzujNoweWywolanie(ref this.HaszWywolania,ref this.NumerWywolania))
                    {
                    this.DSprawdzAktywacje(WywolanieZProgramu);
                    Application.Exit();
                    return false;
                    }
                else if (this.HaszWywolania==WywolanieZProgramu)
                    {
                    
                        return funkcjeReg.SprawdzCzyZarejestrowany(ref this.RejestracjaProgramu);

                    }
                else
                    {
                    return false;
                    }
                }
            catch
                {
                this.DSprawdzAktywacje(WywolanieZProgramu);
                Application.Exit();
                return false;
                }
            
            }
        /// <summary>
        /// Returns the user's contact data as eight newline-separated fields in a fixed order
        /// (name, street, postal code, city, country, phone, fax, email), with no trailing newline.
        /// It returns an empty string when the token does not match or the program is not
        /// registered.
        /// </summary>
        public string DDajDaneRejestracyjne(string WywolanieZProgramu)
            {
            try
                {
                if (WywolanieZProgramu!=FunkcjeRegPublic.AutoryzujNoweWywolanie(ref this.HaszWywolania,ref this.NumerWywolania))
                    {
                    this.DDajDaneRejestracyjne(WywolanieZProgramu);
                    Application.Exit();
                    return "";
                    }
                else if (this.HaszWywolania==WywolanieZProgramu && funkcjeReg.SprawdzCzyZarejestrowany(ref this.RejestracjaProgramu))
                    {
                    StringBuilder obj = new StringBuilder();
                    // Lowers the public counter so that the single read of Nazwa below matches the
                    // getter's decrement; Nazwa must be read exactly once per decrement.
                    this.RejestracjaProgramu.DaneUrzytkownika.NrPublic--;
                    obj.Append(this.RejestracjaProgramu.DaneUrzytkownika.Nazwa+"\n");
                    obj.Append(this.RejestracjaProgramu.DaneUrzytkownika.Ulica+"\n");
                    obj.Append(this.RejestracjaProgramu.DaneUrzytkownika.Kod+"\n");
                    obj.Append(this.RejestracjaProgramu.DaneUrzytkownika.Miasto+"\n");
                    obj.Append(this.RejestracjaProgramu.DaneUrzytkownika.Kraj+"\n");
                    obj.Append(this.RejestracjaProgramu.DaneUrzytkownika.tel+"\n");
                    obj.Append(this.RejestracjaProgramu.DaneUrzytkownika.fax+"\n");
                    obj.Append(this.RejestracjaProgramu.DaneUrzytkownika.Email);
                    return obj.ToString();
                    }
                else
                    {
                    return "";
                    }
                }
            catch
                {
                this.DSprawdzAktywacje(WywolanieZProgramu);
                Application.Exit();
                return "";
                }
            }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Holds no unmanaged resources; the dialog is disposed already in DAktywuj_Dialog.
        /// </summary>
        public void Dispose()
            {
            }

        #endregion
        }

    }
