/*
 * Verification rules for a payer's insured person: each public method takes the text fields of one
 * declaration entry and returns 0 when the rule passes or does not apply, or a fixed non-zero code
 * when it fails. The XU0027 rules read class state set before the call: ID_PL_DRAMERO and
 * ID_UB_DRAMERO for the payer and insured, and m_BlokRow or m_DokRow to find the document subtype.
 * XU0027_5, _6, _9, _10 and _11 parse the MMyyyy period into its first and last day, gate on
 * record checks from other parts of the partial class, fetch per-position subjection letters and
 * accept the entry as soon as one fetched entry fits what the declared amounts allow. XU0027_7 and
 * XU0027_8 only test whether a payer or insured is present against the title code and amounts.
 * XP0221_1 compares a base amount with a period-dependent parameter scaled by 100.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.Collections.Generic;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Reguła weryfikacji XU0027_5.
        /// </summary>
        /// <returns>kod błędu weryfikacji</returns>
        public Int64 XU0027_5(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sIdentyfikator_okres, string i_sData_wypelnienia, string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W, string i_sPodst_Z, string i_sE_Ubezp, string i_sR_Ubezp, string i_sCH_Ubezp, string i_sW_Ubezp, string i_sZ_Ubezp, string i_sE_Platnik, string i_sR_Platnik, string i_sCH_Platnik, string i_sW_Platnik, string i_sZ_Platnik, string i_sE_BP, string i_sR_BP, string i_sCH_BP, string i_sW_BP, string i_sZ_BP, string i_sE_PFRON, string i_sR_PFRON, string i_sCH_PFRON, string i_sW_PFRON, string i_sE_FK, string i_sR_FK, string i_sCH_FK, string i_sW_FK, string i_sZ_FK, string i_sZasilek_rodzinny, string i_sZasilek_pieleg, string i_sZasilek_wychow, string i_sLaczna_zasilkow, string i_sKwota_obciazenia, string i_sLaczna_kwota_skl, string i_sInf_o_przekroczeniu, string i_sPPK, string i_sFormaSkala, string i_sFormaLiniowa, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezFormy)
        {
            // ID_PL_DRAMERO and ID_UB_DRAMERO are class state for the current payer and insured
            // and must be set before this rule is called.
            if (ID_PL_DRAMERO == 0)
            {
                return 0;//Nie ma nadrzędnego PŁATNIKA, reguła nie podlega weryfikacji.
            }
            // After the check above this can only fire when ID_UB_DRAMERO is 0.
            if (!(ID_PL_DRAMERO != 0 && ID_UB_DRAMERO != 0))
            {
                return 0;//Nie ma podległego UBEZPIECZONEGO, reguła nie podlega weryfikacji.
            }

            // Exact, case-sensitive match: "5000 " with a trailing space does not qualify, and a
            // null code throws here before any other test.
            if (i_sKod_tyt.Equals("5000"))
            {
                // Continues only if at least one of i_sPodst_EmRent, i_sPodst_Ch and i_sPodst_W is
                // non-empty and non-zero according to b_AllNumbersEmptyOrZero.
                if (!b_AllNumbersEmptyOrZero(new string[] { i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W }))
                {
                    // Also requires some tax-form field with non-blank content (POMINSPACJE above
                    // 0) or some non-zero amount in the long list; otherwise the rule ends in 0.
                    if ((POMINSPACJE(i_sFormaSkala) > 0) ||
                       (POMINSPACJE(i_sFormaLiniowa) > 0) ||
                       (POMINSPACJE(i_sFormaKarta) > 0) ||
                       (POMINSPACJE(i_sFormaRyczalt) > 0) ||
                       (POMINSPACJE(i_sBezFormy) > 0) ||
                       (!b_AllNumbersEmptyOrZero(new string[] { i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W, i_sPodst_Z, i_sE_Ubezp, i_sR_Ubezp, i_sCH_Ubezp, i_sW_Ubezp, i_sZ_Ubezp, i_sE_Platnik, i_sR_Platnik, i_sCH_Platnik, i_sW_Platnik, i_sZ_Platnik, i_sE_BP, i_sR_BP, i_sCH_BP, i_sW_BP, i_sZ_BP, i_sE_PFRON, i_sR_PFRON, i_sCH_PFRON, i_sW_PFRON, i_sE_FK, i_sR_FK, i_sCH_FK, i_sW_FK, i_sZ_FK, i_sZasilek_rodzinny, i_sZasilek_pieleg, i_sZasilek_wychow, i_sLaczna_zasilkow, i_sKwota_obciazenia, i_sLaczna_kwota_skl, i_sPPK })))
                    {
                        bool bIsParsed_USED = true;
                        DateTime i_dataOkresu;
                        DateTime dataOkresuKoniec;
                        String i_lParametry_1001_prawoEmRent_stNiep = "";
                        List<OdDo> DataOdDoTablicaPodleganiaUbezp = new List<OdDo>();
                        // The period must be accepted by sl_PoprawnaData_MMRRRR (0 means
                        // accepted), and EXIST must hold for the code, i_sPrawo_em_rent and
                        // i_sSt_niep; failing any of these falls through to 0.
                        if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0 && EXIST(i_sKod_tyt) && EXIST(i_sPrawo_em_rent) && EXIST(i_sSt_niep))
                        {

                            // Exact month-then-four-digit-year parse with the class culture, so a
                            // five-character period fails and the rule ends in 0.
                            bIsParsed_USED = DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out i_dataOkresu);
                            if (bIsParsed_USED)
                            {
                                // Last day of the period month: first day plus one month minus one
                                // day, so a February period ends on day 29 in a leap year and on
                                // day 28 otherwise.
                                dataOkresuKoniec = i_dataOkresu.AddMonths(1).AddDays(-1);
                                // Builds SQL condition text: a non-blank value becomes an equality
                                // with single quotes doubled so it stays inside its literal, while
                                // a blank one matches only rows where PRDOEM is NULL.
                                if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                                {
                                    i_lParametry_1001_prawoEmRent_stNiep += " AND PRDOEM = '" + i_sPrawo_em_rent.Replace("'", "''") + "'";
                                }
                                else
                                {
                                    i_lParametry_1001_prawoEmRent_stNiep += " AND PRDOEM IS NULL";
                                }
                                // Same treatment for STNIEP; each condition starts with " AND " so
                                // the text can be appended to an existing WHERE clause.
                                if (POMINSPACJE(i_sSt_niep) > 0)
                                {
                                    i_lParametry_1001_prawoEmRent_stNiep += " AND STNIEP = '" + i_sSt_niep.Replace("'", "''") + "'";
                                }
                                else
                                {
                                    i_lParametry_1001_prawoEmRent_stNiep += " AND STNIEP IS NULL";
                                }
                                // The command exists only for this lookup and is disposed as soon
                                // as TablicaOkresowPodleganiaUbezp returns.
                                using (DbCommand executor = Connection.CreateCommand())
                                {
                                    // Fetches the subjection periods for this payer, insured, code
                                    // and the PRDOEM/STNIEP condition built above.
                                    DataOdDoTablicaPodleganiaUbezp = TablicaOkresowPodleganiaUbezp(ID_PL_DRAMERO.ToString(), ID_UB_DRAMERO.ToString(), i_sKod_tyt, i_lParametry_1001_prawoEmRent_stNiep, executor);
                                }

                                // Proceeds only when SprawdzCzyWOkresie reports the month as not
                                // covered by those periods and both f_Jest_K_ZUA_ZZA and
                                // f_Jest_K_ZWUA_TYP_FIN return false; if any of the three says
                                // otherwise the rule ends in 0.
                                if (!SprawdzCzyWOkresie(DataOdDoTablicaPodleganiaUbezp, dataOkresuKoniec, i_dataOkresu) && !f_Jest_K_ZUA_ZZA(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_sData_wypelnienia) && !f_Jest_K_ZWUA_TYP_FIN(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_dataOkresu))
                                {
                                    // Allowed letters per position: row 0 always allows 'D', row 1
                                    // starts as 'O' and is switched to 'N' below when the amount
                                    // tied to that position is zero. An entry passes a position
                                    // when its letter equals either row.
                                    char[,] z_10 = { { 'D', 'D', 'D', 'D', 'D' },
                                                     { 'O', 'O', 'O', 'O', 'O' } };

                                    // Positions 0 and 1 both follow i_sPodst_EmRent, and switch to
                                    // 'N' only when i_sInf_o_przekroczeniu is blank as well; a
                                    // non-blank value there keeps 'O' even with a zero base.
                                    if (atof(i_sPodst_EmRent) == 0 && POMINSPACJE(i_sInf_o_przekroczeniu) == 0)
                                    {
                                        z_10[1, 0] = 'N';
                                        z_10[1, 1] = 'N';
                                    }
                                    // Positions 2, 3 and 4 follow i_sPodst_Ch, i_sPodst_W and
                                    // i_sPodst_Z, one amount each.
                                    if (atof(i_sPodst_Ch) == 0)
                                    {
                                        z_10[1, 2] = 'N';
                                    }
                                    if (atof(i_sPodst_W) == 0)
                                    {
                                        z_10[1, 3] = 'N';
                                    }
                                    if (atof(i_sPodst_Z) == 0)
                                    {
                                        z_10[1, 4] = 'N';
                                    }


                                    List<string> ar;

                                    // Each returned string carries one letter per position; the
                                    // loop below reads indexes 0 to 4, so every entry must be at
                                    // least five characters long.
                                    ar = repl_DajPodleganieTablicaERCWZ_TYP_FIN(i_sKod_tyt,
                                                                      i_sPrawo_em_rent,
                                                                      i_sSt_niep,
                                                                      dataOkresuKoniec,
                                                                      i_dataOkresu);

                                    // With nothing to compare against, this rule passes.
                                    if (ar.Count == 0)
                                    {
                                        return 0;
                                    }

                                    // Subtype comes from III_A_3 of the block row when there is
                                    // one; with no block row, a document row that has a non-null
                                    // II_3 column counts as "P"; otherwise it stays empty.
                                    string i_sPodTypuDok = "";

                                    if (m_BlokRow != null)
                                    {
                                        if (m_BlokRow.Table.Columns.Contains("III_A_3") && m_BlokRow["III_A_3"] != null)
                                        {
                                            i_sPodTypuDok = m_BlokRow["III_A_3"].ToString();
                                        }
                                    }
                                    else if (m_DokRow != null)
                                    {
                                        if (m_DokRow.Table.Columns.Contains("II_3") && m_DokRow["II_3"] != null)
                                        {
                                            i_sPodTypuDok = "P";
                                        }
                                    }

                                    foreach (string item in ar)
                                    {
                                        // Works on a copy so the two rewrites below change only
                                        // this entry's letters for the comparison, never the list
                                        // itself.
                                        char[] c1 = item.ToCharArray();

                                        // An 'R' at position 1 is resolved from position 0: 'D'
                                        // there gives 'D', anything else gives 'N'. Example:
                                        // "DRDWN" becomes "DDDWN".
                                        if (c1[1] == 'R')
                                        {
                                            if (c1[0] == 'D')
                                            {
                                                c1[1] = 'D';
                                            }
                                            else
                                            {
                                                c1[1] = 'N';
                                            }
                                        }

                                        // A 'W' at position 3 takes position 0's letter; the
                                        // example becomes "DDDDN", which passes when i_sPodst_Z is
                                        // zero (row 1 at position 4 is then 'N') since positions 0
                                        // to 3 match row 0.
                                        if (c1[3] == 'W')
                                        {
                                            c1[3] = c1[0];
                                        }

                                        // For subtype "P" all five positions are compared; the
                                        // branch with a block row and the one without apply the
                                        // same test.
                                        if (i_sPodTypuDok == "P" && m_BlokRow != null)
                                        {
                                            // One entry that fits at every compared position is
                                            // enough for the rule to pass.
                                            if ((c1[0] == z_10[0, 0] || c1[0] == z_10[1, 0])
                                             && (c1[1] == z_10[0, 1] || c1[1] == z_10[1, 1])
                                             && (c1[2] == z_10[0, 2] || c1[2] == z_10[1, 2])
                                             && (c1[3] == z_10[0, 3] || c1[3] == z_10[1, 3])
                                             && (c1[4] == z_10[0, 4] || c1[4] == z_10[1, 4]))
                                            {
                                                return 0;
                                            }
                                        }
                                        else if (i_sPodTypuDok == "P" && m_BlokRow == null)
                                        {
                                            if ((c1[0] == z_10[0, 0] || c1[0] == z_10[1, 0])
                                             && (c1[1] == z_10[0, 1] || c1[1] == z_10[1, 1])
                                             && (c1[2] == z_10[0, 2] || c1[2] == z_10[1, 2])
                                             && (c1[3] == z_10[0, 3] || c1[3] == z_10[1, 3])
                                             && (c1[4] == z_10[0, 4] || c1[4] == z_10[1, 4]))
                                            {
                                                return 0;
                                            }
                                        }
                                        else if (i_sPodTypuDok != "P")
                                        {
                                            if ((c1[0] == z_10[0, 0] || c1[0] == z_10[1, 0])
                                             && (c1[1] == z_10[0, 1] || c1[1] == z_10[1, 1])
                                             && (c1[2] == z_10[0, 2] || c1[2] == z_10[1, 2])
                                             && (c1[3] == z_10[0, 3] || c1[3] == z_10[1, 3]))
                                            {
                                                return 0;
                                            }
                                        }
                                    }
                                    // No entry fitted the allowed letters.
                                    return 69002705;
                                }
                            }
                        }
                    }
                }
            }
            // Every gate that did not apply ends here with 0.
            return 0;
        }

        /// <summary>
        /// Reguła weryfikacji XU0027_6.
        /// </summary>
        /// <returns>kod błędu weryfikacji</returns>
        public Int64 XU0027_6(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sIdentyfikator_okres, string i_sData_wypelnienia, string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W, string i_sPodst_Z, string i_sE_Ubezp, string i_sR_Ubezp, string i_sCH_Ubezp, string i_sW_Ubezp, string i_sZ_Ubezp, string i_sE_Platnik, string i_sR_Platnik, string i_sCH_Platnik, string i_sW_Platnik, string i_sZ_Platnik, string i_sE_BP, string i_sR_BP, string i_sCH_BP, string i_sW_BP, string i_sZ_BP, string i_sE_PFRON, string i_sR_PFRON, string i_sCH_PFRON, string i_sW_PFRON, string i_sE_FK, string i_sR_FK, string i_sCH_FK, string i_sW_FK, string i_sZ_FK, string i_sZasilek_rodzinny, string i_sZasilek_pieleg, string i_sZasilek_wychow, string i_sLaczna_zasilkow, string i_sKwota_obciazenia, string i_sLaczna_kwota_skl, string i_sInf_o_przekroczeniu, string i_sPPK, string i_sFormaSkala, string i_sFormaLiniowa, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezFormy)
        {
            // Same payer and insured gates as XU0027_5; from the next check on, ID_UB_DRAMERO must
            // be non-zero.
            if (ID_PL_DRAMERO == 0)
            {
                return 0;//Nie ma nadrzędnego PŁATNIKA, reguła nie podlega weryfikacji.
            }
            if (!(ID_PL_DRAMERO != 0 && ID_UB_DRAMERO != 0))
            {
                return 0;//Nie ma podległego UBEZPIECZONEGO, reguła nie podlega weryfikacji.
            }
            // Applies to title code "3000" only, with an exact, case-sensitive match.
            if (i_sKod_tyt.Equals("3000"))
            {
                // Same amount and form gates as XU0027_5: some base among the first three must be
                // non-zero.
                if (!b_AllNumbersEmptyOrZero(new string[] { i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W }))
                {
                    if ((POMINSPACJE(i_sFormaSkala) > 0) ||
                       (POMINSPACJE(i_sFormaLiniowa) > 0) ||
                       (POMINSPACJE(i_sFormaKarta) > 0) ||
                       (POMINSPACJE(i_sFormaRyczalt) > 0) ||
                       (POMINSPACJE(i_sBezFormy) > 0) ||
                       (!b_AllNumbersEmptyOrZero(new string[] { i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W, i_sPodst_Z, i_sE_Ubezp, i_sR_Ubezp, i_sCH_Ubezp, i_sW_Ubezp, i_sZ_Ubezp, i_sE_Platnik, i_sR_Platnik, i_sCH_Platnik, i_sW_Platnik, i_sZ_Platnik, i_sE_BP, i_sR_BP, i_sCH_BP, i_sW_BP, i_sZ_BP, i_sE_PFRON, i_sR_PFRON, i_sCH_PFRON, i_sW_PFRON, i_sE_FK, i_sR_FK, i_sCH_FK, i_sW_FK, i_sZ_FK, i_sZasilek_rodzinny, i_sZasilek_pieleg, i_sZasilek_wychow, i_sLaczna_zasilkow, i_sKwota_obciazenia, i_sLaczna_kwota_skl, i_sPPK })))
                    {
                        bool bIsParsed_USED = true;
                        DateTime i_dataOkresu;
                        DateTime dataOkresuKoniec;
                        String i_lParametry_1001_prawoEmRent_stNiep = "";
                        List<OdDo> DataOdDoTablicaPodleganiaUbezp = new List<OdDo>();
                        // Period accepted by sl_PoprawnaData_MMRRRR and EXIST on code,
                        // i_sPrawo_em_rent and i_sSt_niep, else the rule ends in 0.
                        if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0 && EXIST(i_sKod_tyt) && EXIST(i_sPrawo_em_rent) && EXIST(i_sSt_niep))
                        {

                            bIsParsed_USED = DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out i_dataOkresu);
                            if (bIsParsed_USED)
                            {
                                // Last day of the period month, used as the upper bound for the
                                // lookup below.
                                dataOkresuKoniec = i_dataOkresu.AddMonths(1).AddDays(-1);
                                if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                                {
                                    i_lParametry_1001_prawoEmRent_stNiep += " AND PRDOEM = '" + i_sPrawo_em_rent + "'";
                                }
                                else
                                {
                                    i_lParametry_1001_prawoEmRent_stNiep += " AND PRDOEM IS NULL";
                                }
                                if (POMINSPACJE(i_sSt_niep) > 0)
                                {
                                    i_lParametry_1001_prawoEmRent_stNiep += " AND STNIEP = '" + i_sSt_niep + "'";
                                }
                                else
                                {
                                    i_lParametry_1001_prawoEmRent_stNiep += " AND STNIEP IS NULL";
                                }

                                // Unlike XU0027_5 there is no period lookup and no
                                // f_Jest_K_ZUA_ZZA test; only f_Jest_K_ZWUA_TYP_FIN must return
                                // false for the rule to go on.
                                if (!f_Jest_K_ZWUA_TYP_FIN(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_dataOkresu))
                                {
                                    // Same allowed-letter table as XU0027_5, built from the same
                                    // amounts and the same i_sInf_o_przekroczeniu condition.
                                    char[,] z_10 = { { 'D', 'D', 'D', 'D', 'D' },
                                                     { 'O', 'O', 'O', 'O', 'O' } };

                                    if (atof(i_sPodst_EmRent) == 0 && POMINSPACJE(i_sInf_o_przekroczeniu) == 0)
                                    {
                                        z_10[1, 0] = 'N';
                                        z_10[1, 1] = 'N';
                                    }
                                    if (atof(i_sPodst_Ch) == 0)
                                    {
                                        z_10[1, 2] = 'N';
                                    }
                                    if (atof(i_sPodst_W) == 0)
                                    {
                                        z_10[1, 3] = 'N';
                                    }
                                    if (atof(i_sPodst_Z) == 0)
                                    {
                                        z_10[1, 4] = 'N';
                                    }


                                    List<string> ar;

                                    ar = repl_DajPodleganieTablicaERCWZ_TYP_FIN(i_sKod_tyt,
                                                                      i_sPrawo_em_rent,
                                                                      i_sSt_niep,
                                                                      dataOkresuKoniec,
                                                                      i_dataOkresu);

                                    // Here an empty list is itself a failure with code 69002706,
                                    // where XU0027_5 treats it as a pass.
                                    if (ar.Count == 0)
                                    {
                                        return 69002706;
                                    }

                                    string i_sPodTypuDok = "";

                                    if (m_BlokRow != null)
                                    {
                                        if (m_BlokRow.Table.Columns.Contains("III_A_3") && m_BlokRow["III_A_3"] != null)
                                        {
                                            i_sPodTypuDok = m_BlokRow["III_A_3"].ToString();
                                        }
                                    }
                                    else if (m_DokRow != null)
                                    {
                                        if (m_DokRow.Table.Columns.Contains("II_3") && m_DokRow["II_3"] != null)
                                        {
                                            i_sPodTypuDok = "P";
                                        }
                                    }

                                    // Normalisation and matching are the same as in XU0027_5; the
                                    // first entry that fits makes the rule pass.
                                    foreach (string item in ar)
                                    {
                                        char[] c1 = item.ToCharArray();

                                        if (c1[1] == 'R')
                                        {
                                            if (c1[0] == 'D')
                                            {
                                                c1[1] = 'D';
                                            }
                                            else
                                            {
                                                c1[1] = 'N';
                                            }
                                        }

                                        if (c1[3] == 'W')
                                        {
                                            c1[3] = c1[0];
                                        }

                                        if (i_sPodTypuDok == "P" && m_BlokRow != null)
                                        {
                                            if ((c1[0] == z_10[0, 0] || c1[0] == z_10[1, 0])
                                             && (c1[1] == z_10[0, 1] || c1[1] == z_10[1, 1])
                                             && (c1[2] == z_10[0, 2] || c1[2] == z_10[1, 2])
                                             && (c1[3] == z_10[0, 3] || c1[3] == z_10[1, 3])
                                             && (c1[4] == z_10[0, 4] || c1[4] == z_10[1, 4]))
                                            {
                                                return 0;
                                            }
                                        }
                                        else if (i_sPodTypuDok == "P" && m_BlokRow == null)
                                        {
                                            if ((c1[0] == z_10[0, 0] || c1[0] == z_10[1, 0])
                                             && (c1[1] == z_10[0, 1] || c1[1] == z_10[1, 1])
                                             && (c1[2] == z_10[0, 2] || c1[2] == z_10[1, 2])
                                             && (c1[3] == z_10[0, 3] || c1[3] == z_10[1, 3])
                                             && (c1[4] == z_10[0, 4] || c1[4] == z_10[1, 4]))
                                            {
                                                return 0;
                                            }
                                        }
                                        else if (i_sPodTypuDok != "P")
                                        {
                                            if ((c1[0] == z_10[0, 0] || c1[0] == z_10[1, 0])
                                             && (c1[1] == z_10[0, 1] || c1[1] == z_10[1, 1])
                                             && (c1[2] == z_10[0, 2] || c1[2] == z_10[1, 2])
                                             && (c1[3] == z_10[0, 3] || c1[3] == z_10[1, 3]))
                                            {
                                                return 0;
                                            }
                                        }
                                    }
                                    // No entry fitted the allowed letters, so the same code as the
                                    // empty-list case is returned.
                                    return 69002706;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// Reguła weryfikacji XU0027_7. Dla kodu tytułu 3000 musi istnieć podległy ubezpieczony.
        /// </summary>
        /// <returns>kod błędu weryfikacji</returns>
        public Int64 XU0027_7(string i_sKod_tyt, string i_sA_Id_platnik, string i_sA_Id_ubezpieczony)
        {
            // Without a payer the rule does not apply.
            if (ID_PL_DRAMERO == 0)
            {
                return 0;//Nie ma nadrzędnego PŁATNIKA, reguła nie podlega weryfikacji.
            }
            // For code "3000" with a positive payer id, a missing insured (ID_UB_DRAMERO equal to
            // 0) fails; a negative payer id skips the test and ends in 0.
            if (i_sKod_tyt.Equals("3000") && ID_PL_DRAMERO > 0)
            {
                if (ID_UB_DRAMERO == 0)
                {
                    return 69002707;
                }
            }
            return 0;
        }

        /// <summary>
        /// Reguła weryfikacji XU0027_8.
        /// </summary>
        /// <returns>kod błędu weryfikacji</returns>
        public Int64 XU0027_8(string i_sKod_tyt, string i_sW_Ubezp, string i_sCH_Platnik, string i_sZ_Platnik, string i_sCH_BP, string i_sW_BP, string i_sZ_BP, string i_sR_PFRON, string i_sE_FK, string i_sR_FK, string i_sCH_FK, string i_sW_FK, string i_sZ_FK)
        {
            // Applies to codes "3000" and "5000" and, unlike the other XU0027 rules, only when no
            // payer is set.
            if (i_sKod_tyt.Equals("3000") || i_sKod_tyt.Equals("5000"))
            {
                if (ID_PL_DRAMERO == 0)
                {
                    // Any of the twelve listed amounts being non-empty and non-zero fails the
                    // rule; all of them empty or zero lets it pass.
                    if (!b_AllNumbersEmptyOrZero(new string[] { i_sW_Ubezp, i_sCH_Platnik, i_sZ_Platnik, i_sCH_BP, i_sW_BP, i_sZ_BP, i_sR_PFRON, i_sE_FK, i_sR_FK, i_sCH_FK, i_sW_FK, i_sZ_FK }))
                    {
                        return 69002708;
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// Reguła weryfikacji XU0027_9.
        /// </summary>
        /// <returns>kod błędu weryfikacji</returns>
        public Int64 XU0027_9(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sIdentyfikator_okres, string i_sData_wypelnienia, string i_sPodst_Z)
        {
            // Same payer and insured gates as the other period-based rules.
            if (ID_PL_DRAMERO == 0)
            {
                return 0;//Nie ma nadrzędnego PŁATNIKA, reguła nie podlega weryfikacji.
            }

            if (!(ID_PL_DRAMERO != 0 && ID_UB_DRAMERO != 0))
            {
                return 0;//Nie ma podległego UBEZPIECZONEGO, reguła nie podlega weryfikacji.
            }

            // Applies to code "5000" only, and only when i_sPodst_Z is non-empty and non-zero.
            if (i_sKod_tyt.Equals("5000"))
            {
                if (!b_AllNumbersEmptyOrZero(new string[] { i_sPodst_Z }))
                {
                    bool bIsParsed_USED = true;

                    DateTime i_dataOkresu;
                    DateTime dataOkresuKoniec;

                    String i_lParametry_1001_prawoEmRent_stNiep = "";
                    List<OdDo> DataOdDoTablicaPodleganiaUbezp = new List<OdDo>();
                    // Period accepted by sl_PoprawnaData_MMRRRR and EXIST on code,
                    // i_sPrawo_em_rent and i_sSt_niep, else 0.
                    if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0 && EXIST(i_sKod_tyt) && EXIST(i_sPrawo_em_rent) && EXIST(i_sSt_niep))
                    {

                        bIsParsed_USED = DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out i_dataOkresu);
                        if (bIsParsed_USED)
                        {
                            // Last day of the period month, passed to the coverage check and the
                            // column lookup.
                            dataOkresuKoniec = i_dataOkresu.AddMonths(1).AddDays(-1);
                            // PRDOEM and STNIEP condition text, built as in XU0027_5 with quotes
                            // doubled and blanks matched by IS NULL.
                            if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND PRDOEM = '" + i_sPrawo_em_rent.Replace("'", "''") + "'";
                            }
                            else
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND PRDOEM IS NULL";
                            }
                            if (POMINSPACJE(i_sSt_niep) > 0)
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND STNIEP = '" + i_sSt_niep.Replace("'", "''") + "'";
                            }
                            else
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND STNIEP IS NULL";
                            }
                            // Short-lived command for the period lookup, disposed once the list is
                            // returned.
                            using (DbCommand executor = Connection.CreateCommand())
                            {
                                DataOdDoTablicaPodleganiaUbezp = TablicaOkresowPodleganiaUbezp(ID_PL_DRAMERO.ToString(), ID_UB_DRAMERO.ToString(), i_sKod_tyt, i_lParametry_1001_prawoEmRent_stNiep, executor);
                            }
                            // The reverse of XU0027_5's period gate: the month must be covered by
                            // the periods and f_Jest_K_ZUA_ZZA must return false;
                            // f_Jest_K_ZWUA_TYP_FIN is not consulted here.
                            if (SprawdzCzyWOkresie(DataOdDoTablicaPodleganiaUbezp, dataOkresuKoniec, i_dataOkresu) && !f_Jest_K_ZUA_ZZA(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_sData_wypelnienia))
                            {
                                List<string> ar;

                                // Column variant of the lookup, called with false as its last
                                // argument; each entry is read only at index 4, so entries need at
                                // least five characters.
                                ar = repl_DajPodleganieKolumnaERCWZ(i_sKod_tyt,
                                                                            i_sPrawo_em_rent,
                                                                            i_sSt_niep,
                                                                            dataOkresuKoniec,
                                                                            i_dataOkresu, false);

                                string i_sPodTypuDok = "";

                                if (m_BlokRow != null)
                                {
                                    if (m_BlokRow.Table.Columns.Contains("III_A_3") && m_BlokRow["III_A_3"] != null)
                                    {
                                        i_sPodTypuDok = m_BlokRow["III_A_3"].ToString();
                                    }
                                }
                                else if (m_DokRow != null)
                                {
                                    if (m_DokRow.Table.Columns.Contains("II_3") && m_DokRow["II_3"] != null)
                                    {
                                        i_sPodTypuDok = "P";
                                    }
                                }
                                // Only subtype "P" is tested; any other subtype, including empty,
                                // ends in 0.
                                if (i_sPodTypuDok == "P")
                                {
                                    // Passes as soon as one entry has 'O' or 'D' at position 4; an
                                    // empty list or no such entry gives 69002709.
                                    foreach (string item in ar)
                                    {
                                        if (item[4] == 'O' || item[4] == 'D')
                                        {
                                            return 0;
                                        }
                                    }
                                    return 69002709;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Reguła weryfikacji XU0027_10.
        /// </summary>
        /// <returns>kod błędu weryfikacji</returns>
        public Int64 XU0027_10(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sIdentyfikator_okres, string i_sData_wypelnienia, string i_sPodst_Z)
        {
            if (ID_PL_DRAMERO == 0)
            {
                return 0;//Nie ma nadrzędnego PŁATNIKA, reguła nie podlega weryfikacji.
            }

            if (!(ID_PL_DRAMERO != 0 && ID_UB_DRAMERO != 0))
            {
                return 0;//Nie ma podległego UBEZPIECZONEGO, reguła nie podlega weryfikacji.
            }

            // Applies to code "5000" when i_sPodst_Z is non-empty and non-zero.
            if (i_sKod_tyt.Equals("5000"))
            {
                if (!b_AllNumbersEmptyOrZero(new string[] { i_sPodst_Z }))
                {
                    bool bIsParsed_USED = true;

                    DateTime i_dataOkresu;
                    DateTime dataOkresuKoniec;

                    String i_lParametry_1001_prawoEmRent_stNiep = "";
                    List<OdDo> DataOdDoTablicaPodleganiaUbezp = new List<OdDo>();
                    if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0 && EXIST(i_sKod_tyt) && EXIST(i_sPrawo_em_rent) && EXIST(i_sSt_niep))
                    {

                        bIsParsed_USED = DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out i_dataOkresu);
                        if (bIsParsed_USED)
                        {
                            dataOkresuKoniec = i_dataOkresu.AddMonths(1).AddDays(-1);
                            if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND PRDOEM = '" + i_sPrawo_em_rent.Replace("'", "''") + "'";
                            }
                            else
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND PRDOEM IS NULL";
                            }
                            if (POMINSPACJE(i_sSt_niep) > 0)
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND STNIEP = '" + i_sSt_niep.Replace("'", "''") + "'";
                            }
                            else
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND STNIEP IS NULL";
                            }
                            using (DbCommand executor = Connection.CreateCommand())
                            {
                                DataOdDoTablicaPodleganiaUbezp = TablicaOkresowPodleganiaUbezp(ID_PL_DRAMERO.ToString(), ID_UB_DRAMERO.ToString(), i_sKod_tyt, i_lParametry_1001_prawoEmRent_stNiep, executor);
                            }
                            // Same three-part gate as XU0027_5: month not covered by the periods,
                            // and both record checks return false.
                            if (!SprawdzCzyWOkresie(DataOdDoTablicaPodleganiaUbezp, dataOkresuKoniec, i_dataOkresu) && !f_Jest_K_ZUA_ZZA(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_sData_wypelnienia) && !f_Jest_K_ZWUA_TYP_FIN(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_dataOkresu))
                            {
                                List<string> ar;

                                // Table variant of the lookup, as used by XU0027_5.
                                ar = repl_DajPodleganieTablicaERCWZ_TYP_FIN(i_sKod_tyt,
                                                                      i_sPrawo_em_rent,
                                                                      i_sSt_niep,
                                                                      dataOkresuKoniec,
                                                                      i_dataOkresu);
                                // An empty list passes here, whereas XU0027_9 fails an empty list
                                // under subtype "P".
                                if (ar.Count == 0)
                                {
                                    return 0;
                                }

                                string i_sPodTypuDok = "";

                                if (m_BlokRow != null)
                                {
                                    if (m_BlokRow.Table.Columns.Contains("III_A_3") && m_BlokRow["III_A_3"] != null)
                                    {
                                        i_sPodTypuDok = m_BlokRow["III_A_3"].ToString();
                                    }
                                }
                                else if (m_DokRow != null)
                                {
                                    if (m_DokRow.Table.Columns.Contains("II_3") && m_DokRow["II_3"] != null)
                                    {
                                        i_sPodTypuDok = "P";
                                    }
                                }
                                // Same position-4 test as XU0027_9, failing with 69002710 when no
                                // entry has 'O' or 'D' there.
                                if (i_sPodTypuDok == "P")
                                {
                                    foreach (string item in ar)
                                    {
                                        if (item[4] == 'O' || item[4] == 'D')
                                        {
                                            return 0;
                                        }
                                    }
                                    return 69002710;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// Reguła weryfikacji XU0027_11.
        /// </summary>
        /// <returns>kod błędu weryfikacji</returns>
        public Int64 XU0027_11(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sIdentyfikator_okres, string i_sData_wypelnienia, string i_sPodst_Z)
        {
            if (ID_PL_DRAMERO == 0)
            {
                return 0;//Nie ma nadrzędnego PŁATNIKA, reguła nie podlega weryfikacji.
            }

            if (!(ID_PL_DRAMERO != 0 && ID_UB_DRAMERO != 0))
            {
                return 0;//Nie ma podległego UBEZPIECZONEGO, reguła nie podlega weryfikacji.
            }

            // Applies to code "3000" when i_sPodst_Z is non-empty and non-zero.
            if (i_sKod_tyt.Equals("3000"))
            {
                if (!b_AllNumbersEmptyOrZero(new string[] { i_sPodst_Z }))
                {
                    bool bIsParsed_USED = true;

                    DateTime i_dataOkresu;
                    DateTime dataOkresuKoniec;

                    String i_lParametry_1001_prawoEmRent_stNiep = "";
                    List<OdDo> DataOdDoTablicaPodleganiaUbezp = new List<OdDo>();
                    if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0 && EXIST(i_sKod_tyt) && EXIST(i_sPrawo_em_rent) && EXIST(i_sSt_niep))
                    {

                        bIsParsed_USED = DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out i_dataOkresu);
                        if (bIsParsed_USED)
                        {
                            dataOkresuKoniec = i_dataOkresu.AddMonths(1).AddDays(-1);
                            if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND PRDOEM = '" + i_sPrawo_em_rent + "'";
                            }
                            else
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND PRDOEM IS NULL";
                            }
                            if (POMINSPACJE(i_sSt_niep) > 0)
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND STNIEP = '" + i_sSt_niep + "'";
                            }
                            else
                            {
                                i_lParametry_1001_prawoEmRent_stNiep += " AND STNIEP IS NULL";
                            }
                            // As in XU0027_6, only f_Jest_K_ZWUA_TYP_FIN gates the lookup; no
                            // period coverage or f_Jest_K_ZUA_ZZA test is made.
                            if (!f_Jest_K_ZWUA_TYP_FIN(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_dataOkresu))
                            {
                                List<string> ar;

                                ar = repl_DajPodleganieTablicaERCWZ_TYP_FIN(i_sKod_tyt,
                                                                      i_sPrawo_em_rent,
                                                                      i_sSt_niep,
                                                                      dataOkresuKoniec,
                                                                      i_dataOkresu);
                                // An empty list fails before the subtype is read, so a document of
                                // any subtype can fail here.
                                if (ar.Count == 0)
                                {
                                    return 69002711;
                                }

                                string i_sPodTypuDok = "";

                                if (m_BlokRow != null)
                                {
                                    if (m_BlokRow.Table.Columns.Contains("III_A_3") && m_BlokRow["III_A_3"] != null)
                                    {
                                        i_sPodTypuDok = m_BlokRow["III_A_3"].ToString();
                                    }
                                }
                                else if (m_DokRow != null)
                                {
                                    if (m_DokRow.Table.Columns.Contains("II_3") && m_DokRow["II_3"] != null)
                                    {
                                        i_sPodTypuDok = "P";
                                    }
                                }

                                // Subtype "P" passes when one entry has 'O' or 'D' at position 4;
                                // any other subtype ends in 0.
                                if (i_sPodTypuDok == "P")
                                {
                                    foreach (string item in ar)
                                    {
                                        if (item[4] == 'O' || item[4] == 'D')
                                        {
                                            return 0;
                                        }
                                    }
                                    return 69002711;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// Returns 61022101 when the base amount i_sPodstawa_em_re reaches 100 times parameter "66"
        /// valid for the period, otherwise 0.
        /// </summary>
        public Int64 XP0221_1(string i_sInformacja, string i_sPodstawa_em_re, string i_sIdentyfikator_okres)
        {
            // Not applied when i_sInformacja has non-blank content or the base is blank.
            if (POMINSPACJE(i_sInformacja) > 0 || POMINSPACJE(i_sPodstawa_em_re) == 0)
            {
                return 0;
            }
            DateTime i_dDataPocz;
            i_dDataPocz = new DateTime(0);
            DateTime i_dDataKon;
            i_dDataKon = new DateTime(0);
            // Fills the period's start and end through ref; the DateTime(0) starting values are
            // never used because a failed parse returns 0 here.
            if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref i_dDataPocz, ref i_dDataKon))
            {
                return 0;
            }
            // Dates are sent as yyyy-MM-dd text for the period range; only the first value
            // returned is used below.
            List<string> s_WspwstPFRON_parametr = sl_DajParametryWarKolumna("66", i_dDataPocz.ToString("yyyy-MM-dd"),
                                                                                 i_dDataKon.ToString("yyyy-MM-dd"),
                                                                                 "SPA_WARTOSC_PAR_C");
            // No parameter for the period means nothing to compare, so the rule passes.
            if (s_WspwstPFRON_parametr.Count == 0)
            {
                return 0;
            }

            string s_WspwstPFRON_parametr_bezKropki = "";
            int i = 0;
            char tmp_c;
            foreach (char item in s_WspwstPFRON_parametr[0])
            {
                tmp_c = item;
                if (tmp_c == '.')
                {
                    s_WspwstPFRON_parametr_bezKropki += ',';
                }
                else
                {
                    s_WspwstPFRON_parametr_bezKropki += tmp_c;
                }
                i += 1;
            }

            decimal dSt_wspwstPFRON_parametr;
            // Starts as 0.0 with one decimal place; TryParse replaces it whether or not parsing
            // succeeds.
            dSt_wspwstPFRON_parametr = new decimal(0, 0, 0, false, 1);
            // Invariant culture with only a decimal point allowed: "0.25" reads as 0.25, while a
            // sign, spaces or group separators make TryParse fail and leave 0.
            decimal.TryParse(s_WspwstPFRON_parametr[0], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dSt_wspwstPFRON_parametr);

            decimal dSt_wspwstPFRON_parametr_bezKropki = new decimal(0, 0, 0, false, 1);
            // Holds the parsed base from i_sPodstawa_em_re, read under the same rules, so
            // unparseable text counts as 0.
            decimal.TryParse(i_sPodstawa_em_re, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dSt_wspwstPFRON_parametr_bezKropki);

            // Example: parameter "2.5" gives a threshold of 250; a base of "250.00" is 250.00,
            // which is at least 250, so the rule fails, while "249.99" passes.
            dSt_wspwstPFRON_parametr = dSt_wspwstPFRON_parametr * 100;

            // If the parameter did not parse, the threshold is 0 and every base, parsed or read as
            // 0, meets it and fails the rule.
            if (dSt_wspwstPFRON_parametr_bezKropki >= dSt_wspwstPFRON_parametr)
            {
                return 61022101;
            }
            return 0;
        }

    }

}
