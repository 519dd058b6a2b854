using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
    /// Klasa implementuj¹ca dokument "DOKPL" - dokumentu p³atniczego potwierdzaj¹cego wp³atê sk³adek z tytu³u obowi¹zku ubezpieczeñ spo³ecznych.
    /// </summary>
	[Guid("AC201806-5732-4A28-9CB8-AAC62A000474")]
	[ComVisible(true)]
    [ComDefaultInterface(typeof(IDokDOKPL_A))]
    public class DokDOKPL_A : Dokument, IDokDOKPL_A
	{
        private BlokRCZUS_A m_I_RCZUS;
        private BlokPPWP_A m_II_PPWP;
        private BlokDPS_A m_III_DPS;

        /// <summary>
        /// Konstruktor domyœlny.
        /// </summary>
        public DokDOKPL_A()
		{
            // Each of the three blocks is linked to this document before ZbierzPolaDokumentu runs,
            // so the collection step sees all of them.
            this.Typ = enTypDokumentu.tdDOKPL_A;
            this.m_I_RCZUS = new BlokRCZUS_A("I");
            this.m_I_RCZUS.ParentDocument = this;
            this.m_II_PPWP = new BlokPPWP_A("II");
            this.m_II_PPWP.ParentDocument = this;
            this.m_III_DPS = new BlokDPS_A("III");
            this.m_III_DPS.ParentDocument = this;
            
            // This call must stay last in the constructor so that it collects the fields of all
            // three blocks.
            this.ZbierzPolaDokumentu(this);
		} // DokDOKPL_A

        /// <summary>
        /// Blok I: Rachunek Bankowy DRAMERO
        /// </summary>
		public IBlokRCZUS_A I_RCZUS
		{
			get
			{
                return m_I_RCZUS;
			}
		}
        /// <summary>
        /// Blok II: Pozycja Potwierdzenia Wp³aty
        /// </summary>
		public IBlokPPWP_A II_PPWP
		{
			get
			{
                return this.m_II_PPWP;
			}
		}
        /// <summary>
        /// Blok III: Dane p³atnika sk³adek
        /// </summary>
		public IBlokDPS_A III_DPS
		{
			get
			{
                return this.m_III_DPS;
			}
		}
    }
}
