/*
 * Looks up a product's install directory in HKEY_LOCAL_MACHINE. Set Produkt to one of the codes in
 * m_listaProduktow, and KatalogInstalacyjny reads InstallLocation from that product's uninstall
 * entry.
 */
using System;
using System.Collections.Specialized;
using Microsoft.Win32;

namespace SYVAFEN.AKTUALIZUJ.PP
{
    class Parametry
    {
        String m_Produkt;
        internal String Produkt
        {
            get
            {
                return m_Produkt;
            }
            set
            {
                m_Produkt = value;
            }
        }

        /// <summary>
        /// Maps product codes to the GUID subkey names of their uninstall entries.
        /// </summary>
        NameValueCollection m_listaProduktow =
         new NameValueCollection
         {
               {"WRF", "{460BE803-88CF-4FD2-9082-2450A5959959}"},
               {"WRFKL", "{A98C53C1-D7D5-43FE-82F4-EACD66292004}"},
               {"WRFSL", "{98A95680-71E0-4C6B-B3D0-384193FCA4F6}"}
         };

        /// <summary>
        /// Pobiera wartość z wybranej wartości w rejestrze
        /// </summary>
        private object PobierzWartosc(String produkt, string klucz)
        {
            RegistryKey rk = Registry.LocalMachine;
            // The subkey comes from the Produkt property; an unlisted code gets null from the
            // collection, so the key name stops at "Uninstall\".
            rk = rk.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + m_listaProduktow[Produkt]);
            if (rk == null) return null;
            var valueObject = rk.GetValue(klucz);
            return valueObject;
        }
        public String KatalogInstalacyjny
        {
            get
            {
                // Null when the key or its InstallLocation value is missing.
                object res = PobierzWartosc(Produkt, "InstallLocation");
                if (res == null) return null;
                return res.ToString();
            }
        }
    }
}
