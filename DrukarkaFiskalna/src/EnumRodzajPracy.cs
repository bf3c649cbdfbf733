namespace DrukarkaFiskalna
{
    /// <summary>
    /// Rodzaj pracy zapisywany w logu (spLOG_Zapisz).
    /// </summary>
    public static class EnumRodzajPracy
    {
        public const byte Serwis_Paragonow = 2;
    }

    /// <summary>
    /// Źródło zapisu w logu (spLOG_Zapisz).
    /// </summary>
    public static class EnumSkadZapytanieParagon
    {
        public const byte Serwis = 1;
    }
}
