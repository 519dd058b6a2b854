using System;
 using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
 {
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000442"), ComDefaultInterface(typeof(IDrameroDocumentZfa))]
    public class DrameroDocumentZfa : Dokument, IDrameroDocumentZfa
      {
      public DrameroDocumentZfa()
            : base()
      {
      Typ = enTypDokumentu.tdZUSZFA;
        
      m_I_DOZPF = new SectionDozpf("I");
      m_I_DOZPF.ParentDocument = this;
      
       m_II_DIPL = new BlokDIPL("II");
      m_II_DIPL.ParentDocument = this;
      
       m_III_DEPL = new BlokDEPL("III");
      m_III_DEPL.ParentDocument = this;
      
       m_IV_PPDB = new BlokPPDB("IV");
      m_IV_PPDB.ParentDocument = this;
      
       m_V_RCHPL = new BlokRCHPL("V");
      m_V_RCHPL.ParentDocument = this;
      
       m_VI_INDNPL = new BlokINDNPL("VI");
      m_VI_INDNPL.ParentDocument = this;
      
       m_VII_ASPL = new BlokASPL("VII");
      m_VII_ASPL.ParentDocument = this;
      
       m_VIII_ASZP = new BlokASZP("VIII");
      m_VIII_ASZP.ParentDocument = this;
      
       m_IX_ADKP = new BlokADKP("IX");
      m_IX_ADKP.ParentDocument = this;
      
       m_X_DOBR = new BlokDOBR("X");
      m_X_DOBR.ParentDocument = this;
      
       m_XI_OPL2 = new BlokOPL2("XI");
      m_XI_OPL2.ParentDocument = this;
      
       m_XII_STS = new BlokSTS("XII");
      m_XII_STS.ParentDocument = this;

      // Placed after all twelve assignments; moved earlier, it would receive a document whose
      // later block fields are still null.
      ZbierzPolaDokumentu(this);
      }

      /// <summary>
      /// Fields without an access modifier are private by default, so these match the explicitly
      /// private fields of the other document classes.
      /// </summary>
      SectionDozpf m_I_DOZPF;	      
      BlokDIPL m_II_DIPL;	      
      BlokDEPL m_III_DEPL;	      
      BlokPPDB m_IV_PPDB;	      
      BlokRCHPL m_V_RCHPL;	      
      BlokINDNPL m_VI_INDNPL;	      
      BlokASPL m_VII_ASPL;	      
      BlokASZP m_VIII_ASZP;	      
      BlokADKP m_IX_ADKP;	      
      BlokDOBR m_X_DOBR;	      
      BlokOPL2 m_XI_OPL2;	      
      BlokSTS m_XII_STS;	      
        
        
 
      /// <summary>
      /// Each getter casts the stored block to the interface that the matching IDrameroDocumentZfa
      /// member declares.
      /// </summary>
      public ISectionDozpf SectionI { get { return (ISectionDozpf)m_I_DOZPF; } }
      public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
      public IBlokDEPL III_DEPL { get { return (IBlokDEPL)m_III_DEPL; } }
      public IBlokPPDB SectionIV { get { return (IBlokPPDB)m_IV_PPDB; } }
      public IBlokRCHPL SectionV { get { return (IBlokRCHPL)m_V_RCHPL; } }
      public IBlokINDNPL VI_INDNPL { get { return (IBlokINDNPL)m_VI_INDNPL; } }
      public IBlokASPL VII_ASPL { get { return (IBlokASPL)m_VII_ASPL; } }
      public IBlokASZP SectionVIII { get { return (IBlokASZP)m_VIII_ASZP; } }
      public IBlokADKP SectionIX { get { return (IBlokADKP)m_IX_ADKP; } }
      public IBlokDOBR X_DOBR { get { return (IBlokDOBR)m_X_DOBR; } }
      public IBlokOPL2 SectionXI { get { return (IBlokOPL2)m_XI_OPL2; } }
      public IBlokSTS SectionXII { get { return (IBlokSTS)m_XII_STS; } }
      
      }
}
