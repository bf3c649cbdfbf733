/*
 * Reads a card code from the first RUD2 USB reader found, connecting by its serial number for each
 * read and disconnecting afterwards.
 */
using System;
using System.Collections.Generic;

namespace DrukarkaFiskalna
{
    public class CzytnikUSBROGERRUD2VER20 : CzytnikRSAbstrakcyjny
    {
        RUD2Reader ObiektCzytnika = new RUD2Reader();
        private string NumerSeryjnyCzytnika = "";
        /// <summary>
        /// The port description is ignored; the first column of the first row from FindAll is kept
        /// as the serial number, and false means no reader was found.
        /// </summary>
        public override bool UstawPortRS(string OpisPortu)
        {
            List<string[]> Lista = new List<string[]>();
            Lista = ObiektCzytnika.FindAll();
            if (Lista.Count == 0)
            {
                return false;
            }
            NumerSeryjnyCzytnika = Lista[0][0];
            return true;
        }

        public override string OdczytajCzytnik()
        {

            // Discovery runs on the first read if no serial number is stored yet.
            if (NumerSeryjnyCzytnika.Length == 0 &&
                !UstawPortRS(""))
            {
                return "";
            }
            if (!ObiektCzytnika.connect(NumerSeryjnyCzytnika))
            {
                return "";
            }
            string Kod = ObiektCzytnika.readProxy().Trim();
            ObiektCzytnika.disconnect();
            if (Kod.Length > 0)
            {
                // Leading zeros are stripped, so "000123" becomes "123" and "000" becomes an empty
                // string.
                while (Kod.Length > 0 && Kod[0] == '0')
                {
                    Kod = Kod.Substring(1);

                }
            }

            return Kod;
        }

        public override string NazwaCzytnika()
        {
            return "RogerRUD2 Ver. 2.0";
        }



    }
}
