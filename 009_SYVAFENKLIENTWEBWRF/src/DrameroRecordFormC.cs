/*
 * Assembles a tdZUSRSA_C document from five BlokC_ blocks labelled I, II, III, XI and XII, exposed
 * to COM through IDokZUSRSA_C. Construction sets the type, builds each block and sets its
 * ParentDocument, and ends with ZbierzPolaDokumentu. The properties return the stored blocks and
 * have no setters.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000510")]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZUSRSA_C))]
  public class DrameroRecordFormC : Dokument, IDokZUSRSA_C
    {
    
    private BlokC_DORSA m_I_C_DORSA;

    private BlokC_DIPL m_II_C_DIPL;

    private BlokC_DDORSA m_III_C_DDORSA;

    private BlokC_OPLR m_XI_C_OPLR;

    private BlokC_STS m_XII_C_STS;

    public DrameroRecordFormC()
      {
      Typ = enTypDokumentu.tdZUSRSA_C;

      // I. DORSA
      m_I_C_DORSA = new BlokC_DORSA("I");
      m_I_C_DORSA.ParentDocument = this;

      // II. DIPL
      m_II_C_DIPL = new BlokC_DIPL("II");
      m_II_C_DIPL.ParentDocument = this;

      // III. DDORSA
      m_III_C_DDORSA = new BlokC_DDORSA("III");
      m_III_C_DDORSA.ParentDocument = this;

      // XI. OPLR
      m_XI_C_OPLR = new BlokC_OPLR("XI");
      m_XI_C_OPLR.ParentDocument = this;

      // XII. STS
      m_XII_C_STS = new BlokC_STS("XII");
      m_XII_C_STS.ParentDocument = this;


      // This stays last so that all five blocks exist and are linked when it runs.
      ZbierzPolaDokumentu(this);
      }

    // I. DORSA
    public IBlokC_DORSA I_C_DORSA
      {
      get
        {
        return m_I_C_DORSA;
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

    // III. DDORSA
    public IBlokC_DDORSA III_C_DDORSA
      {
      get
        {
        return m_III_C_DDORSA;
        }
      }

    // XI. OPLR
    public IBlokC_OPLR XI_C_OPLR
      {
      get
        {
        return m_XI_C_OPLR;
        }
      }

    // XII. STS
    public IBlokC_STS XII_C_STS
      {
      get
        {
        return m_XII_C_STS;
        }
      }
    }
  }
