/*
 * Client for the ISAK web service. Each command or report method builds a URL with PodajServer and
 * hands it, with the JSON request bytes, to WyslijZadanieDoSerweraIPobierzOdpowiedz, which
 * performs the HTTP exchange and returns the body or an error text. Authenticated calls get a
 * token from PodajToken, which caches it in the static m_Token shared by all calls and logs in
 * through spLogin when needed. A reply containing "ErrorNumber":8 causes one forced renewal and
 * resend; a second such reply throws. Replies are deserialised into DataSets, and tracing goes to
 * a file while the ISAK.LOG semaphore is "1".
 */
using System;
using System.Data;
using System.Text;
using Newtonsoft.Json;
using System.Net;
using ObiektyJson;
using System.Security.Cryptography;
using System.Xml;
using System.IO.Compression;
using System.IO;

namespace RalvoLia
{
    public class ISAKNewKomunikacjaWebAPI
    {
        /// <summary>
        /// Single token cache for the process. Every method reads and replaces this one instance,
        /// so a renewal made by one call is used by all later ones.
        /// </summary>
        static Token m_Token = new Token();
        /// <summary>
        /// Trace file in the machine-wide application data folder; ZapiszDoLogu appends to it.
        /// </summary>
        public static string NazwaPlikuLogu = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\S4H\\ISAKNewLog.txt";
        public static string OtrzymanyToken=string.Empty;

        #region Podaj  Token
        /// <summary>
        /// Returns the cached token unless it is not OK or p_bWymusOdnowienie asks for a fresh one.
        /// Otherwise it logs in with the station ID and password from Parametry, replaces m_Token
        /// with the result, and throws if that token is still not OK. Exceptions from spLogin
        /// propagate to the caller.
        /// </summary>
        static string PodajToken(bool p_bWymusOdnowienie)
        {
            string sTOK_ID = string.Empty;
            int nTer_ID = Narzedzia.Parametry.ISAKIDStanowiska;
            string strHaslo = Narzedzia.Parametry.ISAKHaslo;

            if (m_Token.IsTokenOK && !p_bWymusOdnowienie)
                sTOK_ID = m_Token.TOKEN;
            else
            {
                HashHasla hash = new HashHasla();
                hash.Zahashowane(strHaslo);
                m_Token = spLogin(nTer_ID, strHaslo);
                if (m_Token.IsTokenOK)
                    sTOK_ID = m_Token.TOKEN;
                else
                {
                    throw new Exception(Narzedzia.Napisy.Napis("Uzyskano nieprawidłowy token"));
                }
            }

            return sTOK_ID;
        }
        /// <summary>
        /// Copies TOK_ID and its lifetime from the first row of the first table into m_Token. An
        /// empty TOK_ID leaves the token unchanged, and a TOK_Exp of 3600 sets WaznyDo one hour
        /// from now. A missing table, row or column throws.
        /// </summary>
        static void AktualizujToken(DataSet p_ds)
        {
            string strToken = p_ds.Tables[0].Rows[0]["TOK_ID"].ToString();
            if (strToken.Length > 0)
            {
                int nSekundy = Convert.ToInt32(p_ds.Tables[0].Rows[0]["TOK_Exp"]);
                m_Token.TOKEN = strToken;
                m_Token.WaznyDo = DateTime.Now.AddSeconds(nSekundy);
            }
        }
        #endregion
        #region Funkcje pomocnicze

        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters; X2 builds the digits
        /// in uppercase and they are lowered at the end.
        /// </summary>
        public static string Md5Obliczenie(string Wejscie)
        {
            MD5 md5 = MD5.Create();
            byte[] output = md5.ComputeHash(new UTF8Encoding().GetBytes(Wejscie));

            string strOutput = string.Empty;
            for (int i = 0; i < output.Length; ++i)
                strOutput += output[i].ToString("X2");
            return strOutput.ToLower();
        }

        /// <summary>
        /// Saves the document into a byte array. GetBuffer can be longer than the data written, so
        /// only Length bytes are copied. A null document or any save error yields an empty array.
        /// </summary>
        public static byte[] KonwertujToString(XmlDocument XML)
        {
            if (XML != null)
            {
                try
                {
                    using (System.IO.MemoryStream Strumien = new System.IO.MemoryStream())
                    {
                        XML.Save(Strumien);
                        Byte[] tab = new Byte[Strumien.Length];
                        System.Buffer.BlockCopy(Strumien.GetBuffer(), 0, tab, 0, tab.Length);
                        return tab;
                    }
                }
                catch (Exception) { }
            }
            return new byte[0];
        }

        /// <summary>
        /// Gzips the whole array. leaveOpen keeps the MemoryStream usable after the GZipStream is
        /// disposed, and that disposal writes the final gzip block, so ToArray must come after the
        /// inner using.
        /// </summary>
        public static byte[] Compress(byte[] raw)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                using (GZipStream gzip = new GZipStream(memory, CompressionMode.Compress, true))
                {
                    gzip.Write(raw, 0, raw.Length);
                }
                return memory.ToArray();
            }
        }
        /// <summary>
        /// Reads the gzip stream in 4096-byte chunks until Read returns 0 and collects the output,
        /// so input of any size decompresses; corrupt data makes Read throw.
        /// </summary>
        public static byte[] Decompress(byte[] gzip)
        {
            // Create a GZIP stream with decompression mode.
            // ... Then create a buffer and write into while reading from the GZIP stream.
            using (GZipStream stream = new GZipStream(new MemoryStream(gzip), CompressionMode.Decompress))
            {
                const int size = 4096;
                byte[] buffer = new byte[size];
                using (MemoryStream memory = new MemoryStream())
                {
                    int count = 0;
                    do
                    {
                        count = stream.Read(buffer, 0, size);
                        if (count > 0)
                        {
                            memory.Write(buffer, 0, count);
                        }
                    }
                    while (count > 0);
                    return memory.ToArray();
                }
            }
        }

        /// <summary>
        /// Appends a timestamped line only while the ISAK.LOG semaphore equals "1". Any failure,
        /// such as a missing folder or a locked file, is swallowed, so logging never interrupts a
        /// request.
        /// </summary>
        public static void ZapiszDoLogu(string Tekst)
        {
            try
            {
                if (Narzedzia.Semafory._WartoscSemafora("ISAK.LOG") == "1")  
                {
                    System.IO.StreamWriter Log = new System.IO.StreamWriter(NazwaPlikuLogu, true);
                    Log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.sss") + " -> " + Tekst);
                    Log.Close();
                }
            }
            catch (Exception) { }
        }
        #endregion

        /// <summary>
        /// Sends one HTTP request and returns the response body. Every error, including HTTP error
        /// statuses raised as WebException, comes back as message text rather than an exception, so
        /// callers receive it as a non-empty response. An empty method means POST.
        /// </summary>
        public static string WyslijZadanieDoSerweraIPobierzOdpowiedz(string p_strAdresMetody, byte[] p_tab_byDaneDoWyslania, string p_strAutoryzacja, string p_strRodzajWysylki, string p_strDodatkowyNaglowek, string p_strMetodaWysylki)
        {
            bool bOdpowiedzOK = true;
            while (bOdpowiedzOK)
            {
                bOdpowiedzOK = false;
                try
                {
                    if (p_strMetodaWysylki.Length == 0)
                        p_strMetodaWysylki = "POST";

                    Uri OutUri = null;
                    if (!(p_strAdresMetody.ToUpper().Contains("/SVR/")))
                        p_strAdresMetody += "/svr/Command";
                    if (!(p_strAdresMetody.ToUpper().Contains("HTTP")))
                        p_strAdresMetody = "http://" + p_strAdresMetody;
                    if (!Uri.TryCreate(p_strAdresMetody, UriKind.Absolute, out OutUri))
                    {
                        return "Error in Address " + p_strAdresMetody;
                    }
                    ZapiszDoLogu("Starting " + p_strMetodaWysylki + " order to " + p_strAdresMetody);
                    HttpWebRequest oRequest = (System.Net.WebRequest.CreateDefault(OutUri) as HttpWebRequest);
                    if (oRequest == null) return string.Empty;

                    // Gzip or deflate responses are unpacked transparently, so ReadToEnd sees
                    // plain text.
                    oRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

                    oRequest.Method = p_strMetodaWysylki;

                    // Only POST gets a Content-Type, which defaults to JSON.
                    if (p_strMetodaWysylki == "POST")
                    {
                        if (p_strRodzajWysylki.Length == 0)
                            p_strRodzajWysylki = "application/json";
                        oRequest.ContentType = p_strRodzajWysylki;
                    }
                    oRequest.UserAgent = "S4H";

                    // The header is sent even when empty, as it is for the login call.
                    oRequest.Headers.Add("Authorization", p_strAutoryzacja);

                    if (p_strDodatkowyNaglowek.Length > 0)
                        oRequest.Headers.Add("Description", p_strDodatkowyNaglowek);

                    // An empty authorization marks the login request, whose body holds the
                    // password. For that request the data and the response are logged as *** and
                    // the authorization line stays blank; other calls log the body and reply in
                    // full and mask the token.
                    bool bDaneLogowania = string.IsNullOrEmpty(p_strAutoryzacja);
                    ZapiszDoLogu("Authorization :" + (bDaneLogowania ? string.Empty : "***"));
                    ZapiszDoLogu("Data :" + (bDaneLogowania ? "***" : Encoding.UTF8.GetString(p_tab_byDaneDoWyslania)));

                    if (p_tab_byDaneDoWyslania.Length > 0)
                    {
                        // Bodies over 1024 bytes are gzipped and flagged with Content-Encoding
                        // before writing, so 1024 bytes go plain and 1025 are compressed. An empty
                        // body opens no request stream, which is how GET calls are sent.
                        if (p_tab_byDaneDoWyslania.Length > 1024)
                        {
                            oRequest.Headers.Add("Content-Encoding", "gzip");
                            p_tab_byDaneDoWyslania = Compress(p_tab_byDaneDoWyslania);
                            ZapiszDoLogu("Data compressed");
                        }
                        Stream StrumienZapisu = oRequest.GetRequestStream();
                        StrumienZapisu.Write(p_tab_byDaneDoWyslania, 0, p_tab_byDaneDoWyslania.Length);
                        StrumienZapisu.Close();
                    }

                    HttpWebResponse oWebResponse = (oRequest.GetResponse() as HttpWebResponse);
                    if (oWebResponse == null)
                    {
                        ZapiszDoLogu("No answer");
                        return string.Empty;
                    }

                    Stream StrumienOdczytu = oWebResponse.GetResponseStream();
                    if (StrumienOdczytu == null)
                    {
                        ZapiszDoLogu("No answer stream");
                        return string.Empty;
                    }

                    // The reader is closed before the response, and the text is returned unchanged
                    // for the caller to parse.
                    StreamReader ReaderOdczytu = new StreamReader(StrumienOdczytu);
                    string strOdpowiedz = ReaderOdczytu.ReadToEnd();
                    ReaderOdczytu.Close();
                    oWebResponse.Close();
                    ZapiszDoLogu("Response :" + (bDaneLogowania ? "***" : strOdpowiedz));
                    return strOdpowiedz;
                }
                catch (WebException webEx)
                {
                    ZapiszDoLogu(webEx.Message);
                    return webEx.Message;
                }
                catch (Exception ex)
                {
                    ZapiszDoLogu(ex.Message);
                    return ex.Message;
                }
            }
            return string.Empty;
        }


        #region Metody Web Api
        static string PodajServer()
        {
            string strServer = Narzedzia.Parametry.ISAKADRESSerwera;
            if (!strServer.Contains("/svr"))
                strServer += "/svr/";
            else
                strServer += "/";
            strServer = strServer.Replace(@"//", @"/");
            strServer = strServer.Replace(@":/", @"://");
            int nPort = Narzedzia.Parametry.ISAKPort;
            if (nPort > 0)
                strServer = strServer.Replace(@"/svr/", @":" + nPort.ToString() + @"/svr/");
            return strServer;
        }

        /// <summary>
        /// Logs in without a token. The station ID goes in the Email field together with the
        /// password and LoginType 2, and the reply is parsed into a Token. Error texts from the
        /// sender are non-empty, so they also reach Odczytaj. A null parse result throws with the
        /// reply attached, and an empty reply throws the no-answer message.
        /// </summary>
        public static Token spLogin(int p_TER_ID, string p_TER_Haslo)
        {
            string strM = ISAKNewKomunikacjaWebAPI.PodajServer() + "command?type=LOGIN";
            Login DaneDoWyslania = new Login();
            DaneDoWyslania.Email = p_TER_ID.ToString();
            DaneDoWyslania.Password = p_TER_Haslo;
            DaneDoWyslania.LoginType = 2;

            Token sTabToken = new Token();
            string sOdpowiedz = ISAKNewKomunikacjaWebAPI.WyslijZadanieDoSerweraIPobierzOdpowiedz(strM, DaneDoWyslania.PrzygotujDoWysylkiBajty(), string.Empty, string.Empty, string.Empty, "POST");
            if (sOdpowiedz.Length > 0)
            {
                sTabToken = new Token().Odczytaj<Token>(sOdpowiedz);
                if (sTabToken == null)
                    throw new Exception(Narzedzia.Napisy.Napis("Błąd komunikacji z serwisem ISAK") + ": " + sOdpowiedz);
                else 
                    return sTabToken;
            }
            throw new Exception(Narzedzia.Napisy.Napis("Brak odpowiedzi z serwisu ISAK"));
        }
        
        /// <summary>
        /// CZYTAJKARTE, ZAPISZTRANSAKCJE, ANULUJTRANSAKCJE and ZATWIERDZTRANSAKCJE all go through
        /// KomunikacjaWnetrze and differ only in the command type and the JSON object sent.
        /// </summary>
        public static DataSet spCzytajKarte(string p_UZY_Karta)
        {
            string strURL = ISAKNewKomunikacjaWebAPI.PodajServer() + "command?type=CZYTAJKARTE";
            CzytajKarte DaneDoWyslania = new CzytajKarte();
            DaneDoWyslania.Karta = p_UZY_Karta;
            return KomunikacjaWnetrze(strURL, DaneDoWyslania.PrzygotujDoWysylkiBajty());
        }
       
        public static DataSet spZapiszTransakcje(string p_UZY_Karta, DataSet p_ds)
        {
            string strURL = ISAKNewKomunikacjaWebAPI.PodajServer() + "command?type=ZAPISZTRANSAKCJE";
            ZapiszTransakcje DaneDoWyslania = new ZapiszTransakcje();
            DaneDoWyslania.Karta = p_UZY_Karta;
            DaneDoWyslania.Dane = p_ds;
            return KomunikacjaWnetrze(strURL, DaneDoWyslania.PrzygotujDoWysylkiBajty());
        }

        public static DataSet spAnulujTransakcje(long p_lIDTransakcji)
        {
            string strURL = ISAKNewKomunikacjaWebAPI.PodajServer() + "command?type=ANULUJTRANSAKCJE";
            AnulujTransakcje DaneDoWyslania = new AnulujTransakcje();
            DaneDoWyslania.IDTransakcji = p_lIDTransakcji;
            return KomunikacjaWnetrze(strURL, DaneDoWyslania.PrzygotujDoWysylkiBajty());
        }

        public static DataSet spZatwierdzTransakcje(long p_lIDTransakcji)
        {
            string strURL = ISAKNewKomunikacjaWebAPI.PodajServer() + "command?type=ZATWIERDZTRANSAKCJE";
            ZatwierdzTransakcje DaneDoWyslania = new ZatwierdzTransakcje();
            DaneDoWyslania.IDTransakcji = p_lIDTransakcji;
            return KomunikacjaWnetrze(strURL, DaneDoWyslania.PrzygotujDoWysylkiBajty());
        }
        
        /// <summary>
        /// Posts with the cached token. A reply containing "ErrorNumber":8 forces a new login and
        /// one resend, and a second such reply throws. Any other non-empty reply, error text
        /// included, is deserialised as a DataSet, so malformed JSON throws from JsonConvert; an
        /// empty reply throws the no-answer message.
        /// </summary>
        static DataSet KomunikacjaWnetrze(string p_strURL, byte[] p_tab_byDane)
        {
            string strToken = PodajToken(false);
            string strOdpowiedz = ISAKNewKomunikacjaWebAPI.WyslijZadanieDoSerweraIPobierzOdpowiedz(p_strURL, p_tab_byDane, strToken, string.Empty, string.Empty, "POST");
            if (strOdpowiedz.Contains("\"ErrorNumber\":8"))
            {
                strToken = PodajToken(true);
                strOdpowiedz = ISAKNewKomunikacjaWebAPI.WyslijZadanieDoSerweraIPobierzOdpowiedz(p_strURL, p_tab_byDane, strToken, string.Empty, string.Empty, "POST");
            }
            if (strOdpowiedz.Contains("\"ErrorNumber\":8"))
                throw new Exception(Narzedzia.Napisy.Napis("Błąd autentyfikacji"));

            DataSet ds = new DataSet();
            if (strOdpowiedz.Length > 0)
            {
                try
                {
                    ds = JsonConvert.DeserializeObject<DataSet>(strOdpowiedz);
                    if (ds != null)
                    {
                        // A reply with at least five tables gets the fixed names INI, ORG, UZY,
                        // SPU and SKW in order, and a seven-table reply also gets RAN and RAL, so
                        // callers can look tables up by name. Replies with fewer tables keep the
                        // names from the JSON.
                        if (ds.Tables.Count >= 5)
                        {
                            ds.Tables[0].TableName = "INI";
                            ds.Tables[1].TableName = "ORG";
                            ds.Tables[2].TableName = "UZY";
                            ds.Tables[3].TableName = "SPU";
                            ds.Tables[4].TableName = "SKW";
                            if (ds.Tables.Count > 5)
                            {
                                ds.Tables[5].TableName = "RAN";
                                ds.Tables[6].TableName = "RAL";
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            else
                throw new Exception(Narzedzia.Napisy.Napis("Brak odpowiedzi z serwisu ISAK"));
            return ds;
        }
        
        /// <summary>
        /// Sends a GET report with no body. FULL is always sent, CARD only for a non-empty card,
        /// and each date as a four-digit year followed by a two-digit month and day, so month 3 day
        /// 5 becomes 0305. Token renewal and error handling match KomunikacjaWnetrze, but the table
        /// names are left as deserialised.
        /// </summary>
        public static DataSet _SummaryReport(DateTime p_dtStart, DateTime p_dtStop, string p_strKarta, bool p_bCzyFull)
        {
            // The uppercased base still contains /SVR/ and HTTP, so the sender adds nothing to it.
            string strURL = ISAKNewKomunikacjaWebAPI.PodajServer().ToUpper() + "simple?type=SUMMARY";
            strURL += (p_bCzyFull ? "&FULL=true" : "&FULL=false");
            strURL += p_strKarta.Length > 0 ? "&CARD=" + p_strKarta : string.Empty;
            strURL += "&DATESTART=" + p_dtStart.Year.ToString("D4") + p_dtStart.Month.ToString("D2") + p_dtStart.Day.ToString("D2");
            strURL += "&DATEEND="+ p_dtStop.Year.ToString("D4") + p_dtStop.Month.ToString("D2") + p_dtStop.Day.ToString("D2");

            string strToken = PodajToken(false);
            string strOdpowiedz = ISAKNewKomunikacjaWebAPI.WyslijZadanieDoSerweraIPobierzOdpowiedz(strURL, new byte[0], strToken, string.Empty, string.Empty, "GET");
            if (strOdpowiedz.Contains("\"ErrorNumber\":8"))
            {
                strToken = PodajToken(true);
                strOdpowiedz = ISAKNewKomunikacjaWebAPI.WyslijZadanieDoSerweraIPobierzOdpowiedz(strURL, new byte[0], strToken, string.Empty, string.Empty, "GET");
            }
            if (strOdpowiedz.Contains("\"ErrorNumber\":8"))
                throw new Exception(Narzedzia.Napisy.Napis("Błąd autentyfikacji"));

            DataSet ds = new DataSet();
            if (strOdpowiedz.Length > 0)
            {
                try
                {
                    ds = JsonConvert.DeserializeObject<DataSet>(strOdpowiedz);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            else
                throw new Exception(Narzedzia.Napisy.Napis("Brak odpowiedzi z serwisu ISAK"));
            return ds;
        }

        /// <summary>
        /// Follows the same flow as _SummaryReport without the FULL and CARD parameters: one token
        /// renewal on "ErrorNumber":8, then the JSON reply becomes a DataSet with its table names
        /// unchanged.
        /// </summary>
        public static DataSet _Report(DateTime p_dtStart, DateTime p_dtStop)
        {
            string strURL = ISAKNewKomunikacjaWebAPI.PodajServer().ToUpper() + "simple?type=REPORT";
            strURL += "&DATESTART=" + p_dtStart.Year.ToString("D4") + p_dtStart.Month.ToString("D2") + p_dtStart.Day.ToString("D2");
            strURL += "&DATEEND=" + p_dtStop.Year.ToString("D4") + p_dtStop.Month.ToString("D2") + p_dtStop.Day.ToString("D2");

            string strToken = PodajToken(false);
            string strOdpowiedz = ISAKNewKomunikacjaWebAPI.WyslijZadanieDoSerweraIPobierzOdpowiedz(strURL, new byte[0], strToken, string.Empty, string.Empty, "GET");
            if (strOdpowiedz.Contains("\"ErrorNumber\":8"))
            {
                strToken = PodajToken(true);
                strOdpowiedz = ISAKNewKomunikacjaWebAPI.WyslijZadanieDoSerweraIPobierzOdpowiedz(strURL, new byte[0], strToken, string.Empty, string.Empty, "GET");
            }
            if (strOdpowiedz.Contains("\"ErrorNumber\":8"))
                throw new Exception(Narzedzia.Napisy.Napis("Błąd autentyfikacji"));

            DataSet ds = new DataSet();
            if (strOdpowiedz.Length > 0)
            {
                try
                {
                    ds = JsonConvert.DeserializeObject<DataSet>(strOdpowiedz);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            else
                throw new Exception(Narzedzia.Napisy.Napis("Brak odpowiedzi z serwisu ISAK"));
            return ds;
        }

        #endregion
    }
}
