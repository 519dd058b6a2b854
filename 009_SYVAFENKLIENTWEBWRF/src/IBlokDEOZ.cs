/*
 * Exposes a block to COM with four IPole_Tekst fields and two IPole_WartLogiczna flags.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000301")]
    public interface IBlokDEOZ
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst P1_ImieDrugie { get; }
        IPole_Tekst P2_NazwiskoRod { get; }
        IPole_Tekst P3_Obywatelstwo { get; }
        IPole_Tekst P4_Plec { get; }
        /// <summary>
        /// P5 and P6 are separate IPole_WartLogiczna fields, so the interface lets both be set
        /// together.
        /// </summary>
        IPole_WartLogiczna P5_KartStalPob { get; }
        IPole_WartLogiczna P6_KartaCzasoPob { get; }
    }
}
