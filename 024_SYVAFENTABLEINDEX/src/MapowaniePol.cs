/*
 * Resolves field names from a mapping XML file. The first call loads the file from the data folder
 * and registers three two-column indexes for each of its tables. Each lookup searches the table
 * named by the series, trying the symbol column first, then the product column, then the
 * NAZWAPOLAMF column.
 */
using System.Data;

using SYVAFEN.USTAWIENIA;
using SYVAFEN.LOGOWANIE;

namespace SYVAFEN.TABLEINDEX
{
    public class MapowaniePol
    {
        string plikMapowania = "MapowaniePol.xml";
        private LOG m_log = new LOG();
        DataSet m_dsMapowanie;
        /// <summary>
        /// Holds the mapping indexes; its own TabeleSlownikow is created with an empty directory.
        /// </summary>
        DataTableIndexes m_Indeksy = new DataTableIndexes();

        public MapowaniePol()
        {
        }

        /// <summary>
        /// Zwraca nazwę pola na ekranie
        /// </summary>
        /// <param name="i_NazwaDokumentu">Nazwa dokumentu</param>
        /// <param name="i_SymbolPola">Symbol pola</param>
        /// <param name="i_Produkt">Rodzaj produktu np. A1</param>
        /// <param name="i_Seria">Wersja ekraów np. "SERIA11"</param>
        public string NazwaPola(string i_NazwaDokumentu, string i_SymbolPola, string i_Produkt = "A1", string i_Seria = "SERIA11")
        {
            // Example: NazwaPola("DOC","X1") searches SERIA11 for DOKUMENT="DOC" with
            // POLESYMBOL="X1", then with A1="X1", then with NAZWAPOLAMF="X1"; the first search
            // that returns rows wins.
            DataRow[] wiersze = DajWpisMapowania(i_NazwaDokumentu, i_SymbolPola, i_Seria, "POLESYMBOL");

            if (wiersze == null)
            {
                wiersze = DajWpisMapowania(i_NazwaDokumentu, i_SymbolPola, i_Seria, i_Produkt);
            }

            if (wiersze == null)
            {
                wiersze = DajWpisMapowania(i_NazwaDokumentu, i_SymbolPola, i_Seria, "NAZWAPOLAMF");
            }

            if (wiersze != null && wiersze.Length > 0)
            {
                // The result is the product column of the first matching row, whichever column
                // matched.
                return wiersze[0][i_Produkt].ToString();
            }

            return null;
        }

        /// <summary>
        /// Dajemy wiersze z pliku mapowania
        /// </summary>
        public DataRow[] DajWpisMapowania(string i_NazwaDokumentu, string i_SymbolPola, string i_Seria = "SERIA10", string i_NazwaPolaDoPrzeszukania = "POLESYMBOL")
        {
            Inicjuj();

            // This key has the same shape as the one Add builds for the indexes in Inicjuj, so the
            // indexes built there are reused instead of created again.
            DataRow[] wiersze = m_Indeksy.PrzeszukajTablice(i_Seria, new string[] { "DOKUMENT", i_NazwaPolaDoPrzeszukania }, new string[] { i_NazwaDokumentu, i_SymbolPola });

            return wiersze;
        }

        private void Inicjuj()
        {
            m_log.ZapiszWejscie();

            // The file is read and indexed only on the first call; later calls only log entry and
            // exit.
            if(m_dsMapowanie == null)
            {
                DataSet dsMapowanie = new DataSet();
                string plik = System.IO.Path.Combine(Ustawienia.DANE, plikMapowania);

                m_log.Zapisz("Wczytujemy plik mapowania ...");
                dsMapowanie.ReadXml(plik);
                m_log.Zapisz("Wczytujemy plik mapowania ... OK.");

                m_dsMapowanie = dsMapowanie;

                DataTableIndex index;
                foreach (DataTable tabela in m_dsMapowanie.Tables)
                {
                    index = new DataTableIndex(new string[] { "DOKUMENT", "POLESYMBOL" }, tabela);
                    m_Indeksy.Add(index);

                    index = new DataTableIndex(new string[] { "DOKUMENT", "A1" }, tabela);
                    m_Indeksy.Add(index);

                    index = new DataTableIndex(new string[] { "DOKUMENT", "NAZWAPOLAMF" }, tabela);
                    m_Indeksy.Add(index);
                }
            }

            m_log.ZapiszWyjscie();
        }
    }
}
