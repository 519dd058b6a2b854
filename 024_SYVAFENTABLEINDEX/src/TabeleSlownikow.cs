/*
 * Keeps parsed dictionary tables in one DataSet and loads each one on first request from the XML
 * stream that SLU opens. A "slp" element defines the columns through numbered k/t attribute pairs,
 * and each following "w" element becomes a row. The version is cached, and when SLU reports a
 * different one the DataSet is dropped so tables load again. Loading switches the thread culture
 * to Polish while values are converted and restores it afterwards.
 */
using System;
using System.Data;
using System.IO;


using System.Xml;
using SYVAFEN.LOGOWANIE;

using SYVAFEN.USTAWIENIA;

using SYVAFEN.NARZEDZIA;

using System.Threading;
using System.Globalization;

namespace SYVAFEN.TABLEINDEX
{
    /// <summary>
    /// Klasa do obsługi wszystkich słowników.
    /// </summary>
    public class TabeleSlownikow
    {
        private string m_KatalogSlownikow;

        private DataSet m_DataSet;

        /// <summary>
        /// Katalog ze słownikami.
        /// </summary>
        public string KatalogSlownikow
        {
            get { return m_KatalogSlownikow; }
            set { m_KatalogSlownikow = value; }
        }

        private string m_WersjaSlownikow;
        public string WersjaSlownikow
        {
            get
            {
                // Fetched lazily on first read and then kept until WczytajNoweSlowniki replaces
                // it.
                if (m_WersjaSlownikow == null)
                {
                    WersjaSlownikow = m_slu.WersjaSlownikow();
                }
                return m_WersjaSlownikow;
            }
            set
            {
                m_WersjaSlownikow = value;
            }
        }

        private bool m_bSygnalizujZmianeSlownikow = true;
        public bool bSygnalizujZmianeSlownikow
        {
            get { return m_bSygnalizujZmianeSlownikow; }
            set { m_bSygnalizujZmianeSlownikow = value; }
        }

        /// <summary>
        /// Sygnalizuje, czy był zmieniany słownik.
        /// </summary>
        public bool CzySaNoweSlowniki
        {
            get
            {
                bool czySaNoweSlowniki = true;
                // With signalling off, the version is not queried and no reload happens.
                if (!m_bSygnalizujZmianeSlownikow)
                {
                    return false;
                }
                // The cached getter runs first, so on the very first call both sides come from SLU
                // and normally match.
                czySaNoweSlowniki = WersjaSlownikow != m_slu.WersjaSlownikow();

                if (czySaNoweSlowniki)
                {
                    // zrzucamy starą wersje słowników
                    WczytajNoweSlowniki();
                }

                return czySaNoweSlowniki;
            }
        }

        /// <summary>
        /// Zrzuca dotychczasowe słowniki i wczytuje nową wersję
        /// </summary>
        public void WczytajNoweSlowniki()
        {
            WersjaSlownikow = m_slu.WersjaSlownikow();

            // Disposes the old DataSet; tables already handed out, such as those held by
            // DataTableIndex objects, stay referenced by their holders.
            using (m_DataSet)
            {
            }

            // An empty DataSet makes the next PobierzSlownik of each name load it again.
            m_DataSet = new DataSet();
        }

        /// <summary>
        /// Uchwyt do obiektu słowników.
        /// </summary>
        public SLU Slu
        {
            get { return m_slu; }
        }
        private SLU m_slu;

        /// <summary>
        /// Konstruktor klasy do obsługi wszystkich słowników.
        /// </summary>
        /// <param name="iKatalogSlownikow">Katalog ze słownikami.</param>
        public TabeleSlownikow(string iKatalogSlownikow = null)
        {
            m_KatalogSlownikow = iKatalogSlownikow;

            m_DataSet = new DataSet();

            m_slu = new SLU(m_KatalogSlownikow);
        }

        /// <summary>
        /// Pobiera słownik o żądanej nazwie. 
        /// </summary>
        /// <param name="iNazwaLogicznaSlownika">Nazwa logiczna słownika.</param>
        /// <returns>Tabela słownika.</returns>
        public DataTable PobierzSlownik(SLU.enNazwaSlownika iNazwaLogicznaSlownika)
        {
            return PobierzSlownik(SLU.NazwaSlownika(iNazwaLogicznaSlownika));
        }

        /// <summary>
        /// Pobiera słownik o żądanej nazwie. 
        /// </summary>
        /// <param name="iNazwaSlownika">Nazwa słownika.</param>
        /// <returns>Tabela słownika.</returns>
        public DataTable PobierzSlownik(string iNazwaSlownika)
        {
            // The DataSet indexer returns null for a missing name, which triggers loading.
            DataTable tET = m_DataSet.Tables[iNazwaSlownika];

            if (tET == null)
            {
                tET = WczytajSlownik(iNazwaSlownika);
            }

            return tET;
        }

        /// <summary>
        /// Dodaje tablicę słownika.
        /// </summary>
        /// <param name="iTabela">Tabela słownika.</param>
        public void DodajSlownik(DataTable iTabela)
        {
            // A table whose name is already present is skipped, not replaced.
            if (!m_DataSet.Tables.Contains(iTabela.TableName))
            {
                m_DataSet.Tables.Add(iTabela);
            }
        }

        private DataTable WczytajSlownik(string iNazwaSlownika)
        {
            // The culture is saved so the finally block can restore it even when loading throws.
            CultureInfo ciCulture = Thread.CurrentThread.CurrentCulture;

            try
            {
                // String values assigned to typed columns in WczytajWpis are converted under this
                // Polish culture.
                Thread.CurrentThread.CurrentCulture = Narzedzia.GetCultureInfoPL();

                DataTable tabela;

                using (StreamReader sRdr = m_slu.Otworz(iNazwaSlownika))
                {
                    using (XmlTextReader rdr = new XmlTextReader(sRdr))
                    {
                        // With no resolver set, external resources referenced by the XML are not
                        // fetched.
                        rdr.XmlResolver = null;
                        tabela = null;
                        while (rdr.Read())
                        {
                            switch (rdr.NodeType)
                            {
                                case XmlNodeType.Element: // The node is an element.
                                    {
                                        if (rdr.Name == "slp")
                                        {
                                            // Rows are added to the most recent "slp" table, so a
                                            // "slp" element must come before any "w" element.
                                            tabela = StworzTabele(rdr);
                                        }
                                        else if (rdr.Name == "w")
                                        {
                                            WczytajWpis(rdr, tabela);
                                        }
                                        break;
                                    }
                                default:
                                    { break; }
                            }
                        }

                        // The table is renamed to the requested name, replacing the "nazwa"
                        // attribute, so later PobierzSlownik lookups by that name find it.
                        tabela.TableName = iNazwaSlownika.ToString();

                        tabela = PosortujWiersze(tabela);

                        // Marks the loaded rows as unchanged.
                        tabela.AcceptChanges();

                        m_DataSet.Tables.Add(tabela);
                    }
                }
                return tabela;

            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = ciCulture;
            }
        }

        /// <summary>
        /// Miejsce na sortowanie wierszy w tablicy słownika; obecnie zwraca tablicę bez zmian.
        /// </summary>
        private DataTable PosortujWiersze(DataTable i_Tabela)
        {
            DataTable dt = i_Tabela;

            return dt;
        }

        private void WczytajWpis(XmlTextReader iRdr, DataTable iTabela)
        {
            // Column ordinal k is read from attribute "k"+k, matching StworzTabele, which adds
            // ID_W at 0 and the kth declared field at k.
            DataRow row = iTabela.NewRow();
            string strWartosc = "";

            foreach (DataColumn kolumna in iTabela.Columns)
            {

                if (kolumna.ColumnName == "ID_W")
                {
                    strWartosc = iRdr.GetAttribute("id_w");
                }
                else
                {
                    strWartosc = iRdr.GetAttribute("k" + kolumna.Ordinal);
                }

                // A missing date takes a sentinel: 1900-01-01 for columns ending "_OD", otherwise
                // 9999-12-31. Example: a missing SZND_DO becomes 9999-12-31, so ">=" checks
                // against any period pass. Other missing values stay DBNull.
                if (strWartosc == null)
                {
                    if (kolumna.DataType == typeof(DateTime))
                    {
                        if (kolumna.ColumnName.EndsWith("_OD"))
                        {
                            strWartosc = "1900-01-01";
                        }
                        else
                        {
                            strWartosc = "9999-12-31";
                        }

                        row[kolumna] = strWartosc;
                    }
                }
                else
                {
                    row[kolumna] = strWartosc;
                }

            }

            iTabela.Rows.Add(row);
        }

        private DataTable StworzTabele(XmlTextReader rdr)
        {
            DataTable dataTable = new DataTable();
            DataColumn kolumna;

            string nazwa = rdr.GetAttribute("nazwa");
            if (nazwa == null) throw new Exception("Brak atrybutu nazwa słownika");

            dataTable.TableName = nazwa;

            // pierwsza kolumna identyfikator wiersza
            kolumna = new DataColumn("ID_W", typeof(Int32));
            dataTable.Columns.Add(kolumna);

            int k = 0;
            // Reads k1/t1, k2/t2 and so on, stopping at the first missing k attribute; column
            // names are upper-cased.
            while (true)
            {
                k++;
                nazwa = rdr.GetAttribute("k" + k);
                string typPola = rdr.GetAttribute("t" + k);
                if (nazwa == null)
                    break;
                else
                {
                    Type t;
                    t = DajTypKolumny(typPola);

                    kolumna = new DataColumn(nazwa.ToUpper(), t);
                    dataTable.Columns.Add(kolumna);
                }
            }

            // k is 1 when k1 is missing, so a dictionary must declare at least one field. Example:
            // only k1 present gives k = 2 at the break, which passes.
            if (k < 2)
            {
                throw new Exception("Brak listy pól słownika");
            }

            return dataTable;
        }

        /// <summary>
        /// "bit" and "xs:bit" map to Int16. Any other unlisted type, or a missing t attribute
        /// (null), throws.
        /// </summary>
        private Type DajTypKolumny(string iTypPola)
        {
            if (iTypPola == "xs:string")
            {
                return typeof(string);
            }
            else if (iTypPola == ("xs:short"))
            {
                return typeof(Int16);
            }
            else if (iTypPola == ("xs:short"))
            {
                return typeof(Int16);
            }
            else if (iTypPola == ("xs:integer"))
            {
                return typeof(Int32);
            }
            else if (iTypPola == ("xs:decimal"))
            {
                return typeof(decimal);
            }
            else if (iTypPola == ("xs:date"))
            {
                return typeof(DateTime);
            }
            else if (iTypPola == ("xs:float"))
            {
                return typeof(float);
            }
            else if (iTypPola == ("bit") || iTypPola == ("xs:bit"))
            {
                return typeof(Int16);
            }

            throw new Exception("Nieznany typ pola w słowniku");
        }
    }
}
