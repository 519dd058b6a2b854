/*
 * Holds an operation's outcome: a validity flag, an error reason and two exceptions, readable only
 * through getters. A new object is invalid; UstawPoprawny sets it valid and clears the other
 * fields, while each UstawBlad overload ends in the three-argument one, which clears the flag and
 * overwrites the reason and both exceptions, nulls included.
 */
using System;

namespace SYVAFEN.UZAL
{
    /// <summary>
    /// Wynik operacji modułu UZAL: poprawny albo błąd z przyczyną i wyjątkami. Nowy wynik bez
    /// przyczyny nie jest poprawny, dopóki nie wywołano UstawPoprawny.
    /// </summary>
    public class Wynik
    {
        private bool bPoprawny;
        private string sPrzyczyna;
        private Exception xWyjatek;
        private Exception xWyjatekWewnetrzny;

        public bool Poprawny { get { return bPoprawny; } }
        public string Przyczyna { get { return sPrzyczyna; } }
        public Exception Wyjatek { get { return xWyjatek; } }
        public Exception WyjatekWewnetrzny { get { return xWyjatekWewnetrzny; } }

        public Wynik()
        {
            bPoprawny = false;
            sPrzyczyna = null;
        }

        /// <summary>Wynik błędny z podaną przyczyną.</summary>
        public Wynik(string przyczyna)
        {
            UstawBlad(przyczyna);
        }

        public void UstawPoprawny()
        {
            bPoprawny = true;
            sPrzyczyna = null;
            xWyjatek = null;
            xWyjatekWewnetrzny = null;
        }

        public void UstawBlad(string przyczyna)
        {
            UstawBlad(przyczyna, null, null);
        }

        public void UstawBlad(string przyczyna, Exception wyjatek)
        {
            // The inner exception is taken from the given one, so passing null leaves both
            // exception fields null.
            UstawBlad(przyczyna, wyjatek, wyjatek == null ? null : wyjatek.InnerException);
        }

        public void UstawBlad(string przyczyna, Exception wyjatek, Exception wyjatekWewnetrzny)
        {
            bPoprawny = false;
            sPrzyczyna = przyczyna;
            xWyjatek = wyjatek;
            xWyjatekWewnetrzny = wyjatekWewnetrzny;
        }
    }
}
