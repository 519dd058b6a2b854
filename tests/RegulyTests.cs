using System;
using System.Data;
using System.IO;
using SYVAFEN.Reguly_Werfikacyjne;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.USTAWIENIA;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>Verification rules: 022 through IRegulyWeryf, 028 WeryfikujDokument.</summary>
    public class RegulyTests
    {
        static string Dane { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dane"); } }

        static IRegulyWeryf Reguly()
        {
            Ustawienia.DANE = Dane;
            return new RegulyWeryf();
        }

        [Fact]
        public void Pesel_rule_through_com_interface_checks_the_checksum()
        {
            IRegulyWeryf r = Reguly();
            Assert.Equal(0, r.XP0023_3("P", "44051401359"));
            Assert.Equal(61002303, r.XP0023_3("P", "44051401358"));
        }

        [Fact]
        public void Nip_rule_checks_the_checksum()
        {
            IRegulyWeryf r = Reguly();
            Assert.Equal(0, r.XP0023_2("N", "5261040828"));
            Assert.Equal(61002302, r.XP0023_2("N", "5261040827"));
        }

        static BLEDYWERYFIKACJI.BledyWeryfikacji WeryfikujDra(string seriaNumer)
        {
            Ustawienia.DANE = Dane;
            var t = new DataTable("ZUSDRA");
            t.Columns.Add("GUIDDOKUMENT", typeof(Guid));
            t.Columns.Add("ID_DOKUMENTU", typeof(long));
            t.Columns.Add("II_4", typeof(string));
            t.Columns.Add("II_5", typeof(string));
            DataRow dok = t.Rows.Add(Guid.NewGuid(), 7L, "1", seriaNumer);
            var w = new WERYFIKUJDOKUMENT.WeryfikujDokument();
            w.DaneRegwer = new REGWER.DaneRegwer();
            return w.Weryfikuj(dok);
        }

        [Fact]
        public void Weryfikuj_reports_wrong_identity_card_on_zusdra_with_its_class()
        {
            var bledy = WeryfikujDra("ABA300001");
            var blad = Assert.Single(bledy.Bledy);
            Assert.Equal(61002302, blad.Kod);
            Assert.Equal(enStatusWeryfikacji.KRYTYCZNY, blad.Klasa);
            Assert.Equal(7L, blad.IDDokumentu);

            Assert.Empty(WeryfikujDra("ABA300000").Bledy);
        }

        [Fact]
        public void Day_difference_rule_compares_benefit_days_with_the_period()
        {
            IRegulyWeryf r = Reguly();
            // 01.01-10.01.2005 is 10 days of benefit code 331 (days counted, "DN").
            Assert.Equal(0, r.XP0044_1("10", "01012005", "10012005", "331", "012005"));
            Assert.Equal(61004401, r.XP0044_1("9", "01012005", "10012005", "331", "012005"));
        }

        [Fact]
        public void Leap_year_of_the_previous_year_decides_the_full_year_day_count()
        {
            IRegulyWeryf r = Reguly();
            // Income over the limit with a full previous year of activity: 2020 has 366 days, 2021 has 365.
            Assert.Equal(-1, r.XM0049_3("2021", "1500000", "1", "366"));
            Assert.Equal(0, r.XM0049_3("2022", "1500000", "1", "366"));
            Assert.Equal(-1, r.XM0049_3("2022", "1500000", "1", "365"));
        }
    }
}
