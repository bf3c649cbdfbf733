using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using Narzedzia;
using SQLDostep;
using System.Text;
using System.Net;
using System.Web;

namespace RalvoLia
{
    public class SaldaOnline
    {
        /// <summary>
        /// Wywołanie z poziomu klienta
        /// </summary>
        /// <param name="p_bKomunikaty">Czy prezentować komunikaty</param>
        /// <param name="p_dtStart">Czas od</param>
        /// <param name="p_dtStop">Czas do</param>
        /// <returns>Czy wszystko OK?</returns>
        public bool Start(bool p_bKomunikaty, DateTime p_dtStart, DateTime p_dtStop)
        {

            if (Semafory._WartoscSemafora("DONTSOPU") == "1")
            {
                m_bSOParsujUser = false;
            }

            ZLog("Start");
            m_dtStart = p_dtStart;
            m_dtStop = p_dtStop;

            if (Parametry.CzyMamySaldaOnline == false)
            {
                ZLog("Salda online isn't configured");

                if (p_bKomunikaty)
                {
                    MessageBox.Show(Napisy.Napis("Nie skonfigurowano parametrów dla systemu online"));
                }
                return false;
            }

            bool bRet = true;

            if (bRet)
            {
                ZLog("Start get transactions");
                bRet = PobierzTransakcje();
                if (bRet)
                {
                    ZLog("End get transactions");
                }
                else
                {
                    if (p_bKomunikaty)
                    {
                        MessageBox.Show(Napisy.Napis("Błąd pobrania transakcji z systemu online.")
                            + "\r\n"
                            + Napisy.Napis("Szczegóły w logu."));
                    }
                    ZLog("Error in get transactions");
                }
            }

            if (bRet)
            {
                ZLog("Start update users");
                bRet = ZapiszKonta();
                if (bRet)
                {
                    ZLog("End update users");
                }
                else
                {
                    if (p_bKomunikaty)
                    {
                        MessageBox.Show(Napisy.Napis("Błąd aktualizacji kont użytkowników dla systemu online.")
                            + "\r\n"
                            + Napisy.Napis("Szczegóły w logu."));
                    }
                    ZLog("Error in update users");
                }
            }

            if (bRet)
            {
                ZLog("Start add transactions");
                bRet = ZapiszTransakcje();
                if (bRet)
                {
                    ZLog("End add transactions");
                }
                else
                {
                    if (p_bKomunikaty)
                    {
                        MessageBox.Show(Napisy.Napis("Błąd zapisu transakcji do systemu online.")
                            + "\r\n"
                            + Napisy.Napis("Szczegóły w logu."));
                    }
                    ZLog("Error in add transactions");
                }
            }

            ZLog("End");

            if (p_bKomunikaty)
            {
                if (bRet)
                {
                    MessageBox.Show(Napisy.Napis("Transmisja do systemu wpłat online zakończona sukcesem"));
                }
                else
                {
                    MessageBox.Show(Napisy.Napis("Transmisja do systemu wpłat online zakończona niepowodzeniem"));
                }
            }


            return bRet;
        }

        private bool m_bSOParsujUser = true;
        /// <summary>
        /// Pobiera transakcje z systemu online.
        /// </summary>
        /// <returns>Czy wszystko OK?</returns>
        private bool PobierzTransakcje()
        {
            try
            {
                string strXML = string.Empty;

                if (File.Exists(Path.Combine(m_strFolderLogu, "get.xml")))
                {
                    strXML = File.ReadAllText(Path.Combine(m_strFolderLogu, "get.xml"));
                }
                else
                {
                    string URL = GetURL() + "&route=get_transactions";
                    WebRequest req = WebRequest.Create(URL);
                    HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                    System.IO.Stream os = resp.GetResponseStream();
                    StreamReader sr = new StreamReader(os);
                    strXML = sr.ReadToEnd();
                    sr.Close();
                    os.Close();
                    resp.Close();

                    ZLog(URL.Substring(0, URL.IndexOf("&API_KEY=")) + "\r\n" + strXML);
                }

                if (strXML.Contains("<document/>"))
                {
                    ZLog("no transactions");
                    return true;
                }
                else if (strXML.Contains("<document>") && strXML.Contains("</document>"))
                {
                    strXML = strXML.Substring(strXML.IndexOf("<document>") + 10, strXML.IndexOf("</document>") - strXML.IndexOf("<document>") - 10);
                }

                if (strXML.Trim().Length > 0)
                {
                    File.WriteAllText(Path.Combine(m_strFolderLogu, "get.xml"), strXML);

                    DataSet DS = new DataSet();
                    string strXMLCorrected = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + "<ds>" + strXML + "</ds>";
                    byte[] byteArray = Encoding.UTF8.GetBytes(strXMLCorrected);

                    try
                    {
                        XmlReaderSettings ustawienia = new XmlReaderSettings();
                        ustawienia.DtdProcessing = DtdProcessing.Prohibit;
                        ustawienia.XmlResolver = null;
#pragma warning disable CS0618 // Typ lub składowa jest przestarzała
                        DS.ReadXml(XmlReader.Create(new MemoryStream(byteArray), ustawienia), XmlReadMode.Auto);
#pragma warning restore CS0618 // Typ lub składowa jest przestarzała
                    }
                    catch (Exception ex)
                    { }

                    SqlPolaczenie cPolaczenie = new SqlPolaczenie();

                    bool bBledy = false;

                    foreach (DataRow row in DS.Tables[0].Rows)
                    {
                        string strUserID = row["UserID"].ToString();
                        if (m_bSOParsujUser)
                            strUserID=strUserID.Replace("@" + Parametry.PAR_SaldaOnlineIdentyfikator, "");

                        int iKON_ID = 0;
                        if (int.TryParse(strUserID, out iKON_ID) == false)
                        {
                            ZLog("get_transactions error: no kon_id for " + strUserID);
                            continue;
                        }

                        decimal dKwota = Convert.ToDecimal(Convert.ToInt32(row["OnlineAmount"])) / 100;

                        int iRetVal = SqlKomendy.spKOS_ZmienSaldo(
                            cPolaczenie,
                            SqlKomendy.TrybKonta.Kontrola,
                            iKON_ID,
                            0,
                            0,
                            0,
                            0,
                            Math.Abs(dKwota),
                            "PAYU#[" + row["OnlineTranID"].ToString() + "] " + row["OnlineDescription"].ToString(),
                            true);

                        if (iRetVal <= 0)
                        {
                            bBledy = true;
                            ZLog("get_transactions error (" + strUserID + "/" + dKwota.ToString() + "): " + iRetVal.ToString());
                        }
                    }

                    if (bBledy == false)
                    {
                        if (File.Exists(Path.Combine(m_strFolderLogu, "get.xml")))
                        {
                            File.Delete(Path.Combine(m_strFolderLogu, "get.xml"));
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (File.Exists(Path.Combine(m_strFolderLogu, "get.xml")))
                    {
                        File.Delete(Path.Combine(m_strFolderLogu, "get.xml"));
                    }

                    ZLog("no transactions");
                }

                return true;
            }
            catch (Exception ex)
            {
                ZLog("get_transactions error: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Zapisuje transakcje w systemie SO.
        /// </summary>
        /// <returns>Czy wszystko OK?</returns>
        private bool ZapiszTransakcje()
        {
            bool bRet;
            try
            {
                string URL = GetURL() + "&route=add_transactions";

                string RequestXML = string.Empty;

                DateTime now = DateTime.Now;
                string strFileName = "Transactions_" + now.Year + "_" + now.Month + "_" + now.Day + "_" + now.Hour + "_" + now.Minute + "_" + now.Second + "_" + now.Millisecond + "_Request";

                if (File.Exists(Path.Combine(m_strFolderLogu, "transactions.xml")))
                {
                    ZLog("debug transactions XML");
                    RequestXML = File.ReadAllText(Path.Combine(m_strFolderLogu, "transactions.xml"));
                }
                else
                {
                    DataSet DS = SqlKomendy.fnKON_TransakcjeSaldaOnline(new SqlPolaczenie(), Parametry.STAID, 0, m_dtStart, m_dtStop);
                    if (DS == null || DS.Tables.Count == 0)
                    {
                        ZLog("SQL problem");
                        return false;
                    }

                    if (DS.Tables[0].Rows.Count == 0)
                    {
                        ZLog("no transactions");
                        return true;
                    }

                    XmlDocument doc = new XmlDocument();
                    XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    doc.AppendChild(docNode);

                    XmlNode transactionsNode = doc.CreateElement("document");
                    doc.AppendChild(transactionsNode);

                    foreach (DataRow row in DS.Tables[0].Rows)
                    {
                        XmlNode transactionNode = doc.CreateElement("transaction");
                        transactionsNode.AppendChild(transactionNode);

                        if (m_bSOParsujUser)
                            row["UserId"] = row["UserId"] + "@" + Parametry.PAR_SaldaOnlineIdentyfikator;

                        foreach (DataColumn column in DS.Tables[0].Columns)
                        {
                            if (column.ColumnName != "ID")
                            {
                                XmlNode kartaNode = doc.CreateElement(column.ColumnName);
                                transactionNode.AppendChild(kartaNode);

                                kartaNode.AppendChild(doc.CreateTextNode(row[column.ColumnName].ToString()));
                            }
                        }
                    }

                    doc.Save(Path.Combine(m_strFolderLogu, strFileName));

                    RequestXML = File.ReadAllText(Path.Combine(m_strFolderLogu, strFileName), Encoding.UTF8);
                }

                if (RequestXML.Length == 0)
                {
                    ZLog("empty XML");
                    return false;
                }

                string strResult = string.Empty;

                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(URL);
                httpWReq.Method = "POST";

                var postData = "&xml=" + HttpUtility.UrlEncode(RequestXML);
                var data = Encoding.ASCII.GetBytes(postData);

                httpWReq.ContentType = "application/x-www-form-urlencoded";
                httpWReq.ContentLength = data.Length;

                var stream = httpWReq.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                HttpWebResponse httpWResp = (HttpWebResponse)httpWReq.GetResponse();
                Stream dataStream = httpWResp.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream, Encoding.Default);
                strResult = reader.ReadToEnd();

                if (strResult == "1")
                {
                    bRet = true;
                }
                else
                {
                    ZLog("add_transactions error: " + strResult);

                    now = DateTime.Now;
                    strFileName = "Transactions_" + now.Year + "_" + now.Month + "_" + now.Day + "_" + now.Hour + "_" + now.Minute + "_" + now.Second + "_" + now.Millisecond + "_Response";
                    File.WriteAllText(Path.Combine(m_strFolderLogu, strFileName), strResult);

                    bRet = false;
                }

            }
            catch (Exception ex)
            {
                ZLog("add_transactions error: " + ex.Message);
                bRet = false;
            }

            return bRet;
        }


        /// <summary>
        /// Zapisuje dane kont użytkowników w systemie SO.
        /// </summary>
        /// <returns>Czy wszystko OK?</returns>
        private bool ZapiszKonta()
        {
            bool bRet;
            try
            {
                string URL = GetURL() + "&route=update_users";

                string RequestXML = string.Empty;

                DateTime now = DateTime.Now;
                string strFileName = "Users_" + now.Year + "_" + now.Month + "_" + now.Day + "_" + now.Hour + "_" + now.Minute + "_" + now.Second + "_" + now.Millisecond + "_Request";

                if (File.Exists(Path.Combine(m_strFolderLogu, "users.xml")))
                {
                    ZLog("debug users XML");
                    RequestXML = File.ReadAllText(Path.Combine(m_strFolderLogu, "users.xml"));
                }
                else
                {
                    DataSet DS = SqlKomendy.fnKON_KontaSaldaOnline(new SqlPolaczenie(), Parametry.STAID, 0);
                    if (DS == null || DS.Tables.Count == 0)
                    {
                        return false;
                    }

                    if (DS.Tables[0].Rows.Count == 0)
                    {
                        ZLog("no accounts");
                        return true;
                    }

                    XmlDocument doc = new XmlDocument();
                    XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    doc.AppendChild(docNode);

                    XmlNode usersNode = doc.CreateElement("document");
                    doc.AppendChild(usersNode);

                    foreach (DataRow row in DS.Tables[0].Rows)
                    {
                        XmlNode userNode = doc.CreateElement("user");
                        usersNode.AppendChild(userNode);

                        if (m_bSOParsujUser)
                            row["UserId"] = row["UserId"] + "@" + Parametry.PAR_SaldaOnlineIdentyfikator;

                        foreach (DataColumn column in DS.Tables[0].Columns)
                        {
                            XmlNode kartaNode = doc.CreateElement(column.ColumnName);
                            userNode.AppendChild(kartaNode);

                            kartaNode.AppendChild(doc.CreateTextNode(row[column.ColumnName].ToString()));
                        }
                    }

                    doc.Save(Path.Combine(m_strFolderLogu, strFileName));

                    RequestXML = File.ReadAllText(Path.Combine(m_strFolderLogu, strFileName), Encoding.UTF8);
                }

                if (RequestXML.Length == 0)
                {
                    ZLog("empty XML");
                    return false;
                }

                string strResult = string.Empty;

                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(URL);
                httpWReq.Method = "POST";

                var postData = "&xml=" + HttpUtility.UrlEncode(RequestXML);
                var data = Encoding.ASCII.GetBytes(postData);

                httpWReq.ContentType = "application/x-www-form-urlencoded";
                httpWReq.ContentLength = data.Length;

                var stream = httpWReq.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                HttpWebResponse httpWResp = (HttpWebResponse)httpWReq.GetResponse();
                Stream dataStream = httpWResp.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream, Encoding.Default);
                strResult = reader.ReadToEnd();

                if (strResult == "1")
                {
                    bRet = true;
                }
                else
                {
                    ZLog("update_users error: " + strResult);

                    now = DateTime.Now;
                    strFileName = "Users_" + now.Year + "_" + now.Month + "_" + now.Day + "_" + now.Hour + "_" + now.Minute + "_" + now.Second + "_" + now.Millisecond + "_Response";
                    File.WriteAllText(Path.Combine(m_strFolderLogu, strFileName), strResult);

                    bRet = false;
                }
            }
            catch (Exception ex)
            {
                ZLog("update_users error: " + ex.Message);
                bRet = false;
            }

            return bRet;
        }

        #region Loguj

        /// <summary>
        /// Log
        /// </summary>
        private static Logowanie m_logowanie = null;

        /// <summary>
        /// Folder logu
        /// </summary>
        public static string m_strFolderLogu = Path.Combine(Katalogi.PonLLog, "Salda");

        /// <summary>
        /// Od kiedy pobieramy
        /// </summary>
        static private DateTime m_dtStart = DateTime.Now;

        /// <summary>
        /// Do kiedy pobieramy
        /// </summary>
        static private DateTime m_dtStop = DateTime.Now;

        /// <summary>
        /// Zapisuje log
        /// </summary>
        /// <param name="p_strKomunikat">Komunikat do zalogowania</param>
        private void ZLog(string p_strKomunikat)
        {
            if (m_logowanie == null)
            {
                m_logowanie = new Logowanie(m_strFolderLogu);
            }
            m_logowanie.Zapisz(p_strKomunikat);
        }

        #endregion

        private string m_strURL = string.Empty;

        private string GetURL()
        {
            string m_strURL = Parametry.PAR_SaldaOnlineAdres;

            if (m_strURL.Substring(m_strURL.Length - 1, 1) == "\\")
            {
                m_strURL = m_strURL.Substring(0, m_strURL.Length - 1);
            }

            if (m_strURL.Substring(m_strURL.Length - 1, 1) != "/")
            {
                m_strURL += "/";
            }

            m_strURL = m_strURL + "api.php?site=" + Parametry.PAR_SaldaOnlineIdentyfikator + "&API_KEY=" + Parametry.PAR_SaldaOnlineKlucz;

            return m_strURL;
        }
    }
}
