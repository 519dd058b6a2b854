/*
 * Takes the amounts of one RCA report block, which is a DataRow read through CBlokIIIRCA, and adds
 * them into DRA totals inherited from CDokDRA. The constructor, or a later call to InicjujBlokRCA,
 * loads the row, builds the six-character insurance title code and clears m_wyniki.
 * PrzeniesKwotyRCAnaDRA then adds the block's B amounts to the DRA_IV totals, the III_D fields to
 * DRA_V_04 and the C amounts to the DRA_VII totals, and stores the totals in m_wyniki. In this
 * file the DRA totals are only ever added to, so running several blocks through one instance
 * (InicjujBlokRCA, then PrzeniesKwotyRCAnaDRA, for each block) sums them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SYVAFEN.WYLICZENIE;

using SYVAFEN.NARZEDZIA;
using SlownikiXml_ns;


namespace SYVAFEN.WYLICZENIE
{
	/// <summary>
	/// Holds one RCA block row, its parsed CBlokIIIRCA view and the decoded title code; every total
	/// it changes belongs to the CDokDRA base.
	/// </summary>
	public class CBazaWyliczenDRAzRCA : CDokDRA
	{
		
		private DataRow pDokumentDRA;
		private DataRow sp_RapBlw;
		/// <summary>
		/// Created on the first initialisation with a non-null row and then reused: later rows are
		/// loaded into the same object through Row2RCA.
		/// </summary>
		private CBlokIIIRCA sp_blokIIIRCA;
		private string sp_DRA_III_02;
		private long DRA_III_02;
        /// <summary>
        /// Stays null until InicjujBlokRCA receives a non-null row; PrzeniesKwotyRCAnaDRA reads its
        /// Length first, so that call needs such an initialisation beforehand.
        /// </summary>
        private string KodTytuluUbezpieczenia;
        private int Numer;

		protected CBazaWyliczenDRAzRCA()
		{
		}

        /// <summary>
        /// Setting this only swaps the row reference: sp_blokIIIRCA and KodTytuluUbezpieczenia are
        /// not refreshed, so use InicjujBlokRCA when the amounts must follow the new row.
        /// </summary>
        public DataRow BlokRow
        {
            get
            {
                return sp_RapBlw;
            }
            set
            {
                sp_RapBlw = value;
            }
        }

        /// <summary>
        /// Replacing the parsed block here leaves sp_RapBlw and the title code unchanged, while
        /// PrzeniesKwotyRCAnaDRA takes the B and C amounts from this object and the III_D fields
        /// from sp_RapBlw.
        /// </summary>
        public CBlokIIIRCA BlokRCA
        {
            get
            {
                return sp_blokIIIRCA;
            }
            set
            {
                sp_blokIIIRCA = value;
            }
        }

        /// <summary>
        /// The base constructor receives the DRA document row; the block row is then parsed by
        /// InicjujBlokRCA, which also clears m_wyniki.
        /// </summary>
        public CBazaWyliczenDRAzRCA(ref DataRow pInDokumentDRA, DataRow pInBlok)
            : base(pInDokumentDRA)
        {
            OKRESROZL = OKRESROZL;
            pDokumentDRA = pInDokumentDRA;
            sp_RapBlw = pInBlok;
            InicjujBlokRCA(sp_RapBlw);
            m_wyniki.Clear();
        }

		/// <summary>
		/// A null row changes nothing except that m_wyniki is still cleared; the method returns
		/// true in every case.
		/// </summary>
		public bool InicjujBlokRCA(DataRow BlokRCA)
		{
			if (BlokRCA != null)
			{
				sp_RapBlw = BlokRCA;
                if (sp_blokIIIRCA != null)
                {
                    sp_blokIIIRCA.Row2RCA(BlokRCA);
                }
                else
                {
                    sp_blokIIIRCA = new CBlokIIIRCA(BlokRCA);
                }

                // pobranie kodu tytułu ubezpieczenia z BlokRCA
                string S1 = sp_RapBlw["III_B_1_1"].ToString();
                // kody tytułów ubezpieczeń jednozłotówkowych mają "zero" przed pierwszym znakiem
                if (S1.Length == 3)
                    S1 = "0" + S1;
                string S2 = sp_RapBlw["III_B_1_2"].ToString();
                string S3 = sp_RapBlw["III_B_1_3"].ToString();
                // Example: a 3-character S1 becomes 4 characters after padding, and with
                // one-character S2 and S3 the code has the 6 characters PrzeniesKwotyRCAnaDRA
                // requires; with any other lengths that method returns without adding anything.
                KodTytuluUbezpieczenia = S1 + S2 + S3;
			}
            // Clearing here means the next transfer fills m_wyniki from empty for the new block.
            m_wyniki.Clear();
			return true;
		}

        /*******************************************************
         * Procedura przeniesienia kwot RCA do bazy DRA.
         * Po przeniesieniu wyników są dodawane do 
         * DictionarySum (HashTable offsetowa instancji CDokDRA
         * *****************************************************/
        public int PrzeniesKwotyRCAnaDRA()
        {
            // jeżeli nie udało się zdekodować kodu tytułu ubezpieczenia, to nie ma sensu kontynuować,
            // ponieważ nie będzie wiadomo, do którego wiersza Bloku IV przepisać wartości 
            if (this.KodTytuluUbezpieczenia.Length != 6)
            {
                // The method returns 0 here and on success alike, so a skipped block cannot be
                // told apart from a transferred one by the return value.
                return 0;
            }

            // pp 4,5 -  Składka na ubezpieczenie emerytalne. Wg kodu & data
            DRA_IV_04 = DRA_IV_04 + sp_blokIIIRCA.B_07; 
            DRA_IV_05 = DRA_IV_05 + sp_blokIIIRCA.B_08; 


            // pp 7,8 -  Składka na ubezpieczenie rentowe. Wg kodu & data
            DRA_IV_22 = DRA_IV_22 + sp_blokIIIRCA.B_09; 
            DRA_IV_23 = DRA_IV_23 + sp_blokIIIRCA.B_10; 


            // pp 10,11 -  Składka na ubezpieczenie wypadkowe. Wg kodu & data
            DRA_IV_07 = DRA_IV_07 + sp_blokIIIRCA.B_11; 
            DRA_IV_08 = DRA_IV_08 + sp_blokIIIRCA.B_12; 


            // pp 13,14 -  Składka na ubezpieczenie chorobowe. Wg kodu & data
            DRA_IV_25 = DRA_IV_25 + sp_blokIIIRCA.B_13; 
            DRA_IV_26 = DRA_IV_26 + sp_blokIIIRCA.B_14; 


            // pp 16,17 -  Składka na ubezpieczenie zdrowotne. Wg kodu & data
            DRA_IV_10 = DRA_IV_10 + sp_blokIIIRCA.B_15; 
            DRA_IV_11 = DRA_IV_11 + sp_blokIIIRCA.B_16; 


            // pp 19,20 -  Składki składkowe na FP. Wg kodu & data
            DRA_IV_28 = DRA_IV_28 + sp_blokIIIRCA.B_17; 
            DRA_IV_29 = DRA_IV_29 + sp_blokIIIRCA.B_18; 


            // pp 22,23 -  Składka na Fundusz Gwarant. Wg kodu & data
            DRA_IV_13 = DRA_IV_13 + sp_blokIIIRCA.B_19; 
            DRA_IV_14 = DRA_IV_14 + sp_blokIIIRCA.B_20; 


            // pp 25,26 -  Składki na FEP. Wg kodu & data
            DRA_IV_31 = DRA_IV_31 + sp_blokIIIRCA.B_21; 
            DRA_IV_32 = DRA_IV_32 + sp_blokIIIRCA.B_22; 


            // pp 28,29 -  Składki na FGŚP. Wg kodu & data
            DRA_IV_16 = DRA_IV_16 + sp_blokIIIRCA.B_23; 
            DRA_IV_17 = DRA_IV_17 + sp_blokIIIRCA.B_24; 


            // pp 31,32 -  Składki na ubezpieczenie zdrowotne. Wg kodu & data
            DRA_IV_34 = DRA_IV_34 + sp_blokIIIRCA.B_25; 
            DRA_IV_35 = DRA_IV_35 + sp_blokIIIRCA.B_26; 

            // Suma składek opłaconych przez płatnika
            decimal D3;

            // Each III_D field counts toward DRA_V_04 only when it is non-empty and
            // bw_MapujKodData accepts the title code with the given code ("402", "403" or "401")
            // for the period OKRESROZL.
            if (sp_RapBlw["III_D_1"].ToString() != ""
                && bw_MapujKodData(KodTytuluUbezpieczenia, "402", OKRESROZL, OKRESROZL))
            {
                D3 = 0;
                // If the text does not parse, TryParse leaves D3 at 0, so a malformed amount adds
                // nothing.
                Decimal.TryParse(sp_RapBlw["III_D_1"].ToString(), out D3);
                DRA_V_04 = DRA_V_04 + D3;  // Suma składek płatnika
            }
            else
            {
                DRA_V_04 = DRA_V_04 + 0;   // Suma składek płatnika
            }

            if (sp_RapBlw["III_D_2"].ToString() != ""
                && bw_MapujKodData(KodTytuluUbezpieczenia, "403", OKRESROZL, OKRESROZL))
            {
                D3 = 0;
                Decimal.TryParse(sp_RapBlw["III_D_2"].ToString(), out D3); 
                DRA_V_04 = DRA_V_04 + D3;  // Suma składek płatnika
            }
            else
            {
                DRA_V_04 = DRA_V_04 + 0;   // Suma składek płatnika
            }

            if (sp_RapBlw["III_D_3"].ToString() != ""
                && bw_MapujKodData(KodTytuluUbezpieczenia, "401", OKRESROZL, OKRESROZL))
            {
                D3 = 0;
                Decimal.TryParse(sp_RapBlw["III_D_3"].ToString(), out D3); 
                DRA_V_04 = DRA_V_04 + D3;  // Suma składek płatnika
            }
            else
            {
                DRA_V_04 = DRA_V_04 + 0;   // Suma składek płatnika
            }


            // pp 1,2,4 -  Składki daniny solidarnościowej. Wg kodu & data
            DRA_VII_01 = DRA_VII_01 + sp_blokIIIRCA.C_02; 
            DRA_VII_02 = DRA_VII_02 + sp_blokIIIRCA.C_04; 
            DRA_VII_03 = DRA_VII_03 + sp_blokIIIRCA.C_05; 
            DRA_VII_04 = DRA_VII_04 + sp_blokIIIRCA.C_03; // Składki za poprzednie minione okresy rozliczeniowe

            // VII_6 - Suma kodów tytułów ubezpieczenia, których dotyczą kody (kwoty) w poz. 1,2,4 & 5
            List<cWarunek> lista = new List<cWarunek>();

            cWarunek warunku1 = new cWarunek("", eOperator.rowny, "");
            warunku1.m_sNazwaPola = "STU_KOD_TYT_UBEZP";
            warunku1.m_eOperator = eOperator.rowny;
            // Only the first four characters of the code are matched, which is the padded S1 part.
            warunku1.m_oWartosc = this.KodTytuluUbezpieczenia.Substring(0, 4);
            lista.Add(warunku1);

            cWarunek warunku2 = new cWarunek("", eOperator.rowny, "");
            warunku2.m_sNazwaPola = "STU_CZYWYNPLZDR";
            warunku2.m_eOperator = eOperator.rowny;
            // Example: NR_IDENTYFIKATORA 95 selects "Z", while 89 or 100 selects "T"; both bounds
            // are inclusive.
            if ((this.NR_IDENTYFIKATORA >= 90) && (this.NR_IDENTYFIKATORA <= 99))
                warunku2.m_oWartosc = "Z";
            else
                warunku2.m_oWartosc = "T";
            lista.Add(warunku2);

            cWarunek warunku3 = new cWarunek("", eOperator.mniejszy_rowny, "");
            warunku3.m_sNazwaPola = "STU_OKRES_OD";
            warunku3.m_eOperator = eOperator.mniejszy_rowny;
            // Both date conditions compare against OKRESROZL formatted as yyyy-MM-dd, so one
            // formatted value serves as the bound for STU_OKRES_OD and STU_OKRES_DO.
            warunku3.m_oWartosc = this.OKRESROZL.ToString("yyyy-MM-dd");
            lista.Add(warunku3);

            cWarunek warunku4 = new cWarunek("", eOperator.mniejszy_rowny, "");
            warunku4.m_sNazwaPola = "STU_OKRES_DO";
            // The operator given to the constructor is replaced here, so wiekszy_rowny_data is the
            // operator this condition carries for STU_OKRES_DO.
            warunku4.m_eOperator = eOperator.wiekszy_rowny_data;
            warunku4.m_oWartosc = this.OKRESROZL.ToString("yyyy-MM-dd");
            lista.Add(warunku4);

            System.Xml.XmlNode row = SlownikiXml.DajWierszW("slU_TytUb", lista);
            if (row != null)
            {
			    // C_02, C_04 and C_03 go into VII_06. C_05 is left out even though it
			    // is added to VII_03.
			    DRA_VII_06 = DRA_VII_06 + sp_blokIIIRCA.C_02 + sp_blokIIIRCA.C_04 + sp_blokIIIRCA.C_03;
            }
            else
            {
			    DRA_VII_06 = DRA_VII_06 + 0;
            }



            // The totals are copied into the sp_ fields, and those copies are what m_wyniki
            // receives.
            sp_DRA_IV_04 = DRA_IV_04;
            sp_DRA_IV_05 = DRA_IV_05;
            sp_DRA_IV_07 = DRA_IV_07;
            sp_DRA_IV_08 = DRA_IV_08;
            sp_DRA_IV_10 = DRA_IV_10;
            sp_DRA_IV_11 = DRA_IV_11;
            sp_DRA_IV_13 = DRA_IV_13;
            sp_DRA_IV_14 = DRA_IV_14;
            sp_DRA_IV_16 = DRA_IV_16;
            sp_DRA_IV_17 = DRA_IV_17;
            sp_DRA_IV_22 = DRA_IV_22;
            sp_DRA_IV_23 = DRA_IV_23;
            sp_DRA_IV_25 = DRA_IV_25;
            sp_DRA_IV_26 = DRA_IV_26;
            sp_DRA_IV_28 = DRA_IV_28;
            sp_DRA_IV_29 = DRA_IV_29;
            sp_DRA_IV_31 = DRA_IV_31;
            sp_DRA_IV_32 = DRA_IV_32;
            sp_DRA_IV_34 = DRA_IV_34;
            sp_DRA_IV_35 = DRA_IV_35;

            sp_DRA_V_04 = DRA_V_04;

            sp_DRA_VII_01 = DRA_VII_01;
            sp_DRA_VII_02 = DRA_VII_02;
            sp_DRA_VII_03 = DRA_VII_03;
            sp_DRA_VII_04 = DRA_VII_04;

            sp_DRA_VII_06 = DRA_VII_06;

            // Keys drop the leading zero of the item number, for example DRA_IV_04 is stored as
            // "IV_4". The values are the running totals, not this block's amounts alone.
            m_wyniki.Add("IV_4", sp_DRA_IV_04);
            m_wyniki.Add("IV_5", sp_DRA_IV_05);
            m_wyniki.Add("IV_7", sp_DRA_IV_07);
            m_wyniki.Add("IV_8", sp_DRA_IV_08);
            m_wyniki.Add("IV_10", sp_DRA_IV_10);
            m_wyniki.Add("IV_11", sp_DRA_IV_11);
            m_wyniki.Add("IV_13", sp_DRA_IV_13);
            m_wyniki.Add("IV_14", sp_DRA_IV_14);
            m_wyniki.Add("IV_16", sp_DRA_IV_16);
            m_wyniki.Add("IV_17", sp_DRA_IV_17);
            m_wyniki.Add("IV_22", sp_DRA_IV_22);
            m_wyniki.Add("IV_23", sp_DRA_IV_23);
            m_wyniki.Add("IV_25", sp_DRA_IV_25);
            m_wyniki.Add("IV_26", sp_DRA_IV_26);
            m_wyniki.Add("IV_28", sp_DRA_IV_28);
            m_wyniki.Add("IV_29", sp_DRA_IV_29);
            m_wyniki.Add("IV_31", sp_DRA_IV_31);
            m_wyniki.Add("IV_32", sp_DRA_IV_32);
            m_wyniki.Add("IV_34", sp_DRA_IV_34);
            m_wyniki.Add("IV_35", sp_DRA_IV_35);
            m_wyniki.Add("V_4", sp_DRA_V_04);
            m_wyniki.Add("VII_1", sp_DRA_VII_01);
            m_wyniki.Add("VII_2", sp_DRA_VII_02);
            m_wyniki.Add("VII_3", sp_DRA_VII_03);
            m_wyniki.Add("VII_4", sp_DRA_VII_04);
            m_wyniki.Add("VII_6", sp_DRA_VII_06);            
            return 0;
        }

		/// <summary>
		/// Copies each old_ value of the parsed block back over its current field. This covers B_04
		/// to B_26, B_29, C_01 to C_05 and D_01 to D_04.
		/// </summary>
		private void OdtworzKwotyZRaportow()
		{
			sp_blokIIIRCA.B_04 = sp_blokIIIRCA.old_B_04;
			sp_blokIIIRCA.B_05 = sp_blokIIIRCA.old_B_05;
			sp_blokIIIRCA.B_06 = sp_blokIIIRCA.old_B_06;
			sp_blokIIIRCA.B_07 = sp_blokIIIRCA.old_B_07;
			sp_blokIIIRCA.B_08 = sp_blokIIIRCA.old_B_08;
			sp_blokIIIRCA.B_09 = sp_blokIIIRCA.old_B_09;
			sp_blokIIIRCA.B_10 = sp_blokIIIRCA.old_B_10;
			sp_blokIIIRCA.B_11 = sp_blokIIIRCA.old_B_11;
			sp_blokIIIRCA.B_12 = sp_blokIIIRCA.old_B_12;
			sp_blokIIIRCA.B_13 = sp_blokIIIRCA.old_B_13;
			sp_blokIIIRCA.B_14 = sp_blokIIIRCA.old_B_14;
			sp_blokIIIRCA.B_15 = sp_blokIIIRCA.old_B_15;
			sp_blokIIIRCA.B_16 = sp_blokIIIRCA.old_B_16;
			sp_blokIIIRCA.B_17 = sp_blokIIIRCA.old_B_17;
			sp_blokIIIRCA.B_18 = sp_blokIIIRCA.old_B_18;
			sp_blokIIIRCA.B_19 = sp_blokIIIRCA.old_B_19;
			sp_blokIIIRCA.B_20 = sp_blokIIIRCA.old_B_20;
			sp_blokIIIRCA.B_21 = sp_blokIIIRCA.old_B_21;
			sp_blokIIIRCA.B_22 = sp_blokIIIRCA.old_B_22;
			sp_blokIIIRCA.B_23 = sp_blokIIIRCA.old_B_23;
			sp_blokIIIRCA.B_24 = sp_blokIIIRCA.old_B_24;
			sp_blokIIIRCA.B_25 = sp_blokIIIRCA.old_B_25;
			sp_blokIIIRCA.B_26 = sp_blokIIIRCA.old_B_26;
			sp_blokIIIRCA.C_01 = sp_blokIIIRCA.old_C_01;
			sp_blokIIIRCA.C_02 = sp_blokIIIRCA.old_C_02;
			sp_blokIIIRCA.C_03 = sp_blokIIIRCA.old_C_03;
			sp_blokIIIRCA.C_04 = sp_blokIIIRCA.old_C_04;
			sp_blokIIIRCA.D_01 = sp_blokIIIRCA.old_D_01;
			sp_blokIIIRCA.D_02 = sp_blokIIIRCA.old_D_02;
			sp_blokIIIRCA.D_03 = sp_blokIIIRCA.old_D_03;
			sp_blokIIIRCA.B_29 = sp_blokIIIRCA.old_B_29;
			sp_blokIIIRCA.C_05 = sp_blokIIIRCA.old_C_05;
			sp_blokIIIRCA.D_04 = sp_blokIIIRCA.old_D_04;
		}
	}
}
