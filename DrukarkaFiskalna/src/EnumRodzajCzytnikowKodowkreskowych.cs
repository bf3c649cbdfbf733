namespace DrukarkaFiskalna
{
    /// <summary>
    /// Rodzaje czytników kodów kreskowych (RCE_ID, Parametry.RCEID); 1 = brak czytnika.
    /// </summary>
    public static class EnumRodzajCzytnikowKodowkreskowych
    {
        public const int Brak = 1;
        public const int StandardowyCOM = 2;
        public const int MagellanHS2300 = 3;
    }
}
