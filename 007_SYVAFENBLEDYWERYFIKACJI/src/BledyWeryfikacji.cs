/*
 * Collects verification errors for documents and merges them into one overall verification status
 * and one control status, keeping each distinct error only once. BladWeryfikacji describes one
 * error by document, block, code, class and field position, and BladWeryfikacjiMiejsce holds a
 * similar position record. BledyWeryfikacji.Dodaj folds each new error's class into both running
 * statuses through StaleWeryfikacji. It then stores the error only if its key is new, so the list
 * keeps the order in which errors were first seen.
 */
using SYVAFEN.STALEWERYFIKACJI;
using System;
using System.Collections.Generic;

namespace SYVAFEN.BLEDYWERYFIKACJI
{
    public class BladWeryfikacjiMiejsce
    {
        public long IDDokumentu;
        public Int32 IDBloku;
        public Int32 TypDokumentu;
        public Int32 NrBloku;
        public Int32 NrPola;
        public Int32 NrSegmentu;

        public BladWeryfikacjiMiejsce(long i_IDDokumentu, Int32 i_IDBloku, Int32 i_TypDokumentu, Int32 i_NrBloku, Int32 i_NrPola, Int32 iNrSegmentu)
        {
            BladWeryfikacjiMiejsceInit(i_IDDokumentu, i_IDBloku, i_TypDokumentu, i_NrBloku, i_NrPola, iNrSegmentu);
        }

        /// <summary>
        /// Public so an existing instance can be refilled with a new position; the constructor also
        /// goes through it, so both paths set the same six fields.
        /// </summary>
        public void BladWeryfikacjiMiejsceInit(long i_IDDokumentu, Int32 i_IDBloku, Int32 i_TypDokumentu, Int32 i_NrBloku, Int32 i_NrPola, Int32 iNrSegmentu)
        {
            IDDokumentu = i_IDDokumentu;
            IDBloku = i_IDBloku;
            TypDokumentu = i_TypDokumentu;
            NrBloku = i_NrBloku;
            NrPola = i_NrPola;
            NrSegmentu = iNrSegmentu;
        }
    }

    public class BledyWeryfikacji
    {
        /// <summary>
        /// These are the starting values for an empty collection, and only Dodaj changes them.
        /// </summary>
        private enStatusKontroli m_StatusKontroli = enStatusKontroli.BezKontroli;
        private enStatusWeryfikacji m_StatusWeryfikacji = enStatusWeryfikacji.POPRAWNY;
        /// <summary>
        /// m_Bledy keeps insertion order and m_Bledy2 maps keys to the same objects; Dodaj adds to
        /// both together, so they always hold the same errors.
        /// </summary>
        private List<BladWeryfikacji> m_Bledy = new List<BladWeryfikacji>();
        private Dictionary<string, BladWeryfikacji> m_Bledy2 = new Dictionary<string, BladWeryfikacji>();

        public enStatusKontroli StatusKontroli { get { return m_StatusKontroli; } }
        public enStatusWeryfikacji StatusWeryfikacji { get { return m_StatusWeryfikacji; } }

        /// <summary>
        /// Returns the internal ordered list itself, not a copy, so adding to it directly skips
        /// both the key check and the status update.
        /// </summary>
        public List<BladWeryfikacji> Bledy
        {
            get
            {
                BladWeryfikacji[] bledy = new BladWeryfikacji[m_Bledy2.Values.Count];
                m_Bledy2.Values.CopyTo(bledy, 0);

                return m_Bledy;
            }
        }

        public void Dodaj(BladWeryfikacji i_nowyBlad)
        {
            // The statuses are updated before the duplicate check, so a repeated error still feeds
            // its class into both of them.
            m_StatusWeryfikacji = StaleWeryfikacji.GorszyStatusWeryfikacji(i_nowyBlad.Klasa, m_StatusWeryfikacji);
            var nStatusKontroli = StaleWeryfikacji.StatusKontroli(i_nowyBlad.Klasa);
            m_StatusKontroli = StaleWeryfikacji.GorszyStatusKontroli(nStatusKontroli, m_StatusKontroli);

            var klucz = Klucz(i_nowyBlad);
            // On a duplicate key the earlier error object is kept and the new one is dropped,
            // together with its GuidDok, IdMiejsca and locations.
            if (!m_Bledy2.ContainsKey(klucz))
            {
                m_Bledy2[klucz] = i_nowyBlad;
                m_Bledy.Add(i_nowyBlad);
            }
        }

        /// <summary>
        /// GuidDok, IdMiejsca and MiejscaBledow are not part of the key, so errors that differ only
        /// in those fields count as duplicates.
        /// </summary>
        private string Klucz(BladWeryfikacji i_blad)
        {
            // Klasa is formatted as its enum name. For example, block 3, document 10, class
            // ZWYKLY, code 5, block number 1, field 2, segment 0 gives "3_10_ZWYKLY_5_1_2_0".
            var sKlucz = $"{i_blad.IDBloku}_{i_blad.IDDokumentu}_{i_blad.Klasa}_{i_blad.Kod}_{i_blad.NrBloku}_{i_blad.NrPola}_{i_blad.NrSegmentu}";
            return sKlucz;
        }
    }

    public class BladWeryfikacji
    {
        /// <summary>
        /// The getter hands out this same list, so locations that callers add stay on this error.
        /// </summary>
        private List<BladWeryfikacjiMiejsce> m_MiejscaBledow = new List<BladWeryfikacjiMiejsce>();

        public List<BladWeryfikacjiMiejsce> MiejscaBledow { get { return m_MiejscaBledow; } }

        public Guid GuidDok;
        public long IdMiejsca;

        public long IDDokumentu;
        public Int32 IDBloku;

        public Int32 Kod;
        public enStatusWeryfikacji Klasa;

        public Int32 NrBloku;
        public Int32 NrPola;
        public Int32 NrSegmentu;

        private void PrzepiszDane(Guid iGuidDok, long i_IDDokumentu, Int32 i_IDBloku, Int32 i_Kod, enStatusWeryfikacji i_Klasa, Int32 i_NrBloku, Int32 i_NrPola, Int32 i_NrSegmentu, long i_IdMiejsca)
        {
            GuidDok = iGuidDok;
            IdMiejsca = i_IdMiejsca;
            IDDokumentu = i_IDDokumentu;
            IDBloku = i_IDBloku;
            Kod = i_Kod;
            Klasa = i_Klasa;
            NrBloku = i_NrBloku;
            NrPola = i_NrPola;
            NrSegmentu = i_NrSegmentu;
        }
        /// <summary>
        /// Takes the class as a number and converts it with StaleWeryfikacji.StatusWeryfikacji
        /// before storing it.
        /// </summary>
        public BladWeryfikacji(Guid iGuidDok, long i_IDDokumentu, Int32 i_IDBloku, Int32 i_Kod, Int32 i_Klasa, Int32 i_NrBloku, Int32 i_NrPola, Int32 i_NrSegmentu, long i_IdMiejsca = 0)
        {
            enStatusWeryfikacji nKlasa = StaleWeryfikacji.StatusWeryfikacji(i_Klasa);
            PrzepiszDane(iGuidDok, i_IDDokumentu, i_IDBloku, i_Kod, nKlasa, i_NrBloku, i_NrPola, i_NrSegmentu, i_IdMiejsca);
        }
        /// <summary>
        /// In both constructors, IdMiejsca is 0 when the argument is omitted.
        /// </summary>
        public BladWeryfikacji(Guid iGuidDok, long i_IDDokumentu, Int32 i_IDBloku, Int32 i_Kod, enStatusWeryfikacji i_Klasa, Int32 i_NrBloku, Int32 i_NrPola, Int32 i_NrSegmentu, long i_IdMiejsca = 0)
        {
            PrzepiszDane(iGuidDok, i_IDDokumentu, i_IDBloku, i_Kod, i_Klasa, i_NrBloku, i_NrPola, i_NrSegmentu, i_IdMiejsca);
        }
    }
}
