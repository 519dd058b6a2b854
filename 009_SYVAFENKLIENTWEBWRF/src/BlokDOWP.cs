/*
 * Describes a block tagged tbDOWP that holds two T_ULAMEK33 fields, a date and four logical flags.
 * Each one is its own object, and all are exposed read-only through IBlokDOWP. Because no property
 * has a setter, COM clients work through these objects and cannot replace them.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000352")]
    [ComDefaultInterface(typeof(IBlokDOWP))]
    [ComVisible(true)]
    public class BlokDOWP : DaneBloku, IBlokDOWP
    {

        public BlokDOWP(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOWP;
        }

        /// <summary>
        /// T_ULAMEK33 is exposed as IPole_Liczba, so callers see these two fields through the
        /// number interface rather than a type of their own.
        /// </summary>
        private T_ULAMEK33 m_P1_1WymCZPrL = new T_ULAMEK33(3, 1, 1, 0, "");
        public IPole_Liczba P1_1WymCZPrL
        {
            get { return m_P1_1WymCZPrL; }
        }
        private T_ULAMEK33 m_P1_2WymCZPrM = new T_ULAMEK33(3, 1, 2, 0, "");
        public IPole_Liczba P1_2WymCZPrM
        {
            get { return m_P1_2WymCZPrM; }
        }
        private T_DATA_DDMMRRRR m_P2_DataPowsObUb = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
        public IPole_DataDDMMRRRR P2_DataPowsObUb
        {
            get { return m_P2_DataPowsObUb; }
        }
        /// <summary>
        /// The four flags P3 to P6 differ only in their second argument, 3 to 6, which tracks the P
        /// number in each name.
        /// </summary>
        private T_LOGICZNE m_P3_OsZgPodlEm = new T_LOGICZNE(1, 3, 0, 0, "");
        public IPole_WartLogiczna P3_OsZgPodlEm
        {
            get { return m_P3_OsZgPodlEm; }
        }
        private T_LOGICZNE m_P4_OsZgPodRen = new T_LOGICZNE(1, 4, 0, 0, "");
        public IPole_WartLogiczna P4_OsZgPodRen
        {
            get { return m_P4_OsZgPodRen; }
        }
        private T_LOGICZNE m_P5_OsZgPodlCh = new T_LOGICZNE(1, 5, 0, 0, "");
        public IPole_WartLogiczna P5_OsZgPodlCh
        {
            get { return m_P5_OsZgPodlCh; }
        }
        private T_LOGICZNE m_P6_OsZgPodlWyp = new T_LOGICZNE(1, 6, 0, 0, "");
        public IPole_WartLogiczna P6_OsZgPodlWyp
        {
            get { return m_P6_OsZgPodlWyp; }
        }
    }
}
