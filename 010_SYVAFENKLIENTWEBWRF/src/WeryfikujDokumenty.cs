/*
 * Collects declaration documents and their repeatable blocks into one lazily created KlientWEBWRF
 * client, writes the control parameters into the client's parameter tables, and then runs
 * verification or calculation on them. In local mode the work runs on a DataSet, and otherwise on
 * a serialized XML stream. Either way the errors are loaded into the caller's IObjectCollection.
 * The entry points first set the shared wer_* flags, and PrzepiszParametrySterujaceWRF then copies
 * them into the WRF parameter row, so the flags must be assigned before that call. m_IdZadania
 * selects the path: null means a first pass that adds documents and parameters, and a value means
 * only ID_ZADANIA is sent to continue that task. The *SyncAsync wrappers set and clear the task id
 * around one call.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Generic;
using System.Data;
using SYVAFEN.WRF.INTERFEJSY;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.KLIENT.WEBWRF.Properties;
using SlownikiXml_ns;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Fixed COM class identity. Registered COM clients bind to this GUID and to
    /// IWeryfikujDokumenty as the default interface, so changing either one breaks those clients.
    /// </summary>
    [GuidAttribute("AC201206-EA96-4FEB-A9C6-1CB9B11E0003")]
    [ComDefaultInterface(typeof(IWeryfikujDokumenty))]
    [ComVisibleAttribute(true)]
    public class WeryfikujDokumenty : Sterowanie, IWeryfikujDokumenty
    {
        /// <summary>
        /// Created on first use by Inicjuj and then reused. It holds the buffered documents, the
        /// parameters and the task id between calls on this object.
        /// </summary>
        internal KlientWEBWRF m_KlientWebwrf;
        internal LOG m_log = new LOG();
        /// <summary>
        /// The verification switches in this group are written into the WRF parameter row as the
        /// characters '1' or '0' by PrzepiszParametrySterujaceWRF. Each entry point overwrites them
        /// first.
        /// </summary>
        bool m_wer_kontekstowa = false;
        private bool m_bWeryfikujWszystko = false;
        /// <summary>
        /// Starts as true. PrzepiszParametrySterujaceWRF may overwrite it permanently from the
        /// Identyfikuj setting.
        /// </summary>
        bool m_identyfikacja = true;
        bool m_wer_dokumentu = false;
        bool m_wer_bloku = false;
        string m_ConnectionString = null;
        long m_IdPlatnik;
        long m_IdProgram;
        bool m_potwierdzPESEL;
        /// <summary>
        /// Null means there is no pending task, so the next verification takes the first-pass
        /// branch. The IdZadania setter turns "" into null.
        /// </summary>
        string m_IdZadania = null;
        /// <summary>
        /// While this is true, Weryfikuj2 and WyliczWeryfikujWszystko replace the wer_* flags with
        /// context-verification defaults. Both of them set it back to true, so a false lasts for
        /// one call only.
        /// </summary>
        bool m_bDomyslneFlagi = true;
        bool m_bWyliczTylkoDra = false;

        public WeryfikujDokumenty()
        {
        }

        ~WeryfikujDokumenty()
        {
        }

        /// <summary>
        /// Creates and initialises the client only once. Later calls reuse the same instance, so
        /// anything it has buffered carries over from call to call.
        /// </summary>
        void Inicjuj()
        {
            if (m_KlientWebwrf == null)
            {
                m_KlientWebwrf = new KlientWEBWRF();
                m_KlientWebwrf.Inicjuj();
            }
        }

        /// <summary>
        /// COM entry point that receives the document as IDispatch. An object without IDokument is
        /// reported through ZapiszIRzucWyjatek, and the work is then delegated to WerDok2.
        /// </summary>
        public void WerDok(
            [MarshalAs(UnmanagedType.IDispatch)]
            object iDok, IObjectCollection iBledy, IZasWer2 iZasilanie)
        {
            m_log.trace("WerDok({0},{1},{2})", iDok, iBledy, iZasilanie);

            if (!(iDok is IDokument))
                m_log.ZapiszIRzucWyjatek("Brak interfejsu IDokument w obiekcie iDok");
            IDokument dok = iDok as IDokument; 
            WerDok2(dok, iBledy, iZasilanie);

            m_log.trace("WerDok koniec");
        }

        /// <summary>
        /// Verifies a single document. On a first pass (no task id) it sets the
        /// document-verification flags, writes the control parameters, and appends the document. It
        /// then appends, in this order, the generated RCA/RZA/RSA reports for a DRA, the settlement
        /// parameters, and GUIDKEDU. With a task id it sends only ID_ZADANIA and adds no documents.
        /// It then verifies either locally or remotely.
        /// </summary>
        public void WerDok2(IDokument iDok, IObjectCollection iBledy,IZasWer2 iZasilanie)
        {
            try
            {
                m_log.trace("WerDok2({0}, {1}, {2})", iDok, iBledy, iZasilanie);

                Inicjuj();

                if (m_IdZadania == null)
                {
                    // The flags are set before PrzepiszParametrySterujaceWRF runs below, because
                    // that call copies them into the row. Setting them afterwards would send stale
                    // values.
                    wer_bloku = iDok.WeryfikujWielokrotny;
                    wer_dokumentu = true;
                    wer_kontekstowa = false;
                    bWeryfikujWszystko = false;
                    // These casts are not checked, so any document passed here must also implement
                    // IIdentyfikatory.
                    m_log.trace("ID_PL_DRAMERO {0}", ((IIdentyfikatory)iDok).PayerDrameroId);
                    m_log.trace("ID_PL_DRAMERO_STATUS {0}", ((IIdentyfikatory)iDok).Id_PL_DRAMERO_Status);
                    m_log.trace("ID_UB_DRAMERO {0}", ((IIdentyfikatory)iDok).InsuredDrameroId);
                    m_log.trace("ID_UB_DRAMERO_STATUS {0}", ((IIdentyfikatory)iDok).Id_UB_DRAMERO_Status);
                    PrzepiszParametrySterujaceWRF(iZasilanie);
                    // The main document is added first. PobierziDopiszRaporty then appends the
                    // generated report documents after it, and block buffering is switched off
                    // between these two steps.
                    m_KlientWebwrf.DopiszDokument(iDok, iDok.WeryfikujWielokrotny);
                    // od 2.9.0 zawsze dodajemy bloki nadrzędnego
                    m_KlientWebwrf.BuforowanieBlokowPowtarzalnych = false;
                    PobierziDopiszRaporty(iDok, iZasilanie);
                    PobierziDopiszParametry(iDok, iZasilanie);

                    m_KlientWebwrf.DopiszParametr(new string[] { "NAZWA", "WARTOSC" }, new object[] { "GUIDKEDU", m_KlientWebwrf.GuidKEDU }, "DSET_PARAM");
                }
                else
                {
                     m_KlientWebwrf.DopiszParametr(new string[] { "NAZWA", "WARTOSC" }, new object[] { "ID_ZADANIA", m_IdZadania }, "DSET_PARAM");
                }
                // The task id is handed to the client before verifying, so that a remote call can
                // continue that task.
                m_KlientWebwrf.IdZadania = IdZadania;
                DataSet datasetBledy = null;
                // In local mode, verification runs on the DataSet of buffered documents, and the
                // errors are read from the same DataSet. No task id is read back here, so
                // m_IdZadania keeps its value.
                if (Ustawienia.WRFLokalny)
                {
                    datasetBledy = m_KlientWebwrf.DajDatasetZDokumentami();
                    m_KlientWebwrf.Weryfikuj(null, ref datasetBledy);
                    m_KlientWebwrf.WczytajXMLZBledamiWeryfikacji(datasetBledy, iBledy, null, null);
                    datasetBledy = null;
                }
                else
                {
                    // In remote mode the buffered documents are serialized to XML. Both the
                    // request stream and the error stream are disposed by the using blocks.
                    using (Stream streamDok = m_KlientWebwrf.SerializujDokumentyDoXml())
                    {
                        using (Stream streamBledy = m_KlientWebwrf.Weryfikuj(streamDok, ref datasetBledy))
                        {
                            // The client's task id is cleared before the response is read, so the
                            // value copied back below comes only from this response. If it is null
                            // there, the next call starts a fresh first pass.
                            m_KlientWebwrf.IdZadania = null;
                            // Unlike the local branch, this passes the document itself to the
                            // error loader.
                            m_KlientWebwrf.WczytajXMLZBledamiWeryfikacji(streamBledy, iBledy, iDok, null);
                            m_IdZadania = m_KlientWebwrf.IdZadania;
                        }
                    }
                }
                m_log.trace("WerDok2 koniec");
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown with "throw;", which keeps the original
                // stack trace.
                m_log.Zapisz(enTypZdarzenia.Blad, ex, null);
                throw;
            }
        }

        /// <summary>
        /// Fills the current WRF parameter row, which the inline comment says is the last row of
        /// param_wrf. The connection columns and IdProgram are written only when the supplier also
        /// implements IZasWRF, and a null supplier skips them. The flags, connection string, payer
        /// id and the WyliczTylkoDra parameter are written on every call.
        /// </summary>
        public void PrzepiszParametrySterujaceWRF(IZasWer2 iZasilanie)
        {
            DataRow row = m_KlientWebwrf.WpisParam_WRF;//wiersze w tabeli param_wrf, ostatni - aktualne param. WRF mozna je poprawic nast poleceniami 
            if (iZasilanie is IZasWRF)
            {
                IZasWRF zasWrf = iZasilanie as IZasWRF;
                // This overwrites the IdProgram property with the supplier's value, so a value set
                // earlier by the caller is lost.
                IdProgram = zasWrf.DajIdProgramu();
                String sAdresUslugi;
                int Timeout;
                bool UseProxy;
                string sHttpProxyAddress;
                ushort sHttpProxyPort;
                string sHttpProxyUsername;
                string sHttpProxyPassword;
                string sLokalizacjaKonfiguracjaXML;
                zasWrf.DajParametryPolaczeniaPUBWEB(out sAdresUslugi, out Timeout,
                    out UseProxy,
                    out sHttpProxyAddress,
                    out sHttpProxyPort,
                    out sHttpProxyUsername,
                    out sHttpProxyPassword,
                    out sLokalizacjaKonfiguracjaXML);
                row["AdresUslugi"] = sAdresUslugi;
                row["Timeout"] = Timeout;
                row["UseProxy"] = UseProxy;
                row["SerwerProxyHttp"] = sHttpProxyAddress;
                row["sHttpProxyPort"] = sHttpProxyPort;
                row["SerwerProxyHttpUzytkownik"] = sHttpProxyUsername;
                row["SerwerProxyHttpHaslo"] = sHttpProxyPassword;
                row["LokalizacjaKonfiguracjaXML"] = sLokalizacjaKonfiguracjaXML;
            }
            //udostępniamy sprawdzanie opcji z ustawien
            if (Properties.Settings.Default.Identyfikuj != null && Properties.Settings.Default.Identyfikuj != "")
                identyfikacja = Properties.Settings.Default.Identyfikuj == "1";
            // Each flag is stored as the char '1' or '0', not as a bool.
            row["WER_KONTEKSTOWA"] = wer_kontekstowa ? '1' : '0';
            row["IDENTYFIKACJA"] = identyfikacja ? '1' : '0';
            row["WER_DOKUMENTU"] = wer_dokumentu ? '1' : '0';
            row["WER_BLOKU"] = wer_bloku ? '1' : '0';
            row["CONNECTIONSTRING"] = ConnectionString;
            row["ID_PLATNIK"] = IdPlatnik;
            row["POTWIERDZPESEL"] = potwierdzPESEL ? '1' : '0';
            row["WERYFIKUJWSZYSTKO"] = bWeryfikujWszystko ? '1' : '0';
            row["IdProgram"] = IdProgram;
            // This goes to DSET_PARAM, not to the WRF row. It is sent as the string "1" or "0".
            m_KlientWebwrf.DopiszParametr(new string[] { "NAZWA", "WARTOSC" }, new object[] { "WyliczTylkoDra", WyliczTylkoDra?"1":"0" }, "DSET_PARAM");
        }

        /// <summary>
        /// Only the four settlement types DRA, RCA, RSA and RZA get parameters. The identifier kind
        /// and the period are read from the matching form. When the period is present and a
        /// supplier is given, it asks for the rate StopaWyp and looks up the declaration-number
        /// range in SlownikiXml. It then adds a STOPASKLWYP row to PLATN_DANEROZL, plus a
        /// STATUSZPCH row for the listed application symbols or IZasWRF suppliers.
        /// </summary>
        internal void PobierziDopiszParametry(IDokument iDok, IZasWer2 iZasilanie)
        {
            m_log.trace("PobierziDopiszParametry({0},{1})", iDok, iZasilanie);

            if (   (iDok.Typ == enTypDokumentu.tdZUSDRA_G)
                || (iDok.Typ == enTypDokumentu.tdZUSRCA_G)
                || (iDok.Typ == enTypDokumentu.tdZUSRSA_D)
                || (iDok.Typ == enTypDokumentu.tdZUSRZA_D)
                )
            {
                m_log.trace("Pobieramy parametry dla rozliczeniowych ...");
                string rodzajIdentyfikatora = null;
                string okres=null;
                string okresKEDU=null;
                switch (iDok.Typ)
                {
                    case enTypDokumentu.tdZUSDRA_G:
                        {
                            // These are direct casts. A document whose Typ reports one of these
                            // types must be the matching concrete class, or an
                            // InvalidCastException is thrown.
                            SYVAFEN.KLIENT.DrameroDeclarations.DokZUSDRA_G dok = (SYVAFEN.KLIENT.DrameroDeclarations.DokZUSDRA_G)iDok;
                            rodzajIdentyfikatora = dok.I_D_DADRA.P2_1IdDeklS.XML;
                            // If the period field is empty, okres and okresKEDU stay null, and the
                            // whole parameter block below is skipped.
                            if (!dok.I_D_DADRA.P2_2OkresDeklar.Pole.Pusty)
                            {
                                okres = dok.I_D_DADRA.P2_2OkresDeklar.XML;
                                okresKEDU = dok.I_D_DADRA.P2_2OkresDeklar.KEDU;
                            }
                            break;
                        }
                    case enTypDokumentu.tdZUSRCA_G:
                        {
                            SYVAFEN.KLIENT.DrameroDeclarations.DokZUSRCA_G dok = (SYVAFEN.KLIENT.DrameroDeclarations.DokZUSRCA_G)iDok;
                            rodzajIdentyfikatora = dok.I_D_DORCA.P1_1IdRapS.XML;
                            if (!dok.I_D_DORCA.P1_2OkrRozl.Pole.Pusty)
                            {
                                okres = dok.I_D_DORCA.P1_2OkrRozl.XML;
                                okresKEDU = dok.I_D_DORCA.P1_2OkrRozl.KEDU;
                            }
                            break;
                        }
                    case enTypDokumentu.tdZUSRSA_D:
                        {
                            DrameroFormRsa dok = (DrameroFormRsa)iDok;
                            rodzajIdentyfikatora = dok.I_D_DORSA.P1_1IdRapS.XML;
                            if (!dok.I_D_DORSA.P1_2OkrRozl.Pole.Pusty)
                            {
                                okres = dok.I_D_DORSA.P1_2OkrRozl.XML;
                                okresKEDU = dok.I_D_DORSA.P1_2OkrRozl.KEDU;
                            }
                            break;
                        }
                    case enTypDokumentu.tdZUSRZA_D:
                        {
                            DrameroFormRza dok = (DrameroFormRza)iDok;
                            rodzajIdentyfikatora = dok.I_D_DORZA.P1_1IdRapS.XML;
                            if (!dok.I_D_DORZA.P1_2OkrRozl.Pole.Pusty)
                            {
                                okres = dok.I_D_DORZA.P1_2OkrRozl.XML;
                                okresKEDU = dok.I_D_DORZA.P1_2OkrRozl.KEDU;
                            }
                            break;
                        }
                }
                if (okresKEDU != null)
                {
                    m_log.trace("Okres: {0}", okresKEDU);
                    if (iZasilanie != null)
                    {
                        Int64 StopaWyp;
                        try
                        {
                            // An exception from the supplier is logged, then thrown again as a new
                            // Exception whose message contains the original message.
                            iZasilanie.StopaWyp(iDok.Typ, iDok, iDok.Id, rodzajIdentyfikatora, okresKEDU, out StopaWyp);
                        }
                        catch (System.Exception ex2)
                        {
                            m_log.ZapiszBlad(ex2);
                            throw new System.Exception("Wystąpił błąd podczas wywołania IZasWer.StopaWyp: " + ex2.Message);
                        }
                        m_log.trace("StopaWyp: {0}", StopaWyp);
                        UInt64 Id_PL_DRAMERO = ((IIdentyfikatory)iDok).PayerDrameroId;
                        string zakresNumeruDeklaracji;
                        try
                        {
                            // A dictionary failure is rethrown the same way, but it is not logged
                            // here.
                            zakresNumeruDeklaracji = SlownikiXml.DajZakresDlaIdentyfikatora(okresKEDU, rodzajIdentyfikatora, null);
                        }
                        catch (System.Exception ex)
                        {
                            throw new System.Exception("Wystąpił błąd w module WRFSL:" + ex.Message);
                        }

                        // The XML form of the period is used for both DATAOD and DATADO, so the
                        // row covers one period. The supplier calls above received the KEDU form
                        // instead.
                        m_KlientWebwrf.DopiszParametr(new string[] { "ID_PLATNIK", "NAZWA", "WARTOSC", "ID_PL_DRAMERO", "DATAOD", "DATADO", "ZAKRES_NUMEROW_DEKLARACJI" }, new object[] { IdPlatnik, "STOPASKLWYP", StopaWyp, Id_PL_DRAMERO, okres, okres, zakresNumeruDeklaracji}, "PLATN_DANEROZL");

                        if (
                            SymbolAplikacji == "A6"
                            || SymbolAplikacji == "B6"
                            || SymbolAplikacji == "E6"
                            || SymbolAplikacji == "XDOK"
                            || iZasilanie is IZasWRF)
                        {
                            int statusZPCH=0;
                            if (iZasilanie != null)
                            {
                                // A false return is only logged. Processing continues, and the out
                                // value is still written as STATUSZPCH.
                                if (!iZasilanie.DajStatusZPCH(IdPlatnik, okresKEDU, rodzajIdentyfikatora, out statusZPCH))
                                {
                                    m_log.error("Wystąpił błąd. Metoda IZasWRF.DajStatusZPCH zwróciła wartość false.");
                                }
                                m_log.trace("StatusZakladu: {0}", statusZPCH);
                                m_KlientWebwrf.DopiszParametr(new string[] { "ID_PLATNIK", "NAZWA", "WARTOSC", "DATAOD", "ZAKRES_NUMEROW_DEKLARACJI" }, new object[] { IdPlatnik, "STATUSZPCH", statusZPCH, okres, zakresNumeruDeklaracji }, "PLATN_DANEROZL");
                            }
                        }
                    }
                }
                m_log.trace("Zakończono pobieranie parametrów dla rozliczeniowych.");
            }

            m_log.trace("PobierziDopiszParametry koniec");
        }

        /// <summary>
        /// Applies only to a DRA when a supplier is given. If the supplier reports related reports,
        /// it builds empty RCA, RZA and RSA documents with the DRA's identifier, period and payer
        /// ids. For each of these it pulls repeatable blocks from the supplier one at a time. A
        /// form is added to the client only if at least one block comes back.
        /// </summary>
        internal void PobierziDopiszRaporty(IDokument iDok, IZasWer2 iZasilanie)
        {
            m_log.trace("PobierziDopiszRaporty({0})",iDok, iZasilanie);

            if (iDok.Typ == enTypDokumentu.tdZUSDRA_G)
            {
                if (iZasilanie != null)
                {
                    // The cast result is not checked for null; a document reporting tdZUSDRA_G
                    // must implement IDrameroDraDocument or the next line throws.
                    SYVAFEN.KLIENT.DrameroDeclarations.IDrameroDraDocument dok = iDok as SYVAFEN.KLIENT.DrameroDeclarations.IDrameroDraDocument;

                    bool saRaporty = false;
                    // The supplier receives the KEDU forms of the identifier and the period, while
                    // the generated documents below take the XML forms.
                    iZasilanie.SaRaportyDlaDRA(iDok.Typ, iDok, iDok.Id, dok.I_D_DADRA.P2_1IdDeklS.KEDU, dok.I_D_DADRA.P2_2OkresDeklar.KEDU, out saRaporty);
                    m_log.trace("SaRaporty: {0}", saRaporty);

                    if (saRaporty)
                    {
                        // Post-decrement gives the generated documents the ids RCA -1, RZA -2 and
                        // RSA -3.
                        int IdDokument = -1;
                        SYVAFEN.KLIENT.DrameroDeclarations.DokZUSRCA_G rcaG = new SYVAFEN.KLIENT.DrameroDeclarations.DokZUSRCA_G();
                        rcaG.Id = IdDokument--;

                        rcaG.I_D_DORCA.P1_1IdRapS.XML = dok.I_D_DADRA.P2_1IdDeklS.XML;
                        rcaG.I_D_DORCA.P1_2OkrRozl.XML = dok.I_D_DADRA.P2_2OkresDeklar.XML;
                        rcaG.PayerDrameroId = ((IIdentyfikatory)iDok).PayerDrameroId;
                        rcaG.Id_PL_DRAMERO_Status = ((IIdentyfikatory)iDok).Id_PL_DRAMERO_Status;

                        // The first repeatable block of the new form acts as the block that the
                        // supplier refills. If the form has none, that form is not added at all.
                        IBlok blokRhr = DajBlokPowtarzalny(rcaG);
                        bool bDodano = true;

                        if (blokRhr != null)
                        {   // jest rekord RHR
                            // Id 0 is what the first BlokRCA, BlokRZA or BlokRSA call receives.
                            blokRhr.Id = 0;//PFOL lub NNNS 
                            // PobierzBlokPowtarzalny returns the same IBlok instance each time the
                            // supplier reports that a block exists, and the supplier fills it in
                            // place. The Id is not changed here. The loop ends only when the
                            // supplier reports that no block exists.
                            while ((blokRhr = PobierzBlokPowtarzalny(iDok, blokRhr, iZasilanie)) != null)
                            {
                                // The first block found adds its whole owning document. Later
                                // blocks are appended as repeatable blocks of that document.
                                if (bDodano)
                                {
                                    m_KlientWebwrf.DopiszDokument(blokRhr.Dokument, true);
                                    bDodano = false;
                                }
                                else
                                    m_KlientWebwrf.DopiszBlokPowtarzalny(blokRhr);
                            }
                        }

                        DrameroFormRza rdaD = new DrameroFormRza();
                        rdaD.Id = IdDokument--;

                        rdaD.I_D_DORZA.P1_1IdRapS.XML = dok.I_D_DADRA.P2_1IdDeklS.XML;
                        rdaD.I_D_DORZA.P1_2OkrRozl.XML = dok.I_D_DADRA.P2_2OkresDeklar.XML;
                        rdaD.PayerDrameroId = ((IIdentyfikatory)iDok).PayerDrameroId; 
                        rdaD.Id_PL_DRAMERO_Status = ((IIdentyfikatory)iDok).Id_PL_DRAMERO_Status;

                        blokRhr = DajBlokPowtarzalny(rdaD);
                        bDodano = true;

                        if (blokRhr != null)
                        {   // jest rekord RHR
                            blokRhr.Id = 0;//PFOL lub NNNS 

                            while ((blokRhr = PobierzBlokPowtarzalny(iDok, blokRhr, iZasilanie)) != null)
                            {
                                if (bDodano)
                                {
                                    m_KlientWebwrf.DopiszDokument(blokRhr.Dokument, true);
                                    bDodano = false;
                                }
                                else
                                    m_KlientWebwrf.DopiszBlokPowtarzalny(blokRhr);
                            }
                        }

                        DrameroFormRsa rsaD = new DrameroFormRsa();
                        rsaD.Id = IdDokument--;

                        rsaD.I_D_DORSA.P1_1IdRapS.XML = dok.I_D_DADRA.P2_1IdDeklS.XML;
                        rsaD.I_D_DORSA.P1_2OkrRozl.XML = dok.I_D_DADRA.P2_2OkresDeklar.XML;
                        rsaD.PayerDrameroId = ((IIdentyfikatory)iDok).PayerDrameroId;
                        rsaD.Id_PL_DRAMERO_Status = ((IIdentyfikatory)iDok).Id_PL_DRAMERO_Status;

                        blokRhr = DajBlokPowtarzalny(rsaD);
                        bDodano = true;

                        if (blokRhr != null)
                        {   // jest rekord RHR
                            blokRhr.Id = 0;//PFOL lub NNNS 

                            while ((blokRhr = PobierzBlokPowtarzalny(iDok, blokRhr, iZasilanie)) != null)
                            {
                                if (bDodano)
                                {
                                    m_KlientWebwrf.DopiszDokument(blokRhr.Dokument, true);
                                    bDodano = false;
                                }
                                else
                                    m_KlientWebwrf.DopiszBlokPowtarzalny(blokRhr);
                            }
                        }
                    }
                }
            }

            m_log.trace("PobierziDopiszRaporty koniec");
        }

        /// <summary>
        /// Returns null instead of an empty list when the document has no repeatable block. The
        /// error loader in WerBlok2 receives that null.
        /// </summary>
        internal List<IBlok> DajBlokiPowtarzalne(IDokument iDok)
        {
            List<IBlok> listaPowtarzalnych = new List<IBlok>(2);
            foreach (IBlok item in iDok.Bloki.Values)
            {
                if (item.Powtarzalny)
                    listaPowtarzalnych.Add(item);
            }
            if (listaPowtarzalnych.Count > 0)
                return listaPowtarzalnych;
            else
                return null;
        }

        /// <summary>
        /// Returns the first repeatable block in the enumeration order of Bloki.Values, or null if
        /// there is none.
        /// </summary>
        internal IBlok DajBlokPowtarzalny(IDokument iDok)
        {
            foreach (IBlok item in iDok.Bloki.Values)
            {
                if (item.Powtarzalny)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Asks the supplier to fill iBlok for the report form named by the block's TypDokNad. The
        /// DRA and its Id are passed along as context. It returns the same block when the supplier
        /// sets BlokIstnieje. It returns null for a null supplier, for any other parent type, or
        /// when no block exists.
        /// </summary>
        internal IBlok PobierzBlokPowtarzalny(IDokument iDokDra, IBlok iBlok, IZasWer2 iZasilanie)
        {
            bool BlokIstnieje = false;
            bool OsiagnietoKoniec = false;
            if (iZasilanie != null)
            {
                IDokument iDok = iBlok.Dokument;
                // The RCA case casts iBlok.Dokument, while the RSA and RZA cases cast iDok. Both
                // refer to the same object.
                switch (iBlok.TypDokNad)
                {
                    case enTypDokumentu.tdZUSRCA_G:
                        {
                            SYVAFEN.KLIENT.DrameroDeclarations.IDrameroRcaDocument dok = (SYVAFEN.KLIENT.DrameroDeclarations.IDrameroRcaDocument)iBlok.Dokument;
                            iZasilanie.BlokRCA(iBlok.Id, iDok.Typ, iDokDra, iDokDra.Id, dok.I_D_DORCA.P1_1IdRapS.XML, dok.I_D_DORCA.P1_2OkrRozl.KEDU, iBlok.TypBloku, iBlok, out BlokIstnieje, out OsiagnietoKoniec);
                            break;
                        }
                    case enTypDokumentu.tdZUSRSA_D:
                        {
                            IDrameroFormRsa dok = (IDrameroFormRsa)iDok;
                            iZasilanie.BlokRSA(iBlok.Id, iDok.Typ, iDokDra, iDokDra.Id, dok.I_D_DORSA.P1_1IdRapS.XML, dok.I_D_DORSA.P1_2OkrRozl.KEDU, iBlok.TypBloku, iBlok, out BlokIstnieje, out OsiagnietoKoniec);
                            break;
                        }
                    case enTypDokumentu.tdZUSRZA_D:
                        {
                            IDrameroFormRza dok = (IDrameroFormRza)iDok;
                            iZasilanie.BlokRZA(iBlok.Id, iDok.Typ, iDokDra, iDokDra.Id, dok.I_D_DORZA.P1_1IdRapS.XML, dok.I_D_DORZA.P1_2OkrRozl.KEDU, iBlok.TypBloku, iBlok, out BlokIstnieje, out OsiagnietoKoniec);
                            break;
                        }
                }
            }

            if (BlokIstnieje)
                return iBlok;
            else
                return null;
        }

        /// <summary>
        /// COM entry point for verifying blocks. It has the same IDispatch check as WerDok and then
        /// delegates to WerBlok2.
        /// </summary>
        public void WerBlok(
            [MarshalAs(UnmanagedType.IDispatch)]
            object iDok, IObjectCollection iBledy, IZasWer2 iZasilanie)
        {
            m_log.trace("WerBlok({0},{1},{2})", iDok, iBledy, iZasilanie);

            if (!(iDok is IDokument))
                m_log.ZapiszIRzucWyjatek("Brak interfejsu IDokument w obiekcie iDok");
            IDokument dok = iDok as IDokument;
            WerBlok2(dok, iBledy, iZasilanie);

            m_log.trace("WerBlok koniec");
        }

        /// <summary>
        /// Sets the block-verification flags. With no error collection it only buffers the block
        /// and verifies nothing. Otherwise it verifies this one document with its parameters, but
        /// without generated reports. It always takes the remote stream path and ignores both
        /// WRFLokalny and the task id.
        /// </summary>
        public void WerBlok2(IDokument iDok, IObjectCollection iBledy, IZasWer2 iZasilanie)
        {
            try
            {
                m_log.trace("WerBlok2({0},{1},{2})", iDok, iBledy, iZasilanie);
                m_log.trace("ID_PL_DRAMERO {0}", ((IIdentyfikatory)iDok).PayerDrameroId);
                m_log.trace("ID_PL_DRAMERO_STATUS {0}", ((IIdentyfikatory)iDok).Id_PL_DRAMERO_Status);
                m_log.trace("ID_UB_DRAMERO {0}", ((IIdentyfikatory)iDok).InsuredDrameroId);
                m_log.trace("ID_UB_DRAMERO_STATUS {0}", ((IIdentyfikatory)iDok).Id_UB_DRAMERO_Status);
                m_log.trace("iDok.WeryfikujWielokrotny", iDok.WeryfikujWielokrotny);

                wer_dokumentu = false;
                wer_kontekstowa = false;
                wer_bloku = iDok.WeryfikujWielokrotny;
                bWeryfikujWszystko = false;

                Inicjuj();

                string nazwadok = iDok.NazwaDokumentu;

                // A null iBledy turns this call into buffering only. The block is queued with
                // buffering on, to be verified later by Weryfikuj and the related calls.
                if (iBledy == null)
                {
                    m_KlientWebwrf.BuforowanieBlokowPowtarzalnych = true;
                    m_KlientWebwrf.DopiszBlokPowtarzalny(iDok);
                }
                else
                {
                    PrzepiszParametrySterujaceWRF(iZasilanie);
                    m_KlientWebwrf.BuforowanieBlokowPowtarzalnych = false;
                    m_KlientWebwrf.DopiszDokument(iDok, true);
                    PobierziDopiszParametry(iDok, iZasilanie);
                    DataSet datasetBledy = null;
                    // The error stream is declared outside the first using block, so the request
                    // stream is disposed before the errors are read. The error stream is then
                    // disposed by the second using block.
                    Stream streamBledy;
                    using (Stream streamDok = m_KlientWebwrf.SerializujDokumentyDoXml())
                    {
                        streamBledy = m_KlientWebwrf.Weryfikuj(streamDok, ref datasetBledy);
                    }
                    // This list is null when the document has no repeatable blocks.
                    List<IBlok> listaPowtarzalnych = DajBlokiPowtarzalne(iDok);
                    using (streamBledy)
                    {
                        m_KlientWebwrf.WczytajXMLZBledamiWeryfikacji(streamBledy, iBledy, iDok, listaPowtarzalnych);
                    }
                }
                m_log.trace("WerBlok2 koniec");
            }
            catch (Exception ex)
            {
                m_log.Zapisz(enTypZdarzenia.Blad, ex, null);
                throw;
            }
        }

        /// <summary>
        /// Calls Inicjuj first, so clearing works even before any verification has run.
        /// </summary>
        public void Czysc()
        {
            try
            {
                m_log.trace("Czysc()");
                this.Inicjuj();
                m_KlientWebwrf.Czysc();
                m_log.trace("Czysc koniec");
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        /// <summary>
        /// Passes false where WerDok2 passes the document's WeryfikujWielokrotny value.
        /// </summary>
        public void DodajDokument(IDokument iDok)
        {
            try
            {
                m_log.trace("DodajDokument({0})", iDok);
                this.Inicjuj();
                m_KlientWebwrf.DopiszDokument(iDok,false);
                m_log.trace("DodajDokument koniec");
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        /// <summary>
        /// Buffers a whole document as a repeatable block. DodajBlok2 does the same for a single
        /// IBlok.
        /// </summary>
        public void DodajBlok(IDokument iDok)
        {
            try
            {
                this.Inicjuj();
                m_KlientWebwrf.DopiszBlokPowtarzalny(iDok);
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        public void DodajBlok2(IBlok iBlok)
        {
            try
            {
                this.Inicjuj();
                m_KlientWebwrf.DopiszBlokPowtarzalny(iBlok);
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        /// <summary>
        /// Runs Weryfikuj2 without a supplier, so the connection columns and IdProgram are not
        /// written.
        /// </summary>
        public void Weryfikuj(IObjectCollection iBledy)
        {
            try
            {
                Weryfikuj2(iBledy, null);
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        /// <summary>
        /// Verifies everything already buffered and adds no documents itself. Unless
        /// DomyslneFlagiWeryfikacji was set to false, it switches to context verification with
        /// verify-all off. It then takes the first-pass path (parameters plus GUIDKEDU) or the
        /// continuation path (ID_ZADANIA), and verifies locally or remotely.
        /// </summary>
        public void Weryfikuj2(IObjectCollection iBledy, IZasWer2 iZasilanie = null)
        {
            try
            {
                m_log.trace("Weryfikuj2({0},{1})", iBledy, iZasilanie);
                this.Inicjuj();

                if (DomyslneFlagiWeryfikacji)
                {
                    wer_dokumentu = false;
                    wer_kontekstowa = true;
                    wer_bloku = false;
                    bWeryfikujWszystko = false;
                }
                // This resets the one-shot override, so the next call uses the defaults again
                // unless the caller clears the flag once more.
                DomyslneFlagiWeryfikacji = true;
                DataSet datasetBledy = null;
                if (m_IdZadania == null)
                {
                    PrzepiszParametrySterujaceWRF(iZasilanie);
                    m_KlientWebwrf.DopiszParametr(new string[] { "NAZWA", "WARTOSC" }, new object[] { "GUIDKEDU", m_KlientWebwrf.GuidKEDU }, "DSET_PARAM");
                }
                else
                {
                    // zakonczenie weryfikacji asynchronicznej - parametr DSET_PARAM jest juz dodany
                    m_KlientWebwrf.DopiszParametr(new string[] { "NAZWA", "WARTOSC" }, new object[] { "ID_ZADANIA", m_IdZadania }, "DSET_PARAM");
                }

                if (Ustawienia.WRFLokalny)
                {
                    datasetBledy = m_KlientWebwrf.DajDatasetZDokumentami();
                    m_KlientWebwrf.Weryfikuj(null, ref datasetBledy);
                    m_KlientWebwrf.WczytajXMLZBledamiWeryfikacji(datasetBledy, iBledy, null, null);
                    datasetBledy = null;
                }
                else
                {
                    using (Stream streamDok = m_KlientWebwrf.SerializujDokumentyDoXml())
                    {
                        using (Stream streamBledy = m_KlientWebwrf.Weryfikuj(streamDok, ref datasetBledy))
                        {
                            m_KlientWebwrf.IdZadania = null;
                            m_KlientWebwrf.WczytajXMLZBledamiWeryfikacji(streamBledy, iBledy, null, null);
                            // Going through the property setter turns an empty task id from the
                            // response into null.
                            IdZadania = m_KlientWebwrf.IdZadania;
                        }
                    }
                }
                m_log.trace("Weryfikuj2 koniec");
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        /// <summary>
        /// Runs the calculation without a supplier and with verify-all off.
        /// </summary>
        public void Wylicz(IObjectCollection iBledy)
        {
            try
            {
                Wylicz2(iBledy, null);
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        public void Wylicz2(IObjectCollection iBledy, IZasWer2 iZasilanie = null)
        {
            try
            {
                WyliczWeryfikujWszystko(iBledy, iZasilanie, false);
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        /// <summary>
        /// Works like Weryfikuj2, except that the client's Wylicz is called instead of Weryfikuj.
        /// Also, bWeryfikujWszystko is always taken from the argument, even when the default flags
        /// are overridden.
        /// </summary>
        public void WyliczWeryfikujWszystko(IObjectCollection iBledy, IZasWer2 iZasilanie = null, bool i_bWeryfikujWszystko=false)
        {
            try
            {
                m_log.trace("WyliczWeryfikujWszystko({0},{1},{2})", iBledy, iZasilanie,i_bWeryfikujWszystko);
                this.Inicjuj();

                if (DomyslneFlagiWeryfikacji)
                {
                    wer_dokumentu = false;
                    wer_kontekstowa = true;
                    wer_bloku = false;
                }

                bWeryfikujWszystko = i_bWeryfikujWszystko;
                DomyslneFlagiWeryfikacji = true;

                DataSet datasetBledy = null;
                if (m_IdZadania == null)
                {
                    PrzepiszParametrySterujaceWRF(iZasilanie);
                    m_KlientWebwrf.DopiszParametr(new string[] { "NAZWA", "WARTOSC" }, new object[] { "GUIDKEDU", m_KlientWebwrf.GuidKEDU }, "DSET_PARAM");
                }
                else
                {
                    // zakonczenie weryfikacji asynchronicznej - parametr DSET_PARAM jest juz dodany
                    m_KlientWebwrf.DopiszParametr(new string[] { "NAZWA", "WARTOSC" }, new object[] { "ID_ZADANIA", m_IdZadania }, "DSET_PARAM");
                }
                if (Ustawienia.WRFLokalny)
                {
                    datasetBledy = m_KlientWebwrf.DajDatasetZDokumentami();
                    m_KlientWebwrf.Wylicz(null, ref datasetBledy);
                    m_KlientWebwrf.WczytajXMLZBledamiWeryfikacji(datasetBledy, iBledy, null, null);
                }
                else
                {
                    using (Stream streamDok = m_KlientWebwrf.SerializujDokumentyDoXml())
                    {
                        using (Stream streamBledy = m_KlientWebwrf.Wylicz(streamDok, ref datasetBledy))
                        {
                            m_KlientWebwrf.IdZadania = null;
                            m_KlientWebwrf.WczytajXMLZBledamiWeryfikacji(streamBledy, iBledy, null, null);
                            IdZadania = m_KlientWebwrf.IdZadania;
                        }
                    }
                }
                m_log.trace("WyliczWeryfikujWszystko koniec");
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        /// <summary>
        /// Does not call Inicjuj, so an earlier call that created the client is required. Otherwise
        /// m_KlientWebwrf is null. PobierzBlok and PobierzStatusy below have the same requirement.
        /// </summary>
        public bool PobierzDokument(IDokument iDok)
        {
            return m_KlientWebwrf.PobierzDokument(iDok);
        }

        public bool PobierzBlok(IDokument iDok)
        {
            return m_KlientWebwrf.PobierzBlokPowtarzalny(iDok);
        }


        /// <summary>
        /// These flag properties are exposed through COM. They are read only by
        /// PrzepiszParametrySterujaceWRF.
        /// </summary>
        public bool wer_kontekstowa
        {
            get { return m_wer_kontekstowa; }
            set { m_wer_kontekstowa = value; }
        }

        public bool bWeryfikujWszystko
        {
            get { return m_bWeryfikujWszystko; }
            set { m_bWeryfikujWszystko = value; }
        }
        public bool identyfikacja
        {
            get { return m_identyfikacja; }
            set { m_identyfikacja = value; }
        }
        public bool wer_dokumentu
        {
            get { return m_wer_dokumentu; }
            set { m_wer_dokumentu = value; }
        }
        public bool wer_bloku
        {
            get { return m_wer_bloku; }
            set { m_wer_bloku = value; }
        }
        public bool PobierzStatusy(IObjectCollection iKolekcjaStatusow)
        {
            return m_KlientWebwrf.PobierzStatusy(iKolekcjaStatusow, null);
        }
        public string ConnectionString
        {
            get { return m_ConnectionString; }
            set { m_ConnectionString = value; }
        }

        public long IdPlatnik
        {
            get { return m_IdPlatnik; }
            set { m_IdPlatnik = value; }
        }

        public long IdProgram
        {
            get { return m_IdProgram; }
            set { m_IdProgram = value; }
        }

        public bool potwierdzPESEL
        {
            get { return m_potwierdzPESEL; }
            set { m_potwierdzPESEL = value; }
        }

        /// <summary>
        /// An empty task id from a COM caller counts as no task. For example, "" is stored as null,
        /// so the next verification takes the first-pass branch.
        /// </summary>
        public string IdZadania
        {
            get { return m_IdZadania; }
            set 
            { 
                m_IdZadania = value;
                if (m_IdZadania == "")
                    m_IdZadania = null;
            }
        }

        // zmiany ogłoszenie/wybór - begin
        #region zmiany ogłoszenie/wybór

        public void WerDokSyncAsync(
            object iDok, IObjectCollection iBledy, IZasWer2 iZasilanie, ref string i_IdZadania)
        {
            // Runs WerDok with the client's asynchronous switch taken from the WlaczoneSyncAsync
            // setting. On entry, i_IdZadania is the task to continue, or null or empty to start a
            // new one. On return, it holds the task id left after the call. The finally block
            // turns the switch off and clears the task id even when WerDok throws, so later calls
            // on this object start fresh.
            try
            {
                m_log.trace("WerDokSyncAsync({0})", i_IdZadania);
                Inicjuj();
                try
                {
                    // The task id must be set after Inicjuj and before WerDok, because WerDok2
                    // chooses its branch from m_IdZadania.
                    m_KlientWebwrf.bWywolanieAsynchroniczne = Settings.Default.WlaczoneSyncAsync;
                    IdZadania = i_IdZadania;
                    this.WerDok(iDok, iBledy, iZasilanie);
                    i_IdZadania = IdZadania;
                }
                finally
                {
                    m_KlientWebwrf.bWywolanieAsynchroniczne = false;
                    m_IdZadania = null;
                }
                m_log.trace("WerDokSyncAsync koniec {0}", i_IdZadania);
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        public void WeryfikujSyncAsync(IObjectCollection iBledy, ref string i_IdZadania)
        {
            try
            {
                // Works the same way as WerDokSyncAsync, but for Weryfikuj. This means the call
                // runs without a supplier and adds no documents.
                m_log.trace("WeryfikujSyncAsync({0})", i_IdZadania);
                Inicjuj();
                try
                {
                    m_KlientWebwrf.bWywolanieAsynchroniczne = Settings.Default.WlaczoneSyncAsync;
                    IdZadania = i_IdZadania;
                    this.Weryfikuj(iBledy);
                    i_IdZadania = IdZadania;
                }
                finally
                {
                    m_KlientWebwrf.bWywolanieAsynchroniczne = false;
                    IdZadania = null;
                }
                m_log.trace("WeryfikujSyncAsync koniec {0}", i_IdZadania);
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        public void WyliczWeryfikujWszystkoSyncAsync(
            IObjectCollection iBledy, IZasWer2 iZasilanie, ref string i_IdZadania)
        {
            try
            {
                // Works the same way as the other wrappers, but always calls
                // WyliczWeryfikujWszystko with verify-all set to true.
                m_log.trace("WyliczWeryfikujWszystkoSyncAsync({0},{1},{2})", iBledy, iZasilanie, i_IdZadania);
                Inicjuj();
                try
                {
                    m_KlientWebwrf.bWywolanieAsynchroniczne = Settings.Default.WlaczoneSyncAsync;
                    IdZadania = i_IdZadania;
                    this.WyliczWeryfikujWszystko(iBledy, iZasilanie, true);
                    i_IdZadania = IdZadania;
                }
                finally
                {
                    m_KlientWebwrf.bWywolanieAsynchroniczne = false;
                    IdZadania = null;
                }
                m_log.trace("WyliczWeryfikujWszystkoSyncAsync koniec {0}", i_IdZadania);
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }

        #endregion
        // zmiany ogłoszenie/wybór - end

        public void ExecuteNonQuery(string sql,out int ret)
        {
            // Calls Inicjuj first so that SQL can run before any verification. ret holds whatever
            // the client reports.
            Inicjuj();
            m_KlientWebwrf.ExecuteNonQuery(sql, out ret);
        }

        public void TabeleDoDodania(string listaTabel)
        {
            // Forwards the table list text to the client unchanged.
            Inicjuj();
            m_KlientWebwrf.TabeleDoDodania(listaTabel);
        }

        /// <summary>
        /// Set this to false before Weryfikuj2, WyliczWeryfikujWszystko or their wrappers to keep
        /// your own wer_* flags for that one call. WerDok2 and WerBlok2 ignore it.
        /// </summary>
        public bool DomyslneFlagiWeryfikacji
        {
            get
            {
                return m_bDomyslneFlagi;
            }
            set
            {
                m_bDomyslneFlagi = value;
            }
        }

        /// <summary>
        /// Sent as a DSET_PARAM row on every PrzepiszParametrySterujaceWRF call. It is never reset
        /// here, so it stays in effect until the caller changes it.
        /// </summary>
        public bool WyliczTylkoDra 
        {
            get { return m_bWyliczTylkoDra; }
            set { m_bWyliczTylkoDra = value; }
        }
    }
}
