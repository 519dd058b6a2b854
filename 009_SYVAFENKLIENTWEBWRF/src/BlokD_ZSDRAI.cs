/*
 * Holds thirty-seven amount fields of one summary block, each an AmountField exposed as
 * IPole_Kwota, with no arithmetic between them: fields whose names suggest totals, such as P3 or
 * P6, are stored values that callers fill like any other. The constructor passes false to
 * DaneBloku and records the caller's symbol and the tbD_ZSDRAI type. Each property returns the
 * field object created with the instance, so what one caller writes is what every later read of
 * that property sees.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF 
{
  [ComDefaultInterface(typeof(IBlokD_ZSDRAI))]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000274")]
  [ComVisible(true)]
  public class BlokD_ZSDRAI : DaneBloku, IBlokD_ZSDRAI 
  {
    /// <summary>
    /// P1 to P36 all take 11 as their first constructor argument and carry their own number in the
    /// second; only P37 takes 12.
    /// </summary>
    private AmountField m_P1_SSklUbEm = new AmountField(11, 1, 0, 0, "");
    private AmountField m_P2_SSklUbR = new AmountField(11, 2, 0, 0, "");
    /// <summary>
    /// Nothing in this block ties P3 to P1 and P2; if either changes, P3 keeps whatever was last
    /// written to it.
    /// </summary>
    private AmountField m_P3_SSklUbEmR = new AmountField(11, 3, 0, 0, "");
    private AmountField m_P4_KwSkEmFUbD = new AmountField(11, 4, 0, 0, "");
    private AmountField m_P5_KwSkRenFUb = new AmountField(11, 5, 0, 0, "");
    private AmountField m_P6_SumaKwEmRFPUb = new AmountField(11, 6, 0, 0, "");
    private AmountField m_P7_KwSkEmFPl = new AmountField(11, 7, 0, 0, "");
    private AmountField m_P8_KwSkRenFPl = new AmountField(11, 8, 0, 0, "");
    private AmountField m_P9_SKwEmIRenPPl = new AmountField(11, 9, 0, 0, "");
    private AmountField m_P10_KwSkEmBPD = new AmountField(11, 10, 0, 0, "");
    private AmountField m_P11_KwSkRenFBP = new AmountField(11, 11, 0, 0, "");
    private AmountField m_P12_SumaKwEmRPBP = new AmountField(11, 12, 0, 0, "");
    private AmountField m_P13_KwSkEmFPf = new AmountField(11, 13, 0, 0, "");
    private AmountField m_P14_KwSkRenFPf = new AmountField(11, 14, 0, 0, "");
    private AmountField m_P15_SKwEmIRenPPf = new AmountField(11, 15, 0, 0, "");
    private AmountField m_P16_KwSkEmFKD = new AmountField(11, 16, 0, 0, "");
    private AmountField m_P17_KwSkRenFFK = new AmountField(11, 17, 0, 0, "");
    private AmountField m_P18_SKwEmIRenPFK = new AmountField(11, 18, 0, 0, "");
    /// <summary>
    /// From P19 the fields repeat the layout of P1 to P18: eighteen more amounts with first
    /// argument 11 and second arguments 19 to 36.
    /// </summary>
    private AmountField m_P19_SSklUbCh = new AmountField(11, 19, 0, 0, "");
    private AmountField m_P20_SSklUbWyp = new AmountField(11, 20, 0, 0, "");
    private AmountField m_P21_SSklUbChWyp = new AmountField(11, 21, 0, 0, "");
    private AmountField m_P22_KwSkChUbD = new AmountField(11, 22, 0, 0, "");
    private AmountField m_P23_KwSkWFUb = new AmountField(11, 23, 0, 0, "");
    private AmountField m_P24_SKwChIWypPUb = new AmountField(11, 24, 0, 0, "");
    private AmountField m_P25_KwSkChPD = new AmountField(11, 25, 0, 0, "");
    private AmountField m_P26_KwSkWFPl = new AmountField(11, 26, 0, 0, "");
    private AmountField m_P27_SKwChIWypPPl = new AmountField(11, 27, 0, 0, "");
    private AmountField m_P28_KwSkChBPD = new AmountField(11, 28, 0, 0, "");
    private AmountField m_P29_KwSkWFBPD = new AmountField(11, 29, 0, 0, "");
    private AmountField m_P30_SKwChIWypPBP = new AmountField(11, 30, 0, 0, "");
    private AmountField m_P31_KwSkChFPf = new AmountField(11, 31, 0, 0, "");
    private AmountField m_P32_KwSkWFPf = new AmountField(11, 32, 0, 0, "");
    private AmountField m_P33_SKwChIWypPPf = new AmountField(11, 33, 0, 0, "");
    private AmountField m_P34_KwSkChFKD = new AmountField(11, 34, 0, 0, "");
    private AmountField m_P35_KwSkWFFK = new AmountField(11, 35, 0, 0, "");
    private AmountField m_P36_SKwChIWypPFK = new AmountField(11, 36, 0, 0, "");
    /// <summary>
    /// P37 is declared last and is the one field whose first argument differs from the others.
    /// </summary>
    private AmountField m_P37_KwSkSpol = new AmountField(12, 37, 0, 0, "");
    
    public BlokD_ZSDRAI(string i_symbol) : base(false) 
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbD_ZSDRAI;
    }

    /// <summary>
    /// Most properties carry English names and map one to one onto the fields in declaration order;
    /// P6, P12 and P37 keep their field names instead.
    /// </summary>
    public IPole_Kwota PensionContribTotal { 
      get{ return m_P1_SSklUbEm; } 
    }

    public IPole_Kwota DisabilityContribTotal { 
      get{ return m_P2_SSklUbR; } 
    }

    public IPole_Kwota PensionDisabilityContribTotal { 
      get{ return m_P3_SSklUbEmR; } 
    }

    public IPole_Kwota PensionContribAmountInsured { 
      get{ return m_P4_KwSkEmFUbD; } 
    }

    public IPole_Kwota DisabilityContribAmountInsured { 
      get{ return m_P5_KwSkRenFUb; } 
    }

    /// <summary>
    /// P6 keeps the field's own name where its neighbours are English, so the interface exposes a
    /// mixed naming scheme.
    /// </summary>
    public IPole_Kwota P6_SumaKwEmRFPUb { 
      get{ return m_P6_SumaKwEmRFPUb; } 
    }

    public IPole_Kwota PensionContribAmountEmployer { 
      get{ return m_P7_KwSkEmFPl; } 
    }

    public IPole_Kwota DisabilityContribAmountEmployer { 
      get{ return m_P8_KwSkRenFPl; } 
    }

    public IPole_Kwota PensionDisabilityAmountEmployer { 
      get{ return m_P9_SKwEmIRenPPl; } 
    }

    public IPole_Kwota PensionContribAmountBudget { 
      get{ return m_P10_KwSkEmBPD; } 
    }

    public IPole_Kwota DisabilityContribAmountBudget { 
      get{ return m_P11_KwSkRenFBP; } 
    }

    /// <summary>
    /// P12 is the second property left under its field name.
    /// </summary>
    public IPole_Kwota P12_SumaKwEmRPBP { 
      get{ return m_P12_SumaKwEmRPBP; } 
    }

    public IPole_Kwota PensionContribAmountFund { 
      get{ return m_P13_KwSkEmFPf; } 
    }

    public IPole_Kwota DisabilityContribAmountFund { 
      get{ return m_P14_KwSkRenFPf; } 
    }

    public IPole_Kwota PensionDisabilityAmountFund { 
      get{ return m_P15_SKwEmIRenPPf; } 
    }

    public IPole_Kwota PensionContribAmountHealth { 
      get{ return m_P16_KwSkEmFKD; } 
    }

    public IPole_Kwota DisabilityContribAmountHealth { 
      get{ return m_P17_KwSkRenFFK; } 
    }

    public IPole_Kwota PensionDisabilityAmountHealth { 
      get{ return m_P18_SKwEmIRenPFK; } 
    }

    /// <summary>
    /// From here the properties map in order onto fields P19 to P36.
    /// </summary>
    public IPole_Kwota SicknessContribTotal { 
      get{ return m_P19_SSklUbCh; } 
    }

    public IPole_Kwota AccidentContribTotal { 
      get{ return m_P20_SSklUbWyp; } 
    }

    public IPole_Kwota SicknessAccidentContribTotal { 
      get{ return m_P21_SSklUbChWyp; } 
    }

    public IPole_Kwota SicknessContribAmountInsured { 
      get{ return m_P22_KwSkChUbD; } 
    }

    public IPole_Kwota AccidentContribAmountInsured { 
      get{ return m_P23_KwSkWFUb; } 
    }

    public IPole_Kwota SicknessAccidentAmountInsured { 
      get{ return m_P24_SKwChIWypPUb; } 
    }

    public IPole_Kwota SicknessContribAmountEmployer { 
      get{ return m_P25_KwSkChPD; } 
    }

    public IPole_Kwota AccidentContribAmountEmployer { 
      get{ return m_P26_KwSkWFPl; } 
    }

    public IPole_Kwota SicknessAccidentAmountEmployer { 
      get{ return m_P27_SKwChIWypPPl; } 
    }

    public IPole_Kwota SicknessContribAmountBudget { 
      get{ return m_P28_KwSkChBPD; } 
    }

    public IPole_Kwota AccidentContribAmountBudget { 
      get{ return m_P29_KwSkWFBPD; } 
    }

    public IPole_Kwota SicknessAccidentAmountBudget { 
      get{ return m_P30_SKwChIWypPBP; } 
    }

    public IPole_Kwota SicknessContribAmountFund { 
      get{ return m_P31_KwSkChFPf; } 
    }

    public IPole_Kwota AccidentContribAmountFund { 
      get{ return m_P32_KwSkWFPf; } 
    }

    public IPole_Kwota SicknessAccidentAmountFund { 
      get{ return m_P33_SKwChIWypPPf; } 
    }

    public IPole_Kwota SicknessContribAmountHealth { 
      get{ return m_P34_KwSkChFKD; } 
    }

    public IPole_Kwota AccidentContribAmountHealth { 
      get{ return m_P35_KwSkWFFK; } 
    }

    public IPole_Kwota SicknessAccidentAmountHealth { 
      get{ return m_P36_SKwChIWypPFK; } 
    }

    /// <summary>
    /// P37 is the last property and has no English name.
    /// </summary>
    public IPole_Kwota P37_KwSkSpol { 
      get{ return m_P37_KwSkSpol; } 
    }

  }
}
