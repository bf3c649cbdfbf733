// Stand-in for the ISAK server's web API (ISAKNewKomunikacjaWebAPI of RalvoLia) on http://127.0.0.1:<port>/svr/,
// over the ISAK database (BazaISAK): only what the code's report calls need.
//   POST svr/command?type=LOGIN   {"LoginType":2,"Email":"<terminal>","Password":"<password>"} -> the token as JSON
//                                 (UZYID, TERID, TOKEN, WaznyDo), from spLogin with the password's MD5
//   GET  svr/simple?type=SUMMARY&FULL=true|false[&CARD=<card>]&DATESTART=yyyyMMdd&DATEEND=yyyyMMdd
//                                 with the token in Authorization -> spRaportPodsumowanie as a DataSet in JSON
// A missing or expired token is answered {"ErrorNumber":8,...}, as the code expects.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ISAK
{
    /// <summary>
    /// The constructor binds a TcpListener to loopback port 0 just long enough to learn a free
    /// port, then serves HTTP on that port from a background thread, one request at a time. Each
    /// request is matched by path and type to one stored procedure, which Wykonaj runs with paired
    /// name and value parameters. Any exception while answering becomes an error 99 JSON reply.
    /// Dispose stops the listener, and that makes GetContext throw and ends the loop.
    /// </summary>
    public sealed class WebApiISAK : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_strPolaczenie;
        private readonly Thread m_watek;

        /// <summary>The server address the code's setting ISAKADRESSerwera holds.</summary>
        public string Adres { get; private set; }

        public WebApiISAK(string p_strPolaczenieBazyISAK)
        {
            m_strPolaczenie = p_strPolaczenieBazyISAK;
            TcpListener wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            int iPort = ((IPEndPoint)wolny.LocalEndpoint).Port;
            wolny.Stop();
            Adres = "http://127.0.0.1:" + iPort;
            m_listener.Prefixes.Add(Adres + "/");
            m_listener.Start();
            m_watek = new Thread(Nasluchuj) { IsBackground = true, Name = "WebApiISAK" };
            m_watek.Start();
        }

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
                    strOdpowiedz = Blad(99, ex.Message);
                }
                byte[] bajty = Encoding.UTF8.GetBytes(strOdpowiedz);
                kontekst.Response.ContentType = "application/json";
                kontekst.Response.ContentLength64 = bajty.Length;
                kontekst.Response.OutputStream.Write(bajty, 0, bajty.Length);
                kontekst.Response.Close();
            }
        }

        private string Odpowiedz(HttpListenerRequest p_zapytanie)
        {
            string strSciezka = p_zapytanie.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            string strTyp = (p_zapytanie.QueryString["type"] ?? string.Empty).ToUpperInvariant();

            if (strSciezka == "/svr/command" && strTyp == "LOGIN")
            {
                string strTresc;
                using (StreamReader czytnik = new StreamReader(p_zapytanie.InputStream, Encoding.UTF8))
                    strTresc = czytnik.ReadToEnd();
                JObject login = JObject.Parse(strTresc);
                DataTable tabela = Wykonaj("exec spLogin @Login, @Haslo, @Typ, 0",
                    "@Login", (string)login["Email"], "@Haslo", Md5((string)login["Password"]), "@Typ", (int?)login["LoginType"] ?? 2).Tables[0];
                DataRow wiersz = tabela.Rows[0];
                return JsonConvert.SerializeObject(new
                {
                    UZYID = Convert.ToInt32(wiersz["UZYID"]),
                    TERID = Convert.ToInt32(wiersz["TERID"]),
                    TOKEN = Convert.ToString(wiersz["Token"]),
                    WaznyDo = Convert.ToDateTime(wiersz["WaznyDo"]),
                });
            }

            if (strSciezka == "/svr/simple" && strTyp == "SUMMARY")
            {
                DataTable terminal = Wykonaj("declare @TER int; exec spTerminalTokenu @Token, @TER output; select @TER as TER_ID",
                    "@Token", (p_zapytanie.Headers["Authorization"] ?? string.Empty).ToLowerInvariant()).Tables[0];
                if (terminal.Rows.Count == 0 || terminal.Rows[0]["TER_ID"] is DBNull)
                    return Blad(8, "Token is not valid");

                DataSet raport = Wykonaj("exec spRaportPodsumowanie @TER, @Od, @Do, @Karta, @Pelny",
                    "@TER", Convert.ToInt32(terminal.Rows[0]["TER_ID"]),
                    "@Od", Data(p_zapytanie.QueryString["DATESTART"]),
                    "@Do", Data(p_zapytanie.QueryString["DATEEND"]),
                    "@Karta", p_zapytanie.QueryString["CARD"] ?? string.Empty,
                    "@Pelny", string.Equals(p_zapytanie.QueryString["FULL"], "true", StringComparison.OrdinalIgnoreCase));
                return JsonConvert.SerializeObject(raport);
            }

            return Blad(4, "Unknown request " + p_zapytanie.Url.PathAndQuery);
        }

        private DataSet Wykonaj(string p_strSql, params object[] p_tab_objParametry)
        {
            using (SqlConnection sql = new SqlConnection(m_strPolaczenie))
            using (SqlCommand komenda = new SqlCommand(p_strSql, sql))
            {
                for (int i = 0; i < p_tab_objParametry.Length; i += 2)
                    komenda.Parameters.AddWithValue((string)p_tab_objParametry[i], p_tab_objParametry[i + 1] ?? DBNull.Value);
                DataSet wynik = new DataSet();
                using (SqlDataAdapter adapter = new SqlDataAdapter(komenda))
                    adapter.Fill(wynik);
                return wynik;
            }
        }

        private static DateTime Data(string p_strData)
        {
            return DateTime.ParseExact(p_strData ?? string.Empty, "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        internal static string Md5(string p_strTekst)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte by in md5.ComputeHash(Encoding.UTF8.GetBytes(p_strTekst ?? string.Empty)))
                    sb.Append(by.ToString("x2"));
                return sb.ToString();
            }
        }

        private static string Blad(int p_iNumer, string p_strOpis)
        {
            return JsonConvert.SerializeObject(new { ErrorNumber = p_iNumer, ErrorDescription = p_strOpis });
        }

        public void Dispose()
        {
            m_listener.Stop();
            m_listener.Close();
        }
    }
}
