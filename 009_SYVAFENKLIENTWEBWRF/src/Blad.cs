using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Data;
using SYVAFEN.STALEWERYFIKACJI;
/// \ingroup Bledy
/// @{
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Opis błędu wygenerowanego podczas weryfikacji dokumentu.
    /// </summary>
    [ComVisible(true)]
    [Guid("AC201206-6479-4430-896A-3928A09F0029")]
    [ComDefaultInterface(typeof(IBlad))]
    public class Blad : IBlad
    {
        #region Deklaracja

        /// <summary>
        /// Kod błędu
        /// </summary>
        private int m_KodBledu;
        /// <summary>
        /// Klasa błędu, jego znaczenie oceniane na podstawie urzędowej oceny
        /// </summary>
        private int m_KlasaBledu;
        /// <summary>
        /// Miejsce wystąpienia błędu.
        /// </summary>
        private IMiejsceWystBledu m_Miejsce;
        /// <summary>
        /// Kolekcja wszystkich miejsc wystąpienia błędu. Dokument może być sumą logiczną 
        /// kilku i-dokumentów.
        /// </summary>
        private KolekcjaObiektow m_WszystkieMiejsca;
        /// <summary>
        /// Numer rekordu z błędem zamieniony na postać liczbową
        /// </summary>
        private int m_IDMiejscaBledu;
        /// <summary>
        /// Informacja czy błąd ma charakter kontekstowy - czy aktualnie obsługiwany element jest związany z błędem.
        /// </summary>
        private bool m_BladKontekstowy;

        #endregion Deklaracja

        /// <summary>
        /// Inicjacja pól
        /// </summary>
        private void Incjuj()
        {
            m_WszystkieMiejsca = new KolekcjaObiektow();
        }

        public Blad()
        {
            Incjuj();
        }

        /// <summary>
        /// Konstruktor klasy opartej na wierszu z błędami
        /// </summary>
        /// <param name="iRowBlad">Wiersz z tabelii z błędami</param>
        public Blad(DataRow iRowBlad)
        {
            Incjuj();

            BladKontekstowy = false;

            // When the table carries no document GUID column, every error counts as contextual.
            // Otherwise an error is contextual when its GUIDKEDU matches GUIDDOKUMENT, or when
            // GUIDDOKUMENT is DBNull.
            if (iRowBlad.Table.Columns.Contains("GUIDDOKUMENT"))
            {
                BladKontekstowy = Equals(iRowBlad["GUIDKEDU"], iRowBlad["GUIDDOKUMENT"]);
                if (iRowBlad["GUIDDOKUMENT"] == System.DBNull.Value)
                {
                    BladKontekstowy = true;
                }
            }
            else
            {
                BladKontekstowy = true;
            }
            
            int kodBledu;
            // A KOD value that does not parse leaves the code at 0 and raises no error.
            Int32.TryParse(iRowBlad["KOD"].ToString(), out kodBledu);
            this.KodBledu = kodBledu;
            string klasa = iRowBlad["KLASA"].ToString();

            // Only the first character of KLASA is used, cast to the enum by its character code.
            // An empty KLASA throws IndexOutOfRangeException.
            enStatusWeryfikacji enKlasa = (enStatusWeryfikacji)
                klasa[0];
            this.KlasaBledu = (int)StaleWeryfikacji.KlasaBledu(enKlasa);

            this.IDMiejscaBledu = 0;

            // Only an Int64 value is taken, and it is narrowed to int. Any other type, including
            // DBNull, leaves the id at 0.
            if (iRowBlad["ID_MIEJSCA"] != null && iRowBlad["ID_MIEJSCA"] is Int64)
            {
                this.IDMiejscaBledu = (int)(Int64)iRowBlad["ID_MIEJSCA"];
            }
        }

        #region Właściwości

        /// <summary>
        /// Kod błędu
        /// </summary>
        public int KodBledu
        {
            get { return m_KodBledu; }
            set { m_KodBledu = value; }
        }


        /// <summary>
        /// Klasa błędu, na ile jest on ważny
        /// </summary>
        public int KlasaBledu
        {
            get { return m_KlasaBledu; }
            set { m_KlasaBledu = value; }
        }
        /// <summary>
        /// Miejsce wystąpienia błędu.
        /// </summary>
        public IMiejsceWystBledu Miejsce
        {
            get { return m_Miejsce; }
            set { m_Miejsce = value; }
        }
        /// <summary>
        /// Kolekcja wszystkich miejsc wystąpienia błędu. Dokument może być sumą logiczną 
        /// kilku i-dokumentów.
        /// </summary>
        public IObjectCollection WszystkieMiejsca
        {
            get { return m_WszystkieMiejsca; }
        }

        /// <summary>
        /// Reprezentacja rzeczywistego błędu jako wartosci liczbowej
        /// </summary>
        public int IDMiejscaBledu
        {
            get
            {
                return m_IDMiejscaBledu;
            }
            set
            {
                m_IDMiejscaBledu = value;
            }
        }
        /// <summary>
        /// True jeśli błąd jest kontekstowy, tj. związany z danym rekordem
        /// </summary>
        public bool BladKontekstowy
        {
            get
            {
                return m_BladKontekstowy;
            }
            set
            {
                m_BladKontekstowy = value;
            }
        }

        #endregion Właściwości
    }

    /// <summary>
    /// Kolekcja
    /// </summary>
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IObjectCollection))]
    [Guid("AC201206-6479-4430-896A-3928A09F0030")]
    public class KolekcjaObiektow : IObjectCollection
    {

        #region Pola

        private List<Object> m_Kolekcja = new List<Object>();

        #endregion Pola
        #region Właściwości

        public List<object> Kolekcja
        {
            get { return m_Kolekcja; }
            set { m_Kolekcja = value; }
        }

        #endregion Właściwości

        #region Metody

        public void Item(Object iIndeks, out Object pItem)
        {
            pItem = null;

            // A negative index passes this check and makes the list indexer throw. Index types
            // other than int or short give null.
            if (iIndeks is int && (int)iIndeks < this.Count)
            {
                pItem = m_Kolekcja[(int)iIndeks];
            }
            if (iIndeks is short && (short)iIndeks < this.Count)
            {
                pItem = m_Kolekcja[(int)(short)iIndeks];
            }
        }

        public Object Item2(int iIndeks)
        {
            // Negative indexes are not filtered out and throw from the list indexer; an index past
            // the end returns null.
            if (iIndeks < this.Count)
            {
                return m_Kolekcja[iIndeks];
            }
            return null;
        }
        /// <summary>
        /// Liczba elementów kolekcji
        /// </summary>
        public int Count
        {
            get { return m_Kolekcja.Count; }
        }

        /// <summary>
        /// Dodanie elementu do kolekcji
        /// </summary>
        /// <param name="pNowyElement"></param>
        public void Add(object pNowyElement)
        {
            m_Kolekcja.Add(pNowyElement);
        }

        /// <summary>
        /// Usunięcie elementu
        /// </summary>
        /// <param name="iIndeks"></param>
        public void Remove(int iIndeks)
        {
            // An index past the end is ignored without an error, but a negative index throws.
            if (iIndeks < this.Count)
            {
                m_Kolekcja.RemoveAt(iIndeks);
            }
        }
        #region Czyszczenie

        /// <summary>
        /// Usunięcie wszystkich obiektów
        /// </summary>
        public void UsunWszystkie()
        {
            m_Kolekcja.Clear();
        }
        #endregion Czyszczenie

        #endregion Metody
    }

    /// <summary>
    /// Metody opisujące miejsce wystąpienia bledu.
    /// Dokument nie zawsze jest ASCII w jednej linii. forma reprezentacji wewnętrznej np. SGML
    /// może definiować miejsca wystąpienia błędu ze względu na inny format danych.
    /// Na przykład SGML może reprezentować dokument jako bloki danych. 
    /// Jeden blok jest to jedna linia SGML. 
    /// Pola w takim formacie nie maja długości stałej a jedynie maksymalną. 
    /// W związku z tym do opisania miejsca wystąpienia błędu nie wystarczy pozycja tekstowa, 
    /// ale konieczny jest dodakowy opis. 
    /// </summary>
    [ComVisible(true)]
    [Guid("AC201206-6479-4430-896A-3928A09F0031")]
    [ComDefaultInterface(typeof(IMiejsceWystBledu))]
    public class MiejsceWystBledu : IMiejsceWystBledu
    {
        #region Deklaracja
 
        /// <summary>
        /// Rodzaj dokumentu w którym znaleziono błąd
        /// </summary>
        private enTypDokumentu m_Dokument;
 
        /// <summary>
        /// Id dokumnetu w którym znaleziono błąd
        /// </summary>
        private Int64 m_IdDokumentu;
        /// <summary>
        /// Numer bloku w którym znaleziono błąd
        /// </summary>
        private Int32 m_NrBloku;
        /// <summary>
        /// Id bloku w którym znaleziono błąd
        /// </summary>
        private Int32 m_IdBloku;
        /// <summary>
        /// Nr pola w którym znaleziono błąd
        /// </summary>
        private Int32 m_NrPola;
 
        /// <summary>
        /// Numer segmentu sformatowania
        /// </summary>
        private Int32 m_NrSegmentu;
 
        #endregion Deklaracja
        #region Właściwości

        /// <summary>
        /// FORM / SGML
        /// </summary>
        public enTypDokumentu Dokument
        {
            get { return m_Dokument; }
            set { m_Dokument = value; }
        }
        /// <summary>
        /// Id dokumentu w którym wystąpił błąd
        /// </summary>
        public Int64 IdDokumentu
        {
            get { return m_IdDokumentu; }
            set { m_IdDokumentu = value; }
        }
        /// <summary>
        /// Numer bloku w którym znaleziono błąd
        /// </summary>
        public Int32 NrBloku
        {
            get { return m_NrBloku; }
            set { m_NrBloku = value; }
        }
        /// <summary>
        /// Id bloku w którym znaleziono błąd
        /// </summary>
        public Int32 IdBloku
        {
            get { return m_IdBloku; }
            set { m_IdBloku = value; }
        }
        /// <summary>
        /// Nr pola w którym znaleziono błąd
        /// </summary>
        public Int32 NrPola
        {
            get { return m_NrPola; }
            set { m_NrPola = value; }
        }

        /// <summary>
        /// Numer segmentu sformatowania
        /// </summary>
        public Int32 NrSegmentu
        {
            get { return m_NrSegmentu; }
            set { m_NrSegmentu = value; }
        }

        #endregion Właściwości

        #region Metody

        /// <summary>
        /// Konstruktor bezparametrowy
        /// </summary>
        public MiejsceWystBledu()
        {
        }
        /// <summary>
        /// Create based on DataRow
        /// </summary>
        /// <param name="iMiejsceRow"></param>
        public MiejsceWystBledu(DataRow iMiejsceRow)
        {
            // Enum.Parse throws on a TYP text that is not an enTypDokumentu name or number, so the
            // constructor fails before any other field is set.
            Object tmp = Enum.Parse(typeof(enTypDokumentu), iMiejsceRow["TYP"].ToString());
            this.Dokument = (enTypDokumentu)tmp;
            Int32 tmpI;
            // A single temporary is reused for all fields. Each failed TryParse resets it to 0, so
            // an unparseable column becomes 0 instead of keeping the previous value. The document
            // id is parsed as Int32 even though the property is Int64.
            Int32.TryParse(iMiejsceRow["ID_OBIEKTU"].ToString(), out tmpI);
            this.IdDokumentu = tmpI;
            Int32.TryParse(iMiejsceRow["ID_BLOKU"].ToString(), out tmpI);
            this.IdBloku = tmpI;
            Int32.TryParse(iMiejsceRow["BLOK"].ToString(), out tmpI);
            this.NrBloku = tmpI;
            Int32.TryParse(iMiejsceRow["POLE"].ToString(), out tmpI);
            this.NrPola = tmpI;
            Int32.TryParse(iMiejsceRow["SEGMENT"].ToString(), out tmpI);
            this.NrSegmentu = tmpI;

        }

        #endregion Metody
    }
}
/// @}
