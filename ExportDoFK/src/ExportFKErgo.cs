/*
 * Fetches invoice rows through a SQL helper into a DataSet held by the instance. It then writes
 * each row as one pipe-separated line into one of four text files in a chosen folder. PobierzDane
 * must run before ZapiszWyniki, because the only state the two share is dsWynik. Each row is
 * classed as correction, advance, retail or ordinary from its document type id, advance flag and
 * tax number. That class picks the target file and some field values, while amounts from the seven
 * rate slots A to G are summed into totals and also split by rate symbol into fixed columns.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace ExportDoFK
{
    /// <summary>
    /// Supplies both export steps of ExportFKAbstrakcyjna by overriding its fetch and save methods.
    /// </summary>
    public class ExportFKErgo : ExportFKAbstrakcyjna
    {
        #region PobierzDane

        /// <summary>
        /// Returns true only when the fetched result has at least one table and its first table has
        /// at least one row. It returns false for a null result, a result with no tables, or an
        /// empty first table.
        /// </summary>
        public override Boolean PobierzDane(String Magazyny, String Kasy, String Dokumenty, String Daty, Boolean CzyWszystkie, String DodatkowyParametr)
        {
            // Replaces the DataSet held by the instance with whatever the query returns, so
            // ZapiszWyniki should follow only after this method has returned true.
            dsWynik = SQLDostep.SqlKomendy.PobranieDanychFKUproszczoneErgo(new Narzedzia.SqlPolaczenie(), Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);

            if (dsWynik != null && dsWynik != null && dsWynik.Tables.Count > 0 && dsWynik.Tables[0].Rows.Count > 0) return true;
            else return false;
        }
	
        #endregion PobierzDane

        #region ZapiszWyniki

        /// <summary>
        /// Creates or overwrites FV.txt, FV-DETALISTA.txt, FV-ZALICZKA.txt and FV-KOREKTA.txt
        /// inside Sciezka, then writes one line per row of the first fetched table. If any file
        /// cannot be opened, it shows the error message and returns false before any row is
        /// written. Otherwise it returns true once every row has been written and all four files
        /// are closed.
        /// </summary>
        public override Boolean ZapiszWyniki(String Sciezka)
        {
            StreamWriter swFV, swFVDetalista, swFVZaliczka, swFVKorekta;
            // These flags and the totals below are reassigned for every row, so no value carries
            // over from one invoice to the next.
            Boolean bCzyDetalista = false;
            Boolean bCzyZaliczka = false;
            Boolean bCzyKorekta = false;
            Boolean bCzyFakturowa = true;
            Decimal decNettoRazem = 0;
            Decimal decBruttoRazem = 0;
            Decimal decVatRazem = 0;
            String sWiersz = String.Empty;


            // Passing false as the second argument truncates any existing file, so each run
            // replaces the previous export rather than appending to it.
            try
            { swFV = new StreamWriter(Sciezka + "\\FV.txt", false, Encoding.Default); }
            catch (Exception blad)
            {
                Kontrolki.MBox.PokazKomunikatBledu(blad.Message);
                return false;
            }

            try
            { swFVDetalista = new StreamWriter(Sciezka + "\\FV-DETALISTA.txt", false, Encoding.Default); }
            catch (Exception blad)
            {
                Kontrolki.MBox.PokazKomunikatBledu(blad.Message);
                return false;
            }

            try
            { swFVZaliczka = new StreamWriter(Sciezka + "\\FV-ZALICZKA.txt", false, Encoding.Default); }
            catch (Exception blad)
            {
                Kontrolki.MBox.PokazKomunikatBledu(blad.Message);
                return false;
            }

            try
            { swFVKorekta = new StreamWriter(Sciezka + "\\FV-KOREKTA.txt", false, Encoding.Default); }
            catch (Exception blad)
            {
                Kontrolki.MBox.PokazKomunikatBledu(blad.Message);
                return false;
            }

            foreach (DataRow dtRekord in dsWynik.Tables[0].Rows)
            {
                // Whether the customer columns are filled depends only on the tax number being
                // non-blank, separately from the file choice below. For example, a correction or
                // an advance with a blank tax number still goes to its own file but gets the
                // retail placeholders.
                if (dtRekord["KONNIP"].ToString().Trim().Length == 0) bCzyFakturowa = false;
                else bCzyFakturowa = true;

                // The order of these checks sets precedence: document type 203 wins over the
                // advance flag, which wins over a blank tax number. A row with type 203 and
                // CzyZaliczka true is therefore written as a correction. Exactly one category is
                // set per row, and ordinary invoices are the fallback.
                if (Convert.ToInt32(dtRekord["DORID"]) == 203)
                { bCzyDetalista = false; bCzyZaliczka = false; bCzyKorekta = true; }
                else if (Convert.ToBoolean(dtRekord["CzyZaliczka"]))
                { bCzyDetalista = false; bCzyZaliczka = true; bCzyKorekta = false; }
                else if (dtRekord["KONNIP"].ToString().Trim().Length == 0) //detalista
                { bCzyDetalista = true; bCzyZaliczka = false; bCzyKorekta = false; }
                else
                { bCzyDetalista = false; bCzyZaliczka = false; bCzyKorekta = false; }

                sWiersz = String.Empty;

                // Field layout starts with the document number and a type label, and the label
                // tells corrections apart from other invoices.
                sWiersz = sWiersz + dtRekord["PelnyNrDokumentu"].ToString().Trim() + "|" + (bCzyKorekta ? "Faktura sprzedaży - korekta" : "Faktura sprzedaży") + "|";

                // Customer short name, or the fixed retail placeholder when there is no tax
                // number.
                sWiersz = sWiersz + (bCzyFakturowa ? dtRekord["KONSkrot"].ToString().Trim() : "DETALISTA") + "|";

                // Tax number, postal code, city and street; retail rows get four empty fields so
                // the later columns stay at the same positions.
                if (bCzyFakturowa) sWiersz = sWiersz + dtRekord["KONNIP"].ToString().Trim() + "|" + dtRekord["KONKodPocztowy"].ToString().Trim() + "|" + dtRekord["KONMiasto"].ToString().Trim() + "|" + dtRekord["KONUlica"].ToString().Trim() + "|";
                else sWiersz = sWiersz + "||||";

                // Document date, then sale date, both in the day-month-year form built by
                // DataErgo.
                sWiersz = sWiersz + DataErgo(Convert.ToDateTime(dtRekord["DataDokumentu"])) + "|" + DataErgo(Convert.ToDateTime(dtRekord["DataSprzedazy"])) + "|";

                // Customer id, with 0 standing in for retail rows.
                sWiersz = sWiersz + (bCzyFakturowa ? dtRekord["KONID"].ToString().Trim() : "0") + "|";

                // Totals cover all seven slots no matter which rate symbol each slot carries.
                decBruttoRazem = Convert.ToDecimal(dtRekord["KwotaBruttoA"]) + Convert.ToDecimal(dtRekord["KwotaBruttoB"]) +
                                Convert.ToDecimal(dtRekord["KwotaBruttoC"]) + Convert.ToDecimal(dtRekord["KwotaBruttoD"]) +
                                Convert.ToDecimal(dtRekord["KwotaBruttoE"]) + Convert.ToDecimal(dtRekord["KwotaBruttoF"]) +
                                Convert.ToDecimal(dtRekord["KwotaBruttoG"]);

                decNettoRazem = Convert.ToDecimal(dtRekord["KwotaNettoA"]) + Convert.ToDecimal(dtRekord["KwotaNettoB"]) +
                                Convert.ToDecimal(dtRekord["KwotaNettoC"]) + Convert.ToDecimal(dtRekord["KwotaNettoD"]) +
                                Convert.ToDecimal(dtRekord["KwotaNettoE"]) + Convert.ToDecimal(dtRekord["KwotaNettoF"]) +
                                Convert.ToDecimal(dtRekord["KwotaNettoG"]);

                // VAT is derived from the totals rather than summed from the KwotaVAT columns;
                // gross 123.00 and net 100.00 give 23.00.
                decVatRazem = decBruttoRazem - decNettoRazem;

                // decimal.ToString follows the current culture, so a comma decimal separator is
                // turned into a dot, for example 100,50 becomes 100.50.
                sWiersz = sWiersz + decNettoRazem.ToString().Replace(",", ".") + "|" + decVatRazem.ToString().Replace(",", ".") + "|" + decBruttoRazem.ToString().Replace(",", ".") + "|";

                // The short name appears a second time here, followed by the full name, or the
                // retail placeholder and label.
                sWiersz = sWiersz + (bCzyFakturowa ? dtRekord["KONSkrot"].ToString().Trim() : "DETALISTA") + "|";
                sWiersz = sWiersz + (bCzyFakturowa ? dtRekord["KONNazwa"].ToString().Trim() : "Klient detaliczny") + "|";
                // Only correction lines get this extra column with the corrected document, so
                // their lines have one more field than lines in the other files.
                if (bCzyKorekta) sWiersz = sWiersz + dtRekord["DokumentKorygowany"].ToString().Trim() + "|";

                // Net and VAT for the 5% rate come from the first slot whose trimmed symbol equals
                // 5%, searched A to G. A later slot with the same symbol is not added. When no
                // slot matches, the pair is written as zeros. For example, if slot B holds 5% with
                // net 10,00 and VAT 0,50, the text is 10.00|0.50|.
                if (dtRekord["VATSymbolA"].ToString().Trim() == "5%") sWiersz = sWiersz + dtRekord["KwotaNettoA"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATA"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolB"].ToString().Trim() == "5%") sWiersz = sWiersz + dtRekord["KwotaNettoB"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATB"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolC"].ToString().Trim() == "5%") sWiersz = sWiersz + dtRekord["KwotaNettoC"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATC"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolD"].ToString().Trim() == "5%") sWiersz = sWiersz + dtRekord["KwotaNettoD"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATD"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolE"].ToString().Trim() == "5%") sWiersz = sWiersz + dtRekord["KwotaNettoE"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATE"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolF"].ToString().Trim() == "5%") sWiersz = sWiersz + dtRekord["KwotaNettoF"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATF"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolG"].ToString().Trim() == "5%") sWiersz = sWiersz + dtRekord["KwotaNettoG"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATG"].ToString().Replace(",", ".") + "|";
                else sWiersz = sWiersz + "0.00|0.00|";

                // Same first-match lookup for the 8% pair.
                if (dtRekord["VATSymbolA"].ToString().Trim() == "8%") sWiersz = sWiersz + dtRekord["KwotaNettoA"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATA"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolB"].ToString().Trim() == "8%") sWiersz = sWiersz + dtRekord["KwotaNettoB"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATB"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolC"].ToString().Trim() == "8%") sWiersz = sWiersz + dtRekord["KwotaNettoC"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATC"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolD"].ToString().Trim() == "8%") sWiersz = sWiersz + dtRekord["KwotaNettoD"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATD"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolE"].ToString().Trim() == "8%") sWiersz = sWiersz + dtRekord["KwotaNettoE"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATE"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolF"].ToString().Trim() == "8%") sWiersz = sWiersz + dtRekord["KwotaNettoF"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATF"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolG"].ToString().Trim() == "8%") sWiersz = sWiersz + dtRekord["KwotaNettoG"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATG"].ToString().Replace(",", ".") + "|";
                else sWiersz = sWiersz + "0.00|0.00|";

                // Same first-match lookup for the 23% pair.
                if (dtRekord["VATSymbolA"].ToString().Trim() == "23%") sWiersz = sWiersz + dtRekord["KwotaNettoA"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATA"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolB"].ToString().Trim() == "23%") sWiersz = sWiersz + dtRekord["KwotaNettoB"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATB"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolC"].ToString().Trim() == "23%") sWiersz = sWiersz + dtRekord["KwotaNettoC"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATC"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolD"].ToString().Trim() == "23%") sWiersz = sWiersz + dtRekord["KwotaNettoD"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATD"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolE"].ToString().Trim() == "23%") sWiersz = sWiersz + dtRekord["KwotaNettoE"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATE"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolF"].ToString().Trim() == "23%") sWiersz = sWiersz + dtRekord["KwotaNettoF"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATF"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolG"].ToString().Trim() == "23%") sWiersz = sWiersz + dtRekord["KwotaNettoG"].ToString().Replace(",", ".") + "|" + dtRekord["KwotaVATG"].ToString().Replace(",", ".") + "|";
                else sWiersz = sWiersz + "0.00|0.00|";

                // This column and the next hold only a net amount. Their symbols are matched as
                // substrings of the untrimmed value, unlike the exact trimmed matches used for the
                // percentage rates.
                if (dtRekord["VATSymbolA"].ToString().Contains("nd")) sWiersz = sWiersz + dtRekord["KwotaNettoA"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolB"].ToString().Contains("nd")) sWiersz = sWiersz + dtRekord["KwotaNettoB"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolC"].ToString().Contains("nd")) sWiersz = sWiersz + dtRekord["KwotaNettoC"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolD"].ToString().Contains("nd")) sWiersz = sWiersz + dtRekord["KwotaNettoD"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolE"].ToString().Contains("nd")) sWiersz = sWiersz + dtRekord["KwotaNettoE"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolF"].ToString().Contains("nd")) sWiersz = sWiersz + dtRekord["KwotaNettoF"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolG"].ToString().Contains("nd")) sWiersz = sWiersz + dtRekord["KwotaNettoG"].ToString().Replace(",", ".") + "|";
                else sWiersz = sWiersz + "0.00|";

                // Net amount of the first slot whose symbol contains zw, or zero.
                if (dtRekord["VATSymbolA"].ToString().Contains("zw")) sWiersz = sWiersz + dtRekord["KwotaNettoA"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolB"].ToString().Contains("zw")) sWiersz = sWiersz + dtRekord["KwotaNettoB"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolC"].ToString().Contains("zw")) sWiersz = sWiersz + dtRekord["KwotaNettoC"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolD"].ToString().Contains("zw")) sWiersz = sWiersz + dtRekord["KwotaNettoD"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolE"].ToString().Contains("zw")) sWiersz = sWiersz + dtRekord["KwotaNettoE"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolF"].ToString().Contains("zw")) sWiersz = sWiersz + dtRekord["KwotaNettoF"].ToString().Replace(",", ".") + "|";
                else if (dtRekord["VATSymbolG"].ToString().Contains("zw")) sWiersz = sWiersz + dtRekord["KwotaNettoG"].ToString().Replace(",", ".") + "|";
                else sWiersz = sWiersz + "0.00|";

                // The 0% net amount closes the line with no trailing separator, so each line ends
                // without a pipe.
                if (dtRekord["VATSymbolA"].ToString().Trim() == "0%") sWiersz = sWiersz + dtRekord["KwotaNettoA"].ToString().Replace(",", ".");
                else if (dtRekord["VATSymbolB"].ToString().Trim() == "0%") sWiersz = sWiersz + dtRekord["KwotaNettoB"].ToString().Replace(",", ".");
                else if (dtRekord["VATSymbolC"].ToString().Trim() == "0%") sWiersz = sWiersz + dtRekord["KwotaNettoC"].ToString().Replace(",", ".");
                else if (dtRekord["VATSymbolD"].ToString().Trim() == "0%") sWiersz = sWiersz + dtRekord["KwotaNettoD"].ToString().Replace(",", ".");
                else if (dtRekord["VATSymbolE"].ToString().Trim() == "0%") sWiersz = sWiersz + dtRekord["KwotaNettoE"].ToString().Replace(",", ".");
                else if (dtRekord["VATSymbolF"].ToString().Trim() == "0%") sWiersz = sWiersz + dtRekord["KwotaNettoF"].ToString().Replace(",", ".");
                else if (dtRekord["VATSymbolG"].ToString().Trim() == "0%") sWiersz = sWiersz + dtRekord["KwotaNettoG"].ToString().Replace(",", ".");
                else sWiersz = sWiersz + "0.00";

                // Because the category flags are exclusive, each line lands in exactly one of the
                // four files.
                if (bCzyDetalista)
                    swFVDetalista.WriteLine(sWiersz);
                else if (bCzyKorekta)
                    swFVKorekta.WriteLine(sWiersz);
                else if (bCzyZaliczka)
                    swFVZaliczka.WriteLine(sWiersz);
                else
                    swFV.WriteLine(sWiersz);
            }

            // Closing flushes the buffered writers; without this step, lines still held in the
            // buffers would never reach the files.
            swFVDetalista.Close();
            swFVKorekta.Close();
            swFVZaliczka.Close();
            swFV.Close();

            return true;
        }

        /// <summary>
        /// Formats with a two-digit day, two-digit month and four-digit year joined by dashes; the
        /// 5th of March gives 05-03 followed by the year.
        /// </summary>
        private String DataErgo(DateTime dtDataWejsciowa)
        {
            return dtDataWejsciowa.ToString("dd-MM-yyyy");
        }

        #endregion ZapiszWyniki

        /// <summary>
        /// Starts as an empty DataSet and is replaced by the result of each PobierzDane call.
        /// </summary>
        private DataSet dsWynik = new DataSet();
    }
}
