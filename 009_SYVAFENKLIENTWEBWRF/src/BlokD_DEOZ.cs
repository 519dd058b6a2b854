using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Dane ogólne
  /// </summary>
  [ComVisible(true)]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000190")]
  [ComDefaultInterface(typeof(IBlokD_DEOZ))]
  public class BlokD_DEOZ : DaneBloku, IBlokD_DEOZ
  {
    /// <summary>
    /// Drugie imię osoby
    /// </summary>
    T_LANCUCH_IMIE m_P1_ImieDrugie = new T_LANCUCH_IMIE(22, 1, 0, 0, "");
    /// <summary>
    /// Nazwisko rodowe
    /// </summary>
    T_LANCUCH_NAZWISKO m_P2_NazwiskoRod = new T_LANCUCH_NAZWISKO(31, 2, 0, 0, "");
    /// <summary>
    /// Obywatelstwo
    /// </summary>
    T_LANCUCH_OGOLNY m_P3_Obywatelstwo = new T_LANCUCH_OGOLNY(22, 3, 0, 0, "");
    /// <summary>
    /// Płeć
    /// </summary>
    T_SLOWNIK m_P4_Plec = new T_SLOWNIK(1, 4, 0, 0, "");

    /// <summary>
    /// Konstruktor klasy bloku D_DEOZ 
    /// </summary>
    /// <param name="i_symbol">Symbol bloku</param>
    public BlokD_DEOZ(string i_symbol) : base(false)
    {
      // Passing false to the base separates these personal data blocks from the application
      // blocks. Symbol and TypBloku are then set only here.
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbD_DEOZ;
    }
    /// <summary>
    /// Fields in this block carry only a running number 1 to 4, with zero item numbers and an empty
    /// section, because the block has no sections.
    /// </summary>
    public IPole_Tekst P1_ImieDrugie { get { return m_P1_ImieDrugie; } }
    public IPole_Tekst P2_NazwiskoRod { get { return m_P2_NazwiskoRod; } }
    public IPole_Tekst P3_Obywatelstwo { get { return m_P3_Obywatelstwo; } }
    public IPole_Tekst P4_Plec { get { return m_P4_Plec; } }

  }
}
