/*
 * Copies input rows into output rows for four row kinds, renaming fields through a lookup and
 * creating missing output columns as String columns. KonwertujDRA and KonwertujRCA fill the row
 * the caller passes and rename by the part before the first underscore. KonwertujRZA and
 * KonwertujBlokRZA instead delete that row and rename by the whole column name. They append a
 * fresh row to a named table from the input's DataSet, or to a new standalone table, and hand it
 * back through ref.
 */
using System;
using System.Data;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.TABLEINDEX;
using System.Xml.Serialization;
using System.Collections.Specialized;


namespace SYVAFEN.KONWDOK
{
    class KonwDokDoKEDU5_4
    {
        internal Boolean KonwertujDRA(DataRow iIn, DataRow iOut)
        {
            int liczbaKolumn = iIn.Table.Columns.Count;

            NameValueCollection listaPrzekodowan = new NameValueCollection();
            // XI_4 becomes XIII_4, but XII_4 is left alone because the first segment must equal XI
            // exactly.
            listaPrzekodowan.Add("XI", "XIII");

            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iIn.Table.Columns[ii];

                string nazwaPola = dIn.ColumnName;

                string[] nazwaPolaRozbita = dIn.ColumnName.Split('_');
                if (nazwaPolaRozbita.Length > 1 && listaPrzekodowan[nazwaPolaRozbita[0]] != null)
                {
                    nazwaPolaRozbita[0] = listaPrzekodowan[nazwaPolaRozbita[0]];
                    nazwaPola = String.Join("_", nazwaPolaRozbita);
                }

                this.UstawWartoscPola(iOut, nazwaPola, iIn[dIn]);
            }

            return true;
        }

        internal Boolean KonwertujRCA(DataRow iIn, DataRow iOut)
        {
            int liczbaKolumn = iIn.Table.Columns.Count;

            NameValueCollection listaPrzekodowan = new NameValueCollection();
            listaPrzekodowan.Add("V", "VI");

            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iIn.Table.Columns[ii];

                string nazwaPola = dIn.ColumnName;

                string[] nazwaPolaRozbita = dIn.ColumnName.Split('_');
                if (nazwaPolaRozbita.Length > 1 && listaPrzekodowan[nazwaPolaRozbita[0]] != null)
                {
                    nazwaPolaRozbita[0] = listaPrzekodowan[nazwaPolaRozbita[0]];
                    nazwaPola = String.Join("_", nazwaPolaRozbita);
                }

                this.UstawWartoscPola(iOut, nazwaPola, iIn[dIn]);
            }

            return true;
        }

        internal Boolean KonwertujRZA(DataRow iIn, ref DataRow iOut)
        {
            int liczbaKolumn = iIn.Table.Columns.Count;
            
            NameValueCollection listaPrzekodowan = new NameValueCollection();
            // Whole-name match: VIII_1 becomes IV_1, but VIII_10 keeps its name.
            listaPrzekodowan.Add("VIII_1", "IV_1");

            // kasujemy wiersz i tworzymy nowy w tabeli wynikowej
            DataTable dtWynikDRAMERO;
            // When the input table sits in a DataSet, that DataSet must hold a table named ZUSRCA.
            // The indexer gives null for an unknown name, and NewRow below would then throw.
            if(iIn.Table.DataSet != null)
            {
                dtWynikDRAMERO = ((DataTable)iIn.Table.DataSet.Tables["ZUSRCA"]);
            }
            else
            {
                // A fresh table starts with no columns, so every field, KONW included, is created
                // as a String column by UstawWartoscPola.
                dtWynikDRAMERO = new DataTable("ZUSRCA");
            }
           
            // Delete removes a row still in the Added state from its table outright and only marks
            // other rows as Deleted. The caller gets the replacement row through the ref
            // parameter.
            iOut.Delete();
            iOut = dtWynikDRAMERO.NewRow();
            iOut.Table.Rows.Add(iOut);

            // Wstawianie marki konwertera
            this.UstawWartoscPola(iOut, "KONW", 1);

            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iIn.Table.Columns[ii];

                string nazwaPola = dIn.ColumnName;

                if (listaPrzekodowan[nazwaPola] != null) { nazwaPola = listaPrzekodowan[nazwaPola]; }

                this.UstawWartoscPola(iOut, nazwaPola, iIn[dIn]);
            }

            return true;
        }

        internal Boolean KonwertujBlokRZA(DataRow iIn, ref DataRow iOut)
        {
            int liczbaKolumn = iIn.Table.Columns.Count;

            // kasujemy wiersz i tworzymy nowy w tabeli wynikowej
            iOut.Delete();

            DataTable dtWynikZUSIII;
            if(iIn.Table.DataSet != null)
            {
                dtWynikZUSIII = ((DataTable)iIn.Table.DataSet.Tables["ZUSRCA_III"]);
            }
            else
            {
                dtWynikZUSIII = new DataTable("ZUSRCA_III");
            }

            // Block rows go to ZUSRCA_III, chosen the same DataSet-or-standalone way as in
            // KonwertujRZA, but no KONW marker is written.
            iOut = dtWynikZUSIII.NewRow();
            iOut.Table.Rows.Add(iOut);
            
            NameValueCollection listaPrzekodowan = new NameValueCollection();
            // III_B_2 to III_B_6 move to III_C_1 to III_C_5, for example III_B_4 to III_C_3. Any
            // other name, III_B_7 included, is copied as is.
            listaPrzekodowan.Add("III_B_2", "III_C_1");
            listaPrzekodowan.Add("III_B_3", "III_C_2");
            listaPrzekodowan.Add("III_B_4", "III_C_3");
            listaPrzekodowan.Add("III_B_5", "III_C_4");
            listaPrzekodowan.Add("III_B_6", "III_C_5");

            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iIn.Table.Columns[ii];

                string nazwaPola = listaPrzekodowan[dIn.ColumnName];
                if (nazwaPola == null) { nazwaPola = dIn.ColumnName; }

                this.UstawWartoscPola(iOut, nazwaPola, iIn[dIn]);
            }

            return true;
        }


        private void UstawWartoscPola(DataRow iRow, String NazwaPola, Object iWartosc)
        {
            if (!iRow.Table.Columns.Contains(NazwaPola))
            {
                iRow.Table.Columns.Add(NazwaPola, typeof(String));
            }
            iRow[NazwaPola] = iWartosc;
        }


    }
}
