/*
 * Builds accounting export text files from data loaded by a SQL query. PobierzDane must run first:
 * it fills the shared DaneProFinn DataSet, and ZapiszWyniki then reads that DataSet's tables by
 * position and writes one file per non-empty table into the given folder. Table 0 holds invoice
 * headers, with VAT summary rows in table 1 and payment rows in table 2, all matched by
 * UnikalnyIdentyfikator. Table 3 holds sales lines, table 4 warehouse documents and table 5
 * receipts. Every output line is a list of double-quoted fields joined by commas.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Kontrolki;
using Narzedzia;
using Zasoby;
using Zestawienia;


namespace ExportDoFK
{
    public class ExportFKProFinn : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Shared between the two methods: replaced on each PobierzDane call and read only by table
        /// index in ZapiszWyniki.
        /// </summary>
        private System.Data.DataSet DaneProFinn = new System.Data.DataSet();

        /// <summary>
        /// Passes the store, till, document-type and date filters to the SQL helper together with
        /// the connection POlaczenie inherited from the base class, then reports whether usable
        /// data came back.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            Boolean Wykonano = false;
            DaneProFinn = SQLDostep.SqlKomendy.PobranieDanychFKProFinn(POlaczenie, Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
            if (DaneProFinn != null)
            {
                // A null result or a DataSet with zero or one table leaves Wykonano false, so the
                // caller sees a failed load.
                if (DaneProFinn.Tables.Count > 1)
                {
                    Wykonano = true;
                }
            }

            return Wykonano;
        }

        /// <summary>
        /// Reads tables 0 to 5 of DaneProFinn and returns false only when an output file cannot be
        /// opened. Files written by earlier sections stay on disk in that case.
        /// </summary>
        public override Boolean ZapiszWyniki(string Sciezka)
        {
            // One writer per output file. Each is opened only when its source table has rows and
            // is closed at the end of its own section.
            StreamWriter SWNaglowki, SPSprzedaz, SPMagazyn, SWST;

            // The false argument means no UTF-8 byte order mark is written at the start of the
            // files.
            UTF8Encoding Encoder = new UTF8Encoding(false);

            string Linijka = string.Empty;
            // Identyfikator is the document being written. IdentyfikatorZap holds the previous
            // sales document in the PGSPRT section, and its start value of 0 means no document has
            // been seen yet.
            Int64 Identyfikator = 0;
            Int64 IdentyfikatorZap = 0;
            // These keep the previous sales row's location and seller, so payment lines written
            // after a document change still carry that document's values.
            string Magazyn = string.Empty;
            string MagazynSkrot = string.Empty;
            string Sprzedawca = string.Empty;
            string SprzedawcaNazwa = string.Empty;
            string KontoKlienta = string.Empty;

            #region PGFAKZ.TXT
            // Header file: each header line is followed directly by its T summary lines and then
            // its Z payment lines.
            if (DaneProFinn.Tables[0].Rows.Count > 0)
            {
                try
                {
                    // The second argument false overwrites any existing file of the same name
                    // instead of appending to it.
                    SWNaglowki = new StreamWriter(Sciezka + "\\PGFAKZ.txt", false, Encoder);
                }
                catch (Exception ex)
                {
                    MBox.PokazKomunikatBledu(ex.Message);
                    return false;
                }

                foreach (DataRow Wiersz in DaneProFinn.Tables[0].Rows)
                {
                    Identyfikator = System.Convert.ToInt64(Wiersz["UnikalnyIdentyfikator"]);

                    // Record type N, then the document id. For id 1234 the line starts
                    // "N","1234"," and the opening quote of the next field is already written.
                    Linijka = "\"N\",\"" + Identyfikator.ToString() + "\",\"";


                    // Documents of type Dokumenty.FSr get K in the third field; every other
                    // document type gets F.
                    if (System.Convert.ToByte(Wiersz["DORID"]) == (Byte)Dokumenty.FSr)
                    {
                        Linijka = Linijka + "K" + "\",\"";
                    }
                    else
                    {
                        Linijka = Linijka + "F" + "\",\"";
                    }

                    // Dates use dd.MM.yyyy and the creation time uses HH:mm. Amounts have commas
                    // replaced by dots, so 12,50 under a comma-decimal culture is written as
                    // 12.50. The empty quoted pairs keep later fields at fixed positions, and the
                    // line ends with its last field closed.
                    Linijka = Linijka + System.Convert.ToDateTime(Wiersz["DataUtworzenia"]).ToString("dd.MM.yyyy") + "\",\"" + System.Convert.ToDateTime(Wiersz["DataUtworzenia"]).ToString("HH:mm") + "\",\"" +
                          Wiersz["LOKSkrot"].ToString().Trim() + "\",\"" + Wiersz["LOKNazwa"].ToString().Trim() + "\",\"" + Wiersz["PelnyNrDokumentu"].ToString().Trim() + "\",\"" +
                          Wiersz["DokumentKorygowany"].ToString().Trim() + "\",\"" + System.Convert.ToDateTime(Wiersz["DataDokumentu"]).ToString("dd.MM.yyyy") + "\",\"" +
                          System.Convert.ToDateTime(Wiersz["DataWplywu"]).ToString("dd.MM.yyyy") + "\",\"" + Wiersz["WartoscNetto"].ToString().Replace(",", ".") + "\",\"" +
                          Wiersz["WartoscVAT"].ToString().Replace(",", ".") + "\",\"" + Wiersz["WartoscBrutto"].ToString().Replace(",", ".") + "\",\"" + Wiersz["KONID"].ToString().Trim() + "\",\"" +
                          Wiersz["KONKonto"].ToString().Trim() + "\",\"" + Wiersz["KONNIP"].ToString().Trim() + "\",\"" + Wiersz["KONNazwa"].ToString().Trim() + "\",\"\",\"\",\"" +
                          Wiersz["KONKodPocztowy"].ToString().Trim() + "\",\"" + Wiersz["KONMiasto"].ToString().Trim() + "\",\"" + Wiersz["KONUlica"].ToString().Trim() + "\",\"\",\"\"";

                    //zapis linijki do pliku 
                    SWNaglowki.WriteLine(Linijka);
                    #region Podsumowanie
                    // Scans all of table 1 for each header and writes the matching rows in table
                    // order. A header with no match gets no T lines.
                    foreach (DataRow dr in DaneProFinn.Tables[1].Rows)
                    {
                        if (Identyfikator == System.Convert.ToInt64(dr["UnikalnyIdentyfikator"]))
                        {
                            Linijka = "\"T\",\"" + Identyfikator.ToString() + "\",\"";


                            // VATProcent is written through plain ToString without the
                            // comma-to-dot replacement used for the amounts.
                            Linijka = Linijka + dr["VATProcent"].ToString() + "\",\""

                            + dr["VATSymbol"].ToString().Trim() + "\",\"" + dr["KwotaNetto"].ToString().Replace(",", ".") + "\",\""
                            + dr["KwotaVAT"].ToString().Replace(",", ".") + "\",\""
                            + dr["KwotaBrutto"].ToString().Replace(",", ".") + "\"";

                            SWNaglowki.WriteLine(Linijka);
                        }
                    }
                    #endregion

                    #region Zaplaty
                    // Payment rows are matched the same way and come after all T lines of the same
                    // document.
                    foreach (DataRow dr in DaneProFinn.Tables[2].Rows)
                    {
                        if (Identyfikator == System.Convert.ToInt64(dr["UnikalnyIdentyfikator"]))
                        {
                            Linijka = "\"Z\",\"" + Identyfikator.ToString() + "\",\"";


                            // FPLNazwa is written untrimmed, unlike most other text fields in this
                            // file.
                            Linijka = Linijka + dr["FPLID"].ToString() + "\",\"" + dr["FPLNazwa"].ToString() + "\",\""
                            + dr["Kwota"].ToString().Replace(",", ".") + "\",\"" + (System.Convert.ToDateTime(dr["TerminPlatnosci"])).ToString("dd.MM.yyyy") + "\"";

                            SWNaglowki.WriteLine(Linijka);
                        }
                    }
                    #endregion



                }

                // Closing flushes the buffered lines to disk.
                SWNaglowki.Close();
            }

            #endregion




            #region PGSPRT
            // Sales file: each T line comes from a row of table 3. A document's Z payment lines
            // are written when the next row has a different id, so the rows of one document are
            // expected to be adjacent.
            if (DaneProFinn.Tables[3].Rows.Count > 0)
            {
                try
                {
                    SPSprzedaz = new StreamWriter(Sciezka + "\\PGSPRT.txt", false, Encoder);
                }
                catch (Exception ex)
                {
                    MBox.PokazKomunikatBledu(ex.Message);
                    return false;
                }

                foreach (DataRow Wiersz in DaneProFinn.Tables[3].Rows)
                {
                    Identyfikator = System.Convert.ToInt64(Wiersz["UnikalnyIdentyfikator"]);
                    // On an id change after the first document, the previous document's payments
                    // are written. This check must run before the assignments below, which
                    // overwrite the saved location and seller. With ids 5, 5, 7, the first row of
                    // 7 writes the Z lines of 5 before the T line of 7.
                    if (IdentyfikatorZap != Identyfikator && IdentyfikatorZap > 0)
                    {
                        foreach (DataRow Zaplaty in DaneProFinn.Tables[2].Rows)
                        {
                            if (System.Convert.ToInt64(Zaplaty["UnikalnyIdentyfikator"]) == IdentyfikatorZap)
                            {
                                // Payment line: N, Z, due date, location, seller number and name,
                                // payment form id and name, empty fields, the amount twice and a
                                // closing 0.
                                Linijka = "\"N\",\"Z\",\"" + System.Convert.ToDateTime(Zaplaty["TerminPlatnosci"]).ToString("dd.MM.yyyy") + "\",\"" + Magazyn + "\",\"" + MagazynSkrot + "\",\""
                                  + Sprzedawca + "\",\"" + SprzedawcaNazwa + "\",\"" + Zaplaty["FPLID"].ToString() + "\",\"" + Zaplaty["FPLNazwa"].ToString() + "\",\""
                                  + "\",\"\",\"\",\"\",\"" + Zaplaty["Kwota"].ToString().Replace(",", ".") + "\",\"\",\"\",\""
                                  + Zaplaty["Kwota"].ToString().Replace(",", ".") + "\",\"0\"";
                                SPSprzedaz.WriteLine(Linijka);

                            }
                        }
                    }

                    System.Convert.ToByte(Wiersz["DOTID"]);

                    // Saved for the Z lines that are written once this document's rows end.
                    Magazyn = Wiersz["LOKSkrot"].ToString().Trim();
                    MagazynSkrot = Wiersz["LOKNazwa"].ToString().Trim();
                    Sprzedawca = Wiersz["SSPNr"].ToString().Trim();
                    SprzedawcaNazwa = Wiersz["SSPNazwa"].ToString().Trim();
                    KontoKlienta = Wiersz["KONKonto"].ToString().Trim();

                    // Sales line: N, T, document date, location, the client account twice, Konto
                    // twice, VAT rate and symbol, three zero fields, net, VAT and gross amounts,
                    // and a trailing 0.00.
                    Linijka = "\"N\",\"T\",\"" + System.Convert.ToDateTime(Wiersz["DataDokumentu"]).ToString("dd.MM.yyyy") + "\",\"" + Magazyn + "\",\"" + MagazynSkrot + "\",\""
                    + KontoKlienta + "\",\"" + KontoKlienta + "\",\""
                    + Wiersz["Konto"].ToString().Trim() + "\",\"" + Wiersz["Konto"].ToString().Trim() + "\",\""

                    + Wiersz["VATProcent"].ToString() + "\",\""

                    + Wiersz["VATSymbol"].ToString().Trim() + "\",\"0.00\",\"0.00\",\"0.00\",\"" + Wiersz["WartoscNetto"].ToString().Replace(",", ".") + "\",\""
                    + Wiersz["WartoscVAT"].ToString().Replace(",", ".") + "\",\""
                    + Wiersz["WartoscBrutto"].ToString().Replace(",", ".") + "\",\"0.00\"";

                    SPSprzedaz.WriteLine(Linijka);

                    // Recording the id here lets the next row detect a document change.
                    IdentyfikatorZap = Identyfikator;
                }

                // No later row triggers the flush for the last document, so its payments are
                // written here. When the table has rows, IdentyfikatorZap holds that last id.
                foreach (DataRow Zaplaty in DaneProFinn.Tables[2].Rows)
                {
                    if (System.Convert.ToInt64(Zaplaty["UnikalnyIdentyfikator"]) == IdentyfikatorZap)
                    {
                        Linijka = "\"N\",\"Z\",\"" + System.Convert.ToDateTime(Zaplaty["TerminPlatnosci"]).ToString("dd.MM.yyyy") + "\",\"" + Magazyn + "\",\"" + MagazynSkrot + "\",\""
                          + Sprzedawca + "\",\"" + SprzedawcaNazwa + "\",\"" + Zaplaty["FPLID"].ToString() + "\",\"" + Zaplaty["FPLNazwa"].ToString() + "\",\""
                          + "\",\"\",\"\",\"\",\"" + Zaplaty["Kwota"].ToString().Replace(",", ".") + "\",\"\",\"\",\""
                          + Zaplaty["Kwota"].ToString().Replace(",", ".") + "\",\"0\"";
                        SPSprzedaz.WriteLine(Linijka);

                    }
                }
                SPSprzedaz.Close();
            }
            #endregion

            #region PGMAGT
            // Warehouse file: one line per row of table 4.
            if (DaneProFinn.Tables[4].Rows.Count > 0)
            {
                try
                {
                    SPMagazyn = new StreamWriter(Sciezka + "\\PGMAGT.txt", false, Encoder);
                }
                catch (Exception ex)
                {
                    MBox.PokazKomunikatBledu(ex.Message);
                    return false;
                }

                // Declared outside the loop, so a DORID that matches no case below keeps the
                // previous row's code; before any match it is empty.
                string typDokumentu = string.Empty;

                foreach (DataRow Wiersz in DaneProFinn.Tables[4].Rows)
                {
                    // Maps the document type id to the two-letter code written into the line.
                    switch (System.Convert.ToInt32(Wiersz["DORID"]))
                    {
                        case (int)Dokumenty.PZ:
                            typDokumentu = "PZ";
                            break;
                        case (int)Dokumenty.ZW:
                            typDokumentu = "ZW";
                            break;
                        case (int)Dokumenty.MW:
                            typDokumentu = "MW";
                            break;
                        case (int)Dokumenty.MP:
                            typDokumentu = "MP";
                            break;
                        case (int)Dokumenty.RW:
                            typDokumentu = "RW";
                            break;
                        case (int)Dokumenty.RI:
                            typDokumentu = "RI";
                            break;
                        case (int)Dokumenty.KO:
                            typDokumentu = "KO";
                            break;
                        case (int)Dokumenty.RZ:
                            typDokumentu = "RZ";
                            break;
                        case (int)Dokumenty.RO:
                            typDokumentu = "RO";
                            break;
                        case (int)Dokumenty.PP:
                            typDokumentu = "PP";
                            break;
                        case (int)Dokumenty.TP:
                            typDokumentu = "TP";
                            break;
                        case (int)Dokumenty.TW:
                            typDokumentu = "TW";
                            break;
                        case (int)Dokumenty.RP:
                            typDokumentu = "RP";
                            break;
                    }

                    // The first field is empty. The second is R when KwotaNetto is negative and P
                    // otherwise, so -150.00 gives R and 0 gives P.
                    Linijka = "\"\",\"" + ((System.Convert.ToDecimal(Wiersz["KwotaNetto"]) < 0) ? "R" : "P") + "\",\"" + System.Convert.ToDateTime(Wiersz["DataUtworzenia"]).ToString("dd.MM.yyyy")
                        + "\",\"" + System.Convert.ToDateTime(Wiersz["DataUtworzenia"]).ToString("HH:mm")
                        + "\",\"" + Wiersz["LOKSkrot"].ToString().Trim() + "\",\"" + Wiersz["LOKNazwa"].ToString().Trim() + "\",\"" + Wiersz["MAGNr"].ToString().Trim() + "\",\"" + Wiersz["MAGNazwa"].ToString().Trim()
                        + "\",\"" + typDokumentu + "\",\"" + Wiersz["DORNazwa"].ToString().Trim() + "\",\"" + Wiersz["PelnyNrDokumentu"].ToString().Trim() + "\",\"" + System.Convert.ToDateTime(Wiersz["DataDokumentu"]).ToString("dd.MM.yyyy")
                        + "\",\"";
                    // The net amount is followed by two empty fields before the counter-account
                    // field.
                    Linijka = Linijka + Wiersz["KwotaNetto"].ToString().Replace(",", ".") + "\",\"\",\"\",\"";

                    // Counter-account field: PZ and ZW use 301/2, RI and KO use 242/1, MW and MP
                    // use the related warehouse number, and PP and RP use the row's own warehouse
                    // number. All of these are followed by an empty field. Any other type writes
                    // the client account twice.
                    switch (System.Convert.ToInt32(Wiersz["DORID"]))
                    {
                        case (int)Dokumenty.PZ:
                            Linijka = Linijka + "301/2" + "\",\"" + String.Empty + "\",\"";
                            break;
                        case (int)Dokumenty.ZW:
                            Linijka = Linijka + "301/2" + "\",\"" + String.Empty + "\",\"";
                            break;
                        case (int)Dokumenty.MW:
                            Linijka = Linijka + Wiersz["MAGNrZwiazany"].ToString().Trim() + "\",\"" + String.Empty + "\",\"";
                            break;
                        case (int)Dokumenty.MP:
                            Linijka = Linijka + Wiersz["MAGNrZwiazany"].ToString().Trim() + "\",\"" + String.Empty + "\",\"";
                            break;
                        case (int)Dokumenty.RI:
                            Linijka = Linijka + "242/1" + "\",\"" + String.Empty + "\",\"";
                            break;
                        case (int)Dokumenty.KO:
                            Linijka = Linijka + "242/1" + "\",\"" + String.Empty + "\",\"";
                            break;
                        case (int)Dokumenty.PP:
                            Linijka = Linijka + Wiersz["MAGNr"].ToString().Trim() + "\",\"" + String.Empty + "\",\"";
                            break;
                        case (int)Dokumenty.RP:
                            Linijka = Linijka + Wiersz["MAGNr"].ToString().Trim() + "\",\"" + String.Empty + "\",\"";
                            break;
                        default:
                            Linijka = Linijka + Wiersz["KONKonto"].ToString().Trim() + "\",\"" + Wiersz["KONKonto"].ToString().Trim() + "\",\"";
                            break;
                    }

                    // Negative amounts put the location short name and name at this point. Others
                    // put the document code and name followed by two empty fields.
                    Linijka = Linijka + ((System.Convert.ToDecimal(Wiersz["KwotaNetto"]) < 0) ?
                        "\",\"\"" + "\",\"" + Wiersz["LOKSkrot"].ToString().Trim() + "\",\"" + Wiersz["LOKNazwa"].ToString().Trim() + "\",\"" :

                        typDokumentu + "\",\"" + Wiersz["DORNazwa"].ToString().Trim() + "\",\"\",\"\",\"");

                    // Konto twice, then the external document number and the client short name.
                    Linijka = Linijka + Wiersz["Konto"].ToString().Trim() + "\",\"" + Wiersz["Konto"].ToString().Trim() + "\",\"" + Wiersz["NumerDokumentuObcego"].ToString().Trim() + "\",\"" + Wiersz["KONSkrot"].ToString().Trim() + "\",\"";

                    // An empty field, then the external document number again, and the closing
                    // quote that ends the line.
                    Linijka = Linijka + "\",\"" + Wiersz["NumerDokumentuObcego"].ToString().Trim() + "\"";

                    SPMagazyn.WriteLine(Linijka);
                }

                SPMagazyn.Close();
            }
            #endregion

            #region Paragony
            // Receipts file: uses the same field layout as the invoice headers, but without the id
            // field. Payment data goes on the same line instead of on separate Z lines.
            if (DaneProFinn.Tables[5].Rows.Count > 0)
            {
                try
                {
                    SWST = new StreamWriter(Sciezka + "\\PGFAKS.txt", false, Encoder);
                }
                catch (Exception ex)
                {
                    MBox.PokazKomunikatBledu(ex.Message);
                    return false;
                }


                foreach (DataRow Wiersz in DaneProFinn.Tables[5].Rows)
                {
                    Identyfikator = System.Convert.ToInt64(Wiersz["UnikalnyIdentyfikator"]);
                    Linijka = "\"N\",\"";

                    // Documents of type Dokumenty.RFSr get K; all others get F.
                    if (System.Convert.ToByte(Wiersz["DORID"]) == (Byte)Dokumenty.RFSr)
                    {
                        Linijka = Linijka + "K" + "\",\"";
                    }
                    else
                    {
                        Linijka = Linijka + "F" + "\",\"";
                    }


                    Linijka = Linijka + System.Convert.ToDateTime(Wiersz["DataUtworzenia"]).ToString("dd.MM.yyyy") + "\",\"" + System.Convert.ToDateTime(Wiersz["DataUtworzenia"]).ToString("HH:mm") + "\",\"" +
                          Wiersz["LOKSkrot"].ToString().Trim() + "\",\"" + Wiersz["LOKNazwa"].ToString().Trim() + "\",\"" + Wiersz["PelnyNrDokumentu"].ToString().Trim() + "\",\"" +
                          Wiersz["DokumentKorygowany"].ToString().Trim() + "\",\"" + System.Convert.ToDateTime(Wiersz["DataDokumentu"]).ToString("dd.MM.yyyy") + "\",\"" +
                          System.Convert.ToDateTime(Wiersz["DataWplywu"]).ToString("dd.MM.yyyy") + "\",\"" + Wiersz["WartoscNetto"].ToString().Replace(",", ".") + "\",\"" +
                          Wiersz["WartoscVAT"].ToString().Replace(",", ".") + "\",\"" + Wiersz["WartoscBrutto"].ToString().Replace(",", ".") + "\",\"" + Wiersz["KONID"].ToString().Trim() + "\",\"" +
                          Wiersz["KONKonto"].ToString().Trim() + "\",\"" + Wiersz["KONNIP"].ToString().Trim() + "\",\"" + Wiersz["KONNazwa"].ToString().Trim() + "\",\"\",\"\",\"" +
                          Wiersz["KONKodPocztowy"].ToString().Trim() + "\",\"" + Wiersz["KONMiasto"].ToString().Trim() + "\",\"" + Wiersz["KONUlica"].ToString().Trim() + "\",\"\",\"\"";


                    // The customer block above closes its last field, so the payment fields
                    // continue the same quoted, comma-separated line after a comma.
                    Linijka = Linijka + ",\"" + Wiersz["FPLNr"].ToString().Trim() + "\",\"" + Wiersz["FPLNazwa"].ToString().Trim() + "\",\"" + Wiersz["WartoscBrutto"].ToString().Replace(",", ".")
                     + "\",\"" + System.Convert.ToDateTime(Wiersz["TerminPlatnosci"]).ToString("dd.MM.yyyy")

                     + "\",\"\"";


                    // The payment block writes WartoscBrutto as the paid amount and ends with one
                    // empty field.
                    SWST.WriteLine(Linijka);
                }

                SWST.Close();
            }
            #endregion
            // Also returns true when every table was empty and no file was written.
            return true;
        }


    }
}
