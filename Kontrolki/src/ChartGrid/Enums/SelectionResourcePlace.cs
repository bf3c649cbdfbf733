/*
 * Three members valued 0 to 2; default(SelectionResourcePlace) is Day.
 */
namespace Kontrolki.ChartGrid.Enums
{
    public enum SelectionResourcePlace
    {
        Day,
        Hour,
        Interval
    }
}
