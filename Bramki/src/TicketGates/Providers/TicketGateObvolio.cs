/*
 * Drives a gate with an input and an output controller over TCP, sending each command as an ASCII
 * text frame on a new connection and turning the reply into a TicketGateResponse. BeginListening
 * starts a background loop that polls both controllers for bar code reads, magnetic card reads and
 * pass counts, raising DataReading for each read and CustomerPassedByGate for each nonzero count.
 * OpenGate sets a shared flag that mutes reads and, when a close delay is set, starts a second
 * worker that closes the gate if no pass cleared the flag in time. A poll cycle, the delayed close
 * and the pass event all take the same lock.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bramki.TicketGates.Enums;
using Bramki.TicketGates.EventArguments;
using Narzedzia;

namespace Bramki.TicketGates.Providers
{
    public class TicketGateObvolio : ITicketGate, IDisposable
    {
        #region consts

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
        private const string DefaultNetworkMask = "255.255.255.000";
        private const string SendLcdMessageCommand = "lcd_sendset{0}";
        private const string ClearLcdCommand = "lcd_sendset                    ~                    ~                    ~                    ";
        private const string DefaultLcdCommand = "lcd_sendset                                 ~                                 ~                                 ~                                 ";
     
        #endregion

        #region static properties

        /// <summary>
        /// Delay in milliseconds the close watcher waits after an open; it is static, so every
        /// instance shares it and each new instance's constructor overwrites it for all of them.
        /// </summary>
        private static int _suspendTime = 0;
        #endregion


        #region readonly fields

        private readonly TicketGateInfo _ticketGateInfo;
        /// <summary>
        /// Runs the polling loop; it is protected so derived gates can check IsBusy and start it
        /// from their own BeginListening.
        /// </summary>
        protected readonly BackgroundWorker BackgroundWorker;
        /// <summary>
        /// Runs the delayed close started by OpenGate; its handler is attached only when the close
        /// delay was nonzero at construction.
        /// </summary>
        private readonly BackgroundWorker _readDataBufforWatcher;
        /// <summary>
        /// Guards _ignoreBuffer and serialises a poll cycle, the delayed close and the pass event;
        /// Monitor locks are re-entrant, so InvokeCustomerPassedByGateEvent can take it again while
        /// the loop already holds it.
        /// </summary>
        private readonly object _locker;

        #endregion

        #region Fields

        /// <summary>
        /// Last read value that was not null, empty or "0"; it is sent with each pass event and not
        /// cleared afterwards, so it stays until a newer read replaces it.
        /// </summary>
        private string _readData = string.Empty;
        /// <summary>
        /// Loop exit flag, set by CancelListening and Dispose and reset by the completion handler
        /// so listening can be started again.
        /// </summary>
        private bool _stopListening;
        /// <summary>
        /// True from a successful OpenGate until a pass is reported or the delayed close runs;
        /// while it is true, read results are neither stored nor raised.
        /// </summary>
        private bool _ignoreBuffer = false;

        /// <summary>
        /// Extra milliseconds added to the 1000 ms send and receive socket timeouts.
        /// </summary>
        private readonly int _additionalTcpIpTimeout;
        /// <summary>
        /// Extra milliseconds added to the 100 ms pause taken before every command.
        /// </summary>
        private readonly int _additionalSendTimeout;
        /// <summary>
        /// Extra milliseconds added to the 100 ms pause at the start of each poll cycle.
        /// </summary>
        private readonly int _additionalReadTimout;
        private TicketGateModeType _gateMode;

        #endregion

        #region events

        public event EventHandler<TicketGateDataReadingEventArgs> DataReading;
        public event EventHandler<TicketGateCustomerPassedEventArgs> CustomerPassedByGate;
        #endregion

        #region constructors

        public TicketGateObvolio(TicketGateInfo ticketGateInfo)
        {
            // Both address objects are dereferenced by every command, so they must exist; their Ip
            // may still be empty, which RequestCommand treats as a controller that is not present.
            if (ticketGateInfo == null || ticketGateInfo.InputIpAddress == null || ticketGateInfo.OutputIpAddress == null)
            {
                throw new ArgumentException("Invalid TicketGetInfo object");
            }

            _locker = new object();

            _ticketGateInfo = ticketGateInfo;

            // An empty setting gives a 2200 ms close delay; a value that does not parse leaves 0,
            // which turns the delayed close off.
            if (Semafory._WartoscSemafora("CzasZamknieciaBramki").Length == 0)
                _suspendTime=2200;
            else
            {
                string val = Semafory._WartoscSemafora("CzasZamknieciaBramki");
                Int32.TryParse(val, out _suspendTime);
            }
            // Each extra delay stays 0 when its setting is empty or is not a number.
            if (Semafory._WartoscSemafora("DodatkoweOpoznienieTcp").Length > 0)
            {
                string val = Semafory._WartoscSemafora("DodatkoweOpoznienieTcp");
                Int32.TryParse(val, out _additionalTcpIpTimeout);
            }
            if (Semafory._WartoscSemafora("DodatkoweOpoznienieOdczytu").Length > 0)
            {
                string val = Semafory._WartoscSemafora("DodatkoweOpoznienieOdczytu");
                Int32.TryParse(val, out _additionalReadTimout);
            }
            if (Semafory._WartoscSemafora("OpoznienieWyslaniaTcp").Length > 0)
            {
                string val = Semafory._WartoscSemafora("OpoznienieWyslaniaTcp");
                Int32.TryParse(val, out _additionalSendTimeout);
            }

            // The watcher is created either way but gets no handler when the delay is 0; OpenGate
            // also checks the delay before starting it.
            _readDataBufforWatcher = new BackgroundWorker();
            if (_suspendTime != 0)
                _readDataBufforWatcher.DoWork += HandlerBufforDataDoWork;

            BackgroundWorker = new BackgroundWorker();
            // Needed for the CancelAsync call in Dispose; the loop itself stops on _stopListening
            // and never reads CancellationPending.
            BackgroundWorker.WorkerSupportsCancellation = true;
            BackgroundWorker.DoWork += HandlerBackgroundWorkerDoWork;
            BackgroundWorker.RunWorkerCompleted += HandlerBackgroundWorkerCompleted;
        }
        #endregion

        #region public methods

        /// <summary>
        /// The base gate has no LED support and returns null, so callers must handle a null
        /// response.
        /// </summary>
        public virtual TicketGateResponse LightLeds(Color color, bool isInputController)
        {
            return null;
        }

        /// <summary>
        /// Sends two commands, each on its own connection: a clear, then either the message or
        /// DefaultLcdCommand; no result is checked.
        /// </summary>
        public virtual void SendLcdMessage(bool isInputController, string message)
        {
            RequestCommand(ClearLcdCommand, isInputController, string.Empty);
            if (!string.IsNullOrEmpty(message))
            {
                // The message text goes right after the command prefix unchanged, so the caller
                // must supply its full line layout.
                RequestCommand(String.Format(SendLcdMessageCommand, message), isInputController, string.Empty);
            }
            else
            {
                RequestCommand(DefaultLcdCommand, isInputController, string.Empty);
            }
        }

        /// <summary>
        /// e.Argument is the controller flag passed by OpenGate. After the delay, a flag still set
        /// means no pass was reported since the open, so that controller's gate is closed; the flag
        /// is cleared in both cases so reads are raised again.
        /// </summary>
        protected void HandlerBufforDataDoWork(object sender, DoWorkEventArgs e)

        {
            Thread.Sleep(_suspendTime);
            bool isInputController = (bool)e.Argument;
            lock (_locker)
            {
                if (_ignoreBuffer)
                {
                    CloseGate(isInputController);
                }
                _ignoreBuffer = false;
            }
        }
        

        #endregion

        #region LCD messages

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

        #endregion

        #region handler methods

        /// <summary>
        /// Resets the exit flag once the loop has ended, so a later BeginListening can run it
        /// again.
        /// </summary>
        protected void HandlerBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _stopListening = false;
        }
      

        //Methoda watkow obslugi odczytow danych ze skaner kart stalych i kart jednorazowych,
        //watek informuje o odczytanym materiale oraz kierunku przejscia poprzez wywolanie zdarzenia
        protected void HandlerBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // One cycle polls bar code input then output, magnetic card input then output, then
            // pass counts on both sides; with default settings its fixed pauses add up to 900 ms
            // (three 100 ms pauses plus 100 ms before each of six commands) before any network
            // time.
            while (!_stopListening)
            {
                try
                {
                    // The lock is held for the whole cycle, so the delayed close waits for the
                    // cycle to end before it can check the flag.
                    lock (_locker)
                    {
                        Thread.Sleep(100 + _additionalReadTimout);
                        TicketGateResponse inputControllerResponse = RequestCommand(ReadBarCodeCommand, true, string.Empty);
                        // A read is raised only if it succeeded, no open is pending and there is a
                        // subscriber; the value is stored first so a later pass can report it, and
                        // without a subscriber it is not stored at all.
                        if (!_ignoreBuffer && inputControllerResponse.Result == TicketGateResponseType.Ok && DataReading != null)
                        {
                            SetLastReadData(inputControllerResponse);
                            DataReading(this,
                                new TicketGateDataReadingEventArgs(this, true,
                                                                       inputControllerResponse.Value,
                                                                       TicketGateReaderDeviceType.BarCodeReader));
                        }

                        TicketGateResponse outputControllerResponse = RequestCommand(ReadBarCodeCommand, false,
                                                                                        string.Empty);
                        if (!_ignoreBuffer && outputControllerResponse.Result == TicketGateResponseType.Ok && DataReading != null)
                        {
                            SetLastReadData(outputControllerResponse);
                            DataReading(this,
                                new TicketGateDataReadingEventArgs(this, false,
                                                                       outputControllerResponse.Value,
                                                                       TicketGateReaderDeviceType.BarCodeReader));
                        }

                        Thread.Sleep(100);
                        inputControllerResponse = RequestCommand(ReadMagneticCardCommand, true, string.Empty);

                        if (!_ignoreBuffer && inputControllerResponse.Result == TicketGateResponseType.Ok && DataReading != null)
                        {
                            SetLastReadData(inputControllerResponse);
                            DataReading(this,
                                new TicketGateDataReadingEventArgs(this, true,
                                                                       inputControllerResponse.Value,
                                                                       TicketGateReaderDeviceType.MagneticCardReader));
                        }

                        outputControllerResponse = RequestCommand(ReadMagneticCardCommand, false, string.Empty);
                        if (!_ignoreBuffer && outputControllerResponse.Result == TicketGateResponseType.Ok && DataReading != null)
                        {
                            SetLastReadData(outputControllerResponse);
                            DataReading(this,
                                new TicketGateDataReadingEventArgs(this, false,
                                                                       outputControllerResponse.Value,
                                                                       TicketGateReaderDeviceType.MagneticCardReader));
                        }
                        Thread.Sleep(100);

                        // A null, empty or non-numeric pass count counts as 0; a controller
                        // without an address answers Ok with an empty value, so it never produces
                        // a pass.
                        TicketGateResponse input = RequestCommand(PassCountCommand, true, string.Empty);
                        TicketGateResponse output = RequestCommand(PassCountCommand, false, string.Empty);

                        string readResult = input.Value == null ? string.Empty : input.Value.ToString();

                        int inputCustomerCount;

                        if (!Int32.TryParse(readResult, out inputCustomerCount))
                            inputCustomerCount = 0;

                        readResult = output.Value == null ? string.Empty : output.Value.ToString();

                        int outputCustomerCount;

                        if (!Int32.TryParse(readResult, out outputCustomerCount))
                            outputCustomerCount = 0;

                        // Example: an input reply of "1" raises one event with (ZoneFrom, ZoneTo,
                        // true), while a nonzero output count raises one with the zones reversed
                        // and false; any nonzero count gives a single event, not one per person.
                        if (input.Result == TicketGateResponseType.Ok && inputCustomerCount != 0)
                        {
                            InvokeCustomerPassedByGateEvent(ZoneFrom, ZoneTo, true);
                        }
                        if (output.Result == TicketGateResponseType.Ok && outputCustomerCount != 0)
                        {
                            InvokeCustomerPassedByGateEvent(ZoneTo, ZoneFrom, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure anywhere in a cycle is logged and the loop goes on with the next
                    // cycle.
                    TicketGateLogger.WriteLog("Exception error in reading thread\n\rSource = " + ex.StackTrace + "\n\rStack Trace = " + ex.Source,
                        ex.Message, false);
                }
            }
        }

        /// <summary>
        /// Raises the event only when there is a subscriber and some read data is stored; clearing
        /// _ignoreBuffer first stops a pending delayed close from closing the gate and lets reads
        /// be raised again.
        /// </summary>
        protected void InvokeCustomerPassedByGateEvent(int zoneFrom, int zoneTo, bool isInput)
        {
            if (CustomerPassedByGate != null)
            {
                if (!string.IsNullOrEmpty(_readData))
                {
                    lock (_locker)
                    {
                        _ignoreBuffer = false;
                        CustomerPassedByGate(this, new TicketGateCustomerPassedEventArgs(Id, zoneFrom, zoneTo, _readData, isInput));
                    }
                }
            }
        }

        /// <summary>
        /// Null, DBNull, empty and "0" values return early, so such replies never overwrite the
        /// last real read.
        /// </summary>
        protected void SetLastReadData(TicketGateResponse ticketGateResponse)
        {
            if (ticketGateResponse.Value == null || ticketGateResponse.Value == DBNull.Value || string.IsNullOrEmpty(ticketGateResponse.Value.ToString()) ||
                ticketGateResponse.Value.ToString() == "0")
            {
                return;
            }
            _readData = ticketGateResponse.Value.ToString();
        }
        #endregion

        /// <summary>
        /// Reads the mode from the input controller only and sends the opposite mode command there,
        /// returning null if the read fails. Example: a reply of Normal sends ServiceModeCommand
        /// and, on Ok, sets GateMode to Serivce.
        /// </summary>
        public virtual TicketGateResponse InvertGateMode()
        {
            TicketGateLogger.WriteLog("InvertGate", "Przed wywołanie sygnału do bramki", true);
            TicketGateResponse response = RequestCommand(GateModeCommand, true, string.Empty);
            if (response.Result != TicketGateResponseType.Ok)
            {
                TicketGateLogger.WriteLog("InvertGate", "Zwrócony komunikat null", true);
                return null;
            }
            // An unboxing cast, so Value must hold a boxed TicketGateModeType or its underlying
            // integer type, or it throws InvalidCastException.
            GateMode = (TicketGateModeType)response.Value;
            TicketGateLogger.WriteLog("Aktualny tryb bramki", GateMode.ToString(), true);
            string gateModeCommand = GateMode == TicketGateModeType.Normal ? ServiceModeCommand : NormalModeCommand;
            TicketGateLogger.WriteLog("Wysłana komenda zmiany", gateModeCommand, true);
            response = RequestCommand(gateModeCommand, true, string.Empty);
            if (response.Result == TicketGateResponseType.Ok)
            {
                GateMode = GateMode == TicketGateModeType.Serivce ? TicketGateModeType.Normal : TicketGateModeType.Serivce;
            }
            TicketGateLogger.WriteLog("Zwrócony komunikat", response.Result.ToString(), true);
            return response;
        }

        #region properties

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id
        {
            get { return _ticketGateInfo.Id; }
        }

        /// <summary>
        /// The base gate drives both an input and an output controller.
        /// </summary>
        public virtual bool HasBothControllers
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the zone from.
        /// </summary>
        /// <value>Number of zone.</value>
        public int ZoneFrom
        {
            get { return _ticketGateInfo.ZoneFrom; }
        }

        /// <summary>
        /// Gets the zone to.
        /// </summary>
        /// <value>Number of zone.</value>
        public int ZoneTo
        {
            get { return _ticketGateInfo.ZoneTo; }
        }
        #endregion

        #region ITicketGateProviders Members

        /// <summary>
        /// Sends GateModeCommand twice to each controller; the first pair's results are ignored,
        /// and the loop starts only if both second replies are Ok. Returns false without sending
        /// anything when the loop is already running.
        /// </summary>
        public virtual bool BeginListening()
        {
            if (BackgroundWorker.IsBusy)
            {
                return false;
            }
            RequestCommand(GateModeCommand, false, string.Empty);
            RequestCommand(GateModeCommand, true, string.Empty);
            Thread.Sleep(100);
            TicketGateResponse gateModeOutputControllerResponse = RequestCommand(GateModeCommand, false, string.Empty);
            TicketGateResponse gateModeIntputControllerResponse = RequestCommand(GateModeCommand, true, string.Empty);

            bool result = gateModeIntputControllerResponse.Result == TicketGateResponseType.Ok && gateModeOutputControllerResponse.Result == TicketGateResponseType.Ok;
            if (result)
            {
                BackgroundWorker.RunWorkerAsync();
            }

            return result;
        }

        /// <summary>
        /// Only sets the flag; the loop stops after its current cycle ends.
        /// </summary>
        public void CancelListening()
        {
            _stopListening = true;
        }

        /// <summary>
        /// A nonempty ip is the controller's current address, and every command then goes to it on
        /// port 3417 instead of the configured endpoint. Steps: a mode query, then set_adr with the
        /// configured address and port, a 500 ms pause, then a reset; a failed set_adr is returned
        /// at once, and a failed reset is logged and returned.
        /// </summary>
        public virtual TicketGateResponse ChangeConfiguration(string ip, bool isInputController)
        {
            RequestCommand(GateModeCommand, isInputController, ip);
            string newIpAddress = isInputController ? _ticketGateInfo.InputIpAddress.Ip : _ticketGateInfo.OutputIpAddress.Ip;
            int port = isInputController ? _ticketGateInfo.InputIpAddress.Port : _ticketGateInfo.OutputIpAddress.Port;

            string configurationCommand =
                "{0}{1}{2}{3}".FormatWith(ChangeConfigurationCommand, FormatIpAddress(newIpAddress), DefaultNetworkMask.Replace(".", string.Empty),
                                          FormatPortNumber(port));

            TicketGateResponse result = RequestCommand(configurationCommand, isInputController, ip);

            if (result.Result != TicketGateResponseType.Ok)
            {
                return result;
            }
            Thread.Sleep(500);
            result = RequestCommand(ResetGateCommand, isInputController, ip);
            if (result.Result != TicketGateResponseType.Ok)
            {
                TicketGateLogger.WriteLog(ResetGateCommand, String.Format("reset gate failed, ip={0}", ip), false);
            }
            return result;
        }

        public string Name
        {
            get
            {
                return _ticketGateInfo.Name;
            }
        }

        /// <summary>
        /// Gets the port.
        /// </summary>
        /// <param name="isInput">if set to <c>true</c> [is input].</param>
        /// <returns><c>Numer portu</c></returns>
        public virtual int GetPort(bool isInput)
        {
            return isInput ? _ticketGateInfo.InputIpAddress.Port : _ticketGateInfo.OutputIpAddress.Port;
        }

        /// <summary>
        /// Sends to the output controller first, then the input; GateMode is set only when both
        /// answer Ok and becomes Undefined otherwise, but only the input controller's response is
        /// returned.
        /// </summary>
        public virtual TicketGateResponse ChangeGateMode(bool isServiceMode)
        {
            string gateModeCommand = isServiceMode ? ServiceModeCommand : NormalModeCommand;
            TicketGateResponse outputControllerResponse = RequestCommand(gateModeCommand, false, string.Empty);
            TicketGateResponse inputControllerResponse = RequestCommand(gateModeCommand, true, string.Empty);
            if (inputControllerResponse.Result == TicketGateResponseType.Ok &&
                outputControllerResponse.Result == TicketGateResponseType.Ok)
            {
                GateMode = isServiceMode ? TicketGateModeType.Serivce : TicketGateModeType.Normal;
            } else
            {
                GateMode = TicketGateModeType.Undefined;
            }
            return inputControllerResponse;
        }

        /// <summary>
        /// Gets the type of the bramka.
        /// </summary>
        /// <value>The type of the bramka.</value>
        public TicketGateModeType GateMode
        {
            get { return _gateMode; }
            protected set { _gateMode = value; }
        }

        /// <summary>
        /// Otwieranie bramki
        /// </summary>
        /// <param name="isInputController">if set to <c>true</c> jeżeli akcja ma być wykonana dla sterownika wejściowego.</param>
        /// <returns> Return result of command </returns>
        public virtual TicketGateResponse OpenGate(bool isInputController, string dataBuffer)
        {
            // On Ok, mutes reads through _ignoreBuffer and starts the delayed close for this
            // controller, unless the watcher is already running, in which case the earlier timer
            // is not restarted.
            TicketGateResponse result = RequestCommand(OpenGateCommand, isInputController, string.Empty);
            if (result.Result != TicketGateResponseType.Ok)
            {
                return result;
            }
            _ignoreBuffer = true;
            if (_suspendTime != 0)
            {
                if (!_readDataBufforWatcher.IsBusy)
                    _readDataBufforWatcher.RunWorkerAsync(isInputController);
            }
            
            return result;
        }

        /// <summary>
        /// Sends the close command once and leaves _ignoreBuffer as it is.
        /// </summary>
        public virtual TicketGateResponse CloseGate(bool isInputController)
        {
            TicketGateResponse result = RequestCommand(CloseGateCommand, isInputController, string.Empty);

            return result;
        }

        public string GetIpAddress(bool isInputController)
        {
            return isInputController ? _ticketGateInfo.InputIpAddress.Ip : _ticketGateInfo.OutputIpAddress.Ip;
        }
        #endregion

        #region protected/private methods

        /// <summary>
        /// Pads the port to five digits, so 80 gives 00080.
        /// </summary>
        protected static string FormatPortNumber(int port)
        {
            return AddZeroToString(port.ToString(), 5);
        }

        protected static string FormatIpAddress(string ipAddress)
        {
            IPAddress result;
            if (!IPAddress.TryParse(ipAddress, out result))
            {
                throw new FormatException("Invalid ip address format = {0}".FormatWith(ipAddress));
            }

            var formatedAddress = new StringBuilder(12);

            foreach (string variable in ipAddress.Split('.'))
            {
                formatedAddress.Append(AddZeroToString(variable, 3));
            }
            return formatedAddress.ToString();
        }

        /// <summary>
        /// Adds - zeros to string.
        /// </summary>
        /// <param name="ipAddress">The ip address.</param>
        /// <param name="totalLength">Total length.</param>
        /// <returns>Return string with zeros - 001.200.010.000</returns>
        protected static string AddZeroToString(string ipAddress, int totalLength)
        {
            if (ipAddress.Length == totalLength)
            {
                return ipAddress;
            }

            var builder = new StringBuilder(totalLength);

            // Capacity stays at totalLength while the zeros are added, so the loop appends
            // totalLength minus the input length zeros, e.g. three for "10" with length 5.
            for (int i = 0; i < builder.Capacity - ipAddress.Length; i++)
            {
                builder.Append("0");
            }
            builder.Append(ipAddress);
            return builder.ToString();
        }
        /// <summary>
        /// Requests the command.
        /// </summary>
        /// <param name="requestCommand">The command.</param>
        /// <param name="isInputController">if set to <c>true</c> [is input controller].</param>
        /// <param name="factoryIpAddress"></param>
        /// <returns> Response from ticket gate </returns>
        protected TicketGateResponse RequestCommand(string requestCommand, bool isInputController, string factoryIpAddress)
        {
            var tcpClient = new TcpClient();
            NetworkStream networkStream = null;
            try
            {
                // This pause comes before every command, so each one costs at least 100 ms plus
                // the extra send delay.
                Thread.Sleep(100 + _additionalSendTimeout);
                string ipAddress = isInputController ? _ticketGateInfo.InputIpAddress.Ip : _ticketGateInfo.OutputIpAddress.Ip;
                ipAddress = !string.IsNullOrEmpty(factoryIpAddress) ? factoryIpAddress : ipAddress;
                int port = isInputController ? _ticketGateInfo.InputIpAddress.Port : _ticketGateInfo.OutputIpAddress.Port;
                port = !string.IsNullOrEmpty(factoryIpAddress) ? 3417 : port;

                if (string.IsNullOrEmpty(ipAddress) || port == 0)
                {
                    return new TicketGateResponse(TicketGateResponseType.Ok, "Controller without ip address. Is input controlller = {0}".FormatWith(isInputController),
                                                  string.Empty, requestCommand);
                }

                IPAddress address;
                if (!IPAddress.TryParse(ipAddress, out address))
                {
                    throw new FormatException("Invalid ip address format");
                }

                tcpClient.SendTimeout = 1000 + _additionalTcpIpTimeout;
                tcpClient.ReceiveTimeout = 1000 + _additionalTcpIpTimeout;
                tcpClient.Connect(address, port);
                networkStream = tcpClient.GetStream();

                // The frame is a backtick, the command text and a carriage return, encoded as
                // ASCII.
                string bramkaSemafor = String.Format("{0}{1}{2}", '`', requestCommand, '\r');
                byte[] nadawanaBramka = Encoding.ASCII.GetBytes(bramkaSemafor);
                networkStream.Write(nadawanaBramka, 0, nadawanaBramka.Length);
                TicketGateResponse response = GetResponse(networkStream, requestCommand);
                TicketGateLogger.WriteLog(response, Id, ipAddress, String.Empty, Name);

                return response;
            }
            catch (Exception ex)
            {
                TicketGateLogger.WriteLog("Exception",
                    "Command name = {0}, exception message: {1}, Stack Trace = {2}".FormatWith(requestCommand, ex.Message, ex.StackTrace),
                    false);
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
        /// Makes a single Read of up to 1024 bytes and decodes the whole buffer, so bytes past
        /// those received reach the interpreter as NUL characters, and a reply split over several
        /// packets is seen only up to what that Read returned. Any exception, such as the receive
        /// timeout, becomes an InternalException response that includes the decoded text if
        /// decoding was reached.
        /// </summary>
        protected static TicketGateResponse GetResponse(Stream networkStream, string requestCommand)
        {
            if (networkStream == null)
            {
                return null;
            }
            string readText = string.Empty;
            try
            {
                var blockResponse = new byte[1024];
                networkStream.Read(blockResponse, 0, blockResponse.Length);
                readText = Encoding.ASCII.GetString(blockResponse);

                return TicketGateResponseInterpreter.GetTicketGateResponse(requestCommand, readText);
            }
            catch (Exception exception)
            {
                return new TicketGateResponse(TicketGateResponseType.InternalException,
                                                      "Exception message: {0}, Response text: {1}".FormatWith(exception.Message, readText),
                                                      null, requestCommand);
            }
        }
        #endregion

        /// <summary>
        /// Sets the exit flag and requests cancellation; it neither waits for the loop to end nor
        /// stops a running close watcher.
        /// </summary>
        public void Dispose()
        {
            _stopListening = true;
            BackgroundWorker.CancelAsync();
        }

        public virtual TicketGateType GateType
        {
            get { return TicketGateType.Obvolio; }
        }
    }
}
