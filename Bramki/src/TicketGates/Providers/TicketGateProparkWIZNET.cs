/*
 * Polls a networked controller over TCP for ticket codes read at the entry and exit readers. It
 * checks each code against the database, pulses the matching relay, updates the ticket's zone and
 * writes a message to the matching display. BeginListening must run first: it parses the address,
 * port and optional device ids, checks the link with "clear" and starts the background loop. The
 * loop runs until CancelListening or Dispose sets the stop flag. RequestCommand opens a new
 * connection for each command, and the loop holds _locker for each whole poll cycle. Most other
 * ITicketGate operations are virtual stubs that return null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Threading;
using Bramki.TicketGates.Enums;
using Bramki.TicketGates.EventArguments;
using Narzedzia;
using Napisy = Narzedzia.Napisy;
using SQLDostep;
using SqlKomendy = SQLDostep.SqlKomendy;

namespace Bramki.TicketGates.Providers
{
    public class TicketGateProparkWIZNET : ITicketGate, IDisposable
    {
        #region variables   

        public event EventHandler<TicketGateDataReadingEventArgs> DataReading;
        public event EventHandler<TicketGateCustomerPassedEventArgs> CustomerPassedByGate;

        /// <summary>
        /// Source of id, name, zones, LCD texts and addresses. The constructor rejects null info
        /// and null addresses, so later reads assume both addresses exist.
        /// </summary>
        private readonly TicketGateInfo _ticketGateInfo;

        protected readonly BackgroundWorker BackgroundWorker;

        private readonly BackgroundWorker _readDataBufforWatcher;
        /// <summary>
        /// Serializes a full poll-and-respond cycle against the event raiser and the buffer
        /// handler, so _ignoreBuffer and the controller see one sequence at a time.
        /// </summary>
        private readonly object _locker;

        /// <summary>
        /// This flag alone ends the polling loop. CancelListening and Dispose set it, and worker
        /// completion clears it.
        /// </summary>
        private bool _stopListening;
        private bool _ignoreBuffer;

        /// <summary>
        /// Assigned only in BeginListening, and every RequestCommand connects here, so no command
        /// can reach the controller before BeginListening has parsed the address.
        /// </summary>
        private IPAddress AdresIPBramki;
        private int PortBramki = 5000;
        private TicketGateModeType _gateMode;

        /// <summary>
        /// One connection object shared by every SqlKomendy call in the loop.
        /// </summary>
        Narzedzia.SqlPolaczenie P = new SqlPolaczenie();

        /// <summary>
        /// Default command text and device ids. BeginListening replaces the eight ids, but not the
        /// read command, when the address string carries them.
        /// </summary>
        string ReadBarCodeCommand = "send";
        string KontrolerWE = "100";
        string KontrolerWY = "200";
        string CzytnikWe = "1";
        string CzytnikWy = "2";
        string WyswietlaczWe = "011";
        string WyswietlaczWy = "012";
        string OtwarcieWe = "4";
        string OtwarcieWy = "5";
        /// <summary>
        /// Last non-empty ticket text kept by SetLastReadData and sent with CustomerPassedByGate.
        /// </summary>
        private string _readData = string.Empty;
        #endregion

        #region Constructor

        public TicketGateProparkWIZNET(TicketGateInfo ticketGateInfo)
        {
            if (ticketGateInfo == null || ticketGateInfo.InputIpAddress == null || ticketGateInfo.OutputIpAddress == null)
            {
                throw new ArgumentException("Invalid TicketGetInfo object");
            }

            _locker = new object();
            _ticketGateInfo = ticketGateInfo;

            _readDataBufforWatcher = new BackgroundWorker();
            BackgroundWorker = new BackgroundWorker();
            // Without this flag, the CancelAsync call in Dispose would throw
            // InvalidOperationException.
            BackgroundWorker.WorkerSupportsCancellation = true;
            BackgroundWorker.DoWork += HandlerBackgroundWorkerDoWork;
            BackgroundWorker.RunWorkerCompleted += HandlerBackgroundWorkerCompleted;
        }
        #endregion

        #region ITicketGate implementation
        /// <summary>
        /// Stub: it returns null, and callers such as GateControllerSelection pass that null on.
        /// </summary>
        public virtual TicketGateResponse LightLeds(Color color, bool isInputController) { return null; }

        public virtual void SendLcdMessage(bool isInputController, string message) { }
        #endregion

        #region Functions
        /// <summary>
        /// The worker argument must be a boxed bool naming the direction. The gate is closed only
        /// when _ignoreBuffer was set, and the flag is always cleared afterwards.
        /// </summary>
        protected void HandlerBufforDataDoWork(object sender, DoWorkEventArgs e)
        {
            var isInput = (bool)e.Argument;

            lock (_locker)
            {
                if (_ignoreBuffer)
                {
                    CloseGate(isInput);
                }
                _ignoreBuffer = false;
            }
        }
        public string LcdSuccessMessage
        {
            get
            {
                return _ticketGateInfo.LcdSuccessMessage;
            }
        }
        public string LcdErrorMessage
        {
            get
            {
                return _ticketGateInfo.LcdErrorMessage;
            }
        }
        protected void HandlerBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Resetting the flag lets a later BeginListening start a loop that does not exit at
            // once.
            _stopListening = false;
        }
        int NumerCzytnika => _ticketGateInfo != null ? (_ticketGateInfo.OutputIpAddress.Port != 0 ? _ticketGateInfo.OutputIpAddress.Port : 14000) : 14000;

        /// <summary>
        /// Read once when the object is built. It enables the extra success and denial log lines.
        /// </summary>
        bool isDebug = System.Diagnostics.Debugger.IsAttached;

        protected void HandlerBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            string Cykozaur = "";
            string Wynik = "";
            string[] WynikCykozaur = null;
            bool JestWemjscie = false;
            
            // Exceptions inside one cycle are logged and the loop continues, so only the stop flag
            // ends it.
            while (!_stopListening)
            {
                try
                {
                    lock (_locker)
                    {
                        Cykozaur = "";
                        Wynik = RequestCommand(ReadBarCodeCommand, true);

                        // An empty reply or one containing "NOTHING" (any case) means no read. The
                        // else branch then sleeps 800 ms while still holding _locker.
                        if (!Wynik.ToUpper().Contains("NOTHING") && Wynik.Trim().Length > 0)
                        #region kod
                        {
                            // Only replies longer than 20 characters containing "@10" are treated
                            // as reads. Others are dropped without sleeping.
                            if (Wynik.Length > 20 && Wynik.Contains("@10"))
                            {
                                // The ticket code is the second piece after splitting on '-', ':'
                                // and '#'. For example, "aaa-bbb:ccc" gives "bbb".
                                WynikCykozaur = Wynik.Split("-:#".ToCharArray());
                                if (WynikCykozaur.Length > 1)
                                    Cykozaur = WynikCykozaur[1];
                                if (Cykozaur.Length>0)
                                 JestWemjscie = Wynik.Contains("@" + KontrolerWE);
                                // An entry is checked against ZoneFrom and an exit against ZoneTo.
                                if (SqlKomendy.CzyMoznaOtworzycBramke(P, Id, JestWemjscie ? ZoneFrom : ZoneTo, Cykozaur))
                                {
                                    // The relay command joins the opening id, a fixed middle part
                                    // and the reader id for the chosen direction.
                                    Wynik = RequestCommand("relayT" + (JestWemjscie ? OtwarcieWe : OtwarcieWy) + "010" + (JestWemjscie ? CzytnikWe : CzytnikWy), true);
                                    // Only an exact "OK" reply updates the ticket. Any other reply
                                    // leaves the ticket and the display unchanged.
                                    if (Wynik == "OK")
                                    {
                                        try
                                        {
                                            // An entry moves the ticket from ZoneFrom to ZoneTo,
                                            // and an exit moves it the reverse way.
                                            if (!SqlKomendy.AktualizujBiletPoPrzejsciuBramki(P, Id, Cykozaur,
                                                JestWemjscie ? ZoneFrom : ZoneTo, !JestWemjscie ? ZoneFrom : ZoneTo))
                                            {
                                                TicketGateLogger.WriteLog("Przejście", Napisy.Napis("Błąd aktualizacji biletu"),isDebug);
                                            }
                                            else
                                            {
                                                if (isDebug)
                                                    TicketGateLogger.WriteLog("Przejście" + (JestWemjscie ? "Wchodzi" : "Wychodzi"), Cykozaur,isDebug);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            TicketGateLogger.WriteLogBlad("Przejście", Napisy.Napis("Błąd aktualizacji biletu ") + ex.Message);
                                        }
                                        // The success text is shown even when the database update
                                        // failed or threw.
                                        WyslijNaWyswietlacz(LcdSuccessMessage, JestWemjscie);
                                    }
                                }
                                else
                                {
                                    // A denied code shows the error text on the display of the
                                    // reading side.
                                    WyslijNaWyswietlacz(LcdErrorMessage, JestWemjscie);
                                    if (isDebug)
                                        TicketGateLogger.WriteLog("Bilet nieważny", Cykozaur,isDebug);
                                }
                            }
                        }
                        #endregion
                        else System.Threading.Thread.Sleep(800);
                    }
                }
                catch (Exception exception)
                {
                    TicketGateLogger.WriteLogBlad(string.Format("Exception error in reading thread\n\rSource = {0}\n\rStack Trace = {1}",exception.Source,exception.StackTrace), exception.Message);
                }
            }
        }
        /// <summary>
        /// Nothing is raised when there are no subscribers or no stored ticket text. The handler
        /// runs under _locker, so it must not call back into code that waits for the polling loop.
        /// </summary>
        protected void InvokeCustomerPassedByGateEvent(int zoneFrom, int zoneTo, bool isInput)
        {
            if (CustomerPassedByGate == null)
                return;
            if (string.IsNullOrEmpty(_readData))
                return;
            lock (_locker)
            {
                _ignoreBuffer = false;
                CustomerPassedByGate(this, new TicketGateCustomerPassedEventArgs(Id, zoneFrom, zoneTo, _readData, isInput));
            }
        }
        /// <summary>
        /// Null, DBNull, empty and "0" values are ignored, so the previous ticket text survives a
        /// blank response.
        /// </summary>
        protected void SetLastReadData(TicketGateResponse ticketGateResponse)
        {
            if (ticketGateResponse.Value == null || ticketGateResponse.Value == DBNull.Value || string.IsNullOrEmpty(ticketGateResponse.Value.ToString()) || ticketGateResponse.Value.ToString() == "0")
            {
                return;
            }
            _readData = ticketGateResponse.Value.ToString();
        }

        #endregion

        #region ITicketGate Members

        public virtual TicketGateResponse InvertGateMode() { return null; }
        public int Id { get { return _ticketGateInfo.Id; } }
        public virtual bool HasBothControllers { get { return true; } }

        public int ZoneFrom { get { return _ticketGateInfo.ZoneFrom; } }
        
        public int ZoneTo { get { return _ticketGateInfo.ZoneTo; } }

        private void WyslijNaWyswietlacz(string Tekst, bool CzyWejsciowy)
        {
            // Diacritics are stripped and the text is padded to at least 20 characters. Longer
            // text is not cut.
            Tekst = Encoding.UTF8.GetString(Kodowanie.GetBezOgonkow(Tekst)).PadRight(20,' ');
            // The display is cleared before the text is set. Both commands go out without waiting
            // for a reply. An id such as "11" is padded to "011".
            RequestCommand("`" + (CzyWejsciowy ? WyswietlaczWe : WyswietlaczWy).Trim().PadLeft(3, '0')+"clr0", false);
            string S = "`" + (CzyWejsciowy ? WyswietlaczWe : WyswietlaczWy).Trim().PadLeft(3, '0') + "set" + Tekst;
            RequestCommand(S, false);
        }

        public virtual bool BeginListening()
        {
            // Returns false while a loop is already running, so a second call cannot start
            // another.
            if (BackgroundWorker.IsBusy)
            {
                return false;
            }

            string Wynik = string.Empty;

            if (string.IsNullOrEmpty(_ticketGateInfo.InputIpAddress.Ip))
            {
                return false;
            }
            // The input address string holds the IP address, optionally followed by '|'-separated
            // ids. A string such as "ip|a|b|c|d|e|f|g|h" sets the readers, controllers, displays
            // and openings in that order.
            string[] IPyBramki = _ticketGateInfo.InputIpAddress.Ip.Split("|".ToCharArray());
            if (!IPAddress.TryParse(IPyBramki[0], out AdresIPBramki))
            {
                throw new FormatException("Invalid ip address format");
            }
            // Fewer than nine parts keep every default id. The ids are replaced only as a complete
            // set.
            if (IPyBramki.Length > 8)
            {
                CzytnikWe = IPyBramki[1]; CzytnikWy = IPyBramki[2]; KontrolerWE = IPyBramki[3]; KontrolerWY = IPyBramki[4];
                WyswietlaczWe = IPyBramki[5]; WyswietlaczWy = IPyBramki[6]; OtwarcieWe = IPyBramki[7]; OtwarcieWy = IPyBramki[8];
            }

            // Only the input address is used for the connection. A port of 0 falls back to 5000.
            PortBramki = _ticketGateInfo.InputIpAddress.Port;

            if (PortBramki == 0)
            {
                PortBramki = 5000;
            }
            Wynik = RequestCommand("clear",true);
            // The link counts as working only when "clear" is answered with "OK", ignoring case
            // and surrounding spaces.
            bool ok = Wynik.ToUpper().Trim() == "OK";
            if (ok)
            {
                Wynik = RequestCommand("counters", true);
                WyslijNaWyswietlacz(Name + " WE", true);
                WyslijNaWyswietlacz(Name + " WY", false);
                // The loop starts only after both displays show the gate name with their direction
                // suffix.
                BackgroundWorker.RunWorkerAsync();
            }
            else
            {
                DanePobrane.MBoxPOSChef.PokazKomunikatBledu(Napisy.Napis("Błąd połączenia z czytnikiem"));
            }
            return ok;
        }

        public void CancelListening()
        {
            // The loop notices the flag only after it finishes its current cycle.
            _stopListening = true;
        }

        public virtual TicketGateResponse ChangeConfiguration(string ip, bool isInputController) { return null; }

        public string Name { get { return _ticketGateInfo.Name; } }

        /// <summary>
        /// The output side reads OutputIpAddress, and any other value reads InputIpAddress.
        /// </summary>
        public virtual int GetPort(bool isInput)
        {
            if (!isInput)
            {
                return _ticketGateInfo.OutputIpAddress.Port;
            }
            return _ticketGateInfo.InputIpAddress.Port;
        }

        public virtual TicketGateResponse ChangeGateMode(bool isServiceMode) { return null; }

        public TicketGateModeType GateMode
        {
            get { return _gateMode; }
            protected set { _gateMode = value; }
        }

        public virtual TicketGateResponse OpenGate(bool isInputController, string dataBuffer) { return null; }

        public virtual TicketGateResponse CloseGate(bool isInputController) { return null; }

        #endregion

        public string GetIpAddress(bool isInputController)
        {
            if (!isInputController)
            {
                return _ticketGateInfo.OutputIpAddress.Ip;
            }
            return _ticketGateInfo.InputIpAddress.Ip;
        }

        /// <summary>
        /// Pads to five digits. For example, 502 becomes "00502".
        /// </summary>
        protected static string FormatPortNumber(int port)
        {
            return port.ToString().Trim().PadLeft(5, '0');
        }

        protected static string FormatIpAddress(string ipAddress)
        {
            IPAddress tmp;
            if (!IPAddress.TryParse(ipAddress, out tmp))
            {
                throw new FormatException(string.Format("Invalid ip address format = {0}", ipAddress));
            }
            var ipBuilder = new StringBuilder(12);
            var ipParts = ipAddress.Split('.');
            foreach (var ipPart in ipParts)
            {
                ipBuilder.Append(ipPart.PadLeft(3, '0'));
            }
            return ipBuilder.ToString();
        }

        /// <summary>
        /// Sends one line to the controller over a new TCP connection. When a reply is expected, it
        /// collects all available bytes and returns them as trimmed text with line breaks replaced
        /// by spaces. Any failure is logged and returns an empty string, the same as no reply.
        /// </summary>
        protected string RequestCommand(string TrescKomendy, bool CzyOczekiwacNaOdpowiedz)
        {
            byte[] Pytanie = Encoding.UTF8.GetBytes(TrescKomendy + DaneStale.ENTER + DaneStale.LF);
            byte[] wynik = new byte[0];

            TcpClient SpinaczBoZaSlaby = new TcpClient();
            NetworkStream StreamSiecioStreamowaty = null;
            try
            {
                // SendTimeout limits only the write, not Connect or the wait for a reply.
                SpinaczBoZaSlaby.SendTimeout = 1000;
                SpinaczBoZaSlaby.Connect(AdresIPBramki, PortBramki);
                StreamSiecioStreamowaty = SpinaczBoZaSlaby.GetStream();
                StreamSiecioStreamowaty.Write(Pytanie, 0, Pytanie.Length);

                if (CzyOczekiwacNaOdpowiedz)
                {
                    // Waits up to 50 × 30 ms = 1.5 s for the first byte. Setting counter to -1
                    // ends the wait early.
                    for (int counter = 50; counter > 0;)
                    {
                        if (StreamSiecioStreamowaty.DataAvailable)
                        {
                            counter = -1;
                        }
                        else
                        {
                            counter--;
                            Thread.Sleep(30);
                        }
                    }
                    if (StreamSiecioStreamowaty.DataAvailable)
                    {
                        int rozmiarOdpowiedzi = 0;
                        byte[] tmp = new byte[1];
                        // Reads until no more data is waiting. The 50 ms pause after each
                        // non-empty read gives the rest of the reply time to arrive.
                        while (StreamSiecioStreamowaty.DataAvailable)
                        {
                            tmp = new byte[SpinaczBoZaSlaby.ReceiveBufferSize];
                            rozmiarOdpowiedzi = StreamSiecioStreamowaty.Read(tmp, 0, tmp.Length);
                            wynik = SumaTabel(wynik, tmp, rozmiarOdpowiedzi);
                            if (rozmiarOdpowiedzi > 0)
                            {
                                Thread.Sleep(50);
                            }
                        }
                    }
                    if (wynik.Length == 0)
                    {
                        TicketGateLogger.WriteLogBlad("Brak odpowiedzi na komendę ", TrescKomendy);
                    }
                    else
                    {
                        TicketGateLogger.WriteLog(wynik);
                    }
                    return Encoding.UTF8.GetString(wynik).Replace(DaneStale.LF,' ').Replace(DaneStale.ENTER,' ').Trim();
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                TicketGateLogger.WriteLogBlad("BRAMKA ", Name);
                TicketGateLogger.WriteLogBlad("Exception", string.Format("Command name = {0}, exception message: {1}, Stack Trace = {2}", "", ex.Message, ex.StackTrace));
                return string.Empty;
            }
            finally
            {
                // The pause and close run on every path, so each command costs at least 50 ms
                // more.
                Thread.Sleep(50);
                if (StreamSiecioStreamowaty != null)
                    StreamSiecioStreamowaty.Close();
                SpinaczBoZaSlaby.Close();
            }
        }

        /// <summary>
        /// Returns a new array holding all of the first array followed by the first IloscZnakow
        /// bytes of the second. For example, 3 stored bytes plus a read of 5 gives 8 bytes.
        /// </summary>
        private static byte[] SumaTabel(byte[] Jedna, byte[] Druga, int IloscZnakow)
        {
            byte[] Wynik = new byte[Jedna.Length + IloscZnakow];
            for (int i = 0; i < Jedna.Length; i++)
            {
                Wynik[i] = Jedna[i];
            }
            for (int i = 0; i < Druga.Length && i < IloscZnakow; i++)
            {
                Wynik[i + Jedna.Length] = Druga[i];
            }
            return Wynik;
        }
        
        #region IDisposable Members

        /// <summary>
        /// The loop exits through _stopListening. CancelAsync only sets CancellationPending, which
        /// the loop does not read.
        /// </summary>
        public void Dispose()
        {
            _stopListening = true;
            BackgroundWorker.CancelAsync();
        }

        #endregion
        #region ITicketGate Members
        public virtual TicketGateType GateType
        {
            get { return TicketGateType.ProParkWIZNET; }
        }
        #endregion
    }
}
