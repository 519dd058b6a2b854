namespace SlownikiXml_ns
{
    //* *****/
    //            ====   cWarunek   ====
    //* *****/
    /// <summary>
    /// Warunki dla metod wyszukujących dla slowników. Tablica tych warunków to filtr.
    /// </summary>
    public class cWarunek
    {
        /// <summary>
        /// Name of the field that the condition compares against.
        /// </summary>
        public string m_sNazwaPola;
        public eOperator m_eOperator;
        public object m_oWartosc;

        /// <summary>
        /// Defaults describe an equality test of an empty field name against an empty string value.
        /// </summary>
        public cWarunek()
        {
            m_sNazwaPola = "";
            m_eOperator = eOperator.rowny;
            m_oWartosc = "";
        }
        public cWarunek(string in_sNazwaPola, eOperator in_eOperator, object in_oWartosc)
        {
            m_sNazwaPola = in_sNazwaPola;
            m_eOperator = in_eOperator;
            m_oWartosc = in_oWartosc;
        }
    }
}
