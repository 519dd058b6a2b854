/*
 * Loads one input DataSet into the database through Connection. The DataSet comes either from an
 * XML stream or from m_DataSetIn. Before inserting, WczytajDataSet checks that every ID_DOKUMENTU
 * is unique, compares the source and schema versions (possibly redirecting three tables to "_50"
 * variants), and reads control flags from the first PARAM_WRF row. When identification is on, it
 * collects payer and insured rows and builds deduplicated order tables (ZDK for
 * DaneZBazyA1.ZaladujDaneZKont, K_ZAMOWIENIE for the queue load). Flags set during the load steer
 * the helper methods, and a connection change is pushed to the helpers already created.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Xml.Schema;
using System.Globalization;
using System.Data.Common;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.LICZNIKI;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.RUPESELKlient;
using SYVAFEN.XMLINFO;
using SYVAFEN.BAZAINFO;
using SYVAFEN.BULKINSERT;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.WRFCOM;
using SYVAFEN.ZRODLODANYCH;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.REGWER;
using SYVAFEN.USTAWIENIA;

namespace SYVAFEN.BAZA {
    /// <summary>
    /// Holds the state of one load: the PARAM_WRF row, flags parsed from it, payer identifiers and
    /// lazily created helpers. Most helper properties create their object on the first get, so the
    /// first access order decides what Connection they start with.
    /// </summary>
    public class LadujDataSet {
        /// <summary>
        /// Each value is a character code. The code casts it to char and calls ToString, so
        /// (char)Zestaw gives "Z". That one-letter string goes into ZAKRES_WER and into the
        /// dictionary lookup keys.
        /// </summary>
        private enum en_ZAKRES_WER
        {
            DokumentLubBlok = 68, //'D'
            Zestaw = 90,          //'Z'
            DokumentGlowny = 71,  //'G'
            Domyslny = 78,        //'N'
            KodTyt_05 = 53        //'5'
        }

        /// <summary>
        /// Used like en_ZAKRES_WER: cast to char, the value becomes the one-letter CECHY stored in
        /// a ZDK order and used in the template key. For example, (char)Korekta gives "K".
        /// </summary>
        private enum en_CECHY
        {
            Pierwszorazowy = 80,  //'P'
            PierwszorazowySZS = 83,//'S'
            Korekta = 75,         //'K'
            KorektaSZS = 76,      //'L'
            Domyslny = 78         //'N'
        }

        /// <summary>
        /// Integer kinds written to the TYP column of orders. Zgloszeniowy and Rozliczeniowy are
        /// used for K_ZAMOWIENIE queue orders, and the rest for ZDK account orders and the
        /// aggregate rows derived from them.
        /// </summary>
        private enum en_TYP_ZDK
        {
            Domyslny = 0,
            Zgloszeniowy = 1,
            Rozliczeniowy = 2,
            ZakresUbezpieczonego = 3,
            ZakresPlatnika = 4,
            ZakresUbezpieczonych = 5,
            Okresy = 6,
            Ubezpieczony = 7,
            Platnik = 8
        }

        private LOG m_log = new LOG(typeof(LadujDataSet));

        /// <summary>
        /// Timing counters. Each Start here is matched by a Stop in a finally block, so a stage
        /// that throws still closes its timer.
        /// </summary>
        private Liczniki m_Liczniki = new Liczniki(null);

        /// <summary>
        /// Dictionary tables used to find ZDK templates (PrzeszukajTablice) and to map a
        /// declaration number to its range (ZakresNumerowDeklaracji).
        /// </summary>
        private DataTableIndexes m_slowniki = new DataTableIndexes("");

        /// <summary>
        /// Starts true, but WczytajDataSet recomputes it from PARAM_WRF.IDENTYFIKACJA, the
        /// application setting and Ustawienia.WeryfikacjaLokalna on every load.
        /// </summary>
        private bool m_bIdentyfikuj = true;

        /// <summary>
        /// Parsed from PARAM_WRF.ID_PLATNIK on each load and left at 0 when parsing fails. Only a
        /// value above 0 lets account data and queued documents be fetched.
        /// </summary>
        private int m_IdPlatnikA1;

        /// <summary>
        /// Alternative input. WczytajDataSet uses it only when the stream argument is null and then
        /// sets it to null, so each assigned DataSet is loaded once.
        /// </summary>
        public DataSet m_DataSetIn = null;

        /// <summary>
        /// First row of PARAM_WRF in the current input. Flags are read from it, and IDENTYFIKACJA
        /// and PUBDB_DAJDANEZKONT are written back into it before the bulk insert, so the stored
        /// row holds the effective values.
        /// </summary>
        public DataRow m_RowPARAM_WRF;

        private bool m_bSciezkaAO4 = false;

        /// <summary>
        /// True when the input's Wersja_KEDU number is lower than the current schema version. It
        /// makes WczytajDataSet rename ZUSDRA2, ZUSRCA2 and ZUSRZA and record them for
        /// unsupported-version errors.
        /// </summary>
        private bool m_bStaryWRFKL = false;

        /// <summary>
        /// Created on the first full database dump and reused afterwards. Connection is reassigned
        /// before each use.
        /// </summary>
        private ZrodloDanych m_zrodlo;

        /// <summary>
        /// Reset to null at the start of each load and filled from the optional
        /// PARAM_WRF.ConnectionString column. Fetching account data throws while it is still null.
        /// </summary>
        private string m_ConnectionStringA1;

        /// <summary>
        /// Maps a substring searched in a field's type name to the ZADR_ADRES column it fills.
        /// NRLOKALUDOMU lands in NRDOMU; the other keys keep their own names. Built on the first
        /// call and kept.
        /// </summary>
        private Dictionary<string, string> m_polaAdresowe;

        /// <summary>
        /// Keys are "document.column", for example "ZUSZFA.VI_8". Every listed column is written to
        /// SYMBOLPANSTWA, whatever its type name says.
        /// </summary>
        private Dictionary<string, string> m_polaAdresZagraniczny;

        public int IdPlatnikA1
        {
            get { return m_IdPlatnikA1; }
            set { m_IdPlatnikA1 = value; }
        }

        public bool bStaryWRFKL
        {
            get { return m_bStaryWRFKL; }
            set { m_bStaryWRFKL = value; }
        }

        public bool bSciezkaAO4
        {
            get { return m_bSciezkaAO4; }
            set { m_bSciezkaAO4 = value; }
        }

        private RUPESELKlient.RUPESELKlient m_KlientRUPESEL = null;

        /// <summary>
        /// The client is created once, but each get copies the current m_RowPARAM_WRF into it. It
        /// therefore always works with the parameters of the latest load.
        /// </summary>
        public RUPESELKlient.RUPESELKlient KlientRUPESEL
        {
            get
            {
                if (m_KlientRUPESEL == null)
                {
                    m_KlientRUPESEL = new RUPESELKlient.RUPESELKlient();
                }
                m_KlientRUPESEL.m_RowPARAM_WRF = m_RowPARAM_WRF;
                return m_KlientRUPESEL;
            }
            set { m_KlientRUPESEL = value; }
        }

        private DaneZBazyA1 m_DaneZBazyA1 = null;

        public DaneZBazyA1 DaneZBazyA1
        {
            get 
            {
                if (m_DaneZBazyA1 == null)
                {
                    m_DaneZBazyA1 = new DaneZBazyA1();
                }
                return m_DaneZBazyA1; 
            }
            set { m_DaneZBazyA1 = value; }
        }

        private Guid m_GuidKEDU;

        public Guid GuidKEDU
        {
            get { return m_GuidKEDU; }
            set { m_GuidKEDU = value; }
        }

        private SchematyXML m_XmlInfo = null;

        public SchematyXML XmlInfo
        {
            get 
            {
                if (m_XmlInfo == null)
                {
                    m_XmlInfo = new SchematyXML();
                }
                return m_XmlInfo; 
            }
            set { m_XmlInfo = value; }
        }

        private PubDataLoader m_LadujPUBDB = null;

        public PubDataLoader LadujPUBDB
        {
            get 
            {
                if (m_LadujPUBDB == null)
                {
                    m_LadujPUBDB = new PubDataLoader();
                }
                return m_LadujPUBDB; 
            }
            set { m_LadujPUBDB = value; }
        }

        private DbConnection m_Connection = null;

        public DbConnection Connection
        {
            get { return m_Connection; }
            // Only a different instance triggers OnConnectionChanged. Assigning the current
            // connection again does nothing.
            set
            {
                if (this.m_Connection != value)
                {
                    OnConnectionChanged(value);
                }
            }
        }

        /// <summary>
        /// Pushes the new connection only into helpers that already exist. It checks the backing
        /// fields so that it creates none. Helpers created later take Connection at creation
        /// (InicjujBazaInfo, the WkladanieDoBAZY constructor).
        /// </summary>
        private void OnConnectionChanged(DbConnection i_NewConnection)
        {
            m_Connection = i_NewConnection;
            if (m_BazaInfo != null)
            {
                BazaInfo.Connection = m_Connection;
            }
            if (m_BulkInsert != null)
            {
                BulkInsert.Connection = m_Connection;
            }
        }

        private Obiekty m_BazaObiekty = null;

        public Obiekty BazaObiekty
        {
            get
            {
                if (m_BazaObiekty == null)
                {
                    m_BazaObiekty = new Obiekty();
                }
                return m_BazaObiekty;
            }
            set { m_BazaObiekty = value; }
        }

        private WkladanieDoBAZY m_BulkInsert = null;

        public WkladanieDoBAZY BulkInsert
        {
            // Created with the Connection current at first access. WczytajDataSet also assigns
            // Connection explicitly just before InsertBulk, so a helper created earlier on another
            // connection still writes to the right one.
            get 
            {
                if (m_BulkInsert == null)
                {
                    m_BulkInsert = new WkladanieDoBAZY(Connection, null);
                }
                return m_BulkInsert; 
            }
            set { m_BulkInsert = value; }
        }

        BazaStruktura m_BazaInfo = null;

        public BazaStruktura BazaInfo
        {
            get 
            {
                InicjujBazaInfo();
                return m_BazaInfo; 
            }
            set { m_BazaInfo = value; }
        }

        /// <summary>
        /// Creates the structure helper only once and hands it the current Connection. Later
        /// changes arrive through OnConnectionChanged.
        /// </summary>
        private void InicjujBazaInfo()
        {
            if (m_BazaInfo == null)
            {
                m_BazaInfo = new BazaStruktura();
                m_BazaInfo.Connection = Connection;
            }
        }

        private bool m_bPotwierdzPESEL = false;

        private bool m_bWeryfikacjaKontekstowa = false;

        private bool m_bWeryfikacjaDokumentu = false;

        private bool m_bWeryfikujBlokiPowtarzalne = false;

        private long m_IdProgram = 0;

        public bool bIdentyfikuj
        {
            get { return m_bIdentyfikuj; }
            set { m_bIdentyfikuj = value; }
        }

        public bool bPotwierdzPESEL
        {
            get { return m_bPotwierdzPESEL; }
            set { m_bPotwierdzPESEL = value; }
        }

        public bool bWeryfikacjaKontekstowa
        {
            get { return m_bWeryfikacjaKontekstowa; }
            set { m_bWeryfikacjaKontekstowa = value; }
        }

        public bool bWeryfikacjaDokumentu
        {
            get { return m_bWeryfikacjaDokumentu; }
            set { m_bWeryfikacjaDokumentu = value; }
        }

        public bool bWeryfikujBlokiPowtarzalne
        {
            get { return m_bWeryfikujBlokiPowtarzalne; }
            set { m_bWeryfikujBlokiPowtarzalne = value; }
        }

        public long IdProgram
        {
            get { return m_IdProgram; }
            set { m_IdProgram = value; }
        }

        private DaneRegwer m_DaneRegwer = null;

        public DaneRegwer DaneRegwer
        {
            get 
            {
                if (m_DaneRegwer == null) {
                   m_DaneRegwer = new DaneRegwer();
                }
                return m_DaneRegwer; 
            }
            set { m_DaneRegwer = value; }
        }

        public string ConnectionStringA1
        {
            get { return m_ConnectionStringA1; }
            set { m_ConnectionStringA1 = value; }
        }

        /// <summary>
        /// Reset and then set to the first document row met by DajZamowieniaNaDaneZKont or
        /// DajZamowieniaNaDokumentyZKolejki. Each of those calls overwrites it.
        /// </summary>
        private DataRow i_BladUslugiZglosicDoTegoDokumentu;

        /// <summary>
        /// Wczytuje wygenerowany plik KEDU do bazy danych
        /// </summary>
        public Guid WczytajDataSet(Stream iDataSet, DbConnection iConnection)
        {
            // Logs the stream when one is given, otherwise the preset DataSet. The later branches
            // use the same choice to decide where the data comes from.
            m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "LadujDataSet.WczytajDataSet");
            if (iDataSet != null)
            {
                m_log.ZapiszWejscie(iDataSet, iConnection);
            }
            else
            {
                m_log.ZapiszWejscie(m_DataSetIn, iConnection);
            }

            FileVersionInfo wRFVersion = Narzedzia.WersjaProduktu("WRF");
            m_log.trace("Wersja WRF {0}", wRFVersion.ProductVersion);

            string wOutFile = "";
            // The start time is kept so the saved file names can carry the elapsed load time at
            // the end.
            DateTime wStartLoad = DateTime.Now;
            try
            {
                // When saving is enabled, the input is copied to a file in Ustawienia.WEJSCIE. Its
                // name contains the literal placeholders GUID and IDENT, which are replaced once
                // the load finishes. A failure while saving is only logged, so the load itself
                // goes on.
                if (iDataSet != null)
                {
                    if (Ustawienia.ZapisujPliki == "1" || Ustawienia.ZapisujPlikiPelne == "1")
                    {
                        string wInFile = Ustawienia.WEJSCIE;
                        wOutFile = Path.Combine(wInFile, "dset.GUID." + DateTime.Now.ToString("yyyMMdd.HHmmss.ffffff_IDENT_") + Process.GetCurrentProcess().Id + "." + System.Threading.Thread.CurrentThread.ManagedThreadId + ".xml");
                        if (Ustawienia.ZapisujPliki == "1")
                        {
                            using (FileStream fs = File.Create(wOutFile))
                            {
                                Narzedzia.StreamCopy(iDataSet, fs);
                            }

                            // The copy read the stream to its end. Rewinding lets ReadXml see the
                            // whole document.
                            iDataSet.Position = 0;
                        }
                    }
                }
            }
            catch (Exception wEX)
            {
                m_log.ZapiszBlad(wEX, null);
            }
            // Assigned before any helper is used, so BazaInfo and BulkInsert, whether existing or
            // created later, work on this connection.
            Connection = iConnection;

            if (iDataSet != null)
            {
                // Rewound again unconditionally, because the saving block may have been skipped or
                // may have thrown after a partial read.
                iDataSet.Position = 0;
            }

            DataSet wDataSet;
            // The preset DataSet is taken over and its field cleared. A stream input is parsed
            // into a new DataSet and then disposed, so the caller's stream cannot be reused after
            // this call.
            if (iDataSet == null)
            {
                if (m_log.isDebug())
                {
                    using (MemoryStream wMemStreamIn = new MemoryStream())
                    {
                        using (StreamWriter wWriter = new StreamWriter(wMemStreamIn, Encoding.UTF8))
                        {
                            m_DataSetIn.WriteXml(wWriter, XmlWriteMode.WriteSchema);
                            wWriter.Flush();
                            m_log.debug("DataSet wejscie: {0}", wMemStreamIn);
                        }
                    }
                }
                wDataSet = m_DataSetIn;
                m_DataSetIn = null;
            }
            else
            {
                if (m_log.isDebug())
                {
                    m_log.debug("DataSet wejscie: {0}", iDataSet);
                }
                wDataSet = new DataSet();
                wDataSet.ReadXml(iDataSet);
                iDataSet.Dispose();
                iDataSet = null;
            }
            // Throws XmlSchemaValidationException for a missing, empty or repeated ID_DOKUMENTU
            // before anything is written to the database.
            SprawdzUnikalnoscIdDokumentu(wDataSet);

            DataTable wTableKEDU = wDataSet.Tables["KEDU"];

            if (wTableKEDU.Rows.Count > 0)
            {
                // wersja dokumentu źródłowego
                object wWersjaKEDU = wTableKEDU.Rows[0]["Wersja_KEDU"];
                string wWersjaXSD = XmlInfo.AktualnaWersja;
                // The schema version uses '_' as a separator, so "5_2" becomes "5.2" before
                // parsing. double.TryParse uses the invariant culture's decimal separator. If either
                // value fails to parse, the flag keeps its previous value.
                wWersjaXSD = wWersjaXSD.Replace("_", ".");

                double wWersjaKEDUWRFKL, wWersjaXSDWRFKL;
                if (double.TryParse(wWersjaKEDU.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out wWersjaKEDUWRFKL) && double.TryParse(wWersjaXSD.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out wWersjaXSDWRFKL))
                {
                    // Worked example: Wersja_KEDU "5.1" against a schema version "5_2" gives 5.1 <
                    // 5.2, so the input counts as an older version. Equal versions give false.
                    bStaryWRFKL = wWersjaKEDUWRFKL < wWersjaXSDWRFKL;
                }
                m_log.trace("wersjaKEDUWRFKL: {0}", wWersjaKEDUWRFKL);
            }
            m_log.trace("bStaryWRFKL: {0}", bStaryWRFKL);

            List<String> wListaDokumentowNieuzywanychDoPelnejWeryfikacji = new List<string>();

            // For each of the three names, a table whose IndexOf result is positive is renamed to
            // name + "_50" only if the database has such a table, so the bulk insert goes there.
            // The original name is recorded in either case, and an unsupported-version error is
            // written for it after the insert.
            if (bStaryWRFKL)
            {
                string nTables = "ZUSDRA2|ZUSRCA2|ZUSRZA";

                string[] wTablesArray = nTables.Split('|');
                foreach (string wTableName in wTablesArray)
                {
                    int idx = wDataSet.Tables.IndexOf(wTableName);
                    if (idx > 0)
                    {
                        string wNameOld = wDataSet.Tables[idx].TableName; // tu jest nazwa z wejsciowego xml'a
                        string wNameNew = wNameOld + "_50";
                        if (BazaInfo.ListaTabel().IndexOf(wNameNew) >= 0)
                        {
                            wDataSet.Tables[idx].TableName = wNameNew;
                        }
                        wListaDokumentowNieuzywanychDoPelnejWeryfikacji.Add(wNameOld);
                    }
                }
            }

            // Identyfikacja platnika
            DataTable wTablePARAM_WRF = wDataSet.Tables["PARAM_WRF"];
            // Payer state is cleared on every load, so values from a previous input on the same
            // instance are not reused.
            m_IdPlatnikA1 = 0;
            ConnectionStringA1 = null;
            m_RowPARAM_WRF = wTablePARAM_WRF.Rows[0];
            Object wIdPlatnik = m_RowPARAM_WRF["ID_PLATNIK"];
            // A non-numeric ID_PLATNIK leaves 0, which later skips fetching account data and
            // queued documents.
            Int32.TryParse(wIdPlatnik.ToString(), out m_IdPlatnikA1);

            // The column is optional. A missing or DBNull value keeps ConnectionStringA1 null.
            if (m_RowPARAM_WRF.Table.Columns.Contains("ConnectionString"))
            {
                wIdPlatnik = m_RowPARAM_WRF["ConnectionString"];
                if (wIdPlatnik != null && wIdPlatnik != DBNull.Value)
                {
                    ConnectionStringA1 = wIdPlatnik.ToString();
                }
            }

            // IDENTYFIKACJA "1" turns identification on. The unconditional block then ANDs it with
            // the application setting and writes the effective "1" or "0" back into the row.
            wIdPlatnik = m_RowPARAM_WRF["IDENTYFIKACJA"];
            if (wIdPlatnik != null && wIdPlatnik != DBNull.Value)
            {
                bIdentyfikuj = wIdPlatnik.ToString() == "1";
            }
            {
                bIdentyfikuj = bIdentyfikuj && Properties.Settings.Default.bIdentyfikacjaWDataSet;
                m_RowPARAM_WRF["IDENTYFIKACJA"] = bIdentyfikuj ? "1" : "0";
            }

            // Each of the following flags changes only when its column holds a non-null value. An
            // empty column keeps the value left by the previous load on this instance.
            wIdPlatnik = m_RowPARAM_WRF["POTWIERDZPESEL"];
            if (wIdPlatnik != null && wIdPlatnik != DBNull.Value)
            {
                bPotwierdzPESEL = wIdPlatnik.ToString() == "1";
            }

            wIdPlatnik = m_RowPARAM_WRF["WER_KONTEKSTOWA"];
            if (wIdPlatnik != null && wIdPlatnik != DBNull.Value)
            {
                bWeryfikacjaKontekstowa = wIdPlatnik.ToString() == "1";
            }
            wIdPlatnik = m_RowPARAM_WRF["WER_DOKUMENTU"];
            if (wIdPlatnik != null && wIdPlatnik != DBNull.Value)
            {
                bWeryfikacjaDokumentu = wIdPlatnik.ToString() == "1";
            }
            wIdPlatnik = m_RowPARAM_WRF["WER_BLOKU"];
            if (wIdPlatnik != null && wIdPlatnik != DBNull.Value)
            {
                bWeryfikujBlokiPowtarzalne = wIdPlatnik.ToString() == "1";
            }

            // IdProgram is optional. Int64.TryParse writes 0 on failure, so a non-numeric value
            // resets m_IdProgram to 0.
            if (m_RowPARAM_WRF.Table.Columns.Contains("IdProgram"))
            {
                wIdPlatnik = m_RowPARAM_WRF["IdProgram"];
                if (wIdPlatnik != null)
                {
                    Int64.TryParse(wIdPlatnik.ToString(), out this.m_IdProgram);
                }
            }

            if (wTableKEDU == null)
            {
                m_log.ZapiszIRzucWyjatek("Brak tablicy 'KEDU' w dataset.");
            }
            // KEDU must hold exactly one row. Its GUIDKEDU cell must be a Guid; the cast throws
            // otherwise.
            if (wTableKEDU.Rows.Count != 1)
            {
                m_log.ZapiszIRzucWyjatek("W tabeli KEDU znajduje się niewłaściwa liczba rekordów.");
            }
            Guid wGuidKEDU = (Guid)wTableKEDU.Rows[0]["GUIDKEDU"];

            GuidKEDU = wGuidKEDU;

            // Local verification overrides everything above and turns identification off.
            bIdentyfikuj = bIdentyfikuj && !Ustawienia.WeryfikacjaLokalna;
            m_log.debug("bIdentyfikuj: {0}", bIdentyfikuj);

            // Payer rows are gathered first, because their distinct ID_PL_DRAMERO values decide
            // whether account data is fetched. PESEL confirmation and the queue orders follow, in
            // that order, all before the bulk insert.
            if (bIdentyfikuj)
            {
                DataRow[] wWierszeDanePlatnikow = DajWierszeZDanymiPlatnikow(wDataSet);

                string[] wIdentyfikatoryPlatnikow = IdentyfikujPlatnikow(wWierszeDanePlatnikow);

                DataRow[] wWierszeDaneUbezpieczonych = DajWierszeZDanymiUbezpieczonych(wDataSet);
                DataRow[] wWierszeDokumentow = DajWierszeZDokumentamiRozliczeniowymi(wDataSet);

                int wKodZwrotnyPUBDB = 0;
                // Account data is fetched only for a known payer with at least one ID_PL_DRAMERO in
                // the documents. That path requires a payer connection string.
                if (m_IdPlatnikA1 > 0 && wIdentyfikatoryPlatnikow.Length > 0)
                {
                    if (ConnectionStringA1 == null)
                    {
                        m_log.ZapiszIRzucWyjatek("Brak ConnectionString do bazy Programu Płatnika");
                    }
                    DajDanezKont(wIdentyfikatoryPlatnikow, wWierszeDaneUbezpieczonych, wWierszeDanePlatnikow, out wKodZwrotnyPUBDB, ConnectionStringA1);
                    // The return code is stored in PARAM_WRF, so it reaches the database with the
                    // bulk insert below.
                    Narzedzia.ZapiszWartoscPola(m_RowPARAM_WRF, "PUBDB_DAJDANEZKONT", wKodZwrotnyPUBDB.ToString());
                }

                IdentyfikujUbezpieczonych("", wWierszeDaneUbezpieczonych, wWierszeDanePlatnikow);

                if (m_IdPlatnikA1 > 0)
                {
                    // Queue orders are built only for a known payer. An empty order table skips
                    // the load.
                    DataTable wZamowieniaNaDokumentyZKolejki = DajZamowieniaNaDokumentyZKolejki(wDataSet);
                    if (wZamowieniaNaDokumentyZKolejki != null && wZamowieniaNaDokumentyZKolejki.Rows.Count > 0)
                    {
                        PobierzDokumentyZKolejki(wZamowieniaNaDokumentyZKolejki, ConnectionStringA1);
                    }
                }
            }

            BulkInsert.Connection = Connection;
            // Inserts every table of the DataSet, including the PARAM_WRF row changed above and
            // any tables renamed to their "_50" variant.
            BulkInsert.InsertBulk(wDataSet, null);

            // wstawienie komunikatów do dokumentów w nieobsługiwanej wersji
            if (wListaDokumentowNieuzywanychDoPelnejWeryfikacji.Count > 0)
            {
                using (var command = BazaObiekty.CreateCommand("", Connection))
                {
                    WstawBledyNieobslugiwanejWersjiDokumentu(wListaDokumentowNieuzywanychDoPelnejWeryfikacji.ToArray(), command);
                }
            }

            // The DataSet is dropped and a collection forced, so its memory is released before the
            // optional full database dump.
            wDataSet = null;
            Narzedzia.GCCollect();
            try
            {
                if (Ustawienia.ZapisujPliki == "1" || Ustawienia.ZapisujPlikiPelne == "1")
                {
                    DateTime wStopLoadFull = DateTime.Now;
                    TimeSpan wDuration = wStopLoadFull - wStartLoad;
                    String wNewInFile = wOutFile;
                    if (string.IsNullOrEmpty(wOutFile))
                    {
                        wNewInFile = Path.Combine(Ustawienia.WYJSCIE, "GUID_IDENT.xml");
                    }
                    String wNewOutFilePath = "";
                    if (!string.IsNullOrEmpty(wOutFile) && Ustawienia.ZapisujPliki == "1")
                    {
                        wNewOutFilePath = wNewInFile.Replace("GUID", this.GuidKEDU.ToString()).Replace("IDENT", wDuration.Hours + "." + wDuration.Minutes + "." + wDuration.Seconds + "." + wDuration.Milliseconds);
                        File.Move(wOutFile, wNewOutFilePath);
                    }

                    // dodatkowo przechowuj pełną strukturę bazy po załadowaniu
                    if (Ustawienia.ZapisujPlikiPelne == "1")
                    {
                        if (m_zrodlo == null)
                        {
                            m_zrodlo = new ZrodloDanych();
                        }
                        m_zrodlo.Connection = Connection;
                        using (DataSet wDataSetFull = m_zrodlo.ZapiszCalaBazeDoDataSet())
                        {
                            wStopLoadFull = DateTime.Now;
                            wDuration = wStopLoadFull - wStartLoad;
                            wNewOutFilePath = wNewInFile.Replace("GUID", this.GuidKEDU.ToString()).Replace("IDENT", wDuration.Hours + "." + wDuration.Minutes + "." + wDuration.Seconds + "." + wDuration.Milliseconds);

                            using (MemoryStream wMemStream = new MemoryStream())
                            {
                                wDataSetFull.WriteXml(wMemStream, XmlWriteMode.WriteSchema);
                                wMemStream.Position = 0;
                                using (FileStream fs = File.Create(wNewOutFilePath.Replace(".xml", "_FULL.xml")))
                                {
                                    Narzedzia.StreamCopy(wMemStream, fs);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception wEX)
            {
                m_log.ZapiszBlad(wEX, null);
            }
            m_log.ZapiszWyjscie(wGuidKEDU);
            m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "LadujDataSet.WczytajDataSet");
            return wGuidKEDU;
        }

        /// <summary>
        /// Builds ZADR_ADRES rows from address fields of ZUS tables and returns those without
        /// SYMBOLPANSTWA and SKRYTKA. Only tables are used where some column's XmlInfo type name
        /// contains KODPOCZTOWY after its first character. Each source row gets one address row per
        /// block (the Roman prefix of the column name). Its fields are filled from the first
        /// m_polaAdresowe key found in a column's type name, or from the foreign-address list.
        /// </summary>
        public DataRow[] DajWierszeZDanymiAdresowymi(DataSet iDataSet)
        {
            DataTable wTableADR_ADRES = BazaInfo.StworzObiektBazodanowy("ZADR_ADRES");
            DataRow wRowADR_ADRES = null;

            if (m_polaAdresowe == null)
            {
                m_polaAdresowe = new Dictionary<string, string>();
                m_polaAdresowe.Add("KODPOCZTOWY", "KODPOCZTOWY");
                m_polaAdresowe.Add("MIEJSCOWOSC", "MIEJSCOWOSC");
                m_polaAdresowe.Add("GMINA", "GMINA");
                m_polaAdresowe.Add("ULICA", "ULICA");
                m_polaAdresowe.Add("NRLOKALUDOMU", "NRDOMU");
                m_polaAdresowe.Add("SKRYTKA", "SKRYTKA");
            }
            if (m_polaAdresZagraniczny == null)
            {
                // adres zagraniczny w tabeli polowej
                m_polaAdresZagraniczny = new Dictionary<string, string>();
                m_polaAdresZagraniczny.Add("ZUSZCNA.IV_B_8", "SYMBOLPANSTWA");
                m_polaAdresZagraniczny.Add("ZUSZFA.VI_8", "SYMBOLPANSTWA");
                m_polaAdresZagraniczny.Add("ZUSZFA.VII_8", "SYMBOLPANSTWA");
                m_polaAdresZagraniczny.Add("ZUSZFA.VIII_9", "SYMBOLPANSTWA");
                m_polaAdresZagraniczny.Add("ZUSZUA.XI_8", "SYMBOLPANSTWA");
                m_polaAdresZagraniczny.Add("ZUSZUA.XII_8", "SYMBOLPANSTWA");
                m_polaAdresZagraniczny.Add("ZUSZUA.XIII_8", "SYMBOLPANSTWA");
                m_polaAdresZagraniczny.Add("ZUSZZA.VIII_8", "SYMBOLPANSTWA");
                m_polaAdresZagraniczny.Add("ZUSZZA.IX_8", "SYMBOLPANSTWA");
                m_polaAdresZagraniczny.Add("ZUSZZA.X_8", "SYMBOLPANSTWA");
                m_polaAdresZagraniczny.Add("ZUSZAA.III_9", "SYMBOLPANSTWA");
                m_polaAdresZagraniczny.Add("ZUSIWA.V_9", "SYMBOLPANSTWA");
            }
            foreach (DataTable wTable in iDataSet.Tables)
            {
                if (wTable.TableName.StartsWith("ZUS"))
                {
                    // The empty table built from the database definition supplies the full column
                    // list. The input table may lack some columns, and those are skipped further
                    // down.
                    using (DataTable wTableUtworzonaPusto = BazaInfo.StworzObiektBazodanowy(wTable.TableName))
                    {
                        // The document id is the table name up to the first underscore, so block
                        // tables share their parent's XmlInfo field types.
                        string[] wSplitTableName = wTable.TableName.Split('_');
                        String wIdDokumentu = wSplitTableName[0];
                        bool wCzyWykrytoAdrTabelaPola = false;
                        foreach (DataColumn wColumn in wTableUtworzonaPusto.Columns)
                        {
                            object wPole = XmlInfo.PodajTypPola(wIdDokumentu, wColumn.ColumnName);
                            String wPoleString = wPole as String;
                            if (wPoleString.ToUpper().IndexOf("KODPOCZTOWY") > 0)
                            {
                                wCzyWykrytoAdrTabelaPola = true;
                                break;
                            }
                        }
                        bool wCzyUstawionoNrDomu = false;
                        bool wUstawionoBrakAdresu = false;
                        if (wCzyWykrytoAdrTabelaPola)
                        {
                            foreach (DataRow row in wTable.Rows)
                            {
                                NameValueCollection wBloky = new NameValueCollection();
                                foreach (DataColumn wColumn in wTableUtworzonaPusto.Columns)
                                {
                                    object wPole = XmlInfo.PodajTypPola(wIdDokumentu, wColumn.ColumnName);
                                    String wPoleString = wPole as String;

                                    // Columns of ZUSZFA whose names start with "III_" never
                                    // produce address data.
                                    if (wIdDokumentu == "ZUSZFA" && wColumn.ColumnName.StartsWith("III_"))
                                        continue;

                                    if (wPoleString != "")
                                    {
                                        foreach (String wNazwaPolaAdresowegoW_ADR_ADRES in m_polaAdresowe.Keys)
                                        {
                                            String wAdresZagraniczny = null;
                                            // The foreign-address test does not depend on the
                                            // current key, so a listed foreign column already
                                            // matches on the first key. Its value then goes to
                                            // SYMBOLPANSTWA. Every match ends the key loop with
                                            // break, so each column fills at most one field.
                                            if (wPoleString.ToUpper().IndexOf(wNazwaPolaAdresowegoW_ADR_ADRES) > 0 || m_polaAdresZagraniczny.TryGetValue(wIdDokumentu + "." + wColumn.ColumnName, out wAdresZagraniczny))
                                            {
                                                if (wTable.Columns.Contains(wColumn.ColumnName) == false)
                                                    break; // NumerDomu ( NrLokaluDomu ) moze nie wystepować 
                                                String[] wSplitPoleAdresowe = wColumn.ColumnName.Split('_');
                                                // wBloky remembers the blocks already started for
                                                // this source row. The first field of a new block,
                                                // for example "IV" from "IV_B_8", creates a fresh
                                                // address row and resets the house-number and
                                                // no-address flags. Later fields of that block go
                                                // into the same row.
                                                if (wBloky[wSplitPoleAdresowe[0]] == null)
                                                {
                                                    wCzyUstawionoNrDomu = false;
                                                    wUstawionoBrakAdresu = false;
                                                    wBloky[wSplitPoleAdresowe[0]] = wSplitPoleAdresowe[0];
                                                    wRowADR_ADRES = wTableADR_ADRES.NewRow();
                                                    wRowADR_ADRES["GUIDDOKUMENT"] = row["GUIDDOKUMENT"];
                                                    if (row.Table.Columns.Contains("ID_DOKUMENTU"))
                                                    {
                                                        wRowADR_ADRES["ID_DOKUMENTU"] = row["ID_DOKUMENTU"];
                                                    }
                                                    else
                                                    {
                                                        // Block tables carry no ID_DOKUMENTU, so it is taken
                                                        // from the parent document row with the same
                                                        // GUIDDOKUMENT.
                                                        DataRow wRowRodzNadrz = DajNadrzednyWiersz(row, iDataSet); 
                                                        wRowADR_ADRES["ID_DOKUMENTU"] = wRowRodzNadrz["ID_DOKUMENTU"];
                                                    }
                                                    if (row.Table.Columns.Contains("ID_BLOKU"))
                                                    {
                                                        wRowADR_ADRES["ID_BLOKU"] = row["ID_BLOKU"];
                                                    }
                                                    else
                                                    {
                                                        // A row without ID_BLOKU is marked with -1.
                                                        wRowADR_ADRES["ID_BLOKU"] = -1;
                                                    }
                                                }
                                                String wPoleADR_ADRES = wAdresZagraniczny == null ? m_polaAdresowe[wNazwaPolaAdresowegoW_ADR_ADRES] : wAdresZagraniczny;
                                                object wValue = row[wColumn.ColumnName];
                                                // An empty value ends the key loop for this column.
                                                // An address row is attached to the table only once
                                                // a non-empty value has been written, so a block
                                                // with only empty fields leaves nothing.
                                                if (wValue.ToString().Trim().Length <= 0)
                                                {
                                                    break;
                                                }
                                                // Only the first field mapped to NRDOMU in a block
                                                // is written. Later ones are passed over with
                                                // continue.
                                                if (wPoleADR_ADRES == "NRDOMU")
                                                {
                                                    if (wCzyUstawionoNrDomu)
                                                        continue;
                                                    wCzyUstawionoNrDomu = true;
                                                }
                                                if (wPoleADR_ADRES == "GMINA")
                                                {
                                                    // A GMINA value that reads BRAKADRESU after
                                                    // uppercasing and removing underscores and spaces,
                                                    // such as "brak_adresu" or "Brak Adresu", deletes
                                                    // the current address row. The flag then keeps it
                                                    // from being added again.
                                                    if (wValue.ToString().ToUpper().Replace("_", "").Replace(" ", "") == "BRAKADRESU")
                                                    {
                                                        wRowADR_ADRES.Delete();
                                                        wUstawionoBrakAdresu = true;
                                                    }
                                                }
                                                wRowADR_ADRES["NAZWADOKUMENTU"] = wIdDokumentu.Replace("ZUS", "");
                                                String[] wSplitAdres = wColumn.ColumnName.Split('_');
                                                // BLOK stores the block prefix converted by
                                                // Narzedzia.Rzym2Arab. POLE is always 2, and stored
                                                // values are uppercased.
                                                int wBlok = Narzedzia.Rzym2Arab(wSplitAdres[0]);
                                                wRowADR_ADRES["BLOK"] = wBlok;
                                                wRowADR_ADRES["POLE"] = 2;
                                                wRowADR_ADRES[wPoleADR_ADRES] = wValue.ToString().ToUpper();
                                                if (wUstawionoBrakAdresu == false && wRowADR_ADRES.RowState == DataRowState.Detached)
                                                {
                                                    wRowADR_ADRES.Table.Rows.Add(wRowADR_ADRES);
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return wTableADR_ADRES.Select("SYMBOLPANSTWA IS NULL AND SKRYTKA IS NULL");
        }

        /// <summary>
        /// Finds the row of the main document table, named by the part before the first underscore,
        /// that has the same GUIDDOKUMENT. It throws when there is none and returns the first match
        /// when there are several.
        /// </summary>
        private DataRow DajNadrzednyWiersz(DataRow iWiersz, DataSet iDataSet)
        {
            String wNazwaTabeli = iWiersz.Table.TableName;
            string[] wNZS = wNazwaTabeli.Split('_');
            DataTable wTabelaNadrzedna = iDataSet.Tables[wNZS[0]]; // ZUSDRA2_1 -> ZUSDRA2            
            string wFiltr = "GUIDDOKUMENT='" + iWiersz["GUIDDOKUMENT"].ToString() + "'";
            DataRow[] wWierszeNadrzedne = wTabelaNadrzedna.Select(wFiltr);
            if (wWierszeNadrzedne.Length == 0)
            {
                m_log.Zapisz(enTypZdarzenia.Informacja, "Wiersz,DataSet", iWiersz, iDataSet);
                m_log.ZapiszIRzucWyjatek("Brak dokumentu nadrzednego");
            }
            return wWierszeNadrzedne[0];
        }

        /// <summary>
        /// Writes verification errors for address rows whose ADRES_POPRAWNY is not "1". It does
        /// nothing under local verification or for a null or empty array. The error code and status
        /// come from the dedicated PLASKA rule occurrence whose rule equals k_XU0052_1; without
        /// that occurrence no error is written.
        /// </summary>
        public void SprawdzDaneAdresowe(DataRow[] i_WierszeAdresowe)
        {
            int i_testy = 0;

            if (Ustawienia.WeryfikacjaLokalna)
            {
                return;
            }

            m_log.ZapiszWejscie((object[])i_WierszeAdresowe);
            if (i_WierszeAdresowe == null)
            {
                return;
            }
            if (i_WierszeAdresowe.Length == 0)
            {
                return;
            }
            m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "LadujDataSet.SprawdzDaneAdresowe");

            try
            {
                ZrodloDanych nZd = new ZrodloDanych(Connection);
                nZd.GuidKEDU = GuidKEDU;
                // The data source copies the WRF control parameters itself. Identification stays
                // on only if both it and this loader allow it, and DaneRegwer receives the
                // combined values before the rule occurrences are read.
                nZd.PrzepiszParametrySterujaceWRF();
                nZd.bIdentyfikuj = nZd.bIdentyfikuj && this.bIdentyfikuj;

                DaneRegwer.SymbolAplikacji = nZd.SymbolAplikacji;
                DaneRegwer.bIdentyfikuj = nZd.bIdentyfikuj;
                DaneRegwer.WielkoscPlatnika = nZd.WielkoscPlatnika;
                DaneRegwer.bPotwierdzPESEL = nZd.bPotwierdzPESEL;
                DaneRegwer.bPlatnikWylaczonyZUszczelki = nZd.bPlatnikWylaczonyZUszczelki;
                DaneRegwer.bBezAktualizacjiKartotekA1 = nZd.bBezAktualizacjiKartotekA1;
                DataRow[] wWystapienieDedyk = DaneRegwer.ListaWystapienDedykowanych(enTypReguly.PLASKA, Slowniki.k_ZestawSprawdzeniaRegulWeryfikacji);
                if (wWystapienieDedyk != null)
                {
                    DataRow wWystapienieDedykRegula = null;
                    foreach (DataRow wWystapienie in wWystapienieDedyk)
                    {
                        if (wWystapienie[Slowniki.k_Regula].ToString() == Slowniki.k_XU0052_1)
                        {
                            wWystapienieDedykRegula = wWystapienie;
                            break;
                        }
                    }

                    if (wWystapienieDedykRegula != null)
                    {
                        String wKodBledu = wWystapienieDedykRegula[Slowniki.k_KodBledu].ToString();
                        String wStatusBledu = wWystapienieDedykRegula[Slowniki.k_StatusBledu].ToString();
                        if (i_testy == 0)
                        {
                            BledyWeryfikacji iBledyWeryfikacji = new BledyWeryfikacji();
                            foreach (DataRow row in i_WierszeAdresowe)
                            {
                                if (row["ADRES_POPRAWNY"].ToString() != "1")
                                {
                                    Guid wGuidDoku = (Guid)row["GUIDDOKUMENT"];
                                    // ID_DOKUMENTU, ID_BLOKU, BLOK and POLE must hold boxed int
                                    // values, or these casts throw.
                                    long wIdDokumentu = (int)row["ID_DOKUMENTU"];
                                    long wIdBlokuDst = (int)row["ID_BLOKU"];
                                    int wBlok = (int)row["BLOK"];
                                    int wPole = (int)row["POLE"];
                                    String wNazwaDokument = row["NAZWADOKUMENTU"].ToString();
                                    string wNazwaDokumentTxt = wNazwaDokument;
                                    // NAZWADOKUMENTU must be a member name of enTypDokumentu, or
                                    // Enum.Parse throws. The status is the first character of the
                                    // rule's status text, cast to the enum.
                                    enTypDokumentu wEnumDok = (enTypDokumentu)Enum.Parse(typeof(enTypDokumentu), wNazwaDokumentTxt);
                                    enStatusWeryfikacji wStatus = (enStatusWeryfikacji)wStatusBledu[0];
                                    BladWeryfikacji wNowyBlad = new BladWeryfikacji(GuidKEDU, wIdDokumentu, -1, int.Parse(wKodBledu), wStatus, wBlok, wPole, -1, 0);
                                    BladWeryfikacjiMiejsce wNowyBladMiejsce = new BladWeryfikacjiMiejsce(wIdDokumentu, -1, (int)wEnumDok, wBlok, wPole, -1);
                                    wNowyBlad.MiejscaBledow.Add(wNowyBladMiejsce);
                                    iBledyWeryfikacji.Dodaj(wNowyBlad);
                                }
                            }

                            // All errors are collected first and then written and saved in one
                            // pass through the same data source.
                            nZd.DopiszBledy(iBledyWeryfikacji);
                            nZd.ZapiszZmiany();
                        }
                    }
                }
                m_log.ZapiszWyjscie((object[])i_WierszeAdresowe);
            }
            finally
            {
                m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "LadujDataSet.SprawdzDaneAdresowe");
            }
        }

        /// <summary>
        /// Wraps the queue load in its timer, which is stopped in finally even when the load
        /// throws.
        /// </summary>
        public void PobierzDokumentyZKolejki(DataTable i_ZamowieniaNaDaneKolejki, string i_ConnectionStringA1 = null)
        {
            m_Liczniki.Start(Liczniki.enLicznik.CzasPobieraniaDokumentowZKolejki, true);
            try
            {
                PobierzDokumentyZKolejkiA1(i_ZamowieniaNaDaneKolejki, i_ConnectionStringA1);
            }
            finally
            {
                m_Liczniki.Stop(Liczniki.enLicznik.CzasPobieraniaDokumentowZKolejki, true);
            }
        }

        /// <summary>
        /// Local verification skips the load. IdProgram is passed on before every load, because
        /// DaneZBazyA1 is shared and may still hold the value from an earlier call.
        /// </summary>
        private void PobierzDokumentyZKolejkiA1(DataTable i_ZamowieniaNaDaneKolejki, string i_ConnectionStringA1)
        {
            if (Ustawienia.WeryfikacjaLokalna)
            {
                return;
            }
            DaneZBazyA1.IdProgram = this.IdProgram;
            DaneZBazyA1.ZaladujDokumentyZKolejkiA1(i_ZamowieniaNaDaneKolejki, i_ConnectionStringA1, Connection);
        }

        /// <param name="i_IdentyfikatoryPlatnikow"></param>
        /// <param name="i_wierszeUbezpieczonych"></param>
        /// <param name="i_wierszeZDanymiPlatnikow"></param>
        /// <param name="o_KodZwrotnyPUBDB"></param>
        /// <param name="iConnectionStringA1"></param>
        public void DajDanezKont(string[] i_IdentyfikatoryPlatnikow, DataRow[] i_wierszeUbezpieczonych, DataRow[] i_wierszeZDanymiPlatnikow, out int o_KodZwrotnyPUBDB, string iConnectionStringA1 = null)
        {
            // The connection string is logged only as "***". For each distinct payer id, the
            // method builds ZDK orders, derives the insured, payer and period rows, loads account
            // data, and then clears the shared DaneZBazyA1 fields, so no rows carry over to the
            // next payer. o_KodZwrotnyPUBDB is set to 0 here and not changed afterwards.
            m_log.ZapiszWejscie(i_IdentyfikatoryPlatnikow, i_wierszeUbezpieczonych, i_wierszeZDanymiPlatnikow, iConnectionStringA1 == null ? null : "***");
            o_KodZwrotnyPUBDB = 0;
            if (Ustawienia.WeryfikacjaLokalna)
            {
                return;
            }
            m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "LadujDataSet.DajDanezKont");
            m_Liczniki.Start(Liczniki.enLicznik.CzasPobieraniaDanychZKont, true);
            try
            {
                if (i_IdentyfikatoryPlatnikow != null)
                {
                foreach (String wIdPlatnik in i_IdentyfikatoryPlatnikow)
                {
                    DaneZBazyA1.IdPlatnik = IdPlatnikA1;
                    DaneZBazyA1.IdProgram = this.IdProgram;
                    DataTable wZamowieniaZDK = DajZamowieniaNaDaneZKont(wIdPlatnik, i_wierszeUbezpieczonych, i_wierszeZDanymiPlatnikow);
                    // PLATN_SPOLKA is removed from the order table before the parameters are
                    // derived and the orders passed on.
                    wZamowieniaZDK.Columns.Remove("PLATN_SPOLKA");

                    // Określanie parametrów dla DaneZKont
                    DataRow[] wWierszeUbezpieczonych;
                    // The last three out arguments are DaneZBazyA1's own fields, so the call fills
                    // them directly. m_zakresUbezpieczonych is replaced again further down.
                    bool wPobierzWszystkichUbezpieczonych = DajParametryDlaDaneZKont(wIdPlatnik, wZamowieniaZDK,
                                                                                     out wWierszeUbezpieczonych,
                                                                                     out DaneZBazyA1.m_zakresUbezpieczonych,
                                                                                     out DaneZBazyA1.m_zakresPlatnika,
                                                                                     out DaneZBazyA1.m_wierszeOkresow);
                    // After DajParametryDlaDaneZKont this selects the single aggregate
                    // insured-scope row it added. That row, not the default order, becomes
                    // m_zakresUbezpieczonych.
                    DataRow[] wDokRozliczeniowe = wZamowieniaZDK.Select("TYP=" + ((int)en_TYP_ZDK.ZakresUbezpieczonych));

                    // A ZUSDRA table anywhere in the input DataSet forces the full account fetch,
                    // whatever the templates say.
                    if (i_wierszeZDanymiPlatnikow.Length > 0
                        && i_wierszeZDanymiPlatnikow[0].Table != null
                        && i_wierszeZDanymiPlatnikow[0].Table.DataSet != null
                        && i_wierszeZDanymiPlatnikow[0].Table.DataSet.Tables.Contains("ZUSDRA"))
                    {
                        wPobierzWszystkichUbezpieczonych = true;
                    }

                    DaneZBazyA1.bSciagajWszystkoZKont = wPobierzWszystkichUbezpieczonych;
                    DaneZBazyA1.m_zakresUbezpieczonych = wDokRozliczeniowe[0];
                    DaneZBazyA1.m_wierszeUbezpieczonych = wWierszeUbezpieczonych;

                    DaneZBazyA1.ZaladujDaneZKont(iConnectionStringA1, Connection);
                    DaneZBazyA1.m_zakresUbezpieczonych = null;
                    DaneZBazyA1.m_wierszeUbezpieczonych = null;
                    DaneZBazyA1.m_zakresPlatnika = null;
                    DaneZBazyA1.m_wierszeOkresow = null;
                }
                }
            }
            finally
            {
                m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "LadujDataSet.DajDanezKont");
            }
            m_log.ZapiszWyjscie();
        }

        /// <param name="i_Id_Pl_DRAMERO"></param>
        /// <param name="i_zamowieniaZDK"></param>
        /// <param name="o_wierszeUbezpieczonych"></param>
        /// <param name="o_zakresUbezpieczonych"></param>
        /// <param name="o_zakresPlatnika"></param>
        /// <param name="o_wierszeOkresow"></param>
        /// <returns></returns>
        private bool DajParametryDlaDaneZKont(string i_Id_Pl_DRAMERO, DataTable i_zamowieniaZDK,
            out DataRow[] o_wierszeUbezpieczonych,
            out DataRow o_zakresUbezpieczonych,
            out DataRow o_zakresPlatnika,
            out DataRow[] o_wierszeOkresow)
        {
            // Turns the per-document ZDK orders into aggregate rows: one insured-scope row, one
            // payer-scope row, one row per distinct insured, and one row per distinct period. It
            // returns true when either scope row ends up with WSZYSCY_UBEZPIECZENI = "1". The
            // per-document orders are then removed, except the default (TYP 0) order, which is
            // returned as o_zakresUbezpieczonych.
            m_log.ZapiszWejscie(i_zamowieniaZDK);
            o_wierszeUbezpieczonych = null;
            o_zakresPlatnika = null;
            o_wierszeOkresow = null;

            Dictionary<string, DataRow> wIndexWierszeUbezpieczonych = new Dictionary<string, DataRow>();
            Dictionary<string, DataRow> wIndexWierszeOkresow = new Dictionary<string, DataRow>();

            // Both scope rows are added before the loop, so they are present in the table the loop
            // walks.
            DataRow wWierszZakresuUbezpieczonych = i_zamowieniaZDK.NewRow();
            wWierszZakresuUbezpieczonych["TYP"] = (int)en_TYP_ZDK.ZakresUbezpieczonych;
            wWierszZakresuUbezpieczonych["ID_PL_DRAMERO"] = i_Id_Pl_DRAMERO;
            i_zamowieniaZDK.Rows.Add(wWierszZakresuUbezpieczonych);

            o_zakresPlatnika = i_zamowieniaZDK.NewRow();
            o_zakresPlatnika["TYP"] = (int)en_TYP_ZDK.ZakresPlatnika;
            o_zakresPlatnika["ID_PL_DRAMERO"] = i_Id_Pl_DRAMERO;
            i_zamowieniaZDK.Rows.Add(o_zakresPlatnika);

            DataRow wDokumentRozliczeniowy = null;

            foreach (DataRow wWiersz in i_zamowieniaZDK.Rows)
            {
                if ((int)wWiersz["TYP"] == (int)en_TYP_ZDK.Ubezpieczony)
                {
                    if (wWiersz["ID_UB_DRAMERO"].ToString() != "")
                    {
                        DataRow wWierszUbezpieczonego;
                        // One insured row per ID_UB_DRAMERO. Through UzupelnijPolaZDK, each
                        // insured order fills only fields still empty, so the first order seen for
                        // an insured decides each field of that insured's row and of the
                        // insured-scope row.
                        if (!wIndexWierszeUbezpieczonych.TryGetValue(wWiersz["ID_UB_DRAMERO"].ToString(), out wWierszUbezpieczonego))
                        {
                            wWierszUbezpieczonego = i_zamowieniaZDK.NewRow();
                            wWierszUbezpieczonego["TYP"] = (int)en_TYP_ZDK.ZakresUbezpieczonego;
                            wWierszUbezpieczonego["ID_PL_DRAMERO"] = wWiersz["ID_PL_DRAMERO"];
                            wWierszUbezpieczonego["ID_UB_DRAMERO"] = wWiersz["ID_UB_DRAMERO"];
                            wIndexWierszeUbezpieczonych.Add(wWiersz["ID_UB_DRAMERO"].ToString(), wWierszUbezpieczonego);
                        }
                        UzupelnijPolaZDK(wWiersz, wWierszUbezpieczonego);
                        UzupelnijPolaZDK(wWiersz, wWierszZakresuUbezpieczonych);
                    }
                }
                else if ((int)wWiersz["TYP"] == (int)en_TYP_ZDK.Platnik)
                {
                    UzupelnijPolaZDK(wWiersz, o_zakresPlatnika);
                }
                else if (wWiersz["TYP"].ToString() == ((int)en_TYP_ZDK.Domyslny).ToString())
                {
                    wDokumentRozliczeniowy = wWiersz;
                }

                // Each KL date adds a period row. With KL_12 = "1", all earlier months of the same
                // year are added too: KL in month 3 adds months 2 and 1, and KL in month 12 adds
                // eleven months. KL_POPRZENI adds its own month.
                object wData = wWiersz["KL"];

                if (wData is DateTime)
                {
                    NowyOkres(wData, wWiersz, wIndexWierszeOkresow, i_zamowieniaZDK);
                    if ("1" == (wWiersz["KL_12"].ToString()))
                    {
                        DateTime wKL = (DateTime)wData;
                        for (DateTime wMMMYYY = wKL.AddMonths(-1); wMMMYYY.Year == wKL.Year; wMMMYYY = wMMMYYY.AddMonths(-1))
                        {
                            NowyOkres(wMMMYYY, wWiersz, wIndexWierszeOkresow, i_zamowieniaZDK);
                        }
                    }
                }
                wData = wWiersz["KL_POPRZENI"];
                if (wData is DateTime)
                {
                    NowyOkres(wData, wWiersz, wIndexWierszeOkresow, i_zamowieniaZDK);
                }
            }

            // The insured and period rows are created during the loop but added only after it, so
            // the loop walks just the rows that were present when it started.
            foreach (DataRow wUbezpieczony in wIndexWierszeUbezpieczonych.Values)
            {
                i_zamowieniaZDK.Rows.Add(wUbezpieczony);
            }
            o_wierszeUbezpieczonych = new DataRow[wIndexWierszeUbezpieczonych.Values.Count];
            wIndexWierszeUbezpieczonych.Values.CopyTo(o_wierszeUbezpieczonych, 0);

            foreach (DataRow wOkres in wIndexWierszeOkresow.Values)
            {
                i_zamowieniaZDK.Rows.Add(wOkres);
            }
            o_wierszeOkresow = new DataRow[wIndexWierszeOkresow.Values.Count];
            wIndexWierszeOkresow.Values.CopyTo(o_wierszeOkresow, 0);

            bool wPobierzWszystkichUbezpieczonych = wWierszZakresuUbezpieczonych["WSZYSCY_UBEZPIECZENI"].ToString() == "1";
            wPobierzWszystkichUbezpieczonych |= o_zakresPlatnika["WSZYSCY_UBEZPIECZENI"].ToString() == "1";
            o_zakresUbezpieczonych = wDokumentRozliczeniowy;

            m_log.ZapiszWyjscie(wPobierzWszystkichUbezpieczonych, o_wierszeUbezpieczonych, o_zakresUbezpieczonych, o_zakresPlatnika, o_wierszeOkresow);
            // The per-document orders are Unchanged after AcceptChanges in
            // DajZamowieniaNaDaneZKont, while the rows added here are Added. Deleting all
            // Unchanged rows, undoing the default order's delete, and accepting again leaves the
            // aggregates plus that default order.
            foreach (DataRow wRow in i_zamowieniaZDK.Select("", "", DataViewRowState.Unchanged))
            {
                wRow.Delete();
            }
            wDokumentRozliczeniowy.RejectChanges();
            i_zamowieniaZDK.AcceptChanges();

            m_log.ZapiszWyjscie(i_zamowieniaZDK);
            return wPobierzWszystkichUbezpieczonych;
        }

        /// <summary>
        /// Creates a detached period row keyed by the period's ToString text, so the same date is
        /// added only once. The caller adds the collected rows to the table.
        /// </summary>
        private void NowyOkres(object okres, DataRow zdkRow, Dictionary<string, DataRow> m_IndexWierszeOkresow, DataTable i_zamowieniaZDK)
        {
            DataRow wWierszOkresu;
            if (!m_IndexWierszeOkresow.TryGetValue(okres.ToString(), out wWierszOkresu))
            {
                wWierszOkresu = i_zamowieniaZDK.NewRow();
                wWierszOkresu["TYP"] = en_TYP_ZDK.Okresy;
                wWierszOkresu["ID_PL_DRAMERO"] = zdkRow["ID_PL_DRAMERO"];
                wWierszOkresu["KL"] = okres;
                m_IndexWierszeOkresow.Add(okres.ToString(), wWierszOkresu);
            }
        }

        /// <param name="i_ID_PL_DRAMERO"></param>
        /// <param name="i_wierszeUbezpieczonych"></param>
        /// <param name="i_wierszeZDanymiPlatnikow"></param>
        /// <returns></returns>
        public DataTable DajZamowieniaNaDaneZKont(string i_ID_PL_DRAMERO, DataRow[] i_wierszeUbezpieczonych,DataRow[] i_wierszeZDanymiPlatnikow)
        {
            // Builds ZDK orders for one payer id in two passes: first the insured rows as TYP 7,
            // then the payer rows as TYP 8. It finishes with a default TYP 0 order. Each order is
            // completed from a dictionary template and dropped when its key repeats an earlier
            // one. m_BazaInfo must already exist, because the field is read here without lazy
            // creation.
            m_log.ZapiszWejscie(i_ID_PL_DRAMERO, i_wierszeUbezpieczonych, i_wierszeZDanymiPlatnikow);
            i_BladUslugiZglosicDoTegoDokumentu = null;

            DataTable wDTZamowienia = m_BazaInfo.StworzObiektBazodanowy("ZDK");
            Dictionary<string, DataRow> wUnikalnoscZamowienia = new Dictionary<string,DataRow>();

            DataRow wRowZDK;
            String[] nKlucz;
            int ubezpieczeniowiPlatnicy;
            String[] nFiltr = { "DOKUMENT", "CECHY", "ZAKRES_WER" };
            DataRow[] wWiersze = null;
            // The first pass starts with wWiersze null and takes the insured rows. The second
            // takes the payer rows, and the loop ends once the payer pass has run.
            do
            {
                if (wWiersze == null)
                {
                    wWiersze = i_wierszeUbezpieczonych;
                    ubezpieczeniowiPlatnicy = (int)en_TYP_ZDK.Ubezpieczony;
                }
                else
                {
                    wWiersze = i_wierszeZDanymiPlatnikow;
                    ubezpieczeniowiPlatnicy = (int)en_TYP_ZDK.Platnik;
                }

                foreach (DataRow wWiersz in wWiersze)
                {
                    wRowZDK = wDTZamowienia.NewRow();
                    char wTypDokKorektyUbezpieczonego = (char)en_CECHY.Domyslny;
                    // The default scope is "Z" with contextual verification and "D" without. Later
                    // rules may override it.
                    char wZakresWeryfikacji = bWeryfikacjaKontekstowa ? (char)en_ZAKRES_WER.Zestaw : (char)en_ZAKRES_WER.DokumentLubBlok;

                    DataRow wWierszDokumentu = DajDokumentNadrzedny(wWiersz);
                    if (i_BladUslugiZglosicDoTegoDokumentu == null)
                    {
                        i_BladUslugiZglosicDoTegoDokumentu = wWierszDokumentu;
                    }
                    String wTypDokumentu = wWierszDokumentu.Table.TableName.Replace("ZUS", "");

                    wRowZDK["TYP_DOK"] = wTypDokumentu;
                    wRowZDK["ID_PL_DRAMERO"] = Narzedzia.PobierzWartoscPola(wWierszDokumentu, "ID_PL_DRAMERO");
                    // Rows whose parent document belongs to another payer id are skipped.
                    if (wRowZDK["ID_PL_DRAMERO"].ToString() != i_ID_PL_DRAMERO)
                    {
                        continue;
                    }

                    if (wWiersz.Table.Columns.Contains("ID_UB_DRAMERO"))
                    {
                        wRowZDK["ID_UB_DRAMERO"] = Narzedzia.PobierzWartoscPola(wWiersz, "ID_UB_DRAMERO");
                    }

                    // For ZUA and ZZA, a string in column V_1_1 starting with "05" switches the
                    // scope to "5", provided IndexOf returns a position above 0.
                    if (wTypDokumentu == "ZUA" || wTypDokumentu == "ZZA")
                    {
                        int wIndexV_1_1 = wWierszDokumentu.Table.Columns.IndexOf("V_1_1");
                        if (wIndexV_1_1 > 0)
                        {
                            object wV_1_1 = wWierszDokumentu[wIndexV_1_1];
                            if (wV_1_1 is String)
                            {
                                if (wV_1_1.ToString().Substring(0, 2) == "05")
                                {
                                    wZakresWeryfikacji = (char)en_ZAKRES_WER.KodTyt_05;
                                }
                            }
                        }
                    }

                    // Okres
                    if (wTypDokumentu == "RSA" || wTypDokumentu == "RZA"
                        || wTypDokumentu == "RPA"
                        || ",DRA2,RCA2,".Contains(wTypDokumentu)
                        )
                    {
                        Object wDeklOkres = Narzedzia.DajOkresDeklaracji(wWierszDokumentu);
                        Object wDeklNumer = Narzedzia.DajNumerDeklaracji(wWierszDokumentu);
                        bool wDeklSamZaSiebie = Narzedzia.DeklaracjaSamZaSiebie(wWierszDokumentu);

                        // A four-character period that parses as a year becomes 1 December of that
                        // year, so "rrrr" declarations cover the whole year.
                        if (wDeklOkres != null && wDeklOkres.ToString().Length == 4)
                        {
                            short wRrrrOkres;
                            if (short.TryParse(wDeklOkres.ToString(), out wRrrrOkres))
                            {
                                wDeklOkres = wRrrrOkres;
                            }
                        }

                        if (wDeklOkres is short)
                        {
                            wDeklOkres = new DateTime((short)wDeklOkres, 12, 1);
                        }

                        // Settlement documents start as first-time, "S" when the payer declares
                        // for itself and "P" otherwise.
                        wTypDokKorektyUbezpieczonego = wDeklSamZaSiebie ? (char)en_CECHY.PierwszorazowySZS : (char)en_CECHY.Pierwszorazowy;

                        // Without contextual verification, RCA, RSA, RZA and RPA use "D" when
                        // repeated blocks are verified and "G" when they are not.
                        if (!bWeryfikacjaKontekstowa)
                        {
                            if (wTypDokumentu == "RCA" || wTypDokumentu == "RSA" || wTypDokumentu == "RZA" || wTypDokumentu == "RPA")
                            {
                                wZakresWeryfikacji = bWeryfikujBlokiPowtarzalne ? (char)en_ZAKRES_WER.DokumentLubBlok : (char)en_ZAKRES_WER.DokumentGlowny;
                            }
                        }

                        // TYP is set only when both the period converts to a date and the number
                        // parses. Otherwise TYP stays DBNull and the order is skipped below, so
                        // such a settlement document adds no order.
                        if (wDeklOkres != DBNull.Value && wDeklNumer != DBNull.Value)
                        {
                            DateTime? wDataDeklOkresu = DateTimeFormat.DajDateTime(wDeklOkres);
                            int wNumerDekl;
                            if (wDataDeklOkresu != null && int.TryParse(wDeklNumer.ToString(), out wNumerDekl))
                            {
                                wRowZDK["TYP"] = ubezpieczeniowiPlatnicy;
                                wRowZDK["KL"] = wDataDeklOkresu.Value;
                                wRowZDK["KL_POPRZENI"] = ((DateTime)wDataDeklOkresu).AddMonths(-1);
                                // When the range lookup maps the declaration number to a different
                                // value, the document counts as a correction: "L" for a
                                // self-declaration, "K" otherwise.
                                int wNumerDeklZakres = m_slowniki.ZakresNumerowDeklaracji(wNumerDekl, wDataDeklOkresu.Value, null);
                                if (wNumerDeklZakres != wNumerDekl)
                                {
                                    wTypDokKorektyUbezpieczonego = wDeklSamZaSiebie ? (char)en_CECHY.KorektaSZS : (char)en_CECHY.Korekta;
                                }
                            }
                        }
                    }
                    else
                    {
                        wRowZDK["TYP"] = ubezpieczeniowiPlatnicy;
                    }
                    if (wRowZDK["TYP"] is System.DBNull)
                        continue;

                    wRowZDK["CECHY"] = wTypDokKorektyUbezpieczonego.ToString();
                    wRowZDK["ZAKRES_WER"] = wZakresWeryfikacji.ToString();

                    // Templates are tried from most to least specific. A non-contextual first-time
                    // RSA without repeated-block checks tries RSA|P|G, then RSA|P|N, then RSA|N|G,
                    // and finally DEFAULT|N|N.
                    DataRow wSzablon;
                    // Wersja 1 - tylko najdokładniejsze pasowanie
                    nKlucz = new String[] { wTypDokumentu, wTypDokKorektyUbezpieczonego.ToString(), wZakresWeryfikacji.ToString() };
                    DataRow[] nSzablon = m_slowniki.PrzeszukajTablice(SLU.enNazwaSlownika.ZakresyDanychZRepliki, nFiltr, nKlucz);
                    if (nSzablon == null)
                    {
                        // Wersja 2 - dokument + cecha + domyślny zakres
                        nKlucz = new String[] { wTypDokumentu, wTypDokKorektyUbezpieczonego.ToString(), ((char)en_ZAKRES_WER.Domyslny).ToString() };
                        nSzablon = m_slowniki.PrzeszukajTablice(SLU.enNazwaSlownika.ZakresyDanychZRepliki, nFiltr, nKlucz);
                        if (nSzablon == null)
                        {
                            // Wersja 3 - dokument + domyślna cecha + zakres
                            nKlucz = new String[] { wTypDokumentu, ((char)en_CECHY.Domyslny).ToString(), wZakresWeryfikacji.ToString() };
                            nSzablon = m_slowniki.PrzeszukajTablice(SLU.enNazwaSlownika.ZakresyDanychZRepliki, nFiltr, nKlucz);
                            if (nSzablon == null)
                            {
                                // Wersja 4 - domyślne
                                nKlucz = new String[] { "DEFAULT", ((char)en_CECHY.Domyslny).ToString(), ((char)en_ZAKRES_WER.Domyslny).ToString() };
                                nSzablon = m_slowniki.PrzeszukajTablice(SLU.enNazwaSlownika.ZakresyDanychZRepliki, nFiltr, nKlucz);
                            }
                        }
                    }
                    if (nSzablon == null)
                    {
                        m_log.ZapiszIRzucWyjatek("Nie znaleziono domyślnego wpisu w słowniku slU_ZakresyDanychZRepliki");
                    }
                    // The chosen key must match exactly one template row, or the load stops with
                    // an exception that names the key.
                    if (nSzablon.Length != 1)
                    {
                        m_log.ZapiszIRzucWyjatek("Znaleziono kilka wpisów w słowniku slU_ZakresyDanychZRepliki: " + nKlucz[0] + "|" + nKlucz[1] + "|" + nKlucz[2]);
                    }
                    wSzablon = nSzablon[0];
                    // The template fills only columns still empty, so TYP, KL, CECHY and the other
                    // values set above win over the template.
                    UzupelnijPolaZDK(wSzablon, wRowZDK);
                    // Orders with the same key as an earlier one are discarded. The duplicate row
                    // was never added, so only the first one stays.
                    String wKluczWiersza = Narzedzia.DajKluczDlaDictionary(wRowZDK);
                    DataRow wWierszZDuplikowanymiDanymi;
                    if (wUnikalnoscZamowienia.TryGetValue(wKluczWiersza, out wWierszZDuplikowanymiDanymi))
                    {
                        wRowZDK.Delete();
                    }
                    else
                    {
                        wDTZamowienia.Rows.Add(wRowZDK);
                        wUnikalnoscZamowienia.Add(wKluczWiersza, wRowZDK);
                    }
                }
            } while (ubezpieczeniowiPlatnicy != (int)en_TYP_ZDK.Platnik);

            // na koniec dodanie zamówienia domyślnego - puste tabele
            nKlucz = new String[] { "DEFAULT", ((char)en_CECHY.Domyslny).ToString(), ((char)en_ZAKRES_WER.Domyslny).ToString() };
            DataRow[] wSzablonX = m_slowniki.PrzeszukajTablice(SLU.enNazwaSlownika.ZakresyDanychZRepliki, nFiltr, nKlucz);
            if (wSzablonX == null)
            {
                m_log.ZapiszIRzucWyjatek("Nie znaleziono domyślnego wpisu w słowniku slU_ZakresyDanychZRepliki");
            }

            DataRow wSzablonXX = wSzablonX[0];

            wRowZDK = wDTZamowienia.NewRow();
            wRowZDK["ID_PL_DRAMERO"] = i_ID_PL_DRAMERO;
            wRowZDK["TYP"] = (int)en_TYP_ZDK.Domyslny;            
            UzupelnijPolaZDK(wSzablonXX, wRowZDK);
            String wKluczWierszaX = Narzedzia.DajKluczDlaDictionary(wRowZDK);
            DataRow wWierszZDuplikowanymiDanymiX;
            if (wUnikalnoscZamowienia.TryGetValue(wKluczWierszaX, out wWierszZDuplikowanymiDanymiX))
            {
                wRowZDK.Delete();
            }
            else
            {
                wDTZamowienia.Rows.Add(wRowZDK);
                wUnikalnoscZamowienia.Add(wKluczWierszaX, wRowZDK);
            }

            // Every order becomes Unchanged. DajParametryDlaDaneZKont depends on this when it
            // deletes the per-document orders.
            wDTZamowienia.AcceptChanges();
            m_log.ZapiszWyjscie(wDTZamowienia);
            return wDTZamowienia;
        }

        /// <summary>
        /// A table name with an underscore, such as "ZUSDRA2_1", points to the main table "ZUSDRA2"
        /// of the same DataSet. A name without one returns null, meaning the table is itself a main
        /// document table.
        /// </summary>
        private DataTable DajTabeleNadrzedna(DataTable i_Table)
        {
            String wTableName = i_Table.TableName;
            string[] wTNS = wTableName.Split('_');
            if (wTNS.Length > 1)
            {
                wTableName = wTNS[0];
                DataSet wDataSet = i_Table.DataSet;
                DataTable wTableNadrzedna = wDataSet.Tables[wTableName];
                return wTableNadrzedna;
            }
            return null;
        }

        /// <summary>
        /// A row of a main table is returned unchanged. A block row must have exactly one parent
        /// row with its GUIDDOKUMENT, or the method throws.
        /// </summary>
        private DataRow DajDokumentNadrzedny(DataRow i_wiersz)
        {
            m_log.ZapiszWejscie(i_wiersz);
            DataRow wWierszDokumentu = i_wiersz;
            DataTable wTableNadrzedna = DajTabeleNadrzedna(i_wiersz.Table);
            if (wTableNadrzedna != null)
            {
                DataRow[] wWiersz = wTableNadrzedna.Select("GUIDDOKUMENT='" + i_wiersz["GUIDDOKUMENT"].ToString() + "'");
                if (wWiersz.Length != 1)
                {
                    m_log.ZapiszIRzucWyjatek("Nie znaleziono wiersza nadrzednwgo");
                }
                wWierszDokumentu = wWiersz[0];
            }
            m_log.ZapiszWyjscie(wWierszDokumentu);
            return wWierszDokumentu;
        }

        /// <summary>
        /// Collects distinct non-null ID_PL_DRAMERO values as NameValueCollection keys, in order of
        /// first appearance; keys that differ only in case count as one. Rows without the column
        /// are ignored, and an empty input gives an empty array.
        /// </summary>
        public string[] IdentyfikujPlatnikow(DataRow[] i_wierszeDanePlatnikow)
        {
            m_log.ZapiszWejscie((object[])i_wierszeDanePlatnikow);
            m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "BazaLadujKEDU.IdentyfikujPlatnikow");
            m_Liczniki.Start(Liczniki.enLicznik.CzasIdentyfikacjiPlatnikow, true);
            string[] wIdentyfikatoryPlatnikow;
            try
            {
                NameValueCollection wIdentyfikatory = new NameValueCollection();
                for (int i = 0; i < i_wierszeDanePlatnikow.Length; i++)
                {
                    DataRow wWiersz = i_wierszeDanePlatnikow[i];
                    if (wWiersz.Table.Columns.Contains("ID_PL_DRAMERO") && wWiersz["ID_PL_DRAMERO"] != DBNull.Value)
                    {
                        wIdentyfikatory[wWiersz["ID_PL_DRAMERO"].ToString()] = "";
                    }
                }
                if (m_log.isDebug())
                {
                    m_log.debug("identyfikatoryPlatnikow: {0}", string.Join(",", wIdentyfikatory.AllKeys));
                }
                wIdentyfikatoryPlatnikow = wIdentyfikatory.AllKeys;
            }
            finally
            {
                m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "BazaLadujKEDU.IdentyfikujPlatnikow");
            }
            return wIdentyfikatoryPlatnikow;
        }

        private void UstawPoleWRow(DataRow i_rowPlatnika, string i_NazwaPola, object i_Wartosc)
        {
            DataColumn wKolumna = null;
            if (i_rowPlatnika.Table.Columns.Contains(i_NazwaPola))
            {
                wKolumna = i_rowPlatnika.Table.Columns[i_NazwaPola];
            }
            else if (i_Wartosc != null && i_Wartosc != DBNull.Value)
            {
                wKolumna = i_rowPlatnika.Table.Columns.Add(i_NazwaPola, i_Wartosc.GetType());
            }
            if (wKolumna != null)
            {
                i_rowPlatnika[wKolumna] = i_Wartosc;
            }
        }

        /// <summary>
        /// The payer id argument is only logged. When PESEL confirmation is on, a non-zero result
        /// from the client becomes a warning attached to the first insured row, or to the first
        /// payer row when there are no insured rows.
        /// </summary>
        public void IdentyfikujUbezpieczonych(string i_IdentyfikatorPlatnika, DataRow[] i_wierszeZDanymiUbezpieczonych, DataRow[] i_wierszeZDanymiPlatnikow)
        {
            if (Ustawienia.WeryfikacjaLokalna)
            {
                return;
            }
            m_log.ZapiszWejscie(i_IdentyfikatorPlatnika, i_wierszeZDanymiUbezpieczonych, i_wierszeZDanymiPlatnikow);
            if (bIdentyfikuj)
            {
                m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "LadujDataSet.IdentyfikujUbezpieczonych");
                m_Liczniki.Start(Liczniki.enLicznik.CzasIdentyfikacjiUbezpieczonych, true);
                try
                {
                    m_log.debug("bPotwierdzPESEL: {0}", bPotwierdzPESEL);
                    if (bPotwierdzPESEL)
                    {
                        m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "LadujDataSet.KlientRUPESEL.PotwierdzPESEL");
                        int wKodBledu = KlientRUPESEL.PotwierdzPESEL(i_wierszeZDanymiUbezpieczonych, i_wierszeZDanymiPlatnikow);
                        if (wKodBledu != 0)
                        {
                            if (i_wierszeZDanymiUbezpieczonych.Length > 0)
                            {
                                DopiszBlad(wKodBledu, i_wierszeZDanymiUbezpieczonych[0]);
                            }
                            else
                            {
                                DopiszBlad(wKodBledu, i_wierszeZDanymiPlatnikow[0]);
                            }
                        }
                        m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "LadujDataSet.KlientRUPESEL.PotwierdzPESEL");
                    }
                }
                finally
                {
                    m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "LadujDataSet.IdentyfikujUbezpieczonych");
                }
                m_log.Zapisz(enTypZdarzenia.Informacja, "Identyfikacja ubezpieczonych ... ok.");
            }
            m_log.ZapiszWyjscie(i_wierszeZDanymiUbezpieczonych, i_wierszeZDanymiPlatnikow);
        }

        /// <summary>
        /// Covers main and block tables alike: every row of a qualifying table is returned, in
        /// table order.
        /// </summary>
        public DataRow[] DajWierszeZDanymiPlatnikow(DataSet iDataSet)
        {
            List<DataRow> wWierszeZDanymiPlatnikow = new List<DataRow>();
            foreach (DataTable wTable in iDataSet.Tables)
            {
                if (wTable.TableName.StartsWith("ZUS"))
                {
                    using (DataTable wTableUtworzonaPusto = BazaInfo.StworzObiektBazodanowy(wTable.TableName))
                    {
                        // Payer rows are those in tables whose database definition has
                        // ID_PL_DRAMERO_STATUS. The same test with ID_UB_DRAMERO_STATUS finds insured
                        // rows.
                        if (wTableUtworzonaPusto.Columns.Contains("ID_PL_DRAMERO_STATUS"))
                        {
                            foreach (DataRow row in wTable.Rows)
                            {
                                wWierszeZDanymiPlatnikow.Add(row);
                            }
                        }
                    }
                }
            }
            return wWierszeZDanymiPlatnikow.ToArray();
        }

        /// <summary>
        /// Same scan as for payers, keyed on ID_UB_DRAMERO_STATUS in the database definition of
        /// each table.
        /// </summary>
        public DataRow[] DajWierszeZDanymiUbezpieczonych(DataSet iDataSet)
        {
            List<DataRow> wWierszWRUS = new List<DataRow>();
            foreach (DataTable wTable in iDataSet.Tables)
            {
                if (wTable.TableName.StartsWith("ZUS"))
                {
                    using (DataTable wTableUtworzonaPusto = BazaInfo.StworzObiektBazodanowy(wTable.TableName))
                    {
                        if (wTableUtworzonaPusto.Columns.Contains("ID_UB_DRAMERO_STATUS"))
                        {
                            foreach (DataRow row in wTable.Rows)
                            {
                                wWierszWRUS.Add(row);
                            }
                        }
                    }
                }
            }
            return wWierszWRUS.ToArray();
        }
        
        /// <summary>
        /// Dokumenty: ZUSDRA | ZUSDRA2 | ZUSRCA | ZUSRCA2 |  ZUSRSA | ZUSRZA | ZUSRPA
        /// </summary>
        /// <param name="iDataSet"></param>
        /// <returns></returns>
        public DataRow[] DajWierszeZDokumentamiRozliczeniowymi(DataSet iDataSet)
        {
            // Only main tables, those without an underscore, are taken. StartsWith matches by
            // prefix, so "ZUSDRA2" already passes the "ZUSDRA" test.
            List<DataRow> wWierszeZDokumentamRozliczeniowymi = new List<DataRow>();
            foreach (DataTable wTable in iDataSet.Tables)
            {                  
                if (     wTable.TableName.StartsWith("ZUSDRA")
                      || wTable.TableName.StartsWith("ZUSRCA")  
                      || wTable.TableName.StartsWith("ZUSRZA")  
                      || wTable.TableName.StartsWith("ZUSRSA")  
                      || wTable.TableName.StartsWith("ZUSRPA")
                      || wTable.TableName.StartsWith("ZUSDRA2")
                      || wTable.TableName.StartsWith("ZUSRCA2")
                   )
                    {
                    String wNazwaTabeli = wTable.TableName;
                    if (wNazwaTabeli.IndexOf("_") < 0)
                    {
                        foreach (DataRow row in wTable.Rows)
                        {
                            wWierszeZDokumentamRozliczeniowymi.Add(row);
                        }
                    }
                }
            }
            return wWierszeZDokumentamRozliczeniowymi.ToArray();
        }

        /// <summary>
        /// Builds K_ZAMOWIENIE queue orders from every row of every ZUS table. One key dictionary
        /// is shared across all tables, so an order requested by several documents is added only
        /// once.
        /// </summary>
        public DataTable DajZamowieniaNaDokumentyZKolejki(DataSet iDataSet)
        {
            m_log.ZapiszWejscie(iDataSet);
            i_BladUslugiZglosicDoTegoDokumentu = null;
            DataTable wDTZamowienia = BazaInfo.StworzObiektBazodanowy("K_ZAMOWIENIE");
                        
            Dictionary<string, int> wUnikalnoscZamowienia = new Dictionary<string, int>();

            i_BladUslugiZglosicDoTegoDokumentu = null;
            foreach (DataTable wTable in iDataSet.Tables)
            {
                if (wTable.TableName.StartsWith("ZUS"))
                {
                    using (DataTable wTableUtworzonaPusto = BazaInfo.StworzObiektBazodanowy(wTable.TableName))
                    {
                        foreach (DataRow row in wTable.Rows)
                        {
                            DodajZamowienie(row, wDTZamowienia, wUnikalnoscZamowienia);
                            if (i_BladUslugiZglosicDoTegoDokumentu == null && row.Table.Columns.Contains("ID_DOKUMENTU"))
                            {
                                i_BladUslugiZglosicDoTegoDokumentu = row;
                            }
                        }
                    }
                }
            }
            m_log.ZapiszWyjscie(wDTZamowienia);
            return wDTZamowienia;
        }

        /// <param name="i_rowDok"></param>
        /// <param name="i_dtZamowienia"></param>
        /// <param name="i_unikalnoscZamowienia"></param>
        private void DodajZamowienie(DataRow i_rowDok, DataTable i_dtZamowienia, Dictionary<string, int> i_unikalnoscZamowienia)
        {
            // Turns one document row into zero or more queue orders. The document name drops "ZUS"
            // and any block suffix, so "ZUSRCA_III" becomes "RCA". Tables outside the accepted set
            // return early; the main RCA, RSA, RZA and RPA tables are also let through when
            // bWeryfikujBlokiPowtarzalne is false. The comma-list tests are substring checks.
            String wNazwaTabeli = i_rowDok.Table.TableName;
            String wNazwaDokumentuXMLPierwszy = wNazwaTabeli.Replace("ZUS", "");
            int wZnakPodkreslenia = wNazwaDokumentuXMLPierwszy.IndexOf("_");
            if(wZnakPodkreslenia>0)
            {
                wNazwaDokumentuXMLPierwszy = wNazwaDokumentuXMLPierwszy.Remove(wZnakPodkreslenia);
            }

            DataRow wRowZam = i_dtZamowienia.NewRow();

            if (wNazwaTabeli != "ZUSIWA" &&
                wNazwaTabeli != "ZUSZSWA" &&
                wNazwaTabeli != "ZUSZWUA" &&
                wNazwaTabeli != "ZUSZWPA" &&
                wNazwaTabeli != "ZUSRCA_III" &&
                wNazwaTabeli != "ZUSRSA_III" &&
                wNazwaTabeli != "ZUSRZA_III" &&
                wNazwaTabeli != "ZUSDRA" &&
                wNazwaTabeli != "ZUSZUA" &&
                wNazwaTabeli != "ZUSZZA" &&
                !",ZUSDRA2,ZUSRCA2,ZUSOSW,ZUSRPA_III,ZUSRIA,".Contains(wNazwaTabeli)
                )
            {
                Boolean wWyjscieZMetody = true;
                if (!m_bWeryfikujBlokiPowtarzalne)
                {
                    if (wNazwaTabeli == "ZUSRCA" || wNazwaTabeli == "ZUSRSA" || wNazwaTabeli == "ZUSRZA" || wNazwaTabeli == "ZUSRPA")
                    {
                        wWyjscieZMetody = false;
                    }
                }
                if (wWyjscieZMetody)
                {
                    return;
                }
            }

            // Orders start as registration orders (TYP 1). Settlement branches below change this
            // to TYP 2.
            wRowZam["TYP"] = en_TYP_ZDK.Zgloszeniowy;
            Object wIdPlUbezpieczony;

            // A non-empty payer id is required. Only the block III tables may lack the column,
            // because their branch takes the payer from the parent document.
            if (i_rowDok.Table.Columns.Contains("ID_PL_DRAMERO"))
            {
                wIdPlUbezpieczony = i_rowDok["ID_PL_DRAMERO"];
                if (wIdPlUbezpieczony.ToString() == "")
                {
                    return;
                }
                wRowZam["ID_PL_DRAMERO"] = wIdPlUbezpieczony;
            }
            else if (wNazwaTabeli != "ZUSRCA_III" && wNazwaTabeli != "ZUSRZA_III" && wNazwaTabeli != "ZUSRSA_III" && wNazwaTabeli != "ZUSRPA_III")
            {
                return;
            }
            // A non-empty insured id is required except for DRA, DRA2 and RCA2, which order
            // payer-level data.
            if (i_rowDok.Table.Columns.Contains("ID_UB_DRAMERO"))
            {
                wIdPlUbezpieczony = i_rowDok["ID_UB_DRAMERO"];
                if (!",ZUSDRA,ZUSDRA2,ZUSRCA2,".Contains(wNazwaTabeli) && wIdPlUbezpieczony.ToString() == "")
                {
                    return;
                }
                wRowZam["ID_UB_DRAMERO"] = wIdPlUbezpieczony;
            }

            // The insured id is captured here because several branches below clear ID_UB_DRAMERO and
            // later need the original value.
            Object wIdUbezpieczony = wRowZam["ID_UB_DRAMERO"];

            wRowZam["TYP_DOK"] = wNazwaDokumentuXMLPierwszy;
            String wKlucz = StworzKluczZamowienia(wRowZam);

            bool wTandemOSW = wNazwaDokumentuXMLPierwszy == "OSW";
            bool wTandemRIA = wNazwaDokumentuXMLPierwszy == "RIA";
            bool wTandemAUAZZA = wNazwaDokumentuXMLPierwszy == "ZWUA";
            bool wTandemREJ = wNazwaDokumentuXMLPierwszy == "ZUA";
            bool wTandemWYR = wNazwaDokumentuXMLPierwszy == "ZZA";

            // OSW orders itself and RIA.
            if (wTandemOSW)
            {
                CzyDodacZamowienie(wKlucz, wRowZam, i_unikalnoscZamowienia);
                DataRow wRowZam2 = i_dtZamowienia.NewRow();
                wRowZam2.ItemArray = wRowZam.ItemArray;
                wRowZam2["TYP_DOK"] = "RIA";
                wKlucz = StworzKluczZamowienia(wRowZam2);
                CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                return;
            }

            // RIA orders itself, ZWUA, ZUA, and OSW without an insured id.
            if (wTandemRIA)
            {
                CzyDodacZamowienie(wKlucz, wRowZam, i_unikalnoscZamowienia);
                DataRow wRowZam2 = i_dtZamowienia.NewRow();
                wRowZam2.ItemArray = wRowZam.ItemArray;
                wRowZam2["TYP_DOK"] = "ZWUA";
                wKlucz = StworzKluczZamowienia(wRowZam2);
                CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                wRowZam2 = i_dtZamowienia.NewRow();
                wRowZam2.ItemArray = wRowZam.ItemArray;
                wRowZam2["TYP_DOK"] = "ZUA";
                wKlucz = StworzKluczZamowienia(wRowZam2);
                CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                wRowZam2 = i_dtZamowienia.NewRow();
                wRowZam2.ItemArray = wRowZam.ItemArray;
                wRowZam2["TYP_DOK"] = "OSW";
                wRowZam2["ID_UB_DRAMERO"] = DBNull.Value;
                wKlucz = StworzKluczZamowienia(wRowZam2);
                CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                return;
            }

            // ZWUA, ZUA and ZZA each order themselves, ZUA and ZZA; the key dictionary drops the
            // repeat of the document's own type. ZWUA also orders ZCNA when I_1 is filled, plus
            // RIA and OSW without an insured id. ZUA and ZZA also order ZWUA.
            if (wTandemAUAZZA || wTandemREJ || wTandemWYR)
            {
                CzyDodacZamowienie(wKlucz, wRowZam, i_unikalnoscZamowienia);
                DataRow wRowZam2 = i_dtZamowienia.NewRow();
                wRowZam2.ItemArray = wRowZam.ItemArray;
                wRowZam2["TYP_DOK"] = "ZUA";
                wKlucz = StworzKluczZamowienia(wRowZam2);
                CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                wRowZam2 = i_dtZamowienia.NewRow();
                wRowZam2.ItemArray = wRowZam.ItemArray;
                wRowZam2["TYP_DOK"] = "ZZA";
                wKlucz = StworzKluczZamowienia(wRowZam2);
                CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);

                if (wTandemAUAZZA)
                {
                    if (i_rowDok.Table.Columns.Contains("I_1") && i_rowDok["I_1"].ToString() != "")
                    {
                        wRowZam2 = i_dtZamowienia.NewRow();
                        wRowZam2.ItemArray = wRowZam.ItemArray;
                        wRowZam2["TYP_DOK"] = "ZCNA";
                        wKlucz = StworzKluczZamowienia(wRowZam2);
                        CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                    }

                    wRowZam2 = i_dtZamowienia.NewRow();
                    wRowZam2.ItemArray = wRowZam.ItemArray;
                    wRowZam2["TYP_DOK"] = "RIA";
                    wKlucz = StworzKluczZamowienia(wRowZam2);
                    CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                    wRowZam2 = i_dtZamowienia.NewRow();
                    wRowZam2.ItemArray = wRowZam.ItemArray;
                    wRowZam2["TYP_DOK"] = "OSW";
                    wRowZam2["ID_UB_DRAMERO"] = DBNull.Value;
                    wKlucz = StworzKluczZamowienia(wRowZam2);
                    CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                }

                if (wTandemWYR || wTandemREJ)
                {
                    wRowZam2 = i_dtZamowienia.NewRow();
                    wRowZam2.ItemArray = wRowZam.ItemArray;
                    wRowZam2["TYP_DOK"] = "ZWUA";
                    wKlucz = StworzKluczZamowienia(wRowZam2);
                    CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                }

                return;
            }

            // For ZWPA, the date in IV_1 selects the insured of this payer whose UBEZP_PODLEGANIE
            // entry covers that day (DATAOD on or before it, DATADO on or after it or null). Each
            // gets a ZWUA order. A missing date or a payer id that does not parse as long gives no
            // order.
            if (wNazwaTabeli == "ZUSZWPA")
            {
                if (i_rowDok.Table.Columns.Contains("IV_1"))
                {
                    Object wDataOd = DateTimeFormat.DajDateTime(i_rowDok["IV_1"]);
                    if (wDataOd == null)
                    {
                        return;
                    }
                    DateTime wData = (DateTime)wDataOd;
                    long wIdPlDramero;
                    if (!long.TryParse(wRowZam["ID_PL_DRAMERO"].ToString(), out wIdPlDramero))
                    {
                        return;
                    }
                    string wZapytanie = "SELECT DISTINCT ID_UB_DRAMERO " +
                        " FROM UBEZP_PODLEGANIE WHERE ID_PL_DRAMERO =" + wIdPlDramero.ToString() +
                        "  AND DATAOD <= DateTime('" + wData.ToString("yyyy-MM-dd") + "') AND (DATADO >= DateTime('" + wData.ToString("yyyy-MM-dd") + "') OR DATADO IS NULL)";
                    DataTable wTableUbezpiecz = new DataTable();
                    using (DbDataAdapter wAdapter = BazaObiekty.CreateDataAdapter(wZapytanie, Connection))
                    {
                        wAdapter.Fill(wTableUbezpiecz);
                    }
                    foreach (DataRow wRow2 in wTableUbezpiecz.Rows)
                    {
                        DataRow wRowZam2 = i_dtZamowienia.NewRow();
                        wRowZam2.ItemArray = wRowZam.ItemArray;
                        wRowZam2["TYP_DOK"] = "ZWUA";
                        wRowZam2["ID_UB_DRAMERO"] = wRow2["ID_UB_DRAMERO"];
                        wKlucz = StworzKluczZamowienia(wRowZam2);
                        CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                    }
                }
            }
            else if (wNazwaTabeli == "ZUSRCA_III" || wNazwaTabeli == "ZUSRZA_III" || wNazwaTabeli == "ZUSRSA_III" || wNazwaTabeli == "ZUSRPA_III")
            {
                DataSet wDSet = i_rowDok.Table.DataSet;
                DataTable wDTableRodzNadrz = wDSet.Tables["ZUS" + wNazwaDokumentuXMLPierwszy]; // ZUSRCA, ZUSRZA
                String wFiltrIVx2 = "GUIDDOKUMENT='" + i_rowDok["GUIDDOKUMENT"].ToString() + "'";
                DataRow[] wWierszeIV_x = wDTableRodzNadrz.Select(wFiltrIVx2);
                if (wDTableRodzNadrz.Columns.Contains("ID_PL_DRAMERO") == false)
                {
                    return;
                }
                Object wIdPlatnik = wWierszeIV_x[0]["ID_PL_DRAMERO"];
                if (wIdPlatnik.ToString() == "")
                {
                    return;
                }
                wRowZam["ID_PL_DRAMERO"] = wIdPlatnik;
                DataRow wWiersz2 = i_dtZamowienia.NewRow();
                wWiersz2.ItemArray = wRowZam.ItemArray;
                wWiersz2["TYP_DOK"] = "ZWUA";
                wWiersz2["ID_UB_DRAMERO"] = DBNull.Value;
                wKlucz = StworzKluczZamowienia(wWiersz2);
                CzyDodacZamowienie(wKlucz, wWiersz2, i_unikalnoscZamowienia);

                wWiersz2 = i_dtZamowienia.NewRow();
                wWiersz2.ItemArray = wRowZam.ItemArray;
                wWiersz2["TYP_DOK"] = "ZUA";
                wKlucz = StworzKluczZamowienia(wWiersz2);
                CzyDodacZamowienie(wKlucz, wWiersz2, i_unikalnoscZamowienia);

                wWiersz2 = i_dtZamowienia.NewRow();
                wWiersz2.ItemArray = wRowZam.ItemArray;
                wWiersz2["TYP_DOK"] = "ZZA";
                wKlucz = StworzKluczZamowienia(wWiersz2);
                CzyDodacZamowienie(wKlucz, wWiersz2, i_unikalnoscZamowienia);

                wRowZam["ID_UB_DRAMERO"] = DBNull.Value;
                wRowZam["TYP_DOK"] = DBNull.Value;
                wRowZam["TYP"] = en_TYP_ZDK.Rozliczeniowy;
                Object wDeklOkres = DateTimeFormat.DajDateTime(wWierszeIV_x[0]["I_1_2"]);
                if (wDeklOkres == null)
                {
                    return;
                }
                DateTime wData = (DateTime)wDeklOkres;
                wRowZam["OKRES"] = wData.ToString("yyyy-MM-dd");
                wKlucz = StworzKluczZamowienia(wRowZam);
                CzyDodacZamowienie(wKlucz, wRowZam, i_unikalnoscZamowienia);

                wWiersz2 = i_dtZamowienia.NewRow();
                wWiersz2.ItemArray = wRowZam.ItemArray;
                wData = ((DateTime)wDeklOkres).AddMonths(-1);
                wWiersz2["OKRES"] = wData.ToString("yyyy-MM-dd");
                wKlucz = StworzKluczZamowienia(wWiersz2);
                CzyDodacZamowienie(wKlucz, wWiersz2, i_unikalnoscZamowienia);
            }
            else if (wNazwaTabeli == "ZUSRCA" || wNazwaTabeli == "ZUSRZA" || wNazwaTabeli == "ZUSRSA" || wNazwaTabeli == "ZUSRPA")
            {
                wRowZam["TYP_DOK"] = "DRA";
                wRowZam["ID_UB_DRAMERO"] = DBNull.Value;
                wRowZam["TYP"] = en_TYP_ZDK.Rozliczeniowy;

                Object wDeklOkres = DateTimeFormat.DajDateTime(i_rowDok["I_1_2"]);
                if (wDeklOkres == null)
                {
                    return;
                }
                DateTime wData = (DateTime)wDeklOkres;
                wRowZam["OKRES"] = wData.ToString("yyyy-MM-dd");
                wKlucz = StworzKluczZamowienia(wRowZam);
                CzyDodacZamowienie(wKlucz, wRowZam, i_unikalnoscZamowienia);

                DataRow wWiersz2 = i_dtZamowienia.NewRow();
                wWiersz2.ItemArray = wRowZam.ItemArray;
                wData = ((DateTime)wDeklOkres).AddMonths(-1);
                wWiersz2["OKRES"] = wData.ToString("yyyy-MM-dd");
                wKlucz = StworzKluczZamowienia(wWiersz2);
                CzyDodacZamowienie(wKlucz, wWiersz2, i_unikalnoscZamowienia);
            }
            else if (",ZUSDRA,ZUSDRA2,ZUSRCA2,".Contains(wNazwaTabeli))
            {
                bool wKorekta = false;

                wRowZam["TYP_DOK"] = DBNull.Value;
                Object wDeklOkres = null;
                wRowZam["ID_UB_DRAMERO"] = DBNull.Value;
                
                wRowZam["TYP"] = en_TYP_ZDK.Rozliczeniowy;

                if (i_rowDok.Table.Columns.Contains("I_2_2"))
                {
                    wDeklOkres = DateTimeFormat.DajDateTime(i_rowDok["I_2_2"]); // Okres jest w formacie rrrr-MM
                }
                if (i_rowDok.Table.Columns.Contains("I_2"))
                {
                    wDeklOkres = i_rowDok["I_2"]; // Okres jest w formacie rrrr
                    wKorekta = true;
                    if (wDeklOkres != null)
                    {
                        wDeklOkres = DateTimeFormat.DajDateTime(wDeklOkres.ToString() + DateTime.Now.ToString("-MM-dd"));
                    }
                }

                if (wDeklOkres == null)
                {
                    return;
                }
                DateTime wData = (DateTime)wDeklOkres;
                wRowZam["OKRES"] = wData.ToString("yyyy-MM-dd");
                wKlucz = StworzKluczZamowienia(wRowZam);
                CzyDodacZamowienie(wKlucz, wRowZam, i_unikalnoscZamowienia);

                {
                    DataRow wWiersz2 = i_dtZamowienia.NewRow();
                    wWiersz2.ItemArray = wRowZam.ItemArray;
                    wWiersz2["TYP_DOK"] = "DRA2";
                    wKlucz = StworzKluczZamowienia(wWiersz2);
                    CzyDodacZamowienie(wKlucz, wWiersz2, i_unikalnoscZamowienia);

                    wWiersz2 = i_dtZamowienia.NewRow();
                    wWiersz2.ItemArray = wRowZam.ItemArray;
                    wWiersz2["TYP_DOK"] = "RCA2";
                    wKlucz = StworzKluczZamowienia(wWiersz2);
                    CzyDodacZamowienie(wKlucz, wWiersz2, i_unikalnoscZamowienia);

                    wWiersz2 = i_dtZamowienia.NewRow();
                    wWiersz2.ItemArray = wRowZam.ItemArray;
                    wData = ((DateTime)wDeklOkres).AddMonths(-1);
                    wWiersz2["OKRES"] = wData.ToString("yyyy-MM-dd");
                    wKlucz = StworzKluczZamowienia(wWiersz2);
                    CzyDodacZamowienie(wKlucz, wWiersz2, i_unikalnoscZamowienia);
                }

                // Corrections and self-declarations also order ZUA and ZZA for the period, both as
                // settlement and as registration orders; the registration ones carry the insured
                // id captured earlier. The two ZWUA orders are added only when the row is not a
                // correction.
                if (wKorekta || Narzedzia.DeklaracjaSamZaSiebie(i_rowDok))
                {
                    DataRow wRowZam2 = i_dtZamowienia.NewRow();
                    wRowZam2.ItemArray = wRowZam.ItemArray;
                    wRowZam2["ID_UB_DRAMERO"] = DBNull.Value;
                    wRowZam2["TYP_DOK"] = "ZWUA";
                    wKlucz = StworzKluczZamowienia(wRowZam2);
                    if (wKorekta == false)
                    {
                        CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                    }

                    wRowZam2 = i_dtZamowienia.NewRow();
                    wRowZam2.ItemArray = wRowZam.ItemArray;
                    wRowZam2["TYP_DOK"] = "ZUA";
                    wKlucz = StworzKluczZamowienia(wRowZam2);
                    CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);

                    wRowZam2 = i_dtZamowienia.NewRow();
                    wRowZam2.ItemArray = wRowZam.ItemArray;
                    wRowZam2["TYP_DOK"] = "ZZA";
                    wKlucz = StworzKluczZamowienia(wRowZam2);
                    CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);

                    wRowZam2 = i_dtZamowienia.NewRow();
                    wRowZam2.ItemArray = wRowZam.ItemArray;
                    wRowZam2["TYP"] = en_TYP_ZDK.Zgloszeniowy;
                    wRowZam2["ID_UB_DRAMERO"] = DBNull.Value;
                    wRowZam2["TYP_DOK"] = "ZWUA";
                    wKlucz = StworzKluczZamowienia(wRowZam2);
                    if (wKorekta == false)
                    {
                        CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                    }

                    wRowZam2 = i_dtZamowienia.NewRow();
                    wRowZam2.ItemArray = wRowZam.ItemArray;
                    wRowZam2["TYP"] = en_TYP_ZDK.Zgloszeniowy;
                    wRowZam2["TYP_DOK"] = "ZUA";
                    wRowZam2["ID_UB_DRAMERO"] = wIdUbezpieczony;
                    wKlucz = StworzKluczZamowienia(wRowZam2);
                    CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);

                    wRowZam2 = i_dtZamowienia.NewRow();
                    wRowZam2.ItemArray = wRowZam.ItemArray;
                    wRowZam2["TYP"] = en_TYP_ZDK.Zgloszeniowy;
                    wRowZam2["TYP_DOK"] = "ZZA";
                    wRowZam2["ID_UB_DRAMERO"] = wIdUbezpieczony;
                    wKlucz = StworzKluczZamowienia(wRowZam2);
                    CzyDodacZamowienie(wKlucz, wRowZam2, i_unikalnoscZamowienia);
                }
            }
            else if (",ZUSOSW,".Contains(wNazwaTabeli))
            {
                return;
            }
            else
            {
                // Any other accepted table gets a single registration order for its own document
                // type.
                CzyDodacZamowienie(wKlucz, wRowZam, i_unikalnoscZamowienia);
            }

        }

        /// <param name="rowZamowienie"></param>
        /// <returns></returns>
        private string StworzKluczZamowienia(DataRow rowZamowienie)
        {
            // The key joins TYP, TYP_DOK, ID_PL_DRAMERO, ID_UB_DRAMERO and OKRES with underscores. An
            // empty or DBNull value leaves an empty segment, so "1_ZUA_123__" is a registration
            // order without an insured id or period.
            String wKlucz = rowZamowienie["TYP"].ToString() + "_" +
                            rowZamowienie["TYP_DOK"].ToString() + "_" +
                            rowZamowienie["ID_PL_DRAMERO"].ToString() + "_" +
                            rowZamowienie["ID_UB_DRAMERO"].ToString() + "_" +
                            rowZamowienie["OKRES"].ToString();
            return wKlucz;
        }

        /// <param name="klucz"></param>
        /// <param name="rowZamowienie"></param>
        /// <param name="i_unikalnoscZamowienia"></param>
        /// <returns></returns>
        private Boolean CzyDodacZamowienie(string klucz, DataRow rowZamowienie, Dictionary<string,int> i_unikalnoscZamowienia)
        {
            // Adds the row to its table only when the key is new and returns whether it was added.
            // Later rows with the same key are left detached.
            int wIndex;
            if ( i_unikalnoscZamowienia.TryGetValue(klucz, out wIndex) )
            {
                return false;
            }
            i_unikalnoscZamowienia.Add(klucz, 0);
            rowZamowienie.Table.Rows.Add(rowZamowienie);
            return true;
        }

        /// <param name="i_kodBledu"></param>
        /// <param name="i_wiersz"></param>
        private void DopiszBlad(int i_kodBledu, DataRow i_wiersz)
        {
            // Records one warning with the given code at block 1, field 1. ID_DOKUMENTU is read
            // from the row when present and must parse as int; otherwise it stays 0. The error is
            // written and saved at once through a new data source on Connection.
            BledyWeryfikacji wIdentBlad = new BledyWeryfikacji();

            Guid wGuidKEDU = GuidKEDU;
            int wIds_Dokument = 0;
            int wIds_Blok = -1;
            int wBlok = 1;
            int wPole = 1;

            if (i_wiersz != null && i_wiersz.Table.Columns.Contains("ID_DOKUMENTU"))
            {
                wIds_Dokument = int.Parse(i_wiersz["ID_DOKUMENTU"].ToString());
            }

            enStatusWeryfikacji wErrorStatus = enStatusWeryfikacji.OSTRZEZENIE;
            BladWeryfikacji wNowyBlad = new BladWeryfikacji(wGuidKEDU, wIds_Dokument, wIds_Blok, i_kodBledu, wErrorStatus, wBlok, wPole, -1, 0);
            BladWeryfikacjiMiejsce wNowyBladMiejsce = new BladWeryfikacjiMiejsce(wIds_Dokument, wIds_Blok, 0, wBlok, wPole, -1);
            wNowyBlad.MiejscaBledow.Add(wNowyBladMiejsce);
            wIdentBlad.Dodaj(wNowyBlad);

            ZrodloDanych nZd = new ZrodloDanych(Connection);
            nZd.GuidKEDU = GuidKEDU;
            nZd.DopiszBlad(wNowyBlad);
            nZd.ZapiszZmiany();
        }

        /// <summary>
        /// Płatnik nadsyła zdublowany numer dokumentu - blokada
        /// </summary>
        public void SprawdzUnikalnoscIdDokumentu(DataSet iDataSet)
        {
            // Only main tables, those without an underscore, are checked. One dictionary covers
            // all of them, so ZUSDRA and ZUSRCA both using ID_DOKUMENTU "1" also stops the load.
            // Each failure is raised as a schema validation exception.
            Dictionary<string, long> nSprawdzUnikalnoscIdDokumentu = new Dictionary<string, long>();
            foreach (DataTable wTable in iDataSet.Tables)
            {
                if (wTable.TableName.StartsWith("ZUS"))
                {
                    String wNazwaTabeli = wTable.TableName;
                    if (wNazwaTabeli.IndexOf("_") < 0)
                    {
                        foreach (DataRow row in wTable.Rows)
                        {
                            if (row.Table.Columns.Contains("ID_DOKUMENTU") == false)
                            {
                                throw new XmlSchemaValidationException("Brak atrybutu ID_DOKUMENTU");                                
                            }
                            string wIdDok = row["ID_DOKUMENTU"].ToString();
                            if (wIdDok.Trim() == "")                                
                            {
                                throw new XmlSchemaValidationException("Niewypełniony atrybut ID_DOKUMENTU");                                
                            }
                                      
                            long nIdDokDummy;
                            if (nSprawdzUnikalnoscIdDokumentu.TryGetValue(wIdDok, out nIdDokDummy))
                            {
                                throw new XmlSchemaValidationException("Atrybut ID_DOKUMENTU nie jest unikalny w ramach KEDU");
                            }
                            else
                            {
                                nSprawdzUnikalnoscIdDokumentu.Add(wIdDok, 1);
                            }
                        }
                    }
                }
            }
        }

        public void SprawdzCiagloscIdBloku(DataSet iDataSet)
        {
            foreach (DataTable wTable in iDataSet.Tables)
            {
                if (wTable.TableName.StartsWith("ZUS"))
                {
                    String wNazwaTabeli = wTable.TableName;
                    if (wNazwaTabeli.IndexOf("_") > 0) // blok powtarzalny
                    {
                        foreach (DataRow row in wTable.Rows)
                        {
                            Dictionary<string, Int64> nSprawdzCiaglosscIdBloku = new Dictionary<string, Int64>();
                        }
                    }
                }
            }
        }

        /// <param name="i_zdkSrc"></param>
        /// <param name="i_zdkDst"></param>
        public void UzupelnijPolaZDK(DataRow i_zdkSrc, DataRow i_zdkDst)
        {
            // Copies a value only into destination columns that are still DBNull and exist in the
            // source. Repeated calls on one destination therefore keep the first value supplied
            // for each column.
            foreach (DataColumn wColumn in i_zdkDst.Table.Columns)
            {
                if ( i_zdkSrc.Table.Columns.Contains(wColumn.ColumnName) && i_zdkDst[wColumn] is DBNull )
                {
                    i_zdkDst[wColumn] = i_zdkSrc[wColumn.ColumnName];
                }
            }
        }

        /// <summary>
        /// For each named table, inserts one BLAD row with code '60008102' and class 'K' per
        /// document of that table, found through DOKUMENT by GUIDDOKUMENT; GUIDBLAD reuses the
        /// document's GUID. Matching MIEJSCE rows follow only when the first insert affected rows.
        /// TYP is the enTypDokumentu value of the name without "ZUS", and 0 when TryParse fails.
        /// </summary>
        private void WstawBledyNieobslugiwanejWersjiDokumentu(string[] dokumenty, DbCommand command)
        {
            foreach (var dok in dokumenty)
            {
                string sql = "INSERT INTO BLAD (GUIDBLAD, GUIDKEDU, GUIDDOKUMENT, ID_MIEJSCA, ID_DOKUMENTU, KOD, KLASA, OPIS, BLOK,POLE,SEGMENT,ID_BLOKU)";
                sql += "SELECT D.GUIDDOKUMENT, GUIDKEDU, D.GUIDDOKUMENT, -1, DOK.ID_DOKUMENTU, '60008102', 'K', 'Nieobsługiwana wersja dokumentu',1,1,0,-1 FROM DOKUMENT D," + dok + " DOK WHERE D.GUIDDOKUMENT = DOK.GUIDDOKUMENT";
                command.CommandText = sql;
                int updatedRows = command.ExecuteNonQuery();

                if (updatedRows > 0)
                {
                    enTypDokumentu result;
                    Enum.TryParse<enTypDokumentu>(dok.Replace("ZUS", ""), out result);
                    sql = "INSERT INTO MIEJSCE (GUIDMIEJSCE, GUIDBLAD, ID_OBIEKTU, TYP, BLOK, POLE, SEGMENT,ID_BLOKU) SELECT B.GUIDBLAD, B.GUIDBLAD, B.ID_DOKUMENTU, '"+(int)result+"',B.BLOK, B.POLE, B.SEGMENT,B.ID_BLOKU FROM BLAD B," + dok + " DOK WHERE B.GUIDBLAD = DOK.GUIDDOKUMENT AND B.KOD = '60008102'";
                    command.CommandText = sql;
                    updatedRows = command.ExecuteNonQuery();
                }
            }
        }
    }
}
