using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Opis bloku D_DDORSA
  /// </summary>
  [ComVisible(true)]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000186")]
  [ComDefaultInterface(typeof(IBlokD_DDORSA))]
  public class BlokD_DDORSA : DaneBloku, IBlokD_DDORSA
  {
    /// <summary>
    /// Nazwisko wnioskodawcy
    /// </summary>
    T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31, 1, 0, 1, "A");
    /// <summary>
    /// Pierwsze imię wnioskodawcy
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
    /// Kod świadczenia
    /// </summary>
    T_SLOWNIK m_PB_2_KodSwPrzer = new T_SLOWNIK(3, 6, 0, 2, "B");
    /// <summary>
    /// Data rozpoczęcia okresu
    /// </summary>
    T_DATA_DDMMRRRR m_PB_3_OkrOd = new T_DATA_DDMMRRRR(8, 7, 0, 3, "B");
    /// <summary>
    /// Data zakończenia okresu
    /// </summary>
    T_DATA_DDMMRRRR m_PB_4_OkrDo = new T_DATA_DDMMRRRR(8, 8, 0, 4, "B");
    /// <summary>
    /// Liczba dni zasiłkowych
    /// </summary>
    NumberField m_PB_5_LDniZasilk = new NumberField(3, 9, 0, 5, "B");
    /// <summary>
    /// Kwota należnego świadczenia
    /// </summary>
    AmountField m_PB_6_KwotaSw = new AmountField(7, 10, 0, 6, "B");
    /// <summary>
    /// Status weryfikacji po stronie drukarni
    /// </summary>
    UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1,101,0,0,"");
    /// <summary>
    /// Status potwierdzenia drukarni
    /// </summary>
    UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1,102,0,0,"");

    /// <summary>
    /// Konstruktor klasy bloku D_DDORSA 
    /// </summary>
    /// <param name="i_symbol">Symbol bloku</param>
    public BlokD_DDORSA(string i_symbol) : base(true)
    {
      // Symbol and TypBloku are set only here, so a block's type is fixed for the whole life of
      // the instance.
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbD_DDORSA;
    }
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
    public IPole_Tekst PB_2_KodSwPrzer { get { return m_PB_2_KodSwPrzer; } }
    /// <summary>
    /// Both period dates use the DDMMRRRR date field with width 8, which matches two digits for the
    /// day, two for the month and four for the year.
    /// </summary>
    public IPole_DataDDMMRRRR PB_3_OkrOd { get { return m_PB_3_OkrOd; } }
    public IPole_DataDDMMRRRR PB_4_OkrDo { get { return m_PB_4_OkrDo; } }
    /// <summary>
    /// The number of benefit days is a three-digit NumberField, so it holds at most 999.
    /// </summary>
    public IPole_Liczba PB_5_LDniZasilk { get { return m_PB_5_LDniZasilk; } }
    public IPole_Kwota PB_6_KwotaSw { get { return m_PB_6_KwotaSw; } }
    /// <summary>
    /// This block has no verification path number, only the two status fields, and their names
    /// carry no numeric prefix.
    /// </summary>
    public IPole_Tekst PStatusWr { get { return m_PStatusWr; } }
    public IPole_Tekst PStatusPt { get { return m_PStatusPt; } }

  }
}
