/*
 * Builds an XML document from the rows of one query and writes it to a file in two steps that
 * share only the DaneFK field. PobierzDane runs a single SqlKomendy call, keeps its DataSet and
 * reports whether there is anything to write. ZapiszWyniki must run afterwards: it builds the
 * whole tree in memory in a fixed order (root attributes, an info block, the contractor list from
 * table 1, then one dokument per row of table 0) and saves it in one write. Column values become
 * element text through ToString, so typed columns (byte, short, int, decimal) must match the casts
 * used when a row is written, or that row throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Narzedzia;
using Kontrolki;
using System.IO;
using System.Windows.Forms;
using System.Data;
using SQLDostep;
using System.Xml;

namespace ExportDoFK
{
    /// <summary>
    /// Writes the KS-FKW-XML document: contractor records from table 1 first, then one document
    /// element per row of table 0, each with its per-VAT-rate amounts.
    /// </summary>
    public class ExportFKKamsoftKSFKW : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Filled by PobierzDane. ZapiszWyniki reads Tables[0] and Tables[1] from it, so it must
        /// run after a successful PobierzDane.
        /// </summary>
        DataSet DaneFK = new DataSet();

        /// <summary>
        /// Returns true only when the query produced at least two tables and table 0 has at least
        /// one document row. DodatkowyParametr is not used here.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            // Each call replaces the DataSet from the previous call, so earlier results are
            // discarded even when this call then returns false. The five filter arguments are
            // passed on unchanged and only the query decides what they mean.
            DaneFK = SqlKomendy.PobranieDanychFKUproszczoneKS_FKW(new SqlPolaczenie(), Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
            // Table 1 holds the contractors. It may be empty, but it must exist, because
            // ZapiszWyniki indexes it unconditionally.
            if(DaneFK != null && DaneFK != null && DaneFK.Tables.Count > 1 && DaneFK.Tables[0].Rows.Count > 0)
            {
                // With this result ZapiszWyniki can index Tables[0] and Tables[1] without an index
                // error, and it will write at least one dokument element.
                return true;
            }
            else
            {
                // False covers a null result, a DataSet with fewer than two tables, and a table 0
                // with no rows. DaneFK still holds what the query returned, so calling
                // ZapiszWyniki after false is not blocked here.
                return false;
            }
        }

        /// <summary>
        /// Builds the complete document in memory and only then writes the file, so if any row
        /// throws partway through (bad cast, short date text) no file is written. A problem is
        /// reported by an exception rather than by false, because the only return statement is at
        /// the end. Sciezka is the full target file path.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // A new document is built on every call, so calling this twice writes two independent
            // files and keeps nothing between them.
            XmlDocument DocumentXML = new XmlDocument();
            // The encoding named in this declaration has to agree with the bytes written at the
            // end, where Encoding.Default is used.
            DocumentXML.LoadXml("<?xml version='1.0' encoding='windows-1250'?><dokumenty></dokumenty>");

            //element główny dokumentu
            XmlNode EdokumentyXML = DocumentXML.DocumentElement;

            // Because these names use the xmlns prefix, XmlDocument treats them as namespace
            // declarations and they serialise as xmlns:fn and xmlns:xs on the root. No element
            // created below uses the fn or xs prefix, so the declarations appear in the output but
            // no element uses them.
            XmlAttribute AttribXmlns = DocumentXML.CreateAttribute("xmlns:fn");
            AttribXmlns.Value = "http://www.w3.org/2005/xpath-functions";
            XmlAttribute AttribXmlns2 = DocumentXML.CreateAttribute("xmlns:xs");
            AttribXmlns2.Value = "http://www.w3.org/2001/XMLSchema";
            // The format version "1" and the format name "KS-FKW-XML" are fixed texts written the
            // same in every export.
            XmlAttribute AttribXmlns3 = DocumentXML.CreateAttribute("wersja");
            AttribXmlns3.Value = "1";
            XmlAttribute AttribXmlns4 = DocumentXML.CreateAttribute("format");
            AttribXmlns4.Value = "KS-FKW-XML";

            // Attributes are appended in this order, so they appear in this order on the root
            // element: format, wersja, then the two namespace declarations.
            EdokumentyXML.Attributes.Append(AttribXmlns4);
            EdokumentyXML.Attributes.Append(AttribXmlns3);
            EdokumentyXML.Attributes.Append(AttribXmlns2);
            EdokumentyXML.Attributes.Append(AttribXmlns);

            //gałąź
            XmlElement Einfo = DocumentXML.CreateElement("info");
            // Element order under the root follows the order of the AppendChild calls: info first,
            // then kartoteki, then every dokument in row order. Moving one of these appends
            // changes the layout of the file.
            EdokumentyXML.AppendChild(Einfo);

            // id-systemu groups only nip-firmy and nr-systemu. The symbol, name and generation
            // time below are appended straight to info, not inside id-systemu.
            XmlElement Eid = DocumentXML.CreateElement("id-systemu");
            Einfo.AppendChild(Eid);

            XmlElement Enip = DocumentXML.CreateElement("nip-firmy");
            // The company NIP is read from Parametry when this method runs, not when PobierzDane
            // ran, so it reflects the current settings.
            Enip.InnerText = Parametry.FirmaNIP;
            Eid.AppendChild(Enip);

            XmlElement Enr = DocumentXML.CreateElement("nr-systemu");
            // A fixed system number, written the same in every export.
            Enr.InnerText = "1111";
            Eid.AppendChild(Enr);

            XmlElement Esymbol = DocumentXML.CreateElement("symbol-systemu");
            // symbol-systemu is a fixed text and does not change between exports.
            Esymbol.InnerText = "S4H";
            Einfo.AppendChild(Esymbol);

            XmlElement Enazwa = DocumentXML.CreateElement("nazwa-systemu");
            // The program version text from DaneStale is appended directly after the letter v with
            // no separator.
            Enazwa.InnerText = "S4H System v" + DaneStale.WersjaProgramu;
            Einfo.AppendChild(Enazwa);

            XmlElement Edata = DocumentXML.CreateElement("data-czas-generacji");
            // Uses the current culture's date format, so the text depends on the machine's
            // regional settings.
            Edata.InnerText = DateTime.Now.ToString();
            Einfo.AppendChild(Edata);

            //koniec tej gałęzi
            XmlElement Ekartoteki = DocumentXML.CreateElement("kartoteki");
            // kartoteki is always written, even when table 1 has no rows, in which case it stays
            // an empty element.
            EdokumentyXML.AppendChild(Ekartoteki);

            // Each contractor's lp attribute is taken from its Nr column and not from a counter.
            // Documents refer to contractors through KONNrKolejny.
            foreach (DataRow dr in DaneFK.Tables[1].Rows)
            {
                // One kartoteka is written per row of table 1, in the row order the query
                // returned.
                XmlElement Ekartoteka = DocumentXML.CreateElement("kartoteka");
                XmlAttribute AttribLp = DocumentXML.CreateAttribute("lp");
                // Nothing checks that Nr is unique or non-empty. Two rows with the same Nr give
                // two kartoteka elements with the same lp, and a null Nr becomes an empty lp
                // because DBNull converts to an empty string.
                AttribLp.Value = dr["Nr"].ToString().Trim();
                Ekartoteka.Attributes.Append(AttribLp);
                Ekartoteki.AppendChild(Ekartoteka);

                //gałąź
                XmlElement Ewewn = DocumentXML.CreateElement("wewn-ident");
                // wewn-ident for a contractor comes from KONSkrot, and nazwa1 below comes from
                // KONNazwa. Both are trimmed, and a null column gives an empty element rather than
                // leaving the element out.
                Ewewn.InnerText = dr["KONSkrot"].ToString().Trim();
                Ekartoteka.AppendChild(Ewewn);

                XmlElement Enazwa1 = DocumentXML.CreateElement("nazwa1");
                Enazwa1.InnerText = dr["KONNazwa"].ToString().Trim();
                Ekartoteka.AppendChild(Enazwa1);

                // The nip element is left out entirely when the contractor has no NIP; it is never
                // written as an empty element.
                if (dr["KONNIP"].ToString().Trim().Length > 0)
                {
                    XmlElement Enip2 = DocumentXML.CreateElement("nip");
                    Enip2.InnerText = dr["KONNIP"].ToString().Trim();
                    Ekartoteka.AppendChild(Enip2);
                }

                // adres-telefon is always created. Its three children are written even when their
                // columns are empty, unlike nip above, which is left out when empty.
                XmlElement Eadres = DocumentXML.CreateElement("adres-telefon");
                Ekartoteka.AppendChild(Eadres);

                // The variable names here do not match the elements they build. The element names
                // passed to CreateElement are what define the output.
                XmlElement Ekod = DocumentXML.CreateElement("adres");
                // The street column fills the adres element. The postcode and city below fill
                // kod-pocztowy and miejscowosc, in that child order.
                Ekod.InnerText = dr["KONUlica"].ToString().Trim();
                Eadres.AppendChild(Ekod);

                XmlElement Eregon = DocumentXML.CreateElement("kod-pocztowy");
                Eregon.InnerText = dr["KONKodPocztowy"].ToString().Trim();
                Eadres.AppendChild(Eregon);

                XmlElement Epna = DocumentXML.CreateElement("miejscowosc");
                Epna.InnerText = dr["KONMiasto"].ToString().Trim();
                Eadres.AppendChild(Epna);
            }

            //dokumenty
            int lpDokumentu = 0;
            // The seven rate labels are declared outside the loop, so once they are set from one
            // row they stay in place for every later document.
            string SymbolA = string.Empty;
            string SymbolB = string.Empty;
            string SymbolC = string.Empty;
            string SymbolD = string.Empty;
            string SymbolE = string.Empty;
            string SymbolF = string.Empty;
            string SymbolG = string.Empty;
            // One dokument is written per row of table 0, in row order, after all the contractors.
            foreach (DataRow dr in DaneFK.Tables[0].Rows)
            {
                // The counter starts at 0 and is raised before use, so the first row gets lp 1 and
                // the third row gets lp 3. It does not depend on any column and has no gaps.
                lpDokumentu++;

                // The rate labels A–G are read only once, from the first row that has a non-empty
                // VATSymbolA, and then used for every document. If no row has VATSymbolA, all
                // seven labels stay empty.
                if (SymbolA.Length == 0 && dr["VATSymbolA"].ToString().Trim().Length > 0)
                {
                    // The guard tests only SymbolA, so labels B–G are copied from that same row,
                    // even when some of them are empty there and filled in a later row. Example:
                    // if row 1 has A "23%" and an empty C, and row 2 has C "8%", C stays empty for
                    // all documents.
                    SymbolA = dr["VATSymbolA"].ToString().Trim();
                    // One trailing percent sign is removed, so "23%" becomes "23". This bare
                    // number then goes into both stawka-vat and the kwd-*-N symbols.
                    if (SymbolA.Length > 0 && SymbolA.Substring(SymbolA.Length - 1, 1) == "%")
                    {
                        // Only the outer spaces were trimmed before this check, so an inner space
                        // stays: "5 %" becomes "5 " and then produces the symbol "kwd-netto-5 "
                        // with a trailing space.
                        SymbolA = SymbolA.Remove(SymbolA.Length - 1);
                    }
                    // B–G follow the same rule as A: trim, then drop one trailing percent sign. An
                    // empty column stays empty.
                    SymbolB = dr["VATSymbolB"].ToString().Trim();
                    if (SymbolB.Length > 0 && SymbolB.Substring(SymbolB.Length - 1, 1) == "%")
                    {
                        SymbolB = SymbolB.Remove(SymbolB.Length - 1);
                    }
                    SymbolC = dr["VATSymbolC"].ToString().Trim();
                    if (SymbolC.Length > 0 && SymbolC.Substring(SymbolC.Length - 1, 1) == "%")
                    {
                        SymbolC = SymbolC.Remove(SymbolC.Length - 1);
                    }
                    SymbolD = dr["VATSymbolD"].ToString().Trim();
                    if (SymbolD.Length > 0 && SymbolD.Substring(SymbolD.Length - 1, 1) == "%")
                    {
                        SymbolD = SymbolD.Remove(SymbolD.Length - 1);
                    }
                    SymbolE = dr["VATSymbolE"].ToString().Trim();
                    if (SymbolE.Length > 0 && SymbolE.Substring(SymbolE.Length - 1, 1) == "%")
                    {
                        SymbolE = SymbolE.Remove(SymbolE.Length - 1);
                    }
                    SymbolF = dr["VATSymbolF"].ToString().Trim();
                    if (SymbolF.Length > 0 && SymbolF.Substring(SymbolF.Length - 1, 1) == "%")
                    {
                        SymbolF = SymbolF.Remove(SymbolF.Length - 1);
                    }
                    SymbolG = dr["VATSymbolG"].ToString().Trim();
                    if (SymbolG.Length > 0 && SymbolG.Substring(SymbolG.Length - 1, 1) == "%")
                    {
                        SymbolG = SymbolG.Remove(SymbolG.Length - 1);
                    }
                }

                // Each dokument is appended to the root, so it follows kartoteki and all earlier
                // documents.
                XmlElement Edok = DocumentXML.CreateElement("dokument");
                XmlAttribute AttribLpDok = DocumentXML.CreateAttribute("lp");
                AttribLpDok.Value = lpDokumentu.ToString();
                Edok.Attributes.Append(AttribLpDok);
                EdokumentyXML.AppendChild(Edok);

                //naglowek dokumentu
                XmlElement EdokNag = DocumentXML.CreateElement("naglowek");
                Edok.AppendChild(EdokNag);

                XmlElement EdokId = DocumentXML.CreateElement("wewn-ident");
                // wewn-ident for a document comes from UnikalnyIdentyfikator. This is a different
                // element from the contractor's wewn-ident, which appears under kartoteka.
                EdokId.InnerText = dr["UnikalnyIdentyfikator"].ToString().Trim();
                EdokNag.AppendChild(EdokId);

                XmlElement EdokKorekta = DocumentXML.CreateElement("czy-korekta");
                // Only DORID 202 and 203 count as corrections. The column has to hold a byte,
                // otherwise the cast throws.
                EdokKorekta.InnerText = ((byte)dr["DORID"] == 202 || (byte)dr["DORID"] == 203) ? "true" : "false";
                EdokNag.AppendChild(EdokKorekta);

                // DOTID selects the document kind letter and the name of the receipt-date element.
                // Kinds 3 and 4 get no receipt date at all. The cast requires a short.
                string DokRodzaj = "I";
                string NazwaDatyWplywu = "data-otrzymania";
                // Example: DOTID 6 gives "S" with a data-sprzedazy element, DOTID 4 gives "K" with
                // no receipt date, and an unlisted value such as 9 falls to the default "I" with
                // data-otrzymania.
                switch((short)dr["DOTID"])
                {
                    case 1:
                    case 7:
                        {
                            DokRodzaj = "M";
                            NazwaDatyWplywu = "data-otrzymania";
                        } break;

                    case 2:
                    case 6:
                        {
                            DokRodzaj = "S";
                            NazwaDatyWplywu = "data-sprzedazy";
                        } break;

                    case 3:
                    case 4:
                        {
                            DokRodzaj = "K";
                            NazwaDatyWplywu = string.Empty;
                        } break;

                    case 5:
                        {
                            DokRodzaj = "Z";
                            NazwaDatyWplywu = "data-otrzymania";
                        } break;

                    default:
                        {
                            // The default repeats the initial values, so any DOTID not listed ends
                            // up the same as if the switch had not matched.
                            DokRodzaj = "I";
                            NazwaDatyWplywu = "data-otrzymania";
                        } break;
                }

                //rodzaj_dokumentu
                XmlElement EdokRodzaj = DocumentXML.CreateElement("rodzaj-dokumentu");
                // rodzaj-dokumentu holds the single letter chosen by the switch.
                EdokRodzaj.InnerText = DokRodzaj;
                EdokNag.AppendChild(EdokRodzaj);

                //nr_dokumentu
                XmlElement EdokNr = DocumentXML.CreateElement("nr-dokumentu");
                // nr-dokumentu comes from NrDokumentu, while pelna-nazwa below uses the separate
                // PelnyNrDokumentu column.
                EdokNr.InnerText = dr["NrDokumentu"].ToString().Trim();
                EdokNag.AppendChild(EdokNr);

                //typ_dokumentu
                XmlElement EdokTyp = DocumentXML.CreateElement("typ-dokumentu");
                // DORSkrot is also used as the symbol of the single amount written for DORID 101,
                // 102, 111 and 112 further down.
                EdokTyp.InnerText = dr["DORSkrot"].ToString().Trim();
                EdokNag.AppendChild(EdokTyp);

                //pelna-nazwa
                XmlElement EdokPelnaNazwa = DocumentXML.CreateElement("pelna-nazwa");
                EdokPelnaNazwa.InnerText = dr["PelnyNrDokumentu"].ToString().Trim();
                EdokNag.AppendChild(EdokPelnaNazwa);

                //data_wystawienia
                XmlElement EdokData = DocumentXML.CreateElement("data-wystawienia");
                // Keeps the first 10 characters of the date's ToString text, which assumes the
                // culture's short date is exactly 10 characters. A shorter string throws.
                EdokData.InnerText = dr["DataDokumentu"].ToString().Substring(0, 10);
                EdokNag.AppendChild(EdokData);

                //data_otrzymania
                if(NazwaDatyWplywu.Length > 0)
                {
                    // The element name comes from the switch, so kinds 1, 5, 7 and the default
                    // write data-otrzymania, and kinds 2 and 6 write data-sprzedazy. A null
                    // DataWplywu converts to an empty string, and Substring(0, 10) on that throws
                    // ArgumentOutOfRangeException.
                    XmlElement EdokOtrzymania = DocumentXML.CreateElement(NazwaDatyWplywu);
                    EdokOtrzymania.InnerText = dr["DataWplywu"].ToString().Substring(0, 10);
                    EdokNag.AppendChild(EdokOtrzymania);
                }

                //kontrahent
                if ((int)dr["KONID"] > 0)
                {
                    XmlElement EdokKon = DocumentXML.CreateElement("kontrahent");
                    EdokKon.InnerText = dr["KONNrKolejny"].ToString().Trim();
                    EdokNag.AppendChild(EdokKon);
                }

                //uwagi
                if ((byte)dr["DORID"] == 21)
                {
                    XmlElement EdokUw = DocumentXML.CreateElement("uwagi");
                    EdokUw.InnerText = dr["OpisDokumentu"].ToString().Trim();
                    EdokNag.AppendChild(EdokUw);
                }

                //forma-platnosci i termin-platnosci
                if ((byte)dr["DORID"] >= 200 && (byte)dr["DORID"] <= 203)
                {
                    //forma-platnosci
                    XmlElement EdokForma = DocumentXML.CreateElement("forma-platnosci");
                    EdokNag.AppendChild(EdokForma);

                    XmlElement EdokPlatnoscSymb = DocumentXML.CreateElement("symbol");
                    // symbol and opis of the payment form come from FPLSkrot and FPLNazwa,
                    // trimmed. A null column gives an empty element.
                    EdokPlatnoscSymb.InnerText = dr["FPLSkrot"].ToString().Trim();
                    EdokForma.AppendChild(EdokPlatnoscSymb);

                    XmlElement EdokPlatnoscNazwa = DocumentXML.CreateElement("opis");
                    EdokPlatnoscNazwa.InnerText = dr["FPLNazwa"].ToString().Trim();
                    EdokForma.AppendChild(EdokPlatnoscNazwa);

                    //termin-platnosci
                    XmlElement EdokTermin = DocumentXML.CreateElement("termin-platnosci");
                    EdokNag.AppendChild(EdokTermin);

                    XmlElement EdokTerminRodzaj = DocumentXML.CreateElement("rodzaj");
                    // The term kind is always "D", and the date comes from TerminPlatnosci.
                    EdokTerminRodzaj.InnerText = "D";
                    EdokTermin.AppendChild(EdokTerminRodzaj);

                    XmlElement EdokTerminData = DocumentXML.CreateElement("data");
                    // The payment date is cut to 10 characters like the other dates, so the same
                    // culture and null rules apply to TerminPlatnosci.
                    EdokTerminData.InnerText = dr["TerminPlatnosci"].ToString().Substring(0, 10);
                    EdokTermin.AppendChild(EdokTerminData);
                }

                //podsumowanie-fk
                XmlElement EdokFK = DocumentXML.CreateElement("podsumowanie-fk");
                // podsumowanie-fk and its kwoty child are always written, so a document with
                // nothing to sum still has an empty kwoty element.
                Edok.AppendChild(EdokFK);

                XmlElement EdokKwoty = DocumentXML.CreateElement("kwoty");
                EdokFK.AppendChild(EdokKwoty);

                // For DORID 101, 102, 111 and 112 a single amount is written, labelled with the
                // document-type abbreviation. Per-rate amounts and totals are not written for
                // these. A zero amount leaves kwoty empty.
                if ((byte)dr["DORID"] == 101 || (byte)dr["DORID"] == 102 ||                  
                    (byte)dr["DORID"] == 111 || (byte)dr["DORID"] == 112)
                {
                    // KwotaDokumentu must be a decimal column. Example: for DORID 102 with 150.00
                    // one kwota is written, and with 0.00 kwoty stays empty.
                    if ((decimal)dr["KwotaDokumentu"] != 0.0m)
                    {
                        XmlElement EdokKwota = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwota);

                        XmlElement EdokZapSymbol = DocumentXML.CreateElement("symbol");
                        EdokZapSymbol.InnerText = dr["DORSkrot"].ToString().Trim();
                        EdokKwota.AppendChild(EdokZapSymbol);

                        XmlElement EdokZapWart = DocumentXML.CreateElement("wartosc");
                        // Decimal.ToString keeps the stored scale, so a value held as 150.50 is
                        // written with its trailing zero instead of being shortened.
                        EdokZapWart.InnerText = dr["KwotaDokumentu"].ToString().Trim();
                        EdokKwota.AppendChild(EdokZapWart);
                    }
                }
                else
                {
                    // Each rate A–G produces three kwota entries (net, VAT, gross), but only when
                    // its net amount is non-zero. With rate label "23" the symbols are
                    // kwd-netto-23, kwd-vat-23 and kwd-brutto-23. A rate whose net is zero is
                    // skipped, even if its VAT is not.
                    if ((decimal)dr["KwotaNettoA"] != 0.0m)
                    {
                        // Each kwota entry has its children in the order symbol, wartosc,
                        // stawka-vat. For one rate the three entries follow each other as netto,
                        // vat, brutto.
                        XmlElement EdokKwotaNettoA = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaNettoA);

                        XmlElement EdokSymbolNettoA = DocumentXML.CreateElement("symbol");
                        // If no row had a VATSymbolA value, SymbolA is empty, so the symbol
                        // becomes "kwd-netto-" and stawka-vat is an empty element.
                        EdokSymbolNettoA.InnerText = "kwd-netto-" + SymbolA;
                        EdokKwotaNettoA.AppendChild(EdokSymbolNettoA);

                        XmlElement EdokWartoscNettoA = DocumentXML.CreateElement("wartosc");
                        EdokWartoscNettoA.InnerText = dr["KwotaNettoA"].ToString().Trim();
                        EdokKwotaNettoA.AppendChild(EdokWartoscNettoA);

                        XmlElement EdokStawkaNettoA = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaNettoA.InnerText = SymbolA;
                        EdokKwotaNettoA.AppendChild(EdokStawkaNettoA);

                        XmlElement EdokKwotaVATA = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaVATA);

                        XmlElement EdokSymbolVATA = DocumentXML.CreateElement("symbol");
                        EdokSymbolVATA.InnerText = "kwd-vat-" + SymbolA;
                        EdokKwotaVATA.AppendChild(EdokSymbolVATA);

                        XmlElement EdokWartoscVATA = DocumentXML.CreateElement("wartosc");
                        // The VAT value is written as it stands once the net is non-zero, so a
                        // zero VAT appears as a value here rather than being skipped.
                        EdokWartoscVATA.InnerText = dr["KwotaVATA"].ToString().Trim();
                        EdokKwotaVATA.AppendChild(EdokWartoscVATA);

                        XmlElement EdokStawkaVATA = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaVATA.InnerText = SymbolA;
                        EdokKwotaVATA.AppendChild(EdokStawkaVATA);

                        XmlElement EdokKwotaBruttoA = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaBruttoA);

                        XmlElement EdokBruttoNazwaA = DocumentXML.CreateElement("symbol");
                        EdokBruttoNazwaA.InnerText = "kwd-brutto-" + SymbolA;
                        EdokKwotaBruttoA.AppendChild(EdokBruttoNazwaA);

                        XmlElement EdokWartoscBruttoA = DocumentXML.CreateElement("wartosc");
                        // The gross value is taken from its own column and not computed from net
                        // plus VAT, so nothing here checks that the three add up.
                        EdokWartoscBruttoA.InnerText = dr["KwotaBruttoA"].ToString().Trim();
                        EdokKwotaBruttoA.AppendChild(EdokWartoscBruttoA);

                        XmlElement EdokBruttoStawkaA = DocumentXML.CreateElement("stawka-vat");
                        EdokBruttoStawkaA.InnerText = SymbolA;
                        EdokKwotaBruttoA.AppendChild(EdokBruttoStawkaA);
                    }

                    // Rates B–G repeat the A block with their own columns and labels. Entries in
                    // kwoty therefore follow rate order A to G and then the totals. Example: a row
                    // with only B and D non-zero gives 3 + 3 entries plus 3 totals, nine kwota
                    // elements.
                    if ((decimal)dr["KwotaNettoB"] != 0.0m)
                    {
                        XmlElement EdokKwotaNettoB = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaNettoB);

                        XmlElement EdokSymbolNettoB = DocumentXML.CreateElement("symbol");
                        EdokSymbolNettoB.InnerText = "kwd-netto-" + SymbolB;
                        EdokKwotaNettoB.AppendChild(EdokSymbolNettoB);

                        XmlElement EdokWartoscNettoB = DocumentXML.CreateElement("wartosc");
                        EdokWartoscNettoB.InnerText = dr["KwotaNettoB"].ToString().Trim();
                        EdokKwotaNettoB.AppendChild(EdokWartoscNettoB);

                        XmlElement EdokStawkaNettoB = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaNettoB.InnerText = SymbolB;
                        EdokKwotaNettoB.AppendChild(EdokStawkaNettoB);

                        XmlElement EdokKwotaVATB = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaVATB);

                        XmlElement EdokSymbolVATB = DocumentXML.CreateElement("symbol");
                        EdokSymbolVATB.InnerText = "kwd-vat-" + SymbolB;
                        EdokKwotaVATB.AppendChild(EdokSymbolVATB);

                        XmlElement EdokWartoscVATB = DocumentXML.CreateElement("wartosc");
                        EdokWartoscVATB.InnerText = dr["KwotaVATB"].ToString().Trim();
                        EdokKwotaVATB.AppendChild(EdokWartoscVATB);

                        XmlElement EdokStawkaVATB = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaVATB.InnerText = SymbolB;
                        EdokKwotaVATB.AppendChild(EdokStawkaVATB);

                        XmlElement EdokKwotaBruttoB = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaBruttoB);

                        XmlElement EdokBruttoNazwaB = DocumentXML.CreateElement("symbol");
                        EdokBruttoNazwaB.InnerText = "kwd-brutto-" + SymbolB;
                        EdokKwotaBruttoB.AppendChild(EdokBruttoNazwaB);

                        XmlElement EdokWartoscBruttoB = DocumentXML.CreateElement("wartosc");
                        EdokWartoscBruttoB.InnerText = dr["KwotaBruttoB"].ToString().Trim();
                        EdokKwotaBruttoB.AppendChild(EdokWartoscBruttoB);

                        XmlElement EdokBruttoStawkaB = DocumentXML.CreateElement("stawka-vat");
                        EdokBruttoStawkaB.InnerText = SymbolB;
                        EdokKwotaBruttoB.AppendChild(EdokBruttoStawkaB);
                    }

                    // Rate C is labelled with SymbolC from the first labelled row, so a later row
                    // whose own VATSymbolC differs is still labelled with that first row's text.
                    if ((decimal)dr["KwotaNettoC"] != 0.0m)
                    {
                        XmlElement EdokKwotaNettoC = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaNettoC);

                        XmlElement EdokSymbolNettoC = DocumentXML.CreateElement("symbol");
                        EdokSymbolNettoC.InnerText = "kwd-netto-" + SymbolC;
                        EdokKwotaNettoC.AppendChild(EdokSymbolNettoC);

                        XmlElement EdokWartoscNettoC = DocumentXML.CreateElement("wartosc");
                        EdokWartoscNettoC.InnerText = dr["KwotaNettoC"].ToString().Trim();
                        EdokKwotaNettoC.AppendChild(EdokWartoscNettoC);

                        XmlElement EdokStawkaNettoC = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaNettoC.InnerText = SymbolC;
                        EdokKwotaNettoC.AppendChild(EdokStawkaNettoC);

                        XmlElement EdokKwotaVATC = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaVATC);

                        XmlElement EdokSymbolVATC = DocumentXML.CreateElement("symbol");
                        EdokSymbolVATC.InnerText = "kwd-vat-" + SymbolC;
                        EdokKwotaVATC.AppendChild(EdokSymbolVATC);

                        XmlElement EdokWartoscVATC = DocumentXML.CreateElement("wartosc");
                        EdokWartoscVATC.InnerText = dr["KwotaVATC"].ToString().Trim();
                        EdokKwotaVATC.AppendChild(EdokWartoscVATC);

                        XmlElement EdokStawkaVATC = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaVATC.InnerText = SymbolC;
                        EdokKwotaVATC.AppendChild(EdokStawkaVATC);

                        XmlElement EdokKwotaBruttoC = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaBruttoC);

                        XmlElement EdokBruttoNazwaC = DocumentXML.CreateElement("symbol");
                        EdokBruttoNazwaC.InnerText = "kwd-brutto-" + SymbolC;
                        EdokKwotaBruttoC.AppendChild(EdokBruttoNazwaC);

                        XmlElement EdokWartoscBruttoC = DocumentXML.CreateElement("wartosc");
                        EdokWartoscBruttoC.InnerText = dr["KwotaBruttoC"].ToString().Trim();
                        EdokKwotaBruttoC.AppendChild(EdokWartoscBruttoC);

                        XmlElement EdokBruttoStawkaC = DocumentXML.CreateElement("stawka-vat");
                        EdokBruttoStawkaC.InnerText = SymbolC;
                        EdokKwotaBruttoC.AppendChild(EdokBruttoStawkaC);
                    }

                    // If two rates share a label, for example both "8", kwoty gets two separate
                    // kwd-netto-8 entries. Nothing merges them.
                    if ((decimal)dr["KwotaNettoD"] != 0.0m)
                    {
                        XmlElement EdokKwotaNettoD = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaNettoD);

                        XmlElement EdokSymbolNettoD = DocumentXML.CreateElement("symbol");
                        EdokSymbolNettoD.InnerText = "kwd-netto-" + SymbolD;
                        EdokKwotaNettoD.AppendChild(EdokSymbolNettoD);

                        XmlElement EdokWartoscNettoD = DocumentXML.CreateElement("wartosc");
                        EdokWartoscNettoD.InnerText = dr["KwotaNettoD"].ToString().Trim();
                        EdokKwotaNettoD.AppendChild(EdokWartoscNettoD);

                        XmlElement EdokStawkaNettoD = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaNettoD.InnerText = SymbolD;
                        EdokKwotaNettoD.AppendChild(EdokStawkaNettoD);

                        XmlElement EdokKwotaVATD = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaVATD);

                        XmlElement EdokSymbolVATD = DocumentXML.CreateElement("symbol");
                        EdokSymbolVATD.InnerText = "kwd-vat-" + SymbolD;
                        EdokKwotaVATD.AppendChild(EdokSymbolVATD);

                        XmlElement EdokWartoscVATD = DocumentXML.CreateElement("wartosc");
                        EdokWartoscVATD.InnerText = dr["KwotaVATD"].ToString().Trim();
                        EdokKwotaVATD.AppendChild(EdokWartoscVATD);

                        XmlElement EdokStawkaVATD = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaVATD.InnerText = SymbolD;
                        EdokKwotaVATD.AppendChild(EdokStawkaVATD);

                        XmlElement EdokKwotaBruttoD = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaBruttoD);

                        XmlElement EdokBruttoNazwaD = DocumentXML.CreateElement("symbol");
                        EdokBruttoNazwaD.InnerText = "kwd-brutto-" + SymbolD;
                        EdokKwotaBruttoD.AppendChild(EdokBruttoNazwaD);

                        XmlElement EdokWartoscBruttoD = DocumentXML.CreateElement("wartosc");
                        EdokWartoscBruttoD.InnerText = dr["KwotaBruttoD"].ToString().Trim();
                        EdokKwotaBruttoD.AppendChild(EdokWartoscBruttoD);

                        XmlElement EdokBruttoStawkaD = DocumentXML.CreateElement("stawka-vat");
                        EdokBruttoStawkaD.InnerText = SymbolD;
                        EdokKwotaBruttoD.AppendChild(EdokBruttoStawkaD);
                    }

                    // Each KwotaNetto column is unboxed straight to decimal, so a DBNull or a
                    // non-decimal value in any rate column throws InvalidCastException for that
                    // row.
                    if ((decimal)dr["KwotaNettoE"] != 0.0m)
                    {
                        XmlElement EdokKwotaNettoE = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaNettoE);

                        XmlElement EdokSymbolNettoE = DocumentXML.CreateElement("symbol");
                        EdokSymbolNettoE.InnerText = "kwd-netto-" + SymbolE;
                        EdokKwotaNettoE.AppendChild(EdokSymbolNettoE);

                        XmlElement EdokWartoscNettoE = DocumentXML.CreateElement("wartosc");
                        EdokWartoscNettoE.InnerText = dr["KwotaNettoE"].ToString().Trim();
                        EdokKwotaNettoE.AppendChild(EdokWartoscNettoE);

                        XmlElement EdokStawkaNettoE = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaNettoE.InnerText = SymbolE;
                        EdokKwotaNettoE.AppendChild(EdokStawkaNettoE);

                        XmlElement EdokKwotaVATE = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaVATE);

                        XmlElement EdokSymbolVATE = DocumentXML.CreateElement("symbol");
                        EdokSymbolVATE.InnerText = "kwd-vat-" + SymbolE;
                        EdokKwotaVATE.AppendChild(EdokSymbolVATE);

                        XmlElement EdokWartoscVATE = DocumentXML.CreateElement("wartosc");
                        EdokWartoscVATE.InnerText = dr["KwotaVATE"].ToString().Trim();
                        EdokKwotaVATE.AppendChild(EdokWartoscVATE);

                        XmlElement EdokStawkaVATE = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaVATE.InnerText = SymbolE;
                        EdokKwotaVATE.AppendChild(EdokStawkaVATE);

                        XmlElement EdokKwotaBruttoE = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaBruttoE);

                        XmlElement EdokBruttoNazwaE = DocumentXML.CreateElement("symbol");
                        EdokBruttoNazwaE.InnerText = "kwd-brutto-" + SymbolE;
                        EdokKwotaBruttoE.AppendChild(EdokBruttoNazwaE);

                        XmlElement EdokWartoscBruttoE = DocumentXML.CreateElement("wartosc");
                        EdokWartoscBruttoE.InnerText = dr["KwotaBruttoE"].ToString().Trim();
                        EdokKwotaBruttoE.AppendChild(EdokWartoscBruttoE);

                        XmlElement EdokBruttoStawkaE = DocumentXML.CreateElement("stawka-vat");
                        EdokBruttoStawkaE.InnerText = SymbolE;
                        EdokKwotaBruttoE.AppendChild(EdokBruttoStawkaE);
                    }

                    // Rate F has the same three-entry layout. Its VAT and gross are written only
                    // when KwotaNettoF is non-zero.
                    if ((decimal)dr["KwotaNettoF"] != 0.0m)
                    {
                        XmlElement EdokKwotaNettoF = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaNettoF);

                        XmlElement EdokSymbolNettoF = DocumentXML.CreateElement("symbol");
                        EdokSymbolNettoF.InnerText = "kwd-netto-" + SymbolF;
                        EdokKwotaNettoF.AppendChild(EdokSymbolNettoF);

                        XmlElement EdokWartoscNettoF = DocumentXML.CreateElement("wartosc");
                        EdokWartoscNettoF.InnerText = dr["KwotaNettoF"].ToString().Trim();
                        EdokKwotaNettoF.AppendChild(EdokWartoscNettoF);

                        XmlElement EdokStawkaNettoF = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaNettoF.InnerText = SymbolF;
                        EdokKwotaNettoF.AppendChild(EdokStawkaNettoF);

                        XmlElement EdokKwotaVATF = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaVATF);

                        XmlElement EdokSymbolVATF = DocumentXML.CreateElement("symbol");
                        EdokSymbolVATF.InnerText = "kwd-vat-" + SymbolF;
                        EdokKwotaVATF.AppendChild(EdokSymbolVATF);

                        XmlElement EdokWartoscVATF = DocumentXML.CreateElement("wartosc");
                        EdokWartoscVATF.InnerText = dr["KwotaVATF"].ToString().Trim();
                        EdokKwotaVATF.AppendChild(EdokWartoscVATF);

                        XmlElement EdokStawkaVATF = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaVATF.InnerText = SymbolF;
                        EdokKwotaVATF.AppendChild(EdokStawkaVATF);

                        XmlElement EdokKwotaBruttoF = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaBruttoF);

                        XmlElement EdokBruttoNazwaF = DocumentXML.CreateElement("symbol");
                        EdokBruttoNazwaF.InnerText = "kwd-brutto-" + SymbolF;
                        EdokKwotaBruttoF.AppendChild(EdokBruttoNazwaF);

                        XmlElement EdokWartoscBruttoF = DocumentXML.CreateElement("wartosc");
                        EdokWartoscBruttoF.InnerText = dr["KwotaBruttoF"].ToString().Trim();
                        EdokKwotaBruttoF.AppendChild(EdokWartoscBruttoF);

                        XmlElement EdokBruttoStawkaF = DocumentXML.CreateElement("stawka-vat");
                        EdokBruttoStawkaF.InnerText = SymbolF;
                        EdokKwotaBruttoF.AppendChild(EdokBruttoStawkaF);
                    }

                    // G is the last per-rate block, and the document totals follow directly after
                    // it inside the same kwoty element.
                    if ((decimal)dr["KwotaNettoG"] != 0.0m)
                    {
                        XmlElement EdokKwotaNettoG = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaNettoG);

                        XmlElement EdokSymbolNettoG = DocumentXML.CreateElement("symbol");
                        EdokSymbolNettoG.InnerText = "kwd-netto-" + SymbolG;
                        EdokKwotaNettoG.AppendChild(EdokSymbolNettoG);

                        XmlElement EdokWartoscNettoG = DocumentXML.CreateElement("wartosc");
                        EdokWartoscNettoG.InnerText = dr["KwotaNettoG"].ToString().Trim();
                        EdokKwotaNettoG.AppendChild(EdokWartoscNettoG);

                        XmlElement EdokStawkaNettoG = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaNettoG.InnerText = SymbolG;
                        EdokKwotaNettoG.AppendChild(EdokStawkaNettoG);

                        XmlElement EdokKwotaVATG = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaVATG);

                        XmlElement EdokSymbolVATG = DocumentXML.CreateElement("symbol");
                        EdokSymbolVATG.InnerText = "kwd-vat-" + SymbolG;
                        EdokKwotaVATG.AppendChild(EdokSymbolVATG);

                        XmlElement EdokWartoscVATG = DocumentXML.CreateElement("wartosc");
                        EdokWartoscVATG.InnerText = dr["KwotaVATG"].ToString().Trim();
                        EdokKwotaVATG.AppendChild(EdokWartoscVATG);

                        XmlElement EdokStawkaVATG = DocumentXML.CreateElement("stawka-vat");
                        EdokStawkaVATG.InnerText = SymbolG;
                        EdokKwotaVATG.AppendChild(EdokStawkaVATG);

                        XmlElement EdokKwotaBruttoG = DocumentXML.CreateElement("kwota");
                        EdokKwoty.AppendChild(EdokKwotaBruttoG);

                        XmlElement EdokBruttoNazwaG = DocumentXML.CreateElement("symbol");
                        EdokBruttoNazwaG.InnerText = "kwd-brutto-" + SymbolG;
                        EdokKwotaBruttoG.AppendChild(EdokBruttoNazwaG);

                        XmlElement EdokWartoscBruttoG = DocumentXML.CreateElement("wartosc");
                        EdokWartoscBruttoG.InnerText = dr["KwotaBruttoG"].ToString().Trim();
                        EdokKwotaBruttoG.AppendChild(EdokWartoscBruttoG);

                        XmlElement EdokBruttoStawkaG = DocumentXML.CreateElement("stawka-vat");
                        EdokBruttoStawkaG.InnerText = SymbolG;
                        EdokKwotaBruttoG.AppendChild(EdokBruttoStawkaG);
                    }

                    // The document totals are always written, including zeros, and they carry no
                    // stawka-vat.
                    XmlElement EdokKwotaNetto = DocumentXML.CreateElement("kwota");
                    // The totals use bare symbols with no rate suffix. Example: a document with
                    // one rate, net 100.00 and VAT 23.00, ends with kwd-netto 100.00, kwd-vat
                    // 23.00 and kwd-brutto from the KwotaBrutto column. These totals come from
                    // columns and are not summed here.
                    EdokKwoty.AppendChild(EdokKwotaNetto);

                    XmlElement EdokSymbolNetto = DocumentXML.CreateElement("symbol");
                    EdokSymbolNetto.InnerText = "kwd-netto";
                    EdokKwotaNetto.AppendChild(EdokSymbolNetto);

                    XmlElement EdokWartoscNetto = DocumentXML.CreateElement("wartosc");
                    EdokWartoscNetto.InnerText = dr["KwotaNetto"].ToString().Trim();
                    EdokKwotaNetto.AppendChild(EdokWartoscNetto);

                    XmlElement EdokKwotaVAT = DocumentXML.CreateElement("kwota");
                    EdokKwoty.AppendChild(EdokKwotaVAT);

                    XmlElement EdokSymbolVAT = DocumentXML.CreateElement("symbol");
                    EdokSymbolVAT.InnerText = "kwd-vat";
                    EdokKwotaVAT.AppendChild(EdokSymbolVAT);

                    XmlElement EdokWartoscVAT = DocumentXML.CreateElement("wartosc");
                    // kwd-vat comes from KwotaVAT as given. It is not checked against the per-rate
                    // VAT values above.
                    EdokWartoscVAT.InnerText = dr["KwotaVAT"].ToString().Trim();
                    EdokKwotaVAT.AppendChild(EdokWartoscVAT);

                    XmlElement EdokKwotaBrutto = DocumentXML.CreateElement("kwota");
                    EdokKwoty.AppendChild(EdokKwotaBrutto);

                    XmlElement EdokSymbolBrutto = DocumentXML.CreateElement("symbol");
                    EdokSymbolBrutto.InnerText = "kwd-brutto";
                    EdokKwotaBrutto.AppendChild(EdokSymbolBrutto);

                    XmlElement EdokWartoscBrutto = DocumentXML.CreateElement("wartosc");
                    // kwd-brutto is the last entry for the document. After it the loop moves on to
                    // the next row of table 0.
                    EdokWartoscBrutto.InnerText = dr["KwotaBrutto"].ToString().Trim();
                    EdokKwotaBrutto.AppendChild(EdokWartoscBrutto);
                }
            }

            // Decimal amounts were converted with ToString(), so the decimal separator follows the
            // current culture.
            string Dane = DocumentXML.OuterXml.ToString();
            // Overwrites the file if it exists. Any I/O exception goes to the caller, because
            // nothing here catches it.
            File.WriteAllText(Sciezka, Dane, Encoding.Default);
            // This point is reached only after every row has been written and the file has been
            // saved.
            return true;
        }

    }
}
