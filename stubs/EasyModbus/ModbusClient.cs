// Stand-in for the EasyModbus library's ModbusClient (outside code, not served by the registry):
// only the members Narzedzia.ModbusCzytanie calls. A plain Modbus master: Modbus TCP (MBAP header)
// when SerialPort is null, else Modbus RTU (CRC-16) on that serial port; functions 02 (read discrete
// inputs), 04 (read input registers) and 06 (write single register).
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;

namespace EasyModbus
{
    /// <summary>
    /// Connect opens either a serial port or a TCP connection, and every public read or write then
    /// goes through Zapytanie. Zapytanie builds the request, reads the answer's fixed head, takes
    /// the remaining length from it, checks the framing and returns only the data bytes. Connect
    /// must run first, because Zapytanie uses whichever of m_port or m_tcp it opened.
    /// </summary>
    public class ModbusClient
    {
        private TcpClient m_tcp;
        private SerialPort m_port;
        private ushort m_nTransakcja;

        public string IPAddress { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 502;
        /// <summary>Serial port name ("COM3", "/dev/ttyS0"); null means Modbus TCP.</summary>
        public string SerialPort { get; set; }
        public byte UnitIdentifier { get; set; } = 1;
        public int Baudrate { get; set; } = 9600;
        public Parity Parity { get; set; } = Parity.Even;
        public StopBits StopBits { get; set; } = StopBits.One;

        public bool Connected
        {
            get { return (m_tcp != null && m_tcp.Connected) || (m_port != null && m_port.IsOpen); }
        }

        public void Connect()
        {
            if (SerialPort != null)
            {
                m_port = new SerialPort(SerialPort, Baudrate, Parity, 8, StopBits);
                m_port.ReadTimeout = 1000;
                m_port.WriteTimeout = 1000;
                m_port.Open();
            }
            else
            {
                m_tcp = new TcpClient();
                m_tcp.ReceiveTimeout = 1000;
                m_tcp.Connect(IPAddress, Port);
            }
        }

        public void Disconnect()
        {
            if (m_port != null) { m_port.Close(); m_port = null; }
            if (m_tcp != null) { m_tcp.Close(); m_tcp = null; }
        }

        public bool[] ReadDiscreteInputs(int startingAddress, int quantity)
        {
            // Unlike the EasyModbus library, which rejects an address or quantity out of range
            // with an ArgumentException, this stub has no range check.
            byte[] dane = Zapytanie(2, startingAddress, quantity);
            bool[] wynik = new bool[quantity];
            for (int i = 0; i < quantity; i++)
                wynik[i] = ((dane[1 + i / 8] >> (i % 8)) & 1) == 1;
            return wynik;
        }

        public int[] ReadInputRegisters(int startingAddress, int quantity)
        {
            byte[] dane = Zapytanie(4, startingAddress, quantity);
            int[] wynik = new int[quantity];
            for (int i = 0; i < quantity; i++)
                wynik[i] = (dane[1 + 2 * i] << 8) | dane[2 + 2 * i];
            return wynik;
        }

        public void WriteSingleRegister(int startingAddress, int value)
        {
            Zapytanie(6, startingAddress, value);
        }

        // Sends the function with its two 16-bit fields; returns the answer's data after the
        // function code. An exception answer (function | 0x80) throws.
        private byte[] Zapytanie(byte p_nFunkcja, int p_nPole1, int p_nPole2)
        {
            byte[] pdu = { p_nFunkcja, (byte)(p_nPole1 >> 8), (byte)p_nPole1, (byte)(p_nPole2 >> 8), (byte)p_nPole2 };
            byte[] odp;

            if (m_port != null)
            {
                byte[] ramka = new byte[pdu.Length + 3];
                ramka[0] = UnitIdentifier;
                pdu.CopyTo(ramka, 1);
                ushort crc = Crc(ramka, ramka.Length - 2);
                ramka[ramka.Length - 2] = (byte)crc;
                ramka[ramka.Length - 1] = (byte)(crc >> 8);
                m_port.DiscardInBuffer();
                m_port.Write(ramka, 0, ramka.Length);

                byte[] poczatek = Czytaj(m_port.BaseStream, 3);
                int reszta = (poczatek[1] & 0x80) != 0 ? 2 : poczatek[1] == 6 ? 5 : poczatek[2] + 2;
                byte[] cala = new byte[3 + reszta];
                poczatek.CopyTo(cala, 0);
                Czytaj(m_port.BaseStream, reszta).CopyTo(cala, 3);
                if (Crc(cala, cala.Length - 2) != (cala[cala.Length - 2] | cala[cala.Length - 1] << 8))
                    throw new IOException("Modbus RTU: bad CRC");
                odp = new byte[cala.Length - 3];
                Array.Copy(cala, 1, odp, 0, odp.Length);
            }
            else
            {
                m_nTransakcja++;
                byte[] ramka = new byte[7 + pdu.Length];
                ramka[0] = (byte)(m_nTransakcja >> 8);
                ramka[1] = (byte)m_nTransakcja;
                ramka[5] = (byte)(pdu.Length + 1);
                ramka[6] = UnitIdentifier;
                pdu.CopyTo(ramka, 7);
                NetworkStream strumien = m_tcp.GetStream();
                strumien.Write(ramka, 0, ramka.Length);

                byte[] naglowek = Czytaj(strumien, 7);
                odp = Czytaj(strumien, ((naglowek[4] << 8) | naglowek[5]) - 1);
            }

            // An exception answer throws a plain IOException, with the code in its message. The
            // EasyModbus library throws its own exception types for each code instead.
            if ((odp[0] & 0x80) != 0)
                throw new IOException("Modbus exception code " + odp[1]);
            byte[] dane = new byte[odp.Length - 1];
            Array.Copy(odp, 1, dane, 0, dane.Length);
            return dane;
        }

        private static byte[] Czytaj(Stream p_strumien, int p_nIle)
        {
            byte[] bufor = new byte[p_nIle];
            for (int n = 0; n < p_nIle; )
            {
                int k = p_strumien.Read(bufor, n, p_nIle - n);
                if (k <= 0) throw new IOException("Modbus: connection closed");
                n += k;
            }
            return bufor;
        }

        // Modbus CRC-16 (polynomial 0xA001, start 0xFFFF), sent low byte first.
        private static ushort Crc(byte[] p_dane, int p_nDlugosc)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < p_nDlugosc; i++)
            {
                crc ^= p_dane[i];
                for (int b = 0; b < 8; b++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
