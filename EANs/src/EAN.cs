/*
 * Splits a scanned code string into parts and exposes them through read-only properties. The
 * constructor stores the whole input and cuts off its first three characters as a prefix. Only
 * when that prefix is "019" does it hand the rest to Odczytaj019; any other input is kept whole as
 * the EAN13 value. Odczytaj019 takes the next 13 characters as EAN13, then repeatedly reads a
 * two-character code and consumes the field it introduces (batch, shelf-life date or quantity).
 * Fields that no code sets keep their defaults of empty string, null or false, and a malformed
 * field makes the constructor throw.
 */
using System;

namespace EANs
{
    public class EAN
    {
        /// <summary>
        /// Holds the input exactly as passed, whichever branch the constructor takes.
        /// </summary>
        private String m_strPelnyKod = String.Empty;
        private String m_strPrefiks = String.Empty;
        private String m_strEAN13 = String.Empty;
        /// <summary>
        /// Set only by codes 30 and 31, as the code plus its two position characters, for example
        /// "3103"; a later 30 or 31 field overwrites an earlier one.
        /// </summary>
        private String m_strTyp = String.Empty;
        /// <summary>
        /// True only after a code 31 amount parses successfully; code 30 leaves it false.
        /// </summary>
        private bool m_bCzyKodWazony;

        /// <summary>
        /// These three stay null or empty unless Odczytaj019 meets the matching code.
        /// </summary>
        private decimal? m_decIlosc = null;
        private DateTime? m_dtDataPrzydatnosci = null;
        private String m_strPartia = String.Empty;


        public String PelnyKod
        {
            get { return m_strPelnyKod; }
        }

        public String Prefiks
        {
            get { return m_strPrefiks; }
        }

        public String EAN13
        {
            get { return m_strEAN13; }
        }

        public String Typ
        {
            get { return m_strTyp; }
        }

        public bool CzyKodWazony
        {
            get { return m_bCzyKodWazony; }
        }

        public decimal? Ilosc
        {
            get { return m_decIlosc; }
        }

        public DateTime? DataPrzydatnosci
        {
            get { return m_dtDataPrzydatnosci; }
        }

        public String Partia
        {
            get { return m_strPartia; }
        }



        public EAN(String m_strEAN128)
        {
            //	Początek	Ilość cyfr	Opis
            //	10	        9 lub 10	« Batch or version number
            //	15	        8	        « Date of minimum shelf life « DDMMRRRR
            //	30	        2 + 6	    « Variable measure trade item amount in units
            //	31	        2 + 6	    « Variable measure trade item amount in kg

            String m_strEAN128BezPrefiksu = m_strEAN128;
            m_strPelnyKod = m_strEAN128;

            // Inputs shorter than three characters keep an empty prefix, so they fall into the
            // else branch and become EAN13 whole.
            if (m_strEAN128BezPrefiksu.Length >= 3)
            {
                m_strPrefiks = m_strEAN128BezPrefiksu.Substring(0, 3);
                m_strEAN128BezPrefiksu = m_strEAN128BezPrefiksu.Substring(3);
            }

            if (m_strPrefiks == "019")
            {
                Odczytaj019(m_strEAN128BezPrefiksu);
            }
            else
            {
                // Uses the full input, not the shortened string, so a code without the 019 prefix
                // keeps its first three characters.
                m_strEAN13 = m_strEAN128;
            }
        }


        /// <summary>
        /// Consumes the string from the left, and each step cuts off the part it has read, so the
        /// order of fields in the input decides the order of parsing. After the 13-character EAN13,
        /// the rest must be a sequence of two-character codes, each followed by its field.
        /// </summary>
        private void Odczytaj019(String m_strEAN128BezPrefiksu)
        {
            String m_strRozwazanyEAN = m_strEAN128BezPrefiksu;

            if (m_strRozwazanyEAN.Length >= 13)
            {
                m_strEAN13 = m_strRozwazanyEAN.Substring(0, 13);
                m_strRozwazanyEAN = m_strRozwazanyEAN.Substring(13);
            }
            else
            {
                // Input after the 019 prefix must supply at least 13 characters; anything shorter
                // makes the constructor throw.
                throw new Exception("Brak kodu EAN13");
            }

            // Ends when the string is used up. An unknown code falls through to default with only
            // its two characters dropped, so the characters after it are read as the next code.
            while (m_strRozwazanyEAN.Length > 0)
            {
                String m_strKodPredefiniowany = String.Empty;

                // A single trailing character cannot form a code; this break leaves the while
                // loop, not the switch, and the character is ignored.
                if (m_strRozwazanyEAN.Length >= 2)
                    m_strKodPredefiniowany = m_strRozwazanyEAN.Substring(0, 2);
                else
                    break;

                m_strRozwazanyEAN = m_strRozwazanyEAN.Substring(2);

                switch (m_strKodPredefiniowany)
                {
                    case "10":
                        // Numer seryjny - Serial
                        if (m_strRozwazanyEAN.Length >= 9)
                        {
                            // Exactly nine characters left means the batch ends the code, so all
                            // of it is taken.
                            if (m_strRozwazanyEAN.Length == 9)
                            {
                                m_strPartia = m_strRozwazanyEAN;
                                m_strRozwazanyEAN = String.Empty;
                                // zakończ 
                            }
                            else
                            {
                                // With more than nine left, a leading zero marks a ten-character
                                // field: for "0123456789" followed by more, the zero is skipped,
                                // the batch becomes "123456789" and ten characters are removed.
                                // Otherwise exactly nine are taken.
                                if (m_strRozwazanyEAN.Substring(0, 1) == "0")
                                {
                                    m_strPartia = m_strRozwazanyEAN.Substring(1, 9);
                                    m_strRozwazanyEAN = m_strRozwazanyEAN.Substring(10);
                                }
                                else
                                {
                                    m_strPartia = m_strRozwazanyEAN.Substring(0, 9);
                                    m_strRozwazanyEAN = m_strRozwazanyEAN.Substring(9);
                                }
                            }
                        }
                        else
                            throw new Exception("Zbyt krótka informacja o partii towaru po kodzie 10 [" + m_strRozwazanyEAN.Length + "]");

                        break;

                    case "15":
                        if (m_strRozwazanyEAN.Length >= 8)
                        {
                            String m_strData = m_strRozwazanyEAN.Substring(0, 8);
                            String rok, miesiac, dzien;
                            m_strRozwazanyEAN = m_strRozwazanyEAN.Substring(8);

                            // The eight digits are read as DDMMYYYY, so the year is the last four
                            // and the day the first two.
                            rok = m_strData.Substring(4, 4);
                            miesiac = m_strData.Substring(2, 2);
                            dzien = m_strData.Substring(0, 2);
                            int roki = 0, miesiace = 0, dnie = 0;
                            if (!Int32.TryParse(rok, out roki))
                                throw new Exception("Nieudana konwersja na wartosc rok [" + rok + "]");
                            if (!Int32.TryParse(miesiac, out miesiace))
                                throw new Exception("Nieudana konwersja na wartosc miesiąc [" + miesiac + "]");
                            if (!Int32.TryParse(dzien, out dnie))
                                throw new Exception("Nieudana konwersja na wartosc dzień [" + dzien + "]");
                            // The DateTime constructor rejects values such as month 13 or day 0;
                            // that error is replaced by one whose message carries the eight raw
                            // characters.
                            try
                            {
                                DateTime dtData = new DateTime(roki, miesiace, dnie);
                                m_dtDataPrzydatnosci = dtData;
                            }
                            catch
                            {
                                throw new Exception("Nieudana konwersja na datę ważności [" + m_strData + "]");
                            }
                        }
                        else
                            throw new Exception("Zbyt krótka informacja o dacie ważności po kodzie 15 [" + m_strRozwazanyEAN.Length + "]");

                        break;

                    case "30":
                    case "31":
                        // The two characters after the code are the position; they are read before
                        // the six-digit amount.
                        if (m_strRozwazanyEAN.Length >= 2)
                        {
                            String m_strMiejsce = m_strRozwazanyEAN.Substring(0, 2);
                            m_strRozwazanyEAN = m_strRozwazanyEAN.Substring(2);

                            m_strTyp = m_strKodPredefiniowany + m_strMiejsce;
                            decimal podzial = 1;

                            // The second digit of the position gives the number of decimals, so
                            // with "03" "001250" becomes 1.25 and with "02" it becomes 12.5.
                            int o_iMiejsca = 0;
                            // A non-digit second position character leaves the divisor at 1, so
                            // the amount is used undivided.
                            if (Int32.TryParse(m_strMiejsce.Substring(1, 1), out o_iMiejsca))
                                for (int i = 0; i < o_iMiejsca; i++)
                                    podzial *= 10;

                            if (m_strRozwazanyEAN.Length >= 6)
                            {
                                String m_strIlosc = m_strRozwazanyEAN.Substring(0, 6);
                                m_strRozwazanyEAN = m_strRozwazanyEAN.Substring(6);
                                decimal o_decIlosc = 0;

                                if (Decimal.TryParse(m_strIlosc, out o_decIlosc))
                                {
                                    m_decIlosc = o_decIlosc / podzial;

                                    // The flag is set only after the division succeeds, so a 31
                                    // field with an unparsable amount throws without marking the
                                    // code as weighted.
                                    if (m_strKodPredefiniowany == "31")
                                        m_bCzyKodWazony = true;
                                }
                                else
                                    throw new Exception("Nieudana konwersja na ilość [" + m_strIlosc + "]");
                            }
                            else
                                throw new Exception("Zbyt krótka informacja o ilości po kodzie 30 lub 31 [" + m_strRozwazanyEAN.Length + "]");
                        }
                        else
                            throw new Exception("Zbyt krótka informacja po kodzie 30 lub 31 [" + m_strRozwazanyEAN.Length + "]");

                        break;

                    default:
                        break;
                }
            }
        }

    }
}
