using System;
using System.Globalization;
using System.Net;

namespace ZalveTo
{
    /// <summary>
    /// Bieżący czas z internetu, niezależny od zegara komputera: nagłówek Date odpowiedzi serwera
    /// czasu NIST.
    /// </summary>
    public static class CzasInternetowy
    {
        private const string AdresSerwera = "http://nist.time.gov/";

        private const int CzasOczekiwania = 5000;

        /// <summary>
        /// Czas UTC serwera NIST; DateTime.MinValue, gdy serwer nie odpowiada albo odpowiedź nie ma daty
        /// </summary>
        public static DateTime GetNistTime()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(AdresSerwera);
                request.Method = "HEAD";
                request.Timeout = CzasOczekiwania;
                request.AllowAutoRedirect = false;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return Data(response.Headers["Date"]);
                }
            }
            catch (WebException ex)
            {
                // Odpowiedź z błędem HTTP też niesie datę serwera
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    using (response)
                        return Data(response.Headers["Date"]);
                }
                return DateTime.MinValue;
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        private static DateTime Data(string p_strNaglowek)
        {
            DateTime data;
            if (!string.IsNullOrEmpty(p_strNaglowek) &&
                DateTime.TryParseExact(p_strNaglowek, "r", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out data))
            {
                return data;
            }
            return DateTime.MinValue;
        }
    }
}
