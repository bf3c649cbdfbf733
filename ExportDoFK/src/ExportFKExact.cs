/*
 * Turns the prepared export rows in DaneStandardFK into a semicolon-separated text file for the
 * Exact program. PobierzDane keeps two slices of the period string and hands the query to the
 * inherited PobierzWynikiStandard, so it must run before ZapiszWyniki, which reads the rows that
 * call loaded. Rows sharing a UnikalnyIdentyfikator form one document: the first row of a run
 * writes a header line starting with 0, and every row writes a detail line starting with 1. Text
 * fields pass through PodwojCudzyslowy before they are placed between double quotes.
 */
using System;
using System.Text;

namespace ExportDoFK
{
    /// <summary>
    /// Klasa obsługi eksportu do FK
    /// Wersja do programu Exact
    /// </summary>
    public class ExportFKExact : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Hold 16-character slices of the period string, taken in PobierzDane.
        /// </summary>
        private String strDataOd;
        private String strDataDo;

        #region Metody interfejsu

        /// <summary>
        /// Pobiera dane z bazy SQL
        /// </summary>
        /// <param name="Magazyny">Lista magazynow po separatorze</param>
        /// <param name="Kasy">Lista kas po separatorze</param>
        /// <param name="Dokumenty">Lista dokumentow po separatorze</param>
        /// <param name="Daty">Okres sprzedaży</param>
        /// <param name="CzyWszystkie">Czy pobierac wszystkie, czy ostatnie okreslone</param>
        /// <param name="DodatkowyParametr">Dodatkowy parametr</param>
        /// <returns>Czy poprawnie pobrano dane</returns>
        public override bool PobierzDane(String Magazyny, String Kasy, String Dokumenty, String Daty, Boolean CzyWszystkie, string DodatkowyParametr)
        {
            // Daty must be at least 36 characters long, or Substring throws
            // ArgumentOutOfRangeException before any data is fetched.
            strDataOd = Daty.Substring(1, 16);
            strDataDo = Daty.Substring(20, 16);

            return PobierzWynikiStandard(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }

        /// <summary>
        /// Metoda zapisuje dane w formacie csv
        /// </summary>
        /// <param name="Sciezka">Sciezka</param>
        /// <returns>Wynik zapisu</returns>
        public override Boolean ZapiszWyniki(String Sciezka)
        {
            // Because this returns before the writer is created, an empty result leaves any
            // existing file at Sciezka untouched.
            if (DaneStandardFK.spFKPrzygotujDane.Rows.Count == 0) return false;

            System.IO.StreamWriter SR;
            try
            {
                // With append set to false an existing file is overwritten; if the file cannot be
                // opened, the error is shown to the user and false is returned.
                SR = new System.IO.StreamWriter(Sciezka, false, Encoding.Default);
            }
            catch (Exception Blad) { Kontrolki.MBox.PokazKomunikatBledu(Blad.Message); return false; }
            String strTekst = String.Empty;
            String typ = String.Empty;
            Int64 Lp = 0;
            foreach (ExportDoFK.DSExportFK.spFKPrzygotujDaneRow WierszDok in DaneStandardFK.spFKPrzygotujDane.Rows)
            {
                // Lp holds the previous row's identifier, so a header is written only when the
                // identifier changes; rows of one document must be adjacent, and a first row whose
                // identifier is 0 gets no header.
                if (WierszDok.UnikalnyIdentyfikator != Lp)
                {
                    Lp = WierszDok.UnikalnyIdentyfikator;
                    // typ is set only here, so the detail lines of a document reuse the letter
                    // chosen for its header; DOTID 2 and 6 both give V, and any unlisted value
                    // gives M.
                    switch (WierszDok.DOTID)
                    {
                        case 2:
                        case 6:
                            typ = "V";
                            break;
                        case 3:
                            typ = "K";
                            break;
                        case 4:
                            typ = "B";
                            break;
                        case 5:
                            typ = "I";
                            break;
                        default:
                            typ = "M";
                            break;
                    }

                    String TerminPlatnosci = String.Empty;
                    // The test compares the text that ToShortDateString produces under the current
                    // culture; on a match the document date becomes the due date, which then fills
                    // two header fields.
                    if (WierszDok.TerminPlatnosci.ToShortDateString() == "2000-01-01")
                        TerminPlatnosci = WierszDok.DataDokumentu.ToShortDateString();
                    else
                        TerminPlatnosci = WierszDok.TerminPlatnosci.ToShortDateString();

                    strTekst = "0;\"" + typ + "\";\"" + WierszDok.KategoriaGlowna +
                        "\";\"" + WierszDok.DataDokumentu.Month.ToString() +
                        "\";\"" + WierszDok.DataDokumentu.Year.ToString() + "\";\"" + PodwojCudzyslowy(WierszDok.PelnyNrDokumentu) + "\";\"" +
                        PodwojCudzyslowy(WierszDok.Opis) + "\";\"" + WierszDok.DataDokumentu.ToShortDateString() + "\";\"\";\"kod dłużnika\";\"\";\"\";\"\";\"\";\"PLN\";\"\";\"B\";\"0\";\"";
                    strTekst += TerminPlatnosci + "\";\"" + TerminPlatnosci + "\";\"\";\"\";\"\";\"";
                    strTekst += "nr zewnętrzny\";\"B\";\"\";\"\";\"\";\"\";\"\";\"\";\"N\"";

                    SR.WriteLine(strTekst);
                }
                // Kwota with the n2 format follows the current culture, with group separators and
                // two decimals, for example 1234.5 becomes 1,234.50 under en-US.
                strTekst = "1;\"" + typ + "\";\"" + WierszDok.KategoriaGlowna +
                    "\";\"" + WierszDok.DataDokumentu.Month.ToString() +
                    "\";\"" + WierszDok.DataDokumentu.Year.ToString() + "\";\"\";\"" +
                    PodwojCudzyslowy(WierszDok.Opis) + "\";\"" + WierszDok.DataDokumentu.ToShortDateString() +
                    "\";\"" + WierszDok.Konto + "\";\"kod dłużnika\";\"\";\"" +
                    PodwojCudzyslowy(WierszDok.PelnyNrDokumentu) + "\";\"" + WierszDok.Kwota.ToString("n2") + "\";\"\";\"PLN\";\"1\";\"\";\"\";\"";

                strTekst += "\";\"\";\"kodvat\";\"kwotavat\";\"\";\"";
                strTekst += "\";\"\";\"\";\"stanowisko kossztowe\";\"nośnik kosztów\";\"\";\"\";\"\";\"K\"";
                SR.WriteLine(strTekst);
            }
            // Close flushes the buffered lines to the file.
            SR.Close();
            return true;
        }
        #endregion

        /// <summary>
        /// Doubles each double quote so the value can sit inside a quoted field, for example ab"c
        /// becomes ab""c; null is returned as is and concatenates as an empty field.
        /// </summary>
        private static String PodwojCudzyslowy(String Tekst)
        {
            return Tekst == null ? Tekst : Tekst.Replace("\"", "\"\"");
        }
    }
}
