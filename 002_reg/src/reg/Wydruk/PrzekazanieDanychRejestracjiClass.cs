/*
 * Carries one set of registration details as eighteen string values: a title and info text,
 * product name and version, nazwa through email, and then hid, aktualizacje, reklamy, sn, snupdate
 * and uid. The only constructor takes all eighteen in the order the fields are declared and stores
 * each one as given. Each property then reads or replaces its own field with no checks or
 * conversion, so values come back exactly as they were passed in.
 */
namespace reg.Wydruk
{
    internal class PrzekazanieDanychRejestracjiClass
    {
        /// <summary>
        /// The empty-string initialisers never reach a caller, because the constructor overwrites
        /// every one of these fields. A null passed to the constructor therefore stays null and is
        /// returned by the matching property.
        /// </summary>
        private string title = "", info = "", productname = "", productversion = "", nazwa = "", ulica = "", kod = "", miasto = "", kraj = "", tel = "", fax = "", email = "", hid = "", aktualizacje = "", reklamy = "", sn = "", snupdate = "", uid = "";

        /// <summary>
        /// Title is the only property written on one line. It behaves the same as the expanded ones
        /// below, each pairing a getter and setter with the field of the same lowercase name.
        /// </summary>
        public string Title { get { return this.title; } set { this.title = value; } }

        public string Info
        {
            get
            {
                return this.info;
            }
            set
            {
                this.info = value;
            }
        }

        public string Productname
        {
            get
            {
                return this.productname;
            }
            set
            {
                this.productname = value;
            }
        }

        public string Productversion
        {
            get
            {
                return this.productversion;
            }
            set
            {
                this.productversion = value;
            }
        }

        /// <summary>
        /// Nazwa through Kraj, and Tel, Fax and Email after them, are stored as free text. Nothing
        /// here joins, trims or checks their format.
        /// </summary>
        public string Nazwa
        {
            get
            {
                return this.nazwa;
            }
            set
            {
                this.nazwa = value;
            }
        }

        public string Ulica
        {
            get
            {
                return this.ulica;
            }
            set
            {
                this.ulica = value;
            }
        }

        public string Kod
        {
            get
            {
                return this.kod;
            }
            set
            {
                this.kod = value;
            }
        }
        public string Miasto
        {
            get
            {
                return this.miasto;
            }
            set
            {
                this.miasto = value;
            }
        }

        public string Kraj
        {
            get
            {
                return this.kraj;
            }
            set
            {
                this.kraj = value;
            }
        }

        public string Tel
        {
            get
            {
                return this.tel;
            }
            set
            {
                this.tel = value;
            }
        }

        public string Fax
        {
            get
            {
                return this.fax;
            }
            set
            {
                this.fax = value;
            }
        }
        public string Email
        {
            get
            {
                return this.email;
            }
            set
            {
                this.email = value;
            }
        }

        public string Hid
        {
            get
            {
                return this.hid;
            }
            set
            {
                this.hid = value;
            }
        }

        /// <summary>
        /// Aktualizacje and Reklamy are plain strings rather than bool, so any text the caller
        /// passes is kept unchanged.
        /// </summary>
        public string Aktualizacje
        {
            get
            {
                return this.aktualizacje;
            }
            set
            {
                this.aktualizacje = value;
            }
        }
        public string Reklamy
        {
            get
            {
                return this.reklamy;
            }
            set
            {
                this.reklamy = value;
            }
        }

        public string Sn
        {
            get
            {
                return this.sn;
            }
            set
            {
                this.sn = value;
            }
        }

        /// <summary>
        /// Snupdate has its own field, separate from Sn, so setting one never changes the other.
        /// </summary>
        public string Snupdate
        {
            get
            {
                return this.snupdate;
            }
            set
            {
                this.snupdate = value;
            }
        }

        /// <summary>
        /// Uid is the last of the eighteen values and also the constructor's final parameter.
        /// </summary>
        public string Uid
        {
            get
            {
                return this.uid;
            }
            set
            {
                this.uid = value;
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public PrzekazanieDanychRejestracjiClass(string _title, string _info, string _productname, string _productversion, string _nazwa, string _ulica, string _kod, string _miasto, string _kraj, string _tel, string _fax, string _email, string _hid, string _aktualizacje, string _reklamy, string _sn, string _snupdate, string _uid)
        {
            // Parameters are assigned in declaration order. Because every one of them is a string,
            // swapping two arguments at a call site still compiles and stores the values in the
            // wrong properties.
            this.title = _title;
            this.info = _info;
            this.productname = _productname;
            this.productversion = _productversion;
            this.nazwa = _nazwa;
            this.ulica = _ulica;
            this.kod = _kod;
            this.miasto = _miasto;
            this.kraj = _kraj;
            this.tel = _tel;
            this.fax = _fax;
            this.email = _email;
            this.hid = _hid;
            this.aktualizacje = _aktualizacje;
            this.reklamy = _reklamy;
            this.sn = _sn;
            this.snupdate = _snupdate;
            this.uid = _uid;        
        }
    }
}
