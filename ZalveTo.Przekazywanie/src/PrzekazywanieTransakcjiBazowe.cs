/*
 * Holds the reservation record that the reservation sender posts as form data, and the transaction
 * senders. The base sender returns false from both virtual methods and appends to a dated log file
 * named after its NazwaLogu. Types 1 and 2 keep that base behavior. The points sender totals the
 * bill's points, finds the contractor assigned to the bill and the bill number, then obtains or
 * reuses a session token. It then makes two XML calls in order, an enrollment to create or update
 * the cardholder and a rewarding call to credit the points. Each call builds a flat XML element
 * from a dictionary, posts it, and parses the reply's child elements back into a dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Narzedzia;
using SQLDostep;
using System.Data;
using Zestawienia.DataSety;
using Newtonsoft.Json;
using System.Globalization;

namespace ZalveTo
{
    #region C o n t a i n e r s

    /// <summary>
    /// The lowercase public fields carry the service's field names. The two JsonIgnore fields are
    /// left out of JSON and only steer which endpoint the sender uses. Neither is set by the
    /// constructor, so a caller sets them when needed.
    /// </summary>
    public class RezerwacjaDoPrzekazania
    {
        public long reservation_id = 0;
        [JsonIgnore]
        public bool CzyUsunieta = false;
        public string customer_name = string.Empty;
        public string customer_last_name = string.Empty;
        public string room_name = string.Empty;
        public string date_from = string.Empty;
        public string date_to = string.Empty;
        public string email = "";
        [JsonIgnore]
        public DateTime? DataModyfikacji = null;

        /// <summary>
        /// Constructor for object RezerwacjaDoPrzekazania
        /// </summary>
        /// <param name="RZMID">RZM_ID</param>
        /// <param name="Imie">KON_Imie</param>
        /// <param name="Nazwisko">KON_Nazwis</param>
        /// <param name="Pokoj">POK_Nazwa</param>
        /// <param name="Od">RZM_DataOd</param>
        /// <param name="Do">RZM_DataDo</param>
        /// <param name="Email">KON_Email</param>
        public RezerwacjaDoPrzekazania(long RZMID, string Imie, string Nazwisko, string Pokoj, DateTime Od, DateTime Do, string Email)
        {
            this.reservation_id = RZMID;
            this.customer_name = Imie;
            this.customer_last_name = Nazwisko;
            this.room_name = Pokoj;
            // Only the date part is kept, as year-month-day.
            this.date_from = Od.ToString("yyyy-MM-dd");
            this.date_to = Do.ToString("yyyy-MM-dd");
            this.email = Email;
        }

        public string PobierzFormData()
        {
            // Every text value is URL-encoded while the numeric ID is inserted as is. A room name
            // "Room 12" becomes "Room+12".
            string Wynik = string.Format("reservation_id={0}&customer_name={1}&customer_last_name={2}&room_name={3}&date_from={4}&date_to={5}&email={6}",
                reservation_id,
                WebUtility.UrlEncode(customer_name),
                WebUtility.UrlEncode(customer_last_name),
                WebUtility.UrlEncode(room_name),
                WebUtility.UrlEncode(date_from),
                WebUtility.UrlEncode(date_to),
                WebUtility.UrlEncode(email));
            return Wynik;
        }
    }

    #endregion

    #region PrzekazywanieTransakcjiBase

    public class PrzekazywanieTransakcjiBazowe
    {
        public PrzekazywanieTransakcjiBazowe()
        {
        }

        /// <summary>
        /// The base version configures nothing and reports false; types 1 and 2 inherit it.
        /// </summary>
        public virtual bool UstawParametry(string parametry)
        {
            return false;
        }

        /// <summary>
        /// The base version sends nothing and reports false, so types 1 and 2 always return false
        /// from Wyslij.
        /// </summary>
        public virtual bool Wyslij(DSRachunek rachunek)
        {
            return false;
        }

        /// <summary>
        /// Used as the log file name prefix; the points sender overrides it.
        /// </summary>
        public virtual string NazwaLogu
        {
            get { return "Log"; }
        }

        public virtual void Loguj(string Tekst)
        {
            if (Tekst.Length == 0)
            {
                return;
            }
            // Builds one file per day, such as the prefix followed by "_" and the year, two-digit
            // month and day. Each call opens, appends and closes the file; an empty Tekst writes
            // nothing, and write errors are ignored.
            string filePath = string.Format("{0}\\{1}_{2}.txt", Katalogi.PrzekazTransakcjiLog, NazwaLogu, DateTime.Now.ToString("yyyy_MM_dd"));
            string logContent = string.Format("{0}: {1}\r\n", DateTime.Now.ToString("HH:mm:ss.fff"), Tekst);
            try
            {
                System.IO.File.AppendAllText(filePath, logContent, System.Text.Encoding.UTF8);
            }
            catch (Exception) { }
        }
    }

    #endregion

    #region Type1: App Gateway

    public class PrzekazywanieTransakcjiTyp1 : PrzekazywanieTransakcjiBazowe
    {
        public PrzekazywanieTransakcjiTyp1()
        {
        }
    }

    #endregion

    #region Type2: ZALTARENCentrum

    internal class PrzekazywanieTransakcjiZALTARENCentrum : PrzekazywanieTransakcjiBazowe
    {
        public PrzekazywanieTransakcjiZALTARENCentrum()
        {
        }
    }

    #endregion

    #region Type3: ePoints WebIntegrationService

    /// <summary>
    /// Przekazywanie do usługi firmy ePoints: http://m.e-points.net/User/Help/pl/59
    /// </summary>
    public class PrzekazywanieTransakcjiEpointsWebIntegrationService : PrzekazywanieTransakcjiBazowe
    {
        #region Variables
        /// <summary>
        /// Service base address; InitializeSettings, EnrollmentAction and RewardingAction are
        /// appended to it for each call.
        /// </summary>
        private string url = @"http://ws.e-points.net/EpointsWebIntegrationService/EpointsWebIntegrationService/";
        private string country_id = "";
        private string owner_id = "";
        private string station_id = "";
        private SqlPolaczenie _sqlpolaczenie = new SqlPolaczenie();

        private string Token = "";
        /// <summary>
        /// Time of the last successful token fetch. PobierzToken reuses the token for up to 60
        /// seconds after it.
        /// </summary>
        private DateTime OstatnioOdczytano = DateTime.MinValue;
        #endregion

        public override string NazwaLogu
        {
            get { return "LogEpoints"; }
        }

        /*
         * Settings: CountryID|OwnerID|StationID
         */
        public override bool UstawParametry(string parametry)
        {
            // Expects at least three parts split on '|', ',' or ';' with empties removed, so
            // "A|B|C" sets country A, owner B and station C, and extra parts are ignored. Fewer
            // parts are logged and thrown as an exception with a translated message.
            String[] settings = parametry.Split(new char[] { '|', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (settings.Length == 0)
            {
                Loguj("No parameters set");
                throw new Exception(string.Format("{0}. {1}: 'CountryID|OwnerID|StationID'", Napisy.Napis("No parameters were given"), Napisy.Napis("Required")));
            }
            if (settings.Length < 3)
            {
                Loguj("Not enough parameters given");
                throw new Exception(Napisy.Napis("Not enough parameters given"));
            }

            bool OK = false;
            try
            {
                country_id = settings[0];
                owner_id = settings[1];
                station_id = settings[2];
                OK = true;
                Loguj("Parameters successfully set");
            }
            catch (IndexOutOfRangeException indexex)
            {
                Loguj("Error in setting the parameters: " + indexex.Message);
            }
            return OK;
        }

        /// <summary>
        /// Szczegóły działania usługi można znaleźć w podręczniku WebIntegrationService
        /// </summary>
        /// <param name="rachunek"></param>
        /// <returns></returns>
        public override bool Wyslij(DSRachunek rachunek)
        {
            if (country_id.Length == 0 ||
                owner_id.Length == 0 ||
                station_id.Length == 0)
            { Loguj("Error, no parameters in configuration");  return false; }

            int SumaPunktow = 0;
            long DSR_ID = 0;
            // Net points are summed over all lines, and the bill ID is taken from the last line.
            // Lines with +10/0 and +5/−3 give 12. A zero sum, including a bill with no lines,
            // stops here, while a negative sum is sent as a negative amount.
            foreach (DSRachunek.fnDSL_LinijkiOtwartegoRachunkuBezStornRow DSL in rachunek.fnDSL_LinijkiOtwartegoRachunkuBezStorn)
            {
                SumaPunktow += DSL.ART_PunktyPlus - DSL.ART_PunktyMinus;
                DSR_ID = DSL.DSL_DSRID;
            }
            //Koniec punktów. Tu generujemy transakcję w tel. zewnętrznym jeśli istnieją punkty
            if (SumaPunktow == 0)
            {
                Loguj("No points to reward"); return false;
            }

            // Looks up the contractor assigned to the bill; any value of zero or below ends the
            // transfer.
            int KON_ID = SqlKomendy.fnKON_KontrahentPrzypisanyDoRachunku(_sqlpolaczenie, DSR_ID);
            if (KON_ID <= 0)
            {
                Loguj(string.Format("KON_ID not found in bill", new object[] { }));
                return false;
            }

            string CardholderID = "";
            string Name = "";
            string Email = "";
            string MobileNo = "";
            string Address = "";
            string Gender = "M";
            string Dateofbirth = "2000/01/01";
            DataSet ds = SqlKomendy.PobierzKontrahenta(_sqlpolaczenie, KON_ID);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                CardholderID = WalkaZNullami.String2String(ds.Tables[0].Rows[0]["KON_ZapisNaKarcie"]).Trim();
                Name = WalkaZNullami.String2String(ds.Tables[0].Rows[0]["KON_Nazwa1"]).Trim();
                Email = WalkaZNullami.String2String(ds.Tables[0].Rows[0]["KON_Email"]).Trim();
                MobileNo = WalkaZNullami.String2String(ds.Tables[0].Rows[0]["KON_Telefon"]).Trim();
                // The two address lines are joined with a space and trailing space is trimmed, so
                // an empty second line leaves just the first.
                Address = string.Format("{0} {1}",
                    WalkaZNullami.String2String(ds.Tables[0].Rows[0]["KON_Adres1"]).Trim(),
                    WalkaZNullami.String2String(ds.Tables[0].Rows[0]["KON_Adres2"]).Trim()).TrimEnd();
                Dateofbirth = WalkaZNullami.DateTime2DateTime(ds.Tables[0].Rows[0]["KON_DataUrodzenia"]).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
                // A stored sex value above 1 maps to "F"; 0 and 1 map to "M".
                Gender = WalkaZNullami.Byte2Byte(ds.Tables[0].Rows[0]["KON_Plec"]) > 1 ? "F" : "M";
            }
            // The service call needs both a name and an email, so a missing contractor row also
            // fails here.
            if (Name.Length == 0 || Email.Length == 0)
            {
                Loguj(string.Format("Missing contractor name or email address for ID: {0}", KON_ID));
                return false;
            }

            // The bill number is sent as the invoice number in the rewarding call, so it must
            // exist before any service call is made.
            string InvoiceNumber = SqlKomendy.fnDSR_NumeryRachunkow(_sqlpolaczenie, DSR_ID.ToString(), false);
            if (InvoiceNumber.Length == 0)
            {
                Loguj("Bill number not found");
                return false;
            }

            // The token is fetched before the enrollment because both the enrollment and rewarding
            // calls send it.
            if (!PobierzToken())
            {
                return false;
            }

            #region EnrollmentAction - create/update contractor data

            string XmlValue = "";
            string StrBool = "";
            bool CzyOk = false;
            string ErrorDesc = "";

            Dictionary<String, String> argsList = new Dictionary<String, String>();
            argsList.Add("Address", Address);
            argsList.Add("CardHolderName", Name);
            argsList.Add("CountryID", country_id);
            argsList.Add("Dateofbirth", Dateofbirth);
            argsList.Add("EmailAddress", Email);
            argsList.Add("Gender", Gender);
            argsList.Add("MobileNo", MobileNo);
            argsList.Add("Token", Token);
            string dataToSend = UtworzXml("EnrollmentActionInput", argsList);
            Dictionary<String, String> argsAnswer = OdbierzXml(url + "EnrollmentAction", dataToSend);
            if (argsAnswer == null)
            {
                Loguj("Error receiving EnrollmentActionInput data");
                return false;
            }
            // A missing or non-boolean Result leaves CzyOk false. A missing ErrorDesc stays null
            // and prints as empty.
            argsAnswer.TryGetValue("Result", out StrBool);
            Boolean.TryParse(StrBool, out CzyOk);
            argsAnswer.TryGetValue("ErrorDesc", out ErrorDesc);
            Loguj(string.Format("EnrollmentAction Result: {0} ErrorDesc: {1}", CzyOk.ToString(), ErrorDesc));
            // A failed enrollment does not abort. The transfer goes on to the rewarding call as
            // long as the contractor already has a card number stored locally, which the check
            // after this block verifies.
            if (CzyOk)
            {
                #region EnrollmentActionOutput
                try
                {
                    // The indexer throws if the reply has no CardholderID. The catch logs it and
                    // keeps the locally stored number.
                    XmlValue = argsAnswer["CardholderID"];
                    if (XmlValue != CardholderID)
                    {
                        CardholderID = argsAnswer["CardholderID"];
                        // A changed card number is saved on the contractor. If saving fails, the
                        // transfer stops before any points are credited.
                        if(SqlKomendy.spKON_ZmienZapisNaKarcie(_sqlpolaczenie, KON_ID, CardholderID))
                        {
                            Loguj(string.Format("CardholderID {0} has been updated for KON_ID {1}", CardholderID, KON_ID));
                        }
                        else
                        {
                            Loguj(string.Format("Error updating CardholderID {0} for KON_ID {1}. Please input value manually to correct it.", CardholderID, KON_ID));
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Loguj(string.Format("Error during EnrollmentActionOutput: {0}", ex.Message));
                }
                #endregion
            }
            if (CardholderID.Length == 0)
            {
                Loguj("Error, no CardholderID was given");
                return false;
            }
            #endregion

            #region RewardingAction - reward points

            XmlValue = "";
            StrBool = "";
            CzyOk = false;
            ErrorDesc = "";

            argsList = new Dictionary<String, String>();
            argsList.Add("Amount", SumaPunktow.ToString());
            argsList.Add("CardholderID", CardholderID);
            argsList.Add("CountryID", country_id);
            argsList.Add("InvoiceNo", InvoiceNumber);
            // The rewarding request always passes "0" as the last transaction ID.
            argsList.Add("LastTransactionID", "0");
            argsList.Add("StationID", station_id);
            argsList.Add("Token", Token);
            dataToSend = UtworzXml("RewardingActionInput", argsList);
            argsAnswer = OdbierzXml(url + "RewardingAction", dataToSend);
            if (argsAnswer == null)
            {
                Loguj("Error receiving RewardingActionInput data");
                return false;
            }
            argsAnswer.TryGetValue("Result", out StrBool);
            Boolean.TryParse(StrBool, out CzyOk);
            argsAnswer.TryGetValue("ErrorDesc", out ErrorDesc);
            Loguj(string.Format("RewardingAction Result: {0} ErrorDesc: {1}", CzyOk.ToString(), ErrorDesc));
            // Success needs both Result "true" and an ActionHTML element in the reply. Without
            // ActionHTML the indexer throws, the error is logged and false is returned.
            if (CzyOk)
            {
                #region RewardingActionOutput
                try
                {
                    XmlValue = argsAnswer["ActionHTML"];
                    Loguj(string.Format("RewardingAction ActionHTML:\r\n{0}", XmlValue));
                    return true;
                }
                catch (Exception ex)
                {
                    Loguj(string.Format("Error during RewardingActionOutput: {0}", ex.Message));
                }
                #endregion
            }
            return false;
            #endregion
        }

        //Remove slashes used to protect characters when sending over JSON
        private string FormatujXml(string input)
        {
            // Removes one pair of enclosing quotes, then drops a backslash that precedes '\', '/'
            // or '"'. The text "a\/b" in quotes becomes a/b.
            string output = Regex.Replace(input, @"\A""(.+)""\z", "$1");
            output = Regex.Replace(output, @"\\{1}([\\\/""]{1})", "$1");
            return output;
        }

        /// <summary>
        /// Returns "" for an empty root or null dictionary. Each entry becomes a child element,
        /// with the key as its name and the value as escaped text, so root R with A=1 gives R
        /// containing A with text 1. A key that is not a valid XML name makes XElement throw to the
        /// caller.
        /// </summary>
        private string UtworzXml(string root, Dictionary<String, String> dict)
        {
            if (root.Length == 0 || dict == null)
            {
                return "";
            }
            List<XElement> temp = new List<XElement>();
            foreach (KeyValuePair<String, String> arg in dict)
            {
                temp.Add(new XElement(arg.Key, arg.Value));
            }
            XElement finalxml = new XElement(root, temp.ToArray());
            return finalxml.ToString();
        }

        /// <summary>
        /// Connect to url_address and send xml data to be replied with another xml result set.
        /// </summary>
        private Dictionary<String, String> OdbierzXml(string url_address, string data)
        {
            // Returns null for an empty address or empty data. The "TimeoutEpoints" semaphore
            // holds seconds, and anything under one second, including a missing or zero value,
            // becomes 20000 ms, while "30" gives 30000.
            if (url_address.Length == 0 || data.Length == 0)
            {
                return null;
            }
            int timeout = 0;
            if (Semafory._WartoscSemafora("TimeoutEpoints").Length > 0)
            {
                int iTimeout = 0;
                int.TryParse(Semafory._WartoscSemafora("TimeoutEpoints"), out iTimeout);
                timeout = iTimeout * 1000;
            }
            if (timeout < 1000)
            {
                timeout = 20000;
            }

            Stream dataStream;
            byte[] aByteData = System.Text.Encoding.UTF8.GetBytes(data);
            string result = "";
            try
            {
                WebRequest request = WebRequest.Create(url_address);
                request.ContentType = "text/xml";
                request.Method = "POST";
                request.Timeout = timeout;
                dataStream = request.GetRequestStream();
                dataStream.Write(aByteData, 0, aByteData.Length);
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
            catch (Exception e)
            {
                // After a send failure the result is still "", and parsing it fails below. A
                // network error therefore produces two log lines and a null return.
                Loguj("Error in sending xml data: " + e.Message);
            }
            Dictionary<String, String> returnvals = null;
            try
            {
                // Parse the reply xml into a IDictionary<String, String> object.
                XElement inputxml;
                // DTDs are rejected and no external resources are resolved while reading the
                // reply.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true };
                using (XmlReader xmlReader = XmlReader.Create(new StringReader(result), readerSettings))
                {
                    inputxml = XElement.Load(xmlReader);
                }
                // Only the root's direct children are kept, keyed by local name with any namespace
                // dropped. A nested element's value is all its descendant text, and duplicate
                // child names make ToDictionary throw, which gives null.
                returnvals = inputxml.Elements().ToDictionary(key => key.Name.LocalName, val => val.Value);
            }
            catch (Exception e)
            {
                Loguj("Error in reading xml data: " + e.Message);
            }
            return returnvals;
        }

        /// <summary>
        /// Refreshes the token when it is empty or older than 60 seconds. If the refresh gets no
        /// reply, false is returned even when an old token exists. If the reply's Result is false,
        /// the old token is kept and still accepted, and since OstatnioOdczytano is not updated,
        /// the next call tries again.
        /// </summary>
        private bool PobierzToken()
        {
            // InitializeSettings - CountryID, OwnerID, StationID
            //return Token returned, if it's expired, a new one can be re-issued.
            string XmlValue = "";
            string StrBool = "";
            bool CzyOk = false;
            string ErrorDesc = "";
            if (Token.Length == 0 || DateTime.Now.Subtract(OstatnioOdczytano).TotalSeconds > 60)
            {
                Dictionary<String, String> argsList = new Dictionary<String, String>();
                argsList.Add("CountryID", country_id);
                argsList.Add("OwnerID", owner_id);
                argsList.Add("StationID", station_id);
                string dataToSend = UtworzXml("InitializeSettingsInput", argsList);
                Dictionary<String, String> argsAnswer = OdbierzXml(url + "InitializeSettings", dataToSend);
                if (argsAnswer == null)
                {
                    Loguj("Error receiving InitializeSettingsInput data");
                    return false;
                }
                argsAnswer.TryGetValue("Result", out StrBool);
                Boolean.TryParse(StrBool, out CzyOk);
                argsAnswer.TryGetValue("ErrorDesc", out ErrorDesc);
                Loguj(string.Format("InitializeSettings Result: {0} ErrorDesc: {1}", CzyOk.ToString(), ErrorDesc));
                if (CzyOk)
                {
                    #region InitializeSettingsOutput
                    try
                    {
                        Token = argsAnswer["Token"];
                        // The fetch time is recorded only after a token is actually read, which
                        // restarts the 60-second reuse window.
                        OstatnioOdczytano = DateTime.Now;
                    }
                    catch (Exception ex)
                    {
                        Loguj(string.Format("Error during InitializeSettingsOutput: {0}", ex.Message));
                    }
                    #endregion
                }
            }
            if (Token.Length == 0)
            {
                Loguj("No session token");
                return false;
            }
            return true;
        }
    }

    #endregion
}
