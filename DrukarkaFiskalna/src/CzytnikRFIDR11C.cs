/*
 * Reads a card number from an RFID reader on a serial port. Each poll takes one raw frame from the
 * base class's OdbierzRS and checks its length and end bytes. It takes the ASCII digits inside the
 * frame and, when they parse as a decimal number, returns that number as at least eight hex
 * digits. When no valid frame arrives it returns an empty string.
 */
using System;
using System.IO.Ports;
using Narzedzia;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Obsluga czytnika
    /// </summary>
    public class CzytnikRFIDR11C : CzytnikRSAbstrakcyjny
    {
        /// <summary>
        /// Funkcja zamiany numeru RFID
        /// </summary>
        /// <param name="Weszlo"></param>
        /// <returns></returns>
        private string OdczytajBajt(Byte[] Weszlo)
        {
            // Decodes the bytes as UTF-8 text and parses that text as hexadecimal, e.g. "1F" gives
            // 31 and then "031". The result is left-padded with zeros to at least three
            // characters.
            string Zostaje = System.Text.Encoding.UTF8.GetString(Weszlo);
            return Int32.Parse(Zostaje, System.Globalization.NumberStyles.HexNumber).ToString().Trim().PadLeft(3, '0');
        }

        /// <summary>
        /// Obsluga czytnika
        /// </summary>
        /// <returns></returns>
        public override string OdczytajCzytnik()
        {
            // The initial empty array is replaced at once; OdbierzRS returns an empty array rather
            // than null on its own failure paths.
            Byte[] tabodbieranedane = new Byte[0];
            tabodbieranedane = OdbierzRS();

            string zwrotpetla = string.Empty;
            if (tabodbieranedane != null)
            {
                // zwrot petli glownej 
                if (tabodbieranedane.Length == 14 && tabodbieranedane[0] == 0x02 && tabodbieranedane[tabodbieranedane.Length - 1] == 0x03)
                {
                    //ewentualna petla - zakladamy ze sa same cofry
                    for (int i = 1; i < tabodbieranedane.Length - 3; i++)
                        zwrotpetla += (char)tabodbieranedane[i];


                    // For a 14-byte frame the loop collects bytes 1 to 10, i.e. ten characters.
                    // For example "0012345678" parses to 12345678 and is returned as "00BC614E".
                    // When the parse fails, the ten raw characters are returned unchanged.
                    long pomoc = 0;
                    if (Int64.TryParse(zwrotpetla, out pomoc))
                    {
                        zwrotpetla = pomoc.ToString("X8").Trim();
                    }
                }
            }

            return zwrotpetla;
        }

        /// <summary>
        /// Inizjalizacja czytnika
        /// </summary>
        /// <param name="NrPortuRS"></param>
        public override bool UstawPortRS(string OpisPortu)
        {
            // Only delegates to the base set-up; the reader needs nothing beyond the port
            // description.
            if (!base.UstawPortRS(OpisPortu))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Obsluga czytnika
        /// </summary>
        /// <returns></returns>
        public override string NazwaCzytnika()
        {
            return "RFID R11C-232-8H10D";
        }
    }
}
