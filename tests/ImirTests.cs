using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SYVAFEN.IMIR;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>044 InformacjaMiR as the host calls it, on a SQLite file holding the host's tables.</summary>
    public class ImirTests
    {
        static readonly XNamespace I = "http://www.dramero.pl/2013/IMIR";
        static string DaneIMIR { get { return Path.Combine(Uruchom.Bin, "Dane", "IMIR"); } }

        /// <summary>A new host database (Dane/IMIR/BazaA1.sql) made through 044's own provider choice; the mode set by its call.</summary>
        static string Baza(string katalog, string tryb = "WUSZCZELCE", string statusy = "")
        {
            SlownikiXml_ns.SlownikiXml.UstawSciezkeDanych(Path.Combine(Uruchom.Bin, "Dane"));
            string cs = "Data Source=" + Path.Combine(katalog, "a1.sqlite");
            using (DbConnection c = new InformacjaMiR().CreateConnection(cs))
            {
                c.ConnectionString = cs;
                c.Open();
                DbCommand k = c.CreateCommand();
                k.CommandText = File.ReadAllText(Path.Combine(DaneIMIR, "BazaA1.sql"));
                k.ExecuteNonQuery();
            }
            Assert.Equal("", new InformacjaMiR().IMIRXML(DaneIMIR, 0, 0, tryb, statusy, "", "", ""));
            return cs;
        }

        [Fact]
        public void IMIRXML_writes_monthly_information_per_period()
        {
            string kat = Uruchom.NowyKatalog(), cs = Baza(kat);
            string wynik = new InformacjaMiR().IMIRXML(Path.Combine(kat, "out"), 7, 1, "'2024-01-01'", "'2024-02-28'", "", "1", cs);

            string plik = new Uri(wynik).LocalPath;
            Assert.EndsWith("IM_KOWALSKI_JAN_P_80010112345_2024-02_K_01.XML", plik);
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(plik), "imirm.xsl")));
            var inf = XDocument.Load(plik).Root.Element(I + "InformacjaMiesieczna");
            Assert.Equal("022024", inf.Element(I + "I").Element(I + "p1").Element(I + "p2").Value);
            var iv = inf.Element(I + "IV");
            Assert.Equal("pracownik bez prawa do emerytury lub renty, bez orzeczonej niepełnosprawności", iv.Element(I + "A").Element(I + "p2").Value);
            Assert.Equal(5200m, decimal.Parse(iv.Element(I + "B").Element(I + "p1").Value, System.Globalization.CultureInfo.InvariantCulture));

            // January's file carries the benefit, described from slU_SwiadPrzerw.
            var styczen = XDocument.Load(plik.Replace("2024-02", "2024-01")).Root.Element(I + "InformacjaMiesieczna");
            Assert.Equal("zasiłek chorobowy", styczen.Element(I + "IV").Element(I + "C").Element(I + "p2").Value);
        }

        [Fact]
        public void IMIRXML_with_the_mode_word_as_start_writes_every_period_up_to_the_end()
        {
            string kat = Uruchom.NowyKatalog(), cs = Baza(kat);
            string wynik = new InformacjaMiR().IMIRXML(Path.Combine(kat, "out"), 7, 1, "WUSZCZELCE", "'2024-02-28'", "", "1", cs);

            string plik = new Uri(wynik).LocalPath;
            Assert.EndsWith("IM_KOWALSKI_JAN_P_80010112345_2024-02_K_01.XML", plik);
            Assert.True(File.Exists(plik.Replace("2024-02", "2024-01")));
        }

        [Fact]
        public void IMIRXML_writes_annual_information_with_each_period()
        {
            string kat = Uruchom.NowyKatalog(), cs = Baza(kat);
            string wynik = new InformacjaMiR().IMIRXML(Path.Combine(kat, "out"), 7, 1, "'2024-01-01'", "'2024-12-31'", "2024", "1", cs);

            string plik = new Uri(wynik).LocalPath;
            Assert.EndsWith(Path.Combine("INFORMACJE ROCZNE", "2024", "IR_KOWALSKI_JAN_P_80010112345_2024_01.XML"), plik);
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(plik), "imir.xsl")));
            var inf = XDocument.Load(plik).Root.Element(I + "InformacjaRoczna");
            Assert.Equal(new[] { "012024", "022024" }, inf.Elements(I + "IV").Select(iv => iv.Element(I + "A").Element(I + "p1").Value));
            Assert.Equal("KOWALSKI", inf.Element(I + "III").Element(I + "p1").Value);
        }

        [Fact]
        public void IMIRXML_from_documents_writes_monthly_information_for_the_periods_asked()
        {
            string kat = Uruchom.NowyKatalog(), cs = Baza(kat, "POZAUSZCZELKA", "1");
            string wynik = new InformacjaMiR().IMIRXML(Path.Combine(kat, "out"), 7, 1, "01-01-2024", "31-01-2024", "", "1", cs);

            string plik = new Uri(wynik).LocalPath;
            Assert.EndsWith("IM_KOWALSKI_JAN_P_80010112345_2024-01_DOK_5_601.XML", plik);
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(plik), "*.XML"));
            var iv = XDocument.Load(plik).Root.Element(I + "InformacjaMiesieczna").Element(I + "IV");
            Assert.Equal("pracownik bez prawa do emerytury lub renty, bez orzeczonej niepełnosprawności", iv.Element(I + "A").Element(I + "p2").Value);
            Assert.Equal("4315.00", iv.Element(I + "B").Element(I + "p4").Value);
            Assert.Equal("zasiłek chorobowy", iv.Element(I + "C").Element(I + "p2").Value);
        }

        [Fact]
        public void IMIRXML_from_documents_writes_annual_information_with_each_period()
        {
            string kat = Uruchom.NowyKatalog(), cs = Baza(kat, "POZAUSZCZELKA", "1");
            string wynik = new InformacjaMiR().IMIRXML(Path.Combine(kat, "out"), 7, 1, "01-01-2024", "31-12-2024", "2024", "1", cs);

            var inf = XDocument.Load(new Uri(wynik).LocalPath).Root.Element(I + "InformacjaRoczna");
            Assert.Equal(new[] { "5000.00", "5200.00" }, inf.Elements(I + "IV").Select(iv => iv.Element(I + "BCD").Element(I + "C").Element(I + "p1").Value));
        }

        [Fact]
        public void IMIRXML_returns_empty_for_a_person_not_of_the_payer()
        {
            string kat = Uruchom.NowyKatalog(), cs = Baza(kat);
            Assert.Equal("", new InformacjaMiR().IMIRXML(Path.Combine(kat, "out"), 7, 2, "'2024-01-01'", "'2024-12-31'", "2024", "1", cs));
        }

        [Fact]
        public void CreateConnection_takes_SQLite_only_for_memory_and_sqlite_files()
        {
            var imir = new InformacjaMiR();
            Assert.IsType<System.Data.SQLite.SQLiteConnection>(imir.CreateConnection("Data Source=baza.sqlite"));
            Assert.IsType<System.Data.SQLite.SQLiteConnection>(imir.CreateConnection("Data Source=:memory:"));
            Assert.IsType<System.Data.SqlClient.SqlConnection>(imir.CreateConnection("Data Source=serwer;Initial Catalog=A1"));
        }

        [Fact]
        public void RIAXML_renders_the_report_to_pdf()
        {
            string kat = Uruchom.NowyKatalog();
            string pdf = new InformacjaMiR().RIAXML(Path.Combine(kat, "out"), DaneIMIR,
                "<RIA><nazwisko>KOWALSKI</nazwisko><kwota>123.45</kwota></RIA>", "FIRMA", "KOWALSKI", "JAN", "P", "80010112345");

            Assert.Equal(Path.Combine(kat, "Raporty RIA", "FIRMA", "KOWALSKI_JAN_P_80010112345"), Path.GetDirectoryName(pdf));
            string tresc = File.ReadAllText(pdf, System.Text.Encoding.GetEncoding("ISO-8859-1"));
            Assert.StartsWith("%PDF-", tresc);
            Assert.Contains("(kwota: 123.45) Tj", tresc);
        }

        [Fact]
        public void XMLToPDF_renders_the_transformed_file_to_pdf()
        {
            string kat = Uruchom.NowyKatalog(), xml = Path.Combine(kat, "ria.xml"), pdf = Path.Combine(kat, "ria.pdf");
            File.WriteAllText(xml, "<RIA><nazwisko>KOWALSKI</nazwisko><kwota>123.45</kwota></RIA>");

            Assert.True(InformacjaMiR.XMLToPDF(xml, Path.Combine(DaneIMIR, "DRAMERO_RIA.xsl"), Path.Combine(kat, "ria.fo"), pdf));
            Assert.Contains("(kwota: 123.45) Tj", File.ReadAllText(pdf, System.Text.Encoding.GetEncoding("ISO-8859-1")));
        }
    }
}
