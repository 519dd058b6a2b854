/*
 * Declares the COM-visible contract of a rule-checking component: one interface, IRegulyWeryf,
 * whose members each receive form field values and hand back a result. Most members return a long,
 * seven return bool, and DajWartoscY and DajWartoscWY return string. No logic lives here; what
 * each member checks and what its returned number means are decided by the class that implements
 * the interface. Almost every parameter is a string, so related members often share a parameter
 * list and one set of field values can feed several of them, but the compiler cannot catch two
 * values passed in swapped positions. The #region blocks only group members in the editor, while
 * the declaration order is what COM clients bind to.
 */
namespace SYVAFEN.Reguly_Werfikacyjne
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComVisible(true) exports the interface to COM regardless of the assembly-wide setting, and
    /// the Guid attribute fixes its interface ID. COM clients locate the interface by that ID, so
    /// changing the GUID turns it into a different interface for every existing caller.
    /// </summary>
    [ComVisible(true)]
    [Guid("5CCE66AA-B9A8-4335-A5AD-EAD8AD02C969")]
    public interface IRegulyWeryf
    {
        /// <summary>
        /// The return type is C# long, a 64-bit integer, and COM interop passes it as a 64-bit
        /// value; a client that declares the result as the 32-bit COM LONG would read the wrong
        /// width. XP0055_6 and XP0055_7 declare these same five parameters in the same order, so
        /// one argument list fits all three.
        /// </summary>
        long XP0055_4(string i_sKwota_zasilku, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnosprawnosci, string i_sIdentyfikator___okres);
        /// <summary>
        /// Has no i_sKwota_zasilku. It opens with the i_sKod_tytulu_ubezpieczenia and
        /// i_sPrawo_do_emer_i_rent values that XP0055_4 takes second and third, then
        /// i_sKod_swiadczenia___przerwy, i_sData_od, i_sData_do, and i_sIdentyfikator_raportu last.
        /// </summary>
        long XP0055_5(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_swiadczenia___przerwy, string i_sData_od, string i_sData_do, string i_sIdentyfikator_raportu);
        long XP0055_6(string i_sKwota_zasilku, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnosprawnosci, string i_sIdentyfikator___okres);
        long XP0055_7(string i_sKwota_zasilku, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnosprawnosci, string i_sIdentyfikator___okres);
        /// <summary>
        /// Like every string parameter in this interface, i_sIdInfRok is marshalled as a BSTR when
        /// the member is called through COM.
        /// </summary>
        long GB0030_3(string i_sIdInfRok);
        /// <summary>
        /// Ten strings, with i_sWniosek_pracodawcy first, i_sIdentyfikator_okres eighth, and the
        /// chor and wypadk bases ninth and tenth. GB0036_2 takes the same values in the same order
        /// and differs only in parameter names, which matters only to callers that pass arguments
        /// by name.
        /// </summary>
        long GB0036_1(string i_sWniosek_pracodawcy, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__zdrowotne_, string i_sInformacja_o_przekroczeniu, string i_sIdentyfikator_okres, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_);
        long GB0036_2(string i_sWniosek_pracodawcy, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa_emer_i_rent, string i_sPodstawa_zdrowotne, string i_sInformacja_o_przekroczeniu, string i_sIdentyfikator_okres, string i_sPodstawa_chor, string i_sPodstawa_wypadk);
        /// <summary>
        /// Takes the same ten values as GB0036_1, but i_sWniosek_pracodawcy moves from first to
        /// seventh place, so the values GB0036_1 holds in positions two to seven move up to
        /// positions one to six. Only the last three positions line up with GB0036_1, so an
        /// argument list copied between the two must be reordered.
        /// </summary>
        long GB0036_3(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__zdrowotne_, string i_sInformacja_o_przekroczeniu, string i_sWniosek_pracodawcy, string i_sIdentyfikator___okres, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_);
        /// <summary>
        /// Uses the GB0036_1 layout with i_sWniosek_o_dofinansowanie in first place. The last
        /// parameter is spelled i_sPodstawa__wypadk, without the trailing underscore its neighbours
        /// have.
        /// </summary>
        long GB0037_1(string i_sWniosek_o_dofinansowanie, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__zdrowotne_, string i_sInformacja_o_przekroczeniu, string i_sIdentyfikator___okres, string i_sPodstawa__chor_, string i_sPodstawa__wypadk);
        /// <summary>
        /// Keeps i_sKod_tytulu_ubezpieczenia through i_sPodstawa__emer_i_rent_ in front, then
        /// places the chor and wypadk bases before i_sPodstawa__zdrowotne_.
        /// i_sWniosek_o_dofinansowanie comes ninth and the okres identifier tenth. XP0009_2 uses
        /// these same first eight positions.
        /// </summary>
        long GB0037_2(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_, string i_sPodstawa__zdrowotne_, string i_sInformacja_o_przekroczeniu, string i_sWniosek_o_dofinansowanie, string i_sIdentyfikator___okres);
        /// <summary>
        /// Takes the okres identifier first and i_sWniosek_o_dofinansowanie second, the reverse of
        /// GB0037_1, where the flag leads and the identifier comes eighth.
        /// </summary>
        long GB0037_3(string i_sIdentyfikator___okres, string i_sWniosek_o_dofinansowanie);
        /// <summary>
        /// GB0040_1 and GB0040_2 share this two-string signature, with
        /// i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe first and i_sIdentOkres second.
        /// Nothing in the signatures tells them apart; only the member name selects the check.
        /// </summary>
        long GB0040_1(string i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe, string i_sIdentOkres);
        long GB0040_2(string i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe, string i_sIdentOkres);
        /// <summary>
        /// The interface accepts any string for i_sLiczbaUbezp, so any numeric parsing or range
        /// check belongs to the implementation.
        /// </summary>
        long GB0043_2(string i_sLiczbaUbezp);
        /// <summary>
        /// GB0044_1, WD0007_1 and WD0002_1 each take one value named Pole; the two WD members call
        /// it sPole, without the i_ prefix.
        /// </summary>
        long GB0044_1(string i_sPole);
        /// <summary>
        /// Six date strings: i_sData_powstania_obowiazku_ubezpieczen first, the three i_sOd_dnia__
        /// values next, and the two zdrowotnego dates last. GB0047_2 declares the identical list.
        /// </summary>
        long GB0047_1(string i_sData_powstania_obowiazku_ubezpieczen, string i_sOd_dnia__emerytalne_, string i_sOd_dnia__rentowe_, string i_sOd_dnia__chorobowe_, string i_sData_powstania_obowiazku_ubezpieczenia__zdrowotnego_, string i_sData_rozpoczecia_ubezpieczenia__zdrowotnego_);
        long GB0047_2(string i_sData_powstania_obowiazku_ubezpieczen, string i_sOd_dnia__emerytalne_, string i_sOd_dnia__rentowe_, string i_sOd_dnia__chorobowe_, string i_sData_powstania_obowiazku_ubezpieczenia__zdrowotnego_, string i_sData_rozpoczecia_ubezpieczenia__zdrowotnego_);
        /// <summary>
        /// Ten strings starting with i_sTermin_przysylania_deklaracji. Here i_sPodstawa__zdrowotne_
        /// sits sixth, before the chor and wypadk bases. XP0155_7 takes the same kinds of values
        /// with the zdrowotne base eighth, after them, so an argument list cannot be shared between
        /// the two unchanged.
        /// </summary>
        long XB0050_1(string i_sTermin_przysylania_deklaracji, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_lub_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__zdrowotne_, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_, string i_sIdentNumer, string i_sIdentOkres);
        /// <summary>
        /// GP0001_2 takes this same i_data_wypelnienia as its second argument, after i_sZgloszenie.
        /// </summary>
        long GP0001_1(string i_data_wypelnienia);
        long GP0001_2(string i_sZgloszenie, string i_data_wypelnienia);
        /// <summary>
        /// GP0001_5, declared later, takes i_sZgloszenie_zmiany alone, under the same name as this
        /// member's second parameter.
        /// </summary>
        long GP0001_3(string i_sZgloszenie_plat_skl, string i_sZgloszenie_zmiany);
        /// <summary>
        /// Takes the four bases in the order EmRent, Chorobowa, Wypadkowa, Zdrowotna, the same
        /// order XU0120_1 and XM0054_1 use for their four base parameters.
        /// </summary>
        long GB0054_1(string i_sPodstawaEmRent, string i_sPodstawaChorobowa, string i_sPodstawaWypadkowa, string i_sPodstawaZdrowotna);
        /// <summary>
        /// The numer identifier comes first and the okres identifier last, with i_sSkladkaFGSP and
        /// i_sSkladkaFP between them. XU0029_1 and ZF0004_1 take just the numer and okres pair, in
        /// the same order.
        /// </summary>
        long GB0055_1(string i_sIdentyfikatorNumer, string i_sSkladkaFGSP, string i_sSkladkaFP, string i_sIdentyfikatorOkres);
        /// <summary>
        /// i_sTyp_wplaty comes second here; WD0019_16 takes a parameter of the same name alone.
        /// </summary>
        long GP0015_2(string i_sNumer_decyzji, string i_sTyp_wplaty);
        /// <summary>
        /// GP0040_6, GP0040_8, GP0040_9 and GP0040_10 further down have the same one-string shape.
        /// The last two name the parameter i_sDataWypeln.
        /// </summary>
        long GP0040_1(string i_sDataWypelnienia);
        long WD0007_1(string sPole);
        long WD0002_1(string sPole);

        #region Slowniki
        /// <summary>
        /// WD0019_19 and WD0019_22 both take a single i_sSymbol_kod. WD0019_1, _2, _3, _4, _5, _11,
        /// _23, _24 and _25, and later _30 and _31, each take a single i_sT_SLOWNIK, so their
        /// signatures are interchangeable and only the member name chooses the rule.
        /// </summary>
        long WD0019_19(string i_sSymbol_kod);
        long WD0019_14(string i_sKod_TJO);
        long WD0019_4(string i_sT_SLOWNIK);
        long WD0019_17(string i_sObywatelstwo);
        long WD0019_25(string i_sT_SLOWNIK);
        long WD0019_24(string i_sT_SLOWNIK);
        long WD0019_22(string i_sSymbol_kod);
        /// <summary>
        /// Adds i_sData after the code, unlike WD0019_19 and WD0019_22, which take the code alone.
        /// </summary>
        long WD0019_18(string i_sSymbol_kod, string i_sData);
        /// <summary>
        /// Pairs i_sRodzaj_dzial with i_sIdentyfikator_informacji_rok. WD0022_2, at the end of this
        /// region, takes i_sRodzaj_dzial alone.
        /// </summary>
        long WD0019_21(string i_sRodzaj_dzial, string i_sIdentyfikator_informacji_rok);
        long WD0019_16(string i_sTyp_wplaty);
        /// <summary>
        /// i_sWniosek_dofinansowanie is a single flag here, while GB0037_3 receives its flag in
        /// second place.
        /// </summary>
        long WD0019_15(string i_sWniosek_dofinansowanie);
        long WD0019_5(string i_sT_SLOWNIK);
        long WD0019_1(string i_sT_SLOWNIK);
        long WD0019_3(string i_sT_SLOWNIK);
        long WD0019_23(string i_sT_SLOWNIK);
        long WD0019_2(string i_sT_SLOWNIK);
        long WD0019_11(string i_sT_SLOWNIK);
        long WD0022_2(string i_sRodzaj_dzial);
        #endregion

        #region Weryfikacje Raportów
        /// <summary>
        /// Thirteen strings. The first eight are in the same order as GB0037_2's first eight,
        /// followed by i_sPESEL, i_sNazwisko, i_sImie_pierwsze, i_sRodzaj_dokumentu and
        /// i_sSeria_i_numer_dokumentu.
        /// </summary>
        long XP0009_2(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_, string i_sPodstawa__zdrowotne_, string i_sInformacja_o_przekroczeniu, string i_sPESEL, string i_sNazwisko, string i_sImie_pierwsze, string i_sRodzaj_dokumentu, string i_sSeria_i_numer_dokumentu);
        long XB0006_1(string i_sKod_tytulu_ubezpieczenia, string i_sIdentOkres);
        /// <summary>
        /// Puts the raport numer and okres identifiers first and the code last, whereas XB0006_1
        /// takes the code first and i_sIdentOkres second.
        /// </summary>
        long XB0041_1(string i_sIdentyfikator_raportu___numer, string i_sIdentyfikator_raportu___okres, string i_sKod_tytulu_ubezpieczenia);
        /// <summary>
        /// i_sNIP comes last here. XF0029_1 takes NIP first and XU0020_1 places it sixth, so the
        /// same value sits at a different position in each list. XP0022_2 takes the middle two
        /// values alone, in the same order.
        /// </summary>
        long XP0003_7(string i_sPESEL, string i_sRodzaj_dokumentu, string i_sSeria_i_numer_dokumentu, string i_sNIP);
        /// <summary>
        /// XP0023_2 and XP0023_3 share this pair. Their names drop the i_s prefix, which matters
        /// only to callers passing arguments by name, including late-bound COM callers that use
        /// named arguments.
        /// </summary>
        long XP0023_2(string TypIdentyfikatora, string Identyfikator);
        long XP0023_3(string TypIdentyfikatora, string Identyfikator);
        /// <summary>
        /// XP0028_1 and XP0028_2 take the same six strings: the code, i_sIdentOkres, and four
        /// i_sSkladka_zdrowotna_ values suffixed _pp, _bp, _pu and _fk.
        /// </summary>
        long XP0028_1(string i_sKod_tytulu, string i_sIdentOkres, string i_sSkladka_zdrowotna_pp, string i_sSkladka_zdrowotna_bp, string i_sSkladka_zdrowotna_pu, string i_sSkladka_zdrowotna_fk);
        long XP0028_2(string i_sKod_tytulu, string i_sIdentOkres, string i_sSkladka_zdrowotna_pp, string i_sSkladka_zdrowotna_bp, string i_sSkladka_zdrowotna_pu, string i_sSkladka_zdrowotna_fk);
        /// <summary>
        /// i_sKwota comes first and the okres identifier last. In the XP0031_1 to XP0048_1 members
        /// that follow, the same kinds of values appear in several different orders, so each call
        /// has to be matched against its own list.
        /// </summary>
        long XP0030_1(string i_sKwota, string i_sKod_tytulu_ubezpieczenia, string i_sKod_swiadczenia_przerwy, string i_sIdentyfikator_raportu___okres);
        /// <summary>
        /// i_sKwota moves to last place here, after i_sKod_swiadczenia_przerwy,
        /// i_sKod_tytulu_ubezpieczenia, the day-count value and the okres identifier.
        /// </summary>
        long XP0031_1(string i_sKod_swiadczenia_przerwy, string i_sKod_tytulu_ubezpieczenia, string i_sLiczba_dni_zasilkowych_liczba_wyplat, string i_sIdentyfikator_raportu___okres, string i_sKwota);
        /// <summary>
        /// XP0045_1 declares this identical three-string list: the code, the day count, then the
        /// okres identifier.
        /// </summary>
        long XP0033_1(string i_sKod_swiadczenia_przerwy, string i_sLiczba_dni_zasilkowych_liczba_wyplat, string i_sIdentyfikator_raportu___okres);
        /// <summary>
        /// The order is amount, code, okres, day count. XP0035_1 uses code, amount, day count,
        /// okres, and XP0037_1 uses code, amount, okres, day count.
        /// </summary>
        long XP0034_1(string i_sKwota, string i_sKod_swiadczenia_przerwy, string i_sIdentyfikator_raportu___okres, string i_sLiczba_dni_zasilkowych_liczba_wyplat);
        /// <summary>
        /// XP0035_1 and XP0036_1 share this list: code, amount, day count, okres.
        /// </summary>
        long XP0035_1(string i_sKod_swiadczenia_przerwy, string i_sKwota, string i_sLiczba_dni_zasilkowych_liczba_wyplat, string i_sIdentyfikator_raportu___okres);
        long XP0036_1(string i_sKod_swiadczenia_przerwy, string i_sKwota, string i_sLiczba_dni_zasilkowych_liczba_wyplat, string i_sIdentyfikator_raportu___okres);
        /// <summary>
        /// Inserts i_sOkresOd and i_sOkresDo between the amount and the day count, which pushes the
        /// okres identifier from fourth place in XP0036_1 to sixth place here.
        /// </summary>
        long XP0036_2(string i_sKod_swiadczenia_przerwy, string i_sKwota, string i_sOkresOd, string i_sOkresDo, string i_sLiczba_dni_zasilkowych_liczba_wyplat, string i_sIdentyfikator_raportu___okres);
        long XP0037_1(string i_sKod_swiadczenia_przerwy, string i_sKwota, string i_sIdentyfikator_raportu___okres, string i_sLiczba_dni_zasilkowych_liczba_wyplat);
        /// <summary>
        /// Takes the code, i_sOkresOd, then the okres identifier. XP0039_1 has the same shape with
        /// i_sOkresDo in the date slot.
        /// </summary>
        long XP0038_1(string i_sKod_swiadczenia_przerwy, string i_sOkresOd, string i_sIdentyfikator_raportu___okres);
        long XP0039_1(string i_sKod_swiadczenia_przerwy, string i_sOkresDo, string i_sIdentyfikator_raportu___okres);
        /// <summary>
        /// XP0040_1 and XP0041_1 put the okres identifier second and the date third, the reverse of
        /// XP0038_1 and XP0039_1.
        /// </summary>
        long XP0040_1(string i_sKod_swiadczenia_przerwy, string i_sIdentyfikator_raportu___okres, string i_sOkresOd);
        long XP0041_1(string i_sKod_swiadczenia_przerwy, string i_sIdentyfikator_raportu___okres, string i_sOkres_Do);
        /// <summary>
        /// XP0042_1 and XP0043_1 share this list, and in both the end date comes before the start
        /// date, so passing the dates in from-then-to order would swap them.
        /// </summary>
        long XP0042_1(string i_sKod_swiadczenia_przerwy, string i_sIdentyfikator_raportu___okres, string i_sOkres_Do, string i_sOkres_Od);
        long XP0043_1(string i_sKod_swiadczenia_przerwy, string i_sIdentyfikator_raportu___okres, string i_sOkres_Do, string i_sOkres_Od);
        /// <summary>
        /// Starts with the day count, then i_sOkres_Od and i_sOkres_Do, then the code and the okres
        /// identifier. No other member in this group uses this order.
        /// </summary>
        long XP0044_1(string i_sLiczba_dni_zasilkowych_liczba_wyplat, string i_sOkres_Od, string i_sOkres_Do, string i_sKod_swiadczenia_przerwy, string i_sIdentyfikator_raportu___okres);
        long XP0045_1(string i_sKod_swiadczenia_przerwy, string i_sLiczba_dni_zasilkowych_liczba_wyplat, string i_sIdentyfikator_raportu___okres);
        /// <summary>
        /// Apart from naming the last parameter i_sIdentOkres, the order matches XP0035_1: code,
        /// amount, day count, okres.
        /// </summary>
        long XP0046_2(string i_sKod_swiadczenia_przerwy, string i_sKwota, string i_sLiczba_dni_zasilkowych_liczba_wyplat, string i_sIdentOkres);
        /// <summary>
        /// The two dates are split by the okres identifier: i_sOkres_Od is second, the identifier
        /// third, and i_sOkres_Do fourth.
        /// </summary>
        long XP0048_1(string i_sKod_swiadczenia_przerwy, string i_sOkres_Od, string i_sIdentyfikator_raportu___okres, string i_sOkres_Do);
        /// <summary>
        /// XP0004_2 and XP0004_3 take the same flag-then-date pair.
        /// </summary>
        long XP0004_2(string i_sZgloszenie_nowego_czlonka_rodziny, string i_sData_uzyskania___utraty_uprawnien_do_ubezpieczenia_zdrowotnego);
        long XP0004_3(string i_sZgloszenie_nowego_czlonka_rodziny, string i_sData_uzyskania___utraty_uprawnien_do_ubezpieczenia_zdrowotnego);
        long XP0022_2(string i_sRodzaj_dokumentu, string i_sSeria_i_numer_dokumentu);
        /// <summary>
        /// ZF0004_2, ZF0004_3 and ZF0004_4 each take one string instead of the numer and okres pair
        /// used here.
        /// </summary>
        long ZF0004_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres);
        long ZF0004_2(string i_sAktualneDane);
        long ZF0004_3(string i_sBrakDostepuDoKolejki);
        long ZF0004_4(string i_sBrakDostepuDoDanych);
        /// <summary>
        /// Has the same four-slot shape as XP0160_5 and its siblings: code, i_sPrawoDoEmIRent, the
        /// niepelnosprawnosci code, then the okres identifier.
        /// </summary>
        long XP0389_1(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodStopniaNiepelnosprawnosci, string i_sIdRapOkres);
        /// <summary>
        /// XP0305_2 and XP0305_3 share this list, with the date placed after the four insurance
        /// values.
        /// </summary>
        long XP0305_2(string i_sEmerytalne_obow, string i_sRentowe_obow, string i_sChorobowe, string i_sWypadkowe, string i_sData_powstania_obowiazku);
        long XP0305_3(string i_sEmerytalne_obow, string i_sRentowe_obow, string i_sChorobowe, string i_sWypadkowe, string i_sData_powstania_obowiazku);
        long XP0304_1(string i_sUbezpieczenie, string i_sOd_dnia);
        /// <summary>
        /// XP0302_3 and XP0302_4 each take a flag followed by its NFZ code. XP0302_5 takes the NFZ
        /// code first and a date second. XP0301_3 joins both flag-and-code pairs after a leading
        /// insurance code.
        /// </summary>
        long XP0302_3(string i_sZdrowotne_obowiazkowe, string i_sKod_NFZ_obowiazkowe);
        long XP0302_4(string i_sZdrowotne_dobrowolne, string i_sKod_NFZ_dobrowolne);
        long XP0302_5(string i_sKod_NFZ, string i_sZdrowotne_data);
        /// <summary>
        /// i_sKodPracySzczegolnej comes before i_sKodTytUbezp, so the insurance code is in second
        /// place here.
        /// </summary>
        long XP0387_3(string i_sKodPracySzczegolnej, string i_sKodTytUbezp);
        /// <summary>
        /// Has the same order as XP0038_1: code, start date, okres identifier.
        /// </summary>
        long XP0386_1(string i_sKodSwiPrzerwy, string i_sOkresOd, string i_sIdRaportuOkres);
        /// <summary>
        /// XP0365_1 and XP0365_2 share this list. i_sPrzekroczenie comes fourth, before the base,
        /// whereas GB0036_1 and XP0077_1 put their przekroczenie flag after the emer i rent and
        /// zdrowotne bases.
        /// </summary>
        long XP0365_1(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnospr, string i_sPrzekroczenie, string i_sPodstawa_emer_i_rent, string i_sIdentyfikator_raportu___okres);
        long XP0365_2(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnospr, string i_sPrzekroczenie, string i_sPodstawa_emer_i_rent, string i_sIdentyfikator_raportu___okres);
        /// <summary>
        /// Matches XP0365_1's order without i_sPrzekroczenie, and takes the zdrow base where
        /// XP0365_1 has the emer i rent base.
        /// </summary>
        long XP0367_1(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnospr, string i_sPodstawa_zdrow, string i_sIdentyfikator_raportu___okres);
        long XP0301_3(string i_sKod_tytulu_ubezpieczenia, string i_sUbezpieczenie_obowiazkowe, string i_sKod_NFZ_obowiazkowe, string i_sUbezpieczenie_dobrowolne, string i_sKod_NFZ_dobrowolne);
        /// <summary>
        /// Sixteen strings whose first fourteen hold the same positions as XP0149_8's first
        /// fourteen; the last two are the NFZ codes instead of the Wybor pair. XP0388_1 is this
        /// list with i_sPrawoDoEmIRent inserted second and i_sZgloszenie appended.
        /// </summary>
        long XP0300_3(string i_sKodTytUb, string i_sDataPowstObowUbn, string i_sEmObow, string i_sRentObow, string i_sChorobowemu, string i_sWypadkowemu, string i_sDataPowstObowUba, string i_sEmDobr, string i_sDataOdEm, string i_sRentDobr, string i_sDataOdRent, string i_sChorobowym, string i_sDataOdChor, string i_sDataRozpUb, string i_sKodNFZObow, string i_sKodNFZDobrow);
        /// <summary>
        /// The code and i_sZgloszenie come first, followed by the two obow values and then the two
        /// dobr values.
        /// </summary>
        long XP0300_4(string i_sKod_tytulu_ubezpieczenia, string i_sZgloszenie, string i_sEm_obow, string i_sRent_obow, string i_sEm_dobr, string i_sRent_dobr);
        /// <summary>
        /// The four insurance values lead here and the code and flag come last. XP0303_3 starts
        /// with the code, and XP0303_5 starts with i_sZmiana_Korekta.
        /// </summary>
        long XP0303_2(string i_sEmerytalne_obow, string i_sRentowe_obow, string i_sChorobowe_obowiazkowe, string i_sChorobowe_dobrowolne, string i_sKod_tytulu_ubezpieczenia, string i_sZgloszenie);
        long XP0303_3(string i_sKod_tytulu_ubezpieczenia, string i_sWypadkowemu, string i_sEmerytalne_obow, string i_sRentowe_obow, string i_sZgloszenie);
        /// <summary>
        /// The bases come in the order chorobowe, wypadkowe, emer-rent, followed by
        /// i_sInf_o_przekroczeniu. XP0212_1 instead starts with the emer-rent base.
        /// </summary>
        long XP0303_4(string i_sKod_tytulu_ubezpieczenia, string i_sPodst_Chorobowe, string i_sPodst_Wypadkowe, string i_sPodst_EmerRent, string i_sInf_o_przekroczeniu);
        /// <summary>
        /// Nine strings. The chorobowe pair sits before the emerytalne and rentowe pair, whereas
        /// XP0303_2 puts the emerytalne and rentowe pair first.
        /// </summary>
        long XP0303_5(string i_sZmiana_Korekta, string i_sKod_tytulu_ubezpieczenia, string i_sEmRent, string i_sSt_niep, string i_sWypadkowemu, string i_sChorobowe_obowiazkowe, string i_sChorobowe_dobrowolne, string i_sEmerytalne_obow, string i_sRentowe_obow);
        /// <summary>
        /// Two leading values, then the wypadkowe base and five shares (Ub, PFRON, Platnik, Bp,
        /// Fk). XP0213_3 takes those same six trailing values in the same order, while XP0213_2
        /// places its chorobowe base third, after two shares.
        /// </summary>
        long XP0213_1(string i_sChorobowe, string i_sWypadkowe, string i_sPodstawaWyp, string i_sWypadkoweUb, string i_sWypadkowePFRON, string i_sWypadkowePlatnik, string i_sWypadkoweBp, string i_sWypadkoweFk);
        long XP0213_2(string i_sChoroboweUb, string i_sChorobowePFRON, string i_sPodstawaChor, string i_sChorobowePlatnik, string i_sChoroboweBp, string i_sChoroboweFk);
        long XP0213_3(string i_sPodstawa__wypadkowe_, string i_sWypadkowe__ubezpieczony_, string i_sWypadkowe__PFRON_, string i_sWypadkowe__platnik_, string i_sWypadkowe__bp_, string i_sWypadkowe__fk_);
        /// <summary>
        /// The order is the emerytalne i rentowe base, then i_sInformacja_o_przekroczeniu, then the
        /// chorobowe and wypadkowe bases, so the flag sits between bases here.
        /// </summary>
        long XP0212_1(string i_sPodstawa__emerytalne_i_rentowe_, string i_sInformacja_o_przekroczeniu, string i_sPodstawa__chorobowe_, string i_sPodstawa__wypadkowe_);
        /// <summary>
        /// XP0077_1 and XP0077_2 agree on the first six positions. From the seventh they diverge:
        /// XP0077_1 takes two Swiadcz values before the two bases, while XP0077_2 takes one Swiadcz
        /// value, then the bases, then the okres identifier.
        /// </summary>
        long XP0077_1(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent, string i_sPodstawa__zdrowotne, string i_sInformacja_o_przekroczeniu, string i_sSwiadcz_chorobowe, string i_sSwiadcz_wypadk, string i_sPodstawa_chor, string i_sPodstawa_wypadk);
        long XP0077_2(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa_emer_i_rent, string i_sPodstawa_zdrowotne, string i_sInformacja_o_przekroczeniu, string i_sSwiadcz_bp, string i_sPodstawa_chor, string i_sPodstawa_wypadk, string i_sIdentyfikator_okres);
        long XP0110_1(string i_sZgloszenie, string i_sImieDrugie, string i_sNazwiskoRod, string i_sPlec);
        /// <summary>
        /// XP0149_1 and XP0149_13 take the Wybor pair alone; XP0149_8 and XP0149_9 end with the
        /// same pair after their other fields.
        /// </summary>
        long XP0149_1(string i_sWybor_1, string i_sWybor_2);
        long XP0149_8(string i_sKod_tytulu_ubezpieczenia, string i_sData_powstania_obowiazku_ubezpieczen, string i_sEmerytalnemu, string i_sRentowym, string i_sChorobowemu, string i_sWypadkowemu, string i_sData_powstania_obowiazku_ubezpieczenia, string i_sEmerytalnym, string i_sData_od_Em, string i_sRentowymi, string i_sData_od_Rent, string i_sChorobowym, string i_sData_od_Chor, string i_sData_rozpoczecia_ubezpieczenia, string i_sWybor_1, string i_sWybor_2);
        /// <summary>
        /// Takes the code, the obowiazku date, i_sData_rozpoczecia_ubezpieczenia, then the Wybor
        /// pair.
        /// </summary>
        long XP0149_9(string i_sKod_tytulu_ubezpieczenia, string i_sData_powstania_obowiazku_ubezpieczenia, string i_sData_rozpoczecia_ubezpieczenia, string i_sWybor_1, string i_sWybor_2);
        long XP0149_13(string i_sWybor_1, string i_sWybor_2);
        /// <summary>
        /// Nine strings with i_sIdentyfikator_numer second, right after the code. XP0150_4 takes
        /// the same nine in the same order.
        /// </summary>
        long XP0150_3(string i_sKod_tytulu, string i_sIdentyfikator_numer, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa_emer_i_rent, string i_sPodstawa_chor, string i_sPodstawa_wypadk, string i_sPodstawa_zdrowotne, string i_sInformacja);
        /// <summary>
        /// Nine strings. XP0160_8 declares the same list under shorter names, and XP0306_6 is this
        /// list without the third (niepelnosprawnosci) value.
        /// </summary>
        long XP0160_1(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_niepelnosprawnosci, string i_sData_powstania_obowiazku_ubezpieczen, string i_sData_obow_ubezp_zdrowotnego, string i_sOd_dnia__emerytalne_, string i_sOd_dnia__rentowe_, string i_sOd_dnia__chorobowe_, string i_sOd_dnia__zdrowotne_);
        /// <summary>
        /// XP0160_5, XP0160_6, XP0160_10 and XP0160_11 share this four-string list; only the member
        /// name selects between them.
        /// </summary>
        long XP0160_6(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sIdOkres);
        long XP0160_5(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sIdOkres);
        long XP0160_8(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sDataPowstObUbn, string i_sDataObUbezpZdrow, string i_sOdDniaEmer, string i_sOdDniaRent, string i_sOdDniaChor, string i_sOdDniaZdrow);
        long XP0160_11(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sIdOkres);
        /// <summary>
        /// Ends with a date instead of the okres identifier. XP0160_9 has the same shape, while
        /// XP0388_4 swaps the last two, taking the date third and the niepelnospr code fourth.
        /// </summary>
        long XP0160_7(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sDataWyrej);
        long XP0160_10(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sIdOkres);
        /// <summary>
        /// Adds i_sDataWypelnienia after the i_sIdOkres that XP0158_1 takes alone.
        /// </summary>
        long XP0158_3(string i_sIdOkres, string i_sDataWypelnienia);
        long XP0158_1(string i_sIdOkres);
        /// <summary>
        /// XP0155_3 and XP0155_4 each take one string, under different names.
        /// </summary>
        long XP0155_3(string i_sTermin_przysylania_deklaracji_i_raportow);
        long XP0155_4(string i_sTermPrzysDeklRap);
        /// <summary>
        /// Eleven strings. XP0155_6 is the same list without the second value, i_sTermPrzysDekl,
        /// and both end with i_sCechaPlatnika followed by i_sIdNumer.
        /// </summary>
        long XP0155_5(string i_sTermin, string i_sTermPrzysDekl, string i_sKodTytUb, string i_sPrawoDoEmIRent, string i_sKodStopniaNiepel, string i_sPodstEmIRent, string i_sPodstChor, string i_sPodstWyp, string i_sPodstZdrow, string i_sCechaPlatnika, string i_sIdNumer);
        long XP0155_6(string i_sTermin, string i_sKodTytUb, string i_sPrawoDoEmIRent, string i_sKodStopniaNiepel, string i_sPodstEmIRent, string i_sPodstChor, string i_sPodstWyp, string i_sPodstZdrow, string i_sCechaPlatnika, string i_sIdNumer);
        /// <summary>
        /// The first eight positions match XP0155_6. The last two are i_sIdentyfikator_numer and
        /// i_sIdentyfikator_okres rather than i_sCechaPlatnika and i_sIdNumer.
        /// </summary>
        long XP0155_7(string i_sTermin_przysylania_deklaracji, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_lub_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_, string i_sPodstawa__zdrowotne_, string i_sIdentyfikator_numer, string i_sIdentyfikator_okres);
        /// <summary>
        /// Eighteen strings. The first seventeen also open XP0388_2, which then ends with
        /// i_sZmiana_Korekta and i_sKod_niepelnospr where this member ends with i_sZgloszenie.
        /// </summary>
        long XP0388_1(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sDataPowstObowUbn, string i_sEmerytalnemu, string i_sRentowym, string i_sChorobowemu, string i_sWypadkowemu, string i_sDataPowstObowUba, string i_sEmerytalnym, string i_sOdDniaEmerytalne, string i_sRentowymi, string i_sOdDniaRentowe, string i_sChorobowym, string i_sOdDniaChorobowe, string i_sDataRozpUbezp, string i_sKodNFZ_obow, string i_sKodNFZ_dobrow, string i_sZgloszenie);
        long XP0388_2(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sData_powstania_obowiazku_ubezpieczen, string i_sEmerytalnemu, string i_sRentowym, string i_sChorobowemu, string i_sWypadkowemu, string i_sData_powstania_obowiazku_ubezpieczenia, string i_sEmerytalnym, string i_sOd_dnia___Emerytalne, string i_sRentowymi, string i_sOd_dnia___Rentowe, string i_sChorobowym, string i_sOd_dnia___Chorobowe, string i_sData_rozpoczecia_ubezpieczenia, string i_sKod_NFZ_obowiazkowe, string i_sKod_NFZ_dobrowolne, string i_sZmiana_Korekta, string i_sKod_niepelnospr);
        /// <summary>
        /// Twelve strings with i_sZgloszenie third. The Od_dnia dates of XP0388_1 are absent,
        /// leaving one obowiazku date and the rozpoczecia date.
        /// </summary>
        long XP0388_3(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sZgloszenie, string i_sEmerytalnemu, string i_sRentowym, string i_sChorobowemu, string i_sWypadkowemu, string i_sData_powstania_obowiazku_ubezpieczenia, string i_sEmerytalnym, string i_sRentowymi, string i_sChorobowym, string i_sData_rozpoczecia_ubezpieczenia);
        long XP0388_4(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sData_wyrejestrowania, string i_sKod_niepelnospr);
        /// <summary>
        /// The obow date is third and the dobrow date fifth, with i_sZgloszenie between them.
        /// XP0388_6 takes the dobrow date third and the obow date fifth, with i_sZmiana_Korekta
        /// between them and i_sKod_niepelnospr appended.
        /// </summary>
        long XP0388_5(string i_sKodTytUb, string i_sPrawoDoEmIRent, string i_sDataObowZdrow, string i_sZgloszenie, string i_sDataDobrowZdrow);
        long XP0388_6(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sData_dobrow_zdrow, string i_sZmiana_Korekta, string i_sData_obow_zdrow, string i_sKod_niepelnospr);
        /// <summary>
        /// i_sKod_niepelnospr comes seventh here, after the four bases, not third as in XP0160_1.
        /// i_sInf_o_przekroczeniu comes last, after the okres identifier.
        /// </summary>
        long XP0388_9(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sPodstEmRen, string i_sPodstChor, string i_sPodstWyp, string i_sPodstZdr, string i_sKod_niepelnospr, string i_sIdentyfikator_okres, string i_sInf_o_przekroczeniu);
        /// <summary>
        /// Keeps only the zdrowotne base, and the niepelnospr code again comes last, after the
        /// okres identifier.
        /// </summary>
        long XP0388_10(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sPodstZdr, string i_sIdentyfikator_okres, string i_sKod_niepelnospr);
        long XP0383_1(string i_sKod_tytulu_ubezpieczenia);
        long XP0160_9(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_niepelnosprawnosci, string i_sData_wyrejestrowania);
        /// <summary>
        /// XU0007_1 and XU0010_1 each take the insurance code alone.
        /// </summary>
        long XU0007_1(string i_sKodTytUb);
        /// <summary>
        /// The code comes first, then i_DataOd and i_DataDo; the two dates use the i_ prefix
        /// without the s letter.
        /// </summary>
        long XU0009_1(string i_sKodTytUbezp, string i_DataOd, string i_DataDo);
        long XU0010_1(string i_sKodTytUbezp);
        /// <summary>
        /// XU0011_1 and XU0016_1 take the same single i_sZgloszenieZmiany.
        /// </summary>
        long XU0011_1(string i_sZgloszenieZmiany);
        /// <summary>
        /// The date comes first and the flag second. XU0014_1 uses the same order, while XU0015_1
        /// takes the flag alone.
        /// </summary>
        long XU0013_1(string i_dDatWyrej, string i_sWyrejestrowanie);
        long XU0014_1(string i_dDatWyrej, string i_sZgloszenieKorekty);
        long XU0015_1(string i_sWyrejestrowanie);
        long XU0016_1(string i_sZgloszenieZmiany);
        /// <summary>
        /// The flag comes first and the date second, the reverse of XU0013_1. XU0018_1 keeps this
        /// flag-then-date order.
        /// </summary>
        long XU0017_1(string i_sZgloszenieZmiany, string i_DataPowstaniaObowiazku);
        long XU0018_1(string i_sZgloszenieKorekty, string i_dDataPowstaniaObowiazku);
        /// <summary>
        /// Ten strings: the date, then the fields from i_sKod_pocztowy to i_sSymbol_panstwa
        /// (including i_sGmina_Dzielnica), then i_sAdres_poczty_elektr last.
        /// </summary>
        long XU0019_1(string i_sDataPowstaniaObowiazku, string i_sKod_pocztowy, string i_sMiejscowosc, string i_sGmina_Dzielnica, string i_sUlica, string i_sNumer_domu, string i_sNumer_lokalu, string i_sNumer_telefonu, string i_sSymbol_panstwa, string i_sAdres_poczty_elektr);
        /// <summary>
        /// Same length as XU0019_1, but i_sGmina_Dzielnica is dropped and i_sSkrytka_poczt appears
        /// after i_sNumer_lokalu. From the fourth position on, the slots no longer line up with
        /// XU0019_1.
        /// </summary>
        long XU0019_2(string i_sDataPowstaniaObowiazku, string i_sKod_pocztowy, string i_sMiejscowosc, string i_sUlica, string i_sNumer_domu, string i_sNumer_lokalu, string i_sSkrytka_poczt, string i_sNumer_telefonu, string i_sSymbol_panstwa, string i_sAdres_poczty_elektr);
        /// <summary>
        /// XU0019_1's list without its last value, i_sAdres_poczty_elektr.
        /// </summary>
        long XU0019_3(string i_sDataPowstaniaObowiazku, string i_sKod_pocztowy, string i_sMiejscowosc, string i_sGmina_Dzielnica, string i_sUlica, string i_sNumer_domu, string i_sNumer_lokalu, string i_sNumer_telefonu, string i_sSymbol_panstwa);
        long XU0019_4(string i_sDataPowstaniaObowiazku, string i_sNumer_rachunku);
        /// <summary>
        /// XU0019_6 is this list without the leading date.
        /// </summary>
        long XU0019_5(string i_sDataPowstaniaObowiazku, string i_sNumer_NIP, string i_sNumer_REGON, string i_sNazwa_skrocona);
        long XU0019_6(string i_sNumer_NIP, string i_sNumer_REGON, string i_sNazwa_skrocona);
        /// <summary>
        /// XU0019_2's list without the leading date.
        /// </summary>
        long XU0019_7(string i_sKod_pocztowy, string i_sMiejscowosc, string i_sUlica, string i_sNumer_domu, string i_sNumer_lokalu, string i_sSkrytka_poczt, string i_sNumer_telefonu, string i_sSymbol_panstwa, string i_sAdres_poczty_elektr);
        /// <summary>
        /// Thirty-two strings built from the smaller lists: the date, nine i_sK_ fields in
        /// XU0019_2's order, nine i_sS_ fields in XU0019_1's order, and eight unprefixed fields in
        /// XU0019_3's order. These are followed by XU0019_4's i_sNumer_rachunku, XU0019_5's NIP,
        /// REGON and i_sNazwa_skrocona, and finally i_sData_wypelnienia. A miscount in one block
        /// shifts every later argument.
        /// </summary>
        long XU0019_8(string i_sDataPowstaniaObowiazku, string i_sK_Kod_pocztowy, string i_sK_Miejscowosc, string i_sK_Ulica, string i_sK_Numer_domu, string i_sK_Numer_lokalu, string i_sK_Skrytka_poczt, string i_sK_Numer_telefonu, string i_sK_Symbol_panstwa, string i_sK_Adres_poczty_elektr, string i_sS_Kod_pocztowy, string i_sS_Miejscowosc, string i_sS_Gmina_Dzielnica, string i_sS_Ulica, string i_sS_Numer_domu, string i_sS_Numer_lokalu, string i_sS_Numer_telefonu, string i_sS_Symbol_panstwa, string i_sS_Adres_poczty_elektr, string i_sKod_pocztowy, string i_sMiejscowosc, string i_sGmina_Dzielnica, string i_sUlica, string i_sNumer_domu, string i_sNumer_lokalu, string i_sNumer_telefonu, string i_sSymbol_panstwa, string i_sNumer_rachunku, string i_sNumer_NIP, string i_sNumer_REGON, string i_sNazwa_skrocona, string i_sData_wypelnienia);
        long XU0019_9(string i_sDataPowstaniaObowiazku, string i_sData_wypelnienia);
        /// <summary>
        /// Seven strings, with i_sNIP sixth and the flag last. XU0021_1 and XU0022_1 share an
        /// eight-string list that appends i_sData_utraty_uprawnien.
        /// </summary>
        long XU0020_1(string i_sNAZWISKO, string i_sIMIE, string i_sPESEL, string i_sRODZDOK, string i_sSERIANRDOK, string i_sNIP, string i_sZgl_wyrej_czlonka_rodziny);
        long XU0021_1(string i_sNAZWISKO, string i_sIMIE, string i_sPESEL, string i_sRODZDOK, string i_sSERIANRDOK, string i_sNIP, string i_sZgl_wyrej_czlonka_rodziny, string i_sData_utraty_uprawnien);
        long XU0022_1(string i_sNAZWISKO, string i_sIMIE, string i_sPESEL, string i_sRODZDOK, string i_sSERIANRDOK, string i_sNIP, string i_sZgl_wyrej_czlonka_rodziny, string i_sData_utraty_uprawnien);
        long GP0040_6(string i_sDataWypelnienia);
        long TEST(string TEST);
        long TEST2(string TEST);
        /// <summary>
        /// Takes the emerytalne i rentowe and wypadkowe bases and then the flag. XP0214_2 takes
        /// only the chorobowa and wypadkowe bases.
        /// </summary>
        long XP0214_1(string i_sPodstawa__emerytalne_i_rentowe, string i_sPodstawa__wypadkowe, string i_sInformacja_o_przekroczeniu);
        long XP0214_2(string i_sPodstawa__chorobowa, string i_sPodstawa__wypadkowe);
        long XP0214_3(string i_sKod_tyt, string i_sKwota_FP, string i_sIdentyfikator_okres);
        /// <summary>
        /// The flag comes first, the base second, and the okres identifier last, so the flag leads
        /// here instead of following the bases as in XP0214_1.
        /// </summary>
        long XP0221_1(string i_sInformacja, string i_sPodstawa_em_re, string i_sIdentyfikator_okres);
        /// <summary>
        /// Compared with XB0040_1, this list adds i_sPrawo_do_emer_i_rent in second place and moves
        /// the zdrowotne obligation date from last to fourth.
        /// </summary>
        long XP0306_6(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sData_powstania_obowiazku_ubezpieczen, string i_sData_obow_ubezp_zdrowotnego, string i_sOd_dnia__emerytalne_, string i_sOd_dnia__rentowe_, string i_sOd_dnia__chorobowe_, string i_sOd_dnia__zdrowotne_);
        long XP0306_7(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sData_powstania_obowiazku_ubezpieczenia, string i_sOd_dnia__zdrowotne_);
        /// <summary>
        /// XP0306_8 and XP0306_9 share this list. XP0306_12 takes the same three kinds of value
        /// under different names, and XP0306_10 drops i_sPrawo_do_emer_i_rent.
        /// </summary>
        long XP0306_8(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sIdentyfikator_deklaracji___okres);
        long XP0306_9(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sIdentyfikator_deklaracji___okres);
        long XP0306_10(string i_sKod_tytulu_ubezpieczenia, string i_sIdentyfikator_deklaracji___okres);
        long XP0306_12(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sIdentyfikator_okres);
        /// <summary>
        /// Here i_sWyrejesrowanie_data precedes i_sData_wypelnienia, while XU0026_3 puts
        /// i_sWyrejestrowanie_data after it, so the two dates are in opposite orders. XM0149_1
        /// matches this list without the fourth value.
        /// </summary>
        long XU0026_2(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sWyrejestr_z_ubezp, string i_sWyrejesrowanie_data, string i_sData_wypelnienia);
        long XU0026_3(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sZgloszenie_korekty, string i_sData_wypelnienia, string i_sWyrejestrowanie_data);
        /// <summary>
        /// i_sNIP comes first, then i_sPESEL and the document pair, then the name fields and
        /// i_sDATAURODZ. XU0020_1 starts with the name fields instead.
        /// </summary>
        long XF0029_1(string i_sNIP, string i_sPESEL, string i_sRODZDOK, string i_sSERIANRDOK, string i_sNAZWISKO, string i_sIMIEPIERW, string i_sDATAURODZ);
        /// <summary>
        /// XU0046_2 passes the same i_sNIP in second place, after i_sZgloszenie_zmiany.
        /// </summary>
        long XU0046_1(string i_sNIP);
        long XU0046_2(string i_sZgloszenie_zmiany, string i_sNIP);
        /// <summary>
        /// XU0046_3 and XU0046_4 differ only in the third value: NIP in XU0046_3, PESEL in
        /// XU0046_4.
        /// </summary>
        long XU0046_3(string i_sZgloszenie, string i_skod_tytulu, string i_sNIP);
        long XU0046_4(string i_szgloszenie, string i_skod_tytulu, string i_sPESEL);
        long XU0046_5(string i_sNazwisko);
        /// <summary>
        /// XU0046_6 and XU0046_12 share this list; XU0046_7 is the same without i_sPESEL.
        /// </summary>
        long XU0046_6(string i_sKod_tyt, string i_sIdentyfikator_okres, string i_sPESEL);
        long XU0046_7(string i_sKod_tyt, string i_sIdentyfikator_okres);
        /// <summary>
        /// The single parameter is spelled i_sZmiana_Koreka, unlike i_sZmiana_Korekta elsewhere;
        /// the spelling matters only to callers that use named arguments.
        /// </summary>
        long XU0046_8(string i_sZmiana_Koreka);
        /// <summary>
        /// XU0046_9 and XU0046_13 share this flag-then-PESEL pair.
        /// </summary>
        long XU0046_9(string i_sZgloszenie, string i_sPESEL);
        /// <summary>
        /// XU0046_10 and XU0046_11 share this list.
        /// </summary>
        long XU0046_10(string i_sKod_tyt, string i_sIdentyfikator_okres, string i_sTyp);
        long XU0046_11(string i_sKod_tyt, string i_sIdentyfikator_okres, string i_sTyp);
        long XU0046_12(string i_sKod_tyt, string i_sIdentyfikator_okres, string i_sPESEL);
        long XU0046_13(string i_sZgloszenie, string i_sPESEL);
        /// <summary>
        /// XU0028_1 shares its list with XU0028_2, XU0028_3 with XU0028_4, and XU0028_5 with
        /// XU0028_6; within each pair only the member name differs.
        /// </summary>
        long XU0028_1(string i_sIdentyfikator_okres, string i_sNazwisko);
        long XU0028_2(string i_sIdentyfikator_okres, string i_sNazwisko);
        long XU0028_3(string i_sIdentyfikator_okres, string i_sOkres_Do);
        long XU0028_4(string i_sIdentyfikator_okres, string i_sOkres_Do);
        /// <summary>
        /// The okres identifier leads here, followed by the code, the pension-right value,
        /// i_sSt_niep, four bases and the flag. XU0120_1 puts the okres identifier fifth instead.
        /// </summary>
        long XU0028_5(string i_sIdentyfikator_okres, string i_sKod_tyt, string i_sPrawo_EmRent, string i_sSt_niep, string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W, string i_sPodst_Z, string i_sInf_o_przekr);
        long XU0028_6(string i_sIdentyfikator_okres, string i_sKod_tyt, string i_sPrawo_EmRent, string i_sSt_niep, string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W, string i_sPodst_Z, string i_sInf_o_przekr);
        long XU0029_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres);
        long XU0030_1(string i_sZamkniecie_rachunku, string i_sNumer_rachunku);
        /// <summary>
        /// A flag followed by XU0019_3's eight fields, in the same order but without the leading
        /// date.
        /// </summary>
        long XU0031_1(string i_sZako_dzialalnosci_pod_adresem, string i_sKod_pocztowy, string i_sMiejscowosc, string i_sGmina_Dzielnica, string i_sUlica, string i_sNumer_domu, string i_sNumer_lokalu, string i_sNumer_telefonu, string i_sSymbol_panstwa);
        /// <summary>
        /// XU0032_1, XU0032_2 and XU0032_3 share this list: i_sStopa_wypadkowa, numer, okres.
        /// </summary>
        long XU0032_1(string i_sStopa_wypadkowa, string i_sIdentyfikator_numer, string i_sIdentyfikator_okres);
        long XU0032_2(string i_sStopa_wypadkowa, string i_sIdentyfikator_numer, string i_sIdentyfikator_okres);
        long XU0032_3(string i_sStopa_wypadkowa, string i_sIdentyfikator_numer, string i_sIdentyfikator_okres);
        /// <summary>
        /// Eight strings: the two identifiers, four PFRON skladka values, then the two PFRON sums.
        /// </summary>
        long XU0042_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sSkladka_emer_PFRON, string i_sSkladka_rent_PFRON, string i_sSkladka_chor_PFRON, string i_sSkladka_wypadk_PFRON, string i_sSuma_em_rent_PFRON, string i_sSuma_chor_wyp_PFRON);
        /// <summary>
        /// XU0044_1 and XU0044_2 share this list: okres, kod_tytulu, podstawa.
        /// </summary>
        long XU0044_1(string i_sIdentyfikator_okres, string i_sKod_tytulu, string i_sPodstawa_wymiaru_skladki);
        long XU0044_2(string i_sIdentyfikator_okres, string i_sKod_tytulu, string i_sPodstawa_wymiaru_skladki);
        long GP0001_4(string i_sWyrejestrowanie_Platnika, string i_sKod_przyczyny_wyrejestrowania);
        long GP0001_5(string i_sZgloszenie_zmiany);
        /// <summary>
        /// Seven strings. The zdrowotne Od date sits sixth and the zdrowotne obligation date
        /// seventh, while XB0040_2 takes the obligation date before the Od date.
        /// </summary>
        long XB0040_1(string i_sKod_tytulu_ubezpieczenia, string i_sData_powstania_obowiazku___spol, string i_sData_od__emerytalne_, string i_sData_od__rentowe_, string i_sData_od__chorobowe_, string i_sData_od__zdrowotne_, string i_sData_powstania_obowiazku___zdrow);
        long XB0040_2(string i_sKod_tytulu_ubezpieczenia, string i_sData_powstania_obowiazku___zdrow, string i_sData_od__zdrowotne_);
        long XB0042_1(string i_sKod_tytulu);
        long XP0150_4(string i_sKod_tytulu, string i_sIdentyfikator_numer, string i_sPrawo_do_emerytury_lub_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_, string i_sPodstawa__zdrowotne_, string i_sInformacja);
        /// <summary>
        /// Forty-five strings. After the five leading values come four bases and the Ubezp,
        /// Platnik, BP, PFRON and FK blocks, each holding E, R, CH, W and Z except PFRON, which has
        /// no Z, so every position after PFRON is one lower than a five-per-block count would give.
        /// Then come four Zasilek values, i_sKwota_obciazenia, i_sLaczna_kwota_skl, i_sPPK, and the
        /// five Forma flags.
        /// </summary>
        long XU0027_1(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sIdentyfikator_okres, string i_sData_wypelnienia, string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W, string i_sPodst_Z, string i_sE_Ubezp, string i_sR_Ubezp, string i_sCH_Ubezp, string i_sW_Ubezp, string i_sZ_Ubezp, string i_sE_Platnik, string i_sR_Platnik, string i_sCH_Platnik, string i_sW_Platnik, string i_sZ_Platnik, string i_sE_BP, string i_sR_BP, string i_sCH_BP, string i_sW_BP, string i_sZ_BP, string i_sE_PFRON, string i_sR_PFRON, string i_sCH_PFRON, string i_sW_PFRON, string i_sE_FK, string i_sR_FK, string i_sCH_FK, string i_sW_FK, string i_sZ_FK, string i_sZasilek_rodzinny, string i_sZasilek_pieleg, string i_sZasilek_wychow, string i_sLaczna_zasilkow, string i_sKwota_obciazenia, string i_sLaczna_kwota_skl, string i_sPPK, string i_sFormaSkala, string i_sFormaLiniowa, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezFormy);
        /// <summary>
        /// Seven strings. XM0082_2 also ends with the day count, the amount and the date, but opens
        /// with code, identifier, month and year rather than code, pension right, i_sSt_niep and
        /// okres.
        /// </summary>
        long XU0027_2(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sIdentyfikator_okres, string i_sLiczba_dni_zasilkowych, string i_sKwota, string i_sData_wypelnienia);
        /// <summary>
        /// Seventy-one strings. The first thirty-three follow XU0027_1's layout; after them come
        /// the four Sw and Wyn values, three Skl, five SumySkl, five Suma_EiR, i_sCHiW_SumySkl,
        /// five Suma_CHiW, seven values from i_sKwota_skladek_spol to i_sKwota_do_zapl_zdr,
        /// i_sKwota_FPiFGSP, i_sInfo_o_przekrocz, five Forma flags and i_sRozliczenie_rok. XM0164_1
        /// uses the same seventy-one positions.
        /// </summary>
        long XU0027_3(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sIdentyfikator_okres, string i_sData_wypelnienia, string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W, string i_sPodst_Z, string i_sE_Ubezp, string i_sR_Ubezp, string i_sCH_Ubezp, string i_sW_Ubezp, string i_sZ_Ubezp, string i_sE_Platnik, string i_sR_Platnik, string i_sCH_Platnik, string i_sW_Platnik, string i_sZ_Platnik, string i_sE_BP, string i_sR_BP, string i_sCH_BP, string i_sW_BP, string i_sZ_BP, string i_sE_PFRON, string i_sR_PFRON, string i_sCH_PFRON, string i_sW_PFRON, string i_sE_FK, string i_sR_FK, string i_sCH_FK, string i_sW_FK, string i_sZ_FK, string i_sSw_z_chorobow, string i_sWyn_z_chorobow, string i_sSw_z_wypadkow, string i_sSw_z_bp, string i_sSkl_FP, string i_sSkl_FGSP, string i_sSkl_FEP, string i_sE_SumySkl, string i_sR_SumySkl, string i_sCH_SumySkl, string i_sW_SumySkl, string i_sEiR_SumySkl, string i_sSuma_EiR_ub, string i_sSuma_EiR_pl, string i_sSuma_EiR_BP, string i_sSuma_EiR_PFRON, string i_sSuma_EiR_FK, string i_sCHiW_SumySkl, string i_sSuma_CHiW_ub, string i_sSuma_CHiW_pl, string i_sSuma_CHiW_BP, string i_sSuma_CHiW_PFRON, string i_sSuma_CHiW_FK, string i_sKwota_skladek_spol, string i_sLaczna_kw_do_potr, string i_sKwota_do_zwrotu, string i_sKwota_do_zapl, string i_sKwota_skladek_zdrow, string i_sKwota_wynag_zdrow, string i_sKwota_do_zapl_zdr, string i_sKwota_FPiFGSP, string i_sInfo_o_przekrocz, string i_sFormaSkala, string i_sFormaLiniowa, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezFormy, string i_sRozliczenie_rok);
        #endregion
        //Podatki
        bool XU0051_1(string sKlasaBledu);
        /// <summary>
        /// XU0051_1 above, XU0051_2 to XU0051_5 here, and XU0043_1 each take a single sKlasaBledu
        /// and return bool. Through COM a bool result is marshalled as VARIANT_BOOL by default,
        /// where true is -1, so a COM client comparing the result with 1 would misread it.
        /// </summary>
        bool XU0051_2(string sKlasaBledu);
        bool XU0051_3(string sKlasaBledu);
        bool XU0051_4(string sKlasaBledu);
        bool XU0051_5(string sKlasaBledu);
        //Leki

        bool XU0043_1(string sKlasaBledu);

        /// <summary>
        /// Returns a string rather than a status. All four inputs travel in by value: despite its
        /// prefix, out_KolName is an ordinary input, and the only value coming back is the return.
        /// </summary>
        string DajWartoscY(string NazwaSlownika,string in_KolName, string in_Wartosc, string out_KolName);
        /// <summary>
        /// The MarshalAs attribute makes COM callers pass in_warunki as a C-style array whose
        /// element count is read from zero-based parameter index 2, which is in_ile, so in_ile must
        /// equal the number of stWarunekY elements supplied. Managed callers pass the array
        /// directly. As in DajWartoscY, out_kolumna is an input.
        /// </summary>
        string DajWartoscWY(string in_strSlownik, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] stWarunekY[] in_warunki, int in_ile, string out_kolumna);

        /// <summary>
        /// i_slownik and Data are ints rather than strings, which COM sees as 32-bit integers. Data
        /// is optional with a default of 0, so C# callers may omit it and it arrives as 0.
        /// </summary>
        bool fb_WRFKodSprawdzArkusze(int i_slownik, string Kod, int Data = 0);
        /// <summary>
        /// XU0120_1, XU0122_1 and XU0130_1 share these nine parameters, named without the i_s
        /// prefix. The okres identifier is fifth, after Identyfikator_numer.
        /// </summary>
        long XU0120_1(string Kod_tyt, string Prawo_em_rent, string St_niep, string Identyfikator_numer, string Identyfikator_okres, string Podst_EmRent, string Podst_Ch, string Podst_W, string Podst_Z);
        /// <summary>
        /// XU0121_1, XU0123_1 and XU0131_1 share this six-string list: the first five values of
        /// XU0120_1 plus only Podst_Z. XS0001_1 has the same positional shape.
        /// </summary>
        long XU0121_1(string Kod_tyt, string Prawo_em_rent, string St_niep, string Identyfikator_numer, string Identyfikator_okres, string Podst_Z);
        long XU0122_1(string Kod_tyt, string Prawo_em_rent, string St_niep, string Identyfikator_numer, string Identyfikator_okres, string Podst_EmRent, string Podst_Ch, string Podst_W, string Podst_Z);
        long XU0123_1(string Kod_tyt, string Prawo_em_rent, string St_niep, string Identyfikator_numer, string Identyfikator_okres, string Podst_Z);
        long XU0130_1(string Kod_tyt, string Prawo_em_rent, string St_niep, string Identyfikator_numer, string Identyfikator_okres, string Podst_EmRent, string Podst_Ch, string Podst_W, string Podst_Z);
        long XU0131_1(string Kod_tyt, string Prawo_em_rent, string St_niep, string Identyfikator_numer, string Identyfikator_okres, string Podst_Z);

        long GP0040_8(string i_sDataWypelnienia);

        #region Ubezpieczenia i Płatnik

        long XA0004_1(string i_sKodPodstawy, string i_sPodstawaPrawna);
        /// <summary>
        /// XA0005_1 and XA0005_5 share this i_sRokWyplaty-then-i_sPrzychodZaRok pair; XA0016_1
        /// appends i_sKwota to it.
        /// </summary>
        long XA0005_1(string i_sRokWyplaty, string i_sPrzychodZaRok);
        long XA0006_1(string i_sRokWyplaty);
        long XA0007_1(string i_sRokWyplaty);
        long WD0019_30(string i_sT_SLOWNIK);
        long WD0019_31(string i_sT_SLOWNIK);
        /// <summary>
        /// XP0163_3 and XP0163_4 both take a code first and i_sDataRozwiazania second, differing
        /// only in which code is passed.
        /// </summary>
        long XP0163_3(string i_sKodWygasniecia, string i_sDataRozwiazania);
        long XP0163_4(string i_sKodPodstawy, string i_sDataRozwiazania);
        /// <summary>
        /// Ten strings: two blocks of DataOd, DataDo, WymiarLicznik and WymiarMianownik, then
        /// i_sKodTyt and i_sRok. The two blocks reappear as the last eight parameters of XA0027_1
        /// and XA0014_1.
        /// </summary>
        long XA0008_1(
            string i_sDataOd1, string i_sDataDo1, string i_sWymiarLicznik1, string i_sWymiarMianownik1,
            string i_sDataOd2, string i_sDataDo2, string i_sWymiarLicznik2, string i_sWymiarMianownik2,
            string i_sKodTyt, string i_sRok);
        /// <summary>
        /// Seven strings. XA0003_1 is this list with i_sKodPrzyczyny inserted third, and XA0002_1
        /// is XA0003_1 without its first two values.
        /// </summary>
        long XA0001_1(string i_sKodTytUbezpieczenia, string i_sDataWyrejestrowania, string i_sDataRozwiazania, string i_sKodWygas, string i_sKodPodstawy, string i_sPodstawaPrawna, string i_sStrona);
        /// <summary>
        /// Thirty-two strings: five leading values, then six IIIB, six IIIC, one IIID and six IIIE
        /// values, with date and amount alternating inside the B, C and E groups, then XA0008_1's
        /// two date-and-Wymiar blocks. The third IIIC parameter is spelled i_sDataIIIBC3. XA0027_6
        /// declares the identical list.
        /// </summary>
        long XA0027_1(
            string i_sKodTyt, string i_sPrawoEmRent, string i_sStNiep, string i_sIdentOkres, string i_sDataWyp,
            string i_sDataIIIB01, string i_sKwotaIIIB02, string i_sDataIIIB03, string i_sKwotaIIIB04, string i_sDataIIIB05, string i_sKwotaIIIB06,
            string i_sDataIIIC01, string i_sKwotaIIIC02, string i_sDataIIIBC3, string i_sKwotaIIIC04, string i_sDataIIIC05, string i_sKwotaIIIC06,
            string i_sDataIIID01,
            string i_sDataIIIE01, string i_sKwotaIIIE02, string i_sDataIIIE03, string i_sKwotaIIIE04, string i_sDataIIIE05, string i_sKwotaIIIE06,
            string i_sDataOd1, string i_sDataDo1, string i_sWymiarL1, string i_sWymiarM1, string i_sDataOd2, string i_sDataDo2, string i_sWymiarL2, string i_sWymiarM2);
        /// <summary>
        /// XA0009_1 and XA0010_1 share this i_sPrzychodZaRok-then-i_sKwota pair; XA0012_1 takes two
        /// such pairs, interleaved.
        /// </summary>
        long XA0009_1(string i_sPrzychodZaRok, string i_sKwota);
        long XA0010_1(string i_sPrzychodZaRok, string i_sKwota);
        /// <summary>
        /// Takes a single DataOd with its Wymiar numerator and denominator, like one XA0008_1 block
        /// without DataDo.
        /// </summary>
        long XA0011_1(string i_sDataOd, string i_sWymiarZajecLicznik, string i_sWymiarZajecMianownik);
        /// <summary>
        /// XA0005_2 and XA0005_3 share this i_sRok-then-i_sPrzychodZaRok pair; XA0005_4 takes
        /// i_sRok then i_sOkres.
        /// </summary>
        long XA0005_2(string i_sRok, string i_sPrzychodZaRok);
        long XA0005_3(string i_sRok, string i_sPrzychodZaRok);
        long XA0005_4(string i_sRok, string i_sOkres);
        long XA0012_1(string i_sPrzychod1, string i_sKwota1, string i_sPrzychod2, string i_sKwota2);
        /// <summary>
        /// The okres identifier comes first and the code second.
        /// </summary>
        long XA0013_1(string i_sIdentOkres, string i_sKodTyt);
        long XA0027_6(
            string i_sKodTyt, string i_sPrawoEmRent, string i_sStNiep, string i_sIdentOkres, string i_sDataWyp,
            string i_sDataIIIB01, string i_sKwotaIIIB02, string i_sDataIIIB03, string i_sKwotaIIIB04, string i_sDataIIIB05, string i_sKwotaIIIB06,
            string i_sDataIIIC01, string i_sKwotaIIIC02, string i_sDataIIIBC3, string i_sKwotaIIIC04, string i_sDataIIIC05, string i_sKwotaIIIC06,
            string i_sDataIIID01,
            string i_sDataIIIE01, string i_sKwotaIIIE02, string i_sDataIIIE03, string i_sKwotaIIIE04, string i_sDataIIIE05, string i_sKwotaIIIE06,
            string i_sDataOd1, string i_sDataDo1, string i_sWymiarL1, string i_sWymiarM1, string i_sDataOd2, string i_sDataDo2, string i_sWymiarL2, string i_sWymiarM2
            );
        /// <summary>
        /// Twenty-seven strings: XA0027_1's list without its first five values.
        /// </summary>
        long XA0014_1(
            string i_sDataIIIB01, string i_sKwotaIIIB02, string i_sDataIIIB03, string i_sKwotaIIIB04, string i_sDataIIIB05, string i_sKwotaIIIB06,
            string i_sDataIIIC01, string i_sKwotaIIIC02, string i_sDataIIIBC3, string i_sKwotaIIIC04, string i_sDataIIIC05, string i_sKwotaIIIC06,
            string i_sDataIIID01,
            string i_sDataIIIE01, string i_sKwotaIIIE02, string i_sDataIIIE03, string i_sKwotaIIIE04, string i_sDataIIIE05, string i_sKwotaIIIE06,
            string i_sDataOd1, string i_sDataDo1, string i_sWymiarL1, string i_sWymiarM1, string i_sDataOd2, string i_sDataDo2, string i_sWymiarL2, string i_sWymiarM2);
        /// <summary>
        /// Thirteen strings: i_sOkresOd and i_sOkresDo, i_sPracaStale with the Wymiar pair,
        /// i_sKodPracyWszczChar, two KodPracyWszczWar and StanowiskoPracy pairs with
        /// i_sZmienioneStanowisko between them, and finally i_sDeputatWeglowy and
        /// i_sZatrudnienieNaKolei.
        /// </summary>
        long XA0015_1(
            string i_sOkresOd, string i_sOkresDo,
            string i_sPracaStale, string i_sWymiarLicznik, string i_sWymiarMianownik,
            string i_sKodPracyWszczChar,
            string i_sKodPracyWszczWar1, string i_sStanowiskoPracy1, string i_sZmienioneStanowisko,
            string i_sKodPracyWszczWar2, string i_sStanowiskoPracy2,
            string i_sDeputatWeglowy, string i_sZatrudnienieNaKolei);
        long XA0016_1(string i_sRokWyplaty, string i_sPrzychodZaRok, string i_sKwota);
        

        long GP0040_9(string i_sDataWypeln);

        /// <summary>
        /// Eight strings. Unlike XA0015_1, it has no okres, Wymiar or i_sDeputatWeglowy values, and
        /// each KodPracyWszczWar and StanowiskoPracy pair is followed by its own
        /// ZmienioneStanowisko flag.
        /// </summary>
        long XH0105_1(string i_sKodPracyWszczChar,
            string i_sKodPracyWszczWar1, string i_sStanowiskoPracy1,string i_sZmienioneStanowisko1,
            string i_sKodPracyWszczWar2, string i_sStanowiskoPracy2, string i_sZmienioneStanowisko2,
            string i_sZatrudnienieNaKolei);
        long XA0018_1(string i_sOkresPracyOd, string i_sOkresPracyDo);
        /// <summary>
        /// XA0003_2 is this list with i_sKodPrzyczyny and i_sPodstawaPrawna removed.
        /// </summary>
        long XA0002_1(string i_sKodPrzyczyny, string i_sDataRozwiazania, string i_sKodWygasniecia, string i_sKodPodstawy, string i_sPodstawaPrawna, string i_sStrona);

        long XA0003_1(string i_sKodTytuluUbezp, string i_sDataWyrejestrowania, string i_sKodPrzyczyny,
            string i_sDataRozwiazania, string i_sKodWygas, string i_sKodPodstawy, string i_sPodstawaPrawna, string i_sStrona);
       
        #endregion

        long GP0040_10(string i_sDataWypeln);

        #region Prace szczególne

        /// <summary>
        /// XP0163_5 and XP0163_8 take the code alone; XP0163_6 and XP0163_7 add i_sOkresOd and
        /// i_sOkresDo.
        /// </summary>
        long XP0163_5(string i_sKodPracyWSzWar);
        long XP0163_6(string i_sKodPracyWSzWar, string i_sOkresOd, string i_sOkresDo);
        long XP0163_7(string i_sKodPracyWSzWar, string i_sOkresOd, string i_sOkresDo);
        long XP0163_8(string i_sKodPracyWSzWar);
        #endregion

        /// <summary>
        /// Seven strings: the code and six dates. XM0044_1, XM0043_1 and XM0043_3 share this list,
        /// and XM0084_1 is the same list plus i_sZgloszenie and a date.
        /// </summary>
        long XM0042_1(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1, string i_sDataVIII2, string i_sDataVIII4, string i_sDataVIII6, string i_sDataIX1);
        /// <summary>
        /// XM0042_2, XM0044_2, XM0043_2 and XM0043_4 take the first three values of that
        /// seven-string list.
        /// </summary>
        long XM0042_2(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1);
        long XA0005_5(string i_sRokWyplaty, string i_sPrzychodZaRok);

        long XM0044_1(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1, string i_sDataVIII2, string i_sDataVIII4, string i_sDataVIII6, string i_sDataIX1);
        long XM0044_2(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1);

        /// <summary>
        /// XM0045_1 and XM0060_1 each take i_sRok alone.
        /// </summary>
        long XM0045_1(string i_sRok);
        /// <summary>
        /// XM0046_1 and XM0046_2 share this list: ident, przychod, podstawa, rok. XM0048_1 takes
        /// the same four values with i_sRok moved to second place.
        /// </summary>
        long XM0046_1(string i_sIdent, string i_sPrzychod, string i_sPodstawa, string i_sRok);
        long XM0046_2(string i_sIdent, string i_sPrzychod, string i_sPodstawa, string i_sRok);
        /// <summary>
        /// XM0046_3 and XM0046_4 share this ident-then-rok pair, as do XM0062_1 and XM0062_2.
        /// </summary>
        long XM0046_3(string i_sIdent, string i_sRok);
        long XM0046_4(string i_sIdent, string i_sRok);
        long XM0048_1(string i_sIdent, string i_sRok, string i_sPrzychod, string i_sPodstawa);
        /// <summary>
        /// XM0049_1 and XM0049_2 share rok, przychod, numer; XM0049_3 and XM0049_4 append an
        /// optional fourth value.
        /// </summary>
        long XM0049_1(string i_sRok, string i_sPrzychod, string i_sNumer);
        long XM0049_2(string i_sRok, string i_sPrzychod, string i_sNumer);
        /// <summary>
        /// Eleven strings; XM0046_5 and XM0046_6 use the same order. From i_sDochod onward the
        /// values follow XM0070_1's order, but here the identifier leads and i_sPrzychod and
        /// i_sPodstawa sit between i_sRok and i_sDochod.
        /// </summary>
        long XM0061_1(string i_sIdent, string i_sRok, string i_sPrzychod, string i_sPodstawa,
            string i_sDochod, string i_sPrzychodKP, string i_sDochodKP, string i_sPrzychodR, string i_sDochodR, string i_sPrzychodO, string i_sDochodO);
        long XM0062_1(string i_sIdent, string i_sRok);
        long XM0062_2(string i_sIdent, string i_sRok);

        #region XA0023

        /// <summary>
        /// Takes two dates, with i_sDatawyrej before i_sDatarozw.
        /// </summary>
        long XA0023_1(string i_sDatawyrej, string i_sDatarozw);
        #endregion

        #region XM0043
        long XM0043_1(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1, string i_sDataVIII2, string i_sDataVIII4, string i_sDataVIII6, string i_sDataIX1);
        long XM0043_2(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1);
        long XM0043_3(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1, string i_sDataVIII2, string i_sDataVIII4, string i_sDataVIII6, string i_sDataIX1);
        long XM0043_4(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1);
        #endregion

        #region A

        /// <summary>
        /// XA0017_1, XA0021_1 and XA0022_1 take the same single i_sPierwszorazowe.
        /// </summary>
        long XA0017_1(string i_sPierwszorazowe);
        /// <summary>
        /// The first five values follow XA0002_1 without its leading i_sKodPrzyczyny; the sixth is
        /// i_sPierwszorazowy.
        /// </summary>
        long XA0019_1(string i_sDataRozw, string i_sKodWygas, string i_sKodPodstawy, string i_sPodstawaPrawn, string i_sStrona, string i_sPierwszorazowy);
        long XA0021_1(string i_sPierwszorazowe);
        long XA0022_1(string i_sPierwszorazowe);
        /// <summary>
        /// Takes a flag, the code, then the date; XM0084_10 uses the same order.
        /// </summary>
        long XA0024_1(string i_sWyrejestrowanie, string i_sKodTyt, string i_sDataWyrej);
        /// <summary>
        /// XA0025_1 and XA0026_1 each take a single flag.
        /// </summary>
        long XA0025_1(string i_sZgloszenie);
        long XA0026_1(string i_sOdwolanie);
        #endregion

        #region B
        long XM0060_1(string i_sRok);
        /// <summary>
        /// i_sIdentOkres comes first and the code second, followed by the four bases in the
        /// GB0054_1 order.
        /// </summary>
        long XM0054_1(string i_sIdentOkres, string i_sKodTyt,
            string i_sPodstawaEm, string i_sPodstChor, string i_sPodstWyp, string i_sPodstZdr);

        /// <summary>
        /// XM0058_1 and XM0057_1 share this list: rok, przychod, podstawa, numer. XM0057_1's second
        /// parameter is spelled i_sPRzychod.
        /// </summary>
        long XM0058_1(string i_sRok, string i_sPrzychod, string i_sPodstawa, string i_sNumer);
        long XM0057_1(string i_sRok, string i_sPRzychod, string i_sPodstawa, string i_sNumer);
        long XP0138_3(string i_skodPracyWszczWar);
        long XA0003_2(string i_sDataRozw, string i_sKodWygas, string i_sKodPodst,  string i_sStrona);
        /// <summary>
        /// Nine strings: i_sRok, i_sDochod, three Przychod and Dochod pairs for KP, R and O, then
        /// i_sNumer last.
        /// </summary>
        long XM0070_1(string i_sRok, string i_sDochod, string i_sPrzychodKP, string i_sDochodKP, string i_sPrzychodR, string i_sDochodR,string i_sPrzychodO, string i_sDochodO ,string i_sNumer);
        /// <summary>
        /// XM0071_1 and XM0071_2 each take one such pair (KP or R) between i_sRok and i_sNumer.
        /// </summary>
        long XM0071_1(string i_sRok, string i_sPrzychodKP, string i_sDochodKP,string i_sNumer);
        long XM0071_2(string i_sRok, string i_sPrzychodR, string i_sDochodR,string i_sNumer);
        long XM0046_5(string i_sIdentyfikator, string i_sRok, string i_sPrzychod, string i_sPodstawa,
            string i_sDochod, string i_sPrzychodKP, string i_sDochodKP, string i_sPrzychodR, string i_sDochodR, string i_sPrzychodO, string i_sDochodO);
        long XM0046_6(string i_sIdentyfikator, string i_sRok, string i_sPrzychod, string i_sPodstawa,
            string i_sDochod, string i_sPrzychodKP, string i_sDochodKP, string i_sPrzychodR, string i_sDochodR, string i_sPrzychodO, string i_sDochodO);
        /// <summary>
        /// i_sLiczbaDniDzial is optional with "" as its default, so a C# caller can omit it.
        /// XM0049_4 declares the same optional parameter.
        /// </summary>
        long XM0049_3(string i_sRok, string i_sPrzychod, string i_sNumer, string i_sLiczbaDniDzial = "");
        long XM0049_4(string i_sRok, string i_sPrzychod, string i_sNumer, string i_sLiczbaDniDzial = "");
        /// <summary>
        /// Same as XM0057_1, but with i_sDochod in the second slot.
        /// </summary>
        long XM0057_2(string i_sRok, string i_sDochod, string i_sPodstawa, string i_sNumer);
        /// <summary>
        /// XM0072_1 and XM0072_2 list four Dochod or Przychod values in the order plain, KP, R, O,
        /// between i_sRok and i_sNumer.
        /// </summary>
        long XM0072_1(string i_sRok, string i_sDochod,string i_sDochodKP, string i_sDochodR, string i_sDochodO ,string i_sNumer);
        long XM0072_2(string i_sRok, string i_sPrzychod,string i_sPrzychodKP, string i_sPrzychodR, string i_sPrzychodO,string i_sNumer);
        /// <summary>
        /// XM0062_3 and XM0046_7 put i_sNumer first and i_sRok second, as XM0085_1 does. The
        /// XM0049, XM0057, XM0058 and XM0070 to XM0072 members put the number last instead.
        /// </summary>
        long XM0062_3(string i_sNumer, string i_sRok);
        long XM0046_7(string i_sNumer, string i_sRok);
        /// <summary>
        /// i_sDochod comes before i_sPrzychod here.
        /// </summary>
        long XM0073_1(string i_sDochod, string i_sPrzychod);
        #endregion

        #region C
        long XH0005_1(string i_sOkres, string i_sKwota);
        /// <summary>
        /// The three zasilek amounts come in the order rodzinnego, wychowawczego, pielegnacyjnego,
        /// the same order XH0004_1 uses; XU0027_1 and XM0081_2 use rodzinny, pieleg, wychow
        /// instead.
        /// </summary>
        long XP0220_3(string i_sIdentyfikator___okres, string i_sKwota_wyplaconego_zasilku_rodzinnego, string i_sKwota_wyplaconego_zasilku_wychowawczego, string i_sKwota_wyplaconego_zasilku_pielegnacyjnego, string i_sLaczna_kwota_wyplaconych_zasilkow);
        /// <summary>
        /// Forty-two strings: okres and numer, four Zasilek values, four bases, then the Ubezp,
        /// Platnik, BP, PFRON and FK blocks, with PFRON lacking Z. After FK come
        /// i_sKwotaObciazenia, i_sPPK and i_sLaczkaKwSkladek, so PPK comes before the total here,
        /// unlike XU0027_1, where the total precedes PPK. The five Forma flags come last.
        /// </summary>
        long XH0004_1(string i_sOkres, string i_sNumer, string i_sZasilekRodzinny, string i_sZasilekWychow, string i_sZasilekPieleg, string i_sLacznaZasilkow,
            string i_sPodstEm, string i_sPodstCh, string i_sPodstW, string i_sPodstZ,
            string i_sE_Ubezp, string i_sR_Ubezp, string i_sCH_Ubezp, string i_sW_Ubezp, string i_sZ_Ubezp,
            string i_sE_Platnik, string i_sR_Platnik, string i_sCH_Platnik, string i_sW_Platnik, string i_sZ_Platnik,
            string i_sE_BP, string i_sR_BP, string i_sCH_BP, string i_sW_BP, string i_sZ_BP,
            string i_sE_PFRON, string i_sR_PFRON, string i_sCH_PFRON, string i_sW_PFRON,
            string i_sE_FK, string i_sR_FK, string i_sCH_FK, string i_sW_FK, string i_sZ_FK,
            string i_sKwotaObciazenia, string i_sPPK, string i_sLaczkaKwSkladek,
            string i_sFormaSkala, string i_sFormaLiniowa, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezFormy);
        #endregion

        #region D
        long XH0002_2(string i_sDataRozwiazania);
        

        /// <summary>
        /// Uses the same positions as XU0121_1; here the fourth parameter is named
        /// Identyfikator_numer, without the i_s prefix.
        /// </summary>
        long XS0001_1(string i_sKod_tytulu, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci,
            string Identyfikator_numer, string i_sIdentyfikator_okres, string i_sPodstawa_wymiaru_skladki_zdrowotnej);
        /// <summary>
        /// Eight strings: okres, five Forma flags, i_sPodstawaBezFormy, and i_sKodTyt last.
        /// XM0117_2 shares the first seven, naming the base i_sPodstawa.
        /// </summary>
        long XS0001_2(string i_sIdentyfikator_okres, 
            string i_sFormaWgSkali, string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy, string i_sPodstawaBezFormy, string i_sKodTyt
            );
        #endregion

        #region E

        /// <summary>
        /// Takes the insurance code, then i_sKodZawodu, then the flag.
        /// </summary>
        long XP0168_3(string i_sKodTytUb, string i_sKodZawodu, string i_sZgloszenie);

        long XP0167_1(string i_sKod_wykonywanego_zawodu, string i_sData_wypelnienia);
        long XM0059_2(string i_sRok, string i_sPodstawa);
        long XM0085_1(string i_sNumer, string i_sRok);
        /// <summary>
        /// XM0080_1, XM0081_1 and XM0082_1 share this list: code, identifier, month, year. XM0080_2
        /// below takes 65 strings: it opens with these four, then i_sData_wypeln and
        /// i_sPrawo_em_rent, and has only three bases (Ch, W, Z). From the tenth to the sixty-fifth
        /// position its order matches XU0027_3.
        /// </summary>
        long XM0080_1(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok);

        /* Weryfikacja deklaracji rozliczenia zbiorczego */
        long XM0080_2(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok,string i_sData_wypeln, string i_sPrawo_em_rent, string i_sPodst_Ch, string i_sPodst_W, 
                                  string i_sPodst_Z, string i_sE_Ubezp, string i_sR_Ubezp, string i_sCH_Ubezp, string i_sW_Ubezp, string i_sZ_Ubezp, string i_sE_Platnik, string i_sR_Platnik, 
                                  string i_sCH_Platnik, string i_sW_Platnik, string i_sZ_Platnik, string i_sE_BP, string i_sR_BP, string i_sCH_BP, string i_sW_BP, string i_sZ_BP, string i_sE_PFRON, 
                                  string i_sR_PFRON, string i_sCH_PFRON,string i_sW_PFRON, string i_sE_FK,  string i_sR_FK,  string i_sCH_FK,  string i_sW_FK, string i_sZ_FK, 
                                  string i_sSw_z_chorobow, string i_sWyn_z_chorobow, string i_sSw_z_wypadkow, string i_sSw_z_bp, string i_sSkl_FP, string i_sSkl_FGSP, string i_sSkl_FEP,
                                  string i_sE_SumySkl, string i_sR_SumySkl, string i_sCH_SumySkl, string i_sW_SumySkl, string i_sEiR_SumySkl, string i_sSuma_EiR_ub, string i_sSuma_EiR_pl,
                                  string i_sSuma_EiR_BP, string i_sSuma_EiR_PFRON, string i_sSuma_EiR_FK, string i_sCHiW_SumySkl, string i_sSuma_CHiW_ub, string i_sSuma_CHiW_pl, string i_sSuma_CHiW_BP, 
                                  string i_sSuma_CHiW_PFRON, string i_sSuma_CHiW_FK, string i_sKwota_skladek_spol, string i_sLaczna_kw_do_potr, string i_sKwota_do_zwrotu, string i_sKwota_do_zapl, 
                                  string i_sKwota_skladek_zdrow, string i_sKwota_wynag_zdrow, string i_sKwota_do_zapl_zdr, string i_sKwota_FPiFGSP, string i_sInfo_o_przekrocz);

        /// <summary>
        /// XM0081_2 below takes 41 strings: the four values here, the date, four bases, the five
        /// contributor blocks with PFRON lacking Z, four Zasilek values, i_sKwota_obciazenia and
        /// i_sLaczna_kwota_skl. It ends with i_sInf_o_przekroczeniu before i_sPPK.
        /// </summary>
        long XM0081_1(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok);

        /* Weryfikacja deklaracji zasiłków i świadczeń zbiorczej */
        long XM0081_2(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok, string i_sData_wypelnienia, string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W,
                    string i_sPodst_Z, string i_sE_Ubezp, string i_sR_Ubezp, string i_sCH_Ubezp, string i_sW_Ubezp, string i_sZ_Ubezp, string i_sE_Platnik, string i_sR_Platnik,
                    string i_sCH_Platnik, string i_sW_Platnik, string i_sZ_Platnik, string i_sE_BP, string i_sR_BP, string i_sCH_BP, string i_sW_BP, string i_sZ_BP, string i_sE_PFRON,
                    string i_sR_PFRON, string i_sCH_PFRON, string i_sW_PFRON, string i_sE_FK, string i_sR_FK, string i_sCH_FK, string i_sW_FK, string i_sZ_FK, string i_sZasilek_rodzinny,
                    string i_sZasilek_pieleg, string i_sZasilek_wychow, string i_sLaczna_zasilkow, string i_sKwota_obciazenia, string i_sLaczna_kwota_skl, string i_sInf_o_przekroczeniu, string i_sPPK);

        long XM0082_1(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok);

        long XM0082_2(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok,
            string i_sLiczbaDniZasil, string i_sKwota, string i_sDataWypel);
        /// <summary>
        /// XM0084_2 below takes the first three and the last two values of this nine-string list.
        /// </summary>
        long XM0084_1(string i_sKodTyt, string i_sData_VI01, string i_sDataVII01, string i_sDataVIII02,
            string i_sDataVIII04, string i_sDataVIII06, string i_sDataIX01, string i_sZgloszenie, string i_sDataWypel);

        /* Weryfikacja zgłoszenia i wyrejestrowania pracodawcy */
        long XM0084_2(string i_sKodTyt, string i_sData_VI01, string i_sDataVII01,
            string i_sZgloszenie, string i_sDataWypel);
        /// <summary>
        /// XM0083_1 and XM0083_2 share this list: numer, rok, podstawa.
        /// </summary>
        long XM0083_1(string i_sNumer, string i_sRok, string i_sPodstawa);
        /// <summary>
        /// Nine strings. XM0124_1 and XM0133_1 are this list with the insurance code inserted
        /// second.
        /// </summary>
        long XM0101_1(string i_sIdentyfikatorOkres,string i_sRozliczenieRok, string i_sZmianaStyczen, string i_sZmianaLipic, string i_sFormaSkala,
                              string i_sFormaLiniowy, string i_sFormaRycz, string i_sLacznaKwotaDoDoplaty, string i_sLacznaKwotaDoZwrotu);
        
        /// <summary>
        /// Takes the okres identifier and five Forma flags. XM0103_1 appends i_sKodTyt to this
        /// list, and XM0117_2 appends i_sPodstawa.
        /// </summary>
        long XM0101_2(string i_sIdentyfikatorOkres, string i_sFormaWgSkali,
             string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt,
             string i_sBezFormy
            );

        /// <summary>
        /// Forty-three strings, with i_sKodTyt third, between i_sFormaWgSkali and i_sFormaLiniowy,
        /// rather than first as in XU0027_1. These are followed by four bases, the contributor
        /// blocks with PFRON lacking Z, four Zasilek values, i_Kwota_obciazenia,
        /// i_laczna_kwota_skl, i_PPK and i_sRozliczenie_rok. XM0102_3 and XM0102_5 share this list,
        /// and XM0120_1 is the same list without the final year.
        /// </summary>
        long XM0102_1(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
                   string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy,
                   string i_Podst_EmRent, string i_Podst_Ch, string i_Podst_W, string i_Podst_Z,
                   string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
                   string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik,
                   string i_E_BP, string i_R_BP, string i_CH_BP, string i_W_BP, string i_Z_BP,
                   string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
                   string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK,
                   string i_Zasilek_rodzinny, string i_Zasilek_pieleg, string i_Zasilek_wychow, string i_Laczna_zasilkow,
                   string i_Kwota_obciazenia, string i_laczna_kwota_skl, string i_PPK, string i_sRozliczenie_rok);

        /// <summary>
        /// Sixty-eight strings: the same first thirty-five as XM0102_1, then four Sw and Wyn
        /// values, three Skl, the Sumy and Suma blocks, seven amounts from i_Kwota_skladek_spol to
        /// i_Kwota_do_zapl_zdr, i_Kwota_FPiFGSP, i_sInfo_o_przekrocz and i_sRozliczenie_rok.
        /// XM0102_4 and XM0102_6 share this list. Most of these parameters use the i_ prefix
        /// without the s letter.
        /// </summary>
        long XM0102_2(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
                   string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy,
                   string i_Podst_EmRent, string i_Podst_Ch, string i_Podst_W, string i_Podst_Z,
                   string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
                   string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik,
                   string i_E_BP, string i_R_BP, string i_CH_BP, string i_W_BP, string i_Z_BP,
                   string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
                   string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK,
                   string i_Sw_z_chorobow, string i_Wyn_z_chorobow, string i_Sw_z_wypadkow, string i_Sw_z_bp,
                   string i_Skl_FP, string i_Skl_FGSP, string i_Skl_FEP,
                   string i_E_SumySkl, string i_R_SumySkl, string i_CH_SumySkl, string i_W_SumySkl, string i_EiR_SumySkl,
                   string i_Suma_EiR_ub, string i_Suma_EiR_pl, string i_Suma_EiR_BP, string i_Suma_EiR_PFRON, string i_Suma_EiR_FK,
                   string i_CHiW_SumySkl,
                   string i_Suma_CHiW_ub, string i_Suma_CHiW_pl, string i_Suma_CHiW_BP, string i_Suma_CHiW_PFRON, string i_Suma_CHiW_FK,
                   string i_Kwota_skladek_spol, string i_laczna_kw_do_potr, string i_Kwota_do_zwrotu, string i_Kwota_do_zapl,
                   string i_Kwota_skladek_zdrow, string i_Kwota_wynag_zdrow, string i_Kwota_do_zapl_zdr,
                   string i_Kwota_FPiFGSP, string i_sInfo_o_przekrocz, string i_sRozliczenie_rok);

        long XM0102_3(
            string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy,
            string i_Podst_EmRent, string i_Podst_Ch, string i_Podst_W, string i_Podst_Z,
            string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
            string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik,
            string i_E_BP, string i_R_BP, string i_CH_BP, string i_W_BP, string i_Z_BP,
            string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
            string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK,
            string i_Zasilek_rodzinny, string i_Zasilek_pieleg, string i_Zasilek_wychow, string i_Laczna_zasilkow,
            string i_Kwota_obciazenia, string i_laczna_kwota_skl, string i_PPK, string i_sRozliczenie_rok
            );

        long XM0102_4(
            string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy,
            string i_Podst_EmRent, string i_Podst_Ch, string i_Podst_W, string i_Podst_Z,
            string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
            string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik,
            string i_E_BP, string i_R_BP, string i_CH_BP, string i_W_BP, string i_Z_BP,
            string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
            string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK,
           string i_Sw_z_chorobow, string i_Wyn_z_chorobow, string i_Sw_z_wypadkow, string i_Sw_z_bp,
           string i_Skl_FP, string i_Skl_FGSP, string i_Skl_FEP,
           string i_E_SumySkl, string i_R_SumySkl, string i_CH_SumySkl, string i_W_SumySkl, string i_EiR_SumySkl,
           string i_Suma_EiR_ub, string i_Suma_EiR_pl, string i_Suma_EiR_BP, string i_Suma_EiR_PFRON, string i_Suma_EiR_FK,
           string i_CHiW_SumySkl,
           string i_Suma_CHiW_ub, string i_Suma_CHiW_pl, string i_Suma_CHiW_BP, string i_Suma_CHiW_PFRON, string i_Suma_CHiW_FK,
           string i_Kwota_skladek_spol, string i_laczna_kw_do_potr, string i_Kwota_do_zwrotu, string i_Kwota_do_zapl,
           string i_Kwota_skladek_zdrow, string i_Kwota_wynag_zdrow, string i_Kwota_do_zapl_zdr,
           string i_Kwota_FPiFGSP, string i_sInfo_o_przekrocz, string i_sRozliczenie_rok
            );

        long XM0102_5(
            string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy,
            string i_Podst_EmRent, string i_Podst_Ch, string i_Podst_W, string i_Podst_Z,
            string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
            string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik,
            string i_E_BP, string i_R_BP, string i_CH_BP, string i_W_BP, string i_Z_BP,
            string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
            string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK,
            string i_Zasilek_rodzinny, string i_Zasilek_pieleg, string i_Zasilek_wychow, string i_Laczna_zasilkow,
            string i_Kwota_obciazenia, string i_laczna_kwota_skl, string i_PPK, string i_sRozliczenie_rok
            );

        long XM0102_6(
            string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy,
            string i_Podst_EmRent, string i_Podst_Ch, string i_Podst_W, string i_Podst_Z,
            string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
            string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik,
            string i_E_BP, string i_R_BP, string i_CH_BP, string i_W_BP, string i_Z_BP,
            string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
            string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK,
            string i_Sw_z_chorobow, string i_Wyn_z_chorobow, string i_Sw_z_wypadkow, string i_Sw_z_bp,
            string i_Skl_FP, string i_Skl_FGSP, string i_Skl_FEP,
            string i_E_SumySkl, string i_R_SumySkl, string i_CH_SumySkl, string i_W_SumySkl, string i_EiR_SumySkl,
            string i_Suma_EiR_ub, string i_Suma_EiR_pl, string i_Suma_EiR_BP, string i_Suma_EiR_PFRON, string i_Suma_EiR_FK,
            string i_CHiW_SumySkl,
            string i_Suma_CHiW_ub, string i_Suma_CHiW_pl, string i_Suma_CHiW_BP, string i_Suma_CHiW_PFRON, string i_Suma_CHiW_FK,
            string i_Kwota_skladek_spol, string i_laczna_kw_do_potr, string i_Kwota_do_zwrotu, string i_Kwota_do_zapl,
            string i_Kwota_skladek_zdrow, string i_Kwota_wynag_zdrow, string i_Kwota_do_zapl_zdr,
            string i_Kwota_FPiFGSP, string i_sInfo_o_przekrocz, string i_sRozliczenie_rok
            );
        long XM0103_1(string i_sIdentyfikatorOkres, string i_sFormaWgSkali,
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt,
            string i_sBezformy, string i_sKodTyt);
        /// <summary>
        /// Takes the okres identifier, the Karta flag, then the code.
        /// </summary>
        long XM0103_2(string i_sIdentyfikatorOkres, string i_sFormaKarta, string i_sKodTyt);

        /// <summary>
        /// XM0104_1 and XM0104_3 share this list: forma, kwota, okres. XM0104_2 takes the podstawa
        /// in the middle slot, while XM0114_1 puts the okres identifier first.
        /// </summary>
        long XM0104_1(string i_sFormaOpodatkowania, string i_sKwotaDochodow, string i_sIdentyfikatorOkres);
        long XM0104_2(string i_sFormaOpodatkowania,string i_sPodstawa_wymiaru_skladki, string i_sIdentyfikatorOkres);
        long XM0104_3(string i_sFormaOpodatkowania, string i_sKwotaDochodow, string i_sIdentyfikatorOkres);
        /// <summary>
        /// XM0110_1 to XM0110_4 and XM0110_6 share this forma-then-pole pair, as do XM0110_11 to
        /// XM0110_13 under the name i_sFormaOpodat.
        /// </summary>
        long XM0110_1(string i_sFormaOpodatkowania, string i_sPole);
        long XM0110_2(string i_sFormaOpodatkowania, string i_sPole);
        long XM0110_3(string i_sFormaOpodatkowania, string i_sPole);
        long XM0110_4(string i_sFormaOpodatkowania, string i_sPole);
        long XM0110_6(string i_sFormaOpodatkowania, string i_sPole);
        /// <summary>
        /// The okres identifier comes first and the forma second, the reverse of XM0110_1.
        /// </summary>
        long WD0019_32(string i_sIdentyfikatorOkres, string i_sFormaOpodatkowania);
        /// <summary>
        /// XM0105_1 and XM0106_1 share this list: forma, kwota, okres, i_sPodstZdr. XM0107_1 drops
        /// the kwota.
        /// </summary>
        long XM0105_1(string i_sFormaOpodatkowania, string i_sKwotaDochodu, string i_sIdentyfikatorOkres, string i_sPodstZdr);
        long XM0106_1(string i_sFormaOpodatkowania, string i_sKwotaDochodu, string i_sIdentyfikatorOkres, string i_sPodstZdr);
        long XM0107_1(string i_sFormaOpodatkowania, string i_sIdentyfikatorOkres, string i_sPodstZdr);
        /// <summary>
        /// Six strings. XM0108_2 and XM0108_3 drop the final date, XM0108_4 keeps all six and
        /// appends i_sIdentyfikator_numer, and XM0110_5 shares the first four.
        /// </summary>
        long XM0108_1(string i_sFormaOpodatkowania, string i_sSumaPrzychodow, string i_sDeklaracja, string i_sKwotaPrzychodow,
            string i_sIdentyfikator_okres, string i_sData_wypelnienia);
        long XM0109_1(string i_sSumaPrzychodow, string i_sKwotaPrzychodow);
        long XM0110_5(string i_sFormaOpodatkowania, string i_sSumaPrzychodow, string i_sDeklaracja, string i_sKwotaPrzychodow
            ,string i_sKwotaDochodu);

        long XM0117_1(string i_sIdentyfikatorOkres, string i_sBezformy, string i_sPodstZdr);
        long XM0117_2(string i_sIdentyfikatorOkres, string i_sFormaWgSkali,
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt,
            string i_sBezformy, string i_sPodstawa);
        long XM0118_1(string i_sFormaOpodatkowania, string i_sIdentyfikatorOkres, string i_sZ_Platnik);
        /// <summary>
        /// Nine strings, with i_sDeklracja fourth, ahead of the two przychod values. XM0116_1 and
        /// its siblings place i_sSumaPrzych before i_sDeklracja.
        /// </summary>
        long XM0119_1(string i_sIdentNumer, string i_sIdentOkres, string i_sFormaOp, string i_sDeklracja,
            string i_sKodTyt, string i_sEmRen, string i_sStNiep, string i_sSumaPrzychodow, string i_sKwotaPrzychodow);
        /// <summary>
        /// This is XM0102_1's list without i_sRozliczenie_rok.
        /// </summary>
        long XM0120_1(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt,
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy,
            string i_Podst_EmRent, string i_Podst_Ch, string i_Podst_W, string i_Podst_Z,
            string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp,
            string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik,
            string i_E_BP, string i_R_BP, string i_CH_BP, string i_W_BP, string i_Z_BP,
            string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON,
            string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK,
            string i_Zasilek_rodzinny, string i_Zasilek_pieleg, string i_Zasilek_wychow, string i_Laczna_zasilkow,
            string i_Kwota_obciazenia, string i_laczna_kwota_skl,string i_PPK);
        /// <summary>
        /// XM0116_1, XM0112_1, XM0113_1 and XM0115_1 share this six-string list.
        /// </summary>
        long XM0116_1(string i_sIdentNumer, string i_sIdentOkres, string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych);
        long XM0112_1(string i_sIdentNumer, string i_sIdentOkres, string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych);
        long XM0113_1(string i_sIdentNumer, string i_sIdentOkres, string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych);
        long XM0114_1(string i_sIdentOkres, string i_sForma, string i_sDochod);
        long XM0115_1(string i_sIdentNumer, string i_sIdentOkres, string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych);
        long XM0108_2(string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych, string i_sIdentOkres);
        long XM0108_3(string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych, string i_sIdentOkres);
        long XM0110_11(string i_sFormaOpodat, string i_sPole);
        long XM0110_12(string i_sFormaOpodat, string i_sPole);
        long XM0110_13(string i_sFormaOpodat, string i_sPole);
        /// <summary>
        /// XM0110_15, XM0110_16 and XM0110_17 each take the forma and six numbered Pole values.
        /// XM0110_15 jumps from i_sPole5 to i_sPole7, while the other two run consecutively, from
        /// 13 to 18 and from 20 to 25.
        /// </summary>
        long XM0110_15(string i_sFormaOpodat, string i_sPole5, string i_sPole7, string i_sPole8, string i_sPole9, string i_sPole10, string i_sPole11);
        long XM0110_16(string i_sFormaOpodat, string i_sPole13, string i_sPole14, string i_sPole15, string i_sPole16, string i_sPole17, string i_sPole18);
        long XM0110_17(string i_sFormaOpodat, string i_sPole20, string i_sPole21, string i_sPole22, string i_sPole23, string i_sPole24, string i_sPole25);
        /// <summary>
        /// XM0135_1, XM0128_1 and XM0136_1 take the first three, four and five of these values
        /// respectively, in the same order.
        /// </summary>
        long XM0124_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok,
            string i_sZmiana_styczen, string i_sZmiana_lipic, string i_sForma_skala, string i_sForma_liniowy,
            string i_sForma_ryczalt, string i_sLaczna_kwota_do_doplaty, string i_sLaczna_kwota_do_zwrotu);
        long XM0133_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok,
            string i_sZmiana_styczen, string i_sZmiana_lipic, string i_sForma_skala, string i_sForma_liniowy,
            string i_sForma_ryczalt, string i_sLaczna_kwota_do_doplaty, string i_sLaczna_kwota_do_zwrotu);
        long XM0135_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok);
        long XM0125_1(string i_sIdentyfikator_okres, string i_sKwota_do_doplaty, string i_sKwota_do_zwrotu);
        /// <summary>
        /// XM0161_1 inserts the insurance code before the rok value.
        /// </summary>
        long XM0160_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sRozliczenieRok);
        long XM0161_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenieRok);
        /// <summary>
        /// XM0129_1 and _2, XM0130_1 and _2, and XM0131_1 and _2 each form a pair with a shared
        /// signature. The three pairs differ only in whether the last value is the skala, liniowy
        /// or ryczalt flag.
        /// </summary>
        long XM0129_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_skala);
        long XM0129_2(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_skala);
        long XM0130_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_liniowy);
        long XM0130_2(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_liniowy);
        long XM0131_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_ryczalt);
        long XM0131_2(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_ryczalt);
        long XM0128_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczen);
        /// <summary>
        /// Fourteen strings: XM0124_1's list with i_sIdentyfikator_numer prepended and
        /// i_sData_wypelnienia, i_sKod_emre and i_sSt_niep appended. XM0156_1 shares this list.
        /// </summary>
        long XM0158_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok,
                  string i_sZmiana_styczen, string i_sZmiana_lipiec, string i_sForma_skala, string i_sForma_liniowy,
                  string i_sForma_ryczalt, string i_sLaczna_kwota_do_doplaty, string i_sLaczna_kwota_do_zwrotu, string i_sData_wypelnienia,
                  string i_sKod_emre, string i_sSt_niep);
        /// <summary>
        /// Thirty-three strings. After the six leading values come three blocks: skala with Forma,
        /// Dochod, Podatek, Podstawa, Skladka, Suma, Doplata and Zwrot; liniowy with the same minus
        /// Podatek; and ryczalt like liniowy but with Przychod in place of Dochod. These are
        /// followed by two Laczna totals, the date, i_sKod_emre and i_sSt_niep. XM0157_1 shares
        /// this list.
        /// </summary>
        long XM0159_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok,
                  string i_sZmiana_styczen, string i_sZmiana_lipiec, string i_sForma_skala, string i_sDochod_skala, string i_sPodatek_skala,
                  string i_sPodstawa_skala, string i_sSkladka_skala, string i_sSuma_skala, string i_sDoplata_skala, string i_sZwrot_skala,
                  string i_sForma_liniowy, string i_sDochod_liniowy, string i_sPodstawa_liniowy, string i_sSkladka_liniowy, string i_sSuma_liniowy,
                  string i_sDoplata_liniowy, string i_sZwrot_liniowy, string i_sForma_ryczalt, string i_sPrzychod_ryczalt, string i_sPodstawa_ryczalt,
                  string i_sSkladka_ryczalt, string i_sSuma_ryczalt, string i_sDoplata_ryczalt, string i_sZwrot_ryczalt, string i_sLaczna_kwota_do_doplaty,
                  string i_sLaczna_kwota_do_zwrotu, string i_sData_wypelnienia, string i_sKod_emre, string i_sSt_niep);
        /// <summary>
        /// XM0122_1, XM0122_2 and XM0122_3 keep the okres and styczen values but replace lipiec
        /// with the skala, ryczalt or liniowy flag.
        /// </summary>
        long XM0121_1(string i_sIdentyfikator_okres, string i_sZmiana_styczen, string i_sZmiana_lipiec);
        long XM0122_1(string i_sIdentyfikator_okres, string i_sZmiana_styczen, string i_sForma_skala);
        long XM0123_1(string i_sIdentyfikator_okres, string i_sZmiana_lipiec, string i_sForma_skala, string i_sForma_ryczalt);
        /// <summary>
        /// XM0126_1 and XM0127_1 both take okres and rok, followed by lipiec for XM0126_1 and
        /// styczen for XM0127_1.
        /// </summary>
        long XM0126_1(string i_sIdentyfikator_okres, string i_sRozliczenie_rok, string i_sZmiana_lipiec);
        long XM0127_1(string i_sIdentyfikator_okres, string i_sRozliczenie_rok, string i_sZmiana_styczen);
        long XM0122_2(string i_sIdentyfikator_okres, string i_sZmiana_styczen, string i_sForma_ryczalt);
        /// <summary>
        /// XM0140_1 and XM0141_1 share this list, with the insurance code last.
        /// </summary>
        long XM0140_1(string i_sIdentyfikator_okres, string i_sForma_ryczalt, string i_sSuma_przychodow, string i_sDeklaracja,
                              string i_sKwota_przychodow, string i_sKod_tyt_ub);
        long XM0141_1(string i_sIdentyfikator_okres, string i_sForma_ryczalt, string i_sSuma_przychodow, string i_sDeklaracja,
                              string i_sKwota_przychodow, string i_sKod_tyt_ub);
        /// <summary>
        /// XM0138_1 and XM0139_1 share nine strings. i_sZmiana_lipiec comes last, after i_sPodatek,
        /// separated from i_sZmiana_styczen.
        /// </summary>
        long XM0138_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sPrawoEmRent, string i_sStNiep,
                      string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sForma_skala, string i_sPodatek, string i_sZmiana_lipiec);
        long XM0139_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sPrawoEmRent, string i_sStNiep,
                      string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sForma_skala, string i_sPodatek, string i_sZmiana_lipiec);
        long XM0156_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok,
                  string i_sZmiana_styczen, string i_sZmiana_lipiec, string i_sForma_skala, string i_sForma_liniowy,
                  string i_sForma_ryczalt, string i_sLaczna_kwota_do_doplaty, string i_sLaczna_kwota_do_zwrotu, string i_sData_wypelnienia,
                  string i_sKod_emre, string i_sSt_niep);
        long XM0157_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok,
                  string i_sZmiana_styczen, string i_sZmiana_lipiec, string i_sForma_skala, string i_sDochod_skala, string i_sPodatek_skala,
                  string i_sPodstawa_skala, string i_sSkladka_skala, string i_sSuma_skala, string i_sDoplata_skala, string i_sZwrot_skala,
                  string i_sForma_liniowy, string i_sDochod_liniowy, string i_sPodstawa_liniowy, string i_sSkladka_liniowy, string i_sSuma_liniowy,
                  string i_sDoplata_liniowy, string i_sZwrot_liniowy, string i_sForma_ryczalt, string i_sPrzychod_ryczalt, string i_sPodstawa_ryczalt,
                  string i_sSkladka_ryczalt, string i_sSuma_ryczalt, string i_sDoplata_ryczalt, string i_sZwrot_ryczalt, string i_sLaczna_kwota_do_doplaty,
                  string i_sLaczna_kwota_do_zwrotu, string i_sData_wypelnienia, string i_sKod_emre, string i_sSt_niep);
       /// <summary>
       /// Has the same shape as XM0136_1, but its fourth parameter is spelled i_sZmiana_styczeń
       /// with a non-ASCII letter. A caller using named arguments, including a late-bound COM
       /// caller, must match that exact spelling.
       /// </summary>
       long XM0137_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczeń, string i_sZmiana_lipic);
        long XM0136_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sZmiana_lipic);
        long XM0150_1(string i_sZgloszenie, string i_sKod_tyt_ub);
        /// <summary>
        /// XM0155_1 takes the ryczalt flag, while XM0155_2 takes the skala and liniowy flags; both
        /// end with the date.
        /// </summary>
        long XM0155_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sForma_ryczalt,
                  string i_sData_wypelnienia);
        long XM0155_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sForma_wg_skali,
                  string i_sForma_liniowy, string i_sData_wypelnienia);
        long XM0149_1(string i_sKod_tyt_ub, string i_sKod_emre, string i_sKodStniep, string i_sData_wyrej, string i_sData_wypelnienia);
        /// <summary>
        /// XM0154_1 and XM0154_2 share fifteen strings: the identifiers, the code, i_sKod_emre,
        /// i_sKod_stniep, five Forma flags, the date, then the four bases.
        /// </summary>
        long XM0154_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep,
                          string i_sForma_wg_skali, string i_sForma_liniowy, string i_sForma_karta, string i_sForma_ryczalt, string i_sBez_formy,
                          string i_sData_wypelnienia, string i_sPodstawa_emre, string i_sPodstawa_chor, string i_sPodstawa_wyp,
                          string i_sPodstawa_zdr);
        long XM0154_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep,
                         string i_sForma_wg_skali, string i_sForma_liniowy, string i_sForma_karta, string i_sForma_ryczalt, string i_sBez_formy,
                         string i_sData_wypelnienia, string i_sPodstawa_emre, string i_sPodstawa_chor, string i_sPodstawa_wyp,
                         string i_sPodstawa_zdr);
        long XM0122_3(string i_sIdentyfikator_okres, string i_sZmiana_styczen, string i_sForma_liniowy);
        /// <summary>
        /// i_sZgloszenie comes first and the code second, followed by six dates.
        /// </summary>
        long XM0151_1(string i_sZgloszenie, string i_sKod_tyt_ub, string i_sData1, string i_sData2, string i_sData3, string i_sData4, string i_sData5, string i_sData6);
        /// <summary>
        /// XM0145_1, XM0142_1 and XM0142_2 share these twelve strings. XM0145_2 keeps them and
        /// appends four bases.
        /// </summary>
        long XM0145_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_ryczalt,
            string i_sSuma_przychodow, string i_sDeklaracja, string i_sKwota_przychodow, string i_sPodstawa_ryczalt, string i_sSkladka_ryczalt, string i_sData_wypelnienia);
        /// <summary>
        /// XM0146_1, XM0143_1 and XM0143_2 share these ten strings. XM0147_1, XM0144_1 and XM0144_2
        /// have the same shape with the liniowy values.
        /// </summary>
        long XM0146_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_skala,
            string i_sKwota_dochodu, string i_sPodstawa_skala, string i_sSkladka_skala, string i_sData_wypelnienia);
        long XM0147_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_liniowy,
            string i_sKwota_dochodu, string i_sPodstawa_liniowy, string i_sSkladka_liniowy, string i_sData_wypelnienia);
        long XM0108_4(string i_sForma_ryczalt, string i_sSuma_przychodow, string i_sDeklaracja_oplacania, string i_sKwota_przychodow, string i_sIdentyfikator_okres, string i_sData_wypelnienia, string i_sIdentyfikator_numer);
        
        long XM0142_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_ryczalt,
            string i_sSuma_przychodow, string i_sDeklaracja, string i_sKwota_przychodow, string i_sPodstawa_ryczalt, string i_sSkladka_ryczalt, string i_sData_wypelnienia);
        long XM0142_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_ryczalt,
            string i_sSuma_przychodow, string i_sDeklaracja, string i_sKwota_przychodow, string i_sPodstawa_ryczalt, string i_sSkladka_ryczalt, string i_sData_wypelnienia);
        long XM0143_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_skala,
            string i_sKwota_dochodu, string i_sPodstawa_skala, string i_sSkladka_skala, string i_sData_wypelnienia);
        long XM0143_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_skala,
            string i_sKwota_dochodu, string i_sPodstawa_skala, string i_sSkladka_skala, string i_sData_wypelnienia);
        long XM0144_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_liniowy,
            string i_sKwota_dochodu, string i_sPodstawa_liniowy, string i_sSkladka_liniowy, string i_sData_wypelnienia);
        long XM0144_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_liniowy,
            string i_sKwota_dochodu, string i_sPodstawa_liniowy, string i_sSkladka_liniowy, string i_sData_wypelnienia);

        /// <summary>
        /// The okres identifier comes first, then the code and the zdrowotne base. XP0388_10 takes
        /// that base before the okres identifier.
        /// </summary>
        long XP0388_11(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sPodstawa_zdr);
        #endregion

        #region XM0164
        /// <summary>
        /// Seventy-one strings, in the same positions as XU0027_3. The FGSP names are spelled with
        /// a lowercase s (i_sSkl_FGsP, i_sKwota_FPiFGsP), which matters only to named-argument
        /// callers.
        /// </summary>
        long XM0164_1(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep,
            string i_sIdentyfikator_okres, string i_sData_wypelnienia,
            string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W, string i_sPodst_Z,
            string i_sE_Ubezp, string i_sR_Ubezp, string i_sCH_Ubezp, string i_sW_Ubezp, string i_sZ_Ubezp,
            string i_sE_Platnik, string i_sR_Platnik, string i_sCH_Platnik, string i_sW_Platnik, string i_sZ_Platnik,
            string i_sE_BP, string i_sR_BP, string i_sCH_BP, string i_sW_BP, string i_sZ_BP,
            string i_sE_PFRON, string i_sR_PFRON, string i_sCH_PFRON, string i_sW_PFRON,
            string i_sE_FK, string i_sR_FK, string i_sCH_FK, string i_sW_FK, string i_sZ_FK,
            string i_sSw_z_chorobow, string i_sWyn_z_chorobow, string i_sSw_z_wypadkow, string i_sSw_z_bp,
            string i_sSkl_FP, string i_sSkl_FGsP, string i_sSkl_FEP,
            string i_sE_SumySkl, string i_sR_SumySkl, string i_sCH_SumySkl, string i_sW_SumySkl, string i_sEiR_SumySkl,
            string i_sSuma_EiR_ub, string i_sSuma_EiR_pl, string i_sSuma_EiR_BP, string i_sSuma_EiR_PFRON, string i_sSuma_EiR_FK,
            string i_sCHiW_SumySkl,
            string i_sSuma_CHiW_ub, string i_sSuma_CHiW_pl, string i_sSuma_CHiW_BP, string i_sSuma_CHiW_PFRON, string i_sSuma_CHiW_FK,
            string i_sKwota_skladek_spol, string i_sLaczna_kw_do_potr, string i_sKwota_do_zwrotu, string i_sKwota_do_zapl,
            string i_sKwota_skladek_zdrow, string i_sKwota_wynag_zdrow, string i_sKwota_do_zapl_zdr,
            string i_sKwota_FPiFGsP, string i_sInfo_o_przekrocz,
            string i_sForma_wg_skali, string i_sForma_liniowy, string i_sForma_karta, string i_sForma_ryczalt, string i_sBez_formy,
            string i_sRozliczenie_rok);

        /// <summary>
        /// Sixteen strings: the twelve of XM0145_1, with i_sKod_tyt, i_sPrawo_EmRent and i_sSt_niep
        /// in the code slots, plus four bases.
        /// </summary>
        long XM0145_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt, string i_sPrawo_EmRent, string i_sSt_niep, string i_sForma_ryczalt,
           string i_sSuma_przychodow, string i_sDeklaracja, string i_sKwota_przychodow, string i_sPodstawa_ryczalt, string i_sSkladka_ryczalt, string i_sData_wypelnienia,
            string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W, string i_sPodst_Z);

        /// <summary>
        /// XM0146_2, and XM0147_2 below it, each append four bases to the ten-string XM0146_1 and
        /// XM0147_1 lists.
        /// </summary>
        long XM0146_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt, string i_sPrawo_EmRent, string i_sSt_niep, string i_sForma_skala,
            string i_sKwota_dochodu, string i_sPodstawa_skala, string i_sSkladka_skala, string i_sData_wypelnienia, string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W,
            string i_sPodst_Z);

        long XM0147_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt, string i_sPrawo_EmRent, string i_sSt_niep, string i_sForma_liniowy,
            string i_sKwota_dochodu, string i_sPodstawa_liniowy, string i_sSkladka_liniowy, string i_sData_wypelnienia, string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W,
            string i_sPodst_Z);
        #endregion

        #region XM0136_2
        long XM0136_2(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sZmiana_lipic);
        #endregion

        #region XM0165
        /// <summary>
        /// XM0165_1 and XM0165_2 share five strings: okres, rok, styczen, the skala flag and
        /// i_sDochod_skala.
        /// </summary>
        long XM0165_1(string i_sIdentyfikator_okres, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sForma_skala, string i_sDochod_skala);
        long XM0165_2(string i_sIdentyfikator_okres, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sForma_skala, string i_sDochod_skala);
        #endregion

        #region XM0084
        long XM0084_10(string i_sWyrejestrowanie, string i_sKod_tyt_ub, string i_sData_wyrejestrowania);
        /// <summary>
        /// XM0084_6, XM0084_8 and XM0084_11 share XM0084_1's nine positions; XM0084_7, XM0084_9 and
        /// XM0084_12 share XM0084_2's five.
        /// </summary>
        long XM0084_6(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1, string i_sData_VIII_2, string i_sData_VIII_4, string i_sData_VIII_6, string i_sData_IX_1, string i_sZgloszenie, string i_sData_wypelnienia);
        long XM0084_7(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1, string i_sZgloszenie, string i_sData_wypelnienia);
        long XM0084_8(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1, string i_sData_VIII_2, string i_sData_VIII_4, string i_sData_VIII_6, string i_sData_IX_1, string i_sZgloszenie, string i_sData_wypelnienia);
        long XM0084_9(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1, string i_sZgloszenie, string i_sData_wypelnienia);
        long XM0084_11(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1, string i_sData_VIII_2, string i_sData_VIII_4, string i_sData_VIII_6, string i_sData_IX_1, string i_sZgloszenie, string i_sData_wypelnienia);
        long XM0084_12(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1, string i_sZgloszenie, string i_sData_wypelnienia);
        #endregion

        #region XM0083
        long XM0083_2(string i_sNumer, string i_sRok, string i_sPodstawa);
        #endregion

        #region XM0084
        /// <summary>
        /// XM0084_3 and XM0084_4 repeat the XM0084_1 and XM0084_2 lists under the same parameter
        /// names.
        /// </summary>
        long XM0084_3(string i_sKodTyt, string i_sData_VI01, string i_sDataVII01, string i_sDataVIII02,
            string i_sDataVIII04, string i_sDataVIII06, string i_sDataIX01, string i_sZgloszenie, string i_sDataWypel);
        long XM0084_4(string i_sKodTyt, string i_sData_VI01, string i_sDataVII01,
            string i_sZgloszenie, string i_sDataWypel);
        #endregion

        #region WD0001
        /// <summary>
        /// WD0001_1 to WD0001_5 share this list: numer, rok, date.
        /// </summary>
        long WD0001_1(string i_sIdentNumer, string i_sRok, string i_sDataWypel);
        long WD0001_2(string i_sIdentNumer, string i_sRok, string i_sDataWypel);
        long WD0001_3(string i_sIdentNumer, string i_sRok, string i_sDataWypel);
        long WD0001_4(string i_sIdentNumer, string i_sRok, string i_sDataWypel);
        long WD0001_5(string i_sIdentNumer, string i_sRok, string i_sDataWypel);
        /// <summary>
        /// WD0001_6, _8 and _10 share this list: numer, okres, date. WD0001_7, _9 and _11 prepend
        /// i_sTerminDeklaracji to it.
        /// </summary>
        long WD0001_6(string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel);
        long WD0001_7(string i_sTerminDeklaracji, string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel);
        long WD0001_8(string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel);
        long WD0001_9(string i_sTerminDeklaracji, string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel);
        long WD0001_10(string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel);
        long WD0001_11(string i_sTerminDeklaracji, string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel);
        /// <summary>
        /// The okres identifier comes first, then rok and the date. This is the only WD0001 member
        /// without i_sIdentNumer.
        /// </summary>
        long WD0001_12(string i_sIdentOkres, string i_sRok, string i_sDataWypel);

        #endregion
    }
}
