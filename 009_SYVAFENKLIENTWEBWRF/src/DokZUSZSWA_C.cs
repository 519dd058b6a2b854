/*
 * Builds a COM-visible form document from five section blocks. Each block is created with a
 * Roman-numeral label and linked to this document through ParentDocument before
 * ZbierzPolaDokumentu runs, and getters expose the blocks.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Wersja (v.1.1.1.6).
  /// Domyślny interfejs dla COM.
  /// </summary>
  /// <remarks>
  /// Formularz deklaracji DRAMERO ZDSWA(C) Imienne zbiorcze zestawienie raportów miesięcznych.
  /// </remarks>
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000530")]
  
  [ComDefaultInterface(typeof(IDokZUSZSWA_C)), ComVisible(true)]
  public class DokZUSZSWA_C : Dokument, IDokZUSZSWA_C
  {
    /// <summary>
    /// Fields are assigned only by the constructor and read only by the getters below.
    /// </summary>
    BlokC_DORG m_I_C_DORG;
    BlokC_DIPL m_II_C_DIPL;
    BlokC_DOPWSWOSCH m_III_C_DOPWSWOSCH;
    BlokC_OPL1 m_VII_C_OPL1;
    BlokC_STS m_VIII_C_STS;

    /// <summary>
    /// Konstruktor klasy SYVAFEN.KLIENT.WEBWRF.DokZUSZSWA_C.
    /// </summary>
    public DokZUSZSWA_C()
    {
      Typ = enTypDokumentu.tdZUSZSWA_C;

      m_I_C_DORG = new BlokC_DORG("I");
      m_I_C_DORG.ParentDocument = this;
      m_II_C_DIPL = new BlokC_DIPL ("II");
      m_II_C_DIPL.ParentDocument = this;
      m_III_C_DOPWSWOSCH = new BlokC_DOPWSWOSCH ("III");
      m_III_C_DOPWSWOSCH.ParentDocument = this;
      // Labels jump from "III" to "VII", so sections IV to VI have no block in this document. The
      // field names use the same numerals.
      m_VII_C_OPL1 = new BlokC_OPL1 ("VII");
      m_VII_C_OPL1.ParentDocument = this;
      m_VIII_C_STS = new BlokC_STS ("VIII");
      m_VIII_C_STS.ParentDocument = this;

      // Last step of construction, after the fifth block is linked.
      ZbierzPolaDokumentu(this);
    }

    #region IDokZUSZSWA_C Members

    public IBlokC_DORG I_C_DORG
    {
      get { return m_I_C_DORG; }
    }
    public IBlokC_DIPL II_C_DIPL
    {
      get { return m_II_C_DIPL; }
    }
    public IBlokC_DOPWSWOSCH III_C_DOPWSWOSCH
    {
      get { return m_III_C_DOPWSWOSCH; }
    }
    public IBlokC_OPL1 VII_C_OPL1
    {
      get { return m_VII_C_OPL1; }
    }
    public IBlokC_STS VIII_C_STS
    {
      get { return m_VIII_C_STS; }
    }
    #endregion
  }
}
