// Loading a KEDU file or a ready DataSet into the working database (002, with the writer 004 that
// Dane/ZapisyDoBazy names), and writing a load back out as KEDU (040/003) or as the error report
// (048/049), as the verification service (029) calls them.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using SYVAFEN.BAZA;
using SYVAFEN.BAZA2BLEDYWER;
using SYVAFEN.BAZA2KEDU;
using SYVAFEN.BAZAINFO;

namespace Host
{
    public static partial class Program
    {
        /// <summary>laduj &lt;plik.sqlite&gt; &lt;kedu.xml&gt; [identyfikuj]: a KEDU file into the database; prints its GUIDKEDU.</summary>
        public static int Cmd_laduj(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("laduj <plik.sqlite> <kedu.xml> [identyfikuj]"); return 1; }
            using (DbConnection conn = OtworzBaze(a[0]))
            using (FileStream kedu = File.OpenRead(a[1]))
            {
                BazaLadujKEDU laduj = new BazaLadujKEDU(conn) { bIdentyfikuj = a.Length > 2 && a[2] == "identyfikuj" };
                Guid guid = laduj.Laduj(kedu);
                Console.WriteLine("GUIDKEDU: " + guid);
                foreach (string tabela in new[] { "KEDU", "DOKUMENT", "ZUSDRA", "ZUSRCA", "ZUSRCA_III" })
                    using (DbCommand c = new Obiekty().CreateCommand("SELECT COUNT(*) FROM " + tabela, conn))
                        Console.WriteLine(tabela + ": " + c.ExecuteScalar());
            }
            return 0;
        }

        /// <summary>laduj_dataset &lt;plik.sqlite&gt; &lt;dset.xml&gt;: a DataSet XML with inline schema (KEDU, PARAM_WRF, DOKUMENT, documents) into the database.</summary>
        public static int Cmd_laduj_dataset(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("laduj_dataset <plik.sqlite> <dset.xml>"); return 1; }
            using (DbConnection conn = OtworzBaze(a[0]))
                Console.WriteLine("GUIDKEDU: " + new LadujDataSet().WczytajDataSet(new MemoryStream(File.ReadAllBytes(a[1])), conn));
            return 0;
        }

        /// <summary>zapisz_kedu &lt;plik.sqlite&gt; &lt;GUIDKEDU&gt; &lt;wyjscie.xml&gt;: the load written back as KEDU with its errors.</summary>
        public static int Cmd_zapisz_kedu(string[] a)
        {
            if (a.Length < 3) { Console.WriteLine("zapisz_kedu <plik.sqlite> <GUIDKEDU> <wyjscie.xml>"); return 1; }
            using (DbConnection conn = OtworzBaze(a[0]))
            {
                MemoryStream wyjscie = new MemoryStream();
                Baza2KEDU zapis = new Baza2KEDU(conn);
                zapis.Start(new Guid(a[1]), wyjscie);
                zapis.ZapiszKEDU();
                File.WriteAllBytes(a[2], wyjscie.ToArray());
            }
            Console.WriteLine(File.ReadAllText(a[2]));
            return 0;
        }

        /// <summary>zapisz_bledy &lt;plik.sqlite&gt; &lt;GUIDKEDU&gt; &lt;wyjscie.xml&gt;: the verification error report of the load.</summary>
        public static int Cmd_zapisz_bledy(string[] a)
        {
            if (a.Length < 3) { Console.WriteLine("zapisz_bledy <plik.sqlite> <GUIDKEDU> <wyjscie.xml>"); return 1; }
            using (DbConnection conn = OtworzBaze(a[0]))
            {
                MemoryStream wyjscie = new MemoryStream();
                Baza2BledyWer raport = new Baza2BledyWer(conn);
                raport.Start(new Guid(a[1]), wyjscie);
                raport.ZapiszBledy();
                File.WriteAllBytes(a[2], wyjscie.ToArray());
            }
            Console.WriteLine(File.ReadAllText(a[2]));
            return 0;
        }
    }
}
