/*
 * Defines the contract for a data source that works over a DbConnection with a document identifier
 * and a filter. It returns tables of settlement periods and TKL entries, and single rows by table
 * name or by a document row. It also builds and adds new rows, saves changes, reports
 * verification, control and calculation status, and closes connections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.Common;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.XMLINFO;

namespace SYVAFEN.ZRODLODANYCH
{
   public interface IZrodloDanych
   {
      Guid GuidKEDU { get; set; }
      Guid GuidDokumentu { get; set; }
      DbConnection Connection { get; set; }
      List<string> ObslugiwaneDokumenty { get; }
      /// <summary>
      /// Filtr is an untyped value and Filtruj selects its kind.
      /// </summary>
      Object Filtr { get; set; }
      enTypFiltruj Filtruj { get; set; }

      DataTable OkresyRozliczeniowe();
      DataTable OkresyRozliczeniowe(string[] listaTabel);
      DataTable ListaTKL();

      DataRow PobierzDane(string iNazwaTabeli, bool ibResetujStrumien= false);
      DataRow PobierzDaneBloku(DataRow iRowDokument, bool ibResetujStrumien = false);
      DataRow NowyWpis(string iNazwaTabeli);
      void DodajWpis(DataRow iNowyWpis);
      void ZapiszZmiany();

      string[] SymbolBlokuWielokrotego(string i_NazwaDokumentu);

      /// <summary>
      /// The flag defaults to false, so callers may omit it.
      /// </summary>
      enStatusWeryfikacji StatusWeryfikacji(bool iUaktualnijStatusNaPodstawieBledowWBazie = false);
      enStatusKontroli StatusKontroli(bool iUaktualnijStatusNaPodstawieBledowWBazie = false);

      String StatusWyliczenia();

      void ZamknijPolaczenia();      
   }

   public enum enTypFiltruj{ NIEFILTRUJ, OKRESROZLICZENIOWY, TKL};
}
