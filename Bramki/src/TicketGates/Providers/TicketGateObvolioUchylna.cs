using System.Threading;
using Bramki.TicketGates.Enums;

namespace Bramki.TicketGates.Providers
{
    /// <summary>
    /// Obsługa bramek obvolio - bramki uchylnej
    /// </summary>
    public class TicketGateObvolioUchylna : TicketGateObvolio
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TicketGateObvolioUchylna" /> class.
        /// </summary>
        /// <param name="ticketGateInfo">The ticket gate info.</param>
        public TicketGateObvolioUchylna(TicketGateInfo ticketGateInfo) : base(ticketGateInfo)
        {
        }

        /// <summary>
        /// Rozpocznij nasłuchiwanie zdalne, skanery kart stałych, kart jednorazowych itp
        /// </summary>
        /// <returns><c>true</c> czy dany wątek stwartzający nasłuch obsługi zdalnej został uruchomiony </returns>
        public override bool BeginListening()
        {
            //Jeżeli dany wątek został uruchomiony to zwracany jest wynik false, czyli niepowodzenie opercaji
            if (BackgroundWorker.IsBusy)
            {
                // Returns false if polling is already running, so a second call never starts a
                // second loop.
                return false;
            }
            //wysłanie komendy względem sterowników wejściowego oraz wyjściowego na temat
            //  informacji o trybie pracy bramki

            RequestCommand(GateModeCommand, false, string.Empty);
            RequestCommand(GateModeCommand, true, string.Empty);
            Thread.Sleep(100);
            // This swing gate has a single controller, so only the input reply decides whether
            // polling starts.
            TicketGateResponse tryb = RequestCommand(GateModeCommand, true, string.Empty);

            //jeżeli sterownik wejściowy zwrócił "pozytywną odpowiedź" to uruchamiamy wątek nasłuchu
            bool result = tryb.Result == TicketGateResponseType.Ok;
            if (result)
            {
                BackgroundWorker.RunWorkerAsync();
            }

            return result;
        }

        public override TicketGateType GateType
        {
            get { return TicketGateType.ObvolioUchylna; }
        }

        /// <summary>
        /// Wartość mówiąca o tym czy bramka ma dwa sterowniki.
        /// </summary>
        /// <value><c>true</c> gdy bramka ma sterowniki do wejścia i wyjścia <c>false</c> gdy ma tylko wejście z jednym ekranem LCD</value>
        public override bool HasBothControllers
        {
            get { return false; }
        }

        /// <summary>
        /// Zmiana trybu pracy bramki
        /// </summary>
        /// <param name="isServiceMode"><c>true</c> na tryb serwisowy, <c>false</c> na tryb normalny</param>
        /// <returns>
        /// Zwrócona odpowiedź z bramki
        /// </returns>
        public override TicketGateResponse ChangeGateMode(bool isServiceMode)
        {
            // Changing mode on this gate is handled by the base provider.
            return base.ChangeGateMode(isServiceMode);
        }

        /// <summary>
        /// Zamykanie bramki
        /// </summary>
        /// <param name="isInputController">if set to <c>true</c> jeżeli akcja ma być wykonana dla sterownika wejściowego.</param>
        /// <returns> Return result of command </returns>
        public override TicketGateResponse CloseGate(bool isInputController)
        {
            // Closing here sends a close command to the input controller, whichever side was
            // asked.
            return base.CloseGate(true);
        }

        public override TicketGateResponse InvertGateMode()
        {
            // Inverting the mode on this gate is handled by the base provider.
            return base.InvertGateMode();
        }

        public override void SendLcdMessage(bool isInputController, string message)
        {
            // This gate's only LCD is on the input controller, whichever side was asked.
            base.SendLcdMessage(true, message);
        }
    }
}
