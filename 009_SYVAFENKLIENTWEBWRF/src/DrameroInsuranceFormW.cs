using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000498")]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZUSIWA))]
  public class DrameroInsuranceFormW : Dokument, IDokZUSIWA
    {
    
    private BlokDOIWA m_I_DOIWA;

    private BlokDIPL m_II_DIPL;

    private BlokDOLUUW m_III_DOLUUW;

    /// <summary>
    /// Block IV is a WorkforceBlock rather than a Blok-named type, although its field name keeps
    /// the IV_ZDKRPS pattern.
    /// </summary>
    private WorkforceBlock m_IV_ZDKRPS;

    private BlokADKP m_V_ADKP;

    private BlokOPLR m_VI_OPLR;

    private BlokSTS m_VII_STS;

    public DrameroInsuranceFormW()
      {
      Typ = enTypDokumentu.tdZUSIWA;

      // I. DOIWA
      m_I_DOIWA = new BlokDOIWA("I");
      m_I_DOIWA.ParentDocument = this;

      // II. DIPL
      m_II_DIPL = new BlokDIPL("II");
      m_II_DIPL.ParentDocument = this;

      // III. DOLUUW
      m_III_DOLUUW = new BlokDOLUUW("III");
      m_III_DOLUUW.ParentDocument = this;

      // IV. ZDKRPS
      m_IV_ZDKRPS = new WorkforceBlock("IV");
      m_IV_ZDKRPS.ParentDocument = this;

      // V. ADKP
      m_V_ADKP = new BlokADKP("V");
      m_V_ADKP.ParentDocument = this;

      // VI. OPLR
      m_VI_OPLR = new BlokOPLR("VI");
      m_VI_OPLR.ParentDocument = this;

      // VII. STS
      m_VII_STS = new BlokSTS("VII");
      m_VII_STS.ParentDocument = this;


      // This is called last, so every block, including the WorkforceBlock, already exists and has
      // its ParentDocument set.
      ZbierzPolaDokumentu(this);
      }

    // I. DOIWA
    public IBlokDOIWA I_DOIWA
      {
      get
        {
        return m_I_DOIWA;
        }
      }

    // II. DIPL
    public IBlokDIPL II_DIPL
      {
      get
        {
        return m_II_DIPL;
        }
      }

    // III. DOLUUW
    public IBlokDOLUUW III_DOLUUW
      {
      get
        {
        return m_III_DOLUUW;
        }
      }

    // IV. ZDKRPS
    public IWorkforceBlock IV_ZDKRPS
      {
      // The block is exposed as IWorkforceBlock; the field type must implement that interface for
      // this return to compile.
      get
        {
        return m_IV_ZDKRPS;
        }
      }

    // V. ADKP
    public IBlokADKP V_ADKP
      {
      get
        {
        return m_V_ADKP;
        }
      }

    // VI. OPLR
    public IBlokOPLR VI_OPLR
      {
      get
        {
        return m_VI_OPLR;
        }
      }

    // VII. STS
    public IBlokSTS VII_STS
      {
      get
        {
        return m_VII_STS;
        }
      }


    }


  }
