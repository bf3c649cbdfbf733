using System;

namespace Narzedzia
{
    /// <summary>
    /// CRC-16/CCITT (wielomian 0x1021, wartość początkowa 0, bez odbicia) ramek protokołu kas POSNET HS.
    /// </summary>
    public static class Crc16Ccitt
    {
        private const ushort Wielomian = 0x1021;

        public static ushort ComputeChecksum(byte[] p_Bajty)
        {
            ushort Crc = 0;
            foreach (byte b in p_Bajty)
            {
                Crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    Crc = (Crc & 0x8000) != 0 ? (ushort)((Crc << 1) ^ Wielomian) : (ushort)(Crc << 1);
            }
            return Crc;
        }

        /// <summary>
        /// Suma jako dwa bajty, młodszy pierwszy
        /// </summary>
        public static byte[] ComputeChecksumBytes(byte[] p_Bajty)
        {
            return KonwersjaNaBajty.ZamienNaBajtyWprost(ComputeChecksum(p_Bajty), 2);
        }
    }
}
