using System;
using System.Data;
using System.IO;
using SYVAFEN.KONWDOK;
using Wrapper = SYVAFEN.KonwDokWrapper.KonwDokWrapper;
using Klient = SYVAFEN.KLIENT.WEBWRF;
using SYVAFEN.USTAWIENIA;
using Xunit;

namespace SYVAFEN.Tests
{
    public class KonwersjaTests
    {
        /// <summary>
        /// Data paths are set before the conversion object is built. Callers that only need the
        /// settings discard the result.
        /// </summary>
        static KonwersjaDokumentow Konwersja()
        {
            string dane = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dane");
            Ustawienia.DANE = dane;
            SlownikiXml_ns.SlownikiXml.UstawSciezkeDanych(dane);
            return new KonwersjaDokumentow();
        }

        /// <summary>A row of string columns, as 013 reads a form document's fields.</summary>
        static DataRow Wiersz(string tabela, params string[] poleWartosc)
        {
            DataTable t = new DataTable(tabela);
            // Pairs name, value, so the array length must be even.
            for (int i = 0; i < poleWartosc.Length; i += 2)
                t.Columns.Add(poleWartosc[i]);
            DataRow r = t.NewRow();
            for (int i = 0; i < poleWartosc.Length; i += 2)
                r[poleWartosc[i]] = poleWartosc[i + 1];
            return r;
        }

        [Fact]
        public void KonwertujDok_converts_ZUSDRA_by_the_conversion_dictionary()
        {
            DataRow src = Wiersz("ZUSDRA", "I_2_2", "2022-01-01", "II_1", "5261040828", "IV_30", "100.00", "IV_29", "300.00",
                                 "IV_31", "500.00", "IV_32", "120.00", "IV_22", "98.00", "X_3", "5000.00", "VII_1", "10.00", "VII_2", "5.00");
            // The target starts with no columns. The asserts below read columns KonwertujDok adds.
            DataRow dst = new DataTable("ZUSDRA").NewRow();

            Assert.True(Konwersja().KonwertujDok(src, dst));

            Assert.Equal("5261040828", dst["II_1"].ToString());   // no dictionary entry: copied
            Assert.Equal("100.00", dst["IV_35"].ToString());      // IV_30 -> IV_35, 100 %
            // 300.00 × 50 % = 150.00.
            Assert.Equal("150.00", dst["IV_29"].ToString());      // 50 %
            // 500.00 − 120.00 = 380.00.
            Assert.Equal("380.00", dst["IV_36"].ToString());      // IV_31 - IV_32
            Assert.Equal("0", dst["IV_30"].ToString());           // mapped away, then zero-filled
            // 5000 * 2.45 % exceeds IV_22, and parameter 64 of 2022 gives it back: X_3 becomes that parameter.
            Assert.Equal("4000.00", dst["X_3"].ToString());
            // 10.00 + 5.00 = 15.00.
            Assert.Equal("15.00", dst["VII_5"].ToString());       // VII_1 + VII_2
        }

        [Fact]
        public void Konwertuj7_moves_a_DRA_F_document_into_DRA_G()
        {
            Klient.IDokument src = new SYVAFEN.KLIENT.WEBWRF11.DrameroDraDocument();
            ((dynamic)src.PobierzPole("II_6")).XML = "FIRMA";
            ((dynamic)src.PobierzPole("XII_2")).XML = "12.00";
            Klient.IDokument dst = new SYVAFEN.KLIENT.DrameroDeclarations.DokZUSDRA_G();

            // Called for its path settings only.
            Konwersja();
            new Wrapper().Konwertuj7(src, dst);

            Assert.Equal("FIRMA", dst.PobierzPole("II_6").XML);
            Assert.Equal("12.00", dst.PobierzPole("XII_20").XML);   // renumbered in KEDU 5_5
            // The old field number is left empty in the target.
            Assert.True(dst.PobierzPole("XII_2").Pole.Pusty);
        }

        [Fact]
        public void Konwertuj_fills_the_hosts_DRA_D_document_from_its_DRA_C()
        {
            var src = new Host.HostDokZUSDRA_C(new[] { "I_2_2", "IV_30", "IV_29" });
            src.Ustaw("I_2_2", "2022-01");
            src.Ustaw("IV_30", "100.00");
            src.Ustaw("IV_29", "300.00");
            var dst = new Host.HostDokZUSDRA_D(new[] { "I_2_2", "IV_29", "IV_35" });

            Konwersja();
            new Wrapper().Konwertuj(src, dst);

            var wynik = new System.Collections.Generic.Dictionary<string, string>();
            foreach (var p in dst.Wartosci()) wynik[p.Key] = p.Value;
            Assert.Equal("2022-01", wynik["I_2_2"]);
            // 300.00 × 50 %, the same entry as for ZUSDRA.
            Assert.Equal("150.00", wynik["IV_29"]);
            // IV_30 maps to IV_35 at 100 %, though the target has no IV_30.
            Assert.Equal("100.00", wynik["IV_35"]);
        }
    }
}
