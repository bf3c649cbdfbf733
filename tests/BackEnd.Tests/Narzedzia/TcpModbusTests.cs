/*
 * Checks the text link TCPPolaczenie and the Modbus client ModbusCzytanie against in-process
 * devices run by UrzadzenieTestowe, each given a handler that works on the accepted NetworkStream.
 * The text device echoes one message with a prefix. The Modbus device answers each frame by fixed
 * rules, so the expected values can be computed, and it records writes in a dictionary that the
 * test reads under a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    public class TcpModbusTests
    {
        // A text device: what is written reaches it, its answer is read back; Rozlacz closes the link.
        [Fact]
        public void TCPPolaczenieZapisujeICzytaOdpowiedz()
        {
            using (UrzadzenieTestowe urzadzenie = new UrzadzenieTestowe(s =>
            {
                byte[] bufor = new byte[256];
                // One Read is taken as the whole message, since the short text fits the 256-byte
                // buffer.
                int n = s.Read(bufor, 0, bufor.Length);
                byte[] odpowiedz = Encoding.UTF8.GetBytes("ODP:" + Encoding.UTF8.GetString(bufor, 0, n));
                s.Write(odpowiedz, 0, odpowiedz.Length);
                // Waits on the link again instead of returning, so the client's second Czytaj
                // meets a quiet connection and times out with an empty string.
                s.Read(bufor, 0, bufor.Length);
            }))
            {
                TCPPolaczenie tcp = new TCPPolaczenie("127.0.0.1", urzadzenie.Port);

                Assert.True(tcp.Zapisz("STATUS żółw"));
                Assert.Equal("ODP:STATUS żółw", tcp.Czytaj(3000));
                Assert.Equal("", tcp.Czytaj(200));
                tcp.Rozlacz();
            }
        }

        // A port nobody listens on: the constructor reports the failure as the code's own exception.
        [Fact]
        public void TCPPolaczenieBezSerweraZglaszaBlad()
        {
            int iPort;
            // The device is disposed at once; its port is kept only as one that nothing listens on
            // any more.
            using (UrzadzenieTestowe urzadzenie = new UrzadzenieTestowe(s => { })) iPort = urzadzenie.Port;

            // Assert.Throws demands exactly System.Exception, not a subtype.
            Exception ex = Assert.Throws<Exception>(() => new TCPPolaczenie("127.0.0.1", iPort));
            Assert.StartsWith("Nie udało się nawiązać połączenia z serwerem", ex.Message);
        }

        /// <summary>A Modbus TCP device: input registers 100+address, discrete input = odd address, written registers kept.</summary>
        private static void UrzadzenieModbus(NetworkStream s, Dictionary<int, int> p_zapisane)
        {
            // Serves requests until Czytaj throws because the client closed the stream.
            while (true)
            {
                // The 7-byte MBAP header holds the transaction id, protocol id, length and unit
                // id. The big-endian length in bytes 4–5 counts the unit id plus the PDU, hence
                // the minus one.
                byte[] naglowek = Czytaj(s, 7);
                byte[] pdu = Czytaj(s, ((naglowek[4] << 8) | naglowek[5]) - 1);
                // Every request handled here carries a big-endian address in PDU bytes 1–2 and, in
                // bytes 3–4, a count or, for function 6, the value.
                int iAdres = (pdu[1] << 8) | pdu[2], iPole = (pdu[3] << 8) | pdu[4];
                List<byte> odp = new List<byte> { pdu[0] };
                // Function 4 reads input registers: a byte count of 2 per register, then each
                // register big-endian with a high byte of 0. Address 3 with count 3 gives 103, 104
                // and 105.
                if (pdu[0] == 4)
                {
                    odp.Add((byte)(2 * iPole));
                    for (int i = 0; i < iPole; i++) { odp.Add(0); odp.Add((byte)(100 + iAdres + i)); }
                }
                else if (pdu[0] == 2)
                {
                    // Function 2 reads discrete inputs, with bits packed least significant first
                    // into (count + 7) / 8 bytes. Address 0 with count 10 gives 0xAA and 0x02, so
                    // every odd address is set.
                    byte[] bity = new byte[(iPole + 7) / 8];
                    for (int i = 0; i < iPole; i++) if ((iAdres + i) % 2 == 1) bity[i / 8] |= (byte)(1 << (i % 8));
                    odp.Add((byte)bity.Length); odp.AddRange(bity);
                }
                else if (pdu[0] == 6 && iAdres < 10)
                {
                    lock (p_zapisane) p_zapisane[iAdres] = iPole;
                    odp.AddRange(new[] { pdu[1], pdu[2], pdu[3], pdu[4] });
                }
                else
                {
                    // Anything else, including writes at address 10 or above, gets an exception
                    // reply: the function code with its high bit set, then exception code 2.
                    odp = new List<byte> { (byte)(pdu[0] | 0x80), 2 };
                }
                byte[] ramka = new byte[7 + odp.Count];
                // The transaction and protocol ids are echoed. Byte 4, the high length byte, stays
                // zero, which holds while replies stay under 255 bytes.
                Array.Copy(naglowek, ramka, 4);
                ramka[5] = (byte)(odp.Count + 1);
                ramka[6] = naglowek[6];
                odp.CopyTo(ramka, 7);
                s.Write(ramka, 0, ramka.Length);
            }
        }

        private static byte[] Czytaj(Stream s, int n)
        {
            byte[] b = new byte[n];
            // Loops because Read may return fewer bytes than asked. A return of 0 means the peer
            // closed, and that is reported as IOException.
            for (int k = 0, r; k < n; k += r) if ((r = s.Read(b, k, n - k)) <= 0) throw new IOException("koniec");
            return b;
        }

        // Over Modbus TCP: input registers and discrete inputs are read, a register is written; the device's
        // refusal and a missing connection come back as OpisBledu with an empty result.
        [Fact]
        public void ModbusCzytanieOdczytujeIZapisujeRejestry()
        {
            Dictionary<int, int> zapisane = new Dictionary<int, int>();
            using (UrzadzenieTestowe urzadzenie = new UrzadzenieTestowe(s => UrzadzenieModbus(s, zapisane)))
            {
                ModbusCzytanie modbus = new ModbusCzytanie();
                // Before Polacz, a read yields an empty array and sets the error text rather than
                // throwing.
                Assert.Empty(modbus.OdcytajRejestryWejsciowe(0, 1));
                Assert.Equal("Brak połączenia", modbus.OpisBledu);

                Assert.True(modbus.Polacz(1, "127.0.0.1", urzadzenie.Port, 1, 9600, 3, 1));
                Assert.Equal(new[] { 103, 104, 105 }, modbus.OdcytajRejestryWejsciowe(3, 3));
                Assert.Equal(new[] { false, true, false, true, false, true, false, true, false, true }, modbus.OdcytajRejestryDyskretne(0, 10));
                Assert.True(modbus.ZapiszRejestr(5, 1234));
                // The dictionary is filled on the device's thread, hence the lock.
                lock (zapisane) Assert.Equal(1234, zapisane[5]);

                // The device refuses address 50, and its exception code 2 reaches OpisBledu.
                Assert.False(modbus.ZapiszRejestr(50, 1));
                Assert.Contains("2", modbus.OpisBledu);
                Assert.True(modbus.Rozlacz());
            }
        }
    }
}
