/*
 * Writes the rows that the base class loads into DaneUproszczoneFK.spFKPrzygotujDaneUproszczone to
 * a text file, in one of two layouts. The base layout writes a header of column names, then every
 * row field by field, with a semicolon after each value. The derived layout writes one quoted,
 * comma-separated line per qualifying row. It folds in a second row that shares the same
 * UnikalnyIdentyfikator, and after a DORID 3 row it also writes a linked row. PobierzDane must
 * fill the table before ZapiszWyniki runs. With an empty table, both layouts return true without
 * creating a file.
 */
using System;

namespace ExportDoFK
{
    /// <summary>
    /// Loads through the base class and writes semicolon-separated text; ExportFKMacrologic reuses
    /// the loading and replaces only the writing.
    /// </summary>
    public class ExportFKTXT1Linijka : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// DodatkowyParametr is ignored; the other arguments go unchanged to
        /// PobierzWynikiUproszczone, and its result is returned.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            return PobierzWynikiUproszczone(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }
        public override bool ZapiszWyniki(string Sciezka)
        {
            // With no rows, nothing is opened or written and the method still reports success.
            if (DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows.Count > 0)
            {
                System.IO.StreamWriter Pisak;
                try
                {
                    // The writer overwrites any existing file at Sciezka; if the file cannot be
                    // opened, the error message is shown to the user and false is returned.
                    Pisak = new System.IO.StreamWriter(Sciezka);
                }
                catch (Exception e)
                {
                    Kontrolki.MBox.PokazKomunikatBledu(e.Message);
                    return false;
                }
                // Every column name is followed by a semicolon, so the header ends with a trailing
                // separator, just as each data line does.
                for (int i = 0; i < DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Columns.Count; i++)
                {
                    Pisak.Write(DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Columns[i].ColumnName + ";");
                }
                Pisak.WriteLine("");
                foreach (DSExportFKUproszczony.spFKPrzygotujDaneUproszczoneRow Wiersz in DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows)
                {
                    // Semicolons inside KodyJPK would split that field into extra columns, so they
                    // become commas; the change is stored back into the row, so the table keeps
                    // the altered text after the export.
                    Wiersz.KodyJPK = Wiersz.KodyJPK.Replace(';', ',');
                    for (int i = 0; i < Wiersz.ItemArray.Length; i++)
                    {
                        // Values go out in column order, converted by UniwersalnyString, with no
                        // quoting, so only the KodyJPK semicolons are neutralized.
                        Pisak.Write(Narzedzia.WalkaZNullami.UniwersalnyString(Wiersz.ItemArray[i]) + ";");
                    }
                    Pisak.WriteLine("");                    
                }
                Pisak.Close();
            }
            return true;
        }
    }

    /// <summary>
    /// Writes the same loaded rows as comma-separated lines, each with a fixed sequence of fields
    /// that includes empty placeholder fields between groups of values.
    /// </summary>
    public class ExportFKMacrologic : ExportFKTXT1Linijka
    {
        private string TekstCSV(string Wejscie)
        {
            // Quotes the trimmed text and adds a separator. Inner quotes are doubled. Callers
            // that append another comma produce an empty field after it.
            return Convert.ToChar(34) + Wejscie.Trim().Replace("\"", "\"\"") + Convert.ToChar(34) + ",";
        }
        /// <summary>
        /// The dots in the pattern are literal characters, so the date always uses dots, and the
        /// trailing comma closes the field.
        /// </summary>
        private string DataCSV(DateTime Wejscie)
        {
            return Wejscie.ToString("yyyy.MM.dd,");
        }
        /// <summary>
        /// Maps a DORID value to the short code written in the type field; several values share one
        /// code, and any value not listed gives NN.
        /// </summary>
        private string OLDDOkument(byte Dokument)
        {
            switch (Dokument)
            {
                case 1: return "PZ"; 
                case 2: return "ZW";
                case 3: return "MM-";
                case 4: return "MM+";
                case 5: return "RW";
                case 6: return "PZ";
                case 7: return "RW";
                case 8: return "SN";
                case 9: return "KO";
                case 10: return "KO";
                case 11: return "ROZCH";
                case 12: return "PP";
                case 13: return "RW";
                case 14: return "MM-";
                case 15: return "MM+";
                case 21: return "S.KAS";
                case 22: return "JADLO";
                case 23: return "JADLO";
                case 25: return "WZ";
                case 101: return "PLANT";
                case 102: return "PLANT";
                case 103: return "PLANT";
                case 104: return "PLANT";
                case 200: return "PZ";
                case 201: return "F.vat";
                case 203: return "ZW";
                case 204: return "KOREK";
                case 210: return "SN";
                default: return "NN";
            }
        }
        /// <summary>
        /// Writes one line for row R, with R2 as an optional second row of the same document. The
        /// netto and brutto totals include the A to G amounts of both rows. The separate VAT and
        /// netto columns come from R, and R2 fills only the trailing group. Any exception while
        /// writing is shown to the user and returned as false, leaving a partial line in the file.
        /// </summary>
        private bool ZapiszLinijke(DSExportFKUproszczony.spFKPrzygotujDaneUproszczoneRow R, DSExportFKUproszczony.spFKPrzygotujDaneUproszczoneRow R2, System.IO.StreamWriter Pisak)
        {
            // Example: R has brutto A 100 and B 23, R2 has brutto A 10, and all others are zero,
            // so BruttoLacznie is 133.
            decimal BruttoLacznie = R.KwotaBruttoA + R.KwotaBruttoB + R.KwotaBruttoC + R.KwotaBruttoD + R.KwotaBruttoE + R.KwotaBruttoF + R.KwotaBruttoG;
            decimal NettoLacznie =  R.KwotaNettoA + R.KwotaNettoB + R.KwotaNettoC + R.KwotaNettoD + R.KwotaNettoE + R.KwotaNettoF + R.KwotaNettoG;

            if (R2 != null)
            {
                BruttoLacznie += R2.KwotaBruttoA + R2.KwotaBruttoB + R2.KwotaBruttoC + R2.KwotaBruttoD + R2.KwotaBruttoE + R2.KwotaBruttoF + R2.KwotaBruttoG;
                NettoLacznie += R2.KwotaNettoA + R2.KwotaNettoB + R2.KwotaNettoC + R2.KwotaNettoD + R2.KwotaNettoE + R2.KwotaNettoF + R2.KwotaNettoG;
            }
            try
            {
                Pisak.Write(R.OLDDOTID.ToString().Trim() + ",");
                Pisak.Write(TekstCSV(R.PelnyNrDokumentu) + ",");
                Pisak.Write(Narzedzia.SqlKonw.Dec(NettoLacznie) + ",");
                // The leading comma leaves an empty field after the netto total, followed by
                // MAGNr, the document date and FPLNr, then three empty fields.
                Pisak.Write("," + R.MAGNr.ToString().Trim() + "," + DataCSV(R.DataDokumentu) + R.FPLNr.ToString().Trim() + ",,,");
                Pisak.Write(TekstCSV(OLDDOkument(R.DORID)) + ",");
                Pisak.Write(TekstCSV(R.NumerFaktury) + ",,");
                // KONKodPocztowy and KONMiasto are joined by a space into one quoted field.
                Pisak.Write(TekstCSV(R.KONNazwa) + TekstCSV(R.KONUlica) + TekstCSV(R.KONKodPocztowy + " " + R.KONMiasto));
                // KONNIP is written twice: once plain and once with a PL prefix.
                Pisak.Write(TekstCSV(R.KONNIP) + TekstCSV("PL" + R.KONNIP) + ",");
                // A year of 2005 or earlier is treated as unset, so the document date is written
                // instead; the invoice date below follows the same rule.
                if (R.TerminPlatnosci.Year > 2005)
                {
                    Pisak.Write(DataCSV(R.TerminPlatnosci) + ",,,");
                }
                else
                {
                    Pisak.Write(DataCSV(R.DataDokumentu) + ",,,");
                }

                if (R.DataFaktury.Year > 2005)
                {
                    Pisak.Write(DataCSV(R.DataFaktury) + TekstCSV(R.DokumentKorygowany));
                }
                else
                {
                    Pisak.Write(DataCSV(R.DataDokumentu) + TekstCSV(R.DokumentKorygowany));
                }
                Pisak.Write(Narzedzia.SqlKonw.Dec(BruttoLacznie) + ",");

                // VAT amounts A to G come from R only, followed by two empty fields.
                Pisak.Write(Narzedzia.SqlKonw.Dec(R.KwotaVATA) + "," + Narzedzia.SqlKonw.Dec(R.KwotaVATB) + "," + Narzedzia.SqlKonw.Dec(R.KwotaVATC) + ",");
                Pisak.Write(Narzedzia.SqlKonw.Dec(R.KwotaVATD) + "," + Narzedzia.SqlKonw.Dec(R.KwotaVATE) + "," + Narzedzia.SqlKonw.Dec(R.KwotaVATF) + ",");
                Pisak.Write(Narzedzia.SqlKonw.Dec(R.KwotaVATG) + ",,,");
                
                // Netto amounts A to F of R are followed by empty fields; netto G appears only
                // inside the total.
                Pisak.Write(Narzedzia.SqlKonw.Dec(R.KwotaNettoA) + "," + Narzedzia.SqlKonw.Dec(R.KwotaNettoB) + "," + Narzedzia.SqlKonw.Dec(R.KwotaNettoC) + ",");
                Pisak.Write(Narzedzia.SqlKonw.Dec(R.KwotaNettoD) + "," + Narzedzia.SqlKonw.Dec(R.KwotaNettoE) + "," + Narzedzia.SqlKonw.Dec(R.KwotaNettoF) + ",,,,,,,,,");
                
                Pisak.Write(TekstCSV(R.KONSkrot)+ ",,,,");

                // R2's VAT A to F and netto A to F fill twelve fields; without R2, twelve zeros
                // are written instead, so every line has the same number of fields.
                if (R2 != null)
                {
                    Pisak.Write(Narzedzia.SqlKonw.Dec(R2.KwotaVATA) + "," + Narzedzia.SqlKonw.Dec(R2.KwotaVATB) + "," + Narzedzia.SqlKonw.Dec(R2.KwotaVATC) + ",");
                    Pisak.Write(Narzedzia.SqlKonw.Dec(R2.KwotaVATD) + "," + Narzedzia.SqlKonw.Dec(R2.KwotaVATE) + "," + Narzedzia.SqlKonw.Dec(R2.KwotaVATF) + ",");
                    Pisak.Write(Narzedzia.SqlKonw.Dec(R2.KwotaNettoA) + "," + Narzedzia.SqlKonw.Dec(R2.KwotaNettoB) + "," + Narzedzia.SqlKonw.Dec(R2.KwotaNettoC) + ",");
                    Pisak.Write(Narzedzia.SqlKonw.Dec(R2.KwotaNettoD) + "," + Narzedzia.SqlKonw.Dec(R2.KwotaNettoE) + "," + Narzedzia.SqlKonw.Dec(R2.KwotaNettoF) + ",");
                }
                else
                {
                    Pisak.Write("0,0,0,");
                    Pisak.Write("0,0,0,");
                    Pisak.Write("0,0,0,");
                    Pisak.Write("0,0,0,");
                }
                
                // The line ends with MAGNrZwiazany, converted by SqlKonw.Int, followed by a line
                // break.
                Pisak.WriteLine(Narzedzia.SqlKonw.Int(R.MAGNrZwiazany));
            }
            catch (Exception e)
            {
                Kontrolki.MBox.PokazKomunikatBledu(e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Walks the rows in table order. A row is written when VATPoprzednichOkresow is false, its
        /// DORID is not 4, and its brutto sum, or that of its paired row, rounds to a nonzero
        /// amount. After a DORID 3 row is written, its linked row is written as well. The first
        /// failed line stops the loop and makes the result false.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            bool Wynik = true;
            long UnikalnyIndentyfikatorDokumentuZwiazanego;
            // DataDokumentu and KwotaBruttoDokumentu are read only in the ID-proximity search
            // below, which sets them first.
            DateTime DataDokumentu = DateTime.Now;
            decimal KwotaBruttoDokumentu = 0;
            if (DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows.Count > 0)
            {
                System.IO.StreamWriter Pisak;
                try
                {
                    Pisak = new System.IO.StreamWriter(Sciezka);
                }
                catch (Exception e)
                {
                    Kontrolki.MBox.PokazKomunikatBledu(e.Message);
                    return false;
                }
                DSExportFKUproszczony.spFKPrzygotujDaneUproszczoneRow W1, W2;
                bool PlatnoscGotowkaBezRZ;
                for (int i = 0; i < DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows.Count; i++)
                {
                    W1 = DaneUproszczoneFK.spFKPrzygotujDaneUproszczone[i];
                    if (W1.VATPoprzednichOkresow == false)
                    {
                        PlatnoscGotowkaBezRZ = false;
                        W2 = null;
                        // Pairs W1 with the first other row that has the same
                        // UnikalnyIdentyfikator; the pair is found from both sides, so each row of
                        // a pair that passes the filters gets its own line, with the other row
                        // folded in.
                        for (int j = 0; j < DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows.Count; j++)
                        {
                            if (j != i)
                            {
                                if (W1.UnikalnyIdentyfikator == DaneUproszczoneFK.spFKPrzygotujDaneUproszczone[j].UnikalnyIdentyfikator)
                                {
                                    W2 = DaneUproszczoneFK.spFKPrzygotujDaneUproszczone[j];
                                    break;
                                }
                            }
                        }

                        // Rounding to two places before comparing ignores sub-cent remainders;
                        // DORID 4 rows never pass this test, so they reach the file only as the
                        // linked row of a DORID 3 row.
                        if (Math.Abs(Math.Round(W1.KwotaBruttoA + W1.KwotaBruttoB + W1.KwotaBruttoC + W1.KwotaBruttoD + W1.KwotaBruttoE + W1.KwotaBruttoF + W1.KwotaBruttoG,2)) > 0)
                        {
                            if (W1.DORID != 4)
                            {
                                PlatnoscGotowkaBezRZ = true;
                            }
                        }

                        // A row with zero amounts is still written when its pair carries a nonzero
                        // amount.
                        if (PlatnoscGotowkaBezRZ == false && W2 != null)
                        {
                            if (Math.Abs(Math.Round(W2.KwotaBruttoA + W2.KwotaBruttoB + W2.KwotaBruttoC + W2.KwotaBruttoD + W2.KwotaBruttoE + W2.KwotaBruttoF + W2.KwotaBruttoG, 2)) > 0)
                            {
                                if (W1.DORID != 4)
                                {
                                    PlatnoscGotowkaBezRZ = true;
                                }
                            }
                        }

                        if (PlatnoscGotowkaBezRZ)
                        {
                            if (ZapiszLinijke(W1, W2, Pisak))
                            {
                                // For DORID 3, the linked row is found through
                                // UnikalnyIndentyfikatorDokumentuZwiazanego, or by a search of
                                // nearby IDs when that value is 0.
                                if (W1.DORID == 3)
                                {
                                    UnikalnyIndentyfikatorDokumentuZwiazanego = W1.UnikalnyIndentyfikatorDokumentuZwiazanego;
                                    if (UnikalnyIndentyfikatorDokumentuZwiazanego != 0)
                                    {
                                        // W1 is reused to hold the linked row; it stays null when
                                        // no row matches, and then nothing more is written for
                                        // this row.
                                        W1 = null;
                                        foreach (DSExportFKUproszczony.spFKPrzygotujDaneUproszczoneRow WWW in DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows)
                                        {
                                            if (WWW.UnikalnyIdentyfikator == UnikalnyIndentyfikatorDokumentuZwiazanego)
                                            {
                                                W1 = WWW;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        UnikalnyIndentyfikatorDokumentuZwiazanego = W1.ID;
                                        DataDokumentu = W1.DataDokumentu;
                                        KwotaBruttoDokumentu = W1.KwotaBruttoA + W1.KwotaBruttoB + W1.KwotaBruttoC + W1.KwotaBruttoD + W1.KwotaBruttoE + W1.KwotaBruttoF + W1.KwotaBruttoG;
                                        W1 = null;
                                        foreach (DSExportFKUproszczony.spFKPrzygotujDaneUproszczoneRow WWW in DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows)
                                        {
                                            // A candidate must have an ID greater by 1 to 9, DORID
                                            // 4, the same day of the month and the same absolute
                                            // brutto sum; the first match in table order wins.
                                            // Example: W1 with ID 100, day 7 and brutto -50.00
                                            // matches a row with ID 103, DORID 4, day 7 and brutto
                                            // 50.00, but not a row with ID 110. Only the day of
                                            // the month is compared, not the month or year.
                                            if (WWW.ID - UnikalnyIndentyfikatorDokumentuZwiazanego > 0 && WWW.ID - UnikalnyIndentyfikatorDokumentuZwiazanego < 10 && WWW.DORID == 4)
                                            {
                                                if (DataDokumentu.Day == WWW.DataDokumentu.Day && Math.Abs(WWW.KwotaBruttoA + WWW.KwotaBruttoB + WWW.KwotaBruttoC + WWW.KwotaBruttoD + WWW.KwotaBruttoE + WWW.KwotaBruttoF + WWW.KwotaBruttoG) == Math.Abs(KwotaBruttoDokumentu))
                                                {
                                                    W1 = WWW;
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    if (W1 != null)
                                    {
                                        W2 = null;
                                        for (int j = 0; j < DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows.Count; j++)
                                        {
                                            // The linked row's pair must share its
                                            // UnikalnyIdentyfikator but have a different VATOkres,
                                            // which also excludes the row itself.
                                            if (W1.UnikalnyIdentyfikator == DaneUproszczoneFK.spFKPrzygotujDaneUproszczone[j].UnikalnyIdentyfikator && W1.VATOkres != DaneUproszczoneFK.spFKPrzygotujDaneUproszczone[j].VATOkres)
                                            {
                                                W2 = DaneUproszczoneFK.spFKPrzygotujDaneUproszczone[j];
                                                break;
                                            }
                                        }
                                        if (ZapiszLinijke(W1, W2, Pisak))
                                        {
                                            // continue and break here act on the outer row loop;
                                            // break ends the export after a failed line.
                                            continue;
                                        }
                                        else
                                        {
                                            Wynik = false;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                Wynik = false;
                                break;                            
                            }
                        }
                    }
                }
                // This is reached both after a normal finish and after a break, so the file is
                // closed in either case.
                Pisak.Close();
            }
            return Wynik;
        }
    }
}
