using System;
using Narzedzia;

namespace Bramki
{
    /// <summary>
    /// String helpers the gate code calls as extensions: a translated text and a format.
    /// </summary>
    internal static class RozszerzeniaNapisow
    {
        /// <summary>
        /// The text in the current language (Napisy.Napis).
        /// </summary>
        public static string Napis(this string p_strNapis)
        {
            return Napisy.Napis(p_strNapis);
        }

        /// <summary>
        /// String.Format with the text as the format.
        /// </summary>
        public static string FormatWith(this string p_strFormat, params object[] p_argumenty)
        {
            return String.Format(p_strFormat, p_argumenty);
        }
    }
}
