/*
 * Licence-acceptance step of a registration wizard hosted in a frmRejestruj window. The
 * constructor reads the owner's KlasaRejestracji to decide whether an existing registration fits
 * this program (krok 2) or a new one is needed (krok 1), pre-sets the checkbox and radio buttons
 * to match, and loads the licence text. The checkbox and radio buttons gate the Next and Load
 * buttons. Next disposes this control and shows CH_hardware_register_typ, CH2 or CH6 in
 * oknoRejestracji. Load fills the registration object from a .lic XML file, checks its HID against
 * this computer, then runs Next itself.
 */
using System;
using System.Windows.Forms;

namespace reg
{
    /// <summary>
    /// Kontrolka UserControl z obsługa akceptacji licencji
    /// </summary>
    internal class CH1 : UserControl
    {
        // Zmienne i stałe

        /// <summary>
        /// Czy istnieje już licencja wygenerowana na tym komputerze
        /// </summary>
        static private bool licencCheck = false;

        /// <summary>
        /// W jakim kroku wwyświetlic nastepną kontrolkę
        /// </summary>
        static private int krok = 0;

        /// <summary>
        /// Okno aplikacji
        /// </summary>
        private Form Owner;

        // Metody 

        /// <summary>
        /// Reset statycznych elementow klasy kontrolki
        /// </summary>
        static public void Reset()
        {
            // licencCheck and krok are static, so they outlive a disposed CH1 and are restored by
            // the next instance; Reset returns them to no acceptance and no chosen step.
            licencCheck = false;
            krok = 0;
        }

        /// <summary>
        /// Konstruktor kontrolki
        /// </summary>
        public CH1()
        {
            // This constructor leaves Owner null, while every handler casts Owner to frmRejestruj,
            // so a working page needs the other constructor.
            InitializeComponent();
        }

        /// <summary>
        /// Konstruktor kontrolki z polem parenta do wstawienia
        /// </summary>
        /// <param name="owner">okno rodzica</param>
        public CH1(Form owner)
        {
            InitializeComponent();
            // The owner must be a frmRejestruj, or this cast throws InvalidCastException before
            // any state is set.
            this.BackColor = ((frmRejestruj)owner).kryptonManager1.GlobalPalette.GetBackColor1(ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient, ComponentFactory.Krypton.Toolkit.PaletteState.Normal);
            this.tableLayoutPanel1.BackColor = ((frmRejestruj)owner).kryptonManager1.GlobalPalette.GetBackColor1(ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient, ComponentFactory.Krypton.Toolkit.PaletteState.Normal);

            Owner = owner;

            // Step 1 (new registration) is the default; the checks below can only raise it to 2.
            krok = 1;

            ((frmRejestruj)Owner).lang.WczytajAutoDlaKontenera(this.Controls, false, this.Name);
            ((frmRejestruj)Owner).ZmienInfo("Info1");

            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            // hasRegister starts from the stored serial's OK flag; the telephone-key branch below
            // may also set it true.
            Boolean hasRegister = ((frmRejestruj)Owner).KlasaRejestracji.SN.OK;

            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            if (((frmRejestruj)Owner).KlasaRejestracji.TeleKeyEnable)
            {
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;

                String TeleSN = ((frmRejestruj)Owner).KlasaRejestracji.SN.SN;
                // A length of 0 means no serial text is stored; a null SN.SN would throw here.
                Int32 NIPTeleKey = TeleSN.Length;

                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic--;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;

                String Name = ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.Nazwa;

                // In telephone-key mode, an empty serial with a non-empty user name counts as an
                // existing registration: SN "" and Nazwa "ABC" give hasRegister true, krok 2 and
                // the licence pre-accepted.
                if (NIPTeleKey == 0 && !string.IsNullOrEmpty(Name))
                {
                    licencCheck = true;
                    hasRegister = true;
                    krok = 2;
                }
            }

            if (hasRegister == false)
            {
                // With no registration, only the new-registration option remains visible.
                radioButton2.Visible = false;
            }
            else
            {
                // Jest juz rejestracja,ale nie wiadomo czy ona pasuje dla programu
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                // An existing registration is reused only when wyslano is set and its program mask
                // matches below.
                if (((frmRejestruj)Owner).KlasaRejestracji.wyslano)
                {
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    reg_wspulne.Programy.ListaProgramow ListaProgramu =
                        ((frmRejestruj)Owner).KlasaRejestracji.IDProgramu;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    // SN.Programy is treated as a bit mask; the registration fits when it shares
                    // at least one bit with this program's IDProgramu, e.g. 6 & 2 = 2 > 0 passes,
                    // while 4 & 2 = 0 keeps krok 1.
                    if ((((uint)((frmRejestruj)Owner).KlasaRejestracji.SN.Programy) & ((uint)ListaProgramu)) > 0)
                    {
                        licencCheck = true;
                        krok = 2;
                    }
                }
            }

            // Setting these raises checkBox1_CheckStateChanged through the wired events, which
            // enables or disables the buttons to match.
            checkBox1.Checked = licencCheck;

            // krok is 1 or 2 at this point, so exactly one radio button ends up checked.
            radioButton1.Checked = krok == 1;
            radioButton2.Checked = krok == 2;

            // Wczytanie umowy
            try
            {
                // Any failure to open or read licencja.txt in KatalogRoboczy falls to the catch
                // below.
                textBox1.Text = System.IO.File.OpenText(
                    reg.FunkcjeWewnetrzne.ObiektRejestracji.KatalogRoboczy + "\\licencja.txt").ReadToEnd();
                // Places the caret at the start with nothing selected, so the text is not shown
                // highlighted.
                textBox1.Select(0, 0);
            }
            catch
            {
                textBox1.Text = "ERROR";

                // Linia ponize na jakiejs wersji .net moze powodowac blad klasy 
                // ComponentFactory.Krypton.Navigator.KryptonNavigator, 
                // ale nie wiadomo czemu tylko na kilku komputerach, 
                // na innych dziala poprawnie. co dziwne na programie w innej .net 3.5
                // nie trzeba tego wykonywac, a jednak klasa ta sama...
                // moze to jakas konsekwencja buga na innej stronie niz ta ?

                radioButton1.Dispose();
                // Without the licence text the user cannot proceed: the buttons are disposed and
                // the two button fields nulled, which makes the handlers below return early.
                radioButton2.Dispose();
                ribbonButtonNext.Dispose();
                ribbonButtonLoad.Dispose();
                ribbonButtonNext = null;
                ribbonButtonLoad = null;
            }

        }

        #region CHECK Box
        /// <summary>
        /// Włacznie przycisków akceptacji licencji na podstawie tego ze zaakceptowano licencje
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_CheckStateChanged(object sender, EventArgs e)
        {
            // Either button may already be disposed and nulled by the constructor's catch or by
            // the EnabledChanged handlers.
            if (ribbonButtonNext == null) return;

            // Next needs both an accepted licence and a chosen option; Load always follows Next's
            // state.
            ribbonButtonNext.Enabled = checkBox1.Checked && (radioButton1.Checked || radioButton2.Checked);
            ribbonButtonLoad.Enabled = ribbonButtonNext.Enabled;
            // The options can be chosen only after the licence is accepted.
            radioButton1.Enabled = checkBox1.Checked;
            radioButton2.Enabled = checkBox1.Checked;
        }
        #endregion

        #region next
        /// <summary>
        /// Przycisk next z nowymi kontrolkami
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribbonButtonNext_Click(object sender, EventArgs e)
        {
            // Runs the button-removal check first; if it nulls ribbonButtonNext, the click does
            // nothing more.
            ribbonButtonNext_EnabledChanged(ribbonButtonNext, new EventArgs()); // wymuszenie 
            if (ribbonButtonNext == null) return;

            // Saved into the statics so a later CH1 instance reopens with the same choice.
            licencCheck = checkBox1.Checked;

            // If neither radio button is checked, krok keeps its earlier value.
            if (radioButton1.Checked) krok = 1;
            if (radioButton2.Checked) krok = 2;

            if (krok == 1)
            {
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                // Telephone-key mode goes to the hardware registration type page instead of CH2.
                if (((frmRejestruj)Owner).KlasaRejestracji.TeleKeyEnable)
                {
                    // // Jestesmy w klucz przez telefon ale bez dobrych danych
                    this.Dispose();
                    // The next page is built on ObiektRejestracji.oknoRejestracji, not on this
                    // control's Owner.
                    CH_hardware_register_typ c = new CH_hardware_register_typ(reg.FunkcjeWewnetrzne.ObiektRejestracji.oknoRejestracji);
                    reg.FunkcjeWewnetrzne.ObiektRejestracji.oknoRejestracji.ShowControl(c);
                }
                else
                {
                    // Komukacja LK -> RK
                    this.Dispose();
                    CH2 c = new CH2(reg.FunkcjeWewnetrzne.ObiektRejestracji.oknoRejestracji);
                    // CH2 is opened with FastHardwareKeyRegister off.
                    c.FastHardwareKeyRegister = false;
                    reg.FunkcjeWewnetrzne.ObiektRejestracji.oknoRejestracji.ShowControl(c);
                }
            }
            // krok is not changed inside the step 1 branch, so at most one of the two branches
            // runs.
            if (krok == 2)
            {
                this.Dispose();
                // Step 2, an existing registration, goes straight to CH6.
                CH6 c = new CH6(reg.FunkcjeWewnetrzne.ObiektRejestracji.oknoRejestracji);
                reg.FunkcjeWewnetrzne.ObiektRejestracji.oknoRejestracji.ShowControl(c);
            }
        }

        /// <summary>
        /// Do wymuszenia zniknniecia przycisku, jak mozna to tylko na tej stronie to tu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribbonButtonNext_EnabledChanged(object sender, EventArgs e)
        {
            // Czasami jak niie umozliwiamy wejsc nie na turbowych komputerach trzeba usunac przyciski 
            if (checkBox1.Checked == false &&
                radioButton1.Checked == false && radioButton2.Checked == false)
            {
                // When nothing is accepted or chosen, both buttons are removed; the nulled fields
                // are what the other handlers check for.
                ribbonButtonNext.Dispose();
                ribbonButtonNext = null;
                ribbonButtonLoad.Dispose();
                ribbonButtonLoad = null;
            }
        }
        #endregion

        #region load  - empty
        /// <summary>
        /// Do wymuszenia zniknniecia przycisku, jak mozna to tylko na tej stronie to tu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribbonButtonLoad_EnabledChanged(object sender, EventArgs e)
        {
            // Czasami jak niie umozliwiamy wejsc nie na turbowych komputerach trzeba usunac przyciski 
            if (checkBox1.Checked == false &&
                radioButton1.Checked == false && radioButton2.Checked == false)
            {
                // Same rule as ribbonButtonNext_EnabledChanged, so a change to either button's
                // Enabled can remove both.
                ribbonButtonNext.Dispose();
                ribbonButtonNext = null;
                ribbonButtonLoad.Dispose();
                ribbonButtonLoad = null;
            }
        }

        /// <summary>
        /// Wczytanie danych o użytkowniku i logiznie od razu przechodzimy dalej
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribbonButtonLoad_Click(object sender, EventArgs e)
        {
            // The dialog filter only lists files named REJESTRACJA_*.lic.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Any missing element or attribute, unparsable boolean or short AK lands in the
                // single catch; fields already assigned by then keep their new values.
                try
                {
                    //Utwórz nowy dokument XMLa
                    System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    xmlDocument.XmlResolver = null;

                    //Załaduj do dokumentu plik
                    xmlDocument.Load(openFileDialog1.FileName);

                    // Each value below comes from the value attribute of the first child element
                    // of that name under ROOT.
                    System.Xml.XmlNode RootNode = xmlDocument.SelectNodes("ROOT")[0];

                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.NrPublic++;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.Nazwa =
                        RootNode.SelectNodes("Nazwa")[0].Attributes["value"].Value;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.Ulica =
                        RootNode.SelectNodes("Ulica")[0].Attributes["value"].Value;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.Kod =
                        RootNode.SelectNodes("Kod")[0].Attributes["value"].Value;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.Miasto =
                        RootNode.SelectNodes("Miasto")[0].Attributes["value"].Value;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.Kraj =
                        RootNode.SelectNodes("Kraj")[0].Attributes["value"].Value;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.tel =
                        RootNode.SelectNodes("Tel")[0].Attributes["value"].Value;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.fax =
                        RootNode.SelectNodes("Fax")[0].Attributes["value"].Value;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.Email =
                        RootNode.SelectNodes("Email")[0].Attributes["value"].Value;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.AcceptPE =
                        System.Boolean.Parse(RootNode.SelectNodes("Aktualizacje")[0].Attributes["value"].Value);
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.DaneUrzytkownika.Reklamy =
                        System.Boolean.Parse(RootNode.SelectNodes("Reklama")[0].Attributes["value"].Value);
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.SN.SN = RootNode.SelectNodes("SN")[0].Attributes["value"].Value;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    // Called after SN.SN is set and before AK is read; the serial object is passed
                    // by ref, so it may be updated in place.
                    reg_wspulne.funkcjeWspulne.AnalizujSN(ref ((frmRejestruj)Owner).KlasaRejestracji.SN);
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.AK =
                        RootNode.SelectNodes("AK")[0].Attributes["value"].Value;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.SN.SNUpdate =
                        RootNode.SelectNodes("SNUpdate")[0].Attributes["value"].Value;
                    ((frmRejestruj)Owner).NrPublicznyDostepu++;
                    ((frmRejestruj)Owner).KlasaRejestracji.wyslano =
                        System.Boolean.Parse(RootNode.SelectNodes("Wyslano")[0].Attributes["value"].Value);

                    // Null
                    xmlDocument = null;

                    // The first two characters of AK, parsed as a number, select the CPU
                    // identifier that DajHIDCPU returns; non-numeric text leaves 0, and an AK
                    // shorter than two characters throws into the catch.
                    int proccesorIndetyfikator = 0;
                    int.TryParse(RootNode.SelectNodes("AK")[0].Attributes["value"].Value.Substring(0, 2),
                                          out proccesorIndetyfikator);

                    string HID = RootNode.SelectNodes("HID")[0].Attributes["value"].Value;

                    // On a mismatch the user data stays loaded, but AK is cleared and wyslano
                    // reset, so the file's key is not kept for this computer.
                    if (HID != funkcjeReg.DajHIDCPU(proccesorIndetyfikator))
                    {
                        // Text comes from the owner's language resource under this control's name,
                        // with the given English fallback.
                        System.Windows.Forms.MessageBox.Show(((frmRejestruj)Owner).lang.ReadString(this.Name,
                            "BadHidOnLoadLicenc", "Licenc is from anothet workstation."));
                        ((frmRejestruj)Owner).NrPublicznyDostepu++;
                        ((frmRejestruj)Owner).KlasaRejestracji.AK = "";
                        ((frmRejestruj)Owner).NrPublicznyDostepu++;
                        ((frmRejestruj)Owner).KlasaRejestracji.wyslano = false;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(((frmRejestruj)Owner).lang.ReadString(this.Name,
                            "LoadLicencFromFileOK", "Licenc is load."));
                    }
                    // Ticking the box runs checkBox1_CheckStateChanged and enables Next when an
                    // option is already chosen.
                    checkBox1.Checked = true;
                    // Runs the Next handler directly, which disposes this control and shows the
                    // next page for the current krok.
                    ribbonButtonNext_Click(sender, e);

                }
                catch
                {
                    // Shows the localised error text followed by the chosen file name.
                    System.Windows.Forms.MessageBox.Show(((frmRejestruj)Owner).lang.ReadString(this.Name,
                        "ErrorLoadLicencFromFile", "Errol load licenc from file :") + "\n" +
                          openFileDialog1.FileName.ToString());
                }
            }
        }

        #endregion

        #region Kod projektanta

        /// <summary>
        /// Kontener komponentów
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ComponentFactory.Krypton.Toolkit.KryptonButton ribbonButtonLoad;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup1;
        /// <summary>
        /// ribbonButtonNext and ribbonButtonLoad can be disposed and set to null at runtime, so any
        /// code using them must check for null first.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonButton ribbonButtonNext;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radioButton2;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radioButton1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox checkBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox textBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Zwolnienie zasobów kontrolki
        /// </summary>
        /// <param name="disposing">czy zwalniać zasoby zarządzane</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only during explicit disposal, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Budowa wyglądu kontrolki
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CH1));
            this.ribbonButtonLoad = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.kryptonGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.textBox1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.radioButton2 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.radioButton1 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.checkBox1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.ribbonButtonNext = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).BeginInit();
            this.kryptonGroup1.Panel.SuspendLayout();
            this.kryptonGroup1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonButtonLoad
            // 
            this.ribbonButtonLoad.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ribbonButtonLoad.Enabled = false;
            this.ribbonButtonLoad.Location = new System.Drawing.Point(166, 383);
            this.ribbonButtonLoad.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonLoad.Name = "ribbonButtonLoad";
            this.tableLayoutPanel1.SetRowSpan(this.ribbonButtonLoad, 2);
            this.ribbonButtonLoad.Size = new System.Drawing.Size(71, 17);
            this.ribbonButtonLoad.TabIndex = 6;
            this.ribbonButtonLoad.Values.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonLoad.Values.Image")));
            this.ribbonButtonLoad.Visible = false;
            this.ribbonButtonLoad.Click += new System.EventHandler(this.ribbonButtonLoad_Click);
            this.ribbonButtonLoad.EnabledChanged += new System.EventHandler(this.ribbonButtonLoad_EnabledChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "lic";
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Rejestracje (*.lic)|REJESTRACJA_*.lic";
            // 
            // kryptonGroup1
            // 
            this.kryptonGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonGroup1.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.TabCustom1;
            this.kryptonGroup1.Location = new System.Drawing.Point(4, 4);
            this.kryptonGroup1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.kryptonGroup1.Name = "kryptonGroup1";
            // 
            // kryptonGroup1.Panel
            // 
            this.kryptonGroup1.Panel.Controls.Add(this.tableLayoutPanel1);
            this.kryptonGroup1.Size = new System.Drawing.Size(689, 407);
            this.kryptonGroup1.TabIndex = 1;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.textBox1, 3);
            this.textBox1.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.textBox1.Location = new System.Drawing.Point(4, 4);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(675, 290);
            this.textBox1.TabIndex = 11;
            this.textBox1.Text = "kryptonTextBox1";
            // 
            // radioButton2
            // 
            this.radioButton2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton2.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.radioButton2.Location = new System.Drawing.Point(4, 372);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(157, 25);
            this.radioButton2.TabIndex = 10;
            this.radioButton2.Values.Text = "kryptonRadioButton2";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.checkBox1_CheckStateChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.radioButton1.Location = new System.Drawing.Point(4, 339);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(157, 25);
            this.radioButton1.TabIndex = 9;
            this.radioButton1.Values.Text = "kryptonRadioButton1";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckStateChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.SuperTip;
            this.checkBox1.Location = new System.Drawing.Point(4, 302);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(99, 29);
            this.checkBox1.TabIndex = 8;
            this.checkBox1.Tag = "checkBox1";
            this.checkBox1.Values.Text = "checkBox1";
            this.checkBox1.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckStateChanged);
            // 
            // ribbonButtonNext
            // 
            this.ribbonButtonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ribbonButtonNext.AutoSize = true;
            this.ribbonButtonNext.Location = new System.Drawing.Point(520, 359);
            this.ribbonButtonNext.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ribbonButtonNext.Name = "ribbonButtonNext";
            this.tableLayoutPanel1.SetRowSpan(this.ribbonButtonNext, 2);
            this.ribbonButtonNext.Size = new System.Drawing.Size(159, 38);
            this.ribbonButtonNext.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.ribbonButtonNext.TabIndex = 7;
            this.ribbonButtonNext.Tag = "ribbonButtonNext";
            this.ribbonButtonNext.Values.Image = global::reg.Properties.Resources.next_32;
            this.ribbonButtonNext.Values.Text = "ribbonButtonNext";
            this.ribbonButtonNext.Click += new System.EventHandler(this.ribbonButtonNext_Click);
            this.ribbonButtonNext.EnabledChanged += new System.EventHandler(this.ribbonButtonNext_EnabledChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.textBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ribbonButtonLoad, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.ribbonButtonNext, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.radioButton2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.checkBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.radioButton1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(683, 401);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // CH1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonGroup1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "CH1";
            this.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Size = new System.Drawing.Size(697, 415);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).EndInit();
            this.kryptonGroup1.Panel.ResumeLayout(false);
            this.kryptonGroup1.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).EndInit();
            this.kryptonGroup1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
