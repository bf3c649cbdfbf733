/*
 * Turns a scanned code that arrives over the serial port as ASCII hex digit pairs into a string of
 * three-digit decimal groups. OdczytajCzytnik takes one buffer from OdbierzRS, drops an optional
 * STX/ETX envelope, requires a trailing CR LF, and passes the digits two at a time to
 * OdczytajBajt; a single pair that does not parse discards the whole result and an empty string is
 * returned.
 */
using System;
using System.Text;
using System.Threading;
using System.Globalization;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// https://net-tronix.com/pl/produkty/products/rejestracja-zeskanowanego-kodu-kreskowego/product-details/
    /// http://www.versusisc.pl/images/pobierz/PAC-MUG_-_instrukcja_obslugi_-_PL.pdf
    /// </summary>
    public class CzytnikNetronixPACMUG : CzytnikRSAbstrakcyjny
    {
        /// <summary>
        /// Parses two ASCII characters as one hex number and returns it in decimal, padded to three
        /// digits: bytes 0x33 0x36 give "36", value 54, result "054". Returns null when the pair is
        /// not hex.
        /// </summary>
        private string OdczytajBajt(byte[] Weszlo)
        {
            string Napis = System.Text.Encoding.UTF8.GetString(Weszlo);
            int Wartosc;
            if (!int.TryParse(Napis, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Wartosc))
                return null;
            return Wartosc.ToString().Trim().PadLeft(3, '0');
        }
        /// <summary>
        /// Odczytuje kartę. Jeżeli w czasie Timeout odczytu nie odczyta karty, bedzie zwrócony pusty string.
        /// </summary>
        /// <returns></returns>
        public override string OdczytajCzytnik()
        {
            byte[] abyBufor1 = new byte[0];
            byte[] abyBuforTmp = new byte[2];

            abyBufor1 = OdbierzRS();

            string tmp = string.Empty;
            //rejestr zeskanowany jako 101036\r\n w formacie: <STX> <0x31><0x30><0x31> <0x30><0x33><0x36> <CR> <LF> 

            if (abyBufor1 != null && abyBufor1.Length >=10)
            { 
                //jesli zaczyna sie na STX-02 i konczy na ETX-03
                if (abyBufor1[0] == 0x02 && abyBufor1[abyBufor1.Length - 1] == 0x03)
                {
                    // Copies everything between the first and last byte, so the CR LF check below
                    // sees the same tail for framed and unframed input.
                    byte[] Tmp2 = new byte[abyBufor1.Length - 2];
                    for (int i = 1; i < abyBufor1.Length - 1; i++)
                    {
                        Tmp2[i - 1] = abyBufor1[i];
                    }
                    abyBufor1 = Tmp2;
                }

                // Without a trailing CR LF nothing is decoded and the empty tmp is returned. For
                // 101036 the pairs 10, 10 and 36 give 016016054.
                if (abyBufor1[abyBufor1.Length - 2] == 0x0D && abyBufor1[abyBufor1.Length - 1] == 0x0A)
                {
                    for (int i = 0; i < abyBufor1.Length - 2; i += 2)
                    {
                        abyBuforTmp[0] = abyBufor1[i + 0];
                        abyBuforTmp[1] = abyBufor1[i + 1];
                        // ASCII TO HEX zamiana
                        string Bajt = OdczytajBajt(abyBuforTmp);
                        if (Bajt == null)
                            return string.Empty;
                        tmp = tmp + Bajt.Trim();
                    }
                }
            }
            return tmp;
        }

        public override bool UstawPortRS(string OpisPortu)
        {
            if (!base.UstawPortRS(OpisPortu))
                return false;
            return true;
        }

        public override string NazwaCzytnika()
        {
            return "NETRONIX PAC-MUG";
        }

    }
}
