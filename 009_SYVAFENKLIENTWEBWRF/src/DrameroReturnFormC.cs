/*
 * Assembles a tdZUSRZA_C document from five BlokC_ blocks labelled I, II, III, XIII and XIV,
 * exposed to COM through IDokZUSRZA_C. The constructor sets the type, builds each block and sets
 * its ParentDocument, and finishes with ZbierzPolaDokumentu. The properties return the stored
 * blocks read-only.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000512")]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZUSRZA_C))]
  public class DrameroReturnFormC : Dokument, IDokZUSRZA_C
    {
    
    private BlokC_DORZA m_I_C_DORZA;

    private BlokC_DIPL m_II_C_DIPL;

    private BlokC_DDORZA m_III_C_DDORZA;

    private BlokC_OPLR m_XIII_C_OPLR;

    private BlokC_STS m_XIV_C_STS;

    public DrameroReturnFormC()
      {
      Typ = enTypDokumentu.tdZUSRZA_C;

      // I. DORZA
      m_I_C_DORZA = new BlokC_DORZA("I");
      m_I_C_DORZA.ParentDocument = this;

      // II. DIPL
      m_II_C_DIPL = new BlokC_DIPL("II");
      m_II_C_DIPL.ParentDocument = this;

      // III. DDORZA
      m_III_C_DDORZA = new BlokC_DDORZA("III");
      m_III_C_DDORZA.ParentDocument = this;

      // XIII. OPLR
      m_XIII_C_OPLR = new BlokC_OPLR("XIII");
      m_XIII_C_OPLR.ParentDocument = this;

      // XIV. STS
      m_XIV_C_STS = new BlokC_STS("XIV");
      m_XIV_C_STS.ParentDocument = this;


      // This is kept last so that all five blocks exist and carry their ParentDocument when it
      // runs.
      ZbierzPolaDokumentu(this);
      }

    // I. DORZA
    public IBlokC_DORZA I_C_DORZA
      {
      get
        {
        return m_I_C_DORZA;
        }
      }

    // II. DIPL
    public IBlokC_DIPL II_C_DIPL
      {
      get
        {
        return m_II_C_DIPL;
        }
      }

    // III. DDORZA
    public IBlokC_DDORZA III_C_DDORZA
      {
      get
        {
        return m_III_C_DDORZA;
        }
      }

    // XIII. OPLR
    public IBlokC_OPLR XIII_C_OPLR
      {
      get
        {
        return m_XIII_C_OPLR;
        }
      }

    // XIV. STS
    public IBlokC_STS XIV_C_STS
      {
      get
        {
        return m_XIV_C_STS;
        }
      }


    }


  }
