/*
 * Copies each column of one row into another and creates absent target columns as String columns.
 * The whole column name is looked up in a per-method table to pick the target field name.
 * KonwertujBlokRCA moves III_B_28 into III_B_29, and KonwertujRCA carries each name across
 * unchanged. Both return true.
 */
using System;
using System.Data;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.TABLEINDEX;
using System.Xml.Serialization;
using System.Collections.Specialized;


namespace SYVAFEN.KONWDOK
{
    class KonwDok8_9
    {
        internal Boolean KonwertujBlokRCA(DataRow iBlok8, DataRow iBlok9)
        {
            int liczbaKolumn = iBlok8.Table.Columns.Count;

            NameValueCollection listaPrzekodowan = new NameValueCollection();
            // The match is on the full name, so III_B_280 is not renamed. If the row also holds
            // III_B_29, both columns write there and the one later in column order keeps its
            // value.
            listaPrzekodowan.Add("III_B_28", "III_B_29");

            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iBlok8.Table.Columns[ii];

                string nazwaPola = dIn.ColumnName;

                // W wierszone z wyjściowymi danymi szukamy odpowiednika nazwy pola na formularze.
                if (listaPrzekodowan[nazwaPola] != null)
                {
                    nazwaPola = listaPrzekodowan[nazwaPola];
                }
                this.UstawWartoscPola(iBlok9, nazwaPola, iBlok8[dIn]);
            }

            return true;
        }

        internal Boolean KonwertujRCA(DataRow iBlok8, DataRow iBlok9)
        {
            int liczbaKolumn = iBlok8.Table.Columns.Count;

            NameValueCollection listaPrzekodowan = new NameValueCollection();

            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iBlok8.Table.Columns[ii];

                string nazwaPola = dIn.ColumnName;

                // W wierszone z wyjściowymi danymi szukamy odpowiednika nazwy pola na formularze.
                if (listaPrzekodowan[nazwaPola] != null)
                {
                    nazwaPola = listaPrzekodowan[nazwaPola];
                }
                this.UstawWartoscPola(iBlok9, nazwaPola, iBlok8[dIn]);
            }

            return true;
        }

        /// <summary>
        /// An existing target column keeps its type and the value is stored through it. A column
        /// added here is String-typed, and adding it changes the schema of the whole target table.
        /// </summary>
        private void UstawWartoscPola(DataRow iRow, String NazwaPola, Object iWartosc)
        {
            if (!iRow.Table.Columns.Contains(NazwaPola))
            {
                iRow.Table.Columns.Add(NazwaPola, typeof(String));
            }
            iRow[NazwaPola] = iWartosc;
        }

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
