using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Wersja (v.1.1.1.6).
  /// Domyślny interfejs dla COM.
  /// </summary>
  /// <remarks>
  /// Formularz deklaracji rozliczeniowej DRAMERO INWA(C) IWA - Informacja o wypadku ubezpieczonego,
  /// zawiadomienie o wypadku pracownika nie skutkującym uszkodzeniem lub zniszczeniem ciała
  /// człowieka, co do którego nie zachodzi podejrzenie ciężkiego uszkodzenia ciała
  /// </remarks>
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000526")]
  
  [ComDefaultInterface(typeof(IDokZUSIWA_C)), ComVisible(true)]
  public class DokZUSIWA_C : Dokument, IDokZUSIWA_C
  {
    /// <summary>
    /// Field numerals match the labels given to the blocks in the constructor.
    /// </summary>
    BlokC_DOIWA m_I_C_DOIWA;
    BlokC_DIPL m_II_C_DIPL;
    BlokC_DOLUUW m_III_C_DOLUUW;
    BlokC_ZDKRPS m_IV_C_ZDKRPS;
    BlokC_ADKP m_V_C_ADKP;
    BlokC_OPLR m_VI_C_OPLR;
    BlokC_STS m_VII_C_STS;

    /// <summary>
    ///   Konstruktor klasy SYVAFEN.KLIENT.WEBWRF.DokZUSIWA_C.    
    /// </summary>
    public DokZUSIWA_C()
    {
      Typ = enTypDokumentu.tdZUSIWA_C;
      m_I_C_DOIWA = new BlokC_DOIWA("I");
      m_I_C_DOIWA.ParentDocument = this;
      m_II_C_DIPL = new BlokC_DIPL ("II");
      m_II_C_DIPL.ParentDocument = this;
      m_III_C_DOLUUW = new BlokC_DOLUUW ("III");
      m_III_C_DOLUUW.ParentDocument = this;
      m_IV_C_ZDKRPS = new BlokC_ZDKRPS ("IV");
      m_IV_C_ZDKRPS.ParentDocument = this;
      m_V_C_ADKP = new BlokC_ADKP ("V");
      m_V_C_ADKP.ParentDocument = this;
      // Section VI uses the OPLR block, unlike the OPL1 and OPL2 blocks used in other forms.
      m_VI_C_OPLR = new BlokC_OPLR ("VI");
      m_VI_C_OPLR.ParentDocument = this;
      m_VII_C_STS = new BlokC_STS ("VII");
      m_VII_C_STS.ParentDocument = this;

      // Runs after all seven blocks exist and point back to this form.
      ZbierzPolaDokumentu(this);
    }

    #region IDokZUSIWA_C Members

    /// <summary>
    /// Each property returns the constructor's block through its interface, the same instance on
    /// every call.
    /// </summary>
    public IBlokC_DOIWA I_C_DOIWA
    {
      get { return m_I_C_DOIWA; }
    }
    public IBlokC_DIPL II_C_DIPL
    {
      get { return m_II_C_DIPL; }
    }
    public IBlokC_DOLUUW III_C_DOLUUW
    {
      get { return m_III_C_DOLUUW; }
    }
    public IBlokC_ZDKRPS IV_C_ZDKRPS
    {
      get { return m_IV_C_ZDKRPS; }
    }
    public IBlokC_ADKP V_C_ADKP
    {
      get { return m_V_C_ADKP; }
    }
    public IBlokC_OPLR VI_C_OPLR
    {
      get { return m_VI_C_OPLR; }
    }
    public IBlokC_STS VII_C_STS
    {
      get { return m_VII_C_STS; }
    }
    #endregion
  }
}
