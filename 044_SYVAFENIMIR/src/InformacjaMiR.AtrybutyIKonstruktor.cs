using System.Data.SqlClient;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text;

namespace SYVAFEN.IMIR
{
    public partial class InformacjaMiR : IInformacjaMiR
    {
	private Encoding Kodwoanie = Encoding.UTF8;
        /// <summary>
        /// 20 * 60 gives 1200 seconds, so stored procedures may run for twenty minutes before the
        /// command times out.
        /// </summary>
        private int IMIR_CommandTimeOut = 20 * 60; //Inicjacja czasem w sekundach przekazywanego do procedur składowanych zdefiniowany przey CommnadTimeout
        /// <summary>
        /// Static, so its value is shared by every instance in the process.
        /// </summary>
        private static bool m_Uszczelka = false;

        private string NazwaPewna = "";
        private string Komunikat = "";
        public InformacjaMiR()
        {
            
        }
    }
}
