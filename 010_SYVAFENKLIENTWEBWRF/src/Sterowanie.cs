/*
 * Exposes to COM two switches, one passed straight through to Ustawienia.WRFLokalny and one held
 * in a static field, and inherits the version strings of Wersja.
 */
using System;

#region using
using System.Runtime.InteropServices;
using SYVAFEN.WRF.INTERFEJSY;

using SYVAFEN.USTAWIENIA;

#endregion using

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-EA96-4FEB-A9C6-E326F6D2C101"),
    ComDefaultInterface(typeof(ISterowanie)),
    ComVisible(true)
    ]
    public class Sterowanie : Wersja, ISterowanie, IWersja
    {
        public bool WRFLokalny
        {
            get
            {
                return Ustawienia.WRFLokalny;
            }
            set
            {
                Ustawienia.WRFLokalny = value;
            }
        }

        /// <summary>
        /// Static, so a value set through any instance is seen by every instance in the application
        /// domain; it starts as true.
        /// </summary>
        private static bool m_bJedenObiektWeryfikacji = true;
        public bool JedenObiektWeryfikacji 
        {
            get
            {
                return m_bJedenObiektWeryfikacji;
            }
            set
            {
                m_bJedenObiektWeryfikacji = value;
            }
        }


        public Sterowanie()
        {
        }
    }
}
