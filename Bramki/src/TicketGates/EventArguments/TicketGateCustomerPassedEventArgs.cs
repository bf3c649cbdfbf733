/*
 * Carries the details of one customer passing a gate: gate id, source and target zone, ticket text
 * and direction. The constructor sets every value once, and the read-only properties expose them,
 * so a handler cannot change what the raiser reported.
 */
using System;

namespace Bramki.TicketGates.EventArguments
{
    public class TicketGateCustomerPassedEventArgs : EventArgs
    {
        private readonly string _ticket;
        private readonly int _zoneTo;
        private readonly int _zoneFrom;
        private readonly int _gateId;
        private readonly bool _isInput;

        /// <summary>
        /// Zones are stored exactly as passed, so the raiser decides which zone counts as source
        /// and which as target for an exit.
        /// </summary>
        public TicketGateCustomerPassedEventArgs(int gateId, int zoneFrom, int zoneTo, string ticket, bool isInput)
        {
            _zoneTo = zoneTo;
            _zoneFrom = zoneFrom;
            _ticket = ticket;
            _gateId = gateId;
            _isInput = isInput;
        }

        public string Ticket
        {
            get { return _ticket; }
        }

        public int GateId
        {
            get { return _gateId; }
        }

        public bool IsInput
        {
            get { return _isInput; }
        }

        public int ZoneTo
        {
            get { return _zoneTo; }
        }

        public int ZoneFrom
        {
            get { return _zoneFrom; }
        }
        
    }
}
