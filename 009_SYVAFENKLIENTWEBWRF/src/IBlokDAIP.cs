using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is fixed for COM clients. The tax id, REGON and short name are all text.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000281")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokDAIP 
    { 
        #region ============== IBlokDAIP ============== 
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; } 

        #region Pola z danymi
        IPole_Tekst TaxIdNumber { get; }
        IPole_Tekst P2_Regon { get; }
        IPole_Tekst ShortName { get; }
        #endregion

        #endregion
    }
}
