/*
 * Turns a serial reader frame into text, but only when it has at least five bytes and ends with CR
 * LF. Every other byte is mapped straight to the char with the same code. For example, "1234\r\n"
 * gives "1234". Any frame that fails these checks gives an empty string.
 */
using System;

namespace DrukarkaFiskalna
{
    public class CzytnikUSBCOMMikrokontrolaTRDDESKUSBCOM : CzytnikRSAbstrakcyjny
    {
        public override string OdczytajCzytnik()
        {

            byte[] odebraneDane = OdbierzRS();

            string wynik = string.Empty;

            if (odebraneDane != null && odebraneDane.Length >= 5)
            {
                // A frame without the 13, 10 ending is dropped whole, even if it is long enough.
                if (odebraneDane[odebraneDane.Length - 2] == 13 && odebraneDane[odebraneDane.Length - 1] == 10)
                {
                    //linijka poniżej stworzona w celu wyeliminowania <cr><lf> z końca danych
                    for (int i = 0; i < odebraneDane.Length - 2; i++) 
                    {
                        // Convert.ToChar(byte) uses the byte value as the char code, so this is a
                        // one-byte-per-char decode and not UTF-8.
                        string rozszyfrowanyBajt = Convert.ToString(Convert.ToChar(odebraneDane[i]));
                        wynik += rozszyfrowanyBajt;
                        
                    }        
                }
            }
            return wynik;
        }

        public override string NazwaCzytnika()
        {
            return "RFIDMikrokontrolaTRD-DESKUSBCOMUNIQUE";
        }
    }
}
