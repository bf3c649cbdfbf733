/*
 * Drives a two-sided ticket gate, with an input and an output controller, over TCP. Each command
 * is sent as ASCII on its own new connection, and each reply becomes a TicketGateResponse.
 * BeginListening starts a polling worker that, while holding _locker, reads the barcode and
 * magnetic readers on both sides and raises DataReading. It then reads the pass counters and
 * raises CustomerPassedByGate with the last stored reading. OpenGate sets _ignoreBuffer, which
 * mutes reader events, and starts a timer worker that closes the gate after _suspendTime unless a
 * pass clears the flag first.
 */
namespace Bramki.TicketGates.Providers
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using Enums;
    using EventArguments;
    using Narzedzia;

    public class TicketGateProparkNPort : ITicketGate, IDisposable
    {
        #region Fields

        /// <summary>
        /// RequestCommand sends these command strings verbatim, framed as '`' + command + '\r'.
        /// </summary>
        private const string OpenGateCommand = "otworz_bramke";
        private const string CloseGateCommand = "zamknij_bramke";
        private const string ChangeConfigurationCommand = "set_adr";
        private const string ResetGateCommand = "reset_system";
        protected const string GateModeCommand = "aktualny_tryb";
        private const string ServiceModeCommand = "pozycja_serwisowa";
        private const string NormalModeCommand = "praca_normalna";
        private const string ReadBarCodeCommand = "scanner_get";
        private const string ReadMagneticCardCommand = "reader_get";
        private const string PassCountCommand = "liczba_przejsc";
        /// <summary>
        /// ChangeConfiguration strips the dots, so the command carries "255255255000".
        /// </summary>
        private const string DefaultNetworkMask = "255.255.255.000";
        private const string SendLcdMessageCommand = "lcd_sendset{0}";
        /// <summary>
        /// The clear and default LCD strings are runs of spaces separated by '~' characters;
        /// SendLcdMessage always sends the clear string first.
        /// </summary>
        private const string ClearLcdCommand = "lcd_sendset                    ~                    ~                    ~                    ";
        private const string DefaultLcdCommand = "lcd_sendset                                 ~                                 ~                                 ~                                 ";

        private readonly TicketGateInfo _ticketGateInfo;

        /// <summary>
        /// This field is static, so every instance shares it and each constructor overwrites it;
        /// the default is 2200 ms, and 0 disables the auto-close timer.
        /// </summary>
        private static int _suspendTime;
        /// <summary>
        /// Runs the polling loop in HandlerBackgroundWorkerDoWork; it supports cancellation, but
        /// the loop itself stops only on _stopListening.
        /// </summary>
        protected readonly BackgroundWorker BackgroundWorker;
        /// <summary>
        /// Runs HandlerBufforDataDoWork, the delayed auto-close after OpenGate; no handler is
        /// attached when _suspendTime was 0 at construction.
        /// </summary>
        private readonly BackgroundWorker _readDataBufforWatcher;
        /// <summary>
        /// Guards _ignoreBuffer and serialises polling, auto-close and pass events; Monitor locks
        /// are re-entrant, so InvokeCustomerPassedByGateEvent can lock again from inside the
        /// polling loop.
        /// </summary>
        private readonly object _locker;
        /// <summary>
        /// Checked once at the top of each polling iteration; HandlerBackgroundWorkerCompleted
        /// resets it so that listening can be started again.
        /// </summary>
        private bool _stopListening;
        /// <summary>
        /// True from a successful OpenGate until either a recorded pass or the auto-close; while it
        /// is true, reader results are not reported through DataReading.
        /// </summary>
        private bool _ignoreBuffer;

        /// <summary>
        /// Added to the 1000 ms send and receive socket timeouts; for example, 500 gives 1500 ms.
        /// </summary>
        private readonly int _additionalTcpIpTimeout;
        /// <summary>
        /// Added to the 100 ms pause taken before every command connection.
        /// </summary>
        private readonly int _additionalSendTimeout;
        /// <summary>
        /// Added to the 100 ms pause at the start of each polling iteration.
        /// </summary>
        private readonly int _additionalReadTimout;

        private TicketGateModeType _gateMode;

        #endregion Fields

        #region Events

        public event EventHandler<TicketGateDataReadingEventArgs> DataReading;

        public event EventHandler<TicketGateCustomerPassedEventArgs> CustomerPassedByGate;

        #endregion Events

        #region Constructors

        public TicketGateProparkNPort(TicketGateInfo ticketGateInfo)
        {
            // Both address objects are dereferenced when each command picks its target, so both
            // are required here; their Ip and Port may still be empty or zero.
            if (ticketGateInfo == null || ticketGateInfo.InputIpAddress == null || ticketGateInfo.OutputIpAddress == null)
                throw new ArgumentException("Invalid TicketGetInfo object");

            _locker = new object();

            _ticketGateInfo = ticketGateInfo;

            // An empty value selects the default of 2200 ms; a non-empty value that does not parse
            // leaves _suspendTime at 0, because int.TryParse writes 0 on failure.
            if (Semafory._WartoscSemafora("CzasZamknieciaBramki").Length == 0)
                _suspendTime = 2200;
            else
            {
                string suspend = Semafory._WartoscSemafora("CzasZamknieciaBramki");
                int.TryParse(suspend, out _suspendTime);
            }

            // Each optional delay stays 0 when its key is empty or cannot be parsed.
            if (Semafory._WartoscSemafora("DodatkoweOpoznienieTcp").Length > 0)
            {
                string tcpTimeout = Semafory._WartoscSemafora("DodatkoweOpoznienieTcp");
                int.TryParse(tcpTimeout, out _additionalTcpIpTimeout);
            }

            if (Semafory._WartoscSemafora("DodatkoweOpoznienieOdczytu").Length > 0)
            {
                string tcpTimeout = Semafory._WartoscSemafora("DodatkoweOpoznienieOdczytu");
                int.TryParse(tcpTimeout, out _additionalReadTimout);
            }

            if (Semafory._WartoscSemafora("OpoznienieWyslaniaTcp").Length > 0)
            {
                string tcpTimeout = Semafory._WartoscSemafora("OpoznienieWyslaniaTcp");
                int.TryParse(tcpTimeout, out _additionalSendTimeout);
            }

            _readDataBufforWatcher = new BackgroundWorker();
            // With _suspendTime at 0 the watcher gets no work, and OpenGate also skips starting
            // it, so an opened gate is not closed automatically.
            if (_suspendTime != 0)
            {
                _readDataBufforWatcher.DoWork += HandlerBufforDataDoWork;
            }

            BackgroundWorker = new BackgroundWorker();
            BackgroundWorker.WorkerSupportsCancellation = true;

            BackgroundWorker.DoWork += HandlerBackgroundWorkerDoWork;
            BackgroundWorker.RunWorkerCompleted += HandlerBackgroundWorkerCompleted;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Returns null for every call here, so callers must handle a null response.
        /// </summary>
        public virtual TicketGateResponse LightLeds(Color color, bool isInputController)
        {
            return null;
        }

        /// <summary>
        /// The display is cleared first. A non-empty message is then appended directly after
        /// "lcd_sendset"; otherwise the default blank text is sent. The results of all three
        /// requests are discarded.
        /// </summary>
        public virtual void SendLcdMessage(bool isInputController, string message)
        {
            RequestCommand(ClearLcdCommand, isInputController, string.Empty);
            if (!String.IsNullOrEmpty(message))
            {
                RequestCommand(String.Format(SendLcdMessageCommand, message), isInputController, string.Empty);
                return;
            }
            RequestCommand(DefaultLcdCommand, isInputController, string.Empty);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// OpenGate starts this with the side as its argument. After sleeping _suspendTime, it
        /// closes that side only if _ignoreBuffer is still set, meaning no pass was reported
        /// meanwhile. It then clears the flag so reader events resume. Because of the lock, the
        /// close waits for any polling iteration in progress.
        /// </summary>
        protected void HandlerBufforDataDoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(_suspendTime);
            var isInput = (bool)e.Argument;
            lock (_locker)
            {
                if (_ignoreBuffer)
                    CloseGate(isInput);

                _ignoreBuffer = false;
            }
        }

        public string LcdSuccessMessage
        {
            get { return _ticketGateInfo.LcdSuccessMessage; }
        }

        public string LcdErrorMessage
        {
            get { return _ticketGateInfo.LcdErrorMessage; }
        }


        /// <summary>
        /// Resetting the flag lets a later BeginListening start a loop that does not stop
        /// immediately.
        /// </summary>
        protected void HandlerBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _stopListening = false;
        }

        /// <summary>
        /// Each iteration holds _locker for its whole duration: a pause, four reader requests
        /// (barcode and magnetic, input then output), then two pass-count requests. Every request
        /// is a separate connection with its own 100 ms delay. With default settings one iteration
        /// therefore takes at least about 0.9 s plus network time. Exceptions are logged and the
        /// loop continues; it ends only when _stopListening is seen at the top of an iteration.
        /// </summary>
        protected void HandlerBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            while (!_stopListening)
            {
                try
                {
                    lock (_locker)
                    {
                        Thread.Sleep(100 + _additionalReadTimout);

                        #region Leser

                        //Odczyt kodu kreskowego we wjezdzie
                        var barCodeReaderInputResponse = RequestCommand(ReadBarCodeCommand, true, string.Empty);
                        // A reading is reported only when _ignoreBuffer is clear, the controller
                        // answered Ok and DataReading has subscribers. Without subscribers,
                        // _readData is never set, so CustomerPassedByGate stays silent as well.
                        if (!_ignoreBuffer && barCodeReaderInputResponse.Result == TicketGateResponseType.Ok && DataReading != null)
                        {
                            SetLastReadData(barCodeReaderInputResponse);
                            DataReading(this,
                                        new TicketGateDataReadingEventArgs(
                                            this,
                                            true,
                                            barCodeReaderInputResponse.Value,
                                            TicketGateReaderDeviceType.BarCodeReader));
                        }

                        //Odczyt kodu kreskowego w wyjezdzie
                        var barCodeReaderOutputResponse = RequestCommand(ReadBarCodeCommand, false, string.Empty);
                        if (!_ignoreBuffer && barCodeReaderOutputResponse.Result == TicketGateResponseType.Ok && DataReading != null)
                        {
                            SetLastReadData(barCodeReaderOutputResponse);
                            DataReading(this,
                                        new TicketGateDataReadingEventArgs(
                                            this,
                                            false,
                                            barCodeReaderOutputResponse.Value,
                                            TicketGateReaderDeviceType.BarCodeReader));
                        }
                        Thread.Sleep(100);

                        //Magnetyczny czytnik kart
                        //Odczyt kodu magnetycznego (papierowego bileta) we wjezdzie
                        var magneticCardReaderInputResponse = RequestCommand(ReadMagneticCardCommand, true, string.Empty);
                        if (!_ignoreBuffer && magneticCardReaderInputResponse.Result == TicketGateResponseType.Ok && DataReading != null)
                        {
                            SetLastReadData(magneticCardReaderInputResponse);
                            DataReading(this,
                                        new TicketGateDataReadingEventArgs(
                                            this,
                                            true,
                                            magneticCardReaderInputResponse.Value,
                                            TicketGateReaderDeviceType.MagneticCardReader));
                        }

                        //Odczyt kodu magnetycznego (papierowego bileta) w wyjezdzie
                        var magneticCardReaderOutputResponse = RequestCommand(ReadMagneticCardCommand, false, string.Empty);
                        if (!_ignoreBuffer && magneticCardReaderOutputResponse.Result == TicketGateResponseType.Ok && DataReading != null)
                        {
                            SetLastReadData(magneticCardReaderOutputResponse);
                            DataReading(this,
                                        new TicketGateDataReadingEventArgs(
                                            this,
                                            false,
                                            magneticCardReaderOutputResponse.Value,
                                            TicketGateReaderDeviceType.MagneticCardReader));
                        }

                        #endregion Leser
                        Thread.Sleep(100);

                        #region Pomiar przejścia przez bramkę

                        // Both counters are read before either event is raised, so an input pass
                        // and an output pass in the same iteration each produce an event.
                        var passCountInput = RequestCommand(PassCountCommand, true, string.Empty);
                        var passCountOutput = RequestCommand(PassCountCommand, false, string.Empty);

                        // A null or non-numeric count is treated as 0, so "abc" gives 0 and no
                        // pass event; any non-zero value, negatives included, counts as a pass.
                        var pudoOut = passCountInput.Value == null ? string.Empty : passCountInput.Value.ToString();
                        int passCounInput;
                        if (!int.TryParse(pudoOut, out passCounInput))
                            passCounInput = 0;

                        pudoOut = passCountOutput.Value == null ? string.Empty : passCountOutput.Value.ToString();
                        int passCountOutputInt;
                        if (!int.TryParse(pudoOut, out passCountOutputInt))
                            passCountOutputInt = 0;

                        if (passCountInput.Result == TicketGateResponseType.Ok && passCounInput != 0)
                            InvokeCustomerPassedByGateEvent(ZoneFrom, ZoneTo, true);

                        // Output passes swap the zones, so the movement is reported from ZoneTo to
                        // ZoneFrom.
                        if (passCountOutput.Result == TicketGateResponseType.Ok && passCountOutputInt != 0)
                            InvokeCustomerPassedByGateEvent(ZoneTo, ZoneFrom, false);

                        #endregion Pomiar przejścia przez bramkę
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and swallowed; the next iteration starts with only its
                    // own pause.
                    TicketGateLogger.WriteLog(String.Format("Exception error in reading thread\n\rSource = {0}\n\rStack Trace = {1}", ex.Source, ex.StackTrace), ex.Message, false);
                }
            }
        }

        /// <summary>
        /// Raises nothing until some reading has been stored. Clearing _ignoreBuffer re-enables
        /// reader events and makes a pending auto-close skip CloseGate. The stored reading is not
        /// cleared here, so it is reused until a later reading replaces it.
        /// </summary>
        protected void InvokeCustomerPassedByGateEvent(int zoneFrom, int zoneTo, bool isInput)
        {
            if (CustomerPassedByGate != null && !String.IsNullOrEmpty(_readData))
            {
                lock (_locker)
                {
                    _ignoreBuffer = false;

                    CustomerPassedByGate(this, new TicketGateCustomerPassedEventArgs(Id, zoneFrom, zoneTo, _readData, isInput));
                }
            }
        }

        /// <summary>
        /// Ignores null, DBNull, empty and "0" values, so such replies never overwrite the last
        /// stored reading.
        /// </summary>
        protected void SetLastReadData(TicketGateResponse ticketGateResponse)
        {
            if (ticketGateResponse.Value == null || ticketGateResponse.Value == DBNull.Value 
                || String.IsNullOrEmpty(ticketGateResponse.Value.ToString()) || ticketGateResponse.Value.ToString() == "0")
            {
                return;
            }
            _readData = ticketGateResponse.Value.ToString();
        }

        /// <summary>
        /// Uses only the input controller. It reads the current mode, whose Value must unbox to
        /// TicketGateModeType, and sends the opposite mode command. GateMode is flipped only if
        /// that command returns Ok, and null is returned when the initial read fails.
        /// </summary>
        public virtual TicketGateResponse InvertGateMode()
        {
            //Odczytanie aktualnego trybu bramki. Zero jeżeli jest w trybie normalnej pracy, jeden jeżeli jest w trybie serwisowym.
            TicketGateLogger.WriteLog("InvertGate", "Przed wywołanie sygnału do bramki", true);
            var responseIsInputController = RequestCommand(GateModeCommand, true, string.Empty);
            if (responseIsInputController.Result != TicketGateResponseType.Ok)
            {
                TicketGateLogger.WriteLog("InvertGate", "Zwrócony komunikat null", true);
                return null;
            }
            GateMode = (TicketGateModeType)responseIsInputController.Value;
            TicketGateLogger.WriteLog("Aktualny tryb bramki", GateMode.ToString(), true);

            //wysłanie komendy zmiany trybu bramki. Jeżeli następuje zmiana to jest to jej odpowiedź inacze jest to jej aktualny stan.
            var command = GateMode == TicketGateModeType.Normal ?
                ServiceModeCommand : NormalModeCommand;
            TicketGateLogger.WriteLog("Wysłana komenda zmiany", command, true);
            responseIsInputController = RequestCommand(command, true, string.Empty);

            //Zmiana stanu
            if (responseIsInputController.Result == TicketGateResponseType.Ok)
            {
                // GateMode was just set from the controller's reply above, so this toggles
                // relative to the reported mode.
                GateMode = GateMode == TicketGateModeType.Serivce ?
                    TicketGateModeType.Normal : TicketGateModeType.Serivce;
            }

            TicketGateLogger.WriteLog("Zwrócony komunikat", responseIsInputController.Result.ToString(), true);

            return responseIsInputController;
        }

        #endregion

        #region ITicketGate Members

        public int Id
        {
            get { return _ticketGateInfo.Id; }
        }

        public virtual bool HasBothControllers
        {
            get { return true; }
        }

        public int ZoneFrom
        {
            get
            {
                return _ticketGateInfo.ZoneFrom;
            }
        }

        public int ZoneTo
        {
            get
            {
                return _ticketGateInfo.ZoneTo;
            }
        }

        /// <summary>
        /// Returns false without doing anything if the loop is already running. The first pair of
        /// mode requests is discarded, and after 100 ms a second pair decides. A side with no IP or
        /// port answers Ok without network traffic, so a one-sided gate can still start.
        /// </summary>
        public virtual bool BeginListening()
        {
            if (BackgroundWorker.IsBusy)
                return false;

            RequestCommand(GateModeCommand, false, string.Empty);
            RequestCommand(GateModeCommand, true, string.Empty);

            Thread.Sleep(100);

            //Sprawdzenie czy bramka jest dostepna
            var responseIsOutputController = RequestCommand(GateModeCommand, false, string.Empty);
            var responseIsInputController = RequestCommand(GateModeCommand, true, string.Empty);
            var isOk = responseIsInputController.Result == TicketGateResponseType.Ok &&
                       responseIsOutputController.Result == TicketGateResponseType.Ok;

            if (isOk) BackgroundWorker.RunWorkerAsync();

            return isOk;
        }

        /// <summary>
        /// The loop finishes its current iteration before it stops.
        /// </summary>
        public void CancelListening()
        {
            _stopListening = true;
        }

        public virtual TicketGateResponse ChangeConfiguration(string ip, bool isInputController)
        {
            //Odczytanie aktualnego trybu pracy bramki
            RequestCommand(GateModeCommand, isInputController, ip);

            //Dostosowanie ip i portu do wejscia/wyjscia
            var singleIp = isInputController ? _ticketGateInfo.InputIpAddress.Ip : _ticketGateInfo.OutputIpAddress.Ip;
            int singlePort = isInputController ? _ticketGateInfo.InputIpAddress.Port : _ticketGateInfo.OutputIpAddress.Port;

            /* Command description:
             * First parameter - command name,
             * Second parameter - Ip address 255.255.255.255 (255255255255)
             * Third parameter - Network mask 255.255.255.000 (025525525500),
             * Fourth parameter - tcp-ip port (00502)*/

            var command = string.Format("{0}{1}{2}{3}", ChangeConfigurationCommand,
                                        FormatIpAddress(singleIp), DefaultNetworkMask.Replace(".", string.Empty),
                                        FormatPortNumber(singlePort));

            var response = RequestCommand(command, isInputController, ip);
            if (response.Result != TicketGateResponseType.Ok)
                return response;

            //Reset bramki
            Thread.Sleep(500);
            // The reset is sent after a 500 ms pause. If it fails, the failure is only logged, and
            // the reset response is returned either way.
            response = RequestCommand(ResetGateCommand, isInputController, ip);
            if (response.Result != TicketGateResponseType.Ok)
                TicketGateLogger.WriteLog(ResetGateCommand, string.Format("reset gate failed, ip={0}", ip), false);

            return response;
        }

        /// <summary>
        /// Holds the last reader value that was not empty or "0". SetLastReadData writes it, and
        /// CustomerPassedByGate passes it as the ticket data.
        /// </summary>
        private string _readData = string.Empty;

        public string Name
        {
            get
            {
                return _ticketGateInfo.Name;
            }
        }

        public virtual int GetPort(bool isInput)
        {
            return isInput ? _ticketGateInfo.InputIpAddress.Port : _ticketGateInfo.OutputIpAddress.Port;
        }

        #endregion ITicketGate Members

        #region ITicketGate Members

        /// <summary>
        /// The output side is switched before the input side. GateMode becomes Undefined unless
        /// both sides answer Ok, yet only the input response is returned.
        /// </summary>
        public virtual TicketGateResponse ChangeGateMode(bool isServiceMode)
        {
            string command = isServiceMode ? ServiceModeCommand : NormalModeCommand;

            var responseOutput = RequestCommand(command, false, string.Empty);
            var resonseInput = RequestCommand(command, true, string.Empty);

            if (resonseInput.Result == TicketGateResponseType.Ok && responseOutput.Result == TicketGateResponseType.Ok)
            {
                GateMode = isServiceMode ? TicketGateModeType.Serivce : TicketGateModeType.Normal;
            }
            else GateMode = TicketGateModeType.Undefined;

            return resonseInput;
        }

        public TicketGateModeType GateMode
        {
            get
            {
                return _gateMode;
            }
            protected set { _gateMode = value; }
        }

        /// <summary>
        /// On a successful open, _ignoreBuffer mutes reader events and the auto-close timer starts.
        /// A timer that is already running is not restarted, so that earlier timer decides when the
        /// gate closes and which side it closes.
        /// </summary>
        public virtual TicketGateResponse OpenGate(bool isInputController, string dataBuffer)
        {
            var responseOpen = RequestCommand(OpenGateCommand, isInputController, string.Empty);
            if (responseOpen.Result != TicketGateResponseType.Ok)
                return responseOpen;

            _ignoreBuffer = true;
            if (_suspendTime != 0 && !_readDataBufforWatcher.IsBusy)
            {
                _readDataBufforWatcher.RunWorkerAsync(isInputController);
            }

            return responseOpen;
        }

        /// <summary>
        /// Sent directly, regardless of _ignoreBuffer or any running timer.
        /// </summary>
        public virtual TicketGateResponse CloseGate(bool isInputController)
        {
            return RequestCommand(CloseGateCommand, isInputController, string.Empty);
        }

        public string GetIpAddress(bool isInputController)
        {
            return isInputController ? _ticketGateInfo.InputIpAddress.Ip : _ticketGateInfo.OutputIpAddress.Ip;
        }

        #endregion ITicketGate Member

        #region Helpers

        /// <summary>
        /// Left-pads to five digits; for example, 502 becomes "00502".
        /// </summary>
        protected static string FormatPortNumber(int port)
        {
            return AddZeroToString(port.ToString(), 5);
        }

        protected static string FormatIpAddress(string ipAddress)
        {
            IPAddress outIpAddress;
            if (!IPAddress.TryParse(ipAddress, out outIpAddress))
                throw new FormatException(string.Format("Invalid ip address format = {0}", ipAddress));
            var builder = new StringBuilder(12);
            foreach (var val in ipAddress.Split('.'))
            {
                builder.Append(AddZeroToString(val, 3));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Pads only on the left and never truncates: a value longer than totalLength makes the
        /// loop run zero times, and the value is returned as is. The loop bound uses the builder's
        /// capacity, which equals totalLength for the lengths used here.
        /// </summary>
        protected static string AddZeroToString(string ipAddress, int totalLength)
        {
            if (ipAddress.Length == totalLength)
                return ipAddress;
            var builder = new StringBuilder(totalLength);
            for (var i = 0; i < builder.Capacity - ipAddress.Length; i++)
            {
                builder.Append("0");
            }
            builder.Append(ipAddress);
            return builder.ToString();
        }

        /// <summary>
        /// Opens a new TCP connection for every command and always closes it in finally. A
        /// non-empty factoryIpAddress replaces the side's address and forces port 3417. If the
        /// resolved address is empty or the port is 0, an Ok response is returned without sending
        /// anything. Any exception, including the format check below, becomes an InternalException
        /// response with a null value instead of propagating.
        /// </summary>
        protected TicketGateResponse RequestCommand(string requestCommand, bool isInputController, string factoryIpAddress)
        {
            var tcpClient = new TcpClient();
            NetworkStream networkStream = null;
            try
            {
                Thread.Sleep(100 + _additionalSendTimeout);
                //gdy brak ip i jest to bramka jednokierunkowa
                string ip = isInputController ? _ticketGateInfo.InputIpAddress.Ip : _ticketGateInfo.OutputIpAddress.Ip;
                ip = !String.IsNullOrEmpty(factoryIpAddress) ? factoryIpAddress : ip;
                int port = isInputController ? _ticketGateInfo.InputIpAddress.Port : _ticketGateInfo.OutputIpAddress.Port;
                port = !String.IsNullOrEmpty(factoryIpAddress) ? 3417 : port;

                if (String.IsNullOrEmpty(ip) || port == 0)
                    return new TicketGateResponse(TicketGateResponseType.Ok,
                                                  string.Format("Controller without ip address. Is input controlller = {0}", isInputController), string.Empty, requestCommand);

                IPAddress outIpAddress;
                if (!IPAddress.TryParse(ip, out outIpAddress))
                    throw new FormatException("Invalid ip address format");
                // The receive timeout matches the send timeout, so Read in GetResponse does not
                // wait forever.
                tcpClient.SendTimeout = 1000 + _additionalTcpIpTimeout;
                tcpClient.ReceiveTimeout = tcpClient.SendTimeout;
                tcpClient.Connect(outIpAddress, port);
                networkStream = tcpClient.GetStream();
                // The frame is a '`' character, the command text and a carriage return, encoded as
                // ASCII.
                var buff = string.Format("{0}{1}{2}", '`', requestCommand, '\r');

                var data = Encoding.ASCII.GetBytes(buff);
                networkStream.Write(data, 0, data.Length);

                var response = GetResponse(networkStream, requestCommand);
                // Every reply is logged with the gate's Id, its Name and the target address.
                TicketGateLogger.WriteLog(response, Id, ip, string.Empty, Name);

                return response;
            }
            catch (Exception ex)
            {
                TicketGateLogger.WriteLog("Exception", string.Format("Command name = {0}, exception message: {1}, Stack Trace = {2}",
                    requestCommand, ex.Message, ex.StackTrace), false);
                return new TicketGateResponse(TicketGateResponseType.InternalException, ex.Message, null, requestCommand);
            }
            finally
            {
                if (networkStream != null)
                    networkStream.Close();

                tcpClient.Close();
            }
        }

        /// <summary>
        /// Performs a single Read of up to 1024 bytes and decodes the whole buffer as ASCII, so
        /// unfilled bytes reach the interpreter as NUL characters. A read timeout or other error
        /// becomes an InternalException response carrying the text decoded so far, which is empty
        /// if Read itself failed.
        /// </summary>
        protected static TicketGateResponse GetResponse(Stream networkStream, string requestCommand)
        {
            if (networkStream == null)
                return null;

            string response = string.Empty;
            try
            {
                var receiveData = new byte[1024];

                // Odczyt danych
                networkStream.Read(receiveData, 0, receiveData.Length);
                response = Encoding.ASCII.GetString(receiveData);
                return TicketGateResponseInterpreter.GetTicketGateResponse(requestCommand, response);
            }
            catch (Exception ex)
            {
                return new TicketGateResponse(TicketGateResponseType.InternalException, string.Format("Exception message: {0}, Response text: {1}", ex.Message, response), null, requestCommand);
            }
        }

        #endregion Helpers

        #region Dispose methods

        /// <summary>
        /// Only the stop flag ends the polling loop; CancelAsync just marks cancellation as pending
        /// on the worker. The auto-close worker is left running.
        /// </summary>
        public void Dispose()
        {
            _stopListening = true;
            BackgroundWorker.CancelAsync();
        }

        #endregion Dispose methods

        public virtual TicketGateType GateType
        {
            get { return TicketGateType.Obvolio; }
        }
    }
}
