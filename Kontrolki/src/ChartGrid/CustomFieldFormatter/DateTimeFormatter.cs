/*
 * Formats a boxed DateTime as day and month joined by a hyphen, unpadded, ignoring the format
 * string: day 5 of month 3 becomes "5-3". A non-DateTime arg makes the cast throw.
 */
using System;

namespace Kontrolki.ChartGrid.CustomFieldFormatter
{
    public class DateTimeFormatter : IFormatProvider, ICustomFormatter
    {
        #region ICustomFormatter Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            var data = (DateTime)arg;
            return String.Format("{0}-{1}", data.Day, data.Month);
        }

        #endregion
    }
}
