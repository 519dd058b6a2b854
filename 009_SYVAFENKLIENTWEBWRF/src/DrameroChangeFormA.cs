using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
	/// <summary>
	/// The Guid is this class's COM identity; COM clients create the class by this value, so it has
	/// to stay stable.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000492")]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZUSZCZA_A))]
  public class DrameroChangeFormA : Dokument, IDokZUSZCZA_A
    {
    
    private BlokDOZCBA m_I_DOZCBA;

    private BlokDIPL m_II_DIPL;

    private BlokDAU m_III_DAU;

    private BlokDOCRBA m_IV_DOCRBA;

    private BlokOPL1 m_VIII_OPL1;

    private BlokSTS m_IX_STS;

    public DrameroChangeFormA()
      {
      Typ = enTypDokumentu.tdZUSZCZA_A;

      // I. DOZCBA
      m_I_DOZCBA = new BlokDOZCBA("I");
      m_I_DOZCBA.ParentDocument = this;

      // II. DIPL
      m_II_DIPL = new BlokDIPL("II");
      m_II_DIPL.ParentDocument = this;

      // III. DAU
      m_III_DAU = new BlokDAU("III");
      m_III_DAU.ParentDocument = this;

      // IV. DOCRBA
      m_IV_DOCRBA = new BlokDOCRBA("IV");
      m_IV_DOCRBA.ParentDocument = this;

      // VIII. OPL1
      m_VIII_OPL1 = new BlokOPL1("VIII");
      m_VIII_OPL1.ParentDocument = this;

      // IX. STS
      m_IX_STS = new BlokSTS("IX");
      m_IX_STS.ParentDocument = this;


      ZbierzPolaDokumentu(this);
      }

    // I. DOZCBA
    public IBlokDOZCBA I_DOZCBA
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
    public IBlokDAU III_DAU
      {
      get
        {
        return m_III_DAU;
        }
      }

    // IV. DOCRBA
    public IBlokDOCRBA IV_DOCRBA
      {
      get
        {
        return m_IV_DOCRBA;
        }
      }

    // VIII. OPL1
    public IBlokOPL1 VIII_OPL1
      {
      get
        {
        return m_VIII_OPL1;
        }
      }

    // IX. STS
    public IBlokSTS IX_STS
      {
      get
        {
        return m_IX_STS;
        }
      }


    }


  }
