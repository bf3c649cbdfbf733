/*
 * Maps an hour mode to a format provider: Pm gives a PM formatter and Am gives an AM formatter.
 */
using System;
using Kontrolki.ChartGrid.Enums;

namespace Kontrolki.ChartGrid.CustomFieldFormatter
{

    public static class FormatterBuilder
    {
        public static IFormatProvider BuildFormatter(EnumHourMode hourMode)
        {

            if (hourMode == EnumHourMode.Pm)
            {
                return new PmHourFormatter();
            }
            if (hourMode == EnumHourMode.Am)
            {
                return new AmHourFormatter();
            }
            // None, or any other value, returns null, so callers must handle a null provider.
            return null;
        }
    }
}
