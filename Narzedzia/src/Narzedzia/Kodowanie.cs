using System;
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

        private const string BEZOGONKOW = "acelnoszzACELNOSZZ";
        private static readonly byte[] m_tab_byISO8859_2 = { 0xB1, 0xE6, 0xEA, 0xB3, 0xF1, 0xF3, 0xB6, 0xBC, 0xBF, 0xA1, 0xC6, 0xCA, 0xA3, 0xD1, 0xD3, 0xA6, 0xAC, 0xAF };

        public static byte[] Mazovia(string p_strTekst)
        {
            return DoTablicy(p_strTekst, m_tab_byMazovia);
        }

        public static byte[] GetLatin2(string p_strTekst)
        {
            return DoTablicy(p_strTekst, m_tab_byLatin2);
        }

        /// <summary>
        /// Tekst w kodowaniu Windows dla Europy Środkowo-Wschodniej (strona kodowa 1250)
        /// </summary>
        public static byte[] WindowsEE(string p_strTekst)
        {
            return Encoding.GetEncoding(1250).GetBytes(p_strTekst ?? string.Empty);
        }

        /// <summary>
        /// Bajty w kodowaniu Windows 1250 jako tekst
        /// </summary>
        public static string ZWprost(byte[] p_Bajty)
        {
            return Encoding.GetEncoding(1250).GetString(p_Bajty);
        }

        /// <summary>
        /// Tekst w ASCII: polskie litery bez ogonków, inne znaki spoza ASCII jako '?'
        /// </summary>
        public static byte[] GetBezOgonkow(string p_strTekst)
        {
            return DoTablicy(BezOgonkow(p_strTekst), new byte[0]);
        }

        /// <summary>
        /// Bajty jako znaki (bajt n - znak n)
        /// </summary>
        public static string BajtyNaString(byte[] p_Bajty)
        {
            StringBuilder sb = new StringBuilder(p_Bajty.Length);
            foreach (byte b in p_Bajty)
            {
                sb.Append((char)b);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Zmienia kodowanie polskich liter. Tekst w kodowaniu Windows (1250) to zwykły tekst;
        /// w kodowaniach bajtowych (Latin 2/CP852, Mazovia, ISO 8859-2) każdy znak tekstu to jeden
        /// bajt tego kodowania, jak przy wysyłce do drukarki. Bez_ogonkow usuwa ogonki.
        /// </summary>
        public static string ZmienKodowanieCiaguZnakow(string p_strTekst, EnumKodowanieZnakow p_Z, EnumKodowanieZnakow p_Na)
        {
            if (string.IsNullOrEmpty(p_strTekst) || p_Z == p_Na) return p_strTekst ?? string.Empty;
            byte[] tab_byZ = TablicaKodowania(p_Z);
            string strTekst = tab_byZ == null ? p_strTekst : ZTablicyZnakow(p_strTekst, tab_byZ);
            if (p_Na == EnumKodowanieZnakow.Bez_ogonkow) return BezOgonkow(strTekst);
            byte[] tab_byNa = TablicaKodowania(p_Na);
            return tab_byNa == null ? strTekst : BajtyNaString(DoTablicy(strTekst, tab_byNa));
        }

        private static byte[] TablicaKodowania(EnumKodowanieZnakow p_Kodowanie)
        {
            switch (p_Kodowanie)
            {
                case EnumKodowanieZnakow.Latin2:
                case EnumKodowanieZnakow.CP852:
                    return m_tab_byLatin2;
                case EnumKodowanieZnakow.Mazovia:
                    return m_tab_byMazovia;
                case EnumKodowanieZnakow.ISO8859_2:
                    return m_tab_byISO8859_2;
                default:
                    return null;
            }
        }

        private static string BezOgonkow(string p_strTekst)
        {
            StringBuilder sb = new StringBuilder(p_strTekst ?? string.Empty);
            for (int i = 0; i < sb.Length; i++)
            {
                int iPozycja = POLSKIELITERY.IndexOf(sb[i]);
                if (iPozycja >= 0) sb[i] = BEZOGONKOW[iPozycja];
            }
            return sb.ToString();
        }

        private static byte[] DoTablicy(string p_strTekst, byte[] p_tab_byKody)
        {
            if (p_strTekst == null) return new byte[0];
            byte[] Wynik = new byte[p_strTekst.Length];
            for (int i = 0; i < p_strTekst.Length; i++)
            {
                char c = p_strTekst[i];
                int iPozycja = POLSKIELITERY.IndexOf(c);
                // poza polskimi literami znak 0x80-0xFF idzie jako bajt o tym kodzie (np. separator 0xFE protokołu POSNET)
                Wynik[i] = c < 0x80 ? (byte)c : (iPozycja >= 0 && p_tab_byKody.Length > 0) ? p_tab_byKody[iPozycja] : c < 0x100 && p_tab_byKody.Length > 0 ? (byte)c : (byte)'?';
            }
            return Wynik;
        }

        private static string ZTablicyZnakow(string p_strTekst, byte[] p_tab_byKody)
        {
            StringBuilder sb = new StringBuilder(p_strTekst.Length);
            foreach (char c in p_strTekst)
            {
                int iPozycja = c < 0x100 ? Array.IndexOf(p_tab_byKody, (byte)c) : -1;
                sb.Append(c >= 0x80 && iPozycja >= 0 ? POLSKIELITERY[iPozycja] : c);
            }
            return sb.ToString();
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
