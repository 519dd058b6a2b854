/*
 * Holds one person-data block made of three field objects created with each instance: second first
 * name, place of birth and citizenship. Each read-only property returns its field as IPole_Tekst,
 * and callers work with the block through those properties.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// The fixed GUID is this class's COM identity, and IBlokD_DEPL is its default COM interface.
  /// </summary>
  [ComVisible(true)]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000192")]
  [ComDefaultInterface(typeof(IBlokD_DEPL))]
  public class BlokD_DEPL : DaneBloku, IBlokD_DEPL
  {
    /// <summary>
    /// Drugie imię osoby
    /// </summary>
    T_LANCUCH_IMIE m_P1_ImieDrugie = new T_LANCUCH_IMIE(22, 1, 0, 0, "");
    /// <summary>
    /// Miejsce urodzenia osoby
    /// </summary>
    T_LANCUCH_NAZWA m_P2_MiejsceUr = new T_LANCUCH_NAZWA(26, 2, 0, 0, "");
    /// <summary>
    /// Obywatelstwo
    /// </summary>
    T_LANCUCH_OGOLNY m_P3_Obywatelstwo = new T_LANCUCH_OGOLNY(22, 3, 0, 0, "");


    /// <summary>
    /// The caller supplies Symbol; TypBloku is always tbD_DEPL here.
    /// </summary>
    public BlokD_DEPL(string i_symbol) : base(false)
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbD_DEPL;
    }
    public IPole_Tekst P1_ImieDrugie { get { return m_P1_ImieDrugie; } }
    public IPole_Tekst P2_MiejsceUr { get { return m_P2_MiejsceUr; } }
    public IPole_Tekst P3_Obywatelstwo { get { return m_P3_Obywatelstwo; } }

  }
}
