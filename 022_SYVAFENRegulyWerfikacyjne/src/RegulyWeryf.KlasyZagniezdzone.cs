/*
 * Private helper types for the verification rules: OdDo reads and writes a from/to date pair,
 * KodTytulu holds a code with its from and to dates as unparsed strings, and DGdane holds month
 * counts with a start month and year and, optionally, an end month and year. None of them checks
 * its values.
 */
using System;

namespace SYVAFEN.Reguly_Werfikacyjne
    {
    public partial class RegulyWeryf : IRegulyWeryf
        {
        #region Zmienne

        //  Struktura do przenoszenia datyViewOd i datyViewDo
        private partial class OdDo
            {
            /// <summary>
            /// DateTime is a struct, so the caller gets a copy and changing it leaves DataDo as it
            /// was.
            /// </summary>
            public DateTime GetDataDo()
                {
                return DataDo;
                }

            public void SetDataOd(DateTime Od)
                {
                DataOd = Od;
                }

            public void SetDataDo(DateTime Do)
                {
                DataDo = Do;
                }
            }

        private class KodTytulu
            {
            public string kodTytulu;
            public string dataOd;
            public string dataDo;

            /// <summary>
            /// The date strings are stored exactly as passed and are not parsed or checked.
            /// </summary>
            public KodTytulu(string _kodTytulu, string _dataOd, string _dataDo)
                {
                kodTytulu = _kodTytulu;
                dataOd = _dataOd;
                dataDo = _dataDo;
                }
            }

        private class DGdane
            {
            public int liczba_miesięcy_DG;
            public int liczba_miesiecy_MDG;
            public int miesiac;
            public int rok;
            public int miesiac_do;
            public int rok_do;

            /// <summary>
            /// miesiac_do and rok_do keep their default of 0, so 0 there means no end month was
            /// given.
            /// </summary>
            public DGdane(int _liczba_miesięcy_DG, int _miesiac, int _rok)
                {
                liczba_miesięcy_DG = _liczba_miesięcy_DG;
                miesiac = _miesiac;
                rok = _rok;
                }

            /// <summary>
            /// Neither constructor sets liczba_miesiecy_MDG, so it stays 0 until it is assigned
            /// directly.
            /// </summary>
            public DGdane(int _liczba_miesięcy_DG, int _miesiac, int _rok, int _miesiac_do, int _rok_do)
                {
                liczba_miesięcy_DG = _liczba_miesięcy_DG;
                miesiac = _miesiac;
                rok = _rok;
                miesiac_do = _miesiac_do;
                rok_do = _rok_do;
                }

            }

        #endregion
        }
    }
