/*
 * Card-reader driver that ignores the port description. UstawPortRS takes the first RUD_3 device
 * reported by ObiektCzytnika and keeps its first field. OdczytajCzytnik then connects, reads one
 * code and disconnects on every call.
 */
using System.Collections.Generic;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Czytnik Roger RUD-3 przez RogerRud3.dll: pierwszy znaleziony czytnik typu RUD_3, łączony
    /// przy każdym odczycie; numer karty bez zer wiodących.
    /// </summary>
    public class CzytnikUSBRogerRUD3 : CzytnikRSAbstrakcyjny
    {
        RUD2Reader ObiektCzytnika = new RUD2Reader();
        private string NumerSeryjnyCzytnika = "";

        public override bool UstawPortRS(string OpisPortu)
        {
            // With no device found the method returns false and keeps any number found earlier.
            List<string[]> Lista = ObiektCzytnika.getDevices(rud.RUD_3);
            if (Lista.Count == 0)
            {
                return false;
            }
            NumerSeryjnyCzytnika = Lista[0][0];
            return true;
        }

        /// <summary>
        /// Reports that this reader uses no serial port.
        /// </summary>
        public override bool _CzyUzywamyPortuRS
        {
            get { return false; }
        }

        public override string OdczytajCzytnik()
        {
            // The device is looked up lazily on the first read. Any failure returns an empty code.
            if (NumerSeryjnyCzytnika.Length == 0 && !UstawPortRS(""))
            {
                return "";
            }
            if (!ObiektCzytnika.connect(NumerSeryjnyCzytnika))
            {
                return "";
            }
            string Kod = ObiektCzytnika.readProxy().Trim();
            ObiektCzytnika.disconnect();
            // Leading zeros are dropped, so 000123 gives 123 and an all-zero code gives an empty
            // string.
            return Kod.TrimStart('0');
        }

        public override string NazwaCzytnika()
        {
            return "Roger RUD-3";
        }
    }
}
