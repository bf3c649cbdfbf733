using System.Net.Sockets;
using System.Xml.Serialization;

namespace Narzedzia
{
    // Summary:
    //     Predefined CRC Initial value definitions.
    public enum InitialCrcValue
    {
        /// <summary>
        /// Start values for a CRC-16 computation, used as the register's initial contents.
        /// </summary>
        Zeros = 0x0000, 

        NonZero1 = 0xffff, 

        NonZero2 = 0x1D0F
    }
}
