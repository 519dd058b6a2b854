/*
 * Translates a document's field symbol into a field name for a product, using mapping tables read
 * from MapowaniePol.xml in the Ustawienia.DANE folder. The file is read once, on the first lookup.
 * Each of its tables gets two indexes, on DOKUMENT with POLESYMBOL and on DOKUMENT with A1. Both
 * are registered in a private DataTableIndexes, so searches by series name reuse them, and their
 * keys lack the "slu_" prefix, so a dictionary reload keeps them.
 */
using System.Data;
using System.IO;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.LOGOWANIE;

namespace SYVAFEN.TABLEINDEX
{
    public class MapowaniePol
    {
        private string plikMapowania = "MapowaniePol.xml";
        private DataSet m_dsMapowanie=null;
        private LOG m_log = new LOG();
        private DataTableIndexes m_Indeksy = new DataTableIndexes("");

        public MapowaniePol()
        {
           
        }

        /// <summary>
        /// If ReadXml throws, m_dsMapowanie stays null and the next lookup tries the file again.
        /// </summary>
        private void Inicjuj()
        {
            m_log.ZapiszWejscie();
            if (m_dsMapowanie == null)
            {
                DataSet dsMapowanie = new DataSet();
                string path = System.IO.Path.Combine(Ustawienia.DANE, plikMapowania);
                m_log.Zapisz("Wczytujemy plik mapowania ...");
                dsMapowanie.ReadXml(path);
                m_log.Zapisz("Wczytujemy plik mapowania ... OK.");
                m_dsMapowanie = dsMapowanie;
                foreach (DataTable tablica in m_dsMapowanie.Tables)
                {
                    DataTableIndex indeks = new DataTableIndex(new string[] { "DOKUMENT", "POLESYMBOL" }, tablica);
                    m_Indeksy.Add(indeks);

                    indeks = new DataTableIndex(new string[] { "DOKUMENT", "A1" }, tablica);
                    m_Indeksy.Add(indeks);
                }
                
            }
            m_log.ZapiszWyjscie();
        }

        /// <summary>
        /// Searches by POLESYMBOL first and, if nothing is found, by the product column itself. The
        /// result is that column's value in the first matching row, or null.
        /// </summary>
        public string NazwaPola(string i_NazwaDokumentu, string i_SymbolPola, string i_Produkt="A1", string i_Seria="SERIA6" )
        {
            DataRow[] row = DajWpisMapowania(i_NazwaDokumentu, i_SymbolPola, i_Seria, "POLESYMBOL" );
            if (row == null)
                row = DajWpisMapowania(i_NazwaDokumentu, i_SymbolPola, i_Seria, i_Produkt);
            if (row != null)
            {
                if (row.Length > 0)
                    return (row[0][i_Produkt].ToString());
            }
            return (null);
        }

        /// <summary>
        /// i_Seria is the mapping table name; the search values are the document name and the
        /// symbol, in that order.
        /// </summary>
        public DataRow[] DajWpisMapowania(string i_NazwaDokumentu, string i_SymbolPola, string i_Seria = "SERIA6", string i_NazwaPolaDoPrzeszukania = "POLESYMBOL")
        {
            Inicjuj();
            DataRow[] dataRow = m_Indeksy.PrzeszukajTablice(i_Seria, new string[] { "DOKUMENT", i_NazwaPolaDoPrzeszukania }, new string[] { i_NazwaDokumentu, i_SymbolPola });
            return (dataRow);
        }
    }
}
