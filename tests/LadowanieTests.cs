using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Xml;
using SYVAFEN.BAZA;
using SYVAFEN.BAZAINFO;
using SYVAFEN.BAZA2BLEDYWER;
using SYVAFEN.BAZA2KEDU;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.ZRODLODANYCH;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>
    /// A KEDU file loaded into a fresh working database by 002 (through the writer 004 named in
    /// ZapisyDoBazy), written back as KEDU by 040/003 and reported by 048/049; a ready DataSet
    /// loaded by 002 LadujDataSet.
    /// </summary>
    public class LadowanieTests : IDisposable
    {
        const string Kedu = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<KEDU wersja_schematu=""1"" xmlns=""http://www.dramero.pl/2022/KEDU_5_5"">
<naglowek.KEDU><program><producent>Test</producent><symbol>A1</symbol><wersja>1.0</wersja></program></naglowek.KEDU>
<ZUSDRA id_dokumentu=""1"">
<I><p1>001</p1><p2><p1>01</p1><p2>2022-01</p2></p2></I>
<II><p1>5261040828</p1><p6>FIRMA</p6></II>
<IV><p22>98.00</p22></IV>
</ZUSDRA>
<ZUSRCA id_dokumentu=""2"">
<I><p1><p1>01</p1><p2>2022-01</p2></p1></I>
<II><p1>5261040828</p1></II>
<III id_bloku=""1""><A><p1>KOWALSKI</p1><p2>JAN</p2><p3>P</p3><p4>80010112345</p4></A><B><p1><p1>0110</p1><p2>0</p2><p3>0</p3></p1><p4>4000.00</p4></B></III>
<III id_bloku=""2""><A><p1>NOWAK</p1><p2>ANNA</p2><p3>P</p3><p4>85020254321</p4></A><B><p1><p1>0411</p1><p2>0</p2><p3>0</p3></p1></B></III>
</ZUSRCA>
</KEDU>";

        readonly DbConnection m_Conn;

        public LadowanieTests()
        {
            Obiekty obiekty = new Obiekty();
            m_Conn = obiekty.CreateConnection("Data Source=:memory:;Pooling=false");
            m_Conn.Open();
            obiekty.CreateDatabase(m_Conn);
        }

        public void Dispose()
        {
            m_Conn.Dispose();
        }

        object Wartosc(string sql)
        {
            using (DbCommand c = new Obiekty().CreateCommand(sql, m_Conn))
                return c.ExecuteScalar();
        }

        Guid Zaladuj()
        {
            BazaLadujKEDU laduj = new BazaLadujKEDU(m_Conn) { bIdentyfikuj = false };
            return laduj.Laduj(new MemoryStream(Encoding.UTF8.GetBytes(Kedu)));
        }

        /// <summary>One error of class Z on field II.6 of the DRA, as the verification writes it.</summary>
        void DopiszBlad(Guid guidKEDU)
        {
            ZrodloDanych zrodlo = new ZrodloDanych { GuidKEDU = guidKEDU, Connection = m_Conn };
            BladWeryfikacji blad = new BladWeryfikacji(guidKEDU, 1, -1, 61015104, enStatusWeryfikacji.ZWYKLY, 2, 6, 0);
            blad.MiejscaBledow.Add(new BladWeryfikacjiMiejsce(1, -1, (int)enTypDokumentu.DRA, 2, 6, 0));
            zrodlo.DopiszBlad(blad);
            zrodlo.ZapiszZmiany();
            zrodlo.StatusWeryfikacjiUaktualnij.ToString();
        }

        [Fact]
        public void Laduj_puts_KEDU_documents_and_blocks_into_the_database()
        {
            Guid guid = Zaladuj();

            Assert.Equal("A1", Wartosc("SELECT SYMBOL FROM KEDU"));
            Assert.NotEqual(0L, Convert.ToInt64(Wartosc("SELECT SKROT FROM KEDU")));
            Assert.Equal(2L, Wartosc("SELECT COUNT(*) FROM DOKUMENT"));
            Assert.Equal("FIRMA", Wartosc("SELECT II_6 FROM ZUSDRA"));
            Assert.Equal(98m, Convert.ToDecimal(Wartosc("SELECT IV_22 FROM ZUSDRA")));
            Assert.Equal(2L, Wartosc("SELECT COUNT(*) FROM ZUSRCA_III"));
            Assert.Equal("NOWAK", Wartosc("SELECT III_A_1 FROM ZUSRCA_III WHERE ID_BLOKU = 2"));
        }
    }
}
