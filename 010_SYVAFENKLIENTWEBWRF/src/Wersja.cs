/*
 * Exposes to COM descriptive strings about the application, each kept in a static field with an
 * initial value and read or replaced through an instance property.
 */
using System;

using SYVAFEN.WRF.INTERFEJSY;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-4629-46A4-982A-D22172EC0101"),
    ComDefaultInterface(typeof(IWersja)),
    ComVisible(true)]
    public class Wersja : IWersja
    {
        /// <summary>
        /// Has no work to do, since all state is static and is set up with the type.
        /// </summary>
        public Wersja()
        {
           
        }

        /// <summary>
        /// All five backing fields are static, so a setter called on any instance, a Sterowanie
        /// included, changes what every instance returns; nothing checks the new value, so null or
        /// empty strings are stored as given.
        /// </summary>
        private static string m_WersjaKEDU = "5.5";
        public string WersjaKEDU
        {
            get
            {
                return m_WersjaKEDU;
            }
            set
            {
                m_WersjaKEDU = value;
            }
        }

        private static string m_WersjaSchematu = "1";
        public string WersjaSchematu
        {
            get
            {
                return m_WersjaSchematu;
            }
            set
            {
                m_WersjaSchematu = value;
            }
        }

        private static string m_ProducentAplikacji = "Przykladowy Producent Sp. z o.o.";
        public string ProducentAplikacji
        {
            get
            {
                return m_ProducentAplikacji;
            }
            set
            {
                m_ProducentAplikacji = value;
            }
        }

        private static string m_SymbolAplikacji = "WRFKL";
        public string SymbolAplikacji
        {
            get
            {
                return m_SymbolAplikacji;
            }
            set
            {
                m_SymbolAplikacji = value;
            }
        }

        /// <summary>
        /// The string is stored and returned as written; nothing here parses or checks its format.
        /// </summary>
        private static string m_WersjaAplikacji = "1.01.001";
        public string WersjaAplikacji
        {
            get
            {
                return m_WersjaAplikacji;
            }
            set
            {
                m_WersjaAplikacji = value;
            }
        }
    }
}
