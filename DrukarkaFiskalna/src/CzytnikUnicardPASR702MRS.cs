/*
 * Reads one frame from a serial reader and returns the text between its start and end markers.
 * When that text parses as a whole number it is returned as that number; any other frame yields an
 * empty string.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace DrukarkaFiskalna
{
    public class CzytnikUnicardPASR702MRS : CzytnikRSAbstrakcyjny
    {
        public override string NazwaCzytnika()
        {
            return "Unicard PASR-702M-RS";
        }

        public override string OdczytajCzytnik()
        {
            byte[] Dane = OdbierzRS();
            string WynikCzytnika = string.Empty;
            if (Dane != null && Dane.Length > 4 )
            {
                // A frame must start with '*' and end with 0x0A then 0x0D, and be longer than 4
                // bytes; e.g. '*', "00123", 0x0A, 0x0D yields "00123", which parsing turns into
                // "123".
                if (Dane[0] == 0x2A && Dane[Dane.Length - 1] == 0x0D && Dane[Dane.Length - 2] == 0x0A)
                {
                    WynikCzytnika = System.Text.Encoding.ASCII.GetString(Dane, 1, Dane.Length - 3);
                    long TmpLong = 0L;
                    if(long.TryParse(WynikCzytnika, out TmpLong))
                    {
                        WynikCzytnika = TmpLong.ToString().Trim();
                    }
                }
            }
            return WynikCzytnika;
        }
    }
}
