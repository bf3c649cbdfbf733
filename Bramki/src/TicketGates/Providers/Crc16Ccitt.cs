namespace Bramki.TicketGates.Providers
{
    using System;

    /// <summary>
    /// Provides methods for calculating a 16-bit modular checksum using the CRC16-CCITT algorithm.
    /// </summary>
    public class Crc16Ccitt
    {
        /// <summary>
        /// The polynomial used to generate the table.
        /// </summary>
        const ushort poly = 4129;

        /// <summary>
        /// A table of 256 pre-computed values.
        /// </summary>
        ushort[] table = new ushort[256];

        /// <summary>
        /// Value to use to initialize the CRC. It changes based on the <see cref="InitialCrcValue"/> setting. 
        /// </summary>
        ushort initialValue = 0;

        /// <summary>
        /// Initializes an instance of a CRC16-CCITT calculator. 
        /// </summary>
        /// <param name="initialValue">The inital value to initialize the CRC with.</param>
        public Crc16Ccitt(InitialCrcValue initialValue)
        {
            this.initialValue = (ushort)initialValue;
            ushort temp, a;
            for (int i = 0; i < table.Length; ++i)
            {
                temp = 0;
                a = (ushort)(i << 8);
                for (int j = 0; j < 8; ++j)
                {
                    // Bitwise shift of index i through the polynomial, MSB-first with no
                    // reflection, which gives the standard CCITT table.
                    if (((temp ^ a) & 0x8000) != 0)
                    {
                        temp = (ushort)((temp << 1) ^ poly);
                    }
                    else
                    {
                        temp <<= 1;
                    }

                    a <<= 1;
                }
                table[i] = temp;
            }
        }

        /// <summary>
        /// Computes the CRC-16 (CCITT) variant checksum value.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>The check value</returns>
        public ushort ComputeChecksum(byte[] bytes)
        {
            ushort result = initialValue;

            for (int i = 0; i < bytes.Length; ++i)
            {
                // Table-driven step: the high byte of the CRC, XORed with the input byte, indexes
                // the table. Empty input returns initialValue.
                result = (ushort)((result << 8) ^ table[(result >> 8) ^ ((0xff) & bytes[i])]);
            }

            return result;
        }

        /// <summary>
        /// Computes the checksum, inverts it and renders it in byte[].
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>Checksum bytes.</returns>
        public byte[] ComputeChecksumBytes(byte[] bytes)
        {
            ushort crc = ComputeChecksum(bytes);
            // The inverted CRC is laid out in machine byte order by BitConverter, which is low
            // byte first on little-endian hosts.
            crc ^= 0xFFFF;

            return BitConverter.GetBytes(crc);
        }
    }
}
