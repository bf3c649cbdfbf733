/*
 * Picks the ITicketGate implementation from TicketGateInfo.GeteType, testing the types in a fixed
 * order so the first match wins. A null info object gives a TicketGateFake instead of failing. An
 * unknown type gives null, so callers must check the result.
 */
using Bramki.TicketGates.Enums;
using Bramki.TicketGates.Providers;

namespace Bramki.TicketGates.Providers
{
    public static class TicketGateFactory
    {
        public static ITicketGate CreateTicketGate(TicketGateInfo ticketGateInfo)
        {
            if (ticketGateInfo == null)
            {
                return new TicketGateFake();
            }
            if (ticketGateInfo.GeteType == TicketGateType.Obvolio)
            {
                return new TicketGateObvolio(ticketGateInfo);
            }
            if (ticketGateInfo.GeteType == TicketGateType.ObvolioUchylna)
            {
                return new TicketGateObvolioUchylna(ticketGateInfo);
            }
            if (ticketGateInfo.GeteType == TicketGateType.ObvolioTester)
            {
                return new TicketGateObvolioTester(ticketGateInfo);
            }
            if (ticketGateInfo.GeteType == TicketGateType.Base)
            {
                return new TicketGateBase(ticketGateInfo);
            }
            if (ticketGateInfo.GeteType == TicketGateType.ProParkNPort)
            {
                return new TicketGateProparkNPort(ticketGateInfo);
            }
            if (ticketGateInfo.GeteType == TicketGateType.ProParkWIZNET)
            {
                return new TicketGateProparkWIZNET(ticketGateInfo);
            }
            // No match returns null, not the fake gate used for null info.
            return null;
        }
    }
}
