/*
 * Converts byte arrays to uppercase two-digit hex text and parses such text back. Only the
 * unspaced form round-trips, because StringNaBajty expects exactly two hex digits per byte with
 * nothing between them.
 */
using System;
using System.Text;

namespace Narzedzia
{
    /// <summary>
    /// Zamiana tablicy bajtów na tekst szesnastkowy (dwa znaki na bajt) i z powrotem.
    /// </summary>
    public static class ZamianaStringiBajty
    {
        public static string BajtyNaString(byte[] p_Bajty)
        {
            StringBuilder sb = new StringBuilder(p_Bajty.Length * 2);
            foreach (byte b in p_Bajty)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Bajty szesnastkowo, rozdzielone spacjami, np. "1B 50 30"
        /// </summary>
        public static string BajtyNaStringZeSpacjami(byte[] p_Bajty)
        {
            StringBuilder sb = new StringBuilder(p_Bajty.Length * 3);
            foreach (byte b in p_Bajty)
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        public static byte[] StringNaBajty(string p_strTekst)
        {
            // Odd length throws FormatException. For example, "1B50" gives bytes 0x1B and 0x50, an
            // empty string gives an empty array, and a non-hex pair makes Convert.ToByte throw.
            if (p_strTekst.Length % 2 != 0)
            {
                throw new FormatException("Nieparzysta liczba znaków: " + p_strTekst);
            }
            byte[] Wynik = new byte[p_strTekst.Length / 2];
            for (int i = 0; i < Wynik.Length; i++)
            {
                Wynik[i] = Convert.ToByte(p_strTekst.Substring(i * 2, 2), 16);
            }
            return Wynik;
        }
    }
}
