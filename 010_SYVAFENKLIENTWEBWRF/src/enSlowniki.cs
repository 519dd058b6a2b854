/*
 * Named integer codes, one per dictionary kind, for both .NET and COM callers. Values fall in
 * three hex blocks (0x2714–0x2745, 0x2b49–0x2b4d and 0x364d–0x3654), and several values carry two
 * names.
 */
namespace SYVAFEN.KLIENT.WEBWRF
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The fixed Guid pins the enum's COM identity. Changing it gives the type a new identity, and
    /// renumbering members changes the integers COM callers receive.
    /// </summary>
    [ComVisible(true), Guid("AC201206-E96B-48CB-9F1E-2425F1BB6501")]
    public enum enSlowniki
    {
        /// <summary>
        /// The underlying type is int, and 0x2714 is 10004 decimal. Casting an int that matches no
        /// member still compiles, but Enum.IsDefined returns false for it.
        /// </summary>
        SL_KOD_WYKONYWANEGO_ZAWODU = 0x2714,
        SL_KOD_ONFZ = 0x2715,
        SL_KOD_POKREWIENSTWA = 0x2716,
        SL_KOD_ST_NIEZ_DO_PRACY = 0x2717,
        SL_KOD_PRZY_WYREJ_PL = 0x2718,
        SL_KOD_PRZY_WYREJ_UB = 0x2719,
        SL_KOD_PR_SZCZ_CH = 0x271a,
        /// <summary>
        /// 0x2741 sits among the 0x271x members, so source order is not value order. Enum.GetValues
        /// returns the members sorted by value.
        /// </summary>
        SL_KOD_PR_SZCZ_WAR_SZCZ_CHAR = 0x2741,
        SL_KOD_TERMIN_DRA = 0x271b,
        SL_KOD_RODZAJU_UPR = 0x271c,
        SL_KOD_ST_NIEP = 0x271d,
        SL_KOD_KASY_CHORYCH = 0x271e,
        SL_KOD_TYTULU_UBEZPIECZENIA = 0x271f,
        SL_KOD_EM_RENT = 0x2720,
        SL_KOD_WYKSZTALCENIA = 0x2721,
        SL_KOD_PRZEK_ROCZNEJ_PODST_WYM = 0x2722,
        SL_KOD_SWIADCZENIA_PRZERWY = 0x2723,
        /// <summary>
        /// 0x2725 is declared before 0x2724, so their order here carries no meaning.
        /// </summary>
        SL_KOD_ST_NIEP_RAP = 0x2725,
        /// <summary>
        /// From here, each SL_ name and the T_SLOWNIK_SLWTYP_ name after it share one value, so the
        /// two compare equal. A switch cannot list both as cases, and ToString returns only one of
        /// the pair.
        /// </summary>
        SL_KOD_OKRESU_PRACY_GORNICZEJ = 0x2724,
        T_SLOWNIK_SLWTYP_KOD_OKRESU_PRACY_GORNICZEJ = 0x2724,
        SL_KOD_DNIOWEK_ZJAZDOW = 0x2726,
        T_SLOWNIK_SLWTYP_KOD_DNIOWEK_ZJAZDOW = 0x2726,
        SL_KOD_RODZAJ_DOKUMENTU = 0x2727,
        T_SLOWNIK_SLWTYP_RODZAJ_DOKUMENTU = 0x2727,
        SL_KOD_TYP_IDENTYFIKATORA = 0x2728,
        T_SLOWNIK_SLWTYP_TYP_IDENTYFIKATORA = 0x2728,
        SL_KOD_URLOPU_NIEOBEC_USPR = 0x2729,
        T_SLOWNIK_SLWTYP_KOD_URLOPU_NIEOBECNOSCI_USPR = 0x2729,
        SL_KOD_DRUZYNY_RATOWNICZEJ = 0x272b,
        T_SLOWNIK_SLWTYP_KOD_DRUZYNY_RATOWNICZEJ = 0x272b,
        SL_KOD_SKLADNIKA_WYNAGRODZENIA = 0x272c,
        T_SLOWNIK_SLWTYP_KOD_SKLADNIKA_WYNAGRODZENIA = 0x272c,
        SL_KOD_NOWY_ZAKON_ADRES = 0x272d,
        T_SLOWNIK_SLWTYP_KOD_RODZAJ_ZGL_ADRESU_PROW_DZIAL = 0x272d,
        SL_KOD_NOWY_ZAMK_RACHUNEK = 0x272e,
        T_SLOWNIK_SLWTYP_KOD_RODZAJU_ZGL_RACHUNKU_BANKOWEGO = 0x272e,
        SL_KOD_ZGL_WYREJ_CZLONKA_RODZ = 0x272f,
        T_SLOWNIK_SLWTYP_KOD_RODZAJU_ZGLOSZENIA_DO_UBEZDR = 0x272f,
        SL_KOD_ZGL_ZMN_KOR_DANYCH_PLATNIKA_SKL = 0x2730,
        T_SLOWNIK_SLWTYP_ZGLOSZENIE_PLATNIKA = 0x2730,
        SL_KOD_ZGL_ZMN_KOR_DANYCH_IDENTYFIKACYJNYCH = 0x2731,
        T_SLOWNIK_SLWTYP_RODZAJ_ZGLOSZENIA = 0x2731,
        SL_KOD_PLEC = 0x2732,
        T_SLOWNIK_SLWTYP_PLEC = 0x2732,
        SL_KOD_STAN_PRACY_GORN = 0x2733,
        T_SLOWNIK_SLWTYP_KOD_STANOWISKA_PRACY_GORNICZEJ = 0x2733,
        SL_KOD_STATUS_ZAKLADU_PR_CHRONIONEJ = 0x2734,
        T_SLOWNIK_SLWTYP_STATUS_ZAKLADU_PR_CHRONIONEJ = 0x2734,
        SL_KOD_TYP_IDENTYFIKATORA_PRZELEW = 0x2735,
        T_SLOWNIK_SLWTYP_TYP_IDENTYFIKATORA_PRZELEW = 0x2735,
        /// <summary>
        /// From here on, each member has its own value and no second name.
        /// </summary>
        SL_KOD_WNIOSKU_O_DOFINANSOWANIE = 0x2736,
        SL_TJOZUS = 0x2737,
        SL_TYP_WPLATY = 0x273d,
        SL_OBYWATELSTWA = 0x273e,
        SL_PANSTWA = 0x273f,
        SL_PODSTAWY_SKLADEK = 0x2740,
        SL_SCHFINSKL = 0x2744,
        SL_TYPFINPODM = 0x2745,
        SL_KOD_TYTULU_UBEZPIECZENIA_RMUA = 0x2738,
        SL_KOD_ST_NIEP_RMUA = 0x2739,
        SL_KOD_EM_RENT_RMUA = 0x273a,
        /// <summary>
        /// The second block starts at 0x2b49, which is 11081 decimal.
        /// </summary>
        SL_KONWERSJA = 0x2b49,
        SL_PARAMETRYWAR = 0x2b4a,
        SL_ZAKRESY = 0x2b4b,
        SL_RODZAJPARAMETRU = 0x2b4c,
        SL_PRZEDZIDENTCECHAPLAT = 0x2b4d,
        /// <summary>
        /// The third block starts at 0x364d, which is 13901 decimal.
        /// </summary>
        SL_OOP = 0x364d,
        SL_KODWYGAS = 0x364e,
        SL_PODSTPRAWWYGAS = 0x364f,
        SL_GRUPYKODTYT = 0x3650,
        SL_GRUPYOPIS = 0x3651,
        SL_PRACASZW = 0x3652,
        SL_ZARZUCHWRESORT = 0x3653,
        SL_FORMAOPODATK = 0x3654
    }
}
