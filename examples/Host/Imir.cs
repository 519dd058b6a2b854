// 044 InformacjaMiR as the host calls it: the IMIR information XML for one insured person and the
// RIA report in PDF. The host's own database is a SQLite file made from Dane/IMIR/BazaA1.sql.
using System;
using System.Data.Common;
using System.IO;
using SYVAFEN.IMIR;

namespace Host
{
    public static partial class Program
    {
        /// <summary>imir &lt;tryb&gt; &lt;baza.sqlite&gt; &lt;katalog wyjściowy&gt; &lt;ID_UB&gt; &lt;ID_PL&gt; &lt;okres od&gt; &lt;okres do&gt; [ROK [NUMER]]</summary>
        public static int Cmd_imir(string[] a)
        {
            if (a.Length < 7)
            {
                Console.WriteLine("imir WUSZCZELCE <baza.sqlite> <katalog wyjściowy> <ID_UB> <ID_PL> <okres od, np. '2024-01-01'> <okres do> [ROK [NUMER]]\n" +
                                  "imir POZAUSZCZELKA:<statusy> <baza.sqlite> <katalog wyjściowy> <ID_UB> <ID_PL> <okres od, np. 01-01-2024> <okres do> [ROK [NUMER]]");
                return 1;
            }
            string cs = "Data Source=" + Path.GetFullPath(a[1]);
            if (!File.Exists(a[1]))
            {
                using (DbConnection c = new InformacjaMiR().CreateConnection(cs))
                {
                    c.ConnectionString = cs;
                    c.Open();
                    DbCommand k = c.CreateCommand();
                    k.CommandText = File.ReadAllText(Path.Combine(Dane, "IMIR", "BazaA1.sql"));
                    k.ExecuteNonQuery();
                }
                Console.WriteLine("Utworzono bazę programu z " + Path.Combine(Dane, "IMIR", "BazaA1.sql"));
            }
            SlownikiXml_ns.SlownikiXml.UstawSciezkeDanych(Dane);
            IInformacjaMiR imir = new InformacjaMiR();
            // The mode call: the complet path, or the document path with its document statuses.
            string[] tryb = a[0].Split(new[] { ':' }, 2);
            imir.IMIRXML(Path.Combine(Dane, "IMIR"), 0, 0, tryb[0], tryb.Length > 1 ? tryb[1] : "", "", "", "");
            string wynik = imir.IMIRXML(Path.GetFullPath(a[2]), int.Parse(a[3]), int.Parse(a[4]), a[5], a[6], a.Length > 7 ? a[7] : "", a.Length > 8 ? a[8] : "1", cs);
            Console.WriteLine("IMIRXML: " + (wynik == "" ? "(brak danych)" : wynik));
            return wynik.StartsWith("file:") ? 0 : 3;
        }

        /// <summary>ria &lt;raport.xml&gt; &lt;katalog wyjściowy&gt; &lt;nazwa skrócona&gt; &lt;nazwisko&gt; &lt;imię&gt; &lt;typ dokumentu&gt; &lt;seria i numer&gt;</summary>
        public static int Cmd_ria(string[] a)
        {
            if (a.Length < 7) { Console.WriteLine("ria <raport.xml> <katalog wyjściowy> <nazwa skrócona> <nazwisko> <imię> <typ dokumentu> <seria i numer>"); return 1; }
            IInformacjaMiR imir = new InformacjaMiR();
            string pdf = imir.RIAXML(Path.GetFullPath(a[1]), Path.Combine(Dane, "IMIR"), File.ReadAllText(a[0]), a[2], a[3], a[4], a[5], a[6]);
            Console.WriteLine("RIAXML: " + (pdf == "" ? "(brak PDF)" : pdf));
            return pdf == "" ? 3 : 0;
        }
    }
}
