/*
 * Reads a card through a reader that presents itself as a serial port: OdczytajCzytnik sends the
 * single byte 0x11 with WyslijRS, waits 10 ms, reads the reply with OdbierzRS and turns it into
 * text.
 */
using System.IO.Ports;   // SerialPort
using System.Threading;  // Timer


using System.Net.Sockets;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Klasa obsługująca czytnik kart oloCARD - DCG COM - on daje symulację złącza RS232
    /// </summary>
    public class CzytnikOlo : CzytnikRSAbstrakcyjny
    {
        public override string NazwaCzytnika()
        {
            return "Czytnik Olo";
        }
        public CzytnikOlo() { }
        public override string OdczytajCzytnik()
        {
            byte[] Zapytanie;
            Zapytanie = new byte[1];
            Zapytanie[0] = 0x11;
            WyslijRS(Zapytanie);
            System.Threading.Thread.Sleep(10);
            Zapytanie = OdbierzRS();
            string StrWynik = string.Empty;
            // A missing reply, or one of 10 bytes or fewer, gives an empty string; longer replies
            // map each byte to a char and drop the last two, so 14 bytes give 12 characters.
            if (Zapytanie != null)
            {
                if (Zapytanie.Length > 10)
                {
                    for (int i = 0; i < Zapytanie.Length - 2; i++)
                    {
                        StrWynik += (char)(Zapytanie[i]);
                    }
                }
            }
            return StrWynik;
        }
    }
 }
