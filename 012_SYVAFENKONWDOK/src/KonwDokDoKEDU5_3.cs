/*
 * Copies every column of an input row into an output row under the same name, adding any missing
 * output column as a String column, for two row kinds. KonwertujZUA also cuts the X_1 value in the
 * output to at most six characters once the copy is done. Both methods return true.
 */
using System;
using System.Data;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.TABLEINDEX;
using System.Xml.Serialization;
using System.Collections.Specialized;


namespace SYVAFEN.KONWDOK
{
    class KonwDokDoKEDU5_3
    {
        internal Boolean KonwertujZUA(DataRow iDokIn, DataRow iDokOut)
        {
            int liczbaKolumn = iDokIn.Table.Columns.Count;

            NameValueCollection listaPrzekodowan = new NameValueCollection();
            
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

            // Ucina string przekazywany do kolumny X_1 do 6 znaków. To jest pole tekstowe a dane w nim mogą pochodzić z kolumny typu liczbowego
            if (iDokOut.Table.Columns.Contains("X_1"))
            {
                // The check runs against the output table, so it also covers an X_1 column that
                // was there before the copy. DBNull turns into an empty string and is left
                // untouched, while a value such as 1234567 becomes 123456.
                DataColumn dcX1 = iDokOut.Table.Columns["X_1"];
                String tekst = iDokOut[dcX1].ToString();
                // Truncation has to run after the loop so that it acts on the value the copy just
                // wrote. Run earlier, the copy would overwrite the shortened text.
                if (tekst.Length > 6) { iDokOut[dcX1] = tekst.Substring(0, 6); }
            }

            return true;
        }

        internal Boolean KonwertujZZA(DataRow iDokIn, DataRow iDokOut)
        {
            int liczbaKolumn = iDokIn.Table.Columns.Count;

            NameValueCollection listaPrzekodowan = new NameValueCollection();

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

        private void UstawWartoscPola(DataRow iRow, String NazwaPola, Object iWartosc)
        {
            // A column created here is String-typed, so a number copied into it is held as text;
            // that is what lets X_1 be shortened by character count.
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
