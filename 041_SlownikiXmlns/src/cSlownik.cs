using System.Collections.Generic;
using System.Xml;

namespace SlownikiXml_ns
{
    /// <summary>
    /// Jest to slownik obiektowy przedstawiajacy zawartosc pliku XML z odzwierciedleniem w pamieci ramu
    /// jako slownik obiektowy.
    /// 
    /// Wiersze bazy sa dostepne przez m_rows, a domena slownika (kolumny) przez m_lst_kolumn.
    /// 
    /// Uwaga: <.m_lst_kolumn> strzeże domeny slownika.
    ///   
    /// </summary>
    public class cSlownik
    {
        public List<XmlNode> m_lst_wierszy;
        public Dictionary<string, string> m_lst_kolumn;

        //Uwaga:
        //Jesli ta klasa jest inicjowana predefiniowanymi parami (czyli za pomoca cSlownik(Dictionary<string, string> in_atrybuty)),
        //to wowczas nie ma wierszy bazy (m_rows jest null), a lista <m_lst_wierszy> jest pusta.

        /// <summary>
        /// Zwraca tablice wierszy bazy
        /// </summary>
        public readonly System.Data.DataRowCollection m_rows;


        /// <summary>
        /// Rows come from the first table of the DataSet only, so any other tables are ignored.
        /// </summary>
        public cSlownik(XmlDataDocument in_xml_data_doc)
        {
            //To zwroci od razu wszystkie wiersze bazy takimi jakie sa w pamieci RAM.
            m_rows = in_xml_data_doc.DataSet.Tables[0].Rows;

            m_lst_wierszy = new List<XmlNode>();

            m_lst_kolumn = new Dictionary<string, string>();
            //Atrybuty zaczynajace sie od 'k' (np. k0="id_user") opisuja kolumny.
            //Kluczem jest nazwa kolumny, wartoscia nazwa atrybutu.
            foreach (XmlAttribute u in in_xml_data_doc.DocumentElement.FirstChild.Attributes)
            {
                if (u.Name[0] == 'k')
                {
                    // The key is the attribute value and the value is the attribute name; two
                    // marker attributes with the same value make Add throw.
                    m_lst_kolumn.Add(u.Value, u.Name);
                }
            }
        }

        /// <summary>
        /// Inicjalizuje predefiniowanymi parami
        /// </summary>
        /// <param name="in_atrybuty"></param>
        public cSlownik(Dictionary<string, string> in_atrybuty)
        {
            //W tym wypadku nie ma wierszy bazy.
            m_rows = null;

            m_lst_wierszy = new List<XmlNode>();

            //Na podstawie wszystkich otrzymanych atrybutow tworzony jest slownik.
            m_lst_kolumn = new Dictionary<string, string>();
            // Entries are copied, so later changes to in_atrybuty do not reach m_lst_kolumn; keys
            // are already unique, so Add cannot fail here.
            foreach (KeyValuePair<string, string> u in in_atrybuty)
            {
                m_lst_kolumn.Add(u.Key, u.Value);
            }
        }
    }
}
