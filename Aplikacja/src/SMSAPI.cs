/*
 * Sends one SMS as an HTTP GET request to one of two gateways, chosen by
 * Parametry.Get().RodzajSystemuSMS. Settings such as token, password, client name and return
 * number are read from Parametry on every call. Wyslij checks the number, builds a query-string
 * URL for the chosen system, reads the response body and treats a body containing "ERROR" as a
 * failure. System 1 reports failures by throwing exceptions that carry the server text, system 2
 * turns every failure into false, and value 3 reports success without sending.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using Narzedzia;

namespace Aplikacja
{
    /// <summary>
    /// Przykład realizowany według strony: http://pomoc.smsapi.pl/index.php/HTTP/API#POST_HTTP-API
    /// </summary>
    public static class SMSAPI
    {

        static SqlPolaczenie P = new SqlPolaczenie();
        static string m_OpisBledu = string.Empty;

        /// <summary>
        /// Write-only, and it swaps in the caller's whole dictionary instead of copying its
        /// entries.
        /// </summary>
        public static Dictionary<string, string> SlownikOprxTel
        {
            set { _SlownikOprxTel = value; }
        }
        static Dictionary<string, string> _SlownikOprxTel = new Dictionary<string,string>();

        /// <summary>
        /// Each read returns the stored text and clears it, so a second read right after the first
        /// gives an empty string.
        /// </summary>
        public static string OpisBledu
        {
            get 
            {
                string strTemp = m_OpisBledu;
                m_OpisBledu = string.Empty;
                return strTemp; 
            }
        }

        /// <summary>
        /// Both conditions must hold. A password made only of whitespace counts as missing because
        /// it is trimmed before the length check.
        /// </summary>
        public static bool CzyAktywne
        {
            get
            {
                if (Parametry.Get().RodzajSystemuSMS > 0 && 
                    Parametry.Get().SMSAPIHaslo.Trim().Length > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Every system, including 3, needs at least 4 characters after trimming. A shorter number
        /// returns false before any request is built.
        /// </summary>
        public static bool Wyslij(string p_strNumerTelefonu, string p_strTekstSMS)
        {
            p_strNumerTelefonu = p_strNumerTelefonu.Trim();
            if (p_strNumerTelefonu.Length < 4)
            {
                return false;
            }

            Int32 iSysSMS = Parametry.Get().RodzajSystemuSMS;
            switch (iSysSMS)
            {
                case 1:
			        try
			        {
                        // Accepts only 9 or 11 characters. The exception thrown here is not a
                        // WebException, so it reaches the general catch and is rethrown to the
                        // caller.
                        if (p_strNumerTelefonu.Length != 9 && p_strNumerTelefonu.Length != 11)
                        {
                            throw new Exception(Napisy.Napis("Numer odbiorcy wiadomości w formacie 48xxxxxxxxx lub xxxxxxxxx."));
                        }
                        Uri uri = null;

                        string strAdres = "https://api.smsapi.pl/sms.do?access_token=" + Parametry.Get().SMSAPIHaslo;
                        strAdres = strAdres + "&to=" + p_strNumerTelefonu;
                        // The text is trimmed and converted to ASCII before the length check, so
                        // the limit counts converted characters. For example, 200 characters
                        // become the first 150 plus "...", 153 in all.
                        p_strTekstSMS = p_strTekstSMS.Trim();
                        p_strTekstSMS = KodowanieZnakow.ZmienKodowanieCiaguZnakow(p_strTekstSMS, EnumKodowanieZnakow.WindowsPL, EnumKodowanieZnakow.ASCII);
                        if (p_strTekstSMS.Length > 150)
                        {
                            p_strTekstSMS = p_strTekstSMS.Substring(0, 150) + "...";
                        }
                        // The message is fully escaped. In the sender name below, only spaces are
                        // replaced with %20 and every other character is kept as is.
                        strAdres = strAdres + "&message=" + Uri.EscapeDataString(p_strTekstSMS.Trim());
                        if (Parametry.Get().SMSAPINazwaKlienta.Length > 0)
                        {
                            strAdres = strAdres + "&from=" + Parametry.Get().SMSAPINazwaKlienta.Trim().Replace(" ", "%20");
                        }
                        strAdres = strAdres + "&partner_id=PARTNER_ID&normalize=1";

                        // A URL that fails to parse gives false rather than an exception.
                        if (Uri.TryCreate(strAdres, UriKind.Absolute, out uri) == false) return false;

                        // These ServicePointManager values are static, so they apply to every
                        // later connection in the process, not just this request.
                        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        System.Net.ServicePointManager.DefaultConnectionLimit = 9999;
                        HttpWebRequest request = WebRequest.CreateDefault(uri) as HttpWebRequest;
                        
                        if (request == null) return false;
                        request.Method = "GET";
                        request.ContentType = "application/text";
                        

                        // GetResponse throws WebException for HTTP error statuses, and the catch
                        // below handles those.
                        HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                        
                        if (response == null)
                        {
                            throw new Exception(Napisy.Napis("Brak odpowiedzi z serwera") + " - HttpWebResponse");
                        }        

                        Stream resStream = response.GetResponseStream();
                        if (resStream == null)
                        {
                            throw new Exception(Napisy.Napis("Brak odpowiedzi z serwera") + " - Stream");
                        }
                        StreamReader OutPutReader = new StreamReader(resStream);
                        string strWynik = OutPutReader.ReadToEnd();
                        OutPutReader.Close();

                        response.Close();

                        // Any body containing the substring "ERROR" counts as a failure, and the
                        // whole body becomes the exception message.
                        if (strWynik.Contains("ERROR"))
                        {
                            throw new Exception("SMSApi: " + strWynik);
                        }
			        }
			        catch (WebException webex)
			        {
                        // If the server sent a response, its body becomes the message; otherwise
                        // the WebException's own message is used. Only when that text is empty
                        // does the method return false instead of throwing.
                        HttpWebResponse resp = webex.Response as HttpWebResponse;
                        string strBladHTML = string.Empty;
                        if (resp != null)
                        {
                            Stream mystream = resp.GetResponseStream();
                            if (mystream != null)
                            {
                                using (StreamReader mysr = new StreamReader(mystream))
                                {
                                    strBladHTML = mysr.ReadToEnd();
                                }
                            }
                        }
                        else
                        {
                            strBladHTML = webex.Message;
                        }

                        if (strBladHTML.Length > 0)
                        {
                            throw new Exception(strBladHTML);
                        }

                        return false;
			        }
			        catch (Exception ex2)
			        {
                        // Rethrows the number-format and "ERROR" exceptions raised inside the try,
                        // along with any other non-web failure.
                        throw ex2;                                
			        }
                    // Reached only when the request finished with no exception and no "ERROR" in
                    // the body.
                    return true;
                case 2:
			        try
			        {
                        Uri uri = null;
                        // The client name and password go in the query string, and the return
                        // number is used as sender. Here the number gets only the 4-character
                        // check, and the text is trimmed and escaped but not converted or
                        // shortened.
                        string strAdres = "http://api-server3.com/api/send.aspx?username=" + Parametry.Get().SMSAPINazwaKlienta;
                        strAdres = strAdres + "&password=" + Parametry.Get().SMSAPIHaslo + "&language=1&sender=";
                        strAdres = strAdres + Parametry.Get().SMSAPITelefonZwrotny + "&mobile=" + p_strNumerTelefonu + "&message=";
                        strAdres = strAdres + Uri.EscapeDataString(p_strTekstSMS.Trim());

                        if (Uri.TryCreate(strAdres, UriKind.Absolute, out uri) == false) return false;
                        HttpWebRequest request = WebRequest.CreateDefault(uri) as HttpWebRequest;
                        
                        if (request == null) return false;
                        request.Method = "GET";
                        request.ContentType = "application/text";
                        request.Accept = "application/x-www-form-urlencoded";

                        HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                        // A missing response or stream gives false instead of the exceptions
                        // system 1 throws.
                        if (response == null) return false;

                        Stream resStream = response.GetResponseStream();
                        if (resStream == null) return false;
                        StreamReader OutPutReader = new StreamReader(resStream);
                        string strWynik = OutPutReader.ReadToEnd();
                        OutPutReader.Close();

                        response.Close();

                        // An "ERROR" body also gives false here, with nothing passed on to the
                        // caller.
                        if (strWynik.Contains("ERROR")) return false;
			        }
			        catch (WebException webex)
			        {
                        HttpWebResponse resp = webex.Response as HttpWebResponse;
                        string strBladHTML = string.Empty;
                        if (resp != null)
                        {
                            Stream mystream = resp.GetResponseStream();
                            if (mystream != null)
                            {
                                using (StreamReader mysr = new StreamReader(mystream))
                                {
                                    strBladHTML = mysr.ReadToEnd();
                                }
                            }
                        }

                        // Whatever the server returned, a web failure in this branch ends in
                        // false.
                        return false;
			        }
			        catch (Exception)
			        {
                        return false;
			        }
                    return true;
                // Reports success without sending anything.
                case 3:
                    return true;
                // Any other value, including 0 or a negative number, gives false.
                default:
                    return false;
            }
        }
    }
}
