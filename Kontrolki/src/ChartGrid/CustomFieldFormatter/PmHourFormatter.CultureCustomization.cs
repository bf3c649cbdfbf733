/*
 * Format provider whose constructor sets the time designator to PM.
 */
namespace Kontrolki.ChartGrid.CustomFieldFormatter
{
    class PmHourFormatter : CultureCustomizationFormatter
    {
        public PmHourFormatter()
        {
            ChangeTimeDesignator("PM");
        }
    }
}
