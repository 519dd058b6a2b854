/*
 * Holds seven fields of a tbDDDU block: four dictionary codes and three amounts. Each property
 * returns the field object made with the instance, and the constructor passes false to DaneBloku
 * and records the caller's symbol and block type.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF 
{
  [ComDefaultInterface(typeof(IBlokDDDU))]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000288")]
  [ComVisible(true)]
  public class BlokDDDU : DaneBloku, IBlokDDDU
  {
    /// <summary>
    /// P1_1 to P1_3 share second argument 1 and carry 1, 2 and 3 in the third; P1_1 alone takes 4
    /// as its first argument where the other two take 1.
    /// </summary>
    private T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
    private T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
    private T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");
    /// <summary>
    /// The three amounts P2 to P4 are independent; no figure here is derived from another.
    /// </summary>
    private AmountField m_P2_PodstWymEiR = new AmountField(10, 2, 0, 0, "");
    private AmountField m_P3_PodstWymChiW = new AmountField(10, 3, 0, 0, "");
    private AmountField m_P4_PodstWymZdr = new AmountField(10, 4, 0, 0, "");
    private T_SLOWNIK m_P5_InfOPrRPod = new T_SLOWNIK(1, 5, 0, 0, "");

    public BlokDDDU(string i_symbol) : base(false) 
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbDDDU;
    }

    public IPole_Tekst PayerTitleCode { 
      get{ return m_P1_1KodTytUb; } 
    }

    public IPole_Tekst PensionEntitlementCode { 
      get{ return m_P1_2PrDoEm; } 
    }

    public IPole_Tekst P1_3StNiep { 
      get{ return m_P1_3StNiep; } 
    }

    public IPole_Kwota P2_PodstWymEiR { 
      get{ return m_P2_PodstWymEiR; } 
    }

    public IPole_Kwota P3_PodstWymChiW { 
      get{ return m_P3_PodstWymChiW; } 
    }

    public IPole_Kwota P4_PodstWymZdr { 
      get{ return m_P4_PodstWymZdr; } 
    }

    public IPole_Tekst AdditionalInfoCode { 
      get{ return m_P5_InfOPrRPod; } 
    }

  }
}
