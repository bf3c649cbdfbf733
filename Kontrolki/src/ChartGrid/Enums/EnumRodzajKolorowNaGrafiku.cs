/*
 * Two coloring choices, WgSchematowKolorow as 0 and WgRodzajowPobytu as 1.
 */
namespace Kontrolki.ChartGrid.Enums
{
    public enum EnumRodzajKolorowNaGrafiku
    {
        WgSchematowKolorow,
        WgRodzajowPobytu
    }
}
