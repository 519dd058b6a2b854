/*
 * Same shape as the tbDNFZ block but tagged tbDNFZAKU and registered under its own COM Guid, with
 * one dictionary field built from the same arguments and exposed as IPole_Tekst.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000318"), ComDefaultInterface(typeof(IBlokDNFZAKU))]
    public class BlokDNFZAKU : DaneBloku, IBlokDNFZAKU
    {
        T_SLOWNIK m_P1_KodNFZ = new T_SLOWNIK(3, 1, 0, 0, "");
        public BlokDNFZAKU(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDNFZAKU;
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
