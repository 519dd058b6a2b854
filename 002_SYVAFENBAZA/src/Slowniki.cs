namespace SYVAFEN.BAZA
{
    /// <summary>
    /// Names used when the address check (rule XU0052_1) is looked up among the rule occurrences
    /// of the control dictionary (slU_WER_STEROWANIE_TABLICA_*): the document name of the
    /// occurrence set and the dictionary columns read.
    /// </summary>
    internal static class Slowniki
    {
        public const string k_ZestawSprawdzeniaRegulWeryfikacji = "ZESTAW";
        public const string k_XU0052_1 = "XU0052_1";
        public const string k_Regula = "REGULA";
        public const string k_KodBledu = "KODBLEDU";
        public const string k_StatusBledu = "STATUSBLEDU";
    }
}
