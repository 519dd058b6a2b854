/*
 * Drives the dictionary COM wrapper in-process against the dictionaries shipped in the Dane folder
 * of the test output. It covers both the single-value lookup and the call that returns rows in an
 * unmanaged buffer, which the caller must release.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using SlownikiCom_ns;
using Xunit;

namespace SYVAFEN.Tests
{
    public class SlownikiTests
    {
        /// <summary>
        /// Points the wrapper at the data folder before any lookup. Each test gets its own
        /// instance.
        /// </summary>
        static SlownikiCom Otworz()
        {
            var com = new SlownikiCom();
            com.UstawSciezkeDanychY(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dane"));
            return com;
        }

        [Fact]
        public void DajWartoscY_finds_value_in_shipped_dictionary()
        {
            var com = Otworz();
            Assert.Equal("Niemcy", com.DajWartoscY("slU_Panstwa", "KOD", "DE", "NAZWA"));
            // A code with no match gives an empty string rather than null.
            Assert.Equal("", com.DajWartoscY("slU_Panstwa", "KOD", "XX", "NAZWA"));
        }

        [Fact]
        public void DajWierszeWY_returns_rows_and_releases_them()
        {
            var com = Otworz();
            var warunki = new[] { new stWarunekY { m_sNazwaPola = "KOD", m_eOperator = (sbyte)SlownikiXml_ns.eOperator.rowny, m_oWartosc = "PL" } };
            // The count argument 1 matches the length of the conditions array.
            IntPtr p = com.DajWierszeWY("slU_Panstwa", warunki, 1);
            Assert.NotEqual(IntPtr.Zero, p);
            // Only the row count is read from the copied header. After ZwolnijWierszeWY, p must
            // not be used again.
            var slownik = (stSlownikY)Marshal.PtrToStructure(p, typeof(stSlownikY));
            Assert.Equal(1, slownik.liczba_wierszy);
            com.ZwolnijWierszeWY(p);
        }
    }
}
