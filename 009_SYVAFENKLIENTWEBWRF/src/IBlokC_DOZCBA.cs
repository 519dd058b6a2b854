using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is fixed for COM clients. The dispatch date and the R label are read together as
    /// the sending record.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000109")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOZCBA
    {
        #region ============== IBlokC_DOZCBA ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_DataDDMMRRRR P1_DataNadania { get; }
        IPole_Tekst P2_NalepkaR { get; }
        #endregion

        #endregion
    }
}
