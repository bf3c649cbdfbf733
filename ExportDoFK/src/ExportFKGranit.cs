/*
 * Exports the rows of DaneStandardFK.spFKPrzygotujDane as comma-separated text, one line per row.
 * PobierzDane forwards to PobierzWynikiStandard and does not use DodatkowyParametr. ZapiszWyniki
 * only reads the rows already present in the dataset. Each field is followed by SeparatorText, so
 * every line also ends with a comma before its line break.
 */
using System;
using System.IO;
using Kontrolki;
using Narzedzia;

namespace ExportDoFK
{
    public class ExportFKGranit : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// This separator is appended after every field, including the last one on each line. Field
        /// values are written as they are, without quotes.
        /// </summary>
        private string SeparatorText = ",";

        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty,
         string Daty, bool CzyWszystkie, String DodatkowyParametr)
        {
            return PobierzWynikiStandard(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }

        public override bool ZapiszWyniki(string Sciezka)
        {
            StreamWriter dokument;
            // The file is created even when there are no rows, in which case it is left empty.
            try
            {
                dokument = new StreamWriter(Sciezka);
            }
            catch (Exception ex)
            {
                MBox.PokazKomunikatBledu(ex.Message);
                return false;
            }

            // A line break is written after each row, so every document is on its own line in the
            // output stream.
            foreach (DSExportFK.spFKPrzygotujDaneRow wiersz in DaneStandardFK.spFKPrzygotujDane.Rows)
            {
                // An exception on any row closes the writer, shows the message and returns false,
                // so the rows already written remain in the file.
                try
                {
                    dokument.Write(wiersz.PelnyNrDokumentu + SeparatorText);		// Numer
                    // The type of document decides the kind field: 5 writes zakup, 2 or 6 writes
                    // sprzedaż, and any other value leaves the field empty.
                    if (wiersz.DOTID == 5)      //sp_FrmDokumentyEwidencji.DOTIDZakup
                        dokument.Write("zakup" + SeparatorText);
                    else if (wiersz.DOTID == 2 || wiersz.DOTID == 6)      //sp_FrmDokumentyEwidencji.DOTIDRW ? sp_FrmDokumentyEwidencji.DOTIDFS
                        dokument.Write("sprzedaż" + SeparatorText);
                    else																// Rodzaj
                        dokument.Write(SeparatorText);
                    dokument.Write(wiersz.PelnyNrDokumentu + SeparatorText);		// Nr ob.
                    dokument.Write(wiersz.PelnyNrDokumentu + SeparatorText);		// Nr dokumentu
                    // ToShortDateString follows the current culture, and only hyphens are removed.
                    // A yyyy-MM-dd short pattern therefore becomes yyyyMMdd, while dots or slashes
                    // are kept.
                    dokument.Write(wiersz.DataWplywu.ToShortDateString().Replace("-", "").Trim() + SeparatorText);		// Data z dok.
                    dokument.Write(wiersz.DataDokumentu.ToShortDateString().Replace("-", "").Trim() + SeparatorText);		// Data z dok. (operacji)
                    dokument.Write(wiersz.TerminPlatnosci.ToShortDateString().Replace("-", "").Trim() + SeparatorText);	// Termin zapłaty
                    dokument.Write(SeparatorText);													// Kod
                    dokument.Write(SeparatorText);													// Kwota VAT (sprzedaż) / Kwota VAT VAT (zakup)
                    // Exactly one of the WN and MA columns carries the amount, chosen by
                    // CzyPoStronieWN, and the other stays empty.
                    dokument.Write((wiersz.CzyPoStronieWN ? SqlKonw.Dec(wiersz.Kwota) : "") + SeparatorText);		// Kwota WN
                    dokument.Write((wiersz.CzyPoStronieWN ? "" : SqlKonw.Dec(wiersz.Kwota)) + SeparatorText);		// Kwota MA
                    dokument.Write(wiersz.Opis + SeparatorText);										// Opis
                    dokument.Write(wiersz.Konto + SeparatorText);									// Nr konta
                    dokument.Write(wiersz.KONNIP + SeparatorText);									// NIP
                    dokument.Write(wiersz.RejestrDocelowy + SeparatorText);							// Brak odpowiednika - dokument.Write(KoniecLinii), separator automatyczny !!!
                    dokument.Write(wiersz.VATSymbol + SeparatorText);								// Nr rozz. 1
                    dokument.WriteLine();
                }
                catch (Exception ex)
                {
                    dokument.Close();
                    MBox.PokazKomunikatBledu(ex.Message);
                    return false;
                }
            }

            // Reaching this point means every row was written; Close flushes the buffered text to
            // the file.
            dokument.Close();
            return true;
        }
    }
}
