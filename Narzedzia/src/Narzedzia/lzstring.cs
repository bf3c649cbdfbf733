using System;

namespace Narzedzia
{
    public static class lzstring
    {
        /// <summary>
		/// Przemapowuje decimal na string w odpowiedniej dlugosci.
		/// </summary>
		/// <param name="p_decWartosc">Wejsciowy decimal.</param>
		/// <param name="p_iDlugosc">Dlugosc wyjsciowego stringa.</param>
		/// <param name="p_iPoPrzecinku">Liczba miejsc po przecinku.</param>
		/// <returns></returns>
		public static string lz(decimal p_decWartosc, int p_iDlugosc, int p_iPoPrzecinku)
        {
            // The sign is removed and re-added at the end, so the padding and cutting below work
            // on the absolute value.
            bool bujemny = false;
            if (p_decWartosc < 0)
            {
                bujemny = true;
                p_decWartosc = -1 * p_decWartosc;
            }


            // One character of the total length is kept for the decimal separator. For example,
            // lz(3.5m, 6, 2) gives "003" + separator + "50".
            if (p_iPoPrzecinku > 0)
            {
                p_iDlugosc--;
            }

            string strWynik = "";

            strWynik = p_decWartosc.ToString();


            // Both '.' and ',' are normalized to DaneStale.KROPKA, so the result does not depend
            // on the culture's separator.
            strWynik = strWynik.Replace(".", DaneStale.KROPKA).Replace(",", DaneStale.KROPKA);

            if (strWynik.IndexOf(DaneStale.KROPKA) == -1)
            {
                strWynik += DaneStale.KROPKA;
            }

            string[] tabstrWynik = strWynik.Split(new string[] { DaneStale.KROPKA }, StringSplitOptions.None);
            // Padding with at least as many zeros as the width lets the Substring below always
            // take the rightmost digits; leading digits beyond the width are silently cut off.
            for (int i = 1; i <= p_iDlugosc - p_iPoPrzecinku; i++)
            {
                tabstrWynik[0] = "0" + tabstrWynik[0];
            }
            for (int i = 1; i <= p_iPoPrzecinku; i++)
            {
                tabstrWynik[1] = tabstrWynik[1] + "0";
            }
            // For example, "000003" with width 3 keeps "003"; extra fractional digits are
            // truncated, not rounded.
            strWynik = tabstrWynik[0].Substring(tabstrWynik[0].Length - p_iDlugosc + p_iPoPrzecinku, p_iDlugosc - p_iPoPrzecinku);
            strWynik += DaneStale.KROPKA;
            strWynik += tabstrWynik[1].Substring(0, p_iPoPrzecinku);
            // With zero decimal places the trailing separator is removed again.
            if (strWynik.IndexOf(DaneStale.KROPKA) == strWynik.Length - 1)
            {
                strWynik = strWynik.Substring(0, strWynik.Length - 1);
            }

            // The minus replaces a leading zero so the length is kept; with no leading zero it is
            // put in front of all the digits, so the result is one character longer.
            if (bujemny) //-0,01
            {
                if(strWynik.Substring(0, 1) == "0") //-0,01
                {
                    // Dodanie minusa w odpowiednim miejscu
                    strWynik = "-" + strWynik.Substring(1);
                }
                else
                {
                   //0,01-
                   strWynik = "-" + strWynik;
                }
            }

            return strWynik;
        }

        /// <summary>
        /// Przemapowuje int na string w odpowiedniej dlugosci (wolne miejsca wypelnia zerami po lewej stronie).
        /// </summary>
        /// <param name="p_iWartosc">Wejsciowy int.</param>
        /// <param name="p_iDlugosc">Dlugosc wyjsciowego stringa.</param>
        /// <returns></returns>
        public static string lz(int p_iWartosc, int p_iDlugosc)
        {
            string strWynik = "";

            for (int i = 1; i <= p_iDlugosc; i++)
            {
                strWynik += "0";
            }
            strWynik += p_iWartosc.ToString();
            strWynik = strWynik.Substring(strWynik.Length - p_iDlugosc, p_iDlugosc);

            return strWynik;
        }

        /// <summary>
        /// Zwraca liczbe z co najwyzej trzema miejscami po przecinku, bez koncowych zer
        /// </summary>
        /// <param name="p_decIlosc">Wejsciowa wartosc</param>
        /// <returns>Wartosc dziesietna</returns>
        public static string PrezentujIlosc(decimal p_decIlosc)
        {
            // Uses the current culture's separator and compares it with DaneStale.KROPKA, so if
            // the two differ the value is returned unchanged.
            string strWynik = p_decIlosc.ToString();

            int iPrzecinek = strWynik.IndexOf(DaneStale.KROPKA);
            if (iPrzecinek >= 0)
            {
                string strLewaCzesc = strWynik.Substring(0, iPrzecinek);
                string strPrawaCzesc = strWynik.Substring(iPrzecinek);
                // Keeps the separator plus three digits, truncating: 1.23456 becomes "1.234", and
                // 2.500 becomes "2.5".
                if (strPrawaCzesc.Length > 4)
                {
                    strPrawaCzesc = strPrawaCzesc.Substring(0, 4);
                }
                // Trailing zeros are removed, then the separator itself, so 4.000 becomes "4".
                while (strPrawaCzesc.Length > 0)
                {
                    if (strPrawaCzesc.Substring(strPrawaCzesc.Length - 1, 1) == "0" ||
                        strPrawaCzesc.Substring(strPrawaCzesc.Length - 1, 1) == DaneStale.KROPKA)
                    {
                        strPrawaCzesc = strPrawaCzesc.Substring(0, strPrawaCzesc.Length - 1);
                    }
                    else
                    {
                        break;
                    }
                }
                strWynik = strLewaCzesc + strPrawaCzesc;

            }

            return strWynik;
        }

        /// <summary>
        /// Konwertuje ciag znakow szesnastkowych na tablice bajtow
        /// </summary>
        /// <param name="wejscie">Wejsciowy ciag znakow szesnastkowych.</param>
        /// <returns>Tablica bajtow.</returns>
        public static byte[] string2byte(string wejscie)
        {
            // An odd-length input leaves its last character unpaired, and Substring throws when it
            // reaches it.
            byte[] wyjscie = new byte[wejscie.Length / 2];

            int zstring, zbuffer;
            zbuffer = 0;

            // Each pair of characters gives one byte; for example, "0AFF" gives {10, 255}.
            for (zstring = 0; zstring < wejscie.Length; zstring = zstring + 2)
            {
                wyjscie[zbuffer] = Convert.ToByte(hex2int(wejscie.Substring(zstring, 2)));
                zbuffer = zbuffer + 1;
            }
            return wyjscie;
        }

        /// <summary>
        /// Konwersja ciagu znakow szesnastkowych na wartosc dziesietna
        /// </summary>
        /// <param name="wejscie">Wejsciowy ciag znakow szesnastkowy</param>
        /// <returns>Wartosc dziesietna wejscia</returns>
        public static int hex2int(string wejscie)
        {
            Int16 zchar;
            Int16 znak_aktualnie_analizowany;
            int wartosc;
            int mnoznik;
            mnoznik = 1;
            wartosc = 0;
            zchar = 0;

            // Digits are read from the right, so the multiplier is 16^position. The Int16 index
            // limits input to 32767 characters.
            znak_aktualnie_analizowany = Convert.ToInt16(wejscie.Length - 1);

            while (znak_aktualnie_analizowany >= 0)
            {
                // Only 0-9 and A-F (in either case) are recognized; any other character reuses the
                // previous digit's value instead of failing.
                switch (wejscie.Substring(znak_aktualnie_analizowany, 1))
                {
                    case "0":
                        zchar = 0;
                        break;
                    case "1":
                        zchar = 1;
                        break;
                    case "2":
                        zchar = 2;
                        break;
                    case "3":
                        zchar = 3;
                        break;
                    case "4":
                        zchar = 4;
                        break;
                    case "5":
                        zchar = 5;
                        break;
                    case "6":
                        zchar = 6;
                        break;
                    case "7":
                        zchar = 7;
                        break;
                    case "8":
                        zchar = 8;
                        break;
                    case "9":
                        zchar = 9;
                        break;
                    case "A":
                    case "a":
                        zchar = 10;
                        break;
                    case "B":
                    case "b":
                        zchar = 11;
                        break;
                    case "C":
                    case "c":
                        zchar = 12;
                        break;
                    case "D":
                    case "d":
                        zchar = 13;
                        break;
                    case "E":
                    case "e":
                        zchar = 14;
                        break;
                    case "F":
                    case "f":
                        zchar = 15;
                        break;
                }
                // More than 7 hex digits can overflow int, which wraps around silently without a
                // checked context.
                wartosc = wartosc + (zchar * mnoznik);
                mnoznik = mnoznik * 16;
                znak_aktualnie_analizowany = Convert.ToInt16(znak_aktualnie_analizowany - 1);
            }
            return wartosc;
        }

        /// <summary>
		/// Zamienia wszystko co nie jest cyfra na NIC
		/// </summary>
		/// <param name="p_strWejscie">p_strWejscie.</param>
		/// <returns>string.</returns>
		public static string ZostawTylkoCyfry(string p_strWejscie)
        {
            string strWyjscie = string.Empty;

            for (int i = 0; i < p_strWejscie.Length; i++)
            {
                switch (p_strWejscie[i])
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        strWyjscie += p_strWejscie[i];
                        break;
                }
            }

            return strWyjscie;
        }

        /// <summary>
        /// Sprawdzenie, czy stowo jest liczba.
        /// </summary>
        /// <param name="p_strDane">p_strDane.</param>
        /// <returns>True / False.</returns>
        public static bool IsNumeric(string p_strDane)
        {
            // Uses Visual Basic's rules, which accept more than digits (such as a sign or
            // surrounding spaces), depending on the current culture.
            return Microsoft.VisualBasic.Information.IsNumeric(p_strDane);
        }

        /// <summary>
        /// Sprawdzenie, czy stowo jest liczba.
        /// </summary>
        /// <param name="p_chDane">p_strDane.</param>
        /// <returns>True / False.</returns>
        public static bool IsNumeric(char p_chDane)
        {
            return Microsoft.VisualBasic.Information.IsNumeric(p_chDane);
        }
    }
}
