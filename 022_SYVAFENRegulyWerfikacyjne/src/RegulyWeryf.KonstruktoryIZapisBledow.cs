/*
 * Helpers for cross-document verification rules that run against one submitted set, identified by
 * RegulySkrosneGuidKEDU, over the shared Connection. A rule first queries the set or the payer and
 * insured tables for counts or document ids. If it finds a violation, it inserts one BLAD row
 * under a fresh GUID, and only when that insert succeeds does it add MIEJSCE rows that reuse the
 * same GUID to point at the offending documents. Several helpers take a caller-owned DbCommand and
 * rewrite its CommandText and parameters, so callers must not expect that command's state to
 * survive the call. The rest convert database values to nullable types and pick the earliest or
 * latest of several optional dates.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using SYVAFEN.BAZAINFO;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.STALEWERYFIKACJI;

using SYVAFEN.TABLEINDEX;
using SlownikiXml_ns;


namespace SYVAFEN.Reguly_Werfikacyjne
{
    ///<summary>
    /// Klasa zawiera reguły weryfikacyjne typu skrosne wykonywane przez silnik 
    ///</summary>
    public partial class RegulyWeryf : IRegulyWeryf
    {
        SYVAFEN.LOGOWANIE.LOG m_log = new SYVAFEN.LOGOWANIE.LOG();
        SYVAFEN.TABLEINDEX.DataTableIndexes m_slowniki = new SYVAFEN.TABLEINDEX.DataTableIndexes("");

        #region inne zmienne
        private System.DateTime DataMax_DMR = new System.DateTime(9999, 12, 31);//Stawiamy panu maksymalna date tak aby zastepowala nam wyrazenie NVL/ COALESCE

        long m_ID_PL_DRAMERO = -1;
        long m_ID_UB_DRAMERO = -1;

        private string sOpis_68000701 = "W przesłanym zestawie dokumentów ubezpieczeniowych stwierdzono wystąpienie dokumentów rozliczeniowych różniących się polem identyfikatora lub okresem deklaracji/raportu.";
        private string sOpis_69000301 = "Dokument DRAMERO IWA o tym samym bądź wyższym numerze został już złożony. Zmień numer identyfikatora przekazywanego dokumentu.";
        private string sOpis_69000401 = "Dokument DRAMERO IWA z taką samą bądź późniejszą Datą wypełnienia został już złożony. Zmień Datę wypełnienia przekazywanego dokumentu.";
        private string sOpis_69000501 = "Należy sprawdzić poprawność danych identyfikacyjnych płatnika wpisanych w dokumencie. Jeśli są błędne należy je poprawić; jeśli są poprawne – należy skontaktować się z DRAMERO (tel. 801 400 987 lub (22) 560 16 00).";
        private string sOpis_69000601 = "Należy sprawdzić poprawność danych identyfikacyjnych płatnika wpisanych w dokumencie. Jeśli są błędne należy je poprawić; jeśli są poprawne – należy skontaktować się z DRAMERO (tel. 801 400 987 lub (22) 560 16 00).";
        private string sOpis_69000801 = "W danych DRAMERO istnieje dokument DRAMERO ZSWA o takim samym bądź wyższym identyfikatorze zgłoszenia. Zmień numer identyfikatora zgłoszenia.";
        private string sOpis_69001201 = "W danych DRAMERO brak zarejestrowanych danych działalności płatnika. W celu uzyskania szczegółowych informacji – należy skontaktować się z DRAMERO  (tel. 801 400 987 lub (22) 560 16 00).";
        private string sOpis_61000101 = "W dokumencie ubezpieczeniowym występują błędy krytyczne.";
        private string sOpis_61000102 = "W dokumencie ubezpieczeniowym występują błędy";
        private string sOpis_61000103 = "W dokumencie ubezpieczeniowym występują informacje.";
        private string sOpis_61000104 = "W dokumencie ubezpieczeniowym występują błędy poważne, które spowodują skierowanie zestawu do wyjaśnienia.";
        private string sOpis_61000105 = "W dokumencie ubezpieczeniowym występują ostrzeżenia, które spowodują skierowanie zestawu do kontroli.";
        private string sOpis_69004301 = "W przekazywanym zestawie znajduje się więcej niż jedna niezerowa pozycja z kodem tytułu 0430. Suma podstaw z wszystkich pozycji dla tego kodu tytułu nie powinna być wyższa niż kwota minimalnego wynagrodzenia.";
        private string sOpis_69002401 = "Jeśli wypełniono dokument wyrejestrowania ubezpieczonego i nie dokonuje się jego ponownego zgłoszenia na dokumencie DRAMERO ZUA lub DRAMERO ZZA wówczas należy wyrejestrować również wszystkich członków rodzin zgłoszonych do ubezpieczeń przez danego ubezpieczonego.";
        private string sOpis_65000901 = "Do wskazanej deklaracji DRAMERO DRA nie mogą być dołączone raporty imienne. Z pola Termin przysyłania deklaracji i raportów wynika, że płatnikiem jest osoba fizyczna opłacająca składki wyłącznie za siebie lub wspólnik spółki cywilnej zatrudniającej pracowników lub inne osoby.";
        private string sOpis_65005001 = "Zgłoszenie DRAMERO ZSWA należy przekazywać do DRAMERO samodzielnie. Zestaw powinien zawierać tylko zgłoszenia DRAMERO ZSWA.";
        private string sOpis_65003901 = "Do pierwszorazowej deklaracji DRAMERO DRA za dany miesiąc, należy dołączyć imienne raporty (składkowe lub świadczeniowe).";
        private string sOpis_65005002 = "Zgłoszenie DRAMERO OSW należy przekazywać do DRAMERO samodzielnie. Zestaw powinien zawierać tylko zgłoszenia DRAMERO OSW.";
        CultureInfo culture = new CultureInfo("pl-PL");

        #endregion inne zmienne 

        #region Konstruktory
        /// <summary>
        /// Stores the database object and the set GUID that the rule methods read. It then points
        /// SlownikiXml at the configured data path before any dictionary lookup.
        /// </summary>
        public RegulyWeryf(SYVAFEN.BAZAINFO.Obiekty BazyObj, System.Guid i_guidKEDU)
        {
            RegulySkrosneBazyObj = BazyObj;
            RegulySkrosneGuidKEDU = i_guidKEDU;

            SlownikiXml.UstawSciezkeDanych(Ustawienia.DANE);
        }
        /// <summary>
        /// Sets only the dictionary data path; RegulySkrosneBazyObj and RegulySkrosneGuidKEDU are
        /// not assigned here.
        /// </summary>
        public RegulyWeryf()
        {
            SlownikiXml.UstawSciezkeDanych(Ustawienia.DANE);
        }
        #endregion Konstruktory

        #region Metody pomocnicze

        #region Procedury sluzace do reestrowania rekordu w bazie
        /// <summary>
        /// Writes one BLAD row and returns true only when exactly one row was affected. When
        /// NumerBledu_WerSkrosna is non-empty it replaces the passed code. The GUIDs are formatted
        /// for the command's connection and written inline. An i_IdDokumentu of 0 stores NULL in
        /// ID_DOKUMENTU, so 0 cannot be recorded as a real document id. Parameters are cleared
        /// afterwards so the same command can run the MIEJSCE insert next.
        /// </summary>
        private bool InsertBlad_BladKeduKodKlasaOpis(System.Guid guidBlad, System.Guid guidKEDU, string sKodBledu, string sKlasaBledu, string sOpis, System.Data.Common.DbCommand command, int i_IdDokumentu = 0)
        {
            sOpis = "";

            if (NumerBledu_WerSkrosna != "")
            {
                sKodBledu = NumerBledu_WerSkrosna;
            }


            command.CommandText = "INSERT INTO BLAD (GUIDBLAD,GUIDKEDU,KOD,KLASA,ID_DOKUMENTU,OPIS) VALUES(" + SYVAFEN.NARZEDZIA.GuidFormat.ToString(guidBlad, command.Connection) + "," + SYVAFEN.NARZEDZIA.GuidFormat.ToString(guidKEDU, command.Connection) + ",@KOD,@KLASA," + ((i_IdDokumentu != 0) ? i_IdDokumentu.ToString() : "NULL") + ",@OPIS)";
            DodajParametr(command, "@KOD", sKodBledu);
            DodajParametr(command, "@KLASA", sKlasaBledu);
            DodajParametr(command, "@OPIS", sOpis);
            bool wynik = (command.ExecuteNonQuery() == 1);
            command.Parameters.Clear();
            return wynik;
        }
        /// <summary>
        /// Links an existing BLAD row to one document by inserting a MIEJSCE row with its own new
        /// GUID. sIdDok goes into the SQL unquoted, so it must be numeric text. The type is stored
        /// as the quoted numeric value of the enum, not its name.
        /// </summary>
        private bool InsertMiejsceBledu_BladIddokTyp(System.Guid guidBlad, string sIdDok, SYVAFEN.STALEWERYFIKACJI.enTypDokumentu iTyp, System.Data.Common.DbCommand command)
        {
            string sGuidBlad = GuidFormat.ToString(guidBlad, command.Connection);
            string sGuidMiejsce = GuidFormat.ToString(System.Guid.NewGuid(), command.Connection);
            string sTyp = System.Convert.ToString((short)iTyp);

            command.CommandText = "INSERT INTO MIEJSCE (GUIDMIEJSCE,GUIDBLAD,ID_OBIEKTU,TYP) VALUES(" + sGuidMiejsce + "," + sGuidBlad + "," + sIdDok + ",'" + sTyp + "')";
            return (command.ExecuteNonQuery() == 1);
        }
        /// <summary>
        /// Same as the overload above, but it also fills ID_BLOKU with sIdBlok, which is written
        /// inline and unquoted, to point at a block inside the document.
        /// </summary>
        private bool InsertMiejsceBledu_BladIddokTyp(System.Guid guidBlad, string sIdDok, string sIdBlok, SYVAFEN.STALEWERYFIKACJI.enTypDokumentu iTyp, System.Data.Common.DbCommand command)
        {
            string sGuidBlad = GuidFormat.ToString(guidBlad, command.Connection);
            string sGuidMiejsce = GuidFormat.ToString(System.Guid.NewGuid(), command.Connection);
            string sTyp = System.Convert.ToString((short)iTyp);

            command.CommandText = "INSERT INTO MIEJSCE (GUIDMIEJSCE, GUIDBLAD, ID_OBIEKTU, TYP, ID_BLOKU) VALUES(" + sGuidMiejsce + "," + sGuidBlad + "," + sIdDok + ",'" + sTyp + "'," + sIdBlok + ")";
            return (command.ExecuteNonQuery() == 1);
        }
        #endregion Procedury sluzace do reestrowania rekordu w bazie

        /// <summary>
        /// Builds the table name from the enum member's name rather than its number, so the
        /// member's name must follow a matching ZUS table; a member named RCA queries ZUSRCA.
        /// ExecuteScalar returns only the first matching ID_DOKUMENTU, so at most one location is
        /// written. When the set has no such document the method returns true without inserting
        /// anything.
        /// </summary>
        private bool InsertMiejsceBledu_XF_0057_1(SYVAFEN.STALEWERYFIKACJI.enTypDokumentu iTyp, System.Guid guiKedu, System.Guid guidBlad, System.Data.Common.DbCommand command)
        {
            string guidKedu = GuidFormat.ToString(guiKedu, command.Connection);
            string sTyp = iTyp.ToString();

            command.CommandText = "SELECT ID_DOKUMENTU FROM ZUS" + sTyp + " A,DOKUMENT B,KEDU C WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT AND C.GUIDKEDU=" + guidKedu;
            object o = command.ExecuteScalar();
            if (o != null)
            {
                string sIdDokum = o.ToString();
                return InsertMiejsceBledu_BladIddokTyp(guidBlad, sIdDokum, iTyp, command);
            }
            return true;
        }

        #region Procedury sluzace do obliczenia daty
        /// <summary>
        /// Returns the latest non-null date, ignoring nulls. The first element is the starting
        /// value and the loop skips it via DATECOUNT. Example: (null, 2020-01-05, 2019-03-01)
        /// starts at null, takes 2020-01-05, then keeps it because 2019-03-01 is earlier. All nulls
        /// give null, and an empty array throws IndexOutOfRangeException on the first index.
        /// </summary>
        private System.Nullable<System.DateTime> f_bDates_dMaxDate(params System.Nullable<System.DateTime>[] i_dDates)
        {
            int DATECOUNT = 0;
            System.Nullable<System.DateTime> d_Date =i_dDates[DATECOUNT];

            foreach (System.Nullable<System.DateTime> x in i_dDates)
            {
                DATECOUNT++;
                if (DATECOUNT != 1)
                {
                    if (x.HasValue)
                    {
                        if (!d_Date.HasValue)
                        {
                            d_Date = x;
                        }
                        // Reached only when d_Date has a value, because the step above fills it
                        // first, so the casts cannot fail.
                        if (System.DateTime.Compare((System.DateTime)d_Date, (System.DateTime)x) < 0)
                        {
                            d_Date = x;
                        }
                    }
                }

            }
            return d_Date;
        }
        /// <summary>
        /// Mirror of f_bDates_dMaxDate that keeps the earliest non-null date. Example: (2021-06-01,
        /// null, 2020-02-10) gives 2020-02-10. The same empty-array and all-null behaviour applies.
        /// </summary>
        private System.Nullable<System.DateTime> f_bDates_dMinDate(params System.Nullable<System.DateTime>[] i_dDates)
        {
            int DATECOUNT = 0;
            System.Nullable<System.DateTime> d_Date = i_dDates[DATECOUNT];

            foreach (System.Nullable<System.DateTime> x in i_dDates)
            {
                DATECOUNT++;
                if (DATECOUNT != 1)
                {
                    if (x.HasValue)
                    {
                        if (!d_Date.HasValue)
                        {
                            d_Date = x;
                        }
                        if (System.DateTime.Compare((System.DateTime)d_Date, (System.DateTime)x) > 0)
                        {
                            d_Date = x;
                        }
                    }
                }

            }
            return d_Date;
        }
        #endregion Procedury sluzace do obliczenia daty

        /// <summary>
        /// Counts ZUSDRA documents in this set with PODNR_KOMPLETU above zero. It returns true only
        /// when that count is 0 and false when any such document exists.
        /// </summary>
        private bool SprawdzZerowoscNrPodtokumentu()
        {
            string sGUIDKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            string query = "SELECT COUNT(*) FROM ZUSDRA A, DOKUMENT B, KEDU C  WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU = " + sGUIDKEDU + " AND  PODNR_KOMPLETU > 0";
            using (DbCommand command = Connection.CreateCommand())
            {
                command.CommandText = query;
                int x = Convert.ToInt32(command.ExecuteScalar());
                if (x == 0)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region REGULY WERYFIKACJI SKROSNEJ
        /// <summary>
        /// Flags a set in which more than one insured has an RCA block with title code 0543 and at
        /// least one positive amount column. ifnull turns empty columns into 0 so they never count
        /// as positive. The constant TYP column gives every result row the RCA type next to the
        /// document and block ids, and the whole table goes to f_Tab_bZapiszBlad under code
        /// 68015201.
        /// </summary>
        public bool XM0152_1(string i_sKlasaBledu)
        {

            string XM0152_1_GUID_KEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, this.Connection);
            string sOPIS31 = "W jednym komplecie dokumentów rozliczeniowych nie może być wielu raportów RCA niezerowych za różnych ubezpieczonych z kodem 0543. Istnieje konieczność posiadania przez wspólników odrębnych kont płatników składek , a co za tym idzie odrębnego rozliczania się przez każdego ze wspólników w odrębnej DRA SZS";
            string SQLQuery = "SELECT A.ID_DOKUMENTU, " + ((short)enTypDokumentu.RCA).ToString() + " AS TYP, D.ID_BLOKU "
                             + "FROM ZUSRCA A, DOKUMENT B, KEDU C, ZUSRCA_III D "
                             + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + XM0152_1_GUID_KEDU + " "
                             + "AND D.III_B_1_1 = '0543' "
                             + "AND (ifnull(D.III_B_4, 0)	> 0	   OR ifnull(D.III_B_5, 0)	> 0	   OR ifnull(D.III_B_6, 0)	> 0   OR ifnull(D.III_B_7, 0)	> 0  OR ifnull(D.III_B_8, 0)	> 0  OR ifnull(D.III_B_9, 0)	> 0  "
                             + "OR ifnull(D.III_B_10, 0)	> 0   OR ifnull(D.III_B_11, 0)	> 0   OR ifnull(D.III_B_12, 0)	> 0   OR ifnull(D.III_B_13, 0)	> 0   OR ifnull(D.III_B_14, 0)	> 0   OR ifnull(D.III_B_15, 0)	> 0   "
                             + "OR ifnull(D.III_B_16, 0)	> 0   OR ifnull(D.III_B_17, 0)	> 0   OR ifnull(D.III_B_18, 0)	> 0   OR ifnull(D.III_B_19, 0)	> 0   OR ifnull(D.III_B_20, 0)	> 0   OR ifnull(D.III_B_21, 0)	> 0   "
                             + "OR ifnull(D.III_B_22, 0)	> 0   OR ifnull(D.III_B_23, 0)	> 0   OR ifnull(D.III_B_24, 0)	> 0   OR ifnull(D.III_B_25, 0)	> 0   OR ifnull(D.III_B_26, 0)	> 0   OR ifnull(D.III_B_27, 0)	> 0   "
                             + "OR ifnull(D.III_B_28, 0)	> 0  OR ifnull(D.III_B_29, 0)	> 0   OR ifnull(D.III_C_1, 0)	> 0  OR ifnull(D.III_C_2, 0)	> 0  OR ifnull(D.III_C_3, 0)	> 0  "
                             + "OR ifnull(D.III_C_4, 0)	> 0  OR ifnull(D.III_C_5, 0)	> 0  OR ifnull(D.III_D_1, 0)	> 0  OR ifnull(D.III_D_2, 0)	> 0  OR ifnull(D.III_D_3, 0)	> 0  OR ifnull(D.III_D_4, 0)	> 0  OR"
                             + "	ifnull(D.III_E_1, 0)	> 0 OR"
                             + "	ifnull(D.III_E_2, 0)	> 0 OR"
                             + "	ifnull(D.III_E_3, 0)	> 0 OR"
                             + "	ifnull(D.III_E_4, 0)	> 0 OR"
                             + "	ifnull(D.III_E_5, 0)	> 0 OR"
                             + "	ifnull(D.III_E_6, 0)	> 0 OR"
                             + "	ifnull(D.III_E_7, 0)	> 0 OR"
                             + "	ifnull(D.III_E_8, 0)	> 0 OR"
                             + "	ifnull(D.III_E_9, 0)	> 0  OR"
                             + "	ifnull(D.III_E_10, 0)	> 0  OR"
                             + "	ifnull(D.III_E_11, 0)	> 0  OR"
                             + "	ifnull(D.III_E_12, 0)	> 0  OR"
                             + "	ifnull(D.III_E_13, 0)	> 0  OR"
                             + "	ifnull(D.III_E_14, 0)	> 0  OR"
                             + "	ifnull(D.III_E_15, 0)	> 0  OR"
                             + "	ifnull(D.III_E_16, 0)	> 0  OR"
                             + "	ifnull(D.III_E_17, 0)	> 0  OR"
                             + "	ifnull(D.III_E_18, 0)	> 0  OR"
                             + "	ifnull(D.III_E_19, 0)	> 0  OR"
                             + "	ifnull(D.III_E_20, 0)	> 0  OR ifnull(D.III_F_1, 0)	> 0 OR ifnull(D.III_F_2, 0)	> 0 OR ifnull(D.III_F_3, 0)	> 0 OR ifnull(D.III_F_4, 0)	> 0 OR ifnull(D.III_F_5, 0)	> 0 OR ifnull(D.III_F_6, 0)	> 0 OR ifnull(D.III_F_7, 0)	"
                             + "> 0 OR ifnull(D.III_F_8, 0)	> 0 OR ifnull(D.III_F_9, 0)	> 0 OR ifnull(D.III_F_10, 0)	> 0  OR ifnull(D.III_F_11, 0)	> 0  OR ifnull(D.III_F_12, 0)	> 0  OR ifnull(D.III_F_13, 0)	> 0  OR ifnull(D.III_F_14, 0)	> 0  OR ifnull(D.III_F_15, 0)	> 0  OR ifnull(D.III_F_16, 0)	"
                             + "> 0  OR ifnull(D.III_F_17, 0)	> 0  OR ifnull(D.III_F_18, 0)	> 0  OR ifnull(D.III_F_19, 0)	> 0  OR ifnull(D.III_F_20, 0)	> 0  OR ifnull(D.III_F_21, 0)	> 0  OR ifnull(D.III_F_22, 0)	> 0  OR ifnull(D.III_F_23, 0)	> 0  OR ifnull(D.III_F_24, 0)	> 0  OR ifnull(D.III_F_25, 0)	> 0  OR ifnull(D.III_F_26, 0)	"
                             + "> 0  OR ifnull(D.III_F_27, 0)	> 0)  GROUP BY D.ID_UB_DRAMERO ";

            using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(SQLQuery, Connection))
            {
                DataTable dataTable = new DataTable();
                adapter.Fill(dataTable);

                // GROUP BY leaves one row per insured, so one insured with several qualifying
                // blocks still gives a single row and passes. Two different insured give two rows
                // and trigger the error.
                if (dataTable.Rows.Count > 1)
                {
                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "68015201", sOPIS31, dataTable);
                }
                
                return true;
            }           
        }

        /// <summary>
        /// True when the payer has at least one PLATN_OBOWOPLSKL period that covers the date. The
        /// date is cut to yyyy-MM-dd and wrapped in DATETIME, so it is compared as midnight of that
        /// day, and a NULL DATADO means the period is still open. Example: 2021-03-15 14:00 matches
        /// DATAOD 2021-01-01 with DATADO NULL.
        /// </summary>
        private bool f_bSprCzyWOkrObowOplSkl_XU0001(DateTime i_dData, long i_idPl)
        {
            int plCount = 0;

            using (DbCommand command = this.Connection.CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM PLATN_OBOWOPLSKL WHERE ID_PL_DRAMERO =" + i_idPl + " AND DATAOD <= DATETIME('" + i_dData.ToString("yyyy-MM-dd") + "') " +
                                      " AND ((DATADO IS NULL) OR (DATADO >= DATETIME('" + i_dData.ToString("yyyy-MM-dd") + "')))";

                plCount = Convert.ToInt16(command.ExecuteScalar());
            }

            if (plCount == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Same covering-period test as above, run against PLATNIK_DRAMERO instead of the
        /// obligation table, so it tells whether the payer's registration period contains the date.
        /// </summary>
        private bool f_bSprCzyPrzedDataWyrejPlat_XU0001(DateTime i_dData, long i_idPl)
        {
            int plCount = 0;

            using (DbCommand command = this.Connection.CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO =" + i_idPl + " AND DATAOD <=   DATETIME('" + i_dData.ToString("yyyy-MM-dd") + "') AND ((DATADO IS NULL) OR (DATADO >=  DATETIME('" + i_dData.ToString("yyyy-MM-dd") + "')))";
                plCount = Convert.ToInt16(command.ExecuteScalar());
            }

            if (plCount == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Records error 69000101 for one document using a command it creates and disposes itself.
        /// The location row is written only if the BLAD insert succeeded, and the result is false
        /// as soon as either insert fails.
        /// </summary>
        private bool f_bZapiszBlad_XU0001_1(enTypDokumentu i_iTyp, int i_idDokum, string i_sKlasaBledu)
        {
            bool blad = false;
            System.Guid idBlad = System.Guid.NewGuid();

            string opisBledu = "Data podlegania ubezpieczeniom/ubezpieczeniu podana w dokumencie DRAMERO ZUA/DRAMERO ZZA nie może być wcześniejsza niż Data powstania obowiązku opłacania składek zapisana na koncie płatnika.";
            using (DbCommand command = this.Connection.CreateCommand())
            {
                blad = this.InsertBlad_BladKeduKodKlasaOpis(idBlad, this.RegulySkrosneGuidKEDU, "69000101", i_sKlasaBledu, opisBledu, command);
                if (blad)
                {
                    string sIdDokum = i_idDokum.ToString();

                    blad = this.InsertMiejsceBledu_BladIddokTyp(idBlad, sIdDokum, i_iTyp, command);
                }
            }
            return blad;
        }

        /// <summary>
        /// True when the payer has a PLATN_OBOWIWA row whose rok falls in the same calendar year as
        /// i_dRok and whose STATUS_ZAPISU is '1'. Only the year of i_dRok is used, compared as text
        /// produced by strftime. A null scalar is treated as a count of 0.
        /// </summary>
        private bool f_bSprStatusObIWANaKonciePlatnika(long i_idPl, DateTime i_dRok)
        {
            using (DbCommand command = Connection.CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM PLATN_OBOWIWA " +
                                      "WHERE ID_PL_DRAMERO = " + i_idPl + " AND strftime('%Y', rok) = \"" + i_dRok.Year + "\" AND STATUS_ZAPISU = '1'";
                int iWyniki = 0;
                Object o = command.ExecuteScalar();
                if (o != null)
                    iWyniki = Convert.ToInt16(o);

                if (iWyniki == 0)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Like f_bZapiszBlad_XU0001_1, but it uses the caller's command and the KEDU GUID passed
        /// in rather than the instance field. The caller's CommandText is overwritten.
        /// </summary>
        private bool f_bZapiszBlad_XU0002_1(enTypDokumentu i_iTyp, int i_idDokum, System.Guid i_iGuidKEDU, string i_sKlasaBledu, DbCommand command)
        {
            bool blad=false;

            System.Guid idBlad = System.Guid.NewGuid();                
            
            string opisBledu="Względem płatnika został ustanowiony (w ramach prowadzonego postępowania wyjaśniającego) brak obowiązku składania dokumentu DRAMERO IWA za dany rok kalendarzowy.";
                
            blad = this.InsertBlad_BladKeduKodKlasaOpis(idBlad, i_iGuidKEDU, "69000201", i_sKlasaBledu, opisBledu, command);
            if (blad)
            {
                string sIdDokum = i_idDokum.ToString();

                blad = this.InsertMiejsceBledu_BladIddokTyp(idBlad, sIdDokum, i_iTyp, command);
            }
                
            return blad;
        }

        /// <summary>
        /// False for null and for any value whose text is empty. That includes DBNull, whose
        /// ToString gives an empty string.
        /// </summary>
        private bool ObiektMaWartosc(object obj)
        {
            bool Wynik = false;
            if (((obj != null)) && !String.IsNullOrEmpty(obj.ToString()))
                Wynik = true;
            return Wynik;
        }

        /// <summary>
        /// Treats both a .NET null and DBNull.Value as null from the database. Any other value,
        /// including an empty string, counts as present.
        /// </summary>
        private bool ObiektZBazyJestNull(object obj)
        {
            bool Wynik = true;
            if (obj != null && !DBNull.Value.Equals(obj))
                Wynik = false;
            return Wynik;
        }

        /// <summary>
        /// True when a ZUSZUA row linked through DOKUMENT to a KEDU matches the insured, title
        /// code, pension right and disability fields. This lookup is not limited to one KEDU. When
        /// none matches, the answer comes from the K_ZUSZUA lookup.
        /// </summary>
        private bool f_bSprNullZUA_XF0058_1(int i_idUb, string i_sKodTytUb, string i_sPrawDoEmIRent, bool i_bNull, string i_sNiepel)
        {
            int iWynikiZUA = 0;
            using (DbCommand cmdZUA = Connection.CreateCommand())
            {
                cmdZUA.CommandText = "SELECT COUNT(*) FROM ZUSZUA a,DOKUMENT b,KEDU c " +
                                     "WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND a.ID_UB_DRAMERO =" + i_idUb +
                                     " AND a.V_1_1 = @KOD_TYT AND a.V_1_2 = @PRAW_EM_RENT AND a.V_1_3 = @NIEPEL";
                DodajParametr(cmdZUA, "@KOD_TYT", i_sKodTytUb);
                DodajParametr(cmdZUA, "@PRAW_EM_RENT", i_sPrawDoEmIRent);
                DodajParametr(cmdZUA, "@NIEPEL", i_sNiepel);
                // Appended after the parameters are bound, which works because only the SQL text
                // changes. With i_bNull true, documents are counted whatever their KOLEJNOSC; with
                // false, only those without a processing order are counted.
                if (!i_bNull)
                    cmdZUA.CommandText += " AND b.KOLEJNOSC IS NULL";

                Object oZUA = cmdZUA.ExecuteScalar();
                if (oZUA != null)
                {
                    iWynikiZUA = Convert.ToInt16(oZUA);
                }
            }
            if (iWynikiZUA != 0)
                return true;
            return f_bSprNull_K_ZUA_XF0058_1(i_idUb, i_sKodTytUb, i_sPrawDoEmIRent, i_bNull, i_sNiepel);

        }

        /// <summary>
        /// Checks the K_ZUSZUA table for the same field combination, limited to rows with STATUSPT
        /// "N". No DOKUMENT or KEDU join is used here. i_bNull adds the same KOLEJNOSC IS NULL
        /// filter as in the ZUSZUA lookup.
        /// </summary>
        private bool f_bSprNull_K_ZUA_XF0058_1(int i_idUb, string i_sKodTytUb, string i_sPrawDoEmIRent, bool i_bNull, string i_sNiepel)
        {
            int iWynikiK_ZUA = 0;

            using (DbCommand cmdZUA = Connection.CreateCommand())
            {
                cmdZUA.CommandText = "SELECT COUNT(*) FROM K_ZUSZUA a WHERE a.ID_UB_DRAMERO =" + i_idUb +
                                     " AND a.V_1_1 = @KOD_TYT AND a.V_1_2 = @PRAW_EM_RENT AND a.V_1_3 = @NIEPEL" +
                                     " AND a.STATUSPT = \"N\"";
                DodajParametr(cmdZUA, "@KOD_TYT", i_sKodTytUb);
                DodajParametr(cmdZUA, "@PRAW_EM_RENT", i_sPrawDoEmIRent);
                DodajParametr(cmdZUA, "@NIEPEL", i_sNiepel);
                if (!i_bNull)
                    cmdZUA.CommandText += " AND a.KOLEJNOSC IS NULL";

                Object oZUA = cmdZUA.ExecuteScalar();
                if (oZUA != null)
                    iWynikiK_ZUA = Convert.ToInt16(oZUA);
            }
            if (iWynikiK_ZUA == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// ZZA counterpart of f_bSprNullZUA_XF0058_1: it searches ZUSZZA first and falls back to
        /// K_ZUSZZA when nothing matches.
        /// </summary>
        private bool f_bSprNullZZA_XF0058_1(int i_idUb, string i_sKodTytUb, string i_sPrawDoEmIRent, bool i_bNull, string i_sNiepel)
        {
            int iWynikiZZA = 0;
            using (DbCommand cmdZZA = Connection.CreateCommand())
            {
                cmdZZA.CommandText = "SELECT COUNT(*) FROM ZUSZZA a,DOKUMENT b,KEDU c " +
                                     "WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND a.ID_UB_DRAMERO =" + i_idUb +
                                     " AND a.V_1_1 = @KOD_TYT AND a.V_1_2 = @PRAW_EM_RENT AND a.V_1_3 = @NIEPEL";
                DodajParametr(cmdZZA, "@KOD_TYT", i_sKodTytUb);
                DodajParametr(cmdZZA, "@PRAW_EM_RENT", i_sPrawDoEmIRent);
                DodajParametr(cmdZZA, "@NIEPEL", i_sNiepel);
                if (!i_bNull)
                    cmdZZA.CommandText += " AND b.KOLEJNOSC IS NULL";

                Object oZZA = cmdZZA.ExecuteScalar();
                if (oZZA != null)
                {
                    iWynikiZZA = Convert.ToInt16(oZZA);
                }
            }
            if (iWynikiZZA != 0)
                return true;
            return f_bSprNull_K_ZZA_XF0058_1(i_idUb, i_sKodTytUb, i_sPrawDoEmIRent, i_bNull, i_sNiepel);
        }

        /// <summary>
        /// ZZA counterpart of f_bSprNull_K_ZUA_XF0058_1, counting K_ZUSZZA rows with STATUSPT "N"
        /// that match the given fields.
        /// </summary>
        private bool f_bSprNull_K_ZZA_XF0058_1(int i_idUb, string i_sKodTytUb, string i_sPrawDoEmIRent, bool i_bNull, string i_sNiepel)
        {
            int iWynikiK_ZZA = 0;

            using (DbCommand cmdZZA = Connection.CreateCommand())
            {
                cmdZZA.CommandText = "SELECT COUNT(*) FROM K_ZUSZZA a WHERE a.ID_UB_DRAMERO =" + i_idUb +
                                     " AND a.V_1_1 = @KOD_TYT AND a.V_1_2 = @PRAW_EM_RENT AND a.V_1_3 = @NIEPEL" +
                                     " AND a.STATUSPT = \"N\"";
                DodajParametr(cmdZZA, "@KOD_TYT", i_sKodTytUb);
                DodajParametr(cmdZZA, "@PRAW_EM_RENT", i_sPrawDoEmIRent);
                DodajParametr(cmdZZA, "@NIEPEL", i_sNiepel);
                if (!i_bNull)
                    cmdZZA.CommandText += " AND a.KOLEJNOSC IS NULL";

                Object oZZA = cmdZZA.ExecuteScalar();
                if (oZZA != null)
                    iWynikiK_ZZA = Convert.ToInt16(oZZA);
            }
            if (iWynikiK_ZZA == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// An empty ToString, as DBNull gives, becomes null. Any other value is unboxed, so it must
        /// already be a boxed DateTime, or the cast throws. A null obj throws before either check.
        /// </summary>
        private DateTime? f_dEmptyToNullDateTime(object obj)
        {
            if (obj.ToString() == "")
                return null;
            return (DateTime?)obj;
        }
        /// <summary>
        /// An empty text gives null. Text that does not parse gives 0, because TryParse leaves var
        /// at 0. Examples: "" gives null, "abc" gives 0, "12" gives 12. obj must not be null.
        /// </summary>
        private int? f_nEmptyToNullInt(object obj)
        {
            int var;
            Int32.TryParse(obj.ToString(), out var);
            if (obj.ToString() == "")
                return null;
            return var;
        }


        /// <summary>
        /// Records error 65005801 against the ZWUA document. It then adds a location for every
        /// ZUSZUA and ZUSZZA document that has the same insured and field values, with the lookup
        /// not limited to one KEDU. command runs the BLAD insert and both readers, while command_2
        /// runs the location inserts.
        /// </summary>
        private bool f_bZapiszBlad_XF0058_1(int i_idDokum, string i_guidKEDU, string i_sKlasaBledu, int i_idUb, string i_sKodTytUb, string i_sPrawDoEmIRent, DbCommand command, DbCommand command_2, string i_sNiepel)
        {
            bool blad = false;

            System.Guid idBlad = System.Guid.NewGuid();
            string opisBledu = "Dokumenty zgłoszeniowe DRAMERO ZWUA, DRAMERO ZUA/DRAMERO ZZA tego samego ubezpieczonego należy przekazywać w jednym zestawie i oznaczyć kolejność ich przetwarzania";
            blad = this.InsertBlad_BladKeduKodKlasaOpis(idBlad, this.RegulySkrosneGuidKEDU, "65005801", i_sKlasaBledu, opisBledu, command);
            if (blad)
            {
                string sIdDokum = i_idDokum.ToString();

                blad = this.InsertMiejsceBledu_BladIddokTyp(idBlad, sIdDokum, enTypDokumentu.ZWUA, command);

                // The parameters are added here because the BLAD insert cleared them from this
                // command.
                command.CommandText = "SELECT a.ID_DOKUMENTU  FROM ZUSZUA a WHERE a.ID_UB_DRAMERO = " + i_idUb +
                              " AND a.V_1_1 = @KOD_TYT AND a.V_1_2 = @PRAW_EM_RENT AND a.V_1_3 = @NIEPEL";
                DodajParametr(command, "@KOD_TYT", i_sKodTytUb);
                DodajParametr(command, "@PRAW_EM_RENT", i_sPrawDoEmIRent);
                DodajParametr(command, "@NIEPEL", i_sNiepel);

                // The reader keeps command busy until it is closed, so each location row inside
                // the loop is written through command_2.
                DbDataReader reader = command.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        i_idDokum = (int)reader.GetInt32(0);

                        sIdDokum = i_idDokum.ToString();

                        blad = this.InsertMiejsceBledu_BladIddokTyp(idBlad, sIdDokum, enTypDokumentu.ZUA, command_2);
                    }
                }

                reader.Close();

                // The three parameters from the ZUSZUA query are still attached and are reused
                // here, since only CommandText changes and the placeholder names match.
                command.CommandText = "SELECT a.ID_DOKUMENTU  FROM ZUSZZA a WHERE a.ID_UB_DRAMERO = " + i_idUb +
                                 " AND a.V_1_1 = @KOD_TYT AND a.V_1_2 = @PRAW_EM_RENT AND a.V_1_3 = @NIEPEL";


                reader = command.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        i_idDokum = (int)reader.GetInt32(0);

                        sIdDokum = i_idDokum.ToString();

                        blad = this.InsertMiejsceBledu_BladIddokTyp(idBlad, sIdDokum, enTypDokumentu.ZZA, command_2);
                    }
                }

                reader.Close();
                // Cleared only after both readers are closed, leaving command without parameters
                // for the caller.
                command.Parameters.Clear();

            }

            // blad is overwritten by each location insert, so it reports the last insert made. If
            // no ZUA or ZZA rows matched, it is the result of the ZWUA location insert.
            return blad;
        }

        /// <summary>
        /// Records error 65000101 and one location for the given document and type on the caller's
        /// command. The location is skipped when the BLAD insert fails.
        /// </summary>
        private bool f_bZapiszBlad_XF0001_1(int i_idDokum, System.Guid i_guidKEDU, string i_sKlasaBledu, enTypDokumentu iTyp, DbCommand command)
        {
            bool blad = false;

            System.Guid idBlad = System.Guid.NewGuid();
            string opisBledu = "Na dokumencie zgłoszeniowym płatnika DRAMERO ZFA lub DRAMERO ZPA zostało znalezione pole Czy płatnik posiada inne rachunki bankowe, a w weryfikowanym zestawie nie ma dokummentu DRAMERO ZBA z informacją o tych rachunkach bakowych. Być może dokument DRAMERO ZBA został utworzony, ale nie jest dołączony do tego zestawu.";
            blad = this.InsertBlad_BladKeduKodKlasaOpis(idBlad, i_guidKEDU, "65000101", i_sKlasaBledu, opisBledu, command);
            if (blad)
            {
                string sIdDokum = i_idDokum.ToString();

                blad = this.InsertMiejsceBledu_BladIddokTyp(idBlad, sIdDokum, iTyp, command);
            }

            return blad;
        }

        /// <summary>
        /// True when the set contains at least one ZUSZBA document. It overwrites the caller's
        /// CommandText and treats a null scalar as 0.
        /// </summary>
        private bool f_bSprZBA_XF0001_1(System.Guid i_iGuidKEDU, DbCommand command)
        {
            string sGuidKEDU = GuidFormat.ToString(i_iGuidKEDU, command.Connection);

            command.CommandText = "SELECT COUNT(*) FROM ZUSZBA A,DOKUMENT B,KEDU C WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT AND C.GUIDKEDU=" + sGuidKEDU;


            int iWyniki = 0;
            Object o = command.ExecuteScalar();
            if (o != null)
                iWyniki = Convert.ToInt16(o);

            if (iWyniki == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Same presence test as f_bSprZBA_XF0001_1, but it counts ZUSZAA documents in the set.
        /// </summary>
        private bool f_bSprZAA_XF0003_1(System.Guid i_iGuidKEDU, DbCommand command)
        {
            string sGuidKEDU = GuidFormat.ToString(i_iGuidKEDU, command.Connection);

            command.CommandText = "SELECT COUNT(*) FROM ZUSZAA A,DOKUMENT B,KEDU C WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT AND C.GUIDKEDU=" + sGuidKEDU;


            int iWyniki = 0;
            Object o = command.ExecuteScalar();
            if (o != null)
                iWyniki = Convert.ToInt16(o);

            if (iWyniki == 0)
                return false;
            else
                return true;
        }



        #endregion

    }
}
