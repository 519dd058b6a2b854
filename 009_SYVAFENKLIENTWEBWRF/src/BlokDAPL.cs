/*
 * Holds ten fields of a tbDAPL block, mixing text, logical and day-month-year date fields, each
 * exposed through the interface matching its kind. Properties return the field objects made with
 * the instance, so a value written through a property stays with this block. The constructor
 * passes false to DaneBloku and records the caller's symbol; nothing here checks or derives
 * values.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF 
{
  [ComDefaultInterface(typeof(IBlokDAPL))]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000282")]
  [ComVisible(true)]
  public class BlokDAPL : DaneBloku, IBlokDAPL
  {
    /// <summary>
    /// The second constructor argument runs 1 to 10 down the list and follows the P number in each
    /// name; keep the two in step when adding or reordering fields.
    /// </summary>
    private T_LANCUCH_NAZWA m_P1_NazwaFirma = new T_LANCUCH_NAZWA(62, 1, 0, 0, "");
    /// <summary>
    /// P2, P3 and P5 are logical fields and are reached through IPole_WartLogiczna rather than as
    /// text.
    /// </summary>
    private T_LOGICZNE m_P2_PlJestJedBud = new T_LOGICZNE(1, 2, 0, 0, "");
    private T_LOGICZNE m_P3_PlJedPozabu = new T_LOGICZNE(1, 3, 0, 0, "");
    private T_LANCUCH_NAZWA m_P4_NOrganuZaloz = new T_LANCUCH_NAZWA(31, 4, 0, 0, "");
    private T_LOGICZNE m_P5_PlPodlWpisEw = new T_LOGICZNE(1, 5, 0, 0, "");
    /// <summary>
    /// P6, P9 and P10 are the date fields, each exposed as IPole_DataDDMMRRRR.
    /// </summary>
    private T_DATA_DDMMRRRR m_P6_DataWpRejEw = new T_DATA_DDMMRRRR(8, 6, 0, 0, "");
    private T_LANCUCH_LICZBYZNAKISEPARATORY m_P7_NrWpisRejEw = new T_LANCUCH_LICZBYZNAKISEPARATORY(15, 7, 0, 0, "");
    private T_LANCUCH_NAZWA m_P8_NOrganuRejEw = new T_LANCUCH_NAZWA(72, 8, 0, 0, "");
    private T_DATA_DDMMRRRR m_P9_DataPowObUb = new T_DATA_DDMMRRRR(8, 9, 0, 0, "");
    private T_DATA_DDMMRRRR m_P10_DataRDzial = new T_DATA_DDMMRRRR(8, 10, 0, 0, "");

    public BlokDAPL(string i_symbol) : base(false) 
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbDAPL;
    }

    public IPole_Tekst P1_NazwaFirma { 
      get{ return m_P1_NazwaFirma; } 
    }

    public IPole_WartLogiczna P2_PlJestJedBud { 
      get{ return m_P2_PlJestJedBud; } 
    }

    public IPole_WartLogiczna P3_PlJedPozabu { 
      get{ return m_P3_PlJedPozabu; } 
    }

    public IPole_Tekst P4_NOrganuZaloz { 
      get{ return m_P4_NOrganuZaloz; } 
    }

    public IPole_WartLogiczna P5_PlPodlWpisEw { 
      get{ return m_P5_PlPodlWpisEw; } 
    }

    public IPole_DataDDMMRRRR P6_DataWpRejEw { 
      get{ return m_P6_DataWpRejEw; } 
    }

    public IPole_Tekst P7_NrWpisRejEw { 
      get{ return m_P7_NrWpisRejEw; } 
    }

    public IPole_Tekst P8_NOrganuRejEw { 
      get{ return m_P8_NOrganuRejEw; } 
    }

    public IPole_DataDDMMRRRR P9_DataPowObUb { 
      get{ return m_P9_DataPowObUb; } 
    }

    public IPole_DataDDMMRRRR P10_DataRDzial { 
      get{ return m_P10_DataRDzial; } 
    }

  }
}
