/*
 * Keyboard modes with explicit values 0 to 14. The enum has no Flags attribute, so each
 * combination is its own member rather than OR-ed bits.
 */
namespace Kontrolki
{
    public enum EnumTrybKlawiatury
    {
        Normalny = 0,
        CapsLock = 1,
        Shift = 2,
        CaspLock_Shift = 3,
        Alt = 4,
        Shift_Alt = 5,
        CapsLock_Alt = 6,
        CaspLock_Shift_Alt = 7,
        Arabski = 8,
        Szwedzki = 9,
        Szwedzki_Shift = 10,
        Szwedzki_CapsLock = 11,
        Angielski = 12,
        Angielski_Shift = 13,
        Angielski_CapsLock = 14
    }
}
