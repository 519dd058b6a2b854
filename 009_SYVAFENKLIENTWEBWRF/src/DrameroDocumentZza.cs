using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is distinct from the other document classes' Guids, so COM can tell the classes
    /// apart.
    /// </summary>
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000454"), ComDefaultInterface(typeof(IDrameroDocumentZza))]
    public class DrameroDocumentZza : Dokument, IDrameroDocumentZza
    {
        public DrameroDocumentZza()
            : base()
        {
            Typ = enTypDokumentu.tdZUSZZA;


            m_I_DOZZA = new BlokDOZZA("I");
            m_I_DOZZA.ParentDocument = this;

            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;

            m_III_DAU = new BlokDAU("III");
            m_III_DAU.ParentDocument = this;

            m_IV_DEOZ = new BlokDEOZ("IV");
            m_IV_DEOZ.ParentDocument = this;

            m_V_TYUBZ = new BlokTYUBZ("V");
            m_V_TYUBZ.ParentDocument = this;

            m_VI_DOOU = new BlokDOOU("VI");
            m_VI_DOOU.ParentDocument = this;

            m_VII_DODU = new BlokDODU("VII");
            m_VII_DODU.ParentDocument = this;

            m_VIII_DOKC = new BlokDOKC("VIII");
            m_VIII_DOKC.ParentDocument = this;

            m_IX_AZMO = new BlokAZMO("IX");
            m_IX_AZMO.ParentDocument = this;

            m_X_ADZA = new BlokADZA("X");
            m_X_ADZA.ParentDocument = this;

            m_XI_ADKB = new BlokADKB("XI");
            m_XI_ADKB.ParentDocument = this;

            // The last two sections, XII and XIII, are BlokOPL1 and BlokSTS, the same pair that
            // closes DrameroDocumentZipa, DrameroDocumentZiua, DrameroDocumentZwpa and
            // DrameroDocumentZwua at other labels.
            m_XII_OPL1 = new BlokOPL1("XII");
            m_XII_OPL1.ParentDocument = this;

            m_XIII_STS = new BlokSTS("XIII");
            m_XIII_STS.ParentDocument = this;

            // Called last; moved before any assignment, it would see that block's field still
            // null.
            ZbierzPolaDokumentu(this);
        }

        private BlokDOZZA m_I_DOZZA;    
        private BlokDIPL m_II_DIPL;    
        private BlokDAU m_III_DAU;    
        private BlokDEOZ m_IV_DEOZ;    
        private BlokTYUBZ m_V_TYUBZ;    
        private BlokDOOU m_VI_DOOU;    
        private BlokDODU m_VII_DODU;    
        private BlokDOKC m_VIII_DOKC;    
        private BlokAZMO m_IX_AZMO;    
        private BlokADZA m_X_ADZA;    
        private BlokADKB m_XI_ADKB;    
        private BlokOPL1 m_XII_OPL1;    
        private BlokSTS m_XIII_STS;    

                
            
 
      /// <summary>
      /// Names mix the numeral-and-code style and the SectionN style; each must match its
      /// IDrameroDocumentZza member, so renaming one changes what COM clients call.
      /// </summary>
      public IBlokDOZZA I_DOZZA { get { return (IBlokDOZZA)m_I_DOZZA; } }
      public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
      public IBlokDAU SectionIII { get { return (IBlokDAU)m_III_DAU; } }
      public IBlokDEOZ SectionIV { get { return (IBlokDEOZ)m_IV_DEOZ; } }
      public IBlokTYUBZ SectionV { get { return (IBlokTYUBZ)m_V_TYUBZ; } }
      public IBlokDOOU VI_DOOU { get { return (IBlokDOOU)m_VI_DOOU; } }
      public IBlokDODU VII_DODU { get { return (IBlokDODU)m_VII_DODU; } }
      public IBlokDOKC SectionVIII { get { return (IBlokDOKC)m_VIII_DOKC; } }
      public IBlokAZMO SectionIX { get { return (IBlokAZMO)m_IX_AZMO; } }
      public IBlokADZA SectionX { get { return (IBlokADZA)m_X_ADZA; } }
      public IBlokADKB SectionXI { get { return (IBlokADKB)m_XI_ADKB; } }
      public IBlokOPL1 SectionXII { get { return (IBlokOPL1)m_XII_OPL1; } }
      public IBlokSTS SectionXIII { get { return (IBlokSTS)m_XIII_STS; } }

    }
}
