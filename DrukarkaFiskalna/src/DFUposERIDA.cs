/*
 * Sets up serial communication: it creates the port if there is none, stores the exempt VAT slot
 * number, fills in default settings, applies them and then reads the printer's information.
 */
using System;
using Narzedzia;
using System.IO.Ports;

namespace DrukarkaFiskalna
{
    public class DFUposERIDA : DFCYGNUS
    {
        public override String NazwaDrukarki() { return "UPOS ERIDA"; }

        public override void UstawKomunikacje(String Parametry, Byte pNumerZwolnionejStawkiVAT)
        {
            //wer 1.09

            if(PortRS == null) PortRS = new SerialPort();
            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;

            if (Parametry.Length == 0)
                Parametry = "COM1,115000,N,2";
            else
            {
                String[] tab = Parametry.Trim().Split(new char[]{','});
                // A port-only string such as "COM3" gets the default speed and framing appended.
                if(tab.Length < 2)
                    Parametry += ",115000,N,2";
            }
      
            UstawPortRS(Parametry);

            OdczytajInformacje(); 
        }
    }
}
