/*
 * Builds a COM-visible document of type tdDOKPL that holds three section blocks labelled I, II and
 * III, each exposed read-only through its interface.
 */
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000474")]
    [ComDefaultInterface(typeof(IDokDOKPL))]
    [ComVisible(true)]
    public class DokDOKPL : Dokument, IDokDOKPL
    {
        private BlokRCZUS m_I_RCZUS;
        private BlokPPWP m_II_PPWP;
        private BlokDPS m_III_DPS;
        public IBlokRCZUS SectionOne => m_I_RCZUS;
        public IBlokPPWP SectionTwo => m_II_PPWP;
        public IBlokDPS SectionThree => m_III_DPS;
        public DokDOKPL()
        {
            Typ = enTypDokumentu.tdDOKPL;
            m_I_RCZUS = new BlokRCZUS("I");
            m_I_RCZUS.ParentDocument = this;
            m_II_PPWP = new BlokPPWP("II");
            m_II_PPWP.ParentDocument = this;
            m_III_DPS = new BlokDPS("III");
            m_III_DPS.ParentDocument = this;
            // This runs after all three blocks exist and have their parent set, so none of the
            // section fields is null when the instance is passed in.
            ZbierzPolaDokumentu(this);
        }
    }
}
