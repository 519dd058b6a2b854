/*
 * Describes a two-field block, tagged tbDOWL, that pairs a dictionary-type text field with a full
 * day-month-year date. The fields are exposed to COM through IBlokDOWL as read-only properties.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000350")]
    [ComDefaultInterface(typeof(IBlokDOWL))]
    [ComVisible(true)]
    public class BlokDOWL : DaneBloku, IBlokDOWL
    {

        public BlokDOWL(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOWL;
        }

        private T_SLOWNIK m_P1_KodTytWyrPl = new T_SLOWNIK(3, 1, 0, 0, "");
        public IPole_Tekst P1_KodTytWyrPl
        {
            get { return m_P1_KodTytWyrPl; }
        }
        /// <summary>
        /// The first argument, 8, equals the letter count of the DDMMRRRR pattern in the type name.
        /// </summary>
        private T_DATA_DDMMRRRR m_P2_DataWyrejest = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
        public IPole_DataDDMMRRRR P2_DataWyrejest
        {
            get { return m_P2_DataWyrejest; }
        }
    }
}
