// 030 WRFCOM's COM-visible helpers as the host calls them: import into a table of its database,
// the address database, a rule's error status and parameters, the address tables' update from the
// dictionary package, and a PUB_DRC file loaded and compared in an XHTML report. The host's own
// database is a SQLite file made from Dane/WRFCOM/BazaA1.sql; the address database slU_Adres.sqlite
// (in BazaAdresowa, else DANE) from Dane/WRFCOM/slU_Adres.sql.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.WRFCOM;

namespace Host
{
    public static partial class Program
    {
        /// <summary>The host database at the path given, made from Dane/WRFCOM/BazaA1.sql when missing; its connection string.</summary>
        static string BazaA1(string plik)
        {
            // Flags=MapIsolationLevels: System.Data.SQLite then maps the READ UNCOMMITTED transaction of
            // RaportPUBDRC's insured persons' half to a level it supports, instead of refusing it.
            string cs = "Data Source=" + Path.GetFullPath(plik) + ";Flags=MapIsolationLevels";
            if (!File.Exists(plik))
            {
                using (DbConnection c = new SYVAFEN.BAZAINFO.Obiekty().CreateConnection(cs))
                {
                    c.Open();
                    DbCommand k = c.CreateCommand();
                    k.CommandText = File.ReadAllText(Path.Combine(Dane, "WRFCOM", "BazaA1.sql"));
                    k.ExecuteNonQuery();
                }
                Console.WriteLine("Utworzono bazę programu z " + Path.Combine(Dane, "WRFCOM", "BazaA1.sql"));
            }
            return cs;
        }

        /// <summary>The address database where 030 looks for it, made from Dane/WRFCOM/slU_Adres.sql when missing.</summary>
        static void BazaAdresowa()
        {
            string katalog = Ustawienia.BazaAdresowa;
            string plik = Path.Combine(katalog != null && katalog.Trim().Length > 0 ? katalog : Ustawienia.DANE, "slU_Adres.sqlite");
            if (File.Exists(plik)) return;
            using (DbConnection c = new SYVAFEN.BAZAINFO.Obiekty().CreateConnection("Data Source=" + Path.GetFullPath(plik)))
            {
                c.Open();
                DbCommand k = c.CreateCommand();
                k.CommandText = File.ReadAllText(Path.Combine(Dane, "WRFCOM", "slU_Adres.sql"));
                k.ExecuteNonQuery();
            }
            Console.WriteLine("Utworzono bazę adresową " + plik);
        }

        /// <summary>import &lt;baza.sqlite&gt; &lt;tabela&gt; &lt;pola "A,B"&gt; &lt;wiersz "1,2"&gt;...: bulk import through StrukturaBazy, then the table read back.</summary>
        public static int Cmd_import(string[] a)
        {
            if (a.Length < 4) { Console.WriteLine("import <baza.sqlite> <tabela> <pola, np. ID_DOKUMENT,III_B_4> <wartości, np. 1,100.50> [<wartości>...]"); return 1; }
            IStrukturaBazy struktura = new StrukturaBazy();
            struktura.ConnectionString = BazaA1(a[0]);
            Console.WriteLine("Pola do sumowania: " + struktura.DajPolaDoSumowaniaDlaImportu(a[1]));
            struktura.BulkInit(a[1], a[2]);
            for (int i = 3; i < a.Length; i++) struktura.BulkInsert(a[i]);
            struktura.BulkCommit();
            DbCommand k = struktura.Connection.CreateCommand();
            k.CommandText = "SELECT " + a[2] + " FROM " + a[1];
            using (DbDataReader r = k.ExecuteReader())
                while (r.Read())
                {
                    object[] w = new object[r.FieldCount];
                    r.GetValues(w);
                    Console.WriteLine(string.Join(" | ", Array.ConvertAll(w, o => Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture))));
                }
            struktura.Connection.Close();
            return 0;
        }

        /// <summary>adres &lt;sql&gt;: a query on the address database through SzukajAdresowPocztowych.</summary>
        public static int Cmd_adres(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("adres \"SELECT ... FROM S_ADRES_ULIC ...\""); return 1; }
            BazaAdresowa();
            ISzukajAdresowPocztowych szukaj = new SzukajAdresowPocztowych();
            Console.Write(szukaj.ExecuteSQL(a[0]));
            return 0;
        }

        /// <summary>adresy &lt;słownik&gt; &lt;wersja&gt;: the address tables updated from a dictionary of the package through BazaAdresow.</summary>
        public static int Cmd_adresy(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("adresy <słownik, np. slU_AdresUlic> <wersja, np. 1.0.0.2>"); return 1; }
            BazaAdresowa();
            SlownikiXml_ns.SlownikiXml.UstawSciezkeDanych(Dane);
            IBazaAdresow baza = new BazaAdresow();
            baza.AktualizujDaneSlownika(a[0], a[1]);
            Console.WriteLine("Status: " + baza.Status);
            return 0;
        }

        /// <summary>regwer &lt;dokument&gt; &lt;wystąpienie&gt; &lt;typ P|M|W&gt; &lt;reguła&gt; [symbol aplikacji]: a rule's error status and parameter list through RegWerCom.</summary>
        public static int Cmd_regwer(string[] a)
        {
            if (a.Length < 4) { Console.WriteLine("regwer <dokument> <wystąpienie> <typ reguły P|M|W> <reguła> [symbol aplikacji]"); return 1; }
            // As the verification (029) does before the host asks: the rule data set on RegWerCom.
            RegWerCom.DaneRegwer = new SYVAFEN.REGWER.DaneRegwer { SymbolAplikacji = a.Length > 4 ? a[4] : "" };
            IRegWerCom regwer = new RegWerCom();
            Console.WriteLine("Status błędu: " + (regwer.DajStatusBledu(a[0], a[1], a[2], a[3]) ?? "(brak wystąpienia)"));
            Console.Write("Parametry:\n" + regwer.ListaParametrow(a[3], a[1]));
            return 0;
        }

        /// <summary>pubdrc &lt;baza.sqlite&gt; &lt;PUB_DRC.xml&gt; &lt;ID_PLATNIK&gt; &lt;raport.xhtml&gt; [drugi raport.xhtml]: the file loaded through PubDataLoader, then the payer and the insured persons compared in RaportPUBDRC's report(s).</summary>
        public static int Cmd_pubdrc(string[] a)
        {
            if (a.Length < 4) { Console.WriteLine("pubdrc <baza.sqlite> <PUB_DRC.xml> <ID_PLATNIK> <raport.xhtml> [drugi raport.xhtml]"); return 1; }
            string cs = BazaA1(a[0]);
            ILadujPUBDB laduj = new PubDataLoader();
            laduj.ConnectionString = cs;
            laduj.Zaladuj(Path.GetFullPath(a[1]));
            Console.WriteLine("Załadowano " + a[1]);
            IRaportPUBDRC raport = new RaportPUBDRC();
            raport.ConnectionString = cs;
            raport.IdPlatnik = long.Parse(a[2]);
            for (int i = 3; i < a.Length; i++)
            {
                raport.Rozpocznij(Path.GetFullPath(a[i]));
                raport.Porownaj(enPOROWNAJ.Platnika);
                raport.Porownaj(enPOROWNAJ.Ubezpieczonych);
                Console.WriteLine("Raport: " + a[i]);
            }
            raport.Zakoncz();
            return 0;
        }
    }
}
