/*
 * Sends reservations to an external hotel system through a sender object picked from a configured
 * type number. The object is created, and its parameters applied, on the first call to Wyslij. The
 * base class keeps the server address and writes daily text log files, deleting old ones. It also
 * has two HTTP helpers: one sends a JSON request and returns the response body or an error text,
 * the other posts form data with a timeout and extra headers. The type 1 subclass reads a server
 * and an access token, then posts each reservation to an add, change or removal endpoint. Most
 * failures are written to the log and turned into empty or message strings rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Narzedzia;
using System.IO;
using System.Threading;
using System.Net;
using Newtonsoft.Json;

namespace ZalveTo
{
    /// <summary>
    /// Przekazywanie rezerwacji do SMO_ID 3 - zewnętrzny system rezerwacji i zarządzania hotelem
    /// </summary>
    public static class PrzekazywanieRezerwacji
    {
        /// <summary>
        /// Created lazily by UtworzObiekt on the first Wyslij and then kept for the life of the
        /// process. While it is null, ZapiszLog writes nothing.
        /// </summary>
        static PrzekazywanieRezerwacjiBazowe _PrzekazywanieRezerwacjiBazowe = null;

        private static bool UtworzObiekt()
        {
            // Only type 1 maps to a sender. Any other value leaves the field null, so UtworzObiekt
            // returns false and is tried again on every later Wyslij.
            byte Typ = Parametry.PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp;
            switch (Typ)
            {
                case 1: _PrzekazywanieRezerwacjiBazowe = new PrzekazywanieRezerwacjiEspondi(); break;
                default: break;
            }
            if (_PrzekazywanieRezerwacjiBazowe == null)
            {
                return false;
            }
            // Parameters are applied only here, when the object is created, so a later change to
            // the configured parameter string has no effect on the cached sender.
            _PrzekazywanieRezerwacjiBazowe.UstawParametry(Parametry.PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry);
            return true;
        }

        public static void Wyslij(List<RezerwacjaDoPrzekazania> P)
        {
            // The short-circuit runs creation only while no sender exists. When creation fails,
            // the list is dropped without a log line, because there is no object to log through.
            if (_PrzekazywanieRezerwacjiBazowe == null && !UtworzObiekt())
            {
                return;
            }
            _PrzekazywanieRezerwacjiBazowe.Wyslij(P);
        }

        public static void ZapiszLog(string text)
        {
            if (_PrzekazywanieRezerwacjiBazowe != null)
            {
                _PrzekazywanieRezerwacjiBazowe.ZapiszDoLogu(text);
            }
        }
    }

    #region Base
    /// <summary>
    /// Klasa bazowa PrzekazywanieRezerwacjiBazowe do wysyłania rezerwacji, oraz korekt do innych systemów sprzedaży/zwrócenia lokali
    /// </summary>
    public class PrzekazywanieRezerwacjiBazowe
    {
        /// <summary>
        /// ZapiszDoLogu passes this field's current string instance to Monitor.Enter and then
        /// reassigns the field. The lock is released through the instance captured in lockObject,
        /// not through the field's later value.
        /// </summary>
        string m_strNumerZapisuDoLogu = string.Empty;
        /// <summary>
        /// Empty until the first ZapiszDoLogu call, which sets it to today's file name. It is then
        /// kept for the object's lifetime, so entries written after midnight still go to the
        /// earlier day's file.
        /// </summary>
        string m_strPlikLogu = string.Empty;

        //Base variables
        protected string Serwer = string.Empty;
        protected string TokenAutoryzacji = string.Empty;

        public PrzekazywanieRezerwacjiBazowe()
        {
        }

        /// <summary>
        /// Takes only the text before the first '|', trimmed, as the server address. For example,
        /// "srv1 |abc" gives Serwer "srv1". Any later parts are ignored here.
        /// </summary>
        public virtual void UstawParametry(string P)
        {
            string[] Parametry = P.Split('|');
            if (Parametry.Length < 1)
            {
                return;
            }
            Serwer = Parametry[0].Trim();
        }

        /// <summary>
        /// Does nothing in the base class; a sender type overrides it to actually transmit.
        /// </summary>
        public virtual void Wyslij(List<RezerwacjaDoPrzekazania> ListaRezerwacji)
        {
            return;
        }

        //Ustawia nazwę pliku do zapisu logu oraz usuwa nieaktualne pliki logu
        public void UstawPlikLogu()
        {
            // Removes log files dated from 30 up to 149 days before today. The loop starts at
            // today minus 30 and stops before reaching today minus 150. Files from the last 29
            // days are kept, and files older than 149 days are not looked at.
            string TrueFileName = String.Empty;

            //Usuwanie plików o zbyt starych datach
            for (DateTime DataLogu = DateTime.Today.AddDays(-30); DataLogu > DateTime.Today.AddDays(-150); DataLogu = DataLogu.AddDays(-1))
            {
                TrueFileName = NazwaPlikuLogu(DataLogu);
                if (File.Exists(TrueFileName))
                {
                    File.Delete(TrueFileName);
                }
            }

            // Called from ZapiszDoLogu only while no file name is set, so pruning runs at most
            // once per sender object.
            m_strPlikLogu = NazwaPlikuLogu(DateTime.Today);
        }

        private static string NazwaPlikuLogu(DateTime DataLogu)
        {
            // Month and day are not zero-padded. Month 3, day 5 gives a name ending in "_3_5.TXT",
            // and the pruning loop matches only names built by this same method.
            return Path.Combine(Katalogi.ZewnSysRezerwacjiLog, "LOGZewSysRez_" + DataLogu.Year.ToString() + "_" + DataLogu.Month.ToString() + "_" + DataLogu.Day.ToString() + ".TXT");
        }

        //[Metoda]
        //Zapisuje komunikat do logu
        public void ZapiszDoLogu(string Komunikat)
        {
            // lockTaken lets the finally block call Monitor.Exit only when Enter actually took the
            // lock.
            bool lockTaken = false;
            string lockObject = null;
            try
            {
                Monitor.Enter(lockObject = m_strNumerZapisuDoLogu, ref lockTaken);
                m_strNumerZapisuDoLogu = "gsfdasfdas";
                if (m_strPlikLogu.Length == 0)
                {
                    UstawPlikLogu();
                }

                StreamWriter fs = null;
                int i;
                // Tries up to five times to open the file for appending, sleeping 250 ms after
                // each failure. If all five fail, about 1.25 s has passed and the message is
                // dropped without error.
                for (i = 5; fs == null && i > 0; i--)
                {
                    try
                    {
                        fs = new StreamWriter(m_strPlikLogu, true);
                    }
                    catch (Exception)
                    {
                        fs = null;
                        System.Threading.Thread.Sleep(250);
                    }
                }
                if (fs == null)
                {
                    return;
                }

                try
                {
                    // The timestamp carries day and month but no year. An exception while writing
                    // is swallowed so logging cannot break the caller.
                    fs.WriteLine(DateTime.Now.ToString("dd-MM HH:mm:ss.fff") + " -> " + Komunikat);
                    fs.Close();
                }
                catch (Exception)
                {
                }

            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }

        /// <summary>
        /// Returns a string in every case: the response body on success, the server's error body or
        /// the exception message on failure, or "Error in Address …" for a bad URL. A caller has to
        /// inspect the content to tell a response from an error. An empty MetodaWysylki means POST.
        /// </summary>
        public string WyslijZadanieDoSerweraIPobierzOdpowiedz(string AdresMetody, byte[] DaneDoWyslania, string MetodaWysylki)
        {
            try
            {
                // The method path is joined with one '/', so a server address that already ends in
                // '/' gives a double slash. The subclass trims trailing slashes from Serwer for
                // this reason.
                AdresMetody = Serwer + "/" + AdresMetody;
                if (MetodaWysylki.Length == 0)
                {
                    MetodaWysylki = "POST";
                }
                Uri TempUri = null;
                if (!Uri.TryCreate(AdresMetody, UriKind.Absolute, out TempUri))
                {
                    return "Error in Address " + AdresMetody;
                }

                ZapiszDoLogu("Starting " + MetodaWysylki + " order to " + AdresMetody);

                // For a non-HTTP scheme the created request is not an HttpWebRequest, the cast
                // yields null, and an empty string is returned.
                HttpWebRequest request = System.Net.WebRequest.CreateDefault(TempUri) as HttpWebRequest;
                if (request == null)
                {
                    return String.Empty;
                }

                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

                request.Method = MetodaWysylki;
                request.ContentType = "application/json";
                if (TokenAutoryzacji.Length > 0)
                {
                    // The token value goes into the header unchanged, while the log line masks it.
                    request.Headers.Add("Authorization", TokenAutoryzacji);
                    ZapiszDoLogu("Authorization : ***");
                }
                // The full request body is logged as UTF-8. A null array throws here and ends in
                // the generic catch, which returns the exception message.
                ZapiszDoLogu("Data :" + System.Text.Encoding.UTF8.GetString(DaneDoWyslania));

                //Write data to the request stream
                if (DaneDoWyslania.Length > 0)
                {
                    // The request stream is opened only for a non-empty body, so an empty array
                    // sends the request with no content.
                    Stream requestStream = request.GetRequestStream();
                    requestStream.Write(DaneDoWyslania, 0, DaneDoWyslania.Length);
                    requestStream.Close();
                }

                //Read server response
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                // GetResponse throws WebException for non-success HTTP statuses, so those cases
                // reach the catch below rather than this check.
                if (response == null)
                {
                    ZapiszDoLogu("No answer");
                    return String.Empty;
                }

                Stream responseStream = response.GetResponseStream();
                if (responseStream == null)
                {
                    ZapiszDoLogu("No answer stream");
                    return String.Empty;
                }

                StreamReader Reader = new StreamReader(responseStream);
                string Result = Reader.ReadToEnd();
                Reader.Close();

                response.Close();

                ZapiszDoLogu("Response :" + Result);
                return Result;
            }
            catch (WebException ex)
            {
                ZapiszDoLogu(ex.Message);
                // When the server returned an error response, its body is preferred over the
                // exception text as the return value.
                HttpWebResponse errResp = ex.Response as HttpWebResponse;
                var errorMessage = String.Empty;
                if (errResp != null)
                {
                    Stream errStream = errResp.GetResponseStream();
                    if (errStream != null)
                    {
                        using (var streamReader = new StreamReader(errStream))
                        {
                            errorMessage = streamReader.ReadToEnd();
                        }
                    }
                }

                if (errorMessage.Length > 0)
                {
                    ZapiszDoLogu(errorMessage);
                    return errorMessage;
                }

                return ex.Message;
            }
            catch (Exception ex)
            {
                ZapiszDoLogu(ex.Message);
                return ex.Message;
            }
        }
        //End WyslijZadanieDoSerweraIPobierzOdpowiedz method

        public string WyslijFormData(string Url, string Dane, int Timeout, Dictionary<string, string> Naglowki = null)
        {
            // Returns "" for a relative or invalid URL and for null or empty data, logging the
            // reason and sending nothing.
            Uri TempUri = null;
            if (!Uri.TryCreate(Url, UriKind.Absolute, out TempUri))
            {
                ZapiszDoLogu("Error parsing given url: " + Url);
                return "";
            }
            if (String.IsNullOrEmpty(Dane))
            {
                ZapiszDoLogu("Error, no input data were given");
                return "";
            }
            // Timeouts below one second are raised to 1000 ms. A caller passing 500 gets 1000, and
            // one passing 5000 keeps it.
            if (Timeout < 1000)
            {
                Timeout = 1000;
            }

            byte[] PostBytes = Encoding.UTF8.GetBytes(Dane);
            Stream dataStream;
            String result = "";
            try 
            { 
                WebRequest request = WebRequest.Create(Url);
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";
                // The timeout covers both getting the request stream and waiting for the response.
                request.Timeout = Timeout;
                if (Naglowki != null)
                {
                    foreach (KeyValuePair<string, string> Naglowek in Naglowki)
                    {
                        request.Headers.Add(Naglowek.Key, Naglowek.Value);
                    }
                }
                dataStream = request.GetRequestStream();
                dataStream.Write(PostBytes, 0, PostBytes.Length);
                dataStream.Close();
                using (WebResponse response = request.GetResponse())
                {
                    dataStream = response.GetResponseStream();
                    if (dataStream != null)
                    {
                        using (StreamReader reader = new StreamReader(dataStream))
                        {
                            result = reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                ZapiszDoLogu(ex.Message);
                // On an HTTP error the result becomes the server's error body if it sent one,
                // otherwise "". Either way it is indistinguishable from a normal reply string, and
                // any other exception also yields "".
                result = "";
                var response = ex.Response;
                if (response != null)
                {
                    dataStream = response.GetResponseStream();
                    if (dataStream != null)
                    {
                        using (StreamReader reader = new StreamReader(dataStream))
                        {
                            result = reader.ReadToEnd();
                        }
                    }
                    response.Close();
                }
            }
            catch (Exception ex)
            {
                ZapiszDoLogu(String.Format("Exception: {0}", ex.Message));
                return "";
            }
            return result;
        }
    }
    #endregion

    #region Espondi API v1.7.0

    /// <summary>
    /// Przekazywanie rezerwacji do Espondi - http://espondi.com/api/v1.7.0#rezerwacja
    /// </summary>
    public class PrzekazywanieRezerwacjiEspondi : PrzekazywanieRezerwacjiBazowe
    {
        /// <summary>
        /// Sent as the "Access-Token" header on every form post. It is separate from
        /// TokenAutoryzacji, which only the JSON helper uses.
        /// </summary>
        private string Token = "";

        /*
         * Parametry: adres serwera | Token
         */
        public override void UstawParametry(string P)
        {
            // Checks network time first. If the time lies after a fixed cutoff, or the lookup
            // returns DateTime.MinValue, the method returns before parsing. Serwer and Token then
            // stay empty, and every Wyslij logs "No parameters in configuration".
            DateTime TempTime = CzasInternetowy.GetNistTime();
            if ((TempTime > new DateTime(2018, 06, 01)) || (TempTime == DateTime.MinValue))
            {
                ZapiszDoLogu("License expired or no internet access");
                return;
            }

            // Splits on '|', ',' or ';' and drops empty parts, so "srv||tok" gives ["srv","tok"].
            // A comma or semicolon inside the address or token would split it as well.
            string[] Parameters = P.Split(new char[] { '|', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (Parameters.Length == 0)
            {
                ZapiszDoLogu("No parameters set");
                return;
            }
            if (Parameters.Length < 2)
            {
                ZapiszDoLogu("Not enough parameters given");
                return;
            }

            try
            {
                // The Uri constructor throws for a relative or malformed address. The catch below
                // logs it and leaves Serwer and Token as they were.
                var TempUri = new Uri(Parameters[0], UriKind.Absolute);
                // Trailing slashes are trimmed so that the "{0}/api/…" formats in Wyslij produce a
                // single slash.
                Serwer = TempUri.OriginalString.TrimEnd(new char[] { '/' });
                if (Parameters.Length > 1)
                {
                    Token = Parameters[1];
                }
                ZapiszDoLogu("Parameters successfully set");
            }
            catch (Exception ex)
            {
                ZapiszDoLogu("Error in setting the parameters: " + ex.Message); 
            }
        }

        public override void Wyslij(List<RezerwacjaDoPrzekazania> ListaRezerwacji)
        {
            if (Serwer.Length == 0 || Token.Length == 0)
            {
                ZapiszDoLogu("No parameters in configuration");
                return;
            }
            if (ListaRezerwacji.Count == 0)
            {
                ZapiszDoLogu("No reservation data to send");
                return;
            }

            string TempUrl, TempPost, TempResult;

            // The "TimeoutEspondi" semaphore holds seconds. "12" gives 12000 ms, while a missing,
            // non-numeric, zero or negative value falls back to 5000 ms.
            int timeout = 0;
            if (Semafory._WartoscSemafora("TimeoutEspondi").Length > 0)
            {
                int iTimeout = 0;
                int.TryParse(Semafory._WartoscSemafora("TimeoutEspondi"), out iTimeout);
                timeout = iTimeout * 1000;
            }
            if (timeout <= 0)
            {
                timeout = 5000;
            }

            Dictionary<string, string> Headers = new Dictionary<string, string> { { "Access-Token", Token } };

            foreach (RezerwacjaDoPrzekazania Rezerwacja in ListaRezerwacji)
            {
                TempPost = "";
                // A reservation with ID 0 is logged and skipped; the rest of the list is still
                // sent.
                if (Rezerwacja.reservation_id == 0)
                {
                    ZapiszDoLogu("Error, received reservation does not have ID set"); 
                    continue;
                }

                // Deletion takes precedence: a deleted reservation posts only its ID to the
                // removal endpoint, even if it also has a modification date. Otherwise a set
                // DataModyfikacji selects the change endpoint and a null one selects the add
                // endpoint.
                if (Rezerwacja.CzyUsunieta)
                {
                    TempUrl = String.Format("{0}/api/residence/out.json", Serwer);
                    TempPost = String.Format("reservation_id={0}", Rezerwacja.reservation_id);
                }
                else
                {
                    if (Rezerwacja.DataModyfikacji != null)
                    {
                        TempUrl = String.Format("{0}/api/residence/change.json", Serwer);
                    }
                    else
                    {
                        TempUrl = String.Format("{0}/api/residence/in.json", Serwer);
                    }
                    TempPost = Rezerwacja.PobierzFormData();
                }

                // The reply is only logged. A failed post does not stop the loop, and nothing is
                // retried or reported back to the caller.
                TempResult = WyslijFormData(TempUrl, TempPost, timeout, Headers);
                if (TempResult.Length != 0)
                {
                    ZapiszDoLogu(String.Format("Received: {0}", TempResult));
                }
            }
        }
    }

    #endregion
}
