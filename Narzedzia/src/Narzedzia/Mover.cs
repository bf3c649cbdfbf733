/*
 * Turns a string into digits and reorders them in blocks of 17. Each non-digit is replaced by a
 * running counter, and the digit string is padded with '0' to a multiple of 17. Each block is then
 * written as a fixed sequence of 19 picks from its positions, followed by the block index.
 */
using System;

namespace Narzedzia
{
    public static class Mover
    {
        public static string Przesun(string Wejscie)
        {
            string Wyjscie = string.Empty;
            Wejscie = Wejscie.Trim();

            int licznik = 0;

            int num;

            for (int i = 0; i < Wejscie.Length; i++)
            {
                // Each non-digit is replaced by the number of non-digits seen before it, so "A1B"
                // becomes "011". Counters from 10 upward insert two digits.
                if (int.TryParse(Wejscie.Substring(i, 1), out num))
                    Wyjscie += Wejscie.Substring(i, 1);
                else
                {
                    Wyjscie += licznik.ToString().Trim();
                    licznik++;
                }
            }

            Wejscie = Wyjscie; Wyjscie = string.Empty;

            // Pads with '0' up to the next multiple of 17; empty input stays empty, and the method
            // then returns "".
            while (Wejscie.Length % 17 != 0)
            {
                Wejscie += "0";
                licznik++;
            }

            licznik = 0;

            // The length is already a multiple of 17, so integer division gives the block count
            // and the rounding changes nothing.
            for (int i = 0; i < System.Math.Round((decimal)(Wejscie.Length / 17), 0, MidpointRounding.AwayFromZero); i++)
            {
                Wyjscie += Wejscie[17 * i + 8];
                Wyjscie += Wejscie[17 * i + 0];
                Wyjscie += Wejscie[17 * i + 16];
                Wyjscie += Wejscie[17 * i + 2];
                Wyjscie += Wejscie[17 * i + 13];
                Wyjscie += Wejscie[17 * i + 7];
                Wyjscie += Wejscie[17 * i + 11];
                Wyjscie += Wejscie[17 * i + 5];
                Wyjscie += Wejscie[17 * i + 15];
                Wyjscie += Wejscie[17 * i + 1];
                Wyjscie += Wejscie[17 * i + 3];
                Wyjscie += Wejscie[17 * i + 10];
                Wyjscie += Wejscie[17 * i + 4];
                Wyjscie += Wejscie[17 * i + 9];
                Wyjscie += Wejscie[17 * i + 12];
                Wyjscie += Wejscie[17 * i + 1];
                Wyjscie += Wejscie[17 * i + 14];
                Wyjscie += Wejscie[17 * i + 1];
                Wyjscie += Wejscie[17 * i + 6];

                // The block index is appended after each block, so each block adds 19 characters
                // plus the digits of its index.
                Wyjscie += licznik.ToString().Trim();
                licznik++;
            }

            return Wyjscie;
        }


    }
}
