using System;
using System.Globalization;

namespace Kontrolki.ChartGrid.CustomFieldFormatter
{
    /// <summary>
    /// Formatuje wartości według kopii bieżącej kultury, w której można podmienić oznaczenie
    /// pory dnia (AM/PM).
    /// </summary>
    public abstract class CultureCustomizationFormatter : IFormatProvider, ICustomFormatter
    {
        private readonly CultureInfo m_kultura = (CultureInfo)CultureInfo.CurrentCulture.Clone();

        /// <summary>
        /// Oba oznaczenia (AM i PM) przyjmują podany tekst.
        /// </summary>
        protected void ChangeTimeDesignator(string designator)
        {
            m_kultura.DateTimeFormat.AMDesignator = designator;
            m_kultura.DateTimeFormat.PMDesignator = designator;
        }

        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }
            return m_kultura.GetFormat(formatType);
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            IFormattable formatowalny = arg as IFormattable;
            if (formatowalny != null)
            {
                return formatowalny.ToString(format, m_kultura);
            }
            return arg == null ? string.Empty : arg.ToString();
        }
    }
}
