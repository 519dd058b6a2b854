/*
 * Builds a COM-visible form document from six section blocks. The constructor sets Typ, creates
 * each block with its Roman-numeral label and links it back through ParentDocument. It calls
 * ZbierzPolaDokumentu only once every block exists, and the getters return those blocks.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Wersja (v.1.1.1.6).
  /// Domyślny interfejs dla COM.
  /// </summary>
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000520")]
  
  [ComDefaultInterface(typeof(IDokZUSZCNA_C)), ComVisible(true)]
  public class DokZUSZCNA_C : Dokument, IDokZUSZCNA_C
  {
    BlokC_DOZCBA m_I_C_DOZCBA;
    BlokC_DIPL m_II_C_DIPL;
    BlokC_DAU m_III_C_DAU;
    BlokC_DCRAP m_IV_C_DCRAP;
    BlokC_OPL1 m_VI_C_OPL1;
    BlokC_STS m_VII_C_STS;

    /// <summary>
    /// Konstruktor klasy SYVAFEN.KLIENT.WEBWRF.DokZUSZCNA_C.
    /// </summary>
    public DokZUSZCNA_C()
    {
      Typ = enTypDokumentu.tdZUSZCNA_C;
      m_I_C_DOZCBA = new BlokC_DOZCBA("I");
      m_I_C_DOZCBA.ParentDocument = this;
      m_II_C_DIPL = new BlokC_DIPL ("II");
      m_II_C_DIPL.ParentDocument = this;
      m_III_C_DAU = new BlokC_DAU ("III");
      m_III_C_DAU.ParentDocument = this;
      m_IV_C_DCRAP = new BlokC_DCRAP ("IV");
      m_IV_C_DCRAP.ParentDocument = this;
      // Labels jump from "IV" to "VI": no block here is created with "V", and the field names
      // carry the same numerals.
      m_VI_C_OPL1 = new BlokC_OPL1 ("VI");
      m_VI_C_OPL1.ParentDocument = this;
      m_VII_C_STS = new BlokC_STS ("VII");
      m_VII_C_STS.ParentDocument = this;
      // Kept after the last ParentDocument assignment so the call sees every block already created
      // and linked.
      ZbierzPolaDokumentu(this);
    }

    #region IDokZUSZCNA_C Members

    public IBlokC_DOZCBA I_C_DOZCBA
    {
      get { return m_I_C_DOZCBA; }
    }
    public IBlokC_DIPL II_C_DIPL
    {
      get { return m_II_C_DIPL; }
    }
    public IBlokC_DAU III_C_DAU
    {
      get { return m_III_C_DAU; }
    }
    public IBlokC_DCRAP IV_C_DCRAP
    {
      get { return m_IV_C_DCRAP; }
    }
    public IBlokC_OPL1 VI_C_OPL1
    {
      get { return m_VI_C_OPL1; }
    }
    public IBlokC_STS VII_C_STS
    {
      get { return m_VII_C_STS; }
    }
    #endregion
  }
}
