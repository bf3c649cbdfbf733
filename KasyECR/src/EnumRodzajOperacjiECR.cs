/*
 * Lists operation kinds as byte values, so each kind fits in a single byte.
 */
namespace KasyECR
{
    /// <summary>
    /// Rodzaj operacji komunikacyjnej
    /// </summary>
    public enum EnumRodzajOperacjiECR : byte
    {
        /// <summary>
        /// Zero, so an unset or default-initialised value reads as Brak.
        /// </summary>
        Brak = 0,
        Odczyt = 1,
        Testowanie = 2,
        Programowanie = 3,
        PelnaTransmisja = 4,
        UstawVAT = 5,
        WczytanieReczne = 6,
        WyczyszczenieBazy = 7,
        Zerowanie = 8,
    }
}
