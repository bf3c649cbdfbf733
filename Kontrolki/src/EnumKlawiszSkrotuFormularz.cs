/*
 * Form shortcut actions with implicit values; Brak is first, so it is 0 and the default.
 */
namespace Kontrolki
{
    public enum EnumKlawiszSkrotuFormularz
    {
        Brak,
        Zapisz,
        ZapisZWydrukiem,
        Dodaj,
        Modyfikuj,
        Usun,
        Drukuj,
        Zamknij,
        Podglad,
        Nastepny,
        Poprzedni,
        Anuluj,
        ZerowanieFiltra
    }
}
