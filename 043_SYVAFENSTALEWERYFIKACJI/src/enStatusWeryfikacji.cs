namespace SYVAFEN.STALEWERYFIKACJI
{
    /// <summary>
    /// Status weryfikacji dla dokumentu zapisywany w statusWeryfikacji zmienna typu enum. 
    /// Korzystamy z klasy błędu, automatycznie można będzie przeliczyć klasę 
    /// do naszego wewnętrznego statusu, za pomocą metody 
    /// StaleWeryfikacji.StatusWeryfikacji / klasa błędu.
    /// </summary>
    public enum enStatusWeryfikacji
    {
        ///<summary>
        ///Wartości właściwe     (klasa błędu 0)
        ///</summary>
        POPRAWNY = 'P',
        ///<summary>
        ///Identyfikacja         (klasa błędu 1)
        ///</summary>
        INFORMACJA = 'O',
        ///<summary>
        ///Wartości Nie właściwe (klasa błędu 2)
        ///</summary>
        OSTRZEZENIE = 'R',
        ///<summary>
        ///Wartości Nie właściwe (klasa błędu 3)
        ///</summary>
        ZWYKLY = 'Z',
        /// <summary>
        /// Wartości Bardzo niewłaściwe (klasa błędu 4)
        /// </summary>
        POWAZNY = 'I',
        /// <summary>
        /// Wartości Niedopuszczalne (klasa błędu 9)
        /// </summary>
        KRYTYCZNY = 'K',
        /// <summary>
        /// Wyliczony z korektą (status wyliczenia 'C')
        /// </summary>
        PoprawnyZKorekta = 'C',
        /// <summary>
        /// Brak statusu (dokument jeszcze nieweryfikowany).
        /// </summary>
        Nieznany = 0
    }

}
