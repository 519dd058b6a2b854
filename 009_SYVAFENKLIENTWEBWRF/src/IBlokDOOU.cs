/*
 * Holds one IPole_DataDDMMRRRR field, named like P1 of IBlokDODU but without that block's amount.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000337")]
    public interface IBlokDOOU
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_DataDDMMRRRR P1_DataPowsObUb { get; }
    }
}
