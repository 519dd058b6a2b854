/*
 * Verifies a KEDU document, or a data set holding one, inside a working database and returns the
 * verification errors or the KEDU with its results. Each public entry point opens a new connection
 * from BazaObiekty and creates the database. It then loads the input, through ParsujKEDU for KEDU
 * streams or through BazaWczytajDataset for data sets, and gets back a Guid for the loaded KEDU,
 * which Weryfikuj(Guid) checks and the writers then turn into output. Weryfikuj runs documents and
 * blocks through WeryfikujDokument and, optionally, WyliczDokumenty, folds their statuses into
 * document and whole-KEDU statuses, and may finish with cross verification. The helper objects are
 * lazily created and reused across calls, all of them working on the shared Connection field. The
 * thread culture is switched to Polish for each run and restored afterwards.
 */
using System;
using System.Text;
using SYVAFEN.BAZA;
using System.Data.Common;
using SYVAFEN.ZRODLODANYCH;
using SYVAFEN.BAZAINFO;
using System.IO;
using System.Diagnostics;
using SYVAFEN.LOGOWANIE;
using System.Threading;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.WRF.INTERFEJSY;
using System.Data;
using SYVAFEN.WERYFIKACJASKROSNA;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.WYLICZDOKUMENTY;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.WERYFIKUJDOKUMENT;
using SYVAFEN.REGWER;
using SYVAFEN.WRFCOM;
using SYVAFEN.BAZA2KEDU;
using SYVAFEN.TKL;
using SYVAFEN.BAZA2BLEDYWER;
using System.Data.Odbc;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.WRF;
using System.Runtime.InteropServices;
using SYVAFEN.WYLICZENIE;
using SYVAFEN.LICZNIKI;
using System.Data.SqlClient;
using System.Globalization;

namespace SYVAFEN.WERYFIKUJKEDU
{
    public class WeryfikujKEDU : SYVAFEN.WRF.INTERFEJSY.IWebWer, IWerDok
    {
        #region "Klasy"
        /// <summary>
        /// Created up front, and the getter recreates it if a caller sets it to null, so the
        /// property never returns null; WeryfikacjaSkrosna below follows the same pattern.
        /// </summary>
        private WeryfikujDokument m_WeryfikujDokument = new WeryfikujDokument();
        public WeryfikujDokument WeryfikujDokument
        {
            get
            {
                if (m_WeryfikujDokument == null)
                {
                    m_WeryfikujDokument = new WeryfikujDokument();
                }
                return m_WeryfikujDokument;
            }
            set
            {
                m_WeryfikujDokument = value;
            }
        }

        private WeryfikacjaSkrosna m_WeryfikujSkrosna = new WeryfikacjaSkrosna();
        public WeryfikacjaSkrosna WeryfikujSkrosna
        {
            get
            {
                if (m_WeryfikujSkrosna == null)
                {
                    m_WeryfikujSkrosna = new WeryfikacjaSkrosna();
                }
                return m_WeryfikujSkrosna;
            }
            set
            {
                m_WeryfikujSkrosna = value;
            }
        }

        /// <summary>
        /// Created on first read of Zrodlo and then kept, so settings from an earlier run
        /// (Connection, GuidKEDU, flags) stay on it until Weryfikuj assigns them again.
        /// </summary>
        private ZrodloDanych m_zrodlo;
        public ZrodloDanych Zrodlo
        {
            set
            {
                m_zrodlo = value;
            }
            get
            {
                InicjujZrodlo();
                return m_zrodlo;
            }
        }
        private void InicjujZrodlo()
        {
            if (m_zrodlo == null)
            {
                m_zrodlo = new ZrodloDanych();
            }
        }

        /// <summary>
        /// Written only by ZapiszKEDU, which assigns the current Connection to it before each use.
        /// </summary>
        private Baza2KEDU m_Baza2kedu;
        public Baza2KEDU Baza2kedu
        {
            set
            {
                m_Baza2kedu = value;
            }
            get
            {
                InicjujBaza2Kedu();
                return m_Baza2kedu;
            }
        }
        private void InicjujBaza2Kedu()
        {
            if (m_Baza2kedu == null)
            {
                m_Baza2kedu = new Baza2KEDU();
            }
        }

        /// <summary>
        /// Reused between runs; ParsujKEDU copies the connection and both flags onto it before
        /// every load, so nothing from a previous run leaks into the parse.
        /// </summary>
        private SYVAFEN.BAZA.BazaLadujKEDU m_LadujKEDU;
        public SYVAFEN.BAZA.BazaLadujKEDU LadujKEDU
        {
            set
            {
                m_LadujKEDU = value;
            }
            get
            {
                InicjujLadujKEDU();
                return m_LadujKEDU;
            }
        }
        private void InicjujLadujKEDU()
        {
            if (m_LadujKEDU == null)
            {
                m_LadujKEDU = new BazaLadujKEDU();
            }
        }

        /// <summary>
        /// One instance is filled in Weryfikuj and then handed to RegWerCom, WeryfikujDokument,
        /// WyliczDokumenty and WeryfikujSkrosna, so all of them see the same payer and application
        /// settings.
        /// </summary>
        private DaneRegwer m_daneRegwer;
        public DaneRegwer DaneRegwer
        {
            set
            {
                m_daneRegwer = value;
            }
            get
            {
                if (m_daneRegwer == null)
                {
                    m_daneRegwer = new DaneRegwer();
                }
                return m_daneRegwer;
            }
        }

        /// <summary>
        /// Built with the argument true on first use; Weryfikuj reads its m_sch dictionary on every
        /// run, even when calculations are switched off afterwards.
        /// </summary>
        private WyliczDokumenty m_WyliczDokumenty;
        public WyliczDokumenty WyliczDokumenty
        {
            set
            {
                m_WyliczDokumenty = value;
            }
            get
            {
                if (m_WyliczDokumenty == null)
                {
                    m_WyliczDokumenty = new WyliczDokumenty(true);
                }
                return m_WyliczDokumenty;
            }
        }

        #endregion

        #region "Klasy"

        /// <summary>
        /// Replaced with a new connection by each entry point; every helper gets this same
        /// connection assigned before it touches the database.
        /// </summary>
        private DbConnection m_Connection;
        /// <summary>
        /// Inicjuj builds this only while it is null, from whatever Connection holds at that
        /// moment; later calls leave it as it is.
        /// </summary>
        private BazaStruktura m_BazaInfo;
        private LadujDataSet m_BazaWczytajDataset;
        private Obiekty m_BazaObiekty;

        #endregion

        #region "Deklaracje"
        /// <summary>
        /// Passed to LadujKEDU and used in Weryfikuj to allow the application symbol from settings;
        /// both KEDU stream paths reset it to false in their finally blocks, so a caller has to set
        /// it again before every run.
        /// </summary>
        private bool m_bSciezkaAO4;
        /// <summary>
        /// Timers for the stages of a verification run, started and stopped around loading,
        /// calculations and document checks.
        /// </summary>
        Liczniki m_Liczniki = new Liczniki();
        /// <summary>
        /// Rebuilt in each Weryfikuj run from Zrodlo after the data has been loaded.
        /// </summary>
        KompletLogiczny m_TKL = new KompletLogiczny();

        #endregion

        #region "Parametry"

        #region "Properties"

        public SYVAFEN.BAZA.LadujDataSet BazaWczytajDataset
        {
            set
            {
                m_BazaWczytajDataset = value;
            }
            get
            {
                if (m_BazaWczytajDataset == null)
                {
                    m_BazaWczytajDataset = new LadujDataSet();
                }
                return m_BazaWczytajDataset;
            }
        }

        public SYVAFEN.BAZAINFO.Obiekty BazaObiekty
        {
            set
            {
                m_BazaObiekty = value;
            }
            get
            {
                if (m_BazaObiekty == null)
                {
                    m_BazaObiekty = new Obiekty();
                }
                return m_BazaObiekty;
            }
        }

        /// <summary>
        /// Ensures the database structure object exists; the entry points call it after the
        /// connection is open and the database is created.
        /// </summary>
        private void Inicjuj()
        {
            if (m_BazaInfo == null)
            {
                m_BazaInfo = new BazaStruktura(Connection);
            }
        }

        #endregion


        enStatusWeryfikacji m_StatusWeryfikacji = enStatusWeryfikacji.POPRAWNY;
        /// <summary>
        /// The getter and setter convert between the enum and its character code by a plain cast,
        /// so a character with no matching member is stored without any check.
        /// </summary>
        public char StatusWeryfikacjiMerytorycznej { get { return (char)m_StatusWeryfikacji; } set { m_StatusWeryfikacji = (enStatusWeryfikacji)value; } }

        /// <summary>
        /// Derived on each read from the current verification status through
        /// StaleWeryfikacji.KlasaBledu.
        /// </summary>
        public int KlasaBleduWeryfikacji { get { return StaleWeryfikacji.KlasaBledu(m_StatusWeryfikacji); } }

        enStatusKontroli m_StatusKontroli = enStatusKontroli.BezKontroli;

        public char StatusKontroli { get { return (char)m_StatusKontroli; } set { m_StatusKontroli = (enStatusKontroli)value; } }

        public DbConnection Connection { get { return m_Connection; } set { m_Connection = value; } }

        #endregion

        #region Interface IWebWer

        /// <summary>
        /// Shared logger; every entry point writes enter/exit events, its input and output, and
        /// error records through it.
        /// </summary>
        LOG m_log = new LOG(typeof(WeryfikujKEDU));

        /// <summary>
        /// Encodes the XML text as UTF-8, runs it through WeryfikujStrumien and reads the whole
        /// result stream back as a string of errors.
        /// </summary>
        public void Weryfikuj(string i_xmlKEDU, out string o_xmlBledy)
        {
            m_log.ZapiszWejscie(i_xmlKEDU);

            o_xmlBledy = null;

            byte[] b = System.Text.Encoding.UTF8.GetBytes(i_xmlKEDU); ;
            using (var ms = new MemoryStream(b))
            using (var outstream = WeryfikujStrumien(ms))
            using (var sr = new StreamReader(outstream))
            {
                o_xmlBledy = sr.ReadToEnd();
            }

            m_log.ZapiszWyjscie(o_xmlBledy);
        }

        /// <summary>
        /// Same as the string overload but for bytes; the result stream is copied into a new
        /// MemoryStream in 32000-byte chunks and returned as an array.
        /// </summary>
        public byte[] WeryfikujByte(byte[] i_KEDU)
        {
            m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WeryfikujByte");
            m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "WeryfikujByte", i_KEDU);
            var ms = new MemoryStream(i_KEDU);
            var outstream = this.WeryfikujStrumien(ms);
            ms.Close();
            ms = new MemoryStream();
            byte[] buffer = new byte[32000];
            int read;
            // Read returns 0 only at the end of the stream, so the loop copies every byte whatever
            // the chunk sizes turn out to be.
            while ((read = outstream.Read(buffer, 0, buffer.Length)) > 0)
            {
                ms.Write(buffer, 0, read);
            }
            outstream.Close();
            byte[] arr = ms.ToArray();
            m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "WeryfikujByte", arr);
            m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WeryfikujByte");
            return arr;
        }

        /// <summary>
        /// Lets WeryfikujStrumien2 write the error output into a MemoryStream with an initial
        /// capacity of 8192 bytes, which grows as needed, and returns that stream for the caller to
        /// read and dispose.
        /// </summary>
        public Stream WeryfikujStrumien(Stream iStreamKEDU)
        {
            m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WeryfikujStrumien");
            m_log.ZapiszWejscie(iStreamKEDU);

            Inicjuj();
            string sDebugPath = Ustawienia.WYJSCIE;
            string s = "Wer." + DateTime.Now.ToString("yyyMMdd.HHmmss.ffffff.") + Process.GetCurrentProcess().Id + "." + System.Threading.Thread.CurrentThread.ManagedThreadId + ".xml";

            Stream ms = new MemoryStream(8192);
            this.WeryfikujStrumien2(iStreamKEDU, ms);
            m_log.ZapiszWyjscie(ms);
            m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WeryfikujStrumien");
            return ms;
        }

        /// <summary>
        /// Runs the whole KEDU-to-errors pipeline in a fixed order: hash the input, rewind it,
        /// switch the culture, open and create the database, load, verify, write the errors.
        /// Whatever happens, the finally block clears bSciezkaAO4, restores the culture and
        /// disposes the connection. Any exception is logged and rethrown unchanged.
        /// </summary>
        public void WeryfikujStrumien2(Stream iStreamKEDU, Stream iStreamKEDUOut)
        {
            try
            {
                m_log.RozpocznijPodsumowanie();
                // DajSkrot reads from the stream, so the position is set back to 0 before parsing;
                // the input stream therefore has to be seekable.
                string skrot = SYVAFEN.NARZEDZIA.Narzedzia.DajSkrot(iStreamKEDU);
                m_log.debug("skrotKedu: {0}", skrot);
                iStreamKEDU.Position = 0;
                m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WeryfikujStrumien2", skrot);
                CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
                // The Polish culture stays in force for loading, verification and writing, and is
                // restored in the finally below even when one of them throws.
                Thread.CurrentThread.CurrentCulture = SYVAFEN.NARZEDZIA.Narzedzia.GetCultureInfoPL();
                try
                {
                    m_Liczniki.Start(Liczniki.enLicznik.CzasWeryfikacji, true);

                    // A new connection replaces the field on every call, and all helpers receive
                    // it later, so the database has to be created before loading starts.
                    Connection = BazaObiekty.CreateConnection();
                    Connection.Open();
                    BazaObiekty.CreateDatabase(Connection);

                    Inicjuj();

                    // The Guid identifies the loaded KEDU inside the database and ties together
                    // the verification and the error writing that follow.
                    Guid guid = ParsujKEDU(iStreamKEDU);

                    Weryfikuj(guid);

                    ZapiszBledy(guid, iStreamKEDUOut);

                    m_log.debug("Błedy KEDU wyjscie: {0}", iStreamKEDU);
                }
                finally
                {
                    // Cleared here so the AO4 path has to be chosen anew for each call rather than
                    // carried into the next one.
                    bSciezkaAO4 = false;
                    Thread.CurrentThread.CurrentCulture = originalCulture;
                    if (Connection != null)
                        Connection.Dispose();
                    m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WeryfikujStrumien2");
                    m_log.ZapiszPodsumowanie();
                }
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                throw;
            }
        }

        /// <summary>
        /// Copies the current connection and the bIdentyfikuj and bSciezkaAO4 flags onto the reused
        /// loader, lets it read the KEDU into the database and returns the Guid it assigns.
        /// </summary>
        private Guid ParsujKEDU(Stream i_KEDU)
        {
            m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.ParsujKEDU");
            Guid g = Guid.Empty;
            CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = SYVAFEN.NARZEDZIA.Narzedzia.GetCultureInfoPL();
            LadujKEDU.Connection = Connection;
            LadujKEDU.bIdentyfikuj = this.bIdentyfikuj;
            LadujKEDU.bSciezkaAO4 = this.bSciezkaAO4;
            g = LadujKEDU.Laduj(i_KEDU);
            m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.ParsujKEDU", g);
            return g;


        }

        /// <summary>
        /// Runs SQLite ANALYZE statements on the current connection so the query planner has
        /// statistics for the freshly loaded tables; the SQL is SQLite-specific.
        /// </summary>
        void SQLITE_ANALYZE()
        {
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "ANALYZE";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "ANALYZE sqlite_master";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Verifies one loaded KEDU. It first configures Zrodlo and DaneRegwer and reads the KEDU
        /// header row. It then walks every document type from Zrodlo.ListaDokumentow, every
        /// document of that type and every block of each document, and writes a status pair onto
        /// each row. The header gets the combined status, and cross verification may replace it at
        /// the end. The final pair is exposed through StatusWeryfikacjiMerytorycznej and
        /// StatusKontroli.
        /// </summary>
        public void Weryfikuj(Guid iGuidKEDU)
        {
            m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.Weryfikuj");

            try
            {
                // The true defaults are overwritten straight away by the application settings,
                // which alone decide whether calculations and cross verification run.
                bool bWyliczDokumenty = true;
                bool bWeryfikacjaSkrosna = true;
                bWyliczDokumenty = Properties.Settings.Default.bWeryfikujWyliczenia;
                bWeryfikacjaSkrosna = Properties.Settings.Default.bWeryfikacjaSkrosna;

                WeryfikujDokument.Connection = Connection;
                WeryfikujDokument.GuidKEDU = iGuidKEDU;
                m_Liczniki.Start(Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_PobierzDane);
                DataRow ri;
                try
                {
                    Zrodlo.Connection = Connection;
                    Zrodlo.GuidKEDU = iGuidKEDU;
                    Zrodlo.PrzepiszParametrySterujaceWRF();
                    // Identification stays on only if both the value Zrodlo took from the WRF
                    // control parameters and this instance's bIdentyfikuj are true.
                    Zrodlo.bIdentyfikuj &= this.bIdentyfikuj;

                    String symbolAplikacji = Zrodlo.SymbolAplikacji;
                    // The application symbol from settings replaces the one from the data only on
                    // the AO4 path and only when the setting is not null or empty.
                    if (bSciezkaAO4 && Properties.Settings.Default.SymbolAplikacji != null && Properties.Settings.Default.SymbolAplikacji != "")
                    {
                        symbolAplikacji = Properties.Settings.Default.SymbolAplikacji;
                        m_log.ZapiszParametr("Nadpisano symbol aplikacji", symbolAplikacji);
                    }

                    DaneRegwer.SymbolAplikacji = symbolAplikacji;
                    DaneRegwer.bIdentyfikuj = Zrodlo.bIdentyfikuj;
                    DaneRegwer.WielkoscPlatnika = Zrodlo.WielkoscPlatnika;
                    DaneRegwer.bPotwierdzPESEL = Zrodlo.bPotwierdzPESEL;
                    DaneRegwer.bPlatnikWylaczonyZUszczelki = Zrodlo.bPlatnikWylaczonyZUszczelki;
                    DaneRegwer.bBezAktualizacjiKartotekA1 = Zrodlo.bBezAktualizacjiKartotekA1;
                    // Header row of the KEDU; it receives the combined statuses once all documents
                    // have been checked.
                    ri = Zrodlo.PobierzDane("KEDU", false);
                }
                finally
                {
                    m_Liczniki.Stop(Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_PobierzDane);
                }

                // Hands the same DaneRegwer to RegWerCom before any document check runs.
                RegWerCom.DaneRegwer = DaneRegwer;

                // Runs after loading and before the per-document queries, so those queries run
                // with statistics on the loaded data.
                SQLITE_ANALYZE();

                m_TKL.Connection = Connection;
                m_TKL.Stworz(Zrodlo);

                this.WeryfikujDokument.DaneRegwer = DaneRegwer;
                m_log.Zapisz(enTypZdarzenia.Enter, "Wyliczenie.SlownikWYL");
                // The calculation dictionary comes from WyliczDokumenty, so reading it creates
                // that object even when calculations stay off.
                this.WeryfikujDokument.SlownikWYL = WyliczDokumenty.m_sch;
                m_log.Zapisz(enTypZdarzenia.Exit, "Wyliczenie.SlownikWYL");
                this.WeryfikujDokument.Weryfikuj2_typ_prev = null;

                // Example: with bWeryfikujWszystko true and bWyliczTylkoDra false the second
                // condition is false and calculations are skipped; if bWyliczTylkoDra is true they
                // remain as the setting and the local-verification check left them.
                bWyliczDokumenty &= !Ustawienia.WeryfikacjaLokalna; // przy weryfikacji lokalnej nie liczymy dokumentów
                bWyliczDokumenty &= !Zrodlo.bWeryfikujWszystko || Zrodlo.bWyliczTylkoDra; // umożliwienie weryfikacji wszystkiego


                // Prepares the calculator for this payer: it gets the connection and DaneRegwer,
                // the two DRA fields are emptied and m_DaneDRA is cleared, so no DRA data from an
                // earlier KEDU is reused.
                if (bWyliczDokumenty)
                {
                    m_Liczniki.Start(Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_Wyliczenia);
                    try
                    {
                        WyliczDokumenty.Connection = Connection;
                        ((CBazaWzorow)WyliczDokumenty).DaneRegwer = DaneRegwer;
                        ((CBazaWzorow)WyliczDokumenty).ID_PLATNIKA = Zrodlo.IdPlatnik;
                        ((CBazaWzorow)WyliczDokumenty).DRA_III_02_KodRefundacjiSkladek = "";
                        ((CBazaWzorow)WyliczDokumenty).DRA_III_03_StopaProcWypadkowa = "";
                        WyliczDokumenty.m_DaneDRA.Clear();
                    }
                    finally
                    {
                        m_Liczniki.Stop(Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_Wyliczenia);
                    }

                }

                // Created once and replaced only by document-level verification; excluded
                // documents get whichever object is current, and its statuses are folded into each
                // document's result below.
                BledyWeryfikacji be = new BledyWeryfikacji();
                BledyWeryfikacji be1;

                enStatusWeryfikacji gsw;
                enStatusWeryfikacji gswKEDU = enStatusWeryfikacji.POPRAWNY;

                enStatusKontroli gsk;
                enStatusKontroli gskKEDU = enStatusKontroli.BezKontroli;

                DataRow rd;

                // Document types to walk; for each type the inner do/while asks PobierzDokument
                // for rows until it returns null, so that call acts as a cursor over the documents
                // of the type.
                string[] atDokumenty = Zrodlo.ListaDokumentow;

                m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WeryfikacjaDokumentow", string.Join(";", atDokumenty));
                try
                {
                    foreach (string sDok in atDokumenty)
                    {
                        do
                        {
                            // The running statuses start from the correct / no-control values for
                            // every document, so one document's result never carries into the
                            // next.
                            gsw = enStatusWeryfikacji.POPRAWNY;
                            gsk = enStatusKontroli.BezKontroli;
                            rd = Zrodlo.PobierzDokument(sDok, false);
                            if (rd != null)
                            {
                                // A document ID starting with "-" gets only the DRA calculation
                                // check against the current error object, and no status is written
                                // onto its row.
                                if (rd["ID_DOKUMENTU"].ToString().StartsWith("-"))
                                {
                                    // Wyeliminowano z weryfikacji. Trafia np. tu dokument DRA zmodyfikowany przez operatora systemu.

                                    WyliczDokumenty.WeryfikujDokDra(rd, Zrodlo, be);
                                }
                                else
                                {


                                    // Document-level checks run in document or contextual mode;
                                    // their errors are appended to Zrodlo whether or not
                                    // calculations follow.
                                    if (Zrodlo.wer_dokumentu || Zrodlo.wer_kontekstowa)
                                    {
                                        be = WeryfikujDokument.Weryfikuj(rd);
                                        if (bWyliczDokumenty)
                                        {
                                            WyliczDokumenty.WeryfikujDokDra(rd, Zrodlo, be);
                                            // RejectChanges reverts every change made to the row
                                            // since it was last accepted, so values written during
                                            // verification and calculation are dropped; the errors
                                            // already sit in be, and the status columns are set
                                            // afterwards.
                                            rd.RejectChanges();
                                        }
                                        Zrodlo.DopiszBledy(be);
                                    }

                                    // In block or contextual mode, PobierzBlok returns the blocks
                                    // of this document one at a time until null; blocks whose ID
                                    // starts with "-" are passed over without a check or a status.
                                    if (Zrodlo.wer_bloku || Zrodlo.wer_kontekstowa)
                                    {
                                        DataRow rb;
                                        do
                                        {
                                            rb = Zrodlo.PobierzBlok(rd, false);
                                            if (rb != null && !rb["ID_BLOKU"].ToString().StartsWith("-"))
                                            {
                                                m_Liczniki.Start(Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_Dokumenty);
                                                // Checks only the repeating block rb in the context
                                                // of its document, timed separately from the
                                                // calculations.
                                                be1 = WeryfikujDokument.Weryfikuj(rd, rb, enWeryfikujOpcje.WeryfikujTylkoBlokWielokrotny);
                                                m_Liczniki.Stop(Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_Dokumenty);

                                                if (bWyliczDokumenty)
                                                {
                                                    m_Liczniki.Start(Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_Wyliczenia);
                                                    WyliczDokumenty.WeryfikujBlok(rb, Zrodlo, rd, be1);
                                                    m_Liczniki.Stop(Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_Wyliczenia);

                                                    // Reverts the block row in the same way as the
                                                    // document row, before its status columns are
                                                    // written, so only the statuses remain as changes.
                                                    rb.RejectChanges();
                                                }

                                                rb["STATUS_WERYFIKACJI"] = (char)be1.StatusWeryfikacji;
                                                rb["STATUS_KONTROLI"] = (char)be1.StatusKontroli;
                                                // Each block's statuses are folded into the
                                                // document's running pair, so a document with
                                                // several blocks ends with a combination of all of
                                                // them and of its own be.
                                                gsw = StaleWeryfikacji.GorszyStatusWeryfikacji(be1.StatusWeryfikacji, gsw);
                                                gsk = StaleWeryfikacji.GorszyStatusKontroli(be1.StatusKontroli, gsk);
                                                Zrodlo.DopiszBledy(be1);
                                            }
                                        } while (rb != null);
                                    }
                                    // The document's own result is folded in after its blocks,
                                    // written onto the document row and then folded into the
                                    // KEDU-wide pair.
                                    gsw = StaleWeryfikacji.GorszyStatusWeryfikacji(be.StatusWeryfikacji, gsw);
                                    gsk = StaleWeryfikacji.GorszyStatusKontroli(be.StatusKontroli, gsk);
                                    rd["STATUS_WERYFIKACJI"] = (char)gsw;
                                    rd["STATUS_KONTROLI"] = (char)gsk;
                                    gswKEDU = StaleWeryfikacji.GorszyStatusWeryfikacji(gswKEDU, gsw);
                                    gskKEDU = StaleWeryfikacji.GorszyStatusKontroli(gskKEDU, gsk);
                                }
                            }
                        } while (rd != null);
                    }

                }
                finally
                {
                    m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WeryfikacjaDokumentow");
                }

                // The KEDU header row gets the pair combined from all verified documents.
                ri["STATUS_WERYFIKACJI"] = (char)gswKEDU;
                ri["STATUS_KONTROLI"] = (char)gskKEDU;

                // Saves the status and error changes and closes the source connections before
                // cross verification starts working on Connection.
                Zrodlo.ZapiszZmiany();
                Zrodlo.Zrodlo.ZamknijPolaczenia();

                // Cross verification runs only in contextual mode and only when the setting allows
                // it; afterwards the header statuses are taken from Zrodlo and replace the values
                // folded above.
                if (Zrodlo.wer_kontekstowa)
                {
                    if (bWeryfikacjaSkrosna)
                    {
                        m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WeryfikacjaSkrosna");
                        try
                        {
                            WeryfikujSkrosna.DaneRegwer = DaneRegwer;
                            WeryfikujSkrosna.Connection = Connection;
                            WeryfikujSkrosna.Wykonaj(iGuidKEDU);
                        }
                        finally
                        {
                            m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WeryfikacjaSkrosna");
                        }

                        gswKEDU = Zrodlo.StatusWeryfikacjiUaktualnij;
                        gskKEDU = Zrodlo.StatusKontroliUaktualnij;
                        m_Liczniki.Stop(Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_Skrosna);
                        Zrodlo.ZapiszZmiany();
                    }
                }

                // The final pair becomes readable through the public status properties after the
                // run.
                StatusWeryfikacjiMerytorycznej = (char)gswKEDU;
                this.StatusKontroli = (char)gskKEDU;
                m_log.ZapiszWyjscie(gskKEDU);
            }
            finally
            {
                // Runs also when verification throws, so the source connections are closed in
                // every case.
                Zrodlo.Zrodlo.ZamknijPolaczenia();
                m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.Weryfikuj");
            }

        }

        /// <summary>
        /// Writes the verified KEDU, with its statuses, from the database to the output stream;
        /// Start has to be called with the Guid and the stream before ZapiszKEDU.
        /// </summary>
        public void ZapiszKEDU(Guid iGuidKEDU, Stream iStreamKEDUOut)
        {
            m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.ZapiszKEDU", iGuidKEDU);
            try
            {
                m_log.ZapiszWejscie(iGuidKEDU);
                Baza2kedu.Connection = Connection;
                Baza2kedu.Start(iGuidKEDU, iStreamKEDUOut);
                Baza2kedu.ZapiszKEDU();
                m_log.ZapiszWyjscie(iStreamKEDUOut);
            }
            finally
            {
                m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.ZapiszKEDU");
            }
        }

        /// <summary>
        /// Writes the errors of the given KEDU to the output stream through a new Baza2BledyWer on
        /// the current connection, calling Start before ZapiszBledy.
        /// </summary>
        private void ZapiszBledy(Guid iGuidKEDU, Stream iStreamBledyOut)
        {
            m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.ZapiszBledy", iGuidKEDU);
            Baza2BledyWer b = new Baza2BledyWer(null);
            b.Connection = Connection;

            b.Start(iGuidKEDU, iStreamBledyOut);
            b.ZapiszBledy();
            m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.ZapiszBledy");
        }

        #region "WerDok"
        /// <summary>
        /// Wraps the compressed bytes in a stream, lets WerDokStrumienGZip do the work and copies
        /// the compressed result into an array sized from the result length.
        /// </summary>
        public byte[] WerDokByteGZip(byte[] iDataSetGzip)
        {
            try
            {
                m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WerDokByteGZip");
                m_log.ZapiszWejscie();
                try
                {
                    using (var mem = new MemoryStream(iDataSetGzip))
                    {
                        using (Stream outstream = this.WerDokStrumienGZip(mem))
                        {
                            byte[] b = new byte[outstream.Length];
                            outstream.Read(b, 0, b.Length);
                            return b;
                        }
                    }
                }
                finally
                {
                    m_log.ZapiszWyjscie();
                    m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WerDokByteGZip");
                }
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                throw;
            }
        }

        /// <summary>
        /// Byte-array form of WerDokStrumien; the result is copied into an array sized from the
        /// output stream length, and errors are logged and rethrown.
        /// </summary>
        public byte[] WerDokByte(byte[] iDataSet)
        {
            m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WerDokByte");
            try
            {
                using (var ms = new MemoryStream(iDataSet))
                {
                    iDataSet = null;
                    using (Stream outstream = this.WerDokStrumien(ms))
                    {
                        byte[] b = new byte[outstream.Length];
                        outstream.Read(b, 0, b.Length);
                        return b;
                    }
                }
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                throw;
            }
            finally
            {
                m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WerDokByte");
            }
        }

        /// <summary>
        /// Decompresses the input, verifies the data set, compresses the result and returns the
        /// compressed stream; the two intermediate streams are disposed here.
        /// </summary>
        public Stream WerDokStrumienGZip(Stream iDataSetGZiped)
        {
            m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WerDokStrumienGZip");
            try
            {
                m_log.ZapiszWejscie();
                try
                {
                    m_log.ZapiszParametr("Wielkość danych wejściowych (GZIP): ", iDataSetGZiped.Length);
                    using (Stream ms1 = Narzedzia.StreamDecompress(iDataSetGZiped))
                    {
                        using (Stream msOUT = WerDokStrumien(ms1))
                        {
                            Stream msz = Narzedzia.StreamCompress(msOUT);
                            m_log.ZapiszParametr("Wielkość danych wyjściowych (GZIP): ", msz.Length);
                            return msz;
                        }
                    }
                }
                finally
                {
                    m_log.ZapiszWyjscie();
                    m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WerDokStrumienGZip");
                }
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                throw;
            }
        }

        /// <summary>
        /// Gives WerDokStrumien2 a new MemoryStream to write into; WerDokStrumien2 rewinds it to
        /// the start, so the returned stream can be read straight away.
        /// </summary>
        public Stream WerDokStrumien(Stream iDSET)
        {
            m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WerDokStrumien");
            m_log.ZapiszWejscie();
            try
            {
                m_log.ZapiszParametr("Wielkość danych wejściowych: ", iDSET.Length);
                MemoryStream ms = new MemoryStream();
                WerDokStrumien2(iDSET, ms);
                m_log.ZapiszParametr("Wielkość danych wyjściowych: ", ms.Length);
                return ms;
            }
            finally
            {
                m_log.ZapiszWyjscie();
                m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WerDokStrumien");
            }
        }

        /// <summary>
        /// Verifies a DataSet held in memory and returns a DataSet of results. The input and the
        /// output are dumped as XML with schema only when debug logging is on. The connection is
        /// created in a using statement, so the field is disposed when this method ends.
        /// </summary>
        public DataSet WerDokDataSet(DataSet i_DataSet)
        {
            try
            {
                m_log.RozpocznijPodsumowanie();
                m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WerDokDataSet");
                m_log.ZapiszWejscie(i_DataSet);
                if (m_log.isDebug())
                {
                    using (MemoryStream o = new MemoryStream())
                    {
                        using (StreamWriter sw = new StreamWriter(o, Encoding.UTF8))
                        {
                            i_DataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
                            sw.Flush();
                            m_log.debug("DataSet wejscie: {0}", o);
                        }
                    }
                }


                // W WRF używamy wzorca EU-...
                // Tutaj używamy kultury PL.
                // Przy używaniu funkcji datowych nie ma znaczenia czy kultura jest US czy PL
                CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = SYVAFEN.NARZEDZIA.Narzedzia.GetCultureInfoPL();
                try
                {
                    DataSet dsBledy = null;
                    using (Connection = BazaObiekty.CreateConnection())
                    {
                        try
                        {
                            Connection.Open();
                            BazaObiekty.CreateDatabase(Connection);

                            Inicjuj();

                            BazaWczytajDataset.m_DataSetIn = i_DataSet;
                            Guid g = BazaWczytajDataset.WczytajDataSet(null, Connection);
                            // Taken from the loaded data set before Weryfikuj, where it is
                            // combined with Zrodlo's own identification flag.
                            this.bIdentyfikuj = BazaWczytajDataset.bIdentyfikuj;
                            Weryfikuj(g);

                            bool b = Zrodlo.ZapiszStatusyDoBazyA1(BazaWczytajDataset.ConnectionStringA1, Connection); // zwraca true jesli bazy mialy te same dokumenty - wtedy nie trzeba zakladac dodatkowej bazy i zapisywac bledow!
                            Zrodlo.SkasujNadwyzkeBledow(); // ogranicza liczbę pól-błedów
                            if (b)
                            {
                                dsBledy = Zrodlo.ZapiszBledyDoDataSet();
                            }
                            else
                            {
                                dsBledy = Zrodlo.ZapiszDokumentyiBledyDoDataSet(true);
                            }
                            // The full-database dump is for debugging only; an exception while
                            // writing it is logged and swallowed, so it cannot fail the
                            // verification.
                            if (m_log.isDebug())
                            {
                                try
                                {
                                    using (MemoryStream o = new MemoryStream())
                                    {
                                        using (StreamWriter sw = new StreamWriter(o, Encoding.UTF8))
                                        {
                                            using (DataSet dswy = Zrodlo.ZapiszCalaBazeDoDataSet())
                                            {
                                                dswy.WriteXml(sw, XmlWriteMode.WriteSchema);
                                            }
                                            sw.Flush();
                                            m_log.debug("DataSet wyjscie cała baza: {0}", o);
                                        }
                                    }
                                }
                                catch (Exception exx)
                                {
                                    m_log.ZapiszBlad(exx);
                                }
                            }
                        }
                        finally
                        {
                            // Source connections are closed before the main connection is closed
                            // and disposed.
                            Zrodlo.Zrodlo.ZamknijPolaczenia();
                        }
                        Connection.Close();
                        Connection.Dispose();
                    }
                    // When dsBledy is written it holds either errors only or documents with
                    // errors, depending on the ZapiszStatusyDoBazyA1 result above.
                    if (m_log.isDebug())
                    {
                        using (MemoryStream msDswyj = new MemoryStream())
                        {
                            using (StreamWriter sw = new StreamWriter(msDswyj, Encoding.UTF8))
                            {
                                dsBledy.WriteXml(sw, XmlWriteMode.WriteSchema);
                                sw.Flush();
                                m_log.debug("DataSet wyjscie: {0}", msDswyj);
                            }
                        }
                    }
                    m_log.ZapiszWyjscie(dsBledy);
                    return dsBledy;
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = originalCulture;
                    m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WerDokDataSet");
                    m_log.ZapiszPodsumowanie();
                }
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                throw;
            }
        }

        /// <summary>
        /// Stream form of WerDokDataSet: it reads a serialized data set, verifies it, and writes
        /// documents and errors as UTF-8 XML with schema to iDataSetOut. Unlike WerDokDataSet it
        /// does not write statuses back to an A1 database and always returns documents together
        /// with their errors.
        /// </summary>
        public void WerDokStrumien2(Stream iDataSet, Stream iDataSetOut, bool i_bCloseConnection = true)
        {
            m_log.RozpocznijPodsumowanie();
            m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WerDokStrumien2");
            m_log.ZapiszWejscie(iDataSet);

            if (m_log.isDebug())
            {
                m_log.debug("DataSet wejscie: {0}", iDataSet);
            }

            // W WRF używamy wzorca EU-...
            // Tutaj używamy kultury PL.
            // Przy używaniu funkcji datowych nie ma znaczenia czy kultura jest US czy PL
            try
            {
                CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = SYVAFEN.NARZEDZIA.Narzedzia.GetCultureInfoPL();
                try
                {
                    DataSet dsBledy = null;
                    using (Connection = BazaObiekty.CreateConnection())
                    {
                        try
                        {
                            Connection.Open();
                            BazaObiekty.CreateDatabase(Connection);

                            Inicjuj();

                            // Loads the serialized data set into the working database and returns
                            // the Guid of the loaded KEDU.
                            Guid g = WczytajDataSet(iDataSet, Connection);

                            this.bIdentyfikuj = BazaWczytajDataset.bIdentyfikuj;

                            Weryfikuj(g);

                            Zrodlo.SkasujNadwyzkeBledow(); // ogranicza liczbę pól-błedów
                            dsBledy = Zrodlo.ZapiszDokumentyiBledyDoDataSet(true);
                            if (m_log.isDebug())
                            {
                                try
                                {
                                    using (MemoryStream o = new MemoryStream())
                                    {
                                        using (StreamWriter sw = new StreamWriter(o, Encoding.UTF8))
                                        {
                                            using (DataSet dswy = Zrodlo.ZapiszCalaBazeDoDataSet())
                                            {
                                                dswy.WriteXml(sw, XmlWriteMode.WriteSchema);
                                            }
                                            sw.Flush();
                                            m_log.debug("DataSet wyjscie cała baza: {0}", o);
                                        }
                                    }
                                }
                                catch (Exception exx)
                                {
                                    m_log.ZapiszBlad(exx);
                                }
                            }
                        }
                        finally
                        {
                            Zrodlo.Zrodlo.ZamknijPolaczenia();
                        }
                        if (i_bCloseConnection)
                        {
                            Connection.Close();
                            Connection.Dispose();
                        }

                    }
                    // The using disposes the result DataSet once it has been written.
                    using (DataSet dswy = dsBledy)
                    {
                        // The writer is only flushed, never disposed, because disposing a
                        // StreamWriter also closes iDataSetOut, which the caller still has to
                        // read.
                        StreamWriter sw = new StreamWriter(iDataSetOut, System.Text.Encoding.UTF8);
                        dsBledy.WriteXml(sw, XmlWriteMode.WriteSchema);
                        sw.Flush();
                    }
                    // Rewinds the output so the caller reads the XML from its start; iDataSetOut
                    // must therefore be seekable.
                    iDataSetOut.Position = 0;
                    m_log.debug("DataSet wyjscie: {0}", iDataSetOut);
                    m_log.ZapiszWyjscie(iDataSetOut);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = originalCulture;
                    m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WerDokStrumien2");
                    m_log.ZapiszPodsumowanie();
                }
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                throw;
            }
        }

        /// <summary>
        /// Delegates to BazaWczytajDataset, whose bIdentyfikuj is read right after this call.
        /// </summary>
        private Guid WczytajDataSet(Stream iDataSet, DbConnection iConnection)
        {

            return BazaWczytajDataset.WczytajDataSet(iDataSet, iConnection);
        }
        #endregion

        #region "WeryfikujKEDU"

        /// <summary>
        /// The output buffer starts at 1.2 times the input length, for example 12000 bytes for a
        /// 10000-byte KEDU, and grows if needed; the input stream must report its Length.
        /// </summary>
        public Stream WeryfikujStrumienKEDU(Stream iKEDUStream)
        {
            m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WeryfikujStrumienKEDU");
            m_log.ZapiszWejscie(iKEDUStream);
            Stream ms = new MemoryStream((int)((double)iKEDUStream.Length * 1.2));
            WeryfikujStrumienKEDU2(iKEDUStream, ms);
            ms.Position = 0;
            m_log.ZapiszWyjscie(ms);
            m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WeryfikujStrumienKEDU");
            return ms;

        }
        /// <summary>
        /// Same sequence as WeryfikujStrumien2, except that the output is the KEDU itself with its
        /// verification results, written by ZapiszKEDU.
        /// </summary>
        public void WeryfikujStrumienKEDU2(Stream iStreamKEDU, Stream iStreamKEDUOut)
        {
            try
            {
                m_log.RozpocznijPodsumowanie();
                string skrot = SYVAFEN.NARZEDZIA.Narzedzia.DajSkrot(iStreamKEDU);
                m_log.debug("skrotKedu: {0}", skrot);
                iStreamKEDU.Position = 0;
                m_log.Zapisz(enTypZdarzenia.Enter, "WeryfikujKEDU.WeryfikujStrumienKEDU2", skrot);

                CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = SYVAFEN.NARZEDZIA.Narzedzia.GetCultureInfoPL();
                try
                {
                    Connection = BazaObiekty.CreateConnection();
                    Connection.Open();
                    BazaObiekty.CreateDatabase(Connection);

                    Inicjuj();

                    Guid guid = ParsujKEDU(iStreamKEDU);

                    Weryfikuj(guid);

                    ZapiszKEDU(guid, iStreamKEDUOut);
                }
                finally
                {
                    bSciezkaAO4 = false;
                    Thread.CurrentThread.CurrentCulture = originalCulture;
                    if (Connection != null)
                        Connection.Dispose();
                    m_log.Zapisz(enTypZdarzenia.Exit, "WeryfikujKEDU.WeryfikujStrumienKEDU2");
                    m_log.ZapiszPodsumowanie();
                }
                m_log.ZapiszWyjscie(iStreamKEDUOut);
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                throw;
            }
        }


        /// <summary>
        /// Byte-array form of WeryfikujStrumienKEDU; the result stream is copied in 32000-byte
        /// chunks into a new array.
        /// </summary>
        public byte[] WeryfikujByteKEDU( byte[] iKEDUXmlByte)
        {
            m_log.ZapiszWejscie(iKEDUXmlByte);
            MemoryStream ms;
            using (var msIn = new MemoryStream(iKEDUXmlByte))
            {
                using (var outstream = this.WeryfikujStrumienKEDU(msIn))
                {
                    msIn.Close();
                    ms = new MemoryStream();
                    byte[] buffer = new byte[32000];
                    int read;
                    while ((read = outstream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        ms.Write(buffer, 0, read);
                    }
                    outstream.Close();
                }
            }
            byte[] arr = ms.ToArray();
            m_log.ZapiszWyjscie(arr);
            return arr;
        }
        #endregion

        #region "GZip"
        /// <summary>
        /// Decompresses the KEDU, verifies it through WeryfikujStrumien and returns the compressed
        /// error output.
        /// </summary>
        public Stream WeryfikujGZip(Stream i_gzipKEDU)
        {
            Stream iStreamKEDU = Narzedzia.StreamDecompress(i_gzipKEDU);
            Stream result = WeryfikujStrumien(iStreamKEDU);
            Stream iStreamKEDUOut = Narzedzia.StreamCompress(result);
            return iStreamKEDUOut;
        }
        /// <summary>
        /// GZip form of WeryfikujStrumienKEDU: it decompresses the input, returns the verified KEDU
        /// compressed again, and logs the input stream.
        /// </summary>
        public Stream WeryfikujGZipKEDU(Stream iKEDUStreamGZip)
        {
            m_log.ZapiszWejscie(iKEDUStreamGZip);
            Stream iKEDUStream = Narzedzia.StreamDecompress(iKEDUStreamGZip);
            Stream outKEDUStream = this.WeryfikujStrumienKEDU(iKEDUStream);
            Stream iKEDUStreamGzip = Narzedzia.StreamCompress(outKEDUStream);
            m_log.ZapiszWyjscie();
            return iKEDUStreamGzip;
        }
        #endregion

        /// <summary>
        /// Defaults to true; the data set paths overwrite it from the loaded data, ParsujKEDU
        /// passes it to the loader, and Weryfikuj combines it with Zrodlo's own flag.
        /// </summary>
        public bool bIdentyfikuj
        {
            get { return m_bIdentyfikuj; }
            set { m_bIdentyfikuj = value; }
        }
        private bool m_bIdentyfikuj = true;

        /// <summary>
        /// Read by ParsujKEDU and by Weryfikuj for the application-symbol override, and reset to
        /// false at the end of every KEDU stream run.
        /// </summary>
        public bool bSciezkaAO4
        {
            get { return m_bSciezkaAO4; }
            set { m_bSciezkaAO4 = value; }
        }

        private bool ZapiszBledyDoBazyA1(DbConnection i_ConnectionWRF, string i_ConnectionStringA1)
        {
            return false;
        }

        #endregion
    }
}
