/*
 * Serves as both format provider and formatter, returning itself from GetFormat and passing every
 * argument, whatever the format string, to SkrotyNazwMiesiecyIDni.Get().SformatowanaData for its
 * text.
 */
using System;

namespace Kontrolki.ChartGrid.CustomFieldFormatter
{
    public class PeriodFormatter : IFormatProvider, ICustomFormatter
    {

        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        #endregion

        #region ICustomFormatter Members

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            return SkrotyNazwMiesiecyIDni.Get().SformatowanaData(arg);
        }

        #endregion
    }
}
