/*
 * Writes the rows loaded by the inherited PobierzWynikiStandard into a pipe-separated text file
 * for Streamsoft, one line per row. PobierzDane only calls that method and must run before
 * ZapiszWyniki, which reads DaneStandardFK.spFKPrzygotujDane. Each line puts the account in the
 * first or second column depending on the posting side, then adds the amount, description, dates
 * and operator. Contractor fields are added only when a NIP is present, and the first row of each
 * new UnikalnyIdentyfikator is marked with an asterisk.
 */
using System;
using System.Text;
using Narzedzia;

namespace ExportDoFK
{
    /// <summary>
    /// Eksport do FK Streamsoft
    /// </summary>
    public class ExportFKStreamsoft : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Separator placed between every column of a line.
        /// </summary>
        private string SeparatorText = "|";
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
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            return PobierzWynikiStandard(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }

        /// <summary>
        /// Zapisuje dane w formacie csv
        /// </summary>
        /// <param name="Sciezka">Sciezka</param>
        /// <returns>Wynik zapisu</returns>
        public override bool ZapiszWyniki(string Sciezka)
        {
            System.IO.StreamWriter Zapis;
            try
            {
                // The file is overwritten, and there is no check for an empty result, so zero rows
                // produce an empty file and a return value of true.
                Zapis = new System.IO.StreamWriter(Sciezka, false, System.Text.Encoding.Default);
            }
            catch (Exception Blad) { Kontrolki.MBox.PokazKomunikatBledu(Blad.Message); return false; }

            Int64 Lp = 0;
            foreach (ExportDoFK.DSExportFK.spFKPrzygotujDaneRow WierszWyniku in DaneStandardFK.spFKPrzygotujDane.Rows)
            {
                try
                {
                    // For Konto 201 this writes 201| on the WN side and |201 otherwise, so the
                    // account always spans two columns.
                    if (WierszWyniku.CzyPoStronieWN)
                        Zapis.Write(WierszWyniku.Konto + this.SeparatorText);
                    else
                        Zapis.Write(this.SeparatorText + WierszWyniku.Konto);
                    Zapis.Write(this.SeparatorText + Narzedzia.SqlKonw.Dec(WierszWyniku.Kwota));

                    Zapis.Write(this.SeparatorText + WierszWyniku.DORNazwa + " " + WierszWyniku.PelnyNrDokumentu +
                                 this.SeparatorText + WierszWyniku.PelnyNrDokumentu);
                    Zapis.Write(this.SeparatorText + WierszWyniku.DataDokumentu.ToShortDateString() + this.SeparatorText);

                    // Only DOTID 5 and 6 fill the due date; for other rows the field stays empty
                    // but keeps its separators.
                    if (WierszWyniku.DOTID == 5 || WierszWyniku.DOTID == 6)
                        Zapis.Write(WierszWyniku.TerminPlatnosci.ToShortDateString());

                    Zapis.Write(this.SeparatorText + this.SeparatorText);
                    Zapis.Write(this.SeparatorText + WierszWyniku.OPRNazwisko);
                    // The eight contractor fields, including an empty one before KONKonto, are
                    // added only for rows with a NIP, so line length varies from row to row.
                    if (WierszWyniku.KONNIP.Length > 0)
                    {
                        Zapis.Write(this.SeparatorText + WierszWyniku.KONID.ToString());
                        Zapis.Write(this.SeparatorText + WierszWyniku.KONNazwa);
                        Zapis.Write(this.SeparatorText + WierszWyniku.KONKodPocztowy);
                        Zapis.Write(this.SeparatorText + WierszWyniku.KONMiasto);
                        Zapis.Write(this.SeparatorText + WierszWyniku.KONUlica);
                        Zapis.Write(this.SeparatorText + WierszWyniku.KONNIP);
                        Zapis.Write(this.SeparatorText);
                        Zapis.Write(this.SeparatorText + WierszWyniku.KONKonto);
                    }

                    // Lp is updated only after this comparison, so the asterisk marks the first
                    // row of each run of equal identifiers; a leading run with identifier 0 is not
                    // marked.
                    if (WierszWyniku.UnikalnyIdentyfikator != Lp)
                        Zapis.Write(this.SeparatorText + "*");

                    Zapis.WriteLine(String.Empty);

                    Lp = WierszWyniku.UnikalnyIdentyfikator;
                }
                catch (Exception Blad)
                {
                    // A failing row closes the writer and returns false, leaving the lines already
                    // written in the file.
                    Zapis.Close();
                    Kontrolki.MBox.PokazKomunikatBledu(Blad.Message);
                    return false;
                }
            }
            Zapis.Close();
            return true;
        }
    }
}
