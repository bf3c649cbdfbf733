using System.Text;

namespace DrukarkaFiskalna
{
    public static class SumaKontrolna
    {
        /// <summary>
        /// czesto spotykana funkcja w dawnym czytniku idTeco
        /// </summary>
        /// <param name="p_abyWejscie"></param>
        public static string CC(byte[] p_abyWejscie)
        {
            // The XOR starts from 0xFF, so an empty array gives "FF" and {0x01} gives "FE".
            byte byPom = 0xFF;

            for (int nLp = 0; nLp < p_abyWejscie.Length; nLp++)
            {
                byPom ^= p_abyWejscie[nLp];
            }

            string s = string.Format("{0:X}", byPom);

            return s.PadLeft(2, '0');
        }

        /// <summary>
        /// czesto spotykana funkcja w dawnej aplikacji wplywówki ale dziala inaczej niz CC wiec nazwa CC8
        /// </summary>
        /// <param name="p_abyWejscie"></param>
        public static byte CC8(byte[] p_abyWejscie)
        {
            byte byPom = 0xFF;

            for (int nLp = 0; nLp < p_abyWejscie.Length; nLp++)
            {
                byPom ^= p_abyWejscie[nLp];
            }

            // The result is negated, so this equals the plain XOR of the bytes: an empty array
            // gives 0.
            return (byte)~byPom;
        }


        /// <summary>
        /// najprostrza suma kontrolna z wejscia string na wyjsciu string, odwrotnosc - patrz poprzednia funkcja
        /// </summary>
        /// <param name="Wejscie"></param>
        /// <returns></returns>
        public static string XOR(string Wejscie)
        {
            // The text is taken as UTF-8 bytes, so a non-ASCII character adds more than one byte
            // to the XOR.
            byte[] Bajty = System.Text.Encoding.UTF8.GetBytes(Wejscie);
            byte Suma = XORByte(Bajty);
            return Suma.ToString("X2");
        }
        /// <summary>
        /// najprostrza suma kontrolna z wejscia tablica bajtów na wyjsciu bajt
        /// </summary>
        /// <param name="Wejscie"></param>
        /// <returns></returns>
        public static byte XORByte(byte[] Wejscie)
        {
            // An empty input gives 0.
            if (Wejscie.Length < 1)
                return 0;

            byte Wynik = Wejscie[0];
            for (int i = 1; i < Wejscie.Length; i++)
                Wynik = (byte)(Wynik ^ Wejscie[i]);
            return Wynik;
        }
        /// <summary>
        /// XOR wszystkich bajtów, wynik w typie char
        /// </summary>
        /// <param name="Wejscie"></param>
        /// <returns></returns>
        public static char XORWPostaciBajtu(string Wejscie)
        {
            byte[] Bajty = System.Text.Encoding.UTF8.GetBytes(Wejscie);
            if (Bajty.Length < 1)
                return (char)0x00;

            byte Wynik = Bajty[0];
            for (int i = 1; i < Bajty.Length; i++)
                Wynik = (byte)(Wynik ^ Bajty[i]);
            return (char)Wynik;
        }


        /// <summary>
        /// sumowanie wszystkich znaków, bez wartosci pierwszego znaku
        /// </summary>
        /// <param name="Wejscie"></param>
        /// <returns></returns>
        public static string Suma(string Wejscie)
        {
            byte[] Bajty = System.Text.Encoding.UTF8.GetBytes(Wejscie);
            if (Bajty.Length < 1)
                return "0000";
            int Suma = 0;
            // The first byte is skipped on purpose; "ABC" sums only B and C, 0x42+0x43 = 0x0085.
            for (int i = 1; i < Bajty.Length; i++)
                Suma = Suma + (int)Bajty[i];

            string Wynik = Suma.ToString("X4");
            // Only the lowest four hex digits are kept, so the sum wraps at 0x10000.
            if (Wynik.Length > 4)
                Wynik = Wynik.Substring(Wynik.Length - 4, 4);

            return Wynik;
        }

    }
}
