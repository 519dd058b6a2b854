/*
 * Copies each input column into an output row and creates absent output columns as String columns,
 * for three row kinds. KonwertujDRA and KonwertujBlokRCA rename by exact column name from a fixed
 * list, and KonwertujRCA keeps every name. All three write into the row the caller passes and
 * return true.
 */
using System;
using System.Data;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.TABLEINDEX;
using System.Xml.Serialization;
using System.Collections.Specialized;


namespace SYVAFEN.KONWDOK
{
    class KonwDokDoKEDU5_5
    {
        internal Boolean KonwertujDRA(DataRow iIn, DataRow iOut)
        {
            int liczbaKolumn = iIn.Table.Columns.Count;

            NameValueCollection listaPrzekodowan = new NameValueCollection();
            // XII_2 goes to XII_20 and XII_3 to XII_22. An input column already named XII_20 keeps
            // that name, so it and XII_2 both land in XII_20, and the later column in table order
            // wins.
            listaPrzekodowan.Add("XII_2", "XII_20");
            listaPrzekodowan.Add("XII_3", "XII_22");
            listaPrzekodowan.Add("XII_4", "XII_23");
            listaPrzekodowan.Add("XII_5", "XII_24");

            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iIn.Table.Columns[ii];
                string nazwaPola = listaPrzekodowan[dIn.ColumnName];
                if (nazwaPola == null) { nazwaPola = dIn.ColumnName; }
                this.UstawWartoscPola(iOut, nazwaPola, iIn[dIn]);
            }

            return true;
        }

        internal Boolean KonwertujRCA(DataRow iIn, DataRow iOut)
        {
            int liczbaKolumn = iIn.Table.Columns.Count;

            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iIn.Table.Columns[ii];
                string nazwaPola = dIn.ColumnName;
                this.UstawWartoscPola(iOut, nazwaPola, iIn[dIn]);
            }

            return true;
        }

        internal Boolean KonwertujBlokRCA(DataRow iIn, DataRow iOut)
        {
            int liczbaKolumn = iIn.Table.Columns.Count;

            NameValueCollection listaPrzekodowan = new NameValueCollection();
            // This list applies the same numbering as the XII list in KonwertujDRA to the III_F
            // fields, so III_F_4 becomes III_F_23.
            listaPrzekodowan.Add("III_F_2", "III_F_20");
            listaPrzekodowan.Add("III_F_3", "III_F_22");
            listaPrzekodowan.Add("III_F_4", "III_F_23");
            listaPrzekodowan.Add("III_F_5", "III_F_24");

            for (int ii = 0; ii < liczbaKolumn; ii++)
            {
                DataColumn dIn = iIn.Table.Columns[ii];
                string nazwaPola = listaPrzekodowan[dIn.ColumnName];
                if (nazwaPola == null) { nazwaPola = dIn.ColumnName; }
                this.UstawWartoscPola(iOut, nazwaPola, iIn[dIn]);
            }

            return true;
        }

        /// <summary>
        /// Columns added here are String-typed, and each one changes the schema of the whole output
        /// table.
        /// </summary>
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
