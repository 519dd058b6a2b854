using System;
using SYVAFEN.KLIENT.WEBWRF;
using SYVAFEN.KLIENT.DrameroDeclarations;
using Xunit;

namespace SYVAFEN.Tests
{
    public class FormyTests
    {
        [Fact]
        public void ZUSDRA_document_is_filled_through_its_blocks_and_fields()
        {
            IDrameroDraDocument dra = new DokZUSDRA_G();
            dra.I_D_DADRA.P2_1IdDeklS.KEDU = "01";
            dra.I_D_DADRA.P2_2OkresDeklar.KEDU = "052024";
            dra.II_D_DIPL.P1_NIP.Tekst = "1234563218";
            dra.SectionIVZsdrai.PensionContribTotal.XML = "1234.5";

            IDokument dok = (IDokument)dra;
            Assert.Equal(enTypDokumentu.tdZUSDRA_G, dok.Typ);
            Assert.Equal("ZUSDRA", dok.NazwaDokumentu);
            Assert.Same(dra.II_D_DIPL, dok.Bloki["II"]);
            Assert.Equal("1234563218", dok.PobierzPole("II_1").Pole.Tekst);
            Assert.Equal("2024-05", dok.PobierzPole(1, 2, 2).XML);
            Assert.Equal("123450", dok.PobierzPole("IV_1").KEDU);
            // A segmented field has no "_0" key.
            Assert.Null(dok.PobierzPole(1, 2));
        }

        [Fact]
        public void PobierzPole_finds_fields_and_sections_with_renamed_names()
        {
            var dra = new DokZUSDRA_G();
            IPole pole = dra.PobierzPole("IV_1");
            Assert.Same(dra.SectionIVZsdrai.PensionContribTotal, pole);
            Assert.Equal("IV_1", pole.PapName);
            Assert.Same(pole, dra.PobierzPole(4, 1));

            // Section IV of this version is typed ISectionZsdrai, not IBlok...
            var draA = new TaxFormDrameroDraA();
            Assert.Same(draA.SectionFour, draA.Bloki["IV"]);
            Assert.NotNull(draA.PobierzPole("IV_1"));
        }

        [Fact]
        public void AmountField_converts_between_KEDU_and_XML_and_keeps_rejected_input()
        {
            IPole_Kwota kwota = new DokZUSDRA_G().SectionIVZsdrai.PensionContribTotal;
            kwota.KEDU = "12345";
            Assert.Equal("123.45", kwota.XML);
            kwota.XML = "12,5x";
            Assert.Equal("", kwota.KEDU);
            Assert.Equal("12,5x", ((AmountField)kwota).KorektaPola);
            Assert.True(((AmountField)kwota).Pusty);
        }

        [Fact]
        public void Date_field_rejects_impossible_date_and_wrong_length()
        {
            IPole_DataDDMMRRRR data = new DokZUSDRA_G().II_D_DIPL.P9_DataUrodz;
            data.KEDU = "31122008";
            Assert.Equal("2008-12-31", data.XML);
            data.KEDU = "31022008";
            Assert.Equal("", data.XML);
            Assert.Equal("31022008", ((DanePola)data).KorektaPola);
            Assert.Throws<Exception>(() => data.KEDU = "3102");
        }
    }
}
