/*
 * Selects which formatter FormatterBuilder returns; None yields null.
 */
namespace Kontrolki.ChartGrid.Enums
{
    public enum EnumHourMode
    {
        None,
        Pm,
        Am
    }
}
