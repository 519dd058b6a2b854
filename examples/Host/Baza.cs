// The working database as the service jobs use it: built from the shipped script (005), filled by
// bulk insert (008), read back through ZrodloDanych/Zrodlo (036/037) and numbered by TKL (025).
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SYVAFEN.BAZAINFO;
using SYVAFEN.BULKINSERT;
using SYVAFEN.TKL;
using SYVAFEN.ZRODLODANYCH;

namespace Host
{
    public static partial class Program
    {
        /// <summary>
        /// Returns an open connection that the caller owns and must dispose; Pooling=false makes
        /// disposing it really close the file.
        /// </summary>
        static DbConnection OtworzBaze(string plik)
        {
            DbConnection conn = new Obiekty().CreateConnection("Data Source=" + plik + ";Pooling=false");
            conn.Open();
            return conn;
        }

        /// <summary>baza_utworz &lt;katalog&gt;: a new database file.create.sqlite from the schema script.</summary>
        public static int Cmd_baza_utworz(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("baza_utworz <katalog>"); return 1; }
            Obiekty obiekty = new Obiekty();
            // The file name is fixed, so it is always file.create.sqlite inside the given folder.
            using (DbConnection conn = obiekty.CreateConnection("Data Source=" + Path.Combine(a[0], "file.create.sqlite") + ";Pooling=false"))
            {
                conn.Open();
                // CreateDatabase runs on the connection opened just above.
                obiekty.CreateDatabase(conn);
                Console.WriteLine("Baza: " + new DbConnectionStringBuilder { ConnectionString = conn.ConnectionString }["data source"]);
                Console.WriteLine("Tabel: " + new BazaStruktura(conn).ListaTabel().Count);
            }
            return 0;
        }

        /// <summary>baza_wstaw &lt;plik.sqlite&gt; &lt;dane.xml&gt;: rows of a DataSet XML (elements named as tables) by bulk insert.</summary>
        public static int Cmd_baza_wstaw(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("baza_wstaw <plik.sqlite> <dane.xml>"); return 1; }
            using (DbConnection conn = OtworzBaze(a[0]))
            {
                BazaStruktura baza = new BazaStruktura(conn);
                DataSet ds = new DataSet();
                // Each distinct element name under the root becomes a table with the database's
                // structure; for example, three ZUSDRA elements and one ZUSRCA element give two
                // tables.
                foreach (string tabela in XDocument.Load(a[1]).Root.Elements().Select(e => e.Name.LocalName).Distinct())
                    ds.Tables.Add(baza.StworzObiektBazodanowy(tabela));
                // With IgnoreSchema, ReadXml fills only the tables created above and ignores any
                // inline schema.
                ds.ReadXml(a[1], XmlReadMode.IgnoreSchema);
                new WkladanieDoBAZY(conn, null).InsertBulk(ds);
                // The counts are the DataSet's rows, printed after the bulk insert.
                foreach (DataTable t in ds.Tables) Console.WriteLine(t.TableName + ": " + t.Rows.Count);
            }
            return 0;
        }

        /// <summary>baza_czytaj &lt;plik.sqlite&gt; &lt;GUIDKEDU&gt;: documents, blocks, settlement periods and TKL of one KEDU.</summary>
        public static int Cmd_baza_czytaj(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("baza_czytaj <plik.sqlite> <GUIDKEDU>"); return 1; }
            using (DbConnection conn = OtworzBaze(a[0]))
            {
                // An invalid GUID text makes new Guid throw before any reading.
                ZrodloDanych zrodlo = new ZrodloDanych { GuidKEDU = new Guid(a[1]), Connection = conn };
                foreach (string nazwa in zrodlo.ListaDokumentow)
                {
                    DataRow dok;
                    // PobierzDokument returns the next document of this name until it gives null;
                    // PobierzBlok is called the same way to count that document's blocks.
                    while ((dok = zrodlo.PobierzDokument(nazwa)) != null)
                    {
                        int bloki = 0;
                        while (zrodlo.PobierzBlok(dok) != null) bloki++;
                        Console.WriteLine(nazwa + " " + dok["ID_DOKUMENTU"] + " bloków " + bloki);
                    }
                }
                foreach (DataRow okres in zrodlo.OkresyRozliczeniowe.Rows)
                    Console.WriteLine("Okres: " + okres["NUMER"] + " " + ((DateTime)okres["OKRES"]).ToString("yyyy-MM"));
                // The same ZrodloDanych is passed to Stworz, so the TKL is built for this KEDU on
                // this connection.
                Console.WriteLine("TKL.Stworz: " + new KompletLogiczny { Connection = conn }.Stworz(zrodlo));
                foreach (DataRow tkl in zrodlo.ListaTKL.Rows)
                    Console.WriteLine("TKL: " + tkl["NUMER"]);
            }
            return 0;
        }
    }
}
