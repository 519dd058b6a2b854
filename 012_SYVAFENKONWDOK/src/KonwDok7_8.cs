/*
 * Copies every column of the input row into the output row and adds any output column it lacks as
 * a String column. A field whose part before the first underscore is IV is written under the same
 * name with V instead.
 */
using System;
using System.Data;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.TABLEINDEX;
using System.Xml.Serialization;
using System.Collections.Specialized;


namespace SYVAFEN.KONWDOK
{
    class KonwDok7_8
    {
        internal Boolean KonwertujDRA2RCA2(DataRow iDokIn, DataRow iDokOut)
        {
            int liczbaKolumn = iDokIn.Table.Columns.Count;

            // Only the first segment is compared, so IV_12 becomes V_12, while IVA_1 or a bare IV
            // keeps its name.
            NameValueCollection listaPrzekodowan = new NameValueCollection();
            listaPrzekodowan.Add("IV", "V");

            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iDokIn.Table.Columns[ii];

                string nazwaPola = dIn.ColumnName;

                string[] nazwaPolaRozbita = dIn.ColumnName.Split('_');
                if (nazwaPolaRozbita.Length > 1 && listaPrzekodowan[nazwaPolaRozbita[0]] != null)
                {
                    nazwaPolaRozbita[0] = listaPrzekodowan[nazwaPolaRozbita[0]];
                    nazwaPola = String.Join("_", nazwaPolaRozbita);
                }

                this.UstawWartoscPola(iDokOut, nazwaPola, iDokIn[dIn]);
            }

            return true;
        }

        /// <summary>
        /// The column is added before the assignment so the indexer never meets an unknown name.
        /// The new column changes the output table's schema for every row in it.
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
