// Stand-in for the online payments and balances web site that RalvoLia's SaldaOnline talks to, on
// http://127.0.0.1:<port>/ (Adres is what the code's setting SaldaOnlineAdres holds):
//   GET  api.php?site=<site>&API_KEY=<key>&route=get_transactions  the payments made on the site and not yet
//        fetched: <document><transaction><UserID>..</UserID><OnlineAmount>grosze</OnlineAmount><OnlineTranID>..
//        </OnlineTranID><OnlineDescription>..</OnlineDescription></transaction>...</document>, or <document/>
//   POST api.php?...&route=update_users      form field xml: the accounts (<document><user>...)   -> 1
//   POST api.php?...&route=add_transactions  form field xml: the balance changes (<transaction>) -> 1
// Another site or key is answered with an error text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Web;

namespace WplatyOnline
{
    public sealed class SerwisSaldOnline : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly object m_blokada = new object();
        private readonly List<string> m_wplaty = new List<string>();
        private readonly List<string> m_konta = new List<string>();
        private readonly List<string> m_transakcje = new List<string>();
        private readonly string m_strSerwis;
        private readonly string m_strKlucz;
        private readonly Thread m_watek;

        public string Adres { get; private set; }

        public SerwisSaldOnline(string p_strSerwis, string p_strKlucz)
        {
            m_strSerwis = p_strSerwis;
            m_strKlucz = p_strKlucz;
            TcpListener wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            int iPort = ((IPEndPoint)wolny.LocalEndpoint).Port;
            wolny.Stop();
            Adres = "http://127.0.0.1:" + iPort + "/";
            m_listener.Prefixes.Add(Adres);
            m_listener.Start();
            m_watek = new Thread(Nasluchuj) { IsBackground = true, Name = "SerwisSaldOnline" };
            m_watek.Start();
        }

        /// <summary>A payment made on the site by a user (his id on the site), in grosze.</summary>
        public void DodajWplate(string p_strUzytkownik, int p_iGrosze, string p_strIdTransakcji, string p_strOpis)
        {
            lock (m_blokada)
                m_wplaty.Add("<transaction><UserID>" + SecurityElement.Escape(p_strUzytkownik) + "</UserID><OnlineAmount>" + p_iGrosze
                    + "</OnlineAmount><OnlineTranID>" + SecurityElement.Escape(p_strIdTransakcji) + "</OnlineTranID><OnlineDescription>"
                    + SecurityElement.Escape(p_strOpis) + "</OnlineDescription></transaction>");
        }

        /// <summary>The account documents received (update_users), oldest first.</summary>
        public string[] Konta { get { lock (m_blokada) return m_konta.ToArray(); } }

        /// <summary>The transaction documents received (add_transactions), oldest first.</summary>
        public string[] Transakcje { get { lock (m_blokada) return m_transakcje.ToArray(); } }

        private void Nasluchuj()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext kontekst;
                try
                {
                    kontekst = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string strOdpowiedz;
                try
                {
                    strOdpowiedz = Odpowiedz(kontekst.Request);
                }
                catch (Exception ex)
                {
                    strOdpowiedz = "error: " + ex.Message;
                }
                byte[] bajty = Encoding.UTF8.GetBytes(strOdpowiedz);
                kontekst.Response.ContentLength64 = bajty.Length;
                kontekst.Response.OutputStream.Write(bajty, 0, bajty.Length);
                kontekst.Response.Close();
            }
        }

        private string Odpowiedz(HttpListenerRequest p_zapytanie)
        {
            if (!p_zapytanie.Url.AbsolutePath.EndsWith("/api.php"))
                return "error: no such page";
            if (p_zapytanie.QueryString["site"] != m_strSerwis || p_zapytanie.QueryString["API_KEY"] != m_strKlucz)
                return "error: wrong site or API key";

            string strTrasa = p_zapytanie.QueryString["route"];
            lock (m_blokada)
            {
                if (strTrasa == "get_transactions")
                {
                    if (m_wplaty.Count == 0)
                        return "<document/>";
                    string strDokument = "<document>" + string.Concat(m_wplaty) + "</document>";
                    m_wplaty.Clear();
                    return strDokument;
                }
                if (strTrasa == "update_users" || strTrasa == "add_transactions")
                {
                    string strTresc;
                    using (StreamReader czytnik = new StreamReader(p_zapytanie.InputStream, Encoding.ASCII))
                        strTresc = czytnik.ReadToEnd();
                    string strXml = HttpUtility.ParseQueryString(strTresc)["xml"];
                    if (string.IsNullOrEmpty(strXml))
                        return "error: no xml";
                    (strTrasa == "update_users" ? m_konta : m_transakcje).Add(strXml);
                    return "1";
                }
            }
            return "error: unknown route";
        }

        public void Dispose()
        {
            m_listener.Stop();
            m_listener.Close();
        }
    }
}
