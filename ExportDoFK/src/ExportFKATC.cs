/*
 * Writes the loaded rows of DaneUproszczoneFK.spFKPrzygotujDaneUproszczone to a comma-separated
 * text file, one line per row, and inherits everything except the save step from
 * ExportFKTXT1Linijka. ZapiszWyniki walks the rows in order. For rows with DORID 202 it first
 * forces the amounts negative. It then builds each line from fixed literals, quoted text from
 * TekstCSV, dates from DataCSV and amounts from SqlKonw.Dec. Every field, including the last,
 * carries its own trailing comma, so the pieces are simply concatenated.
 */
using System;
using System.IO;
using Kontrolki;
using Narzedzia;

namespace ExportDoFK
{
    public class ExportFKATC : ExportFKTXT1Linijka
    {
        /// <summary>
        /// Trims the text, wraps it in double quotes and appends the field comma. Quotes inside the
        /// text are doubled.
        /// </summary>
        static string TekstCSV(String Wejscie)
        {
            // Convert.ToChar(34) is the double-quote character. For example, the input ` a"b `
            // becomes `"a""b",` with the comma already attached, and an empty string gives `"",`.
            // A null input throws at Trim.
            return Convert.ToChar(34) + Wejscie.Trim().Replace("\"", "\"\"") + Convert.ToChar(34) + ",";
        }
        static string DataCSV(DateTime Wejscie)
        {
            // The comma is a literal inside the format string, so the result is a finished,
            // unquoted field. The ':' in a custom format is the current culture's time separator,
            // so the output depends on culture; the dots are literal.
            return Wejscie.ToString("yyyy.MM.dd HH:mm:ss,");
        }

        public override bool ZapiszWyniki(string Sciezka)
        {
            // With no rows the method returns true without creating or touching the file at
            // Sciezka.
            if (DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows.Count > 0)
            {

                StreamWriter dokument;
                // Only opening the file is guarded here; if it fails, the message is shown and
                // false is returned before any row is processed.
                try
                {
                    dokument = new StreamWriter(Sciezka);
                }
                catch (Exception ex)
                {
                    MBox.PokazKomunikatBledu(ex.Message);
                    return false;
                }


                foreach (DSExportFKUproszczony.spFKPrzygotujDaneUproszczoneRow wiersz in DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows)
                {
                    // Zwroty jako ujemne
                    if (wiersz.DORID == 202)		// sp_FrmDokumentyHandlowe.DORIDRO
                    {
                        // -Math.Abs makes each amount negative whatever its stored sign, so rows
                        // that are already negative stay negative and a repeated call gives the
                        // same values. The assignments change the dataset row itself.
                        wiersz.KwotaBruttoA = -Math.Abs(wiersz.KwotaBruttoA);
                        wiersz.KwotaBruttoB = -Math.Abs(wiersz.KwotaBruttoB);
                        wiersz.KwotaBruttoC = -Math.Abs(wiersz.KwotaBruttoC);
                        wiersz.KwotaBruttoD = -Math.Abs(wiersz.KwotaBruttoD);
                        wiersz.KwotaBruttoE = -Math.Abs(wiersz.KwotaBruttoE);
                        wiersz.KwotaBruttoF = -Math.Abs(wiersz.KwotaBruttoF);
                        wiersz.KwotaBruttoG = -Math.Abs(wiersz.KwotaBruttoG);

                        wiersz.KwotaNettoA = -Math.Abs(wiersz.KwotaNettoA);
                        wiersz.KwotaNettoB = -Math.Abs(wiersz.KwotaNettoB);
                        wiersz.KwotaNettoC = -Math.Abs(wiersz.KwotaNettoC);
                        wiersz.KwotaNettoD = -Math.Abs(wiersz.KwotaNettoD);
                        wiersz.KwotaNettoE = -Math.Abs(wiersz.KwotaNettoE);
                        wiersz.KwotaNettoF = -Math.Abs(wiersz.KwotaNettoF);
                        wiersz.KwotaNettoG = -Math.Abs(wiersz.KwotaNettoG);

                        wiersz.KwotaVATA = -Math.Abs(wiersz.KwotaVATA);
                        wiersz.KwotaVATB = -Math.Abs(wiersz.KwotaVATB);
                        wiersz.KwotaVATC = -Math.Abs(wiersz.KwotaVATC);
                        wiersz.KwotaVATD = -Math.Abs(wiersz.KwotaVATD);
                        wiersz.KwotaVATE = -Math.Abs(wiersz.KwotaVATE);
                        wiersz.KwotaVATF = -Math.Abs(wiersz.KwotaVATF);
                        wiersz.KwotaVATG = -Math.Abs(wiersz.KwotaVATG);

                        wiersz.KwotaDokumentu = -Math.Abs(wiersz.KwotaDokumentu);
                    }

                    dokument.Write(wiersz.DORID.ToString().Trim() + ",");
                    dokument.Write(TekstCSV(wiersz.PelnyNrDokumentu) + TekstCSV(""));
                    // The net total adds all seven buckets A to G; for example, nets of 100 in A
                    // and 23 in B give 123.
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaNettoA + wiersz.KwotaNettoB + wiersz.KwotaNettoC + wiersz.KwotaNettoD + wiersz.KwotaNettoE + wiersz.KwotaNettoF + wiersz.KwotaNettoG) + ",");
                    dokument.Write(TekstCSV("M") + wiersz.MAGNr.ToString().Trim() + ",");
                    dokument.Write(DataCSV(wiersz.DataDokumentu) + "3," + TekstCSV(wiersz.KONSkrot));
                    dokument.Write(TekstCSV(wiersz.DORNazwa) + wiersz.UnikalnyIdentyfikator.ToString().Trim() + ",");
                    dokument.Write(TekstCSV(wiersz.NumerFaktury) + DataCSV(wiersz.DataFaktury) + "0,");
                    dokument.Write(TekstCSV(wiersz.KONNazwa) + TekstCSV(wiersz.KONUlica) + TekstCSV(wiersz.KONKodPocztowy + " " + wiersz.KONMiasto));
                    dokument.Write(TekstCSV(wiersz.KONNIP) + TekstCSV("") + TekstCSV(""));
                    dokument.Write(DataCSV(wiersz.TerminPlatnosci) + TekstCSV("") + TekstCSV("") + "0,");
                    dokument.Write(DataCSV(wiersz.DataFaktury) + TekstCSV(""));
                    // The gross total likewise sums buckets A to G, while the VAT amounts that
                    // follow get one column per bucket.
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaBruttoA + wiersz.KwotaBruttoB + wiersz.KwotaBruttoC + wiersz.KwotaBruttoD + wiersz.KwotaBruttoE + wiersz.KwotaBruttoF + wiersz.KwotaBruttoG) + ",");
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaVATA) + ",");
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaVATB) + ",");
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaVATC) + ",");
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaVATD) + ",");
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaVATE) + ",");
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaVATF) + ",");
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaVATG) + "," + TekstCSV("B") + "0,");
                    // Per-bucket nets are written only for A to E; F and G appear only inside the
                    // net total written earlier in the line.
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaNettoA) + ",");
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaNettoB) + ",");
                    dokument.Write(SqlKonw.Dec(wiersz.KwotaNettoC) + ",");
                    // The description's trailing comma ends the line.
                    dokument.WriteLine(SqlKonw.Dec(wiersz.KwotaNettoD) + "," + SqlKonw.Dec(wiersz.KwotaNettoE) + "," + TekstCSV(wiersz.OpisDokumentu));
                }

                // Closing flushes the buffered lines to the file; the method then returns true.
                dokument.Close();
            }
            return true;
        }
    }
}
