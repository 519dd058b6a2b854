using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Schema;
using SYVAFEN.PARSER;
using SYVAFEN.USTAWIENIA;
using Xunit;

namespace SYVAFEN.Tests
{
    public class ParserTests
    {
        /// <summary>
        /// Verbatim string, so quotes are doubled. The namespace's suffix becomes WersjaKEDU "5_5".
        /// </summary>
        const string Naglowek = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<KEDU wersja_schematu=""1"" xmlns=""http://www.dramero.pl/2022/KEDU_5_5"">
<naglowek.KEDU><program><producent>Test</producent><symbol>Host</symbol><wersja>1.0</wersja></program></naglowek.KEDU>
";

        /// <summary>
        /// Public, so LadowanieTests loads it too. Anna's B block has no p4.
        /// </summary>
        public const string KeduDraRca = Naglowek + @"<ZUSDRA id_dokumentu=""1"">
<I><p1>001</p1><p2><p1>01</p1><p2>2022-01</p2></p2></I>
<II><p1>5261040828</p1><p6>FIRMA</p6></II>
<IV><p22>98.00</p22></IV>
</ZUSDRA>
<ZUSRCA id_dokumentu=""2"">
<I><p1><p1>01</p1><p2>2022-01</p2></p1></I>
<II><p1>5261040828</p1></II>
<III id_bloku=""1""><A><p1>KOWALSKI</p1><p2>JAN</p2><p3>P</p3><p4>80010112345</p4></A><B><p1><p1>0110</p1><p2>0</p2><p3>0</p3></p1><p4>4000.00</p4></B></III>
<III id_bloku=""2""><A><p1>NOWAK</p1><p2>ANNA</p2><p3>P</p3><p4>85020254321</p4></A><B><p1><p1>0411</p1><p2>0</p2><p3>0</p3></p1></B></III>
</ZUSRCA>
</KEDU>";

        static Parser Parsuj(string kedu)
        {
            // Data path set before the parser is built.
            Ustawienia.DANE = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dane");
            Parser parser = new Parser();
            parser.Parsuj(new MemoryStream(Encoding.UTF8.GetBytes(kedu)));
            return parser;
        }

        /// <summary>Walks the file as the loaders (004) do: each document with the blocks read until it ends.</summary>
        public static List<Tuple<DaneDok, List<DaneDok>>> Dokumenty(Parser parser)
        {
            var dokumenty = new List<Tuple<DaneDok, List<DaneDok>>>();
            DaneDok dok, blok;
            // A null document ends the file, and a null block ends the document.
            while ((dok = parser.RozpocznijParsowanieDokumentu()) != null)
            {
                var bloki = new List<DaneDok>();
                while ((blok = parser.ParsujBlok()) != null)
                    bloki.Add(blok);
                // Footer, then end, for every document, footer or not, before asking for the next.
                parser.RozpocznijParsowanieStopkiDP();
                parser.ZakonczParsowanieDokumentu();
                dokumenty.Add(Tuple.Create(dok, bloki));
            }
            return dokumenty;
        }

        [Fact]
        public void Parsuj_reads_header_documents_and_blocks()
        {
            Parser parser = Parsuj(KeduDraRca);
            Assert.Equal("5_5", parser.WersjaKEDU);
            Assert.Equal("Host", parser.AtrybutyKEDU["symbol"]);

            var dok = Dokumenty(parser);
            Assert.Equal(new[] { "ZUSDRA", "ZUSRCA" }, dok.ConvertAll(d => d.Item1.Nazwa));
            // Attribute keys are upper case, though the file has id_dokumentu.
            Assert.Equal("1", dok[0].Item1.Atrybuty["ID_DOKUMENTU"]);
            Assert.Equal(new[] { "I", "II", "IV" }, dok[0].Item2.ConvertAll(b => b.Nazwa));
            // Nested p2 inside p2 becomes key "2_2".
            Assert.Equal("2022-01", dok[0].Item2[0].Pola["2_2"]);
            Assert.Equal("FIRMA", dok[0].Item2[1].Pola["6"]);
            Assert.Equal("98.00", dok[0].Item2[2].Pola["22"]);

            // ZUSRCA_III: two repeated blocks, each with its nested blocks A and B.
            var rca = dok[1].Item2;
            Assert.Equal(new[] { "I", "II", "III", "III" }, rca.ConvertAll(b => b.Nazwa));
            Assert.Equal("2", rca[3].Atrybuty["ID_BLOKU"]);
            Assert.Equal("KOWALSKI", rca[2].PobierzWartosc("A.1"));
            // Nested block B, field p1 inside p1: "B.1_1".
            Assert.Equal("0110", rca[2].PobierzWartosc("B.1_1"));
            Assert.Equal("4000.00", rca[2].PobierzWartosc("B.4"));
            Assert.Equal("0411", rca[3].PobierzWartosc("B.1_1"));
        }

        [Fact]
        public void Parsuj_rejects_element_outside_schema()
        {
            Parser parser = Parsuj(Naglowek + @"<ZUSDRA id_dokumentu=""1""><I><p1>001</p1><p9>x</p9></I></ZUSDRA></KEDU>");
            // Parsuj passed; the unknown p9 fails only while documents are walked.
            Assert.Throws<XmlSchemaValidationException>(() => Dokumenty(parser));
        }

        [Fact]
        public void Parsuj_rejects_file_without_kedu_version()
        {
            // An unknown namespace fails in Parsuj itself.
            Assert.Throws<XmlSchemaValidationException>(() => Parsuj(@"<KEDU xmlns=""http://www.dramero.pl/2022/INNY""/>"));
        }
    }
}
