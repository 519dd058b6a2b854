/*
 * Looks up the text of an error message by its numeric code. Each lookup first searches an
 * application-specific table when SymbolAplikacji is set, and otherwise, or when that finds
 * nothing, searches the template table. The table index is built lazily on the first lookup.
 * Pobierz and PobierzKrotki return the KOMUNIKAT column, while PobierzPelny returns OPIS.
 */
using System;

using SYVAFEN.LOGOWANIE;
using SYVAFEN.USTAWIENIA;

namespace SYVAFEN.KOMUNIKATYBLEDOW
{
    public class KomunikatBledu
    {
        private LOG m_log = new LOG();
        TABLEINDEX.DataTableIndexes m_KomunikatyBledow;

        /// <summary>
        /// An empty symbol skips the dedicated table. A null value would throw in PobierzWiersz,
        /// which reads its Length.
        /// </summary>
        private string m_SymbolAplikacji = "";
        public string SymbolAplikacji
        {
            get
            {
                return m_SymbolAplikacji;
            }
            set
            {
                m_SymbolAplikacji = value;
            }
        }

        /// <summary>
        /// Runs on every lookup, so the index is built from Ustawienia.DANE at the first call
        /// rather than in the constructor.
        /// </summary>
        private void Inicjalizacja()
        {
            if (m_KomunikatyBledow == null)
            {
                if (m_KomunikatyBledow == null)
                {
                    m_KomunikatyBledow = new TABLEINDEX.DataTableIndexes(Ustawienia.DANE);
                }
            }
        }

        public string Pobierz(Int32 i_kod)
        {
            return PobierzKrotki(i_kod);
        }

        /// <summary>
        /// For example, with code 17 and symbol "ABC", it matches KODBLEDU "17" and KOD_APLIKACJI
        /// "ABC". If no row matches, it retries with KODBLEDU "17" alone in the template table.
        /// </summary>
        private System.Data.DataRow PobierzWiersz(Int32 i_kod)
        {
            Inicjalizacja();

            System.Data.DataRow[] rows = null;
            System.Data.DataRow[] rowsSym = null;

            if (SymbolAplikacji.Length > 0)
            {
                rows = m_KomunikatyBledow.PrzeszukajTablice(TABLEINDEX.SLU.enNazwaSlownika.WER_BLEDY_TABLICA_DEDYKOWANA,
                    new string[] { "KODBLEDU", "KOD_APLIKACJI" },
                    new string[] { i_kod.ToString(), SymbolAplikacji });

                if (rows != null)
                {
                    if (rows.Length > 0)
                        rowsSym = rows;
                }

            }

            if (rowsSym == null)
                rowsSym = m_KomunikatyBledow.PrzeszukajTablice(TABLEINDEX.SLU.enNazwaSlownika.WER_BLEDY_TABLICA_WZORCOWA,
                    "KODBLEDU", i_kod.ToString());

            // A null result and an empty array both mean the code is unknown, and both throw.
            if (rowsSym == null)
                throw new System.Exception("Nie znaleziono opisu b\u0142\u0119du: " + i_kod);

            if (rowsSym.Length == 0)
                throw new System.Exception("Nie znaleziono opisu b\u0142\u0119du: " + i_kod);

            // When several rows match, only the first is used.
            return rowsSym[0];
        }

        public string PobierzKrotki(Int32 i_kod)
        {
            System.Data.DataRow wiersz = PobierzWiersz(i_kod);
            // A DBNull value becomes an empty string here.
            string str = wiersz["KOMUNIKAT"].ToString();
            return str;
        }

        public string PobierzPelny(Int32 i_kod)
        {
            System.Data.DataRow wiersz = PobierzWiersz(i_kod);
            string str = wiersz["OPIS"].ToString();
            return str;
        }
    }
}
