/*
 * Declares a set of integer codes from 10001 to 10073, several reachable under two names, and a
 * COM-visible struct that holds a field name, a one-byte operator code and a string value; the
 * file contains no methods, so no call order or shared state is involved.
 */
using System;
using SYVAFEN.NARZEDZIA;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    /// <summary>
    /// Values are set explicitly at 10001 to 10003, and members without an initializer take the
    /// previous value plus one.
    /// </summary>
    public enum Slowniki_Int
    {
        SL_MAPOWANIE_KOD_TYT_KOD_PRZER = 10001,
        SL_NIE_MUSI_ID_PL = 10002,
        SL_DEFINICJI_PODLEGAN = 10003,
        /// <summary>
        /// Implicit numbering continues from 10003, so this member is 10004 and the run ends with
        /// SL_KOD_SWIADCZENIA_PRZERWY at 10019.
        /// </summary>
        SL_KOD_WYKONYWANEGO_ZAWODU,
        SL_KOD_ONFZ,
        SL_KOD_POKREWIENSTWA,
        SL_KOD_ST_NIEZ_DO_PRACY,
        SL_KOD_PRZY_WYREJ_PL,
        SL_KOD_PRZY_WYREJ_UB,
        SL_KOD_PR_SZCZ_CH,
        SL_KOD_TERMIN_DRA,
        SL_KOD_RODZAJU_UPR,
        SL_KOD_ST_NIEP,
        SL_KOD_KASY_CHORYCH,
        SL_KOD_TYTULU_UBEZPIECZENIA,
        SL_KOD_EM_RENT,
        SL_KOD_WYKSZTALCENIA,
        SL_KOD_PRZEK_ROCZNEJ_PODST_WYM,
        SL_KOD_SWIADCZENIA_PRZERWY,
        /// <summary>
        /// Declaration order is not numeric order here: 10021 is listed before 10020.
        /// </summary>
        SL_KOD_ST_NIEP_RAP = 10021,
        SL_KOD_OKRESU_PRACY_GORNICZEJ = 10020,
        /// <summary>
        /// Pairs like this share one value, so a cast from 10020 matches both names and
        /// Enum.ToString may return either.
        /// </summary>
        T_SLOWNIK_SLWTYP_KOD_OKRESU_PRACY_GORNICZEJ = 10020,
        SL_KOD_DNIOWEK_ZJAZDOW = 10022,
        T_SLOWNIK_SLWTYP_KOD_DNIOWEK_ZJAZDOW = 10022,
        /// <summary>
        /// This member has no initializer, so it takes 10022 + 1 = 10023, which is the same value
        /// as the explicit member on the next line.
        /// </summary>
        SL_KOD_RODZAJ_DOKUMENTU,
        T_SLOWNIK_SLWTYP_RODZAJ_DOKUMENTU = 10023,
        SL_KOD_TYP_IDENTYFIKATORA,
        T_SLOWNIK_SLWTYP_TYP_IDENTYFIKATORA = 10024,
        SL_KOD_URLOPU_NIEOBEC_USPR,
        T_SLOWNIK_SLWTYP_KOD_URLOPU_NIEOBECNOSCI_USPR = 10025,
        /// <summary>
        /// No member in this enum has the value 10026.
        /// </summary>
        SL_KOD_DRUZYNY_RATOWNICZEJ = 10027,
        T_SLOWNIK_SLWTYP_KOD_DRUZYNY_RATOWNICZEJ = 10027,
        SL_KOD_SKLADNIKA_WYNAGRODZENIA = 10028,
        T_SLOWNIK_SLWTYP_KOD_SKLADNIKA_WYNAGRODZENIA = 10028,
        SL_KOD_NOWY_ZAKON_ADRES = 10029,
        T_SLOWNIK_SLWTYP_KOD_RODZAJ_ZGL_ADRESU_PROW_DZIAL = 10029,
        SL_KOD_NOWY_ZAMK_RACHUNEK = 10030,
        T_SLOWNIK_SLWTYP_KOD_RODZAJU_ZGL_RACHUNKU_BANKOWEGO = 10030,
        SL_KOD_ZGL_WYREJ_CZLONKA_RODZ = 10031,
        T_SLOWNIK_SLWTYP_KOD_RODZAJU_ZGLOSZENIA_DO_UBEZDR = 10031,
        SL_KOD_ZGL_ZMN_KOR_DANYCH_PLATNIKA_SKL = 10032,
        T_SLOWNIK_SLWTYP_ZGLOSZENIE_PLATNIKA = 10032,
        SL_KOD_ZGL_ZMN_KOR_DANYCH_IDENTYFIKACYJNYCH = 10033,
        T_SLOWNIK_SLWTYP_RODZAJ_ZGLOSZENIA = 10033,
        SL_KOD_PLEC = 10034,
        T_SLOWNIK_SLWTYP_PLEC = 10034,
        SL_KOD_STAN_PRACY_GORN = 10035,
        T_SLOWNIK_SLWTYP_KOD_STANOWISKA_PRACY_GORNICZEJ = 10035,
        SL_KOD_STATUS_ZAKLADU_PR_CHRONIONEJ = 10036,
        T_SLOWNIK_SLWTYP_STATUS_ZAKLADU_PR_CHRONIONEJ = 10036,
        SL_KOD_TYP_IDENTYFIKATORA_PRZELEW = 10037,
        T_SLOWNIK_SLWTYP_TYP_IDENTYFIKATORA_PRZELEW = 10037,
        SL_KOD_WNIOSKU_O_DOFINANSOWANIE = 10038,
        SL_TJOZUS = 10039,
        SL_KOD_TYTULU_UBEZPIECZENIA_RMUA = 10040,
        SL_KOD_ST_NIEP_RMUA = 10041,
        SL_KOD_EM_RENT_RMUA = 10042,
        SL_TYP_WPLATY = 10045,
        SL_OBYWATELSTWA = 10046,
        SL_PANSTWA = 10047,
        SL_PODSTAWY_SKLADEK = 10048,
        SL_KOD_PR_SZCZ_WAR_SZCZ_CHAR = 10049,
        SL_REGON_PKD_A = 10050,
        SL_REGON_PKD_H = 10051,
        SL_DOW_OSOBISTY = 10052,
        SL_POKREW_NIEPELNOSPR = 10053,
        SL_KOD_ZGL_ADRES_DZIAL_KOR_DANYCH_IDENT = 10054,
        SL_KOD_ZGL_RACH_KOR_DANYCH_IDENT = 10055,
        SL_KOD_ZGL_CZL_RODZINY_KOR_DANYCH_IDENT = 10056,
        SL_KOD_ADRES_NUMER = 10057,
        SL_KOD_ADRES_ULIC = 10058,
        SL_KOD_ADRES_MIEJSC = 10059,
        SL_KOD_BEZ_ZGLOSZ = 10060,
        SL_KOD_ZGL_RIA = 10061,
        SL_KOD_STR_ROZW = 10062,
        SL_KOD_WYGAS = 10063,
        SL_PODST_PRAWN_WYGAS = 10064,
        SL_GRUPY_KOD_TYT = 10065,
        SL_GRUPY_KOD_TYT_ID1 = 10066,
        SL_GRUPY_KOD_TYT_ID2 = 10067,
        SL_GRUPY_KOD_TYT_ID6 = 10068,
        SL_SZCZ_REGUL_WERYFIKACJI = 10069,
        SL_PRACA_W_SZCZEGOLNYCH_WARUNKACH = 10070,
        SL_ZARZ_UCHW_RESORT = 10071,
        SL_ZAKRESY = 10072,
        SL_DzienWolny = 10073
        
    }


    /// <summary>
    /// The struct is exposed to COM, and its fields are marshalled as one flat value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public struct stWarunekY
    {
        /// <summary>
        /// The BStr attribute marshals the string as a COM BSTR rather than the default string
        /// layout.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string m_sNazwaPola;
        /// <summary>
        /// This is a signed byte, so it holds operator codes from -128 to 127; the meaning of each
        /// code is not defined here.
        /// </summary>
        public SByte m_eOperator;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string m_oWartosc;
    }

}
