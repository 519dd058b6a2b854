/*
 * Builds one tdZUSRCA_F document from five blocks. It creates each block, sets its ParentDocument
 * to this, and calls ZbierzPolaDokumentu only after all five exist. Block III comes from this
 * namespace's BlokRCA_F_III, and the others come from WEBWRF.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF11
{
  [Guid("AC202111-5732-4A28-9CB8-AAC62A000536")]
  [ComDefaultInterface(typeof(IDrameroDocumentRca))]
  [ComVisible(true)]
  public class DrameroRcaDocument : WEBWRF.Dokument , IDrameroDocumentRca
  {
    private
      WEBWRF.BlokD_DORCA m_I_D_DORCA;
    private
      WEBWRF.BlokD_DIPL m_II_D_DIPL;
    private
      BlokRCA_F_III m_III;
    private
      WEBWRF.BlokD_OPLR m_IV;
    private
      WEBWRF.BlokD_STS m_VIII_D_STS;
    public
      DrameroRcaDocument()
    {
      Typ = WEBWRF.enTypDokumentu.tdZUSRCA_F;

      m_I_D_DORCA = new WEBWRF.BlokD_DORCA("I");
      m_I_D_DORCA.ParentDocument = this;

      m_II_D_DIPL = new WEBWRF.BlokD_DIPL("II");
      m_II_D_DIPL.ParentDocument = this;

      m_III = new BlokRCA_F_III("III");
      m_III.ParentDocument = this;

      m_IV = new WEBWRF.BlokD_OPLR("IV");
      m_IV.ParentDocument = this;

      // The fifth block is labelled "VIII", not "V", so labels here don't follow creation order.
      // This field shares the BlokD_STS type with block XIV of the DRA document.
      m_VIII_D_STS = new WEBWRF.BlokD_STS("VIII");
      m_VIII_D_STS.ParentDocument = this;

      ZbierzPolaDokumentu(this);
    }

    public
      WEBWRF.IBlokD_DORCA I_D_DORCA
    {
      get { return m_I_D_DORCA; }
    }
    public
      WEBWRF.IBlokD_DIPL II_D_DIPL
    {
      get { return m_II_D_DIPL; }
    }
    public
      IBlokRCA_F_III RcaBlock
    {
      get { return m_III; }
    }
    public
      WEBWRF.IBlokD_OPLR BlockOplr
    {
      get { return m_IV; }
    }
    public
      WEBWRF.IBlokD_STS BlockSts
    {
      get { return m_VIII_D_STS; }
    }
  }
}
