// The calculation of a loaded KEDU (032 WyliczDokumenty.WyliczZestawDokumentow, which runs the 033
// calculators), as the service calls it on the working database.
using System;
using System.Data;
using System.Data.Common;
using SYVAFEN.WYLICZDOKUMENTY;

namespace Host
{
    public static partial class Program
    {
        /// <summary>wylicz &lt;plik.sqlite&gt; &lt;GUIDKEDU&gt;: calculates the documents of one KEDU and prints the rows.</summary>
        public static int Cmd_wylicz(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("wylicz <plik.sqlite> <GUIDKEDU>"); return 1; }
            using (DbConnection conn = OtworzBaze(a[0]))
            {
                WyliczDokumenty wyl = new WyliczDokumenty { Connection = conn };
                Console.WriteLine("WyliczZestawDokumentow: " + wyl.WyliczZestawDokumentow(new Guid(a[1])));
                foreach (string tabela in new[] { "KEDU", "ZUSDRA", "ZUSRCA", "ZUSRCA_III", "BLAD" })
                {
                    DbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT * FROM " + tabela;
                    using (DbDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            Console.Write(tabela + ":");
                            for (int i = 0; i < r.FieldCount; i++)
                                if (!r.IsDBNull(i) && !r.GetName(i).StartsWith("GUID")) Console.Write(" " + r.GetName(i) + "=" + r.GetValue(i));
                            Console.WriteLine();
                        }
                }
            }
            return 0;
        }
    }
}
