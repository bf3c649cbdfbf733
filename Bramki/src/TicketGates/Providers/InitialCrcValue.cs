/*
 * Lists the starting values that a CRC computation can be seeded with.
 */
namespace Bramki.TicketGates.Providers
{
    public enum InitialCrcValue
    {
        Zeros = 0x000000,
        NonZero1 = 0xffff,
        NonZero2 = 0x1D0F,
    }
}
