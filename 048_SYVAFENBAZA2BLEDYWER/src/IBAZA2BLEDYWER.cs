/*
 * Contract for version-specific writers: take a connection, start with KEDU id and stream, write
 * errors.
 */
using System;
using System.Data.Common;

namespace SYVAFEN.BAZA2BLEDYWER
{
    public interface IBAZA2BLEDYWER
    {
        DbConnection Connection
        {
            get;
            set;
        }
        void Start(System.Guid iIdKEDU, System.IO.Stream iXMLWyjscie);
        void ZapiszBledy();
    }
}
