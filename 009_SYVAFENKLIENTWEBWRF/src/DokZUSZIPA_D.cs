using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Wersja (v.1.1.1.6).
  /// Domyślny interfejs dla COM.
  /// </summary>
  /// <remarks>
  /// Formularz deklaracji rozliczeniowej DRAMERO ZIPA(D) IPA - Informacje o zajściu istotnych
  /// zdarzeń dotyczących ubezpieczonych
  /// </remarks>
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000532")]
  
  [ComDefaultInterface(typeof(IDokZUSZIPA_D)), ComVisible(true)]
  public class DokZUSZIPA_D : Dokument, IDokZUSZIPA_D
  {
    BlokD_DOZIPA m_I_D_DOZIPA;
    BlokD_DIPL m_II_D_DIPL;
    BlokD_ADIP m_III_D_ADIP;
    BlokD_OPL1 m_IV_D_OPL1;
    BlokD_STS m_V_D_STS;

    /// <summary>
    /// Konstruktor klasy SYVAFEN.KLIENT.WEBWRF.DokZUSZIPA_D.
    /// </summary>
    public DokZUSZIPA_D()
    {
      // Typ is set before the blocks are created, so the type is already known when
      // ZbierzPolaDokumentu runs.
      Typ = enTypDokumentu.tdZUSZIPA_D;

      m_I_D_DOZIPA = new BlokD_DOZIPA("I");
      m_I_D_DOZIPA.ParentDocument = this;
      m_II_D_DIPL = new BlokD_DIPL ("II");
      m_II_D_DIPL.ParentDocument = this;
      m_III_D_ADIP = new BlokD_ADIP ("III");
      m_III_D_ADIP.ParentDocument = this;
      m_IV_D_OPL1 = new BlokD_OPL1 ("IV");
      m_IV_D_OPL1.ParentDocument = this;
      m_V_D_STS = new BlokD_STS ("V");
      m_V_D_STS.ParentDocument = this;

      // Must stay after the last block is linked; a block created after this call would be
      // assigned only after the call had run.
      ZbierzPolaDokumentu(this);
    }

    #region IDokZUSZIPA_D Members

    public IBlokD_DOZIPA I_D_DOZIPA
    {
      get { return m_I_D_DOZIPA; }
    }
    public IBlokD_DIPL II_D_DIPL
    {
      get { return m_II_D_DIPL; }
    }
    public IBlokD_ADIP III_D_ADIP
    {
      get { return m_III_D_ADIP; }
    }
    public IBlokD_OPL1 IV_D_OPL1
    {
      get { return m_IV_D_OPL1; }
    }
    public IBlokD_STS V_D_STS
    {
      get { return m_V_D_STS; }
    }
    #endregion
  }
}
