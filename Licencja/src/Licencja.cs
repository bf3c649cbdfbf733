/*
 * Holds the fixed catalogue of licensable features and a per-machine dealer licence scheme.
 * Generuj fills one shared static dataset once and gives that same instance to every caller.
 * UtworzNumerLicencji builds a licence code from a machine number and an expiry date.
 * ZapiszLicencje and OdczytajLicencje store and load that code in a shared file. OdczytLicencji
 * checks a code and accepts it only if the machine number inside it matches the one
 * OdczytajLiczbeZKomputera recomputes.
 */
using System;
using System.Windows.Forms;
using Narzedzia;
using Microsoft.Win32;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Data.SqlClient;

namespace Licencja
{
    public static class FunkcjonalnosciLista
    {
        /// <summary>
        /// Lives for the whole process, and Generuj always returns this same instance, so row
        /// changes made by one caller are seen by later callers.
        /// </summary>
        private static DSFukcjonalnosci dSFukcjonalnosci = new DSFukcjonalnosci();
        public static DSFukcjonalnosci Generuj()
        {
            // Rows are added only while the table is empty, so repeated calls never duplicate the
            // catalogue; the first argument is the row's numeric identifier, starting at 2.
            if (dSFukcjonalnosci.Funkcjonalnosci.Rows.Count < 1)
            {
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(2, "Gospodarka magazynowa", false, true);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(3, "Sprzedaż", false, true);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(4, "Gastronomia zamknięta", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(5, "Fakturowanie", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(6, "CRM", false, true);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(7, "Transmisje ECR", false, true);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(8, "Planowanie imprez", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(9, "Raporty", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(10, "Kasa i bank", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(11, "Sieć lokali", false, true);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(12, "Zamówienia", false, true);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(13, "Analizy", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(14, "Sprzedaż POS", false, true);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(15, "System audiowizualny KDS", false, true);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(16, "Bonowniki", false, true);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(17, "Karty rabatowe", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(18, "Deliverka", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(19, "Eksport do systemu FK", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(20, "Remanent za pomocą wagi", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(21, "Transmisje Hotel", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(22, "Rezerwacje", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(23, "SPA", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(24, "Synchronizacja POS", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(25, "Android Menu", false, true);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(26, "Wykorzystanie 2 ekranu POS", false, true);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(27, "Zamówienia produkcji", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(28, "ZALTARENOnline", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(29, "Budżetowanie/planowanie", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(30, "Procesy produkcyjne", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(31, "Moduł importu", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(32, "Podgląd z kamer", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(33, "Transmisja z terminalami płatniczymi/Payback", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(34, "Zamki hotelowe", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(35, "Inne systemy online", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(36, "Zapytania ofertowe", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(37, "Promocje", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(38, "Moduł żywienia w hotelu", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(39, "POS Lite", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(40, "Kontrola strat żywności", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(41, "ZALTARENBooking", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(42, "CleanRoom - Housekeeping", false, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(43, "Raporty WWW", false, true);

                // From here the third argument is true; identifiers continue at 44, and the name
                // used for 38 appears again under 44.
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(44, "Moduł żywienia w hotelu", true, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(45, "Smart delivery track", true, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(46, "ZALTAREN APP", true, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(47, "Loyalty plant", true, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(48, "Panel manager", true, false);
                dSFukcjonalnosci.Funkcjonalnosci.AddFunkcjonalnosciRow(49, "Raport menadżerski hotelowy", true, false);
            }
            return dSFukcjonalnosci;
        }
    }

    public static class LicencjaMuchyDlaDealerow
    {
        /// <summary>
        /// Joins four HardwareInfo values with fixed separator text and adds up the UTF-8 bytes of
        /// the result. As a plain byte sum, it does not depend on character order. Its text form is
        /// what UtworzNumerLicencji takes as IDKomputera.
        /// </summary>
        public static Int64 OdczytajLiczbeZKomputera()
        {
            String NA_KOMPUTERZE = String.Empty;
NA_KOMPUTERZE = HardwareInfo.GetBIOSserNo()
    + "BYLEJAKO" + HardwareInfo.GetBoardProductId()
            + "WSTYDIZENADA" + HardwareInfo.GetBoardMaker()+"44"
            + HardwareInfo.GetProcessorId();
byte[] B = System.Text.Encoding.UTF8.GetBytes(NA_KOMPUTERZE);
            Int64 suma = 0;
            for (int t = 0; t < B.Length; t++)
            {
                suma += B[t];
            }
            
            return suma;
        }

        //Tu WaznaDoDnia jest typu 2016,1,1
        public static String UtworzNumerLicencji(String IDKomputera, DateTime WaznaDoDnia)
        {
            // Whole days from the fixed epoch date; an expiry 100 days after it gives 100, which
            // the next line pads to 00100.
            int DniOdStartu = (int)(WaznaDoDnia.Subtract(new DateTime(2016, 1, 1)).TotalDays);

            // Gives exactly 15 digits only when the day count has at most 5 digits and IDKomputera
            // at most 10 characters, the layout OdczytLicencji splits at positions 5 and 15.
            String sumaDwuPoziomowa = DniOdStartu.ToString("f0").PadLeft(5, '0') + IDKomputera.PadLeft(10,'0');

            byte[] D = System.Text.Encoding.UTF8.GetBytes(sumaDwuPoziomowa);
            int suma = 0;

            for (int t = 0; t < D.Length; t++)
            {
                // Shifts each byte by 17 plus its position modulo 12, turning a digit into a
                // letter A to L; for 00100 the first three become A (48+17), B (48+18) and D
                // (49+19). The checksum sums the shifted bytes.
                D[t] = (byte)((int)D[t]+17+t%12);
                suma += D[t];
            }

            // Leaves a checksum of 0 to 16, padded to two digits, so the full code is 17
            // characters before dashes.
            suma %= 17;

            sumaDwuPoziomowa =  System.Text.Encoding.UTF8.GetString(D) + suma.ToString("f0").PadLeft(2, '0');

            // Dashes go after the 4th, 8th and 12th characters, leaving a last group of 5;
            // OdczytLicencji removes them again.
            sumaDwuPoziomowa = sumaDwuPoziomowa.Substring(0, 4) + "-"
                + sumaDwuPoziomowa.Substring(4, 4) + "-"
                + sumaDwuPoziomowa.Substring(8, 4) + "-"
                + sumaDwuPoziomowa.Substring(12);

            return sumaDwuPoziomowa;

        }

        public static Boolean OdczytLicencji(String Licencja, ref DateTime WaznaDo)
        {


            try
            {
                // Set before any check so every rejected or failing code leaves WaznaDo far in the
                // past.
                WaznaDo = DateTime.Today.AddDays(-1000);
                Licencja = Licencja.Replace("-", "");


                int SumaControlna = 0;

                // Everything after the 15th character is the checksum; a non-numeric tail rejects
                // the code.
                if (!Int32.TryParse(Licencja.Substring(15), out SumaControlna))
                    return false;

                byte[] B = System.Text.Encoding.UTF8.GetBytes(Licencja.Substring(0, 15));

                int sumaKontrolna = 0;

                // Bytes are summed before the shift is undone, matching UtworzNumerLicencji, which
                // summed after shifting.
                for (int t = 0; t < B.Length; t++)
                {
                    sumaKontrolna += B[t];
                    B[t] = (byte)((int)B[t] -17- t%12);
                }

                sumaKontrolna %= 17;
                if (sumaKontrolna != SumaControlna)
                    return false;

                Licencja = System.Text.Encoding.UTF8.GetString(B);


              
                int Dni;
                // After decoding, the first 5 digits are the day count and the rest is the machine
                // number.
                if (!Int32.TryParse(Licencja.Substring(0, 5), out Dni))
                    return false;

                Int64 NaKomputerze = OdczytajLiczbeZKomputera();
                Int64 WLicencji = 0;
                if (!Int64.TryParse(Licencja.Substring(5), out WLicencji))
                    return false;
                // The code is accepted only on a machine whose recomputed number equals the
                // embedded one.
                if (NaKomputerze != WLicencji)
                    return false;
                // The expiry is returned but not compared with today here, so the caller must
                // decide whether the licence has lapsed.
                WaznaDo = new DateTime(2016, 1, 1).AddDays(Dni);
                return true;
            }
            catch (Exception E)
            {
                // Reached, for example, when the code is shorter than 15 characters and Substring
                // throws; the message shows Licencja as modified up to that point.
                MessageBox.Show("License reading error. License :"+Licencja+" Error :"+E.Message);

            }
            return false;
        }
        public static String NazwaPliku
        {
            get
            {
                // Rebuilt on each access under the machine-wide application data folder, so all
                // users share one licence file.
                String fp = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZALTAREN\\SyveriaLicencjaDilerska.txt");
                return fp;
            }
        }
        public static Boolean ZapiszLicencje(String KOD)
        {
            try
            {
                // FileMode.Create overwrites an existing file; any failure, including a missing
                // folder, which is not created here, returns false.
                StreamWriter SW = new StreamWriter(new FileStream(NazwaPliku, FileMode.Create));
                SW.Write(KOD);
                SW.Close();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public static Boolean OdczytajLicencje(ref String KOD)
        {
            // Cleared first so a failed read leaves an empty code; on success the whole file
            // content is returned, including any trailing line break.
            KOD = String.Empty;
            try
            {
                StreamReader SR = new StreamReader(NazwaPliku);
                KOD = SR.ReadToEnd();
                SR.Close();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

    }


}
