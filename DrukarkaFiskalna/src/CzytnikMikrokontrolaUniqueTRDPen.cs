/*
 * Reads raw bytes from the serial reader and returns the first five as an uppercase hex string,
 * two characters per byte. For example, bytes 0A FF 01 02 03 become "0AFF010203".
 */
namespace DrukarkaFiskalna
{
    public class CzytnikMikrokontrolaUniqueTRDPen : CzytnikRSAbstrakcyjny
    {
        public override string OdczytajCzytnik()
        {

            byte[] odebraneDane = OdbierzRS();

            string wynik = "";

            // If nothing arrived or fewer than five bytes arrived, an empty string is returned.
            // Bytes after the fifth are ignored.
            if (odebraneDane != null && odebraneDane.Length >= 5)
            {
                for (int i = 0; i < 5; i++)
                {
                    wynik += odebraneDane[i].ToString("X").PadLeft(2, '0');
                }    
            }
            
            return wynik;
        }

        public override string NazwaCzytnika()
        {
            return "RFID Mikrokontrola Unique TRD-PEN";
        }
    }
}
