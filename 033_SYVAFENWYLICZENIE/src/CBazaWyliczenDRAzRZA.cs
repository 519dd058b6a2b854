/*
 * Takes the solidarity levy amounts of one RZA report block and adds them to the DRA section VII
 * totals inherited from CDokDRA, in the same order of steps as CBazaWyliczenDRAzRCA.
 * InicjujBlokRZA, which the constructor also runs, parses the row into CBlokIIIRZA, builds the
 * six-character title code and clears m_wyniki. PrzeniesKwotyRZAnaDRA then adds B_03, B_05, B_06
 * and B_04 to DRA_VII_01 to DRA_VII_04 and adds to DRA_VII_06 when a slU_TytUb dictionary row
 * matches. It stores the five totals in m_wyniki.
 */
using System.Collections.Generic;
using System.Data;
using SYVAFEN.WYLICZENIE;

using SYVAFEN.NARZEDZIA;
using SlownikiXml_ns;


namespace SYVAFEN.WYLICZENIE
{
	public class CBazaWyliczenDRAzRZA : CDokDRA
	{
		
		private DataRow pDokumentDRA;
		private DataRow sp_RapBlw;
		/// <summary>
		/// Built from the first non-null row and reused through Row2RZA after that.
		/// </summary>
		private CBlokIIIRZA sp_blokIIIRZA;
		private string sp_DRA_III_02;
		private long DRA_III_02;
        /// <summary>
        /// Stays null until InicjujBlokRZA gets a non-null row, so PrzeniesKwotyRZAnaDRA must come
        /// after such an initialisation.
        /// </summary>
        private string KodTytUbezp;
        private string s_IdRap;

        protected CBazaWyliczenDRAzRZA() { }

        public CBazaWyliczenDRAzRZA(ref DataRow pInDokumentDRA, DataRow pInBlok)
            : base(pInDokumentDRA)
        {
            OKRESROZL = OKRESROZL;
            pDokumentDRA = pInDokumentDRA;
            sp_RapBlw = pInBlok;
            InicjujBlokRZA(sp_RapBlw);
            m_wyniki.Clear();
        }
        
        /// <summary>
        /// A null row leaves the block and the code unchanged; m_wyniki is still cleared and true
        /// is returned regardless.
        /// </summary>
        public bool InicjujBlokRZA(DataRow BlokRZA)
        {
            if (BlokRZA != null)
            {
                sp_RapBlw = BlokRZA;
                if (sp_blokIIIRZA != null)
                {
                    sp_blokIIIRZA.Row2RZA(BlokRZA);
                }
                else
                {
                    sp_blokIIIRZA = new CBlokIIIRZA(BlokRZA);
                }

                // pobranie kodu tytułu ubezpieczenia z BlokRZA
                string S1 = sp_RapBlw["III_B_1_1"].ToString();
                string S2 = sp_RapBlw["III_B_1_2"].ToString();
                string S3 = sp_RapBlw["III_B_1_3"].ToString();
                // kody tytułów ubezpieczeń jednozłotówkowych mają "zero" przed pierwszym znakiem
                if (S1.Length == 3)
                    S1 = "0" + S1;

                // Example: a 3-character S1 padded to 4 characters, plus one-character S2 and S3,
                // gives the 6 characters PrzeniesKwotyRZAnaDRA needs.
                KodTytUbezp = S1 + S2 + S3;
            }
            m_wyniki.Clear();
            return true;
        }
        
        /*******************************************************
         * Procedura przeniesienia kwot RZA do bazy DRA.
         * Po przeniesieniu wyników są dodawane do 
         * DictionarySum (HashTable offsetowa instancji CDokDRA
         * *****************************************************/
        public int PrzeniesKwotyRZAnaDRA()
        {
            // jeżeli nie udało się zdekodować kodu tytułu ubezpieczenia, to nie ma sensu kontynuować,
            // ponieważ nie będzie wiadomo, do którego wiersza Bloku IV przepisać wartości 
            if (this.KodTytUbezp.Length != 6)
            {
                // This returns the same value as success, so a skipped block cannot be told apart
                // from a transferred one by the return value.
                return 0;
            }

            // pp 1,2,4 -  Składki daniny solidarnościowej. Wg kodu & data
            DRA_VII_01 = DRA_VII_01 + sp_blokIIIRZA.B_03;
            DRA_VII_02 = DRA_VII_02 + sp_blokIIIRZA.B_05;
            DRA_VII_03 = DRA_VII_03 + sp_blokIIIRZA.B_06;
            DRA_VII_04 = DRA_VII_04 + sp_blokIIIRZA.B_04; // Składki za poprzednie minione okresy rozliczeniowe

            sp_DRA_VII_01 = DRA_VII_01;
            sp_DRA_VII_02 = DRA_VII_02;
            sp_DRA_VII_03 = DRA_VII_03;
            sp_DRA_VII_04 = DRA_VII_04;

            // VII_6 - Suma kodów tytułów ubezpieczenia, których dotyczą kody (kwoty) w poz. 1,2,4 & 5

            List<cWarunek> lista = new List<cWarunek>();
            // The conditions match the first four code characters, a flag chosen by
            // NR_IDENTYFIKATORA (90 to 99 inclusive gives "Z", anything else "T"), and OKRESROZL
            // as yyyy-MM-dd against STU_OKRES_OD and STU_OKRES_DO.
            cWarunek warunku1 = new cWarunek("", eOperator.rowny, "");
            warunku1.m_sNazwaPola = "STU_KOD_TYT_UBEZP";
            warunku1.m_eOperator = eOperator.rowny;
            if (this.KodTytUbezp.Length >= 4)
                warunku1.m_oWartosc = this.KodTytUbezp.Substring(0, 4);
            else
                warunku1.m_oWartosc = "    ";
            lista.Add(warunku1);
            
            cWarunek warunku2 = new cWarunek("", eOperator.rowny, "");
            warunku2.m_sNazwaPola = "STU_CZYWYNPLZDR";
            warunku2.m_eOperator = eOperator.rowny;
            if ((this.NR_IDENTYFIKATORA >= 90) && (this.NR_IDENTYFIKATORA <= 99))
                warunku2.m_oWartosc = "Z";
            else
                warunku2.m_oWartosc = "T";
            
            lista.Add(warunku2);
            cWarunek warunku3 = new cWarunek("", eOperator.mniejszy_rowny, "");
            warunku3.m_sNazwaPola = "STU_OKRES_OD";
            warunku3.m_eOperator = eOperator.mniejszy_rowny;
            warunku3.m_oWartosc = this.OKRESROZL.ToString("yyyy-MM-dd");
            lista.Add(warunku3);
            cWarunek warunku4 = new cWarunek("", eOperator.mniejszy_rowny, "");
            warunku4.m_sNazwaPola = "STU_OKRES_DO";
            warunku4.m_eOperator = eOperator.wiekszy_rowny_data;
            warunku4.m_oWartosc = this.OKRESROZL.ToString("yyyy-MM-dd");
            lista.Add(warunku4);

            System.Xml.XmlNode row = SlownikiXml.DajWierszW("slU_TytUb", lista);

            if (row != null)
            {
                // B_03, B_05 and B_04 count toward VII_06, and only when a title dictionary row
                // matches the code prefix, flag and date.
                DRA_VII_06 = DRA_VII_06 + sp_blokIIIRZA.B_03 + sp_blokIIIRZA.B_05 + sp_blokIIIRZA.B_04;
            }
            else
            {
                DRA_VII_06 = DRA_VII_06 + 0;
            }

            sp_DRA_VII_06 = DRA_VII_06;

            // Only section VII keys are stored here, and the values are the running totals rather
            // than this block's amounts alone.
            m_wyniki.Add("VII_1", sp_DRA_VII_01);
            m_wyniki.Add("VII_2", sp_DRA_VII_02);
            m_wyniki.Add("VII_3", sp_DRA_VII_03);
            m_wyniki.Add("VII_4", sp_DRA_VII_04);
            m_wyniki.Add("VII_6", sp_DRA_VII_06);
            
            return 0;
        }

        /// <summary>
        /// Restores B_02 to B_06 of the parsed block from their old_ copies.
        /// </summary>
        private void OdtworzKwotyZRaportow()
        {
            sp_blokIIIRZA.B_02 = sp_blokIIIRZA.old_B_02;
            sp_blokIIIRZA.B_03 = sp_blokIIIRZA.old_B_03;
            sp_blokIIIRZA.B_04 = sp_blokIIIRZA.old_B_04;
            sp_blokIIIRZA.B_05 = sp_blokIIIRZA.old_B_05;
            sp_blokIIIRZA.B_06 = sp_blokIIIRZA.old_B_06;
        }
    }
}
