using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Dane firmy płatnika
  /// </summary>
  [ComVisible(true)]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000194")]
  [ComDefaultInterface(typeof(IBlokD_DEWPLP))]
  public class BlokD_DEWPLP : DaneBloku, IBlokD_DEWPLP
  {
    /// <summary>
    /// Pełna nazwa firmy
    /// </summary>
    T_LANCUCH_NAZWA m_P1_NazwaFirma = new T_LANCUCH_NAZWA(62, 1, 0, 0, "");
    /// <summary>
    /// Czy płatnik jest jednostką budżetową
    /// </summary>
    T_LOGICZNE m_P2_PlJestJedBud = new T_LOGICZNE(1, 2, 0, 0, "");
    /// <summary>
    /// Czy płatnik jest jednostką pozabudżetową
    /// </summary>
    T_LOGICZNE m_P3_PlJedPozabu = new T_LOGICZNE(1, 3, 0, 0, "");
    /// <summary>
    /// Nazwa organu zakładającego
    /// </summary>
    T_LANCUCH_NAZWA m_P4_NOrganuZaloz = new T_LANCUCH_NAZWA(31, 4, 0, 0, "");
    /// <summary>
    /// Czy podlega wpisowi do ewidencji - wartość logiczna (T/N)
    /// </summary>
    T_LOGICZNE m_P5_PlPodlWpisEw = new T_LOGICZNE(1, 5, 0, 0, "");
    /// <summary>
    /// Data wpisu do ewidencji
    /// </summary>
    T_DATA_DDMMRRRR m_P6_DataWpRejEw = new T_DATA_DDMMRRRR(8, 6, 0, 0, "");
    /// <summary>
    /// Nr wpisu do ewidencji
    /// </summary>
    T_LANCUCH_LICZBYZNAKISEPARATORY m_P7_NrWpisRejEw = new T_LANCUCH_LICZBYZNAKISEPARATORY(15, 7, 0, 0, "");
    /// <summary>
    /// Nazwa organu prowadzącego rejestr ewidencji
    /// </summary>
    T_LANCUCH_NAZWA m_P8_NOrganuRejEw = new T_LANCUCH_NAZWA(72, 8, 0, 0, "");
    /// <summary>
    /// Data powstania obowiązku ubezpieczeń
    /// </summary>
    T_DATA_DDMMRRRR m_P9_DataPowObUb = new T_DATA_DDMMRRRR(8, 9, 0, 0, "");

    /// <summary>
    /// Passing false to the base marks this as a data block. Symbol and TypBloku are then fixed for
    /// the whole life of the instance.
    /// </summary>
    public BlokD_DEWPLP(string i_symbol) : base(false)
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbD_DEWPLP;
    }
    /// <summary>
    /// The properties return the field objects themselves, so COM clients read and write the
    /// block's own fields.
    /// </summary>
    public IPole_Tekst P1_NazwaFirma { get { return m_P1_NazwaFirma; } }
    /// <summary>
    /// Logical fields are one character wide and exposed through IPole_WartLogiczna, not as text.
    /// </summary>
    public IPole_WartLogiczna P2_PlJestJedBud { get { return m_P2_PlJestJedBud; } }
    public IPole_WartLogiczna P3_PlJedPozabu { get { return m_P3_PlJedPozabu; } }
    public IPole_Tekst P4_NOrganuZaloz { get { return m_P4_NOrganuZaloz; } }
    public IPole_WartLogiczna P5_PlPodlWpisEw { get { return m_P5_PlPodlWpisEw; } }
    /// <summary>
    /// Both dates use the eight-character DDMMRRRR format.
    /// </summary>
    public IPole_DataDDMMRRRR P6_DataWpRejEw { get { return m_P6_DataWpRejEw; } }
    /// <summary>
    /// The registration number field allows separators and holds up to 15 characters.
    /// </summary>
    public IPole_Tekst P7_NrWpisRejEw { get { return m_P7_NrWpisRejEw; } }
    public IPole_Tekst P8_NOrganuRejEw { get { return m_P8_NOrganuRejEw; } }
    public IPole_DataDDMMRRRR P9_DataPowObUb { get { return m_P9_DataPowObUb; } }
  }
}
