/*
 * Rounds decimals with halves going away from zero: amounts to 2 places, quantities to 3, or to
 * any count. For example, 2.345 becomes 2.35 and -2.345 becomes -2.35.
 */
using System;

namespace Narzedzia
{
    /// <summary>
    /// Zaokrąglenia kwot (2 miejsca) i ilości (3 miejsca), połówki od zera.
    /// </summary>
    public static class ZaokraglanieLiczb
    {
        public static decimal ZaokraglijKwote(decimal p_decKwota)
        {
            return ZaokraglijDoIloscMiejsc(p_decKwota, 2);
        }

        public static decimal ZaokraglijIlosc(decimal p_decIlosc)
        {
            return ZaokraglijDoIloscMiejsc(p_decIlosc, 3);
        }

        public static decimal ZaokraglijDoIloscMiejsc(decimal p_decWartosc, int p_iIloscMiejsc)
        {
            return Math.Round(p_decWartosc, p_iIloscMiejsc, MidpointRounding.AwayFromZero);
        }

        public static int ZaokraglijDoInt(decimal p_decWartosc)
        {
            // 2.5 gives 3 and -2.5 gives -3. A rounded value outside the int range throws
            // OverflowException on the cast.
            return (int)Math.Round(p_decWartosc, 0, MidpointRounding.AwayFromZero);
        }
    }
}
