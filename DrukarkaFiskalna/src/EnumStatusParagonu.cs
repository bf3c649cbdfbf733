/*
 * Byte-backed receipt states, from Wpisany (0) to BladWydruku (4).
 */
namespace DrukarkaFiskalna
{
    public enum EnumStatusParagonu : byte
    {
        Wpisany = 0,
        WyslanyDoDrukarki = 1,
        Wydrukowany = 2,
        AnulowanyKsiegowo = 3,
        BladWydruku = 4,
        /// <summary>
        /// Brak is 255, not 0, so a default value reads as Wpisany.
        /// </summary>
        Brak = 255
    }
}
