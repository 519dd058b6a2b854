using System;
using System.Data;
using System.IO;
using SYVAFEN.KONWDOK;
using SYVAFEN.USTAWIENIA;
using Xunit;

namespace SYVAFEN.Tests
{
    public class KonwersjaTests
    {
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
            DataRow src = Wiersz("ZUSDRA", "I_2_2", "2022-01-01", "II_1", "5261040828", "IV_18", "100.00", "IV_29", "300.00",
                                 "IV_37", "500.00", "IV_36", "120.00", "IV_22", "98.00", "X_3", "5000.00", "VII_1", "10.00", "VII_2", "5.00");
            DataRow dst = new DataTable("ZUSDRA").NewRow();

            Assert.True(Konwersja().KonwertujDok(src, dst));

            Assert.Equal("5261040828", dst["II_1"].ToString());   // no dictionary entry: copied
            Assert.Equal("100.00", dst["IV_19"].ToString());      // IV_18 -> IV_19, 100 %
            Assert.Equal("150.00", dst["IV_29"].ToString());      // 50 %
            Assert.Equal("380.00", dst["IV_35"].ToString());      // IV_37 - IV_36
            Assert.Equal("0", dst["IV_18"].ToString());           // mapped away, then zero-filled
            // 5000 * 2.45 % exceeds IV_22, and parameter 64 of 2022 gives it back: X_3 becomes that parameter.
            Assert.Equal("4000.00", dst["X_3"].ToString());
            Assert.Equal("15.00", dst["VII_5"].ToString());       // VII_1 + VII_2
        }
    }
}
