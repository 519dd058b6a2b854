/*
 * Holds five amount fields of one block, each exposed as IPole_Kwota through a property that
 * returns the field object made with the instance. The constructor passes false to DaneBloku and
 * sets the caller's symbol and the tbD_ZWDRA type.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF 
{
  [ComDefaultInterface(typeof(IBlokD_ZWDRA))]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000276")]
  [ComVisible(true)]
  public class BlokD_ZWDRA : DaneBloku, IBlokD_ZWDRA
  {
    private AmountField m_P1_KwWypSwZUbCh = new AmountField(11, 1, 0, 0, "");
    private AmountField m_P2_KwNalWynCh = new AmountField(11, 2, 0, 0, "");
    private AmountField m_P3_KwWypSwZUbWyp = new AmountField(11, 3, 0, 0, "");
    private AmountField m_P4_KwWypSwFinPBP = new AmountField(11, 4, 0, 0, "");
    /// <summary>
    /// P5 takes 12 as its first argument where P1 to P4 take 11, and nothing here computes it from
    /// the others.
    /// </summary>
    private AmountField m_P5_LKwDoPotrDRA = new AmountField(12, 5, 0, 0, "");

    public BlokD_ZWDRA (string i_symbol) : base (false) 
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbD_ZWDRA;
    }

    public IPole_Kwota WithdrawalAmountSicknessInsured { 
      get{ return m_P1_KwWypSwZUbCh; } 
    }

    public IPole_Kwota AccruedResultSicknessAmount { 
      get{ return m_P2_KwNalWynCh; } 
    }

    public IPole_Kwota WithdrawalAmountAccidentInsured { 
      get{ return m_P3_KwWypSwZUbWyp; } 
    }

    public IPole_Kwota WithdrawalAmountFinalBudget { 
      get{ return m_P4_KwWypSwFinPBP; } 
    }

    public IPole_Kwota P5_LKwDoPotrDRA { 
      get{ return m_P5_LKwDoPotrDRA; } 
    }

  }
}
