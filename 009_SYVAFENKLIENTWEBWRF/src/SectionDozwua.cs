/*
 * Describes a block tagged tbDOZWUA, exposed through ISectionDozwua, that holds four logical
 * flags, then a date and a NalepkaR text field. Like SectionDozpf, it derives from DaneBloku
 * despite its name. Each field is a separate object exposed only through a read-only property.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000366")]
    [ComDefaultInterface(typeof(ISectionDozwua))]
    [ComVisible(true)]
    public class SectionDozwua : DaneBloku, ISectionDozwua
    {

        /// <summary>
        /// Field initializers run before this base(false) call, so the six field objects exist
        /// before Symbol and TypBloku are set.
        /// </summary>
        public SectionDozwua(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOZWUA;
        }

        /// <summary>
        /// The four flags P1 to P4 differ only in their second argument, 1 to 4. This class holds
        /// no logic linking their values.
        /// </summary>
        private T_LOGICZNE m_P1_WyrSpoIZdr = new T_LOGICZNE(1, 1, 0, 0, "");
        public IPole_WartLogiczna P1_WyrSpoIZdr
        {
            get { return m_P1_WyrSpoIZdr; }
        }
        private T_LOGICZNE m_P2_WyrSpol = new T_LOGICZNE(1, 2, 0, 0, "");
        public IPole_WartLogiczna P2_WyrSpol
        {
            get { return m_P2_WyrSpol; }
        }
        private T_LOGICZNE m_P3_WyrUbZdr = new T_LOGICZNE(1, 3, 0, 0, "");
        public IPole_WartLogiczna P3_WyrUbZdr
        {
            get { return m_P3_WyrUbZdr; }
        }
        private T_LOGICZNE m_P4_ZglKorDaWyrZUb = new T_LOGICZNE(1, 4, 0, 0, "");
        public IPole_WartLogiczna P4_ZglKorDaWyrZUb
        {
            get { return m_P4_ZglKorDaWyrZUb; }
        }
        /// <summary>
        /// With four flags ahead of it, the date is field 5 and NalepkaR below is field 6.
        /// </summary>
        private T_DATA_DDMMRRRR m_P5_DataNadania = new T_DATA_DDMMRRRR(8, 5, 0, 0, "");
        public IPole_DataDDMMRRRR P5_DataNadania
        {
            get { return m_P5_DataNadania; }
        }
        private UnverifiedTextField m_P6_NalepkaR = new UnverifiedTextField(20, 6, 0, 0, "");
        public IPole_Tekst P6_NalepkaR
        {
            get { return m_P6_NalepkaR; }
        }
    }
}
