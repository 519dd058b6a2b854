/*
 * Answers questions used by the verification rules of RegulyWeryf, drawing on two sources: XML
 * dictionaries read through SlownikiXml, and database tables read over the shared Connection. Each
 * dictionary lookup turns only its non-blank arguments into cWarunek conditions and passes them
 * with a dictionary name to SlownikiXml. The *Kolumna variants take the rows a lookup returns and
 * project one attribute into a string list. A second group builds five-letter coverage strings,
 * one letter per position in the EMER, RENT, CHOR, WYP, ZDROW order, and compares them with
 * dictionary patterns. The database methods build SQL text and read sums, payer ranges,
 * accident-rate values or coverage periods. F_Daj_st_wyp must first obtain a range from
 * f_DajZakresyPlatnika before it can query its own table.
 */
using System;
using System.Collections.Generic;

using System.Data.Common;
using System.Collections.ObjectModel;
using SYVAFEN.NARZEDZIA;
using System.Xml;
using SlownikiXml_ns;
using SYVAFEN.BAZAINFO;
using System.Data;
using System.Xml.Serialization;

namespace SYVAFEN.Reguly_Werfikacyjne
{   
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Builds conditions for slU_ParametryWar from the non-blank arguments only, so a blank
        /// code or date widens the search rather than matching an empty value; with all three blank
        /// the condition list handed to SlownikiXml.DajWierszeW is empty.
        /// </summary>
        private ReadOnlyCollection<XmlNode> sl_DajParametryWarWiersze(string i_sSPA_KODPARAM, string i_sData1, string i_sData2)
        {
            List<cWarunek> oWarunki = new List<cWarunek>();
            // The validity start is tested with mniejszy_rowny against the value
            // DateFirstDayInMonth derives from i_sData1, and the validity end with
            // wiekszy_rowny_data against DateLastDayInMonth of i_sData2, so rows are checked
            // against month bounds rather than the exact dates passed in.
            if (POMINSPACJE(i_sData1) > 0) oWarunki.Add(new cWarunek("SPA_DATA_WAZN_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData1)));
            if (POMINSPACJE(i_sData2) > 0) oWarunki.Add(new cWarunek("SPA_DATA_WAZN_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData2)));
            if (POMINSPACJE(i_sSPA_KODPARAM) > 0) oWarunki.Add(new cWarunek("SPA_KODPARAM", eOperator.rowny, i_sSPA_KODPARAM));
            return SlownikiXml.DajWierszeW("slU_ParametryWar", oWarunki);
        }

        /// <summary>
        /// Projects one column of the rows chosen by sl_DajParametryWarWiersze into a list of
        /// strings, keeping row order and duplicates; i_sNazwaOut is first turned into an attribute
        /// name by SlownikiXml.DajNazweKolumny.
        /// </summary>
        private List<string> sl_DajParametryWarKolumna(string i_sSPA_KODPARAM, string i_sData1, string i_sData2, string i_sNazwaOut)
        {
            List<string> lListaOut = new List<string>();
            ReadOnlyCollection<XmlNode> oNajdZakresyRozWiersze = sl_DajParametryWarWiersze(i_sSPA_KODPARAM, i_sData1, i_sData2);
            string sNajdZakresyRozK = SlownikiXml.DajNazweKolumny("slU_ParametryWar", i_sNazwaOut);
            // An empty attribute name or a null row collection yields an empty list instead of an
            // exception, so callers can rely on Count without a null check.
            if (sNajdZakresyRozK == "" || oNajdZakresyRozWiersze == null) return lListaOut;
            string sItemDoListy;
            foreach (XmlNode row in oNajdZakresyRozWiersze)
            {
                sItemDoListy = row.Attributes[sNajdZakresyRozK].Value;
                lListaOut.Add(sItemDoListy);
            }
            return lListaOut;
        }

        /// <summary>
        /// Same pattern for slU_Zakresy: each non-blank argument adds one condition, code and
        /// description by rowny, the range bounds by mniejszy_rowny and wiekszy_rowny, and the
        /// SZND_OD/SZND_DO pair by mniejszy_rowny and wiekszy_rowny_data as in the other date
        /// windows of this file.
        /// </summary>
        private ReadOnlyCollection<XmlNode> sl_DajZakresyWiersze(string i_sSZND_KOD, string i_sSZND_ZAKRES_OD, string i_sSZND_ZAKRES_DO, string i_sSZND_OPIS, string i_sSZND_OD, string i_sSZND_DO)
        {
            List<cWarunek> oWarunki = new List<cWarunek>();
            if (POMINSPACJE(i_sSZND_KOD) > 0) oWarunki.Add(new cWarunek("SZND_KOD", eOperator.rowny, i_sSZND_KOD));
            if (POMINSPACJE(i_sSZND_ZAKRES_OD) > 0) oWarunki.Add(new cWarunek("SZND_ZAKRES_OD", eOperator.mniejszy_rowny, i_sSZND_ZAKRES_OD));
            if (POMINSPACJE(i_sSZND_ZAKRES_DO) > 0) oWarunki.Add(new cWarunek("SZND_ZAKRES_DO", eOperator.wiekszy_rowny, i_sSZND_ZAKRES_DO));
            if (POMINSPACJE(i_sSZND_OPIS) > 0) oWarunki.Add(new cWarunek("SZND_OPIS", eOperator.rowny, i_sSZND_OPIS));
            if (POMINSPACJE(i_sSZND_OD) > 0) oWarunki.Add(new cWarunek("SZND_OD", eOperator.mniejszy_rowny, i_sSZND_OD));
            if (POMINSPACJE(i_sSZND_DO) > 0) oWarunki.Add(new cWarunek("SZND_DO", eOperator.wiekszy_rowny_data, i_sSZND_DO));
            return SlownikiXml.DajWierszeW("slU_Zakresy", oWarunki);
        }

        /// <summary>
        /// Column projection over sl_DajZakresyWiersze, with the same empty-list rules as
        /// sl_DajParametryWarKolumna.
        /// </summary>
        private List<string> sl_DajZakresyKolumna(string i_sSZND_KOD, string i_sSZND_ZAKRES_OD, string i_sSZND_ZAKRES_DO, string i_sSZND_OPIS, string i_sSZND_OD, string i_sSZND_DO, string i_sNazwaOut)
        {
            List<string> lListaOut = new List<string>();
            ReadOnlyCollection<XmlNode> oNajdZakresyRozWiersze = sl_DajZakresyWiersze(i_sSZND_KOD, i_sSZND_ZAKRES_OD, i_sSZND_ZAKRES_DO, i_sSZND_OPIS, i_sSZND_OD, i_sSZND_DO);
            string sNajdZakresyRozK = SlownikiXml.DajNazweKolumny("slU_Zakresy", i_sNazwaOut);
            if (sNajdZakresyRozK == "" || oNajdZakresyRozWiersze == null) return lListaOut;
            string sItemDoListy;
            foreach (XmlNode row in oNajdZakresyRozWiersze)
            {
                sItemDoListy = row.Attributes[sNajdZakresyRozK].Value;
                lListaOut.Add(sItemDoListy);
            }
            return lListaOut;
        }

        /// <summary>
        /// Returns true when any of the four descriptive fields passes EXIST; otherwise when any of
        /// the amounts, checked in the order EmRent, Ch, W, Z, parses through
        /// f_String_bTryParseKwota to a non-zero value. An amount that does not parse leaves the
        /// flag false and the next one is tried. E.g. with no text fields, Podst_EmRent parsing to
        /// 0 and Podst_Ch parsing to a non-zero amount, the result is true and W and Z are never
        /// read.
        /// </summary>
        private bool F_Czy_DRASzS(
            string i_sKod_tyt,
            string i_sPrawo_EmRent,
            string i_sSt_niep,
            string i_sPodst_EmRent,
            string i_sPodst_Ch,
            string i_sPodst_W,
            string i_sPodst_Z,
            string i_sInf_o_przekr)
        {
            bool lCzy_DRASzS = EXIST(i_sKod_tyt) || EXIST(i_sPrawo_EmRent) || EXIST(i_sSt_niep) || EXIST(i_sInf_o_przekr);
            if (!lCzy_DRASzS)
            {
                double bOut = 0;
                if (f_String_bTryParseKwota(i_sPodst_EmRent, out bOut)) lCzy_DRASzS = (bOut != 0.0);
                if (!lCzy_DRASzS)
                {
                    if (f_String_bTryParseKwota(i_sPodst_Ch, out bOut)) lCzy_DRASzS = (bOut != 0.0);
                    if (!lCzy_DRASzS)
                    {
                        if (f_String_bTryParseKwota(i_sPodst_W, out bOut)) lCzy_DRASzS = (bOut != 0.0);
                        if (!lCzy_DRASzS)
                            if (f_String_bTryParseKwota(i_sPodst_Z, out bOut)) lCzy_DRASzS = (bOut != 0.0);
                    }
                }
            }
            return lCzy_DRASzS;
        }

        //istotne dwie daty daty rozpoczęcia ubezpieczenia i daty powstania obowiązku ubezpieczenia
        private char[] f_Podleganie_cERCWZ_25(string i_sEmerytalnemu,
                                        string i_sRentowym,
                                        string i_sChorobowemu,
                                        string i_sWypadkowemu,
                                        string i_sEmerytalnym,
                                        string i_sRentowymi,
                                        string i_sChorobowym,
                                        string i_sData_rozpoczecia_ubezpieczenia,
                                        string i_sData_pow_obow_ubezp,
                                        string i_sData_powstania_obow_ubezp = "")
        {
            // Five positions in the same order as the EMER, RENT, CHOR, WYP and ZDROW columns
            // filtered in f_Ubezpieczony_nDniPodleganiaWOkresie; every position starts as 'N'.
            char[] sOut ={'N', 'N', 'N', 'N', 'N'};

            // For the first three positions the first argument of the pair sets 'O', then the
            // second argument turns 'N' into 'D' or 'O' into 'Z'; e.g. only i_sEmerytalnym
            // non-blank gives 'D', both non-blank give 'Z'. Position 3 has only the 'O' case.
            if (POMINSPACJE(i_sEmerytalnemu) > 0) sOut[0] = 'O';
            if (POMINSPACJE(i_sEmerytalnym) > 0)
            {
                if (sOut[0] == 'N')
                    sOut[0] = 'D';
                else
                    sOut[0] = 'Z';
            };
            if (POMINSPACJE(i_sRentowym) > 0) sOut[1] = 'O';
            if (POMINSPACJE(i_sRentowymi) > 0)
            {
                if (sOut[1] == 'N')
                    sOut[1] = 'D';
                else
                    sOut[1] = 'Z';
            };
            if (POMINSPACJE(i_sChorobowemu) > 0) sOut[2] = 'O';
            if (POMINSPACJE(i_sChorobowym) > 0)
            {
                if (sOut[2] == 'N')
                    sOut[2] = 'D';
                else
                    sOut[2] = 'Z';
            };
            if (POMINSPACJE(i_sWypadkowemu) > 0) sOut[3] = 'O';
            // Unlike f_Podleganie_cERCWZ, nothing sets position 4 before this check, so a
            // non-blank start date gives 'D' here.
            if (POMINSPACJE(i_sData_rozpoczecia_ubezpieczenia) > 0)
            {
                if (sOut[4] == 'N')
                    sOut[4] = 'D';
                else
                    sOut[4] = 'Z';
            };
            // A non-blank i_sData_powstania_obow_ubezp overrides whatever the start date produced,
            // so position 4 ends as 'O' in that case.
            if (POMINSPACJE(i_sData_powstania_obow_ubezp) > 0)
            {
                //obowiazek ubezpieczenia ustalony wcześniej stanowi o nałożeniu obowiązku
                sOut[4] = 'O';
            }
            return sOut;
        }

        //istotne dwie daty daty rozpoczęcia ubezpieczenia i daty powstania obowiązku ubezpieczenia
        private char[] f_Podleganie_cERCWZ(string i_sEmerytalnemu,
                                        string i_sRentowym,
                                        string i_sChorobowemu,
                                        string i_sWypadkowemu,
                                        string i_sEmerytalnym,
                                        string i_sRentowymi,
                                        string i_sChorobowym,
                                        string i_sData_rozpoczecia_ubezpieczenia,
                                        string i_sData_pow_obow_ubezp,
                                        string i_sData_powstania_obow_ubezp = "")
        {
            // Same letters and positions as f_Podleganie_cERCWZ_25; the two differ only in how
            // position 4 is derived.
            char[] sOut ={'N', 'N', 'N', 'N', 'N'};

            if (POMINSPACJE(i_sEmerytalnemu) > 0) sOut[0] = 'O';
            if (POMINSPACJE(i_sEmerytalnym) > 0)
            {
                if (sOut[0] == 'N')
                    sOut[0] = 'D';
                else
                    sOut[0] = 'Z';
            };
            if (POMINSPACJE(i_sRentowym) > 0) sOut[1] = 'O';
            if (POMINSPACJE(i_sRentowymi) > 0)
            {
                if (sOut[1] == 'N')
                    sOut[1] = 'D';
                else
                    sOut[1] = 'Z';
            };
            if (POMINSPACJE(i_sChorobowemu) > 0) sOut[2] = 'O';
            if (POMINSPACJE(i_sChorobowym) > 0)
            {
                if (sOut[2] == 'N')
                    sOut[2] = 'D';
                else
                    sOut[2] = 'Z';
            };
            if (POMINSPACJE(i_sWypadkowemu) > 0) sOut[3] = 'O';
            // The obligation date sets position 4 to 'O' before the start-date check, so both
            // dates non-blank give 'Z', the start date alone gives 'D' and the obligation date
            // alone gives 'O'; the optional last argument can still force 'O' afterwards.
            if (POMINSPACJE(i_sData_pow_obow_ubezp) > 0) sOut[4] = 'O';
            if (POMINSPACJE(i_sData_rozpoczecia_ubezpieczenia) > 0)
            {
                if (sOut[4] == 'N')
                    sOut[4] = 'D';
                else
                    sOut[4] = 'Z';
            };
            if (POMINSPACJE(i_sData_powstania_obow_ubezp) > 0)
            {
                //obowiązek ubezpieczenia ustalony wcześniej stanowi o nałożeniu obowiązku
                sOut[4] = 'O';
            }
            return sOut;
        }

        /// <summary>
        /// Returns the five flags of f_Podleganie_cERCWZ as a string, passing an empty last
        /// argument so position 4 depends only on the start date and i_sData_pow_obow_ubezp.
        /// </summary>
        private string f_Podleganie_sERCWZ(string i_sEmerytalnemu,
                                        string i_sRentowym,
                                        string i_sChorobowemu,
                                        string i_sWypadkowemu,
                                        string i_sEmerytalnym,
                                        string i_sRentowymi,
                                        string i_sChorobowym,
                                        string i_sData_rozpoczecia_ubezpieczenia,
                                        string i_sData_pow_obow_ubezp)
        {
            return new string(this.f_Podleganie_cERCWZ(i_sEmerytalnemu,
                                        i_sRentowym,
                                        i_sChorobowemu,
                                        i_sWypadkowemu,
                                        i_sEmerytalnym,
                                        i_sRentowymi,
                                        i_sChorobowym,
                                        i_sData_rozpoczecia_ubezpieczenia,
                                        i_sData_pow_obow_ubezp,
                                        ""));
        }

        /// <summary>
        /// Checks a document's coverage string against a dictionary pattern position by position. A
        /// position passes when the letters are equal or one listed exception holds, and the first
        /// failing position returns false. Dictionary 'D' accepts document 'N' at positions 0, 2
        /// and 4; 'R' at position 1 accepts 'N', or 'D' when position 0 is 'D'; 'W' at position 3
        /// accepts 'O' when position 0 is 'O' or 'D'. Both strings need at least five characters or
        /// indexing throws. E.g. document "ONNON" against "ORDWD" passes.
        /// </summary>
        private bool f_DokSlo_bOkERCWZ(string i_sDokERCWZ, string i_sSloERCWZ)
        {
            if ((i_sSloERCWZ[0] == i_sDokERCWZ[0]) || (i_sSloERCWZ[0] == 'D' && i_sDokERCWZ[0] == 'N'))
                if ((i_sSloERCWZ[1] == i_sDokERCWZ[1]) || (i_sSloERCWZ[1] == 'R' && (i_sDokERCWZ[1] == 'N' || (i_sDokERCWZ[1] == 'D' && i_sDokERCWZ[0] == 'D'))))
                    if ((i_sSloERCWZ[2] == i_sDokERCWZ[2]) || (i_sSloERCWZ[2] == 'D' && i_sDokERCWZ[2] == 'N'))
                        if ((i_sSloERCWZ[3] == i_sDokERCWZ[3]) || (i_sSloERCWZ[3] == 'W' && i_sDokERCWZ[3] == 'O' && (i_sDokERCWZ[0] == 'O' || i_sDokERCWZ[0] == 'D')))
                            if ((i_sSloERCWZ[4] == i_sDokERCWZ[4]) || (i_sSloERCWZ[4] == 'D' && i_sDokERCWZ[4] == 'N')) 
                                return true;
            return false;
        }

        /// <summary>
        /// Projects one column of slU_ObnizenieZdr rows from sl_DajObnizenieZdrWiersze, with the
        /// same empty-list rules as the other *Kolumna helpers.
        /// </summary>
        private List<string> sl_DajObnizenieZdrKolumna(string i_sKOD_TYT_UB,string i_sPRAWO_EMRE,string i_sSNIEPELN,string i_sOBNIZENIE,string i_sOKRES_OD,string i_sOKRES_DO, string i_sNazwaOut)
        {
            List<string> lListaOut = new List<string>();
            ReadOnlyCollection<XmlNode> oNajdObnizenieZdrWiersze = sl_DajObnizenieZdrWiersze(i_sKOD_TYT_UB, i_sPRAWO_EMRE, i_sSNIEPELN, i_sOBNIZENIE, i_sOKRES_OD, i_sOKRES_DO);
            string sNajdObnizenieZdrK = SlownikiXml.DajNazweKolumny("slU_ObnizenieZdr", i_sNazwaOut);
            if (sNajdObnizenieZdrK == "" || oNajdObnizenieZdrWiersze == null) return lListaOut;
            string sItemDoListy;
            foreach (XmlNode row in oNajdObnizenieZdrWiersze)
            {
                sItemDoListy = row.Attributes[sNajdObnizenieZdrK].Value;
                lListaOut.Add(sItemDoListy);
            }
            return lListaOut;
        }

        /// <summary>
        /// Title code, right, degree and reduction are matched by rowny, while OKRES_OD and
        /// OKRES_DO form a window with mniejszy_rowny and wiekszy_rowny_data; blank arguments add
        /// no condition.
        /// </summary>
        private ReadOnlyCollection<XmlNode> sl_DajObnizenieZdrWiersze(string i_sKOD_TYT_UB,string i_sPRAWO_EMRE,string i_sSNIEPELN,string i_sOBNIZENIE,string i_sOKRES_OD,string i_sOKRES_DO)
        {
            List<cWarunek> oWarunki = new List<cWarunek>();
            if (POMINSPACJE(i_sKOD_TYT_UB) > 0) oWarunki.Add(new cWarunek("KOD_TYT_UB", eOperator.rowny, i_sKOD_TYT_UB));
            if (POMINSPACJE(i_sPRAWO_EMRE) > 0) oWarunki.Add(new cWarunek("PRAWO_EMRE", eOperator.rowny, i_sPRAWO_EMRE));
            if (POMINSPACJE(i_sSNIEPELN) > 0) oWarunki.Add(new cWarunek("SNIEPELN", eOperator.rowny, i_sSNIEPELN));
            if (POMINSPACJE(i_sOBNIZENIE) > 0) oWarunki.Add(new cWarunek("OBNIZENIE", eOperator.rowny, i_sOBNIZENIE));
            if (POMINSPACJE(i_sOKRES_OD) > 0) oWarunki.Add(new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, i_sOKRES_OD));
            if (POMINSPACJE(i_sOKRES_DO) > 0) oWarunki.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, i_sOKRES_DO));
            return SlownikiXml.DajWierszeW("slU_ObnizenieZdr", oWarunki);
        }

        /// <summary>
        /// Public lookup of slU_BRU_ZakresRoz rows by equality on whichever of range, payer trait
        /// and title code are non-blank.
        /// </summary>
        public ReadOnlyCollection<XmlNode> sl_DajBRUZakresRozWiersze(string i_sZAKRES, string i_sCECHA_PLATN, string i_sKOD_TYT)
        {
            List<cWarunek> oWarunki = new List<cWarunek>();
            if (POMINSPACJE(i_sZAKRES) > 0) oWarunki.Add(new cWarunek("ZAKRES", eOperator.rowny, i_sZAKRES));
            if (POMINSPACJE(i_sCECHA_PLATN) > 0) oWarunki.Add(new cWarunek("CECHA_PLATN", eOperator.rowny, i_sCECHA_PLATN));
            if (POMINSPACJE(i_sKOD_TYT) > 0) oWarunki.Add(new cWarunek("KOD_TYT", eOperator.rowny, i_sKOD_TYT));
            return SlownikiXml.DajWierszeW("slU_BRU_ZakresRoz", oWarunki);
        }
        /// <summary>
        /// Builds the same conditions as sl_DajBRUZakresRozWiersze but returns only whether
        /// SlownikiXml.CzyIstniejeWierszW finds a matching row.
        /// </summary>
        public bool sl_bSprawdzBRUZakresRoz(string i_sZAKRES, string i_sCECHA_PLATN, string i_sKOD_TYT)
        {
            List<cWarunek> oWarunki = new List<cWarunek>();
            if (POMINSPACJE(i_sZAKRES) > 0) oWarunki.Add(new cWarunek("ZAKRES", eOperator.rowny, i_sZAKRES));
            if (POMINSPACJE(i_sCECHA_PLATN) > 0) oWarunki.Add(new cWarunek("CECHA_PLATN", eOperator.rowny, i_sCECHA_PLATN));
            if (POMINSPACJE(i_sKOD_TYT) > 0) oWarunki.Add(new cWarunek("KOD_TYT", eOperator.rowny, i_sKOD_TYT));
            bool lOut = SlownikiXml.CzyIstniejeWierszW("slU_BRU_ZakresRoz", oWarunki);
            oWarunki.Clear();
            return lOut;
        }

        /// <summary>
        /// Existence test on slU_BezBRU. The period bounds form a window, but DATA_ZMIANY is
        /// matched with rowny, so it must equal the stored value.
        /// </summary>
        public bool sl_bSprawdzBezBRU(string i_sKOD_TYTULU, string i_sOKRES_OD, string i_sOKRES_DO, string i_sCECHA, String i_sSCENARIUSZ, String i_sDATA_ZMIANY)
        {
            List<cWarunek> oWarunki = new List<cWarunek>();
            if (POMINSPACJE(i_sOKRES_OD) > 0) oWarunki.Add(new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, i_sOKRES_OD));
            if (POMINSPACJE(i_sOKRES_DO) > 0) oWarunki.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, i_sOKRES_DO));
            if (POMINSPACJE(i_sKOD_TYTULU) > 0) oWarunki.Add(new cWarunek("KOD_TYTULU", eOperator.rowny, i_sKOD_TYTULU));
            if (POMINSPACJE(i_sCECHA) > 0) oWarunki.Add(new cWarunek("CECHA", eOperator.rowny, i_sCECHA));
            if (POMINSPACJE(i_sSCENARIUSZ) > 0) oWarunki.Add(new cWarunek("SCENARIUSZ", eOperator.rowny, i_sSCENARIUSZ));
            if (POMINSPACJE(i_sDATA_ZMIANY) > 0) oWarunki.Add(new cWarunek("DATA_ZMIANY", eOperator.rowny, i_sDATA_ZMIANY));
            bool lOut = SlownikiXml.CzyIstniejeWierszW("slU_BezBRU", oWarunki);
            oWarunki.Clear();
            return lOut;
        }
                
        /// <summary>
        /// Sums IX_1 and IX_3 of DOKROZL_DEKLARACJA for one package, payer and I_2_2 period, and
        /// returns them through the out parameters as count and contribution. The period is written
        /// as yyyy-MM-dd HH:mm:ss in the invariant culture.
        /// </summary>
        private bool f_bKplLiczbaSkladkaFEP(int i_idKplDramero, long i_idPlDramero, int i_nIdNr, DateTime i_dIdOkres, out int i_nLiczbaFEP, out double i_mSkladkaFEP)
        {
            string sqlStr = "SELECT SUM(IX_1) AS LICZBA_FEP, SUM(IX_3) AS SKLADKA_FEP FROM DOKROZL_DEKLARACJA " + 
                             "WHERE ID_KOMPL_DRAMERO =" + i_idKplDramero.ToString() +
                             " AND ID_PL_DRAMERO = " + i_idPlDramero.ToString() +                             
                             " AND I_2_2 = '" + i_dIdOkres.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) +
                             "'";

            // Out parameters must be assigned before the early return false, so both start at
            // zero.
            i_nLiczbaFEP = 0; i_mSkladkaFEP = 0.0;

            using (DbCommand command = Connection.CreateCommand())
            {
                command.CommandText = sqlStr;
                using (DbDataReader dbData = command.ExecuteReader())
                {
                    // An aggregate without GROUP BY yields one row even when nothing matches, with
                    // NULL sums. The ObiektMaWartosc checks below then keep the zeros, so a period
                    // with no declarations returns true with 0 and 0.0.
                    if (!dbData.HasRows) return false; // brak podstawy do obliczen
                    dbData.Read();
                    i_nLiczbaFEP = 0; i_mSkladkaFEP = 0.0;
                    if (ObiektMaWartosc(dbData["LICZBA_FEP"]))  i_nLiczbaFEP = Convert.ToInt32(dbData["LICZBA_FEP"]);
                    if (ObiektMaWartosc(dbData["SKLADKA_FEP"])) i_mSkladkaFEP = Convert.ToDouble(dbData["SKLADKA_FEP"]);
                }
            }
            return true;
        }

        //zwraca listę możliwych zakresów
        private List<string> f_DajZakresyPlatnika(long i_idPlDramero, string i_sIdNumer, string i_sIdOkres)
        {
            // Reads the payer's CECHA_PLATNIKA first. It then requests the ZAKRES column from
            // sl_DajDajPrzedzIdentCechaPlatKolumna, passing i_sIdNumer as both bounds along with
            // the period dates and that trait.
            string sqlStr = "";
            string sCechaPlatnika = "";

            using (DbCommand command = Connection.CreateCommand())
            {
                //pobranie cechy płatnika
                sqlStr = "SELECT CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " + i_idPlDramero.ToString();
                command.CommandText = sqlStr;
                object oIdPlatnik = command.ExecuteScalar();
                // ExecuteScalar returns null when the query yields no row, so an unknown payer is
                // looked up with trait "0".
                if (oIdPlatnik == null) sCechaPlatnika = "0";
                else sCechaPlatnika = Convert.ToString(oIdPlatnik);
            }
            
            DateTime dPocz;
            dPocz = new DateTime();

            DateTime dKon;
            dKon = new DateTime();

            string sDataDo = "";
            string sDataOd = "";

            // The date strings stay empty when the period is blank or does not parse. Otherwise
            // they hold the period's end and start, formatted by DateTime.ToString() in the
            // current culture.
            if (POMINSPACJE(i_sIdOkres) > 0 && f_sIdOkresu_bTryParsePoczKon(i_sIdOkres, ref dPocz, ref dKon))
            {
                sDataDo = dPocz.ToString();
                sDataOd = dKon.ToString();
            }

            List<string> lListaOut = sl_DajDajPrzedzIdentCechaPlatKolumna("", i_sIdNumer, i_sIdNumer, sDataOd, sDataDo, sCechaPlatnika, "ZAKRES");
            return lListaOut;
        }


        //zwraca wartość i źródło stopy wypadkowej płatnika w danym okresie
        private bool F_Daj_st_wyp(long i_idPlDramero, string i_sIdNumer, string i_sIdOkres, out string sWartosc, out string sZrodlo)
        {
            // Outputs start empty, so every false return leaves them as empty strings.
            sWartosc = "";
            sZrodlo = "";

            // Only the first range found for the payer is used. It must parse as a long because it
            // is placed unquoted into the ZAKRES_NUMEROW_DEKLARACJI comparison.
            List<string> lZakresyIz = f_DajZakresyPlatnika(i_idPlDramero, i_sIdNumer, i_sIdOkres);
            if (lZakresyIz.Count == 0)
                return false;

            string sIdNr = lZakresyIz[0];
            long nIdNr;
            if (!long.TryParse(sIdNr, out nIdNr))
                return false;

            DateTime dPocz;
            dPocz = new DateTime();

            DateTime dKon;
            dKon = new DateTime();

            string sDataDo = "";
            string sDataOd = "";

            // Same period parsing as f_DajZakresyPlatnika, but using the fixed yyyy-MM-dd HH:mm:ss
            // invariant format that the SQL literals below are written in.
            if (POMINSPACJE(i_sIdOkres) > 0 && f_sIdOkresu_bTryParsePoczKon(i_sIdOkres, ref dPocz, ref dKon))
            {
                sDataDo = dPocz.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                sDataOd = dKon.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }

            // Selects entries with DATAOD on or before the period end and DATADO on or after the
            // period start or NULL, i.e. entries in force at some point of the period. E.g. an
            // entry starting on the 15th of the month with no end date matches that month.
            string sqlStr = "SELECT WARTOSC, ZRODLO FROM PLATN_DANEROZL" +
                            " WHERE ID_PL_DRAMERO = " + i_idPlDramero.ToString() +
                            " AND DATAOD <='" + sDataOd + "' AND (DATADO >='" + sDataDo + "' OR DATADO IS NULL)" +
                            " AND ZAKRES_NUMEROW_DEKLARACJI = " + nIdNr.ToString(); //wymagany jest w wyniku identyfikator zakresu numerów

            using (DbCommand command = Connection.CreateCommand())
            {
                command.CommandText = sqlStr;
                using (DbDataReader dbData = command.ExecuteReader())
                {
                    if (!dbData.HasRows)
                    {
                        return false;
                    }

                    // Only the first row is read. The query has no ORDER BY, so when several
                    // entries overlap the period, the database's row order decides which one is
                    // returned.
                    if (!dbData.Read())
                    {
                        return false;
                    }

                    // A NULL column leaves its output empty while the method still returns true.
                    if (ObiektMaWartosc(dbData["WARTOSC"])) 
                        sWartosc = Convert.ToString(dbData["WARTOSC"]);

                    if (ObiektMaWartosc(dbData["ZRODLO"])) 
                        sZrodlo = Convert.ToString(dbData["ZRODLO"]);
                }
            }

            return true;
        }

        //Od stycznia 2019 r.
        //Aktualna lista stopy wypadkowej w danym roku składkowym
        private ReadOnlyCollection<XmlNode> sl_DajStopaWypWiersze(string i_sPROC_WYP, string i_sSZS, string i_sOKRES_OD, string i_sOKRES_DO, string i_sZRODLO, string i_sDATAOD)
        {
            // Lookup in slU_StopaWyp. OKRES_OD and OKRES_DO form a window, DATAOD is compared with
            // rowny, and blank arguments add no condition.
            List<cWarunek> oWarunki = new List<cWarunek>();
            if (POMINSPACJE(i_sPROC_WYP) > 0) oWarunki.Add(new cWarunek("PROC_WYP", eOperator.rowny, i_sPROC_WYP));
            if (POMINSPACJE(i_sSZS) > 0) oWarunki.Add(new cWarunek("SZS", eOperator.rowny, i_sSZS));
            if (POMINSPACJE(i_sOKRES_OD) > 0) oWarunki.Add(new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, i_sOKRES_OD));
            if (POMINSPACJE(i_sOKRES_DO) > 0) oWarunki.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, i_sOKRES_DO));
            if (POMINSPACJE(i_sZRODLO) > 0) oWarunki.Add(new cWarunek("ZRODLO", eOperator.rowny, i_sZRODLO));
            if (POMINSPACJE(i_sDATAOD) > 0) oWarunki.Add(new cWarunek("DATAOD", eOperator.rowny, i_sDATAOD));
            return SlownikiXml.DajWierszeW("slU_StopaWyp", oWarunki);
        }

        /// <summary>
        /// True when the lookup yields at least one row.
        /// </summary>
        private bool sl_bSprawdzStopaWypWiersze(string i_sPROC_WYP, string i_sSZS, string i_sOKRES_OD, string i_sOKRES_DO, string i_sZRODLO, string i_sDATAOD)
        {
            ReadOnlyCollection<XmlNode> rOut = sl_DajStopaWypWiersze(i_sPROC_WYP, i_sSZS, i_sOKRES_OD, i_sOKRES_DO, i_sZRODLO, i_sDATAOD);
            return rOut.Count > 0;
        }

        //ilość dni podlegania ubezpieczeniom w danym miesiącu (przypadek pozasłowownikowy)
        private int f_Ubezpieczony_nDniPodleganiaWOkresie(
            long i_idPlDramero,
            long i_idUbDramero,
            string i_sKodTytUb,
            string i_sEmIRent,
            string i_sNiepel,
            string i_sIdOkres,
            string i_sERCWZ)
        {
            // Counts the days of the i_sIdOkres period on which the person was covered under this
            // payer and title, or returns -1 when the period does not parse.
            int iLiczbaDni = 0;

            DateTime dPocz, dKon;
            dPocz = new DateTime();
            dKon = new DateTime();

            //walidacja formatu
            if (!f_sIdOkresu_bTryParsePoczKon(i_sIdOkres, ref dPocz, ref dKon)) return -1;

            // Takes coverage rows overlapping dPocz..dKon, with a NULL DATADO counting as still
            // open, and skips rows whose DATAOD equals DATADO. A null title code becomes empty,
            // and single quotes in the text filters are doubled inside the literals.
            string sqlStr = "SELECT DATAOD, DATADO FROM UBEZP_PODLEGANIE WHERE " +
            " ((DATAOD <> DATADO) OR DATADO IS NULL) " +
            " AND " +
            " ID_PL_DRAMERO = " + i_idPlDramero.ToString() + " AND ID_UB_DRAMERO = " + i_idUbDramero.ToString() + 
            " AND DATAOD <= '" + dKon.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' " +
            " AND (DATADO IS NULL OR DATADO >= '" + dPocz.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "') " +
            " AND KODTYTUB = '" + (i_sKodTytUb ?? "").Replace("'", "''") + "'";

            // The right-to-pension and disability filters are added only when non-blank.
            if (POMINSPACJE(i_sEmIRent) > 0)     sqlStr = sqlStr + " AND PRDOEM ='" + i_sEmIRent.Replace("'", "''") + "'";
            if (POMINSPACJE(i_sNiepel) > 0)      sqlStr = sqlStr + " AND STNIEP = '" + i_sNiepel.Replace("'", "''") + "'";

            //dodaj filtr po składkach UBEZP_PODLEGANIE.EMER_PODLEGANIE = 'D'
            if (i_sERCWZ.Length == 5)
            {
                // Each letter adds one condition on its column: 'D' or 'O' require that letter,
                // 'N' requires NULL, 'P' accepts 'O' or 'D', and any other letter adds nothing. A
                // string of another length adds no coverage filter. E.g. "OONPN" requires EMER and
                // RENT 'O', CHOR and ZDROW NULL, and WYP 'O' or 'D'.
                string[] sFiltry = { "EMER_PODLEGANIE", "RENT_PODLEGANIE", "CHOR_PODLEGANIE", "WYP_PODLEGANIE", "ZDROW_PODLEGANIE" };
                for (int i=0; i<5; i++)
                    switch (i_sERCWZ[i])
                    {
                        case 'D':
                            { sqlStr = sqlStr + " AND " + sFiltry[i] + "='" + i_sERCWZ[i] + "'";
                                break;
                            }
                        case 'O':
                            {
                                sqlStr = sqlStr + " AND " + sFiltry[i] + "='" + i_sERCWZ[i] + "'";
                                break;
                            }
                        case 'N':
                            {
                                sqlStr = sqlStr + " AND " + sFiltry[i] + " IS NULL";
                                break;
                            }
                        case 'P':  //uwzględnij
                            {
                                sqlStr = sqlStr + " AND (" + sFiltry[i] + "= 'O' OR " + sFiltry[i] + "= 'D')";
                                break;
                            }
                    }
            }

            // Rows are loaded into a DataTable through an adapter from RegulySkrosneBazyObj, which
            // is disposed before the rows are processed.
            using (System.Data.DataTable DT = new System.Data.DataTable())
            {
                using (DbDataAdapter dtAdapter = RegulySkrosneBazyObj.CreateDataAdapter(sqlStr, Connection))
                {
                    dtAdapter.Fill(DT);
                }

                // One flag per day of a month, index 0 for day 1 up to index 30 for day 31.
                // Marking flags instead of adding lengths makes days covered by several rows count
                // once.
                bool[] dOkresDni = { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, 
                                       false, false, false, false, false, false, false, false, false, false, false, false, false, false};

                int iDataOd, iDataDo;
                foreach (DataRow row in DT.Rows)
                {
                    // By default a row covers day 1 through dKon.Day; a DATAOD later than dPocz
                    // moves the first day to its day of the month.
                    iDataOd = 1;
                    iDataDo = dKon.Day;

                    if (ObiektMaWartosc(row["DATAOD"])) 
                        if (Convert.ToDateTime(row["DATAOD"]) > dPocz) 
                        { 
                            DateTime dTest = Convert.ToDateTime(row["DATAOD"]);
                            iDataOd = dTest.Day; 
                        };

                    // DATADO is treated as exclusive: an end before dKon stops the row on the
                    // previous day, and if that day falls in a month other than dKon's, the row is
                    // skipped. E.g. a row from the 10th to the 20th marks days 10 to 19, and a
                    // second row open from the 15th marks 15 to dKon.Day. With dKon.Day 31 the
                    // union counts 22 days.
                    if (ObiektMaWartosc(row["DATADO"])) 
                        if (Convert.ToDateTime(row["DATADO"]) < dKon) { DateTime dTest = Convert.ToDateTime(row["DATADO"]).AddDays(-1); if (dTest.Month != dKon.Month) continue; iDataDo = dTest.Day; };

                    for (int i = iDataOd - 1; i <= iDataDo - 1; i++) dOkresDni[i] = true;
                }
                
                // The result is the number of flags set across all 31 positions.
                for (int i = 0; i <= 30; i++) 
                    if (dOkresDni[i]) iLiczbaDni++;            
            }
            
            return iLiczbaDni;
        }

    }
}
