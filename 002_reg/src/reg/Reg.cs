using reg.FunkcjeWewnetrzne;
using reg_wspulne;

namespace reg
{
    /// <summary>
    /// Publiczne API rejestracji wołane przez program: najpierw a8, a5 i a1, potem a7 przed każdym
    /// z a3 (czy aktywowany), a4 (dane rejestracyjne) i a2 (kreator rejestracji).
    /// </summary>
    public class Reg
    {
        /// <summary>
        /// Program, który zainicjował bibliotekę (ustawia DInitDLL).
        /// </summary>
        public static Programy.ListaProgramow aktualnyProgram;

        private readonly ObiektRejestracji obiektRejestracji = new ObiektRejestracji();

        /// <summary>
        /// Inicjalizacja: kod z a8, język, zaszyfrowany identyfikator programu z a5 i wersja; odp
        /// dostaje pierwszy token wywołań albo "FALSE".
        /// </summary>
        public void a1(string kod, string jezyk, string kodProgramu, string wersja, ref string odp)
        {
            obiektRejestracji.DInitDLL(kod, jezyk, kodProgramu, wersja, ref odp);
        }

        /// <summary>
        /// Pokazuje kreator rejestracji.
        /// </summary>
        public void a2(string wywolanie)
        {
            obiektRejestracji.DAktywuj_Dialog(wywolanie);
        }

        /// <summary>
        /// Czy ta kopia jest aktywowana.
        /// </summary>
        public bool a3(string wywolanie)
        {
            return obiektRejestracji.DSprawdzAktywacje(wywolanie);
        }

        /// <summary>
        /// Dane rejestracyjne: osiem linii rozdzielonych "\n" albo "".
        /// </summary>
        public string a4(string wywolanie)
        {
            return obiektRejestracji.DDajDaneRejestracyjne(wywolanie);
        }

        /// <summary>
        /// Zaszyfrowany identyfikator programu.
        /// </summary>
        public string a5(uint programID)
        {
            return FunkcjeRegPublic.ZaszyfrujProgramID((Programy.ListaProgramow)programID);
        }

        /// <summary>
        /// Następny token wywołania, liczony po stronie programu tak samo jak w bibliotece.
        /// </summary>
        public void a7(ref string haszWywolania, ref int numerWywolania)
        {
            FunkcjeRegPublic.AutoryzujNoweWywolanie(ref haszWywolania, ref numerWywolania);
        }

        /// <summary>
        /// Kod inicjacji (data, wersja programu i wielkość reg.dll).
        /// </summary>
        public string a8()
        {
            return FunkcjeRegPublic.GenerujHaszInicjacji();
        }
    }
}
