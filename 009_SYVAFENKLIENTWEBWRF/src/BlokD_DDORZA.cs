using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Health-insurance application block: applicant data in section A, then the contribution base
  /// and health contributions by funding source in section B, followed by the status fields. The
  /// GUID fixes the COM identity.
  /// </summary>
  [ComVisible(true)]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000188")]
  [ComDefaultInterface(typeof(IBlokD_DDORZA))]
  public class BlokD_DDORZA : DaneBloku, IBlokD_DDORZA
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
    /// The contribution base is 8 wide and the contribution amounts below it are 7 wide, the same
    /// widths as in the other application blocks.
    /// </summary>
    AmountField m_PB_2_PodstWymSk = new AmountField(8, 6, 0, 2, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie zdrowotne
    /// </summary>
    AmountField m_PB_3_KwSklZP_r = new AmountField(7, 7, 0, 3, "B");
    /// <summary>
    /// The field sits at running number 8, item 4 of section "B", between the payer-paid and
    /// insured-person health contributions.
    /// </summary>
    AmountField m_PB_4_KwSklZBP_r = new AmountField(7, 8, 0, 4, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie zdrowotne
    /// </summary>
    AmountField m_PB_5_KwSklZU_r = new AmountField(7, 9, 0, 5, "B");
    /// <summary>
    /// Kwota składki na ubezpieczenie zdrowotne finansowanej z wpływów z Funduszu Składkowego
    /// </summary>
    AmountField m_PB_6_KwSklZFK_r = new AmountField(7, 10, 0, 6, "B");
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

    public BlokD_DDORZA(string i_symbol) : base(true)
    {
      // Symbol and TypBloku are set only here, so a block's type is fixed for the whole life of
      // the instance.
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbD_DDORZA;
    }
    #region blok B
    /// <summary>
    /// The properties return the field objects themselves, so COM clients read and write the
    /// block's own fields.
    /// </summary>
    public IPole_Tekst PA_1_Nazwisko { get { return m_PA_1_Nazwisko; } }
    public IPole_Tekst PA_2_ImiePierw { get { return m_PA_2_ImiePierw; } }
    public IPole_Tekst PA_3_TypId { get { return m_PA_3_TypId; } }
    public IPole_Tekst PA_4_Identyfik { get { return m_PA_4_Identyfik; } }
    public IPole_Tekst PB_1_1KodTytUb { get { return m_PB_1_1KodTytUb; } }
    public IPole_Tekst PB_1_2PrDoEm { get { return m_PB_1_2PrDoEm; } }
    public IPole_Tekst PB_1_3StNiep { get { return m_PB_1_3StNiep; } }
    public IPole_Kwota PB_2_PodstWymSk { get { return m_PB_2_PodstWymSk; } }
    /// <summary>
    /// Podstawa oraz składki należne wnioskodawcy
    /// </summary>
    public IPole_Kwota PB_3_KwSklZP_r { get { return m_PB_3_KwSklZP_r; } }
    /// <summary>
    /// These properties expose the same field instances as the private members, with no copy made
    /// in between.
    /// </summary>
    public IPole_Kwota PB_4_KwSklZBP_r { get { return m_PB_4_KwSklZBP_r; } }
    public IPole_Kwota PB_5_KwSklZU_r { get { return m_PB_5_KwSklZU_r; } }
    public IPole_Kwota PB_6_KwSklZFK_r { get { return m_PB_6_KwSklZFK_r; } }
    #endregion blok B

    #region blok P
    /// <summary>
    /// Status potwierdzenia po stronie drukarni
    /// </summary>
    public IPole_Tekst P101_StatusWr { get { return m_P101_StatusWr; } }
    /// <summary>
    /// The status fields keep running numbers 101 to 103 with an empty section, outside the form
    /// item numbering.
    /// </summary>
    public IPole_Tekst P102_StatusPt { get { return m_P102_StatusPt; } }
    public IPole_Tekst P103_NrSciezWyl { get { return m_P103_NrSciezWyl; } }
    #endregion blok P
  }
}
