/*
 * Holds a short block of NIP, REGON and short name as three field objects. Each one is exposed
 * through a read-only IPole_Tekst property that returns its field.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000198")]
  [ComDefaultInterface(typeof(IBlokD_DOBR))]
  public class BlokD_DOBR : DaneBloku, IBlokD_DOBR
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
    /// Nazwa
    /// </summary>
    T_LANCUCH_NAZWASKROCONA m_P3_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 3, 0, 0, "");

    /// <summary>
    /// Symbol comes from the caller; TypBloku is always tbD_DOBR, which marks the kind of block
    /// this instance holds.
    /// </summary>
    public BlokD_DOBR(string i_symbol) : base(false)
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbD_DOBR;
    }

    public IPole_Tekst P1_NIP { get { return m_P1_NIP; } }
    public IPole_Tekst P2_Regon { get { return m_P2_Regon; } }
    public IPole_Tekst P3_NazwaSkr { get { return m_P3_NazwaSkr; } }

  }
}
