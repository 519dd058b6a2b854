namespace SYVAFEN.STALEWERYFIKACJI
{
    /// <summary>
    /// DajTypDokumentu parses table names into this enum by member name, so a name must match the
    /// table name after "ZUS" and any suffix are removed. Changing a number changes what stored or
    /// cast values mean.
    /// </summary>
    public enum enTypDokumentuA1 : short
    {

        /// <summary>Dokument przychodu i dochodu z art.13 ustawy podatkleowej Akumulacja pracy twórczej</summary>
        AKP = 1,  
        /// <summary>Dokument przychodu dochody dla umów cywilno-prawnych (DRAMERO AKU)</summary>
        AKU = 2,  
        /// <summary>Blankiet PL </summary>
        BLPL = 3,  
        /// <summary>Deklaracja rozliczeniowa z tyt. wykonywania działalności pożytku publicznego (DRAMERO DRA)</summary>
        DRA = 4,  
        /// <summary>Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. umowy zlecenia lub umowy o dzieło (DRAMERO RCA)</summary>
        RCA = 5,  
        /// <summary>Deklaracja rozliczeniowa z tyt. prowadzonej działalności nieodpłatnej dla organizacji pożytku publicznego (DRAMERO RG)</summary>
        RGA = 6,  
        /// <summary>Deklaracja rozliczeniowa z tyt. umów zleceń, o dzieło oraz o świadczenie usług (DRAMERO RCA)</summary>
        RNA = 7, 
        /// <summary>Deklaracja rozliczeniowa z tyt. prowadzonej działalności nieodpłatnej dla organizacji pożytku publicznego ( DRAMERO RSA)</summary>
        RSA = 8, 
        /// <summary>Deklaracja rozliczeniowa z tyt. prowadzonego pozarolniczego zakładu pracy członków rolniczych spółdzielni produkcyjnych oraz z tyt.prowadzonej działalności twórczej i artystycznej (DRAMERO RZA )</summary>
        RZA = 9, 
        /// <summary>Zgłoszenie/wyrejestrowanie płatnika dobrowolnego (DRAMERO ZZA)</summary>
        ZAA = 10, 
        /// <summary>Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. prowadzonego pozarolniczego zakładu pracy członków rolniczych spółdzielni produkcyjnych (DRAMERO ZBA)</summary>
        ZBA = 11, 
        /// <summary>Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt.: umowy o dzieło lub umowy zlecenia z produkcyjną spółdzielnią inwalidów członka-inwalidy, a także innych zadań na rzecz takiej spółdzielni(DRAMERO ZCNA, ZCNA-K, ZCNA-K1)</summary>
        ZCNA = 12,
 
        /// <summary>Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. cudzoziemca (DRAMERO ZCZA)</summary>
        ZCZA = 13,
        /// <summary>Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. pobierania świadczeń z urzędu pracy (DRAMERO ZFA, ZFA-K, ZFA-K1, ZFA-K2)</summary>
        ZFA = 14,
        /// <summary>Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. spółdzielni inwalidów wykonyważnej czynności w charakterze inwalidy wojennego i inwalidy wojskowego, którzy nie są członkami tych spółdzielni (DRAMERO ZIPA)</summary>
        ZIPA = 15, 
        /// <summary>Zaświadczenie o zatrudnieniu</summary>
        ZIUA = 16, 
        /// <summary>Zgłoszenie/wyrejestrowanie płatnika składek (DRAMERO ZPA)</summary>
        ZPA = 17, 
        /// <summary>Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. zatrudnienia (DRAMERO ZUA)</summary>
        ZUA = 18, 
        /// <summary>Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. wykonywania pozarolniczej działalności oraz umów zleceń i o dzieło, do każej osoby    (DRAMERO ZWPA)</summary>
        ZWPA = 19, 
        /// <summary>Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. wspólnego prowadzenia gospodarstwa rolnego (DRAMERO ZWUA)</summary>
        ZWUA = 20, 
        /// <summary>Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. umowy zlecenia oraz o dzieło (DRAMERO ZZA)</summary>
        ZZA = 21,

        /// <summary>
        /// DOKPL and IWA carry no description; their numbers continue the sequence after ZZA.
        /// </summary>
        DOKPL = 22, 
        /// <summary>
        /// IWA is 23 and the next member, ZSWA, is 25, so 24 has no member here, unlike
        /// enTypDokumentuKEDU where ZSWA is 24.
        /// </summary>
        IWA = 23, 
        /// <summary>
        /// Zgłoszenie świadczącego pracę w rolnictwie lub innej działalności lub mieszkającego razem z ubezpieczonym
        /// </summary>
        ZSWA = 25
    }
}
