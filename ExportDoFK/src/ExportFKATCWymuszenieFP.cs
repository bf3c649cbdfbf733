using System;
using System.Data.SqlClient;
using Kontrolki;
using DanePobrane;
using ExportDoFK;
using Narzedzia;
using System.IO;

namespace ExportDoFK
{
    /// <summary>
    /// Specjalna klasa eksportu.
    /// Eksportowane składowe to:
    /// 2.Identyfikator rodzaju dokumentu
    /// 3.Pelny numer dokumentu
    /// 4.Kwota Netto
    /// 5.Kod magazynu 
    /// 6.Numer magazynu
    /// 8.Data dok
    /// 9.Stała "3"
    /// 10.Skrót kontrahenta
    /// 11. Nazwa dok + Numer unikalny
    /// 12. Numer faktury
    /// 13. Data faktury
    /// 14. Nazwa firmy
    /// 15. Ulica 
    /// 16. Kod  + Miasto
    /// 17. NIP
    /// 18. Pusty string "" 
    /// 19. Pusty string ""
    /// 20. Termin platnosci
    /// 21. Pusty string "" 
    /// 22. Pusty string ""
    /// 23. 0
    /// 24. Data faktury
    /// 25. Pusty string ""
    /// 26. Kwota Brutto
    /// 27. VAT-ATCA
    /// 28. VAT-ATCB
    /// 29. VAT-ATCC
    /// 30. VAT-ATCD
    /// 31. VAT-ATCE
    /// 32. VAT-ATCF
    /// 33. VAT-ATCG
    /// 34. Znak "B"
    /// 35. 0
    /// 36. NettoA
    /// 37. NettoB
    /// 38. NettoC
    /// 39. NettoD
    /// 40. NettoE
    /// 41. Opis dokumentu
    /// 42. Kod plu
    /// 43. Dla dokumentu rodzaju 202 zmień wszystkie wartości Netto, VAT i brutto na wartości ujemne
    /// </summary>
    public class ExportFKATCWymuszenieFP : ExportFKTXT1Linijka
    {
        /// <summary>
        /// Wraps the trimmed value in double quotes and appends the field separator, so every text
        /// field carries its own trailing comma. Quotes inside the value are doubled, so the
        /// quoting of that field stays intact.
        /// </summary>
        private string TekstCSV(string Wejscie)
        {
            return Convert.ToChar(34) + Wejscie.Trim().Replace("\"", "\"\"") + Convert.ToChar(34) + ",";
        }

        /// <summary>
        /// Dates are written with dots between date parts and a 24-hour time, followed by the
        /// separator. For example, 5 March 2024 at 14:07:09 becomes 2024.03.05 14:07:09, with a
        /// trailing comma.
        /// </summary>
        private string DataCSV(DateTime Wejscie)
        {
            return Wejscie.ToString("yyyy.MM.dd HH:mm:ss,");
        }

        /// <summary>
        /// Writes one comma-separated line per row of the simplified dataset. If the dataset has no
        /// rows, no file is created and the method still returns true.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // The row check comes before the writer is opened, so an empty export leaves any
            // existing file at the path untouched.
            if (DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows.Count > 0)
            {
                StreamWriter sw;
                try
                {
                    // Overwrites an existing file at the path. An open failure is shown to the
                    // user and reported as false, and nothing is written.
                    sw = new StreamWriter(Sciezka);
                }
                catch (Exception e)
                {
                    MBox.PokazKomunikatBledu(e.Message);
                    return false;
                }
                // Rows are not wrapped in a try block, so an exception while writing leaves the
                // writer unclosed and escapes to the caller.
                foreach (DSExportFKUproszczony.spFKPrzygotujDaneUproszczoneRow dr in DaneUproszczoneFK.spFKPrzygotujDaneUproszczone)
                {
                    //Dla dokumentu rodzaju 202 zmien wszystkie wartości netto, VAT i brutto na ujemne
                    if (dr.DORID == 202)
                    {
                        // This negates the amounts in the dataset rows themselves, not just in the
                        // output, so later readers of the same rows see negative values for kind
                        // 202. Using -Math.Abs keeps the change idempotent: a second export does
                        // not flip the signs back, and an amount that is already negative stays
                        // negative.
                        dr.KwotaBruttoA = -Math.Abs(dr.KwotaBruttoA);
                        dr.KwotaBruttoB = -Math.Abs(dr.KwotaBruttoB);
                        dr.KwotaBruttoC = -Math.Abs(dr.KwotaBruttoC);
                        dr.KwotaBruttoD = -Math.Abs(dr.KwotaBruttoD);
                        dr.KwotaBruttoE = -Math.Abs(dr.KwotaBruttoE);
                        dr.KwotaBruttoF = -Math.Abs(dr.KwotaBruttoF);
                        dr.KwotaBruttoG = -Math.Abs(dr.KwotaBruttoG);
                        dr.KwotaNettoA = -Math.Abs(dr.KwotaNettoA);
                        dr.KwotaNettoB = -Math.Abs(dr.KwotaNettoB);
                        dr.KwotaNettoC = -Math.Abs(dr.KwotaNettoC);
                        dr.KwotaNettoD = -Math.Abs(dr.KwotaNettoD);
                        dr.KwotaNettoE = -Math.Abs(dr.KwotaNettoE);
                        dr.KwotaNettoF = -Math.Abs(dr.KwotaNettoF);
                        dr.KwotaNettoG = -Math.Abs(dr.KwotaNettoG);
                        dr.KwotaVATA = -Math.Abs(dr.KwotaVATA);
                        dr.KwotaVATB = -Math.Abs(dr.KwotaVATB);
                        dr.KwotaVATC = -Math.Abs(dr.KwotaVATC);
                        dr.KwotaVATD = -Math.Abs(dr.KwotaVATD);
                        dr.KwotaVATE = -Math.Abs(dr.KwotaVATE);
                        dr.KwotaVATF = -Math.Abs(dr.KwotaVATF);
                        dr.KwotaVATG = -Math.Abs(dr.KwotaVATG);
                        dr.KwotaDokumentu = -Math.Abs(dr.KwotaDokumentu);
                    }

                    //2.Identyfikator rodzaju dokumentu
                    sw.Write(dr.DORID.ToString().Trim() + ",");
                    //3.Pelny numer dokumentu
                    sw.Write(TekstCSV(dr.PelnyNrDokumentu) + TekstCSV(""));
                    //4.Kwota Netto
                    sw.Write(SqlKonw.Dec(dr.KwotaNettoA + dr.KwotaNettoB + dr.KwotaNettoC + dr.KwotaNettoD + dr.KwotaNettoE + dr.KwotaNettoF + dr.KwotaNettoG) + ",");
                    //5.Kod magazynu 
                    //6.Numer magazynu
                    //8.Data dok
                    sw.Write(TekstCSV("M") + dr.MAGNr.ToString().Trim() + "," + DataCSV(dr.DataDokumentu) + "3," + TekstCSV(dr.KONSkrot));
                    //9.Stała "3"
                    //10.Skrót kontrahenta
                    //11. Nazwa dok + Numer unikalny
                    sw.Write(TekstCSV(dr.DORNazwa) + dr.UnikalnyIdentyfikator.ToString().Trim() + ",");
                    //12. Numer faktury
                    //13. Data faktury
                    sw.Write(TekstCSV(dr.NumerFaktury) + DataCSV(dr.DataFaktury) + "0,");
                    //14. Nazwa firmy
                    //15. Ulica 
                    //16. Kod  + Miasto
                    sw.Write(TekstCSV(dr.KONNazwa) + TekstCSV(dr.KONUlica) + TekstCSV(dr.KONKodPocztowy + " " + dr.KONMiasto));
                    //17. NIP
                    //18. Pusty string "" 
                    //19. Pusty string ""
                    sw.Write(TekstCSV(dr.KONNIP) + TekstCSV("") + TekstCSV(""));
                    //20. Termin platnosci
                    //21. Pusty string "" 
                    //22. Pusty string ""
                    //23. 0
                    sw.Write(DataCSV(dr.TerminPlatnosci) + TekstCSV("") + TekstCSV("") + "0,");
                    //24. Data faktury
                    //25. Pusty string ""
                    sw.Write(DataCSV(dr.DataFaktury) + TekstCSV(""));
                    //26. Kwota Brutto
                    sw.Write(SqlKonw.Dec(dr.KwotaBruttoA + dr.KwotaBruttoB + dr.KwotaBruttoC + dr.KwotaBruttoD + dr.KwotaBruttoE + dr.KwotaBruttoF + dr.KwotaBruttoG) + ",");
                    //27. VAT-ATCA
                    //28. VAT-ATCB
                    //29. VAT-ATCC
                    sw.Write(SqlKonw.Dec(dr.KwotaVATA) + "," + SqlKonw.Dec(dr.KwotaVATB) + "," + SqlKonw.Dec(dr.KwotaVATC) + ",");
                    //30. VAT-ATCD
                    //31. VAT-ATCE
                    //32. VAT-ATCF
                    sw.Write(SqlKonw.Dec(dr.KwotaVATD) + "," + SqlKonw.Dec(dr.KwotaVATE) + "," + SqlKonw.Dec(dr.KwotaVATF) + ",");
                    //33. VAT-ATCG
                    //34. Znak "B"
                    //35. 0
                    sw.Write(SqlKonw.Dec(dr.KwotaVATG) + "," + TekstCSV("B") + "0,");
                    //36. NettoA
                    //37. NettoB
                    //38. NettoC
                    sw.Write(SqlKonw.Dec(dr.KwotaNettoA) + "," + SqlKonw.Dec(dr.KwotaNettoB) + "," + SqlKonw.Dec(dr.KwotaNettoC) + ",");
                    //39. NettoD
                    //40. NettoE
                    //41. Opis dokumentu
                    //42. Kod plu
                    sw.WriteLine(SqlKonw.Dec(dr.KwotaNettoD) + "," + SqlKonw.Dec(dr.KwotaNettoE) + "," + TekstCSV(dr.OpisDokumentu) + SqlKonw.Byt(dr.FPLNr));
                }
                // The file is flushed and closed only after all rows have been written without
                // error.
                sw.Close();
            }
            // Returns true whether or not anything was written.
            return true;
        }
    }
}
