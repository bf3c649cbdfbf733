/*
 * Application kinds numbered 0 to 15, followed by alias names that share those numbers. Because
 * several names share one value, ToString on such a value may return any of its names.
 */
namespace Kontrolki
{
    public enum EnumRodzajAplikacji
    {
        Brak = 0,
        Chef = 1,
        POS = 2,
        Bramki = 3,
        Laska = 4,
        Reklamy = 5,
        Laska2 = 6,
        Hotel = 7,
        Manager = 8,
        POSManager = 9,
        POSCHEF = 10,
        API = 11,
        COM_GS = 12,
        ObslugaTowarow = 13,
        ObslugaZamkow = 14,
        SSP_CRM = 15,
        // Names other parts use for the kinds above.
        Nieokreslone = Brak,
        Nieznana = Brak,
        CHEF = Chef,
        Pos = POS,
        Niebo = Laska,
        Niebo2 = Laska2,
        Reklama = Reklamy
    }
}
