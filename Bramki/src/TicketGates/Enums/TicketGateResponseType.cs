namespace Bramki.TicketGates.Enums
{
    public enum TicketGateResponseType
    {
        /// <summary>
        /// Only Ok means success.
        /// </summary>
        Ok,
        // The name FrmBramki uses for Ok.
        Success = Ok,
        Failed,
        InternalException,
        Unknow
    }
}
