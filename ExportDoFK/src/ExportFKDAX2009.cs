/*
 * Turns the results of two database queries into up to five XML files for a ledger: sales bills
 * with their payments and customers, cash payments grouped by document date, warehouse documents,
 * stock levels, and purchase invoices. PobierzDane stores both results in fields and rebuilds the
 * five file names from the date string. ZapiszWyniki then reads those same fields and uses the
 * DOTID values in the header table to decide which files to build. Each file is assembled in its
 * own XmlDocument and written under the given folder. Detail rows are grouped under a document by
 * comparing each row's identifier with the previous one, so the order of rows in the query results
 * shapes the output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using Narzedzia;


namespace ExportDoFK
{
    /// <summary>
    /// Builds the daily ledger export as XML files: sales, cash, warehouse, stock levels and
    /// purchase invoices. PobierzDane must run first, because ZapiszWyniki reads the data sets and
    /// file names it fills.
    /// </summary>
    public class ExportFKDAX2009 : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// DaneFK is read by table index: 0 holds document headers, 1 and 2 sales detail lines, 3
        /// payments, 4 customers, 5 warehouses, 6 warehouse document lines and 7 purchase invoice
        /// lines. PobierzDane therefore requires at least 8 tables.
        /// </summary>
        DataSet DaneFK = new DataSet();
        /// <summary>
        /// Holds the stock query result, and ZapiszWyniki reads only its first table. Until
        /// PobierzDane runs, both DataSet fields are empty, with no tables, so ZapiszWyniki throws
        /// on its first Tables[0] lookup.
        /// </summary>
        DataSet DaneFKStany = new DataSet();
        /// <summary>
        /// These default names are used only if PobierzDane never runs. It replaces all five with
        /// names that carry the day and month.
        /// </summary>
        string strNazwaPlikuSprzedaz = "ZALTAREN_Sprzedaz.xml";
        string strNazwaPlikuMagazyn = "ZALTAREN_Magazyn.xml";
        string strNazwaPlikuKasa = "ZALTAREN_Kasa.xml";
        string strNazwaPlikuStany = "ZALTAREN_Stany.xml";
        /// <summary>
        /// ZapiszWyniki joins each name to the output folder with a backslash, so each one has to
        /// stay a bare file name with no folder part.
        /// </summary>
        string strNazwaPlikuFVZ = "ZALTAREN_FVZ.xml";
        #region Pobranie
        /// <summary>
        /// Returns false when either query yields null or too few tables. The file names are still
        /// rebuilt from Daty, so Daty must be long enough for both Substring calls or they throw.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            // The flag starts true and either failed check turns it false. Both queries still run
            // and the file names are still rebuilt, so a false result does not leave the fields as
            // they were.
            bool ZakonczonySukcesem = true;
            // The previous DataSet is replaced outright. If the query returns null, DaneFK stays
            // null, and a later ZapiszWyniki fails on its first table lookup instead of quietly
            // skipping files.
            DaneFK = SQLDostep.SqlKomendy.PobranieDanychFKDAX(new SqlPolaczenie(), Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
            // Fewer than 8 tables would make the Tables[7] lookup in the purchase invoice export
            // throw, so such a result counts as a failure.
            if (DaneFK == null || DaneFK.Tables.Count < 8)
            {
                ZakonczonySukcesem = false;
            }
            // Only the 18 characters starting at index 19 of Daty reach the stock query. Daty must
            // therefore have at least 37 characters.
            DaneFKStany = SQLDostep.SqlKomendy.PobranieStanowDAX(new SqlPolaczenie(), Magazyny, Daty.Substring(19, 18));
            // Only Tables[0] of the stock set is read later, so one table is enough to count as
            // success here. The stock query receives the warehouses and the cut date text, but not
            // the CzyWszystkie flag.
            if (DaneFKStany == null || DaneFKStany.Tables.Count == 0)
            {
                ZakonczonySukcesem = false;
            }

            // Takes characters 25 to 29 of Daty and drops the dashes. If those characters are
            // "03-15", every file name gets the suffix "0315".
            string DataDzienMiesiac = Daty.Substring(25, 5).Replace("-", "");
            // All five names share one day-and-month suffix, and File.WriteAllText replaces an
            // existing file. A second run for the same day and month in the same folder therefore
            // overwrites the earlier files.
            strNazwaPlikuSprzedaz = "ZALTAREN_Sprzedaz_" + DataDzienMiesiac + ".xml";
            strNazwaPlikuMagazyn = "ZALTAREN_Magazyn_" + DataDzienMiesiac + ".xml";
            strNazwaPlikuKasa = "ZALTAREN_Kasa_" + DataDzienMiesiac + ".xml";
            strNazwaPlikuStany = "ZALTAREN_Stany_" + DataDzienMiesiac + ".xml";
            strNazwaPlikuFVZ = "ZALTAREN_FVZ_" + DataDzienMiesiac + ".xml";
            return ZakonczonySukcesem;
        }
        #endregion

        /// <summary>
        /// Each file is written only when the header table has at least one row of the matching
        /// DOTID group. The stock file goes with the warehouse file. The method always returns
        /// true, and any write failure surfaces as an exception.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // These checks decide which files exist at all. A DOTID outside these groups appears
            // in no file.
            bool ZapisacSprzedaz = DaneFK.Tables[0].Select("DOTID = 2 or DOTID = 6").Length > 0;
            // DOTID 1 only decides whether the warehouse and stock files are written. The
            // warehouse loop itself reads every row of table 6 and never checks DOTID, so its
            // content does not depend on which header rows matched.
            bool ZapisacMagazyn = DaneFK.Tables[0].Select("DOTID = 1").Length > 0;
            bool ZapisacKase = DaneFK.Tables[0].Select("DOTID = 3 or DOTID = 4").Length > 0;
            // DOTID 5 gates the purchase invoice file, and that file's bill loop checks DOTID 5
            // again row by row. Select returns the matching DataRow objects as an array, and only
            // its length is used here.
            bool ZapisacFVZ = DaneFK.Tables[0].Select("DOTID = 5").Length > 0;


            // Each of the four blocks declares its own document and local variables. Nothing
            // passes from one file to the next except the two DataSet fields and the file names.
            if (ZapisacSprzedaz)
            {
                XmlDocument plik = new XmlDocument();
                // The declaration and an empty Export root are parsed from a literal. Every later
                // node is created from this same document, because XmlDocument refuses to append
                // nodes that another document created.
                plik.LoadXml("<?xml version='1.0' encoding='WINDOWS-1250'?><Export></Export>");
                //Deklaracja i główny element
                XmlNode korzenPliku = plik.DocumentElement;
                // The PropertyId attribute on the root tells this export apart from the others.
                // Each of the five documents sets its own value on an otherwise identical root.
                XmlAttribute korzenPlikuAtrybuty = plik.CreateAttribute("PropertyId");
                korzenPlikuAtrybuty.Value = "ZALTAREN_sprzedaz";
                korzenPliku.Attributes.Append(korzenPlikuAtrybuty);

                //Element
                XmlElement BillList = plik.CreateElement("BillList");
                // BillList is attached to the root before any bill is read. It therefore comes
                // before PaymentList and ContactList in the output, and it is present, empty, even
                // if no header row qualifies.
                korzenPliku.AppendChild(BillList);

                // Detail rows for one document are attached to the element opened by its first
                // header row. Rows with the same UnikalnyIdentyfikator must therefore be
                // consecutive, or the document is emitted twice.
                Int64 BillIDAktualny = 0;
                // These two elements are never appended anywhere. They only give the variables a
                // value until the first qualifying header replaces both with elements that are
                // attached to the bill.
                XmlElement Bill = plik.CreateElement("Bill");
                XmlElement BillTransactions2 = plik.CreateElement("BillTransactions2");
                //przygotowanie pliku XML
                foreach (DataRow NaglowekDokumentu in DaneFK.Tables[0].Rows)
                {
                    #region Bill
                    // This repeats the DOTID test behind ZapisacSprzedaz, so cash, warehouse and
                    // purchase headers in the same table are skipped. Convert.ToByte throws if a
                    // DOTID is not numeric or is above 255.
                    if (Convert.ToByte(NaglowekDokumentu["DOTID"]) == 2 || Convert.ToByte(NaglowekDokumentu["DOTID"]) == 6)
                    {
                        // A header row repeating the current identifier adds nothing, since its
                        // details were already pulled by Select for the whole identifier.
                        if (BillIDAktualny != Convert.ToInt64((NaglowekDokumentu["UnikalnyIdentyfikator"])))
                        {
                            // BillIDAktualny starts at 0. A header whose identifier is 0 therefore
                            // counts as already seen and never opens a Bill, so none of its detail
                            // or header data reaches the sales list.
                            BillIDAktualny = Convert.ToInt64((NaglowekDokumentu["UnikalnyIdentyfikator"]));

                            Bill = plik.CreateElement("Bill");
                            XmlAttribute Billid = plik.CreateAttribute("id");
                            // The identifier goes into the id attribute as text. The same value,
                            // converted to Int64, selects this bill's rows in tables 1, 2 and 3
                            // below.
                            Billid.Value = NaglowekDokumentu["UnikalnyIdentyfikator"].ToString();
                            Bill.Attributes.Append(Billid);
                            BillList.AppendChild(Bill);

                            XmlElement BillHdr = plik.CreateElement("BillHdr");
                            Bill.AppendChild(BillHdr);

                            XmlElement BillNr = plik.CreateElement("BillNr");
                            string TextBillNr = NaglowekDokumentu["PelnyNrDokumentu"].ToString();
                            BillNr.InnerText = TextBillNr;
                            BillHdr.AppendChild(BillNr);

                            XmlElement Object = plik.CreateElement("Object");
                            // Trim strips leading and trailing whitespace from the location code.
                            // The document number above is written as it comes, without trimming.
                            string TextObject = NaglowekDokumentu["LOKSkrot"].ToString().Trim();
                            Object.InnerText = TextObject;
                            BillHdr.AppendChild(Object);

                            XmlElement BillType = plik.CreateElement("BillType");
                            string TextBillType = "";
                            // DOTID 6 with DORID 201 is an invoice. Any other DORID under DOTID 6
                            // is written as an adjustment, and DOTID 2 is written as fiscal.
                            if (Convert.ToByte(NaglowekDokumentu["DOTID"]) == 6)
                            {
                                // Convert.ToByte limits DORID to 0 through 255. A larger value
                                // throws instead of falling into the adjustment branch.
                                if (Convert.ToByte(NaglowekDokumentu["DORID"]) == 201)
                                {
                                    TextBillType = "Fiscal-Invoice";
                                }
                                else
                                {
                                    TextBillType = "Fiscal-Invoice-Adjustement";
                                }
                            }
                            else
                            {
                                TextBillType = "Fiscal";
                            }
                            BillType.InnerText = TextBillType;
                            BillHdr.AppendChild(BillType);

                            XmlElement AddressId = plik.CreateElement("AddressId");
                            // A DBNull KONID turns into an empty string through ToString. The zero
                            // check below does not catch that case, so such a bill gets an empty
                            // AddressId.
                            string TextAddressId = NaglowekDokumentu["KONID"].ToString();
                            // A KONID of 0 is written as the fixed customer "K99999", so the
                            // ledger always receives a non-empty customer code.
                            if (TextAddressId == "0") TextAddressId = "K99999";
                            AddressId.InnerText = TextAddressId;
                            BillHdr.AppendChild(AddressId);

                            XmlElement SellDate = plik.CreateElement("SellDate");
                            // The value's ToString follows the current culture. The 10-character
                            // cut gives exactly the date part only when that culture prints a
                            // zero-padded date with a four-digit year first.
                            string TextSellDate = NaglowekDokumentu["DataSprzedazy"].ToString();
                            // Keeps only the first 10 characters of the culture-formatted date
                            // text. A shorter string throws.
                            SellDate.InnerText = TextSellDate.Substring(0, 10);
                            BillHdr.AppendChild(SellDate);

                            XmlElement BillDate = plik.CreateElement("BillDate");
                            // The document date is cut the same way as the sale date. In a culture
                            // that does not pad a single-digit day or month, the ten characters
                            // can run into the time part.
                            string TextBillDate = NaglowekDokumentu["DataDokumentu"].ToString();
                            BillDate.InnerText = TextBillDate.Substring(0, 10);
                            BillHdr.AppendChild(BillDate);

                            XmlElement BillNote = plik.CreateElement("BillNote");
                            // The note is written untrimmed and can be empty. Setting InnerText
                            // escapes markup characters, so any text stored in Opis still yields
                            // well-formed XML.
                            string TextBillNote = NaglowekDokumentu["Opis"].ToString();
                            BillNote.InnerText = TextBillNote;
                            BillHdr.AppendChild(BillNote);

                            XmlElement ReferenceBillNr = plik.CreateElement("ReferenceBillNr");
                            string TextReferenceBillNr = string.Empty;
                            // For an invoice issued to a receipt, the reference is the document's
                            // own number. Otherwise it is the number of the corrected document.
                            if (Convert.ToBoolean(NaglowekDokumentu["CzyFVDoParagonu"]))
                            {
                                TextReferenceBillNr = NaglowekDokumentu["PelnyNrDokumentu"].ToString();
                            }
                            else
                            {
                                // A DBNull DokumentKorygowany becomes an empty ReferenceBillNr,
                                // which is how a document that corrects nothing appears.
                                TextReferenceBillNr = NaglowekDokumentu["DokumentKorygowany"].ToString();
                            }
                            ReferenceBillNr.InnerText = TextReferenceBillNr;
                            BillHdr.AppendChild(ReferenceBillNr);

                            // The filter text is built from the Int64 value, so it compares
                            // numbers and needs no quotes. Table 3 rows also carry a DOTID, but
                            // this lookup matches on the identifier alone.
                            DataRow[] NaglowekPlatnosci = DaneFK.Tables[3].Select("UnikalnyIdentyfikator = " + Convert.ToInt64(NaglowekDokumentu["UnikalnyIdentyfikator"]));
                            // Only the first payment row feeds the header. Further payments of the
                            // same bill appear only in PaymentList.
                            if (NaglowekPlatnosci.Length > 0)
                            {
                                DataRow NaglowekPlatnosciRekord = NaglowekPlatnosci[0];

                                XmlElement PaymentId = plik.CreateElement("PaymentId");
                                string TextPaymentId = NaglowekPlatnosciRekord["FPLID"].ToString();
                                PaymentId.InnerText = TextPaymentId;
                                BillHdr.AppendChild(PaymentId);

                                XmlElement PaymentAccountId = plik.CreateElement("PaymentAccountId");
                                // The payment account is trimmed here. The cash file writes the
                                // same Konto column from its own rows without trimming.
                                string TextPaymentAccountId = NaglowekPlatnosciRekord["Konto"].ToString().Trim();
                                PaymentAccountId.InnerText = TextPaymentAccountId;
                                BillHdr.AppendChild(PaymentAccountId);

                                XmlElement PaymentDate = plik.CreateElement("PaymentDate");
                                string TextPaymentDate = NaglowekPlatnosciRekord["TerminPlatnosci"].ToString();
                                // The payment term is cut to ten characters like the header dates.
                                // No five-year check is made here, unlike in the cash file, so
                                // whatever date the row holds is written.
                                PaymentDate.InnerText = TextPaymentDate.Substring(0, 10);
                                BillHdr.AppendChild(PaymentDate);
                            }

                            // BillTransactions1 is created even when table 1 has no rows for this
                            // bill. Such a bill carries an empty element instead of none.
                            XmlElement BillTransactions1 = plik.CreateElement("BillTransactions1");
                            Bill.AppendChild(BillTransactions1);

                            // Table 1 rows become Transaction1 elements that hold only the VAT
                            // rate and the three amounts, with no account. Purchase bills also
                            // read table 1 by identifier, so this table serves both kinds of bill.
                            DataRow[] Szczegoly1 = DaneFK.Tables[1].Select("UnikalnyIdentyfikator = " + Convert.ToInt64(NaglowekDokumentu["UnikalnyIdentyfikator"]));

                            foreach (DataRow Szczegol1 in Szczegoly1)
                            {
                                XmlElement Transaction1 = plik.CreateElement("Transaction1");
                                BillTransactions1.AppendChild(Transaction1);

                                XmlElement TaxAccountId = plik.CreateElement("TaxAccountId");
                                // Removing the percent sign and trimming turns a symbol such as
                                // "23%" into "23". A symbol without a percent sign passes through
                                // unchanged, apart from the trim.
                                string TextTaxAccountId = (Szczegol1["VATSymbol"].ToString()).Replace("%", "").Trim();
                                TaxAccountId.InnerText = TextTaxAccountId;
                                Transaction1.AppendChild(TaxAccountId);

                                XmlElement GrossAmount = plik.CreateElement("GrossAmount");
                                // Amounts are written from the column's ToString. A numeric column
                                // follows the current culture, so its decimal separator can be a
                                // comma.
                                string TextKwotaBrutto = Szczegol1["KwotaBrutto"].ToString().Trim();
                                GrossAmount.InnerText = TextKwotaBrutto;
                                Transaction1.AppendChild(GrossAmount);

                                // The element written here is named NettAmount, and the same name
                                // appears in every transaction list of both bill files.
                                XmlElement NetAmount = plik.CreateElement("NettAmount");
                                string TextKwotaNetto = Szczegol1["KwotaNetto"].ToString().Trim();
                                NetAmount.InnerText = TextKwotaNetto;
                                Transaction1.AppendChild(NetAmount);

                                XmlElement TaxAmount = plik.CreateElement("TaxAmount");
                                string TextTaxAmount = Szczegol1["KwotaVAT"].ToString().Trim();
                                TaxAmount.InnerText = TextTaxAmount;
                                Transaction1.AppendChild(TaxAmount);
                            }
                            // A fresh BillTransactions2 is created for each bill and assigned to
                            // the outer variable. The Transaction2 rows below then attach to the
                            // bill that was just opened.
                            BillTransactions2 = plik.CreateElement("BillTransactions2");
                            Bill.AppendChild(BillTransactions2);

                            // Table 2 lines carry their own Konto. That account feeds only the
                            // department below, because the article account written for sales
                            // lines is fixed.
                            DataRow[] Szczegoly2 = DaneFK.Tables[2].Select("UnikalnyIdentyfikator = " + Convert.ToInt64(NaglowekDokumentu["UnikalnyIdentyfikator"]));

                            foreach (DataRow Szczegol2 in Szczegoly2)
                            {
                                string DaneKonta = Szczegol2["Konto"].ToString();
                                string DaneKosztu = string.Empty;

                                XmlElement Transaction2 = plik.CreateElement("Transaction2");
                                BillTransactions2.AppendChild(Transaction2);

                                XmlElement FinancialDepartmentId = plik.CreateElement("FinancialDepartmentId");
                                string TextFinancialDepartmentId = string.Empty;
                                // The department is everything before the last dash. For example,
                                // "40101-02" gives "40101", and an account with no dash is used
                                // whole.
                                int PozycjaSeparatora = DaneKonta.LastIndexOf("-");
                                if (PozycjaSeparatora < 0)
                                {
                                    TextFinancialDepartmentId = DaneKonta;
                                }
                                else
                                {
                                    // Substring(0, position) leaves the dash out. A Konto whose
                                    // only dash is its first character yields an empty department.
                                    TextFinancialDepartmentId = DaneKonta.Substring(0, (PozycjaSeparatora));
                                }
                                FinancialDepartmentId.InnerText = TextFinancialDepartmentId;
                                Transaction2.AppendChild(FinancialDepartmentId);

                                XmlElement ArticleAccountId = plik.CreateElement("ArticleAccountId");
                                // Every sales line posts to this fixed article account, whatever
                                // the row's Konto.
                                string TextDaneKonta = "702-02";
                                ArticleAccountId.InnerText = TextDaneKonta;
                                Transaction2.AppendChild(ArticleAccountId);

                                XmlElement IsAdvancedPosting = plik.CreateElement("IsAdvancedPosting");
                                // The advance-posting flag is always the text False, and
                                // AdvancedBillNr is always empty. This holds in both the sales
                                // file and the purchase file.
                                string TextIsAdvancedPosting = "False";
                                IsAdvancedPosting.InnerText = TextIsAdvancedPosting;
                                Transaction2.AppendChild(IsAdvancedPosting);

                                XmlElement AdvancedBillNr = plik.CreateElement("AdvancedBillNr");
                                string TextAdvancedBillNr = "";
                                AdvancedBillNr.InnerText = TextAdvancedBillNr;
                                Transaction2.AppendChild(AdvancedBillNr);

                                XmlElement TaxAccountId = plik.CreateElement("TaxAccountId");
                                string TextTaxAccountId = (Szczegol2["VATSymbol"].ToString()).Replace("%", "").Trim();
                                TaxAccountId.InnerText = TextTaxAccountId;
                                Transaction2.AppendChild(TaxAccountId);

                                XmlElement GrossAmount = plik.CreateElement("GrossAmount");
                                string TextKwotaBrutto = Szczegol2["KwotaBrutto"].ToString().Trim();
                                GrossAmount.InnerText = TextKwotaBrutto;
                                Transaction2.AppendChild(GrossAmount);

                                XmlElement NettAmount = plik.CreateElement("NettAmount");
                                string TextKwotaNetto = Szczegol2["KwotaNetto"].ToString().Trim();
                                NettAmount.InnerText = TextKwotaNetto;
                                Transaction2.AppendChild(NettAmount);

                                XmlElement TaxAmount = plik.CreateElement("TaxAmount");
                                string TextTaxAmount = Szczegol2["KwotaVAT"].ToString().Trim();
                                TaxAmount.InnerText = TextTaxAmount;
                                Transaction2.AppendChild(TaxAmount);
                            }
                        }
                    }
                    #endregion
                }
                #region Platnosci
                // PaymentList comes after BillList under the root. It is filled from table 3 on
                // its own, whatever bills were written above.
                XmlElement PaymentList = plik.CreateElement("PaymentList");
                korzenPliku.AppendChild(PaymentList);

                BillIDAktualny = 0;
                // The counter runs across the whole file and is never reset per bill. Each payment
                // reference therefore differs even for several payments of one bill.
                int Paragon = 0;
                foreach (DataRow NaglowekDokumentuPlatnosc in DaneFK.Tables[3].Rows)
                {
                    // Payment rows are filtered by their own DOTID column. A table 3 row whose
                    // header is absent from table 0 still produces a Payment, and a bill with two
                    // payment rows gets two Payment elements with the same BillNr.
                    if (Convert.ToByte(NaglowekDokumentuPlatnosc["DOTID"]) == 2 || Convert.ToByte(NaglowekDokumentuPlatnosc["DOTID"]) == 6)
                    {
                        // The counter is incremented before it is used, so the first qualifying
                        // payment gets 1, the second 2, and so on.
                        Paragon = Paragon + 1;
                        XmlElement Payment = plik.CreateElement("Payment");
                        PaymentList.AppendChild(Payment);

                        XmlElement BillNr = plik.CreateElement("BillNr");
                        string TextBillNr = NaglowekDokumentuPlatnosc["PelnyNrDokumentu"].ToString();
                        BillNr.InnerText = TextBillNr;
                        Payment.AppendChild(BillNr);

                        XmlElement PaymentId = plik.CreateElement("PaymentId");
                        string TextPaymentId = NaglowekDokumentuPlatnosc["FPLID"].ToString();
                        PaymentId.InnerText = TextPaymentId;
                        Payment.AppendChild(PaymentId);

                        XmlElement Object = plik.CreateElement("Object");
                        string TextObject = NaglowekDokumentuPlatnosc["LOKSkrot"].ToString().Trim();
                        Object.InnerText = TextObject;
                        Payment.AppendChild(Object);

                        XmlElement PaymentGrossAmount = plik.CreateElement("PaymentGrossAmount");
                        string TextPaymentGrossAmount = NaglowekDokumentuPlatnosc["Kwota"].ToString().Trim();
                        PaymentGrossAmount.InnerText = TextPaymentGrossAmount;
                        Payment.AppendChild(PaymentGrossAmount);

                        XmlElement PaymentAccountId = plik.CreateElement("PaymentAccountId");
                        string TextPaymentAccountId = NaglowekDokumentuPlatnosc["Konto"].ToString().Trim();
                        PaymentAccountId.InnerText = TextPaymentAccountId;
                        Payment.AppendChild(PaymentAccountId);

                        XmlElement PaymentName = plik.CreateElement("PaymentName");
                        string TextPaymentName = NaglowekDokumentuPlatnosc["FPLNazwa"].ToString().Trim();
                        PaymentName.InnerText = TextPaymentName;
                        Payment.AppendChild(PaymentName);

                        XmlElement PaymentCurrencyId = plik.CreateElement("PaymentCurrencyId");
                        // The currency id and rate are written as empty elements. The cash file
                        // does the same for every payment.
                        Payment.AppendChild(PaymentCurrencyId);

                        XmlElement PaymentCurrencyRate = plik.CreateElement("PaymentCurrencyRate");
                        Payment.AppendChild(PaymentCurrencyRate);

                        XmlElement PaymentDate = plik.CreateElement("PaymentDate");
                        string TextPaymentDate = NaglowekDokumentuPlatnosc["TerminPlatnosci"].ToString();
                        PaymentDate.InnerText = TextPaymentDate.Substring(0, 10);
                        Payment.AppendChild(PaymentDate);

                        XmlElement PaymentDeferDays = plik.CreateElement("PaymentDeferDays");
                        // Convert.ToDateTime throws on DBNull. Every sales payment row therefore
                        // needs both a sale date and a payment term, or the whole method stops
                        // before any later file is written.
                        DateTime DataSprzedazy = Convert.ToDateTime(NaglowekDokumentuPlatnosc["DataSprzedazy"]);
                        DateTime TerminPlatnosci = Convert.ToDateTime(NaglowekDokumentuPlatnosc["TerminPlatnosci"]);
                        // Days truncates toward zero, so a term 36 hours after the sale gives 1. A
                        // term before the sale gives a negative number.
                        TimeSpan Roznica = TerminPlatnosci.Subtract(DataSprzedazy);
                        string TextPaymentDeferDays = Roznica.Days.ToString();
                        PaymentDeferDays.InnerText = TextPaymentDeferDays;
                        Payment.AppendChild(PaymentDeferDays);

                        XmlElement PaymentReferenceId = plik.CreateElement("PaymentReferenceId");
                        // The identifier and the counter are joined as text, not added. Identifier
                        // 1234 with counter 3 gives "12343".
                        string TextPaymentReferenceId = Convert.ToString(Convert.ToInt64(NaglowekDokumentuPlatnosc["UnikalnyIdentyfikator"])) + Paragon.ToString();
                        PaymentReferenceId.InnerText = TextPaymentReferenceId;
                        Payment.AppendChild(PaymentReferenceId);
                    }
                }
                #endregion

                #region Kontrahenci
                // Contact elements follow the order of table 4 rows. A KONID that appears in two
                // rows produces two Contact elements with the same id.
                XmlElement ContactList = plik.CreateElement("ContactList");
                korzenPliku.AppendChild(ContactList);

                BillIDAktualny = 0;
                foreach (DataRow NaglowekDokumentuPlatnosc in DaneFK.Tables[4].Rows)
                {
                    // IdKontrahenta is not read after this line, but the conversion throws when KONID is
                    // not numeric.
                    int IdKontrahenta = Convert.ToInt32(NaglowekDokumentuPlatnosc["KONID"]);
                    XmlElement Contact = plik.CreateElement("Contact");
                    XmlAttribute ContactId = plik.CreateAttribute("id");
                    // KONID fills both the id attribute and AddressId, so the two always match for
                    // a contact.
                    ContactId.Value = NaglowekDokumentuPlatnosc["KONID"].ToString();
                    Contact.Attributes.Append(ContactId);
                    ContactList.AppendChild(Contact);

                    XmlElement AddressId = plik.CreateElement("AddressId");
                    string TextAddressId = NaglowekDokumentuPlatnosc["KONID"].ToString();
                    AddressId.InnerText = TextAddressId;
                    Contact.AppendChild(AddressId);

                    XmlElement AddressIdForAccounting = plik.CreateElement("AddressIdForAccounting");
                    // The accounting address id, guest name and department name are written as
                    // empty elements for every contact.
                    Contact.AppendChild(AddressIdForAccounting);

                    XmlElement AddressGuestName = plik.CreateElement("AddressGuestName");
                    Contact.AppendChild(AddressGuestName);

                    XmlElement AddressCompanyName = plik.CreateElement("AddressCompanyName");
                    string TextNazwa = NaglowekDokumentuPlatnosc["KONNazwa"].ToString();
                    AddressCompanyName.InnerText = TextNazwa;
                    Contact.AppendChild(AddressCompanyName);

                    XmlElement AddressDepartmentName = plik.CreateElement("AddressDepartmentName");
                    Contact.AppendChild(AddressDepartmentName);

                    XmlElement AddressStreet = plik.CreateElement("AddressStreet");
                    string AddressStreetText = NaglowekDokumentuPlatnosc["KONUlica"].ToString();
                    AddressStreet.InnerText = AddressStreetText;
                    Contact.AppendChild(AddressStreet);

                    XmlElement AddressNIP = plik.CreateElement("AddressNIP");
                    string AddressNIPText = NaglowekDokumentuPlatnosc["KONNIP"].ToString();
                    AddressNIP.InnerText = AddressNIPText;
                    Contact.AppendChild(AddressNIP);

                    XmlElement AddressZipCode = plik.CreateElement("AddressZipCode");
                    string AddressZipCodeText = NaglowekDokumentuPlatnosc["KONKodPocztowy"].ToString();
                    AddressZipCode.InnerText = AddressZipCodeText;
                    Contact.AppendChild(AddressZipCode);

                    XmlElement AddressCity = plik.CreateElement("AddressCity");
                    string AddressCityText = NaglowekDokumentuPlatnosc["KONMiasto"].ToString();
                    AddressCity.InnerText = AddressCityText;
                    Contact.AppendChild(AddressCity);

                    XmlElement AddressCountry = plik.CreateElement("AddressCountry");
                    // The country name and ISO code are fixed for every contact, whatever the
                    // address columns contain.
                    string AddressCountryText = "Polska";
                    AddressCountry.InnerText = AddressCountryText;
                    Contact.AppendChild(AddressCountry);

                    XmlElement AddressCountryISO = plik.CreateElement("AddressCountryISO");
                    string AddressCountryISOText = "PL";
                    AddressCountryISO.InnerText = AddressCountryISOText;
                    Contact.AppendChild(AddressCountryISO);
                    
                    
                    XmlElement AddressGroup = plik.CreateElement("AddressGroup");
                    string AddressGroupText = string.Empty;
                    AddressGroup.InnerText = AddressGroupText;
                    Contact.AppendChild(AddressGroup);                    
                }
                #endregion



                //zapis pliku na dysku
                string wynik = plik.OuterXml.ToString();
                // The text is encoded with the system ANSI code page, while the declaration inside
                // names WINDOWS-1250.
                System.IO.File.WriteAllText(Sciezka + "\\" + strNazwaPlikuSprzedaz, wynik, System.Text.Encoding.Default);
            }

            if (ZapisacKase)
            {
                // The cash file has no BillList and no ContactList. Its root holds only
                // PaymentList elements, one for each run of rows that share a document date.
                XmlDocument plik = new XmlDocument();
                plik.LoadXml("<?xml version='1.0' encoding='WINDOWS-1250'?><Export></Export>");

                //Deklaracja i główny element
                XmlNode korzenPliku = plik.DocumentElement;
                XmlAttribute korzenPlikuAtrybuty = plik.CreateAttribute("PropertyId");
                korzenPlikuAtrybuty.Value = "ZALTAREN_kasa";
                korzenPliku.Attributes.Append(korzenPlikuAtrybuty);

                //Element
                XmlElement PaymentList = plik.CreateElement("PaymentList");
                // Starting ten years back makes the first cash row open a PaymentList. Without it,
                // payments would go to a list that is never attached to the document.
                DateTime BillDate = DateTime.Now.AddYears(-10);

                //przygotowanie pliku XML
                foreach (DataRow NaglowekDokumentuPlatnosc in DaneFK.Tables[0].Rows)
                {
                    // Cash payments come from the header table itself, not from table 3. Each
                    // header row with DOTID 3 or 4 therefore becomes exactly one Payment.
                    if (Convert.ToByte(NaglowekDokumentuPlatnosc["DOTID"]) == 3 || Convert.ToByte(NaglowekDokumentuPlatnosc["DOTID"]) == 4)
                    {
                        // A new PaymentList starts whenever the date changes. Rows of one date
                        // must be consecutive, or that date gets several lists.
                        if (BillDate != Convert.ToDateTime(NaglowekDokumentuPlatnosc["DataDokumentu"].ToString().Substring(0, 10)))
                        {
                            // The first ten characters of the culture-formatted date are parsed
                            // back under the same culture. This drops the time, so rows from later
                            // in the same day stay in one list.
                            BillDate = Convert.ToDateTime(NaglowekDokumentuPlatnosc["DataDokumentu"].ToString().Substring(0, 10));
                            PaymentList = plik.CreateElement("PaymentList");
                            XmlAttribute DataElem = plik.CreateAttribute("Date");
                            string DataElemText = NaglowekDokumentuPlatnosc["DataDokumentu"].ToString();
                            DataElem.Value = DataElemText.Substring(0, 10);
                            PaymentList.Attributes.Append(DataElem);
                            korzenPliku.AppendChild(PaymentList);
                        }
                        XmlElement Payment = plik.CreateElement("Payment");
                        PaymentList.AppendChild(Payment);


                        XmlElement Object = plik.CreateElement("Object");
                        string ObjectText = NaglowekDokumentuPlatnosc["LOKSkrot"].ToString().Trim();
                        Object.InnerText = ObjectText;
                        Payment.AppendChild(Object);

                        XmlElement BillNr = plik.CreateElement("BillNr");
                        string BillnrText = NaglowekDokumentuPlatnosc["PelnyNrDokumentu"].ToString();
                        BillNr.InnerText = BillnrText;
                        Payment.AppendChild(BillNr);

                        XmlElement PaymentId = plik.CreateElement("PaymentId");
                        string PaymentIdText = NaglowekDokumentuPlatnosc["FPLID"].ToString();
                        PaymentId.InnerText = PaymentIdText;
                        Payment.AppendChild(PaymentId);

                        XmlElement GrossAmount = plik.CreateElement("GrossAmount");
                        // Here Kwota comes from the header row, and unlike the sales
                        // PaymentGrossAmount it is not trimmed. Konto and FPLNazwa below are
                        // likewise written untrimmed.
                        string GrossAmountText = NaglowekDokumentuPlatnosc["Kwota"].ToString();
                        GrossAmount.InnerText = GrossAmountText;
                        Payment.AppendChild(GrossAmount);

                        XmlElement PaymentAccountId = plik.CreateElement("PaymentAccountId");
                        string PaymentAccountIdText = NaglowekDokumentuPlatnosc["Konto"].ToString();
                        PaymentAccountId.InnerText = PaymentAccountIdText;
                        Payment.AppendChild(PaymentAccountId);

                        XmlElement PaymentName = plik.CreateElement("PaymentName");
                        string PaymentNameText = NaglowekDokumentuPlatnosc["FPLNazwa"].ToString();
                        PaymentName.InnerText = PaymentNameText;
                        Payment.AppendChild(PaymentName);

                        XmlElement PaymentCurrencyId = plik.CreateElement("PaymentCurrencyId");
                        Payment.AppendChild(PaymentCurrencyId);

                        XmlElement PaymentCurrencyRate = plik.CreateElement("PaymentCurrencyRate");
                        Payment.AppendChild(PaymentCurrencyRate);

                        XmlElement PaymentDate = plik.CreateElement("PaymentDate");
                        // A payment term more than five years in the past counts as unset, so the
                        // document date is written instead.
                        string PaymentDateText = Convert.ToDateTime(NaglowekDokumentuPlatnosc["TerminPlatnosci"]) < DateTime.Now.AddYears(-5) ?
                            NaglowekDokumentuPlatnosc["DataDokumentu"].ToString() : NaglowekDokumentuPlatnosc["TerminPlatnosci"].ToString();
                        // Either branch gives culture-formatted date text cut to ten characters. A
                        // DBNull TerminPlatnosci already throws in the conversion above, before
                        // either branch is chosen.
                        PaymentDate.InnerText = PaymentDateText.Substring(0, 10);
                        Payment.AppendChild(PaymentDate);

                        XmlElement PaymentDeferDays = plik.CreateElement("PaymentDeferDays");
                        // Deferral for cash is counted from the document date, not from a sale
                        // date as in the sales file.
                        DateTime DataSprzedaży = Convert.ToDateTime(NaglowekDokumentuPlatnosc["DataDokumentu"]);
                        DateTime TerminPlatności = Convert.ToDateTime(NaglowekDokumentuPlatnosc["TerminPlatnosci"]);
                        string PaymentDeferDaysText = "0";
                        // Under the same rule, an unset term gives 0 deferral days instead of a
                        // large negative span.
                        if (TerminPlatności > DateTime.Now.AddYears(-5))
                        {
                            TimeSpan Roznica = TerminPlatności.Subtract(DataSprzedaży);
                            PaymentDeferDaysText = Roznica.Days.ToString();
                        }
                        PaymentDeferDays.InnerText = PaymentDeferDaysText;
                        Payment.AppendChild(PaymentDeferDays);

                        XmlElement AccTransactionId = plik.CreateElement("AccTransactionId");
                        Payment.AppendChild(AccTransactionId);

                        XmlElement PaymentRelation = plik.CreateElement("PaymentRelation");
                        // Every cash payment gets the same fixed relation text, and
                        // AccTransactionId above is always empty.
                        string PaymentRelationText = "Cash In-Out";
                        PaymentRelation.InnerText = PaymentRelationText;
                        Payment.AppendChild(PaymentRelation);

                        XmlElement PaymentReferenceId = plik.CreateElement("PaymentReferenceId");
                        // The reference is the identifier alone, with no counter appended as in
                        // the sales file. Two cash rows that share an identifier therefore share a
                        // reference.
                        string PaymentReferenceIdText = (NaglowekDokumentuPlatnosc["UnikalnyIdentyfikator"].ToString());
                        PaymentReferenceId.InnerText = PaymentReferenceIdText;
                        Payment.AppendChild(PaymentReferenceId);
                    }
                }
                

                //zapis pliku na dysku
                string wynik = plik.OuterXml.ToString();
                // Files are written in the order sales, cash, warehouse with stock, then
                // purchases. An exception while building or writing one stops the method, so
                // earlier files stay on disk and later ones are not written.
                System.IO.File.WriteAllText(Sciezka + "\\" + strNazwaPlikuKasa, wynik, System.Text.Encoding.Default);
            }

            if (ZapisacMagazyn)
            {
                XmlDocument plik = new XmlDocument();
                plik.LoadXml("<?xml version='1.0' encoding='WINDOWS-1250'?><Export></Export>");
                //Deklaracja i główny element
                XmlNode korzenPliku = plik.DocumentElement;
                XmlAttribute korzenPlikuAtrybuty = plik.CreateAttribute("PropertyId");
                korzenPlikuAtrybuty.Value = "ZALTAREN_magazyn";
                korzenPliku.Attributes.Append(korzenPlikuAtrybuty);

                XmlElement DocumentList = plik.CreateElement("DocumentList");
                Int64 BillIDAktualny = 0;
                // These start as unattached placeholders. If the first rows of table 6 have
                // identifier 0, no Document is opened for them, and their transactions go into
                // this placeholder, which never reaches the file.
                XmlElement Document = plik.CreateElement("Document");
                XmlElement BillTransactions2 = plik.CreateElement("BillTransactions2");
                XmlElement RWType = plik.CreateElement("RWType");
                //przygotowanie pliku XML
                korzenPliku.AppendChild(DocumentList);
                // Warehouse lines come from table 6, one row per line. Rows of a document must be
                // consecutive, because each line joins the Document opened most recently.
                foreach (DataRow Dokument in DaneFK.Tables[6].Rows)
                {
                    #region Bill
                    // Header elements are written once for each identifier. Everything from
                    // DocumentTransaction onward is written for every row, including the row that
                    // opened the document.
                    if (BillIDAktualny != Convert.ToInt64((Dokument["UnikalnyIdentyfikator"])))
                    {
                        BillIDAktualny = Convert.ToInt64((Dokument["UnikalnyIdentyfikator"]));
                        Document = plik.CreateElement("Document");
                        XmlAttribute Billid = plik.CreateAttribute("id");
                        Billid.Value = Dokument["UnikalnyIdentyfikator"].ToString();
                        Document.Attributes.Append(Billid);
                        DocumentList.AppendChild(Document);

                        XmlElement DocumentType = plik.CreateElement("DocumentType");
                        // DORNazwa serves as the type text for every DORID other than 3 and 4.
                        string DocumentTypeText = Dokument["DORNazwa"].ToString();
                        // DORID 3 and 4 are written as an inter-warehouse transfer, whatever
                        // DORNazwa says.
                        if (Convert.ToByte(Dokument["DORID"]) == 3 || Convert.ToByte(Dokument["DORID"]) == 4)
                        {
                            DocumentTypeText = "Przesunięcie międzymagazynowe";
                        }
                        DocumentType.InnerText = DocumentTypeText;
                        Document.AppendChild(DocumentType);

                        XmlElement DocumentNr = plik.CreateElement("DocumentNr");
                        string DocumentNrText = Dokument["PelnyNrDokumentu"].ToString();
                        DocumentNr.InnerText = DocumentNrText;
                        Document.AppendChild(DocumentNr);

                        XmlElement DocumentDate = plik.CreateElement("DocumentDate");
                        string DocumentDateText = Dokument["DataDokumentu"].ToString();
                        DocumentDate.InnerText = DocumentDateText.Substring(0, 10);
                        Document.AppendChild(DocumentDate);

                        XmlElement Object = plik.CreateElement("Object");
                        string ObjectText = Dokument["LOKSkrot"].ToString().Trim();
                        Object.InnerText = ObjectText;
                        Document.AppendChild(Object);

                        // Only DORID 1 and 2 carry the external document number and the supplier's
                        // address.
                        if (Convert.ToByte(Dokument["DORID"]) == 1 || Convert.ToByte(Dokument["DORID"]) == 2)
                        {
                            // This block uses the element names RelativeNr and CompanyId, where
                            // the bill files use ReferenceBillNr and AddressId.
                            XmlElement DocumentObcy = plik.CreateElement("RelativeNr");
                            string DocumentObcyText = Dokument["NumerDokumentuObcego"].ToString();
                            DocumentObcy.InnerText = DocumentObcyText;
                            Document.AppendChild(DocumentObcy);

                            XmlElement AddressId = plik.CreateElement("CompanyId");
                            string AddressIdText = Dokument["KONID"].ToString();
                            AddressId.InnerText = AddressIdText;
                            Document.AppendChild(AddressId);

                            XmlElement AddressCompanyName = plik.CreateElement("AddressCompanyName");
                            string AddressCompanyNameText = Dokument["KONNazwa"].ToString();
                            AddressCompanyName.InnerText = AddressCompanyNameText;
                            Document.AppendChild(AddressCompanyName);
                            XmlElement AddressStreet = plik.CreateElement("AddressStreet");
                            string AddressStreetText = Dokument["KONUlica"].ToString();
                            AddressStreet.InnerText = AddressStreetText;
                            Document.AppendChild(AddressStreet);

                            XmlElement AddressNIP = plik.CreateElement("AddressNIP");
                            string AddressNIPText = Dokument["KONNIP"].ToString();
                            AddressNIP.InnerText = AddressNIPText;
                            Document.AppendChild(AddressNIP);

                            XmlElement AddressZipCode = plik.CreateElement("AddressZipCode");
                            string AddressZipCodeText = Dokument["KONKodPocztowy"].ToString();
                            AddressZipCode.InnerText = AddressZipCodeText;
                            Document.AppendChild(AddressZipCode);

                            XmlElement AddressCity = plik.CreateElement("AddressCity");
                            string AddressCityText = Dokument["KONMiasto"].ToString();
                            AddressCity.InnerText = AddressCityText;
                            Document.AppendChild(AddressCity);

                            XmlElement AddressCountry = plik.CreateElement("AddressCountry");
                            string AddressCountryText = "Polska";
                            AddressCountry.InnerText = AddressCountryText;
                            Document.AppendChild(AddressCountry);

                            XmlElement AddressCountryISO = plik.CreateElement("AddressCountryISO");
                            string AddressCountryISOText = "PL";
                            AddressCountryISO.InnerText = AddressCountryISOText;
                            Document.AppendChild(AddressCountryISO);

                            XmlElement AddressGroup = plik.CreateElement("AddressGroup");
                            string AddressGroupText = string.Empty;
                            AddressGroup.InnerText = AddressGroupText;
                            Document.AppendChild(AddressGroup);
                        }
                    }

                    // Each table 6 row adds one DocumentTransaction. A transfer with a linked
                    // warehouse adds a second one further down.
                    XmlElement Szczegoly = plik.CreateElement("DocumentTransaction");
                    Document.AppendChild(Szczegoly);

                    XmlElement Amount = plik.CreateElement("Amount");
                    // Kwota is written as it comes, untrimmed. The first side of a transfer keeps
                    // its original sign, and only the linked side is negated.
                    string AmountText = Dokument["Kwota"].ToString();
                    Amount.InnerText = AmountText;
                    Szczegoly.AppendChild(Amount);

                    string KontoKoreduj = string.Empty;
                    // Transfers get no account, so AccountId and MPK stay empty for them.
                    if (Convert.ToByte(Dokument["DORID"]) != 3 && Convert.ToByte(Dokument["DORID"]) != 4)
                    {
                        KontoKoreduj = Dokument["Konto"].ToString();
                    }
                    string KontoGlowne = string.Empty;
                    string KontoTemp = string.Empty;
                    string KontoKosztuNoweTemp = string.Empty;
                    // LastIndexOf returns -1 when Konto has no dash. That sends DORID 11 and 5
                    // rows to the last branch, and transfers always arrive here with an empty
                    // string.
                    int PosPytajnika = KontoKoreduj.LastIndexOf("-");
                    // For DORID 11 the part before the last dash loses its first character and
                    // gets "5" in front, then a dash goes after the third character. For example,
                    // "40101-02" gives "40101", then "0101", then "50101", and finally "501-01",
                    // with "50101" kept for MPK.
                    if (Convert.ToByte(Dokument["DORID"]) == 11 && PosPytajnika >= 0)
                    {
                        KontoGlowne = KontoKoreduj.Substring(0, PosPytajnika);
                        // Remove(0, 1) throws on an empty prefix. That happens when the only dash
                        // in Konto is its first character, as in "-02".
                        KontoGlowne = KontoGlowne.Remove(0, 1);
                        KontoGlowne = "5" + KontoGlowne;
                        KontoKosztuNoweTemp = KontoGlowne;
                        // Substring(3, 2) needs at least five characters, or it throws.
                        KontoGlowne = KontoGlowne.Substring(0, 3) + "-" + KontoGlowne.Substring(3, 2);
                    }
                    else if(Convert.ToByte(Dokument["DORID"]) == 5 && PosPytajnika >= 0)
                    {
                        // For DORID 5 the prefix is only reformatted. For example, "40101-02"
                        // gives AccountId "401-01" and MPK "40101".
                        KontoGlowne = KontoKoreduj.Substring(0, PosPytajnika);
                        KontoKosztuNoweTemp = KontoGlowne;
                        // The five-character requirement applies here as for DORID 11. A prefix
                        // such as "4010" throws on Substring(3, 2), and anything shorter than
                        // three characters throws on Substring(0, 3).
                        KontoGlowne = KontoGlowne.Substring(0, 3) + "-" + KontoGlowne.Substring(3, 2);
                    }
                    else
                    {
                        // DORID 11 and 5 rows whose Konto has no dash also land here. Their
                        // account is kept whole, and MPK gets the same text because there are no
                        // dashes to remove.
                        KontoGlowne = KontoKoreduj;
                        // For other types the account is written as is, and MPK gets the account
                        // with its dashes removed.
                        KontoKosztuNoweTemp = KontoGlowne.Replace("-", "");
                    }

                    XmlElement AccountId = plik.CreateElement("AccountId");
                    string AccountIdText = KontoGlowne;
                    AccountId.InnerText = AccountIdText;
                    Szczegoly.AppendChild(AccountId);

                    // MAGID is converted before the lookup, so a DBNull MAGID throws. The number
                    // is joined into the filter without quotes.
                    int MAGIDDok = Convert.ToInt32(Dokument["MAGID"]);
                    DataRow[] Maga = DaneFK.Tables[5].Select("MAG_ID = " + MAGIDDok);

                    XmlElement StoreAccountId = plik.CreateElement("StoreAccountId");
                    string StoreAccountIdText = string.Empty;
                    // If table 5 has several rows with this MAG_ID, only the first one's account
                    // is used. An unknown warehouse leaves StoreAccountId empty instead of
                    // failing.
                    if (Maga.Length > 0)
                    {
                        StoreAccountIdText = Maga[0]["MAG_Konto"].ToString();
                    }
                    StoreAccountId.InnerText = StoreAccountIdText;
                    Szczegoly.AppendChild(StoreAccountId);
                    // A transfer carries an empty RWType in its first transaction as well as the
                    // one appended below.
                    if (Convert.ToByte(Dokument["DORID"]) == 3 || Convert.ToByte(Dokument["DORID"]) == 4)
                    {

                        RWType = plik.CreateElement("RWType");
                        RWType.InnerText = string.Empty;
                        Szczegoly.AppendChild(RWType);
                    }
                    // MPK is written only for types not in this list, so transfers, DORID 1 and 2,
                    // and 9, 14 and 15 carry no cost centre.
                    if (Convert.ToByte(Dokument["DORID"]) != 1 && Convert.ToByte(Dokument["DORID"]) != 2 && Convert.ToByte(Dokument["DORID"]) != 3 && Convert.ToByte(Dokument["DORID"]) != 4 && Convert.ToByte(Dokument["DORID"]) != 9 && Convert.ToByte(Dokument["DORID"]) != 14 && Convert.ToByte(Dokument["DORID"]) != 15)
                    {
                        XmlElement MPK = plik.CreateElement(Convert.ToByte(Dokument["DORID"]) == 15 ? "MPP" : "MPK");
                        string MPKText = KontoKosztuNoweTemp;
                        MPK.InnerText = MPKText;
                        Szczegoly.AppendChild(MPK);
                    }

                    //zapis dokumentu zwiazanego
                    if (Convert.ToByte(Dokument["DORID"]) == 3 || Convert.ToByte(Dokument["DORID"]) == 4)
                    {
                        // A transfer gets a second transaction for the linked warehouse with the
                        // amount negated, so both sides balance. A linked MAGID of 0 or less skips
                        // it.
                        int MAGIDDokZwiazanego = Convert.ToInt32(Dokument["MAGIDZwiazany"]);
                        if (MAGIDDokZwiazanego > 0)
                        {
                            DataRow[] MagaZwiazany = DaneFK.Tables[5].Select("MAG_ID = " + MAGIDDokZwiazanego);

                            // Szczegoly is reassigned here. The closing RWType appended at the end
                            // of the row therefore goes to this negated transaction, not the first
                            // one.
                            Szczegoly = plik.CreateElement("DocumentTransaction");
                            Document.AppendChild(Szczegoly);

                            Amount = plik.CreateElement("Amount");
                            // Multiplying by -1 flips the sign. For example, 150.00 becomes
                            // -150.00.
                            AmountText = (Convert.ToDecimal(-1) * Convert.ToDecimal(Dokument["Kwota"])).ToString();
                            Amount.InnerText = AmountText;
                            Szczegoly.AppendChild(Amount);

                            AccountId = plik.CreateElement("AccountId");
                            AccountIdText = string.Empty;
                            AccountId.InnerText = AccountIdText;
                            Szczegoly.AppendChild(AccountId);

                            StoreAccountId = plik.CreateElement("StoreAccountId");
                            StoreAccountIdText = string.Empty;
                            string MagNazwaTemp = string.Empty;
                            if (MagaZwiazany.Length > 0)
                            {
                                StoreAccountIdText = MagaZwiazany[0]["MAG_Konto"].ToString();
                                MagNazwaTemp = MagaZwiazany[0]["MAG_Nazwa"].ToString();
                            }
                            StoreAccountId.InnerText = StoreAccountIdText;
                            Szczegoly.AppendChild(StoreAccountId);
                        }
                    }
                    //Zapis RW/PW
                    RWType = plik.CreateElement("RWType");
                    string TextRWType = string.Empty;
                    // Only DORID 11 and 5 get a value: the text after the last dash of Konto. For
                    // example, "40101-02" gives "02".
                    if (Convert.ToByte(Dokument["DORID"]) == 11 || Convert.ToByte(Dokument["DORID"]) == 5)
                    {
                        string TextKontoGlowne = Dokument["Konto"].ToString();
                        int PozycjaOstatniegoMyslnika = TextKontoGlowne.LastIndexOf("-");
                        if (PozycjaOstatniegoMyslnika >= 0)
                        {
                            // The text from just after the dash to the end is taken. A Konto that
                            // ends in a dash gives an empty RWType, and one without a dash keeps
                            // the empty default.
                            TextRWType = TextKontoGlowne.Substring(PozycjaOstatniegoMyslnika + 1, TextKontoGlowne.Length - PozycjaOstatniegoMyslnika - 1);
                        }
                    }
                    RWType.InnerText = TextRWType;
                    Szczegoly.AppendChild(RWType);
                    #endregion
                }
                //zapis pliku na dysku
                string wynik = plik.OuterXml.ToString();
                // The warehouse file is on disk before the stock document is built. A failure in
                // the stock part still leaves the warehouse file written and the stock file
                // missing.
                System.IO.File.WriteAllText(Sciezka + "\\" + strNazwaPlikuMagazyn, wynik, System.Text.Encoding.Default);

                #region Stany
                // The stock file is written only together with the warehouse file, even when stock
                // rows exist on their own.
                XmlDocument plikStany = new XmlDocument();
                plikStany.LoadXml("<?xml version='1.0' encoding='WINDOWS-1250'?><Export></Export>");
                //Deklaracja i główny element
                XmlNode korzenPlikuStany = plikStany.DocumentElement;
                XmlAttribute korzenPlikuAtrybutyStany = plikStany.CreateAttribute("PropertyId");
                korzenPlikuAtrybutyStany.Value = "ZALTAREN_stany";
                korzenPlikuStany.Attributes.Append(korzenPlikuAtrybutyStany);

                XmlElement StockList = plikStany.CreateElement("StockList");
                korzenPlikuStany.AppendChild(StockList);
                // Only the first table of the stock set is read. Each row becomes one Stock keyed
                // by MAGID, so a warehouse with several rows appears several times.
                foreach (DataRow DokumentStanu in DaneFKStany.Tables[0].Rows)
                {
                    XmlElement Stock = plikStany.CreateElement("Stock");
                    XmlAttribute id = plikStany.CreateAttribute("id");
                    // MAGID must convert to an int. The same number fills the id attribute,
                    // StockId and the table 5 lookup below.
                    int IdMag = Convert.ToInt32(DokumentStanu["MAGID"]);
                    id.Value = IdMag.ToString();
                    Stock.Attributes.Append(id);
                    StockList.AppendChild(Stock);

                    XmlElement StockId = plikStany.CreateElement("StockId");
                    string StockIdText = (IdMag).ToString();
                    StockId.InnerText = StockIdText;
                    Stock.AppendChild(StockId);

                    XmlElement DataStan = plikStany.CreateElement("Date");
                    // Data is written with its full ToString text, not cut to ten characters as
                    // the document dates are.
                    string DataStanText = (DokumentStanu["Data"].ToString());
                    DataStan.InnerText = DataStanText;
                    Stock.AppendChild(DataStan);

                    // Looks up the warehouse account in table 5. An unknown MAGID leaves
                    // StoreAccountId empty.
                    DataRow[] MagazynRow = DaneFK.Tables[5].Select("MAG_ID = " + IdMag);
                    XmlElement StoreAccountId = plikStany.CreateElement("StoreAccountId");
                    string StoreAccNr = string.Empty;
                    if (MagazynRow.Length > 0)
                    {
                        StoreAccNr = MagazynRow[0]["MAG_Konto"].ToString();
                    }
                    StoreAccountId.InnerText = StoreAccNr;
                    Stock.AppendChild(StoreAccountId);

                    XmlElement ilosc = plikStany.CreateElement("Amount");
                    string iloscText = (DokumentStanu["Stan"].ToString());
                    ilosc.InnerText = iloscText;
                    Stock.AppendChild(ilosc);

                    XmlElement Magazyn = plikStany.CreateElement("Object");
                    // The warehouse name comes from the stock row itself, while the account comes
                    // from table 5 of the other DataSet.
                    string MagazynText = (DokumentStanu["MAG_Nazwa"].ToString());
                    Magazyn.InnerText = MagazynText;
                    Stock.AppendChild(Magazyn);
                }
                //zapis pliku na dysku
                string wynikStany = plikStany.OuterXml.ToString();
                System.IO.File.WriteAllText(Sciezka + "\\" + strNazwaPlikuStany, wynikStany, System.Text.Encoding.Default);
                #endregion
            }

            if (ZapisacFVZ)
            {
                XmlDocument plik = new XmlDocument();
                plik.LoadXml("<?xml version='1.0' encoding='WINDOWS-1250'?><Export></Export>");
                //Deklaracja i główny element
                XmlNode korzenPliku = plik.DocumentElement;
                XmlAttribute korzenPlikuAtrybuty = plik.CreateAttribute("PropertyId");
                korzenPlikuAtrybuty.Value = "ZALTAREN_FakturyZakupu";
                korzenPliku.Attributes.Append(korzenPlikuAtrybuty);

                //Element
                XmlElement BillList = plik.CreateElement("BillList");
                korzenPliku.AppendChild(BillList);

                Int64 BillIDAktualny = 0;


                //przygotowanie pliku XML
                XmlElement Bill = plik.CreateElement("Bill");
                // This variable is declared without a value. It gets a fresh element for each bill
                // before any line is added, so it needs no placeholder.
                XmlElement BillTransactions2;
                foreach (DataRow NaglowekDokumentu in DaneFK.Tables[0].Rows)
                {
                    #region Bill
                    // Only DOTID 5 headers become purchase invoices here. The same
                    // consecutive-rows rule applies as for sales.
                    if (Convert.ToByte(NaglowekDokumentu["DOTID"]) == 5 && BillIDAktualny != Convert.ToInt64((NaglowekDokumentu["UnikalnyIdentyfikator"])))
                    {
                        BillIDAktualny = Convert.ToInt64((NaglowekDokumentu["UnikalnyIdentyfikator"]));

                        Bill = plik.CreateElement("Bill");
                        XmlAttribute Billid = plik.CreateAttribute("id");
                        Billid.Value = NaglowekDokumentu["UnikalnyIdentyfikator"].ToString();
                        Bill.Attributes.Append(Billid);
                        BillList.AppendChild(Bill);

                        XmlElement BillHdr = plik.CreateElement("BillHdr");
                        Bill.AppendChild(BillHdr);

                        XmlElement BillNr = plik.CreateElement("BillNr");
                        string TextBillNr = NaglowekDokumentu["PelnyNrDokumentu"].ToString();
                        BillNr.InnerText = TextBillNr;
                        BillHdr.AppendChild(BillNr);

                        XmlElement Object = plik.CreateElement("Object");
                        string TextObject = NaglowekDokumentu["LOKSkrot"].ToString().Trim();
                        Object.InnerText = TextObject;
                        BillHdr.AppendChild(Object);

                        XmlElement BillType = plik.CreateElement("BillType");
                        // Every purchase bill gets the fixed type Invoice. Unlike sales, DORID
                        // plays no part here.
                        string TextBillType = "Invoice";
                        BillType.InnerText = TextBillType;
                        BillHdr.AppendChild(BillType);

                        XmlElement AddressId = plik.CreateElement("AddressId");
                        // KONID is written as it comes. Unlike the sales bills, a 0 is not
                        // replaced with a fixed customer code.
                        string TextAddressId = NaglowekDokumentu["KONID"].ToString();
                        AddressId.InnerText = TextAddressId;
                        BillHdr.AppendChild(AddressId);

                        XmlElement BillDate = plik.CreateElement("DocumentDate");
                        string TextBillDate = NaglowekDokumentu["DataDokumentu"].ToString();
                        BillDate.InnerText = TextBillDate.Substring(0, 10);
                        BillHdr.AppendChild(BillDate);

                        XmlElement ArrivalDate = plik.CreateElement("ArrivalDate");
                        // DataWplywu supplies both ArrivalDate and AccountingDate, each cut to ten
                        // characters.
                        string TextArrivalDate = NaglowekDokumentu["DataWplywu"].ToString();
                        ArrivalDate.InnerText = TextArrivalDate.Substring(0, 10);
                        BillHdr.AppendChild(ArrivalDate);

                        XmlElement AccountingDate = plik.CreateElement("AccountingDate");
                        string TextAccountingDate = NaglowekDokumentu["DataWplywu"].ToString();
                        AccountingDate.InnerText = TextAccountingDate.Substring(0, 10);
                        BillHdr.AppendChild(AccountingDate);

                        XmlElement BillNote = plik.CreateElement("BillNote");
                        string TextBillNote = NaglowekDokumentu["Opis"].ToString();
                        BillNote.InnerText = TextBillNote;
                        BillHdr.AppendChild(BillNote);

                        XmlElement ReferenceBillNr = plik.CreateElement("ReferenceBillNr");
                        // The reference is always the corrected document. The receipt-invoice
                        // branch used for sales has no counterpart here.
                        string TextReferenceBillNr = NaglowekDokumentu["DokumentKorygowany"].ToString();
                        ReferenceBillNr.InnerText = TextReferenceBillNr;
                        BillHdr.AppendChild(ReferenceBillNr);

                        XmlElement NumerKontaBankowego = plik.CreateElement("BankAccount");
                        string TextNumerKontaBankowego = NaglowekDokumentu["NumerKontaBankowego"].ToString();
                        NumerKontaBankowego.InnerText = TextNumerKontaBankowego;
                        BillHdr.AppendChild(NumerKontaBankowego);

                        DataRow[] NaglowekPlatnosci = DaneFK.Tables[3].Select("UnikalnyIdentyfikator = " + Convert.ToInt64(NaglowekDokumentu["UnikalnyIdentyfikator"]));
                        // Payment data goes into the header only when the invoice has exactly one
                        // payment row. With none, or with several, it is left out.
                        if (NaglowekPlatnosci.Length == 1)
                        {
                            DataRow NaglowekPlatnosciRekord = NaglowekPlatnosci[0];

                            XmlElement PaymentId = plik.CreateElement("PaymentId");
                            string TextPaymentId = NaglowekPlatnosciRekord["FPLID"].ToString();
                            PaymentId.InnerText = TextPaymentId;
                            BillHdr.AppendChild(PaymentId);

                            XmlElement PaymentAccountId = plik.CreateElement("PaymentAccountId");
                            // PaymentAccountId is present but always empty here, whereas the sales
                            // header copies the payment row's Konto.
                            string TextPaymentAccountId = string.Empty;
                            PaymentAccountId.InnerText = TextPaymentAccountId;
                            BillHdr.AppendChild(PaymentAccountId);

                            XmlElement PaymentDate = plik.CreateElement("PaymentDate");
                            string TextPaymentDate = NaglowekPlatnosciRekord["TerminPlatnosci"].ToString();
                            PaymentDate.InnerText = TextPaymentDate.Substring(0, 10);
                            BillHdr.AppendChild(PaymentDate);
                        }

                        XmlElement BillTransactions1 = plik.CreateElement("BillTransactions1");
                        Bill.AppendChild(BillTransactions1);

                        DataRow[] Szczegoly1 = DaneFK.Tables[1].Select("UnikalnyIdentyfikator = " + Convert.ToInt64(NaglowekDokumentu["UnikalnyIdentyfikator"]));

                        foreach (DataRow Szczegol1 in Szczegoly1)
                        {
                            XmlElement Transaction1 = plik.CreateElement("Transaction1");
                            BillTransactions1.AppendChild(Transaction1);

                            XmlElement TaxAccountId = plik.CreateElement("TaxAccountId");
                            string TextTaxAccountId = (Szczegol1["VATSymbol"].ToString()).Replace("%", "").Trim();
                            TaxAccountId.InnerText = TextTaxAccountId;
                            Transaction1.AppendChild(TaxAccountId);

                            XmlElement GrossAmount = plik.CreateElement("GrossAmount");
                            string TextKwotaBrutto = Szczegol1["KwotaBrutto"].ToString().Trim();
                            GrossAmount.InnerText = TextKwotaBrutto;
                            Transaction1.AppendChild(GrossAmount);

                            XmlElement NetAmount = plik.CreateElement("NettAmount");
                            string TextKwotaNetto = Szczegol1["KwotaNetto"].ToString().Trim();
                            NetAmount.InnerText = TextKwotaNetto;
                            Transaction1.AppendChild(NetAmount);

                            XmlElement TaxAmount = plik.CreateElement("TaxAmount");
                            string TextTaxAmount = Szczegol1["KwotaVAT"].ToString().Trim();
                            TaxAmount.InnerText = TextTaxAmount;
                            Transaction1.AppendChild(TaxAmount);
                        }
                        BillTransactions2 = plik.CreateElement("BillTransactions2");
                        Bill.AppendChild(BillTransactions2);

                        // Purchase lines come from table 7, and their columns are Brutto, Netto
                        // and VAT rather than the sales names.
                        DataRow[] Szczegoly2 = DaneFK.Tables[7].Select("UnikalnyIdentyfikator = " + Convert.ToInt64(NaglowekDokumentu["UnikalnyIdentyfikator"]));

                        foreach (DataRow Szczegol2 in Szczegoly2)
                        {
                            XmlElement Transaction2 = plik.CreateElement("Transaction2");
                            BillTransactions2.AppendChild(Transaction2);

                            XmlElement DocumentNr = plik.CreateElement("DocumentNr");
                            // Each line carries the document number from its own table 7 row,
                            // trimmed, which the sales lines do not include.
                            string TextDocumentNr = Szczegol2["PelnyNrDokumentu"].ToString().Trim();
                            DocumentNr.InnerText = TextDocumentNr;
                            Transaction2.AppendChild(DocumentNr);

                            XmlElement FinancialDepartmentId = plik.CreateElement("FinancialDepartmentId");
                            string TextFinancialDepartmentId = string.Empty;
                            // FinancialDepartmentId is always empty for purchase lines, because no
                            // Konto is split here as it is for sales.
                            FinancialDepartmentId.InnerText = TextFinancialDepartmentId;
                            Transaction2.AppendChild(FinancialDepartmentId);

                            XmlElement ArticleAccountId = plik.CreateElement("ArticleAccountId");
                            // The article account comes from the invoice header, so every line of
                            // one invoice gets the same account.
                            string TextDaneKonta = NaglowekDokumentu["Konto"].ToString().Trim();
                            ArticleAccountId.InnerText = TextDaneKonta;
                            Transaction2.AppendChild(ArticleAccountId);

                            XmlElement IsAdvancedPosting = plik.CreateElement("IsAdvancedPosting");
                            string TextIsAdvancedPosting = "False";
                            IsAdvancedPosting.InnerText = TextIsAdvancedPosting;
                            Transaction2.AppendChild(IsAdvancedPosting);

                            XmlElement AdvancedBillNr = plik.CreateElement("AdvancedBillNr");
                            string TextAdvancedBillNr = "";
                            AdvancedBillNr.InnerText = TextAdvancedBillNr;
                            Transaction2.AppendChild(AdvancedBillNr);


                            XmlElement TaxAccountId = plik.CreateElement("TaxAccountId");
                            string TextTaxAccountId = (Szczegol2["VATSymbol"].ToString()).Replace("%", "").Trim();
                            TaxAccountId.InnerText = TextTaxAccountId;
                            Transaction2.AppendChild(TaxAccountId);

                            XmlElement GrossAmount = plik.CreateElement("GrossAmount");
                            string TextKwotaBrutto = Szczegol2["Brutto"].ToString().Trim();
                            GrossAmount.InnerText = TextKwotaBrutto;
                            Transaction2.AppendChild(GrossAmount);

                            XmlElement NettAmount = plik.CreateElement("NettAmount");
                            string TextKwotaNetto = Szczegol2["Netto"].ToString().Trim();
                            NettAmount.InnerText = TextKwotaNetto;
                            Transaction2.AppendChild(NettAmount);

                            XmlElement TaxAmount = plik.CreateElement("TaxAmount");
                            string TextTaxAmount = Szczegol2["VAT"].ToString().Trim();
                            TaxAmount.InnerText = TextTaxAmount;
                            Transaction2.AppendChild(TaxAmount);
                        }
                    }
                    #endregion
                }
                // PaymentList is written empty in the purchase invoice file.
                XmlElement PaymentList = plik.CreateElement("PaymentList");
                korzenPliku.AppendChild(PaymentList);


                #region Kontrahenci
                XmlElement ContactList = plik.CreateElement("ContactList");
                korzenPliku.AppendChild(ContactList);

                BillIDAktualny = 0;
                // Table 4 is written whole into both the sales and the purchase files, not only
                // the customers of each file's documents.
                foreach (DataRow NaglowekDokumentuPlatnosc in DaneFK.Tables[4].Rows)
                {

                    int IdKontrahenta = Convert.ToInt32(NaglowekDokumentuPlatnosc["KONID"]);
                    XmlElement Contact = plik.CreateElement("Contact");
                    XmlAttribute ContactId = plik.CreateAttribute("id");
                    ContactId.Value = NaglowekDokumentuPlatnosc["KONID"].ToString();
                    Contact.Attributes.Append(ContactId);
                    ContactList.AppendChild(Contact);

                    XmlElement AddressId = plik.CreateElement("AddressId");
                    string TextAddressId = NaglowekDokumentuPlatnosc["KONID"].ToString();
                    AddressId.InnerText = TextAddressId;
                    Contact.AppendChild(AddressId);

                    XmlElement AddressIdForAccounting = plik.CreateElement("AddressIdForAccounting");
                    Contact.AppendChild(AddressIdForAccounting);

                    XmlElement AddressGuestName = plik.CreateElement("AddressGuestName");
                    Contact.AppendChild(AddressGuestName);

                    XmlElement AddressCompanyName = plik.CreateElement("AddressCompanyName");
                    string TextNazwa = NaglowekDokumentuPlatnosc["KONNazwa"].ToString();
                    AddressCompanyName.InnerText = TextNazwa;
                    Contact.AppendChild(AddressCompanyName);

                    XmlElement AddressDepartmentName = plik.CreateElement("AddressDepartmentName");
                    Contact.AppendChild(AddressDepartmentName);

                    XmlElement AddressStreet = plik.CreateElement("AddressStreet");
                    string AddressStreetText = NaglowekDokumentuPlatnosc["KONUlica"].ToString();
                    AddressStreet.InnerText = AddressStreetText;
                    Contact.AppendChild(AddressStreet);

                    XmlElement AddressNIP = plik.CreateElement("AddressNIP");
                    string AddressNIPText = NaglowekDokumentuPlatnosc["KONNIP"].ToString();
                    AddressNIP.InnerText = AddressNIPText;
                    Contact.AppendChild(AddressNIP);

                    XmlElement AddressZipCode = plik.CreateElement("AddressZipCode");
                    string AddressZipCodeText = NaglowekDokumentuPlatnosc["KONKodPocztowy"].ToString();
                    AddressZipCode.InnerText = AddressZipCodeText;
                    Contact.AppendChild(AddressZipCode);

                    XmlElement AddressCity = plik.CreateElement("AddressCity");
                    string AddressCityText = NaglowekDokumentuPlatnosc["KONMiasto"].ToString();
                    AddressCity.InnerText = AddressCityText;
                    Contact.AppendChild(AddressCity);

                    XmlElement AddressCountry = plik.CreateElement("AddressCountry");
                    string AddressCountryText = "Polska";
                    AddressCountry.InnerText = AddressCountryText;
                    Contact.AppendChild(AddressCountry);

                    XmlElement AddressCountryISO = plik.CreateElement("AddressCountryISO");
                    string AddressCountryISOText = "PL";
                    AddressCountryISO.InnerText = AddressCountryISOText;
                    Contact.AppendChild(AddressCountryISO);
                    
                    
                    XmlElement AddressGroup = plik.CreateElement("AddressGroup");
                    string AddressGroupText = string.Empty;
                    AddressGroup.InnerText = AddressGroupText;
                    Contact.AppendChild(AddressGroup);                    
                }
                #endregion



                //zapis pliku na dysku
                string wynik = plik.OuterXml.ToString();
                System.IO.File.WriteAllText(Sciezka + "\\" + strNazwaPlikuFVZ, wynik, System.Text.Encoding.Default);
            }

            // true is returned even when no file was due. For example, if table 0 holds no DOTID
            // from 1 to 6, nothing is written and the result is still true.
            return true;
        }
    }
}
