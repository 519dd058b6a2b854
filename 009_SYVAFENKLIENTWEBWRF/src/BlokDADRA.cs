/*
 * Holds one block's six input fields as objects built once per instance and hands each out through
 * a typed interface property, so callers edit the block's own field in place. The constructor
 * passes false to DaneBloku and sets the caller's symbol and the tbDADRA type.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF 
{
  /// <summary>
  /// The fixed Guid is the identity COM clients bind to, and IBlokDADRA is the interface they get
  /// by default.
  /// </summary>
  [ComDefaultInterface(typeof(IBlokDADRA))]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000278")]
  [ComVisible(true)]
  public class BlokDADRA : DaneBloku, IBlokDADRA
  {
    private T_SLOWNIK m_P1_TerminDekiRap = new T_SLOWNIK(1, 1, 0, 0, "");
    /// <summary>
    /// P2_1 and P2_2 share second argument 2 and carry 1 and 2 in the third, matching their names.
    /// </summary>
    private NumberField m_P2_1IdDeklS = new NumberField(2, 2, 1, 0, "");
    private T_DATA_MMRRRR m_P2_2OkresDeklar = new T_DATA_MMRRRR(6, 2, 2, 0, "");
    private T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
    private UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");
    private UnverifiedTextField m_P5_ZnakINrDecPok = new UnverifiedTextField(12, 5, 0, 0, "");

    public BlokDADRA(string i_symbol) : base(false) 
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbDADRA;
    }

    public IPole_Tekst P1_TerminDekiRap { 
      get{ return m_P1_TerminDekiRap; } 
    }

    public IPole_Liczba P2_1IdDeklS { 
      get{ return m_P2_1IdDeklS; } 
    }

    public IPole_DataMMRRRR P2_2OkresDeklar { 
      get{ return m_P2_2OkresDeklar; } 
    }

    public IPole_DataDDMMRRRR P3_DataNadania { 
      get{ return m_P3_DataNadania; } 
    }

    public IPole_Tekst P4_NalepkaR { 
      get{ return m_P4_NalepkaR; } 
    }

    public IPole_Tekst P5_ZnakINrDecPok { 
      get{ return m_P5_ZnakINrDecPok; } 
    }

  }
}
