/*
 * Declares a COM-visible block with a parent IDokument and an Id, holding one IPole_WartLogiczna,
 * two IPole_Tekst fields and one IPole_DataDDMMRRRR field, each get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000113")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOZPF
    {
        #region ============== IBlokC_DOZPF ==============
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
        /// The members keep their P1 to P4 order. Because COM slots follow declaration order,
        /// inserting a field between them shifts every later slot.
        /// </summary>
        IPole_WartLogiczna P1_ZglPlSklade { get; }
        IPole_Tekst P2_ZglZmDaPlatnik { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }
        #endregion

        #endregion
    }
}
