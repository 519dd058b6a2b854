/*
 * Runs named verification rules by reflection on an object of type
 * SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf, loaded on first use from the assembly SYVAFEN.REGWERYF.
 * Inicjuj creates that object once and indexes its public methods by name. Wykonaj then looks up a
 * method, aligns the string arguments to its parameter positions, invokes it and hands back its
 * long result. The RegulyInterfejs property either triggers the same lazy loading or injects an
 * existing object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SYVAFEN.REGULY_NET
{
    public class RegulyNET
    {
        #region LOG
        SYVAFEN.LOGOWANIE.LOG m_log = new SYVAFEN.LOGOWANIE.LOG();
        #endregion
        #region zmienne globalne
        /// <summary>
        /// Assembly SYVAFEN.REGWERYF
        /// </summary>
        Assembly m_assemblyRegulyWeryf;
        /// <summary>
        /// Klasa realizująca zbiór reguł weryfikacyjnych - interfejs do reguł SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf
        /// </summary>
        object m_RegulyInterfejs;
        /// <summary>
        /// Zbiór klas metod z SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf udostępnionych do wywołania
        /// </summary>
        Dictionary<string, MethodInfo> m_MethodsInfo;
        #endregion
        /// <summary>
        /// Dostęp do klasy SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf
        /// </summary>
        public object RegulyInterfejs
        {
            // Reading triggers initialisation, so the returned object is the one rules are invoked
            // on.
            get
            {
                Inicjuj();
                return m_RegulyInterfejs;
            }
            // Setting the object after the first initialisation does not rebuild the method list,
            // so the new object must be of the type the list was built from.
            set
            {
                m_RegulyInterfejs = value;
            }
        }

        /// <summary>
        /// Public entry that logs the call and its result; the returned value is whatever long the
        /// invoked rule produced.
        /// </summary>
        public long Wykonaj(string i_NazwaReguly, string[] i_Parametry, int[] i_NumerParametru)
        {
            long ret = -1;
            m_log.ZapiszWejscie(i_NazwaReguly, i_Parametry, i_NumerParametru);
            Inicjuj();
            ret = WykonajRegule( i_NazwaReguly, i_Parametry, i_NumerParametru);
            m_log.ZapiszWyjscie(ret);
            return ret;

        }
        private long WykonajRegule(string i_NazwaReguly, string[] i_Parametry, int[] i_NumerParametru)
        {
            m_log.ZapiszWejscie(i_NazwaReguly, i_Parametry, i_NumerParametru);

            MethodInfo method;
            // Lookup uses the default ordinal comparer, so rule names are case-sensitive.
            if (!m_MethodsInfo.TryGetValue(i_NazwaReguly, out method))
            {
                m_log.ZapiszIRzucWyjatek("Brak udostępnionej reguły " + i_NazwaReguly + " w klasie SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf");
            }
            int iilosc_parametrow_do_reguly = method.GetParameters().Length;

            string[] newParams = i_Parametry;
    // Haczyk przy użyciu parametrów WyrazeniaRegularnego i innych wywoływanych id pliku xml - łatwiej przy kopiowaniu tworzyć parametry wartościami pustymi niż pomijać
            if (iilosc_parametrow_do_reguly != i_Parametry.Length)
            {
                // Example: a four-parameter rule with values {"a","b"} and numbers {2,4} becomes
                // {"", "a", "", "b"}. Slots without a value get an empty string. When the counts
                // already match, values pass in order and the numbers are ignored.
                newParams = new string[iilosc_parametrow_do_reguly];
                for (int i = 0, j = 0; i < iilosc_parametrow_do_reguly; i++)
                {
                    newParams[i] = "";
                    // Numbers are 1-based and must ascend. A value is consumed only when its
                    // number equals the current slot.
                    if ((j < i_Parametry.Length) && ((i_NumerParametru[j] == (i + 1))))
                    {
                        newParams[i] = i_Parametry[j];
                        j++;
                    }
                }
            }
            if (method == null)
            {
                m_log.ZapiszIRzucWyjatek("Brak reguły w klasie SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf");
            }
            // Each element of the string array becomes one argument, so every rule parameter has
            // to accept a string.
            object ret = method.Invoke(m_RegulyInterfejs, newParams);
            // Only a boxed long matches. A rule returning int or another type goes to the error
            // branch.
            if (ret is long)
            {
                return (long)ret;
            }
            else
            {
                m_log.ZapiszIRzucWyjatek("Reguła zwróciła typ nie będący long");
            }
            m_log.ZapiszWyjscie();

            return -1;

        }
        /// <summary>
        /// Inicjuj klasę SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf
        /// </summary>
        private void Inicjuj()
        {
            // Loading happens once. A non-null instance, including one set through the property,
            // skips loading the assembly; the method list is still built once for it.
            if (m_MethodsInfo != null)
            {
                return;
            }
            m_log.ZapiszWejscie();
            if (m_RegulyInterfejs == null)
            {
                // Load the assembly SYVAFEN.REGWERYF
                AssemblyName assemblyName = new AssemblyName("SYVAFEN.REGWERYF");
                // Resolves the assembly by its simple name through the normal load context.
                m_assemblyRegulyWeryf = System.Reflection.Assembly.Load(assemblyName);
                if (m_assemblyRegulyWeryf == null)
                {
                    m_log.ZapiszIRzucWyjatek("Nie udało się załadować assembly SYVAFEN.REGWERYF");
                }

                // Create an instance of the class
                m_RegulyInterfejs =  m_assemblyRegulyWeryf.CreateInstance("SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf");
                // CreateInstance uses the parameterless constructor and gives null when the type
                // name is not found in the assembly.
                if (m_RegulyInterfejs == null)
                {
                    m_log.ZapiszIRzucWyjatek("Nie udało się stworzyć klasy SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf");
                }

                if (m_RegulyInterfejs == null)
                {
                    m_log.ZapiszIRzucWyjatek("Brak interfejsu SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf");
                }
            }
            if (m_MethodsInfo == null)
            {
                m_MethodsInfo = new Dictionary<string, MethodInfo>();
                // GetMethods lists public instance and static methods, including ones inherited
                // from object such as ToString. These also become callable names.
                MethodInfo[] methods = m_RegulyInterfejs.GetType().GetMethods();
                foreach (MethodInfo method in methods)
                {
                    try
                    {
                        // Add rejects a name already present, so overloaded public methods end up
                        // in the catch branch.
                        m_MethodsInfo.Add(method.Name, method);
                    }
                    catch (Exception)
                    {
                        m_log.ZapiszIRzucWyjatek("Została naruszona unikalnośc nazw reguł: " + method.Name);
                    }
                }
                if (m_MethodsInfo == null)
                {
                    m_log.ZapiszIRzucWyjatek("Nie udało się pobrać listy reguł weryfikacji z klasy SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf");
                }
            }
            m_log.ZapiszWyjscie();

        }
    }
}
