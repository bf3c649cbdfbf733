/*
 * Wraps a TcpClient that exchanges UTF-8 text with one IP address and port, reconnecting on
 * demand. CzyOczekujaDane, Zapisz and ZapiszRozlacz call Polacz again when the client is not
 * connected or the stream cannot read or write. Czytaj and CzytajRozlacz poll CzyOczekujaDane
 * every 100 ms until data waits or their time runs out. Podtrzymuj is meant to be called
 * repeatedly to send a keepalive at a set interval. Activity is logged through Zlog when the
 * TCPLog semaphore is 1.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Threading;

namespace Narzedzia
{
    public class TCPPolaczenie
    {
        public delegate void OczekujaDaneEventHandler(object sender, EventArgs ea);
        public event OczekujaDaneEventHandler eventOczekujaDane;
        
        private IPAddress m_IPAdress = IPAddress.Parse("127.0.0.1");
        private int m_iPort;
        private TcpClient m_TCPClient = new TcpClient();
        private NetworkStream m_stream;
        private bool m_bLogowanie;
        private Logowanie m_logowanie;
        /// <summary>
        /// Number of idle minute changes after which CzyOczekujaDane reconnects. It is 0, which
        /// turns this off, when the TCPDNA semaphore is missing or not a number.
        /// </summary>
        private int m_iTCPDNA;
        private int m_iCzasPodtrzymania;
        private DateTime m_dtCzasOstatniejKomunikacji = DateTime.Now;
        private DateTime m_dtOstatniePodtrzymanie = DateTime.Now;
        private string m_strKomendaPodtrzymania = string.Empty;
        /// <summary>
        /// Idle minute changes seen by CzyOczekujaDane; reset when data arrives or a reconnect is
        /// triggered.
        /// </summary>
        private int m_iLicznikBrakuDanych;
        /// <summary>
        /// MinValue has Minute 0, so the first idle poll in any other minute counts at once.
        /// </summary>
        private DateTime m_dtCzyOczekujaDaneTimer = DateTime.MinValue;
        private bool m_bReconnectPodtrzymania;

        public int _CzasPodtrzymania
        {
            get
            {
                return m_iCzasPodtrzymania;
            }
        }
        

        public TCPPolaczenie(string p_strIP, int p_iPort)
            : this(p_strIP, p_iPort, true)
        {

        }

        
        public TCPPolaczenie(string p_strIP, int p_iPort, bool p_bLacz)
            : this(p_strIP, p_iPort, p_bLacz, 0, string.Empty,false)
        {

        }

        /// <summary>
        /// p_strIP must be a literal IP address; host names are not resolved and raise an
        /// exception. With p_bLacz false nothing connects until Polacz or a read or write method
        /// runs.
        /// </summary>
        public TCPPolaczenie(string p_strIP, int p_iPort, bool p_bLacz, int p_iCzasPodtrzymania, string p_strKomendaPodtrzymania, bool p_bReconnectPodtrzymania)
        {
            if (Semafory._WartoscSemafora("TCPLog") == "1")
                m_bLogowanie = true;
            if (Semafory._WartoscSemafora("TCPDNA") != string.Empty)
                int.TryParse(Semafory._WartoscSemafora("TCPDNA"), out m_iTCPDNA);


            if (!IPAddress.TryParse(p_strIP,out m_IPAdress))
            {
                throw new Exception(Napisy.Napis("Nie udało się rozwiązać adresu") + ":" + p_strIP);
            }
            
            m_IPAdress = IPAddress.Parse(p_strIP);
            
            m_iPort = p_iPort;
            m_iCzasPodtrzymania = p_iCzasPodtrzymania;
            m_strKomendaPodtrzymania = p_strKomendaPodtrzymania;
            m_bReconnectPodtrzymania = p_bReconnectPodtrzymania;

            if(p_bLacz)
                Polacz();
        }

        /// <summary>
        /// Creates a fresh TcpClient on every call, replacing the previous one, and blocks until
        /// connecting succeeds or fails. A failure is logged and rethrown as a new Exception that
        /// carries the original message.
        /// </summary>
        public void Polacz()
        {
            try
            {
                m_TCPClient = new TcpClient();
                m_TCPClient.Connect(m_IPAdress, m_iPort);
                m_stream = m_TCPClient.GetStream();
                m_dtCzasOstatniejKomunikacji = System.DateTime.Now;
                Zlog("Polacz - Polaczono");
            }
            catch (Exception ex)
            {
                Zlog("Polacz - Nie polaczono: " + ex.Message);

                throw new Exception(Napisy.Napis("Nie udało się nawiązać połączenia z serwerem") +
                                    "\n" + Napisy.Napis("Szczegóły") +
                                    ":\n" + ex.Message);
            }
        }

        /// <summary>
        /// Only logs when TcpClient.Connected is false; that property reflects the state as of the
        /// last socket operation.
        /// </summary>
        public void Rozlacz()
        {
            if (m_TCPClient.Connected)
            {
                m_stream.Close();
                m_TCPClient.Close();
                Zlog("Rozlacz - Rozlaczono");
            }
            else
                Zlog("Rozlacz - Nie jest polaczony");
        }

        /// <summary>
        /// Returns true only when bytes are waiting. Otherwise the counter grows whenever the
        /// current minute-of-hour differs from the one last recorded. Calls at minute 59 and a
        /// second later at minute 0 each count, while calls exactly an hour apart add nothing. On
        /// reaching m_iTCPDNA the link is reconnected, and the method still returns false.
        /// </summary>
        public bool CzyOczekujaDane()
        {
            if (!m_TCPClient.Connected)
            {
                try
                {
                    Polacz();
                }
                catch (Exception ex)
                {
                    Zlog("CzyOczekujaDane - Nie polaczony i nie da sie polaczyc: " + ex.Message);
                    return false;
                }

            }

            if (!m_stream.CanRead)
            {
                Rozlacz();
                try
                {
                    Polacz();
                }
                catch (Exception ex)
                {
                    Zlog("CzyOczekujaDane - Nie moze czytac i nie da sie polaczyc: " + ex.Message);
                    return false;
                }
            }

            if (m_stream.DataAvailable)
            {
                m_iLicznikBrakuDanych = 0;
                Zlog("CzyOczekujaDane - Dane oczekuja");
                return true;
            }
            else
            {
                DateTime dtTeraz = DateTime.Now;

                if (m_dtCzyOczekujaDaneTimer.Minute != dtTeraz.Minute)
                {
                    m_iLicznikBrakuDanych++;
                    m_dtCzyOczekujaDaneTimer = dtTeraz;
                    Zlog("CzyOczekujaDane (raport minutowy) - Brak danych");
                }

                if (m_iTCPDNA > 0 && m_iLicznikBrakuDanych >= m_iTCPDNA)
                {
                    Zlog(string.Format("CzyOczekujaDane - Dane nie oczekują od {0} minut - reconect ",m_iLicznikBrakuDanych));
                    m_iLicznikBrakuDanych = 0;
                    try
                    {
                        Rozlacz();
                        Polacz();
                    }
                    catch (Exception ex)
                    {
                        Zlog("CzyOczekujaDane - Nie udał się reconect: " + ex.Message);
                        return false;
                    }
                }


                return false;
            }
        }

        /// <summary>
        /// Polls at least once even with a zero wait. Each pass sleeps 100 ms, checks, then
        /// subtracts 100, so a wait of 250 gives three polls, about 300 ms. One Read returns
        /// whatever bytes it delivers, up to ReceiveBufferSize+1, with no message framing. An empty
        /// string means no data or a read error.
        /// </summary>
        public string Czytaj(int p_iCzasOczekiwania)
        {
            bool bCzekaDane = false;
            while (!bCzekaDane)
            {
                Thread.Sleep(100);
                bCzekaDane = CzyOczekujaDane();
                p_iCzasOczekiwania -= 100;
                if (p_iCzasOczekiwania <= 0)
                    break;
            }

            if (!bCzekaDane)
            {
                Zlog("Czytaj - Brak danych do odczytania");
                return "";
            }

            Byte[] bytes = new Byte[m_TCPClient.ReceiveBufferSize +1];

            try
            {
                int i = m_stream.Read(bytes, 0, bytes.Length);
                string response = System.Text.Encoding.UTF8.GetString(bytes, 0, i);
                Zlog("Czytaj - odczytano:" + response);
                return response;
            }
            catch (Exception ex)
            {
                Zlog("Czytaj - Nie odczytano: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Like Czytaj, but a connection this call opens is closed again on every exit path, and
        /// one opened earlier is left open. Here a failing Polacz propagates its exception.
        /// </summary>
        public string CzytajRozlacz(int p_iCzasOczekiwania)
        {
            bool bZapiszRozlacz = false;

            if (!m_TCPClient.Connected)
            {
                Polacz();
                bZapiszRozlacz = true;
            }


            bool bCzekaDane = false;
            while (!bCzekaDane)
            {
                Thread.Sleep(100);
                bCzekaDane = CzyOczekujaDane();
                p_iCzasOczekiwania -= 100;
                if (p_iCzasOczekiwania <= 0)
                    break;
            }

            if (!bCzekaDane)
            {
                if (bZapiszRozlacz)
                    Rozlacz();
                Zlog("CzytajRozlacz - Brak danych do odczytania");
                return "";
            }

            Byte[] bytes = new Byte[m_TCPClient.ReceiveBufferSize+1];                      
            
            try
            {
                int i = m_stream.Read(bytes, 0, bytes.Length);
                string response = System.Text.Encoding.UTF8.GetString(bytes, 0, i);                
                Zlog("CzytajRozlacz - odczytano:" + response); 
                return response;

            }
            catch (Exception ex)
            {
                Zlog("CzytajRozlacz - Nie odczytano: " + ex.Message); 
                return "";
            }
            finally 
            {
                if (bZapiszRozlacz)
                    Rozlacz();
            }
        }

        /// <summary>
        /// Sends raw UTF-8 bytes with no terminator or length prefix. Returns false when
        /// reconnecting or writing fails.
        /// </summary>
        public bool Zapisz(string p_strKomunikat)
        {            

            if (!m_TCPClient.Connected)
            {
                try
                {
                    Polacz();
                }
                catch (Exception ex)
                {
                    Zlog("Zapisz - Nie polaczony i nie da sie polaczyc: " + ex.Message);
                    return false;
                }

            }
            
            if (!m_stream.CanWrite)
            {
                Rozlacz();
                try
                {
                    Polacz();
                }
                catch (Exception ex)
                {
                    Zlog("Zapisz - Nie może pisać i nie da sie polaczyc: " + ex.Message);
                    return false;
                }
            }

            Byte[] bytesKomendy = System.Text.Encoding.UTF8.GetBytes(p_strKomunikat);

            Zlog("Zapisz - do zapisania: " + p_strKomunikat);

            try
            {
                m_stream.Write(bytesKomendy, 0, bytesKomendy.Length);
                Zlog("Zapisz - Zapisano");
            }
            catch (Exception ex)
            {
                Zlog("Zapisz - Nie może pisać: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// bZapiszRozlacz is set before Polacz, so the finally block closes only a connection this
        /// call opened.
        /// </summary>
        public bool ZapiszRozlacz(string p_strKomunikat)
        {
            bool bZapiszRozlacz = false;
            if (!m_TCPClient.Connected)
            {
                try
                {
                    bZapiszRozlacz = true;
                    Polacz();
                }
                catch (Exception ex)
                {
                    Zlog("ZapiszRozlacz - Nie polaczony i nie da sie polaczyc: " + ex.Message);
                    return false;
                }

            }
            
            if (!m_stream.CanWrite)
            {
                Rozlacz();
                try
                {
                    Polacz();
                }
                catch (Exception ex)
                {
                    Zlog("ZapiszRozlacz - Nie może pisać i nie da sie polaczyc: " + ex.Message);
                    return false;
                }
            }

            Byte[] bytesKomendy = System.Text.Encoding.UTF8.GetBytes(p_strKomunikat);

            Zlog("ZapiszRozlacz - do zapisania: " + p_strKomunikat);

            try
            {
                m_stream.Write(bytesKomendy, 0, bytesKomendy.Length);
                Zlog("ZapiszRozlacz - Zapisano");
                return true;
            }
            catch (Exception ex)
            {
                Zlog("ZapiszRozlacz - Nie może pisać: " + ex.Message);
                return false;
            }
            finally 
            {
                if(bZapiszRozlacz)
                    Rozlacz();
            }
        }

        /// <summary>
        /// Raises eventOczekujaDane synchronously, only when a handler is attached; nothing in this
        /// class calls it.
        /// </summary>
        public void PowiadomZeCzekajaDane()
        {
            if(eventOczekujaDane != null)
            {
                Zlog("PowiadomZeCzekajaDane");
                eventOczekujaDane(this, new EventArgs());
            }
        }

        /// <summary>
        /// Does nothing when the interval is 0 or less. Once more than m_iCzasPodtrzymania seconds
        /// have passed since the last keepalive (at first, since construction), it optionally
        /// reconnects and sends the command. It sleeps one second on every enabled call, which
        /// throttles a calling loop.
        /// </summary>
        public void Podtrzymuj()
        {
            if (m_iCzasPodtrzymania > 0)
            {
                TimeSpan ts = DateTime.Now - m_dtOstatniePodtrzymanie;

                if (ts.TotalSeconds > m_iCzasPodtrzymania)
                {
                    if (m_bReconnectPodtrzymania)
                    {
                        try
                        {
                            Rozlacz();
                            Polacz();
                        }
                        catch (Exception ex)
                        {
                            Zlog("Podtrzymuj - Nie udał się reconect: " + ex.Message);
                            // Returning skips the timestamp update, so the next call retries the
                            // reconnect at once.
                            return;
                        }
                    }
                    if(m_strKomendaPodtrzymania.Length > 0)
                    {
                        // This one command name is replaced by a generated frame from local time
                        // in the "u" form yyyy-MM-dd HH:mm:ssZ. The frame is character 2, LA|, DA
                        // with yyMMdd and |, TI with HHmm, 00 seconds and |, then character 3.
                        if (m_strKomendaPodtrzymania == "FidelioLA")
                        { 
                            string strNowaData, strData, strCzas; 
                            strNowaData = DateTime.Now.ToString("u");
                            strData = "DA" + strNowaData.Substring(2, 2) + strNowaData.Substring(5, 2) + strNowaData.Substring(8, 2) + "|";
                            strCzas= "TI" + strNowaData.Substring(11, 2) + strNowaData.Substring(14, 2) + "00" + "|";
                            string strO = Convert.ToString((Char)2);
                            string strC = Convert.ToString((Char)3);
                            string strLAGotowosc = strO + "LA|" + strData + strCzas + strC;
                            Zapisz(strLAGotowosc);
                        }
                        else
                        {
                            Zapisz(m_strKomendaPodtrzymania);
                        }
                    }
                    // Updated even when Zapisz returned false, so a failed keepalive waits for the
                    // next interval.
                    m_dtOstatniePodtrzymanie = DateTime.Now;
                }

                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// The Logowanie writer is created on first use, so nothing is opened unless logging is on;
        /// each line is prefixed with [address:port].
        /// </summary>
        private void Zlog(string p_strKomunikat)
        {
            if (m_bLogowanie)
            {
                if (m_logowanie == null)
                {
                    m_logowanie = new Logowanie(Katalogi.TCPLog);
                }
                string strKomunikat = string.Format("[{0}:{1}] {2}", m_IPAdress.ToString(), m_iPort, p_strKomunikat);
                m_logowanie.Zapisz(strKomunikat,false);                
            }
        }
    }
}
