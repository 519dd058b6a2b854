/*
 * Copies every column of a source row into a target row and creates any missing target column as a
 * String column. A field is renamed when the part of its name before the first underscore is in
 * the method's lookup. KonwertujDRA6naDRA7 also fills IX_1 and IX_2 from a sum of source amounts
 * read through PobierzKwote. KonwertujZWUA6naZWUA7 only copies. Both change the target table's
 * schema as a side effect and return true.
 */
using System;
using System.Data;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.TABLEINDEX;
using System.Xml.Serialization;
using System.Collections.Specialized;


namespace SYVAFEN.KONWDOK
{
    class KonwDok6_7
    {
        internal Boolean KonwertujDRA6naDRA7(DataRow iDokument6, DataRow iDokument7)
        {
            int liczbaKolumn = iDokument6.Table.Columns.Count;

            // Each name is looked up once, on its first segment only, so VIII_3 becomes VII_3 and
            // IX_3 becomes VIII_3 (not VII_3).
            NameValueCollection listaPrzekodowan = new NameValueCollection();
            listaPrzekodowan.Add("VII", "VI");
            listaPrzekodowan.Add("VIII", "VII");
            listaPrzekodowan.Add("IX", "VIII");
	
            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iDokument6.Table.Columns[ii];

                string nazwaPola = dIn.ColumnName;

                string[] nazwaPolaRozbita = dIn.ColumnName.Split('_');
                // A name without an underscore splits into one part and is never renamed. If a
                // renamed field lands on a name another source column also carries, as VII_1 and
                // VI_1 both writing VI_1, the column later in table order wins.
                if (nazwaPolaRozbita.Length > 1 && listaPrzekodowan[nazwaPolaRozbita[0]] != null)
                {
                    nazwaPolaRozbita[0] = listaPrzekodowan[nazwaPolaRozbita[0]];
                    nazwaPola = String.Join("_", nazwaPolaRozbita);
                }

                this.UstawWartoscPola(iDokument7, nazwaPola, iDokument6[dIn]);
            }

            //Wypelnij Blok IX
            decimal bilansIX1_zysk = 0;
            decimal bilansIX1_strata = 0;
            // The sum is read from the source row under the old names. Example: IV_37=100,
            // VIII_3=20, V_5=150 and the rest absent gives -30, so IX_1 is 30 and IX_2 is 0. A sum
            // of exactly 0 goes to IX_2, leaving both fields 0.
            decimal bilansIX1 = PobierzKwote(iDokument6, "IV_37") + PobierzKwote(iDokument6, "VII_7") + PobierzKwote(iDokument6, "VIII_3")
                              + PobierzKwote(iDokument6, "IX_3") - PobierzKwote(iDokument6, "V_5");
            if (bilansIX1 < 0) { bilansIX1_zysk = Math.Abs(bilansIX1); }
            else { bilansIX1_strata = bilansIX1;}

            // AwayFromZero makes 12.345 round to 12.35 rather than to 12.34.
            bilansIX1_zysk = Math.Round(bilansIX1_zysk, 2, MidpointRounding.AwayFromZero);
            bilansIX1_strata = Math.Round(bilansIX1_strata, 2, MidpointRounding.AwayFromZero);
            this.UstawWartoscPola(iDokument7, "IX_1", bilansIX1_zysk);
            this.UstawWartoscPola(iDokument7, "IX_2", bilansIX1_strata);

            return true;
        }

        internal Boolean KonwertujZWUA6naZWUA7(DataRow iDokument6, DataRow iDokument7)
        {
            int liczbaKolumn = iDokument6.Table.Columns.Count;

            NameValueCollection listaPrzekodowan = new NameValueCollection();
            listaPrzekodowan.Add("V", "VI");

            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iDokument6.Table.Columns[ii];

                string nazwaPola = dIn.ColumnName;

                string[] nazwaPolaRozbita = dIn.ColumnName.Split('_');
                if (nazwaPolaRozbita.Length > 1 && listaPrzekodowan[nazwaPolaRozbita[0]] != null)
                {
                    nazwaPolaRozbita[0] = listaPrzekodowan[nazwaPolaRozbita[0]];
                    nazwaPola = String.Join("_", nazwaPolaRozbita);
                }
                this.UstawWartoscPola(iDokument7, nazwaPola, iDokument6[dIn]);
            }
            return true;
        }

        /// <summary>
        /// A missing column is added as String, so a value from a numeric source column is held
        /// there as text. A column that already exists keeps its own type.
        /// </summary>
        private void UstawWartoscPola(DataRow iRow, String NazwaPola, Object iWartosc)
        {
            if (!iRow.Table.Columns.Contains(NazwaPola))
            {
                iRow.Table.Columns.Add(NazwaPola, typeof(String));
            }
            iRow[NazwaPola] = iWartosc;
        }

        /// <summary>
        /// A missing column, DBNull (whose text is empty) or text that does not parse in the
        /// current culture all yield 0, because TryParse leaves 0 on failure.
        /// </summary>
        private decimal PobierzKwote(DataRow iRow, String iNazwaPola)
        {
            decimal liczba = 0;
            if (iRow.Table.Columns.Contains(iNazwaPola))
            {
                Object wartRozl = iRow[iNazwaPola];
                Decimal.TryParse(wartRozl.ToString(), out liczba);
            }
            return liczba;
        }
    }
}
