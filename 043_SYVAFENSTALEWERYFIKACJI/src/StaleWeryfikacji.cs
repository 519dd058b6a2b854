using System;
using System.Collections.Generic;

namespace SYVAFEN.STALEWERYFIKACJI
{
    /// <summary>
    /// Static helpers that translate between error classes and verification statuses using a
    /// dictionary table loaded once per process.
    /// </summary>
    public class StaleWeryfikacji
    {
        /// <summary>
        /// Keyed by the class symbol; the first character of a symbol is expected to match a char
        /// value of enStatusWeryfikacji. Also serves as the lock object for loading.
        /// </summary>
        private static Dictionary<string, int> m_KlasyString = new Dictionary<string,int>();
        /// <summary>
        /// Reverse map of m_KlasyString (number to symbol), filled in the same loop so the two
        /// always hold the same rows.
        /// </summary>
        private static Dictionary<int, string> m_KlasyInt = new Dictionary<int, string>();
        /// <summary>
        /// Set once both maps are fully loaded; read outside the lock.
        /// </summary>
        private static volatile bool m_Wczytane = false;

        /////////
        // Wczytuje słownik klas błędów (symbol <-> numer)
        private static void Init()
        {
            // pobranie klas błędów
            if (!m_Wczytane)
            {
                // Double-checked load: the outer test avoids locking once filled, the inner one
                // keeps a second thread that waited on the lock from loading the rows again.
                lock (m_KlasyString)
                {
                    if (m_KlasyString.Count == 0)
                    {
                        // Dictionary rows come from TabeleSlownikow; a failure there propagates
                        // out of whichever public method called Init first.
                        SYVAFEN.TABLEINDEX.TabeleSlownikow slo = new SYVAFEN.TABLEINDEX.TabeleSlownikow(null);
                        System.Data.DataTable dt = slo.PobierzSlownik(TABLEINDEX.SLU.enNazwaSlownika.StatusBledu);
                        foreach (System.Data.DataRow dr in dt.Rows)
                        {
                            // Dictionary.Add throws on a repeated SYMBOL or NUMER, and int.Parse
                            // throws when NUMER is not an integer, so the table must hold unique
                            // symbols and numbers.
                            m_KlasyString.Add(dr["SYMBOL"].ToString(), int.Parse(dr["NUMER"].ToString()));
                            m_KlasyInt.Add(int.Parse(dr["NUMER"].ToString()), dr["SYMBOL"].ToString());
                        }
                    }
                    m_Wczytane = true;
                }
            }
        }
        ////////
        // STATUS WERYFIKACJI
        // na podstawie klasy błędu zwracamy status 
        public static enStatusWeryfikacji StatusWeryfikacji(int iklasaBledu)
        {
            // Unknown classes, including 0 when the table has no row for it, map to POPRAWNY.
            Init();
            string dane;
            // The status is the first character of the symbol, e.g. a symbol starting with 'R'
            // gives OSTRZEZENIE because that member's value is 'R'.
            if (m_KlasyInt.TryGetValue(iklasaBledu, out dane))
                return (enStatusWeryfikacji)dane[0];
            else
                return enStatusWeryfikacji.POPRAWNY;
        }
        // na podstawie statusu weryfikacji zwraca klase błędu
        public static int KlasaBledu(enStatusWeryfikacji iStatusWeryfikacji)
        {
            // Statuses with no symbol in the table map to class 0.
            Init();
            int ret;
            // The enum value is a char code, so it is turned back into a one-character string to
            // match the SYMBOL key.
            if (m_KlasyString.TryGetValue(((char)iStatusWeryfikacji).ToString(), out ret))
                return ret;
            else
                return 0;
        }




        /// <summary>
        /// Zwraca gorszy z podanych staus włącznie z identyfikacji
        /// </summary>
        public static enStatusWeryfikacji GorszyStatusWeryfikacji(
                enStatusWeryfikacji iStatusWeryfikacji1, enStatusWeryfikacji iStatusWeryfikacji2)
        {
            // Statuses go through their class numbers because the class ordering defines which is
            // worse, not the char values of the enum.
            int kb1 = StaleWeryfikacji.KlasaBledu(iStatusWeryfikacji1);
            int kb2 = StaleWeryfikacji.KlasaBledu(iStatusWeryfikacji2);
            int kbg = StaleWeryfikacji.GorszaKlasaBledu(kb1, kb2);
            return StaleWeryfikacji.StatusWeryfikacji(kbg);
        }
        // Zwraca gorszą z klas błędów - klasa "0" jest najlepsza,
        // z pozostałych klas za gorszą uznawana jest niższa wartość.
        public static int GorszaKlasaBledu(int iKlasaBledu1, int iKlasaBledu2)
        {
            // Class 0 means no error and loses to anything; otherwise the lower number wins.
            // Example: (0, 4) gives 4, (2, 9) gives 2, (0, 0) gives 0.
            int iRetStat = 0;
            if (iKlasaBledu1 == 0)
                return iKlasaBledu2;
            if (iKlasaBledu2 == 0)
                return iKlasaBledu1;
            iRetStat = (iKlasaBledu1 < iKlasaBledu2) ? iKlasaBledu1 : iKlasaBledu2;
            return iRetStat;
        }
        /// <summary>
        /// Zwraca gorszy z podanych statusów kontroli
        /// </summary>
        public static enStatusKontroli GorszyStatusKontroli(enStatusKontroli iStatus1, enStatusKontroli iStatus2)
        {
            // Compares the underlying char codes: 'W' (87) > 'K' (75) > '0' (48), so Wyjasnienie
            // beats DoKontroli, which beats BezKontroli.
            return (iStatus1 > iStatus2) ? iStatus1 : iStatus2;
        }

        ///////
        // STATUS KONTROLI
        // na podstawie statusu weryfikacji zwraca status kontroli
        public static enStatusKontroli StatusKontroli(enStatusWeryfikacji iStatusWeryfikacji)
        {
            // Only POWAZNY and OSTRZEZENIE lead to review; every other status, including
            // KRYTYCZNY, gives BezKontroli.
            switch (iStatusWeryfikacji)
            {
                case enStatusWeryfikacji.POWAZNY: return enStatusKontroli.Wyjasnienie;
                case enStatusWeryfikacji.OSTRZEZENIE: return enStatusKontroli.DoKontroli;
                default : return enStatusKontroli.BezKontroli;
            }
        }
        ///////
        // Typ Dokumentu
        public static enTypDokumentuA1 DajTypDokumentu(string i_NazwaTablicy)
        {
        // sprawdzamy czy przypadkiem nazwa tablicy nie jest podana z dodatkową notację
            string TypA1 = i_NazwaTablicy.Replace("ZUS","");
            // Strips every "ZUS" and then anything from the first underscore on, e.g. "ZUSDRA_2"
            // becomes "DRA". A name starting with "_" is not split because the index must be above
            // 0.
            if (TypA1.IndexOf("_") > 0)
            {
                string [] tmp;
                tmp = TypA1.Split('_');
                TypA1 = tmp[0];
            }
            // Enum.Parse is case-sensitive and throws ArgumentException when the remaining text is
            // not a member name, and a null table name throws before this.
            enTypDokumentuA1 ret = (enTypDokumentuA1)System.Enum.Parse(typeof(enTypDokumentuA1), TypA1);
            return ret;
        }
    }
}
