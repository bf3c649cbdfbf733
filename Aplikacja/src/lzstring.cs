/*
 * Number and text helpers: fixed-width, zero-padded formatting of decimals and integers, trimming
 * of quantity text, hex-to-byte conversion and digit filtering. The decimal routines split and
 * rebuild the text around DaneStale.KROPKA rather than the culture's separator. They cut extra
 * digits instead of rounding them.
 */
using System;

namespace Aplikacja
{
    public static class lzstring
    {
        public static string lz(decimal p_decWartosc, int p_iDlugosc, int p_iPoPrzecinku)
        {
            // One character of the total width is kept for the separator when decimals are wanted.
            if (p_iPoPrzecinku > 0)
                p_iDlugosc--;

            string zaginolem = "";

            zaginolem = p_decWartosc.ToString();

            // Both '.' and ',' become KROPKA, so the split works whichever decimal separator
            // ToString used.
            zaginolem = zaginolem.Replace(".", DaneStale.KROPKA).Replace(",", DaneStale.KROPKA);

            // A whole number gets a trailing separator, so the split always yields a fractional
            // part, possibly empty.
            if (zaginolem.IndexOf(DaneStale.KROPKA) == -1)
                zaginolem = zaginolem + DaneStale.KROPKA;

            string[] tab_strTablica = zaginolem.Split(new string[] { DaneStale.KROPKA }, StringSplitOptions.None);

            // Example lz(12.5m, 6, 2): the width becomes 5, "12" is padded to "00012" and its last
            // 3 characters "012" are kept, and "5" becomes "500" with its first 2 characters "50"
            // kept, giving "012", KROPKA, "50".
            for (int i = 1; i <= (p_iDlugosc - p_iPoPrzecinku); i++)
                tab_strTablica[0] = "0" + tab_strTablica[0];

            for (int i = 1; i <= p_iPoPrzecinku; i++)
                tab_strTablica[1] = tab_strTablica[1] + "0";

            // Integer digits beyond the width are cut from the left, so lz(1234m, 2, 0) gives
            // "34".
            zaginolem = tab_strTablica[0].Substring(tab_strTablica[0].Length - (p_iDlugosc - p_iPoPrzecinku), p_iDlugosc - p_iPoPrzecinku);

            zaginolem = zaginolem + DaneStale.KROPKA;

            zaginolem = zaginolem + tab_strTablica[1].Substring(0, p_iPoPrzecinku);

            // With zero decimals the result ends in the separator, which is removed here, so
            // lz(7m, 3, 0) gives "007".
            if (zaginolem.IndexOf(DaneStale.KROPKA) == zaginolem.Length - 1)
                zaginolem = zaginolem.Substring(0, zaginolem.Length - 1);

            return zaginolem;
        }

        public static string lz(int p_iWartosc, int p_iDlugosc)
        {
            string zaginolem = "";
            // Adds as many zeros as the width and keeps the last p_iDlugosc characters: lz(42, 5)
            // gives "00042", while lz(123456, 3) gives "456".
            for (int i = 1; i <= p_iDlugosc; i++)
                zaginolem += "0";
            zaginolem += p_iWartosc.ToString();
            zaginolem = zaginolem.Substring(zaginolem.Length - p_iDlugosc, p_iDlugosc);
            return zaginolem;
        }

        public static string PrezentujIlosc(decimal p_decIlosc)
        {
            string strIlosc = p_decIlosc.ToString();

            // If ToString did not produce KROPKA, the text is returned unchanged.
            int ind = strIlosc.IndexOf(DaneStale.KROPKA);
            if (ind >= 0)
            {
                string strCalosc = strIlosc.Substring(0, ind);
                string strUlamek = strIlosc.Substring(ind);

                // Keeps the separator and at most three digits when KROPKA is one character;
                // further digits are cut, not rounded.
                if (strUlamek.Length > 4)
                    strUlamek = strUlamek.Substring(0, 4);

                // Trailing zeros and then the separator itself are removed, so 2, KROPKA, "500"
                // shows as 2, KROPKA, "5", and 3, KROPKA, "000" shows as "3".
                while ((strUlamek.Length > 0) && (strUlamek.Substring(strUlamek.Length - 1, 1) == "0" || strUlamek.Substring(strUlamek.Length - 1, 1) == DaneStale.KROPKA))
                    strUlamek = strUlamek.Substring(0, strUlamek.Length - 1);

                strIlosc = strCalosc + strUlamek;
            }
            return strIlosc;
        }

        public static byte[] string2byte(string wejscie)
        {
            // Two hex characters make one byte, so "0A1F" gives 10 and 31; an odd length makes the
            // last Substring throw.
            int licz; byte[] wynik = new byte[wejscie.Length / 2];
            int zaginolem = 0;
            for (licz = 0; licz < wejscie.Length; licz = licz + 2)
            {
                wynik[zaginolem] = Convert.ToByte(hex2int(wejscie.Substring(licz, 2)));
                zaginolem++;
            }
            return wynik;
        }

        public static int hex2int(string wejscie)
        {
            short indes = (short)wejscie.Length;
            indes--;
            short zaginolem1 = 0;
            int potArt = 1;
            int wynik = 0;
            // Digits are read right to left with weights 1, 16, 256 and so on, so "1F" gives 15 +
            // 1 × 16 = 31.
            for (; indes >= 0; indes--)
            {
                switch (wejscie.Substring(indes, 1))
                {
                    case "0": zaginolem1 = 0; break;
                    case "1": zaginolem1 = 1; break;
                    case "2": zaginolem1 = 2; break;
                    case "3": zaginolem1 = 3; break;
                    case "4": zaginolem1 = 4; break;
                    case "5": zaginolem1 = 5; break;
                    case "6": zaginolem1 = 6; break;
                    case "7": zaginolem1 = 7; break;
                    case "8": zaginolem1 = 8; break;
                    case "9": zaginolem1 = 9; break;
                    case "A": zaginolem1 = 10; break;
                    case "B": zaginolem1 = 11; break;
                    case "C": zaginolem1 = 12; break;
                    case "D": zaginolem1 = 13; break;
                    case "E": zaginolem1 = 14; break;
                    case "F": zaginolem1 = 15; break;
                    // Only 0-9 and uppercase A-F are matched; any other character leaves
                    // zaginolem1 at the previous digit's value, which is 0 for the rightmost
                    // position.
                    default: break;
                }
                wynik += zaginolem1 * potArt;
                potArt *= 16;
            }
            return wynik;
        }

        public static string ZostawTylkoCyfry(string p_strWejscie)
        {
            string strWynik = string.Empty;
            for (int i = 0; i < p_strWejscie.Length; i++)
            {
                // Only ASCII digits pass, so "a-1b2" becomes "12".
                if (p_strWejscie[i] == '0' ||
                    p_strWejscie[i] == '1' ||
                    p_strWejscie[i] == '2' ||
                    p_strWejscie[i] == '3' ||
                    p_strWejscie[i] == '4' ||
                    p_strWejscie[i] == '5' ||
                    p_strWejscie[i] == '6' ||
                    p_strWejscie[i] == '7' ||
                    p_strWejscie[i] == '8' ||
                    p_strWejscie[i] == '9'
                    )
                    strWynik += p_strWejscie[i].ToString();
            }
            return strWynik;
        }
    }
}
