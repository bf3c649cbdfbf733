namespace Bramki.TicketGates.Providers
{
    using EventArguments;
    using Kontrolki;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using Enums;

    public class TicketGateFake : ITicketGate
    {
        #region Predefined data

        private readonly int _id;
        private readonly string _readData;

        #endregion


        #region Events

        #region Event declaration

        /// <summary>
        /// Zdarzenie informujące o zarejestrowaniu przejścia klienta przez bramkę
        /// </summary>
        public event EventHandler<TicketGateCustomerPassedEventArgs> CustomerPassedByGate;

        /// <summary>
        /// Zdarzenie informujące o podawaniu docelowych adresów bramek, z których nasłuchiwane są dane
        /// </summary>
        public event EventHandler<TicketGateDataReadingEventArgs> DataReading;

        #endregion

        #endregion


        /// <summary>
        /// Id bramki
        /// </summary>
        public int Id { get { return _id; } }

        /// <summary>
        /// Etykieta tekstowa bramki
        /// </summary>
        public string Name { get { return "Fake Gate"; } }

        /// <summary>
        /// Zwraca port, na którym nasłuchiwane są dane, lub z którego port przesyła dane
        /// </summary>
        /// <param name="isInput">Wskaźnik, czy brany ma być port wejściowy, czy wyjściowy</param>
        /// <returns>Port</returns>
        public int GetPort(bool isInput) { return 0; }

        /// <summary>
        /// Id strefy bramki od strony wejścia
        /// </summary>
        public int ZoneFrom
        {
            get { return 0; }
        }

        /// <summary>
        /// Id strefy bramki od strony otwartej
        /// </summary>
        public int ZoneTo
        {
            // Fixed zone ids reported as the source and destination of every simulated passage.
            get { return 10001; }
        }

        /// <summary>
        /// Rozpoczyna nasłuchiwanie na danych wysyłanych przez bramkę
        /// </summary>
        public bool BeginListening()
        {
            // RunWorkerAsync throws if the worker is already running, so repeated calls leave the
            // single running loop in place and still report success.
            if (!_worker.IsBusy){
                _worker.RunWorkerAsync();
            }
            return true;
        }

        public virtual TicketGateType GateType { get { return TicketGateType.Fake; } }

        /// <summary>
        /// Wstrzymuje nasłuchiwanie na danych wysyłanych przez bramkę
        /// </summary>
        public void CancelListening()
        { }

        /// <summary>
        /// Zmienia konfigurację IP bramki
        /// </summary>
        /// <param name="ip">Adres IP, pod którym widoczna będzie bramka</param>
        /// <param name="isInputController">Wskaźnik, czy zmieniana ma być konfiguracja kontrolera wejściowego</param>
        /// <returns>Informacja zwrotna o wykonaniu operacji</returns>
        public TicketGateResponse ChangeConfiguration(string ip, bool isInputController)
        {
            return GetResponse();
        }

        /// <summary>
        /// Zmienia tryb działania bramki na odwrotny od obecnego
        /// </summary>
        /// <returns>Informacja zwrotna o wykonaniu operacji</returns>
        public TicketGateResponse InvertGateMode()
        {
            return GetResponse();
        }

        /// <summary>
        /// Wysyła wiadomość do konsoli bramki
        /// </summary>
        /// <param name="isInputController">Wskaźnik, czy wiadomość ma być wysłana na konsolę wejściową czy wyjściową</param>
        /// <param name="message">Wiadomość do wyświetlenia</param>
        public void SendLcdMessage(bool isInputController, string message)
        { }

        /// <summary>
        /// Otwiera bramkę
        /// </summary>
        /// <param name="isInputController">Wskaźnik, czy wysłane ma zostać polecenie do kontrolera wejściowego, czy wyjściowego</param>
        /// <param name="buforData">Dane uprawniające do przejścia przez bramkę</param>
        /// <returns>Informacja zwrotna o wykonaniu operacji</returns>
        public TicketGateResponse OpenGate(bool isInputController, string buforData)
        {
            return GetResponse();
        }

        /// <summary>
        /// Zamyka bramkę
        /// </summary>
        /// <param name="isInputController">Wskaźnik, czy wysłane ma zostać polecenie do kontrolera wejściowego, czy wyjściowego</param>
        /// <returns>Informacja zwrotna o wykonaniu operacji</returns>
        public TicketGateResponse CloseGate(bool isInputController)
        {
            return GetResponse();
        }

        /// <summary>
        /// Zmienia tryb bramki.
        /// </summary>
        /// <param name="isServiceMode">Wskaźnik trybu pracy bramki: true - serwisowy, false - normalny.</param>
        /// <returns>Informacja zwrotna o wykonaniu operacji.</returns>
        public TicketGateResponse ChangeGateMode(bool isServiceMode)
        {
            return GetResponse();
        }

        /// <summary>
        /// Zwraca adres IP bramki
        /// </summary>
        /// <param name="isInputController">Wskaźnik, czy adres ma być pobrany spod kontrolera wejściowego </param>
        /// <returns>Adres IP bramki</returns>
        public string GetIpAddress(bool isInputController)
        {
            return "127.0.0.1 - FAKE GATE";
        }

        /// <summary>
        /// Wysyła do bramki polecenie podświetlania przejścia zadanym kolrem
        /// </summary>
        /// <param name="color">Kolor podświetlenia</param>
        /// <param name="isInputController">Wskaźnik czy podświetlenie ma być ustawione od strony wejścia czy wyjścia</param>
        /// <returns>Informacja zwrotna o wykonaniu operacji.</returns>
        public TicketGateResponse LightLeds(Color color, bool isInputController)
        {
            return null;
        }

        /// <summary>
        /// Zwalnia zasoby zewnętrzne używane przez obiekt
        /// </summary>
        public void Dispose()
        { }


        /// <summary>
        /// Zwaraca fejkową odpowiedź o prawidłowości operacji
        /// </summary>
        private static TicketGateResponse GetResponse()
        {
            // Every command on the simulated gate reports Ok, which lets the calling logic be
            // tested without hardware.
            return new TicketGateResponse(TicketGateResponseType.Ok, string.Empty, 0, "TEST GATE");
        }

        /// <summary>
        /// Background Worker, który symuluje nasłuchiwanie na bramce
        /// </summary>
        private readonly BackgroundWorker _worker = new BackgroundWorker();

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TicketGateFake()
        {
            // Fixed id, returned by Id and carried in each passage event.
            _id = 100001;
            var rand = new Random();
            // Picks which fixed code this instance reports on every simulated read; it is chosen
            // once here and never changes for the instance's lifetime.
            var newData = rand.Next(1, 3);
            switch (newData)
            {
                case 1:
                    _readData = string.Empty;
                    break;
                case 2:
                    _readData = "123";
                    break;
                case 3:
                    _readData = "321";
                    break;
            }
            // The handler is attached once, in the constructor, so restarting the worker never
            // adds a second subscription.
            _worker.DoWork += HandlerTestGateWork;
        }

        private void HandlerTestGateWork(object sender, DoWorkEventArgs e)
        {
            // Runs for as long as the worker thread lives, with one read followed by one passage
            // roughly every two seconds; the loop has no exit condition.
            while (true)
            {
                // The first second of delay separates each simulated read from the previous
                // passage.
                Thread.Sleep(1000);
                // A fresh Random created on every pass; the same flag p is passed to both events
                // of this cycle, so a read and its passage agree with each other.
                var r = new Random();
                // r.Next(0, 4) yields 0 to 3, so the flag is true for 0 and 2: two out of four
                // values, about half of the simulated reads.
                var p = ((r.Next(0, 4) % 2) == 0);
                // Events are raised on the worker thread, not the UI thread, so subscribers that
                // touch Windows Forms controls have to marshal the call themselves.
                if (DataReading != null)
                    DataReading(this, new TicketGateDataReadingEventArgs(this, p, _readData, TicketGateReaderDeviceType.BarCodeReader));

                // The second delay spaces the passage one second after its read, giving a handler
                // time to decide on the gate before the passage arrives.
                Thread.Sleep(1000);
                if (CustomerPassedByGate != null)
                    CustomerPassedByGate(sender, new TicketGateCustomerPassedEventArgs(Id, ZoneFrom, ZoneTo, string.Empty, p));
            }
        }


        /// <summary>
        /// Komunikat wyświetlany w momencie przejścia z poprawnym biletem
        /// </summary>
        /// <returns>Wpisany komunikat lub string.Empty</returns>
        public string LcdSuccessMessage
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Komunikat wyświetlany w momencie przejścia z błędnym biletem
        /// </summary>
        /// <returns>Wpisany komunikat lub string.Empty</returns>
        public string LcdErrorMessage
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Tryb pracy bramki
        /// </summary>
        public TicketGateModeType GateMode
        {
            get { return TicketGateModeType.Normal; }
        } 

        /// <summary>
        /// Wskaźnik, czy bramka połączonza jest dwoma kontrolerami - wejściowym i wyjściowym 
        /// </summary>
        public bool HasBothControllers
        {
            get { return false; }
        }

        /// <summary>
        /// Typ bramki - do jakiego sprzętu należy
        /// </summary>
        public TicketGateType TypBramki { get { return TicketGateType.Fake; } }
    }
}
