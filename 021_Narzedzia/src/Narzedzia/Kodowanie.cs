using System.Collections.Generic;
using System.Text;

namespace Narzedzia
{
    /// <summary>
    /// Zamiana tekstu zapisanego w kodowaniach DOS (Latin 2 - strona kodowa 852, Mazovia) na tekst;
    /// znaki ASCII zostają jak są, polskie litery są zamieniane według tablicy kodowania.
    /// </summary>
    public static class Kodowanie
    {
        private const string POLSKIELITERY = "ąćęłńóśźżĄĆĘŁŃÓŚŹŻ";
        private static readonly byte[] m_tab_byLatin2 = { 0xA5, 0x86, 0xA9, 0x88, 0xE4, 0xA2, 0x98, 0xAB, 0xBE, 0xA4, 0x8F, 0xA8, 0x9D, 0xE3, 0xE0, 0x97, 0x8D, 0xBD };
        private static readonly byte[] m_tab_byMazovia = { 0x86, 0x8D, 0x91, 0x92, 0xA4, 0xA2, 0x9E, 0xA6, 0xA7, 0x8F, 0x95, 0x90, 0x9C, 0xA5, 0xA3, 0x98, 0xA0, 0xA1 };

        public static string ZLatin2(byte[] p_Bajty)
        {
            return ZTablicy(p_Bajty, m_tab_byLatin2);
        }

        public static string ZMazovii(byte[] p_Bajty)
        {
            return ZTablicy(p_Bajty, m_tab_byMazovia);
        }

        private static string ZTablicy(byte[] p_Bajty, byte[] p_tab_byKody)
        {
            Dictionary<byte, char> Znaki = new Dictionary<byte, char>();
            for (int i = 0; i < p_tab_byKody.Length; i++)
            {
                Znaki[p_tab_byKody[i]] = POLSKIELITERY[i];
            }

            StringBuilder sb = new StringBuilder(p_Bajty.Length);
            foreach (byte b in p_Bajty)
            {
                char c;
                sb.Append(b < 0x80 ? (char)b : Znaki.TryGetValue(b, out c) ? c : '?');
            }
            return sb.ToString();
        }
    }
}
