/*
 * Lays out a table header as rows of columns and works out its sizes. A row's width is the sum of
 * its columns' widths, the header's height is the sum of all row heights, and its width is that of
 * the widest row. Positions and spans are summed from Wysokosc_wiersza, so wiersze must be filled
 * first.
 */
using System.Collections.Generic;

internal class TabelaNaglowek
{
    public class Wiersz
    {
        public class Kolumna
        {
            public string symbol = "", opis = "", name = "", db_value = "";
            public int width;
            public int hspan;
            public int vspan;
            public bool pionowo;
            public float fontSize = 12; //domyślnie 12pt
        }
        public List<Kolumna> kolumny;
        public int Wysokosc_wiersza = 10;

        public int Szerokosc_wiersza
        {
            get
            {
                int szerokosc = 0;
                foreach (Kolumna k in kolumny)
                    szerokosc += k.width;
                return szerokosc;

            }
        }
    }

    public List<Wiersz> wiersze;
    public List<int> szerokosci_kolumn;

    /// <summary>
    /// Adds up the heights of the rows above the given one. With heights 10, 15 and 20, row 2
    /// starts at 25, and a row number at or past the count gives 0.
    /// </summary>
    public int DajPozycjeTop(int numerwiersza)
    {
        int y = 0;
        if (numerwiersza < wiersze.Count)
        {
            for (int i = 0; i < numerwiersza; i++)
                y += wiersze[i].Wysokosc_wiersza;

        }
        return y;
    }

    /// <summary>
    /// hspan counts rows here. Heights are summed downwards from numer_wiersza and cut off at the
    /// last row, so heights 10, 15 and 20 with row 0 and hspan 5 give 45.
    /// </summary>
    public int DajWysokoscKolumny(int hspan, int numer_wiersza)
    {
        int w = 0;
        if (hspan <= 0)
            return 0;
        if (hspan == 1 || numer_wiersza > wiersze.Count - 2)
            return wiersze[numer_wiersza].Wysokosc_wiersza;
        
        int temp = 0;
        if (numer_wiersza + hspan <= wiersze.Count)
            temp = numer_wiersza + hspan;
        else
            temp = wiersze.Count;

        for (int i = numer_wiersza; i < temp; i++)
            w += wiersze[i].Wysokosc_wiersza;
        
        return w;
    }

    public int Wysokosc
    {
        get
        {
            int w = 0;
            foreach (Wiersz t in wiersze)
                w += t.Wysokosc_wiersza;

            return w;
        }
    }

    /// <summary>
    /// With no rows the result stays 0.
    /// </summary>
    public int Szerokosc
    {
        get
        {
            int s = 0, temp;
            foreach (Wiersz wiersz in wiersze)
            {
                temp = wiersz.Szerokosc_wiersza;
                if (temp > s)
                    s = temp;
            }

            return s;
        }
    }
}
