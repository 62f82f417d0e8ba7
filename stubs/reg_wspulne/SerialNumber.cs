// Stand-in for reg_wspulne.SerialNumber of the maker's shared registration library: a serial
// number and what its analysis (funkcjeWspulne.AnalizujSN) found in it.
using System.Collections.Generic;

namespace reg_wspulne
{
    public class SerialNumber
    {
        /// <summary>Licznik wywołań, podnoszony przez wołającego przed każdym dostępem.</summary>
        public int NrWywolania;

        public string SN = "";

        public string SNUpdate = "";

        /// <summary>Lista numerów seryjnych klucza sprzętowego.</summary>
        public List<string> ListaSN = new List<string>();

        public bool OK;

        public Programy.ListaProgramow Programy;

        public bool UpDate;

        public Programy.ListaProgramow OldProgram;

        /// <summary>Zeruje wynik analizy numeru.</summary>
        public void Reset()
        {
            OK = false;
            UpDate = false;
            Programy = 0;
            OldProgram = 0;
        }
    }

    /// <summary>Klucz USB (TeleKey) podłączony do komputera.</summary>
    public class TeleKluczInfo
    {
    }
}
