/*
 * Builds an in-memory lookup from a DataTable's rows to lists of rows. Each key is the string
 * values of chosen columns joined with "_". The index is built on the first lookup through either
 * indexer and then reused, so rows added or changed in the table afterwards are not reflected. A
 * column may carry a comparison operator and an operand; rows are then grouped by whether they
 * meet it, and a lookup returns the group that did. DataTableIndexes uses the name from
 * StworzNazweIndeksu to find an existing index with the same columns, operators and operands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.USTAWIENIA;

namespace SYVAFEN.TABLEINDEX
{
    public class DataTableIndex
    {
        /// <summary>
        /// True until IndeksujTablice has run. It also tells StworzWartoscDoSzukaniaIndeksu which
        /// mode it is in: building row keys, where the row value is classified, or building a
        /// lookup key, where only operator and operand are used.
        /// </summary>
        private bool m_bZaindeksuj = true;
        private string[] m_kolumny, m_operatory, m_wartosciOperatorow;
        string m_nazwaIndeksu;
        private DataTable m_tablica;
        /// <summary>
        /// Maps each key string to the rows that share it. It is null until the first lookup builds
        /// it, so the Index property returns null before then.
        /// </summary>
        private Dictionary<string, System.Collections.Generic.List<DataRow>> m_Index;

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
            get
            {
                return m_tablica; 
            }
        }     

        public Dictionary<string, System.Collections.Generic.List<DataRow>> Index
        {
            get { return m_Index; }
        }

        /// <summary>
        /// Checks and stores the arguments; the index itself is not built here.
        /// </summary>
        private void Inicjuj(string[] i_kolumny,
                        DataTable i_tablica, string[] i_operatory = null, string[] i_wartosciOperatorow=null)
        {
            if (i_kolumny == null)
                throw new Exception("Brak listy pol do zaindeksowania.");
            if(i_kolumny.Length == 0)
                throw new Exception("Lista pól do zaindeksowania nie może być pusta.");

            if(i_tablica == null)
                throw new Exception("Brak tablicy do zaindeksowania.");

            if (i_operatory != null)
            {
                if (i_wartosciOperatorow == null)
                    throw new Exception("Brak wartości dla operatorów");
            }

            m_tablica = i_tablica;
            m_kolumny = i_kolumny;
            m_operatory = i_operatory;
            m_wartosciOperatorow = i_wartosciOperatorow;
            
            
            m_nazwaIndeksu = StworzNazweIndeksu(m_kolumny, i_operatory,  i_wartosciOperatorow);
        }

        /// <summary>
        /// Example: columns {"DOKUMENT","POLESYMBOL"} with no operators give
        /// "IDX_DOKUMENT_POLESYMBOL". Column {"A"} with operator "&gt;=" and operand "5" gives
        /// "IDX_A&gt;=5". A null entry in the operator array leaves that column plain.
        /// </summary>
        public static string StworzNazweIndeksu(string[] i_kolumny, string[] i_operatory=null, string[] i_wartosciOperatorow=null )
        {
            string nazwa = "IDX";
            string kolumna;
            string op="";
            for (int ix = 0; ix < i_kolumny.Length; ix++)
            {
                op = "";
                kolumna = i_kolumny[ix];
                if(i_operatory != null)
                {
                    if (i_operatory[ix] != null)
                    {
                        op = i_operatory[ix];
                        op += i_wartosciOperatorow[ix];

                    }
                }

                nazwa += "_" + kolumna + op;
            }
            return (nazwa);
        }


        public DataTableIndex(string i_kolumna,
                        DataTable i_tablica)
        {
            Inicjuj(new string[] { i_kolumna}, i_tablica, null, null);
        }

        public DataTableIndex(string[] i_kolumny,
                        DataTable i_tablica)
        {
            Inicjuj(i_kolumny, i_tablica, null, null);
        }

        public DataTableIndex(string[] i_kolumny,
                        DataTable i_tablica, string[] i_operatory, string[] i_wartosciOperatorow)
        {
            Inicjuj(i_kolumny, i_tablica, i_operatory, i_wartosciOperatorow);
        }

        /// <summary>
        /// Values are matched by position to IndexedColumns. Returns null, not an empty array, when
        /// no row has the key.
        /// </summary>
        public DataRow[] this[string[] i_kolumnyWartosci]
        {
            get
            {
                return (PrzeszukajTablice(i_kolumnyWartosci));
            }
        }

        public DataRow[] this[string i_wartosc]
        {
            get
            {
                string[] wartosci = new string[] { i_wartosc };
                return (PrzeszukajTablice(wartosci));
            }
        }

        /// <summary>
        /// Builds the index first if needed, which clears m_bZaindeksuj, so the key below is built
        /// in lookup mode.
        /// </summary>
        private DataRow[] PrzeszukajTablice(string[] i_Wartosci)
        {
            IndeksujTablice();
            string wartoscDoSzukania = StworzWartoscDoSzukaniaIndeksu(i_Wartosci, m_operatory, m_wartosciOperatorow);
            List<DataRow> lista;
            if (Index.TryGetValue(wartoscDoSzukania, out lista))
                return (lista.ToArray());
            return (null);            
        }
     
        /// <summary>
        /// Each row goes into exactly one group; rows with equal keys share one list in table
        /// order.
        /// </summary>
        private void IndeksujTablice()
        {
            if (m_bZaindeksuj)
            {
                m_Index = new Dictionary<string, List<DataRow>>();
                foreach (DataRow row in m_tablica.Rows)
                {
                    string wartosc_kolumn = StworzWartoscIndeksu(m_kolumny, row, m_operatory,  m_wartosciOperatorow);

                    List<DataRow> li;
                    if (!m_Index.TryGetValue(wartosc_kolumn, out li))
                    {
                        li = new List<DataRow>();
                        m_Index.Add(wartosc_kolumn, li);
                    }
                    li.Add(row);
                }
                m_bZaindeksuj = false;
            }
        }

        /// <summary>
        /// Converts each column value with ToString, so a DBNull becomes an empty string. For a row
        /// with DOKUMENT "D1" and POLESYMBOL "P2" the key is "D1_P2".
        /// </summary>
        string StworzWartoscIndeksu(string[] i_kolumny, DataRow i_row, string[] i_operatory , string[] i_wartosciOperatorow)
        {
            string[] wartosciBazowe = new string[i_kolumny.Length];
            int ix = 0;
            object wartoscBazowa;
            foreach (string kolumna in i_kolumny)
            {
                wartoscBazowa = i_row[kolumna];
                if (wartoscBazowa == null)
                    throw new Exception("Nie znaleziono żądanej kolumny w tablicy");
                wartosciBazowe[ix] = wartoscBazowa.ToString();
                ix++;
            }
            return (StworzWartoscDoSzukaniaIndeksu(wartosciBazowe, i_operatory, i_wartosciOperatorow));
        }

        /// <summary>
        /// Joins the parts for each column with "_" in column order. In building mode an operator
        /// column turns the row value into an outcome such as "&gt;=5" or "&lt;5". In lookup mode
        /// it ignores the passed value and always yields the met form, e.g. "&gt;=5", so a lookup
        /// returns the rows that met the condition.
        /// </summary>
        string StworzWartoscDoSzukaniaIndeksu(string[] i_Wartosci, string[] i_operatory, string[] i_wartosciOperatorow)
        {
            string wartosc = "";
            for (int ix = 0; ix < i_Wartosci.Length; ix++)
            {
                string wartoscInd = i_Wartosci[ix];
                if (wartosc.Length > 0)
                    wartosc += "_";
                if (i_operatory != null)
                {
                    if (i_operatory[ix] != null)
                    {
                        if(m_bZaindeksuj)    
                            wartoscInd = PorownajIndeksacja(i_operatory[ix], i_wartosciOperatorow[ix], wartoscInd);
                        else
                            wartoscInd = Porownaj(i_operatory[ix], i_wartosciOperatorow[ix]);
                    }
                }
                wartosc += wartoscInd;
            }
            return (wartosc);
        }

        /// <summary>
        /// Example with operator "&gt;=" and operand "5": row value "7" sorts after "5" and gives
        /// "&gt;=5", while "3" gives "&lt;5". The comparison is String.CompareTo on text, so "10"
        /// gives "&lt;5". An unrecognized operator leaves the value unchanged.
        /// </summary>
        private string PorownajIndeksacja(string opr, string oprWar, string wartosc)
        {
            if(opr == "<>")
            {
                if (oprWar != wartosc)
                    wartosc = "<>" + oprWar;
                else
                    wartosc = "=" + oprWar;
            }
            else if (opr == "=")
            {
                if (oprWar == wartosc)
                    wartosc = "=" + oprWar;
                else
                    wartosc = "<>" + oprWar;
            }
            else if (opr == ">=")
            {
                int r = wartosc.CompareTo(oprWar);
                if (r >= 0)
                    wartosc = ">=" + oprWar;
                else
                    wartosc = "<" + oprWar;
            }
            else if(opr == "<=")
            {
                int r = wartosc.CompareTo(oprWar);
                if (r <= 0)
                    wartosc = "<=" + oprWar;
                else
                    wartosc = ">" + oprWar;
            }
            return (wartosc);
        }

        /// <summary>
        /// Produces the lookup part for an operator column: the operator followed by its operand.
        /// This equals the group PorownajIndeksacja assigns to rows that meet the condition. Any
        /// other operator gives an empty string.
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
            return (wartosc);
        }

    }
}
