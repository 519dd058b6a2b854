/*
 * Declares a COM-visible block tied to a parent IDokument and an Id, holding six IPole_Tekst
 * fields and one IPole_DataDDMMRRRR field, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000285")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokDAU 
    { 
        #region ============== IBlokDAU ============== 
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; } 

        #region Pola z danymi
        /// <summary>
        /// Its fields follow the same sequence as the PA_3 to PA_9 fields of IBlokC_DOPWSWOSCH and
        /// IBlokDCRAP, though those interfaces name some of them differently.
        /// </summary>
        IPole_Tekst P1_Pesel { get; }
        IPole_Tekst PayerTaxId { get; }
        IPole_Tekst DocumentType { get; }
        IPole_Tekst P4_SeriaNrDok { get; }
        IPole_Tekst Surname { get; }
        IPole_Tekst P6_ImiePierw { get; }
        IPole_DataDDMMRRRR P7_DataUrodz { get; }
        #endregion

        #endregion
    }
}
