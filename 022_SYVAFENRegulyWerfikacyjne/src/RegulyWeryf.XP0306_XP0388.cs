/*
 * Checks declaration field values, all passed as strings, against dictionary and replicated
 * tables, and returns 0 when a rule passes or does not apply, or a nonzero code when it fails.
 * Each public XP method starts with guard clauses that return 0 when required fields are empty
 * according to POMINSPACJE. It then converts dates into the forms the lookup helpers take and
 * queries those helpers. The XP0388 rules compare five-character ERCWZ strings built from the
 * document with strings read from the dictionary or table. XP0388_1, XP0388_3 and XP0388_6 share
 * PoprawnoscPodlegan as that comparer. XP0388_9 and XP0388_10 read the shared m_BlokRow and
 * m_DokRow rows, and XP0388_2, XP0388_4 and XP0388_6 also need ID_PL_DRAMERO and ID_UB_DRAMERO to
 * be nonzero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Globalization;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renty
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: Data powstania obowiązków ubezpieczeń społecznych lub Data obowiązku ubezpieczenia zdrowotnego; cały okres deklarowanego ubezpieczenia (Od dnia)
        public System.Int64 XP0306_6(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sData_powstania_obowiazku_ubezpieczen, string i_sData_obow_ubezp_zdrowotnego, string i_sOd_dnia__emerytalne_, string i_sOd_dnia__rentowe_, string i_sOd_dnia__chorobowe_, string i_sOd_dnia__zdrowotne_)
        {
            // Both the title code and the pension right must be non-empty for the rule to apply;
            // otherwise it passes with 0 before any date is looked at.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0 || POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0) return 0;
            // Collects every non-empty date among the six inputs, in parameter order. When all are
            // empty the loop below never runs and the rule passes.
            List<string> ls = new List<string>();

            if (POMINSPACJE(i_sData_powstania_obowiazku_ubezpieczen) > 0)
                ls.Add(i_sData_powstania_obowiazku_ubezpieczen);

            if (POMINSPACJE(i_sData_obow_ubezp_zdrowotnego) > 0)
                ls.Add(i_sData_obow_ubezp_zdrowotnego);

            if (POMINSPACJE(i_sOd_dnia__emerytalne_) > 0)
                ls.Add(i_sOd_dnia__emerytalne_);

            if (POMINSPACJE(i_sOd_dnia__rentowe_) > 0)
                ls.Add(i_sOd_dnia__rentowe_);

            if (POMINSPACJE(i_sOd_dnia__chorobowe_) > 0)
                ls.Add(i_sOd_dnia__chorobowe_);

            if (POMINSPACJE(i_sOd_dnia__zdrowotne_) > 0)
                ls.Add(i_sOd_dnia__zdrowotne_);

            
            foreach (string s in ls)
            {
                // Each date is converted by sl_PrzeksztalcDateDlaSlownika and checked with the
                // flag "1". The first date for which sl_bSprawdzKodTytNieNaFormularzu returns true
                // ends the loop with 61030606, so the later dates are never checked.
                if (sl_bSprawdzKodTytNieNaFormularzu(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, "", "1", sl_PrzeksztalcDateDlaSlownika(s)))
                    return 61030606;
            }

            return 0;
        }


        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renty
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: Data powstania obowiązków zdrowotnego; cały okres deklarowanego ubezpieczenia (Od dnia)
        public System.Int64 XP0306_7(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sData_powstania_obowiazku_ubezpieczenia, string i_sOd_dnia__zdrowotne_)
        {
            // Same guard as XP0306_6: an empty title code or pension right makes the rule pass.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0 || POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0) return 0;


            if (POMINSPACJE(i_sData_powstania_obowiazku_ubezpieczenia) > 0)
            {
                // The DDMMRRRR text is turned into a number by sl_PrzeksztalcDate_DDMMRRRR and
                // back into an RRRRMMDD string, which is the form passed to the lookup.
                // Reassigning the parameter changes only this method's copy, because C# passes the
                // string reference by value.
                i_sData_powstania_obowiazku_ubezpieczenia = fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_DDMMRRRR(i_sData_powstania_obowiazku_ubezpieczenia));
                if (sl_bSprawdzKodTytNieNaFormularzu(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, "", "5", i_sData_powstania_obowiazku_ubezpieczenia))
                    return 61030607;
            }

            // The second date is checked in the same way, with the same flag "5" and the same
            // error code, so the result does not tell which of the two dates failed.
            if (POMINSPACJE(i_sOd_dnia__zdrowotne_) > 0)
            {
                i_sOd_dnia__zdrowotne_ = fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_DDMMRRRR(i_sOd_dnia__zdrowotne_));
                if (sl_bSprawdzKodTytNieNaFormularzu(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, "", "5", i_sOd_dnia__zdrowotne_))
                    return 61030607;
            }

            return 0;
        }


        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renty
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: Data zgłoszenia do ubezpieczeń (data złożenia deklaracji); cały okres deklarowanego ubezpieczenia (Rok)
        public System.Int64 XP0306_8(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sIdentyfikator_deklaracji___okres)
        {
            // The period must be valid for sl_PoprawnaData_MMRRRR, which is treated here as
            // returning 0 on success. A missing or invalid period makes the rule pass, not fail.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0 || POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0 || sl_PoprawnaData_MMRRRR(i_sIdentyfikator_deklaracji___okres) != 0)
                return 0;

            // MMRRRR is converted to a number and then to an RRRRMMDD string before the lookup
            // with flag "3".
            i_sIdentyfikator_deklaracji___okres = fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_deklaracji___okres));
            if (sl_bSprawdzKodTytNieNaFormularzu(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, "", "3", i_sIdentyfikator_deklaracji___okres))
                return 61030618;

            return 0;
        }


        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renty
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: Data zgłoszenia do ubezpieczeń (data złożenia deklaracji); cały okres deklarowanego ubezpieczenia (Od dnia)
        public System.Int64 XP0306_9(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sIdentyfikator_deklaracji___okres)
        {
            // Same guard and period validation as XP0306_8.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0 || POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0 || sl_PoprawnaData_MMRRRR(i_sIdentyfikator_deklaracji___okres) != 0)
                return 0;

            // Unlike XP0306_8, the period goes straight through sl_PrzeksztalcDateDlaSlownika, and
            // the lookup uses flag "4" and its own error code.
            if (sl_bSprawdzKodTytNieNaFormularzu(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, "", "4", sl_PrzeksztalcDateDlaSlownika(i_sIdentyfikator_deklaracji___okres)))
                return 61030609;

            return 0;
        }

        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renty
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: Data powstania obowiązków ubezpieczeń społecznych, data powstania obowiązku ubezpieczenia zdrowotnego, data rozpoczęcia ubezpieczenia; cały okres deklarowanego ubezpieczenia (Od dnia)
        //3 właściwość ewidencyjna – Tytuł ubezpieczenia: cała deklarację
        public System.Int64 XP0388_1(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sDataPowstObowUbn, string i_sEmerytalnemu, string i_sRentowym, string i_sChorobowemu, string i_sWypadkowemu, string i_sDataPowstObowUba, string i_sEmerytalnym, string i_sOdDniaEmerytalne, string i_sRentowymi, string i_sOdDniaRentowe, string i_sChorobowym, string i_sOdDniaChorobowe, string i_sDataRozpUbezp, string i_sKodNFZ_obow, string i_sKodNFZ_dobrow, string i_sZgloszenie)
        {
            // sD is the earliest of the six dates as picked by fb_Strings_sMinDate. It is used in
            // its original form for the schema lookup and, after conversion, for the dictionary
            // lookup.
            string sD = fb_Strings_sMinDate( new string[] {i_sDataPowstObowUbn, i_sDataPowstObowUba, i_sDataRozpUbezp, i_sOdDniaEmerytalne, i_sOdDniaRentowe, i_sOdDniaChorobowe});

            // A positive schema number for this title, right and date makes the rule pass at once.
            // This runs before the emptiness guards below, so it is evaluated even when the title
            // code is empty.
            System.Int64 num = atol(Daj_NUMER_SCHEMATU(i_sKodTytUbezp, i_sPrawoDoEmIRent, sD));
            if (num > 0)
            {
                return 0;
            }

            // Titles "5000" and "3000" are excluded, and so is an empty title code, pension right
            // or Zgloszenie value.
            if (POMINSPACJE(i_sKodTytUbezp) <= 0 || i_sKodTytUbezp.Equals("5000") || i_sKodTytUbezp.Equals("3000") || POMINSPACJE(i_sPrawoDoEmIRent) <= 0 || POMINSPACJE(i_sZgloszenie) <= 0)
            {
                return 0;
            }

            // If every field in this list is empty there is nothing to compare, so the rule
            // passes.
            if (POMINSPACJE(i_sDataPowstObowUbn) <= 0 && POMINSPACJE(i_sEmerytalnemu) <= 0 && POMINSPACJE(i_sRentowym) <= 0 && POMINSPACJE(i_sChorobowemu) <= 0 && POMINSPACJE(i_sOdDniaRentowe) <= 0 && POMINSPACJE(i_sChorobowym) <= 0 && POMINSPACJE(i_sOdDniaChorobowe) <= 0 && POMINSPACJE(i_sDataRozpUbezp) <= 0 && POMINSPACJE(i_sKodNFZ_obow) <= 0 && POMINSPACJE(i_sKodNFZ_dobrow) <= 0)
            {
                return 0;
            }


            // f_Podleganie_sERCWZ builds the document side of the comparison from the coverage
            // flags and two of the dates.
            string sERCWZ = this.f_Podleganie_sERCWZ(i_sEmerytalnemu, i_sRentowym, i_sChorobowemu, i_sWypadkowemu, i_sEmerytalnym, i_sRentowymi, i_sChorobowym, i_sDataRozpUbezp, i_sDataPowstObowUba);
            // sD is reused in the RRRRMMDD form that sl_DajPodleganieKolumnaERCWZ receives.
            sD = fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_DDMMRRRR(sD));

            List<string> ls = this.sl_DajPodleganieKolumnaERCWZ("", "", i_sKodTytUbezp, i_sPrawoDoEmIRent, "", sD);
            foreach (string x in ls)
            {
                // The dictionary entry is the first argument and the document string the second.
                // Their order matters, because the relaxed matches in PoprawnoscPodlegan apply
                // only when the first argument holds 'R', 'D' or 'W'. The first accepted entry
                // passes the rule.
                if (PoprawnoscPodlegan(x, sERCWZ))
                {
                    return 0;
                }
            }

            // Reached when the dictionary list is empty or no entry is accepted.
            return 61038801;
        }

        
        //XP0388_2


        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renty
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: Data powstania obowiązków ubezpieczeń społecznych, data powstania obowiązku ubezpieczenia zdrowotnego, data rozpoczęcia ubezpieczenia; cały okres deklarowanego ubezpieczenia (Od dnia)
        //3 właściwość ewidencyjna – Tytuł ubezpieczenia: cała deklarację
        public System.Int64 XP0388_2(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sData_powstania_obowiazku_ubezpieczen, string i_sEmerytalnemu, string i_sRentowym, string i_sChorobowemu, string i_sWypadkowemu, string i_sData_powstania_obowiazku_ubezpieczenia, string i_sEmerytalnym, string i_sOd_dnia___Emerytalne, string i_sRentowymi, string i_sOd_dnia___Rentowe, string i_sChorobowym, string i_sOd_dnia___Chorobowe, string i_sData_rozpoczecia_ubezpieczenia, string i_sKod_NFZ_obowiazkowe, string i_sKod_NFZ_dobrowolne, string i_sZmiana_Korekta, string i_sKod_niepelnospr)
        {
            // The rule applies only when the title, right, disability code and Zmiana_Korekta are
            // all present, the title is not "5000" or "3000", and at least one field of the inner
            // group has a value.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia)            == 0 || 
                POMINSPACJE(i_sPrawo_do_emer_i_rent)                == 0 || 
                POMINSPACJE(i_sKod_niepelnospr)                     == 0 || 
                i_sKod_tytulu_ubezpieczenia.Equals("5000")                    || 
                i_sKod_tytulu_ubezpieczenia.Equals("3000")                    || 
                POMINSPACJE(i_sZmiana_Korekta)                      == 0 ||

                (
                    POMINSPACJE(i_sData_powstania_obowiazku_ubezpieczen) == 0 && 
                    POMINSPACJE(i_sEmerytalnemu)                         == 0 && 
                    POMINSPACJE(i_sRentowym)                             == 0 && 
                    POMINSPACJE(i_sChorobowemu)                          == 0 && 
                    POMINSPACJE(i_sWypadkowemu)                          == 0 && 
                    POMINSPACJE(i_sData_powstania_obowiazku_ubezpieczenia) == 0 && 
                    POMINSPACJE(i_sEmerytalnym)                          == 0 && 
                    POMINSPACJE(i_sOd_dnia___Emerytalne)                 == 0 && 
                    POMINSPACJE(i_sRentowymi)                            == 0 && 
                    POMINSPACJE(i_sOd_dnia___Rentowe)                    == 0 && 
                    POMINSPACJE(i_sChorobowym)                           == 0 && 
                    POMINSPACJE(i_sOd_dnia___Chorobowe)                  == 0 && 
                    POMINSPACJE(i_sData_rozpoczecia_ubezpieczenia)       == 0 && 
                    POMINSPACJE(i_sKod_NFZ_obowiazkowe)                  == 0 && 
                    POMINSPACJE(i_sKod_NFZ_dobrowolne)                   == 0
                )
            ) return 0;

            // When either ID_PL_DRAMERO or ID_UB_DRAMERO is 0, the table lookup is skipped and the
            // rule passes.
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0) return 0;


            string mindate = fb_Strings_sMinDate(i_sData_powstania_obowiazku_ubezpieczen, i_sData_powstania_obowiazku_ubezpieczenia, i_sData_rozpoczecia_ubezpieczenia, i_sOd_dnia___Emerytalne, i_sOd_dnia___Rentowe, i_sOd_dnia___Chorobowe);
            DateTime mindata;
            // The earliest date must parse as ddMMyyyy with the culture field; if it cannot, the
            // rule passes rather than fails.
            if (!DateTime.TryParseExact(mindate, "ddMMyyyy", culture, DateTimeStyles.None, out mindata)) return 0;

            // Built the same way as in XP0388_1, from the same flags and the same two dates.
            string sERCWZ = this.f_Podleganie_sERCWZ(i_sEmerytalnemu, i_sRentowym, i_sChorobowemu, i_sWypadkowemu, i_sEmerytalnym, i_sRentowymi, i_sChorobowym, i_sData_rozpoczecia_ubezpieczenia, i_sData_powstania_obowiazku_ubezpieczenia);

            // The same date is passed as both date arguments. The using block disposes the
            // DataTable after the loop, including when the loop returns early.
            using (DataTable dt = repl_DajPodleganieTablicaERCWZ(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, i_sKod_niepelnospr, mindata, mindata, false))
            {
                string sERCWZ2 = "NNNNN";
                foreach (DataRow r in dt.Rows)
                {
                    // The five columns are concatenated in the order EMER, RENT, CHOR, WYP, ZDROW,
                    // so position 0 comes from EMER_PODLEGANIE and position 4 from
                    // ZDROW_PODLEGANIE. Convert.ToString turns a DBNull cell into an empty string,
                    // which shortens the result.
                    sERCWZ2 = Convert.ToString(r["EMER_PODLEGANIE"]) +
                              Convert.ToString(r["RENT_PODLEGANIE"]) +
                              Convert.ToString(r["CHOR_PODLEGANIE"]) +
                              Convert.ToString(r["WYP_PODLEGANIE"]) +
                              Convert.ToString(r["ZDROW_PODLEGANIE"]);

                    // Here the comparison is done by f_DokSlo_bOkERCWZ, with the document string
                    // first, not by PoprawnoscPodlegan. The first row it accepts passes the rule.
                    if (f_DokSlo_bOkERCWZ(sERCWZ, sERCWZ2)) return 0;
                }
            }

            // Returned when the table has no rows or no row is accepted.
            return 61038802;
        }

        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renty
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: cała deklarację
        public System.Int64 XP0388_3(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sZgloszenie, string i_sEmerytalnemu, string i_sRentowym, string i_sChorobowemu, string i_sWypadkowemu, string i_sData_powstania_obowiazku_ubezpieczenia, string i_sEmerytalnym, string i_sRentowymi, string i_sChorobowym, string i_sData_rozpoczecia_ubezpieczenia)
        {
            // The rule runs only when Daj_NUMER_SCHEMATU with three empty arguments gives a
            // nonzero number through atol. This is the reverse of XP0388_1 and XP0388_5, which
            // pass when their schema number is positive.
            if (atol(this.Daj_NUMER_SCHEMATU("", "", "")) == 0)
                return 0;


            // Title, right and Zgloszenie must all be present. Unlike the other XP0388 rules,
            // titles "5000" and "3000" are not excluded here.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0 || POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0 || POMINSPACJE(i_sZgloszenie) == 0) return 0;


            // Same document-side string as in XP0388_1 and XP0388_2.
            string sERCWZ = this.f_Podleganie_sERCWZ(i_sEmerytalnemu, i_sRentowym, i_sChorobowemu, i_sWypadkowemu, i_sEmerytalnym, i_sRentowymi, i_sChorobowym, i_sData_rozpoczecia_ubezpieczenia, i_sData_powstania_obowiazku_ubezpieczenia);


            // The schema number is fetched a second time, as text, and used as the key for
            // sl_DajSchIndywKolumnaERCWZ.
            string ID = this.Daj_NUMER_SCHEMATU("", "", "").ToString();
            List<string> ls = this.sl_DajSchIndywKolumnaERCWZ(ID, "", "");
            // An empty list counts as a failure here, not as a pass.
            if (ls.Count == 0)
            {
                return 61038803;
            }

            foreach (string x in ls)
            {
                // Exact equality is checked first. It also accepts equal strings shorter than five
                // characters, which PoprawnoscPodlegan would index past their end.
                if (sERCWZ.Equals(x))
                {
                    return 0;
                }

                // Otherwise the entry is compared with the dictionary value as the first argument,
                // as in XP0388_1.
                if (PoprawnoscPodlegan(x, sERCWZ))
                {
                    return 0;
                }
            }

            return 61038803;
        }


        /// <summary>
        /// Compares a dictionary ERCWZ string (the first argument) with a document string (the
        /// second) at positions 0 to 4, and returns true only when every position passes. Both
        /// strings need at least five characters, or the indexer throws IndexOutOfRangeException.
        /// Equal characters pass; otherwise a position passes only through the dictionary-side
        /// rules below. Example: dictionary "DRDWD" and document "NNNND": position 0 is 'D' against
        /// 'N' and passes, 1 is 'R' with 'N','N' and passes, 2 is 'D' against 'N', 3 is 'W' with
        /// 'N' and position 0 'N', and 4 is equal, so the result is true.
        /// </summary>
        public bool PoprawnoscPodlegan(string SlownikPodleganie, string DokumentPodleganie)
        {
            // Each flag stands for one position: Rentowy is position 0, Emerytalnemu 1, Chorobowy
            // 2, Wypadkowe 3 and Zdrowotny 4.
            bool Emerytalnemu = false;
            bool Rentowy = false;
            bool Chorobowy = false;
            bool Wypadkowe = false;
            bool Zdrowotny = false;

            //Emerytalnemu
            if (SlownikPodleganie[1] == DokumentPodleganie[1])
                Emerytalnemu = true;
            else if (SlownikPodleganie[1] == 'R')
            {
                // With dictionary 'R' at position 1, the document passes only when its positions 0
                // and 1 are both 'D' or both 'N'. A document starting "DN" fails here.
                if (DokumentPodleganie[1] == 'D' && DokumentPodleganie[0] == 'D')
                    Emerytalnemu = true;
                if (DokumentPodleganie[1] == 'N' && DokumentPodleganie[0] == 'N')
                    Emerytalnemu = true;
            }

            //Rentowy
            if (SlownikPodleganie[0] == DokumentPodleganie[0])
                Rentowy = true;
            else if(SlownikPodleganie[0] == 'D')
            {
                // A dictionary 'D' also accepts a document 'N'. The 'D' test repeats the equality
                // check above, so it adds nothing new.
                if (DokumentPodleganie[0] == 'D' || DokumentPodleganie[0] == 'N')
                    Rentowy = true;
            }

            //Chorobowy
            if (SlownikPodleganie[2] == DokumentPodleganie[2])
                Chorobowy = true;
            else if (SlownikPodleganie[2] == 'D')
            {
                if (DokumentPodleganie[2] == 'D' || DokumentPodleganie[2] == 'N')
                    Chorobowy = true;
            }


            //Zdrowotny
            if (SlownikPodleganie[4] == DokumentPodleganie[4])
                Zdrowotny = true;
            else if (SlownikPodleganie[4] == 'D')
            {
                // Position 4 follows the same rule as positions 0 and 2: a dictionary 'D' accepts
                // 'D' or 'N', but not 'O'.
                if (DokumentPodleganie[4] == 'D' || DokumentPodleganie[4] == 'N')
                    Zdrowotny = true;
            }



            //Wypadkowe
            if (SlownikPodleganie[3] == DokumentPodleganie[3])
                Wypadkowe = true;
            else if (SlownikPodleganie[3] == 'W')
            {
                // A dictionary 'W' at position 3 ties that position to position 0. A document 'O'
                // is accepted only with 'D' at position 0, and 'N' only with 'N' there.
                if (DokumentPodleganie[3] == 'O' && DokumentPodleganie[0] == 'D')
                    Wypadkowe = true;
                if (DokumentPodleganie[3] == 'N' && DokumentPodleganie[0] == 'N')
                    Wypadkowe = true;
            }

            // A single failing position makes the whole entry a mismatch.
            if (Rentowy && Emerytalnemu && Chorobowy && Wypadkowe && Zdrowotny)
                return true;


            return false;
        }


        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renty
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: Data wyrejestrowania i przyczyna wyłączenia; cały okres deklarowanego ubezpieczenia (Od dnia)
        public System.Int64 XP0388_4(
                    string i_sKod_tytulu_ubezpieczenia,
                    string i_sPrawo_do_emer_i_rent,
                    string i_sData_wyrejestrowania,
                    string i_sKod_niepelnospr)
        {
            // The rule needs a title, a right, a disability code and a date that
            // sl_PoprawnaData_DDMMRRRR accepts. A missing or invalid date makes the rule pass.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia)    == 0 || 
                POMINSPACJE(i_sPrawo_do_emer_i_rent)        == 0 || 
                POMINSPACJE(i_sKod_niepelnospr)             == 0 || 
                sl_PoprawnaData_DDMMRRRR(i_sData_wyrejestrowania) != 0)
                return 0;


            // Both the date and 19990101 are compared as numbers. A deregistration date of 1
            // January 1999 or earlier is not checked. atod turns the DDMMRRRR input into the
            // number RRRRMMDD, so this compares in calendar order.
            if (atod(i_sData_wyrejestrowania) <= 19990101)
                return 0;

            // Same table-access guard as XP0388_2.
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0)
                return 0;

            DateTime mindata;
            // The date is parsed again as ddMMyyyy with the culture field; if parsing fails, the
            // rule passes.
            if (!DateTime.TryParseExact(i_sData_wyrejestrowania, "ddMMyyyy", culture, DateTimeStyles.None, out mindata)) return 0;

            // The date goes in as the first date argument, with DateTime.MinValue as the second.
            // Any returned row is enough to pass; the row contents are not examined.
            using (DataTable dt = this.repl_DajPodleganieTablicaERCWZ(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, i_sKod_niepelnospr, mindata, DateTime.MinValue, false))
            {
                if (dt.Rows.Count > 0) return 0;
            }

            // Returned when the lookup finds no row.
            return 61038804;
        }

        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renty
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: Data powstania obowiązku i zgłoszenia do ubezpieczeń zdrowotnych: obowiązkowego lub dobrowolnego; cały okres deklarowanego ubezpieczenia (Od dnia)
        //3 właściwość ewidencyjna – Tytuł ubezpieczenia: cała deklarację
        public System.Int64 XP0388_5(
                    string i_sKodTytUb,
                    string i_sPrawoDoEmIRent,
                    string i_sDataObowZdrow,
                    string i_sZgloszenie,
                    string i_sDataDobrowZdrow)
        {
            // sObowDobrow becomes "O" when only i_sDataObowZdrow is non-empty and "D" when only
            // i_sDataDobrowZdrow is. It stays "N" when both or neither are present. Emptiness
            // decides this, not validity, because invalid dates are replaced only afterwards.
            string sObowDobrow = "N";
            if (POMINSPACJE(i_sDataDobrowZdrow) == 0 && POMINSPACJE(i_sDataObowZdrow) > 0)
                sObowDobrow = "O";

            if (POMINSPACJE(i_sDataDobrowZdrow) > 0 && POMINSPACJE(i_sDataObowZdrow) == 0)
                sObowDobrow = "D";

            // An invalid date is replaced by "31129999" so that it loses the comparison below.
            // sl_PrzeksztalcDate_DDMMRRRR yields a number that this class turns into RRRRMMDD
            // text, so a larger value is a later date. Example: "15032020" and an empty date give
            // sDataZgl "15032020".
            if (sl_PoprawnaData_DDMMRRRR(i_sDataObowZdrow) != 0)
                i_sDataObowZdrow = "31129999";

            if (sl_PoprawnaData_DDMMRRRR(i_sDataDobrowZdrow) != 0)
                i_sDataDobrowZdrow = "31129999";
            
            // sDataZgl starts as i_sDataDobrowZdrow and switches to i_sDataObowZdrow when that
            // date converts to a smaller value, so it holds the earlier of the two. On a tie it
            // keeps i_sDataDobrowZdrow.
            string sDataZgl = i_sDataDobrowZdrow;
            if (sl_PrzeksztalcDate_DDMMRRRR(sDataZgl) > sl_PrzeksztalcDate_DDMMRRRR(i_sDataObowZdrow))
                sDataZgl = i_sDataObowZdrow;

            // As in XP0388_1, a positive schema number passes the rule before the input guards are
            // applied.
            if (atol(this.Daj_NUMER_SCHEMATU(i_sKodTytUb, i_sPrawoDoEmIRent, sDataZgl)) > 0)
            {
                return 0;
            }

            if (POMINSPACJE(i_sKodTytUb) <= 0 || POMINSPACJE(i_sPrawoDoEmIRent) <= 0 || i_sKodTytUb.Equals("5000") || i_sKodTytUb.Equals("3000") || POMINSPACJE(i_sZgloszenie) <= 0)
            {
                return 0;
            }


            // If both dates were invalid, the rule passes here, but only after the schema lookup
            // above has already been made with "31129999".
            if (sl_PoprawnaData_DDMMRRRR(i_sDataObowZdrow) != 0 && sl_PoprawnaData_DDMMRRRR(i_sDataDobrowZdrow) != 0)
                return 0;

            // sObowDobrow goes in the ninth argument and the date, in dictionary form, in the
            // last. A false result gives 61038805.
            if (!sl_bSprawdzPodleganie("", "", i_sKodTytUb, i_sPrawoDoEmIRent, "", "", "", "", sObowDobrow, "", sl_PrzeksztalcDateDlaSlownika(sDataZgl)))
            {
                return 61038805;
            }

            return 0;
        }


        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renty
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: Data powstania obowiązku ubezpieczenia zdrowotnego(Data zgłoszenia dobrowolnego); cały okres deklarowanego ubezpieczenia (Od dnia)
        //3 właściwość ewidencyjna – Tytuł ubezpieczenia: cała deklarację
        public System.Int64 XP0388_6(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sData_dobrow_zdrow, string i_sZmiana_Korekta, string i_sData_obow_zdrow, string i_sKod_niepelnospr)
        {
            // The rule is skipped when both health dates are invalid, besides the title, right,
            // disability code, excluded-title and Zmiana_Korekta conditions.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia)    == 0 || 
                POMINSPACJE(i_sPrawo_do_emer_i_rent)        == 0 || 
                POMINSPACJE(i_sKod_niepelnospr)             == 0 || 
                i_sKod_tytulu_ubezpieczenia.Equals("5000")                    || 
                i_sKod_tytulu_ubezpieczenia.Equals("3000")                    || 
                POMINSPACJE(i_sZmiana_Korekta)                      == 0 || 
                (sl_PoprawnaData_DDMMRRRR(i_sData_obow_zdrow)       != 0 && 
                 sl_PoprawnaData_DDMMRRRR(i_sData_dobrow_zdrow)     != 0)) 
                return 0;


            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0) return 0;

            // Takes the earlier of the two dates, which must parse as ddMMyyyy or the rule passes.
            string mindate = fb_Strings_sMinDate(i_sData_obow_zdrow, i_sData_dobrow_zdrow);
            DateTime mindata;
            if (!DateTime.TryParseExact(mindate, "ddMMyyyy", culture, DateTimeStyles.None, out mindata)) return 0;

            // Only the two health dates feed f_Podleganie_sERCWZ; every coverage flag is passed
            // empty.
            string sERCWZ = this.f_Podleganie_sERCWZ("", "", "", "", "", "", "", i_sData_dobrow_zdrow, i_sData_obow_zdrow);

            using (DataTable dt = this.repl_DajPodleganieTablicaERCWZ(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, i_sKod_niepelnospr, mindata, mindata, false))
            {
                foreach (DataRow r in dt.Rows)
                {
                    string sERCWZ2 = Convert.ToString(r["EMER_PODLEGANIE"]) +
                              Convert.ToString(r["RENT_PODLEGANIE"]) +
                              Convert.ToString(r["CHOR_PODLEGANIE"]) +
                              Convert.ToString(r["WYP_PODLEGANIE"]) +
                              Convert.ToString(r["ZDROW_PODLEGANIE"]);

                    // Equality is tested first, then PoprawnoscPodlegan with the row string on the
                    // dictionary side; either test passing ends the rule with 0.
                    if (sERCWZ.Equals(sERCWZ2)) return 0;
                    if (PoprawnoscPodlegan(sERCWZ2, sERCWZ)) return 0;
                }
            }

            // Returned when no row is accepted or the table is empty.
            return 61038806;

        }


        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renty
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: Kod niepełnosprawności; cały okres deklarowanego ubezpieczenia (data podleganie ubezpieczeniom emerytalnemu i rentowym (rok dokumentu rozliczeniowego)
        //3 właściwość ewidencyjna – Tytuł ubezpieczenia: Podstawa wymiaru składki na inne powody - emerytalne-rentowe; cały okres deklarowanego ubezpieczenia (data podleganie ubezpieczeniom emerytalnemu i rentowym (rok dokumentu rozliczeniowego)
        //4 właściwość ewidencyjna – Tytuł ubezpieczenia: Podstawa wymiaru składki na inne tytuły - chorobowe; cały okres deklarowanego ubezpieczenia (data podleganie ubezpieczeniom emerytalnemu i rentowym (rok dokumentu rozliczeniowego)
        //5 właściwość ewidencyjna – Tytuł ubezpieczenia: Podstawa wymiaru składki na inne powody - wypadkowe; cały okres deklarowanego ubezpieczenia (data podleganie ubezpieczeniom emerytalnemu i rentowym (rok dokumentu rozliczeniowego)
        //6 właściwość ewidencyjna – Tytuł ubezpieczenia: Inf o przekroczeniu limitu wynagrodzenia; cały okres deklarowanego ubezpieczenia (data podleganie ubezpieczeniom emerytalnemu i rentowym (rok dokumentu rozliczeniowego)
        public System.Int64 XP0388_9(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sPodstEmRen, string i_sPodstChor, string i_sPodstWyp, string i_sPodstZdr, string i_sKod_niepelnospr, string i_sIdentyfikator_okres, string i_sInf_o_przekroczeniu)
        {
            // The rule is skipped for an empty title or right, for titles "5000" and "3000", or
            // when i_sPodstEmRen, i_sPodstChor and i_sPodstWyp all give 0 through atof.
            // i_sPodstZdr is not part of this guard.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0 || 
                POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0 || 
                i_sKod_tytulu_ubezpieczenia.Equals("5000") || 
                i_sKod_tytulu_ubezpieczenia.Equals("3000") || 
                (atof(i_sPodstEmRen) == 0 && 
                 atof(i_sPodstChor)  == 0 && 
                 atof(i_sPodstWyp)   == 0)) 
                return 0;


            DateTime df = new DateTime(), dt = new DateTime();
            // An identifier that f_sIdOkresu_bTryParsePoczKon cannot parse makes the rule pass; df
            // and dt receive the two dates it produces.
            if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref df, ref dt)) return 0;

            // The table lookup is tried first; the dictionary lookup below is only a fallback for
            // when it returns nothing.
            List<string> ls = repl_DajPodleganieKolumnaERCWZ(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, i_sKod_niepelnospr, dt, df, true);

            if (ls.Count == 0)
            {
                // For the fallback, the MMRRRR identifier is converted to an RRRRMMDD string. If
                // both lookups come back empty, the rule fails.
                string sOkresRRRRMMDD = fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres));
                ls = sl_DajPodleganieKolumnaERCWZ("", "", i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, "", sOkresRRRRMMDD);

                if (ls.Count == 0)
                {
                    return 61038809;
                }
            }


            // Row 0 is all 'D' and row 1 all 'O'. A position of an entry is accepted when it
            // equals either row's character at that position, and row 1 is lowered to 'N' below
            // where the matching base is 0.
            char[,] NierGrupa = new char[2, 5] { { 'D', 'D', 'D', 'D', 'D' }, { 'O', 'O', 'O', 'O', 'O' } };

            // Positions 0 and 1 become 'N' only when i_sPodstEmRen is 0 and i_sInf_o_przekroczeniu
            // is empty. Example: "0", empty, "1200", "0", "300" give row 1 "NNONO", so positions
            // 0, 1 and 3 accept 'D' or 'N', and positions 2 and 4 accept 'D' or 'O'.
            if (atof(i_sPodstEmRen) == 0 && POMINSPACJE(i_sInf_o_przekroczeniu) == 0)
                NierGrupa[1, 0] = NierGrupa[1, 1] = 'N';

            if (atof(i_sPodstChor) == 0) NierGrupa[1, 2] = 'N';
            if (atof(i_sPodstWyp)  == 0) NierGrupa[1, 3] = 'N';
            if (atof(i_sPodstZdr)  == 0) NierGrupa[1, 4] = 'N';


            // Pracodawca comes from column III_A_3 of m_BlokRow when that row exists. Without
            // m_BlokRow, the mere presence of column II_3 in m_DokRow sets it to "P". Otherwise it
            // stays empty.
            string Pracodawca = "";
            if (m_BlokRow != null)
            {
                if (m_BlokRow.Table.Columns.Contains("III_A_3") && m_BlokRow["III_A_3"] != null)
                    Pracodawca = m_BlokRow["III_A_3"].ToString();
            }
            else if (m_DokRow != null)
            {
                if (m_DokRow.Table.Columns.Contains("II_3") && m_DokRow["II_3"] != null)
                    Pracodawca = "P";
            }

            foreach (string x in ls)
            {
                // Each entry is copied and normalised before comparing. An 'R' at position 1
                // becomes 'D' when position 0 is 'D' and 'N' otherwise, and a 'W' at position 3
                // takes position 0's character. Example: "DRDWO" becomes "DDDDO".
                char[] xx = x.ToCharArray();
                if (xx[1] == 'R')
                {
                    if (xx[0] == 'D')
                        xx[1] = 'D';
                    else
                        xx[1] = 'N';
                }

                if (xx[3] == 'W')
                {
                    xx[3] = xx[0];
                }


                // The period identifier is assumed to be MMRRRR, so characters 2-5 give the year
                // and 0-1 the month. For example "032015" becomes "2015-03-01". The fallback
                // lookup above keeps the identifier itself in its original form.
                string data = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
                // tmp tells whether the title code is in the group that sl_dajIdGrupy returns for
                // "ZDR_PODLEGA_NIEPLACI" on the period's first day. Substring throws
                // ArgumentOutOfRangeException if the identifier has fewer than six characters.
                bool tmp = fb_CzyIstniejeKodTytZid(i_sKod_tytulu_ubezpieczenia, sl_dajIdGrupy("ZDR_PODLEGA_NIEPLACI"), data);

                // Exactly one of the three blocks below runs for each entry. The first two apply
                // the same test: positions 0 to 3, plus position 4 when tmp is false.
                if (Pracodawca == "P" && m_BlokRow != null)
                {
                    if (tmp)
                    {
                        if ((xx[0] == NierGrupa[0, 0] || xx[0] == NierGrupa[1, 0]) && (xx[1] == NierGrupa[0, 1] || xx[1] == NierGrupa[1, 1]) && (xx[2] == NierGrupa[0, 2] || xx[2] == NierGrupa[1, 2]) && (xx[3] == NierGrupa[0, 3] || xx[3] == NierGrupa[1, 3]))
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if ((xx[0] == NierGrupa[0, 0] || xx[0] == NierGrupa[1, 0]) && (xx[1] == NierGrupa[0, 1] || xx[1] == NierGrupa[1, 1]) && (xx[2] == NierGrupa[0, 2] || xx[2] == NierGrupa[1, 2]) && (xx[3] == NierGrupa[0, 3] || xx[3] == NierGrupa[1, 3]) && (xx[4] == NierGrupa[0, 4] || xx[4] == NierGrupa[1, 4]))
                        {
                            return 0;
                        }
                    }
                }

                if (Pracodawca == "P" && m_BlokRow == null)
                {
                    if (tmp)
                    {
                        if ((xx[0] == NierGrupa[0, 0] || xx[0] == NierGrupa[1, 0]) && (xx[1] == NierGrupa[0, 1] || xx[1] == NierGrupa[1, 1]) && (xx[2] == NierGrupa[0, 2] || xx[2] == NierGrupa[1, 2]) && (xx[3] == NierGrupa[0, 3] || xx[3] == NierGrupa[1, 3]))
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if ((xx[0] == NierGrupa[0, 0] || xx[0] == NierGrupa[1, 0]) && (xx[1] == NierGrupa[0, 1] || xx[1] == NierGrupa[1, 1]) && (xx[2] == NierGrupa[0, 2] || xx[2] == NierGrupa[1, 2]) && (xx[3] == NierGrupa[0, 3] || xx[3] == NierGrupa[1, 3]) && (xx[4] == NierGrupa[0, 4] || xx[4] == NierGrupa[1, 4]))
                        {
                            return 0;
                        }
                    }
                }

                // When Pracodawca is not "P", only positions 0 to 3 are compared, whatever tmp is.
                if (Pracodawca != "P")
                {
                    if (tmp)
                    {
                        if ((xx[0] == NierGrupa[0, 0] || xx[0] == NierGrupa[1, 0]) && (xx[1] == NierGrupa[0, 1] || xx[1] == NierGrupa[1, 1]) && (xx[2] == NierGrupa[0, 2] || xx[2] == NierGrupa[1, 2]) && (xx[3] == NierGrupa[0, 3] || xx[3] == NierGrupa[1, 3]))
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if ((xx[0] == NierGrupa[0, 0] || xx[0] == NierGrupa[1, 0]) && (xx[1] == NierGrupa[0, 1] || xx[1] == NierGrupa[1, 1]) && (xx[2] == NierGrupa[0, 2] || xx[2] == NierGrupa[1, 2]) && (xx[3] == NierGrupa[0, 3] || xx[3] == NierGrupa[1, 3]))
                        {
                            return 0;
                        }
                    }
                }
            }


            // Returned when no entry is accepted.
            return 61038809;

        }


        //1 właściwość ewidencyjna – Kod tytułu ubezpieczenia; prawo do emerytury lub renta
        //2 właściwość ewidencyjna – Tytuł ubezpieczenia: USTAL NAJWCZEŚNIEJSZĄ DATĘ OD MIESIĄCA; cały okres deklarowanego ubezpieczenia (data podleganie ubezpieczeniom emerytalnemu i rentowym (rok dokumentu rozliczeniowego)
        //4 właściwość ewidencyjna – Tytuł ubezpieczenia: Podstawa wymiaru składki na inne tytuły - chorobowe; cały okres deklarowanego ubezpieczenia (data podleganie ubezpieczeniom emerytalnemu i rentowym (rok dokumentu rozliczeniowego)
        public System.Int64 XP0388_10(
                    string i_sKod_tytulu_ubezpieczenia,
                    string i_sPrawo_do_emer_i_rent,
                    string i_sPodstZdr,
                    string i_sIdentyfikator_okres,
                    string i_sKod_niepelnospr)
        {
            // Only a nonzero i_sPodstZdr triggers the rule, besides the usual title, right and
            // excluded-title conditions.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0 ||
                POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0 ||
                i_sKod_tytulu_ubezpieczenia.Equals("5000") ||
                i_sKod_tytulu_ubezpieczenia.Equals("3000") ||
                atof(i_sPodstZdr) == 0) return 0;


            DateTime df = new DateTime(), dt = new DateTime();
            if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref df, ref dt)) return 0;

            // Same two-step lookup as XP0388_9: table first, then the dictionary by RRRRMMDD date,
            // and an error when both are empty.
            List<string> ls = repl_DajPodleganieKolumnaERCWZ(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, i_sKod_niepelnospr, dt, df, true);
            if (ls.Count == 0)
            {
                i_sIdentyfikator_okres = fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres));
                ls = sl_DajPodleganieKolumnaERCWZ("", "", i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, "", i_sIdentyfikator_okres);
                if (ls.Count == 0)
                {
                    return 61038810;
                }
            }

            // Pracodawca is derived exactly as in XP0388_9.
            string Pracodawca = "";
            if (m_BlokRow != null)
            {
                if (m_BlokRow.Table.Columns.Contains("III_A_3") && m_BlokRow["III_A_3"] != null)
                    Pracodawca = m_BlokRow["III_A_3"].ToString();
            }
            else if (m_DokRow != null)
            {
                if (m_DokRow.Table.Columns.Contains("II_3") && m_DokRow["II_3"] != null)
                    Pracodawca = "P";
            }

            // Position 4 matters only when Pracodawca is "P": some entry must then have 'O' or 'D'
            // there, or the rule fails. Any other Pracodawca value passes.
            if (Pracodawca == "P")
            {
                foreach (string x in ls)
                {
                    if (x[4] == 'O' || x[4] == 'D')
                        return 0;
                }
                return 61038810;
            }
            return 0;
        }

        public System.Int64 XP0387_3(string i_sKodPracySzczegolnej, string i_sKodTytUbezp)
        {


            // Either value empty makes the rule pass.
            if (POMINSPACJE(i_sKodPracySzczegolnej) == 0 || POMINSPACJE(i_sKodTytUbezp) == 0)
            {
                return 0;
            }


            // Reads the SSU_ID_SCHEMATU_UB column of the dictionary entries for this title code;
            // the other filters are passed empty.
            List<string> ls = sl_DajPodleganieKolumna("", "", i_sKodTytUbezp, "", "", "", "SSU_ID_SCHEMATU_UB");
            foreach (string x in ls)
            {
                // Each schema id is checked against the special-work code. One match passes, and
                // an empty list or no match returns the error code.
                if (sl_bSprawdzSzczWar(i_sKodPracySzczegolnej, x, ""))
                {
                    return 0;
                }
            }

            return 610038701;
        }
    }
}
