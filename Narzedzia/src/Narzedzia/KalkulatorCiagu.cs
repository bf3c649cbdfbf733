/*
 * Evaluates an arithmetic string with +, -, * and / and decimal numbers, and returns the result as
 * a string, or null when the input cannot be evaluated. Both '.' and ',' are first normalised to
 * the current culture's separator. Subtraction is rewritten as adding negative terms, and the
 * string is split on '+'. Each term is reduced left to right over * and /, and the terms are then
 * summed, so * and / bind tighter than + and -. Parentheses are not handled, and other characters
 * inside a term are ignored.
 */
using System;

namespace Narzedzia
{
    public static class KalkulatorCiagu
    {
        public static string Oblicz(string p_strWejscie)
        {
            // Empty input returns an empty string rather than null.
            if (p_strWejscie.Length == 0) return "";
            p_strWejscie = p_strWejscie.Replace(".", DaneStale.KROPKA);
            p_strWejscie = p_strWejscie.Replace(",", DaneStale.KROPKA);
            if ((p_strWejscie[0] >= '0' && p_strWejscie[0] <= '9') || p_strWejscie[0] == '-')
            {
                string strWejsciePoPrzeksztalceniu = "";
                char znak = '?';
                for (int i = 0; i < p_strWejscie.Length; i++)
                {
                    // A '-' that does not follow * or / becomes "+-", so "5-3" turns into "5+-3"
                    // and splits into "5" and "-3". After * or / the '-' stays inside the term, so
                    // "6*-2" remains one term. In the "+-" branch znak is not updated.
                    if (p_strWejscie[i] == '-')
                    {
                        if (znak != '*' && znak != '/')
                            strWejsciePoPrzeksztalceniu += "+" + p_strWejscie[i];
                        else
                        {
                            znak = p_strWejscie[i];
                            strWejsciePoPrzeksztalceniu += p_strWejscie[i];
                        }
                    }
                    else
                    {
                        znak = p_strWejscie[i];
                        strWejsciePoPrzeksztalceniu += p_strWejscie[i];
                    }
                }
                // RemoveEmptyEntries drops empty pieces, so a leading "-4" that became "+-4"
                // yields just "-4".
                string[] arrWyrazenia = strWejsciePoPrzeksztalceniu.Split(new char[] { '+' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arrWyrazenia.Length; i++)
                {
                    // wynikCzesciowy accumulates the term's product or quotient, and wynikZnak
                    // flips once for each '-'. wynik buffers the digits of the current number, and
                    // mul and div remember the pending operator.
                    decimal wynikCzesciowy = 1;
                    decimal wynikZnak = 1;
                    string wynik = "";
                    bool mul = false;
                    bool div = false;
                    for (int j = 0; j < arrWyrazenia[i].Length; j++)
                    {
                        // An operator flushes the buffered number into wynikCzesciowy using the
                        // previous operator, then records itself. Two operators in a row leave
                        // wynik empty and return null.
                        if (arrWyrazenia[i][j] == '/' || arrWyrazenia[i][j] == '*')
                        {
                            if (wynik.Length == 0)
                            {
                                return null;
                            }
                            decimal dWynik = 0;
                            try
                            {
                                dWynik = Convert.ToDecimal(wynik);
                            }
                            catch
                            {
                                return null;
                            }
                            wynik = "";
                            if (div)
                            {
                                // Division by zero returns null instead of throwing.
                                if (dWynik != 0)
                                    wynikCzesciowy /= dWynik;
                                else
                                    return null;
                                div = false;
                            }
                            else if (mul)
                            {
                                wynikCzesciowy *= dWynik;
                                mul = false;
                            }
                            else if (mul == false && div == false)
                            {
                                wynikCzesciowy = dWynik;
                            }

                            if (arrWyrazenia[i][j] == '/')
                                div = true;
                            else if (arrWyrazenia[i][j] == '*')
                                mul = true;
                        }
                        else if (arrWyrazenia[i][j] == '-')
                        {
                            // A '-' anywhere in the term flips the sign of the whole term, so
                            // "6*-2" evaluates as -(6*2) = -12.
                            wynikZnak *= -1;
                        }
                        else if ((arrWyrazenia[i][j] >= '0' && arrWyrazenia[i][j] <= '9') || arrWyrazenia[i][j] == Narzedzia.DaneStale.KROPKA[0])
                        {
                            wynik += arrWyrazenia[i][j];
                        }


                    }
                    // The term must end in a digit so that its last number is flushed; a trailing
                    // operator or separator gives null.
                    if (arrWyrazenia[i][arrWyrazenia[i].Length - 1] >= '0' && arrWyrazenia[i][arrWyrazenia[i].Length - 1] <= '9')
                    {
                        decimal dWynik = 0;
                        try
                        {
                            dWynik = Convert.ToDecimal(wynik);
                        }
                        catch
                        { return null; }
                        if (div)
                        {
                            if (dWynik != 0)
                                wynikCzesciowy /= dWynik;
                            else
                                return null;
                            div = false;
                        }
                        else if (mul)
                        {
                            wynikCzesciowy *= dWynik;
                            mul = false;
                        }
                        else if (mul == false && div == false)
                        {
                            wynikCzesciowy = dWynik;
                        }
                    }
                    else
                    {
                        return null;
                    }


                    // The term is stored back as a decimal string for the summing pass. ToString
                    // uses the current culture, which matches Convert.ToDecimal below.
                    arrWyrazenia[i] = (wynikZnak * wynikCzesciowy).ToString();
                }
                decimal wynikOstateczny = 0;
                bool minus = false;
                for (int i = 0; i < arrWyrazenia.Length; i++)
                {
                    if (arrWyrazenia[i] == "-")
                        minus = true;
                    else
                    {
                        decimal dWynik = 0;
                        try
                        {
                            dWynik = Convert.ToDecimal(arrWyrazenia[i]);
                        }
                        catch
                        { return null; }
                        if (minus)
                        {
                            minus = false;
                            dWynik *= -1;
                        }
                        wynikOstateczny += dWynik;
                    }
                }

                // For example, "2+3*4" gives the terms 2 and 12 and returns "14". "10/4-1" gives
                // 2.5 and -1 and returns 1.5, written with the culture's separator.
                return wynikOstateczny.ToString();
            }
            // Input that starts with anything other than a digit or '-', including '+' or a space,
            // returns null.
            return null;
        }
    }
}
