// Stand-in for a Slican hotel telephone exchange on Ethernet: the TCP service CentralaSlicanEthernet
// (Centralki) talks to, on 127.0.0.1 and a free port (Adres gives the "ip:port" the code's setting holds).
// One request a connection, framed `CMD\r\n, answered in the same frame:
//   WHO             `WHO <model> <serial> YYYY.MM.DD hh.mm.ss   the exchange clock (this machine's + PrzesuniecieZegara)
//   GNC             the next records of the call log from the read pointer (`COR call, `HSR room status), or `EMPTY
//   GCF YYYY.MM.DD  moves the read pointer to the first record of that day, then as GNC
//   SSL ext NNNN    call limit of an extension (0000 locked, 9999 free)      `OK SSL ext
//   SAC ext HH:MM   wake-up time of an extension (99:99 off)                  `OK SAC ext
//   GSD ext         `OO GSD ext 1 ext YY-MM-DD limit alarm state 0%0%0 0     (state B busy, R ready, O out of order)
// An extension goes padded with '_' to 4 characters ("101_"); an unknown one is answered `ERR.
// Replies queued with Odpowiedz (BUSY, WAIT, NCR, NA) come first, one a request: after BUSY the exchange
// drops the connection, after WAIT it sends the real reply a moment later on the same connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Slican
{
    public sealed class CentralaSlican : IDisposable
    {
        private sealed class Rekord
        {
            public DateTime Czas;
            public string Typ;
            public string Tresc;
        }

        private sealed class Telefon
        {
            public string Limit = "9999";
            public string Budzik = "99:99";
            public char Stan = 'R';
        }

        private readonly object m_blokada = new object();
        private readonly TcpListener m_listener;
        private readonly Thread m_watek;
        private readonly List<Rekord> m_rekordy = new List<Rekord>();
        private readonly Dictionary<string, Telefon> m_telefony = new Dictionary<string, Telefon>();
        private readonly Queue<string> m_odpowiedzi = new Queue<string>();
        private readonly List<string> m_zapytania = new List<string>();
        private int m_iWskaznik;
        private volatile bool m_bKoniec;

        /// <summary>Exchange clock minus this machine's clock.</summary>
        public TimeSpan PrzesuniecieZegara { get; set; }

        /// <summary>How many records one GNC/GCF reply carries at most.</summary>
        public int WielkoscPaczki { get; set; }

        public int Port { get; private set; }

        public string Adres { get { return "127.0.0.1:" + Port; } }

        public CentralaSlican()
        {
            WielkoscPaczki = 5;
            m_listener = new TcpListener(IPAddress.Loopback, 0);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            m_watek = new Thread(Nasluchuj) { IsBackground = true, Name = "Slican" };
            m_watek.Start();
        }

        #region stan centrali
        public void DodajTelefon(string p_strWewnetrzny, char p_cStan = 'R')
        {
            lock (m_blokada)
                m_telefony[p_strWewnetrzny] = new Telefon { Stan = p_cStan };
        }

        /// <summary>A call of an extension, logged at its end (date and minute), as the exchange logs it.</summary>
        public void DodajRozmowe(DateTime p_dtKoniec, string p_strWewnetrzny, string p_strWybrany, int p_iImpulsy, int p_iSekundy, decimal p_decKoszt)
        {
            Dodaj(p_dtKoniec, "COR", Wewnetrzny(p_strWewnetrzny) + " " + p_strWybrany + " " + p_iImpulsy + " " + p_iSekundy + " " + p_decKoszt.ToString("0.00", CultureInfo.InvariantCulture));
        }

        /// <summary>A room status keyed on an extension: status digit followed by the PIN of whoever keyed it (0: none).</summary>
        public void DodajZmianeStatusu(DateTime p_dtCzas, string p_strWewnetrzny, int p_iStatus, int p_iPin)
        {
            Dodaj(p_dtCzas, "HSR", Wewnetrzny(p_strWewnetrzny) + " " + p_iStatus + (p_iPin > 0 ? p_iPin.ToString() : string.Empty));
        }

        /// <summary>One-time replies (BUSY, WAIT, NCR, NA) given to the next requests before their real replies.</summary>
        public void Odpowiedz(params string[] p_tab_strOdpowiedzi)
        {
            lock (m_blokada)
                foreach (string strOdpowiedz in p_tab_strOdpowiedzi)
                    m_odpowiedzi.Enqueue(strOdpowiedz);
        }

        public string Limit(string p_strWewnetrzny)
        {
            lock (m_blokada)
                return m_telefony[p_strWewnetrzny].Limit;
        }

        public string Budzik(string p_strWewnetrzny)
        {
            lock (m_blokada)
                return m_telefony[p_strWewnetrzny].Budzik;
        }

        /// <summary>The requests received so far, without their frame.</summary>
        public string[] Zapytania
        {
            get { lock (m_blokada) return m_zapytania.ToArray(); }
        }

        private void Dodaj(DateTime p_dtCzas, string p_strTyp, string p_strTresc)
        {
            lock (m_blokada)
                m_rekordy.Add(new Rekord { Czas = p_dtCzas, Typ = p_strTyp, Tresc = p_strTresc });
        }

        private static string Wewnetrzny(string p_strWewnetrzny)
        {
            return p_strWewnetrzny.PadRight(4, '_');
        }
        #endregion

        #region obsługa zapytań
        private void Nasluchuj()
        {
            while (!m_bKoniec)
            {
                TcpClient klient;
                try
                {
                    klient = m_listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Obsluz(klient));
            }
        }

        private void Obsluz(TcpClient p_klient)
        {
            using (p_klient)
            {
                try
                {
                    NetworkStream strumien = p_klient.GetStream();
                    string strZapytanie = CzytajZapytanie(strumien);
                    if (strZapytanie == null)
                        return;

                    string strWstepna = null;
                    string strOdpowiedz;
                    lock (m_blokada)
                    {
                        m_zapytania.Add(strZapytanie);
                        if (m_odpowiedzi.Count > 0)
                            strWstepna = m_odpowiedzi.Dequeue();
                        strOdpowiedz = strWstepna == "BUSY" || strWstepna == "NCR" || strWstepna == "NA" ? null : Odpowiedz(strZapytanie);
                    }

                    if (strWstepna != null)
                    {
                        Pisz(strumien, "`" + strWstepna + "\r\n");
                        if (strOdpowiedz == null)
                            return;
                        Thread.Sleep(1000);
                    }
                    Pisz(strumien, strOdpowiedz);
                    // The client reads the reply and closes; wait for that before dropping the connection.
                    p_klient.ReceiveTimeout = 10000;
                    strumien.Read(new byte[16], 0, 16);
                }
                catch (Exception)
                {
                }
            }
        }

        private static string CzytajZapytanie(NetworkStream p_strumien)
        {
            StringBuilder sb = new StringBuilder();
            byte[] bufor = new byte[256];
            while (!sb.ToString().Contains("\r\n"))
            {
                int n = p_strumien.Read(bufor, 0, bufor.Length);
                if (n <= 0)
                    return null;
                sb.Append(Encoding.ASCII.GetString(bufor, 0, n));
            }
            string strZapytanie = sb.ToString();
            return strZapytanie.Substring(0, strZapytanie.IndexOf("\r\n")).TrimStart('`').Trim();
        }

        private static void Pisz(NetworkStream p_strumien, string p_strTekst)
        {
            byte[] bajty = Encoding.ASCII.GetBytes(p_strTekst);
            p_strumien.Write(bajty, 0, bajty.Length);
            p_strumien.Flush();
        }

        private string Odpowiedz(string p_strZapytanie)
        {
            string[] czesci = p_strZapytanie.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            DateTime dtZegar = DateTime.Now + PrzesuniecieZegara;
            switch (czesci.Length > 0 ? czesci[0] : string.Empty)
            {
                case "WHO":
                    return "`WHO CCT1668 000000001 " + dtZegar.ToString("yyyy.MM.dd HH.mm.ss", CultureInfo.InvariantCulture) + "\r\n";
                case "GNC":
                    return Paczka();
                case "GCF":
                    DateTime dtOd;
                    if (czesci.Length < 2 || !DateTime.TryParseExact(czesci[1], "yyyy.MM.dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtOd))
                        return "`ERR\r\n";
                    m_iWskaznik = m_rekordy.FindIndex(r => r.Czas.Date >= dtOd);
                    if (m_iWskaznik < 0)
                        m_iWskaznik = m_rekordy.Count;
                    return Paczka();
                case "SSL":
                case "SAC":
                    Telefon telefon;
                    if (czesci.Length < 3 || !m_telefony.TryGetValue(czesci[1].TrimEnd('_'), out telefon))
                        return "`ERR\r\n";
                    if (czesci[0] == "SSL")
                        telefon.Limit = czesci[2];
                    else
                        telefon.Budzik = czesci[2];
                    return "`OK " + czesci[0] + " " + czesci[1] + "\r\n";
                case "GSD":
                    if (czesci.Length < 2 || !m_telefony.TryGetValue(czesci[1].TrimEnd('_'), out telefon))
                        return "`ERR\r\n";
                    return "`OO GSD " + czesci[1] + " 1 " + czesci[1] + " " + dtZegar.ToString("yy-MM-dd", CultureInfo.InvariantCulture) + " "
                        + telefon.Limit + " " + telefon.Budzik + " " + telefon.Stan + " 0%0%0 0\r\n";
                default:
                    return "`ERR\r\n";
            }
        }

        /// <summary>The next records from the read pointer, one a line, numbered from 1 in the log.</summary>
        private string Paczka()
        {
            if (m_iWskaznik >= m_rekordy.Count)
                return "`EMPTY\r\n";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < WielkoscPaczki && m_iWskaznik < m_rekordy.Count; i++, m_iWskaznik++)
            {
                Rekord r = m_rekordy[m_iWskaznik];
                sb.Append("`" + r.Typ + " " + (m_iWskaznik + 1) + " " + r.Czas.ToString("yyyy.MM.dd HH:mm", CultureInfo.InvariantCulture) + " " + r.Tresc + "\r\n");
            }
            return sb.ToString();
        }
        #endregion

        public void Dispose()
        {
            m_bKoniec = true;
            m_listener.Stop();
        }

        /// <summary>
        /// SlicanStub.exe [&lt;extension&gt; &lt;dialled&gt; &lt;impulses&gt; &lt;seconds&gt; &lt;cost&gt;]…: an exchange holding these calls, ended
        /// now; prints its address, Enter stops it.
        /// </summary>
        public static void Main(string[] args)
        {
            using (CentralaSlican centrala = new CentralaSlican())
            {
                for (int i = 0; i + 4 < args.Length; i += 5)
                    centrala.DodajRozmowe(DateTime.Now, args[i], args[i + 1], int.Parse(args[i + 2]), int.Parse(args[i + 3]), decimal.Parse(args[i + 4], CultureInfo.InvariantCulture));
                Console.WriteLine(centrala.Adres);
                Console.ReadLine();
            }
        }
    }
}
