/*
 * Declares a settable DbConnection, three bool flags, and two Laduj overloads that take a file
 * name string or a Parser and return a Guid.
 */
using System;
using System.Data.Common;
using SYVAFEN.PARSER;

namespace SYVAFEN.BAZA
{
    public interface IZapisDoBazy
    {
        DbConnection Connection { get; set; }
        bool bZapisujBledy { get; set; }
        bool bIdentyfikuj { get; set; }
        Guid Laduj(string iNazwaPliku);
        Guid Laduj(Parser iParser);
        bool bSciezkaAO4 { get; set; }
    }
}
