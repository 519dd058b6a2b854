using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000490")]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZUSZCNA_A))]
  public class DrameroRegistrationFormA : Dokument, IDokZUSZCNA_A
    {
    
    private BlokDOZCBA m_I_DOZCBA;

    private BlokDIPL m_II_DIPL;

    private BlokDAU m_III_DAU;

    /// <summary>
    /// Block IV is the only block type that differs from DrameroChangeFormA, which uses BlokDOCRBA
    /// here; the OPL1 and STS blocks carry different labels there.
    /// </summary>
    private BlokDCRAP m_IV_DCRAP;

    private BlokOPL1 m_VI_OPL1;

    private BlokSTS m_VII_STS;

    public DrameroRegistrationFormA()
      {
      Typ = enTypDokumentu.tdZUSZCNA_A;

      // I. DOZCBA
      m_I_DOZCBA = new BlokDOZCBA("I");
      m_I_DOZCBA.ParentDocument = this;

      // II. DIPL
      m_II_DIPL = new BlokDIPL("II");
      m_II_DIPL.ParentDocument = this;

      // III. DAU
      m_III_DAU = new BlokDAU("III");
      m_III_DAU.ParentDocument = this;

      // IV. DCRAP
      m_IV_DCRAP = new BlokDCRAP("IV");
      m_IV_DCRAP.ParentDocument = this;

      // VI. OPL1
      m_VI_OPL1 = new BlokOPL1("VI");
      m_VI_OPL1.ParentDocument = this;

      // VII. STS
      m_VII_STS = new BlokSTS("VII");
      m_VII_STS.ParentDocument = this;


      // This runs after all six ParentDocument assignments.
      ZbierzPolaDokumentu(this);
      }

    // I. DOZCBA
    public IBlokDOZCBA SectionOne
      {
      get
        {
        return m_I_DOZCBA;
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

    // III. DAU
    public IBlokDAU SectionThree
      {
      get
        {
        return m_III_DAU;
        }
      }

    // IV. DCRAP
    public IBlokDCRAP IV_DCRAP
      {
      get
        {
        return m_IV_DCRAP;
        }
      }

    // VI. OPL1
    public IBlokOPL1 PaymentSection
      {
      get
        {
        return m_VI_OPL1;
        }
      }

    // VII. STS
    public IBlokSTS StatusSection
      {
      get
        {
        return m_VII_STS;
        }
      }


    }


  }
