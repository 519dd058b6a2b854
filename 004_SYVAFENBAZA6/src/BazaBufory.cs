/*
 * Buffers parsed declaration data in in-memory DataTables, one per target table, and bulk-inserts
 * them into the database. A caller first opens a row with one of the NowyWpis methods, which get
 * or create the table buffer and may flush it first. It then fills that row with ZapiszBlok or
 * ZapiszPola, which write to the last row of the table. Table names and column prefixes depend on
 * WersjaKEDU and on the repeated-block data from SchematyXML, and each value is adjusted to the
 * column type that BazaStruktura reports. ZapiszBufory writes every buffered table, inside one
 * transaction unless the connection is a SqlConnection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using SYVAFEN.XMLINFO;
using SYVAFEN.PARSER;
using SYVAFEN.BAZAINFO;
using SYVAFEN.KONWDOK;
using SYVAFEN.LICZNIKI;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.WYLICZCRC;
using SYVAFEN.BULKINSERT;

namespace SYVAFEN.BAZA6
{
    public class BazaBufory
    {
        private LOG m_Log = new LOG();

        private string m_NazwaAplikacji;
        private SchematyXML m_XmlInfo = new SchematyXML();

        /// <summary>
        /// Name-to-table index over the tables held in m_DataSet. Every table created here is added
        /// to both, and PobierzTablice adds tables it finds only in the DataSet.
        /// </summary>
        private Dictionary<string, DataTable> m_Tablice = new Dictionary<string,DataTable>();
        private DataSet m_DataSet = new DataSet("BazaBufory");

        /// <summary>
        /// Row threshold for automatic flushing, used by CzyAutoZapis only when AutoZapis is true.
        /// </summary>
        private int m_IleWpisow = 1000;

        private BazaStruktura m_BazaInfo;
        private WkladanieDoBAZY m_WkladanieDoBazy;
        /// <summary>
        /// Non-null only while ZapiszBufory runs with its own transaction; ZapiszTabele passes it
        /// to the bulk insert and keeps rows buffered while it is set.
        /// </summary>
        private DbTransaction m_Transakcja;
        #region Properties
        /// <summary>
        /// Version string compared as text with CompareTo against values such as "5_0", "5_1" and
        /// "5_4". It must be set before any table name is resolved or a block is saved, because a
        /// null value throws there.
        /// </summary>
        public string WersjaKEDU
        {
            get
            {
                return m_WersjaKEDU;
            }
            set
            {
                m_WersjaKEDU = value;
            }
        }
        #endregion Properties
        private string m_WersjaKEDU;
        private bool m_AutoZapis;
        private Kolumny m_Kolumny;

        public BazaStruktura BazaInfo
        {
            get
            {
                return m_BazaInfo;
            }
            set
            {
                m_BazaInfo = value;
            }
        }
        public DataSet DataSet
        {
            get
            {
                return m_DataSet;
            }
            set
            {
                m_DataSet = value;
            }
        }
        public Dictionary<string, DataTable> Tablice
        {
            get
            {
                return m_Tablice;
            }
            set
            {
                m_Tablice = value;
            }
        }

        public DbConnection Connection
        {
            get
            {
                return m_WkladanieDoBazy.Connection;
            }
            // Sets the connection on both the bulk inserter and the structure reader, so that
            // inserts and column-type lookups use the same connection.
            set
            {
                m_WkladanieDoBazy.Connection = value;
                m_BazaInfo.Connection = value;
            }
        }
        public int IleWpisow
        {
            get
            {
                return m_IleWpisow;
            }
            set
            {
                m_IleWpisow = value;
            }
        }
        public bool AutoZapis
        {
            get
            {
                return m_AutoZapis;
            }
            set
            {
                m_AutoZapis = value;
            }
        }

        /// <summary>
        /// The connection is shared by the structure reader and the bulk inserter. The transaction
        /// goes only to the inserter; m_Transakcja stays null here.
        /// </summary>
        public BazaBufory(string iNazwaAplikacji, SqlConnection iConn, SqlTransaction iTrans)
        {
            m_Log.ZapiszWejscie(iNazwaAplikacji, iConn, iTrans);
            m_NazwaAplikacji = iNazwaAplikacji;
            m_Kolumny = new Kolumny(m_NazwaAplikacji);
            m_BazaInfo = new BazaStruktura(iConn);
            m_WkladanieDoBazy = new WkladanieDoBAZY(iConn, iTrans);
            m_Log.ZapiszWyjscie();
        }

        /// <summary>
        /// Returns the buffer from the index, or else from the DataSet, and registers it in the
        /// index on the way. It returns null when neither has the name, and callers that write
        /// fields directly do not check for that.
        /// </summary>
        public DataTable PobierzTablice(string iNazwaTablicy)
        {
            m_Log.ZapiszWejscie(iNazwaTablicy);
            DataTable iTabela = null;
            m_Tablice.TryGetValue(iNazwaTablicy, out iTabela);

            if (iTabela == null)
            {
                //DataSet danych moze zawierac wiele tablic jednej tabeli dlatego dodajemy je do bufora
                iTabela = m_DataSet.Tables[iNazwaTablicy];
                if (iTabela != null)
                     m_Tablice.Add(iNazwaTablicy, iTabela);
            }
            m_Log.ZapiszWyjscie(iTabela);
            return iTabela;
        }
        /// <summary>
        /// The table name is resolved from the block name before any renaming, so the renaming
        /// below changes only the column prefixes. With version "5_0", a ZUSRCA block "VII" becomes
        /// "V" in the first group and then "IV" in the second, because both version checks pass.
        /// </summary>
        internal void ZapiszBlok(DaneDok iDok, DaneDok iBlok)
        {

            string iNazwaTablicy = NazwaTablicyDlaDokumentu(iDok.Nazwa, iBlok.Nazwa);
            DataTable iTabela = PobierzTablice(iNazwaTablicy);

            if (WersjaKEDU.CompareTo("5_1") < 0)
            {
                if (iNazwaTablicy == "ZUSRCA" && iBlok.Nazwa == "VII")
                    iBlok.Nazwa = "V";

                if (iNazwaTablicy == "ZUSRZA" && iBlok.Nazwa == "XIII")
                    iBlok.Nazwa = "VIII";

                if (",ZUSDRA2,ZUSRCA2,".Contains("," + iNazwaTablicy + ",") && iBlok.Nazwa == "IV")
                    iBlok.Nazwa = "V";
            }

            if (WersjaKEDU.CompareTo("5_4") < 0)
            {
                if (iNazwaTablicy == "ZUSDRA" && iBlok.Nazwa == "XI")
                    iBlok.Nazwa = "XIII";

                if (iNazwaTablicy == "ZUSRCA" && iBlok.Nazwa == "V")
                    iBlok.Nazwa = "IV";
            }

            // Sub-block fields get a two-level prefix, e.g. block "II" with sub-block "A" gives
            // columns starting "II_A_". The block's own fields and attributes then go to the same
            // last row.
            foreach (string key in iBlok.Bloki.Keys)
            {
                DaneDok iDaneBloku;
                if (!iBlok.Bloki.TryGetValue(key, out iDaneBloku))
                        throw new Exception("Nie udało sie pobrać danych bloku z bufora parsera");

                ZapiszPola(iTabela, iBlok.Nazwa + "_" + iDaneBloku.Nazwa, iDaneBloku.Pola);
            }
            ZapiszPola(iTabela, iBlok.Nazwa, iBlok.Pola);
            ZapiszPola(iTabela, iBlok.Nazwa, iBlok.Atrybuty);
        }
        
        /// <summary>
        /// Get-or-create: when the buffer is new, UtworzBufor repeats the lookup and then builds
        /// it.
        /// </summary>
        private DataTable DajBufor(string iNazwaBufora)
        {
            DataTable iTabela = PobierzTablice(iNazwaBufora);
            if (iTabela == null)
                return UtworzBufor(iNazwaBufora);
            return iTabela;
        }

        /// <summary>
        /// Each new buffer gets one Guid key column: GUIDDOKUMENT for names starting "ZUS",
        /// GUIDKEDU for names starting "PARAM_WRF", and "GUID" plus the name otherwise (KEDU gives
        /// GUIDKEDU, BLAD gives GUIDBLAD). Other columns are added later, on first write. The table
        /// is registered in the DataSet and the index so that later lookups find it.
        /// </summary>
        public DataTable UtworzBufor(string iNazwaBufora)
        {
            DataTable iTabela = PobierzTablice(iNazwaBufora);
            if (iTabela == null)
            {
                iTabela = new DataTable();
                iTabela.TableName = iNazwaBufora;
                
                m_DataSet.Tables.Add(iTabela);

                if (iTabela.TableName.StartsWith("ZUS"))
                {
                    //tablice PARAM_WRF i ZUS* po utworzeniu zbudowane przez parser
                    iTabela.Columns.Add("GUIDDOKUMENT", typeof(Guid));
                }
                else if (iTabela.TableName.StartsWith("PARAM_WRF"))
                {
                    iTabela.Columns.Add("GUIDKEDU", typeof(Guid));
                }
                else
                {
                    iTabela.Columns.Add("GUID" + iNazwaBufora, typeof(Guid));
                }

                // DOKUMENT already has GUIDDOKUMENT from the general branch; these are the extra
                // columns that NowyWpisDokument fills.
                if (iTabela.TableName == "DOKUMENT")
                {
                    iTabela.Columns.Add("GUIDKEDU", typeof(Guid));
                    iTabela.Columns.Add("NAZWA", typeof(string));
                    iTabela.Columns.Add("KOLEJNOSC", typeof(string));
                }

                m_Tablice.Add(iNazwaBufora, iTabela);
            }
            return iTabela;
        }

        public void ZapiszPola(DaneDok iDok, string iNazwaBloku, Dictionary<string, string> iPola)
        {
            string iNazwaTablicy = NazwaTablicyDlaDokumentu(iDok.Nazwa, iNazwaBloku);
            DataTable iTabela = PobierzTablice(iNazwaTablicy);
            ZapiszPola(iTabela, iNazwaBloku, iPola);
        }
        /// <summary>
        /// Appends the block name only when the schema reports exactly this block as the repeated
        /// one for the document and version. For example, a document "X" whose repeated block is
        /// "III" gives "X_III" for block "III" and "X" for any other block.
        /// </summary>
        private string NazwaTablicyDlaDokumentu(string iNazwaDokumentu, string iNazwaBloku)
        {
            string iNazwaTablicy = DajNazweTablicy(iNazwaDokumentu);

            string iNazwaBlokuPowtarzalnego = m_XmlInfo.PodajNazweBlokuPowtarzalnego(WersjaKEDU, iNazwaDokumentu, iNazwaBloku);
            //dodajemy do bufora klucz tablicy dla blokow powtarzalnych
            if (iNazwaBlokuPowtarzalnego != "" && iNazwaBlokuPowtarzalnego == iNazwaBloku)
            {
                    iNazwaTablicy += "_" + iNazwaBlokuPowtarzalnego;
            }
            return iNazwaTablicy;
        }
        /// <summary>
        /// For versions below "5_0", ZUSDRA and ZUSZWUA map to their "_43" tables, e.g. "ZUSDRA"
        /// becomes "ZUSDRA_43". A version equal to the schema's current one returns the name
        /// unchanged without the comparison.
        /// </summary>
        private string DajNazweTablicy(string iNazwaDokumentu)
        {
            string iWersja = WersjaKEDU;
            if (iWersja == m_XmlInfo.AktualnaWersja)
                return iNazwaDokumentu;
            string iNazwaTablicy = iNazwaDokumentu;
            //starsze wersje, w nowym schemacie inna nazwa dokumentu
            if (iWersja.CompareTo("5_0") < 0)
            {
                if (iNazwaDokumentu == "ZUSDRA"
                    || iNazwaDokumentu == "ZUSZWUA")
                    iNazwaTablicy += "_43";
            }
            return iNazwaTablicy;
        }
        public void ZapiszPolaDoBufora(string iNazwaTabeli, Dictionary<string, string> iPola)
        {
            // A null block name never equals a non-empty repeated-block name, so this normally
            // resolves to the plain table name, and the fields get no prefix.
            string iNazwaTablicy = NazwaTablicyDlaDokumentu(iNazwaTabeli, null);
            DataTable iTabela = PobierzTablice(iNazwaTablicy);
            ZapiszPola(iTabela, "", iPola);
        }
        /// <summary>
        /// Writes into the last row, so a row must already have been added with NowyWpis; on an
        /// empty table the index -1 throws.
        /// </summary>
        private void ZapiszPola(DataTable iTabela, string iNazwaBloku, Dictionary<string, string> iPola)
        {
            string iWartosc;
            DataRow iWpis = iTabela.Rows[iTabela.Rows.Count - 1];
            foreach (string key in iPola.Keys)
            {
                if (!iPola.TryGetValue(key, out iWartosc))
                    throw new Exception("Nie udało się pobrac wartosci dla pola");
                string iPrefiksBloku;

                // Fields get no prefix for an empty block, for identification blocks, and for the
                // ID_BLOKU and STATUS_* keys; every other field gets "block_". For example, block
                // "II" and key "P1" give column "II_P1".
                if (iNazwaBloku == "")
                    iPrefiksBloku = "";
                else if (iNazwaBloku.StartsWith("identyfikacja.PL") 
                    || iNazwaBloku.IndexOf("identyfikacja.UB") >= 0)
                {
                    iPrefiksBloku = "";
                }
                else if (key == "ID_BLOKU")
                    iPrefiksBloku = "";
                else if (key == "STATUS_KONTROLI")
                    iPrefiksBloku = "";
                else if (key == "STATUS_WERYFIKACJI")
                    iPrefiksBloku = "";
                else if (key == "STATUS_WYLICZENIA")
                    iPrefiksBloku = "";
                else iPrefiksBloku = iNazwaBloku + "_";

                ZapiszPoleDoBufora(iWpis, iPrefiksBloku + key, iWartosc);
            }
        }

        /// <summary>
        /// The column name is upper-cased before the type lookup and the write. A missing column is
        /// created with the type of the unconverted value, for example Guid for the GUID links
        /// written by the NowyWpis methods.
        /// </summary>
        public void ZapiszPoleDoBufora(DataRow iWpis, string pole, object wartosc)
        {
            pole = pole.ToUpper();
            string iTypPola;
            int iRozmiarPola;
            PobierzTypPola(iWpis.Table.TableName, pole, out iTypPola, out iRozmiarPola);
            object iWartoscKonw;
            // Every branch of KonwertujPole returns true, so the value is always written.
            if (KonwertujPole(iTypPola, iRozmiarPola, wartosc, out iWartoscKonw))
            {
                if (iWpis.Table.Columns.IndexOf(pole) < 0)
                {
                    iWpis.Table.Columns.Add(pole, wartosc.GetType());
                }
                iWpis[pole] = iWartoscKonw;
            }
        }
        /// <summary>
        /// SMALLINT maps "true" and "false" (any case) to 1 and 0 and passes other values through
        /// unchanged. DECIMAL values become their string form. DATE values of length four or seven
        /// are padded to a full day, and values of other lengths pass through unchanged.
        /// </summary>
        private bool KonwertujPole(string typPola, int rozmiarPola, 
            object wartosc, out object wartoscKonw)
        {
            wartoscKonw = wartosc;
            if (typPola == "SMALLINT")
            {
                if (wartosc.ToString().ToUpper() == "TRUE")
                    wartoscKonw = 1;
                else if (wartosc.ToString().ToUpper() == "FALSE")
                    wartoscKonw = 0;
            }
            else if (typPola == "DECIMAL")
            {
                wartoscKonw = wartosc.ToString();
            }
            else if (typPola == "DATE")
            {
                // Każdy okres za rozlicznie rocz jest wpisywany jako 'RRRR-01-01', okres 'RRRR-MM' jako 'RRRR-MM-01'
                if (wartosc.ToString().Length == 4)
                    wartoscKonw = wartosc.ToString() + "-01-01";
                else if (wartosc.ToString().Length == 7)
                    wartoscKonw = wartosc.ToString() + "-01";
            }
            return true;
        }
        private void PobierzTypPola(string iNazwaTablicy, string iNazwaPola,
            out string oTyp, out int oRozmiar)
        {
            m_BazaInfo.PobierzTypPola(iNazwaTablicy, iNazwaPola, out oTyp, out oRozmiar);
        }

        /// <summary>
        /// Runs before a new row is added, so the row still being filled is never flushed
        /// half-written. For example, with IleWpisow 1000 and AutoZapis on, a table holding 1000
        /// rows is inserted and cleared, and the new row then becomes its first.
        /// </summary>
        private void CzyAutoZapis(DataTable iTabela)
        {
            if (AutoZapis && iTabela.Rows.Count >= IleWpisow)
                ZapiszTabele(iTabela);
        }
        internal DataRow NowyWpisMiejscaBledu(Guid IdBlad)
        {
            DataTable iTabela = DajBufor("MIEJSCE");
            CzyAutoZapis(iTabela);
            DataRow iNowyWpis = iTabela.NewRow();
            iNowyWpis["GUIDMIEJSCE"] = Guid.NewGuid();
            ZapiszPoleDoBufora(iNowyWpis, "GUIDBLAD", IdBlad);
            iTabela.Rows.Add(iNowyWpis);
            return iNowyWpis;
        }
        internal DataRow NowyWpisBledu(Guid iGuidKEDU, Guid iGuidDok)
        {
            DataTable iTabela = DajBufor("BLAD");
            CzyAutoZapis(iTabela);
            DataRow iNowyWpis = iTabela.NewRow();
            iNowyWpis["GUIDBLAD"] = Guid.NewGuid();
            ZapiszPoleDoBufora(iNowyWpis, "GUIDKEDU", iGuidKEDU);
            ZapiszPoleDoBufora(iNowyWpis, "GUIDDOKUMENT", iGuidDok);
            iTabela.Rows.Add(iNowyWpis);
            return iNowyWpis;
        }

        internal DataRow NowyWpisParamWRF(Guid iGuidKEDU)
        {
            DataTable iTabela = DajBufor("PARAM_WRF");
            CzyAutoZapis(iTabela);
            DataRow iNowyWpis = iTabela.NewRow();
            iNowyWpis["GUIDKEDU"] = iGuidKEDU;
            iTabela.Rows.Add(iNowyWpis);
            return iNowyWpis;
        }

        internal DataRow NowyWpisKEDU()
        {
            DataTable iTabela = DajBufor("KEDU");
            CzyAutoZapis(iTabela);
            DataRow iNowyWpis = iTabela.NewRow();
            iNowyWpis["GUIDKEDU"] = Guid.NewGuid();
            iTabela.Rows.Add(iNowyWpis);
            return iNowyWpis;
        }
        internal DataRow NowyWpisDokument(DaneDok dokument, Guid iGuidKEDU, Guid IdDokumentu)
        {
            DataTable iTabela = DajBufor("DOKUMENT");
            CzyAutoZapis(iTabela);
            DataRow iNowyWpis = iTabela.NewRow();
            iNowyWpis["GUIDDOKUMENT"] = IdDokumentu;
            iNowyWpis["GUIDKEDU"] = iGuidKEDU;
            iNowyWpis["NAZWA"] = dokument.Nazwa;
            string iWartoscAtrybutu;
            if (dokument.Atrybuty.TryGetValue("KOLEJNOSC", out iWartoscAtrybutu))
                iNowyWpis["KOLEJNOSC"] = iWartoscAtrybutu;
            iTabela.Rows.Add(iNowyWpis);
            return iNowyWpis;
        }
        /// <summary>
        /// Opens a row in the table resolved for block "I" of the document with a fresh
        /// GUIDDOKUMENT. The DajBufor call for DOKUMENT creates that buffer if it is absent.
        /// </summary>
        internal DataRow NowyWpis(DaneDok dokument)
        {
            //potrzebne do ID w bazie
            DataTable iTabelaDok = DajBufor("DOKUMENT");
            string iNazwaTablicy = NazwaTablicyDlaDokumentu(dokument.Nazwa, "I");
            DataTable iTabela = DajBufor(iNazwaTablicy);
            CzyAutoZapis(iTabela);
            DataRow iNowyWpis = iTabela.NewRow();
            iNowyWpis["GUIDDOKUMENT"] = Guid.NewGuid();
            iTabela.Rows.Add(iNowyWpis);
            return iNowyWpis;
        }
        internal DataRow NowyWpis(string nazwaTablicy)
        {
            //potrzebne do ID w bazie
            DataTable iTabelaDok = DajBufor("DOKUMENT");
            DataTable iTabela = DajBufor(nazwaTablicy);
            CzyAutoZapis(iTabela);
            DataRow iNowyWpis = iTabela.NewRow();
            iNowyWpis["GUIDDOKUMENT"] = Guid.NewGuid();
            iTabela.Rows.Add(iNowyWpis);
            return iNowyWpis;
        }

        /// <summary>
        /// Unlike the other NowyWpis methods, this one links the row to an existing document id
        /// instead of generating one.
        /// </summary>
        internal DataRow NowyWpis(DaneDok iDok, DaneDok iBlok, Guid iId)
        {
            string iNazwaTablicy = NazwaTablicyDlaDokumentu(iDok.Nazwa, iBlok.Nazwa);
            DataTable iTabela = DajBufor(iNazwaTablicy);
            CzyAutoZapis(iTabela);
            DataRow iNowyWpis = iTabela.NewRow();
            iNowyWpis["GUIDDOKUMENT"] = iId;
            iTabela.Rows.Add(iNowyWpis);
            return iNowyWpis;
        }

        /// <summary>
        /// Clearing after the insert keeps rows from being sent twice; if the insert throws, the
        /// rows stay in the buffer. Inside a local transaction the buffer is cleared after commit.
        /// </summary>
        private void ZapiszTabele(DataTable iTabela)
        {
            m_WkladanieDoBazy.InsertBulk(iTabela, m_Transakcja);
            if (m_Transakcja == null)
                iTabela.Clear();
        }

        /// <summary>
        /// The transaction is opened only for connections other than SqlConnection. On a
        /// SqlConnection each table is cleared right after its insert, so if one table fails, the
        /// tables already written stay empty and the failed table and any later ones keep their
        /// rows.
        /// </summary>
        public void ZapiszBufory()
        {
            DataTable iTabela;
            DbTransaction trans = null;

            try
            {
                if (!(Connection is SqlConnection))
                {
                    trans = Connection.BeginTransaction();
                    m_Transakcja = trans;
                }

                foreach (string key in m_Tablice.Keys)
                {
                    if (!m_Tablice.TryGetValue(key, out iTabela))
                        throw new Exception("Nie udało się pobrać tabeli z bufora");
                    ZapiszTabele(iTabela);
                }
                if(trans != null)
                {
                    // Buffers are cleared only after the commit succeeds. Setting trans to null
                    // stops the finally block from rolling back a committed transaction.
                    trans.Commit();
                    foreach (DataTable iZapisana in m_Tablice.Values)
                        iZapisana.Clear();
                    trans.Dispose();
                    trans = null;
                }
            }
            finally
            {
                // Reaching here with a transaction means a table write threw, so every table
                // written in this call is rolled back; the buffers keep their rows.
                m_Transakcja = null;
                if (trans != null)
                {
                    trans.Rollback();
                }
            }
        }
    }
}
