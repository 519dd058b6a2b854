namespace SYVAFEN.STALEWERYFIKACJI
{
    /// <summary>
    /// Numbering differs from enTypDokumentuA1: most members sit around 637 to 653, while ZIUA, ZBA
    /// and DOKPL share their numbers with enTypDokumentuA1. Changing a value changes what an
    /// already stored or cast number maps to, so values must stay as they are.
    /// </summary>
    public enum enTypDokumentu : short
    {
        /// <summary>
        /// Zaświadczenie o zatrudnieniu
        /// </summary>
        ZIUA = 16,

        /// <summary>
        /// Zgłoszenie świadczącego pracę w rolnictwie lub innej działalności lub mieszkającego razem z ubezpieczonym
        /// </summary>
        ZSWA = 637,

        /// <summary>
        /// Informacja o wymiarze czasu pracy w danym roku (DRAMERO IWA)
        /// </summary>
        IWA = 638, 

        /// <summary>
        /// Deklaracja rozliczeniowa z tyt. wykonywania działalności pożytku publicznego (DRAMERO DRA)
        /// </summary>
        DRA = 639, 

        /// <summary>
        /// Deklaracja rozliczeniowa z tyt. umów zleceń, o dzieło oraz o świadczenie usług (DRAMERO RCA)
        /// </summary>
        RCA = 640, 

        /// <summary>
        /// Deklaracja rozliczeniowa z tyt. prowadzonej działalności nieodpłatnej dla organizacji pożytku publicznego ( DRAMERO RSA)
        /// </summary>
        RSA = 641, 

        /// <summary>
        /// Deklaracja rozliczeniowa z tyt. prowadzonego pozarolniczego zakładu pracy członków rolniczych spółdzielni produkcyjnych oraz z tyt.prowadzonej działalności twórczej i artystycznej (DRAMERO RZA )
        /// </summary>
        RZA = 642, 

        /// <summary>
        /// Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt.: umowy o dzieło lub umowy zlecenia z produkcyjną spółdzielnią inwalidów członka-inwalidy, a także innych zadań na rzecz takiej spółdzielni(DRAMERO ZCNA, ZCNA-K, ZCNA-K1)
        /// </summary>
        ZCNA = 643,

        /// <summary>
        /// Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. pobierania świadczeń z urzędu pracy (DRAMERO ZFA, ZFA-K, ZFA-K1, ZFA-K2)
        /// </summary>
        ZFA = 644, 

        /// <summary>
        /// Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. spółdzielni inwalidów wykonyważnej czynności w charakterze inwalidy wojennego i inwalidy wojskowego, którzy nie są członkami tych spółdzielni (DRAMERO ZIPA)
        /// </summary>
        ZIPA = 645, 

        /// <summary>
        /// Zgłoszenie/wyrejestrowanie płatnika składek (DRAMERO ZPA)
        /// </summary>
        ZPA = 646, 

        /// <summary>
        /// Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. zatrudnienia (DRAMERO ZUA)
        /// </summary>
        ZUA = 647, 

        /// <summary>
        /// Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. wykonywania pozarolniczej działalności oraz umów zleceń i o dzieło, do każej osoby    (DRAMERO ZWPA)
        /// </summary>
        ZWPA = 648,

        /// <summary>
        /// Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. wspólnego prowadzenia gospodarstwa rolnego (DRAMERO ZWUA)
        /// </summary>
        ZWUA = 649, 

        /// <summary>
        /// Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. umowy zlecenia oraz o dzieło (DRAMERO ZZA)
        /// </summary>
        ZZA = 650 ,

        /// <summary>
        /// Zgłoszenie/wyrejestrowanie płatnika dobrowolnego (DRAMERO ZZA)
        /// </summary>
        ZAA = 25, 

        /// <summary>
        /// Zgłoszenie/wyrejestrowanie z ubezpieczeń z tyt. prowadzonego pozarolniczego zakładu pracy członków rolniczych spółdzielni produkcyjnych (DRAMERO ZBA)
        /// </summary>
        ZBA = 11,
        
        //Dokument przychodu dochodu zawodowego dla umów cywilno-prawnych
        /// <summary>
        /// Dokument przychodu i dochodu z art.13 ustawy podatkleowej Akumulacja pracy twórczej
        /// </summary>
        AKP =652,

        /// <summary>
        /// Dokument przychodu dochody dla umów cywilno-prawnych (DRAMERO AKU)
        /// </summary>
        AKU =653,
        /// <summary>
        /// DOKPL has no description and shares the value 22 with enTypDokumentuA1.DOKPL, so a cast
        /// between the two enums keeps this member.
        /// </summary>
        DOKPL = 22,

        /// <summary>
        /// Raport imienny RPA
        /// </summary>
        RPA = 651,

        /// <summary>
        /// Oświadczenie OSW
        /// </summary>
        OSW = 654,


    }
}
