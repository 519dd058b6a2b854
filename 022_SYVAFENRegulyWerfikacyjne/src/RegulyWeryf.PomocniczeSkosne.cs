/*
 * Helpers for cross-document verification rules that query the documents in one set (KEDU) and
 * record errors found in them. Each query joins a document table to DOKUMENT and KEDU through
 * GUIDDOKUMENT and GUIDKEDU, so that only documents of the given set are considered. Each f_bSpr…
 * check is paired with an f_bZapiszBlad… writer. A writer inserts one error row under a fresh Guid
 * and then attaches location rows, each step running only if the previous one succeeded. Some
 * helpers take a DbCommand from the caller, while others create their own commands on Connection
 * and read the shared members RegulySkrosneGuidKEDU, ID_PL_DRAMERO and ID_UB_DRAMERO. The
 * remaining helpers merge coverage periods into non-overlapping ranges with inclusive ends and
 * match family members by name plus one identifier.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Data;
using SYVAFEN.BAZAINFO;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.SHEMATYWYLICZ;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.Reguly_Werfikacyjne;
using System.Globalization;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region Weryfikacja skośna

        /// <summary>
        /// weryfikacja skośna
        /// sprawdza, czy w zestawie jest dokument DRAMERO ZBA wypełniony przed podaną datą
        /// </summary>
        /// <param name="i_iGuidKEDU"></param>
        /// <param name="i_dWypel"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        private bool f_bSprZBA_XF0002_1(Guid i_iGuidKEDU, DateTime i_dWypel, DbCommand command)
        {
            // Walidacja istnienia dokumentu DRAMERO ZBA we wskazanym zestawie
            // z datą wypełnienia wcześniejszą niż podana

            bool bwynik = false;

            // The Guid is rendered by GuidFormat for this connection and concatenated into the SQL
            // text; the date goes in as yyyy-MM-dd inside DATETIME(...), so any time-of-day part
            // of i_dWypel is dropped before the comparison with IX_1.
            string sGuidKEDU = GuidFormat.ToString(i_iGuidKEDU, command.Connection);

            // The comparison is strict, so a DRAMERO ZBA filled on the very same day as the given date
            // is not counted.
            command.CommandText = "SELECT COUNT(*) FROM ZUSZBA A,DOKUMENT B,KEDU C WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT AND C.GUIDKEDU="
                + sGuidKEDU + " AND A.IX_1 <   DATETIME('" + i_dWypel.ToString("yyyy-MM-dd") + "')";
            // nCount stays 0 when ExecuteScalar returns null, so a null result is treated the same
            // as finding no document.
            int nCount = 0;

            Object res2 = command.ExecuteScalar();
            if (res2 != null) { nCount = Convert.ToInt16(res2); }

            // Any count of one or more gives true; for example, two ZBA documents in the set with
            // IX_1 earlier than i_dWypel give a count of 2 and the result true.
            if (nCount == 0) { return bwynik; }
            else { bwynik = true; }

            return bwynik;
        }

        /// <summary>
        /// Same test as f_bSprZBA_XF0002_1, but for DRAMERO ZAA. It uses the set in
        /// RegulySkrosneGuidKEDU and its own command instead of a passed one.
        /// </summary>
        private bool f_bSprZAA_XF0005_1(DateTime i_dWypel)
        {
            //badanie istnienia dokumentu ZAA

            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            // The command is created and disposed here, so this check needs Connection and
            // RegulySkrosneGuidKEDU to be set before it is called.
            using (DbCommand command = Connection.CreateCommand())
            {
                // Same join and strict "<" filter on IX_1 as the ZBA check, applied to ZUSZAA.
                command.CommandText = "SELECT COUNT(*) FROM ZUSZAA A,DOKUMENT B,KEDU C WHERE C.GUIDKEDU = B.GUIDKEDU AND B.GUIDDOKUMENT = A.GUIDDOKUMENT AND C.GUIDKEDU="
                    + sGuidKEDU + " AND A.IX_1 <   DATETIME('" + i_dWypel.ToString("yyyy-MM-dd") + "')";
                // There is no separate null test here; Convert.ToInt16 turns a null object into 0,
                // which leads to false.
                int cWierszy = Convert.ToInt16(command.ExecuteScalar());
                if (cWierszy > 0) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Writes one error with code 65000201. It is attached first to the given document and then
        /// to every DRAMERO ZBA in the set filled before i_dWypel. The result is the outcome of the
        /// last insert only.
        /// </summary>
        private bool f_bZapiszBlad_XF0002_1(int i_idDokum, System.Guid i_guidKEDU, string i_sKlasaBledu, enTypDokumentu iTyp, DateTime i_dWypel,
             DbCommand command, DbCommand command_2)
        {
            // bwynik starts false, and each later step runs only when the previous one returned
            // true, so a failed error insert writes no locations.
            bool bwynik = false;

            // zapis miejsc błędów

            string s_iddok;
            // This single Guid links the error row to every location row written below.
            Guid guidblad = Guid.NewGuid();

            string s_OpisBlad = "Data wypełnienia dokumentu DRAMERO ZBA nie powinna być wcześniejsza niż Data wypełnienia zgłoszenia płatnika składek (DRAMERO ZFA lub DRAMERO ZPA) wysyłanego w tym samym zestawie.";
            // The error row belongs to the set i_guidKEDU and carries code 65000201 and the class
            // passed in by the caller.
            bwynik = InsertBlad_BladKeduKodKlasaOpis(guidblad, i_guidKEDU, "65000201", i_sKlasaBledu, s_OpisBlad, command, 0);

            if (bwynik)
            {
                s_iddok = i_idDokum.ToString();
                // The first location is the document the rule was run for, recorded with its own
                // type iTyp.
                bwynik = InsertMiejsceBledu_BladIddokTyp(guidblad, s_iddok, iTyp, command);
            }

            // dla wszystkich dokumentów ZBA w zestawie wypełnionych przed podaną datą
            if (bwynik)
            {
                // The Guid is formatted again, this time for the connection of the command that
                // will run the SELECT.
                string sGuidKEDU = GuidFormat.ToString(i_guidKEDU, command.Connection);


                // This is the same selection as in f_bSprZBA_XF0002_1, but it returns document
                // ids, so every ZBA that made that check true is marked. It replaces the
                // CommandText of the shared command.
                command.CommandText = "SELECT A.ID_DOKUMENTU FROM ZUSZBA A,DOKUMENT B,KEDU C WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT AND C.GUIDKEDU="
                  + sGuidKEDU + " AND A.IX_1 <  DATETIME('" + i_dWypel.ToString("yyyy-MM-dd") + "')";

                // The reader keeps command busy while it is open, which is why the location
                // inserts inside the loop go through command_2.
                DbDataReader reader_2 = command.ExecuteReader();
                if (reader_2.HasRows)
                {
                    while (reader_2.Read())
                    {
                        // The parameter i_idDokum is reused to hold the id of the current row.
                        i_idDokum = reader_2.GetInt32(0);
                        s_iddok = i_idDokum.ToString();
                        // When the query returns no rows, the result keeps the value from the
                        // first location insert.
                        bwynik = InsertMiejsceBledu_BladIddokTyp(guidblad, s_iddok, enTypDokumentu.ZBA, command_2);
                    }
                }
                // The reader is closed so that the caller's command can run further statements.
                reader_2.Close();
            }

            return bwynik;
        }

        /// <summary>
        /// DRAMERO ZAA counterpart of f_bZapiszBlad_XF0002_1, with code 65000501. It opens its own
        /// commands on Connection.
        /// </summary>
        private bool f_bZapiszBlad_XF0005_1(int i_idDokum, string i_sKlasaBledu, enTypDokumentu iTyp, DateTime i_dWypel)
        {
            // Same flow as the ZBA writer, but with no commands passed in: the set comes from
            // RegulySkrosneGuidKEDU and the commands are created on Connection.
            bool bwynik = false;

            string s_iddok;
            // zapis miejsc błędów
            Guid guidblad = Guid.NewGuid();
            string s_OpisBlad = "Data wypełnienia dokumentu DRAMERO ZAA nie powinna być wcześniejsza niż Data wypełnienia zgłoszenia płatnika składek (DRAMERO ZFA lub DRAMERO ZPA) wysyłanego w tym samym zestawie.";

            // This one command carries the error insert, the first location insert and the SELECT
            // whose reader drives the loop.
            using (DbCommand command = Connection.CreateCommand())
            {
                // Code 65000501 is written for the set held in RegulySkrosneGuidKEDU, not for a
                // set passed by the caller.
                bwynik = InsertBlad_BladKeduKodKlasaOpis(guidblad, RegulySkrosneGuidKEDU, "65000501", i_sKlasaBledu, s_OpisBlad, command, 0);
                if (bwynik)
                {
                    s_iddok = i_idDokum.ToString();
                    bwynik = InsertMiejsceBledu_BladIddokTyp(guidblad, s_iddok, iTyp, command);
                }

                // dla wszystkich dokumentów ZAA w zestawie wypełnionych przed podaną datą
                if (bwynik)
                {
                    string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
                    // The filter repeats f_bSprZAA_XF0005_1, so the marked documents are exactly
                    // those that made that check true.
                    command.CommandText = "SELECT A.ID_DOKUMENTU FROM ZUSZAA A,DOKUMENT B,KEDU C WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT AND C.GUIDKEDU="
                     + sGuidKEDU + " AND A.IX_1 <  DATETIME('" + i_dWypel.ToString("yyyy-MM-dd") + "')";

                    // While this reader is open, each location insert uses a separate command.
                    DbDataReader reader = command.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            i_idDokum = reader.GetInt32(0);
                            s_iddok = i_idDokum.ToString();

                            // A new command is created and disposed for each returned row; the
                            // result reflects only the last row's insert.
                            using (DbCommand command_2 = Connection.CreateCommand())
                            {
                                bwynik = InsertMiejsceBledu_BladIddokTyp(guidblad, s_iddok, enTypDokumentu.ZAA, command_2);
                            }
                        }
                    }
                    reader.Close();
                }
            }

            return bwynik;
        }

        /// <summary>
        /// Used when the payer form asks for DRAMERO ZAA and the set has none. Only the one given
        /// document is marked.
        /// </summary>
        private bool f_bZapiszBlad_XF0003_1(int i_idDokum, System.Guid i_guidKEDU, string i_sKlasaBledu, enTypDokumentu iTyp, DbCommand command)
        {
            bool bwynik = false;

            // zapis miejsc błędów

            Guid guidblad = Guid.NewGuid();
            string s_OpisBlad = "Na dokumencie zgłoszeniowym płatnika DRAMERO ZFA lub DRAMERO ZPA zostało zaznaczone pole Jeśli adres prowadzenia działalności gospodarczej jest inny niż adres siedziby, wpisać X i wypełnić formularz DRAMERO ZAA, a w weryfikowanym zestawie nie ma dokumentu DRAMERO ZAA z informacją o adresach prowadzenia działalności gospodarczej. Być może dokument DRAMERO ZAA został utworzony, ale nie jest dołączony do tego zestawu.";
            // Code 65000301 is written for the set, and the payer form document passed in is its
            // only location; no ZAA can be pointed at because none exists in the set.
            bwynik = InsertBlad_BladKeduKodKlasaOpis(guidblad, i_guidKEDU, "65000301", i_sKlasaBledu, s_OpisBlad, command, 0);

            if (bwynik)
            {
                string s_iddok = i_idDokum.ToString();
                bwynik = InsertMiejsceBledu_BladIddokTyp(guidblad, s_iddok, iTyp, command);
            }

            return bwynik;
        }

        #endregion Weryfikacja skośna


        #region Weryfikacja dla raportów ZUSDRA

        /// <summary>
        ///  istnieje dokument ZUSDRA o podanym numerze oraz dacie raportu
        /// </summary>
        /// <param name="i_guidKEDU"></param>
        /// <param name="l_nIdNr"></param>
        /// <param name="l_dIdOkres"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        private bool f_bSprDRA_XF0006_1(Guid i_guidKEDU, int l_nIdNr, DateTime l_dIdOkres, DbCommand command)
        {
            // weryfikacja istnienia

            string sGuidKEDU = GuidFormat.ToString(i_guidKEDU, command.Connection);

            // A DRAMERO DRA matches only if both its report date (I_2_2) and its number (I_2_1) equal
            // the given identifier.
            command.CommandText = "SELECT COUNT(*) FROM ZUSDRA A,DOKUMENT B,KEDU C WHERE C.GUIDKEDU = B.GUIDKEDU AND B.GUIDDOKUMENT = A.GUIDDOKUMENT AND C.GUIDKEDU="
                + sGuidKEDU + " AND A.I_2_2 =  DATETIME('" + l_dIdOkres.ToString("yyyy-MM-dd") + "') AND A.I_2_1 = " + l_nIdNr.ToString();

            // For example, with l_nIdNr 1 only a DRA whose I_2_1 is 1 and whose I_2_2 equals the
            // date of l_dIdOkres counts; the time of day is dropped by the yyyy-MM-dd format.
            int nCount = 0;

            Object res = command.ExecuteScalar();
            // A null scalar leaves nCount at 0, which returns false.
            if (res != null) { nCount = Convert.ToInt16(res); }

            if (nCount == 0) { return false; }

            return true;
        }

        /// <summary>
        /// Code 65000601 marks a named report that has no DRAMERO DRA with the same identifier in the
        /// set.
        /// </summary>
        private bool f_bZapiszBlad_XF0006_1(int i_idDokum, System.Guid i_guidKEDU, string i_sKlasaBledu, enTypDokumentu i_iTyp, DbCommand command)
        {
            bool bwynik = false;

            // zapis miejsc błędów

            Guid guidblad = Guid.NewGuid();
            string s_OpisBlad = "W zestawie brak deklaracji rozliczeniowej DRAMERO DRA dla istniejącego raportu imiennego. Deklaracja rozliczeniowa powinna mieć taki sam Identyfikator jak raport imienny. Być może deklaracja DRAMERO DRA została utworzona, ale nie jest dołączona do tego zestawu.";
            // Code 65000601 is written for the set, and the single location is the named report
            // given by i_idDokum and i_iTyp.
            bwynik = InsertBlad_BladKeduKodKlasaOpis(guidblad, i_guidKEDU, "65000601", i_sKlasaBledu, s_OpisBlad, command, 0);

            if (bwynik)
            {
                string s_iddok = i_idDokum.ToString();
                bwynik = InsertMiejsceBledu_BladIddokTyp(guidblad, s_iddok, i_iTyp, command);
            }

            return bwynik;
        }
        #endregion weryfikacja dla raportów ZUSDRA



        #region Weryfikacja zwykła - generyczne wykorzystywane

        /// <summary>
        /// zapisuje numery błędów oraz miejsca błędów
        /// </summary>
        /// <param name="i_guidKEDU"></param>
        /// <param name="i_sKlasaBledu"></param>
        /// <param name="i_sKodBledu"></param>
        /// <param name="i_sOpis"></param>
        /// <param name="miejsca"></param>
        /// <returns></returns>
        private bool f_Tab_bZapiszBlad(System.Guid i_guidKEDU, string i_sKlasaBledu, string i_sKodBledu, string i_sOpis, DataTable miejsca)
        {
            // When the member NumerBledu_WerSkrosna is not empty, it replaces the code passed in
            // for every error written through this method.
            if (NumerBledu_WerSkrosna != "") { i_sKodBledu = NumerBledu_WerSkrosna; }

            // zapis miejsc błędów, w tablicy 'miejsca' mamy pola typu dokumentu, klucze podstawowe dokumentów
            enTypDokumentu iDokum;
            int nIdDokum, nIdObiekt;
            Object obj;

            Guid guidblad = System.Guid.NewGuid();
            // bwynik starts true, so a table with no rows returns true and writes nothing, not
            // even the error row.
            bool bwynik = true;

            if (miejsca.Rows.Count > 0)
            {
                // The command comes from RegulySkrosneBazyObj with empty text; the insert helpers
                // are expected to set its text themselves.
                using (DbCommand command = RegulySkrosneBazyObj.CreateCommand("", Connection))
                {
                    bwynik = InsertBlad_BladKeduKodKlasaOpis(guidblad, i_guidKEDU, i_sKodBledu, i_sKlasaBledu, i_sOpis, command, 0);
                    if (bwynik)
                    {
                        // Each row holds the document id in column 0, the document type as an
                        // integer cast to enTypDokumentu in column 1, and optionally an object id
                        // in column 2.
                        foreach (DataRow dr in miejsca.Rows)
                        {
                            obj = dr.ItemArray.GetValue(0);
                            // A row whose id or type fails ObiektMaWartosc is skipped without
                            // affecting the result.
                            if (ObiektMaWartosc(obj))
                            {
                                nIdDokum = Convert.ToInt32(obj);
                                obj = dr.ItemArray.GetValue(1);
                                if (ObiektMaWartosc(obj))
                                {
                                    iDokum = (enTypDokumentu)Convert.ToInt32(obj);
                                    // The overload that also takes the object id is used only when
                                    // a third column exists and has a value; otherwise only the
                                    // document id and type are recorded.
                                    if (dr.ItemArray.Length > 2)
                                    {
                                        obj = dr.ItemArray.GetValue(2);
                                        if (ObiektMaWartosc(obj))
                                        {
                                            nIdObiekt = Convert.ToInt32(obj);
                                            // Because of the "bwynik &&" short-circuit, after the
                                            // first failed insert no further locations are
                                            // attempted and the result stays false. For example,
                                            // with rows A, B and C where B fails, C is never
                                            // written.
                                            bwynik = bwynik && InsertMiejsceBledu_BladIddokTyp(guidblad, nIdDokum.ToString(), nIdObiekt.ToString(), iDokum, command);
                                        }
                                        else { bwynik = bwynik && InsertMiejsceBledu_BladIddokTyp(guidblad, nIdDokum.ToString(), iDokum, command); }
                                    }
                                    else { bwynik = bwynik && InsertMiejsceBledu_BladIddokTyp(guidblad, nIdDokum.ToString(), iDokum, command); }
                                }
                            }
                        }
                    }
                }
            }
            return bwynik;
        }

        /// <summary>
        /// Fills a table from i_sSql on Connection and passes it to f_Tab_bZapiszBlad, so the query
        /// must return its columns in the order that method reads: id, type, then an optional
        /// object id.
        /// </summary>
        private bool f_Sql_bZapiszBlad(Guid i_guidKEDU, string i_sSql, string i_sKlasaBledu, string i_sKodBledu, string i_sOpis)
        {
            bool bwynik = true;
            using (DataTable miejsca = new DataTable())
            {
                using (DbDataAdapter da_miejsca = RegulySkrosneBazyObj.CreateDataAdapter(i_sSql, Connection))
                {
                    // The adapter is disposed as soon as the fill completes; the table is disposed
                    // when the outer using block ends.
                    da_miejsca.Fill(miejsca);
                }

                // An empty result writes nothing and returns true.
                if (miejsca.Rows.Count > 0) { bwynik = f_Tab_bZapiszBlad(i_guidKEDU, i_sKlasaBledu, i_sKodBledu, i_sOpis, miejsca); }
            }
            return bwynik;
        }

        /// <summary>
        /// ilość dokumentów danego typu w zestawie
        /// </summary>
        /// <param name="i_iTyp"></param>
        /// <returns></returns>
        private short f_nCntDlaKEDU(enTypDokumentu i_iTyp, DbCommand command)
        {
            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, command.Connection);


            // The table name is the enum member's name taken from ToString, so each enTypDokumentu
            // member used here must match a table with a GUIDDOKUMENT column. The set comes from
            // RegulySkrosneGuidKEDU.
            command.CommandText = "SELECT COUNT(*) FROM " + i_iTyp.ToString() + " a, DOKUMENT b, KEDU c WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + sGuidKEDU;

            Object res = command.ExecuteScalar();
            // A null scalar converts to 0 and the count is returned as short.
            return Convert.ToInt16(res);
        }

        #endregion



        /// <summary>
        /// zwraca połączone okresy podlegania ubezpieczeniu o podanym kodzie tytułu
        /// </summary>
        /// <param name="sIdPlat"></param>
        /// <param name="sIdUb"></param>
        /// <param name="sKodUbezp"></param>
        /// <param name="sAndWhere"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        private List<OdDo> TablicaOkresowPodleganiaUbezp(string sIdPlat, string sIdUb, string sKodUbezp, string sAndWhere, DbCommand command)
        {
            List<OdDo> Okresy = new List<OdDo>();

            // Zero-length rows (DATAOD equal to DATADO) are excluded, while open-ended rows are
            // kept. sAndWhere is appended verbatim, so it must be empty or begin with AND. Single
            // quotes in the title code are doubled. Sorting by start and then end lets each row be
            // compared with the last merged period only.
            command.CommandText = "SELECT DATAOD, DATADO FROM UBEZP_PODLEGANIE WHERE "
                + "  ((DATAOD <> DATADO)"
                + "  OR DATADO IS NULL)"
                + "  AND "
                + "  ID_PL_DRAMERO = " + sIdPlat + " AND ID_UB_DRAMERO = " + sIdUb + " AND KODTYTUB = '" + (sKodUbezp ?? "").Replace("'", "''") + "' "
                + sAndWhere
                + " ORDER BY 1 ASC,2 ASC";

            DateTime DataOd;
            DateTime DataDo;

            Object obj;
            DbDataReader dr = command.ExecuteReader();
            // cIdx equals the number of merged periods, so Okresy[cIdx - 1] is always the most
            // recently added one.
            int cIdx = 0;
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    bool zlaczono = false;

                    obj = dr.GetValue(0);
                    // Rows with no start date are ignored entirely.
                    if (ObiektMaWartosc(obj))
                    {
                        DataOd = Convert.ToDateTime(obj);

                        // jeżeli data powstania tego okresu jest wcześniejsza niż data powstania poprzedniego
                        // i poprzedni nie był zamknięty, to trzeba połączyć te okresy
                        if (cIdx > 0)
                        {
                            DateTime dTemp = Okresy[cIdx - 1].GetDataDo();
                            // Periods that overlap or just touch merge; for example, a previous
                            // period of days 10 to 20 and a row starting on day 20 become one
                            // period, because this runs before the one-day shift below.
                            if (dTemp.CompareTo(DataOd) >= 0)
                            {
                                zlaczono = true;
                            }
                        }

                        obj = dr.GetValue(1); // nieobowiązuje od końca tego miesiąca
                        // A missing end is stored as DataMax_DMR, which marks a period that never
                        // ends.
                        if (ObiektMaWartosc(obj)) { DataDo = Convert.ToDateTime(obj); }
                        else { DataDo = DataMax_DMR; }

                        // jeżeli 'zlaczono', to trzeba zmienić datę końca okresu w istniejacym okresie jeżeli jest późniejsza niż ta w sprawdzanym okresie
                        if (zlaczono)
                        {
                            // The merged period is extended only when the new end is later; a row
                            // that ends inside the previous period changes nothing.
                            if (DataDo.CompareTo(Okresy[cIdx - 1].GetDataDo()) > 0)
                            { Okresy[cIdx - 1].SetDataDo(DataDo); }
                        }
                        else
                        {
                            Okresy.Add(new OdDo(DataOd, DataDo));
                            cIdx++;
                        }
                    }
                }
            }
            dr.Close();

            // odejmujemy od wszystkich okresów, które nie są nieskończonością, jeden dzień,
            // aby sprawdzać koniec w jednakowy sposób
            foreach (OdDo okr in Okresy)
            {
                DataDo = okr.GetDataDo();
                // For example, a merged period ending on day 20 becomes day 19, so every closed
                // period ends on its last covered day and SprawdzCzyWOkresie can compare both ends
                // inclusively; open periods keep DataMax_DMR unchanged.
                if (!DataDo.Equals(DataMax_DMR)) { okr.SetDataDo(okr.GetDataDo().AddDays(-1)); }
            }

            return Okresy;
        }

        /// <summary>
        /// sprawdza wszystkie okresy od najdawniejszego w przyszłość
        /// "zlacza" okersy na siebie tak, aby wyszła pojedyncza struktura lub kilka
        /// ale już bez nachodzenia na siebie
        /// wyszukuje minimalna datę z początków, a najpóźniejszą z końców
        /// </summary>
        /// <param name="sIdPlat"></param>
        /// <returns></returns>
        private List<OdDo> TablicaOkresowPodleganiaPlatnika(string sIdPlat, DbCommand command)
        {
            List<OdDo> Okresy = new List<OdDo>();

            //data max dla nieskończoności
            DateTime DataDo;
            // Open-ended rows use this local sentinel of 31.12.9999, and the one-day shift below
            // skips it.
            DateTime DataMax = new DateTime(9999, 12, 31);

            // Unlike the insured-person version, all of the payer's rows are read, including
            // zero-length ones, and no extra filter can be added.
            command.CommandText = "SELECT A.DATAOD, A.DATADO FROM PLATN_OBOWOPLSKL A WHERE A.ID_PL_DRAMERO = " + sIdPlat + " ORDER BY 1 ASC,2 ASC";

            Object obj;
            DbDataReader dr = command.ExecuteReader();
            int cIdx = 0;
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    bool zlaczono = false;

                    // pobierz datę powstania obowiązku

                    obj = dr.GetValue(0);
                    if (ObiektMaWartosc(obj))
                    {
                        DateTime DataOd;
                        DataOd = Convert.ToDateTime(obj);

                        // jeżeli data powstania tego okresu jest wcześniejsza niż data powstania poprzedniego
                        // i poprzedni nie był zamknięty, to trzeba połączyć te okresy
                        if (cIdx > 0)
                        {
                            DateTime dTemp = Okresy[cIdx - 1].GetDataDo();
                            // The merge rule is the same as in TablicaOkresowPodleganiaUbezp:
                            // previous end greater than or equal to new start, tested before any
                            // shift.
                            if (dTemp.CompareTo(DataOd) >= 0)
                            {
                                zlaczono = true;
                            }
                        }

                        // pobierz datę zakończenia obowiązku
                        obj = dr.GetValue(1); // nieobowiązuje od końca tego miesiąca
                        // A null end becomes DataMax, so an open period absorbs every later row
                        // that sorts after it.
                        if (ObiektMaWartosc(obj)) { DataDo = Convert.ToDateTime(obj); }
                        else { DataDo = DataMax; }

                        // jeżeli 'zlaczono', to trzeba zmienić datę końca okresu w istniejacym okresie jeżeli jest późniejsza niż ta w sprawdzanym okresie
                        if (zlaczono)
                        {
                            if (DataDo.CompareTo(Okresy[cIdx - 1].GetDataDo()) > 0)
                            { Okresy[cIdx - 1].SetDataDo(DataDo); }
                        }
                        else
                        {
                            Okresy.Add(new OdDo(DataOd, DataDo));
                            cIdx++;
                        }
                    }
                }
            }
            dr.Close();

            // odejmujemy od wszystkich okresów, które nie są nieskończonością, jeden dzień,
            // aby sprawdzać koniec w jednakowy sposób
            foreach (OdDo okr in Okresy)
            {
                DateTime dTemp = okr.GetDataDo();
                // Only closed periods are moved back one day; DataMax is left unchanged.
                if (!dTemp.Equals(DataMax))
                {
                    okr.SetDataDo(okr.GetDataDo().AddDays(-1));
                }
            }

            return Okresy;
        }

        /// <summary>
        /// sprawdza na podstawie listy OdDo, czy podane daty DataOd i DataDo
        /// istnieją w obrębie dat z tablicy
        /// </summary>
        /// <param name="OkresyOdDo"></param>
        /// <param name="DataOd"></param>
        /// <param name="DataDo"></param>
        /// <returns></returns>
        private bool SprawdzCzyWOkresie(List<OdDo> OkresyOdDo, DateTime DataOd, DateTime DataDo)
        {
            bool CzyWokresie = false;
            foreach (OdDo okr in OkresyOdDo)
            {
                // Both ends are inclusive, and the whole range must lie inside a single period.
                // For example, with periods of days 1 to 9 and 15 to 30, the range 5 to 20 gives
                // false. An empty list also gives false.
                if ((DataOd.CompareTo(okr.GetDataOd()) >= 0) && (DataDo.CompareTo(okr.GetDataDo()) <= 0))
                {
                    CzyWokresie = true;
                    break;
                }
            }
            return CzyWokresie;
        }

        /// <summary>
        /// istnieje niezamknięte ubezp_podleganie o innym kodzie tytułu lub innych prawach pobocznych
        /// </summary>
        /// <param name="i_sKodTyt"></param>
        /// <param name="i_sEmRe"></param>
        /// <param name="i_sNiep"></param>
        /// <param name="i_nIdPl"></param>
        /// <param name="i_nIdUb"></param>
        /// <returns></returns>
        private bool F_istnieje_podleganie_z_innym_kodem_tytulu(string i_sKodTyt, string i_sEmRe, string i_sNiep, long i_nIdPl, long i_nIdUb)
        {
            bool bwynik = false;

            using (DbCommand command = Connection.CreateCommand())
            {
                // This counts open rows (DATADO null) of the same payer and insured person in
                // which at least one of KODTYTUB, PRDOEM or STNIEP differs, because of NOT(a AND b
                // AND c). Null arguments are compared as empty strings, and double quotes are
                // doubled inside the double-quoted literals.
                command.CommandText = "SELECT COUNT(*) " +
                "FROM UBEZP_PODLEGANIE " +
                "WHERE ID_PL_DRAMERO = " + i_nIdPl.ToString() + " AND ID_UB_DRAMERO = " + i_nIdUb.ToString() + " AND NOT (KODTYTUB = \"" + (i_sKodTyt ?? "").Replace("\"", "\"\"")
                  + "\" AND PRDOEM = \"" + (i_sEmRe ?? "").Replace("\"", "\"\"") + "\" AND STNIEP = \"" + (i_sNiep ?? "").Replace("\"", "\"\"") + "\" ) AND DATADO IS NULL";

                // Any count above zero gives true.
                bwynik = Convert.ToInt32(command.ExecuteScalar()) > 0;
            }

            return bwynik;
        }

        /// <summary>
        /// sprawdza, czy podana data powstania podlegania mieści się w ostatnim okresie podlegania płatnika
        /// lub jest późniejsza niż jego koniec
        /// </summary>
        /// <param name="i_DataPowstaniaObowiazku"></param>
        /// <returns></returns>
        private bool F_Czy_ostatni_okres_podlegania_platnika(string i_DataPowstaniaObowiazku)
        {
            bool bwynik = false;
            DateTime dt1 = DateTime.MinValue;
            DateTime dt2 = DateTime.MinValue;

            List<OdDo> Okresy = new List<OdDo>();

            // The lookup runs only when sl_PoprawnaData_DDMMRRRR returns 0; any other result
            // leaves the method returning false.
            if (sl_PoprawnaData_DDMMRRRR(i_DataPowstaniaObowiazku) == 0)
            {
                using (DbCommand command = Connection.CreateCommand())
                {
                    // The payer's merged periods are loaded for the member ID_PL_DRAMERO, so their
                    // ends are already moved back one day.
                    Okresy = TablicaOkresowPodleganiaPlatnika(ID_PL_DRAMERO.ToString(), command);
                }

                // The date is parsed as ddMMyyyy using the member culture; if parsing fails, dt1
                // becomes DateTime.MinValue.
                DateTime.TryParseExact(i_DataPowstaniaObowiazku, "ddMMyyyy", culture, DateTimeStyles.None, out dt1);

                if (Okresy.Count > 0)
                {
                    DateTime DataDo;
                    // zbierz maksymalną
                    DataDo = Okresy[Okresy.Count - 1].GetDataDo();
                    // dt2 starts at MinValue, so it always takes the end of the last period, which
                    // is the latest-starting one because the list is ordered.
                    if (DataDo.CompareTo(dt2) >= 0)
                    {
                        dt2 = Okresy[Okresy.Count - 1].GetDataDo();
                    }

                    // konwersja daty powstania obowiązku na Datetime
                    DateTime.TryParseExact(i_DataPowstaniaObowiazku, "ddMMyyyy", culture, DateTimeStyles.None, out dt1);

                    // czy data powstania w ostatnim okresie składkowania
                    DateTime DataOd;
                    DataOd = Okresy[Okresy.Count - 1].GetDataOd();
                    // The date must fall inside the last period, with both ends inclusive.
                    if (DataOd.CompareTo(dt1) <= 0)
                    {
                        if (Okresy[Okresy.Count - 1].GetDataDo().CompareTo(dt1) >= 0) { bwynik = true; }
                    }
                }

                // A date after the end of the last period also gives true. For example, with a
                // last period of days 10 to 19 after the shift, day 25 gives true and day 5 gives
                // false. With no periods at all, dt2 stays MinValue, so any parsed date later than
                // MinValue gives true.
                if ((!bwynik) && (dt1 > dt2)) { bwynik = true; }
            }

            return bwynik;
        }

        /// <summary>
        /// sprawdza, czy istnieje niewyrejestrowany członek rodziny
        /// </summary>
        /// <param name="dWyrej"></param>
        /// <returns></returns>
        private bool F_Jest_niewyrejestrowany_czlonek_rodziny(DateTime? dWyrej, out DataTable CzlonekRodziny, long idPlDramero, long idUbDramero)
        {
            // The out table is always created, so callers get an empty table rather than null when
            // no member matches.
            CzlonekRodziny = new DataTable();
            string sql =
            "SELECT IMIEPIERW, NAZWISKO, NIP, PESEL, RODZDOK, SERIANRDOK, STNIEP, KODSTPOKR, DATAURODZ FROM UBEZP_CZLONEK_RODZINY " +
            "WHERE ID_PL_DRAMERO = " + idPlDramero.ToString() + " AND ID_UB_DRAMERO = " + idUbDramero.ToString();

            // Without a date, only members with no loss-of-rights date count. With a date, members
            // whose DATA_UTRATY_UPRAWNIEN is strictly later also count, with the date formatted in
            // the invariant culture.
            if (!dWyrej.HasValue) { sql += " AND DATA_UTRATY_UPRAWNIEN IS NULL"; }
            else
            { sql += " AND ((DATA_UTRATY_UPRAWNIEN IS NULL) OR (DATA_UTRATY_UPRAWNIEN > DATETIME('" + dWyrej.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "')))"; }

            using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sql, Connection))
            {
                da.Fill(CzlonekRodziny);
            }

            // True when at least one such member was loaded; the rows stay in CzlonekRodziny for
            // the caller.
            return CzlonekRodziny.Rows.Count > 0;
        }

        /// <summary>
        /// Two people are compared only if both have a surname and a first name, and only one
        /// identifier is used. The choice goes in this order: PESEL when both have it, otherwise
        /// document type together with series and number when both have both, otherwise NIP. For
        /// example, two people with equal names and PESEL match even if their NIP values differ.
        /// </summary>
        private bool F_Ten_sam_czlonek_rodziny(string i_sNAZWISKO_1, string i_sIMIE_1, string i_sPESEL_1,
                                               string i_sRODZDOK_1, string i_sSERIANRDOK_1, string i_sNIP_1,
                                               string i_sNAZWISKO_2, string i_sIMIE_2, string i_sPESEL_2,
                                               string i_sRODZDOK_2, string i_sSERIANRDOK_2, string i_sNIP_2)
        {
            bool bwynik = false;

            // If either side lacks a surname or a first name, the method returns false without
            // looking at any identifier.
            if (EXIST(i_sNAZWISKO_1) && EXIST(i_sIMIE_1) && EXIST(i_sNAZWISKO_2) && EXIST(i_sIMIE_2))
            {
                // If only one side has a PESEL, the PESEL branch is skipped and the document or
                // NIP branch decides.
                if (EXIST(i_sPESEL_1) && EXIST(i_sPESEL_2))
                {
                    if ((WRFDelSpacjeStrcmp(i_sNAZWISKO_1, i_sNAZWISKO_2) == 0) &&
                        (WRFDelSpacjeStrcmp(i_sIMIE_1, i_sIMIE_2) == 0) &&
                        (WRFDelSpacjeStrcmp(i_sPESEL_1, i_sPESEL_2) == 0))
                    {
                        bwynik = true;
                    }
                }
                else if (EXIST(i_sRODZDOK_1) && EXIST(i_sRODZDOK_2) && EXIST(i_sSERIANRDOK_1) && EXIST(i_sSERIANRDOK_2))
                {
                    // Document type and series and number must both be equal, together with the
                    // names.
                    if ((WRFDelSpacjeStrcmp(i_sNAZWISKO_1, i_sNAZWISKO_2) == 0) &&
                            (WRFDelSpacjeStrcmp(i_sIMIE_1, i_sIMIE_2) == 0) &&
                            (WRFDelSpacjeStrcmp(i_sRODZDOK_1, i_sRODZDOK_2) == 0) &&
                            (WRFDelSpacjeStrcmp(i_sSERIANRDOK_1, i_sSERIANRDOK_2) == 0))
                    {
                        bwynik = true;
                    }
                }
                else if (EXIST(i_sNIP_1) && EXIST(i_sNIP_2))
                {
                    // NIP is the last identifier tried; when no identifier pair is present on both
                    // sides, the result is false.
                    if ((WRFDelSpacjeStrcmp(i_sNAZWISKO_1, i_sNAZWISKO_2) == 0) &&
                        (WRFDelSpacjeStrcmp(i_sIMIE_1, i_sIMIE_2) == 0) &&
                        (WRFDelSpacjeStrcmp(i_sNIP_1, i_sNIP_2) == 0))
                    {
                        bwynik = true;
                    }
                }
                else { bwynik = false; }
            }
            return bwynik;
        }


        /// <summary>
        /// Searches the family members of the members ID_PL_DRAMERO and ID_UB_DRAMERO for the first
        /// one matching the name plus one identifier, chosen in the order PESEL, then document type
        /// with series and number, then NIP. It returns that member's dates for gaining and losing
        /// rights.
        /// </summary>
        private bool F_TenSamCzlonekRodzinyTbl(string i_sNAZWISKO, string i_sIMIE, string i_sPESEL, string i_sRODZDOK, string i_sSERIANRDOK, string i_sNIP,
                                                out DateTime? dUsyskUpr,
                                                out DateTime? dUtratUpr)
        {
            // w tablicy ma być pesel i (rodzdok i seriadok i nrdok) albo nip

            bool znalezionyCzlonek = false;

            // Both dates stay null when no member is found or when the matching row has no value
            // in them.
            dUsyskUpr = null;
            dUtratUpr = null;

            // The input names are upper-cased to line up with the UPPER(NAZWISKO) and
            // UPPER(IMIEPIERW) columns selected below.
            if (EXIST(i_sNAZWISKO) && EXIST(i_sIMIE))
            {
                // to wielkimi, bo porównanie wielkoscpozawrazliwe
                i_sNAZWISKO = i_sNAZWISKO.ToUpper(); i_sIMIE = i_sIMIE.ToUpper();
                // Columns 0 and 1 are the rights dates, 2 and 3 are the upper-cased names, and
                // each branch appends its own identifier columns from index 4 onward.
                string s_pocz_sql = "SELECT DATA_UZYSKANIA_UPRAWNIEN, DATA_UTRATY_UPRAWNIEN, UPPER(NAZWISKO), UPPER(IMIEPIERW), ";
                using (DbCommand command = Connection.CreateCommand())
                {
                    DbDataReader reader;
                    if (EXIST(i_sPESEL))
                    {
                        // All family rows of this payer and insured person are read, and the
                        // matching is done in code through PorownajWartoscZPolemBazy.
                        command.CommandText = s_pocz_sql + "PESEL FROM UBEZP_CZLONEK_RODZINY WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString();

                        reader = command.ExecuteReader();
                        if (reader.HasRows)
                        {
                            Object res;
                            // The loop stops once a member is found, so later rows with the same
                            // data are ignored.
                            while (reader.Read() && znalezionyCzlonek == false)
                            {
                                if (PorownajWartoscZPolemBazy(2, i_sNAZWISKO, reader) &&
                                    PorownajWartoscZPolemBazy(3, i_sIMIE, reader) &&
                                    PorownajWartoscZPolemBazy(4, i_sPESEL, reader))
                                {
                                    res = reader.GetValue(0);
                                    // Only date columns that ObiektMaWartosc accepts are
                                    // converted; the others leave the out values null.
                                    if (ObiektMaWartosc(res)) { dUsyskUpr = Convert.ToDateTime(res); }
                                    res = reader.GetValue(1);
                                    if (ObiektMaWartosc(res)) { dUtratUpr = Convert.ToDateTime(res); }
                                    znalezionyCzlonek = true;
                                }
                            }
                        }
                        reader.Close();
                    }
                    else if (EXIST(i_sRODZDOK))
                    {
                        // When a document type is given without a series and number, nothing is
                        // searched and NIP is not tried either; the result is false.
                        if (EXIST(i_sSERIANRDOK))
                        {
                            command.CommandText = s_pocz_sql + "RODZDOK, SERIANRDOK FROM UBEZP_CZLONEK_RODZINY WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString();

                            reader = command.ExecuteReader();

                            if (reader.HasRows)
                            {
                                Object res;
                                while (reader.Read() && znalezionyCzlonek == false)
                                {
                                    if (PorownajWartoscZPolemBazy(2, i_sNAZWISKO, reader) &&
                                        PorownajWartoscZPolemBazy(3, i_sIMIE, reader) &&
                                        PorownajWartoscZPolemBazy(4, i_sRODZDOK, reader) &&
                                        PorownajWartoscZPolemBazy(5, i_sSERIANRDOK, reader))
                                    {
                                        res = reader.GetValue(0);
                                        if (ObiektMaWartosc(res)) { dUsyskUpr = Convert.ToDateTime(res); }
                                        res = reader.GetValue(1);
                                        if (ObiektMaWartosc(res)) { dUtratUpr = Convert.ToDateTime(res); }
                                        znalezionyCzlonek = true;
                                    }
                                }
                            }
                            reader.Close();
                        }
                    }
                    else if (EXIST(i_sNIP))
                    {
                        // NIP is used only when neither PESEL nor a document type was given.
                        command.CommandText = s_pocz_sql + "NIP FROM UBEZP_CZLONEK_RODZINY WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString();

                        reader = command.ExecuteReader();
                        if (reader.HasRows)
                        {
                            Object res;
                            while (reader.Read() && znalezionyCzlonek == false)
                            {
                                if (PorownajWartoscZPolemBazy(2, i_sNAZWISKO, reader) &&
                                    PorownajWartoscZPolemBazy(3, i_sIMIE, reader) &&
                                    PorownajWartoscZPolemBazy(4, i_sNIP, reader))
                                {
                                    res = reader.GetValue(0);
                                    if (ObiektMaWartosc(res)) { dUsyskUpr = Convert.ToDateTime(res); }
                                    res = reader.GetValue(1);
                                    if (ObiektMaWartosc(res)) { dUtratUpr = Convert.ToDateTime(res); }
                                    znalezionyCzlonek = true;
                                }
                            }
                        }
                        reader.Close();
                    }
                    else { znalezionyCzlonek = false; }
                }
            }

            return znalezionyCzlonek;
        }

        /// <summary>
        /// When EXIST(WartPola) is false, the field is not checked and the result is true, so an
        /// empty input never excludes a row. A given value requires the column to have a value and
        /// WRFDelSpacjeStrcmp to return 0.
        /// </summary>
        private bool PorownajWartoscZPolemBazy(int nrPola, string WartPola, DbDataReader DbR)
        { 
            bool retVal = true;
            if (EXIST(WartPola))
            {
                Object res = DbR.GetValue(nrPola);
                retVal = false;
                if (ObiektMaWartosc(res) && (WRFDelSpacjeStrcmp(WartPola, Convert.ToString(res)) == 0))
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Null and a whitespace-only value count as equal. Two non-null values are trimmed and
        /// compared ignoring case under the current culture; for example, null against "  " gives
        /// true, and " abc" against "ABC" gives true.
        /// </summary>
        private bool PorownajDwaObiektyJakStringi(Object obj1, Object obj2)
        {            
            bool retVal;
            if(obj1 == null && obj2 == null)
                retVal = true;
            else if(obj1 == null && obj2 != null)
            {
                if (String.IsNullOrEmpty(obj2.ToString().Trim()))
                    retVal = true;
                else
                    retVal = false;
            }
            else if (obj1 != null && obj2 == null)
            {
                if (String.IsNullOrEmpty(obj1.ToString().Trim()))
                    retVal = true;
                else
                    retVal = false;
            }
            else
                retVal = (String.Compare(obj1.ToString().Trim(), obj2.ToString().Trim(), StringComparison.CurrentCultureIgnoreCase) == 0);

            return retVal;
        }
    } // CLASS
}
