// The HTTP server the stand-ins of this folder share: one request per connection on 127.0.0.1, in the origin form
// ("POST /path") or, when a client's proxy points a name at it, in the absolute form ("POST http://host/path").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UslugiHttp
{
    public class Zadanie
    {
        public string Metoda;
        public string Sciezka;
        public string Host;
        public Dictionary<string, string> Naglowki = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Tresc = "";
    }

    public class Odpowiedz
    {
        public int Kod = 200;
        public string Typ = "text/plain";
        public string Tresc = "";

        public Odpowiedz(int p_Kod, string p_Typ, string p_Tresc) { Kod = p_Kod; Typ = p_Typ; Tresc = p_Tresc; }
    }

    public abstract class SerwerHttp : IDisposable
    {
        readonly TcpListener m_Nasluch;
        readonly Thread m_Watek;

        public int Port { get; private set; }

        /// <summary>"http://127.0.0.1:port"</summary>
        public string Adres { get { return "http://127.0.0.1:" + Port; } }

        protected SerwerHttp()
        {
            m_Nasluch = new TcpListener(IPAddress.Loopback, 0);
            m_Nasluch.Start();
            Port = ((IPEndPoint)m_Nasluch.LocalEndpoint).Port;
            m_Watek = new Thread(Sluchaj) { IsBackground = true, Name = GetType().Name };
            m_Watek.Start();
        }

        /// <summary>The answer to a request; called one request at a time.</summary>
        protected abstract Odpowiedz Obsluz(Zadanie p_Zadanie);

        void Sluchaj()
        {
            while (true)
            {
                TcpClient klient;
                try { klient = m_Nasluch.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                using (klient)
                {
                    try { Rozmowa(klient.GetStream()); }
                    catch (IOException) { }
                }
            }
        }

        void Rozmowa(NetworkStream p_Strumien)
        {
            Zadanie zadanie = new Zadanie();
            string[] wiersz = CzytajWiersz(p_Strumien).Split(' ');
            if (wiersz.Length < 2) return;
            zadanie.Metoda = wiersz[0];
            string cel = wiersz[1];
            for (string naglowek = CzytajWiersz(p_Strumien); naglowek.Length > 0; naglowek = CzytajWiersz(p_Strumien))
            {
                int i = naglowek.IndexOf(':');
                if (i > 0) zadanie.Naglowki[naglowek.Substring(0, i).Trim()] = naglowek.Substring(i + 1).Trim();
            }
            if (cel.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                Uri uri = new Uri(cel);
                zadanie.Sciezka = uri.AbsolutePath;
                zadanie.Host = uri.Host;
            }
            else
            {
                zadanie.Sciezka = cel.Split('?')[0];
                string host;
                zadanie.Host = zadanie.Naglowki.TryGetValue("Host", out host) ? host.Split(':')[0] : "";
            }

            string oczekiwanie;
            if (zadanie.Naglowki.TryGetValue("Expect", out oczekiwanie) && oczekiwanie.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                Pisz(p_Strumien, "HTTP/1.1 100 Continue\r\n\r\n");
            string dlugosc;
            int n;
            // The body is read only by Content-Length, so a chunked request body, which an
            // HTTP/1.1 server must accept, is left unread here.
            if (zadanie.Naglowki.TryGetValue("Content-Length", out dlugosc) && int.TryParse(dlugosc, out n) && n > 0)
            {
                byte[] tresc = new byte[n];
                for (int przeczytane = 0, k; przeczytane < n; przeczytane += k)
                    if ((k = p_Strumien.Read(tresc, przeczytane, n - przeczytane)) == 0) throw new IOException("Request cut short");
                zadanie.Tresc = Encoding.UTF8.GetString(tresc);
            }

            Odpowiedz odpowiedz;
            lock (this)
                odpowiedz = Obsluz(zadanie);
            byte[] cialo = Encoding.UTF8.GetBytes(odpowiedz.Tresc);
            // Every status other than 200 gets the reason phrase Error, and each connection ends
            // after one response (Connection: close), where a general HTTP/1.1 server can keep it
            // open.
            Pisz(p_Strumien, string.Format(CultureInfo.InvariantCulture,
                "HTTP/1.1 {0} {1}\r\nDate: {2}\r\nContent-Type: {3}; charset=utf-8\r\nContent-Length: {4}\r\nConnection: close\r\n\r\n",
                odpowiedz.Kod, odpowiedz.Kod == 200 ? "OK" : "Error", DateTime.UtcNow.ToString("r", CultureInfo.InvariantCulture), odpowiedz.Typ, cialo.Length));
            if (zadanie.Metoda != "HEAD") p_Strumien.Write(cialo, 0, cialo.Length);
        }

        static string CzytajWiersz(NetworkStream p_Strumien)
        {
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = p_Strumien.ReadByte()) >= 0 && b != '\n')
                if (b != '\r') sb.Append((char)b);
            if (b < 0 && sb.Length == 0) throw new IOException("Connection closed");
            return sb.ToString();
        }

        static void Pisz(NetworkStream p_Strumien, string p_Tekst)
        {
            byte[] b = Encoding.ASCII.GetBytes(p_Tekst);
            p_Strumien.Write(b, 0, b.Length);
        }

        public void Dispose() { m_Nasluch.Stop(); }
    }
}
