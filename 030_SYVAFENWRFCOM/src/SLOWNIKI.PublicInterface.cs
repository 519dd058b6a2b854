using System;
using System.Runtime.InteropServices;


using System.Data.Common;
using SYVAFEN.XMLINFO;
using SYVAFEN.BAZAINFO;
using SYVAFEN.LOGOWANIE;

namespace SYVAFEN.WRFCOM
{
    /// <summary>
    /// Implementuje link pomiędzy implementacją a serwisem COM, dzięki ComDefaultInterface automatycznie owija przekazany obiekt w COM
    /// </summary>
    [Guid("AC201206-F9ED-46F3-8234-145DA2B29FCD")]
    [ComVisible(true)]
    public interface IBazaAdresow
    {
        //properties: Status
        void AktualizujDaneSlownika(string i_NazwaSlownikaXml, string i_WersjaSlownikaXml);
        enStatusImportuAdresowPocztowych Status { get; }
    }

    /// <summary>
    /// Status importu adresów pocztowych
    /// </summary>
    [Guid("AC201206-F9ED-46F3-8234-145DA2B29FCE")]
    [ComVisible(true)]
    public enum enStatusImportuAdresowPocztowych
    {
        /// <summary>
        /// BLAD is the only negative status, so a result below zero means failure; zero is never
        /// defined.
        /// </summary>
        BLAD = -1,
        AKTUALNE = 1,
        ZAKTUALIZOWANE = 2
    }
}
