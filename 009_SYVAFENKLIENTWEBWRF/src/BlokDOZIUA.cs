/*
 * Describes a block tagged tbDOZIUA that holds one dictionary field, a date and a NalepkaR text
 * field. These are exposed to COM through IBlokDOZIUA, in the same order and style as the other
 * DOZ blocks.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000358")]
    [ComDefaultInterface(typeof(IBlokDOZIUA))]
    [ComVisible(true)]
    public class BlokDOZIUA : DaneBloku, IBlokDOZIUA
    {

        public BlokDOZIUA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOZIUA;
        }

        private T_SLOWNIK m_P1_ZglZmDaIdOsUb = new T_SLOWNIK(1, 1, 0, 0, "");
        public IPole_Tekst P1_ZglZmDaIdOsUb
        {
            get { return m_P1_ZglZmDaIdOsUb; }
        }
        private T_DATA_DDMMRRRR m_P2_DataNadania = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
        public IPole_DataDDMMRRRR P2_DataNadania
        {
            get { return m_P2_DataNadania; }
        }
        /// <summary>
        /// Its second argument is 3 because it is the third field here, while the same-named field
        /// is number 4 or 5 elsewhere.
        /// </summary>
        private UnverifiedTextField m_P3_NalepkaR = new UnverifiedTextField(20, 3, 0, 0, "");
        public IPole_Tekst P3_NalepkaR
        {
            get { return m_P3_NalepkaR; }
        }
    }
}
