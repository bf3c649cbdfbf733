using System.Globalization;

namespace Narzedzia
{
    /// <summary>
    /// Kwota jako tekst do wydruku: kropka dziesiętna, dwa miejsca (np. 6.00).
    /// </summary>
    public static class Kwota2String
    {
        public static string KwotaWPostaciString(decimal p_decKwota)
        {
            return ZaokraglanieLiczb.ZaokraglijKwote(p_decKwota).ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
