using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

/// \ingroup PolaWWW
/// @{
namespace SYVAFEN.KLIENT.WEBWRF
{    
    /// <summary>
    /// Interfejs do metod bloku na formularzu
    /// </summary>
    [ComVisibleAttribute(true)]
    [Guid("AC201206-2D22-431D-A4B5-C3F72FF88504")]
    public interface IBlok
    {
        /// <summary>
        /// Dokument do którego należy ten blok
        /// </summary>
        IDokument ParentDocument { get; set;}
                
        /// <summary>
        /// Id Obiektu w tabeli SQL
        /// </summary>
        /// <returns>ID</returns>
        long Id { get; set; }

        /// <summary>
        /// Typ bloku
        /// </summary>
        enTypBloku TypBloku { get; }

        /// <summary>
        /// Określa czy blok jest bezpośrednim członkiem dokumentu
        /// </summary>
        bool Powtarzalny { get; }

        /// <summary>
        /// Symbol bloku
        /// </summary>
        string Symbol { get; set; }

        /// <summary>
        /// Numer Bloku
        /// </summary>
        short Nr { get; }

        /// <summary>
        /// Pola bloku w reprezentacji wewnętrznej
        /// </summary>
        /// <returns></returns>
        Dictionary<string, IPole> Pola { get; }

        /// <summary>
        /// Pola bloku w reprezentacji wydruku
        /// </summary>
        Dictionary<string, IPole> PolaPap { get; }

        /// <summary>
        /// Właściwość do definiowania dokumentu nadrzędnego. Dokument może być 
        /// w tym wypadku board-dokumentem nadrzędnym.
        /// </summary>
        IDokument Dokument { get; set;}

        /// <summary>
        /// Zwraca dokument nadrzędny dla danego bloku. Może być dokumentem pośrendim dla bloku
        /// a nie członkiem bloku-BOARDU.
        /// </summary>
        enTypDokumentu TypDokNad { get; }
    }

    /// <summary>
    /// Interfejs bloku danych ADIP Deklaracja
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000003")]
    [ComVisible(true)]
    public interface IBlokADIP
    {
        /// <summary>
        /// Dokument do którego należy ten blok
        /// </summary>
        IDokument ParentDocument { get; set;}

        /// <summary>
        /// Id Obiektu w tabeli SQL
        /// </summary>
        /// <returns>ID</returns>
        long Id { get; set; }
        /// <summary>
        /// TaxId
        /// </summary>
        IPole_Tekst TaxId { get; }        
        /// <summary>
        /// P2_Regon
        /// </summary>
        IPole_Tekst P2_Regon { get; }        
        /// <summary>
        /// P3_Pesel
        /// </summary>
        IPole_Tekst P3_Pesel { get; }        
        /// <summary>
        /// DocumentType
        /// </summary>
        IPole_Tekst DocumentType { get; }        
        /// <summary>
        /// P5_SeriaNrDok
        /// </summary>
        IPole_Tekst P5_SeriaNrDok { get; }        
        /// <summary>
        /// ShortName
        /// </summary>
        IPole_Tekst ShortName { get; }        
        /// <summary>
        /// Surname
        /// </summary>
        IPole_Tekst Surname { get; }        
        /// <summary>
        /// P8_ImiePierw
        /// </summary>
        IPole_Tekst P8_ImiePierw { get; }        
        /// <summary>
        /// P9_DataUrodz
        /// </summary>
        IPole_DataDDMMRRRR P9_DataUrodz { get; }        
    }

    /// <summary>
    /// Interfejs bloku danych ADIU Deklaracja
    /// </summary>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000005")]
    public interface IBlokADIU
    {
        /// <summary>
        /// Dokument do którego należy ten blok
        /// </summary>
        IDokument ParentDocument { get; set;}

        /// <summary>
        /// Id Obiektu w tabeli SQL
        /// </summary>
        /// <returns>ID</returns>
        long Id { get; set; }
        /// <summary>
        /// P1_Pesel
        /// </summary>
        IPole_Tekst P1_Pesel { get; }        
        /// <summary>
        /// P2_NIP
        /// </summary>
        IPole_Tekst P2_NIP { get; }        
        /// <summary>
        /// P3_RodzDok
        /// </summary>
        IPole_Tekst P3_RodzDok { get; }        
        /// <summary>
        /// P4_SeriaNrDok
        /// </summary>
        IPole_Tekst P4_SeriaNrDok { get; }        
        /// <summary>
        /// P5_Nazwisko
        /// </summary>
        IPole_Tekst P5_Nazwisko { get; }        
        /// <summary>
        /// P6_ImiePierw
        /// </summary>
        IPole_Tekst P6_ImiePierw { get; }        
        /// <summary>
        /// P7_DataUrodz
        /// </summary>
        IPole_DataDDMMRRRR P7_DataUrodz { get; }        
    }

    /// <summary>
    /// Interfejs bloku danych ADKB Deklaracja
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000007")]
    [ComVisible(true)]
    public interface IBlokADKB
    {
        /// <summary>
        /// Dokument do którego należy ten blok
        /// </summary>
        IDokument ParentDocument { get; set;}

        /// <summary>
        /// Id Obiektu w tabeli SQL
        /// </summary>
        /// <returns>ID</returns>
        long Id { get; set; }
        /// <summary>
        /// P1_KodPocztowy
        /// </summary>
        IPole_Liczba P1_KodPocztowy { get; }        
        /// <summary>
        /// P2_Miejscowosc
        /// </summary>
        IPole_Tekst P2_Miejscowosc { get; }        
        /// <summary>
        /// P3_Ulica
        /// </summary>
        IPole_Tekst P3_Ulica { get; }        
        /// <summary>
        /// P4_NumerDomu
        /// </summary>
        IPole_Tekst P4_NumerDomu { get; }        
        /// <summary>
        /// P5_NumerLokalu
        /// </summary>
        IPole_Tekst P5_NumerLokalu { get; }        
        /// <summary>
        /// P6_SkrPocztowa
        /// </summary>
        IPole_Tekst P6_SkrPocztowa { get; }        
        /// <summary>
        /// P7_Telefon
        /// </summary>
        IPole_Tekst P7_Telefon { get; }        
        /// <summary>
        /// P8_Faks
        /// </summary>
        IPole_Tekst P8_Faks { get; }        
        /// <summary>
        /// P9_AdrPocztyEl
        /// </summary>
        IPole_Tekst P9_AdrPocztyEl { get; }        
    }

    /// <summary>
    /// Interfejs bloku danych ADKP Deklaracja
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000009")]
    [ComVisible(true)]
    public interface IBlokADKP
    {
        /// <summary>
        /// Dokument do którego należy ten blok
        /// </summary>
        IDokument ParentDocument { get; set;}

        /// <summary>
        /// Id Obiektu w tabeli SQL
        /// </summary>
        /// <returns>ID</returns>
        long Id { get; set; }
        /// <summary>
        /// P1_KodPocztowy
        /// </summary>
        IPole_Liczba P1_KodPocztowy { get; }        
        /// <summary>
        /// P2_Miejscowosc
        /// </summary>
        IPole_Tekst P2_Miejscowosc { get; }        
        /// <summary>
        /// P3_Ulica
        /// </summary>
        IPole_Tekst P3_Ulica { get; }        
        /// <summary>
        /// P4_NumerDomu
        /// </summary>
        IPole_Tekst P4_NumerDomu { get; }        
        /// <summary>
        /// P5_NumerLokalu
        /// </summary>
        IPole_Tekst P5_NumerLokalu { get; }        
        /// <summary>
        /// P6_TelDoTeletr
        /// </summary>
        IPole_Tekst P6_TelDoTeletr { get; }        
        /// <summary>
        /// P7_SkrPocztowa
        /// </summary>
        IPole_Tekst P7_SkrPocztowa { get; }        
        /// <summary>
        /// P8_Telefon
        /// </summary>
        IPole_Tekst P8_Telefon { get; }        
        /// <summary>
        /// P9_Faks
        /// </summary>
        IPole_Tekst P9_Faks { get; }        
        /// <summary>
        /// P10_AdrPocztyEl
        /// </summary>
        IPole_Tekst P10_AdrPocztyEl { get; }        
    }

    /// <summary>
    /// Interfejs bloku danych ADKRAP Deklaracja
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000011")]
    [ComVisible(true)]
    public interface IBlokADKRAP
    {
        /// <summary>
        /// Dokument do którego należy ten blok
        /// </summary>
        IDokument ParentDocument { get; set;}

        /// <summary>
        /// Id Obiektu w tabeli SQL
        /// </summary>
        /// <returns>ID</returns>
        long Id { get; set; }
        /// <summary>
        /// P1_KodPocztowy
        /// </summary>
        IPole_Liczba P1_KodPocztowy { get; }        
        /// <summary>
        /// P2_Miejscowosc
        /// </summary>
        IPole_Tekst P2_Miejscowosc { get; }        
        /// <summary>
        /// P3_Gmina
        /// </summary>
        IPole_Tekst P3_Gmina { get; }        
        /// <summary>
        /// P4_Ulica
        /// </summary>
        IPole_Tekst P4_Ulica { get; }        
        /// <summary>
        /// P5_NumerDomu
        /// </summary>
        IPole_Tekst P5_NumerDomu { get; }        
        /// <summary>
        /// P6_NumerLokalu
        /// </summary>
        IPole_Tekst P6_NumerLokalu { get; }        
        /// <summary>
        /// P7_Telefon
        /// </summary>
        IPole_Tekst P7_Telefon { get; }        
        /// <summary>
        /// P8_Faks
        /// </summary>
        IPole_Tekst P8_Faks { get; }        
    }

    /// <summary>
    /// Interfejs bloku danych ADPG_AP Deklaracja
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000013")]
    [ComVisible(true)]
    public interface IBlokADPGAP
    {
        /// <summary>
        /// Dokument do którego należy ten blok
        /// </summary>
        IDokument ParentDocument { get; set;}

        /// <summary>
        /// Id Obiektu w tabeli SQL
        /// </summary>
        /// <returns>ID</returns>
        long Id { get; set; }
        /// <summary>
        /// P1_KodRodzZgl2
        /// </summary>
        IPole_Tekst P1_KodRodzZgl2 { get; }        
        /// <summary>
        /// P2_KodPocztowy
        /// </summary>
        IPole_Liczba P2_KodPocztowy { get; }        
        /// <summary>
        /// P3_Miejscowosc
        /// </summary>
        IPole_Tekst P3_Miejscowosc { get; }        
        /// <summary>
        /// P4_Gmina
        /// </summary>
        IPole_Tekst P4_Gmina { get; }        
        /// <summary>
        /// P5_Ulica
        /// </summary>
        IPole_Tekst P5_Ulica { get; }        
        /// <summary>
        /// P6_NumerDomu
        /// </summary>
        IPole_Tekst P6_NumerDomu { get; }        
        /// <summary>
        /// P7_NumerLokalu
        /// </summary>
        IPole_Tekst P7_NumerLokalu { get; }        
        /// <summary>
        /// P8_Telefon
        /// </summary>
        IPole_Tekst P8_Telefon { get; }        
        /// <summary>
        /// P9_Faks
        /// </summary>
        IPole_Tekst P9_Faks { get; }

        /// <summary>
        /// PStatus_WR
        /// </summary>
        IPole_Tekst PStatusWr { get; }

        /// <summary>
        /// PStatus_PT
        /// </summary>
        IPole_Tekst PStatusPt { get; }

    }

    /// <summary>
    /// Interfejs bloku danych ADSAP_AP Deklaracja
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000015")]
    [ComVisible(true)]
    public interface IBlokADSAPAP
    {
        /// <summary>
        /// Dokument do którego należy ten blok
        /// </summary>
        IDokument ParentDocument { get; set;}

        /// <summary>
        /// Id Obiektu w tabeli SQL
        /// </summary>
        /// <returns>ID</returns>
        long Id { get; set; }
        /// <summary>
        /// P1_KodPocztowy
        /// </summary>
        IPole_Liczba P1_KodPocztowy { get; }        
        /// <summary>
        /// P2_Miejscowosc
        /// </summary>
        IPole_Tekst P2_Miejscowosc { get; }        
        /// <summary>
        /// P3_Gmina
        /// </summary>
        IPole_Tekst P3_Gmina { get; }        
        /// <summary>
        /// P4_Ulica
        /// </summary>
        IPole_Tekst P4_Ulica { get; }        
        /// <summary>
        /// P5_NumerDomu
        /// </summary>
        IPole_Tekst P5_NumerDomu { get; }        
        /// <summary>
        /// P6_NumerLokalu
        /// </summary>
        IPole_Tekst P6_NumerLokalu { get; }        
        /// <summary>
        /// P7_Telefon
        /// </summary>
        IPole_Tekst P7_Telefon { get; }        
        /// <summary>
        /// P8_Faks
        /// </summary>
        IPole_Tekst P8_Faks { get; }        
        /// <summary>
        /// P9_AdrPocztyEl
        /// </summary>
        IPole_Tekst P9_AdrPocztyEl { get; }        
    }

    /// <summary>
    /// Interfejs bloku danych ADZA Deklaracja
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000017")]
    [ComVisible(true)]
    public interface IBlokADZA
    {
        /// <summary>
        /// Dokument do którego należy ten blok
        /// </summary>
        IDokument ParentDocument { get; set;}

        /// <summary>
        /// Id Obiektu w tabeli SQL
        /// </summary>
        /// <returns>ID</returns>
        long Id { get; set; }
        /// <summary>
        /// P1_KodPocztowy
        /// </summary>
        IPole_Liczba P1_KodPocztowy { get; }        
        /// <summary>
        /// P2_Miejscowosc
        /// </summary>
        IPole_Tekst P2_Miejscowosc { get; }        
        /// <summary>
        /// P3_Gmina
        /// </summary>
        IPole_Tekst P3_Gmina { get; }        
        /// <summary>
        /// P4_Ulica
        /// </summary>
        IPole_Tekst P4_Ulica { get; }        
        /// <summary>
        /// P5_NumerDomu
        /// </summary>
        IPole_Tekst P5_NumerDomu { get; }        
        /// <summary>
        /// P6_NumerLokalu
        /// </summary>
        IPole_Tekst P6_NumerLokalu { get; }        
        /// <summary>
        /// P7_Telefon
        /// </summary>
        IPole_Tekst P7_Telefon { get; }        
        /// <summary>
        /// P8_Faks
        /// </summary>
        IPole_Tekst P8_Faks { get; }        
    }
}
/// @} <!-- KONIEC NOWEJ TEMATYKI -->
