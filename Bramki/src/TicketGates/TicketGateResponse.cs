/*
 * Immutable result of one gate command, holding its status, a message, the reply value and the
 * command text it answers; nothing can change after construction.
 */
using Bramki.TicketGates.Enums;

namespace Bramki.TicketGates
{
    public class TicketGateResponse
    {
        private readonly TicketGateResponseType _result;
        private readonly string _message;
        /// <summary>
        /// Typed as object and may be null, DBNull or text, so callers check and convert it
        /// themselves; the gate provider sets it to null on its InternalException responses.
        /// </summary>
        private readonly object _value;
        private readonly string _requestCommand;
        public TicketGateResponse(TicketGateResponseType response, string message, object value, string requestCommand)
        {
            _result = response;
            _message = message;
            _value = value;
            _requestCommand = requestCommand;
        }

        public TicketGateResponseType Result
        {
            get { return _result; }
        }

        public string Message
        {
            get { return _message; }
        }

        public string RequestCommand
        {
            get { return _requestCommand; }
        }

        public object Value
        {
            get { return _value; }
        }
    }
}
