/*
 * Computes a reflected 16-bit CRC (polynomial 0x8005 in reflected form 0xA001, start value 0, no
 * final XOR) using a byte lookup table that each instance fills once in its constructor.
 */
using System;
using System.Text;

namespace DrukarkaFiskalna
{
    public class CRCDlaElzab
    {
        private const ushort polynomial = 0xA001;
        /// <summary>
        /// Entry i is the CRC of the single byte i, so entry 0 stays 0.
        /// </summary>
        ushort[] table = new ushort[256];

        /// <summary>
        /// Tabela ze standardu Elzab
        /// </summary>
        public CRCDlaElzab()
        {
            ushort value;
            ushort temp;
            for (ushort i = 0; i < table.Length; ++i)
            {
                value = 0;
                temp = i;
                for (byte j = 0; j < 8; ++j)
                {
                    // Bits are processed least significant first, and the polynomial is XORed in
                    // whenever the outgoing bit is 1.
                    if (((value ^ temp) & 0x0001) != 0)
                    {
                        value = (ushort)((value >> 1) ^ CRCDlaElzab.polynomial);
                    }
                    else
                    {
                        value >>= 1;
                    }
                    temp >>= 1;
                }
                table[i] = value;
            }
        }

        public ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = 0;
            for (int i = 0; i < bytes.Length; ++i)
            {
                // The register's low byte XOR the data byte selects the table entry; an empty
                // array returns 0.
                byte index = (byte)(crc ^ bytes[i]);
                crc = (ushort)((crc >> 8) ^ table[index]);
            }
            return crc;
        }

        protected byte[] SumaTabel(byte[] Jedna, byte[] Druga, int IloscZnakowDrugiejTabeli)
        {
            if (IloscZnakowDrugiejTabeli == 0)
            {
                // With zero extra bytes the first array itself is returned, not a copy.
                return Jedna;
            }

            byte[] Wynik = new byte[Jedna.Length + IloscZnakowDrugiejTabeli];
            Buffer.BlockCopy(Jedna, 0, Wynik, 0, Jedna.Length);
            Buffer.BlockCopy(Druga, 0, Wynik, Jedna.Length, IloscZnakowDrugiejTabeli);
            return Wynik;
        }

        public byte[] ComputeChecksumBytes(byte[] bytes)
        {
            ushort crc = ComputeChecksum(bytes);
            // Byte order follows BitConverter.IsLittleEndian.
            return BitConverter.GetBytes(crc);
        }

    }
}
