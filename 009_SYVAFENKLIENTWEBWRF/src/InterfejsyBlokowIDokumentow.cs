using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    ///   Informacja o pracodawcy roznego
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000401")]
    public interface IBlokOPLS
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Liczba kartek załączonej Informacji o zatrudnionych przez płatnika na podstawie umów o pracę (DRAMERO RCA) (Jeżeli występuje, wartość 1 - 4)
        /// </summary>
        IPole_Liczba P1_LKartek_RCA { get; }
        /// <summary>
        ///   Liczba kartek załączonej Informacji o zatrudnionych przez płatnika na podstawie umów o dzieło (DRAMERO RCP) (Jeżeli występuje, wartość 1 - 4)
        /// </summary>
        IPole_Liczba P2_LKartek_RNA { get; }
        /// <summary>
        ///   Liczba kartek załączonej Informacji o zatrudnionych przez płatnika na podstawie umów zlecenia (DRAMERO RCZ) (Jeżeli występuje, wartość 1 - 4)
        /// </summary>
        IPole_Liczba P3_LKartek_RZA { get; }
        /// <summary>
        ///   Liczba kartek załączonej Informacji o zatrudnionych przez płatnika w szczególnych okolicznościach (DRAMERO RSA) (Jeżeli występuje, wartość 1 - 5)
        /// </summary>
        IPole_Liczba P4_LKartek_RSA { get; }
        /// <summary>
        ///   Liczba kartek załączonej Informacji o kontynuacji zatrudnienia za granicą (DRAMERO RGA) (Jeżeli występuje, wartość 1 - 2)
        /// </summary>
        IPole_Liczba P5_LKartek_RGA { get; }
        /// <summary>
        ///   Liczba kartek rozliczenia wszystkich osób zatrudnionych przez płatnika (DRAMERO RLA)
        /// </summary>
        IPole_Liczba P6_LLiczKartRap { get; }
        /// <summary>
        ///   Płatnik wskazany w polu BIRT3 naklejki jest:
        /// </summary>
        IPole_Liczba P7_1IdDeklS { get; }
        /// <summary>
        ///   Okres deklaracji
        /// </summary>
        IPole_DataMMRRRR P7_2OkresDeklar { get; }
        /// <summary>
        ///   Data wypełnienia formularza przez płatnika
        /// </summary>
        IPole_DataDDMMRRRR P8_DataWypel { get; }
    }

    /// <summary>
    ///   Przyczyna przerwy w działalnościu gospodarczej
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000403")]
    public interface IBlokPPDB
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Podstawowy przedmiot działalności (IML Klasyfikacja działalności) (1)Zawieszenie wykonywania działalności (2) Zaprzestanie wykonywania działalności 
        /// </summary>
        IPole_Tekst P1_PodPozrolDzia { get; }
        /// <summary>
        ///   Numer uprawnienia
        /// </summary>
        IPole_Tekst P2_NrUprawnienia { get; }
        /// <summary>
        ///   Numer organu wydającego uprawnienie
        /// </summary>
        IPole_Tekst P3_NOrganuWydUpr { get; }
        /// <summary>
        ///   Data wydania uprawnienia
        /// </summary>
        IPole_DataDDMMRRRR P4_DataWydUpr { get; }
        /// <summary>
        ///   Podane w polu 1 przyczyna ustawienia w zarobkowaniu wystąpiła w dniu
        /// </summary>
        IPole_DataDDMMRRRR P5_DataRDzial { get; }
    }

    /// <summary>
    ///   Dowody (wpłaty) płatnika składek
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000405")]
    public interface IBlokPPWP
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Rodzaj dokumentu potwierdzającego opłatę składek DRAMERO (PPWP)
        ///        
        ///        (1) - RM 9415 (wpłata)
        ///        
        /// (2) - RMUA (wpłata)
        /// </summary>
        IPole_Tekst P1_TypDok { get; }
        /// <summary>
        ///   Kwota
        /// </summary>
        IPole_Tekst P2_Kwota { get; }
        /// <summary>
        ///   Typ wpłaty
        /// </summary>
        IPole_Tekst P3_TypWplaty { get; }
    }

    /// <summary>
    ///   Dowody (wpłaty) płatnika składek
    /// </summary>
    [ComVisible(true),Guid("AC201806-5732-4A28-9CB8-AAC62A000405")]
    public interface IBlokPPWP_A
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Rodzaj dokumentu potwierdzającego opłatę składek DRAMERO (PPWP)
        ///        
        ///        (1) - RM 9415 (wpłata)
        ///        
        /// (2) - RMUA (wpłata)
        /// </summary>
        IPole_Tekst P1_TypDok { get; }
        /// <summary>
        ///   Kwota
        /// </summary>
        IPole_Tekst P2_Kwota { get; }
    }

    /// <summary>
    ///   Informacja o rachunkach bankowych
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000407")]
    public interface IBlokRBKPA
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Numer rachunku bankowego
        /// </summary>
        IPole_Tekst P1_1_Nr_Rach_Bank { get; }
    }

    /// <summary>
    ///   Rachunki płatnika na których przechowywane będą składki DRAMERO
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000409")]
    public interface IBlokRCHPL
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Numer rachunku bankowego
        /// </summary>
        IPole_Tekst P1_NrRachunku { get; }
        /// <summary>
        ///   Płatnik poza wskazanym rachunkiem dysponuje innym rachunkiem SRODU
        /// </summary>
        IPole_WartLogiczna P2_CzyInneRach { get; }
    }

    /// <summary>
    ///   PIT-40 Rachunek DRAMERO
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000411")]
    public interface IBlokRCZUS
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Naglówek tytułu składkowego
        /// </summary>
        IPole_Tekst P1_NalTytSkl { get; }
        /// <summary>
        ///   Numer rachunku DRAMERO
        /// </summary>
        IPole_Tekst P2_NrRachunkuDRAMERO { get; }
    }

    /// <summary>
    ///   PIT-40A Rachunek DRAMERO
    /// </summary>
    [ComVisible(true),Guid("AC201806-5732-4A28-9CB8-AAC62A000411")]
    public interface IBlokRCZUS_A
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Numer rachunku DRAMERO
        /// </summary>
        IPole_Tekst P1_NrRachunkuDRAMERO { get; }
        /// <summary>
        ///   Zakres
        /// </summary>
        IPole_Liczba P2_Zakres { get; }
    }

    /// <summary>
    ///   Informacja o wykazie pracowników, którym wypłacono niepełne wynagrodzenie za czas niezdolności do pracy wskutek choroby spowodowanej wypadkiem w drodze do pracy lub z pracy (DRAMERO IVD)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000413")]
    public interface IBlokRIVDRA
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Kwota wypłaconych zasiłków do zwrotu w przypadku umożliwienia pracownikom przejście na emeryturę kapitałową, ustalona w przypadku występowania z Informacjami (DRAMERO IVD)
        /// </summary>
        IPole_Kwota P1_KwDoZwrotu_vi { get; }
        /// <summary>
        ///   Kwota zasiłków do zapłaty uwzględniona w pomniejszeniu należnych składek
        /// </summary>
        IPole_Kwota P2_KwDoZapP_vi { get; }
    }

    /// <summary>
    ///   STS
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000415")]
    public interface IBlokSTS
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   STATUS PRZETWARZANIA WEDŁUG ZAWARTOŚCI DEKLARACJI 
        /// </summary>
        IPole_Tekst PStatusWr { get; }
        /// <summary>
        ///   STATUS PRZETWARZANIA WEDŁUG ZAWARTOŚCI DEKLARACJI 
        /// </summary>
        IPole_Tekst PStatusPt { get; }
    }

    /// <summary>
    ///   Informacja o tytułach do ubezpieczeń społecznych oraz danych dodatkowych płatnika oraz o braku zadłużenia z tytułu składek
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000417")]
    public interface IBlokTYUB
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Kod tytułu ubezpieczeń
        /// </summary>
        IPole_Tekst P1_1KodTytUb { get; }
        /// <summary>
        ///   Przeznaczenie emerytalne
        /// </summary>
        IPole_Tekst P1_2PrDoEm { get; }
        /// <summary>
        ///   Status niepełnosprawności
        /// </summary>
        IPole_Tekst P1_3StNiep { get; }
        /// <summary>
        ///   Data okresu niepełnosprawności od
        /// </summary>
        IPole_DataDDMMRRRR P2_1OkresNiepOd { get; }
        /// <summary>
        ///   Data okresu niepełnosprawności do
        /// </summary>
        IPole_DataDDMMRRRR P2_2OkresNiepDo { get; }
    }

    /// <summary>
    ///   Informacja o tytułach do ubezpieczeń społecznych oraz danych dodatkowych płatnika składek + braku zadłużenia z tytułu składek
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000419")]
    public interface IBlokTYUBZ
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Kod tytułu ubezpieczeń
        /// </summary>
        IPole_Tekst P1_1KodTytUb { get; }
        /// <summary>
        ///   Przeznaczenie emerytalne
        /// </summary>
        IPole_Tekst P1_2PrDoEm { get; }
        /// <summary>
        ///   Status niepełnosprawności
        /// </summary>
        IPole_Tekst P1_3StNiep { get; }
    }

    /// <summary>
    ///   Wykaz nadpłat
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000421")]
    public interface IBlokWNOU
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Kod tytułu ubezpieczeń
        /// </summary>
        IPole_Tekst P1_1KodTytUb { get; }
        /// <summary>
        ///   Przeznaczenie emerytalne
        /// </summary>
        IPole_Tekst P1_2PrDoEm { get; }
        /// <summary>
        ///   Status niepełnosprawności
        /// </summary>
        IPole_Tekst P1_3StNiep { get; }
        /// <summary>
        ///   Data kontroli uprawnień do ubezpieczeń lub kontroli należności wynikającej z ubezpieczeń
        /// </summary>
        IPole_DataDDMMRRRR P2_DataKontUbEmR { get; }
    }

    /// <summary>
    ///   Wykaz tytułów do ubezpieczeń
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000423")]
    public interface IBlokWUBD
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Kod tytułu ubezpieczeń
        /// </summary>
        IPole_Tekst InsuranceTitleCode { get; }
        /// <summary>
        ///   Przeznaczenie emerytalne
        /// </summary>
        IPole_Tekst EmploymentRightsFrom { get; }
        /// <summary>
        ///   Status niepełnosprawności
        /// </summary>
        IPole_Tekst P1_3StNiep { get; }
        /// <summary>
        ///   P2_RodzajUbEm
        /// </summary>
        IPole_WartLogiczna EmploymentInsuranceKind { get; }
        /// <summary>
        ///   P3_OdDniaUbEm
        /// </summary>
        IPole_DataDDMMRRRR EmploymentInsuranceFromDate { get; }
        /// <summary>
        ///   P4_KodTytWyrUb
        /// </summary>
        IPole_Tekst EmploymentTitleCode { get; }
        /// <summary>
        ///   P5_RodzajUbR
        /// </summary>
        IPole_WartLogiczna DisabilityInsuranceKind { get; }
        /// <summary>
        ///   P6_OdDniaUbR
        /// </summary>
        IPole_DataDDMMRRRR DisabilityInsuranceFromDate { get; }
        /// <summary>
        ///   P7_KodTytWyrUb
        /// </summary>
        IPole_Tekst DisabilityTitleCode { get; }
        /// <summary>
        ///   P8_RodzajUbCh
        /// </summary>
        IPole_WartLogiczna SicknessInsuranceKind { get; }
        /// <summary>
        ///   P9_OdDniaUbCh
        /// </summary>
        IPole_DataDDMMRRRR SicknessInsuranceFromDate { get; }
        /// <summary>
        ///   P10_KodTytWyrUb
        /// </summary>
        IPole_Tekst SicknessTitleCode { get; }
        /// <summary>
        ///   P11_RodzajUbWyp
        /// </summary>
        IPole_WartLogiczna AccidentInsuranceKind { get; }
        /// <summary>
        ///   P12_OdDniaWyp
        /// </summary>
        IPole_DataDDMMRRRR AccidentInsuranceFromDate { get; }
        /// <summary>
        ///   P13_KodTytWyrUb
        /// </summary>
        IPole_Tekst AccidentTitleCode { get; }
        /// <summary>
        ///   P14_RodzajUbZdr
        /// </summary>
        IPole_WartLogiczna HealthInsuranceKind { get; }
        /// <summary>
        ///   P15_OdDniaZUbZdr
        /// </summary>
        IPole_DataDDMMRRRR HealthInsuranceFromDate { get; }
        /// <summary>
        ///   P16_KodTytWyrUb
        /// </summary>
        IPole_Tekst HealthTitleCode { get; }
    }

    /// <summary>
    ///   Zestawienie dokumentów
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000425")]
    public interface IWorkforceBlock
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Rodzaj danych pozarolniczych - odpowiednio: inna działalność pozarolnicza, umowa zlecenie, osobiście wykonywane prawa autorskie i prawa pokrewne, działalność ubezpieczonego na pojazdach lądowych, przetwarzanie informacji (PKD)
        /// </summary>
        IPole_Tekst P1_RDzialPKD { get; }
        /// <summary>
        ///   Liczba wypełnionych pozycji szczegółowych oprócz pozycji zawierającej dane IDSkł lub IDWypł
        /// </summary>
        IPole_Liczba TrainingStaffCount { get; }
        /// <summary>
        ///   Liczba wypełnionych pozycji zawierającej dane IDSkł lub IDWypł
        /// </summary>
        IPole_Liczba DismissedStaffCount { get; }
        /// <summary>
        ///   Liczba załączonych dokumentów tworzących zbiór trwały
        /// </summary>
        IPole_Liczba P4_LZTrwaRzag { get; }
    }

    /// <summary>
    ///   Zbiorcze dane do rozliczenia składek na ubezpieczenie zdrowotne
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000427")]
    public interface IBlokZDRAV
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Kwota składki obliczona od podstawy wymiaru z tytułów pozarolniczych
        /// </summary>
        IPole_Kwota ContributionDueFP { get; }
        /// <summary>
        ///   Kwota składki obliczona od podstawy wymiaru z deklaracji
        /// </summary>
        IPole_Kwota ContributionDueFGSP { get; }
        /// <summary>
        ///   Kwota składki zapłaconej DRAMERO za ubezpieczonego
        /// </summary>
        IPole_Kwota P3_KwZapl_viii { get; }
    }

    /// <summary>
    ///   Zbiorcze dane do rozliczenia składek w imieniu ubezpieczonych z tytułu zatrudnienia, zlecenia lub działalności pozarolniczej a także ustawowy opis dowiązania do dokumentów z nich wynikających Informacje o zatrudnionych przez płatnika i rozliczenie z innymi płatnikami z zastosowaniem jednego oskładkowania, wg SEZ dla okresów poprzedzających okres 01*2012 (2012-12-03)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000429")]
    public interface IBlokZSDRA
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Suma kwot do zapłaty na Fundusz Ubezpieczeń Społecznych oraz na Fundusz Pracy FP
        /// </summary>
        IPole_Kwota ContributionPrimaryPaid { get; }
        /// <summary>
        ///   Suma kwot do zapłaty na Fundusz Emerytalny, Fundusz Rentowy oraz Fundusz Pracy FP, Fundusz Gwarantowanych Świadczeń Pracowniczych, Fundusz Solidarnościowy oraz na Fundusz Pracy (zawiera kwoty z poz. 7, 14 i 18 VI informacji o kwotach składek naleznych na VIII informacji o składkach obliczonych i zapłaconych)
        /// </summary>
        IPole_Kwota ContributionFPFK { get; }
        /// <summary>
        ///   Suma kwot do wypłaty ubezpieczonym
        /// </summary>
        IPole_Kwota P3_KwNalezWy { get; }
        /// <summary>
        ///   Suma kwot do zapłaty DRAMERO
        /// </summary>
        IPole_Kwota ContributionAdvanced { get; }
    }

    /// <summary>
    ///   Zbiorcze dane do rozliczenia składek w imieniu ubezpieczonych z tytułu zatrudnienia, zlecenia lub działalności pozarolniczej a także ustawowy opis dowiązania do dokumentów z nich wynikających
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000431")]
    public interface ISectionZsdrai
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Kwota skladek na ubezpieczenie emerytalne
        /// </summary>
        IPole_Kwota TotalInsuranceEmployee { get; }
        /// <summary>
        ///   Kwota skladek na ubezpieczenie rentowe
        /// </summary>
        IPole_Kwota TotalInsuranceDisability { get; }
        /// <summary>
        ///   Suma kwot składek na ubezpieczenie emerytalne i na ubezpieczenie rentowe
        /// </summary>
        IPole_Kwota TotalInsuranceEmployeeDisability { get; }
        /// <summary>
        ///   Kwota składek obliczonych od podstawy wymiaru na ubezpieczenie emerytalne i ubezpieczenie rentowe Z DEKLARACJI
        /// </summary>
        IPole_Kwota EmployeeFundContribDisabilityD { get; }
        /// <summary>
        ///   Kwota składek obliczonych od podstawy wymiaru na ubezpieczenie emerytalne i rentowe Z OBLICZEŃ PŁATNIKA
        /// </summary>
        IPole_Kwota PensionFundContribDisability { get; }
        /// <summary>
        ///   Suma kwot składek obliczonych i zapłaconych na ubezpieczenie emerytalne i ubezpieczenie rentowe ( z poz. 4*17 i 5*05)
        /// </summary>
        IPole_Kwota P6_SumaKwEmRFPUb { get; }
        /// <summary>
        ///   Kwota składek obliczonych od podstawy wymiaru na ubezpieczenie emerytalne i ubezpieczenie rentowe Z DEKLARACJI
        /// </summary>
        IPole_Kwota EmployeeFundContribPl { get; }
        /// <summary>
        ///   Kwota składek obliczonych od podstawy wymiaru na ubezpieczenie emerytalne i rentowe Z OBLICZEŃ PŁATNIKA
        /// </summary>
        IPole_Kwota PensionFundContribPl { get; }
        /// <summary>
        ///   Suma kwot składek obliczonych i zapłaconych na ubezpieczenie emerytalne i ubezpieczenie rentowe ( z poz. 7*17 i 8*05)
        /// </summary>
        IPole_Kwota TotalEmployeePensionPl { get; }
        /// <summary>
        ///   Kwota składek obliczonych od podstawy wymiaru na ubezpieczenie emerytalne i ubezpieczenie rentowe Z DEKLARACJI
        /// </summary>
        IPole_Kwota EmployeeFundContribBPD { get; }
        /// <summary>
        ///   Kwota składek obliczonych od podstawy wymiaru na ubezpieczenie emerytalne i rentowe Z OBLICZEŃ PŁATNIKA
        /// </summary>
        IPole_Kwota PensionFundContribBP { get; }
        /// <summary>
        ///   Suma kwot składek obliczonych i zapłaconych na ubezpieczenie emerytalne i ubezpieczenie rentowe ZBP
        /// </summary>
        IPole_Kwota P12_SumaKwEmRPBP { get; }
        /// <summary>
        ///   Kwota składek obliczonych od podstawy wymiaru na ubezpieczenie emerytalne i ubezpieczenie rentowe Z DEKLARACJI
        /// </summary>
        IPole_Kwota EmployeeFundContribPf { get; }
        /// <summary>
        ///   Kwota składek obliczonych od podstawy wymiaru na ubezpieczenie emerytalne i rentowe Z OBLICZEŃ PŁATNIKA
        /// </summary>
        IPole_Kwota PensionFundContribPf { get; }
        /// <summary>
        ///   Suma kwot składek obliczonych i zapłaconych na ubezpieczenie emerytalne i ubezpieczenie rentowe ( z poz. 13*17 i 14*05)
        /// </summary>
        IPole_Kwota TotalEmployeePensionPf { get; }
        /// <summary>
        ///   Kwota składek obliczonych od podstawy wymiaru na ubezpieczenie emerytalne i ubezpieczenie rentowe Z DEKLARACJI
        /// </summary>
        IPole_Kwota EmployeeFundContribKD { get; }
        /// <summary>
        ///   Kwota składek obliczonych od podstawy wymiaru na ubezpieczenie emerytalne i rentowe Z OBLICZEŃ PŁATNIKA
        /// </summary>
        IPole_Kwota PensionFundContribFK { get; }
        /// <summary>
        ///   Suma kwot składek obliczonych i zapłaconych na ubezpieczenie emerytalne i ubezpieczenie rentowe ( z poz. 16*17 i 17*05)
        /// </summary>
        IPole_Kwota TotalEmployeePensionFK { get; }
        /// <summary>
        ///   Kwota składek na ubezpieczenie chorobowe 
        /// </summary>
        IPole_Kwota TotalInsuranceSickness { get; }
        /// <summary>
        ///   Kwota składek na ubezpieczenie wypadkowe
        /// </summary>
        IPole_Kwota TotalInsuranceAccident { get; }
        /// <summary>
        ///   Suma kwot składek na ubezpieczenia chorobowe i wypadkowe
        /// </summary>
        IPole_Kwota TotalInsuranceSicknessAccident { get; }
        /// <summary>
        ///   Kwota składek obliczona od podstawy wymiaru na ubezpieczenie chorobowe Z DEKLARACJI
        /// </summary>
        IPole_Kwota SicknessContribD { get; }
        /// <summary>
        ///   Kwota składek na ubezpieczenie wypadkowe Z OBLICZEŃ PŁATNIKA
        /// </summary>
        IPole_Kwota AccidentFundContribUb { get; }
        /// <summary>
        ///   Suma kwot składek obliczonych i zapłaconych na ubezpieczenie chorobowe i ubezpieczenie wypadkowe ( z poz. 22*14 i 23*16)
        /// </summary>
        IPole_Kwota TotalSicknessAccidentUb { get; }
        /// <summary>
        ///   Kwota składek obliczona od podstawy wymiaru na ubezpieczenie wypadkowe Z DEKLARACJI
        /// </summary>
        IPole_Kwota AccidentFundContribPl { get; }
        /// <summary>
        ///   Suma kwot składek obliczonych w zapłaconych na ubezpieczenie chorobowe i ubezpieczenie wypadkowe (z poz. 24*14 i 25*16)
        /// </summary>
        IPole_Kwota TotalSicknessAccidentPl { get; }
        /// <summary>
        ///   Kwota składek obliczona od podstawy wymiaru na ubezpieczenie chorobowe Z DEKLARACJI
        /// </summary>
        IPole_Kwota SicknessFundContribPf { get; }
        /// <summary>
        ///   Kwota składek obliczona od podstawy wymiaru na ubezpieczenie wypadkowe Z DEKLARACJI
        /// </summary>
        IPole_Kwota AccidentFundContribPf { get; }
        /// <summary>
        ///   Suma kwot składek obliczonych i zapłaconych na ubezpieczenie chorobowe i ubezpieczenie wypadkowe ( z poz. 27*14 i 28*16)
        /// </summary>
        IPole_Kwota TotalSicknessAccidentPf { get; }
        /// <summary>
        ///   Kwota składek obliczona od podstawy wymiaru na ubezpieczenie wypadkowe Z DEKLARACJI
        /// </summary>
        IPole_Kwota AccidentFundContribFK { get; }
        /// <summary>
        ///   Suma kwot składek obliczonych i zapłaconych na ubezpieczenie chorobowe i ubezpieczenie wypadkowe SPP FK ( z poz. 29*14 i 30*16)
        /// </summary>
        IPole_Kwota TotalSicknessAccidentFK { get; }
        /// <summary>
        ///   Kwota opłat na rzecz funduszu wypłat świadczeń gwarantowanych zatrudnionych przez Płatnika (poz. 9 + 19 plus poz.3 deklaracji)
        /// </summary>
        IPole_Kwota P32_KwSkSpol { get; }
    }

    /// <summary>
    ///   Informacja o kwotach zasiłków i świadczeń wypłaconych na podstawie ustaw z uwzględnieniem wstecznych wypłat
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000433")]
    public interface IBlokZWDRA
    {
        /// <summary>
        ///   Dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        ///   Id bloku
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Kwota zasiłków i świadczeń wypłaconych w okresie od 01*2004 CHOROBOWEGO ZUBEZPIECZONYM
        /// </summary>
        IPole_Kwota BenefitPaidSickness { get; }
        /// <summary>
        ///   W tym kwota należna wynikająca z wyliczeń DRAMERO CHOROBOWEGO
        /// </summary>
        IPole_Kwota BenefitDueResult { get; }
        /// <summary>
        ///   Kwota zasiłków i świadczeń wypłaconych w okresie od 01*2004 ZUBEZPIECZONYM WYPADKOWEGO
        /// </summary>
        IPole_Kwota BenefitPaidAccident { get; }
        /// <summary>
        ///   Kwota zasiłków i świadczeń wypłaconych w okresie od 01*2004 FINANSOWANYM PRZEZ BUDŻET PAŃSTWA (BEZROBOTNYM ZA OKRES DO 31.12.2003)
        /// </summary>
        IPole_Kwota BenefitPaidFinal { get; }
        /// <summary>
        ///   Kwota zasiłków i świadczeń wypłaconych w okresie od 01*2004 DO POTRĄCENIA Z DEKLARACJI DRA
        /// </summary>
        IPole_Kwota P5_LKwDoPotrDRA { get; }
    }

    /// <summary>
    ///   Informacje o kwotach składek zadeklarowanych do zapłaty w deklaracjach imiennych
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000471")]
    public interface ITaxFormAkp
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   Dane identyfikacyjne płatnika
        /// </summary>
        IBlokDIAKP I_DIAKP { get; }
        /// <summary>
        ///   Dane o raporcie źródłowym, zestawieniu i dokumentach zawierających wyliczenie kwot składek
        /// </summary>
        IBlokDRWD SectionTwo { get; }
        /// <summary>
        ///   Dane o płatniku
        /// </summary>
        IBlokASSPA III_ASSPA { get; }
        /// <summary>
        ///   Kwoty składek obliczone i zapłacone
        /// </summary>
        IBlokASKPA IV_ASKPA { get; }
        /// <summary>
        ///   Informacja o rachunkach bankowych
        /// </summary>
        IBlokRBKPA SectionFive { get; }
        /// <summary>
        ///   Rozliczenie raty miesięcznej składek
        /// </summary>
        IBlokDNDAKP SectionSix { get; }
        /// <summary>
        ///   VII Dane identyfikujące pakiet danych
        /// </summary>
        IBlokNRS SectionSeven { get; }
    }

    /// <summary>
    ///   Informacje o kwotach nadpłat
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000473")]
    public interface ITaxFormAku
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DIAKU
        /// </summary>
        IBlokDIAKU I_DIAKU { get; }
        /// <summary>
        ///   II DNFZAKU
        /// </summary>
        IBlokDNFZAKU SectionTwo { get; }
        /// <summary>
        ///   III AZMAKU
        /// </summary>
        IBlokAZMAKU SectionThree { get; }
        /// <summary>
        ///   IV AZKAKU
        /// </summary>
        IBlokAZKAKU SectionFour { get; }
        /// <summary>
        ///   V AKRAKU
        /// </summary>
        IBlokAKRAKU SectionFive { get; }
        /// <summary>
        ///   VI C_AKUBlw
        /// </summary>
        IBlokC_AKUBlw SectionSix { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach i korektach za pracowników (DRA),Imienny raport o należnych składkach za osoby (DRA),Imienny raport o należnych korektach za osoby (DRA),Imienny raport o wypłaconych z FP zasiłkach, ub. wypadkowym za osoby (DRA)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000475")]
    public interface IDokDOKPL
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I RCZUS
        /// </summary>
        IBlokRCZUS SectionOne { get; }
        /// <summary>
        ///   II PPWP
        /// </summary>
        IBlokPPWP SectionTwo { get; }
        /// <summary>
        ///   III DPS
        /// </summary>
        IBlokDPS SectionThree { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach i korektach za pracowników (DRA),Imienny raport o należnych składkach za osoby (DRA),Imienny raport o należnych korektach za osoby (DRA),Imienny raport o wypłaconych z FP zasiłkach, ub. wypadkowym za osoby (DRA)
    /// </summary>
    [ComVisible(true),Guid("AC201806-5732-4A28-9CB8-AAC62A000475")]
    public interface IDokDOKPL_A
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I RCZUS
        /// </summary>
        IBlokRCZUS_A I_RCZUS { get; }
        /// <summary>
        ///   II PPWP
        /// </summary>
        IBlokPPWP_A II_PPWP { get; }
        /// <summary>
        ///   III DPS
        /// </summary>
        IBlokDPS_A III_DPS { get; }
    }

    /// <summary>
    ///   Zamówienia
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000503")]
    public interface IDokZAMOWIENIE
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   Identyfikacja przesyłki
        /// </summary>
        IBlokDIPL I_DIPL { get; }
        /// <summary>
        ///   STS
        /// </summary>
        IBlokSTS II_STS { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach za pracowników (DRA, IMIENNY RANPRACOWNIKOW)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000457")]
    public interface IDrameroDocumentDra
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DADRA
        /// </summary>
        IBlokDADRA I_DADRA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        ///   III INN7 
        /// </summary>
        IBlokINN7 SectionIII { get; }
        /// <summary>
        ///   IV ZSDRAI
        /// </summary>
        ISectionZsdrai SectionIV { get; }
        /// <summary>
        ///   V ZWDRA
        /// </summary>
        IBlokZWDRA SectionV { get; }
        /// <summary>
        ///   VI RIVDRA
        /// </summary>
        IBlokRIVDRA VI_RIVDRA { get; }
        /// <summary>
        ///   VII ZSDRA
        /// </summary>
        IBlokZSDRA SectionVII { get; }
        /// <summary>
        ///   VIII ZDRAV
        /// </summary>
        IBlokZDRAV SectionVIII { get; }
        /// <summary>
        ///   IX LSKD
        /// </summary>
        IBlokLSKD SectionIX { get; }
        /// <summary>
        ///   X KNDK
        /// </summary>
        IBlokKNDK SectionX { get; }
        /// <summary>
        ///   XI DDDU
        /// </summary>
        IBlokDDDU SectionXI { get; }
        /// <summary>
        ///   Informacja o płatniku (OPL)
        /// </summary>
        IBlokOPLS XII_OPLS { get; }
        /// <summary>
        ///   XIII STS
        /// </summary>
        IBlokSTS SectionXIII { get; }
        /// <summary>
        ///   XIV NSW 
        /// </summary>
        IBlokNSW SectionXIV { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach i korektach za pracowników (DRA),Imienny raport o należnych składkach za osoby (DRA),Imienny raport o należnych korektach za osoby (DRA),Imienny raport o wypłaconych z FP zasiłkach, ub. wypadkowym za osoby (DRA)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000489")]
    public interface ITaxFormDrameroDraA
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DADRA
        /// </summary>
        IBlokDADRA I_DADRA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        ///   III INN7 
        /// </summary>
        IBlokINN7 SectionThree { get; }
        /// <summary>
        ///   IV ZSDRAI
        /// </summary>
        ISectionZsdrai SectionFour { get; }
        /// <summary>
        ///   V ZWDRA
        /// </summary>
        IBlokZWDRA SectionFive { get; }
        /// <summary>
        ///   VI RIVDRA
        /// </summary>
        IBlokRIVDRA VI_RIVDRA { get; }
        /// <summary>
        ///   VII ZSDRA
        /// </summary>
        IBlokZSDRA SectionSeven { get; }
        /// <summary>
        ///   VIII ZDRAV
        /// </summary>
        IBlokZDRAV SectionEight { get; }
        /// <summary>
        ///   IX LSKD
        /// </summary>
        IBlokLSKD SectionNine { get; }
        /// <summary>
        ///   X KNDK
        /// </summary>
        IBlokKNDK SectionTen { get; }
        /// <summary>
        ///   XI DDDU
        /// </summary>
        IBlokDDDU SectionEleven { get; }
        /// <summary>
        ///   Informacja o płatniku (OPL)
        /// </summary>
        IBlokOPLS XII_OPLS { get; }
        /// <summary>
        ///   XIII STS
        /// </summary>
        IBlokSTS SectionThirteen { get; }
        /// <summary>
        ///   XIV NSW 
        /// </summary>
        IBlokNSW SectionFourteen { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach i korektach za pracowników (DRA),Imienny raport o należnych składkach za osoby (DRA),Imienny raport o należnych korektach za osoby (DRA),Imienny raport o wypłaconych z FP zasiłkach, ub. wypadkowym za osoby (DRA)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000501")]
    public interface IDokZUSDRA_B
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DADRA
        /// </summary>
        IBlokDADRA I_DADRA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        ///   III INNI 
        /// </summary>
        IBlokINNI III_INNI { get; }
        /// <summary>
        ///   IV ZSDRAI
        /// </summary>
        ISectionZsdrai IV_ZSDRAI { get; }
        /// <summary>
        ///   V ZWDRA
        /// </summary>
        IBlokZWDRA V_ZWDRA { get; }
        /// <summary>
        ///   VI RIVDRA
        /// </summary>
        IBlokRIVDRA VI_RIVDRA { get; }
        /// <summary>
        ///   VII ZSDRA
        /// </summary>
        IBlokZSDRA VII_ZSDRA { get; }
        /// <summary>
        ///   VIII ZDRAV
        /// </summary>
        IBlokZDRAV VIII_ZDRAV { get; }
        /// <summary>
        ///   IX LSKD
        /// </summary>
        IBlokLSKD IX_LSKD { get; }
        /// <summary>
        ///   X KNDK
        /// </summary>
        IBlokKNDK X_KNDK { get; }
        /// <summary>
        ///   XI DDDU
        /// </summary>
        IBlokDDDU XI_DDDU { get; }
        /// <summary>
        ///   Informacja o płatniku (OPL)
        /// </summary>
        IBlokOPLS XII_OPLS { get; }
        /// <summary>
        ///   XIII STS
        /// </summary>
        IBlokSTS XIII_STS { get; }
        /// <summary>
        ///   XIV NSW 
        /// </summary>
        IBlokNSW XIV_NSW { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach i korektach za pracowników (DRA),Imienny raport o należnych składkach za osoby (DRA),Imienny raport o należnych korektach za osoby (DRA),Imienny raport o wypłaconych z FP zasiłkach, ub. wypadkowym za osoby (DRA)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000529")]
    public interface IDokZUSDRA_C
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DADRA
        /// </summary>
        IBlokC_DADRA I_C_DADRA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokC_DIPL II_C_DIPL { get; }
        /// <summary>
        ///   III INNI 
        /// </summary>
        IBlokC_INNI III_C_INNI { get; }
        /// <summary>
        ///   IV ZSDRAI
        /// </summary>
        IBlokC_ZSDRAI IV_C_ZSDRAI { get; }
        /// <summary>
        ///   V ZWDRA
        /// </summary>
        IBlokC_ZWDRA V_C_ZWDRA { get; }
        /// <summary>
        ///   VI RIVDRA
        /// </summary>
        IBlokC_RIVDRA VI_C_RIVDRA { get; }
        /// <summary>
        ///   VII ZSDRA
        /// </summary>
        IBlokC_ZSDRA VII_C_ZSDRA { get; }
        /// <summary>
        ///   VIII ZDRAV
        /// </summary>
        IBlokC_ZDRAV VIII_C_ZDRAV { get; }
        /// <summary>
        ///   IX ZESKLFPOM
        /// </summary>
        IBlokC_ZESKLFPOM IX_C_ZESKLFPOM { get; }
        /// <summary>
        ///   X DDDU
        /// </summary>
        IBlokC_DDDU X_C_DDDU { get; }
        /// <summary>
        ///   Informacja o płatniku (OPL)
        /// </summary>
        IBlokC_OPLS XI_C_OPLS { get; }
        /// <summary>
        ///   XIII STS
        /// </summary>
        IBlokC_STS XIII_C_STS { get; }
        /// <summary>
        ///   XIV NSW 
        /// </summary>
        IBlokC_NSW XIV_C_NSW { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach i korektach za pracowników (DRA),Imienny raport o należnych składkach za osoby (DRA),Imienny raport o należnych korektach za osoby (DRA),Imienny raport o wypłaconych z FP zasiłkach, ub. wypadkowym za osoby (DRA)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000557")]
    public interface IDokZUSDRA_D
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DADRA
        /// </summary>
        IBlokD_DADRA I_D_DADRA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokD_DIPL II_D_DIPL { get; }
        /// <summary>
        ///   III INNI 
        /// </summary>
        IBlokD_INNI III_D_INNI { get; }
        /// <summary>
        ///   IV ZSDRAI
        /// </summary>
        IBlokD_ZSDRAI IV_D_ZSDRAI { get; }
        /// <summary>
        ///   V ZWDRA
        /// </summary>
        IBlokD_ZWDRA V_D_ZWDRA { get; }
        /// <summary>
        ///   VI RIVDRA
        /// </summary>
        IBlokD_RIVDRA VI_D_RIVDRA { get; }
        /// <summary>
        ///   VII ZSDRA
        /// </summary>
        IBlokD_ZSDRA VII_D_ZSDRA { get; }
        /// <summary>
        ///   VIII ZDRAV
        /// </summary>
        IBlokD_ZDRAV VIII_D_ZDRAV { get; }
        /// <summary>
        ///   IX ZESKLFPOM
        /// </summary>
        IBlokD_ZESKLFPOM IX_D_ZESKLFPOM { get; }
        /// <summary>
        ///   X DDDU
        /// </summary>
        IBlokD_DDDU X_D_DDDU { get; }
        /// <summary>
        ///   Informacja o płatniku (OPL)
        /// </summary>
        IBlokD_OPLS XI_D_OPLS { get; }
        /// <summary>
        ///   XIII STS
        /// </summary>
        IBlokD_STS XIII_D_STS { get; }
        /// <summary>
        ///   XIV NSW 
        /// </summary>
        IBlokD_NSW XIV_D_NSW { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach za zleceniobiorców (IWA, IMIENNY RAPZLECENIOBIORCOW)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000499")]
    public interface IDokZUSIWA
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DOIWA
        /// </summary>
        IBlokDOIWA I_DOIWA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        ///   III DOLUUW
        /// </summary>
        IBlokDOLUUW III_DOLUUW { get; }
        /// <summary>
        ///   IV ZDKRPS
        /// </summary>
        IWorkforceBlock IV_ZDKRPS { get; }
        /// <summary>
        ///   Składki na ubezpieczenie zdrowotne w imieniu ubezpieczonych
        /// </summary>
        IBlokADKP V_ADKP { get; }
        /// <summary>
        ///   Informacja o płatniku (OPL)
        /// </summary>
        IBlokOPLR VI_OPLR { get; }
        /// <summary>
        ///   STS
        /// </summary>
        IBlokSTS VII_STS { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach za zleceniobiorców (IWA, IMIENNY RAPZLECENIOBIORCOW)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000527")]
    public interface IDokZUSIWA_C
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DOIWA
        /// </summary>
        IBlokC_DOIWA I_C_DOIWA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokC_DIPL II_C_DIPL { get; }
        /// <summary>
        ///   III DOLUUW
        /// </summary>
        IBlokC_DOLUUW III_C_DOLUUW { get; }
        /// <summary>
        ///   IV ZDKRPS
        /// </summary>
        IBlokC_ZDKRPS IV_C_ZDKRPS { get; }
        /// <summary>
        ///   Składki na ubezpieczenie zdrowotne w imieniu ubezpieczonych
        /// </summary>
        IBlokC_ADKP V_C_ADKP { get; }
        /// <summary>
        ///   Informacja o płatniku (OPL)
        /// </summary>
        IBlokC_OPLR VI_C_OPLR { get; }
        /// <summary>
        ///   STS
        /// </summary>
        IBlokC_STS VII_C_STS { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach za zleceniobiorców (IWA, IMIENNY RAPZLECENIOBIORCOW)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000555")]
    public interface IDrameroFormIwa
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DOIWA
        /// </summary>
        IBlokD_DOIWA SectionI { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokD_DIPL II_D_DIPL { get; }
        /// <summary>
        ///   III DOLUUW
        /// </summary>
        IBlokD_DOLUUW SectionIII { get; }
        /// <summary>
        ///   IV ZDKRPS
        /// </summary>
        IBlokD_ZDKRPS SectionIv { get; }
        /// <summary>
        ///   Składki na ubezpieczenie zdrowotne w imieniu ubezpieczonych
        /// </summary>
        IBlokD_ADKP SectionV { get; }
        /// <summary>
        ///   Informacja o płatniku (OPL)
        /// </summary>
        IBlokD_OPLR VI_D_OPLR { get; }
        /// <summary>
        ///   STS
        /// </summary>
        IBlokD_STS SectionVii { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach za osoby (ORC, IMIENNY RAPORT OSOB)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000459")]
    public interface IDrameroDocumentRca
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DORCA
        /// </summary>
        IBlokDORCA I_DORCA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        ///   III DDORCA
        /// </summary>
        IBlokDDORCA III_DDORCA { get; }
        /// <summary>
        ///   VII OPLR
        /// </summary>
        IBlokOPLR VII_OPLR { get; }
        /// <summary>
        ///   VIII STS
        /// </summary>
        IBlokSTS SectionVIII { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach za osoby (ORC, IMIENNY RAPORT OSOB)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000509")]
    public interface IDokZUSRCA_C
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DORCA
        /// </summary>
        IBlokC_DORCA I_C_DORCA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokC_DIPL II_C_DIPL { get; }
        /// <summary>
        ///   III DDORCA
        /// </summary>
        IBlokC_DDORCA III_C_DDORCA { get; }
        /// <summary>
        ///   VII OPLR
        /// </summary>
        IBlokC_OPLR VII_C_OPLR { get; }
        /// <summary>
        ///   VIII STS
        /// </summary>
        IBlokC_STS VIII_C_STS { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach za osoby (ORC, IMIENNY RAPORT OSOB)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000537")]
    public interface IDrameroFormRca
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DORCA
        /// </summary>
        IBlokD_DORCA I_D_DORCA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokD_DIPL II_D_DIPL { get; }
        /// <summary>
        ///   III DDORCA
        /// </summary>
        IBlokD_DDORCA III_D_DDORCA { get; }
        /// <summary>
        ///   V OPLR
        /// </summary>
        IBlokD_OPLR V_D_OPLR { get; }
        /// <summary>
        ///   VIII STS
        /// </summary>
        IBlokD_STS SectionVIII { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach za osoby (ORG, IMIENNY RAPORT OSOB GOSPODAROWANIE ZA GRANICĄ)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000461")]
    public interface IDrameroDocumentRga
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DORGA
        /// </summary>
        IBlokDORGA I_DORGA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        ///   III DDOURGA
        /// </summary>
        IBlokDDOURGA III_DDOURGA { get; }
        /// <summary>
        ///   VII OPLR
        /// </summary>
        IBlokOPLR VII_OPLR { get; }
        /// <summary>
        ///   VIII STS
        /// </summary>
        IBlokSTS SectionVIII { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach za osoby (ORS, IMIENNY RAPORT OSOB CIĄG DALSZY)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000463")]
    public interface IDrameroDocumentRna
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DORNA
        /// </summary>
        IBlokDORNA I_DORNA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        ///   III DDORNA
        /// </summary>
        IBlokDDORNA III_DDORNA { get; }
        /// <summary>
        ///   V OPLR
        /// </summary>
        IBlokOPLR V_OPLR { get; }
        /// <summary>
        ///   VI STS
        /// </summary>
        IBlokSTS SectionVI { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach w szczególnych przypadkach (ORL, IMIENNY RAPORT OSOB KONTYNUACJA)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000465")]
    public interface IDrameroDocumentRsa
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DORSA
        /// </summary>
        IBlokDORSA I_DORSA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        ///   III DDORSA
        /// </summary>
        IBlokDDORSA III_DDORSA { get; }
        /// <summary>
        ///   XI OPLR
        /// </summary>
        IBlokOPLR XI_OPLR { get; }
        /// <summary>
        ///   XII STS
        /// </summary>
        IBlokSTS SectionXII { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach w szczególnych przypadkach (ORL, IMIENNY RAPORT OSOB KONTYNUACJA)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000511")]
    public interface IDokZUSRSA_C
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DORSA
        /// </summary>
        IBlokC_DORSA I_C_DORSA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokC_DIPL II_C_DIPL { get; }
        /// <summary>
        ///   III DDORSA
        /// </summary>
        IBlokC_DDORSA III_C_DDORSA { get; }
        /// <summary>
        ///   XI OPLR
        /// </summary>
        IBlokC_OPLR XI_C_OPLR { get; }
        /// <summary>
        ///   XII STS
        /// </summary>
        IBlokC_STS XII_C_STS { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach w szczególnych przypadkach (ORL, IMIENNY RAPORT OSOB KONTYNUACJA)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000539")]
    public interface IDrameroFormRsa
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DORSA
        /// </summary>
        IBlokD_DORSA I_D_DORSA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokD_DIPL II_D_DIPL { get; }
        /// <summary>
        ///   III DDORSA
        /// </summary>
        IBlokD_DDORSA III_D_DDORSA { get; }
        /// <summary>
        ///   XI OPLR
        /// </summary>
        IBlokD_OPLR XI_D_OPLR { get; }
        /// <summary>
        ///   XII STS
        /// </summary>
        IBlokD_STS SectionXii { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach za osoby (ORZ, IMIENNY RAPORT OSOB ZLECENIE)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000467")]
    public interface IDrameroDocumentRza
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DORZA
        /// </summary>
        IBlokDORZA I_DORZA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        ///   III DDORZA
        /// </summary>
        IBlokDDORZA SectionIII { get; }
        /// <summary>
        ///   XIII OPLR
        /// </summary>
        IBlokOPLR SectionXIII { get; }
        /// <summary>
        ///   XIV STS
        /// </summary>
        IBlokSTS SectionXIV { get; }
    }

    /// <summary>
    ///   Imienny raport o należnych składkach za osoby (ORZ, IMIENNY RAPORT OSOB ZLECENIE)
    /// </summary>
    [ComVisible(true),Guid("AC201206-5732-4A28-9CB8-AAC62A000513")]
    public interface IDokZUSRZA_C
    {
        /// <summary>
        ///   Id dokumentu
        /// </summary>
        Int64 Id { get; set; }
        /// <summary>
        ///   Weryfikuj wielokrotny dokument nadrzędny (DRAMERO-DRA, PIT-36 etc)
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        ///   I DORZA
        /// </summary>
        IBlokC_DORZA I_C_DORZA { get; }
        /// <summary>
        ///   II DIPL
        /// </summary>
        IBlokC_DIPL II_C_DIPL { get; }
        /// <summary>
        ///   III DDORZA
        /// </summary>
        IBlokC_DDORZA III_C_DDORZA { get; }
        /// <summary>
        ///   XIII OPLR
        /// </summary>
        IBlokC_OPLR XIII_C_OPLR { get; }
        /// <summary>
        ///   XIV STS
        /// </summary>
        IBlokC_STS XIV_C_STS { get; }
    }
}
