/*
 * Variant of the Obvolio tilting gate that reports its own gate type and sends its own LED
 * commands. All other behaviour comes from the base class.
 */
using System.Drawing;
using Bramki.TicketGates.Enums;

namespace Bramki.TicketGates.Providers
{
    public class TicketGateObvolioTester : TicketGateObvolioUchylna
    { 
        public TicketGateObvolioTester(TicketGateInfo ticketGateInfo)
            : base(ticketGateInfo)
        {
        }

        public override TicketGateType GateType
        {
            get
            {
                return TicketGateType.ObvolioTester;
            }
        }

        public override TicketGateResponse LightLeds(Color color, bool isInputController)
        {
            // Green picks the first command. Red replaces the default with the third. Any other
            // color keeps the second.
            var value = color == Color.Green ? "reader_sendset001010" : "reader_sendset011021";

            if (color == Color.Red)
            {
                value = "reader_sendset010031";
            }
            return RequestCommand(value, isInputController, string.Empty);
        }
    }
}
