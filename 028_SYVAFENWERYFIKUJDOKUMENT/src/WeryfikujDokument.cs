/*
 * Checks one document row against its verification rules and returns a list of errors. The public
 * Weryfikuj overloads check their arguments and pass to Weryfikuj2. Weryfikuj2 takes the rule
 * occurrences for the form and filters them by the chosen option. For each one it reads the field
 * values, applying any corrections stored as XML in a KOREKTA column, and turns them into strings.
 * It then runs the rule in either the C engine or the .NET engine and records a BladWeryfikacji
 * for each rule that fails. Lookups from DaneRegwer and the schema are cached on the instance and
 * reused while the next call has the same pair of table names.
 */
using SYVAFEN.SHEMATYWYLICZ;
using SYVAFEN.XMLINFO;
using SYVAFEN.Reguly_Werfikacyjne;
using SYVAFEN.REGULY_C;
using SYVAFEN.BAZAINFO;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Xml;
using SYVAFEN.STALEWERYFIKACJI;
using System.Xml.Schema;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.LICZNIKI;

namespace SYVAFEN.WERYFIKUJDOKUMENT
{
    /// <summary>
    /// Rodzaje weryfikacji - ktore regulu nalezy weryfikowac.
    /// </summary>
    public enum enWeryfikujOpcje
    {
        /// <summary>
        /// Weryfikuj caly dokument (wszystkie bloki pojedyncze i wielokrotne),
        /// </summary>
        WeryfikujCalyDokument = 0,

        /// <summary>
        /// Nie weryfikuj bloku wielokrotnego - weryfikuj tylko bloki pojedyncze
        /// </summary>
        NieWeryfikujBlokuWielokrotnego = 1,

        /// <summary>
        /// Weryfikuj tylko zawartosc bloku wielokrotnego (bez pol pojedynczych)
        /// </summary>
        WeryfikujTylkoBlokWielokrotny = 2,
    }

    /// <summary>
    /// Holds per-instance caches keyed by table names, so one instance is not meant to verify two
    /// documents at the same time. DaneRegwer should be set before any Weryfikuj call.
    /// </summary>
    public class WeryfikujDokument
    {
        /// <summary>
        /// Schema source used to find the XmlSchemaElement of each field, keyed by current version,
        /// form name and column symbol.
        /// </summary>
        private SchematyXML m_SchematyKEDU = new SYVAFEN.XMLINFO.SchematyXML();
        /// <summary>
        /// Timing counters that are started and stopped around rule execution and error building.
        /// </summary>
        private Liczniki m_Liczniki = new Liczniki(null);
        private LOG m_log = new LOG();
        /// <summary>
        /// Decides for each rule name whether it runs in the C engine (m_RegulyC) or the .NET
        /// engine (m_RegulyNET).
        /// </summary>
        private REGULY_C_Lista m_RegulyCLista = new REGULY_C_Lista();
        /// <summary>
        /// Given to the rules object as RegulySkrosneBazyObj when the rule cache is rebuilt.
        /// </summary>
        private Obiekty m_DBObiekty = new Obiekty();

        private SYVAFEN.REGWER.DaneRegwer m_daneRegwer;
        /// <summary>
        /// Weryfikuj2 reads from this the rule occurrences, their parameters, error places,
        /// severity and SymbolAplikacji, and also passes it to the rules object, so it must be set
        /// before verifying.
        /// </summary>
        public SYVAFEN.REGWER.DaneRegwer DaneRegwer
        {
            set { this.m_daneRegwer = value; }
            get { return this.m_daneRegwer; }
        }

        private SYVAFEN.SHEMATYWYLICZ.SCHEMAT m_slownikWyl;
        /// <summary>
        /// Handed to the rules object as m_SlowWyl on every call.
        /// </summary>
        public SYVAFEN.SHEMATYWYLICZ.SCHEMAT SlownikWYL
        {
            get { return m_slownikWyl; }
            set { m_slownikWyl = value; }
        }


        /// <summary>
        /// Cache key of the last successful call: the document table name plus the block table name
        /// (or "NULL"). When the next call's key matches, every cache below is reused instead of
        /// being rebuilt.
        /// </summary>
        public string Weryfikuj2_typ_prev;
        /// <summary>
        /// Rules object, occurrence list and per-occurrence lookups saved from earlier calls. The
        /// Hashtables are keyed by "rule|occurrence", and the field position arrays depend on the
        /// column order of the tables that had the cached names.
        /// </summary>
        private SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf Weryfikuj2_regulyWeryfikacyjne_prev;
        private DataRow[] Weryfikuj2_tListaWystapien_prev;
        private System.Collections.Hashtable Weryfikuj2_tlistaParametrow_prev;
        private System.Collections.Hashtable Weryfikuj2_ListaPolDokumentu_prev;
        private System.Collections.Hashtable Weryfikuj2_oWartosciPol_DOK_prev;
        private System.Collections.Hashtable Weryfikuj2_oWartosciPol_POZ_prev;
        private System.Collections.Hashtable Weryfikuj2_oWartosciPol_NAMES_prev;
        private System.Collections.Hashtable Weryfikuj2_oTypyPolWKEDU_prev;
        private System.Collections.Hashtable Weryfikuj2_oNumeryParametrow_prev;

        /// <summary>
        /// Checks only occurrences whose parameters all come from single blocks, with no block row.
        /// There is no null check here, unlike the other overloads.
        /// </summary>
        public BLEDYWERYFIKACJI.BledyWeryfikacji Weryfikuj(DataRow i_Dokument)
        {
            return Weryfikuj2(i_Dokument, null, enWeryfikujOpcje.NieWeryfikujBlokuWielokrotnego);
        }

        /// <summary>
        /// Weryfikacja dokumentu
        /// </summary>
        /// <param name="i_Dokument">Wiersz zawierający dane dokumentu</param>
        /// <param name="iBlokWielokrotny">Wiersz zawierający dane bloku wielokrotnego</param>
        /// <returns></returns>
        public BLEDYWERYFIKACJI.BledyWeryfikacji Weryfikuj(DataRow i_Dokument, DataRow iBlokWielokrotny)
        {
            // This overload always verifies the whole document, so both rows are required.
            if (iBlokWielokrotny == null)
            {
                throw new Exception("Nie podano danych bloku wielokrotnego");
            }

            if (i_Dokument == null)
            {
                throw new Exception("Nie podano danych dokumentu");
            }

            return Weryfikuj2(i_Dokument, iBlokWielokrotny, enWeryfikujOpcje.WeryfikujCalyDokument);
        }

        /// <summary>
        /// Weryfikacja dokumentu
        /// </summary>
        /// <param name="i_Dokument">Wiersz zawierający dane dokumentu</param>
        /// <param name="iBlokWielokrotny">Wiersz zawierający dane bloku wielokrotnego</param>
        /// <param name="iOpcje">Opcje weryfikacji</param>
        /// <returns></returns>
        public BLEDYWERYFIKACJI.BledyWeryfikacji Weryfikuj(DataRow i_Dokument, DataRow iBlokWielokrotny, enWeryfikujOpcje iOpcje)
        {
            // A null block row is accepted only with NieWeryfikujBlokuWielokrotnego. The options
            // are not part of the cache key.
            if (iBlokWielokrotny == null && iOpcje != enWeryfikujOpcje.NieWeryfikujBlokuWielokrotnego)
            {
                throw new Exception("Nie podano danych bloku wielokrotnego");
            }

            if (i_Dokument == null)
            {
                throw new Exception("Nie podano danych dokumentu");
            }

            return Weryfikuj2(i_Dokument, iBlokWielokrotny, iOpcje);

        }

        /// <summary>
        /// Nowa wersja weryfikacji dokumentu, wersja zoptymalizowana
        /// </summary>
        /// <param name="iDokument">Wiersz zawierający dane dokumentu</param>
        /// <param name="iBlokWielokrotny">Wiersz zawierający dane bloku wielokrotnego. Może być nullem</param>
        /// <param name="iOpcje">Co weryfikować</param>
        /// <returns></returns>
        private BLEDYWERYFIKACJI.BledyWeryfikacji Weryfikuj2(DataRow iDokument, DataRow iBlokWielokrotny, enWeryfikujOpcje iOpcje)
        {
            // Each rule occurrence is processed with the same pair of rows, and each failing
            // occurrence adds one error to the result.
            string NazwaFormularza = iDokument.Table.TableName;

            m_log.ZapiszWejscie(new object[] { iDokument, iBlokWielokrotny, iOpcje });

            try
            {
                // Example: a document table "ZUSX" with a block table "B" gives "ZUSX|B", and with
                // no block it gives "ZUSX|NULL".
                string typ = iDokument.Table.TableName + "|" + (iBlokWielokrotny == null ? "NULL" : iBlokWielokrotny.Table.TableName);
                bool porownaj = typ.Equals(Weryfikuj2_typ_prev);
                // The key is cleared before any further work and stored only when this call
                // completes, so a failed call makes the next one rebuild the caches.
                Weryfikuj2_typ_prev = null;

                // Both engines are created when first needed and then kept for the life of the
                // instance.
                if (m_RegulyC == null)
                {
                    m_RegulyC = new REGULY_C.REGULY();
                }

                if (m_RegulyNET == null)
                {
                    m_RegulyNET = new SYVAFEN.REGULY_NET.RegulyNET();
                }

                BLEDYWERYFIKACJI.BledyWeryfikacji oret = new BLEDYWERYFIKACJI.BledyWeryfikacji();
                RegulyWeryf regulyWeryfikacyjne;
                if (porownaj == true)
                {
                    regulyWeryfikacyjne = Weryfikuj2_regulyWeryfikacyjne_prev;
                }
                else
                {
                    // On a cache miss the rules object is fetched again and every per-occurrence
                    // Hashtable is replaced with an empty one, so no old entry can mix with the
                    // new document type.
                    regulyWeryfikacyjne = (RegulyWeryf)m_RegulyNET.RegulyInterfejs;
                    regulyWeryfikacyjne.RegulySkrosneBazyObj = m_DBObiekty;
                    Weryfikuj2_regulyWeryfikacyjne_prev = regulyWeryfikacyjne;

                    Weryfikuj2_tlistaParametrow_prev = new System.Collections.Hashtable();
                    Weryfikuj2_ListaPolDokumentu_prev = new System.Collections.Hashtable();
                    Weryfikuj2_oWartosciPol_DOK_prev = new System.Collections.Hashtable();
                    Weryfikuj2_oWartosciPol_POZ_prev = new System.Collections.Hashtable();
                    Weryfikuj2_oWartosciPol_NAMES_prev = new Hashtable();
                    Weryfikuj2_oTypyPolWKEDU_prev = new System.Collections.Hashtable();
                    Weryfikuj2_oNumeryParametrow_prev = new System.Collections.Hashtable();
                }

                // These settings change per call, so they are assigned even when the cached rules
                // object is reused.
                regulyWeryfikacyjne.Connection = Connection;
                regulyWeryfikacyjne.DokRow = iDokument;
                regulyWeryfikacyjne.BlokRow = iBlokWielokrotny;
                regulyWeryfikacyjne.RegulySkrosneGuidKEDU = m_GuidKEDU;

                regulyWeryfikacyjne.m_SlowWyl = m_slownikWyl;

                regulyWeryfikacyjne.DaneRegwer = this.DaneRegwer;

                //Zachowanie guida dokumentu - wykorzystywane przy tworzeniu błędów weryfikacji
                Guid GUIDDOKUMENT;
                // The row must have a GUIDDOKUMENT column holding a Guid, or this cast throws. The
                // value goes into every error created below.
                GUIDDOKUMENT = (Guid)iDokument["GUIDDOKUMENT"];

                // ustalenie typu dokumentu
                string symbolFormularza = iDokument.Table.TableName.Replace("ZUS", "");
                enTypDokumentu TypDokumentu;
                // Every "ZUS" is removed from the table name and the rest must name a member of
                // enTypDokumentu. Otherwise Enum.Parse throws before the prefix check below runs.
                TypDokumentu = (enTypDokumentu)Enum.Parse(typeof(enTypDokumentu), symbolFormularza);

                // Names that parse but lack the "ZUS" prefix are rejected here.
                if (!NazwaFormularza.StartsWith("ZUS"))
                {
                    throw new Exception("Nieznany typ dokumentu.");
                }
                regulyWeryfikacyjne.TypDokumentu = TypDokumentu;

                //Pobieranie reguł weryfikacyjnych
                DataRow[] tListaWystapien;
                if (porownaj == true)
                {
                    tListaWystapien = Weryfikuj2_tListaWystapien_prev;
                }
                else
                {
                    // Only flat-type occurrences for this form, with the "1" argument, are
                    // fetched. The result is cached together with the key.
                    tListaWystapien = DaneRegwer.ListaWystapienDedykowanych(REGWER.enTypReguly.PLASKA, NazwaFormularza, "1");
                    Weryfikuj2_tListaWystapien_prev = tListaWystapien;
                }

                m_Liczniki.Start(Liczniki.enLicznik.CzasLIBWRF_Weryfikuj, true);
                // A null occurrence list yields an empty error list, not an exception.
                if (tListaWystapien != null)
                {
                    //** z tabeli wystapien reguly pobierz rozwiazanie reguly oraz wystapienie
                    foreach (System.Data.DataRow dr_tListaWystapien in tListaWystapien)
                    {
                        string sNazwaReguly;
                        string sNrWystapieniaReguly;
                        long ID_W;

                        sNazwaReguly = dr_tListaWystapien["REGULA"].ToString();
                        sNrWystapieniaReguly = dr_tListaWystapien["WYSTAPIENIE"].ToString();
                        // The column is unboxed as int, so it must hold Int32 even though ID_W is
                        // a long.
                        ID_W = (int)dr_tListaWystapien["ID_W"];

                        // Outside application "A1", occurrences marked TYLKO_PLATNIK = "1" are
                        // skipped before their parameters are looked up or cached.
                        if (DaneRegwer.SymbolAplikacji != "A1" && dr_tListaWystapien["TYLKO_PLATNIK"].ToString() == "1")
                            continue;

                        //** z metadanych pobierz liste parametrow
                        DataRow[] tlistaParametrow;
                        string klucz = sNazwaReguly + "|" + sNrWystapieniaReguly;
                        if (porownaj == true)
                        {
                            // On a cache hit the parameter rows come from the table filled on the
                            // first pass for this key.
                            tlistaParametrow = (DataRow[])Weryfikuj2_tlistaParametrow_prev[klucz];
                        }
                        else
                        {
                            tlistaParametrow = DaneRegwer.ListaParametrow(sNazwaReguly, sNrWystapieniaReguly);
                            Weryfikuj2_tlistaParametrow_prev[klucz] = tlistaParametrow;
                        }

                        // Without a block row, ID_BLOKU stays -1 in the errors and error places.
                        int ID_BLOKU = -1;
                        if (iBlokWielokrotny != null)
                            ID_BLOKU = (int)iBlokWielokrotny["ID_BLOKU"];

                        //
                        // Sprawdz czy wystapienie pochodzi z pól w bloku wielokrotnym
                        //
                        bool czyDotyczyBlokuWielokrotnego = false;
                        // An occurrence counts as a multiple-block one if any parameter has
                        // KROTNOSCBLOKU other than "1". WeryfikujCalyDokument skips this test and
                        // runs every occurrence.
                        if (iOpcje != enWeryfikujOpcje.WeryfikujCalyDokument)
                        {
                            foreach (DataRow regulaPake in tlistaParametrow)
                            {
                                if (regulaPake["KROTNOSCBLOKU"].ToString() != "1")
                                {
                                    czyDotyczyBlokuWielokrotnego = true;
                                    break;
                                }
                            }

                            if (iOpcje == enWeryfikujOpcje.NieWeryfikujBlokuWielokrotnego && czyDotyczyBlokuWielokrotnego == true)
                            {
                                continue;
                            }

                            if (iOpcje == enWeryfikujOpcje.WeryfikujTylkoBlokWielokrotny && czyDotyczyBlokuWielokrotnego == false)
                            {
                                continue;
                            }
                        }

                        //
                        // Wykonanie korekcji
                        //
                        DataRow iDokumentKorekta = WykonajKorektePol(iDokument);
                        // Correction rows are rebuilt for each occurrence from the current rows.
                        // Each is null when its row has no KOREKTA text.
                        DataRow iBlokWielokrotnyKorekta = WykonajKorektePol(iBlokWielokrotny);
                        
                        //
                        // Listuj pola dokumentu relewantne dla reguly i jej wystapienia
                        //
                        object[] oWartosciPol;
                        object[] oTypyPolWKEDU;
                        int[] oWartosciPol_DOK;
                        int[] oWartosciPol_POZ;
                        string[] oWartosciPol_NAMES;
                        int[] oNumeryParametrow;
                        // The field caches are filled only for occurrences that passed the option
                        // filter. A call with the same tables but other options can therefore
                        // reach a key that is missing and must build it.
                        if (porownaj == true && Weryfikuj2_oWartosciPol_DOK_prev.ContainsKey(klucz))
                        {
                            oWartosciPol_DOK = (int[])Weryfikuj2_oWartosciPol_DOK_prev[klucz];
                            oWartosciPol_POZ = (int[])Weryfikuj2_oWartosciPol_POZ_prev[klucz];
                            oWartosciPol_NAMES = (string[])Weryfikuj2_oWartosciPol_NAMES_prev[klucz];
                            oTypyPolWKEDU = (object[])Weryfikuj2_oTypyPolWKEDU_prev[klucz];
                            oNumeryParametrow = (int[])Weryfikuj2_oNumeryParametrow_prev[klucz];
                            ListaPolDokumentu_RUN(iDokument, iBlokWielokrotny, oWartosciPol_DOK, oWartosciPol_POZ, oWartosciPol_NAMES, out oWartosciPol, iDokumentKorekta, iBlokWielokrotnyKorekta);
                        }
                        else
                        {
                            // INIT records where each field lives. RUN then reads the values from
                            // the current rows, with any correction applied.
                            ListaPolDokumentu_INIT(NazwaFormularza,
                                tlistaParametrow, iDokument, iBlokWielokrotny,
                                out oWartosciPol_DOK,
                                out oWartosciPol_POZ,
                                out oWartosciPol_NAMES,
                                out oTypyPolWKEDU, out oNumeryParametrow, 
                                iDokumentKorekta, iBlokWielokrotnyKorekta);
                            Weryfikuj2_oWartosciPol_DOK_prev[klucz] = oWartosciPol_DOK;
                            Weryfikuj2_oWartosciPol_POZ_prev[klucz] = oWartosciPol_POZ;
                            Weryfikuj2_oWartosciPol_NAMES_prev[klucz] = oWartosciPol_NAMES;
                            Weryfikuj2_oTypyPolWKEDU_prev[klucz] = oTypyPolWKEDU;
                            Weryfikuj2_oNumeryParametrow_prev[klucz] = oNumeryParametrow;
                            ListaPolDokumentu_RUN(iDokument, iBlokWielokrotny, oWartosciPol_DOK, oWartosciPol_POZ, oWartosciPol_NAMES, out oWartosciPol, iDokumentKorekta, iBlokWielokrotnyKorekta);
                        }

                        //
                        // Wykonaj reguly weryfikacyjne
                        //
                        string[] parametry = WartosciParametrowDlaRegul(oWartosciPol, oTypyPolWKEDU);
                        // Zero from an engine means the rule passed, and any other value produces
                        // an error.
                        int ret = 0;

                        //** Wykonaj program pobrany z metadanych

                        m_Liczniki.Start(Liczniki.enLicznik.CzasLIBWRF_Weryfikuj_Reguly, true);

                        m_log.ZapiszParametr("IReguly.Wykonaj wejscie", new object[] { sNazwaReguly, parametry });
                        DateTime dt1 = DateTime.Now;
                        // An exception from either engine is logged and the rule counts as failed
                        // (ret -1), so a rule that fails to run reports its error instead of passing.
                        try
                        {
                            // Rules listed for the C engine get their parameters spread by
                            // parameter number. The .NET engine gets the compact array together
                            // with the numbers.
                            if (m_RegulyCLista.Wywolac(sNazwaReguly) == true)
                            {
                                // WartosciParametrowDlaRegul_REGULY_C places each value at the
                                // index of its parameter number, filling any gap with "".
                                ret = m_RegulyC.Wykonaj(sNazwaReguly, WartosciParametrowDlaRegul_REGULY_C(parametry, oNumeryParametrow));
                            }
                            else
                            {
                                ret = (int)m_RegulyNET.Wykonaj(sNazwaReguly, parametry, oNumeryParametrow);
                            }
                        }
                        catch (System.Exception e)
                        {
                            m_log.Zapisz(enTypZdarzenia.Blad, "Błąd podczas wywołania reguły: " + sNazwaReguly + ":" + sNrWystapieniaReguly);
                            m_log.ZapiszBlad(e);
                            ret = -1;
                        }

                        DateTime dt2 = DateTime.Now;
                        TimeSpan czas = dt2 - dt1;
                        // Only calls lasting more than one second are logged, along with the rule
                        // name and the duration.
                        if (czas.TotalSeconds > 1)
                        {
                            m_log.Zapisz(enTypZdarzenia.Informacja, "WywolanieReguly." + sNazwaReguly, czas);
                        }

                        m_log.ZapiszParametr("IReguly.Wykonaj wyjscie", new object[] { sNazwaReguly, parametry });
                        m_Liczniki.Stop(Liczniki.enLicznik.CzasLIBWRF_Weryfikuj_Reguly, true);

                        //**  Jezeli reguła zwróciła błąd, dodaj numer błędu i nazwę reguły
                        if (ret != 0)
                        {
                            // Error places, code and severity are looked up only for failing
                            // occurrences, so passing rules cost no extra lookups.
                            m_Liczniki.Start(Liczniki.enLicznik.CzasLIBWRF_Weryfikuj_Bledy, true);

                            //** Przygotowanie punktów błędu (pole dokumentu, które trzeba zmienić)
                            DataRow[] miejscaBledu = DaneRegwer.MiejscaBledowWystapieniaReguly(sNazwaReguly, sNrWystapieniaReguly);
                            // Each failing occurrence is expected to have at least one error
                            // place, because the error built below uses the first one.
                            if (miejscaBledu == null)
                            {
                                m_log.ZapiszIRzucWyjatek("Nie znaleziono wpisu błędu dla reguly (" + sNazwaReguly + ") i wystąpienia (" + sNrWystapieniaReguly + ")");
                            }

                            BLEDYWERYFIKACJI.BladWeryfikacji bladWeryfikacji = null;

                            // KODBLEDU must be Int32 and ID_DOKUMENTU must be Int64, or these
                            // unboxing casts throw.
                            int iKodBledu = (int)dr_tListaWystapien["KODBLEDU"];
                            long iIdDokumnetu = (long)iDokument["ID_DOKUMENTU"];

                            string wartoscTekstowa;
                            DaneRegwer.DajKrytycznoscBledu(dr_tListaWystapien, out wartoscTekstowa);
                            enStatusWeryfikacji iStatus;
                            // The status is the character code of the first character of the
                            // severity text, cast to enStatusWeryfikacji. An empty text throws
                            // IndexOutOfRangeException.
                            iStatus = (enStatusWeryfikacji)(wartoscTekstowa[0]);

                            // The first error place gives the error's main block, field and
                            // segment. All places, including that first one, are added again
                            // below.
                            bladWeryfikacji = new SYVAFEN.BLEDYWERYFIKACJI.BladWeryfikacji(GUIDDOKUMENT, iIdDokumnetu, ID_BLOKU, iKodBledu, iStatus, (int)miejscaBledu[0]["NRBLOKU"], (int)miejscaBledu[0]["NRPOLA"], (int)miejscaBledu[0]["NRSEGMENTU"], ID_W);

                            if (miejscaBledu != null)
                            {
                                // One BladWeryfikacjiMiejsce is added per place row, with the
                                // document type passed as its int value.
                                foreach (DataRow dr_miejsceBledu in miejscaBledu)
                                {
                                    SYVAFEN.BLEDYWERYFIKACJI.BladWeryfikacjiMiejsce mb;

                                    mb = new SYVAFEN.BLEDYWERYFIKACJI.BladWeryfikacjiMiejsce(iIdDokumnetu, ID_BLOKU, (int)TypDokumentu, (int)dr_miejsceBledu["NRBLOKU"], (int)dr_miejsceBledu["NRPOLA"], (int)dr_miejsceBledu["NRSEGMENTU"]);
                                    bladWeryfikacji.MiejscaBledow.Add(mb);
                                }
                            }


                            // Errors are added in the order of the occurrence list.
                            oret.Dodaj(bladWeryfikacji);

                            m_Liczniki.Stop(Liczniki.enLicznik.CzasLIBWRF_Weryfikuj_Bledy, true);
                        }
                    }
                }
                m_log.ZapiszWyjscie(oret);

                //
                //** Usunięcie wartości przypisanych do parametrów reguł weryfikacyjnych
                regulyWeryfikacyjne.Connection = null;

                // The key is stored only after a full pass, so any exception leaves it null and
                // the next call rebuilds every cache.
                Weryfikuj2_typ_prev = typ;
                return oret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Przygotowanie korekt poprzez parsowanie danych zapisanych w polu KOREKTA i zwrócenie wiersza z ich sparsowaniem
        /// </summary>
        /// <param name="iWpis"></param>
        /// <returns>Wiersz zawierajacy zmapowane z XML wartości kolumn przed korekty na wartości korekt</returns>
        private DataRow WykonajKorektePol(DataRow iWpis)
        {
            // Returns null when there is no KOREKTA column or its trimmed text is empty. Callers
            // treat null as "no corrections".
            DataRow oWpis = null;

            //
            // Jeżeli mamy korektę i podano dane korygowanej pozycji
            if (iWpis != null &&
                iWpis.Table.Columns.Contains("KOREKTA"))
            {
                // Example: "<P_1>5</P_1><P_2>ab</P_2>" gives a detached row with string columns
                // P_1 = "5" and P_2 = "ab".
                string korekta = iWpis["KOREKTA"].ToString().Trim();

                if (korekta.Length > 0)
                {
                    //
                    // stworzenie nowego wiersza, który będzie zawierał dane korety
                    oWpis = new System.Data.DataTable().NewRow();

                    // Przygotowanie XMLa (z powtórzonym tagiem <k></k> głównym) tak aby XmlReader mógł sparsować dane
                    korekta = "<k>" + korekta + "</k>";

                    // Parsowanie XMLa                    
                    string nazwaWezla = null;

                    // The wrapper element makes a list of sibling elements into one well-formed
                    // document. Malformed text makes the reader throw.
                    using (XmlReader reader = XmlReader.Create(new StringReader(korekta)))
                        while (reader.Read())
                        {
                            // Only Element, Text and EndElement are handled. CDATA and whitespace
                            // nodes are ignored, so their content is not captured.
                            switch (reader.NodeType)
                            {
                                // The most recent start tag decides which column the next text
                                // goes into.
                                case XmlNodeType.Element: // zapisanie nazwy elementu XMLa
                                    nazwaWezla = reader.Name;
                                    break;
                                // Text that comes directly inside the wrapper before any child
                                // goes into a column named "k".
                                case XmlNodeType.Text: // zapisanie wartości elementu XMLa
                                    if (nazwaWezla != null)
                                    {                                        
                                        // Columns are created as string on first sight, so
                                        // corrected values are strings whatever the original
                                        // column's type.
                                        if (!oWpis.Table.Columns.Contains(nazwaWezla))
                                        {
                                            oWpis.Table.Columns.Add(nazwaWezla, typeof(string));
                                        }

                                        // A repeated element name overwrites the earlier value.
                                        oWpis[nazwaWezla] = reader.Value;
                                    }
                                    break;
                                // Clearing the name drops text that follows a closing tag, such as
                                // "2" in "<a><b>1</b>2</a>".
                                case XmlNodeType.EndElement: //Zakończenie elementu XMLa
                                    nazwaWezla = null;
                                    break;
                            }
                        }
                }
            }

            return oWpis;
        }

        /// <summary>
        /// Spreads the compact values over an array indexed by parameter number minus one. Example:
        /// numbers [1,3] and values ["a","b"] give max 3, which differs from the length 2, so the
        /// result is ["a","","b"].
        /// </summary>
        string[] WartosciParametrowDlaRegul_REGULY_C(string[] i_Parametry, int[] i_NumerParametru)
        {
            // 1. Wyszukanie najwiekszego elementu w tablicy i_NumerParametru
            int rozmiarOznaczeniaParametru = 1; //Minimalna wartosc
            // The size is the highest parameter number, and at least 1.
            foreach (int i in i_NumerParametru)
            {
                if (rozmiarOznaczeniaParametru < i)
                {
                    rozmiarOznaczeniaParametru = i;
                }
            }

            // When the highest number equals the value count, the input array itself is returned
            // unchanged, which assumes the numbers are 1..n in order.
            string[] ret = i_Parametry;
            // Jeżeli maksymalna ilość parametrów będzie możliwa do pomięcia (wszystkie parametry zdefiniowane) to praktycznie przepisz tablicę wejściową na wyjściową
            if (rozmiarOznaczeniaParametru != i_Parametry.Length)
            {
                //2. Utworzenie tablicy o rozmiarze "rozmiarOznaczeniaParametru"
                ret = new string[rozmiarOznaczeniaParametru];

                // Two cursors: one over the output slots, and one over the input values that only
                // advances on a match.
                int miejsceNajwiekszegoParametru = 0;
                int miejsceParametrow = 0;
                for (; miejsceNajwiekszegoParametru < rozmiarOznaczeniaParametru; miejsceNajwiekszegoParametru++)
                {
                    ret[miejsceNajwiekszegoParametru] = "";
                    // Placement relies on ascending numbers. With [3,1], the value numbered 1 is
                    // never placed, because the cursor waits at 3 until slot 3 and the loop then
                    // ends.
                    if (miejsceParametrow < i_Parametry.Length && i_NumerParametru[miejsceParametrow] == miejsceNajwiekszegoParametru + 1)
                    {
                        ret[miejsceNajwiekszegoParametru] = i_Parametry[miejsceParametrow];

                        miejsceParametrow++;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds one string per field in the format the rule engines expect. Int, short and date
        /// values are formatted according to their schema type name, and other types have fixed
        /// formats. An empty value list throws.
        /// </summary>
        private string[] WartosciParametrowDlaRegul(object[] iWartosciPol, object[] iTypyPolWKEDU)
        {
            // An occurrence with no fields cannot be passed to a rule, so this is treated as an
            // error.
            if (iWartosciPol.Length == 0)
            {
                throw new Exception("Brak listy pól dokumentu dla wystąpienia reguły.");
            }

            string[] oParametryPol = new string[iWartosciPol.Length];


            for (int i = 0; i < iWartosciPol.Length; i++)
            {
                object wartosc;
                XmlSchemaElement element;
                string typWKEDU = "";

                // pobierz wartość pola
                wartosc = iWartosciPol[i];

                //
                // wiemy już że np. string i bool mają właściwe formatowanie przy obroce do stringa - 
                // nie wymagamy w ich przypadku szczegółowej analizy schematu. Int i short mogą być różne,
                // nawet w obrębie jednego dokumentu (różne wersje, błędy w schematach, itp) - stąd poniższy IF:
                if (wartosc is Int32 || wartosc is System.DateTime || wartosc is Int16)
                {
                    // A field with no schema element keeps an empty type name and falls back to
                    // the default format.
                    if (iTypyPolWKEDU[i] != null)
                    {
                        element = (XmlSchemaElement)iTypyPolWKEDU[i];
                        typWKEDU = element.SchemaTypeName.Name;
                    }
                }

                // przygotuj parametr do przekazania do reguły - zawsze w jawnym formacie
                if (wartosc is Int32)
                {
                    Int32 iwartosc = ((Int32)wartosc);
                    // Example: 7 becomes "07" for the two-digit identifier types and "007" for
                    // t_IdentZgl_3.
                    if (typWKEDU == "t_IdentDeklRap_2" || typWKEDU == "t_IdentInf_2")
                    {
                        oParametryPol[i] = iwartosc.ToString("00");
                    }
                    else if (typWKEDU == "t_IdentZgl_3")
                    {
                        oParametryPol[i] = iwartosc.ToString("000");
                    }
                    else
                    {
                        oParametryPol[i] = iwartosc.ToString().Trim();
                    }
                }
                else if (wartosc is Int16)
                {
                    Int16 iwartosc = (Int16)wartosc;
                    // Flag types map 1 to "X" and any other value to a single space.
                    if (typWKEDU.StartsWith("t_TAK_NIE") || typWKEDU == "t_B")
                    {
                        oParametryPol[i] = (iwartosc == 1 ? "X" : " ");
                    }
                    else
                    {
                        oParametryPol[i] = iwartosc.ToString().Trim();
                    }
                }
                else if (wartosc is System.DateTime)
                {
                    System.DateTime dt = ((System.DateTime)wartosc);
                    // Example: 5 March 2021 becomes "032021" for t_Data_MMRRRR_6, "2021" for the
                    // year types and "05032021" otherwise.
                    if (typWKEDU == "t_Data_MMRRRR_6")
                    {
                        ToFastDateCharArray(ref oParametryPol[i], dt, 2);
                    }
                    else if (typWKEDU == "t_Data_RRRR_4" || typWKEDU == "t_Data_RRRR_2003_4" || typWKEDU == "t_Data_RRRR_2009_4")
                    {
                        ToFastDateCharArray(ref oParametryPol[i], dt, 3);
                    }
                    else
                    {
                        ToFastDateCharArray(ref oParametryPol[i], dt, 1);

                    }
                }
                else if (wartosc is decimal)
                {
                    //Srodowisko regul nie obsluguje formatu decimal - przekazujemy format alfanumeryczny - bez kropki
                    decimal dec = ((decimal)wartosc);
                    // Example: 12.5 becomes "12.50" in invariant culture and then "1250". The
                    // engines see a fixed two decimal places with no separator.
                    string wartoscDec = dec.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                    oParametryPol[i] = wartoscDec.Replace(".", "");;
                }
                else
                {
                    // Strings and other types are trimmed. A DBNull from an empty column gives "".
                    oParametryPol[i] = wartosc.ToString().Trim();
                }
            }

            return oParametryPol;
        }

        /// <summary>
        /// Writes the date as fixed-width digits: 1 gives DDMMYYYY, 2 gives MMYYYY and 3 gives
        /// YYYY. Any other format leaves result null, which produces an empty string.
        /// </summary>
        private static void ToFastDateCharArray(ref string oString, DateTime Date, int format)
        {
            char[] result = null;
            int month, day, year;
            switch (format)
            {
                // Day and month are split into tens and units, so single digits get a leading
                // zero, and the year is split into four digits.
                case 1:
                    result = new char[8];
                    day = Date.Day;
                    month = Date.Month;
                    year = Date.Year;
                    result[0] = Digit(day / 10);
                    result[1] = Digit(day % 10);
                    result[2] = Digit(month / 10);
                    result[3] = Digit(month % 10);
                    result[4] = Digit(year / 1000);
                    result[5] = Digit(year % 1000 / 100);
                    result[6] = Digit(year % 100 / 10);
                    result[7] = Digit(year % 10);
                    break;
                case 2:
                    month = Date.Month;
                    year = Date.Year;
                    result = new char[6];
                    result[0] = Digit(month / 10);
                    result[1] = Digit(month % 10);
                    result[2] = Digit(year / 1000);
                    result[3] = Digit(year % 1000 / 100);
                    result[4] = Digit(year % 100 / 10);
                    result[5] = Digit(year % 10);
                    break;
                case 3:
                    year = Date.Year;
                    result = new char[4];
                    result[0] = Digit(year / 1000);
                    result[1] = Digit(year % 1000 / 100);
                    result[2] = Digit(year % 100 / 10);
                    result[3] = Digit(year % 10);
                    break;
            }

            // The string replaces the caller's array slot through ref, so each slot is written
            // exactly once.
            oString = new string(result);
        }
        /// <summary>
        /// Valid only for 0 to 9. Each call above passes a single decimal digit.
        /// </summary>
        private static char Digit(int value)
        {
            return (char)(value + '0');
        }

        /// <summary>
        /// Reads values directly by column name in one pass, combining what INIT and RUN do without
        /// caching. Document columns take priority over block columns, and corrections override
        /// both.
        /// </summary>
        private object[] ListaPolDokumentu_old(string iNazwaFormularza, DataRow[] iListaParametrow, DataRow iDokument, DataRow iBlokWielokrotny, out object[] oWartosciPol, out object[] oTypyPolWKEDU, out int[] oNumeryParametrow, DataRow iDokumentKorekta, DataRow iBlokWielokrotnyKorekta)
        {
            if (iListaParametrow.Length == 0)
            {
                throw new Exception("Brak listy parametrów dla wystąpienia reguły.");
            }

            string NazwaFormularza = iDokument.Table.TableName;

            oWartosciPol = new object[iListaParametrow.Length];
            oTypyPolWKEDU = new object[iListaParametrow.Length];
            oNumeryParametrow = new int[iListaParametrow.Length];


            int i = 0;
            foreach (DataRow dr in iListaParametrow)
            {
                string symbolPodBloku = dr["SYMBOLPODBLOKU"].ToString();
                string symbolBloku = dr["SYMBOLBLOKU"].ToString();

                oNumeryParametrow[i] = int.Parse(dr["NRPARAMETRU"].ToString());


                // Example: block "A", field 3, segment "0" gives "A_3". Sub-block "B", field 2,
                // segment "1" gives "A_B_2_1".
                if (symbolPodBloku == "")
                {
                    symbolBloku = symbolBloku + "_" + dr["NRPOLA"].ToString();
                }
                else
                {
                    symbolBloku = symbolBloku + "_" + symbolPodBloku + "_" + dr["NRPOLA_W_PODBLOKU"].ToString();
                }

                string nrSegmentu = dr["NRSEGMENTU"].ToString();
                if (nrSegmentu != "0")
                {
                    symbolBloku = symbolBloku + "_" + nrSegmentu;
                }

                // The schema key adds the current schema version and the form name in front of the
                // column symbol.
                string kolumna = m_SchematyKEDU.AktualnaWersja + "_" + NazwaFormularza + "_" + symbolBloku;

                //
                //** pobranie wartości pola z dokumentu lub bloku wielokrotnego (i tylko wtedy gdy kolumna istnieje w blokuwielokrotnym
                //** Zmienna kolumna zawiera w wartości po _ nr segmentu
                object wartosc = null;
                oTypyPolWKEDU[i] = m_SchematyKEDU.PodajElementPola(kolumna);
                // If the symbol exists in both rows, the document's value is used and the block is
                // never consulted.
                if (iDokument.Table.Columns.Contains(symbolBloku))
                {
                    wartosc = iDokument[symbolBloku];

                    if (iDokumentKorekta != null && iDokumentKorekta.Table.Columns.Contains(symbolBloku))
                    {
                        wartosc = iDokumentKorekta[symbolBloku];
                    }
                }
                else
                {
                    if (iBlokWielokrotny != null && iBlokWielokrotny.Table.Columns.Contains(symbolBloku))
                    {
                        wartosc = iBlokWielokrotny[symbolBloku];

                        if (iBlokWielokrotnyKorekta != null && iBlokWielokrotnyKorekta.Table.Columns.Contains(symbolBloku))
                        {
                            wartosc = iBlokWielokrotnyKorekta[symbolBloku];
                        }
                    }
                }

                // Fields found in neither row become "", so later string formatting always gets a
                // value.
                if (wartosc == null)
                {
                    wartosc = "";
                }
                oWartosciPol[i] = wartosc;

                i++;
            }

            return oWartosciPol;
        }

        /// <summary>
        /// For each parameter, works out the column symbol, its schema element, its number, and
        /// whether it lives in the document (1) or the block (2) at which column index. These
        /// arrays are cached per occurrence and reused by RUN.
        /// </summary>
        private int[] ListaPolDokumentu_INIT(string iNazwaFormularza, DataRow[] iListaParametrow, DataRow iDokument, DataRow iBlokWielokrotny, out int[] oWartosciPol_DOK, out int[] oWartosciPol_POZ, out string[] oWartosciPol_NAMES, out object[] oTypyPolWKEDU, out int[] oNumeryParametrow, DataRow iDokumentKorekta, DataRow iBlokWielokrotnyKorekta)
        {
            if (iListaParametrow.Length == 0)
            {
                throw new Exception("Brak listy parametrów dla wystąpienia reguły.");
            }

            string NazwaFormularza = iDokument.Table.TableName;

            oWartosciPol_DOK = new int[iListaParametrow.Length];
            oWartosciPol_POZ = new int[iListaParametrow.Length];
            oWartosciPol_NAMES = new string[iListaParametrow.Length];
            oTypyPolWKEDU = new object[iListaParametrow.Length];
            oNumeryParametrow = new int[iListaParametrow.Length];


            int i = 0;
            foreach (DataRow dr in iListaParametrow)
            {
                string symbolPodBloku = dr["SYMBOLPODBLOKU"].ToString();
                string symbolBloku = dr["SYMBOLBLOKU"].ToString();

                oNumeryParametrow[i] = int.Parse(dr["NRPARAMETRU"].ToString());


                if (symbolPodBloku == "")
                {
                    symbolBloku = symbolBloku + "_" + dr["NRPOLA"].ToString();
                }
                else
                {
                    symbolBloku = symbolBloku + "_" + symbolPodBloku + "_" + dr["NRPOLA_W_PODBLOKU"].ToString();
                }

                string nrSegmentu = dr["NRSEGMENTU"].ToString();
                if (nrSegmentu != "0")
                {
                    symbolBloku = symbolBloku + "_" + nrSegmentu;
                }

                string kolumna = m_SchematyKEDU.AktualnaWersja + "_" + NazwaFormularza + "_" + symbolBloku;

                //
                //** pobranie wartości pola z dokumentu lub bloku wielokrotnego (i tylko wtedy gdy kolumna istnieje w blokuwielokrotnym
                //** Zmienna kolumna zawiera w wartości po _ nr segmentu
                oTypyPolWKEDU[i] = m_SchematyKEDU.PodajElementPola(kolumna);

                oWartosciPol_NAMES[i] = symbolBloku;

                // Index positions are stored, so cached entries assume later tables with the same
                // name have the same column order.
                if (iDokument.Table.Columns.Contains(symbolBloku))
                {
                    oWartosciPol_DOK[i] = 1;
                    oWartosciPol_POZ[i] = iDokument.Table.Columns.IndexOf(symbolBloku);
                }
                else
                {
                    // A symbol in neither row leaves source 0 and position 0, and RUN then turns
                    // it into "".
                    if (iBlokWielokrotny != null && iBlokWielokrotny.Table.Columns.Contains(symbolBloku))
                    {
                        oWartosciPol_DOK[i] = 2;
                        oWartosciPol_POZ[i] = iBlokWielokrotny.Table.Columns.IndexOf(symbolBloku);
                    }
                }

                i++;
            }

            // Returns the same array as the out parameter oWartosciPol_DOK.
            return oWartosciPol_DOK;
        }

        /// <summary>
        /// Reads current values using the positions from INIT. Corrections are matched by column
        /// name, because the correction row has its own columns.
        /// </summary>
        private object[] ListaPolDokumentu_RUN(DataRow iDokument, DataRow iBlokWielokrotny, int[] oWartosciPol_DOK, int[] oWartosciPol_POZ, string[] oWartosciPol_NAMES, out object[] oWartosciPol, DataRow iDokumentKorekta, DataRow iBlokWielokrotnyKorekta)
        {
            oWartosciPol = new object[oWartosciPol_DOK.Length];

            for (int i = 0; i < oWartosciPol_DOK.Length; i++)
            {
                // A correction column with the same symbol overrides the stored value, whatever
                // the original column's type.
                if (oWartosciPol_DOK[i] == 1)
                {
                    oWartosciPol[i] = iDokument[oWartosciPol_POZ[i]];
                    if (iDokumentKorekta != null && iDokumentKorekta.Table.Columns.Contains(oWartosciPol_NAMES[i]))
                    {
                        oWartosciPol[i] = iDokumentKorekta[oWartosciPol_NAMES[i]];
                    }
                }
                else
                {
                    // Source 2 is read only when a block row is present now. Otherwise the field
                    // becomes "".
                    if (iBlokWielokrotny != null && oWartosciPol_DOK[i] == 2)
                    {
                        oWartosciPol[i] = iBlokWielokrotny[oWartosciPol_POZ[i]];

                        if (iBlokWielokrotnyKorekta != null && iBlokWielokrotnyKorekta.Table.Columns.Contains(oWartosciPol_NAMES[i]))
                        {
                            oWartosciPol[i] = iBlokWielokrotnyKorekta[oWartosciPol_NAMES[i]];
                        }
                    }
                }

                //
                //** Jezeli wartosc nie byla ustawiona to wez puste pole
                if (oWartosciPol[i] == null)
                {
                    oWartosciPol[i] = "";
                }
            }

            return oWartosciPol;
        }

        /// <summary>
        /// Given to the rules object at the start of each call and cleared there after a successful
        /// pass.
        /// </summary>
        private System.Data.Common.DbConnection m_Connection;
        public System.Data.Common.DbConnection Connection
        {
            set { m_Connection = value; }
            get { return m_Connection; }
        }
        /// <summary>
        /// Both engines stay null until the first Weryfikuj2 call creates them.
        /// </summary>
        private REGULY m_RegulyC = null;
        private SYVAFEN.REGULY_NET.RegulyNET m_RegulyNET = null;

        /// <summary>
        /// Passed to the rules object as RegulySkrosneGuidKEDU on every call.
        /// </summary>
        private System.Guid m_GuidKEDU;
        public System.Guid GuidKEDU
        {
            get { return m_GuidKEDU; }
            set { m_GuidKEDU = value; }
        }
    }
}
