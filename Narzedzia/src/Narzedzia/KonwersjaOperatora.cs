/*
 * Provides two deterministic transforms, both named Zmiana. The integer form doubles the value and
 * XORs it with a fixed constant. The string form inserts the input into the fixed template S at an
 * offset derived from its bytes, hashes the result with SHA-256 and maps the hash bytes onto
 * characters of S1, giving a 50-character string. Equal inputs always give equal outputs, so
 * stored results can be compared.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Narzedzia
{
    public class KonwersjaOperatora
    {
        public int Zmiana(int Weszlo)
        {
            // Zero and negative inputs map to 0.
            if (Weszlo <= 0) return 0;

            string S5 = Weszlo.ToString().Trim();
            string S4 = string.Empty;
            if (S5.Length < 10)
            {
                for (int i = 0; i < S3.Length; i++)
                {
                    S4 += i < S5.Length ? S5[i] : S3[i];
                }
            }
            // The doubling can overflow int, and it wraps in the default unchecked context before
            // the XOR.
            if (!int.TryParse(S5, out Weszlo)) return 0;
            Weszlo *= 2;

            Weszlo ^= S2;
           

            return Weszlo;
        }
		
		public string Zmiana(string Weszlo)
        {
            Weszlo = Weszlo.Trim();
            if (Weszlo.Length == 0)
            {
                return string.Empty;
            }
            // At most 49 characters of the input are kept.
            if (Weszlo.Length > 49)
            {
                Weszlo = Weszlo.Substring(0, 49);
            }
            byte[] Input = UnicodeEncoding.Unicode.GetBytes(Weszlo);
            long suma = 0;
            int i;
            for (i = 0; i < Input.Length; i++)
            {
                // This is a weighted sum of the UTF-16 bytes, each byte squared and multiplied by
                // its index. For example, "A" has the bytes 65 and 0 and sums to 65*65*0 + 0 = 0.
                suma += Input[i] * Input[i] * i;
            }
            // suma becomes the insertion offset. It is reduced modulo S.Length minus the byte
            // count (twice the character count), or fixed at 19 once the byte count reaches
            // S.Length.
            if (S.Length - Input.Length > 0)
                suma %= S.Length - Input.Length;
            else suma = 19;
            string Wyjscie2 = string.Empty;
            for (i = 0; i < S.Length; i++)
            {
                // Input characters replace S from offset suma onward. Positions before the offset
                // or past the input keep S's characters, and input that runs past the end of S is
                // dropped.
                if (i < suma || (i - suma >= Weszlo.Length))
                {
                    Wyjscie2 += S[i];
                }
                else
                {
                    Wyjscie2 += Weszlo[(int)(i - suma)];
                }
            }
            Input = UnicodeEncoding.Unicode.GetBytes(Wyjscie2);               
            HashAlgorithm Test = new SHA256Managed();

            byte[] Hash = Test.ComputeHash(Input);
            Wyjscie2 = string.Empty;

            byte bajt = 0;
            // SHA-256 gives 32 bytes, so the bytes are reused cyclically to produce 50 output
            // characters.
            for (int j = 0; j < 50; j++)
            {
                if (j < Hash.Length) bajt = Hash[j];
                else bajt = Hash[j % Hash.Length];
                Wyjscie2 += S1[bajt];
            }
            return Wyjscie2;

        }

        private int S2 = 1985724571;
   
        private string S3 = "817463689";
        
        private string S = "Y8^#vF+ld%3#cFaE){|/#bGAIopkGR@GjYp=_&cDEWaF:;]><B";
        private string S1 = "gQ54XHsSdjNZhBtGXGQHhhPKQqAMFadztdy9REAjQBxzdMQPsrX2avPdJKaYtYngTGbuWe7bcZzFSBEzkk683XSBxMUXU9jeVcEHnRq7mLLgDAP3gy7KJeBF9cmafX2FWBKgGAvvswn2gxTtcdRnQ5D95serdhzKbxzhxPdQyy2MLQmkFSNjtYppFspQeTqj6fJ2EGLrpzPKScJPJ5sxnRvLY8z7mqPd9XANaw896seb5w6LbJjjfHHbgCdzYcMJ";

    }
}
