/*
 * Holds a COM-visible data block with one T_DATA_RRRR field and four amount fields. The block is
 * labelled by the caller and typed tbF_ZDRR, and each field is exposed through a read-only,
 * interface-typed property.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF11
{
  [Guid("AC202111-5732-4A28-9CB8-AAC62A000183")]
  [ComDefaultInterface(typeof(IBlok_ZDRR))]
  [ComVisible(true)]
  public class Blok_ZDRR: WEBWRF.DaneBloku , IBlok_ZDRR
  {
    /// <summary>
    /// These fields are private, so callers reach them only through the properties below. The
    /// second constructor argument numbers them 1 to 5, and the amounts pass 11 rather than the 10
    /// used in Blok_ZDR.
    /// </summary>
    private
      WEBWRF.T_DATA_RRRR m_XII_ROKROZLICZENIASKLZD = new WEBWRF.T_DATA_RRRR(4, 1, 0, 0, "");
    private
      WEBWRF.AmountField m_XII_KWOTAPRZYCHODOWRR = new WEBWRF.AmountField(11, 2, 0, 0, "");
    private
      WEBWRF.AmountField m_XII_ROCZNASKLADKA = new WEBWRF.AmountField(11, 3, 0, 0, "");
    private
      WEBWRF.AmountField m_XII_SUMAMIESNALEZSKLADEK = new WEBWRF.AmountField(11, 4, 0, 0, "");
    private
      WEBWRF.AmountField m_XII_KWOTADODOPLATY = new WEBWRF.AmountField(11, 5, 0, 0, "");

    public
      Blok_ZDRR(string i_symbol): base(false)
    {
      Symbol = i_symbol;
      TypBloku = WEBWRF.enTypBloku.tbF_ZDRR;
    }

    public
      WEBWRF.IPole_DataRRRR SettlementYear
    {
      get { return m_XII_ROKROZLICZENIASKLZD; }
    }
    public
      WEBWRF.IPole_Kwota PXII_KWOTAPRZYCHODOWRR
    {
      get { return m_XII_KWOTAPRZYCHODOWRR; }
    }
    public
      WEBWRF.IPole_Kwota AnnualContribution
    {
      get { return m_XII_ROCZNASKLADKA; }
    }
    public
      WEBWRF.IPole_Kwota PXII_SUMAMIESNALEZSKLADEK
    {
      get { return m_XII_SUMAMIESNALEZSKLADEK; }
    }
    public
      WEBWRF.IPole_Kwota PXII_KWOTADODOPLATY
    {
      get { return m_XII_KWOTADODOPLATY; }
    }
  }
}
