/*
 * Holds one COM-visible data block of twenty fields, grouped by name suffix into SKALA, LINIOWY,
 * KARTA, RYCZALT and BEZOP sets, each opened by a T_LOGICZNE flag and followed by AmountField
 * values. The block takes its label from the caller and its type from the constructor, and hands
 * each field out through a read-only property typed as a field interface. The second constructor
 * argument of the fields runs from 1 to 20 in declaration order, and each number is a literal, so
 * a field inserted mid-list needs its number chosen by hand.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF11
{
  [Guid("AC202111-5732-4A28-9CB8-AAC62A000182")]
  [ComDefaultInterface(typeof(IBlok_ZDR))]
  [ComVisible(true)]
  public class Blok_ZDR : WEBWRF.DaneBloku,IBlok_ZDR
  {
    /// <summary>
    /// SKALA set: a flag numbered 1, then three amounts numbered 2 to 4. Logical fields pass 1 as
    /// the first argument and amount fields pass 10.
    /// </summary>
    public
      WEBWRF.T_LOGICZNE m_XI_CZYOPODATK_SKALA = new WEBWRF.T_LOGICZNE(1, 1, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_KWOTADOCHODUMP_SKALA = new WEBWRF.AmountField(10, 2, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_PODSTWYMSKLZDR_SKALA = new WEBWRF.AmountField(10, 3, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_KWOTASKLADKI_SKALA = new WEBWRF.AmountField(10, 4, 0, 0, "");
    /// <summary>
    /// LINIOWY set mirrors SKALA with numbers 5 to 8.
    /// </summary>
    public
      WEBWRF.T_LOGICZNE m_XI_CZYOPODATK_LINIOWY = new WEBWRF.T_LOGICZNE(1, 5, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_KWOTADOCHODUMP_LINIOWY = new WEBWRF.AmountField(10, 6, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_PODSTWYMSKLZDR_LINIOWY = new WEBWRF.AmountField(10, 7, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_KWOTASKLADKI_LINIOWY = new WEBWRF.AmountField(10, 8, 0, 0, "");
    /// <summary>
    /// KARTA set has no KWOTADOCHODUMP amount, so it takes only numbers 9 to 11.
    /// </summary>
    public
      WEBWRF.T_LOGICZNE m_XI_CZYOPODATK_KARTA = new WEBWRF.T_LOGICZNE(1, 9, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_PODSTWYMSKLZDR_KARTA = new WEBWRF.AmountField(10, 10, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_KWOTASKLADKI_KARTA = new WEBWRF.AmountField(10, 11, 0, 0, "");
    /// <summary>
    /// RYCZALT set spans numbers 12 to 17 and carries a second flag, m_XI_CZYOPLACANIESKLPRK,
    /// between its amounts.
    /// </summary>
    public
      WEBWRF.T_LOGICZNE m_XI_CZYOPODATK_RYCZALT = new WEBWRF.T_LOGICZNE(1, 12, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_SUMAPRZYCHODOWBRK = new WEBWRF.AmountField(10, 13, 0, 0, "");
    public
      WEBWRF.T_LOGICZNE m_XI_CZYOPLACANIESKLPRK = new WEBWRF.T_LOGICZNE(1, 14, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_KWOTAPRZYCHODOWURK = new WEBWRF.AmountField(10, 15, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_PODSTWYMSKLZDR_RYCZALT = new WEBWRF.AmountField(10, 16, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_KWOTASKLADKI_RYCZALT = new WEBWRF.AmountField(10, 17, 0, 0, "");
    /// <summary>
    /// BEZOP set closes the block with numbers 18 to 20.
    /// </summary>
    public
      WEBWRF.T_LOGICZNE m_XI_CZY_BEZ_OPODATK = new WEBWRF.T_LOGICZNE(1, 18, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_PODSTWYMSKLZDR_BEZOP = new WEBWRF.AmountField(10, 19, 0, 0, "");
    public
      WEBWRF.AmountField m_XI_KWOTASKLADKI_BEZOP = new WEBWRF.AmountField(10, 20, 0, 0, "");

    /// <summary>
    /// Passes false to the DaneBloku constructor. The symbol is the label the owning document
    /// assigns, such as "XI" in DrameroDraDocument.
    /// </summary>
    public
      Blok_ZDR(string i_symbol) : base(false)
    {
      Symbol = i_symbol;
      // The type is fixed to tbF_ZDR whatever symbol is passed.
      TypBloku = WEBWRF.enTypBloku.tbF_ZDR;      
    }
    /// <summary>
    /// Each property returns the same instance as its public field, so a value set through either
    /// route is seen by both. There is no setter, so the field object can't be swapped through the
    /// property.
    /// </summary>
    public
      WEBWRF.IPole_WartLogiczna PXI_CZYOPODATK_SKALA
    {
      get { return m_XI_CZYOPODATK_SKALA; }
    }
    public
      WEBWRF.IPole_Kwota PXI_KWOTADOCHODUMP_SKALA
    {
      get { return m_XI_KWOTADOCHODUMP_SKALA; }
    }
    public
      WEBWRF.IPole_Kwota PXI_PODSTWYMSKLZDR_SKALA
    {
      get { return m_XI_PODSTWYMSKLZDR_SKALA; }
    }
    public
      WEBWRF.IPole_Kwota PXI_KWOTASKLADKI_SKALA
    {
      get { return m_XI_KWOTASKLADKI_SKALA; }
    }
    public
      WEBWRF.IPole_WartLogiczna PXI_CZYOPODATK_LINIOWY
    {
      get { return m_XI_CZYOPODATK_LINIOWY; }
    }
    public
      WEBWRF.IPole_Kwota PXI_KWOTADOCHODUMP_LINIOWY
    {
      get { return m_XI_KWOTADOCHODUMP_LINIOWY; }
    }
    public
      WEBWRF.IPole_Kwota PXI_PODSTWYMSKLZDR_LINIOWY
    {
      get { return m_XI_PODSTWYMSKLZDR_LINIOWY; }
    }
    public
      WEBWRF.IPole_Kwota PXI_KWOTASKLADKI_LINIOWY
    {
      get { return m_XI_KWOTASKLADKI_LINIOWY; }
    }
    public
      WEBWRF.IPole_WartLogiczna PXI_CZYOPODATK_KARTA
    {
      get { return m_XI_CZYOPODATK_KARTA; }
    }
    public
      WEBWRF.IPole_Kwota PXI_PODSTWYMSKLZDR_KARTA
    {
      get { return m_XI_PODSTWYMSKLZDR_KARTA; }
    }
    public
      WEBWRF.IPole_Kwota PXI_KWOTASKLADKI_KARTA
    {
      get { return m_XI_KWOTASKLADKI_KARTA; }
    }
    public
      WEBWRF.IPole_WartLogiczna PXI_CZYOPODATK_RYCZALT
    {
      get { return m_XI_CZYOPODATK_RYCZALT; }
    }
    public
      WEBWRF.IPole_Kwota PXI_SUMAPRZYCHODOWBRK
    {
      get { return m_XI_SUMAPRZYCHODOWBRK; }
    }
    public
      WEBWRF.IPole_WartLogiczna PXI_CZYOPLACANIESKLPRK
    {
      get { return m_XI_CZYOPLACANIESKLPRK; }
    }
    public
      WEBWRF.IPole_Kwota PXI_KWOTAPRZYCHODOWURK
    {
      get { return m_XI_KWOTAPRZYCHODOWURK; }
    }
    public
      WEBWRF.IPole_Kwota PXI_PODSTWYMSKLZDR_RYCZALT
    {
      get { return m_XI_PODSTWYMSKLZDR_RYCZALT; }
    }
    public
      WEBWRF.IPole_Kwota PXI_KWOTASKLADKI_RYCZALT
    {
      get { return m_XI_KWOTASKLADKI_RYCZALT; }
    }
    public
      WEBWRF.IPole_WartLogiczna PXI_CZY_BEZ_OPODATK
    {
      get { return m_XI_CZY_BEZ_OPODATK; }
    }
    public
      WEBWRF.IPole_Kwota PXI_PODSTWYMSKLZDR_BEZOP
    {
      get { return m_XI_PODSTWYMSKLZDR_BEZOP; }
    }
    public
      WEBWRF.IPole_Kwota PXI_KWOTASKLADKI_BEZOP
    {
      get { return m_XI_KWOTASKLADKI_BEZOP; }
    }


  }
}
