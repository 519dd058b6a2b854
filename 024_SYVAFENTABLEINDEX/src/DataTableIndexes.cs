using System;
using System.Collections.Generic;


using System.Data;

using SYVAFEN.LOGOWANIE;


namespace SYVAFEN.TABLEINDEX
{
    /// <summary>
    /// Cache of DataTableIndex objects keyed by "table.indexName", dropping dictionary indexes
    /// whenever a new dictionary version is detected.
    /// </summary>
    public class DataTableIndexes
    {
        private TabeleSlownikow m_TabeleSlownikow;

        /// <summary>
        /// Pobiera obiekt typu <see cref="TabeleSlownikow"/>.
        /// </summary>
        public TabeleSlownikow TabeleSlownikow
        {
            get { return m_TabeleSlownikow; }
        }

        private Dictionary<string, DataTableIndex> m_Indeksy = new Dictionary<string, DataTableIndex>();

        public DataTableIndexes(string iKatalogDANE = "")
        {
            Inicjuj(iKatalogDANE);
        }

        private void Inicjuj(string iKatalogDANE = "")
        {
            string katalogSlownikow = iKatalogDANE;

            m_Indeksy = new Dictionary<string, DataTableIndex>();

            m_TabeleSlownikow = new TabeleSlownikow(katalogSlownikow);
        }

        /// <summary>
        /// Tworzy unikatową nazwę dla indeksu
        /// </summary>
        private string CreateTableIndexName(DataTableIndex i_index)
        {
            // Key used by Add and Delete; upper-cased like the key built in PrzeszukajTablice.
            string index = (i_index.Table.TableName + "." + i_index.IndexName).ToUpper();

            return index;
        }

        /// <summary>
        /// Dodaje indeks tablicy.
        /// </summary>
        /// <param name="i_index">Indeks.</param>
        public void Add(DataTableIndex i_index)
        {
            string index = CreateTableIndexName(i_index);

            if (m_Indeksy.ContainsKey(index))
            {
                throw new Exception("Jest juz dodany indeks o tej samej nazwie.");
            }

            // Duplicates are rejected above, so this assignment only ever inserts.
            m_Indeksy[index] = i_index;
        }

        /// <summary>
        /// Usuwa indeks tablicy.
        /// </summary>
        /// <param name="i_index">Indeks.</param>
        public void Delete(DataTableIndex i_index)
        {
            string index = CreateTableIndexName(i_index);

            m_Indeksy.Remove(index);
        }

        public DataRow[] PrzeszukajTablice(SLU.enNazwaSlownika iNazwaLogicznaSlownika, string iNazwaKolumny, string iWartosc)
        {
            return PrzeszukajTablice(iNazwaLogicznaSlownika, new string[] { iNazwaKolumny }, new string[] { iWartosc });
        }

        /// <summary>
        /// Przeszukuje tablicę zaindeksowanych danych (lub tworzy indeks w razie potrzeby).
        /// </summary>
        /// <param name="iNazwaSlownika">Nazwa logiczna tablicy (słownika). Nazwa logiczna odwzorowywana jest na nazwę fizyczną funkcją SLU.NazwaSlownika.</param>
        /// <param name="iNazwyKolumn">Nazwy kolumn, po których indeksujemy dane.</param>
        /// <param name="iWartosciKolumn">Szukane wartości kolumn (mają być tej same ilości co parametr iNazwyKolumn).</param>
        /// <returns>Tablica znalezionych wierszy lub null</returns>
        public DataRow[] PrzeszukajTablice(SLU.enNazwaSlownika iNazwaSlownika, string[] iNazwyKolumn, string[] iWartosciKolumn)
        {
            string nazwaTablicy = SLU.NazwaSlownika(iNazwaSlownika);
            return PrzeszukajTablice(nazwaTablicy, iNazwyKolumn, iWartosciKolumn);
        }

        /// <summary>
        /// Przeszukuje tablicę zaindeksowanych danych (lub tworzy indeks w razie potrzeby).
        /// </summary>
        /// <param name="i_nazwaTablicy">Nazwa tablicy do przeszukania.</param>
        /// <param name="i_nazwaKolumny">Nazwa kolumny po której szukają dane.</param>
        /// <param name="i_wartosc">Poszukiwana wartość danych.</param>
        /// <returns>Tablica znalezionych wierszy lub null</returns>
        public DataRow[] PrzeszukajTablice(string i_nazwaTablicy, string i_nazwaKolumny, string i_wartosc)
        {
            return PrzeszukajTablice(i_nazwaTablicy, new string[] { i_nazwaKolumny }, new string[] { i_wartosc });
        }

        /// <summary>
        /// Przeszukuje tablicę zaindeksowanych danych (lub tworzy indeks w razie potrzeby).
        /// </summary>
        /// <param name="i_nazwaTablicy">Nazwa tablicy do przeszukania.</param>
        /// <param name="i_nazwaKolumny">Nazwa kolumny po której szukają dane.</param>
        /// <param name="i_wartosci">Poszukiwana wartość danych.</param>
        /// <returns>Tablica znalezionych wierszy lub null</returns>
        public DataRow[] PrzeszukajTablice(string i_nazwaTablicy, string i_nazwaKolumny, string[] i_wartosci)
        {
            return PrzeszukajTablice(i_nazwaTablicy, new string[] { i_nazwaKolumny }, i_wartosci);
        }

        /// <summary>
        /// Przeszukuje tablicę zaindeksowanych danych (lub tworzy indeks w razie potrzeby).
        /// </summary>
        /// <param name="iNazwaTablicy">Nazwa tablicy (słownika) do przeszukania.</param>
        /// <param name="iNazwyKolumn">Nazwy kolumn, po których indeksujemy dane.</param>
        /// <param name="iWartosci">Szukane wartości kolumn (mają być tej same ilości co parametr iNazwyKolumn).</param>
        /// <returns>Tablica znalezionych wierszy lub null</returns>
        public DataRow[] PrzeszukajTablice(string iNazwaTablicy, string[] iNazwyKolumn, string[] iWartosci)
        {
            // A null operator list makes this a pure equality lookup on all columns.
            return PrzeszukajTablice(iNazwaTablicy, iNazwyKolumn, iWartosci, null);
        }

        /// <summary>
        /// Przeszukuje tablicę zaindeksowanych danych (lub tworzy indeks w razie potrzeby).
        /// </summary>
        /// <param name="iNazwaSlownika">Nazwa logiczna tablicy (słownika). Nazwa logiczna odwzorowywana jest na nazwę fizyczną funkcją SLU.NazwaSlownika.</param>
        /// <param name="iNazwyKolumn">Nazwy kolumn, po których indeksujemy dane.</param>
        /// <param name="iWartosci">Szukane wartości kolumn (mają być tej same ilości co parametr iNazwyKolumn).</param>
        /// <param name="iOperatory">Operatory porównywania wartości w kolumnach.</param>
        /// <returns>Tablica znalezionych wierszy lub null</returns>
        public DataRow[] PrzeszukajTablice(SLU.enNazwaSlownika iNazwaSlownika, string[] iNazwyKolumn, string[] iWartosci, string[] iOperatory = null)
        {
            string nazwaTablicy = SLU.NazwaSlownika(iNazwaSlownika);
            return PrzeszukajTablice(nazwaTablicy, iNazwyKolumn, iWartosci, iOperatory);
        }

        /// <summary>
        /// Przeszukuje tablicę zaindeksowanych danych (lub tworzy indeks w razie potrzeby).
        /// </summary>
        /// <param name="iNazwaTablicy">Nazwa tablicy (słownika) do przeszukania.</param>
        /// <param name="iNazwyKolumn">Nazwy kolumn, po których indeksujemy dane.</param>
        /// <param name="iWartosci">Szukane wartości kolumn (mają być tej same ilości co parametr iNazwyKolumn).</param>
        /// <param name="iOperatory">Operatory porównywania wartości w kolumnach.</param>
        /// <returns>Tablica znalezionych wierszy lub null</returns>
        public DataRow[] PrzeszukajTablice(string iNazwaTablicy, string[] iNazwyKolumn, string[] iWartosci, string[] iOperatory = null)
        {
            // sprawdzamy czy w trakcie działania jakiś słownik nie został zmodyfikowany
            if (m_TabeleSlownikow.CzySaNoweSlowniki)
            {
                // Checking the version also reloads the dictionary DataSet inside TabeleSlownikow,
                // so the old indexes would point at discarded tables and must be dropped before
                // lookup.
                ZrzucIndeksy();
            }

            // tworzymy unikatową nazwę indesku dla tablicy
            string nazwaIndeksu = DataTableIndex.StworzNazweIndeksu(iNazwyKolumn, iOperatory, iWartosci);

            // Upper-cased so lookups are case-insensitive on table, column and value.
            string indexNazwaTablicy = (iNazwaTablicy + "." + nazwaIndeksu).ToUpper();

            DataTableIndex index;
            if (!m_Indeksy.TryGetValue(indexNazwaTablicy, out index))
            {
                DataTable tET = m_TabeleSlownikow.PobierzSlownik(iNazwaTablicy);
                index = new DataTableIndex(iNazwyKolumn, tET, iOperatory, iWartosci);

                m_Indeksy.Add(indexNazwaTablicy, index);
            }

            // For operator columns the searched value comes from the index itself, so iWartosci
            // entries there only matter through the index name.
            var wiersze = index[iWartosci];

            if (wiersze != null)
            {
                return wiersze;
            }

            return null;
        }

        /// <summary>
        /// Zrzuca zindeksowane słowniki
        /// </summary>
        private void ZrzucIndeksy()
        {
            // Only indexes whose key starts with "slu_" (dictionary tables named by
            // SLU.NazwaSlownika) are dropped; others, such as mapping tables, survive a dictionary
            // reload. After the ToUpper above every cached key is upper-case, and the ToLower here
            // makes the match case-insensitive.
            Dictionary<string, DataTableIndex> indeksy = m_Indeksy;
            m_Indeksy = new Dictionary<string, DataTableIndex>();
            foreach (string nazwaIndeksu in indeksy.Keys)
            {
                if (!nazwaIndeksu.ToLower().StartsWith("slu_"))
                {
                    m_Indeksy.Add(nazwaIndeksu, indeksy[nazwaIndeksu]);
                }
            }
        }

        #region Funkcje pomocnicze słownika Zakresy

        /// <summary>
        /// Zwraca zakres dla numeru identyfikatora w podanym okresie
        /// </summary>
        public int ZakresNumerowDeklaracji(int i_NumerIdentyfikatora, DateTime? iOkres, string i_CechaPlatnika = null)
        {
            int i;

            // iOkres must have a value; an empty one throws InvalidOperationException. The period
            // is passed as MMyyyy.
            string sZakres = SlownikiXml_ns.SlownikiXml.DajZakresDlaIdentyfikatora(iOkres.Value.ToString("MMyyyy"), i_NumerIdentyfikatora.ToString(), i_CechaPlatnika);

            // A range that is not an integer returns 0.
            Int32.TryParse(sZakres, out i);

            return i;
        }

        /// <summary>
        /// Sprawdza czy slownik zawiera pasujący wiersz
        /// </summary>
        /// <param name="i_NumerIdentyfikatora">Numer identyfikatora do sprawdzenia</param>
        public DataRow[] ZakresyNumerowDeklaracji(int i_NumerIdentyfikatora, DateTime? iOkres = null, string i_CechaPlatnika = null)
        {
            // A number n lies in a range when ZAKRES_OD <= n and ZAKRES_DO >= n, hence the two
            // operators with the same value twice.
            List<string> nazwyKolumn = new List<string> { "SZND_ZAKRES_OD", "SZND_ZAKRES_DO" };
            if (iOkres.HasValue)
            {
                nazwyKolumn.AddRange(new string[] { "SZND_OD", "SZND_DO" });
            }

            List<string> wartosci = new List<string>();
            wartosci.AddRange(new string[] { i_NumerIdentyfikatora.ToString(), i_NumerIdentyfikatora.ToString() });

            List<string> operatory = new List<string>();
            operatory.AddRange(new string[] { "<=", ">=" });

            SLU.enNazwaSlownika nazwaSlownika = SLU.enNazwaSlownika.Zakresy;

            if (i_CechaPlatnika != null)
            {
                // The payer-feature dictionary uses different column names but the same order:
                // start, end, then the feature compared with "=".
                nazwyKolumn.Clear();
                nazwyKolumn.AddRange(new string[] { "NR_POCZ", "NR_KON", "CECHA_PLATN" });
                if (iOkres.HasValue)
                {
                    nazwyKolumn.AddRange(new string[] { "OKRES_OD", "OKRES_DO" });
                }
                wartosci.Add(i_CechaPlatnika);
                operatory.Add("=");

                nazwaSlownika = SLU.enNazwaSlownika.PrzedzIdentCechaPlat;
            }

            if (iOkres.HasValue)
            {
                // Matches the yyyy-MM-dd format used for date keys. A range matches when it starts
                // on or before the period and ends on or after it; an open end is loaded as
                // 9999-12-31, so it always matches.
                string sOkres = iOkres.Value.ToString("yyyy-MM-dd");

                operatory.AddRange(new string[] { "<=", ">=" });
                wartosci.AddRange(new string[] { sOkres, sOkres });
            }

            var zakresy = this.PrzeszukajTablice(nazwaSlownika, nazwyKolumn.ToArray(), wartosci.ToArray(), operatory.ToArray());

            return zakresy;
        }
        #endregion

        /// <summary>
        /// Reading this property has side effects: it may reload dictionaries and drop cached
        /// indexes.
        /// </summary>
        public bool CzySaNoweSlowniki
        {
            get
            {
                bool blnCzySaNoweSlowniki = this.TabeleSlownikow.CzySaNoweSlowniki;

                if (blnCzySaNoweSlowniki)
                {
                    // zrzucamy zindeksowane slowniki
                    ZrzucIndeksy();
                }

                return blnCzySaNoweSlowniki;
            }
        }
    }
}
