/*
 * Holds seven fields of a tbDAU block: text fields, one dictionary field and one day-month-year
 * date. Each property returns the field object created with the instance, so callers change the
 * block's own data. The constructor passes false to DaneBloku and records the caller's symbol and
 * block type.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF 
{
  [ComDefaultInterface(typeof(IBlokDAU))]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000284")]
  [ComVisible(true)]
  public class BlokDAU : DaneBloku, IBlokDAU 
  {
    private T_PESEL m_P1_Pesel = new T_PESEL(11, 1, 0, 0, "");
    /// <summary>
    /// Two fields appear under English property names, P2 as PayerTaxId and P3 as DocumentType,
    /// along with P5 as Surname; the others keep their P-numbered names.
    /// </summary>
    private NipField m_P2_NIP = new NipField(10, 2, 0, 0, "");
    private T_SLOWNIK m_P3_RodzDok = new T_SLOWNIK(1, 3, 0, 0, "");
    private T_LANCUCH_LICZBYZNAKI m_P4_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 4, 0, 0, "");
    private T_LANCUCH_NAZWISKO m_P5_Nazwisko = new T_LANCUCH_NAZWISKO(31, 5, 0, 0, "");
    private T_LANCUCH_IMIE m_P6_ImiePierw = new T_LANCUCH_IMIE(22, 6, 0, 0, "");
    private T_DATA_DDMMRRRR m_P7_DataUrodz = new T_DATA_DDMMRRRR(8, 7, 0, 0, "");

    public BlokDAU (string i_symbol) : base (false) 
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbDAU;
    }

    public IPole_Tekst P1_Pesel { 
      get{ return m_P1_Pesel; } 
    }

    public IPole_Tekst PayerTaxId { 
      get{ return m_P2_NIP; } 
    }

    public IPole_Tekst DocumentType { 
      get{ return m_P3_RodzDok; } 
    }

    public IPole_Tekst P4_SeriaNrDok { 
      get{ return m_P4_SeriaNrDok; } 
    }

    public IPole_Tekst Surname { 
      get{ return m_P5_Nazwisko; } 
    }

    public IPole_Tekst P6_ImiePierw { 
      get{ return m_P6_ImiePierw; } 
    }

    public IPole_DataDDMMRRRR P7_DataUrodz { 
      get{ return m_P7_DataUrodz; } 
    }

  }
}
