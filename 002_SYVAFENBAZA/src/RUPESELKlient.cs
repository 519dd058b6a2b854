// Client of the PESEL register check, written from its caller (LadujDataSet.IdentyfikujUbezpieczonych):
// it sends the insured persons' PESEL numbers to the PUBWEB service (052, WeryfikacjaRejPESEL) and
// turns an unconfirmed number into an error code for the load.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using NUSZKlient_COM.PUBWEB_Ref;
using SYVAFEN.NARZEDZIA;

namespace SYVAFEN.RUPESELKlient
{
    public class RUPESELKlient
    {
        /// <summary>
        /// Kod błędu zgłaszany, gdy rejestr PESEL nie potwierdził numeru ubezpieczonego.
        /// </summary>
        public const int KodBleduNiepotwierdzonyPESEL = 69004614;

        /// <summary>
        /// Wiersz parametrów sterujących bieżącego ładowania (ustawia go LadujDataSet).
        /// </summary>
        public DataRow m_RowPARAM_WRF;

        /// <summary>
        /// Confirms the PESEL numbers of the insured rows (identifier type "P" in the column
        /// ending with A_3, number in the one ending with A_4). Returns 0 when every number is
        /// confirmed or there is none, otherwise the service's nonzero result or
        /// KodBleduNiepotwierdzonyPESEL.
        /// </summary>
        public int PotwierdzPESEL(DataRow[] i_wierszeUbezpieczonych, DataRow[] i_wierszePlatnikow)
        {
            List<KolekcjaPESEL> wKolekcje = new List<KolekcjaPESEL>();
            foreach (DataRow wWiersz in i_wierszeUbezpieczonych)
            {
                foreach (DataColumn wKolumna in wWiersz.Table.Columns)
                {
                    if (!wKolumna.ColumnName.EndsWith("A_3") || wWiersz[wKolumna].ToString() != "P")
                        continue;
                    string wPrefiks = wKolumna.ColumnName.Substring(0, wKolumna.ColumnName.Length - 1);
                    KolekcjaPESEL wPesel = new KolekcjaPESEL();
                    wPesel.PESEL = wWiersz[wPrefiks + "4"].ToString();
                    wPesel.Nazwisko = wWiersz.Table.Columns.Contains(wPrefiks + "1") ? wWiersz[wPrefiks + "1"].ToString() : "";
                    wPesel.Imie = wWiersz.Table.Columns.Contains(wPrefiks + "2") ? wWiersz[wPrefiks + "2"].ToString() : "";
                    wKolekcje.Add(wPesel);
                }
            }
            if (wKolekcje.Count == 0)
                return 0;

            FileVersionInfo wWersja = Narzedzia.WersjaProduktu("WRF");
            long[] wStatusy = null;
            int wWynik;
            using (PUBWEB wUsluga = new PUBWEB())
            {
                wWynik = wUsluga.WeryfikacjaRejPESEL(wWersja.CompanyName, wWersja.ProductName, wWersja.ProductVersion, wKolekcje.ToArray(), ref wStatusy);
            }
            if (wWynik != 0)
                return wWynik;
            if (wStatusy != null)
            {
                foreach (long wStatus in wStatusy)
                {
                    if (wStatus != 0)
                        return KodBleduNiepotwierdzonyPESEL;
                }
            }
            return 0;
        }
    }
}
