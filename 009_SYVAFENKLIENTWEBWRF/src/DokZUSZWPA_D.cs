using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Wersja (v.1.1.1.6).
  /// Domyślny interfejs dla COM.
  /// </summary>
  /// <remarks>
  /// Formularz deklaracji DRAMERO ZWPA(D) WPA - Wykaz paczek
  /// </remarks>
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000534")]
  
  [ComDefaultInterface(typeof(IDokZUSZWPA_D)), ComVisible(true)]
  public class DokZUSZWPA_D : Dokument, IDokZUSZWPA_D
  {
    BlokD_DOZWPA m_I_D_DOZWPA;
    BlokD_DIPL m_II_D_DIPL;
    /// <summary>
    /// Apart from the first section, this set of blocks differs from the ZIPA document only in
    /// section III, which holds a BlokD_DOWL rather than a BlokD_ADIP.
    /// </summary>
    BlokD_DOWL m_III_D_DOWL;
    BlokD_OPL1 m_IV_D_OPL1;
    BlokD_STS m_V_D_STS;

    /// <summary>
    /// Konstruktor klasy SYVAFEN.KLIENT.WEBWRF.DokZUSZWPA_D.
    /// </summary>
    public DokZUSZWPA_D()
    {
      Typ = enTypDokumentu.tdZUSZWPA_D;

      m_I_D_DOZWPA = new BlokD_DOZWPA("I");
      m_I_D_DOZWPA.ParentDocument = this;
      m_II_D_DIPL = new BlokD_DIPL ("II");
      m_II_D_DIPL.ParentDocument = this;
      m_III_D_DOWL = new BlokD_DOWL ("III");
      m_III_D_DOWL.ParentDocument = this;
      m_IV_D_OPL1 = new BlokD_OPL1 ("IV");
      m_IV_D_OPL1.ParentDocument = this;
      m_V_D_STS = new BlokD_STS ("V");
      m_V_D_STS.ParentDocument = this;

      // Kept last so the call sees all five block fields assigned.
      ZbierzPolaDokumentu(this);
    }

    #region IDokZUSZWPA_D Members

    public IBlokD_DOZWPA I_D_DOZWPA
    {
      get { return m_I_D_DOZWPA; }
    }
    public IBlokD_DIPL II_D_DIPL
    {
      get { return m_II_D_DIPL; }
    }
    public IBlokD_DOWL III_D_DOWL
    {
      get { return m_III_D_DOWL; }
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
