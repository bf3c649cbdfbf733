/*
 * Base for card readers that talk over a serial port or a TCP connection; subclasses supply
 * OdczytajCzytnik and NazwaCzytnika. The static UstawPortRS parses a comma-separated description
 * into m_PortRS and leaves the port closed. OdbierzRS and WyslijRS open the port only if it is
 * closed and close it again afterwards, so callers may hold it open around several exchanges.
 * Errors are stored in m_strKomunikatBledu, written to the main log with the reader name and
 * raised through OnWyslanieKomunikatu. For TCP, subclasses set m_strNazwaSerwera and m_iPort;
 * PolaczZSerwerem connects on demand before each send or read, and the raw-data log goes to one
 * file per day.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Narzedzia;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// definicja obiektow czytnikow kart
    /// </summary>
    public abstract class CzytnikRSAbstrakcyjny : IDisposable
    {
        /// <summary>
        /// Stays null until UstawPortRS succeeds; OdbierzRS then returns an empty array and
        /// WyslijRS returns false.
        /// </summary>
        public SerialPort m_PortRS;

        protected string m_strKomunikatBledu = string.Empty;
        public bool m_bCzyZapisywacDane;

        protected string m_strNazwaSerwera = "";
        /// <summary>
        /// Replaced by a new instance in PolaczZSerwerem whenever it is not connected, so settings
        /// made on this first instance are not kept.
        /// </summary>
        TcpClient m_tcpClient = new TcpClient();
        protected int m_iPort;

        /// <summary>
        /// Assigned only after a successful Connect in PolaczZSerwerem; it is used by the TCP read
        /// and write methods.
        /// </summary>
        private NetworkStream m_networkStream;

        /// <summary>
        /// Funkcja, ktĂłra zostanie wykonana w momencie pojawienia siÄ informacje 
        /// zwrotnej od czytnika
        /// </summary>
        public event EventHandler OnWyslanieKomunikatu;


        /// <summary>
        /// Nazwa bieĹźÄcego pliku logu
        /// </summary>
        private string NazwaPlikuLogu
        {
            get
            {
                // Month and day are not zero-padded, so month 3 and day 5 give a name ending in
                // "_3_5.TXT"; a new file starts each day.
                DateTime czas = System.DateTime.Now;
                return System.IO.Path.Combine(Katalogi.DrukarkaFiskalnaLog, "LOG_Czytnika" + czas.Year + "_" + czas.Month + "_" + czas.Day + ".TXT");
            }
        }
        /// <summary>
        /// Zapisuje odczytane dane do logu w postaci "cyfrowej"
        /// </summary>
        /// <param name="Dane"></param>
        public void ZalogujOdczyt(Byte[] Dane)
        {
            // The raw-data log is gated by this global switch, while the string overload below
            // always writes. For example the bytes {0x02, 0xA1} become "02 A1 ", and the trailing
            // space is trimmed on write.
            if (GlownaPetla.LogowanieCzytnikowRS)
            {
                string dane = string.Empty;
                foreach (Byte bajt in Dane)
                {
                    dane = dane + bajt.ToString("X2") + " ";
                }

                ZalogujOdczyt(dane);
            }
        }
        /// <summary>
        /// Zapisuje dane (napis) do logu
        /// </summary>
        /// <param name="Komunikat"></param>
        public void ZalogujOdczyt(string Komunikat)
        {
            StreamWriter plikLogu = null;

            // Tries up to five times to open the file for appending, sleeping 250 ms after each
            // failure, so it gives up after about 1.25 s if the file stays locked.
            for (int iNrProby = 5; plikLogu == null && iNrProby > 0; iNrProby--)
            {
                try
                {
                    plikLogu = new StreamWriter(NazwaPlikuLogu, true);
                }
                catch
                {
                    plikLogu = null;
                    Thread.Sleep(250);
                }
            }

            // The message is dropped silently when the file could not be opened.
            if (plikLogu == null)
                return;

            try
            {
                plikLogu.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + "  -> " + Komunikat.Trim());
                plikLogu.Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Czy obsĹugiwany jest otwarty port szeregowy?
        /// </summary>
        public virtual bool _CzyUzywamyPortuRS
        {
            get { return true; }
        }

        /// <summary>
        /// Czy ten czytnik nadaje siÄ do identyfikacji pracownikĂłw?
        /// </summary>
        public virtual bool _CzyNadajeSieDoIdentyfikacjiPracownikow
        {
            get { return true; }
        }

        /// <summary>
        /// JeĹli czytnik zwraca dane wolno, to piszemy tutaj opĂłĹşnienie
        /// </summary>
        public virtual int _OpoznieniePoOdczycieWMilisekundach
        {
            get { return 0; }
        }

        /// <summary>
        /// Odczyt odpowiedzi czytnika
        /// </summary>
        protected virtual int _OpoznienieOdczytuTCP
        {
            get { return 500; }
        }

        /// <summary>
        /// Odczyt odpowiedzi czytnika
        /// </summary>
        protected virtual int _IloscPetliTCP
        {
            get { return 30; }
        }

        /// <summary>
        /// OpĂłĹşnienie miÄdzy odczytem w sekundach
        /// </summary>
        public virtual int _Opoznienie
        {
            get { return 3; }
        }

        /// <summary>
        /// Zamyka i zapoznaje obiekt
        /// </summary>
        public void Dispose()
        {
            // m_PortRS is released only when a serial port was assigned.
            if (m_PortRS != null)
                m_PortRS.Dispose();
            // The serial port is disposed here, but the TCP client and stream are not; RozlaczTCP
            // releases those.
            m_strKomunikatBledu = string.Empty;
        }


        /// <summary>
        /// Dodaje dwie tabele
        /// </summary>
        /// <param name="p_tab_bTab1"></param>
        /// <param name="p_tab_bTab2"></param>
        /// <returns></returns>
        private byte[] SumaTabel(byte[] Jedna, byte[] Druga)
        {
            // Returns a new array holding Jedna followed by Druga. OdbierzRS grows its result this
            // way, one chunk at a time.
            byte[] tmpTab = new byte[Jedna.Length + Druga.Length];
            for (int ilePktWWiadomosci = 0; ilePktWWiadomosci < Jedna.Length; ilePktWWiadomosci++)
            {
                tmpTab[ilePktWWiadomosci] = Jedna[ilePktWWiadomosci];
            }

            for (int ilePktWWiadomosci = 0; ilePktWWiadomosci < Druga.Length; ilePktWWiadomosci++)
            {
                tmpTab[ilePktWWiadomosci + Jedna.Length] = Druga[ilePktWWiadomosci];
            }
            return tmpTab;
        }

        /// <summary>
        /// WysyĹa komunikat o bĹÄdzie
        /// </summary>
        /// <param name="TrescKomunikatu"></param>
        protected void WyslijKomunikatBledu(string TrescKomunikatu)
        {
            // Stores, logs and then raises the event, passing the message text itself as the
            // sender argument.
            m_strKomunikatBledu = TrescKomunikatu;
            ZapiszDoLogu(TrescKomunikatu);

            if (OnWyslanieKomunikatu != null)
            {
                OnWyslanieKomunikatu(TrescKomunikatu, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Odczytuje port RS232
        /// </summary>
        /// <returns></returns>
        protected byte[] OdbierzRS()
        {
            try
            {
                if (m_PortRS == null)
                {
                    return new byte[0];
                }

                byte[] wynik = new byte[0];

                // Remembers whether this call opened the port, so that only a port opened here is
                // closed at the end.
                bool portbyłotwarty = true;
                if (!m_PortRS.IsOpen)
                {
                    portbyłotwarty = false;
                    try
                    {
                        m_PortRS.Open();

                    }
                    catch (Exception ex)
                    {
                        ZapiszDoLogu("ORS3" + ex.Message);
                        return wynik;
                    }
                }

                byte[] buffer = new byte[0];
                // First phase: waits up to 80 × 30 ms (about 2.4 s) for the first byte. If nothing
                // arrives, the loop below reads zero bytes once and the method returns an empty
                // array.
                Int16 LimitCzasu = 80;
                while (m_PortRS.BytesToRead == 0 && LimitCzasu > 0)
                {
                    LimitCzasu--;
                    Thread.Sleep(30);
                }

                // Second phase: reads whatever is buffered and appends it, pausing 30 ms after
                // each pass so that slower bytes can arrive. The loop ends at the first pass that
                // finds nothing, or after 600 passes.
                LimitCzasu = 600;
                int iDostepneWBuforze;
                do
                {
                    LimitCzasu--;
                    try
                    {
                        iDostepneWBuforze = m_PortRS.BytesToRead;

                        if (iDostepneWBuforze > 0)
                        {
                            buffer = new byte[iDostepneWBuforze];
                            m_PortRS.Read(buffer, 0, iDostepneWBuforze);
                        }
                        else
                        {
                            buffer = new byte[0];
                        }
                    }
                    catch (Exception ex)
                    {
                        WyslijKomunikatBledu("ORS2" + ex.Message);
                        return new byte[0];
                    }

                    if (buffer != null && buffer.Length > 0)
                    {
                        wynik = SumaTabel(wynik, buffer);
                    }

                    if (wynik.Length > 0)
                        Thread.Sleep(30);

                } while (buffer.Length > 0 && LimitCzasu > 0);

                // The received bytes are logged only when the fast receipt printing parameter is
                // off.
                if (!Narzedzia.Parametry.CzySzybkiWydrukParagonow)
                    ZapiszDoLogu(wynik, false);

                if (!portbyłotwarty)
                {
                    try
                    {
                        m_PortRS.Close();
                    }
                    catch (Exception ex)
                    {
                        WyslijKomunikatBledu("ORS1" + ex.Message);
                    }
                }

                return wynik;

            }
            catch (Exception)
            {
            }
            // Any error not handled above ends up here, so callers get an empty array instead of
            // an exception.
            return new byte[0];
        }


        /// <summary>
        /// WysyĹa dane do portu RS232
        /// </summary>
        /// <param name="Dane"></param>
        /// <returns></returns>
        protected bool WyslijRS(byte[] Dane)
        {
            if (m_PortRS == null)
            { return false; }

            try
            {

                // Mirrors OdbierzRS: the port is opened if needed, the data written, and the port
                // closed again only if this call opened it.
                bool wynik = true;
                bool bPortbyłotwarty = true;

                if (!m_PortRS.IsOpen)
                {
                    bPortbyłotwarty = false;
                    try
                    {
                        m_PortRS.Open();

                    }
                    catch (Exception ex)
                    {
                        WyslijKomunikatBledu("WRS1" + ex.Message);
                        return false;
                    }
                }

                try
                {
                    m_PortRS.Write(Dane, 0, Dane.Length);
                }
                catch (Exception ex)
                {
                    wynik = false;
                    WyslijKomunikatBledu("WRS2" + ex.Message);
                }

                // Only data that was actually written is logged, and only when fast receipt
                // printing is off.
                if (wynik && !Narzedzia.Parametry.CzySzybkiWydrukParagonow)
                    ZapiszDoLogu(Dane, true);

                if (!bPortbyłotwarty)
                {
                    try
                    {
                        m_PortRS.Close();
                    }
                    catch (Exception ex)
                    {
                        ZapiszDoLogu("WRS3" + ex.Message);
                    }
                }

                return wynik;
            }
            catch (Exception)
            {
            }
            return false;


        }

        /// <summary>
        /// Inicjalizuje port RS do czytania 
        /// </summary>
        /// <param name="NrPortuRS"></param>
        public virtual bool UstawPortRS(string OpisPortu)
        {

            try
            {
                // Exceptions from the static overload are caught here. The message goes to the
                // reader's log file, to the main log and to OnWyslanieKomunikatu, and the result
                // is false.
                return UstawPortRS(OpisPortu, ref m_PortRS);
            }
            catch (Exception ex)
            {
                m_strKomunikatBledu = ex.Message;
                ZalogujOdczyt(m_strKomunikatBledu);
                WyslijKomunikatBledu(m_strKomunikatBledu);
                return false;
            }
        }

        /// <summary>
        /// Gdy nikt nie czyta - opcjonalna metoda raportujÄca to fakt
        /// </summary>
        public virtual void RaportujNiktNieCzyta()
        {

        }

        /// <summary>
        /// Inicjalizuje port szeregowy wskazany w parametrach
        /// </summary>
        /// <returns></returns>
        public static bool UstawPortRS(string OpisPortu, ref SerialPort p_port)
        {
            // The description is "name,baud,databits,parity,stopbits". For example
            // "COM3,19200,8,E,2" gives 19200 baud, 8 data bits, even parity and two stop bits.
            // Missing fields default to 9600, 8, None and One. Unknown parity letters give None,
            // and unknown stop-bit text gives One.
            string[] parametryPortu = OpisPortu.Trim().Split(new char[] { ',' });

            try
            {
                p_port = new SerialPort(parametryPortu[0]);

            }
            catch (Exception ex)
            {
                p_port = null;
                throw ex;
            }

            if (parametryPortu.Length > 1)
            {
                try
                {
                    // Convert.ToInt32 throws on non-numeric text; the exception is passed to the
                    // caller.
                    p_port.BaudRate = Convert.ToInt32(parametryPortu[1]);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                p_port.BaudRate = 9600;
            }

            if (parametryPortu.Length > 2)
            {
                try
                {
                    p_port.DataBits = Convert.ToInt32(parametryPortu[2]);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                p_port.DataBits = 8;
            }

            if (parametryPortu.Length > 3)
            {
                try
                {
                    switch (parametryPortu[3].ToUpper())
                    {
                        case "O"://wartosc ostatniego parametru parzystosc
                            p_port.Parity = Parity.Odd;
                            break;
                        case "S":
                            p_port.Parity = Parity.Space;
                            break;
                        case "E":
                            p_port.Parity = Parity.Even;
                            break;
                        case "M":
                            p_port.Parity = Parity.Mark;
                            break;
                        default:
                            p_port.Parity = Parity.None;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                p_port.Parity = Parity.None;
            }

            if (parametryPortu.Length > 4)
            {
                try
                {
                    switch (parametryPortu[4].Trim())
                    {
                        case "1.5":
                            p_port.StopBits = StopBits.OnePointFive;
                            break;
                        case "2":
                            p_port.StopBits = StopBits.Two;
                            break;
                        case "0":
                            p_port.StopBits = StopBits.None;
                            break;
                        default:
                            p_port.StopBits = StopBits.One;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                p_port.StopBits = StopBits.One;
            }

            try
            {
                // Opens the port once as a test and closes it in finally, so the port is always
                // left closed. The method either returns true or throws.
                p_port.Open();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (p_port.IsOpen)
                {
                    p_port.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Zapisuje komunikat do logu (z dodatkowa informacja o nazwie czytnika
        /// </summary>
        /// <param name="Komunikat"></param>
        protected void ZapiszDoLogu(string Komunikat)
        {
            // Every entry is prefixed with the subclass's NazwaCzytnika, so entries from different
            // readers can be told apart in the shared log.
            GlownaPetla.ZapiszDoLogu(NazwaCzytnika() + " -> " + Komunikat);
        }

        /// <summary>
        /// Zapisuje komunikat do logu (z dodatkowa informacja o nazwie czytnika
        /// </summary>
        /// <param name="Komunikat"></param>
        protected void ZapiszDoLogu(Byte[] Dane, bool CzyWyslane)
        {
            // The marker shows direction: "PC -> CRS" for data sent and "PC <- CRS" for data
            // received.
            GlownaPetla.ZapiszDoLogu(NazwaCzytnika() + (CzyWyslane ? " PC -> CRS " : " PC <- CRS ") + ZamianaStringiBajty.BajtyNaStringZeSpacjami(Dane));
        }

        /// <summary>
        /// FUNKCJA ZWRACAJACA WARTOSC SZESNASTKOWA LICZBY
        /// </summary>
        /// <param name="Weszlo"></param>
        /// <returns></returns>
        protected string BajtToHex(byte Weszlo)
        {
            // "X" gives a single digit below 16, so one zero is added in front, e.g. 0x0A gives
            // "A" and then "0A".
            string receive = Weszlo.ToString("X");

            if (receive.Length < 2)
            {
                receive = "0" + receive;
            }
            return receive;

        }

        public virtual bool ZapiszCzytnik()
        {
            // Readers that cannot write return false by default.
            return false;
        }

        /// <summary>
        /// Obsluga czytnika
        /// </summary>
        /// <returns></returns>
        public abstract string OdczytajCzytnik();

        public abstract string NazwaCzytnika();

        /// <summary>
        ///   Rozlacza z serwarem
        /// </summary>
        protected void RozlaczTCP()
        {
            // Closes the stream and the client but keeps the references; PolaczZSerwerem builds a
            // new client on the next call.
            if (m_networkStream != null)
            {
                m_networkStream.Close();
            }
            if (m_tcpClient != null)
            {
                m_tcpClient.Close();
            }
        }

        protected void WyslijKomendeTCP(Byte[] tab_bySend)
        {
            // Nothing is sent if the connection fails; the error is already reported by
            // PolaczZSerwerem. After a write the method waits a fixed 300 ms.
            if (PolaczZSerwerem())
            {
                m_networkStream.Write(tab_bySend, 0, tab_bySend.Length);
                Thread.Sleep(300);
            }
        }
        protected Byte[] OdczytajOdpowiedzTCP()
        {
            // Waits _OpoznienieOdczytuTCP, then polls _IloscPetliTCP times every 100 ms. With the
            // defaults (500 ms, 30 polls) it gives up after about 3.5 s.
            Thread.Sleep(_OpoznienieOdczytuTCP);

            if (!PolaczZSerwerem())
                return new byte[0];

            int iIloscDoCzytania = _IloscPetliTCP;
            while (iIloscDoCzytania > 0 && !m_networkStream.DataAvailable)
            {
                Thread.Sleep(100);
                iIloscDoCzytania--;
            }

            if (!m_networkStream.DataAvailable)
                return new byte[0];

            // A single Read fills at most ReceiveBufferSize bytes (512 after PolaczZSerwerem).
            // Only the bytes received are copied into an array of exact length.
            Byte[] tab_byRet = new byte[m_tcpClient.ReceiveBufferSize];
            int ilosc = m_networkStream.Read(tab_byRet, 0, m_tcpClient.ReceiveBufferSize);

            if (ilosc == 0)
                return new byte[0];

            Byte[] tabZwrot = new byte[ilosc];
            for (iIloscDoCzytania = 0; iIloscDoCzytania < ilosc; iIloscDoCzytania++)
            {
                tabZwrot[iIloscDoCzytania] = tab_byRet[iIloscDoCzytania];
            }

            return tabZwrot;

        }

        protected bool PolaczZSerwerem()
        {
            // Even when this check creates a client, the check below sees it is not connected and
            // replaces it again.
            if (m_tcpClient == null)
            {
                m_tcpClient = new TcpClient();
            }
            try
            {
                if (m_tcpClient.Connected == false)
                {
                    // A new client is built each time the connection is down: 512-byte buffers, a
                    // 1 s send timeout, then connect. The 3 s receive timeout is set after
                    // connecting. Any failure, including unreadable or unwritable streams, is
                    // reported and gives false.
                    m_tcpClient = new TcpClient();
                    m_tcpClient.SendBufferSize = 512;
                    m_tcpClient.ReceiveBufferSize = 512;
                    m_tcpClient.SendTimeout = 1000;
                    m_tcpClient.ExclusiveAddressUse = false;

                    m_tcpClient.Connect(m_strNazwaSerwera, m_iPort);
                    m_networkStream = m_tcpClient.GetStream();

                    m_tcpClient.ReceiveTimeout = 3000;
                    if (m_networkStream.CanRead == false)
                    {
                        m_tcpClient.Close();
                        throw new Exception(Napisy.Napis("Nie mozna czytac portu"));
                    }
                    if (m_networkStream.CanWrite == false)
                    {
                        m_tcpClient.Close();
                        throw new Exception(Napisy.Napis("Nie mozna pisac do portu"));
                    }
                }
            }
            catch (Exception ex)
            {
                WyslijKomunikatBledu(ex.Message);
                return false;
            }
            return true;
        }
    }
}
