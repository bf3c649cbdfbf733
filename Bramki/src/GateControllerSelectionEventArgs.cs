/*
 * Carries a controller selection. The inherited Argument is true when the input controller was
 * chosen. It travels with the gate control and the ticket gate that the choice belongs to, all set
 * once in the constructor.
 */
using Bramki.TicketGates.Providers;
using Kontrolki.ZALTARENGrid;

namespace Bramki
{
    public class GateControllerSelectionEventArgs : EventArgs<bool>
    {
        private readonly IGateControl _gateControl;
        private readonly ITicketGate _ticketGate;

        public GateControllerSelectionEventArgs(bool isInput, IGateControl gateControl, ITicketGate ticketGate)
        {
            Argument = isInput;
            _gateControl = gateControl;
            _ticketGate = ticketGate;
        }

        public ITicketGate TicketGate
        {
            get { return _ticketGate; }
        }

        public IGateControl GateControl
        {
            get { return _gateControl; }
        }
    }
}
