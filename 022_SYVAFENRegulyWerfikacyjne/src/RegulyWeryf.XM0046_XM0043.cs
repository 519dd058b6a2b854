/*
 * Holds verification rules of the partial class RegulyWeryf. Each rule is a public method that
 * takes field values as strings and returns -1 when the rule is broken and 0 otherwise. Most rules
 * return 0 early when a required input fails its POMINSPACJE check or when a parameter or date
 * cannot be read. Most rules build SQL text for the shared Connection, filtering by the instance's
 * ID_PL_DRAMERO and, in some rules, ID_UB_DRAMERO, and decide from whether any rows come back.
 * Some also read dated parameters through fs_DajParamW or look up codes with
 * SlownikiXml.CzyIstniejeWierszW. No rule calls another, so they can run in any order once
 * Connection and both identifiers are set.
 */
using SYVAFEN.BAZAINFO;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq.Expressions;
using System.Collections.Generic;
using SlownikiXml_ns;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Applies only when i_sIdent compares equal to "01" through POMINSTRCMP. It returns -1
        /// when PLATN_DRA2RCA2 already holds a row for the same payer, insured person and
        /// contribution year.
        /// </summary>
        public long XM0046_3(string i_sIdent, string i_sRok)
        {
            if (POMINSPACJE(i_sIdent) > 0 && POMINSPACJE(i_sRok) > 0)
            {
                // WRFDelSpacje works on this method's own copy of i_sRok, so the caller's string
                // is untouched; the result is what atol reads below.
                WRFDelSpacje(ref i_sRok);

                if (POMINSTRCMP(i_sIdent, "01") == 0)
                {
                    using (DbCommand cmd = Connection.CreateCommand())
                    {
                        // Only numeric values reach the SQL: both identifiers come from ToString
                        // and the year goes through atol first. For example, with ID_PL_DRAMERO
                        // 12, ID_UB_DRAMERO 7 and atol giving 2023, the filter ends in "= 12 AND
                        // A.ID_UB_DRAMERO = 7 AND A.I_ROK_PODST_SKL = 2023".
                        cmd.CommandText = "SELECT ID_DOKUMENT " + "FROM PLATN_DRA2RCA2 A " + "WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " " + "AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " " + "AND A.I_ROK_PODST_SKL = " + atol(i_sRok).ToString();

                        object o = cmd.ExecuteScalar();

                        // ExecuteScalar returns null only when the query yields no row. A matching
                        // row whose ID_DOKUMENT is NULL comes back as DBNull.Value, which is not
                        // null, so it still gives -1.
                        if (o != null)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// For document numbers 2 to 39, requires that the payer already has at least one stored
        /// declaration numbered 1 to 39 in the same year. The insured person is not part of the
        /// filter.
        /// </summary>
        public long XM0046_4(string i_sIdent, string i_sRok)
        {
            if (POMINSPACJE(i_sIdent) > 0 && POMINSPACJE(i_sRok) > 0)
            {
                WRFDelSpacje(ref i_sRok);

                var ident = atol(i_sIdent);
                // Both bounds are exclusive, so idents 1 and 40 and above skip the lookup and
                // pass.
                if (ident > 1 && ident < 40)
                {
                    using (DbCommand cmd = Connection.CreateCommand())
                    {
                        cmd.CommandText = "SELECT A.ID_DOKUMENTU " +
                                            "FROM PLATN_DRA2RCA2 A " +
                                            "WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " " +
                                            "AND A.I_ROK_PODST_SKL = " + atol(i_sRok).ToString() + " " +
                                            "AND A.I_ID_DEKLARACJI >= 1  " +
                                            "AND A.I_ID_DEKLARACJI < 40";

                        object o = cmd.ExecuteScalar();

                        // An empty result means no earlier declaration in the 1 to 39 range, which
                        // breaks the rule.
                        if (o == null)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Finds the payer's latest stored declaration for the year and proceeds only if the new
        /// base, read in hundredths, exceeds that declaration's base. It then scans earlier
        /// contribution records whose TKL starts with the year for a lower base under an insurance
        /// code from group 3 of dictionary 10065. The timing of such a record against the
        /// MDG_PLUS_MC_OD start date decides whether -1 is returned.
        /// </summary>
        public long XM0048_1(string i_sIdent, string i_sRok, string i_sPrzychod, string i_sPodstawa)
        {
            if (POMINSPACJE(i_sIdent) > 0 && POMINSPACJE(i_sRok) > 0 && POMINSPACJE(i_sPrzychod) > 0 && POMINSPACJE(i_sPodstawa) > 0)
            {
                // Document number 1 and non-positive income or base skip the rule. The year is not
                // range-checked here; it only has to be non-blank.
                if (atol(i_sIdent) > 1 && atol(i_sPrzychod) > 0 && atol(i_sPodstawa) > 0)
                {
                    string query = "SELECT A.I_ID_DEKLARACJI numer, A.KOLEJKA kolejka, A.IV_DATA_WYPEL data_wypel, A.III_NAJN_PODSTAWA podstawa FROM PLATN_DRA2RCA2 A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.I_ROK_PODST_SKL = " + atol(i_sRok).ToString();
                    double ostatnia_podstawa = 0;

                    using (var ostatnia_deklaracjaAdapter = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                    {
                        DataTable poprzednie_dokumenty = new DataTable();
                        ostatnia_deklaracjaAdapter.Fill(poprzednie_dokumenty);
                        // No earlier declaration for the year means there is nothing to compare
                        // against, so the rule passes.
                        if (poprzednie_dokumenty.Rows.Count == 0) return 0;

                        // The first row is the starting candidate. The loop replaces it by higher
                        // declaration number, then by higher kolejka on a tie, then by later fill
                        // date on a further tie.
                        var ostatnia_deklaracja = poprzednie_dokumenty.Rows[0];

                        foreach (DataRow row in poprzednie_dokumenty.Rows)
                        {
                            int numer = 0;
                            int kolejka = 0;
                            DateTime data_wypel = DateTime.MinValue;

                            // A DataRow column is never C# null; a DBNull value becomes "" through
                            // Convert.ToString. TryParse then fails and leaves kolejka at 0, or
                            // data_wypel at DateTime.MinValue, so that row loses the tie-breaks.
                            if (row["kolejka"] != null) int.TryParse(Convert.ToString(row["kolejka"]), out kolejka);
                            if (row["data_wypel"] != null) DateTime.TryParse(Convert.ToString(row["data_wypel"]), out data_wypel);

                            // Rows whose number cannot be parsed are skipped entirely and can
                            // never become the latest declaration. They can only stay latest by
                            // being the first row.
                            if (row["numer"] != null && int.TryParse(Convert.ToString(row["numer"]), out numer))
                            {
                                int ostatni_numer;
                                // The current candidate's number is parsed again on each pass. An
                                // unparsable candidate number counts as 0, so any row with a
                                // parsed number above 0 replaces it.
                                int.TryParse(Convert.ToString(ostatnia_deklaracja["numer"]), out ostatni_numer);
                                if (numer > ostatni_numer)
                                {
                                    ostatnia_deklaracja = row;
                                }
                                else if (numer == ostatni_numer)
                                {
                                    int ostatnia_kolejka;
                                    int.TryParse(Convert.ToString(ostatnia_deklaracja["kolejka"]), out ostatnia_kolejka);
                                    if (kolejka > ostatnia_kolejka)
                                    {
                                        ostatnia_deklaracja = row;
                                    }
                                    else if (kolejka == ostatnia_kolejka)
                                    {
                                        DateTime ostatnia_data;
                                        DateTime.TryParse(Convert.ToString(ostatnia_deklaracja["data_wypel"]), out ostatnia_data);
                                        if (data_wypel > ostatnia_data)
                                        {
                                            ostatnia_deklaracja = row;
                                        }
                                    }
                                }
                            }
                        }
                        // A NULL or unparsable base gives 0, which makes any positive new base
                        // larger below.
                        double.TryParse(ostatnia_deklaracja["podstawa"].ToString(), out ostatnia_podstawa);
                    }

                    // i_sPodstawa is in hundredths. For example, "550000" becomes 5500.00, which
                    // exceeds a stored 5000.00, so the history search runs. A new base at or below
                    // the latest stored one passes.
                    if (atof(i_sPodstawa) / 100.0 > ostatnia_podstawa)
                    {
                        // Doubling single quotes keeps the year inside its SQL string literal in
                        // all three parts of the UNION.
                        string rokSql = i_sRok.Replace("'", "''");
                        query = "SELECT A.X_1_1 kod_tyt, A.X_2 podstawa_emre, A.TKL TKL FROM DOKROZL_DEKLARACJA A " +
                                        "where substr(A.TKL, 1, 4) = '" + rokSql + "' UNION " +
                                        " SELECT A.III_B_1_1 kod_tyt, A.III_B_4 podstawa_emre, A.TKL TKL FROM UBEZP_SKLAD A " +
                                        "where substr(A.TKL, 1, 4) = '" + rokSql + "' UNION " +
                                        " SELECT A.X_1_1 kod_tyt, A.X_2 podstawa_emre, A.TKL TKL FROM ZUSDRA A " +
                                        "where substr(A.TKL, 1, 4) = '" + rokSql + "'";

                        using (var daneEmeryta = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                        {
                            DataTable poprzedni_emeryt = new DataTable();
                            daneEmeryta.Fill(poprzedni_emeryt);
                            // With no earlier contribution records for the year the rule passes,
                            // and the MDG_PLUS_MC_OD parameter is never read.
                            if (poprzedni_emeryt.Rows.Count == 0) return 0;

                            string termin;
                            if (!fs_DajParamW("MDG_PLUS_MC_OD", "D", DateTime.Now, out termin)) return 0;

                            DateTime data_od;
                            // The parameter must be exactly yyyy-MM-dd under the class's culture.
                            // Otherwise the rule passes rather than guessing a start month.
                            if (!DateTime.TryParseExact(termin, "yyyy-MM-dd", culture, DateTimeStyles.None, out data_od)) return 0;

                            int numer_dok = atol(i_sIdent);

                            foreach (DataRow row in poprzedni_emeryt.Rows)
                            {
                                // Rows with a NULL code, TKL or base are ignored, because each of
                                // the three values is needed below.
                                if (row["kod_tyt"] != DBNull.Value && row["TKL"] != DBNull.Value && row["podstawa_emre"] != DBNull.Value)
                                {
                                    var warunki = new List<cWarunek>();
                                    warunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3"));
                                    warunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, row["kod_tyt"].ToString().Trim()));
                                    // Only records whose title code appears in group 3 of the
                                    // dictionary named by fb_NazwaSlownika(10065) are considered.
                                    bool czypasujekodtyt = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunki);

                                    if (czypasujekodtyt)
                                    {
                                        string kluczsortowania = row["TKL"].ToString();
                                        // The TKL is cut by position: characters at index 5 and 6
                                        // are read as the month, and everything from index 11 as
                                        // the record number. A TKL shorter than 11 characters
                                        // makes Substring(11) throw instead of returning 0.
                                        int numer = atol(kluczsortowania.Substring(11));
                                        int miesiac = atol(kluczsortowania.Substring(5, 2));

                                        // double.Parse uses the current culture and throws on an
                                        // unparsable base. The stored base is compared against the
                                        // same hundredths-scaled new base as above.
                                        if (double.Parse(row["podstawa_emre"].ToString()) < atof(i_sPodstawa) / 100.0 && numer >= 0 && numer <= 39)
                                        {
                                            // A qualifying record breaks the rule if its year
                                            // differs from the parameter's year. Within that year,
                                            // it breaks the rule for documents 2 to 39 when its
                                            // month is before the start month, or for documents 41
                                            // to 49 when its month is on or after it. For example,
                                            // with a start date of 2024-07-01, year 2024, document
                                            // 5 and a record in month 3, 3 < 7 gives -1.
                                            if (atol(i_sRok) != data_od.Year || (atol(i_sRok) == data_od.Year && numer_dok > 1 && numer_dok < 40 && miesiac < data_od.Month) || (atol(i_sRok) == data_od.Year && numer_dok > 40 && numer_dok < 50 && miesiac >= data_od.Month))
                                            {
                                                return -1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// For declarations numbered 1 to 39, checks a payer whose previous-year activity record in
        /// PLATN_MDG covers the full year. It returns -1 if the income, in hundredths, exceeds 30
        /// times that year's MIN_PODSTAWA and the year is not after MDG_PLUS_ROK_OD.
        /// </summary>
        public long XM0049_1(string i_sRok, string i_sPrzychod, string i_sNumer)
        {
            if (POMINSPACJE(i_sRok) > 0 && POMINSPACJE(i_sPrzychod) > 0 && POMINSPACJE(i_sNumer) > 0)
            {
                int numer = atol(i_sNumer);
                if (numer >= 1 && numer < 40)
                {
                    int liczba_dni;
                    // The day count is for the year before i_sRok, since the lookup below targets
                    // ROK_DNI_DZIAL = year - 1. For example, for 2025 the previous year 2024 is
                    // leap, giving 366.
                    if (f_bCzyRokPrzestepny(atol(i_sRok) - 1) == true)
                    {
                        liczba_dni = 366;
                    }
                    else
                    {
                        liczba_dni = 365;
                    }

                    string query = "SELECT * FROM PLATN_MDG A " +
                                    "WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " " +
                                    "AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " " +
                                    "AND A.LICZBA_DNI_DZIAL = " + liczba_dni.ToString() + " " +
                                    "AND A.ROK_DNI_DZIAL = " + (atol(i_sRok) - 1).ToString();

                    using (DbDataAdapter czyRokIstnieje = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                    {
                        DataTable poprzedni_rok = new DataTable();
                        czyRokIstnieje.Fill(poprzedni_rok);

                        if (poprzedni_rok.Rows.Count > 0)
                        {
                            string pole;
                            // ParseExact with "yyyy" yields 1 January of the previous year, so
                            // MIN_PODSTAWA is read as in force at that date.
                            if (!fs_DajParamW("MIN_PODSTAWA", "C", DateTime.ParseExact((atol(i_sRok) - 1).ToString(), "yyyy", culture), out pole)) return 0;
                            string rok;
                            if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out rok)) return 0;

                            int roksys = atol(rok);
                            var minpodstawa = Convert.ToDouble(pole);

                            // For example, a minimum of 4242.00 gives a limit of 127260.00. An
                            // income of "12726100" means 127261.00, which exceeds it and gives -1
                            // when the year is at or before roksys.
                            if (atof(i_sPrzychod) / 100 > (30 * minpodstawa) && atol(i_sRok) <= roksys)
                            {
                                return -1;
                            }
                        }
                    }
                    return 0;
                }
            }
            return 0;
        }
        /// <summary>
        /// Counterpart of XM0049_1 for a previous year with fewer or more activity days than the
        /// full year. It prorates the minimum base by the stored day count before applying the
        /// 30-fold limit.
        /// </summary>
        public long XM0049_2(string i_sRok, string i_sPrzychod, string i_sNumer)
        {
            if (POMINSPACJE(i_sRok) > 0 && POMINSPACJE(i_sPrzychod) > 0 && POMINSPACJE(i_sNumer) > 0)
            {
                int numer = atol(i_sNumer);
                if (numer >= 1 && numer < 40)
                { 
                    int liczba_dni;
                    if (f_bCzyRokPrzestepny(atol(i_sRok) - 1) == true)
                    {
                        liczba_dni = 366;
                    }
                    else
                    {
                        liczba_dni = 365;
                    }

                    string query = "SELECT A.LICZBA_DNI_DZIAL AS liczba_dni " +
                                    "FROM PLATN_MDG A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " " +
                                    "AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " " +
                                    "AND A.LICZBA_DNI_DZIAL != " + liczba_dni.ToString() + " " +
                                    "AND A.ROK_DNI_DZIAL = " + (atol(i_sRok) - 1).ToString();

                    using (DbDataAdapter czyRokIstnieje = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                    {
                        DataTable poprzedni_rok = new DataTable();
                        czyRokIstnieje.Fill(poprzedni_rok);

                        if (poprzedni_rok.Rows.Count > 0)
                        {
                            string pole;
                            if (!fs_DajParamW("MIN_PODSTAWA", "C", DateTime.ParseExact((atol(i_sRok) - 1).ToString(), "yyyy", culture), out pole)) return 0;
                            var minpodstawa = Convert.ToDouble(pole);

                            // Only the first returned row's day count is used. For example, a
                            // minimum of 3650 in a 365-day year with 73 stored days gives 3650 /
                            // 365 * 73 = 730, so the limit is 30 * 730 = 21900.00.
                            double minpodstawaWDanymRoku = minpodstawa / liczba_dni * Convert.ToDouble(poprzedni_rok.Rows[0]["liczba_dni"]);
                            double limitSkladki = Math.Round(30 * minpodstawaWDanymRoku, 2);

                            // Income and limit are both rounded to two decimals before comparing,
                            // so fractions below a hundredth do not tip the result.
                            double przychod = Math.Round(atof(i_sPrzychod) / 100, 2);

                            string rok;
                            if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out rok)) return 0;
                            int roksys = atol(rok);

                            if (przychod > limitSkladki && atol(i_sRok) <= roksys)
                            {
                                return -1;

                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Returns -1 when the payer already has a stored declaration for the same year whose nine
        /// income, base and earnings columns all match the given values. Declarations 1 and 40 are
        /// exempt.
        /// </summary>
        public long XM0061_1(string i_sIdent, string i_sRok, string i_sPrzychod, string i_sPodstawa, string i_sDochod, string i_sPrzychodKP, string i_sDochodKP, string i_sPrzychodR, string i_sDochodR,
                             string i_sPrzychodO, string i_sDochodO)
        {
            decimal przychod = 0;
            decimal podstawa = 0;
            decimal dochod = 0;
            decimal przychodKP = 0;
            decimal dochodKP = 0;
            decimal przychodR = 0;
            decimal dochodR = 0;
            decimal przychodO = 0;
            decimal dochodO = 0;

            if (POMINSPACJE(i_sIdent) > 0 && POMINSPACJE(i_sRok) > 0)
            {
                if (atol(i_sIdent) != 1 && atol(i_sIdent) != 40)
                {
                    // Numbers above 40 are compared only with stored declarations numbered 40 or
                    // more. All other numbers are compared only with those below 40.
                    string czyDataJest = atol(i_sIdent) > 40 ? " AND A.I_ID_DEKLARACJI >= 40 " : " AND A.I_ID_DEKLARACJI < 40 ";

                    // The decimal argument only gives TryParse a place to write. Text that
                    // decimal.TryParse cannot read under the current culture, including an empty
                    // value, becomes an IS NULL test. Otherwise the value in hundredths is written
                    // with two invariant decimals; for example, "123456" becomes " =
                    // TRIM('1234.56')".
                    Func<string, decimal, string> wartoscwSql = (string x, decimal y) =>
                    {
                        if (!decimal.TryParse(x, out y)) return " IS NULL ";
                        return " = TRIM('" + (y / 100m).ToString("0.00", CultureInfo.InvariantCulture) + "')";
                    };

                    var query = "SELECT * FROM PLATN_DRA2RCA2 A " + "WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " " + "AND A.I_ROK_PODST_SKL = TRIM('" + i_sRok.Replace("'", "''") + "') " + "AND A.III_PRZYCHOD_DZIAL " + wartoscwSql(i_sPrzychod, przychod) + " " + "AND A.III_NAJN_PODSTAWA " + wartoscwSql(i_sPodstawa, podstawa) + " " + "AND A.III_DOCHOD " + wartoscwSql(i_sDochod, dochod) + " " + "AND A.IV_PRZYCHOD_KARTA " + wartoscwSql(i_sPrzychodKP, przychodKP) + " " + "AND A.IV_DOCHOD_KARTA " + wartoscwSql(i_sDochodKP, dochodKP) + " " + "AND A.IV_PRZYCHOD_RYCZALT " + wartoscwSql(i_sPrzychodR, przychodR) + " " + "AND A.IV_DOCHOD_RYCZALT " + wartoscwSql(i_sDochodR, dochodR) + " " + "AND A.IV_PRZYCHOD_OGOLNE " + wartoscwSql(i_sPrzychodO, przychodO) + " " + "AND A.IV_DOCHOD_OGOLNE " + wartoscwSql(i_sDochodO, dochodO) + " " + czyDataJest;

                    using (DbDataAdapter czyDokumentIstnieje = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                    {
                        DataTable istniejacedokumenty = new DataTable();
                        czyDokumentIstnieje.Fill(istniejacedokumenty);

                        // Any exact match means a duplicate declaration, so the rule fails.
                        if (istniejacedokumenty.Rows.Count > 0)
                        {
                            return -1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Limits the declaration number by year. In the year given by MDG_PLUS_ROK_OD, numbers 1
        /// to 49 are allowed; in every other year only 1 to 39.
        /// </summary>
        public long XM0062_1(string i_sIdent, string i_sRok)
        {
            if (POMINSPACJE(i_sIdent) > 0 && POMINSPACJE(i_sRok) > 0)
            {
                string rok;
                if(!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out rok)) return 0;

                int roksys = atol(rok);
                // int.Parse, unlike atol used elsewhere, throws on an ident that is not a plain
                // integer.
                int ident = int.Parse(i_sIdent);

                // For example, with roksys 2024, ident 45 passes for year 2024 but gives -1 for
                // year 2023.
                if (atol(i_sRok) != roksys)
                {
                    if (ident < 1 || ident > 39)
                    {
                        return -1;
                    }
                }
                else
                {

                    if (ident < 1 || ident > 49)
                    {
                        return -1;
                    }
                }
                return 0;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// For numbers below 39, returns -1 when the payer already has a declaration in the same
        /// year whose number is at least the given one and within 1 to 39. For example, ident 5
        /// with a stored declaration 7 fails.
        /// </summary>
        public long XM0062_2(string i_sIdent, string i_sRok)
        {
            if (POMINSPACJE(i_sIdent) > 0 && POMINSPACJE(i_sRok) > 0)
            {
                if (atol(i_sIdent) < 39)
                {
                    var dokumenty_z_wiekszym_numerem = "SELECT * FROM PLATN_DRA2RCA2 A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.I_ROK_PODST_SKL = " + atol(i_sRok.Trim()).ToString() + " AND A.I_ID_DEKLARACJI >= " + atol(i_sIdent.Trim()).ToString() + " AND A.I_ID_DEKLARACJI >= 01 " + " AND A.I_ID_DEKLARACJI <= 39 ";

                    using (DbDataAdapter druga_deklaracja_adapter = RegulySkrosneBazyObj.CreateDataAdapter(dokumenty_z_wiekszym_numerem, Connection))
                    {
                        DataTable w_kolejnosci_deklarac = new DataTable();
                        druga_deklaracja_adapter.Fill(w_kolejnosci_deklarac);

                        if (w_kolejnosci_deklarac.Rows.Count > 0)
                        {
                            return -1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Reads the RIA_ROK_DO date. It returns -1 when the deregistration date is later than the
        /// day after that date and f_WRFRoznicaDni between the two given dates is not 1.
        /// </summary>
        public long XA0023_1(string i_sDatawyrej, string i_sDatarozw)
        {
            if (POMINSPACJE(i_sDatawyrej) > 0 && POMINSPACJE(i_sDatarozw) > 0)
            {
                string rok;
                if(!fs_DajParamW("RIA_ROK_DO", "D", DateTime.Now, out rok)) return 0;


                // Convert.ToDateTime reads the parameter text with the current culture.
                var roksys = Convert.ToDateTime(rok);
                DateTime dokDate;

                // An unparsable deregistration date makes the rule pass rather than throw.
                if (!DateTime.TryParseExact(i_sDatawyrej, "ddMMyyyy", culture, DateTimeStyles.None, out dokDate)) return 0;

                // For example, a parameter date of 2024-12-31 moves the cut-off to 2025-01-01, so
                // a deregistration on 02012025 is later and fails unless the day difference is 1.
                if (f_WRFRoznicaDni(i_sDatawyrej, i_sDatarozw) != 1 && dokDate > roksys.AddDays(1))
                {
                    return -1;
                }
            }

            return 0;
        }
        /// <summary>
        /// Applies unless i_sPierwszorazowy equals "3", and only when all five termination fields
        /// are blank. It returns -1 if the insured person has a coverage period starting between
        /// 1999-01-01 and the RIA_ROK_DO date whose title code passes fb_WRFKodSprawdzArkusze for
        /// sheet 10068.
        /// </summary>
        public long XA0019_1(string i_sDataRozw, string i_sKodWygas, string i_sKodPodstawy, string i_sPodstawaPrawn, string i_sStrona, string i_sPierwszorazowy)
        {
            if (POMINSTRCMP(i_sPierwszorazowy, "3") != 0)
            {
                if (POMINSPACJE(i_sDataRozw) == 0 && POMINSPACJE(i_sKodWygas) == 0 && POMINSPACJE(i_sKodPodstawy) == 0 && POMINSPACJE(i_sPodstawaPrawn) == 0 && POMINSPACJE(i_sStrona) == 0)
                {
                    string rok;
                    if(!fs_DajParamW("RIA_ROK_DO", "D", DateTime.Now, out rok)) return 0;
                    var roksys = Convert.ToDateTime(rok);

                    // DATAOD <> DATADO leaves out zero-length periods. The dates are compared as
                    // yyyy-MM-dd text literals, and DateTime.Parse of the fixed 1999 date uses the
                    // current culture.
                    string query = "SELECT A.KODTYTUB kod_tyt FROM UBEZP_PODLEGANIE A " + "WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " " + "AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " " + "AND A.DATAOD <= '" + roksys.ToString("yyyy-MM-dd") + "' " + "AND A.DATAOD >= '" + DateTime.Parse("1999.01.01").ToString("yyyy-MM-dd") + "' " + "AND A.DATAOD <> A.DATADO ";

                    using (DbDataAdapter sprawdzenieceogoAdapter = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                    {
                        DataTable sprawdznaceikodtyt = new DataTable();
                        sprawdzenieceogoAdapter.Fill(sprawdznaceikodtyt);

                        if (sprawdznaceikodtyt.Rows.Count == 0) return 0;

                        foreach (DataRow row in sprawdznaceikodtyt.Rows)
                        {
                            // A DBNull code reaches the sheet check as an empty string through
                            // Convert.ToString.
                            if (row["kod_tyt"] != null)
                            {
                                if (fb_WRFKodSprawdzArkusze(10068, Convert.ToString(row["kod_tyt"]), 0))
                                {
                                    return -1;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// For value "1", returns -1 if either UBEZP_INNE, flagged CZY_RIA_UBEZP = 'T', or
        /// K_DOKZR_ZUSRIA already holds a record for this payer and insured person.
        /// </summary>
        public long XA0021_1(string i_sPierwszorazowe)
        {
            if (POMINSPACJE(i_sPierwszorazowe) > 0)
            {
                if (POMINSTRCMP(i_sPierwszorazowe, "1") == 0)
                {
                    var query = "SELECT A.ID_DOKUMENT AS A FROM UBEZP_INNE A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND A.CZY_RIA_UBEZP = 'T' " +
                    "UNION SELECT A.ID_DOKUMENTU AS A FROM K_DOKZR_ZUSRIA A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString();

                    using (DbDataAdapter CzyDokumentyIstnieja = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                    {
                        DataTable istniejace_dokumenty = new DataTable();
                        CzyDokumentyIstnieja.Fill(istniejace_dokumenty);

                        if (istniejace_dokumenty.Rows.Count > 0)
                        {
                            return -1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Mirror of XA0021_1 using the same query: for values "2" or "3", a record in one of the
        /// two tables must already exist, and its absence gives -1.
        /// </summary>
        public long XA0022_1(string i_sPierwszorazowe)
        {
            if (POMINSPACJE(i_sPierwszorazowe) > 0)
            {
                if (POMINSTRCMP(i_sPierwszorazowe, "2") == 0 || POMINSTRCMP(i_sPierwszorazowe, "3") == 0)
                {
                    var query = "SELECT A.ID_DOKUMENT AS A FROM UBEZP_INNE A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND A.CZY_RIA_UBEZP = 'T' " +
                    "UNION SELECT A.ID_DOKUMENTU AS A FROM K_DOKZR_ZUSRIA A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString();

                    using (DbDataAdapter CzyDokumentyIstnieja = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                    {
                        DataTable istniejace_dokumenty = new DataTable();
                        CzyDokumentyIstnieja.Fill(istniejace_dokumenty);

                        if (istniejace_dokumenty.Rows.Count == 0)
                        {
                            return -1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// After the RIA_ROK_DO cut-off, deregistering under a title code from groups 6 to 7 of
        /// dictionary 10065 fails in two cases. The first is a pending statement with status 'Z'
        /// filled by the deregistration date while the payer has no appeal recorded. The second is
        /// a submitted statement filled by that date.
        /// </summary>
        public long XA0024_1(string i_sWyrejestrowanie, string i_sKodTyt, string i_sDataWyrej)
        {
            if (POMINSPACJE(i_sWyrejestrowanie) > 0 && POMINSPACJE(i_sKodTyt) > 0 && POMINSPACJE(i_sDataWyrej) > 0)
            {
                string rok;
                if (!fs_DajParamW("RIA_ROK_DO", "D", DateTime.Now, out rok)) return 0;
                var roksys = Convert.ToDateTime(rok);
                // ParseExact throws on a malformed date, whereas XA0023_1 returns 0 in that case.
                var dataWyrej = DateTime.ParseExact(i_sDataWyrej, "ddMMyyyy", culture, DateTimeStyles.None);

                if (dataWyrej > roksys.AddDays(1))
                {
                    var warunki = new List<cWarunek>();
                    // The three conditions are combined by CzyIstniejeWierszW: group from 6 to 7
                    // and an exact title code.
                    warunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.wiekszy_rowny, "6"));
                    warunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.mniejszy_rowny, "7"));
                    warunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
                    bool czyKodIstnieje = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunki);

                    if (czyKodIstnieje)
                    {
                        string query = "SELECT * FROM PLATN_OSWRIA A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.DATA_WYPEL_ZGL_OSW <= '" + dataWyrej.ToString("yyyy-MM-dd") + "' AND A.STATUS_OSW = 'Z'";

                        using (var nieZakonczoneZgloszeniaAdapter = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                        {
                            DataTable nieZakonczoneZgloszenia = new DataTable();
                            nieZakonczoneZgloszeniaAdapter.Fill(nieZakonczoneZgloszenia);

                            if (nieZakonczoneZgloszenia.Rows.Count > 0)
                            {
                                query = "SELECT * FROM K_DOKZR_ZUSOSW A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.II_ODWOLANIEOSWIAD IS NOT NULL";

                                using (var CzyMaOdwolanie = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                                {
                                    DataTable CzyMaOdwolanieTable = new DataTable();
                                    CzyMaOdwolanie.Fill(CzyMaOdwolanieTable);

                                    // An appeal anywhere for the payer clears the
                                    // pending-statement case. Control then continues to the
                                    // submitted-statement check below, which can still fail.
                                    if (CzyMaOdwolanieTable.Rows.Count == 0)
                                    {
                                        return -1;
                                    }
                                }
                            }
                        }

                        // This check runs whether or not pending statements were found, and
                        // compares the fill date as yyyy-MM-dd text.
                        query = "SELECT * FROM K_DOKZR_ZUSOSW A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.II_ZLOZENIEOSWIAD IS NOT NULL AND A.III_DATAWYPELN <= '" + dataWyrej.ToString("yyyy-MM-dd") + "'";

                        using (var CzyMaWyrejestDniowe = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                        {
                            DataTable CzyMaWyrejestDniowetable = new DataTable();
                            CzyMaWyrejestDniowe.Fill(CzyMaWyrejestDniowetable);

                            if (CzyMaWyrejestDniowetable.Rows.Count > 0)
                            {
                                return -1;
                            }
                        }
                    }
                }
                return 0;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns -1 when a new submission is given while the payer already has a pending 'Z'
        /// statement in PLATN_OSWRIA or a submitted one in K_DOKZR_ZUSOSW. The insured person is
        /// not filtered.
        /// </summary>
        public long XA0025_1(string i_sZgloszenie)
        {
            if (POMINSPACJE(i_sZgloszenie) > 0)
            {
                var query = "SELECT A.ID AS A FROM PLATN_OSWRIA A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.STATUS_OSW = 'Z' " +
                                "UNION SELECT A.ID AS A FROM K_DOKZR_ZUSOSW A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.II_ZLOZENIEOSWIAD IS NOT NULL";

                using (DbDataAdapter CzyDokumentyIstnieja = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                {
                    DataTable istniejace_dokumenty = new DataTable();
                    CzyDokumentyIstnieja.Fill(istniejace_dokumenty);

                    if (istniejace_dokumenty.Rows.Count > 0)
                    {
                        return -1;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Opposite of XA0025_1 using the same query: an appeal requires such a pending or
        /// submitted statement, and none gives -1.
        /// </summary>
        public long XA0026_1(string i_sOdwolanie)
        {
            if (POMINSPACJE(i_sOdwolanie) > 0)
            {
                var query = "SELECT A.ID AS A FROM PLATN_OSWRIA A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.STATUS_OSW = 'Z' " +
                                "UNION SELECT A.ID AS A FROM K_DOKZR_ZUSOSW A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.II_ZLOZENIEOSWIAD IS NOT NULL";
                using (DbDataAdapter CzyDokumentyIstnieja = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                {
                    DataTable istniejace_dokumenty = new DataTable();
                    CzyDokumentyIstnieja.Fill(istniejace_dokumenty);

                    if (istniejace_dokumenty.Rows.Count == 0)
                    {
                        return -1;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Runs only when f_DajNajnizszaDate returns true and fills dataDokumentu from the six date
        /// fields. For a title code in group 3 of dictionary 10065, it returns -1 when PLATN_MDG
        /// has no record for this payer and insured person for the year before that date, for
        /// example 2023 for a date of 2024-03-15.
        /// </summary>
        public long XM0043_1(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1, string i_sDataVIII2, string i_sDataVIII4, string i_sDataVIII6, string i_sDataIX1)
        {
            DateTime dataDokumentu;
            if (f_DajNajnizszaDate(out dataDokumentu, new string[] { i_sDataVI1, i_sDataVII1, i_sDataVIII2, i_sDataVIII4, i_sDataVIII6, i_sDataIX1 }))
            {
                var warunki = new List<cWarunek>();
                warunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3"));
                warunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
                bool czyKodIstnieje = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunki);

                if (czyKodIstnieje)
                {
                    var query = "SELECT A.ID AS A FROM PLATN_MDG A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND A.ROK_DNI_DZIAL = " + dataDokumentu.AddYears(-1).Year.ToString();


                    using (DbDataAdapter CzyDokumentyIstnieja = RegulySkrosneBazyObj.CreateDataAdapter(query, Connection))
                    {
                        DataTable istniejace_dokumenty = new DataTable();
                        CzyDokumentyIstnieja.Fill(istniejace_dokumenty);

                        if (istniejace_dokumenty.Rows.Count == 0)
                        {
                            return -1;
                        }
                    }
                }
            }
            return 0;
        }
    }
}
