using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
	/// <summary>
	/// This Guid is the fixed COM class identity, and each document class in these files has its
	/// own value; two classes sharing one would collide when registered.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000500")]
	[ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZUSDRA_B))]
  public class DrameroDeclarationFormB : Dokument, IDokZUSDRA_B
    {
    
    private BlokDADRA m_I_DADRA;

    private BlokDIPL m_II_DIPL;

    private BlokINNI m_III_INNI;

    private BlokZSDRAI m_IV_ZSDRAI;

    private BlokZWDRA m_V_ZWDRA;

    private BlokRIVDRA m_VI_RIVDRA;

    private BlokZSDRA m_VII_ZSDRA;

    private BlokZDRAV m_VIII_ZDRAV;

    private BlokLSKD m_IX_LSKD;

    private BlokKNDK m_X_KNDK;

    private BlokDDDU m_XI_DDDU;

    private BlokOPLS m_XII_OPLS;

    private BlokSTS m_XIII_STS;

    private BlokNSW m_XIV_NSW;
    
    public DrameroDeclarationFormB()
      {
      // Typ is assigned before any block exists and before ZbierzPolaDokumentu runs, so that call
      // already sees the final document type.
      Typ = enTypDokumentu.tdZUSDRA_B;

      // I. DADRA
      m_I_DADRA = new BlokDADRA("I");
      m_I_DADRA.ParentDocument = this;

      // II. DIPL
      m_II_DIPL = new BlokDIPL("II");
      m_II_DIPL.ParentDocument = this;

      // III. INNI
      m_III_INNI = new BlokINNI("III");
      m_III_INNI.ParentDocument = this;

      // IV. ZSDRAI
      m_IV_ZSDRAI = new BlokZSDRAI("IV");
      // BlokZSDRAI is stored under its own type but exposed below as ISectionZsdrai; that return
      // compiles only because BlokZSDRAI implements that interface.
      m_IV_ZSDRAI.ParentDocument = this;

      // V. ZWDRA
      m_V_ZWDRA = new BlokZWDRA("V");
      m_V_ZWDRA.ParentDocument = this;

      // VI. RIVDRA
      m_VI_RIVDRA = new BlokRIVDRA("VI");
      m_VI_RIVDRA.ParentDocument = this;

      // VII. ZSDRA
      m_VII_ZSDRA = new BlokZSDRA("VII");
      m_VII_ZSDRA.ParentDocument = this;

      // VIII. ZDRAV
      m_VIII_ZDRAV = new BlokZDRAV("VIII");
      m_VIII_ZDRAV.ParentDocument = this;

      // IX. LSKD
      m_IX_LSKD = new BlokLSKD("IX");
      m_IX_LSKD.ParentDocument = this;

      // X. KNDK
      m_X_KNDK = new BlokKNDK("X");
      m_X_KNDK.ParentDocument = this;

      // XI. DDDU
      m_XI_DDDU = new BlokDDDU("XI");
      m_XI_DDDU.ParentDocument = this;

      // XII. OPLS
      m_XII_OPLS = new BlokOPLS("XII");
      m_XII_OPLS.ParentDocument = this;

      // XIII. STS
      m_XIII_STS = new BlokSTS("XIII");
      m_XIII_STS.ParentDocument = this;

      // XIV. NSW
      m_XIV_NSW = new BlokNSW("XIV");
      m_XIV_NSW.ParentDocument = this;

      // This call comes after the last ParentDocument assignment; a block created after this line
      // would not yet exist when it runs.
      ZbierzPolaDokumentu(this);
      }

    // I. DADRA
    public IBlokDADRA I_DADRA
      {
      get
        {
        return m_I_DADRA;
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

    // III. INNI
    public IBlokINNI III_INNI
      {
      get
        {
        return m_III_INNI;
        }
      }

    // IV. ZSDRAI
    public ISectionZsdrai IV_ZSDRAI
      {
      // Unlike the IBlok-named interfaces of the other properties, clients reach block IV through
      // ISectionZsdrai.
      get
        {
        return m_IV_ZSDRAI;
        }
      }

    // V. ZWDRA
    public IBlokZWDRA V_ZWDRA
      {
      get
        {
        return m_V_ZWDRA;
        }
      }

    // VI. RIVDRA
    public IBlokRIVDRA VI_RIVDRA
      {
      get
        {
        return m_VI_RIVDRA;
        }
      }

    // VII. ZSDRA
    public IBlokZSDRA VII_ZSDRA
      {
      get
        {
        return m_VII_ZSDRA;
        }
      }

    // VIII. ZDRAV
    public IBlokZDRAV VIII_ZDRAV
      {
      get
        {
        return m_VIII_ZDRAV;
        }
      }

    // IX. LSKD
    public IBlokLSKD IX_LSKD
      {
      get
        {
        return m_IX_LSKD;
        }
      }

    // X. KNDK
    public IBlokKNDK X_KNDK
      {
      get
        {
        return m_X_KNDK;
        }
      }

    // XI. DDDU
    public IBlokDDDU XI_DDDU
      {
      get
        {
        return m_XI_DDDU;
        }
      }

    // XII. OPLS
    public IBlokOPLS XII_OPLS
      {
      get
        {
        return m_XII_OPLS;
        }
      }

    // XIII. STS
    public IBlokSTS XIII_STS
      {
      get
        {
        return m_XIII_STS;
        }
      }

    // XIV. NSW
    public IBlokNSW XIV_NSW
      {
      get
        {
        return m_XIV_NSW;
        }
      }
    }
  }
