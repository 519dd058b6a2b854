/*
 * Holds one identification block: NIP, REGON, PESEL, document type and its series and number,
 * short name, surname, first name and date of birth. Each value is kept in its own typed field
 * object, created together with the instance. A read-only property returns each field through an
 * interface, and callers read and set the values through those properties.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// COM clients see this class under the fixed GUID below, with IBlokD_DIPL as its default
  /// interface.
  /// </summary>
  [ComVisible(true)]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000196")]
  [ComDefaultInterface(typeof(IBlokD_DIPL))]
  public class BlokD_DIPL : DaneBloku, IBlokD_DIPL
  {
    /// <summary>
    /// Numer nip
    /// </summary>
    NipField m_P1_NIP = new NipField(10, 1, 0, 0, "");
    /// <summary>
    /// Numer regonu
    /// </summary>
    T_REGON m_P2_Regon = new T_REGON(14, 2, 0, 0, "");
    /// <summary>
    /// pesel osoby
    /// </summary>
    T_PESEL m_P3_Pesel = new T_PESEL(11, 3, 0, 0, "");
    /// <summary>
    /// Typ dokumentu
    /// </summary>
    T_SLOWNIK m_P4_RodzDok = new T_SLOWNIK(1, 4, 0, 0, "");
    /// <summary>
    /// Seria nr dokumentu
    /// </summary>
    T_LANCUCH_LICZBYZNAKI m_P5_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 5, 0, 0, "");
    /// <summary>
    /// Skrócona nazwa
    /// </summary>
    T_LANCUCH_NAZWASKROCONA m_P6_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 6, 0, 0, "");
    /// <summary>
    /// Nazwisko osoby
    /// </summary>
    T_LANCUCH_NAZWISKO m_P7_Nazwisko = new T_LANCUCH_NAZWISKO(31, 7, 0, 0, "");
    /// <summary>
    /// Imię osoby
    /// </summary>
    T_LANCUCH_IMIE m_P8_ImiePierw = new T_LANCUCH_IMIE(22, 8, 0, 0, "");
    /// <summary>
    /// Data urodzenia
    /// </summary>
    T_DATA_DDMMRRRR m_P9_DataUrodz = new T_DATA_DDMMRRRR(8, 9, 0, 0, "");

    /// <summary>
    /// The caller supplies Symbol; TypBloku is always tbD_DIPL for this class.
    /// </summary>
    public BlokD_DIPL(string i_symbol) : base(false)
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbD_DIPL;
    }
    public IPole_Tekst P1_NIP { get { return m_P1_NIP; } }
    public IPole_Tekst P2_Regon { get { return m_P2_Regon; } }
    public IPole_Tekst P3_Pesel { get { return m_P3_Pesel; } }
    public IPole_Tekst P4_RodzDok { get { return m_P4_RodzDok; } }
    public IPole_Tekst P5_SeriaNrDok { get { return m_P5_SeriaNrDok; } }
    public IPole_Tekst P6_NazwaSkr { get { return m_P6_NazwaSkr; } }
    public IPole_Tekst P7_Nazwisko { get { return m_P7_Nazwisko; } }
    public IPole_Tekst P8_ImiePierw { get { return m_P8_ImiePierw; } }
    /// <summary>
    /// Unlike the other eight properties, the date of birth is returned through the date interface,
    /// not IPole_Tekst.
    /// </summary>
    public IPole_DataDDMMRRRR P9_DataUrodz { get { return m_P9_DataUrodz; } }
  }
}
