/*
 * Wraps three identification fields of a tbDAIP block for COM callers, each returned by a property
 * as the field object created with the instance; the constructor records the caller's symbol and
 * block type.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF 
{
  [ComDefaultInterface(typeof(IBlokDAIP))]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000280")]
  [ComVisible(true)]
  public class BlokDAIP : DaneBloku, IBlokDAIP 
  {
    private NipField m_P1_NIP = new NipField(10, 1, 0, 0, "");
    private T_REGON m_P2_Regon = new T_REGON(14, 2, 0, 0, "");
    private T_LANCUCH_NAZWASKROCONA m_P3_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 3, 0, 0, "");

    public BlokDAIP (string i_symbol) : base (false) 
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbDAIP;
    }

    /// <summary>
    /// Returns the P1 field under an English name; only this getter links the two.
    /// </summary>
    public IPole_Tekst TaxIdNumber { 
      get{ return m_P1_NIP; } 
    }

    public IPole_Tekst P2_Regon { 
      get{ return m_P2_Regon; } 
    }

    public IPole_Tekst ShortName { 
      get{ return m_P3_NazwaSkr; } 
    }

  }
}
