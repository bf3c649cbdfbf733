/*
 * Reports whether a printer with the given name is installed, comparing trimmed names exactly and
 * case-sensitively against the system's installed printer list.
 */
using System;
using System.Drawing.Printing;


namespace Narzedzia
{
    public static class SprawdzenieDrukarki
    {
        public static Boolean Sprawdz(String NazwaDrukarki)
        {
            Boolean bZnaleziona = false;
            foreach (String sDrukarka in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                // A null name throws here whenever at least one printer is installed.
                if (NazwaDrukarki.Trim() == sDrukarka.Trim())
                {
                    bZnaleziona = true;
                    break;
                }
            }

            return bZnaleziona;
        }
    }
}
