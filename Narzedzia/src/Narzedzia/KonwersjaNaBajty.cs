using System;

namespace Narzedzia
{
    /// <summary>
    /// Liczba jako pole bajtowe protokołu urządzenia: najmłodszy bajt pierwszy (little endian).
    /// </summary>
    public static class KonwersjaNaBajty
    {
        /// <summary>
        /// p_iIloscBajtow najmłodszych bajtów liczby, od najmłodszego, np. (0x0102, 2) daje { 0x02, 0x01 }
        /// </summary>
        public static byte[] ZamienNaBajtyWprost(long p_lLiczba, int p_iIloscBajtow)
        {
            byte[] Wynik = new byte[p_iIloscBajtow];
            for (int i = 0; i < p_iIloscBajtow; i++)
            {
                Wynik[i] = (byte)(p_lLiczba & 0xFF);
                p_lLiczba >>= 8;
            }
            return Wynik;
        }
    }
}
