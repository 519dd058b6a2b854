/*
 * Converts ZUS declaration rows held in ADO.NET DataRows into another layout of the same
 * documents. Each public entry point saves the thread culture, switches it to the Polish culture
 * from NARZEDZIA.Narzedzia and restores it in a finally block. It then either hands the rows to a
 * per-version converter class chosen by table name, or runs the dictionary-driven path. That path
 * reads lookup fields, finds an entry in the Konwersja dictionary, copies and scales values by the
 * rule rows that follow it, adjusts the contribution bases, and finally zero-fills selected
 * columns. All calls on one instance share the dictionary index and a lazily built, refiltered
 * DataView of ParametryWar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.USTAWIENIA;
using System.Data;
using System.Globalization;
using System.Threading;

namespace SYVAFEN.KONWDOK
{
    /// <summary>
    /// Holds no per-document state, so one instance can convert many rows in turn. Only the
    /// parameter view built by PobierzParametr persists between calls, and its filter is
    /// overwritten on every lookup.
    /// </summary>
    public class KonwersjaDokumentow
    {
        /// <summary>
        /// Used only by the dictionary-driven methods, to record their inputs, their output and any
        /// exception before it is rethrown.
        /// </summary>
        private LOG m_log = new LOG();
        /// <summary>
        /// Built when the instance is constructed, from Ustawienia.DANE. ZnajdzWpis searches it for
        /// Konwersja entries, and PobierzWartoscParametruKolumna1 uses it for RodzajParametru and
        /// ParametryWar.
        /// </summary>
        private TABLEINDEX.DataTableIndexes m_Slowniki = new TABLEINDEX.DataTableIndexes(Ustawienia.DANE);
        /// <summary>
        /// Stays null until the first PobierzParametr call, which creates it together with
        /// m_viewTabeleSlownikow.
        /// </summary>
        private TABLEINDEX.TabeleSlownikow m_TabeleSlownikow;
        /// <summary>
        /// View over the ParametryWar table. PobierzParametr reassigns its RowFilter on each call,
        /// so it only ever reflects the latest query.
        /// </summary>
        private DataView m_viewTabeleSlownikow;

        /// <summary>
        /// Picks the converter by table-name prefix: ZUSDRA goes to the DRA path and ZUSZWUA to the
        /// ZWUA path. Any other table returns false and leaves iDok7 untouched. The return inside
        /// try still runs the finally block, so the caller's culture is restored even when the
        /// converter throws.
        /// </summary>
        public bool KonwertujDok6_7(System.Data.DataRow iDok6, System.Data.DataRow iDok7)
        {
            // Captured before the switch so that the finally block can restore exactly the culture
            // the caller had.
            CultureInfo CI = Thread.CurrentThread.CurrentCulture;
            try
            {
                CultureInfo old = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = NARZEDZIA.Narzedzia.GetCultureInfoPL();
                KonwDok6_7 k = new KonwDok6_7();
                // StartsWith is a prefix test, so any table name that begins with ZUSDRA takes
                // this branch.
                if (iDok6.Table.TableName.StartsWith("ZUSDRA"))
                    return k.KonwertujDRA6naDRA7(iDok6, iDok7);
                else if (iDok6.Table.TableName.StartsWith("ZUSZWUA"))
                    return k.KonwertujZWUA6naZWUA7(iDok6, iDok7);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CI;
            }
            return false;
        }

        /// <summary>
        /// Only the tables ZUSDRA2 and ZUSRCA2 are converted, both through the same
        /// KonwertujDRA2RCA2 method. Every other table returns false.
        /// </summary>
        public bool KonwertujDok7_8(System.Data.DataRow iDokIn, System.Data.DataRow iDokOut)
        {
            CultureInfo CI = Thread.CurrentThread.CurrentCulture;
            try
            {
                CultureInfo old = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = NARZEDZIA.Narzedzia.GetCultureInfoPL();
                KonwDok7_8 k = new KonwDok7_8();
                // Wrapping both the list and the name in commas turns this into an exact-name
                // test. For "ZUSDRA2" the search string ",ZUSDRA2," is found. For "ZUSDRA" the
                // search string ",ZUSDRA," is not, although it is a substring of ",ZUSDRA2".
                if (",ZUSDRA2,ZUSRCA2,".Contains("," + iDokIn.Table.TableName + ","))
                    return k.KonwertujDRA2RCA2(iDokIn, iDokOut);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CI;
            }
            return false;
        }

        /// <summary>
        /// Runs the dictionary-driven conversion for a whole document row. It returns false without
        /// writing anything when the table name has no document part, or when PobierzPolaDoSzukania
        /// rejects the document. It returns true after all steps succeed. Exceptions are logged and
        /// rethrown. The output is logged only on success.
        /// </summary>
        public bool KonwertujDok(System.Data.DataRow iDokSrc, System.Data.DataRow iDokDst)
        {
            m_log.ZapiszWejscie(new object[] { iDokSrc, iDokDst });
            CultureInfo CI = Thread.CurrentThread.CurrentCulture;
            try
            {
                CultureInfo old = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = NARZEDZIA.Narzedzia.GetCultureInfoPL();
                try
                {

                    // Splitting on "ZUS" and "_" turns "ZUSRCA_III" into ["", "RCA", "III"] and
                    // "ZUSDRA" into ["", "DRA"], so s[1] is the short document name. A name
                    // containing neither separator yields a single element and returns false.
                    string[] s = iDokSrc.Table.TableName.Split(new string[] { "ZUS", "_" }, StringSplitOptions.None);
                    if (s.Length < 2)
                        return false;
                    string nazwaDokumentu = s[1];
                    string kodT, kodE, kodN;
                    DateTime? okres;
                    // With no repeating block, only "DRA" passes this check. For RCA and RZA,
                    // PobierzPolaDoSzukania returns false, so this method returns false for them.
                    if (!PobierzPolaDoSzukania(iDokSrc, null, nazwaDokumentu, out okres, out kodT, out kodE, out kodN))
                        return false;
                    //znajdz poszukiwany wpis
                    DataRow wpis = ZnajdzWpis(nazwaDokumentu, okres, kodT, kodE, kodN);
                    // The order of these three steps is required. PrzepiszDane fills the
                    // destination first. KonwersjaPodstaw then overwrites some fields and reads
                    // VII_1 and VII_2 back from the destination. UzupelnijZerami runs last, so its
                    // zeros are not overwritten.
                    PrzepiszDane(iDokSrc, iDokDst, wpis);
                    // The source row is passed again as the header row, because here the document
                    // itself carries the I_2_2 period that KonwersjaPodstaw reads.
                    KonwersjaPodstaw(iDokSrc, iDokDst, iDokSrc);
                    UzupelnijZerami(iDokDst);

                }
                catch (Exception ex)
                {
                    // The exception is logged with no extra context. "throw;" rethrows the same
                    // exception object and keeps its original stack trace.
                    m_log.ZapiszBlad(ex, null);
                    throw;
                }
                // Reached only when no exception occurred. The early "return false" exits inside
                // the try skip this output log.
                m_log.ZapiszWyjscie(iDokDst);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CI;
            }
            return true;
        }

        /// <summary>
        /// Same pipeline as KonwertujDok, applied to one repeating-block row. The header row
        /// iDokSrc supplies the period, and for DRA also the codes. For RCA and RZA the block
        /// supplies the codes. The block is also handed to ZnajdzWpis for the KOLUMNA1 and
        /// III_B_7/III_B_11 checks.
        /// </summary>
        public bool KonwertujBlokPowtarzalny(System.Data.DataRow iDokSrc, System.Data.DataRow iBlokPowtarzalnySrc, System.Data.DataRow iBlokPowtarzalnyDst)
        {
            m_log.ZapiszWejscie(new object[] { iDokSrc, iBlokPowtarzalnySrc, iBlokPowtarzalnyDst });
            CultureInfo CI = Thread.CurrentThread.CurrentCulture;
            try
            {
                CultureInfo old = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = NARZEDZIA.Narzedzia.GetCultureInfoPL();
                try
                {

                    string[] s = iDokSrc.Table.TableName.Split(new string[] { "ZUS", "_" }, StringSplitOptions.None);
                    if (s.Length < 2)
                        return false;
                    string nazwaDokumentu = s[1];
                    string kodT, kodE, kodN;
                    DateTime? okres;
                    // For DRA the codes are still read from the header, even though a block is
                    // passed.
                    if (!PobierzPolaDoSzukania(iDokSrc, iBlokPowtarzalnySrc, nazwaDokumentu, out okres, out kodT, out kodE, out kodN))
                        return false;
                    //znajdz poszukiwany wpis
                    DataRow wpis = ZnajdzWpis(nazwaDokumentu, okres, kodT, kodE, kodN, iBlokPowtarzalnySrc);
                    // Values are copied from the block into the destination block, not from the
                    // header row.
                    PrzepiszDane(iBlokPowtarzalnySrc, iBlokPowtarzalnyDst, wpis);
                    // The header is passed separately so that KonwersjaPodstaw can read the I_1_2
                    // period, which exists only on the header.
                    KonwersjaPodstaw(iBlokPowtarzalnySrc, iBlokPowtarzalnyDst, iDokSrc);
                    UzupelnijZerami(iBlokPowtarzalnyDst);

                }
                catch (Exception ex)
                {
                    m_log.ZapiszBlad(ex, null);
                    throw;
                }
                m_log.ZapiszWyjscie(iBlokPowtarzalnyDst);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CI;
            }
            return true;
        }


        /// <summary>
        /// Dla niektorych kolumn pozostawienie pustych lub ujemnych wartosci moze doprowadzic do nieprawidlowej interpretacji danych
        /// </summary>
        private void UzupelnijZerami(DataRow iDokKonw)
        {
            // Starts empty, so for a table not listed below the loop does nothing and the row is
            // left as it is.
            string[] kolumny = new string[] { };

            // Exact table-name comparisons. "ZUSRCA_III" matches, but a prefix match such as
            // "ZUSRCA_III_X" would not.
            if (iDokKonw.Table.TableName == "ZUSRCA_III")
            {
                kolumny = new string[] { "III_B_4", "III_B_28", "III_C_1", "III_C_5", "III_D_1", "III_D_4" };
            }
            else if (iDokKonw.Table.TableName == "ZUSRZA_III")
            {
                kolumny = new string[] { "III_B_2", "III_B_6" };
            }
            else if (iDokKonw.Table.TableName == "ZUSDRA")
            {
                kolumny = new string[] { "IV_1", "IV_2", "IV_3", "IV_4", "IV_5", "IV_6", "IV_7", "IV_8", "IV_9", "IV_10"
            , "IV_11", "IV_12", "IV_13", "IV_14", "IV_15", "IV_16", "IV_17", "IV_18", "IV_19", "IV_20", "IV_21", "IV_22"
            , "IV_23", "IV_24", "IV_25", "IV_26", "IV_27", "IV_28", "IV_29", "IV_30", "IV_31", "IV_32", "IV_33", "IV_34"
            , "IV_35", "IV_36", "IV_37", "V_1", "V_2", "V_3", "V_4", "V_5", "VI_1", "VI_2", "VII_1", "VII_2", "VII_3"
            , "VII_4", "VII_5", "VII_6", "VII_7", "VIII_1", "VIII_2", "VIII_3" };
            }

            // A listed column that is missing is added to the table and set to 0. An existing
            // column is set to 0 when it is empty or negative. For example, DBNull becomes 0, "-5"
            // becomes 0, and "12.50" is left unchanged.
            foreach (string kol in kolumny)
            {
                if (iDokKonw.Table.Columns.Contains(kol))
                {
                    // PustePole treats "0" and decimal zero as empty, so an existing zero is
                    // simply rewritten as a decimal 0.
                    if (PustePole(iDokKonw[kol]) || WartoscUjemna(iDokKonw[kol]))
                        UstawWartoscPola(iDokKonw, kol, System.Convert.ToDecimal(0)); //zmiana wartosci na 0
                }
                else
                {
                    //Dodano kolumny jeżeli nie istnieją dotychczas.
                    UstawWartoscPola(iDokKonw, kol, System.Convert.ToDecimal(0));
                }
            }
        }

        /// <summary>
        /// Finds the first Konwersja rule row for the document. The query filters only by document
        /// type and title code; the E and N codes and the period are checked in code afterwards. If
        /// nothing qualifies, it falls back to the row marked Domyslny="1" for that document type.
        /// </summary>
        private DataRow ZnajdzWpis(string iNazwaDokumentu, DateTime? iOkres, string iKodT, string iKodE, string iKodN, DataRow iBlok = null)
        {
            string[] polaDoSzukania, wartosciDoSzukania;
            // Passing null for the period, kodE and kodN means the query holds TYP_DOK plus
            // Kod_Tyt_UbezpUb. When kodT is also null, StworzZapytanie adds Domyslny="1" instead.
            StworzZapytanie(iNazwaDokumentu, null, iKodT, null, null, out polaDoSzukania, out wartosciDoSzukania);
            DataRow[] wpisy = m_Slowniki.PrzeszukajTablice(TABLEINDEX.SLU.enNazwaSlownika.Konwersja, polaDoSzukania, wartosciDoSzukania);
            if (wpisy != null)
            {
                // A single hit whose dates do not cover the period is not returned. Control falls
                // through to the default lookup at the end.
                if (wpisy.Length == 1)
                {
                    bool akceptuj = true;
                    if (iOkres != null)
                        akceptuj = SprawdzDaty(iOkres, wpisy[0]);
                    if (akceptuj)
                        return wpisy[0];
                }
                else if (wpisy.Length > 1)
                {
                    // Only the first hit's OBSLUGA decides whether all hits go through the
                    // KOLUMNA1 filter. If that filter rejects every row, wpisy becomes empty and
                    // the default lookup is used.
                    if (wpisy[0]["OBSLUGA"].ToString() != "")
                    {
                        List<DataRow> zawezoneWpisy = new List<DataRow>();
                        foreach (DataRow row in wpisy)
                        {
                            if (SprawdzWpisKolumna1(row, iOkres, iBlok))
                                zawezoneWpisy.Add(row);
                        }
                        wpisy = zawezoneWpisy.ToArray();
                    }

                    if (wpisy.Length == 1)
                        return (wpisy[0]);
                    else if (wpisy.Length > 1)
                    {
                        // Two passes over the remaining hits. The pass with j = 2 also requires
                        // SprawdzPolaB11iB7 to agree; the pass with j = 1 drops that test. The
                        // first accepted row is returned, so dictionary order decides between
                        // equally good rows.
                        for (int j = 2; j > 0; j--)
                        {
                            foreach (DataRow row in wpisy)
                            {
                                bool akceptuj = true;
                                if (iOkres != null)
                                    akceptuj = SprawdzDaty(iOkres, row);
                                if (akceptuj)
                                {
                                    // A "-" in Ws_Eme_Ren or St_Niepel acts as a wildcard. Any
                                    // other value must equal the source code exactly as a string.
                                    // For example, a rule with "1" rejects a source code of "2",
                                    // and also a null code.
                                    string kodRower = row["Ws_Eme_Ren"].ToString();
                                    string kodZasilekNauka = row["St_Niepel"].ToString();
                                    if (kodRower != "-")
                                        if (kodRower != iKodE)
                                            akceptuj = false;
                                    if (akceptuj)
                                        if (kodZasilekNauka != "-")
                                            if (kodZasilekNauka != iKodN)
                                                akceptuj = false;
                                }
                                // With no block, as in whole-document conversion, the extra test
                                // is skipped, so both passes accept the same rows.
                                if (j == 2) //dla pierwszej petli, uwzgledniamy pola III_B_11 i III_B_7
                                {
                                    if (akceptuj && iBlok != null)
                                        akceptuj = SprawdzPolaB11iB7(row, iBlok);
                                }
                                if (akceptuj)
                                    return row;
                            }
                        }

                    }
                }
            }

            // Only the document name is given, so StworzZapytanie adds Domyslny="1". The first
            // matching row becomes the entry.
            StworzZapytanie(iNazwaDokumentu, null, null, null, null, out polaDoSzukania, out wartosciDoSzukania);
            wpisy = m_Slowniki.PrzeszukajTablice(TABLEINDEX.SLU.enNazwaSlownika.Konwersja, polaDoSzukania, wartosciDoSzukania);
            return wpisy[0];
        }

        /// <summary>
        /// Evaluates the upper-cased KOLUMNA1 condition against the block. The text is split on
        /// "LUB" into alternatives of the form FIELD&gt;[PARAM], FIELD&lt;=[PARAM] or FIELD=NULL.
        /// It returns true on the first satisfied alternative and false when none is satisfied. It
        /// throws on an alternative that fits none of these forms.
        /// </summary>
        private bool SprawdzWpisKolumna1(DataRow wpis, DateTime? iOkres, DataRow iBlok)
        {
            string kol1 = wpis["KOLUMNA1"].ToString().ToUpper();

            string[] s;
            bool wiekszy = false;
            bool mniejszy = false;
            bool czyPuste = false;
            object Pole;
            decimal? Wartosc;
            decimal PoleDecimal;
            //duze wyrazenia moga sie skladac na slowniku. podzial na warunki LUB
            foreach (string warunekLub in kol1.Split(new string[] { "LUB" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // ">" is tried first; "<=" contains no ">", so it is only tested when that split
                // fails. "=NULL" is split with StringSplitOptions.None, so "A=NULL" yields ["A",
                // ""], which has length 2.
                s = warunekLub.Split(new string[] { ">" }, StringSplitOptions.RemoveEmptyEntries);
                wiekszy = s.Length == 2;
                mniejszy = false;
                czyPuste = false;
                if (!wiekszy)
                {
                    s = warunekLub.Split(new string[] { "<=" }, StringSplitOptions.RemoveEmptyEntries);
                    mniejszy = s.Length == 2;
                    if (!mniejszy)
                    {
                        s = warunekLub.Split(new string[] { "=NULL" }, StringSplitOptions.None);
                        czyPuste = s.Length == 2;
                    }
                }
                Pole = null;
                // The field is read only from the block. Without a block, Pole stays null:
                // comparison alternatives are skipped, and any =NULL alternative matches.
                if (s[0].Trim() != "" && iBlok != null)
                {
                    Pole = PobierzWartoscPola(iBlok, s[0].Trim());
                }

                if (wiekszy || mniejszy)
                {
                    // Removes the brackets around the parameter name, so "[P]" becomes "P".
                    s[1] = s[1].Replace("[", "").Replace("]", "").Trim();
                    // An empty field, or a parameter with no value valid for the period, skips
                    // this alternative instead of failing the check.
                    if (Pole == null || Pole.ToString() == "")
                        continue;
                    Wartosc = PobierzWartoscParametruKolumna1(iOkres, s[1]);
                    if (Wartosc == null)
                        continue;

                    // Parsed with the thread culture, which the public caller has set to Polish.
                    // Text that cannot be parsed throws instead of being skipped.
                    if (!Decimal.TryParse(Pole.ToString(), out PoleDecimal))
                        throw new Exception("Nie udało sie skonwertować wartości string: " + Pole.ToString() + " do decimal.");
                    // ">" is strict and "<=" is inclusive, so a field equal to the parameter value
                    // satisfies only the "<=" form.
                    if (wiekszy && PoleDecimal > Wartosc.Value)
                        return true;
                    else if (mniejszy && PoleDecimal <= Wartosc.Value)
                        return true;

                }
                else if (czyPuste)
                {
                    if (PustePole(Pole))
                        return true;
                }
                else
                    throw new Exception("Nieprawidłowy wpis w słowniku konwersji:" + warunekLub);
            }
            return false;
        }

        /// <summary>
        /// Resolves a parameter name to its value for the period. The name is looked up in
        /// RodzajParametru, which must give exactly one row or the method throws. Its code is then
        /// looked up in ParametryWar, which must give at least one row. The first row whose
        /// validity range contains the period is returned; if none does, the result is null.
        /// </summary>
        private decimal? PobierzWartoscParametruKolumna1(DateTime? iOkres, string i_NazwaParametru)
        {
            // Unwrapping the nullable period; a null period makes this cast throw
            // InvalidOperationException.
            DateTime iOkres2 = (DateTime)iOkres;
            decimal? ret = null;

            DataRow[] slu_RodzajParametrow = m_Slowniki.PrzeszukajTablice(TABLEINDEX.SLU.enNazwaSlownika.RodzajParametru, "SRP_NAZWAPARAM", i_NazwaParametru);
            if (slu_RodzajParametrow.Length != 1)
                throw new Exception("Nie znaleziono parametru w słowniku slu_RodzajParametru: " + i_NazwaParametru);
            string kodParametru = slu_RodzajParametrow[0]["SRP_KODPARAM"].ToString();
            DataRow[] slu_ParametryWar = m_Slowniki.PrzeszukajTablice(TABLEINDEX.SLU.enNazwaSlownika.ParametryWar, "SPA_KODPARAM", kodParametru);
            if (slu_ParametryWar.Length == 0)
                throw new Exception("Nie znaleziono wpisów w słowniku slu_ParametryWar dla parametru: " + i_NazwaParametru + "(" + kodParametru + ")");
            foreach (DataRow row in slu_ParametryWar)
            {
                bool wybierz = true;
                object okresOd = row["SPA_DATA_WAZN_OD"];
                object okresDo = row["SPA_DATA_WAZN_DO"];
                // Both bounds are inclusive, and a bound that is not a DateTime (for example
                // DBNull) leaves that side open.
                if (okresOd is DateTime && ((DateTime)okresOd) > iOkres2)
                    wybierz = false;
                if (okresDo is DateTime && ((DateTime)okresDo) < iOkres2)
                    wybierz = false;
                if (wybierz)
                {
                    // This unboxing requires the column to hold decimal values. When validity
                    // ranges overlap, row order decides which value is used.
                    ret = (decimal)row["SPA_WARTOSC_PAR_C"];
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Applies only to ZUSRCA_III blocks; any other table returns true. The entry row governs
        /// III_B_7 and the row directly after it in the dictionary governs III_B_11. A rule row
        /// whose POLE_ZRODLOWE contains "null" in any letter case matches only an empty field,
        /// where 0 also counts as empty. A rule row without "null" matches only a non-empty field.
        /// </summary>
        private bool SprawdzPolaB11iB7(DataRow i_Wpis, DataRow i_Blok)
        {
            DataTable tabelaWpisow = i_Wpis.Table;
            // Relies on the dictionary table's row order, because the partner rule for III_B_11 is
            // taken by position rather than by key.
            int indexNastepnego = tabelaWpisow.Rows.IndexOf(i_Wpis) + 1;
            if (i_Blok.Table.TableName == "ZUSRCA_III")
            {
                object poleB7 = PobierzWartoscPola(i_Blok, "III_B_7");
                object poleB11 = PobierzWartoscPola(i_Blok, "III_B_11");
                bool pusteB7 = PustePole(poleB7);
                bool pusteB11 = PustePole(poleB11);
                bool wpisB7Null = i_Wpis["POLE_ZRODLOWE"].ToString().ToLower().IndexOf("null") >= 0;
                DataRow nastepnyWpis = tabelaWpisow.Rows[indexNastepnego];
                bool wpisB11Null = nastepnyWpis["POLE_ZRODLOWE"].ToString().ToLower().IndexOf("null") >= 0;
                bool ret = true;
                if (pusteB7 != wpisB7Null)
                    ret = false;
                if (pusteB11 != wpisB11Null)
                    ret = false;
                return ret;
            }
            return true;
        }

        /// <summary>
        /// Sprawdza daty okresu rozliczanie wpisu.
        /// </summary>
        private bool SprawdzDaty(DateTime? iOkres, DataRow iWpis)
        {
            object dataOd = iWpis["Okres_Rozl_Od"];
            object dataDo = iWpis["Okres_Rozl_Do"];

            /*Jesli okres nie byl podawany to zrobic nie mozna (sprawdzanie jest wspolne dla RCA/RZA/DRA).
             Okres bierze sie z I_1_2 w przypadku RCA/RZA oraz z I_2_2 w przypadku DRA*/
            bool ret = true;
            if (iOkres != null)
            {
                // The cast requires the column to hold DateTime values. The comparison with the
                // nullable period is lifted; iOkres is known not to be null here.
                if (dataOd != null && dataOd != DBNull.Value && (DateTime)dataOd > iOkres)
                    ret = false;
                if (dataDo != null && dataDo != DBNull.Value && (DateTime)dataDo < iOkres)
                    ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Works in two phases. First it gathers the rule rows from the entry up to the next row
        /// with a non-empty TYP_DOK, keyed by Pole_Zrodlowe. Plain keys go to slownik and "A-B"
        /// keys go to slownik_3Tuple. Then it walks the source columns: mapped columns are scaled
        /// and written to Pole_Docelowe, unmapped ones are copied under their own name, and last
        /// each "A-B" rule writes A minus B.
        /// </summary>
        private void PrzepiszDane(DataRow iDaneSrc, DataRow iDaneDst, DataRow iWpisSlownikaKonwersji)
        {
            DataRow row = iWpisSlownikaKonwersji;
            // Position of the entry in its table. The gathering loop advances from here, so the
            // rules must follow the entry directly.
            int index = row.Table.Rows.IndexOf(row);
            //od razu robimy dictionary w celu przyspieszenie szukania
            Dictionary<string, List<DataRow>> slownik = new Dictionary<string, List<DataRow>>();
            Dictionary<string, List<DataRow>> slownik_3Tuple = new Dictionary<string, List<DataRow>>();

            List<DataRow> lista;
            bool koniec = false;

            do
            {
                // A key that was registered with a null list, as one half of an "A-B" rule, is
                // handled like a missing key. A later plain rule for it replaces the null with a
                // real list through Remove and Add.
                if (!slownik.TryGetValue(row["Pole_Zrodlowe"].ToString(), out lista) || lista == null)
                {
                    lista = new List<DataRow>();
                    // Exactly one '-' marks a difference rule; for example, "X_1-X_2" has the two
                    // parts "X_1" and "X_2". Repeated "A-B" rows share one list in slownik_3Tuple.
                    if (row["Pole_Zrodlowe"].ToString().Split('-').Length == 2)
                    {
                        if (slownik_3Tuple.ContainsKey(row["Pole_Zrodlowe"].ToString()))
                            lista = slownik_3Tuple[row["Pole_Zrodlowe"].ToString()];
                        else
                            slownik_3Tuple.Add(row["Pole_Zrodlowe"].ToString(), lista);

                        // Both parts are registered with a null list unless already present. This
                        // keeps the raw source columns from being copied unchanged in the second
                        // phase.
                        List<DataRow> dummy;
                        string[] skladowe = row["Pole_Zrodlowe"].ToString().Split('-');
                        if (!slownik.TryGetValue(skladowe[0], out dummy))
                            slownik.Add(skladowe[0], null);
                        if (!slownik.TryGetValue(skladowe[1], out dummy))
                            slownik.Add(skladowe[1], null);
                    }
                    else
                    {
                        slownik.Remove(row["Pole_Zrodlowe"].ToString());
                        slownik.Add(row["Pole_Zrodlowe"].ToString(), lista);
                    }
                }
                // The entry row itself is always added first, so the entry is also a rule.
                lista.Add(row);
                index++;
                koniec = (index >= row.Table.Rows.Count);
                if (!koniec)
                {
                    row = iWpisSlownikaKonwersji.Table.Rows[index];
                    // Stops at the next row that carries a TYP_DOK. For example, with an entry at
                    // row 10, rows 11–14 having an empty TYP_DOK and row 15 having one, rows 10–14
                    // are collected.
                    koniec |= row.Table.Rows[index]["TYP_DOK"].ToString() != "";
                }
            } while (!koniec);

            int maxIter = iDaneSrc.Table.Columns.Count;

            index = 0;
            for (; index < maxIter; index++)
            {
                DataColumn col = iDaneSrc.Table.Columns[index];
                // A column that has a null list (only part of a difference rule) matches here but
                // writes nothing.
                if (slownik.TryGetValue(col.ColumnName, out lista))
                {
                    if (lista != null)
                    {
                        foreach (DataRow wiersz in lista)
                        {
                            //WARTOSCI DO PRZERZUCENIA
                            string poleDocelowe = wiersz["Pole_Docelowe"].ToString();
                            string poleZrodlowe = wiersz["Pole_Zrodlowe"].ToString();
                            //jak by co... tu robie parse na inwariant po to odrzucam parsowanie na podstawie kultury win
                            decimal procent = Decimal.Parse(wiersz["Wspolczynnik"].ToString(), System.Globalization.CultureInfo.InvariantCulture) / 100;
                            if (iDaneSrc[col] != null && iDaneSrc[col] != DBNull.Value)
                            {
                                // A numeric source value is taken as it is, and a text value is
                                // parsed with the invariant culture.
                                decimal wartosc = System.Convert.ToDecimal(iDaneSrc[col], System.Globalization.CultureInfo.InvariantCulture) * procent;

                                // Rounded to 2 places with midpoints away from zero. For example,
                                // 10.01 with a factor of 50 gives 5.005, which rounds to 5.01.
                                wartosc = Decimal.Round(wartosc, 2, MidpointRounding.AwayFromZero);

                                UstawWartoscPola(iDaneDst, poleDocelowe, wartosc);
                            }
                        }
                    }
                }
                else
                {
                    // The column always belongs to the source table, so only the DBNull test
                    // matters. DBNull values are not copied, and the destination keeps its
                    // previous value.
                    if (iDaneSrc.Table.Columns.Contains(col.ColumnName) && iDaneSrc[col] != DBNull.Value)
                        UstawWartoscPola(iDaneDst, col.ColumnName, iDaneSrc[col]);
                }
            }
            // Runs after all single-column writes, so a difference rule overwrites any earlier
            // value in the same target column.
            foreach (string key in slownik_3Tuple.Keys)
            {
                if (slownik_3Tuple.TryGetValue(key, out lista))
                {
                    foreach (DataRow wiersz in lista)
                    {
                        //WARTOSCI DO PRZERZUCENIA
                        string poleDocelowe = wiersz["Pole_Docelowe"].ToString();
                        string poleZrodlowe = wiersz["Pole_Zrodlowe"].ToString();
                        //jak by co... tu robie parse na inwariant po to odrzucam parsowanie na podstawie kultury win
                        decimal procent = Decimal.Parse(wiersz["Wspolczynnik"].ToString(), System.Globalization.CultureInfo.InvariantCulture) / 100;


                        string[] tup = poleZrodlowe.Split('-');
                        decimal? wartosc = 0; //jezeli beda obie skladowe puste ups.
                        if (tup.Length == 2)
                        {
                            object skl1Val = PobierzWartoscPola(iDaneSrc, tup[0]);
                            object skl2Val = PobierzWartoscPola(iDaneSrc, tup[1]);
                            // With both parts present, the result is A − B; for example, 1000 and
                            // 250 give 750. When only A is present, the result is A. When A is
                            // empty, the result stays 0. Because PustePole counts 0 as empty, A =
                            // 500 with B = 0 also gives 500.
                            if (!PustePole(skl1Val) && !PustePole(skl2Val))
                            {
                                decimal skl1 = System.Convert.ToDecimal(skl1Val, System.Globalization.CultureInfo.InvariantCulture);
                                decimal skl2 = System.Convert.ToDecimal(skl2Val, System.Globalization.CultureInfo.InvariantCulture);
                                wartosc = skl1 - skl2;
                            }
                            else
                            {
                                if (!PustePole(skl1Val))
                                    wartosc = System.Convert.ToDecimal(skl1Val, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            // wartosc is only ever assigned decimals, so this test always passes
                            // and the target is always written.
                            if (wartosc != null)
                                UstawWartoscPola(iDaneDst, poleDocelowe, wartosc);
                        }
                        else
                        {
                            // Logs the message with the rule's ID_W and throws through the logger.
                            m_log.ZapiszIRzucWyjatek("Nieprawidłowy wpis w słowniku konwersji: " + wiersz["ID_W"].ToString());
                        }

                    }
                }
                else
                {
                    m_log.Zapisz(enTypZdarzenia.Warrning, "Nie znaleziono wpisu w konwersji, a powinien być: " + key);
                }
            }
        }

        /// <param name="iDaneSrc">DokNad źródłowy lub blok powtarzalny</param>
        /// <param name="iDaneDst">Docelowy</param>
        /// <param name="iDokNadSrc">DokNad źródłowy</param>
        private void KonwersjaPodstaw(DataRow iDaneSrc, DataRow iDaneDst, DataRow iDokNadSrc)
        {
            decimal podstawaS = 0;
            decimal podstawaL = 0;
            decimal skladkaDrameroNalezna = 0;
            if (iDaneSrc.Table.TableName == "ZUSRCA_III")
            {
                //III_C_1 = III_B_6
                object iii_b_6Val = PobierzWartoscPola(iDaneSrc, "III_B_6");
                // Copies the source III_B_6 into III_C_1 as it is, before III_B_6 is itself
                // overwritten below.
                UstawWartoscPola(iDaneDst, "III_C_1", iii_b_6Val);

                object PCDoVal = PobierzWartoscPola(iDaneSrc, "III_B_9"); //podstawaS
                object PC3Val = PobierzWartoscPola(iDaneSrc, "III_B_5"); //skladkaDRAMERO
                // An empty III_B_9 (null, DBNull or 0) forces III_B_5 to 0; otherwise the source
                // III_B_5 is copied.
                if (PustePole(PCDoVal))
                    UstawWartoscPola(iDaneDst, "III_B_5", new System.Decimal(0));
                else
                    UstawWartoscPola(iDaneDst, "III_B_5", PC3Val);


                object PCTrzynaVal = PobierzWartoscPola(iDaneSrc, "III_B_13");
                // III_B_6 receives 0 when III_B_13 is empty, and otherwise the source III_B_5
                // value.
                if (PustePole(PCTrzynaVal))
                    UstawWartoscPola(iDaneDst, "III_B_6", new System.Decimal(0));
                else
                    UstawWartoscPola(iDaneDst, "III_B_6", PC3Val);


                if (!PustePole(PC3Val))
                {
                    if (!PustePole(PCDoVal))
                        Decimal.TryParse(PCDoVal.ToString(), out podstawaS);
                    else
                        podstawaS = 0;


                    if (!PustePole(PC3Val))
                        Decimal.TryParse(PC3Val.ToString(), out skladkaDrameroNalezna);
                    else
                        skladkaDrameroNalezna = 0;

                    // Checks the amount against the base. For example, 1000.00 × 0.0245 gives
                    // 24.50; if III_B_9 is 20.00, then 24.50 > 20.00 and a new III_B_5 is derived
                    // below.
                    decimal przelicznik = Decimal.Round(skladkaDrameroNalezna * (decimal)0.0245, 2, MidpointRounding.AwayFromZero);
                    if (przelicznik > podstawaS)
                    {
                        object dataOkresuSkladkowegoDok = PobierzWartoscPola(iDokNadSrc, "I_1_2");
                        DateTime okresSkladkowy;
                        bool znaleziono = false;
                        if (!PustePole(dataOkresuSkladkowegoDok) && DateTime.TryParse(dataOkresuSkladkowegoDok.ToString(), out okresSkladkowy))
                        {
                            // Tries parameter 64 for the header's I_1_2 period. It is used only
                            // when its rounded 2.45% equals the base exactly. PobierzParametr
                            // returns 0 when nothing matches.
                            decimal chorobowe = PobierzParametr(64, okresSkladkowy);
                            przelicznik = Decimal.Round(chorobowe * (decimal)0.0245, 2, MidpointRounding.AwayFromZero);
                            if (przelicznik == podstawaS)
                            {
                                znaleziono = true;
                                skladkaDrameroNalezna = chorobowe;
                            }
                        }
                        if (!znaleziono)
                            skladkaDrameroNalezna = Decimal.Round(podstawaS / (decimal)0.0245, 2, MidpointRounding.AwayFromZero);
                        UstawWartoscPola(iDaneDst, "III_B_5", skladkaDrameroNalezna);
                    }
                }
            }
            // This is a separate if rather than else-if, but a table name can match only one of
            // the two checks.
            if (iDaneSrc.Table.TableName == "ZUSDRA")
            {

                // X_5 takes the source X_4. The X_4 written below goes only to the destination, so
                // this read is not affected by it.
                object PX4ValPole = PobierzWartoscPola(iDaneSrc, "X_4");
                UstawWartoscPola(iDaneDst, "X_5", PX4ValPole);

                object PX3ValTemp = PobierzWartoscPola(iDaneSrc, "X_3"); //temporalny x_3
                object IV22ValPole = PobierzWartoscPola(iDaneSrc, "IV_22"); //podstawaS1
                object IV27ValPole = PobierzWartoscPola(iDaneSrc, "IV_27"); //podstawaS2
                // X_3 becomes 0 when both IV_22 and IV_27 are empty; otherwise the source X_3 is
                // kept.
                if (PustePole(IV22ValPole) && PustePole(IV27ValPole))
                    UstawWartoscPola(iDaneDst, "X_3", new System.Decimal(0));
                else
                    UstawWartoscPola(iDaneDst, "X_3", PX3ValTemp);

                object IV23ValPole = PobierzWartoscPola(iDaneSrc, "IV_23"); //podstawaL01
                object IV25ValPole = PobierzWartoscPola(iDaneSrc, "IV_25"); //podstawaL02
                object IV28ValPole = PobierzWartoscPola(iDaneSrc, "IV_28"); //podstawaL11
                object IV30ValPole = PobierzWartoscPola(iDaneSrc, "IV_30"); //podstawaL12
                // X_4 becomes 0 when all four bases IV_23, IV_25, IV_28 and IV_30 are empty;
                // otherwise it receives the source X_3 value.
                if (PustePole(IV23ValPole) && PustePole(IV25ValPole) && PustePole(IV28ValPole) && PustePole(IV30ValPole))
                    UstawWartoscPola(iDaneDst, "X_4", new System.Decimal(0));
                else
                    UstawWartoscPola(iDaneDst, "X_4", PX3ValTemp);


                decimal przelicznik;
                // The IV_22 base takes precedence. IV_27 is used only when IV_22 is empty. If X_3
                // is empty, neither branch runs and X_3 keeps the value set above.
                if (!PustePole(IV22ValPole) && !PustePole(PX3ValTemp))
                {

                    if (!PustePole(IV22ValPole))
                        Decimal.TryParse(IV22ValPole.ToString(), out podstawaS);
                    else
                        podstawaS = 0;

                    if (!PustePole(PX3ValTemp))
                        Decimal.TryParse(PX3ValTemp.ToString(), out skladkaDrameroNalezna);
                    else
                        skladkaDrameroNalezna = 0;

                    // Same check as in the RCA part. An amount whose 2.45% exceeds the base is
                    // replaced, either by parameter 64 for the I_2_2 period or by base / 0.0245.
                    przelicznik = Decimal.Round(skladkaDrameroNalezna * (decimal)0.0245, 2, MidpointRounding.AwayFromZero);
                    if (przelicznik > podstawaS)
                    {
                        object dataOkresuSkladkowegoDok = PobierzWartoscPola(iDokNadSrc, "I_2_2");
                        DateTime okresSkladkowy;
                        bool znaleziono = false;
                        if (!PustePole(dataOkresuSkladkowegoDok) && DateTime.TryParse(dataOkresuSkladkowegoDok.ToString(), out okresSkladkowy))
                        {
                            decimal chorobowe = PobierzParametr(64, okresSkladkowy);
                            przelicznik = Decimal.Round(chorobowe * (decimal)0.0245, 2, MidpointRounding.AwayFromZero);
                            if (przelicznik == podstawaS)
                            {
                                znaleziono = true;
                                skladkaDrameroNalezna = chorobowe;
                            }
                        }
                        if (!znaleziono)
                            skladkaDrameroNalezna = Decimal.Round(podstawaS / (decimal)0.0245, 2, MidpointRounding.AwayFromZero);
                        UstawWartoscPola(iDaneDst, "X_3", skladkaDrameroNalezna);
                    }
                }
                else if (!PustePole(IV27ValPole) && !PustePole(PX3ValTemp))
                {
                    if (!PustePole(IV27ValPole))
                        Decimal.TryParse(IV27ValPole.ToString(), out podstawaL);
                    else
                        podstawaL = 0;

                    if (!PustePole(PX3ValTemp))
                        Decimal.TryParse(PX3ValTemp.ToString(), out skladkaDrameroNalezna);
                    else
                        skladkaDrameroNalezna = 0;

                    // Same derivation as above, using the IV_27 base instead of IV_22.
                    przelicznik = Decimal.Round(skladkaDrameroNalezna * (decimal)0.0245, 2, MidpointRounding.AwayFromZero);
                    if (przelicznik > podstawaL)
                    {

                        object dataOkresuSkladkowegoDok = PobierzWartoscPola(iDokNadSrc, "I_2_2");
                        DateTime okresSkladkowy;
                        bool znaleziono = false;
                        if (!PustePole(dataOkresuSkladkowegoDok) && DateTime.TryParse(dataOkresuSkladkowegoDok.ToString(), out okresSkladkowy))
                        {
                            decimal chorobowe = PobierzParametr(64, okresSkladkowy);
                            przelicznik = Decimal.Round(chorobowe * (decimal)0.0245, 2, MidpointRounding.AwayFromZero);
                            if (przelicznik == podstawaL)
                            {
                                znaleziono = true;
                                skladkaDrameroNalezna = chorobowe;
                            }
                        }
                        if (!znaleziono)
                            skladkaDrameroNalezna = Decimal.Round(podstawaL / (decimal)0.0245, 2, MidpointRounding.AwayFromZero);
                        UstawWartoscPola(iDaneDst, "X_3", skladkaDrameroNalezna);
                    }
                }

                // Read from the destination, so these are the values PrzepiszDane wrote, not the
                // source ones.
                object VII_1Val = PobierzWartoscPola(iDaneDst, "VII_1");
                object VII_2Val = PobierzWartoscPola(iDaneDst, "VII_2");
                Decimal VII_1, VII_2;
                VII_1 = 0;
                VII_2 = 0;
                // For example, 100.00 and 23.45 give a VII_5 of 123.45. With one side empty, VII_5
                // takes the other side. With both empty, VII_5 is left as it was.
                if (!PustePole(VII_1Val) && !PustePole(VII_2Val))
                {
                    // Text values are parsed with the Polish thread culture. An unparseable value
                    // counts as 0.
                    Decimal.TryParse(VII_1Val.ToString(), out VII_1);
                    Decimal.TryParse(VII_2Val.ToString(), out VII_2);
                    decimal ret = VII_1 + VII_2;
                    UstawWartoscPola(iDaneDst, "VII_5", ret);
                }
                else
                {
                    if (!PustePole(VII_1Val))
                    {
                        Decimal.TryParse(VII_1Val.ToString(), out VII_1);
                        UstawWartoscPola(iDaneDst, "VII_5", VII_1);
                    }
                    else if (!PustePole(VII_2Val))
                    {
                        Decimal.TryParse(VII_2Val.ToString(), out VII_2);
                        UstawWartoscPola(iDaneDst, "VII_5", VII_2);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a missing column, while a present but empty column returns DBNull.
        /// PustePole treats both as empty.
        /// </summary>
        private object PobierzWartoscPola(DataRow iRow, string iNazwaKolumny)
        {
            if (iRow.Table.Columns.Contains(iNazwaKolumny))
                return iRow[iNazwaKolumny];
            else
                return null;
        }

        /// <summary>
        /// Returns the decimal value of the ParametryWar row with code iNumer whose
        /// SPA_DATA_WAZN_OD..SPA_DATA_WAZN_DO range contains the period, with both ends inclusive.
        /// It returns 0 when no row matches or the value is not a decimal. The table and view are
        /// loaded once per instance, on first use.
        /// </summary>
        private decimal PobierzParametr(int iNumer, DateTime iOkres)
        {
            if (m_TabeleSlownikow == null)
            {
                m_TabeleSlownikow = new TABLEINDEX.TabeleSlownikow(Ustawienia.DANE);
                DataTable tabelaSlownika = m_TabeleSlownikow.PobierzSlownik(TABLEINDEX.SLU.enNazwaSlownika.ParametryWar);
                m_viewTabeleSlownikow = new DataView(tabelaSlownika);
            }

            // A fixed date format keeps the filter literal independent of the Polish culture's
            // short-date pattern.
            string okres = iOkres.ToString("yyyy-MM-dd");
            // Replacing RowFilter rebuilds the view for this query only. The first row in the
            // view's order is then used.
            m_viewTabeleSlownikow.RowFilter = "SPA_KODPARAM = " + iNumer + " AND SPA_DATA_WAZN_OD<='" + okres + "' AND SPA_DATA_WAZN_DO>='" + okres + "' ";

            if (m_viewTabeleSlownikow.Count == 0)
                return 0;

            DataRowView row = m_viewTabeleSlownikow[0];
            object iRet = row["SPA_WARTOSC_PAR_C"];
            if (iRet is Decimal)
                return (Decimal)iRet;
            else
                return 0;
        }

        /// <summary>
        /// A missing column is added with Columns.Add(name), which creates a column of type string.
        /// Any value written to it afterwards is stored in that string column.
        /// </summary>
        private void UstawWartoscPola(DataRow iRow, string NazwaPola, object iWartosc)
        {
            if (!iRow.Table.Columns.Contains(NazwaPola))
                iRow.Table.Columns.Add(NazwaPola);
            iRow[NazwaPola] = iWartosc;
        }

        /// <summary>
        /// Counts null, DBNull, the strings "0" and "0.00", and decimal zero as empty. Strings such
        /// as "0,00" or "0.0" count as not empty.
        /// </summary>
        private bool PustePole(object iKolSrc)
        {
            if (iKolSrc == null || iKolSrc == DBNull.Value)
                return true;
            if (iKolSrc.ToString() == "0")
                return true;
            if (iKolSrc.ToString() == "0.00")
                return true;
            if (iKolSrc is decimal && (decimal)iKolSrc == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Detects a negative value by decimal type, by a culture-dependent parse, or by a leading
        /// "-". For example, "-abc" counts as negative through the prefix test alone.
        /// </summary>
        private bool WartoscUjemna(object iKolSrc)
        {
            if (iKolSrc == null || iKolSrc == DBNull.Value)
                return false;
            if (iKolSrc is decimal && (decimal)iKolSrc < 0)
                return true;
            decimal val;
            if (Decimal.TryParse(iKolSrc.ToString(), out val) && val < 0)
                return true;
            if (iKolSrc.ToString().StartsWith("-"))
                return true;
            return false;
        }

        /// <param name="okres">okres sprezentowany przez uzytkownika</param>
        private void StworzZapytanie(string nazwaDokumentu, DateTime? okres, string kodT, string kodE, string kodN, out string[] polaDoSzukania, out string[] wartosciDoSzukania)
        {
            List<string> pola = new List<string>();
            List<string> wartosci = new List<string>();

            pola.Add("TYP_DOK");
            wartosci.Add(nazwaDokumentu);

            if (kodT != null)
            {
                pola.Add("Kod_Tyt_UbezpUb");
                wartosci.Add(kodT);
            }

            if (kodE != null)
            {
                pola.Add("Ws_Eme_Ren");
                wartosci.Add(kodE);
            }

            if (kodN != null)
            {
                pola.Add("St_Niepel");
                wartosci.Add(kodN);
            }
            /*Przypadek ustaiwania tylko typu dokumentu ma sens tylko dla RCA i RZA*/
            if (pola.Count == 1)
            {
                pola.Add("Domyslny");
                wartosci.Add("1");
            }
            polaDoSzukania = pola.ToArray();
            wartosciDoSzukania = wartosci.ToArray();

        }

        /// <summary>
        /// Returns true and fills the outputs only for RCA or RZA with a block, or for DRA. For RCA
        /// and RZA the period comes from the header's I_1_2 and the codes from the block's
        /// III_B_1_1..III_B_1_3. For DRA they come from the header's I_2_2 and X_1_1..X_1_3. A
        /// missing column leaves its output null.
        /// </summary>
        private bool PobierzPolaDoSzukania(DataRow iDokSrc, DataRow iBlokPowtarzalnySrc, string iNazwaDokumentu, out DateTime? oOkres, out string oKodT, out string oKodE, out string oKodN)
        {
            oOkres = null;
            oKodT = null;
            oKodE = null;
            oKodN = null;

            object I_1_2 = null, III_B_1_1 = null, III_B_1_2 = null, III_B_1_3 = null;
            bool czyNalezyKontynuowac = false;

            if (iBlokPowtarzalnySrc != null)
            {
                if (iNazwaDokumentu == "RCA" || iNazwaDokumentu == "RZA")
                {
                    int index;
                    index = iDokSrc.Table.Columns.IndexOf("I_1_2");
                    I_1_2 = (index >= 0 ? iDokSrc[index] : null);
                    index = iBlokPowtarzalnySrc.Table.Columns.IndexOf("III_B_1_1");
                    III_B_1_1 = (index >= 0 ? iBlokPowtarzalnySrc[index] : null);
                    index = iBlokPowtarzalnySrc.Table.Columns.IndexOf("III_B_1_2");
                    III_B_1_2 = (index >= 0 ? iBlokPowtarzalnySrc[index] : null);
                    index = iBlokPowtarzalnySrc.Table.Columns.IndexOf("III_B_1_3");
                    III_B_1_3 = (index >= 0 ? iBlokPowtarzalnySrc[index] : null);

                    czyNalezyKontynuowac = true;
                }
            }
            if (iNazwaDokumentu == "DRA")
            {
                int index;
                index = iDokSrc.Table.Columns.IndexOf("I_2_2");
                I_1_2 = (index >= 0 ? iDokSrc[index] : null);
                index = iDokSrc.Table.Columns.IndexOf("X_1_1");
                III_B_1_1 = (index >= 0 ? iDokSrc[index] : null);
                index = iDokSrc.Table.Columns.IndexOf("X_1_2");
                III_B_1_2 = (index >= 0 ? iDokSrc[index] : null);
                index = iDokSrc.Table.Columns.IndexOf("X_1_3");
                III_B_1_3 = (index >= 0 ? iDokSrc[index] : null);

                czyNalezyKontynuowac = true;
            }

            if (czyNalezyKontynuowac)
            {
                if (I_1_2 != null)
                {
                    // A boxed DateTime is used directly. Any other value is parsed with the
                    // current culture, and DBNull gives "" here, which DateTime.Parse rejects with
                    // a FormatException.
                    if (I_1_2 is DateTime)
                        oOkres = I_1_2 as DateTime?;
                    else
                        oOkres = DateTime.Parse(I_1_2.ToString());
                }
                // A DBNull code becomes "" rather than null, so StworzZapytanie still adds that
                // field with an empty value.
                if (III_B_1_1 != null)
                    oKodT = III_B_1_1.ToString();
                if (III_B_1_2 != null)
                    oKodE = III_B_1_2.ToString();
                if (III_B_1_3 != null)
                    oKodN = III_B_1_3.ToString();
            }
            return czyNalezyKontynuowac;
        }

        /// <summary>
        /// Konwersja bloku powtarzalnego RCA_III 
        /// </summary>
        public bool KonwertujBlokPowtarzalny8_9(DataRow iDokSrc, DataRow iBlokPowtarzalnySrc, DataRow iBlokPowtarzalnyDst)
        {
            CultureInfo CI = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = NARZEDZIA.Narzedzia.GetCultureInfoPL();
                KonwDok8_9 k = new KonwDok8_9();
                if (iBlokPowtarzalnySrc.Table.TableName.StartsWith("ZUSRCA_III"))
                    return k.KonwertujBlokRCA(iBlokPowtarzalnySrc, iBlokPowtarzalnyDst);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CI;
            }
            return false;
        }


        /// <summary>
        /// Converts only a table named exactly ZUSRCA; any other name returns false.
        /// </summary>
        public bool KonwertujDok8_9(System.Data.DataRow iDokIn, System.Data.DataRow iDokOut)
        {
            CultureInfo CI = Thread.CurrentThread.CurrentCulture;
            try
            {
                CultureInfo old = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = NARZEDZIA.Narzedzia.GetCultureInfoPL();
                KonwDok8_9 k = new KonwDok8_9();
                if (",ZUSRCA,".Contains("," + iDokIn.Table.TableName + ","))
                    return k.KonwertujRCA(iDokIn, iDokOut);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CI;
            }
            return false;
        }

        /// <summary>
        /// The table name is compared exactly, with the literal on the left, so a null table name
        /// gives false instead of throwing. ZUSZUA and ZUSZZA each have their own converter method.
        /// </summary>
        public bool KonwertujDokDoKEDU53(System.Data.DataRow iDokIn, System.Data.DataRow iDokOut)
        {
            CultureInfo CI = Thread.CurrentThread.CurrentCulture;
            try
            {
                CultureInfo old = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = NARZEDZIA.Narzedzia.GetCultureInfoPL();
                KonwDokDoKEDU5_3 k = new KonwDokDoKEDU5_3();
                if ("ZUSZUA".Equals(iDokIn.Table.TableName))
                    return k.KonwertujZUA(iDokIn, iDokOut);
                else if ("ZUSZZA".Equals(iDokIn.Table.TableName))
                    return k.KonwertujZZA(iDokIn, iDokOut);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CI;
            }
            return false;
        }

        /// <summary>
        /// Passed by ref so that KonwertujRZA can assign a different row to iDokOut, which the
        /// caller then receives. DRA and RCA get the row by value.
        /// </summary>
        public bool KonwertujDokDoKEDU54(System.Data.DataRow iDokIn, ref System.Data.DataRow iDokOut)
        {
            CultureInfo CI = Thread.CurrentThread.CurrentCulture;
            try
            {
                CultureInfo old = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = NARZEDZIA.Narzedzia.GetCultureInfoPL();
                KonwDokDoKEDU5_4 k = new KonwDokDoKEDU5_4();
                if ("ZUSDRA".Equals(iDokIn.Table.TableName))
                    return k.KonwertujDRA(iDokIn, iDokOut);
                else if ("ZUSRCA".Equals(iDokIn.Table.TableName))
                    return k.KonwertujRCA(iDokIn, iDokOut);
                else if ("ZUSRZA".Equals(iDokIn.Table.TableName))
                    return k.KonwertujRZA(iDokIn, ref iDokOut);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CI;
            }
            return false;
        }

        /// <summary>
        /// Converts only blocks whose table name starts with ZUSRZA_III. The ref parameter lets the
        /// converter replace the destination row seen by the caller.
        /// </summary>
        public bool KonwertujBlokPowtarzalnyDoKEDU54(System.Data.DataRow iDokSrc, System.Data.DataRow iBlokPowtarzalnySrc, ref System.Data.DataRow iBlokPowtarzalnyDst)
        {
            CultureInfo CI = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = NARZEDZIA.Narzedzia.GetCultureInfoPL();
                KonwDokDoKEDU5_4 k = new KonwDokDoKEDU5_4();
                if (iBlokPowtarzalnySrc.Table.TableName.StartsWith("ZUSRZA_III"))
                    return k.KonwertujBlokRZA(iBlokPowtarzalnySrc, ref iBlokPowtarzalnyDst);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CI;
            }
            return false;
        }

        /// <summary>
        /// ZUSDRA and ZUSRCA are routed to KonwDokDoKEDU5_5 by exact name; any other table returns
        /// false.
        /// </summary>
        public bool KonwertujDokDoKEDU55(System.Data.DataRow iDokIn, System.Data.DataRow iDokOut)
        {
            CultureInfo CI = Thread.CurrentThread.CurrentCulture;
            try
            {
                CultureInfo old = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = NARZEDZIA.Narzedzia.GetCultureInfoPL();
                KonwDokDoKEDU5_5 k = new KonwDokDoKEDU5_5();
                if ("ZUSDRA".Equals(iDokIn.Table.TableName))
                    return k.KonwertujDRA(iDokIn, iDokOut);
                else if ("ZUSRCA".Equals(iDokIn.Table.TableName))
                    return k.KonwertujRCA(iDokIn, iDokOut);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CI;
            }
            return false;
        }

        /// <summary>
        /// Konwersja bloku powtarzalnego RCA_III 
        /// </summary>
        public bool KonwertujBlokPowtarzalnyDoKEDU55(System.Data.DataRow iDokSrc, System.Data.DataRow iBlokPowtarzalnySrc, System.Data.DataRow iBlokPowtarzalnyDst)
        {
            CultureInfo CI = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = NARZEDZIA.Narzedzia.GetCultureInfoPL();
                KonwDokDoKEDU5_5 k = new KonwDokDoKEDU5_5();
                if (iBlokPowtarzalnySrc.Table.TableName.StartsWith("ZUSRCA_III"))
                    return k.KonwertujBlokRCA(iBlokPowtarzalnySrc, iBlokPowtarzalnyDst);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CI;
            }
            return false;
        }

    }
}
