/*
 * Takes one frame already waiting on the serial line, without sending a command. Only a reply of
 * exactly 13 bytes is accepted, and the decimal values of bytes 5 to 10 are joined into the
 * result; any other reply gives an empty string.
 */
using Narzedzia;
using System.IO.Ports;

namespace DrukarkaFiskalna
{
    public class CzytnikRSAsp : CzytnikRSAbstrakcyjny
    {
        public override string NazwaCzytnika() { return "Asp"; }

        public CzytnikRSAsp() : base() 
        {
        }

        public override string OdczytajCzytnik()
        {
            byte[] napis = OdbierzRS();

            string PESEL = string.Empty;

            if ((napis != null) && (napis.Length == 13))
            {
                for (int numer = 5; numer < 11; numer++)
                {
                    byte znak = napis[numer];

                    // In the first position, a byte below 9 becomes 0. Every byte is written as
                    // its full decimal value, so 12 adds "12".
                    if ((numer == 5) && (znak < (byte)9))
                        znak = (byte)0;

                    PESEL += znak.ToString();
                }
            }

            return PESEL;
        }

    }
}
