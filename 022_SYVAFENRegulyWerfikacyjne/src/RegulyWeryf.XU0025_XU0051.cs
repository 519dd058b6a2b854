using System.Data;
using SYVAFEN.BAZAINFO;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.REGWER;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.TABLEINDEX;
using System;
using System.Data.Common;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    /// <summary>
    /// Pakiet regulek
    /// </summary>
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Mając jeden dokument w zestawie, sprawdza, czy dla danego ubezpieczonego nie występuje w tym zestawie dwukrotnie na dokumentach ZUZUA i ZZZUA w trybie korekta/zmiana.
        /// </summary>
        /// <returns>
        /// Parametrem wejściowym dla funkcji jest oznaczenie klas sprawdzącej.
        /// Funkcja jako rezultat zwraca znacznik spełnienia reguły.
        /// Komunikat ewentualnego błędu jest dodawany do tab_dBledy poprzez wywołanie funkcji bZapiszBlad.
        /// </returns>
        public bool XU0025_3(string i_sKlasaBledu)
        {
            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            //Sprawdzanie wszystkich dokumentów ZUZUA
            int iTypDokumentuZUA = (int)enTypDokumentu.ZUA;
            //Sprawdzanie wszystkich dokumentów ZUZZA
            int iTypDokumentuZZA = (int)enTypDokumentu.ZZA;

            // RODZAJ is a constant per branch, so a document is identified by the pair
            // (ID_DOKUMENTU, RODZAJ); ZUA and ZZA ids can coincide without being the same
            // document.
            string sSQL = "SELECT A.ID_DOKUMENTU," + iTypDokumentuZUA + " AS RODZAJ, A.ID_PL_DRAMERO, A.ID_UB_DRAMERO " +
                            " FROM ZUSZUA A, DOKUMENT B, KEDU C " +
                            " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU + " AND A.I_2 IS NOT NULL" +
                            " UNION ALL " +
                            " SELECT A.ID_DOKUMENTU," + iTypDokumentuZZA + " AS RODZAJ, A.ID_PL_DRAMERO, A.ID_UB_DRAMERO " +
                            " FROM ZUSZZA A, DOKUMENT B, KEDU C " +
                            " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU + " AND A.I_2 IS NOT NULL";
            // Wraps the union so that only ID_UB_DRAMERO values occurring more than once across ZUA
            // and ZZA rows with I_2 set are kept. GROUP BY 1 groups by the first select column,
            // ID_UB_DRAMERO, so ID_PL_DRAMERO is not part of the duplicate test here.
            sSQL = "SELECT D.ID_UB_DRAMERO FROM (" + sSQL + ") D GROUP BY 1 HAVING COUNT(*) > 1";

            // The duplicate-person query is nested twice, once per branch, so every document of a
            // repeated person is returned, not just the person number. Example: one person on one
            // ZUA and one ZZA gives two rows, and both documents get the error.
            sSQL = "SELECT A.ID_DOKUMENTU," + iTypDokumentuZUA + " AS RODZAJ " +
                            " FROM ZUSZUA A, DOKUMENT B, KEDU C " +
                            " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU + " AND A.I_2 IS NOT NULL AND A.ID_UB_DRAMERO IN (" + sSQL + ")" +
                            " UNION ALL " +
                            " SELECT A.ID_DOKUMENTU," + iTypDokumentuZZA + " AS RODZAJ " +
                            " FROM ZUSZZA A, DOKUMENT B, KEDU C " +
                            " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU + " AND A.I_2 IS NOT NULL AND A.ID_UB_DRAMERO IN (" + sSQL + ")";

            DataTable poZnalezioneIdDokumentow = new DataTable();
            DataColumn[] pg = new DataColumn[2];

            //Przygotowanie tabeli poZnalezioneIdDokumentow jako kolejki skojarzonej
            {
                // Both key columns are Int64, so ID_DOKUMENTU and the integer RODZAJ constant must
                // be convertible to long when Fill loads them.
                for (int i = 0; i < 2; i++)
                {
                    //dodajemy kolumny
                    poZnalezioneIdDokumentow.Columns.Add(new DataColumn());
                    //ustawiamy typ dla nowo dodanej kolumny
                    poZnalezioneIdDokumentow.Columns[i].DataType = Type.GetType("System.Int64");
                    //tworzymy tablicę PrimaryKey
                    pg[i] = poZnalezioneIdDokumentow.Columns[i];
                }
                //ustawiamy nazwy dla nowo utworzonych kolumn
                poZnalezioneIdDokumentow.Columns[0].ColumnName = "ID_DOKUMENTU";
                // The column names must match the aliases in the final SELECT, because Fill maps
                // result columns to table columns by name.
                poZnalezioneIdDokumentow.Columns[1].ColumnName = "RODZAJ";
                //wybieramy część tabeli jako klucze
                poZnalezioneIdDokumentow.PrimaryKey = pg;
            }

            //Odczyt danych z bazy.
            {
                using (DbDataAdapter nDataAdapterXSD = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
                {
                    // With the two-column primary key set, Fill merges a repeated (ID_DOKUMENTU,
                    // RODZAJ) pair into one row instead of adding it again, so each document
                    // receives at most one error.
                    nDataAdapterXSD.Fill(poZnalezioneIdDokumentow);
                }
            }

            string opis = "W jednym zestawie nie można przekazać dla jednego ubezpieczonego więcej niż jednego dokumentu DRAMERO ZUA/DRAMERO ZZA w trybie zmiana/korekta.";

            // Runs even when the table is empty; the rule result is decided only by the row count.
            f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69002503", opis, poZnalezioneIdDokumentow);

            // True means the rule passed, meaning no document shares an insured person with
            // another change or correction form in this batch.
            var wynik = poZnalezioneIdDokumentow.Rows.Count == 0;

            poZnalezioneIdDokumentow.Dispose();

            return wynik;
        }

        /// <summary>
        /// Mając jeden dokument w zestawie, sprawdza, czy dla danego ubezpieczonego nie występuje w tym zestawie dwukrotnie na dokumentach ZUZUA i ZZZUA w trybie korekta/zmiana.
        /// </summary>
        /// <returns>
        /// Parametrem wejściowym dla funkcji jest oznaczenie klas sprawdzącej.
        /// Funkcja jako rezultat zwraca znacznik spełnienia reguły.
        /// Komunikat ewentualnego błędu jest dodawany do tab_dBledy poprzez wywołanie funkcji bZapiszBlad.
        /// </returns>
        public bool XU0025_3_OLD(string i_sKlasaBledu)
        {
            // The GUID is formatted for the current connection and pasted straight into the SQL
            // text, so every query below is tied to this one batch.
            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            //Sprawdzanie wszystkich dokumentów ZUZUA
            int iTypDokumentuZUA = (int)enTypDokumentu.ZUA;
            string sSQL_ZUA = "SELECT A.ID_DOKUMENTU," + iTypDokumentuZUA + " AS RODZAJ, A.ID_PL_DRAMERO, A.ID_UB_DRAMERO " +
                                " FROM ZUSZUA A, DOKUMENT B, KEDU C " +
                                " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU + " AND A.I_2 IS NOT NULL";

            //Sprawdzanie wszystkich dokumentów ZUZZA
            int iTypDokumentuZZA = (int)enTypDokumentu.ZZA;
            string sSQL_ZZA = "SELECT A.ID_DOKUMENTU," + iTypDokumentuZZA + " AS RODZAJ, A.ID_PL_DRAMERO, A.ID_UB_DRAMERO " +
                                " FROM ZUSZZA A, DOKUMENT B, KEDU C " +
                                " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU + " AND A.I_2 IS NOT NULL";

            DataTable poZnalezioneIdDokumentow = new DataTable();
            DataColumn[] pg = new DataColumn[2];

            DataTable poZnalezioneDokumenty = new DataTable();
            DataColumn[] pg2 = new DataColumn[2];

            //Przygotowanie tabeli poZnalezioneIdDokumentow jako kolejki skojarzonej
            {
                // Only ID_DOKUMENTU and RODZAJ are declared here; ID_PL_DRAMERO and ID_UB_DRAMERO are
                // added by Fill from the query columns, so the later filter can reference them.
                for (int i = 0; i < 2; i++)
                {
                    //dodajemy kolumny
                    poZnalezioneIdDokumentow.Columns.Add(new DataColumn());
                    //ustawiamy typ dla nowo dodanej kolumny
                    poZnalezioneIdDokumentow.Columns[i].DataType = Type.GetType("System.Int64");
                    //tworzymy tablicę PrimaryKey
                    pg[i] = poZnalezioneIdDokumentow.Columns[i];
                }
                //ustawiamy nazwy dla nowo utworzonych kolumn
                poZnalezioneIdDokumentow.Columns[0].ColumnName = "ID_DOKUMENTU";
                poZnalezioneIdDokumentow.Columns[1].ColumnName = "RODZAJ";
                //wybieramy część tabeli jako klucze
                poZnalezioneIdDokumentow.PrimaryKey = pg;
            }

            //Przygotowanie tabeli poZnalezioneDokumenty jako kolejki skojarzonej
            {
                for (int i = 0; i < 2; i++)
                {
                    //dodajemy kolumny
                    poZnalezioneDokumenty.Columns.Add(new DataColumn());
                    //ustawiamy typ dla nowo dodanej kolumny
                    poZnalezioneDokumenty.Columns[i].DataType = Type.GetType("System.Int64");
                    //tworzymy tablicę PrimaryKey
                    pg2[i] = poZnalezioneDokumenty.Columns[i];
                }
                //ustawiamy nazwy dla nowo utworzonych kolumn
                poZnalezioneDokumenty.Columns[0].ColumnName = "ID_DOKUMENTU";
                poZnalezioneDokumenty.Columns[1].ColumnName = "RODZAJ";
                //wybieramy część tabeli jako klucze
                poZnalezioneDokumenty.PrimaryKey = pg2;
            }

            //Odczyt danych z bazy.
            {
                using (DbDataAdapter nDataAdapterXSD = RegulySkrosneBazyObj.CreateDataAdapter(sSQL_ZUA, Connection))
                {
                    nDataAdapterXSD.Fill(poZnalezioneIdDokumentow);

                    // The same adapter is reused for the ZZA query; the second Fill appends into
                    // the same table, so ZUA and ZZA rows end up together before the duplicate
                    // scan.
                    nDataAdapterXSD.SelectCommand.CommandText = sSQL_ZZA;

                    nDataAdapterXSD.Fill(poZnalezioneIdDokumentow);
                }
            }

            using (DataView dv = new DataView(poZnalezioneIdDokumentow))
            {
                foreach (DataRow dataRow in poZnalezioneIdDokumentow.Rows)
                {
                    // Rows missing either the payer or the insured id are skipped, so they never
                    // count as duplicates.
                    if (ObiektMaWartosc(dataRow["ID_PL_DRAMERO"]) && ObiektMaWartosc(dataRow["ID_UB_DRAMERO"]))
                    {
                        // The filter pairs payer and insured id, so the same person under two
                        // different payers is not reported by this version.
                        string asd = "ID_PL_DRAMERO = '" + dataRow["ID_PL_DRAMERO"] + "' AND ID_UB_DRAMERO = '" + dataRow["ID_UB_DRAMERO"] + "'";
                        dv.RowFilter = asd;

                        // More than one matching row means this pair appears on at least two
                        // documents; the row itself is always among the matches.
                        if (dv.Count > 1)
                        {
                            // The distinct projection keeps only the key columns, so Merge into
                            // the keyed table adds each document once even though every row of the
                            // group triggers this step.
                            using (DataTable cop = dv.ToTable(true, new string[] { "ID_DOKUMENTU", "RODZAJ" }))
                            {
                                poZnalezioneDokumenty.Merge(cop);
                            }
                        }

                    }

                }
            }

            string opis = "W jednym zestawie nie można przekazać dla jednego ubezpieczonego więcej niż jednego dokumentu DRAMERO ZUA/DRAMERO ZZA w trybie zmiana/korekta.";

            f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69002503", opis, poZnalezioneDokumenty);

            var wynik = poZnalezioneDokumenty.Rows.Count == 0;

            poZnalezioneDokumenty.Dispose();
            poZnalezioneIdDokumentow.Dispose();
            return wynik;
        }

        /// <summary>
        /// Wychwytuje niekompletny zestaw dokumentów. 
        /// Załadowane rozliczeniówki, a nie ma zgłoszeniówek
        /// Załadowane zgłoszeniówki, a nie ma rozliczeniówek
        /// </summary>
        /// <returns></returns>
        public bool XU0040_1(string i_sKlasaBledu)
        {
            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            //Sprawdzanie wszystkich dokumentów rozliczeniowych takich jak np. ZUA/ZZA
            enTypDokumentu[] enTypyDokumentowRozliczeniowych ={
                                                                   enTypDokumentu.ZUA
                                                                   ,enTypDokumentu.ZZA
                                                                   ,enTypDokumentu.DRA
                                                                   ,enTypDokumentu.ZWUA
                                                                   ,enTypDokumentu.ZAA
                                                                   ,enTypDokumentu.ZFA
                                                                   ,enTypDokumentu.ZIUA
                                                                   ,enTypDokumentu.ZWPA
                                                                   ,enTypDokumentu.ZSWA
                                                                   ,enTypDokumentu.ZBA
                                                                   ,enTypDokumentu.ZIPA
                                                                   ,enTypDokumentu.ZCNA
                                                               };
            DataTable poZnalezioneIdDokumentow = repl_ZaladujDokumentyPodanychTypow(sGuidKEDU, enTypyDokumentowRozliczeniowych);


            // With no settlement documents there can be no mix, so the rule passes without reading
            // registration types.
            if (poZnalezioneIdDokumentow.Rows.Count == 0)
            {
                poZnalezioneIdDokumentow.Dispose();
                return true;
            }

            //Sprawdzanie wszystkich dokumentów zgłoszeniowych
            enTypDokumentu[] enTypyDokumentowZgloszeniowych ={
                                                                  enTypDokumentu.RCA
                                                                  ,enTypDokumentu.RZA 
                                                                  ,enTypDokumentu.RPA
                                                                  ,enTypDokumentu.RSA 
                                                                  ,enTypDokumentu.IWA
                                                                  ,enTypDokumentu.AKP
                                                                  ,enTypDokumentu.AKU
                                                              };


            DataTable poZnalezioneDokumentyZgloszeniowe = repl_ZaladujDokumentyPodanychTypow(sGuidKEDU, enTypyDokumentowZgloszeniowych);

            // Registration types are queried only after settlement documents were found; the rule
            // fails only when both groups are non-empty.
            if (poZnalezioneDokumentyZgloszeniowe.Rows.Count == 0)
            {
                poZnalezioneIdDokumentow.Dispose();
                poZnalezioneDokumentyZgloszeniowe.Dispose();
                return true;
            }

            string opis = "W przesłanym zestawie dokumentów ubezpieczeniowych stwierdzono wystąpienie zarówno dokumentów zgłoszeniowych jak i rozliczeniowych. Dokumenty te należy przesyłać w odrębnych zestawach.";

            // Zapisuje błędy dla 1 zbioru, niezależnie czy to będą pliki zgłoszeniowe czy rozliczeniowe.
            bool retVal = f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69004001", opis, poZnalezioneIdDokumentow);
            // Both groups receive the error so every document in the mixed batch is marked. retVal
            // holds only the second call's result.
            retVal = f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69004001", opis, poZnalezioneDokumentyZgloszeniowe);

            poZnalezioneDokumentyZgloszeniowe.Dispose();
            poZnalezioneIdDokumentow.Dispose();

            return retVal;
        }

        /// <summary>
        /// Weryfikacja dokumentu CDOR
        /// 
        /// Sprawdzenie wartości pola "Oznaczenie wysyłanego komunikatu" 
        /// ze wszystkimi wartościami w polu "Oznaczenie dokumentu", w 
        /// dokumentach znajdujących się w przesyłanej paczce.
        /// </summary>
        /// <param name="sKlasaBledu"></param>
        /// <returns></returns>
        public bool XU0051_1(string sKlasaBledu)
        {
            // An empty related-marking array is passed for K, unlike the other XU0051 variants,
            // which list the markings a related document may carry.
            return bJestBlad_XU0051_X('K', new char[0], sKlasaBledu, "61000101", sOpis_61000101);
        }
        /// <summary>
        /// W przypadku gdy dokument jest oznaczony jako 
        /// K (korekta, zmiana), musi w paczce wystąpić 
        /// dokument I (informacja) lub Z (zgłoszenie), 
        /// którego dotyczy korygowany dokument
        /// </summary>
        /// <param name="sKlasaBledu"></param>
        /// <returns></returns>
        public bool XU0051_2(string sKlasaBledu)
        {
            // Z documents are checked against related documents marked K or I; the error code and
            // description differ per variant.
            return bJestBlad_XU0051_X('Z', new char[2] { 'K', 'I' }, sKlasaBledu, "61000102", sOpis_61000102);
        }
        /// <summary>
        /// W przypadku gdy dokument jest oznaczony jako 
        /// O (anulowany), sprawdzenie czy w paczce 
        /// występuje dokument anulowany
        /// lub 
        /// dokument K/I/R/Z powiązany ze zgłoszeniem 
        /// anulowanym w ramach paczki
        /// </summary>
        /// <param name="sKlasaBledu"></param>
        /// <returns></returns>
        public bool XU0051_3(string sKlasaBledu)
        {
            // O has the widest set of related markings: K, I, R and Z.
            return bJestBlad_XU0051_X('O', new char[4] { 'K', 'I', 'R', 'Z' }, sKlasaBledu, "61000103", sOpis_61000103);
        }
        /// <summary>
        /// W przypadku gdy dokument jest oznaczony jako 
        /// I (informacyjny), musi być zgłoszeniem zmiany
        /// </summary>
        /// <param name="sKlasaBledu"></param>
        /// <returns></returns>
        public bool XU0051_4(string sKlasaBledu)
        {
            return bJestBlad_XU0051_X('I', new char[1] { 'K' }, sKlasaBledu, "61000104", sOpis_61000104);
        }
        /// <summary>
        /// W przypadku gdy dokument jest oznaczony jako 
        /// R (raport o przejściu), sprawdzenie czy w 
        /// paczce występuje dokument K/I/Z, którego 
        /// raport dotyczy
        /// </summary>
        /// <param name="sKlasaBledu"></param>
        /// <returns></returns>
        public bool XU0051_5(string sKlasaBledu)
        {
            return bJestBlad_XU0051_X('R', new char[3] { 'K', 'I', 'Z' }, sKlasaBledu, "61000105", sOpis_61000105);
        }
    }
}
