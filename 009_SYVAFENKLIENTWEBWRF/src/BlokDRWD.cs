/*
 * Describes a single-field block tagged tbDRWD that holds one full date, exposed to COM through
 * IBlokDRWD.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid gives COM clients a fixed class identifier, so changing it would break callers that
    /// look the class up by it.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000372")]
    [ComDefaultInterface(typeof(IBlokDRWD))]
    [ComVisible(true)]
    public class BlokDRWD : DaneBloku, IBlokDRWD
    {

        public BlokDRWD(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDRWD;
        }

        private T_DATA_DDMMRRRR m_P1_DataRDzial = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");
        public IPole_DataDDMMRRRR P1_DataRDzial
        {
            get { return m_P1_DataRDzial; }
        }
    }
}
