/*
 * Open mode with explicit values 0 to 2; Podglad is 0 and thus the default.
 */
namespace Kontrolki
{
    public enum TrybOtwarcia
    {
        Podglad = 0,
        Edycja = 1,
        Dodawanie = 2
    }
}
