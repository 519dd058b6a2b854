/*
 * Declares the enSTATUS codes, with Blad as the only negative value, and the IAktualizujPP
 * contract, whose Wykonaj takes a file-list string and an optional retry count defaulting to zero.
 */
using SYVAFEN.AKTUALIZUJ.PP.Properties;
using System.IO.Compression;

namespace SYVAFEN.AKTUALIZUJ.PP
{
    public enum enSTATUS
    {
        Blad = -1,
        Ok = 0,
        Inicjalizacja = 1,
        Aktualizuje = 2
    }

    public interface IAktualizujPP
    {
        string Wykonaj(string i_plikiDoAktualizacji, int retry = 0);
        enSTATUS Status { get; }
        string Opis { get; }
        float Postep { get; }
    }
}
