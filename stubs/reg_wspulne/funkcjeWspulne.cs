// Stand-in for reg_wspulne.funkcjeWspulne of the maker's shared registration library.
// The serial-number and activation-key checks belong to the maker's licence authority: this
// stand-in recognises no serial number and generates no activation key. KodujMD5 and ZakodujASCI
// do their real work. The USB key (TeleKey) is a device: its bytes are kept in the file that the
// environment variable REG_USB_KEY names, and there is no key when that file does not exist.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace reg_wspulne
{
    public static class funkcjeWspulne
    {
        /// <summary>Hasła dostępu do klucza USB.</summary>
        public const int PASS1 = 0, PASS2 = 0;

        /// <summary>Licznik wywołań GenerujAK.</summary>
        public static int NRPublicznyAK;

        /// <summary>Bajty klucza USB między otwarciem zapisu (5) a zapisem (4).</summary>
        private static byte[] buforKlucza;

        /// <summary>Skrót MD5 tekstu (UTF-8) jako 32 małe cyfry szesnastkowe.</summary>
        public static string KodujMD5(string tekst)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder wynik = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(tekst)))
                {
                    wynik.Append(b.ToString("x2"));
                }
                return wynik.ToString();
            }
        }

        /// <summary>Tekst zapisany samymi znakami ASCII: kod każdego znaku jako 4 cyfry szesnastkowe.</summary>
        public static string ZakodujASCI(string tekst)
        {
            StringBuilder wynik = new StringBuilder();
            foreach (char c in tekst)
            {
                wynik.Append(((int)c).ToString("X4"));
            }
            return wynik.ToString();
        }

        /// <summary>Analiza numeru seryjnego: stand-in nie uznaje żadnego numeru.</summary>
        public static void AnalizujSN(ref SerialNumber sn)
        {
            sn.Reset();
        }

        /// <summary>Kod aktywacji dla danych: stand-in nie wydaje żadnego kodu (null nie równa się żadnemu).</summary>
        public static string GenerujAK(int typ, string nazwa, string HID, string SN)
        {
            return null;
        }

        private static string PlikKlucza
        {
            get
            {
                string plik = Environment.GetEnvironmentVariable("REG_USB_KEY");
                return !string.IsNullOrEmpty(plik) && File.Exists(plik) ? plik : null;
            }
        }

        /// <summary>Klucz USB, gdy jest podłączony, inaczej null.</summary>
        public static TeleKluczInfo SprawdzObecnoscKlucza()
        {
            return PlikKlucza == null ? null : new TeleKluczInfo();
        }

        /// <summary>
        /// Operacja na kluczu USB: 2 czyta bajt spod adresu do dane, 5 otwiera zapis, 3 wpisuje dane pod
        /// adres, 4 zapisuje klucz. blad = 1, gdy klucza nie ma albo adres jest poza kluczem.
        /// </summary>
        public static void TVK_TeleKey(int polecenie, int haslo1, int haslo2, ref int blad, ref int adres, ref int dane)
        {
            string plik = PlikKlucza;
            blad = 1;
            if (plik == null)
            {
                return;
            }
            switch (polecenie)
            {
                case 2:
                    byte[] bajty = File.ReadAllBytes(plik);
                    if (adres < 0 || adres >= bajty.Length) return;
                    dane = bajty[adres];
                    break;
                case 3:
                    if (buforKlucza == null || adres < 0 || adres >= buforKlucza.Length) return;
                    buforKlucza[adres] = (byte)dane;
                    break;
                case 4:
                    if (buforKlucza == null) return;
                    File.WriteAllBytes(plik, buforKlucza);
                    break;
                case 5:
                    buforKlucza = File.ReadAllBytes(plik);
                    break;
                default:
                    return;
            }
            blad = 0;
        }

        /// <summary>Czyści klucz USB: dane (wszystko poza PESEL, bajty 114-119) i/lub PESEL.</summary>
        public static bool CzyscKluczUSB(bool czyscDane, bool czyscPesel)
        {
            string plik = PlikKlucza;
            if (plik == null)
            {
                return false;
            }
            byte[] bajty = File.ReadAllBytes(plik);
            for (int i = 0; i < bajty.Length; i++)
            {
                if ((i >= 114 && i < 120) ? czyscPesel : czyscDane)
                {
                    bajty[i] = 0;
                }
            }
            File.WriteAllBytes(plik, bajty);
            return true;
        }
    }
}
