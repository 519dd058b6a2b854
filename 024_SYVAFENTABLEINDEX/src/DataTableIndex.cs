/*
 * Builds a lazily filled hash lookup over a DataTable's rows, keyed by the values of chosen
 * columns. A column can carry a comparison operator and a bound, and then its rows are grouped by
 * whether they pass the test rather than by their raw value. The constructors only check and store
 * their arguments and compute the index name. The first lookup through an indexer walks every row
 * once, turns each row into a '_'-joined key and stores the rows per key. Later lookups rebuild a
 * key from the search values and return the matching rows, or null when no key matches.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SYVAFEN.TABLEINDEX
{
    public class DataTableIndex
    {
        /// <summary>
        /// Columns whose values form the key, in key order; the operator and value arrays below are
        /// read at the same positions.
        /// </summary>
        private string[] m_kolumny;
        /// <summary>
        /// Optional per-column operator ("=", "&lt;&gt;", "&gt;=", "&lt;="); a null entry means the
        /// column is keyed by its plain value.
        /// </summary>
        private string[] m_operatory;
        /// <summary>
        /// Bound compared against each row value for the operator at the same position.
        /// </summary>
        private string[] m_wartosciOperatorow;
        private string m_nazwaIndeksu;
        private DataTable m_tablica;

        public string IndexName
        {
            get { return m_nazwaIndeksu; }
        }

        public string[] IndexedColumns
        {
            get { return m_kolumny; }
        }

        public DataTable Table
        {
            get { return m_tablica; }
        }

        /// <summary>
        /// Shared by all constructors; validates and stores the arguments without touching the
        /// rows, so the table can still change until the first lookup.
        /// </summary>
        private void Inicjuj(string[] i_kolumny, DataTable i_tablica, string[] i_operatory = null, string[] i_wartosciOperatorow = null)
        {
            if (i_kolumny == null)
            {
                throw new Exception("Brak listy pol do zaindeksowania.");
            }

            if (i_kolumny.Length == 0)
            {
                throw new Exception("Lista pól do zaindeksowania nie może być pusta.");
            }

            if (i_tablica == null)
            {
                throw new Exception("Brak tablicy do zaindeksowania.");
            }

            // Operators need bounds, since both the name and the keys read i_wartosciOperatorow at
            // every position that has a non-null operator.
            if (i_operatory != null && i_wartosciOperatorow == null)
            {
                throw new Exception("Brak wartości dla operatorów");
            }

            m_tablica = i_tablica;
            m_kolumny = i_kolumny;
            m_operatory = i_operatory;
            m_wartosciOperatorow= i_wartosciOperatorow;
            m_nazwaIndeksu = StworzNazweIndeksu(m_kolumny, i_operatory, i_wartosciOperatorow);
        }

        /// <summary>
        /// Builds the name that identifies an index. Example: columns {"A","B"}, operators
        /// {"&lt;=",null}, values {"10","x"} gives "IDX_A&lt;=10_B"; with no operators it gives
        /// "IDX_A_B". Operator and value arrays must be at least as long as the column array.
        /// </summary>
        public static string StworzNazweIndeksu(string[] i_kolumny, string[] i_operatory = null, string[] i_wartosciOperatorow = null)
        {
            string nazwaIndeksu = "IDX";
            string kolumna;
            string opWar = "";

            for (int ind = 0; ind < i_kolumny.Length; ind++)
            {
                opWar = "";

                kolumna = i_kolumny[ind];
                if (i_operatory != null)
                {
                    if (i_operatory[ind] != null)
                    {
                        opWar = i_operatory[ind];
                        opWar += i_wartosciOperatorow[ind];
                    }
                }

                nazwaIndeksu += "_" + kolumna + opWar;
            }

            return nazwaIndeksu;
        }

        /// <summary>
        /// True until the rows are indexed; StworzWartoscDoSzukaniaIndeksu also reads it to choose
        /// between turning a row value into an outcome and building a search key.
        /// </summary>
        private bool m_bZaindeksuj = true;
        /// <summary>
        /// Null until the first lookup builds it; maps each key to the rows that produced it, in
        /// table order.
        /// </summary>
        private Dictionary<string, List<DataRow>> m_Index;

        /// <summary>
        /// Tworzy obiekt do indeksowania tabel.
        /// </summary>
        /// <param name="i_kolumna">Nazwa pola po którym indeksujemy.</param>
        /// <param name="i_tablica">Tablica do zaindeksowania.</param>
        public DataTableIndex(string i_kolumna, DataTable i_tablica)
        {
            Inicjuj(new string[] { i_kolumna }, i_tablica);
        }

        /// <summary>
        /// Tworzy obiekt do indeksowania tabel.
        /// </summary>
        /// <param name="i_kolumny">Nazwy pól po których indeksujemy.</param>
        /// <param name="i_tablica">Tablica do zaindeksowania.</param>
        public DataTableIndex(string[] i_kolumny, DataTable i_tablica)
        {
            Inicjuj(i_kolumny, i_tablica);
        }

        /// <summary>
        /// Tworzy obiekt do indeksowania tabel.
        /// </summary>
        /// <param name="i_kolumny">Nazwy pól po których indeksujemy.</param>
        /// <param name="i_tablica">Tablica do zaindeksowania.</param>
        /// <param name="i_operatory">Operatory używane w indeksowaniu.</param>
        /// <param name="i_wartosciOperatorow">Wartości porównywane operatorami.</param>
        public DataTableIndex(string[] i_kolumny, DataTable i_tablica, string[] i_operatory, string[] i_wartosciOperatorow)
        {
            Inicjuj(i_kolumny, i_tablica, i_operatory, i_wartosciOperatorow);
        }

        public Dictionary<string, List<DataRow>> Index
        {
            get { return m_Index; }
        }

        /// <summary>
        /// Values go in the same order as the indexed columns; for a column that has an operator
        /// the passed value is not used.
        /// </summary>
        public DataRow[] this[string[] i_kolumnyWartosci]
        {
            get
            {
                return PrzeszukajTablice(i_kolumnyWartosci);
            }
        }

        public DataRow[] this[string i_wartosc]
        {
            get
            {
                string[] wartoscKol;

                wartoscKol = new string[] { i_wartosc };
                return PrzeszukajTablice(wartoscKol);
            }
        }

        /// <summary>
        /// Returns null rather than an empty array when nothing matches.
        /// </summary>
        private DataRow[] PrzeszukajTablice(string[] i_Wartosci)
        {
            string wartoscDoSzukania;
            List<DataRow> wiersze;

            // Must run before the key is built, because it clears m_bZaindeksuj and so switches
            // the key builder into search mode.
            IndeksujTablice();

            wartoscDoSzukania = StworzWartoscDoSzukaniaIndeksu(i_Wartosci, m_operatory, m_wartosciOperatorow);
            if (Index.TryGetValue(wartoscDoSzukania, out wiersze))
            {
                return wiersze.ToArray();
            }

            return null;
        }

        private void IndeksujTablice()
        {
            string index;
            List<DataRow> wiersze;

            // The index is built only once, so rows added to or changed in the table afterwards
            // are not seen.
            if (m_bZaindeksuj)
            {
                m_Index = new Dictionary<string, List<DataRow>>();
                foreach (DataRow wiersz in m_tablica.Rows)
                {
                    index = StworzWartoscIndeksu(m_kolumny, wiersz, m_operatory, m_wartosciOperatorow);

                    if (!m_Index.TryGetValue(index, out wiersze))
                    {
                        wiersze = new List<DataRow>();
                        m_Index.Add(index, wiersze);
                    }

                    wiersze.Add(wiersz);
                }
                // Cleared only after the loop, because every StworzWartoscIndeksu call above needs
                // the indexing mode.
                m_bZaindeksuj = false;
            }
        }

        /// <summary>
        /// Turns one row into its key, reading the columns in m_kolumny order.
        /// </summary>
        private string StworzWartoscIndeksu(string[] i_kolumny, DataRow i_row, string[] i_operatory, string[] i_wartosciOperatorow)
        {
            string[] wartosci = new string[i_kolumny.Length];
            int ind = 0;
            object wartosc;

            foreach (string kolumna in i_kolumny)
            {
                wartosc = i_row[kolumna];
                if (wartosc == null)
                {
                    throw new Exception("Nie znaleziono żądanej kolumny w tablicy");
                }

                // Dates become yyyy-MM-dd. At a fixed width, text order then follows date order,
                // which the ">=" and "<=" text comparisons depend on.
                if (wartosc is DateTime)
                {
                    wartosci[ind] = ((DateTime)wartosc).ToString("yyyy-MM-dd");
                }
                else
                {
                    wartosci[ind] = wartosc.ToString();
                }
                ind++;
            }

            return StworzWartoscDoSzukaniaIndeksu(wartosci, i_operatory, i_wartosciOperatorow);
        }

        /// <summary>
        /// Joins the values with '_'. A value at a position with an operator is replaced by a
        /// comparison outcome while indexing, and by the operator and bound alone when searching.
        /// </summary>
        private string StworzWartoscDoSzukaniaIndeksu(string[] i_Wartosci, string[] i_operatory, string[] i_wartosciOperatorow)
        {
            string i_wartoscIndex = "";
            string wartosc;

            for (int ind = 0; ind < i_Wartosci.Length; ind++)
            {
                wartosc = i_Wartosci[ind];

                if (i_wartoscIndex.Length > 0)
                {
                    i_wartoscIndex += "_";
                }

                if (i_operatory != null)
                {
                    if (i_operatory[ind] != null)
                    {
                        // Indexing mode: the row value decides which outcome string ends up in the
                        // key.
                        if (m_bZaindeksuj)
                        {
                            wartosc = PorownajIndeksacja(i_operatory[ind], i_wartosciOperatorow[ind], wartosc);
                        }
                        else
                        {
                            // Search mode: only the operator and bound are used, giving the
                            // outcome that passing rows were stored under. Example: operator "<=",
                            // bound "10" gives "<=10", which rows holding 5 received while rows
                            // holding 12 got ">10".
                            wartosc = Porownaj(i_operatory[ind], i_wartosciOperatorow[ind]);
                        }
                    }
                }
                i_wartoscIndex += wartosc;
            }

            return i_wartoscIndex;
        }

        /// <summary>Compares two values as numbers when both are numbers, else as text.</summary>
        private static int PorownajWartosci(string wartosc, string oprWar)
        {
            decimal liczba, liczbaOpr;
            if (decimal.TryParse(wartosc, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out liczba)
                && decimal.TryParse(oprWar, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out liczbaOpr))
                return liczba.CompareTo(liczbaOpr);
            return wartosc.CompareTo(oprWar);
        }

        /// <summary>
        /// Turns a row value into the outcome of comparing it with oprWar, e.g. opr "&lt;=", oprWar
        /// "2020-01-01", row "2019-05-01" gives "&lt;=2020-01-01", while row "2021-01-01" gives
        /// "&gt;2020-01-01". Two numbers compare as numbers, other values as text. Unknown operators
        /// leave the value unchanged.
        /// </summary>
        private string PorownajIndeksacja(string opr, string oprWar, string wartosc)
        {
            if (opr == "<>")
            {
                // "<>" and "=" compare the exact strings, with no numeric parsing, so "1.0" and
                // "1" differ here.
                if (oprWar != wartosc)
                {
                    wartosc = "<>" + oprWar;
                }
                else
                {
                    wartosc = "=" + oprWar;
                }
            }
            else if (opr == "=")
            {
                if (oprWar == wartosc)
                {
                    wartosc = "=" + oprWar;
                }
                else
                {
                    wartosc = "<>" + oprWar;
                }
            }
            else if (opr == ">=")
            {
                if (PorownajWartosci(wartosc, oprWar) >= 0)
                {
                    wartosc = ">=" + oprWar;
                }
                else
                {
                    wartosc = "<" + oprWar;
                }
            }
            else if (opr == "<=")
            {
                if (PorownajWartosci(wartosc, oprWar) <= 0)
                {
                    wartosc = "<=" + oprWar;
                }
                else
                {
                    wartosc = ">" + oprWar;
                }
            }
            return wartosc;
        }

        /// <summary>
        /// Builds the search form of a key part from the operator and bound alone; for any other
        /// operator it returns "".
        /// </summary>
        private string Porownaj(string opr, string oprWar)
        {
            string wartosc = "";

            if (opr == "<>")
            {
                wartosc = "<>" + oprWar;
            }
            else if (opr == "=")
            {
                wartosc = "=" + oprWar;
            }
            else if (opr == ">=")
            {
                wartosc = ">=" + oprWar;
            }
            else if (opr == "<=")
            {
                wartosc = "<=" + oprWar;
            }
            return wartosc;
        }
    }
}
