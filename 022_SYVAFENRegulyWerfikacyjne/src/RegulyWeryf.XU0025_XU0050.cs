/*
 * Verification rules that check one document against stored payer data and lookup tables. Each
 * public method returns 0 when its rule does not apply, its inputs are blank or malformed, or the
 * data passes. It returns a fixed nonzero code when the rule fails. All methods read shared class
 * state: the ids ID_PL_DRAMERO and ID_UB_DRAMERO, the open Connection, the parsing culture, and
 * for some the current row m_DokRow and TypDokumentu. A typical rule guards on those ids and on
 * blank fields, reduces several date fields to one ddMMyyyy reference date, then compares the
 * document with a database query or a coverage lookup table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using SYVAFEN.STALEWERYFIKACJI;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region Following methods do not require record type check.

        /// <summary>
        /// Applies only to a change document (i_sZmiana "1") with a title code. Fails when the
        /// lookup table has no row for the title code, pension right and disability level at the
        /// reference date. It also fails when rows exist but none carries the payer's five-position
        /// coverage pattern.
        /// </summary>
        public long XU0025_1(string i_sZmiana, string i_sKod_tyt, string i_sPrawo_em_rent, 
            string i_sSt_niep, string i_sEmerytalnemu, string i_sRentowym, string i_sChorobowemu,
            string i_sWypadkowemu, string i_sData_powstania_obow_ubezp, string i_sEmerytalnym, 
            string i_sRentowymi, string i_sChorobowym, string i_sData_rozpoczecia_ubezpieczenia, 
            string i_sOd_dnia__emerytalne_, string i_sOd_dnia__rentowe_, 
            string i_sData_pow_obow_ubezp, string i_sOd_dnia__chorobowe_)
        {
            long lRet = 0;
            // A zero id means there is no payer or insured context, so the rule is skipped rather
            // than failed.
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0)
                return 0;

            // i_sZmiana must not be null, because Trim is called on it directly; any value other
            // than "1" after trimming skips the rule.
            if (!i_sZmiana.Trim().Equals("1") || POMINSPACJE(i_sKod_tyt) == 0)
                return 0;

            // fb_Strings_sMinDate reduces the date fields to the single reference date string;
            // i_sData_pow_obow_ubezp is passed twice, as given. A blank result means there is no
            // date to check against.
            string sstr = fb_Strings_sMinDate(
                        i_sData_powstania_obow_ubezp,
                        i_sData_pow_obow_ubezp,
                        i_sData_rozpoczecia_ubezpieczenia,
                        i_sOd_dnia__emerytalne_,
                        i_sOd_dnia__rentowe_,
                        i_sData_pow_obow_ubezp,
                        i_sOd_dnia__chorobowe_);
            if (POMINSPACJE(sstr) == 0)
                return 0;

            // The returned array is read by position 0 to 4, matched to the EMER, RENT, CHOR, WYP
            // and ZDROW columns in the filter below, so its order must follow those columns.
            char[] sPodleganiePlatnik = f_Podleganie_cERCWZ_25(
                    i_sEmerytalnemu, i_sRentowym, i_sChorobowemu, i_sWypadkowemu,
                    i_sEmerytalnym, i_sRentowymi, i_sChorobowym,
                    i_sData_rozpoczecia_ubezpieczenia, i_sData_pow_obow_ubezp,
                    i_sData_powstania_obow_ubezp);

            DateTime d;
            // Parsing uses the class field culture; an unparseable date skips the rule instead of
            // failing it.
            if (!DateTime.TryParseExact(sstr, "ddMMyyyy", culture, DateTimeStyles.None, out d))
            {
                return 0; //** blad logiczny 
            }
            // The same date is passed as both bounds, so only table entries valid on that one day
            // are returned.
            DataTable res = repl_DajPodleganieTablicaERCWZ(i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, d, d, false, true);
            // An empty result is itself a failure here, unlike XU0025_2 and XU0025_5, which return
            // 0 on an empty table.
            if (res.Rows.Count == 0)
                return 69002501L;

            // Each pattern character is quoted into an equality test; for example a pattern of
            // N,N,N,N,N yields EMER_PODLEGANIE='N' AND RENT_PODLEGANIE='N' and so on through
            // ZDROW_PODLEGANIE='N'.
            string sFilter =
                "EMER_PODLEGANIE='" + sPodleganiePlatnik[0] +
                    "' AND RENT_PODLEGANIE='" + sPodleganiePlatnik[1] +
                    "' AND CHOR_PODLEGANIE='" + sPodleganiePlatnik[2] +
                    "' AND WYP_PODLEGANIE='" + sPodleganiePlatnik[3] +
                    "' AND ZDROW_PODLEGANIE='" + sPodleganiePlatnik[4] + "'";
            // RowFilter only narrows the DefaultView; res.Rows is unchanged, and DefaultView.Count
            // gives the number of matching rows.
            res.DefaultView.RowFilter = sFilter;
            if (res.DefaultView.Count == 0)
                lRet = 69002501L;

            return lRet;
        }

        /// <summary>
        /// Counterpart of XU0025_1 for i_sZmiana "2", with the opposite polarity: the rule fails
        /// when the first lookup row's coverage pattern equals the payer's pattern exactly in all
        /// five positions.
        /// </summary>
        public long XU0025_2(string i_sZmiana, string i_sKod_tyt, string i_sPrawo_em_rent, 
            string i_sSt_niep, string i_sEmerytalnemu, string i_sRentowym, string i_sChorobowemu, string i_sWypadkowemu, 
            string i_sData_powstania_obow_ubezp, string i_sEmerytalnym, string i_sRentowymi, string i_sChorobowym, 
            string i_sData_rozpoczecia_ubezpieczenia, string i_sData_pow_obow_ubezp, 
            string i_sOd_dnia__emerytalne_, string i_sOd_dnia__rentowe_, string i_sOd_dnia__chorobowe_)
        {
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0)
                return 0;

            if (!i_sZmiana.Trim().Equals("2") || POMINSPACJE(i_sKod_tyt) == 0)
                return 0;
            string sstr = fb_Strings_sMinDate(i_sData_powstania_obow_ubezp, i_sData_pow_obow_ubezp,
                    i_sData_rozpoczecia_ubezpieczenia,
                    i_sOd_dnia__emerytalne_, i_sOd_dnia__rentowe_, i_sData_pow_obow_ubezp, 
                    i_sOd_dnia__chorobowe_);
            if (POMINSPACJE(sstr) == 0)
                return 0;
            // Uses f_Podleganie_cERCWZ rather than the _25 variant, with an empty final argument
            // in place of the date of arising of the obligation.
            char[] sPodleganiePlatnik = f_Podleganie_cERCWZ(i_sEmerytalnemu, i_sRentowym, i_sChorobowemu, i_sWypadkowemu,
                    i_sEmerytalnym, i_sRentowymi, i_sChorobowym,
                    i_sData_rozpoczecia_ubezpieczenia, i_sData_pow_obow_ubezp, "");

            // After sl_PrzeksztalcDateDlaSlownika the date is either ten characters, parsed as
            // yyyy-MM-dd, or shorter, parsed as year and month. Both formats use
            // CultureInfo.CurrentCulture rather than the culture field.
            sstr = sl_PrzeksztalcDateDlaSlownika(sstr);
            DateTime d;
            if (sstr.Length == 10)
                DateTime.TryParseExact(sstr, "yyyy-MM-dd", CultureInfo.CurrentCulture, DateTimeStyles.None, out d);
            else
                DateTime.TryParseExact(sstr, "yyyy-MM", CultureInfo.CurrentCulture, DateTimeStyles.None, out d);

            DataTable res = repl_DajPodleganieTablicaERCWZ(i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, d, d, false);
            // With no table entry there is nothing to compare, so the rule passes.
            if (res.Rows.Count == 0)
                return 0;

            // Only the first returned row is used. Its five coverage columns are joined with '|'
            // and split again, giving one string per position in the same order as the pattern
            // array.
            string row = res.Rows[0]["EMER_PODLEGANIE"].ToString() + "|" +
                res.Rows[0]["RENT_PODLEGANIE"].ToString() + "|" +
                res.Rows[0]["CHOR_PODLEGANIE"].ToString() + "|" +
                res.Rows[0]["WYP_PODLEGANIE"].ToString() + "|" +
                res.Rows[0]["ZDROW_PODLEGANIE"].ToString();

            string[] rowtab = row.Split('|');
            // One differing position is enough to pass; 69002502 is reached only after all five
            // positions compare equal.
            for (int i = 0; i <= 4; i++)
            {
                if (sPodleganiePlatnik[i].ToString() != rowtab[i].ToString())
                    return 0;
            }
            return 69002502L;
        }

        /// <summary>
        /// Check for a registration document: skipped when a K_ZUSZWUA record already exists for
        /// this insured and payer with the same title code, pension right and disability level.
        /// Otherwise it fails when the first row from the _25_5 lookup equals the payer's coverage
        /// pattern.
        /// </summary>
        public long XU0025_5(string i_sZgloszenie, string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep,
            string i_sEmerytalnemu, string i_sRentowym, string i_sChorobowemu, string i_sWypadkowemu,
            string i_sData_powstania_obow_ubezp, string i_sEmerytalnym, string i_sRentowymi, string i_sChorobowym,
            string i_sData_rozpoczecia_ubezpieczenia, 
            string i_sOd_dnia__emerytalne_, string i_sOd_dnia__rentowe_, string i_sData_pow_obow_ubezp, 
            string i_sOd_dnia__chorobowe_)
        {
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0)
                return 0;

            // The two ids are numeric class fields placed in the text. The three document values
            // are bound as named parameters through DodajParametrTekstowy.
            string sSelect = "SELECT COUNT(*) FROM K_ZUSZWUA WHERE ID_UB_DRAMERO =" + ID_UB_DRAMERO +
            " AND IV_1_1 = @kod_tyt AND IV_1_2 = @prawo_em_rent AND IV_1_3 = @st_niep" +
            " AND ID_PL_DRAMERO =" + ID_PL_DRAMERO;
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = sSelect;
                DodajParametrTekstowy(cmd, "@kod_tyt", i_sKod_tyt);
                DodajParametrTekstowy(cmd, "@prawo_em_rent", i_sPrawo_em_rent);
                DodajParametrTekstowy(cmd, "@st_niep", i_sSt_niep);
                object val = cmd.ExecuteScalar();
                int count = 0;
                // A COUNT result that does not parse leaves count at 0, which lets the check
                // continue.
                int.TryParse(val.ToString(), out count);
                if (count > 0)
                    return 0;
            }

            // i_sZgloszenie must not be null; a value that trims to empty skips the rule.
            if (i_sZgloszenie.Trim().Equals("") || POMINSPACJE(i_sKod_tyt) == 0)
                return 0;

            string s = fb_Strings_sMinDate(i_sData_powstania_obow_ubezp,
                i_sData_pow_obow_ubezp, i_sData_rozpoczecia_ubezpieczenia,
                i_sOd_dnia__emerytalne_, i_sOd_dnia__rentowe_, i_sData_pow_obow_ubezp, 
                i_sOd_dnia__chorobowe_);
            if (POMINSPACJE(s) == 0)
                return 0;

            char[] sPodleganiePlatnik = f_Podleganie_cERCWZ_25(
                    i_sEmerytalnemu, i_sRentowym, i_sChorobowemu, i_sWypadkowemu,
                    i_sEmerytalnym, i_sRentowymi, i_sChorobowym,
                    i_sData_rozpoczecia_ubezpieczenia, i_sData_pow_obow_ubezp,
                    i_sData_powstania_obow_ubezp);

            DateTime d;
            if (!DateTime.TryParseExact(s, "ddMMyyyy", culture, DateTimeStyles.None, out d))
            {
                return 0; //** blad logiczny 
            }
            DataTable res = repl_DajPodleganieTablicaERCWZ_25_5(i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, d, d, false, true);
            if (res.Rows.Count == 0)
                return 0;

            // The row array starts as five 'N' values. ItemArray is copied over it from index 0,
            // so the comparison reads the first five columns of the result by position, and any
            // missing positions stay 'N'.
            object[] row = new object[] { 'N', 'N', 'N', 'N', 'N' };
            res.Rows[0].ItemArray.CopyTo(row, 0);
            // As in XU0025_2, a single mismatch passes; only a full five-position match returns
            // 69002505.
            for (int i = 0; i <= 4; i++)
            {
                if (sPodleganiePlatnik[i].ToString() != row[i].ToString())
                    return 0;
            }
            return 69002505L;
        }

        /// <summary>
        /// Adds one named parameter to cmd. A null value is stored as an empty string, so every
        /// bound parameter carries a value.
        /// </summary>
        private static void DodajParametrTekstowy(DbCommand cmd, string nazwa, string wartosc)
        {
            DbParameter par = cmd.CreateParameter();
            par.ParameterName = nazwa;
            par.Value = wartosc ?? "";
            cmd.Parameters.Add(par);
        }
        #endregion

        #region Following methods require record type check.
        /// <summary>
        /// Applies only when i_sZgloszenie is not blank and a payer id is set. The title code and
        /// the two identifiers come from the current document row. The rule is skipped when
        /// sl_bSprawdzTytUbIdent holds and either identifier is blank or both are equal. It is also
        /// skipped when sl_bSprawdzBezBRU holds for the reference date. Otherwise it fails when
        /// f_bSprCzyWOkrObowOplSkl_XU0001 returns false for that date and payer.
        /// </summary>
        public long XU0001_1(string i_sZgloszenie, string i_sData_powstania_obowiazku_ubezpieczen, string i_sData_obow_ubezp_zdrowotnego, string i_sOd_dnia__emerytalne, string i_sOd_dnia__rentowe, string i_sOd_dnia__chorobowe, string i_sOd_dnia__zdrowotne)
        {
            long lRet = 0;
            if (POMINSPACJE(i_sZgloszenie) == 0)
                return 0;

            if (ID_PL_DRAMERO == 0)
                return 0;

            string kodTytulu = "";
            // Each column is read only when the document table has it, since indexing a DataRow by
            // a missing column name throws; absent columns leave an empty string.
            if (m_DokRow.Table.Columns.Contains("V_1_1"))
                kodTytulu = m_DokRow["V_1_1"].ToString();
            string identyfikator_II_3 = "";
            if (m_DokRow.Table.Columns.Contains("II_3"))
                    identyfikator_II_3 = m_DokRow["II_3"].ToString();
            string identyfikator_III_1 = "";
            if (m_DokRow.Table.Columns.Contains("III_1"))
                identyfikator_III_1 = m_DokRow["III_1"].ToString();

            if (sl_bSprawdzTytUbIdent(kodTytulu, TypDokumentu.ToString(), "", "", true))
            {
                //identyfikator II.3 nie może być pusty na druku ZUZA/ZUZR
                //identyfikator III.1 nie może być pusty na druku ZUZA/ZUZR
                if (POMINSPACJE(identyfikator_II_3) == 0 || POMINSPACJE(identyfikator_III_1) == 0)
                    return 0;
                //Jeśli w polu III.1 jest identyfikator płatnika, ten sam co w II.3, to logiczny
                if (identyfikator_II_3 == identyfikator_III_1)
                    return 0;
            }

            // Only an empty result is caught here. A whitespace-only result goes on to the
            // ddMMyyyy parse, fails it, and also returns 0.
            string sstr = fb_Strings_sMinDate(i_sData_powstania_obowiazku_ubezpieczen, i_sData_obow_ubezp_zdrowotnego,
                            i_sOd_dnia__zdrowotne, i_sOd_dnia__emerytalne, i_sOd_dnia__rentowe, i_sOd_dnia__chorobowe);
            if (sstr.Length == 0)
                return 0;
            DateTime d;
            if (!DateTime.TryParseExact(sstr, "ddMMyyyy", culture, DateTimeStyles.None, out d))
                return 0;

            // The reference date is sent as both bounds in yyyy-MM-dd form together with the
            // literal arguments "9", "2" and "".
            if (sl_bSprawdzBezBRU(kodTytulu, d.ToString("yyyy-MM-dd"), d.ToString("yyyy-MM-dd"), "9", "2", ""))
                return 0;

            lRet = f_bSprCzyWOkrObowOplSkl_XU0001(d, ID_PL_DRAMERO) == false ? 69000101L : 0;

            return lRet;
        }

        /// <summary>
        /// Same flow as XU0001_1, but the title code and the payer and insured identity data are
        /// passed in rather than read from m_DokRow. Only the identity-based skips differ.
        /// </summary>
        public long XU0001_2(string i_sZgloszenie, string i_sData_powstania_obowiazku_ubezpieczen,
            string i_sData_obow_ubezp_zdrowotnego, string i_sOd_dnia__emerytalne, string i_sOd_dnia__rentowe, string i_sOd_dnia__chorobowe, string i_sOd_dnia__zdrowotne,
                string i_skod_tytulu, string i_pesel_p, string i_pesel_u, string i_imie_p, string i_imie_u,
                string i_nazwisko_p, string i_nazwisko_u)
        {
            long lRet = 0;
            if (POMINSPACJE(i_sZgloszenie) == 0)
                return 0;

            if (ID_PL_DRAMERO == 0)
                return 0;

            if (sl_bSprawdzTytUbIdent(i_skod_tytulu, TypDokumentu.ToString(), "", "", true))
            {
                // The identity comparison runs only when at least one PESEL is filled; when both
                // are blank the rule goes straight to the date checks.
                if (POMINSPACJE(i_pesel_p) != 0 || POMINSPACJE(i_pesel_u) != 0)
                {
                    //Jeśli pierwsze imię lub nazwisko dotyczące płatnika (III/ZUZA I.1, III/ZUZR pole I.1) nie są
                    //zgodne z pierwszym imieniem lub nazwiskiem ubezpieczonego (podmiotu) 
                    //wskazanym w deklaracji zgłoszeniowej DRAMERO ZUA/DRAMERO ZZA sekcja E (Formularz 2, VII, Ident. Ubezp.)
                    //(wykonQ2) - przy założeniu, że pesel jest równy oraz pole pesel nie jest puste w obu wskazanych dokumentach, 
                    if (i_imie_p == i_imie_u &&
                        i_nazwisko_p == i_nazwisko_u &&
                        i_pesel_p == i_pesel_u)
                        return 0;

                    if (i_imie_p == i_imie_u &&
                        i_nazwisko_p == i_nazwisko_u)
                    {
                        if (POMINSPACJE(i_pesel_p) == 0 || POMINSPACJE(i_pesel_u) == 0)
                            return 0;
                    }
                }
            }

            string sstr = fb_Strings_sMinDate(i_sData_powstania_obowiazku_ubezpieczen, i_sData_obow_ubezp_zdrowotnego,
                                    i_sOd_dnia__zdrowotne, i_sOd_dnia__emerytalne, i_sOd_dnia__rentowe, i_sOd_dnia__chorobowe);
            if (sstr.Length == 0)
                return 0;

            DateTime d;
            if (!DateTime.TryParseExact(sstr, "ddMMyyyy", culture, DateTimeStyles.None, out d))
                return 0;

            if (sl_bSprawdzBezBRU(i_skod_tytulu, d.ToString("yyyy-MM-dd"), d.ToString("yyyy-MM-dd"), "9", "2", ""))
                return 0;

            lRet = f_bSprCzyWOkrObowOplSkl_XU0001(d, ID_PL_DRAMERO) == false ? 69000102L : 0;

            return lRet;
        }
        /// <summary>
        /// Fails when f_bSprStatusObIWANaKonciePlatnika returns true for the payer and the first
        /// day of the given year. The year must be a four-character number accepted by
        /// f_WRFElemT_LICZBA (0 means valid).
        /// </summary>
        public long XU0002_1(string i_sIdentyfikator_rok)
        {
            long lRet = 0;
            if (POMINSPACJE(i_sIdentyfikator_rok) == 0)
                return 0;
            if (f_WRFElemT_LICZBA(i_sIdentyfikator_rok) != 0 || i_sIdentyfikator_rok.Length != 4)
                return 0;

            if (ID_PL_DRAMERO == 0)
                return 0;

            // Prefixing "0101" turns the four-digit year into a ddMMyyyy string for 1 January of
            // that year.
            i_sIdentyfikator_rok = "0101" + i_sIdentyfikator_rok;
            DateTime okresdok;
            DateTime.TryParseExact(i_sIdentyfikator_rok, "ddMMyyyy", culture, DateTimeStyles.None, out okresdok);

            lRet = f_bSprStatusObIWANaKonciePlatnika(ID_PL_DRAMERO, okresdok) == true ? 69000201L : 0;

            return lRet;
        }

        /// <summary>
        /// Compares the document number with the highest I_1_1IDINFOR already stored in PLATN_IWA
        /// for this payer in the same year. A number strictly below that maximum fails.
        /// </summary>
        public long XU0003_1(string i_sIdentyfikator_rok, string i_sIdentyfikator_numer)
        {
            long lRet = 0;
            if (POMINSPACJE(i_sIdentyfikator_rok) == 0 || f_WRFElemT_LICZBA(i_sIdentyfikator_rok) != 0 || i_sIdentyfikator_rok.Length != 4)
                return 0;
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || f_WRFElemT_LICZBA(i_sIdentyfikator_numer) != 0)
                return 0;

            if (ID_PL_DRAMERO == 0)
                return 0;

            int maxVal;
            int numer_dok = atol(i_sIdentyfikator_numer);
            int rok = atol(i_sIdentyfikator_rok);
            // strftime('%Y', ...) yields the four-digit year as text, so it is compared against
            // the year quoted as a string.
            string sSelect = "SELECT MAX(I_1_1IDINFOR) AS Num FROM PLATN_IWA WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO +
                " AND strftime('%Y', I_1_2OKRINFOR) = '" + rok + "'";
            using (DbCommand cmd = Connection.CreateCommand() )
            {
                cmd.CommandText = sSelect;
                var val = cmd.ExecuteScalar();
                // When ObiektMaWartosc reports no value, such as MAX over no matching rows, there
                // is no earlier document to compare with and the rule passes.
                if (ObiektMaWartosc(val))
                    maxVal = Convert.ToInt32(val);
                else
                    return 0;
            }

            // Example: stored maximum 7, document number 5 fails; document number 7 or 8 passes.
            // The comparison is strict, unlike XU0008_1.
            lRet = numer_dok < maxVal ? 69000301L : 0;

            return lRet;
        }

        /// <summary>
        /// Fails when the fill date is not later than the latest VI_1_DATAWYPEL stored for the same
        /// document number and year in PLATN_IWA. The fill date must first pass
        /// sl_PoprawnaData_DDMMRRRR (0 means valid) and then parse as ddMMyyyy.
        /// </summary>
        public long XU0004_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_rok, string i_sData_wypelnienia)
        {
            long lRet = 0;
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || f_WRFElemT_LICZBA(i_sIdentyfikator_numer) != 0)
                return 0;
            if (POMINSPACJE(i_sIdentyfikator_rok) == 0 || f_WRFElemT_LICZBA(i_sIdentyfikator_rok) != 0)
                return 0;
            if (POMINSPACJE(i_sData_wypelnienia) == 0 || sl_PoprawnaData_DDMMRRRR(i_sData_wypelnienia) != 0)
                return 0;

            if (ID_PL_DRAMERO == 0)
                return 0;

            DateTime d, r;
            string s;
            int numer_dokumentu = atol(i_sIdentyfikator_numer);
            int rok = atol(i_sIdentyfikator_rok);
            if (!DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, DateTimeStyles.None, out d))
                return 0;
            s = "SELECT MAX(VI_1_DATAWYPEL) AS DataWypel FROM PLATN_IWA WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO +
                " AND I_1_1IDINFOR = " + numer_dokumentu + " AND strftime('%Y', I_1_2OKRINFOR) = '" + rok + "'";
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = s;
                var val = cmd.ExecuteScalar();
                if (ObiektMaWartosc(val))
                    r = Convert.ToDateTime(val);
                else
                    return 0;
            }

            // Example: a fill date equal to the stored latest date fails, and only a later date
            // passes.
            lRet = d <= r ? 69000401L : 0;

            return lRet;
        }

        /// <summary>
        /// Skipped only when all seven listed identity fields are blank; the series and number
        /// field is not part of that test. Otherwise it fails when the payer's STATUS_AKTYWNOSCI is
        /// 'D', 'S' or 'X'.
        /// </summary>
        public long XU0005_1(string i_sNIP, string i_sREGON, string i_sPESEL, string i_sRodzaj_dokumentu,
                string i_sSeria_i_numer_dokumentu, string i_sNazwa_skrocona, string i_sNazwisko,
                        string i_sImie_pierwsze)
        {
            long lRet = 0;
            if (POMINSPACJE(i_sNIP) == 0 && POMINSPACJE(i_sREGON) == 0 && POMINSPACJE(i_sPESEL) == 0 &&
                POMINSPACJE(i_sRodzaj_dokumentu) == 0 &&
                POMINSPACJE(i_sNazwa_skrocona) == 0 && POMINSPACJE(i_sNazwisko) == 0 &&
                POMINSPACJE(i_sImie_pierwsze) == 0)
                return 0;

            if (ID_PL_DRAMERO == 0)
                return 0;

            string sSelect = "SELECT STATUS_AKTYWNOSCI FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO =" + ID_PL_DRAMERO;
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = sSelect;
                var val = cmd.ExecuteScalar();
                char STATUS_AKTYWNOSCI;
                // No status value for the payer skips the rule rather than failing it.
                if (ObiektMaWartosc(val))
                    STATUS_AKTYWNOSCI = Convert.ToChar(val);
                else
                    return 0;

                if (STATUS_AKTYWNOSCI.Equals('D') || STATUS_AKTYWNOSCI.Equals('S') || STATUS_AKTYWNOSCI.Equals('X'))
                    lRet = 69000501L;
            }
            return lRet;
        }

        /// <summary>
        /// Same guards and query as XU0005_1, but it fails only when the payer's STATUS_AKTYWNOSCI
        /// is 'P'.
        /// </summary>
        public long XU0006_1(string i_sNIP, string i_sREGON, string i_sPESEL, string i_sRodzaj_dokumentu,
                                string i_sSeria_i_numer_dokumentu, string i_sNazwa_skrocona, string i_sNazwisko,
                                string i_sImie_pierwsze)
        {
            long lRet = 0;
            if (POMINSPACJE(i_sNIP) == 0 && POMINSPACJE(i_sREGON) == 0 && POMINSPACJE(i_sPESEL) == 0 &&
                POMINSPACJE(i_sRodzaj_dokumentu) == 0 &&
                POMINSPACJE(i_sNazwa_skrocona) == 0 && POMINSPACJE(i_sNazwisko) == 0 &&
                POMINSPACJE(i_sImie_pierwsze) == 0)
                return 0;

            if (ID_PL_DRAMERO == 0)
                return 0;

            string sSelect = "SELECT STATUS_AKTYWNOSCI FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO =" + ID_PL_DRAMERO;
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = sSelect;
                var val = cmd.ExecuteScalar();
                char STATUS_AKTYWNOSCI;
                if (ObiektMaWartosc(val))
                    STATUS_AKTYWNOSCI = Convert.ToChar(val);
                else
                    return 0;

                if (STATUS_AKTYWNOSCI.Equals('P'))
                    lRet = 69000601L;
            }
            return lRet;
        }

        /// <summary>
        /// Fails when the registration number is not above the highest I_1_1IDZGLOSZ stored for
        /// this payer in the same year.
        /// </summary>
        public long XU0008_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_rok)
        {
            long lRet = 0;
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || f_WRFElemT_LICZBA(i_sIdentyfikator_numer) != 0)
                return 0;
            if (POMINSPACJE(i_sIdentyfikator_rok) == 0 || f_WRFElemT_LICZBA(i_sIdentyfikator_rok) != 0)
                return 0;

            if (ID_PL_DRAMERO == 0)
                return 0;

            int maxVal;
            int numer_dokumentu = atol(i_sIdentyfikator_numer);
            int rok = atol(i_sIdentyfikator_rok);
            // The table name is built from the enum member name, giving PLATN_ZUA.
            string sSelect = "SELECT MAX(I_1_1IDZGLOSZ) AS Num FROM PLATN_" +
                enTypDokumentu.ZUA.ToString() + " WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO + 
                " AND strftime('%Y', I_1_2OKRESZGL) = '" + rok + "'";

            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = sSelect;
                var val = cmd.ExecuteScalar();
                if (ObiektMaWartosc(val))
                    maxVal = Convert.ToInt16(val);
                else
                    return 0;
            }

            // Unlike XU0003_1 the comparison includes equality: stored maximum 7 with number 7
            // fails, and only 8 or more passes.
            lRet = numer_dokumentu <= maxVal ? 69000801L : 0;

            return lRet;
        }

        /// <summary>
        /// Same blank-field guard as XU0005_1. Fails when PLATN_OBOWOPLSKL holds no row for the
        /// payer.
        /// </summary>
        public long XU0012_1(string i_sNIP, string i_sREGON, string i_sPESEL, string i_sRodzaj_dokumentu,
                        string i_sSeria_i_numer_dokumentu, string i_sNazwa_skrocona, string i_sNazwisko,
                        string i_sImie_pierwsze)
        {
            long lRet = 0;
            if (POMINSPACJE(i_sNIP) == 0 && POMINSPACJE(i_sREGON) == 0 && POMINSPACJE(i_sPESEL) == 0 &&
                POMINSPACJE(i_sRodzaj_dokumentu) == 0 &&
                POMINSPACJE(i_sNazwa_skrocona) == 0 && POMINSPACJE(i_sNazwisko) == 0 &&
                POMINSPACJE(i_sImie_pierwsze) == 0)
                return 0;

            if (ID_PL_DRAMERO == 0)
                return 0;

            string sSelect = "SELECT COUNT(*) FROM PLATN_OBOWOPLSKL WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO;
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = sSelect;
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                    lRet = 69001201L;
            }

            return lRet;
        }

        /// <summary>
        /// Compares the declared FEP count with the FEP total of the previous period's matching
        /// set, for documents with fewer than 50 insured. XU0050_2 covers 50 or more with a tighter
        /// band.
        /// </summary>
        public long XU0050_1(string i_sIdentyfikator_okres, string i_sIdentyfikator_numer, string i_sLiczba_ubezp,
                                string i_sLiczba_FEP)
        {
            //jeżeli PODNR_KOMPLETU wyższe niż 0 nieważne jest aktualnie sprawdzane, pomijamy kontrolę
            if (atol(Daj_PODNR_KOMPLETU()) > 0)
                return 0;
            //jeżeli numer dokumentu=0 pomijamy kontrole (poprawny dokument)
            if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
                return 0;
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 ||
                POMINSPACJE(i_sIdentyfikator_numer) == 0 ||
                POMINSPACJE(i_sLiczba_ubezp) == 0 ||
                POMINSPACJE(i_sLiczba_FEP) == 0)
                return 0;
            // Counts and the number must be numeric for f_WRFElemT_LICZBA (0 means valid), and the
            // period must be a valid MMyyyy for f_WRFElemT_DATA_MMRRRR; anything else skips.
            if (f_WRFElemT_LICZBA(i_sLiczba_ubezp) != 0 ||
                f_WRFElemT_LICZBA(i_sLiczba_FEP) != 0 ||
                f_WRFElemT_LICZBA(i_sIdentyfikator_numer) != 0)
                return 0;

            if (f_WRFElemT_DATA_MMRRRR(i_sIdentyfikator_okres) != 0)
                return 0;

            int iLiczbaFEP = atol(i_sLiczba_FEP);
            int iNumerKomplet = atol(i_sIdentyfikator_numer);
            int iLiczbaUbezp = atol(i_sLiczba_ubezp);
            // At 50 or more insured this rule steps aside; XU0050_2 takes exactly those documents,
            // so each count is checked by one of the two.
            if (iLiczbaUbezp >= 50)
                return 0;

            // Prefixing day "01" turns the MMyyyy period into a full ddMMyyyy date, which is then
            // moved one month back before the set lookup.
            i_sIdentyfikator_okres = "01" + i_sIdentyfikator_okres;
            DateTime okresdok;
            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, 
                "ddMMyyyy", culture, DateTimeStyles.None, out okresdok))
                return 0;

            //XU0050_1,XU0050_1_2 dla pierwszych komletów należy zredukować  „Identyfikator (okres)” o jeden.
            okresdok = okresdok.AddMonths(-1);
            object [] Kompl;
            //ostatni komplet w okresie dotyczacym sprawdzenia
            if (!F_Daj_KL_dla_dokumentu(iNumerKomplet.ToString(), okresdok, ID_PL_DRAMERO, out Kompl))
                return 0;
            // Element 3 of the returned set data is the document count that f_bKplLiczbaSkladkaFEP
            // needs.
            int liczbaDok = Convert.ToInt32(Kompl[3]);

            int iSumaFEP;
            double dSumaSkladek;
            if (!f_bKplLiczbaSkladkaFEP(liczbaDok, ID_PL_DRAMERO, iNumerKomplet, okresdok, 
                out iSumaFEP, out dSumaSkladek))
                return 0;

            // Tolerance is 20% either way in floating point. Example: iSumaFEP 10 accepts 8 to 12,
            // and 7 or 13 fails. With iSumaFEP 0 only a declared 0 passes.
            if (iLiczbaFEP < 0.8 * iSumaFEP || iLiczbaFEP > 1.2 * iSumaFEP)
                return 69005001L;

            return 0;
        }

        /// <summary>
        /// Same flow as XU0050_1 for documents with 50 or more insured.
        /// </summary>
        public long XU0050_2(string i_sIdentyfikator_okres, string i_sIdentyfikator_numer, string i_sLiczba_ubezp,
                                string i_sLiczba_FEP)
        {
            //jeżeli PODNR_KOMPLETU wyższe niż 0 nieważne jest aktualnie sprawdzane, pomijamy kontrolę
            if (atol(Daj_PODNR_KOMPLETU()) > 0)
                return 0;
            //jeżeli numer dokumentu=0 pomijamy kontrole (poprawny dokument)
            if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
                return 0;
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 ||
                POMINSPACJE(i_sIdentyfikator_numer) == 0 ||
                POMINSPACJE(i_sLiczba_ubezp) == 0 ||
                POMINSPACJE(i_sLiczba_FEP) == 0)
                return 0;
            if (f_WRFElemT_LICZBA(i_sLiczba_ubezp) != 0 ||
                f_WRFElemT_LICZBA(i_sLiczba_FEP) != 0 ||
                f_WRFElemT_LICZBA(i_sIdentyfikator_numer) != 0)
                return 0;

            if (f_WRFElemT_DATA_MMRRRR(i_sIdentyfikator_okres) != 0)
                return 0;

            int iLiczbaUbezp = atol(i_sLiczba_ubezp);
            int iLiczbaFEP = atol(i_sLiczba_FEP);
            int iNumerKomplet = atol(i_sIdentyfikator_numer);

            // Below 50 insured this rule steps aside, leaving those documents to XU0050_1.
            if (iLiczbaUbezp < 50)
                return 0;

            i_sIdentyfikator_okres = "01" + i_sIdentyfikator_okres;
            DateTime okresdok;
            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, 
                "ddMMyyyy", culture, DateTimeStyles.None, out okresdok))
                return 0;

            //XU0050_1,XU0050_1_2 dla pierwszych komletów należy zredukować  „Identyfikator (okres)” o jeden.
            okresdok = okresdok.AddMonths(-1);
            object [] Kompl;
            //ostatni komplet w okresie dotyczacym sprawdzenia
            if (!F_Daj_KL_dla_dokumentu(iNumerKomplet.ToString(), okresdok, ID_PL_DRAMERO, out Kompl))
                return 0;
            int liczbaDok = Convert.ToInt32(Kompl[3]);

            int iSumaFEP;
            double dSumaSkladek;
            if (!f_bKplLiczbaSkladkaFEP(liczbaDok, ID_PL_DRAMERO, iNumerKomplet, okresdok, 
                out iSumaFEP, out dSumaSkladek))
                return 0;

            // Tolerance is 10% either way. Example: iSumaFEP 100 accepts 90 to 110, and 89 or 111
            // fails.
            if (iLiczbaFEP < 0.9 * iSumaFEP || iLiczbaFEP > 1.1 * iSumaFEP)
                return 69005002L;

            return 0;
        }

        /// <summary>
        /// Compares the average contribution per FEP on this document with the average from the
        /// previous period's set, within 20% either way. There is no insured-count split.
        /// </summary>
        public long XU0050_3(string i_sIdentyfikator_okres, string i_sIdentyfikator_numer, string i_sSuma_skladek_FEP,
                                string i_sLiczba_FEP)
        {
            //jeżeli PODNR_KOMPLETU wyższe niż 0 nieważne jest aktualnie sprawdzane, pomijamy kontrolę
            if (atol(Daj_PODNR_KOMPLETU()) > 0)
                return 0;
            //jeżeli numer dokumentu=0 pomijamy kontrole (poprawny dokument)
            if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
                return 0;
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 ||
                POMINSPACJE(i_sIdentyfikator_numer) == 0 ||
                POMINSPACJE(i_sLiczba_FEP) == 0 || POMINSPACJE(i_sSuma_skladek_FEP) == 0)
                return 0;
            if (f_WRFElemT_LICZBA(i_sLiczba_FEP) != 0 ||
                f_WRFElemT_LICZBA(i_sIdentyfikator_numer) != 0)
                return 0;

            if (f_WRFElemT_DATA_MMRRRR(i_sIdentyfikator_okres) != 0)
                return 0;

            double dblSumaSkladekFEP;
            //jeżeli wartość nie jest liczbowa, pomiń kontrolę
            if (!f_String_bTryParseKwota(i_sSuma_skladek_FEP, out dblSumaSkladekFEP))
                return 0;
            dblSumaSkladekFEP = dblSumaSkladekFEP / 100;  //grosze -> pln
            int iLiczbaFEP = atol(i_sLiczba_FEP);
            int iNumerKomplet = atol(i_sIdentyfikator_numer);

            i_sIdentyfikator_okres = "01" + i_sIdentyfikator_okres;
            DateTime okresdok;
            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, 
                "ddMMyyyy", culture, DateTimeStyles.None, out okresdok))
                return 0;
            //XU0050_1,XU0050_1_2 dla pierwszych komletów należy zredukować  „Identyfikator (okres)” o jeden.
            okresdok = okresdok.AddMonths(-1);
            object [] Kompl;
            //ostatni komplet w okresie dotyczacym sprawdzenia
            if (!F_Daj_KL_dla_dokumentu(iNumerKomplet.ToString(), okresdok, ID_PL_DRAMERO, out Kompl))
                return 0;
            int liczbaDok = Convert.ToInt32(Kompl[3]);
            int iSumaFEP;
            double dSumaSkladek;
            if (!f_bKplLiczbaSkladkaFEP(liczbaDok, ID_PL_DRAMERO, iNumerKomplet, okresdok, 
                out iSumaFEP, out dSumaSkladek))
                return 0;

            // A zero on either side would make an average undefined, so the rule is skipped.
            if (iSumaFEP == 0 || iLiczbaFEP == 0)
                return 0;
            //Średnia składka jednego FEP
            dSumaSkladek = dSumaSkladek / iSumaFEP;
            // Example: 1200.00 declared over 4 FEP averages 300. A previous 3000 over 10 FEP also
            // averages 300, giving an accepted band of 240 to 360.
            dblSumaSkladekFEP = dblSumaSkladekFEP / iLiczbaFEP;

            if (dblSumaSkladekFEP < 0.8 * dSumaSkladek || dblSumaSkladekFEP > 1.2 * dSumaSkladek)
                return 69005003L;

            return 0;
        }
        #endregion

    }
}
