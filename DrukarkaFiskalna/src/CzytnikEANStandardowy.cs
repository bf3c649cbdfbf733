/*
 * Reads raw bytes from the serial port through the inherited OdbierzRS and keeps only the ASCII
 * digits as the scanned code.
 */
namespace DrukarkaFiskalna
{
    public class CzytnikEANStandardowy : CzytnikRSAbstrakcyjny
    {
        public override string OdczytajCzytnik()
        {
            byte[] odczyt = this.OdbierzRS();
            string wart = string.Empty;
            if (odczyt != null)
            {
                for(int i=0;i<odczyt.Length;i++)
                {
                    // 48 to 57 is ASCII '0' to '9', so bytes for "59\r\n" yield "59".
                    if (odczyt[i] > 47 && odczyt[i] < 58)
                    {

                        wart += (char)odczyt[i];
                    }
                }

            }
            return wart;
        }

        public override string NazwaCzytnika()
        {
            return "Standardowy EAN ";
        }
    }
}
