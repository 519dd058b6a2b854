/*
 * Describes a block tagged tbDOZPF, exposed to COM through ISectionDozpf: a logical flag, a
 * dictionary field, a date and a NalepkaR text field. Although named Section, it derives from
 * DaneBloku and is built the same way as the Blok classes.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000360")]
    [ComDefaultInterface(typeof(ISectionDozpf))]
    [ComVisible(true)]
    public class SectionDozpf : DaneBloku, ISectionDozpf
    {

        /// <summary>
        /// Like the Blok constructors, this passes false to the base and sets Symbol before
        /// TypBloku.
        /// </summary>
        public SectionDozpf(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOZPF;
        }

        private T_LOGICZNE m_P1_ZglPlSklade = new T_LOGICZNE(1, 1, 0, 0, "");
        public IPole_WartLogiczna P1_ZglPlSklade
        {
            get { return m_P1_ZglPlSklade; }
        }
        /// <summary>
        /// The dictionary field, second argument 2, sits between the flag and the date.
        /// </summary>
        private T_SLOWNIK m_P2_ZglZmDaPlatnik = new T_SLOWNIK(1, 2, 0, 0, "");
        public IPole_Tekst P2_ZglZmDaPlatnik
        {
            get { return m_P2_ZglZmDaPlatnik; }
        }
        private T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        public IPole_DataDDMMRRRR P3_DataNadania
        {
            get { return m_P3_DataNadania; }
        }
        private UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");
        public IPole_Tekst P4_NalepkaR
        {
            get { return m_P4_NalepkaR; }
        }
    }
}
