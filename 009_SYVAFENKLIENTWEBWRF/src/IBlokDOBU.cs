/*
 * Holds three pairs, each an IPole_WartLogiczna flag followed by an IPole_DataDDMMRRRR date,
 * numbered P1 to P6. Each date is paired with its flag only by position, since the interface does
 * not tie the two together.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000323")]
    public interface IBlokDOBU
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_WartLogiczna P1_WnOObjEm { get; }
        IPole_DataDDMMRRRR P2_OdDniaUbEm { get; }
        IPole_WartLogiczna P3_WnOObjR { get; }
        IPole_DataDDMMRRRR P4_OdDniaUbR { get; }
        IPole_WartLogiczna P5_WnOObjCh { get; }
        IPole_DataDDMMRRRR P6_OdDniaUbCh { get; }
    }
}
