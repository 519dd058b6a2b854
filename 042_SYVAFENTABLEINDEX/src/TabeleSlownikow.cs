/*
 * Caches dictionary tables by physical name in a DataSet and tracks the dictionary package
 * version. Each table is loaded from its XML stream on first request. A version change seen by
 * CzySaNoweSlowniki throws away the whole DataSet, so later requests reload fresh tables. Tables
 * already handed out are not updated, which is why DataTableIndexes drops its dictionary indexes
 * at the same time. Loading parses an slp element into the column schema and each w element into a
 * row.
 */
using System;
using System.Linq;
using System.Data;
using System.Xml;
using System.Threading;
using System.Globalization;
using System.IO;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.USTAWIENIA;

namespace SYVAFEN.TABLEINDEX
{
    public class TabeleSlownikow
    {
        private string m_KatalogSlownikow;
        private DataSet m_DataSet;
        private string m_WersjaSlownikow;
        private SLU m_slu;
        /// <summary>
        /// When false, CzySaNoweSlowniki always reports no change and never reloads.
        /// </summary>
        private bool m_bSygnalizujZmianeSlownikow = true;
        

        public TabeleSlownikow(string iKatalogSlownikow = null)
        {
                m_KatalogSlownikow = iKatalogSlownikow;
                m_DataSet = new DataSet();
                m_slu = new SLU(m_KatalogSlownikow);
        }

        public string KatalogSlownikow
        {
            set { m_KatalogSlownikow = value; }
            get { return m_KatalogSlownikow; }
        }

        /// <summary>
        /// Fetched on first read, so the first version check compares two fresh readings and
        /// normally reports no change.
        /// </summary>
        public string WersjaSlownikow
        {
            get
            {
                if (m_WersjaSlownikow == null)
                    WersjaSlownikow = m_slu.WersjaSlownikow();
                return m_WersjaSlownikow;
            }
            set {
                m_WersjaSlownikow = value;
            }
        }

        public bool bSygnalizujZmianeSlownikow
        {
            set { m_bSygnalizujZmianeSlownikow = value; }
            get { return this.m_bSygnalizujZmianeSlownikow; }
        }

        
        /// <summary>
        /// Answers true only once per version change, because the reload below stores the new
        /// version and later reads compare equal.
        /// </summary>
        public bool CzySaNoweSlowniki {
            get
            {
                bool ret = true;
                if (!m_bSygnalizujZmianeSlownikow)
                    return (false);

                ret = WersjaSlownikow != m_slu.WersjaSlownikow();
                if(ret)
                    WczytajNoweSlowniki();
                return (ret);
            }
        }

        public void WczytajNoweSlowniki()
        {
            WersjaSlownikow = m_slu.WersjaSlownikow();
            // Disposes the old DataSet before replacing it; tables taken from it earlier are no
            // longer found here.
            using (DataSet setSlownik = m_DataSet)
            { }
            m_DataSet = new DataSet();
        }

        public SLU Slu
        {
            get { return m_slu; }
        }

        public DataTable PobierzSlownik(SLU.enNazwaSlownika iNazwaLogicznaSlownika)
        {
            return (PobierzSlownik(SLU.NazwaSlownika(iNazwaLogicznaSlownika)));
        }

        /// <summary>
        /// A lookup by name finds only tables already loaded or added with DodajSlownik; any other
        /// table is read from its stream.
        /// </summary>
        public DataTable PobierzSlownik(string iNazwaSlownika)
        {
            DataTable tableData = m_DataSet.Tables[iNazwaSlownika];
            if (tableData == null)
                tableData = WczytajSlownik(iNazwaSlownika);
            return (tableData);
        }

        /// <summary>
        /// A table whose name is already present is ignored without error.
        /// </summary>
        public void DodajSlownik(DataTable iTabela)
        {
            if (!m_DataSet.Tables.Contains(iTabela.TableName))
                m_DataSet.Tables.Add(iTabela);
        }

        private DataTable WczytajSlownik(string iNazwaSlownika)
        {
            // The thread culture is swapped for the duration of the load and restored in finally,
            // even on failure. The table is created and filled under a culture using "." as
            // decimal separator, so numeric text in the XML converts with it.
            CultureInfo oldCuture = Thread.CurrentThread.CurrentCulture;
            try
            {
                CultureInfo newCuture = new CultureInfo("pl-PL", false);
                newCuture.NumberFormat.NumberGroupSeparator = ",";
                newCuture.NumberFormat.NumberDecimalSeparator = ".";
                Thread.CurrentThread.CurrentCulture = newCuture;
                
                DataTable tabela = null;
                using(StreamReader sr = m_slu.Otworz(iNazwaSlownika))
                using(XmlTextReader reader = new XmlTextReader(sr))
                {
                    // A null resolver means external resources referenced by the XML are not
                    // fetched.
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                {
                                    // Entries must come after the stream's slp element, since
                                    // WczytajWpis fills the table that StworzTabele created.
                                    if (reader.Name == "slp")
                                        tabela = StworzTabele(reader);
                                    else if (reader.Name == "w")
                                        WczytajWpis(reader, tabela);
                                }
                                break;
                        }
                    }

                    // Replaces the name taken from the nazwa attribute, so the DataSet key equals
                    // the requested physical name and the next PobierzSlownik finds it.
                    tabela.TableName = iNazwaSlownika.ToString();
                    tabela = PosortujWiersze(tabela);
                    // Marks all loaded rows as Unchanged.
                    tabela.AcceptChanges();
                    m_DataSet.Tables.Add(tabela);
                }

                return (tabela);

            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldCuture;
            }
        }

        private DataTable PosortujWiersze(DataTable i_Tabela)
        {
            DataTable oTabela = i_Tabela;
            return (oTabela);
        }
            
        /// <summary>
        /// The column ordinal selects the attribute: ID_W is ordinal 0 and reads id_w, and the
        /// first data column is ordinal 1 and reads k1. A missing attribute leaves the column at
        /// its default value.
        /// </summary>
        private void WczytajWpis(XmlTextReader iRdr, DataTable iTabela)
        {
            DataRow row = iTabela.NewRow();
            foreach(DataColumn col in iTabela.Columns)
            {
                string val;
                if(col.ColumnName == "ID_W")
                    val = iRdr.GetAttribute("id_w");
                else
                    val = iRdr.GetAttribute("k" + col.Ordinal);
                if(val != null)
                    row[col] = val;
            }
            iTabela.Rows.Add(row);
        }

        private DataTable StworzTabele(XmlTextReader rdr)
        {
            DataTable res = new DataTable();
            string nazwa = rdr.GetAttribute("nazwa");
            if (nazwa == null)
                throw new Exception("Brak atrybutu nazwa słownika");
            res.TableName = nazwa;

            DataColumn col1 = new DataColumn("ID_W", typeof(int));
            res.Columns.Add(col1);

            // Example: with k1 and k2 present and k3 absent, the loop adds two columns and ends
            // with cnt 3. If k1 is absent, cnt stays 1 and the check below throws. Names are
            // upper-cased, and types come from the matching t attribute.
            int cnt = 0;
            string kolName;
            string typPola;
            do
            {
                cnt++;
                kolName = rdr.GetAttribute("k" + cnt);
                typPola = rdr.GetAttribute("t" + cnt);

                if (kolName != null)
                {
                    Type typPolaBaza = DajTypKolumny(typPola);
                    
                    DataColumn kol = new DataColumn(kolName.ToUpper(), typPolaBaza);
                    res.Columns.Add(kol);
                }
            }
            while (kolName != null);
            if (cnt < 2)
                throw new Exception("Brak listy pól słownika");
            return (res);
        }

        /// <summary>
        /// A missing t attribute arrives as null, matches nothing and throws like any unknown type;
        /// bit maps to short.
        /// </summary>
        private Type DajTypKolumny(string iTypPola)
        {
            if(iTypPola == "xs:string")
                return(typeof(string));
            if(iTypPola == "xs:short")
                return(typeof(short));
            if(iTypPola == "xs:integer")
                return typeof(int);
            if(iTypPola == "xs:decimal")
                return typeof(decimal);
            if(iTypPola == "xs:date")
                return typeof(DateTime);
            if (iTypPola == "xs:float")
                return typeof(float);
            if(iTypPola == "bit" || iTypPola == "xs:bit")
                return typeof(short);

            throw new Exception("Nieznany typ pola w słowniku");
        }
    }

}
