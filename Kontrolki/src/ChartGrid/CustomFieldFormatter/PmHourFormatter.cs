/*
 * Maps an integer section to a half-day label: 0 gives "AM" and any other value, such as 1 or -1,
 * gives "PM".
 */
using System;

namespace Kontrolki.ChartGrid.CustomFieldFormatter
{
    public class PmHourFormatter : IFormatProvider, ICustomFormatter
    {
        #region ICustomFormatter Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // This is an unboxing cast, so a boxed long or short throws InvalidCastException.
            int section = (int)arg;
            if (section == 0)
            {
                return "AM";
            }
            return "PM";
        }

        #endregion
    }
}
