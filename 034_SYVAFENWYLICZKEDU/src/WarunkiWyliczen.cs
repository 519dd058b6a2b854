/*
 * Keeps a calculation status that can only rise, and has an empty check method that takes an input
 * file path.
 */
using SYVAFEN.BAZAINFO;
using SYVAFEN.WERYFIKUJKEDU;
using SYVAFEN.WYLICZDOKUMENTY;
using SYVAFEN.ZRODLODANYCH;
using SYVAFEN.LICZNIKI;
using SYVAFEN.BAZA;
using SYVAFEN.BAZA2KEDU;

namespace SYVAFEN.WYLICZKEDU
{
    class WarunkiWyliczen
    {
        private int m_StatusWyliczenia;
        public int StatusWyliczenia
        {
            get
            {
                return m_StatusWyliczenia;
            }
            set
            {
                // Keeps the larger of the stored and new values, so setting 3 and then 1 leaves 3.
                m_StatusWyliczenia = m_StatusWyliczenia < value ? value : m_StatusWyliczenia;
            }
        }

        public void SprawdzKEDU(string iPlikIPS)
        {
        }
    }
}
