/*
 * Format provider whose constructor sets the time designator to AM.
 */
namespace Kontrolki.ChartGrid.CustomFieldFormatter
{
    internal class AmHourFormatter : CultureCustomizationFormatter
    {
        public AmHourFormatter()
        {
            ChangeTimeDesignator("AM");
        }
    }
}
