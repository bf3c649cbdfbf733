/*
 * Builds an EAN-8 code string. The input is cut or zero-padded to seven digits, and a check digit
 * with alternating weights 3 and 1 is appended. If any character is not a digit, it returns an
 * empty string instead.
 */
using System;


namespace Narzedzia
{
    public class EAN8
    {
        public EAN8()
        {
        }

        public String Generuj(Int32 Numer)
        {
            // A negative number's string starts with a minus sign, which fails the digit check
            // below and yields String.Empty.
            return DodajLiczbeKontrolna(Numer.ToString().Trim());
        }

        public String DodajLiczbeKontrolna(String Wejscie)
        {
            Wejscie = Wejscie.Trim();
            if (Wejscie.Length > 7) //zła zmienna wejściowa.
            {
                Wejscie = Wejscie.Substring(0, 7);
            }


            while (Wejscie.Length < 6)
            {
                Wejscie = "0" + Wejscie;
            }

            // After the padding loop, only a six-digit string gets the leading 2; a
            // seven-character input is kept as is.
            if (Wejscie.Length < 7)
            {
                Wejscie = "2" + Wejscie;
            }

            Int32 iSuma1 = 0;
            Int32 iSuma2 = 0;
            Int32 i = 0;

            for (i = 0; i < Wejscie.Length; i += 2)
            {
                if (lzstring.IsNumeric(Wejscie.Substring(i, 1)))
                {
                    iSuma1 += System.Convert.ToInt32(Wejscie.Substring(i, 1));
                }
                else
                {
                    return String.Empty;
                }
            }

            iSuma1 = 3 * iSuma1;
            for (i = 1; i < Wejscie.Length; i += 2)
            {
                if (lzstring.IsNumeric(Wejscie.Substring(i, 1)))
                {
                    iSuma2 += System.Convert.ToInt32(Wejscie.Substring(i, 1));
                }
                else
                {
                    return String.Empty;
                }
            }

            iSuma1 += iSuma2;
            // This takes the remainder modulo 10. For example, Numer 123 becomes 2000123, and the
            // weighted sum is 3*(2+0+1+3)+(0+0+2)=20. The remainder is 0, so the check digit stays
            // 0 and the result is 20001230.
            iSuma2 = (Int32)((decimal)iSuma1 - (10 * System.Math.Floor((decimal)(iSuma1 / 10))));

            if (iSuma2 > 0)
            {
                iSuma2 = 10 - iSuma2;
            }

            return Wejscie + iSuma2.ToString().Trim();
        }

    }
}
