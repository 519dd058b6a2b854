// Verification rules (022, 028, 045) as the host calls them.
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using SYVAFEN.Reguly_Werfikacyjne;
using SYVAFEN.USTAWIENIA;

namespace Host
{
    public static partial class Program
    {
        /// <summary>
        /// regula &lt;nazwa reguły&gt; [wartości pól...]: a field rule of 022 called by name through the
        /// COM interface IRegulyWeryf (as IDispatch would); prints the error number, 0 = no error.
        /// </summary>
        public static int Cmd_regula(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("regula <nazwa reguły> [wartości pól...]"); return 1; }
            Ustawienia.DANE = Dane;
            IRegulyWeryf reguly = new RegulyWeryf();
            var metoda = typeof(IRegulyWeryf).GetMethod(a[0]);
            if (metoda == null) { Console.WriteLine("Brak reguły " + a[0] + " w IRegulyWeryf"); return 1; }
            object[] wartosci = a.Skip(1).Cast<object>().ToArray();
            Console.WriteLine(a[0] + " -> " + metoda.Invoke(reguly, wartosci));
            return 0;
        }

        /// <summary>
        /// weryfikuj &lt;formularz&gt; [POLE=wartość...]: 028 WeryfikujDokument.Weryfikuj on one document row
        /// (table &lt;formularz&gt;, e.g. ZUSDRA, columns named as KEDU fields, e.g. II_5) with the rules the
        /// rule-control dictionaries list for that form; prints each error with its class.
        /// </summary>
        public static int Cmd_weryfikuj(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("weryfikuj <formularz> [POLE=wartość...]"); return 1; }
            Ustawienia.DANE = Dane;
            DataTable tabela = new DataTable(a[0]);
            tabela.Columns.Add("GUIDDOKUMENT", typeof(Guid));
            tabela.Columns.Add("ID_DOKUMENTU", typeof(long));
            DataRow wiersz = tabela.NewRow();
            wiersz["GUIDDOKUMENT"] = Guid.NewGuid();
            wiersz["ID_DOKUMENTU"] = 1L;
            foreach (string para in a.Skip(1))
            {
                string[] pw = para.Split(new[] { '=' }, 2);
                tabela.Columns.Add(pw[0], typeof(string));
                wiersz[pw[0]] = pw.Length > 1 ? pw[1] : "";
            }
            tabela.Rows.Add(wiersz);

            var weryfikacja = new SYVAFEN.WERYFIKUJDOKUMENT.WeryfikujDokument();
            weryfikacja.DaneRegwer = new SYVAFEN.REGWER.DaneRegwer();
            var bledy = weryfikacja.Weryfikuj(wiersz);
            foreach (var blad in bledy.Bledy)
                Console.WriteLine("Błąd " + blad.Kod + " klasa " + blad.Klasa + " (blok " + blad.NrBloku + ", pole " + blad.NrPola + ")");
            Console.WriteLine("Błędów: " + bledy.Bledy.Count);
            return 0;
        }

        /// <summary>
        /// skrosna &lt;plik.sqlite&gt; &lt;GUIDKEDU&gt;: 045 WeryfikacjaSkrosna.Wykonaj on a KEDU loaded into the
        /// working database (baza_utworz, baza_wstaw); runs the cross-document rules the rule-control
        /// dictionaries list for "Zestaw" and prints the BLAD rows of that KEDU.
        /// </summary>
        public static int Cmd_skrosna(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("skrosna <plik.sqlite> <GUIDKEDU>"); return 1; }
            Ustawienia.DANE = Dane;
            Guid kedu = new Guid(a[1]);
            var obiekty = new SYVAFEN.BAZAINFO.Obiekty();
            using (DbConnection conn = obiekty.CreateConnection("Data Source=" + a[0] + ";Pooling=false"))
            {
                conn.Open();
                var skrosna = new SYVAFEN.WERYFIKACJASKROSNA.WeryfikacjaSkrosna { Connection = conn, DaneRegwer = new SYVAFEN.REGWER.DaneRegwer() };
                skrosna.Wykonaj(kedu);
                var bledy = new DataTable();
                using (DbDataAdapter da = obiekty.CreateDataAdapter("SELECT KOD, KLASA, ID_DOKUMENTU FROM BLAD WHERE GUIDKEDU = @KEDU", conn))
                {
                    DbParameter p = da.SelectCommand.CreateParameter();
                    p.ParameterName = "@KEDU";
                    p.Value = kedu;
                    da.SelectCommand.Parameters.Add(p);
                    da.Fill(bledy);
                }
                foreach (DataRow r in bledy.Rows)
                    Console.WriteLine("BLAD " + r["KOD"] + " klasa " + r["KLASA"] + " dokument " + r["ID_DOKUMENTU"]);
                Console.WriteLine("Błędów: " + bledy.Rows.Count);
            }
            return 0;
        }
    }
}
