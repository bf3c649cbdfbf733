// Stand-in for DevExpress FormatInfo (outside UI suite, not served here): only the members Back end calls.
using System;

namespace DevExpress.Utils
{
    /// <summary>How a value is turned into display text: type and .NET format string.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;
        public IFormatProvider Format { get; set; }

        /// <summary>Formats the value with FormatString (as a .NET format) when one is set.</summary>
        public string GetDisplayText(object p_wartosc)
        {
            if (p_wartosc == null || p_wartosc == DBNull.Value) return string.Empty;
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && p_wartosc is IFormattable)
            {
                string strFormat = FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}";
                return string.Format(Format, strFormat, p_wartosc);
            }
            return Convert.ToString(p_wartosc);
        }
    }
}
