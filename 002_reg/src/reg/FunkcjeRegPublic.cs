using System;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using reg_wspulne;

namespace reg
{
    /// <summary>
    /// Klasa prywatna z funkcjami, które wykorzystywane są wewnątrz DLL lub przez inne programy
    /// </summary>
    internal static class FunkcjeRegPublic
    {

        /// <summary>
        /// Zakoduj identyfikator programu do postaci tablicy znaków
        /// </summary>
        public static string ZaszyfrujProgramID(Programy.ListaProgramow program)
        {
            // The hash is taken from the enum name, so renaming a member changes its hash; a value
            // with no name hashes its number instead.
            return funkcjeWspulne.KodujMD5(program.ToString());
        }

        /// <summary>
        /// Odkoduj identyfikator programu do postaci wyliczenia
        /// </summary>
        public static Programy.ListaProgramow OdszyfrujProgramID(string haszIDProgramu)
        {
            //spradzenie kolejno wszystkich liczb
            for (uint i = 0; i < uint.MaxValue; i++)
                if ((ZaszyfrujProgramID((Programy.ListaProgramow)i)) == haszIDProgramu)
                    return (Programy.ListaProgramow)i;

            //jeżeli nie trafi w żadną, to zwróć 0
            return (Programy.ListaProgramow)0;
        }


        /// <summary>
        /// Zwraca ciąg znaków na podstawie informacji o bieżącym systemie.
        /// Pozwala ustalić czy program został inicjalizowany poprawnie, czy doszło do nieautoryzowanego wywołania
        /// </summary>
        public static string GenerujHaszInicjacji()
        {
            //używamy do tego informacji o datę dzisiejszej a także wersji aplikacji
            StringBuilder s = new StringBuilder();
            DateTime d = DateTime.Now;
            // Month and day are not zero-padded, so different dates can give the same text, e.g.
            // 2024-1-11 and 2024-11-1 both give 2024111.
            s.Append(d.Year.ToString() + d.Month.ToString() + d.Day.ToString());
            s.Append(Application.ProductVersion);

            //jeszcze o wielkości biblioteki
            string filename = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\reg.dll";
            // The result depends on the date, the program version and the size of reg.dll beside
            // the executable; if that file is missing, reading Length throws.
            FileInfo f = new FileInfo(filename);
            s.Append(f.Length.ToString());

            return funkcjeWspulne.KodujMD5(s.ToString());
        }



        /// <summary>
        /// Sprawdź czy tego typu wywołanie jest autoryzowane. Jeżeli tak zwróć nowe wywołanie
        /// </summary>
        public static string AutoryzujNoweWywolanie(ref string stareWywolanie, ref int numer)
        {
            //zmodyfikuj stare dane
            string nowe_wywolanie = funkcjeWspulne.KodujMD5(stareWywolanie.Insert(numer % stareWywolanie.Length, numer.ToString()));
            byte licznik = 0;

            //zsumuj tablicę w poszukiwaniu magicznej cyfry
            foreach (char c in stareWywolanie)
                licznik = Convert.ToByte((licznik + Convert.ToByte(c)) % 255);

            // Both ref arguments change on each call, so caller and callee must keep calling in
            // the same order to stay in step.
            numer += licznik;

            stareWywolanie = nowe_wywolanie;

            return stareWywolanie;
        }
    }
}
