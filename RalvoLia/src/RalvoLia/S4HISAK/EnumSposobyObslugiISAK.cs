namespace RalvoLia.S4HISAK
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no handling method.
    /// </summary>
    public enum EnumSposobyObslugiISAK
    {
        /// <summary>
        /// Punkty usuwane ISSFem i dodawane do karty Częstotliwe
        /// </summary>
        PrzepisaniePunktow = 1,

        /// <summary>
        /// Punkty usuwane ISSFem i dopisywane na konto klienta jako kwota     
        /// </summary>
        PrzepisaniePunktowNaKwote = 2,
    }
}
