/*
 * Describes a block tagged tbDOZCBA with a date and a 20-length unverified text field, exposed to
 * COM through IBlokDOZCBA. The same date-plus-NalepkaR pair closes several of the other DOZ
 * blocks.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000354")]
    [ComDefaultInterface(typeof(IBlokDOZCBA))]
    [ComVisible(true)]
    public class BlokDOZCBA : DaneBloku, IBlokDOZCBA
    {

        public BlokDOZCBA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOZCBA;
        }

        private T_DATA_DDMMRRRR m_P1_DataNadania = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");
        public IPole_DataDDMMRRRR P1_DataNadania
        {
            get { return m_P1_DataNadania; }
        }
        private UnverifiedTextField m_P2_NalepkaR = new UnverifiedTextField(20, 2, 0, 0, "");
        public IPole_Tekst P2_NalepkaR
        {
            get { return m_P2_NalepkaR; }
        }
    }
}
