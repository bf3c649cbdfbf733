/*
 * Binds one ITicketGate to one direction, so callers work with an input or output side without
 * passing the flag each time. Direction-aware calls forward the stored flag, while gate-wide calls
 * such as InvertGateMode and BeginListening go straight to the shared gate. ZoneFrom and ZoneTo
 * swap for the output side. FactoryIpAddress is the only state that can change, and it is read
 * only when ChangeConfiguration runs.
 */
using System.Drawing;
using Bramki.TicketGates.Enums;
using Bramki.TicketGates.Providers;

namespace Bramki.TicketGates
{
    public class GateControllerSelection
    {
        private readonly bool _isInput;

        /// <summary>
        /// Two selections, one per direction, may wrap the same gate, so they share its listening
        /// state and gate mode.
        /// </summary>
        private readonly ITicketGate _ticketGate;
        /// <summary>
        /// Stays empty until a caller assigns it, and ChangeConfiguration sends whatever value it
        /// holds.
        /// </summary>
        private string _factoryIpAddress = string.Empty;

        public GateControllerSelection(bool isInput, ITicketGate ticketGate)
        {
            _isInput = isInput;
            _ticketGate = ticketGate;
        }

        public TicketGateType GateType
        {
            get { return _ticketGate.GateType; }
        }

        public void SendLcdMessage(string message)
        {
            _ticketGate.SendLcdMessage(_isInput, message);
        }

        public string IpAddress
        {
            get { return _ticketGate.GetIpAddress(_isInput); }
        }
        public string LcdSuccessMessage 
        {
            get { return _ticketGate.LcdSuccessMessage; }
        }

        public string LcdErrorMessage
        {
            get { return _ticketGate.LcdErrorMessage; }
        }

        public bool IsInput
        {
            get { return _isInput; }
        }

        public string FactoryIpAddress
        {
            get { return _factoryIpAddress; }
            set { _factoryIpAddress = value; }
        }

        public int GateId
        {
            get { return _ticketGate.Id; }
        }

        public int ZoneFrom
        {
            // Example: a gate with ZoneFrom 1 and ZoneTo 2 reports 1 to 2 on the input side and 2
            // to 1 on the output side.
            get { return (_isInput ? _ticketGate.ZoneFrom : _ticketGate.ZoneTo); }
        }

        public int ZoneTo
        {
            get { return (_isInput ? _ticketGate.ZoneTo : _ticketGate.ZoneFrom); }
        }

        public TicketGateResponse ChangeConfiguration()
        {
            // Set FactoryIpAddress before calling, or the gate receives an empty address.
            return _ticketGate.ChangeConfiguration(FactoryIpAddress, _isInput);
        }

        public TicketGateResponse InvertGateMode()
        {
            return _ticketGate.InvertGateMode();
        }

        public bool BeginListening()
        {
            return _ticketGate.BeginListening();
        }

        public void CancelListening()
        {
            _ticketGate.CancelListening();
        }

        public int Port
        {
            get { return _ticketGate.GetPort(_isInput); }
        }

        public TicketGateResponse OpenGate(string bufforData)
        {
            return _ticketGate.OpenGate(_isInput, bufforData);
        }

        public string Name
        {
            get { return _ticketGate.Name; }
        }

        public TicketGateResponse CloseGate()
        {
            return _ticketGate.CloseGate(_isInput);
        }

        public TicketGateResponse LightLeds(Color color)
        {
            return _ticketGate.LightLeds(color, _isInput);
        }
    }
}
