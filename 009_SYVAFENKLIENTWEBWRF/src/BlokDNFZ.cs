/*
 * Single-field block of type tbDNFZ, whose constructor passes false to DaneBloku and stores the
 * symbol, and whose P1_KodNFZ exposes the one dictionary field as IPole_Tekst.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000316"), ComDefaultInterface(typeof(IBlokDNFZ))]
    public class BlokDNFZ : DaneBloku, IBlokDNFZ
    {
        T_SLOWNIK m_P1_KodNFZ = new T_SLOWNIK(3, 1, 0, 0, "");
        public BlokDNFZ(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDNFZ;
        }

        public IPole_Tekst P1_KodNFZ
        {
            get
            {
                return m_P1_KodNFZ;
            }
        }
    }
}
