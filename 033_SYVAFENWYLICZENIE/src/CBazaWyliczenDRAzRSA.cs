/*
 * Transfers a benefit amount from one RSA report block row onto DRA document totals. The
 * constructor binds the DRA document row and the block. InicjujBlokRSA then pulls the insurance
 * title code, the benefit code and the date range out of the block. PrzeniesKwotyRSAnaDRA runs the
 * same mapping checks for benefit types 1, 2 and 3 and adds the block's III_B_6 amount to
 * DRA_V_01, DRA_V_03 or DRA_V_04 respectively. Calling InicjujBlokRSA with another block lets one
 * instance handle several blocks: this class adds to the DRA_V_ totals without resetting them,
 * while m_wyniki is cleared for each block.
 */
using System;
using System.Data;
namespace SYVAFEN.WYLICZENIE
{
    public class CBazaWyliczenDRAzRSA : CDokDRA
    {

        private System.Data.DataRow pDokumentDRA;
        private System.Data.DataRow sp_RapBlw;

        public decimal GetProcSklChorob;

        private string sp_DRA_III_02;
        private long DRA_III_02;

        private string KodTytUbezp;
        private DateTime DataOd;
        private DateTime DataDo;
        private string KodSwiadczenia;

        private string s_IdRap = "";

        protected CBazaWyliczenDRAzRSA()
            : base()
        {
        }


        ~CBazaWyliczenDRAzRSA()
        {
        }

        public CBazaWyliczenDRAzRSA(ref System.Data.DataRow pInDokumentDRA, System.Data.DataRow pInBlok)
            : base(pInDokumentDRA)
        {

            OKRESROZL = OKRESROZL;
            pDokumentDRA = pInDokumentDRA;
            sp_RapBlw = pInBlok;
            InicjujBlokRSA(sp_RapBlw);
            m_wyniki.Clear();
        }

        /// <summary>
        /// A null row leaves the previous block's code and dates in place, and only m_wyniki is
        /// cleared. The method always returns true.
        /// </summary>
        public bool InicjujBlokRSA(DataRow BlokRSA)
        {
            if (BlokRSA != null)
            {
                sp_RapBlw = BlokRSA;

                // The first part is left-padded to four characters only when it has exactly three,
                // so the parts "110", "0" and "0" become "011000", the six-character code
                // PrzeniesKwotyRSAnaDRA requires.
                string k = sp_RapBlw["III_B_1_1"].ToString();
                if (k.Length == 3)
                    k = '0' + k;

                string p = sp_RapBlw["III_B_1_2"].ToString();
                string r = sp_RapBlw["III_B_1_3"].ToString();

                KodTytUbezp = k + p + r;
                KodSwiadczenia = sp_RapBlw["III_B_2"].ToString();

                DataOd = new DateTime();
                DataDo = new DateTime();
                // On an empty or unparsable value, TryParse sets the date to DateTime.MinValue
                // instead of failing.
                DateTime.TryParse(sp_RapBlw["III_B_3"].ToString(), out DataOd);
                DateTime.TryParse(sp_RapBlw["III_B_4"].ToString(), out DataDo);
            }


            m_wyniki.Clear();
            return true;
        }

        public int PrzeniesKwotyRSAnaDRA()
        {
            // A code of any other length skips the transfer and leaves m_wyniki empty for this
            // block.
            if (KodTytUbezp.Length != 6)
                return 0;
            // An empty benefit code fails all three checks. The three blocks differ only in the
            // type number passed to bw_OdowiedniTypSwiadczenia and the total they add to; each
            // checks against the accounting period in OKRESROZL.
            if ((sp_RapBlw["III_B_2"].ToString() != "")
                && bw_MapujKodData(KodTytUbezp, KodSwiadczenia, DataOd, DataDo)
                && bw_OdowiedniTypSwiadczenia(KodSwiadczenia, 1, OKRESROZL)
                && bw_TypZaleznosciKoduSwDlaOkresu(KodTytUbezp, KodSwiadczenia, OKRESROZL, OKRESROZL))
            {
                decimal k;
                k = 0;
                // An unparsable amount parses to 0, so the total is unchanged.
                decimal.TryParse(sp_RapBlw["III_B_6"].ToString(), out k);
                DRA_V_01 += k;
            }
            else
            { DRA_V_01 = DRA_V_01; }

            if ((sp_RapBlw["III_B_2"].ToString() != "")
                && bw_MapujKodData(KodTytUbezp, KodSwiadczenia, DataOd, DataDo)
                && bw_OdowiedniTypSwiadczenia(KodSwiadczenia, 2, OKRESROZL)
                && bw_TypZaleznosciKoduSwDlaOkresu(KodTytUbezp, KodSwiadczenia, OKRESROZL, OKRESROZL))
            {
                decimal k;
                k = 0;
                decimal.TryParse(sp_RapBlw["III_B_6"].ToString(), out k);
                DRA_V_03 += k;
            }
            else
            { DRA_V_03 = DRA_V_03; }


            if ((sp_RapBlw["III_B_2"].ToString() != "")
                && bw_MapujKodData(KodTytUbezp, KodSwiadczenia, DataOd, DataDo)
                && bw_OdowiedniTypSwiadczenia(KodSwiadczenia, 3, OKRESROZL)
                && bw_TypZaleznosciKoduSwDlaOkresu(KodTytUbezp, KodSwiadczenia, OKRESROZL, OKRESROZL))
            {
                decimal k;
                k = 0;
                decimal.TryParse(sp_RapBlw["III_B_6"].ToString(), out k);
                DRA_V_04 += k;
            }
            else
            { DRA_V_04 = DRA_V_04; }

            sp_DRA_V_01 = DRA_V_01;
            sp_DRA_V_03 = DRA_V_03;
            sp_DRA_V_04 = DRA_V_04;

            // Keys V_1, V_3 and V_4 carry the running totals, not just this block's share.
            m_wyniki.Add("V_1", sp_DRA_V_01);
            m_wyniki.Add("V_3", sp_DRA_V_03);
            m_wyniki.Add("V_4", sp_DRA_V_04);


            return 0;
        }

        private void OdtworzKwotyZRaportow()
        {

        }


    }
}
