namespace Bramki.TicketGates.Enums
{
    public enum TicketGateResponseType
    {
        /// <summary>
        /// Only Ok means success.
        /// </summary>
        Ok,
        Failed,
        InternalException,
        Unknow
    }
}
