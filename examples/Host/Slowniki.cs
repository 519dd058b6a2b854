// Dictionary look-ups through 055 SlownikiCom, as the host calls them over COM.
using System;
using System.Runtime.InteropServices;
using SlownikiCom_ns;

namespace Host
{
    public static partial class Program
    {
        /// <summary>slownik &lt;słownik&gt; &lt;kolumna&gt; &lt;wartość&gt; &lt;kolumna wyjściowa&gt;</summary>
        public static int Cmd_slownik(string[] a)
        {
            if (a.Length < 4) { Console.WriteLine("slownik <słownik> <kolumna> <wartość> <kolumna wyjściowa>"); return 1; }
            ISlownikiCom com = new SlownikiCom();
            // The data path is set first, before the metric and value look-ups that follow.
            com.UstawSciezkeDanychY(Dane);
            Console.WriteLine("Metryka " + com.DajWersjeMetrykiY() + " z " + com.DajDateMetrykiY());
            Console.WriteLine("DajWartoscY: " + com.DajWartoscY(a[0], a[1], a[2], a[3]));
            // This builds one condition, column a[1] equal to a[2], and the count passed with it
            // is 1.
            var warunki = new[] { new stWarunekY { m_sNazwaPola = a[1], m_eOperator = (sbyte)SlownikiXml_ns.eOperator.rowny, m_oWartosc = a[2] } };
            IntPtr p = com.DajWierszeWY(a[0], warunki, 1);
            // A zero pointer means no rows were found, which counts as success.
            if (p == IntPtr.Zero) { Console.WriteLine("DajWierszeWY: brak wierszy"); return 0; }
            // The structure is copied out of native memory first. ZwolnijWierszeWY then releases
            // that memory, so nothing may read through p afterwards.
            var slownik = (stSlownikY)Marshal.PtrToStructure(p, typeof(stSlownikY));
            Console.WriteLine("DajWierszeWY: wierszy " + slownik.liczba_wierszy + ", kolumn " + slownik.liczba_kolumn);
            com.ZwolnijWierszeWY(p);
            return 0;
        }
    }
}
