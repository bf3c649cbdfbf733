/*
 * Produces and checks licence keys bound to a fiscal printer number. Generuj packs an expiry day
 * count, an upgrade day count and a checksum of the printer number into 15 digits, shifts each
 * byte, appends a two-digit mod-17 checksum and groups the result with dashes. OdczytLicencji
 * reverses these steps and returns true only when every field parses and both checksums match.
 * Both methods rely on SumaKontrolnaDrukarki normalising the printer number identically.
 * OdczytLicencji also records the last key and printer number it received in the static fields,
 * which are shared process-wide.
 */
using System;
using System.Text;

namespace Licencja
{
    public static class Lite
    {
        /// <summary>
        /// Numer licencji
        /// </summary>
        public static String NumerLicencji = String.Empty;
        /// <summary>
        /// Numer fiskalny drukarki lub styroun
        /// </summary>
        public static String NumerDF = String.Empty;
        /// <summary>
        /// Sumę kontrolna dla stringa Drukarka/Styroung (KODY)
        /// </summary>
        /// <param name="KODY"></param>
        /// <returns></returns>
        private static Int32 SumaKontrolnaDrukarki(String KODY)
        {
            // Spaces are removed and letters uppercased, so "ab 1" and "AB1" give the same sum;
            // the text is then left-padded with '0' to 15 characters and cut to 15 if longer.
            KODY = KODY.Replace(" ", "").Trim().ToUpper();
            KODY = KODY.PadLeft(15, '0');
            if (KODY.Length > 15) KODY = KODY.Substring(0, 15);
            byte[] btDRUKARKA = System.Text.Encoding.UTF8.GetBytes(KODY);
            Int32 k = 0;
            for (int i = 0; i < btDRUKARKA.Length; i++)
            {
                // Each byte is added together with its index: for "AB", padded to thirteen '0's
                // followed by "AB", the sum is 13×48 + 65 + 66 + (0+…+14 = 105) = 860.
                k += btDRUKARKA[i] + i;
            }
            return k;

        }
        /// <summary>
        /// Generuje licencję dla drukarki/styrouna poprzez sumę kontrolną
        /// </summary>
        /// <param name="KODY">Numer fiskalny styrouna/drukarki</param>
        /// <param name="WaznaDo">Datę ważności licencji</param>
        /// <param name="UpgradeDo">Data shutdown-a</param>
        /// <returns></returns>
        public static String Generuj(String KODY, DateTime WaznaDo, DateTime UpgradeDo)
        {
            // Dates become whole days since a fixed base date, and OdczytLicencji uses the same
            // base, so changing it in only one method breaks every key.
            Int32 iDataWaznosciLicencji = (Int32)WaznaDo.Subtract(new DateTime(2016, 01, 01)).TotalDays;
            Int32 iDataUpgrade = (Int32)UpgradeDo.Subtract(new DateTime(2016, 01, 01)).TotalDays;
            Int32 iSuma = SumaKontrolnaDrukarki(KODY);
            String strLICENCJA;
            // Three five-digit zero-padded fields hold expiry days, upgrade days and the printer
            // checksum; for example, 400 days gives "00400".
            strLICENCJA = iDataWaznosciLicencji.ToString("f0").PadLeft(5, '0') +
                         iDataUpgrade.ToString("f0").PadLeft(5, '0') +
                         iSuma.ToString("f0").PadLeft(5, '0');

            byte[] btLICENCJA = System.Text.Encoding.UTF8.GetBytes(strLICENCJA);
            //Cast+Przesunięcie
            Int32 iSumaKontrolna = 0;
            for (int i = 0; i < btLICENCJA.Length; i++)
            {
                // Each byte is raised by 17 plus its position mod 12, so '0' (48) at position 0 or
                // 12 becomes 'A' (65), and at position 1 it becomes 'B'.
                btLICENCJA[i] = (byte)((Int16)btLICENCJA[i] + 17 + (i % 12));
                iSumaKontrolna += btLICENCJA[i];
            }
            // The checksum is summed over the shifted bytes, reduced to 0–16 and padded to two
            // digits, giving 17 characters before the dashes are added.
            iSumaKontrolna = iSumaKontrolna % 17;
            strLICENCJA = System.Text.Encoding.UTF8.GetString(btLICENCJA) + iSumaKontrolna.ToString("f0").PadLeft(2, '0');
            // Dashes are inserted after characters 4, 8 and 12, giving the form
            // XXXX-XXXX-XXXX-XXXXX.
            return strLICENCJA.Substring(0, 4) + "-" + strLICENCJA.Substring(4, 4) + "-" + strLICENCJA.Substring(8, 4) + "-" + strLICENCJA.Substring(12);

        }
        /// <summary>
        /// Odczyt licencji - do liczby parametr ref Faktyczna data ważności licencji - ref Upgrade data gwarancji
        /// </summary>
        /// <param name="Licencja">Numer licencji jaki ma być zweryfikowany</param>
        /// <param name="Drukarka">Numer drukarki</param>
        /// <param name="WaznaDo">Faktyczna data ważności licencji</param>
        /// <param name="UpgradeDo">Data gwarancji terminu upgrade</param>
        /// <returns></returns>
        public static bool OdczytLicencji(String Licencja, String Drukarka,  ref DateTime WaznaDo, ref DateTime UpgradeDo)
        {
            NumerLicencji = Licencja;
            NumerDF = Drukarka;
            Int32 iDrukarka = SumaKontrolnaDrukarki(Drukarka);
            // Both outputs start 1000 days in the past, so any early false return leaves them
            // already expired.
            WaznaDo = DateTime.Today.AddDays(-1000);
            UpgradeDo = DateTime.Today.AddDays(-1000);
            Licencja = Licencja.Replace("-", "");
            if (Licencja.Length < 15)
            {
                return false;
            }
            Int32 suma = 0;
            // Everything after the 15th character must parse as the checksum, so a key of exactly
            // 15 characters has an empty tail and fails.
            if (!Int32.TryParse(Licencja.Substring(15), out suma))
            {
                return false;
            }
            byte[] btLICENCJA = System.Text.Encoding.UTF8.GetBytes(Licencja.Substring(0, 15));
            int iSumaKontrolna = 0;
            for (int i = 0; i < btLICENCJA.Length; i++)
            {
                // Summing before unshifting mirrors Generuj, which summed the shifted bytes.
                iSumaKontrolna += btLICENCJA[i];
                btLICENCJA[i] = (byte)(btLICENCJA[i] - 17 - (i % 12));
            }
            iSumaKontrolna = iSumaKontrolna % 17;
            if (iSumaKontrolna != suma)
            {
                return false;
            }
            Licencja = System.Text.Encoding.UTF8.GetString(btLICENCJA);
            Int32 iWaznaDo;

            if (!Int32.TryParse(Licencja.Substring(0, 5), out iWaznaDo) )
            {
                return false;
            }
            WaznaDo = new DateTime(2016, 01, 01).AddDays(iWaznaDo);
            Int32 iUpgradeDo;
            if (!Int32.TryParse(Licencja.Substring(5, 5), out iUpgradeDo))
            {
                return false;
            }
            UpgradeDo = new DateTime(2016, 01, 01).AddDays(iUpgradeDo);

            Int32 iNumerDrukarki;
            if (!Int32.TryParse(Licencja.Substring(10, 5), out iNumerDrukarki) )
            {
                return false;
            }
            // Because both sides go through SumaKontrolnaDrukarki, a key also matches any printer
            // number that differs only in spaces or letter case.
            if (iNumerDrukarki != iDrukarka)
            {
                return false;
            }

            return true;
        }

    }
}
