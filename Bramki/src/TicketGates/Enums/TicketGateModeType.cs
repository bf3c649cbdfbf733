/*
 * Names a gate's mode, service or normal, with 0 as undefined.
 */
namespace Bramki.TicketGates.Enums
{
    public enum TicketGateModeType
    {
        Undefined = 0,
        Serivce,
        Normal
    }
}
