/*
 * Implements verification rules on the RegulyWeryf partial class. Each rule takes a record's
 * fields as strings and returns 0 when the data passes and -1 when it breaks the rule. Inside its
 * entry guard, every rule first reads the ZDR_FORMAOPODAT_OD parameter through fs_DajParamW and
 * parses it and the MMyyyy period identifier with the shared culture field. A missing parameter or
 * a failed parse returns 0, so rules fire only for periods from that date on. The XM0102 rules use
 * the code's membership in the ZDR_DZGOSP, ZDR_DZGOSP_WYJ or ZDR_DZBEZOPOD groups to decide which
 * Forma fields must be filled when amounts are present. XM0103 limits which codes may carry a
 * Forma, and XM0104_1 requires an income amount once a form is given.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Globalization;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// For a code in the ZDR_DZGOSP group, returns -1 when any Forma field, any amount or the
        /// overrun information is present but none of the four forms WgSkali, Liniowy, Karta or
        /// Ryczalt is filled. There is an earlier exit to 0 for the annual-settlement month.
        /// </summary>
        public long XM0102_2(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy, string i_Podst_EmRent, string i_Podst_Ch,
            string i_Podst_W, string i_Podst_Z, string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
            string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik, string i_E_BP, string i_R_BP,
            string i_CH_BP, string i_W_BP, string i_Z_BP, string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
            string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK, string i_Sw_z_chorobow, string i_Wyn_z_chorobow,
            string i_Sw_z_wypadkow, string i_Sw_z_bp, string i_Skl_FP, string i_Skl_FGSP, string i_Skl_FEP, string i_E_SumySkl, string i_R_SumySkl,
            string i_CH_SumySkl, string i_W_SumySkl, string i_EiR_SumySkl, string i_Suma_EiR_ub, string i_Suma_EiR_pl, string i_Suma_EiR_BP,
            string i_Suma_EiR_PFRON, string i_Suma_EiR_FK, string i_CHiW_SumySkl, string i_Suma_CHiW_ub, string i_Suma_CHiW_pl,
            string i_Suma_CHiW_BP, string i_Suma_CHiW_PFRON, string i_Suma_CHiW_FK, string i_Kwota_skladek_spol,
            string i_laczna_kw_do_potr, string i_Kwota_do_zwrotu, string i_Kwota_do_zapl, string i_Kwota_skladek_zdrow, string i_Kwota_wynag_zdrow,
            string i_Kwota_do_zapl_zdr, string i_Kwota_FPiFGSP, string i_sInfo_o_przekrocz, string i_sRozliczenie_rok)
        {
            // Without a period identifier and a code, no check can be made, so the rule passes
            // with 0.
            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sKodTyt) > 0)
            {
                string data;
                // The threshold parameter is requested with the current time, not the period date.
                // If it cannot be read, the rule passes rather than fails.
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out data))
                {
                    return 0;
                }

                DateTime dataOd;
                DateTime dataNaDzien;
                // MMyyyy carries no day, so dataNaDzien is always the first day of the reported
                // month. Any parse failure of either date returns 0 instead of -1.
                if (!DateTime.TryParseExact(data, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOd) ||
                    !DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dataNaDzien))
                {
                    return 0;
                }

                string dataRozliczenieRocznegoOd;
                DateTime dataRozliczenieROcznegoOd;

                // The annual-settlement bypass is tried only when i_sRozliczenie_rok is present
                // and ZDR_ROZLICZROK_OD can be read and parsed as yyyy-MM-dd. Otherwise the method
                // goes straight to the main check.
                if (POMINSPACJE(i_sKodTyt) > 0 && POMINSPACJE(i_sRozliczenie_rok) > 0
                    && fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out dataRozliczenieRocznegoOd)
                    && DateTime.TryParseExact(dataRozliczenieRocznegoOd, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataRozliczenieROcznegoOd))
                {

                    // Reorders the identifier into a yyyy-MM-01 string. The first two characters
                    // are the month and the next four the year; this is safe only because the
                    // MMyyyy parse above succeeded. This string is the date passed to the group
                    // lookups.
                    string identyfikator = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";
                    // True when the code belongs to any of the three groups. The || chain stops
                    // querying further groups after the first match.
                    bool czyKodGCH = fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP"), identyfikator) ||
                        fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identyfikator) ||
                        fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identyfikator);

                    // Despite its name, this is true when b_AllNumbersEmptyOrZero accepts the four
                    // Podst fields, so the bypass needs the four bases to be empty or zero.
                    bool czySwiadczeniaSA = b_AllNumbersEmptyOrZero(new string[] { i_Podst_EmRent, i_Podst_Ch, i_Podst_W, i_Podst_Z });

                    // Only the month number is compared with the settlement parameter, not the
                    // year. Suppose the parameter falls on day 15 of some month. The period for
                    // that month parses to day 1, which is earlier than day 15, so the bypass
                    // first applies to the same month one year later. It then applies every later
                    // year as well.
                    if (czySwiadczeniaSA && dataNaDzien >= dataRozliczenieROcznegoOd && dataNaDzien.Month == dataRozliczenieROcznegoOd.Month && czyKodGCH)
                    {
                        return 0;
                    }
                }

                // The rule applies only to periods on or after the ZDR_FORMAOPODAT_OD date.
                // Because the period is day 1, a parameter on day 1 of a month includes that
                // month.
                if (dataNaDzien >= dataOd)
                {
                    // Same yyyy-MM-01 reordering as in the bypass block. It is rebuilt here
                    // because the bypass may have been skipped.
                    string identyfikator = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";

                    // Only codes in the ZDR_DZGOSP group are checked further; every other code
                    // returns 0.
                    if (fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP"), identyfikator))
                    {
                        // This is the trigger: something was entered. That means any of the five
                        // Forma fields including Bezformy, an amount that b_AllNumbersEmptyOrZero
                        // does not accept, or EXIST reporting true for i_sInfo_o_przekrocz.
                        if (POMINSPACJE(i_sFormaWgSkali) > 0 || POMINSPACJE(i_sFormaLiniowy) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0
                            || POMINSPACJE(i_sBezformy) > 0 || (!b_AllNumbersEmptyOrZero(new string[] { i_Podst_EmRent, i_Podst_Ch, i_Podst_W, i_Podst_Z, i_E_Ubezp, i_R_Ubezp,
                        i_CH_Ubezp, i_W_Ubezp, i_Z_Ubezp, i_E_Platnik, i_R_Platnik, i_CH_Platnik, i_W_Platnik, i_Z_Platnik, i_E_BP, i_R_BP, i_CH_BP, i_W_BP, i_Z_BP,
                        i_E_PFRON, i_R_PFRON, i_CH_PFRON, i_W_PFRON, i_E_FK, i_R_FK, i_CH_FK, i_W_FK, i_Z_FK, i_Sw_z_chorobow, i_Wyn_z_chorobow, i_Sw_z_wypadkow, i_Sw_z_bp,
                        i_Skl_FP, i_Skl_FGSP, i_Skl_FEP, i_E_SumySkl, i_R_SumySkl, i_CH_SumySkl, i_W_SumySkl, i_EiR_SumySkl, i_Suma_EiR_ub, i_Suma_EiR_pl, i_Suma_EiR_BP,
                        i_Suma_EiR_PFRON, i_Suma_EiR_FK, i_CHiW_SumySkl, i_Suma_CHiW_ub, i_Suma_CHiW_pl, i_Suma_CHiW_BP, i_Suma_CHiW_PFRON, i_Suma_CHiW_FK, i_Kwota_skladek_spol,
                        i_laczna_kw_do_potr, i_Kwota_do_zwrotu, i_Kwota_do_zapl, i_Kwota_skladek_zdrow, i_Kwota_wynag_zdrow, i_Kwota_do_zapl_zdr, i_Kwota_FPiFGSP })
                            || EXIST(i_sInfo_o_przekrocz))
                            )
                        {
                            // Bezformy does not count here. A record with only Bezformy filled and
                            // the four other forms blank still returns -1.
                            if (POMINSPACJE(i_sFormaWgSkali) == 0 && POMINSPACJE(i_sFormaLiniowy) == 0 && POMINSPACJE(i_sFormaKarta) == 0 && POMINSPACJE(i_sFormaRyczalt) == 0)
                                return -1;
                        }
                    }
                }
            }
            // Every path that did not hit a -1 ends here as a pass.
            return 0;
        }

        /// <summary>
        /// For a code in the ZDR_DZGOSP_WYJ group with all five Forma fields blank, returns -1 when
        /// any amount in the Zasilek/PPK parameter set is not accepted by b_AllNumbersEmptyOrZero.
        /// This variant has no annual-settlement bypass.
        /// </summary>
        public long XM0102_3(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
           string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy, string i_Podst_EmRent, string i_Podst_Ch,
           string i_Podst_W, string i_Podst_Z, string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
           string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik, string i_E_BP, string i_R_BP,
           string i_CH_BP, string i_W_BP, string i_Z_BP, string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
           string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK, string i_Zasilek_rodzinny, string i_Zasilek_pieleg,
           string i_Zasilek_wychow, string i_Laczna_zasilkow, string i_Kwota_obciazenia, string i_laczna_kwota_skl, string i_PPK, string i_sRozliczenie_rok)
        {
            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sKodTyt) > 0)
            {
                string data;
                // Reads and parses the threshold the same way as XM0102_2, with the same fall-back
                // to 0.
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out data))
                {
                    return 0;
                }

                DateTime dataOd;
                DateTime dataNaDzien;
                if (!DateTime.TryParseExact(data, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOd) ||
                    !DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dataNaDzien))
                {
                    return 0;
                }


                // The check starts at the ZDR_FORMAOPODAT_OD date, inclusive.
                if (dataNaDzien >= dataOd)
                {
                    string identyfikator = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";

                    // Group membership and all five Forma fields blank must both hold. A single
                    // filled form, Bezformy included, makes the rule pass.
                    if (fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identyfikator)
                        && POMINSPACJE(i_sFormaWgSkali) == 0 && POMINSPACJE(i_sFormaLiniowy) == 0 && POMINSPACJE(i_sFormaKarta) == 0 && POMINSPACJE(i_sFormaRyczalt) == 0
                        && POMINSPACJE(i_sBezformy) == 0)
                    {
                        // i_sRozliczenie_rok is included in the checked array alongside the
                        // amounts. A non-zero value there alone is therefore enough to return -1.
                        if (!b_AllNumbersEmptyOrZero(new string[] { i_Podst_EmRent, i_Podst_Ch, i_Podst_W, i_Podst_Z, i_E_Ubezp, i_R_Ubezp,
                        i_CH_Ubezp, i_W_Ubezp, i_Z_Ubezp, i_E_Platnik, i_R_Platnik, i_CH_Platnik, i_W_Platnik, i_Z_Platnik, i_E_BP, i_R_BP, i_CH_BP, i_W_BP, i_Z_BP,
                        i_E_PFRON, i_R_PFRON, i_CH_PFRON, i_W_PFRON, i_E_FK, i_R_FK, i_CH_FK, i_W_FK, i_Z_FK, i_Zasilek_rodzinny, i_Zasilek_pieleg, i_Zasilek_wychow,
                        i_Laczna_zasilkow, i_Kwota_obciazenia, i_laczna_kwota_skl, i_PPK, i_sRozliczenie_rok })
                       )
                            return -1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Same test as XM0102_3, but over the larger parameter set of XM0102_2 and with the
        /// overrun information counted. It also has the annual-settlement bypass of XM0102_2.
        /// i_sRozliczenie_rok is not part of the amounts checked here.
        /// </summary>
        public long XM0102_4(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy, string i_Podst_EmRent, string i_Podst_Ch,
            string i_Podst_W, string i_Podst_Z, string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
            string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik, string i_E_BP, string i_R_BP,
            string i_CH_BP, string i_W_BP, string i_Z_BP, string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
            string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK, string i_Sw_z_chorobow, string i_Wyn_z_chorobow,
            string i_Sw_z_wypadkow, string i_Sw_z_bp, string i_Skl_FP, string i_Skl_FGSP, string i_Skl_FEP, string i_E_SumySkl, string i_R_SumySkl,
            string i_CH_SumySkl, string i_W_SumySkl, string i_EiR_SumySkl, string i_Suma_EiR_ub, string i_Suma_EiR_pl, string i_Suma_EiR_BP,
            string i_Suma_EiR_PFRON, string i_Suma_EiR_FK, string i_CHiW_SumySkl, string i_Suma_CHiW_ub, string i_Suma_CHiW_pl,
            string i_Suma_CHiW_BP, string i_Suma_CHiW_PFRON, string i_Suma_CHiW_FK, string i_Kwota_skladek_spol,
            string i_laczna_kw_do_potr, string i_Kwota_do_zwrotu, string i_Kwota_do_zapl, string i_Kwota_skladek_zdrow, string i_Kwota_wynag_zdrow,
            string i_Kwota_do_zapl_zdr, string i_Kwota_FPiFGSP, string i_sInfo_o_przekrocz, string i_sRozliczenie_rok)
        {
            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sKodTyt) > 0)
            {
                string data;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out data))
                {
                    return 0;
                }

                DateTime dataOd;
                DateTime dataNaDzien;
                if (!DateTime.TryParseExact(data, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOd) ||
                    !DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dataNaDzien))
                {
                    return 0;
                }

                string dataRozliczenieRocznegoOd;
                DateTime dataRozliczenieROcznegoOd;

                // Identical bypass to XM0102_2. It returns 0 for a code in any of the three groups
                // when the four Podst bases are empty or zero and the period is in the settlement
                // month on or after ZDR_ROZLICZROK_OD.
                if (POMINSPACJE(i_sKodTyt) > 0 && POMINSPACJE(i_sRozliczenie_rok) > 0
                    && fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out dataRozliczenieRocznegoOd)
                    && DateTime.TryParseExact(dataRozliczenieRocznegoOd, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataRozliczenieROcznegoOd))
                {

                    string identyfikator = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";
                    bool czyKodGCH = fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP"), identyfikator) ||
                        fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identyfikator) ||
                        fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identyfikator);

                    bool czySwiadczeniaSA = b_AllNumbersEmptyOrZero(new string[] { i_Podst_EmRent, i_Podst_Ch, i_Podst_W, i_Podst_Z });

                    if (czySwiadczeniaSA && dataNaDzien >= dataRozliczenieROcznegoOd && dataNaDzien.Month == dataRozliczenieROcznegoOd.Month && czyKodGCH)
                    {

                        return 0;
                    }
                }


                if (dataNaDzien >= dataOd)
                {
                    string identyfikator = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";

                    // The ZDR_DZGOSP_WYJ group lookup runs first, before the Forma fields are
                    // checked. The rule fires only when all five forms, Bezformy included, are
                    // blank.
                    if (fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identyfikator)
                         && POMINSPACJE(i_sFormaWgSkali) == 0 && POMINSPACJE(i_sFormaLiniowy) == 0 && POMINSPACJE(i_sFormaKarta) == 0 && POMINSPACJE(i_sFormaRyczalt) == 0
                         && POMINSPACJE(i_sBezformy) == 0)
                    {
                        // Any amount not accepted by b_AllNumbersEmptyOrZero, or EXIST reporting
                        // true for i_sInfo_o_przekrocz, turns the blank-form record into a -1.
                        if (!b_AllNumbersEmptyOrZero(new string[] { i_Podst_EmRent, i_Podst_Ch, i_Podst_W, i_Podst_Z, i_E_Ubezp, i_R_Ubezp,
                        i_CH_Ubezp, i_W_Ubezp, i_Z_Ubezp, i_E_Platnik, i_R_Platnik, i_CH_Platnik, i_W_Platnik, i_Z_Platnik, i_E_BP, i_R_BP, i_CH_BP, i_W_BP, i_Z_BP,
                        i_E_PFRON, i_R_PFRON, i_CH_PFRON, i_W_PFRON, i_E_FK, i_R_FK, i_CH_FK, i_W_FK, i_Z_FK, i_Sw_z_chorobow, i_Wyn_z_chorobow, i_Sw_z_wypadkow, i_Sw_z_bp,
                        i_Skl_FP, i_Skl_FGSP, i_Skl_FEP, i_E_SumySkl, i_R_SumySkl, i_CH_SumySkl, i_W_SumySkl, i_EiR_SumySkl, i_Suma_EiR_ub, i_Suma_EiR_pl, i_Suma_EiR_BP,
                        i_Suma_EiR_PFRON, i_Suma_EiR_FK, i_CHiW_SumySkl, i_Suma_CHiW_ub, i_Suma_CHiW_pl, i_Suma_CHiW_BP, i_Suma_CHiW_PFRON, i_Suma_CHiW_FK, i_Kwota_skladek_spol,
                        i_laczna_kw_do_potr, i_Kwota_do_zwrotu, i_Kwota_do_zapl, i_Kwota_skladek_zdrow, i_Kwota_wynag_zdrow, i_Kwota_do_zapl_zdr, i_Kwota_FPiFGSP })
                            || EXIST(i_sInfo_o_przekrocz)
                            )
                            return -1;
                    }
                }

            }
            return 0;
        }

        /// <summary>
        /// For a code in the ZDR_DZBEZOPOD group, returns -1 when any of the four forms or any
        /// amount is present while Bezformy is blank. It uses the Zasilek/PPK parameter set and has
        /// no annual-settlement bypass.
        /// </summary>
        public long XM0102_5(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy, string i_Podst_EmRent, string i_Podst_Ch,
            string i_Podst_W, string i_Podst_Z, string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
            string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik, string i_E_BP, string i_R_BP,
            string i_CH_BP, string i_W_BP, string i_Z_BP, string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
            string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK, string i_Zasilek_rodzinny, string i_Zasilek_pieleg,
            string i_Zasilek_wychow, string i_Laczna_zasilkow, string i_Kwota_obciazenia, string i_laczna_kwota_skl, string i_PPK, string i_sRozliczenie_rok)
        {
            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sKodTyt) > 0)
            {
                string data;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out data))
                {
                    return 0;
                }

                DateTime dataOd;
                DateTime dataNaDzien;
                if (!DateTime.TryParseExact(data, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOd) ||
                    !DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dataNaDzien))
                {
                    return 0;
                }

                if (dataNaDzien >= dataOd)
                {
                    string identyfikator = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";

                    // Only ZDR_DZBEZOPOD codes are checked; other codes pass.
                    if (fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identyfikator))
                    {

                        // Bezformy is left out of this trigger. A record with only Bezformy filled
                        // and no amounts passes. As in XM0102_3, i_sRozliczenie_rok is checked
                        // together with the amounts.
                        if (POMINSPACJE(i_sFormaWgSkali) > 0 || POMINSPACJE(i_sFormaLiniowy) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0
                        || (!b_AllNumbersEmptyOrZero(new string[] { i_Podst_EmRent, i_Podst_Ch, i_Podst_W, i_Podst_Z, i_E_Ubezp, i_R_Ubezp,
                        i_CH_Ubezp, i_W_Ubezp, i_Z_Ubezp, i_E_Platnik, i_R_Platnik, i_CH_Platnik, i_W_Platnik, i_Z_Platnik, i_E_BP, i_R_BP, i_CH_BP, i_W_BP, i_Z_BP,
                        i_E_PFRON, i_R_PFRON, i_CH_PFRON, i_W_PFRON, i_E_FK, i_R_FK, i_CH_FK, i_W_FK, i_Z_FK, i_Zasilek_rodzinny, i_Zasilek_pieleg, i_Zasilek_wychow,
                        i_Laczna_zasilkow, i_Kwota_obciazenia, i_laczna_kwota_skl, i_PPK, i_sRozliczenie_rok }))
                       )
                        {
                            // Whatever else was entered, a filled Bezformy satisfies the rule.
                            // Example: Liniowy and Bezformy both filled returns 0, while Liniowy
                            // alone returns -1.
                            if (POMINSPACJE(i_sBezformy) == 0)
                                return -1;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// The XM0102_2 parameter-set counterpart of XM0102_5. A ZDR_DZBEZOPOD code with forms,
        /// amounts or overrun information must have Bezformy filled, and the annual-settlement
        /// bypass applies first.
        /// </summary>
        public long XM0102_6(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy, string i_Podst_EmRent, string i_Podst_Ch,
            string i_Podst_W, string i_Podst_Z, string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
            string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik, string i_E_BP, string i_R_BP,
            string i_CH_BP, string i_W_BP, string i_Z_BP, string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
            string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK, string i_Sw_z_chorobow, string i_Wyn_z_chorobow,
            string i_Sw_z_wypadkow, string i_Sw_z_bp, string i_Skl_FP, string i_Skl_FGSP, string i_Skl_FEP, string i_E_SumySkl, string i_R_SumySkl,
            string i_CH_SumySkl, string i_W_SumySkl, string i_EiR_SumySkl, string i_Suma_EiR_ub, string i_Suma_EiR_pl, string i_Suma_EiR_BP,
            string i_Suma_EiR_PFRON, string i_Suma_EiR_FK, string i_CHiW_SumySkl, string i_Suma_CHiW_ub, string i_Suma_CHiW_pl,
            string i_Suma_CHiW_BP, string i_Suma_CHiW_PFRON, string i_Suma_CHiW_FK, string i_Kwota_skladek_spol,
            string i_laczna_kw_do_potr, string i_Kwota_do_zwrotu, string i_Kwota_do_zapl, string i_Kwota_skladek_zdrow, string i_Kwota_wynag_zdrow,
            string i_Kwota_do_zapl_zdr, string i_Kwota_FPiFGSP, string i_sInfo_o_przekrocz, string i_sRozliczenie_rok)
        {
            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sKodTyt) > 0)
            {
                string data;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out data))
                {
                    return 0;
                }

                DateTime dataOd;
                DateTime dataNaDzien;
                if (!DateTime.TryParseExact(data, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOd) ||
                    !DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dataNaDzien))
                {
                    return 0;
                }

                string dataRozliczenieRocznegoOd;
                DateTime dataRozliczenieROcznegoOd;

                // Same settlement-month bypass as XM0102_2. It is evaluated before the main check,
                // so a matching record returns 0 even if Bezformy is blank.
                if (POMINSPACJE(i_sKodTyt) > 0 && POMINSPACJE(i_sRozliczenie_rok) > 0
                    && fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out dataRozliczenieRocznegoOd)
                    && DateTime.TryParseExact(dataRozliczenieRocznegoOd, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataRozliczenieROcznegoOd))
                {

                    string identyfikator = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";
                    bool czyKodGCH = fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP"), identyfikator) ||
                        fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identyfikator) ||
                        fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identyfikator);

                    bool czySwiadczeniaSA = b_AllNumbersEmptyOrZero(new string[] { i_Podst_EmRent, i_Podst_Ch, i_Podst_W, i_Podst_Z });

                    if (czySwiadczeniaSA && dataNaDzien >= dataRozliczenieROcznegoOd && dataNaDzien.Month == dataRozliczenieROcznegoOd.Month && czyKodGCH)
                    {
                        return 0;
                    }
                }

                if (dataNaDzien >= dataOd)
                {
                    string identyfikator = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";


                    // The main check runs only for codes in the ZDR_DZBEZOPOD group from the
                    // ZDR_FORMAOPODAT_OD date on.
                    if (fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identyfikator))
                    {

                        // The trigger is any of the four forms, any amount not accepted by
                        // b_AllNumbersEmptyOrZero, or EXIST reporting true for
                        // i_sInfo_o_przekrocz. Bezformy itself is not part of it.
                        if (POMINSPACJE(i_sFormaWgSkali) > 0 || POMINSPACJE(i_sFormaLiniowy) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0
                            || (!b_AllNumbersEmptyOrZero(new string[] { i_Podst_EmRent, i_Podst_Ch, i_Podst_W, i_Podst_Z, i_E_Ubezp, i_R_Ubezp,
                        i_CH_Ubezp, i_W_Ubezp, i_Z_Ubezp, i_E_Platnik, i_R_Platnik, i_CH_Platnik, i_W_Platnik, i_Z_Platnik, i_E_BP, i_R_BP, i_CH_BP, i_W_BP, i_Z_BP,
                        i_E_PFRON, i_R_PFRON, i_CH_PFRON, i_W_PFRON, i_E_FK, i_R_FK, i_CH_FK, i_W_FK, i_Z_FK, i_Sw_z_chorobow, i_Wyn_z_chorobow, i_Sw_z_wypadkow, i_Sw_z_bp,
                        i_Skl_FP, i_Skl_FGSP, i_Skl_FEP, i_E_SumySkl, i_R_SumySkl, i_CH_SumySkl, i_W_SumySkl, i_EiR_SumySkl, i_Suma_EiR_ub, i_Suma_EiR_pl, i_Suma_EiR_BP,
                        i_Suma_EiR_PFRON, i_Suma_EiR_FK, i_CHiW_SumySkl, i_Suma_CHiW_ub, i_Suma_CHiW_pl, i_Suma_CHiW_BP, i_Suma_CHiW_PFRON, i_Suma_CHiW_FK, i_Kwota_skladek_spol,
                        i_laczna_kw_do_potr, i_Kwota_do_zwrotu, i_Kwota_do_zapl, i_Kwota_skladek_zdrow, i_Kwota_wynag_zdrow, i_Kwota_do_zapl_zdr, i_Kwota_FPiFGSP }) || EXIST(i_sInfo_o_przekrocz)
                           ))
                        {
                            // Bezformy is the only field that can turn a triggered record into a
                            // pass.
                            if (POMINSPACJE(i_sBezformy) == 0)
                                return -1;
                        }


                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns -1 when any of the five Forma fields is filled while the code is blank or
        /// belongs to none of the three groups. Unlike the XM0102 rules, only the period identifier
        /// is required to enter.
        /// </summary>
        public long XM0103_1(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sFormaLiniowy, string i_sFormaKarta,
            string i_sFormaRyczalt, string i_sBezformy, string i_sKodTyt)
        {
            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0)
            {
                string data;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out data))
                {
                    return 0;
                }

                DateTime dataOd;
                DateTime dataNaDzien;
                if (!DateTime.TryParseExact(data, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOd) ||
                    !DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dataNaDzien))
                {
                    return 0;
                }

                if (dataNaDzien >= dataOd)
                {
                    // A blank code with any form filled fails at once. With all forms blank,
                    // execution continues, but the second check below cannot fail because it tests
                    // the same fields.
                    if (POMINSPACJE(i_sKodTyt) == 0)
                    {
                        if (POMINSPACJE(i_sFormaWgSkali) > 0 || POMINSPACJE(i_sFormaLiniowy) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0
                            || POMINSPACJE(i_sBezformy) > 0)
                            return -1;
                    }

                    // Built only after the MMyyyy parse succeeded, so the reordering to yyyy-MM-01
                    // has the characters it needs.
                    string identyfikator = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";

                    // All three lookups must miss before the forms are checked. A code found in
                    // any one group makes the rule pass, whatever forms are filled.
                    if (!fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP"), identyfikator)
                        && !fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identyfikator)
                        && !fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identyfikator)
                        )
                    {
                        if (POMINSPACJE(i_sFormaWgSkali) > 0 || POMINSPACJE(i_sFormaLiniowy) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0
                            || POMINSPACJE(i_sBezformy) > 0)
                            return -1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns -1 when the Karta form is filled for a code in the ZDR_NIE_KARTA group on or
        /// after the ZDR_FORMAOPODAT_OD date.
        /// </summary>
        public long XM0103_2(string i_sIdentyfikatorOkres, string i_sFormaKarta, string i_sKodTyt)
        {
            // Entry requires the identifier, the code and the Karta form. A record without Karta
            // returns 0 here without reading any parameter.
            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sKodTyt) > 0 && POMINSPACJE(i_sFormaKarta) > 0)
            {
                string data;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out data))
                {
                    return 0;
                }

                DateTime dataOd;
                DateTime dataNaDzien;
                if (!DateTime.TryParseExact(data, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOd) ||
                    !DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dataNaDzien))
                {
                    return 0;
                }

                // Inclusive start date, as in the XM0102 rules.
                if (dataNaDzien >= dataOd)
                {
                    if (POMINSPACJE(i_sKodTyt) == 0)
                        return -1;

                    string identyfikator = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";

                    // The Karta form is always filled at this point, so group membership alone
                    // decides the -1.
                    if (fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_NIE_KARTA"), identyfikator) && POMINSPACJE(i_sFormaKarta) > 0)
                        return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns -1 when a taxation form is given but the income amount is blank. It applies only
        /// to periods strictly after the ZDR_FORMAOPODAT_OD date.
        /// </summary>
        public long XM0104_1(string i_sFormaOpodatkowania, string i_sKwotaDochodow, string i_sIdentyfikatorOkres)
        {
            // Without a form or a period identifier the rule passes, so a blank amount alone is
            // never flagged.
            if (POMINSPACJE(i_sFormaOpodatkowania) > 0 && POMINSPACJE(i_sIdentyfikatorOkres) > 0)
            {
                string data;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out data))
                {
                    return 0;
                }

                DateTime dataOd;
                DateTime dataNaDzien;
                if (!DateTime.TryParseExact(data, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOd) ||
                    !DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dataNaDzien))
                {
                    return 0;
                }

                // This comparison is strict, unlike the other rules. Because the period parses to
                // day 1, a parameter on day 1 of a month excludes that month and starts the rule
                // one month later. A parameter on any later day of a month starts it from the
                // following month as well.
                if (dataNaDzien > dataOd)
                {
                    // Only blankness of the amount is checked; its value, including zero, is not
                    // examined.
                    if (POMINSPACJE(i_sKwotaDochodow) == 0)
                        return -1;
                }
            }
            return 0;
        }
    }
}
