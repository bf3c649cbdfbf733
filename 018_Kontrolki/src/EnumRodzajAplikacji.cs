namespace Kontrolki
{
    /// <summary>
    /// Application kinds with fixed numeric values.
    /// </summary>
    public enum EnumRodzajAplikacji
    {
        Brak = 0,
        Chef = 1,
        POS = 2,
        Bramki = 3,
        Laska = 4,
        Reklamy = 5,
        Laska2 = 6,
        Hotel = 7
    }
}
