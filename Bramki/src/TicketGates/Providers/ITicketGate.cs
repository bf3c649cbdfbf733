using System;
using System.Drawing;
using Bramki.TicketGates.Enums;
using Bramki.TicketGates.EventArguments;

namespace Bramki.TicketGates.Providers
{
    /// <summary>
    /// Interefjs do pojedyńczej bramki.
    /// </summary>
    public interface ITicketGate : IDisposable
    {
        /// <summary>
        /// When false, the isInputController arguments are likely of no use to the device.
        /// </summary>
        bool HasBothControllers { get; }

        TicketGateType GateType { get; }

        string LcdSuccessMessage { get; }

        string LcdErrorMessage { get; }

        /// <summary>
        /// Raised after a customer passes through an opened gate.
        /// </summary>
        event EventHandler<TicketGateCustomerPassedEventArgs> CustomerPassedByGate;

        /// <summary>
        /// Raised when a reader sends ticket data, before any open or close decision.
        /// </summary>
        event EventHandler<TicketGateDataReadingEventArgs> DataReading;

        /// <summary>
        /// Pobiera zinfo aktualnym trybie bramki.
        /// </summary>
        TicketGateModeType GateMode { get; }

        /// <summary>
        /// Pobiera id bramki.
        /// </summary>
        int Id { get; }

        string Name { get; }

        /// <summary>
        /// Gates with two controllers have a separate port for input and output.
        /// </summary>
        int GetPort(bool isInput);
        /// <summary>
        /// ZoneFrom and ZoneTo are the zones this gate links, shown in the test dialog's gate list.
        /// </summary>
        int ZoneFrom { get; }
        int ZoneTo { get; }

        /// <summary>
        /// Asynchroniczna metoda rozpoczynająca operate bramki
        /// </summary>
        bool BeginListening();

        /// <summary>
        /// Przerywa operacje bramki
        /// </summary>
        void CancelListening();

        /// <summary>
        /// The color is sent to the input or output controller chosen by isInputController.
        /// </summary>
        TicketGateResponse LightLeds(Color color, bool isInputController);

        /// <summary>
        /// Changes the controller's network address; GetIpAddress reads it back.
        /// </summary>
        TicketGateResponse ChangeConfiguration(string ip, bool isInputController);

        /// <summary>
        /// Toggles between service and normal mode; ChangeGateMode sets one of them.
        /// </summary>
        TicketGateResponse InvertGateMode();

        /// <summary>
        /// Text shown on the controller display, for example LcdSuccessMessage or LcdErrorMessage.
        /// </summary>
        void SendLcdMessage(bool isInputController, string message);

        /// <summary>
        /// Otwiera bramkę
        /// </summary>
        /// <param name="isInputController">Oznacza bramkę, jeżeli istnieje wejscie i wyjscie</param>
        /// <returns>Status wykonania</returns>
        TicketGateResponse OpenGate(bool isInputController, string dataBuffer);

        /// <summary>
        /// Zamyka bramkę
        /// </summary>
        /// <param name="isInputController">Oznacza bramkę, jeżeli istnieje wejscie i wyjscie</param>
        /// <returns>Status wykonania</returns>
        TicketGateResponse CloseGate(bool isInputController);

        /// <summary>
        /// Zmienia tryb pracy bramki
        /// </summary>
        /// <param name="isServiceMode">true jeżeli ma zostać tryb serwisowy, false jeżeli normalny</param>
        /// <returns>Status wykonania</returns>
        TicketGateResponse ChangeGateMode(bool isServiceMode);

        /// <summary>
        /// Zwraca informację o ustawionym adresie
        /// </summary>
        /// <param name="isInputController">Oznacza bramkę, jeżeli istnieje wejscie i wyjscie</param>
        /// <returns>Ustawiony adres</returns>
        string GetIpAddress(bool isInputController);

    }
}
