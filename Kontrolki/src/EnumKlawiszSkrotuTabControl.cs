/*
 * Z1 to Z9 map to 0 to 8 and Brak to -1, so the default value 0 is Z1, not Brak.
 */
namespace Kontrolki
{
    public enum EnumKlawiszSkrotuTabControl
    {
        Brak = -1,
        Z1 = 0,
        Z2 = 1,
        Z3 = 2,
        Z4 = 3,
        Z5 = 4,
        Z6 = 5,
        Z7 = 6,
        Z8 = 7,
        Z9 = 8,
    }
}
