/*
 * Keeps a registry of DataTableIndex objects keyed by "table name.index name" and answers row
 * searches through it. An index is created and cached the first time a given table, column set and
 * operator combination is searched. Dictionary tables come from a TabeleSlownikow instance, and
 * its version check runs before each search. When that check reports new dictionaries, every
 * cached index whose key starts with "slu_" is dropped so it is rebuilt on the new tables. The
 * comparison ignores case, so it matches the "slU_" prefix that SLU produces. Indexes added under
 * other names survive that reset.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SYVAFEN.TABLEINDEX
{
    public class DataTableIndexes
    {
        private Dictionary<string, DataTableIndex> m_Indeksy = new Dictionary<string, DataTableIndex>();
        private TabeleSlownikow m_TabeleSlownikow;

        public DataTableIndexes(string iKatalogDANE="")
        {
            Inicjuj(iKatalogDANE);
        }

        public TabeleSlownikow TabeleSlownikow
        {
            get { return m_TabeleSlownikow; }
        }

        private void Inicjuj(string iKatalogDANE="")
        {
            string katalogDANE = iKatalogDANE;
            m_Indeksy = new Dictionary<string, DataTableIndex>();
            m_TabeleSlownikow = new TabeleSlownikow(katalogDANE);
        }

        /// <summary>
        /// Uses the same key shape that PrzeszukajTablice builds from a table name and
        /// StworzNazweIndeksu, so indexes added here are found by searches with matching columns.
        /// </summary>
        string CreateTableIndexName(DataTableIndex i_index)
        {
            string tableIndexName = i_index.Table.TableName + "." + i_index.IndexName;
            return (tableIndexName);
        }

        /// <summary>
        /// A second index with the same table and index name is rejected rather than replaced.
        /// </summary>
        public void Add(DataTableIndex i_index)
        {
            string tableIndexName = CreateTableIndexName(i_index);
            if (m_Indeksy.ContainsKey(tableIndexName))
                throw new Exception("Jest juz dodany indeks o tej samej nazwie.");
            m_Indeksy[tableIndexName] = i_index;
        }

        /// <summary>
        /// Removing a name that is not registered does nothing.
        /// </summary>
        public void Delete(DataTableIndex i_index)
        {
            string tableIndexName = CreateTableIndexName(i_index);
            m_Indeksy.Remove(tableIndexName);
        }

        public DataRow[] PrzeszukajTablice(SLU.enNazwaSlownika iNazwaLogicznaSlownika,  string iNazwaKolumny, string iWartosc)
        {
            return (PrzeszukajTablice(iNazwaLogicznaSlownika, new string[] { iNazwaKolumny }, new string[] { iWartosc }));
        }

        public DataRow[] PrzeszukajTablice(SLU.enNazwaSlownika iNazwaSlownika, string[] iNazwyKolumn, string[] iWartosciKolumn)
        {
            string nazwaFizycznaSlownika = SLU.NazwaSlownika(iNazwaSlownika);
            return (PrzeszukajTablice(nazwaFizycznaSlownika, iNazwyKolumn, iWartosciKolumn ));
        }
        
        public DataRow[] PrzeszukajTablice(string i_nazwaTablicy, string i_nazwaKolumny, string  i_wartosc)
        {
            return(PrzeszukajTablice(i_nazwaTablicy, new string[] { i_nazwaKolumny }, new string[] { i_wartosc }));
        }

        public DataRow[] PrzeszukajTablice(string i_nazwaTablicy, string i_nazwaKolumny, string[] i_wartosci)
        {
            return (PrzeszukajTablice(i_nazwaTablicy, new string[] { i_nazwaKolumny }, i_wartosci));
        }

        public DataRow[] PrzeszukajTablice(string iNazwaTablicy, string[] iNazwyKolumn, string[] iWartosci)
        {
            return (PrzeszukajTablice(iNazwaTablicy, iNazwyKolumn, iWartosci, null));
        }

        public DataRow[] PrzeszukajTablice(SLU.enNazwaSlownika iNazwaSlownika, string[] iNazwyKolumn, string[] iWartosci, string[] iOperatory=null)
        {
           string nazwaFizycznaSlownika = SLU.NazwaSlownika(iNazwaSlownika);
           return(PrzeszukajTablice(nazwaFizycznaSlownika, iNazwyKolumn, iWartosci, iOperatory));
        }

        /// <summary>
        /// With operators, the search values also serve as operand values, so each distinct set of
        /// values gets its own index name and its own index over the whole table. Example: table
        /// "slU_Panstwa", column "KOD" and value "X" with no operators look up
        /// "slU_Panstwa.IDX_KOD", then the group "X".
        /// </summary>
        public DataRow[] PrzeszukajTablice(string iNazwaTablicy, string[] iNazwyKolumn, string[] iWartosci, string[] iOperatory=null)
        {
            if(m_TabeleSlownikow.CzySaNoweSlowniki)
                ZrzucIndeksy();
                
            string nazwaIndeksu = DataTableIndex.StworzNazweIndeksu(iNazwyKolumn, iOperatory, iWartosci);
            string tableIndexName = iNazwaTablicy + "." + nazwaIndeksu;
            DataTableIndex indeks;
            if(!m_Indeksy.TryGetValue(tableIndexName, out indeks))
            {
                // Loads the table by name unless it is already cached. The new index is built on
                // it at the first indexer call just below.
                DataTable tablica = m_TabeleSlownikow.PobierzSlownik(iNazwaTablicy);
                indeks = new DataTableIndex(iNazwyKolumn, tablica, iOperatory, iWartosci);
                m_Indeksy.Add(tableIndexName, indeks);
            }
            DataRow[] dataRow = indeks[iWartosci];
            if(dataRow != null)
                return (dataRow);
            return (null);
        }


        /// <summary>
        /// Builds a new dictionary rather than removing keys while enumerating them.
        /// </summary>
        private void ZrzucIndeksy()
        {
            Dictionary<string, DataTableIndex> oldIndeksy = m_Indeksy;
            m_Indeksy = new Dictionary<string, DataTableIndex>();
            foreach (string tableIndexName in oldIndeksy.Keys)
            {
                if (!tableIndexName.ToLower().StartsWith("slu_"))
                    m_Indeksy.Add(tableIndexName, oldIndeksy[tableIndexName]);
            }
        }

        

        /// <summary>
        /// Returns the lower bound of the first matching range, or 1 when none matches. The
        /// unboxing cast needs the stored SZND_ZAKRES_OD value to be a short, as in columns typed
        /// xs:short or bit.
        /// </summary>
        public int ZakresNumerowDeklaracji(int i_NumerIdentyfikatora, DateTime? iOkres=null, string i_CechaPlatnika = null)
        {
            DataRow[] rows = ZakresyNumerowDeklaracji(i_NumerIdentyfikatora, iOkres, i_CechaPlatnika);
            if (rows == null)
                return (1);
            if (rows.Length == 0)
                return (1);

            return ((short)rows[0]["SZND_ZAKRES_OD"]);
        }

        /// <summary>
        /// Finds ranges where SZND_ZAKRES_OD &lt;= number &lt;= SZND_ZAKRES_DO. The bounds are
        /// compared as numbers.
        /// </summary>
        public DataRow[] ZakresyNumerowDeklaracji(int i_NumerIdentyfikatora, DateTime? iOkres = null, string i_CechaPlatnika = null)
        {
            DataRow[] rows;
            if (m_TabeleSlownikow.CzySaNoweSlowniki)
                ZrzucIndeksy();
            // Queries the Zakresy table directly with DataTable.Select, so no cached index is
            // used, though the version check above still runs.
            DataTable tablica = m_TabeleSlownikow.PobierzSlownik(SLU.NazwaSlownika(SLU.enNazwaSlownika.Zakresy));
            // Invariant culture keeps group separators out of the filter text; e.g. 1234 gives
            // "... <= 1234 AND ... >= 1234".
            string numer = i_NumerIdentyfikatora.ToString(System.Globalization.CultureInfo.InvariantCulture);
            rows = tablica.Select("Convert(SZND_ZAKRES_OD, 'System.Int32') <= " + numer +
                                  " AND Convert(SZND_ZAKRES_DO, 'System.Int32') >= " + numer);
            return (rows);
        }

        /// <summary>
        /// Reading this property has side effects: a positive check reloads the dictionaries and
        /// drops the "slu_" indexes. A second read right after returns false.
        /// </summary>
        public bool CzySaNoweSlowniki 
        {
            get
            {
                bool czySaNowe = this.TabeleSlownikow.CzySaNoweSlowniki;
                if (czySaNowe)
                    ZrzucIndeksy();
                return (czySaNowe);
            }
        }

    }
}
