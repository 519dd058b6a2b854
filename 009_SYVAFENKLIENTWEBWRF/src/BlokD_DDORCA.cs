using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Block with the applicant's identification (section A), insurance title, contribution bases and
  /// contribution amounts by funding source (section B), health insurance (section C), amounts paid
  /// in the month (section D) and status fields. The GUID and default interface fix the COM
  /// identity, so COM clients that bind to it depend on them staying unchanged.
  /// </summary>
  [ComVisible(true)]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000184")]
  [ComDefaultInterface(typeof(IBlokD_DDORCA))]
  public class BlokD_DDORCA : DaneBloku, IBlokD_DDORCA
  {
    /// <summary>
    /// Nazwisko wnioskodawcy 
    /// </summary>
    T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31, 1, 0, 1, "A");
    /// <summary>
    /// Pierwsze imię wnioskodawcy.
    /// </summary>
    T_LANCUCH_IMIE m_PA_2_ImiePierw = new T_LANCUCH_IMIE(22, 2, 0, 2, "A");
    /// <summary>
    /// Rodzaj identyfikatora wnioskodawcy (PESEL, NIP, seria i numer paszportu)
    /// </summary>
    T_SLOWNIK m_PA_3_TypId = new T_SLOWNIK(1, 3, 0, 3, "A");
    /// <summary>
    /// Identyfikator wnioskodawcy (wartość identyfikatora)
    /// </summary>
    T_LANCUCH_LICZBYZNAKI m_PA_4_Identyfik = new T_LANCUCH_LICZBYZNAKI(11, 4, 0, 4, "A");
    /// <summary>
    /// Kod tytułu ubezpieczenia
    /// </summary>
    T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4, 5, 1, 1, "B");
    /// <summary>
    /// Prawo do emerytury
    /// </summary>
    T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1, 5, 2, 1, "B");
    /// <summary>
    /// Status niepełnosprawności
    /// </summary>
    T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1, 5, 3, 1, "B");
    /// <summary>
    /// Informacja o przysługiwaniu refundacji podwyższonej składki
    /// </summary>
    T_SLOWNIK m_PB_2_InfOPrRPod = new T_SLOWNIK(1, 6, 0, 2, "B");
    /// <summary>
    /// Wymiar czasu pracy wnioskodawcy - licznik
    /// </summary>
    T_ULAMEK33 m_PB_3_1WymCZPrL = new T_ULAMEK33(3, 7, 1, 3, "B");
    /// <summary>
    /// Wymiar czasu pracy wnioskodawcy - mianownik
    /// </summary>
    T_ULAMEK33 m_PB_3_2WymCZPrM = new T_ULAMEK33(3, 7, 2, 3, "B");
    /// <summary>
    /// Podstawa wymiaru składki na ubezpieczenie emerytalne obliczona zgodnie z przepisami o systemie ubezpieczeń społecznych
    /// </summary>
    AmountField m_PB_4_PodWymER = new AmountField(8, 8, 0, 4, "B");
    /// <summary>
    /// Podstawa wymiaru składki na ubezpieczenie chorobowe obliczona zgodnie z przepisami o systemie ubezpieczeń społecznych
    /// </summary>
    AmountField m_PB_5_PodWymCh = new AmountField(8, 9, 0, 5, "B");
    /// <summary>
    /// Podstawa wymiaru składki na ubezpieczenie wypadkowe obliczona zgodnie z przepisami o systemie ubezpieczeń społecznych
    /// </summary>
    AmountField m_PB_6_PodWymWy = new AmountField(8, 10, 0, 6, "B");
    /// <summary>
    /// Kwota składki należnej za wnioskodawcę na ubezpieczenie emerytalne
    /// </summary>
    AmountField m_PB_7_KwSklEU_r_N = new AmountField(7, 11, 0, 7, "B");
    /// <summary>
    /// Kwota składki należnej za wnioskodawcę na ubezpieczenie rentowe
    /// </summary>
    AmountField m_PB_8_KwSklRU_r_N = new AmountField(7, 12, 0, 8, "B");
    /// <summary>
    /// Kwota składki należnej za wnioskodawcę na ubezpieczenie chorobowe
    /// </summary>
    AmountField m_PB_9_KwSklCHU_r_N = new AmountField(7, 13, 0, 9, "B");
    /// <summary>
    /// Kwota składki należnej za wnioskodawcę na ubezpieczenie wypadkowe
    /// </summary>
    AmountField m_PB_10_KwSklWYU_r = new AmountField(7, 14, 0, 10, "B");
    /// <summary>
    /// Kwota składki należnej za wnioskodawcę  płatnej przez płatnika składek na ubezpieczenie emerytalne
    /// </summary>
    AmountField m_PB_11_KwSklEP_r_N = new AmountField(7, 15, 0, 11, "B");
    /// <summary>
    /// Kwota składki należnej za wnioskodawcę płatnej przez płatnika składek na ubezpieczenie rentowe
    /// </summary>
    AmountField m_PB_12_KwSklRP_r_N = new AmountField(7, 16, 0, 12, "B");
    /// <summary>
    /// Kwota składki należnej za wnioskodawcę płatnej przez płatnika składek na ubezpieczenie chorobowe
    /// </summary>
    AmountField m_PB_13_KwSklCHP_r = new AmountField(7, 17, 0, 13, "B");
    /// <summary>
    /// Kwota składki należnej za wnioskodawcę płatnej przez płatnika składek na ubezpieczenie wypadkowe
    /// </summary>
    AmountField m_PB_14_KwSklWYP_r = new AmountField(7, 18, 0, 14, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie emerytalne należnej za wnioskodawcę finansowanej ze środków budżetu państwa
    /// </summary>
    AmountField m_PB_15_KwSklEBP_r = new AmountField(7, 19, 0, 15, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie rentowe należnej za wnioskodawcę finansowanej ze środków budżetu państwa
    /// </summary>
    AmountField m_PB_16_KwSklRBP_r = new AmountField(7, 20, 0, 16, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie chorobowe należnej za wnioskodawcę finansowanej ze środków budżetu państwa
    /// </summary>
    AmountField m_PB_17_KwSklCHBP_r = new AmountField(7, 21, 0, 17, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie wypadkowe należnej za wnioskodawcę finansowanej ze środków budżetu państwa
    /// </summary>
    AmountField m_PB_18_KwSklWYBP_r = new AmountField(7, 22, 0, 18, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie emerytalne należnej za wnioskodawcę finansowanej ze środków PFRON
    /// </summary>
    AmountField m_PB_19_KwSklEPFRON_r = new AmountField(7, 23, 0, 19, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie rentowe należnej za wnioskodawcę finansowanej ze środków PFRON
    /// </summary>
    AmountField m_PB_20_KwSklRPFRON_r = new AmountField(7, 24, 0, 20, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie chorobowe należnej za wnioskodawcę finansowanej ze środków PFRON
    /// </summary>
    AmountField m_PB_21_KwSklCHPFRON_r = new AmountField(7, 25, 0, 21, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie wypadkowe należnej za wnioskodawcę finansowanej ze środków PFRON
    /// </summary>
    AmountField m_PB_22_KwSklWYPFRON_r = new AmountField(7, 26, 0, 22, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie emerytalne należnej za wnioskodawcę finansowanej z wpływów z Funduszu Składkowego
    /// </summary>
    AmountField m_PB_23_KwSklEFK_r = new AmountField(7, 27, 0, 23, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie rentowe należnej za wnioskodawcę finansowanej z wpływów z Funduszu Składkowego
    /// </summary>
    AmountField m_PB_24_KwSklRFK_r = new AmountField(7, 28, 0, 24, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie chorobowe należnej za wnioskodawcę finansowanej z wpływów z Funduszu Składkowego
    /// </summary>
    AmountField m_PB_25_KwSklCHFK_r = new AmountField(7, 29, 0, 25, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie wypadkowe należnej za wnioskodawcę finansowanej z wpływów z Funduszu Składkowego
    /// </summary>
    AmountField m_PB_26_KwSklWYFK_r = new AmountField(7, 30, 0, 26, "B");
    /// <summary>
    /// The first constructor argument sets the field width: totals and bases use 8 while single
    /// contribution amounts use 7, so a sum never has to fit in a narrower field than its parts.
    /// The last two arguments place the field on the form, for example item 27 of section "B".
    /// </summary>
    AmountField m_PB_27_KwObProgE = new AmountField(7, 31, 0, 27, "B");
    /// <summary>
    /// Suma składek należnych za wnioskodawcę z tytułu ubezpieczeń społecznych
    /// </summary>
    AmountField m_PB_28_LKwSkl = new AmountField(8, 32, 0, 28, "B");
    /// <summary>
    /// Podstawa wymiaru składki na ubezpieczenie zdrowotne
    /// </summary>
    AmountField m_PC_1_PodWymZdr = new AmountField(8, 33, 0, 1, "C");
    /// <summary>
    /// Kwota składki płatnej przez płatnika składek na ubezpieczenie zdrowotne za wnioskodawcę
    /// </summary>
    AmountField m_PC_2_KwSklZP_r = new AmountField(7, 34, 0, 2, "C");
    /// <summary>
    /// Kwota składki na ubezpieczenie zdrowotne finansowanej ze środków budżetu państwa z tytułu zatrudnienia wnioskodawcy
    /// </summary>
    AmountField m_PC_3_KwSklZBP_r = new AmountField(7, 35, 0, 3, "C");
    /// <summary>
    /// Kwota składki na ubezpieczenie zdrowotne
    /// </summary>
    AmountField m_PC_4_KwSklZU_r = new AmountField(7, 36, 0, 4, "C");
    /// <summary>
    /// Kwota składki na ubezpieczenie zdrowotne finansowanej z wpływów z Funduszu Składkowego z tytułu zatrudnienia wnioskodawcy
    /// </summary>
    AmountField m_PC_5_KwSklZFK_r = new AmountField(7, 37, 0, 5, "C");
    /// <summary>
    /// Section D amounts are numbered 1 to 3 within "D" and continue the running field number at
    /// 38, 39 and 40, after the last section C field, which is 37.
    /// </summary>
    AmountField m_PD_1_KwWypZRodO = new AmountField(7, 38, 0, 1, "D");
    AmountField m_PD_2_KwWypZWych = new AmountField(7, 39, 0, 2, "D");
    AmountField m_PD_3_KwWypZPieO = new AmountField(7, 40, 0, 3, "D");
    /// <summary>
    /// Suma kwot wypłaconych w danym miesiącu
    /// </summary>
    AmountField m_PD_4_LKwWypZ = new AmountField(8, 41, 0, 4, "D");
    /// <summary>
    /// Status weryfikacji po stronie drukarni
    /// </summary>
    UnverifiedTextField m_P101_StatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
    /// <summary>
    /// Status potwierdzenia drukarni
    /// </summary>
    UnverifiedTextField m_P102_StatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
    /// <summary>
    /// Numer ścieżki weryfikacji na wyliczenie
    /// </summary>
    UnverifiedTextField m_P103_NrSciezWyl = new UnverifiedTextField(2, 103, 0, 0, "");

    /// <summary>
    /// Passing true to the base marks this block differently from the personal and payer data
    /// blocks, which pass false. Only the application blocks with sections A to D pass true.
    /// </summary>
    public BlokD_DDORCA(string i_symbol) : base(true)
    {
        // Symbol and TypBloku are set only here, so a block's type is fixed for the whole life of
        // the instance.
        Symbol = i_symbol;
        TypBloku = enTypBloku.tbD_DDORCA;
    }

    #region blok B
    /// <summary>
    /// Dane wnioskodawcy
    /// </summary>
    public IPole_Tekst PA_1_Nazwisko { get { return m_PA_1_Nazwisko; } }
    /// <summary>
    /// Each property exposes the field object itself through its interface, so a COM client writes
    /// straight into the field the block holds.
    /// </summary>
    public IPole_Tekst PA_2_ImiePierw { get { return m_PA_2_ImiePierw; } }
    public IPole_Tekst PA_3_TypId { get { return m_PA_3_TypId; } }
    public IPole_Tekst PA_4_Identyfik { get { return m_PA_4_Identyfik; } }

    /// <summary>
    /// Informacje o tytule ubezpieczenia z rozbiciem na wiersze, informacja o przysługiwaniu refundacji podwyższonej
    /// </summary>
    public IPole_Tekst PB_1_1KodTytUb { get { return m_PB_1_1KodTytUb; } }
    public IPole_Tekst PB_1_2PrDoEm { get { return m_PB_1_2PrDoEm; } }
    public IPole_Tekst PB_1_3StNiep { get { return m_PB_1_3StNiep; } }
    public IPole_Tekst PB_2_InfOPrRPod { get { return m_PB_2_InfOPrRPod; } }
    /// <summary>
    /// Working time is stored as two separate three-digit parts, numerator and denominator, both in
    /// row 3 of section "B". For example, half time is 1 over 2.
    /// </summary>
    public IPole_Liczba PB_3_1WymCZPrL { get { return m_PB_3_1WymCZPrL; } }
    public IPole_Liczba PB_3_2WymCZPrM { get { return m_PB_3_2WymCZPrM; } }

    /// <summary>
    /// Podstawa oraz składki należne wnioskodawcy
    /// </summary>
    public IPole_Kwota PB_4_PodWymER { get { return m_PB_4_PodWymER; } }
    public IPole_Kwota PB_5_PodWymCh { get { return m_PB_5_PodWymCh; } }
    public IPole_Kwota PB_6_PodWymWy { get { return m_PB_6_PodWymWy; } }
    public IPole_Kwota PB_7_KwSklEU_r_N { get { return m_PB_7_KwSklEU_r_N; } }
    public IPole_Kwota PB_8_KwSklRU_r_N { get { return m_PB_8_KwSklRU_r_N; } }
    public IPole_Kwota PB_9_KwSklCHU_r_N { get { return m_PB_9_KwSklCHU_r_N; } }
    public IPole_Kwota PB_10_KwSklWYU_r { get { return m_PB_10_KwSklWYU_r; } }
    public IPole_Kwota PB_11_KwSklEP_r_N { get { return m_PB_11_KwSklEP_r_N; } }
    public IPole_Kwota PB_12_KwSklRP_r_N { get { return m_PB_12_KwSklRP_r_N; } }
    public IPole_Kwota PB_13_KwSklCHP_r { get { return m_PB_13_KwSklCHP_r; } }
    public IPole_Kwota PB_14_KwSklWYP_r { get { return m_PB_14_KwSklWYP_r; } }
    public IPole_Kwota PB_15_KwSklEBP_r { get { return m_PB_15_KwSklEBP_r; } }
    public IPole_Kwota PB_16_KwSklRBP_r { get { return m_PB_16_KwSklRBP_r; } }
    public IPole_Kwota PB_17_KwSklCHBP_r { get { return m_PB_17_KwSklCHBP_r; } }
    public IPole_Kwota PB_18_KwSklWYBP_r { get { return m_PB_18_KwSklWYBP_r; } }
    public IPole_Kwota PB_19_KwSklEPFRON_r { get { return m_PB_19_KwSklEPFRON_r; } }
    public IPole_Kwota PB_20_KwSklRPFRON_r { get { return m_PB_20_KwSklRPFRON_r; } }
    public IPole_Kwota PB_21_KwSklCHPFRON_r { get { return m_PB_21_KwSklCHPFRON_r; } }
    public IPole_Kwota PB_22_KwSklWYPFRON_r { get { return m_PB_22_KwSklWYPFRON_r; } }
    public IPole_Kwota PB_23_KwSklEFK_r { get { return m_PB_23_KwSklEFK_r; } }
    public IPole_Kwota PB_24_KwSklRFK_r { get { return m_PB_24_KwSklRFK_r; } }
    public IPole_Kwota PB_25_KwSklCHFK_r { get { return m_PB_25_KwSklCHFK_r; } }
    public IPole_Kwota PB_26_KwSklWYFK_r { get { return m_PB_26_KwSklWYFK_r; } }
    public IPole_Kwota PB_27_KwObProgE { get { return m_PB_27_KwObProgE; } }
    /// <summary>
    /// The sum of contributions is 8 wide, one more than each single contribution amount it can add
    /// up.
    /// </summary>
    public IPole_Kwota PB_28_LKwSkl { get { return m_PB_28_LKwSkl; } }
    #endregion blok B

    #region blok C
    /// <summary>
    /// Podstawa oraz składki na ubezpieczenie zdrowotne
    /// </summary>
    public IPole_Kwota PC_1_PodWymZdr { get { return m_PC_1_PodWymZdr; } }
    public IPole_Kwota PC_2_KwSklZP_r { get { return m_PC_2_KwSklZP_r; } }
    public IPole_Kwota PC_3_KwSklZBP_r { get { return m_PC_3_KwSklZBP_r; } }
    public IPole_Kwota PC_4_KwSklZU_r { get { return m_PC_4_KwSklZU_r; } }
    public IPole_Kwota PC_5_KwSklZFK_r { get { return m_PC_5_KwSklZFK_r; } }
    #endregion blok C

    #region blok D
    /// <summary>
    /// Kwoty wypłacone w danym miesiącu
    /// </summary>
    public IPole_Kwota PD_1_KwWypZRodO { get { return m_PD_1_KwWypZRodO; } }
    public IPole_Kwota PD_2_KwWypZWych { get { return m_PD_2_KwWypZWych; } }
    public IPole_Kwota PD_3_KwWypZPieO { get { return m_PD_3_KwWypZPieO; } }
    public IPole_Kwota PD_4_LKwWypZ { get { return m_PD_4_LKwWypZ; } }
    #endregion blok D

    #region blok P
    /// <summary>
    /// Status potwierdzenia po stronie drukarni
    /// </summary>
    public IPole_Tekst P101_StatusWr { get { return m_P101_StatusWr; } }
    /// <summary>
    /// The status fields are numbered from 101 and carry an empty section, so they sit apart from
    /// the form items numbered 1 to 41.
    /// </summary>
    public IPole_Tekst P102_StatusPt { get { return m_P102_StatusPt; } }
    public IPole_Tekst P103_NrSciezWyl { get { return m_P103_NrSciezWyl; } }
    #endregion blok P
  }
}
