namespace DrukarkaFiskalna
{
    /// <summary>
    /// Numer drukarki w linijce rozkazu (RozkazDFLinijka.NumerDF).
    /// </summary>
    public static class EnumNumerDrukarkiFiskalnej
    {
        public const byte Jedynka = 1;
        public const byte Dwojka = 2;
    }
}
