/*
 * Holds the largest field set in this group of blocks, for type tbC_DOPWSWOSCH, and exposes it to
 * COM clients through IBlokC_DOPWSWOSCH. The constructor passes true to DaneBloku, unlike every
 * other block here, then stores the caller's symbol and the type tag. The fields are created with
 * the instance and fall into three sets: a set tagged "A", a set tagged "B" and two status fields.
 * Each property returns one field under an interface type, so callers see only what that interface
 * offers.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients find the class by this GUID, so changing it breaks existing registrations. The
    /// GUIDs of the blocks here differ only in their last three digits.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000092")]
    [ComDefaultInterface(typeof(IBlokC_DOPWSWOSCH))]
    [ComVisible(true)]
    public class BlokC_DOPWSWOSCH : DaneBloku, IBlokC_DOPWSWOSCH
    {// STRUKTURA PLIKU
        #region IBlokC_DOPWSWOSCH Members

        /// <summary>
        /// This is the only block in the document that passes true to the base; what the flag
        /// changes is decided in DaneBloku.
        /// </summary>
        public BlokC_DOPWSWOSCH(string i_symbol)
            : base(true)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DOPWSWOSCH;
        }

        /// <summary>
        /// In the "A" fields, the second and fourth arguments run together from 1 to 9 and the
        /// third argument is always zero.
        /// </summary>
        private T_LOGICZNE m_PA_1_ZGLDAPRSZW = new T_LOGICZNE(1, 1, 0, 1, "A");
        private T_LOGICZNE m_PA_2_ZGLKORDAPRSZW = new T_LOGICZNE(1, 2, 0, 2, "A");
        private T_PESEL m_PA_3_Pesel = new T_PESEL(11, 3, 0, 3, "A");
        private NipField m_PA_4_NIP = new NipField(10, 4, 0, 4, "A");
        private T_SLOWNIK m_PA_5_RodzDok = new T_SLOWNIK(1, 5, 0, 5, "A");
        private T_LANCUCH_LICZBYZNAKI m_PA_6_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 6, 0, 6, "A");
        private T_LANCUCH_NAZWISKO m_PA_7_Nazwisko = new T_LANCUCH_NAZWISKO(31, 7, 0, 7, "A");
        private T_LANCUCH_IMIE m_PA_8_ImiePierw = new T_LANCUCH_IMIE(22, 8, 0, 8, "A");
        private T_DATA_DDMMRRRR m_PA_9_DataUrodz = new T_DATA_DDMMRRRR(8, 9, 0, 9, "A");
        /// <summary>
        /// The "B" set starts here. These three fields share second argument 10 and differ only in
        /// the third argument (1, 2, 3), while the fourth argument restarts at 1.
        /// </summary>
        private T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4, 10, 1, 1, "B");
        private T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1, 10, 2, 1, "B");
        private T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1, 10, 3, 1, "B");
        /// <summary>
        /// From here a four-field round repeats four times: a T_SLOWNIK, a from-date, a to-date,
        /// and a T_ULAMEK33 pair that shares one second argument. Each round advances the second
        /// arguments by four (11–14, 15–18, 19–22, 23–26), and the fourth arguments run from 2 to
        /// 17.
        /// </summary>
        private T_SLOWNIK m_PB_2_KODPRSZW = new T_SLOWNIK(3, 11, 0, 2, "B");
        private T_DATA_DDMMRRRR m_PB_3_KODPRSZWOD = new T_DATA_DDMMRRRR(8, 12, 0, 3, "B");
        private T_DATA_DDMMRRRR m_PB_4_KODPRSZWDO = new T_DATA_DDMMRRRR(8, 13, 0, 4, "B");
        /// <summary>
        /// The pair shares second argument 14 and fourth argument 5 and is told apart by third
        /// arguments 1 and 2, the same shape as the m_PB_1 trio.
        /// </summary>
        private T_ULAMEK33 m_PB_5_1WymCZPrL = new T_ULAMEK33(3, 14, 1, 5, "B");
        private T_ULAMEK33 m_PB_5_2WymCZPrM = new T_ULAMEK33(3, 14, 2, 5, "B");
        private T_SLOWNIK m_PB_6_KODPRSZW = new T_SLOWNIK(3, 15, 0, 6, "B");
        private T_DATA_DDMMRRRR m_PB_7_KODPRSZWOD = new T_DATA_DDMMRRRR(8, 16, 0, 7, "B");
        private T_DATA_DDMMRRRR m_PB_8_KODPRSZWDO = new T_DATA_DDMMRRRR(8, 17, 0, 8, "B");
        private T_ULAMEK33 m_PB_9_1WymCZPrL = new T_ULAMEK33(3, 18, 1, 9, "B");
        private T_ULAMEK33 m_PB_9_2WymCZPrM = new T_ULAMEK33(3, 18, 2, 9, "B");
        private T_SLOWNIK m_PB_10_KODPRSZW = new T_SLOWNIK(3, 19, 0, 10, "B");
        private T_DATA_DDMMRRRR m_PB_11_KODPRSZWOD = new T_DATA_DDMMRRRR(8, 20, 0, 11, "B");
        private T_DATA_DDMMRRRR m_PB_12_KODPRSZWDO = new T_DATA_DDMMRRRR(8, 21, 0, 12, "B");
        private T_ULAMEK33 m_PB_13_1WymCZPrL = new T_ULAMEK33(3, 22, 1, 13, "B");
        private T_ULAMEK33 m_PB_13_2WymCZPrM = new T_ULAMEK33(3, 22, 2, 13, "B");
        private T_SLOWNIK m_PB_14_KODPRSZW = new T_SLOWNIK(3, 23, 0, 14, "B");
        private T_DATA_DDMMRRRR m_PB_15_KODPRSZWOD = new T_DATA_DDMMRRRR(8, 24, 0, 15, "B");
        private T_DATA_DDMMRRRR m_PB_16_KODPRSZWDO = new T_DATA_DDMMRRRR(8, 25, 0, 16, "B");
        private T_ULAMEK33 m_PB_17_1WymCZPrL = new T_ULAMEK33(3, 26, 1, 17, "B");
        private T_ULAMEK33 m_PB_17_2WymCZPrM = new T_ULAMEK33(3, 26, 2, 17, "B");
        /// <summary>
        /// The status fields sit outside both sets: their second arguments are 101 and 102, their
        /// third and fourth arguments are zero, and their group string is empty.
        /// </summary>
        private UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 101, 0, 0, "");
        private UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 102, 0, 0, "");

        /// <summary>
        /// The property names follow neither the field names nor a single style; find each field by
        /// what its getter returns.
        /// </summary>
        public IPole_WartLogiczna ApplicationFlag
        {
            get { return m_PA_1_ZGLDAPRSZW; }
        }

        public IPole_WartLogiczna CorrectionFlag
        {
            get { return m_PA_2_ZGLKORDAPRSZW; }
        }

        /// <summary>
        /// The T_PESEL field is exposed as IPole_Tekst, so any members T_PESEL adds are reachable
        /// only through a cast.
        /// </summary>
        public IPole_Tekst PA_3_Pesel
        {
            get { return m_PA_3_Pesel; }
        }

        public IPole_Tekst Nip
        {
            get { return m_PA_4_NIP; }
        }

        public IPole_Tekst DocumentType
        {
            get { return m_PA_5_RodzDok; }
        }

        public IPole_Tekst PA_6_SeriaNrDok
        {
            get { return m_PA_6_SeriaNrDok; }
        }

        public IPole_Tekst Surname
        {
            get { return m_PA_7_Nazwisko; }
        }

        public IPole_Tekst PA_8_ImiePierw
        {
            get { return m_PA_8_ImiePierw; }
        }

        public IPole_DataDDMMRRRR PA_9_DataUrodz
        {
            get { return m_PA_9_DataUrodz; }
        }

        public IPole_Tekst InsuranceTitleCode
        {
            get { return m_PB_1_1KodTytUb; }
        }

        public IPole_Tekst PensionRightFlag
        {
            get { return m_PB_1_2PrDoEm; }
        }

        public IPole_Tekst PB_1_3StNiep
        {
            get { return m_PB_1_3StNiep; }
        }

        /// <summary>
        /// In the "B" set, the number ending each property name matches the field's fourth
        /// argument. For example, ContributionCode6 returns m_PB_6_KODPRSZW, which is built with
        /// fourth argument 6.
        /// </summary>
        public IPole_Tekst ContributionCode2
        {
            get { return m_PB_2_KODPRSZW; }
        }

        public IPole_DataDDMMRRRR ContributionFromDate3
        {
            get { return m_PB_3_KODPRSZWOD; }
        }

        public IPole_DataDDMMRRRR ContributionToDate4
        {
            get { return m_PB_4_KODPRSZWDO; }
        }

        /// <summary>
        /// These are the two halves of the m_PB_5 pair, exposed as IPole_Liczba.
        /// </summary>
        public IPole_Liczba RequiredTimeFirst5
        {
            get { return m_PB_5_1WymCZPrL; }
        }

        public IPole_Liczba RequiredTimeSecond5
        {
            get { return m_PB_5_2WymCZPrM; }
        }

        public IPole_Tekst ContributionCode6
        {
            get { return m_PB_6_KODPRSZW; }
        }

        public IPole_DataDDMMRRRR ContributionFromDate7
        {
            get { return m_PB_7_KODPRSZWOD; }
        }

        public IPole_DataDDMMRRRR ContributionToDate8
        {
            get { return m_PB_8_KODPRSZWDO; }
        }

        public IPole_Liczba RequiredTimeFirst9
        {
            get { return m_PB_9_1WymCZPrL; }
        }

        public IPole_Liczba RequiredTimeSecond9
        {
            get { return m_PB_9_2WymCZPrM; }
        }

        public IPole_Tekst ContributionCode10
        {
            get { return m_PB_10_KODPRSZW; }
        }

        public IPole_DataDDMMRRRR ContributionFromDate11
        {
            get { return m_PB_11_KODPRSZWOD; }
        }

        public IPole_DataDDMMRRRR ContributionToDate12
        {
            get { return m_PB_12_KODPRSZWDO; }
        }

        public IPole_Liczba RequiredTimeFirst13
        {
            get { return m_PB_13_1WymCZPrL; }
        }

        public IPole_Liczba RequiredTimeSecond13
        {
            get { return m_PB_13_2WymCZPrM; }
        }

        public IPole_Tekst ContributionCode14
        {
            get { return m_PB_14_KODPRSZW; }
        }

        public IPole_DataDDMMRRRR ContributionFromDate15
        {
            get { return m_PB_15_KODPRSZWOD; }
        }

        public IPole_DataDDMMRRRR ContributionToDate16
        {
            get { return m_PB_16_KODPRSZWDO; }
        }

        public IPole_Liczba RequiredTimeFirst17
        {
            get { return m_PB_17_1WymCZPrL; }
        }

        public IPole_Liczba RequiredTimeSecond17
        {
            get { return m_PB_17_2WymCZPrM; }
        }

        /// <summary>
        /// Both status fields are UnverifiedTextField objects exposed as IPole_Tekst.
        /// </summary>
        public IPole_Tekst PStatusPt
        {
            get { return m_PStatusPt; }
        }

        public IPole_Tekst PStatusWr
        {
            get { return m_PStatusWr; }
        }

        #endregion
    }
}
