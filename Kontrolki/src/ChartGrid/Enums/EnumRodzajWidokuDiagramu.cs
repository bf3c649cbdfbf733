/*
 * View kind, passed as visibleType when chart bookings are fetched; Brak is 0.
 */
namespace Kontrolki.ChartGrid.Enums
{
    public enum EnumRodzajWidokuDiagramu
    {
        Brak,
        Zasoby,
        Zabiegi,
        Pracownicy,
        Hotel
    }
}
