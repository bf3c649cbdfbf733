/*
 * Turns the rows of one SQL query into a MAGIK_EKSPORT XML file of accounting documents, each with
 * its VAT breakdown, plus a catalogue of contractor cards. PobierzDane fills the DaneFK field
 * through SqlKomendy and reports whether table 0 has rows. ZapiszWyniki later reads that same
 * field, so the two methods share state through it. ZapiszWyniki reads four Semafory switches once
 * and builds the export header. It then makes one pass over the rows, writing a DOKUMENT per row
 * with one position and one VAT rate entry for each of the groups A..G whose net amount is
 * nonzero. A second pass over the same rows writes one contractor card per distinct nonzero KONID,
 * and the finished XML is written to the given path in a single call whose failure is reported as
 * false.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Data;
using Narzedzia;
using SQLDostep;
using Kontrolki;
using System.Collections.Generic;

namespace ExportDoFK
{
    /// <summary>
    /// Builds the MAGIK_EKSPORT XML from the dataset loaded by PobierzDane. PobierzDane must run
    /// first, because ZapiszWyniki reads DaneFK.Tables[0] directly and throws on null or on a
    /// missing table.
    /// </summary>
    public class ExportFKFakir : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Starts as an empty DataSet, and each PobierzDane call replaces it with whatever the
        /// query returns, including null, so the earlier contents are never merged with the new
        /// ones.
        /// </summary>
        private DataSet DaneFK = new DataSet();
        private string strDodatkowyParametr;

        /// <summary>
        /// Loads the export rows for the selected warehouses, cash registers, document types and
        /// date range. Returns false when the query returns nothing, no tables or no rows. The
        /// additional parameter is stored for later use.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            // The method's result starts true, and only the empty-result check below can clear it.
            bool CzyPEWNO = true;
            // A new SqlPolaczenie is created for every call, and the five filter arguments are
            // passed through unchanged, so any filtering by warehouse, register, document type or
            // date happens inside the query helper.
            DaneFK = SqlKomendy.PobranieDanychFKUproszczoneFakir(new Narzedzia.SqlPolaczenie(), Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);

            // The order of the three tests matters: null is checked before Tables is touched, and
            // Tables.Count before Tables[0], so each test only runs when the previous one has
            // passed.
            if (DaneFK == null || DaneFK.Tables.Count == 0 || DaneFK.Tables[0].Rows.Count == 0)
            {
                // No early return follows, so the date substring and the parameter assignment
                // below still run when the query found nothing.
                CzyPEWNO = false;
            }

            // Daty must be at least 30 characters long, or Substring throws
            // ArgumentOutOfRangeException before the parameter is stored.
            string RO_MiesiacRozliczeniowy = Daty.Substring(25, 5).Replace("-", "");

            // Stored even when the query returned no rows, because the empty-result check does not
            // stop the method.
            strDodatkowyParametr = DodatkowyParametr;

            // With false, DaneFK is either null, which makes ZapiszWyniki throw on its first read,
            // or holds an empty table, which makes ZapiszWyniki write a file with
            // LICZBA_DOKUMENTOW set to 0 and no DOKUMENT elements.
            return CzyPEWNO;
        }
        /// <summary>
        /// Writes the header, one DOKUMENT per row, the contractor cards and empty employee and
        /// article catalogues, then saves everything to Sciezka. The element order follows the
        /// import format.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // The count comes from the rows, one document per row.
            int IlePozycji = DaneFK.Tables[0].Rows.Count;
            // Stays 0 unless the Fakir switch parses as an integer, and only the exact value 1
            // switches on the fixed card for contractor 50 further down.
            int FakirJakoSystemNadrzedny = 0;
            // Each switch is read once, before the loops, so every row sees the same settings.
            // FakirBezWalut and FakirDataKorekty are compared with "1" after trimming, so a value
            // with surrounding spaces still counts as on.
            string FakirBezWalut = Semafory._WartoscSemafora("FakirBezWalut").Trim();
            string Fakir = Semafory._WartoscSemafora("Fakir").Trim();
            string DataKorekty = Semafory._WartoscSemafora("FakirDataKorekty").Trim();
            // This switch is compared without Trim, unlike the other three, so only the exact text
            // "1" turns it on.
            bool CzyNazwaZamiastSkrotu = (Semafory._WartoscSemafora("FakirNazwaZamiastSkrotu") == "1" ? true : false);

            // An empty or non-numeric Fakir switch leaves the master-system mode at 0, which
            // disables the fixed card for contractor 50.
            if (Fakir.Length > 0)
                if (!int.TryParse(Fakir, out FakirJakoSystemNadrzedny))
                    FakirJakoSystemNadrzedny = 0;

            // --------------------------------------------------------------------

            XmlDocument xdoc = new XmlDocument();
            // The root is created from a literal string, so the declared encoding appears in
            // OuterXml.
            xdoc.LoadXml("<?xml version='1.0' encoding='WINDOWS-1250'?>" + "<MAGIK_EKSPORT>" + "</MAGIK_EKSPORT>");

            // The root receives its children in a fixed order: INFO_EKSPORTU, DOKUMENTY,
            // KARTOTEKA_KONTRAHENTOW, KARTOTEKA_PRACOWNIKOW and KARTOTEKA_ARTYKULOW.
            XmlNode root = xdoc.DocumentElement;

            // INFO_EKSPORTU carries the format version, program name and version, the export date
            // and time, and the document count. All of these are filled before any row is read.
            XmlElement NodeInfo = xdoc.CreateElement("INFO_EKSPORTU");
            root.AppendChild(NodeInfo);

            XmlElement Nodewersjamagika = xdoc.CreateElement("WERSJA_MAGIKA");
            // A constant version string, written as is for every export.
            Nodewersjamagika.InnerText = @"4.2.0";
            NodeInfo.AppendChild(Nodewersjamagika);

            XmlElement Nodenazwaprogramu = xdoc.CreateElement("NAZWA_PROGRAMU");
            Nodenazwaprogramu.InnerText = @"S4H";
            NodeInfo.AppendChild(Nodenazwaprogramu);

            XmlElement Nodewersjaprogramu = xdoc.CreateElement("WERSJA_PROGRAMU");
            // The program version comes from the static DaneStale class, not from the dataset.
            Nodewersjaprogramu.InnerText = Narzedzia.DaneStale.WersjaProgramu;
            NodeInfo.AppendChild(Nodewersjaprogramu);

            // The day comes first in this format, so an export made on 3 April is written as
            // "03-04-" followed by the year.
            XmlElement Nodedata = xdoc.CreateElement("DATA_EKSPORTU");
            // The date and time are read by two separate DateTime.Now calls. Around midnight they
            // can come from different days.
            Nodedata.InnerText = DateTime.Now.ToString("dd-MM-yyyy");
            NodeInfo.AppendChild(Nodedata);

            XmlElement Nodegodzina = xdoc.CreateElement("GODZINA_EKSPORTU");
            // HH is the 24-hour clock, so 3 p.m. is written as "15:00:00".
            Nodegodzina.InnerText = DateTime.Now.ToString("HH:mm:ss");
            NodeInfo.AppendChild(Nodegodzina);

            XmlElement Nodeile = xdoc.CreateElement("LICZBA_DOKUMENTOW");
            // Every row becomes exactly one DOKUMENT, so this count matches the number of DOKUMENT
            // elements even when a row yields no positions.
            Nodeile.InnerText = IlePozycji.ToString();
            NodeInfo.AppendChild(Nodeile);

            XmlElement NodeDokumenty = xdoc.CreateElement("DOKUMENTY");
            // DOKUMENTY is attached before the loop, and the loop appends one child per row, in
            // the row order of table 0.
            root.AppendChild(NodeDokumenty);

            // --------------------------------------------------------------------
            // WYPEŁNIANIE DOKUMENTÓW

            foreach (DataRow Rw in DaneFK.Tables[0].Rows)
            {
                // Child elements are appended in a fixed order. The import format may depend on
                // that order, so new elements should be inserted in position, not at the end.
                XmlElement NodeDokument = xdoc.CreateElement("DOKUMENT");
                // Each DOKUMENT gets its children in this order: NAGLOWEK_DOKUMENTU,
                // POZYCJE_DOKUMENTU, POZYCJE_KOSZTOWE, ROZLICZENIA and VAT.
                NodeDokumenty.AppendChild(NodeDokument);

                XmlElement NodeNaglowekDokumentu = xdoc.CreateElement("NAGLOWEK_DOKUMENTU");
                NodeDokument.AppendChild(NodeNaglowekDokumentu);

                string RodzajDokumentu = string.Empty;
                string TypDokumentu = string.Empty;

                // DOTID selects the pair written to RODZAJ_DOKUMENTU and ZAKUP_SPRZEDAZ. 3 and 4
                // share one mapping, and 2 and 6 share another. Any other value leaves both
                // strings empty, so the header still gets both elements, just with no text.
                // Convert.ToByte throws on values outside 0..255 or on DBNull, which aborts the
                // whole export.
                switch (Convert.ToByte(Rw["DOTID"]))
                {
                    // DOTID 1 is also the only type whose warehouse id and symbol come from the
                    // MAG columns further down.
                    case 1:
                        RodzajDokumentu = "M";
                        TypDokumentu = "K";
                        break;
                    case 2:
                        RodzajDokumentu = "H";
                        TypDokumentu = "S";
                        break;
                    case 3:
                    case 4:
                        RodzajDokumentu = "F";
                        TypDokumentu = "I";
                        break;
                    // DOTID 5 is the only type that writes Z into ZAKUP_SPRZEDAZ.
                    case 5:
                        RodzajDokumentu = "H";
                        TypDokumentu = "Z";
                        break;
                    // DOTID 6 writes the same pair as 2, but it is also the only type that can set
                    // FAKTURA_DO_PARAGONU to "1" further down.
                    case 6:
                        RodzajDokumentu = "H";
                        TypDokumentu = "S";
                        break;
                }

                // RODZAJ_DOKUMENTU is always emitted, even when the switch above left the kind
                // empty.
                XmlElement NodeRODZAJ_DOKUMENTU = xdoc.CreateElement("RODZAJ_DOKUMENTU");
                NodeRODZAJ_DOKUMENTU.InnerText = RodzajDokumentu;
                NodeNaglowekDokumentu.AppendChild(NodeRODZAJ_DOKUMENTU);

                XmlElement NodeNUMER = xdoc.CreateElement("NUMER");
                // DBNull.ToString returns an empty string, so a missing document number produces
                // an empty NUMER element rather than an exception.
                NodeNUMER.InnerText = Rw["PelnyNrDokumentu"].ToString().Trim();
                NodeNaglowekDokumentu.AppendChild(NodeNUMER);

                XmlElement NodeNR_DOK_ORYG = xdoc.CreateElement("NR_DOK_ORYG");
                // This column is only turned into text, so DBNull gives an empty element. The
                // correction flags below instead convert IDDokumentuKorygowanego to a number.
                NodeNR_DOK_ORYG.InnerText = Rw["DokumentKorygowany"].ToString().Trim();
                NodeNaglowekDokumentu.AppendChild(NodeNR_DOK_ORYG);

                XmlElement NodeID_DOKUMENTU_ORYG = xdoc.CreateElement("ID_DOKUMENTU_ORYG");
                // The row's unique identifier is copied as text into ID_DOKUMENTU_ORYG.
                NodeID_DOKUMENTU_ORYG.InnerText = Rw["UnikalnyIdentyfikator"].ToString().Trim();
                NodeNaglowekDokumentu.AppendChild(NodeID_DOKUMENTU_ORYG);

                XmlElement NodeDOK_ZBIOR = xdoc.CreateElement("DOK_ZBIOR");
                // DOK_ZBIOR is the constant "0" for every document.
                NodeDOK_ZBIOR.InnerText = "0";
                NodeNaglowekDokumentu.AppendChild(NodeDOK_ZBIOR);

                // For contractor 1, and only while the company NIP equals this literal, the
                // document is redirected to the fixed id 10552. The contractor card loop applies
                // the same condition, so the header ids and the KARTOTEKA_KONTRAHENTOW entry keep
                // matching. Change both places together.
                if (Convert.ToInt32(Rw["KONID"]) == 1 && Narzedzia.Parametry.FirmaNIP == "585-13-53-942")
                {
                    // In the redirected case, contractor and payer both get the same fixed id,
                    // which is also the id on the card the second pass writes for KONID 1.
                    XmlElement NodeID_KONTRAHENTA = xdoc.CreateElement("ID_KONTRAHENTA");
                    NodeID_KONTRAHENTA.InnerText = "10552";
                    NodeNaglowekDokumentu.AppendChild(NodeID_KONTRAHENTA);

                    XmlElement NodeID_PLATNIKA = xdoc.CreateElement("ID_PLATNIKA");
                    NodeID_PLATNIKA.InnerText = "10552";
                    NodeNaglowekDokumentu.AppendChild(NodeID_PLATNIKA);
                }
                else
                {
                    // Otherwise both ids are the row's KONID text, so ID_KONTRAHENTA and
                    // ID_PLATNIKA are always equal in this export. For example, KONID 0 writes "0"
                    // into both.
                    XmlElement NodeID_KONTRAHENTA = xdoc.CreateElement("ID_KONTRAHENTA");
                    NodeID_KONTRAHENTA.InnerText = Rw["KONID"].ToString().Trim();
                    NodeNaglowekDokumentu.AppendChild(NodeID_KONTRAHENTA);

                    XmlElement NodeID_PLATNIKA = xdoc.CreateElement("ID_PLATNIKA");
                    NodeID_PLATNIKA.InnerText = Rw["KONID"].ToString().Trim();
                    NodeNaglowekDokumentu.AppendChild(NodeID_PLATNIKA);
                }

                XmlElement NodeID_OPERATORA = xdoc.CreateElement("ID_OPERATORA");
                // The operator id is always empty.
                NodeID_OPERATORA.InnerText = string.Empty;
                NodeNaglowekDokumentu.AppendChild(NodeID_OPERATORA);

                XmlElement NodeZAKUP_SPRZEDAZ = xdoc.CreateElement("ZAKUP_SPRZEDAZ");
                // TypDokumentu comes from the DOTID switch above and is empty for unmapped types.
                NodeZAKUP_SPRZEDAZ.InnerText = TypDokumentu;
                NodeNaglowekDokumentu.AppendChild(NodeZAKUP_SPRZEDAZ);

                // Only DOTID 1 takes its warehouse id and symbol from the MAG columns. Every other
                // type reuses the SSP columns, the same ones written below as ID_KASY and
                // SYMBOL_KASY.
                if (Convert.ToByte(Rw["DOTID"]) == 1)
                {
                    XmlElement NodeID_MAGAZYNU = xdoc.CreateElement("ID_MAGAZYNU");
                    // For DOTID 1 the id comes from MAGNr and the symbol from MAGNazwa.
                    NodeID_MAGAZYNU.InnerText = Rw["MAGNr"].ToString().Trim();
                    NodeNaglowekDokumentu.AppendChild(NodeID_MAGAZYNU);

                    XmlElement NodeSYMBOL_MAGAZYNU = xdoc.CreateElement("SYMBOL_MAGAZYNU");
                    NodeSYMBOL_MAGAZYNU.InnerText = Rw["MAGNazwa"].ToString().Trim();
                    NodeNaglowekDokumentu.AppendChild(NodeSYMBOL_MAGAZYNU);
                }
                else
                {
                    XmlElement NodeID_MAGAZYNU = xdoc.CreateElement("ID_MAGAZYNU");
                    // For every other DOTID, the warehouse fields repeat the register number and
                    // name.
                    NodeID_MAGAZYNU.InnerText = Rw["SSPNr"].ToString().Trim();
                    NodeNaglowekDokumentu.AppendChild(NodeID_MAGAZYNU);

                    XmlElement NodeSYMBOL_MAGAZYNU = xdoc.CreateElement("SYMBOL_MAGAZYNU");
                    NodeSYMBOL_MAGAZYNU.InnerText = Rw["SSPNazwa"].ToString().Trim();
                    NodeNaglowekDokumentu.AppendChild(NodeSYMBOL_MAGAZYNU);
                }

                XmlElement NodeID_ROZRACHUNKU = xdoc.CreateElement("ID_ROZRACHUNKU");
                // ID_ROZRACHUNKU in the header is the constant "0". Each position writes its own
                // constant "0" as well.
                NodeID_ROZRACHUNKU.InnerText = "0";
                NodeNaglowekDokumentu.AppendChild(NodeID_ROZRACHUNKU);

                XmlElement NodeOBLICZANIE_WG_CEN = xdoc.CreateElement("OBLICZANIE_WG_CEN");
                // The price basis is left empty for every document.
                NodeOBLICZANIE_WG_CEN.InnerText = "";
                NodeNaglowekDokumentu.AppendChild(NodeOBLICZANIE_WG_CEN);

                XmlElement NodeTYP_DOKUMENTU = xdoc.CreateElement("TYP_DOKUMENTU");
                // DORID 21 is always exported with the fixed type code "PR" instead of its own
                // DORSkrot. The same DORID also drives the "RO" prefix on
                // RODZAJ_TRANSAKCJI_HANDLOWEJ below.
                NodeTYP_DOKUMENTU.InnerText = Convert.ToByte(Rw["DORID"]) == 21 ? "PR" : Rw["DORSkrot"].ToString().Trim();
                NodeNaglowekDokumentu.AppendChild(NodeTYP_DOKUMENTU);

                XmlElement NodeOPIS = xdoc.CreateElement("OPIS");
                // The description is copied as text. DBNull gives an empty element.
                NodeOPIS.InnerText = Rw["OpisDokumentu"].ToString().Trim();
                NodeNaglowekDokumentu.AppendChild(NodeOPIS);

                XmlElement NodeSYM_WAL = xdoc.CreateElement("SYM_WAL");
                // The currency symbol is always PLN, whatever the FakirBezWalut switch says.
                NodeSYM_WAL.InnerText = "PLN";
                NodeNaglowekDokumentu.AppendChild(NodeSYM_WAL);

                XmlElement NodeNR_PODSTAWY = xdoc.CreateElement("NR_PODSTAWY");
                NodeNR_PODSTAWY.InnerText = "";
                NodeNaglowekDokumentu.AppendChild(NodeNR_PODSTAWY);

                XmlElement NodeID_KASY = xdoc.CreateElement("ID_KASY");
                // ID_KASY and SYMBOL_KASY read the same SSP columns that each position repeats
                // below.
                NodeID_KASY.InnerText = Rw["SSPNr"].ToString().Trim();
                NodeNaglowekDokumentu.AppendChild(NodeID_KASY);

                XmlElement NodeSYMBOL_KASY = xdoc.CreateElement("SYMBOL_KASY");
                NodeSYMBOL_KASY.InnerText = Rw["SSPNazwa"].ToString().Trim();
                NodeNaglowekDokumentu.AppendChild(NodeSYMBOL_KASY);

                XmlElement NodeID_RACHUNKU = xdoc.CreateElement("ID_RACHUNKU");
                // The bank account id is the constant "0", and NUMER_RACHUNKU right after it is
                // empty.
                NodeID_RACHUNKU.InnerText = "0";
                NodeNaglowekDokumentu.AppendChild(NodeID_RACHUNKU);

                XmlElement NodeNUMER_RACHUNKU = xdoc.CreateElement("NUMER_RACHUNKU");
                NodeNUMER_RACHUNKU.InnerText = "";
                NodeNaglowekDokumentu.AppendChild(NodeNUMER_RACHUNKU);

                XmlElement NodeTYP_PLATNIKA = xdoc.CreateElement("TYP_PLATNIKA");
                // KONID 0 means the document has no contractor. The payer type is then left empty,
                // and the contractor card loop also skips id 0.
                NodeTYP_PLATNIKA.InnerText = Convert.ToInt32(Rw["KONID"]) == 0 ? "" : "K";
                NodeNaglowekDokumentu.AppendChild(NodeTYP_PLATNIKA);

                XmlElement NodeCZY_DOKUMENT_KOREKTY = xdoc.CreateElement("CZY_DOKUMENT_KOREKTY");
                // A nonzero IDDokumentuKorygowanego marks the document as a correction. The four
                // advance-invoice flags below combine this test with RodzajZaliczki, so at most
                // one of them is "1". For example, a correction with RodzajZaliczki 2 sets only
                // CZY_KOREKTA_FZAL_KONCOWEJ. RodzajZaliczki values other than 1 and 2 leave all
                // four at "0".
                NodeCZY_DOKUMENT_KOREKTY.InnerText = Convert.ToInt64(Rw["IDDokumentuKorygowanego"]) == 0 ? "0" : "1";
                // IDDokumentuKorygowanego is converted with Convert.ToInt64 here and four more
                // times below. A DBNull value makes that conversion throw, which stops the whole
                // export.
                NodeNaglowekDokumentu.AppendChild(NodeCZY_DOKUMENT_KOREKTY);

                XmlElement NodeWYROZNIK = xdoc.CreateElement("WYROZNIK");
                // WYROZNIK is always empty.
                NodeWYROZNIK.InnerText = "";
                NodeNaglowekDokumentu.AppendChild(NodeWYROZNIK);

                // The financial operation code and name are emitted only for DOTID 3 and 4. For
                // other types these elements are absent altogether, not empty.
                if (Convert.ToByte(Rw["DOTID"]) == 3 || Convert.ToByte(Rw["DOTID"]) == 4)
                {
                    // Unlike most columns here, DOGSkrot and DOGNazwa are not trimmed, so any
                    // padding stored in the column is carried into the XML.
                    XmlElement NodeKOD_OPERACJI_FIN = xdoc.CreateElement("KOD_OPERACJI_FIN");
                    NodeKOD_OPERACJI_FIN.InnerText = Rw["DOGSkrot"].ToString();
                    NodeNaglowekDokumentu.AppendChild(NodeKOD_OPERACJI_FIN);

                    XmlElement NodeNAZWA_OPERACJI_FIN = xdoc.CreateElement("NAZWA_OPERACJI_FIN");
                    NodeNAZWA_OPERACJI_FIN.InnerText = Rw["DOGNazwa"].ToString();
                    NodeNaglowekDokumentu.AppendChild(NodeNAZWA_OPERACJI_FIN);
                }

                XmlElement NodeCZY_FAKTURA_ZALICZKOWA = xdoc.CreateElement("CZY_FAKTURA_ZALICZKOWA");
                // RodzajZaliczki goes through Convert.ToInt32, so DBNull there also throws. For
                // example, a non-correction with RodzajZaliczki 1 writes "1" here and "0" in the
                // other three flags.
                NodeCZY_FAKTURA_ZALICZKOWA.InnerText = Convert.ToInt64(Rw["IDDokumentuKorygowanego"]) == 0 && Convert.ToInt32(Rw["RodzajZaliczki"]) == 1 ? "1" : "0";
                NodeNaglowekDokumentu.AppendChild(NodeCZY_FAKTURA_ZALICZKOWA);

                XmlElement NodeCZY_FAKTURA_KONCOWA = xdoc.CreateElement("CZY_FAKTURA_KONCOWA");
                // A non-correction with RodzajZaliczki 2 is the only case that writes "1" here.
                NodeCZY_FAKTURA_KONCOWA.InnerText = Convert.ToInt64(Rw["IDDokumentuKorygowanego"]) == 0 && Convert.ToInt32(Rw["RodzajZaliczki"]) == 2 ? "1" : "0";
                NodeNaglowekDokumentu.AppendChild(NodeCZY_FAKTURA_KONCOWA);

                XmlElement NodeCZY_KOREKTA_FZAL = xdoc.CreateElement("CZY_KOREKTA_FZAL");
                NodeCZY_KOREKTA_FZAL.InnerText = Convert.ToInt64(Rw["IDDokumentuKorygowanego"]) != 0 && Convert.ToInt32(Rw["RodzajZaliczki"]) == 1 ? "1" : "0";
                NodeNaglowekDokumentu.AppendChild(NodeCZY_KOREKTA_FZAL);

                XmlElement NodeCZY_KOREKTA_FZAL_KONCOWEJ = xdoc.CreateElement("CZY_KOREKTA_FZAL_KONCOWEJ");
                NodeCZY_KOREKTA_FZAL_KONCOWEJ.InnerText = Convert.ToInt64(Rw["IDDokumentuKorygowanego"]) != 0 && Convert.ToInt32(Rw["RodzajZaliczki"]) == 2 ? "1" : "0";
                NodeNaglowekDokumentu.AppendChild(NodeCZY_KOREKTA_FZAL_KONCOWEJ);

                XmlElement NodeCZY_FZAL_100_PROCENT_BEZ_WZ = xdoc.CreateElement("CZY_FZAL_100_PROCENT_BEZ_WZ");
                // Both 100-percent advance flags are the constant "0" for every document.
                NodeCZY_FZAL_100_PROCENT_BEZ_WZ.InnerText = "0";
                NodeNaglowekDokumentu.AppendChild(NodeCZY_FZAL_100_PROCENT_BEZ_WZ);

                XmlElement NodeCZY_FZAL_100_PROCENT_Z_WZ = xdoc.CreateElement("CZY_FZAL_100_PROCENT_Z_WZ");
                NodeCZY_FZAL_100_PROCENT_Z_WZ.InnerText = "0";
                NodeNaglowekDokumentu.AppendChild(NodeCZY_FZAL_100_PROCENT_Z_WZ);

                XmlElement NodePOTWIERDZONY_UE = xdoc.CreateElement("POTWIERDZONY_UE");
                // POTWIERDZONY_UE is the constant "1" for every document.
                NodePOTWIERDZONY_UE.InnerText = "1";
                NodeNaglowekDokumentu.AppendChild(NodePOTWIERDZONY_UE);

                XmlElement NodeCZY_FISKALNY = xdoc.CreateElement("CZY_FISKALNY");
                // The column's own text is written here, not mapped to "0" or "1" as PODLEGA_PP
                // is, so the output takes whatever form the value's ToString gives.
                NodeCZY_FISKALNY.InnerText = Rw["CzyFiskalny"].ToString().Trim();
                NodeNaglowekDokumentu.AppendChild(NodeCZY_FISKALNY);

                XmlElement NodeNR_DOKM = xdoc.CreateElement("NR_DOKM");
                // NR_DOKM is always empty.
                NodeNR_DOKM.InnerText = "";
                NodeNaglowekDokumentu.AppendChild(NodeNR_DOKM);

                XmlElement NodeFORMA_PLATNOSCI = xdoc.CreateElement("FORMA_PLATNOSCI");
                // The payment form name is copied from the row. ID_FORMY_PLAT below is derived
                // separately from FPLNr.
                NodeFORMA_PLATNOSCI.InnerText = Rw["FPLNazwa"].ToString().Trim();
                NodeNaglowekDokumentu.AppendChild(NodeFORMA_PLATNOSCI);

                XmlElement NodeID_FORMY_PLAT = xdoc.CreateElement("ID_FORMY_PLAT");
                // Payment form numbers above 12 are collapsed to "1". Numbers 0..12 pass through
                // unchanged.
                NodeID_FORMY_PLAT.InnerText = Convert.ToByte(Rw["FPLNr"]) > 12 ? "1" : Rw["FPLNr"].ToString().Trim();
                NodeNaglowekDokumentu.AppendChild(NodeID_FORMY_PLAT);

                XmlElement NodeCZY_POZ_KOSZTOWE_BAZOWE = xdoc.CreateElement("CZY_POZ_KOSZTOWE_BAZOWE");
                // This flag and the next three, TROJSTRONNY_UE, WEWNETRZNY and ZALICZKA_ODROCZONA,
                // are the constant "0" for every document.
                NodeCZY_POZ_KOSZTOWE_BAZOWE.InnerText = "0";
                NodeNaglowekDokumentu.AppendChild(NodeCZY_POZ_KOSZTOWE_BAZOWE);

                XmlElement NodeTROJSTRONNY_UE = xdoc.CreateElement("TROJSTRONNY_UE");
                NodeTROJSTRONNY_UE.InnerText = "0";
                NodeNaglowekDokumentu.AppendChild(NodeTROJSTRONNY_UE);

                XmlElement NodeWEWNETRZNY = xdoc.CreateElement("WEWNETRZNY");
                NodeWEWNETRZNY.InnerText = "0";
                NodeNaglowekDokumentu.AppendChild(NodeWEWNETRZNY);

                XmlElement NodeZALICZKA_ODROCZONA = xdoc.CreateElement("ZALICZKA_ODROCZONA");
                NodeZALICZKA_ODROCZONA.InnerText = "0";
                NodeNaglowekDokumentu.AppendChild(NodeZALICZKA_ODROCZONA);

                XmlElement NodeFAKTURA_DO_PARAGONU = xdoc.CreateElement("FAKTURA_DO_PARAGONU");
                // Set only for DOTID 6 when the document is fiscal. CzyFiskalny must convert to
                // bool, so DBNull or non-boolean text would throw here.
                NodeFAKTURA_DO_PARAGONU.InnerText = Convert.ToByte(Rw["DOTID"]) == 6 && Convert.ToBoolean(Rw["CzyFiskalny"]) == true ? "1" : "0";
                NodeNaglowekDokumentu.AppendChild(NodeFAKTURA_DO_PARAGONU);

                XmlElement NodeRODZAJ_TRANSAKCJI_HANDLOWEJ = xdoc.CreateElement("RODZAJ_TRANSAKCJI_HANDLOWEJ");
                // For DORID 21 the transaction codes get an "RO " prefix unless they already
                // contain "RO" anywhere. This keeps the prefix from being doubled. An empty
                // KodyJPK becomes "RO " followed by nothing, so the result is just "RO".
                if (Convert.ToByte(Rw["DORID"]) == 21 && !Rw["KodyJPK"].ToString().Contains("RO"))
                {
                    NodeRODZAJ_TRANSAKCJI_HANDLOWEJ.InnerText = "RO " + Rw["KodyJPK"].ToString().Trim();
                }
                else
                {
                    NodeRODZAJ_TRANSAKCJI_HANDLOWEJ.InnerText = Rw["KodyJPK"].ToString().Trim();
                }
                NodeNaglowekDokumentu.AppendChild(NodeRODZAJ_TRANSAKCJI_HANDLOWEJ);

                XmlElement NodePODLEGA_PP = xdoc.CreateElement("PODLEGA_PP");
                // Any true CzyMPP value writes "1" and false writes "0". DBNull cannot convert to
                // bool and throws.
                NodePODLEGA_PP.InnerText = Convert.ToBoolean(Rw["CzyMPP"]) == false ? "0" : "1";
                NodeNaglowekDokumentu.AppendChild(NodePODLEGA_PP);

                XmlElement NodeDATY = xdoc.CreateElement("DATY");
                // DATY holds four dates. Each is the text of an ...Int column, written without any
                // date formatting.
                NodeNaglowekDokumentu.AppendChild(NodeDATY);

                XmlElement NodeDATAWYSTAWIENIA = xdoc.CreateElement("DATA_WYSTAWIENIA");
                // The issue date is the DataDokumentuInt text, copied unchanged.
                NodeDATAWYSTAWIENIA.InnerText = Rw["DataDokumentuInt"].ToString().Trim();
                NodeDATY.AppendChild(NodeDATAWYSTAWIENIA);

                XmlElement NodeDATASPRZEDAZY = xdoc.CreateElement("DATA_SPRZEDAZY");
                // With the FakirDataKorekty switch set to "1", documents with DORID 203 report
                // their issue date as the sale date. All other documents use DataSprzedazyInt.
                if (DataKorekty == "1" && Convert.ToInt32(Rw["DORID"]) == 203)
                {
                    NodeDATASPRZEDAZY.InnerText = Rw["DataDokumentuInt"].ToString().Trim();
                }
                else
                {
                    NodeDATASPRZEDAZY.InnerText = Rw["DataSprzedazyInt"].ToString().Trim();
                }
                NodeDATY.AppendChild(NodeDATASPRZEDAZY);

                XmlElement NodeDATAWPLYWU = xdoc.CreateElement("DATA_WPLYWU");
                // The receipt date comes from DataWplywuInt.
                NodeDATAWPLYWU.InnerText = Rw["DataWplywuInt"].ToString().Trim();
                NodeDATY.AppendChild(NodeDATAWPLYWU);

                XmlElement NodeTERMINPLATNOSCI = xdoc.CreateElement("TERMIN_PLATNOSCI");
                // The payment due date comes from TerminPlatnosciInt.
                NodeTERMINPLATNOSCI.InnerText = Rw["TerminPlatnosciInt"].ToString().Trim();
                NodeDATY.AppendChild(NodeTERMINPLATNOSCI);

                XmlElement NodeWARTOSCI_NAGLOWKA = xdoc.CreateElement("WARTOSCI_NAGLOWKA");
                // Only the sale net and sale gross in this group come from the row. The other nine
                // amounts are the constant "0.00".
                NodeNaglowekDokumentu.AppendChild(NodeWARTOSCI_NAGLOWKA);

                XmlElement NodeNETTO_SPRZEDAZY = xdoc.CreateElement("NETTO_SPRZEDAZY");
                // The amount's ToString follows the current culture. The comma is replaced with a
                // dot so a Polish "12,50" is written as "12.50". Group separators are not removed,
                // which stays harmless as long as default decimal formatting never produces them.
                NodeNETTO_SPRZEDAZY.InnerText = Rw["KwotaNetto"].ToString().Replace(",", ".").Trim();
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeNETTO_SPRZEDAZY);

                XmlElement NodeBRUTTO_SPRZEDAZY = xdoc.CreateElement("BRUTTO_SPRZEDAZY");
                // The gross amount gets the same comma-to-dot conversion as the net amount above.
                NodeBRUTTO_SPRZEDAZY.InnerText = Rw["KwotaBrutto"].ToString().Replace(",", ".").Trim();
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeBRUTTO_SPRZEDAZY);

                XmlElement NodeNETTO_SPRZEDAZY_WALUTA = xdoc.CreateElement("NETTO_SPRZEDAZY_WALUTA");
                // The currency and purchase amounts are zeroed in the header for every document,
                // regardless of FakirBezWalut.
                NodeNETTO_SPRZEDAZY_WALUTA.InnerText = "0.00";
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeNETTO_SPRZEDAZY_WALUTA);

                XmlElement NodeBRUTTO_SPRZEDAZY_WALUTA = xdoc.CreateElement("BRUTTO_SPRZEDAZY_WALUTA");
                NodeBRUTTO_SPRZEDAZY_WALUTA.InnerText = "0.00";
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeBRUTTO_SPRZEDAZY_WALUTA);

                XmlElement NodeNETTO_ZAKUPU = xdoc.CreateElement("NETTO_ZAKUPU");
                NodeNETTO_ZAKUPU.InnerText = "0.00";
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeNETTO_ZAKUPU);

                XmlElement NodeBRUTTO_ZAKUPU = xdoc.CreateElement("BRUTTO_ZAKUPU");
                NodeBRUTTO_ZAKUPU.InnerText = "0.00";
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeBRUTTO_ZAKUPU);

                XmlElement NodeSUMA_NETTO_POZYCJI_FAKTURY_ZALICZKOWEJ = xdoc.CreateElement("SUMA_NETTO_POZYCJI_FAKTURY_ZALICZKOWEJ");
                // Both advance-invoice sums are "0.00" even for documents flagged as advance
                // invoices above.
                NodeSUMA_NETTO_POZYCJI_FAKTURY_ZALICZKOWEJ.InnerText = "0.00";
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeSUMA_NETTO_POZYCJI_FAKTURY_ZALICZKOWEJ);

                XmlElement NodeSUMA_NETTO_POZ_FZAL_WAL = xdoc.CreateElement("SUMA_NETTO_POZ_FZAL_WAL");
                NodeSUMA_NETTO_POZ_FZAL_WAL.InnerText = "0.00";
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeSUMA_NETTO_POZ_FZAL_WAL);

                XmlElement NodeKW_ROZRACH = xdoc.CreateElement("KW_ROZRACH");
                // The settlement amounts KW_ROZRACH and KW_ROZRACH_W are both "0.00".
                NodeKW_ROZRACH.InnerText = "0.00";
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeKW_ROZRACH);

                XmlElement NodeKW_ROZRACH_W = xdoc.CreateElement("KW_ROZRACH_W");
                NodeKW_ROZRACH_W.InnerText = "0.00";
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeKW_ROZRACH_W);

                XmlElement NodeKURS_WALUTY = xdoc.CreateElement("KURS_WALUTY");
                // The header exchange rates are "0.00", while every position and VAT rate entry
                // writes KURS_VAT as "1.00000000".
                NodeKURS_WALUTY.InnerText = "0.00";
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeKURS_WALUTY);

                XmlElement NodeKURS_WALUTY_PZ = xdoc.CreateElement("KURS_WALUTY_PZ");
                NodeKURS_WALUTY_PZ.InnerText = "0.00";
                NodeWARTOSCI_NAGLOWKA.AppendChild(NodeKURS_WALUTY_PZ);

                XmlElement NodePOLADODATKOWE = xdoc.CreateElement("POLA_DODATKOWE");
                // The header's POLA_DODATKOWE gets ten POLE children. Each has an empty NAZWA_POLA
                // and an empty WARTOSC_POLA.
                NodeNaglowekDokumentu.AppendChild(NodePOLADODATKOWE);

                // Ten empty placeholder fields, POLE1..POLE10, are written for every header. The
                // loop bound 11 is exclusive.
                for (int nrPola = 1; nrPola < 11; nrPola++)
                {
                    // The element name is built on each pass, giving POLE1 through POLE10.
                    string numerwezla = "POLE" + nrPola.ToString();
                    XmlElement NodePole = xdoc.CreateElement(numerwezla);
                    NodePOLADODATKOWE.AppendChild(NodePole);

                    XmlElement NodeNAZWAPOLA = xdoc.CreateElement("NAZWA_POLA");
                    // In the header both children stay empty. The contractor cards, in contrast,
                    // fill NAZWA_POLA with "pole" plus the number.
                    NodePole.AppendChild(NodeNAZWAPOLA);

                    XmlElement NodeWARTOSCPOLA = xdoc.CreateElement("WARTOSC_POLA");
                    NodePole.AppendChild(NodeWARTOSCPOLA);
                }

                // --------------------------------------------------------------------
                // WYPEŁNIANIE POZYCJI DOKUMENTU

                XmlElement NodePozycjeDokumentu = xdoc.CreateElement("POZYCJE_DOKUMENTU");
                // POZYCJE_DOKUMENTU is appended even when no group passes the nonzero test, so a
                // document whose seven nets are all zero gets an empty container.
                NodeDokument.AppendChild(NodePozycjeDokumentu);

                // Letters A..G name the seven VAT-rate column groups in the row. For example, key
                // 3 builds KwotaNettoC, KwotaBruttoC and VATSymbolC. Each group must exist as a
                // column in the query result, or the row indexer throws. SortedList keeps the
                // positions in A..G order.
                SortedList<int, string> slNazwaLiteryKolumny = new SortedList<int, string>();
                // The list is rebuilt for every row with keys 1 to 7. Adding a key that already
                // exists would throw, so each key is added once.
                slNazwaLiteryKolumny.Add(1, "A");
                slNazwaLiteryKolumny.Add(2, "B");
                slNazwaLiteryKolumny.Add(3, "C");
                slNazwaLiteryKolumny.Add(4, "D");
                slNazwaLiteryKolumny.Add(5, "E");
                slNazwaLiteryKolumny.Add(6, "F");
                slNazwaLiteryKolumny.Add(7, "G");

                foreach (int NrPozycjiWDataGrid in slNazwaLiteryKolumny.Keys)
                {
                    // Only the letter differs between groups. The KwotaVAT column is not needed in
                    // this pass and is read only in the VAT summary below.
                    string NazwaKolumnyKwotaNetto = "KwotaNetto" + slNazwaLiteryKolumny[NrPozycjiWDataGrid];
                    string NazwaKolumnyKwotaBrutto = "KwotaBrutto" + slNazwaLiteryKolumny[NrPozycjiWDataGrid];
                    string NazwaKolumnyVatSymbol = "VATSymbol" + slNazwaLiteryKolumny[NrPozycjiWDataGrid];

                    // Rate groups with zero net are skipped, so a document can have from zero to
                    // seven positions. A negative net is kept and marked "R" below, while a
                    // positive net is marked "P".
                    if (Convert.ToDecimal(Rw[NazwaKolumnyKwotaNetto]) != 0)
                    {
                        // The test above converts with Convert.ToDecimal, so DBNull in any
                        // KwotaNetto column throws before that group's position is written.
                        XmlElement NodePozycja = xdoc.CreateElement("POZYCJA_DOKUMENTU");
                        NodePozycjeDokumentu.AppendChild(NodePozycja);

                        XmlElement NodeID_ARTYKULU = xdoc.CreateElement("ID_ARTYKULU");
                        // No article is linked to a position. The article catalogue at the end of
                        // the file is also left empty.
                        NodeID_ARTYKULU.InnerText = "0";
                        NodePozycja.AppendChild(NodeID_ARTYKULU);

                        XmlElement NodeRODZAJ_POZYCJI = xdoc.CreateElement("RODZAJ_POZYCJI");
                        // The sign of the net picks the kind of position. For example, a net of
                        // -12.50 gives "R" and 40.00 gives "P". Zero never reaches here because of
                        // the filter.
                        NodeRODZAJ_POZYCJI.InnerText = Convert.ToDecimal(Rw[NazwaKolumnyKwotaNetto]) > 0 ? "P" : "R";
                        NodePozycja.AppendChild(NodeRODZAJ_POZYCJI);

                        XmlElement NodeKOD_VAT = xdoc.CreateElement("KOD_VAT");
                        // The percent sign is stripped from the rate symbol. For example, "23%"
                        // becomes "23". Symbols without a percent sign pass through unchanged.
                        NodeKOD_VAT.InnerText = Rw[NazwaKolumnyVatSymbol].ToString().Replace("%", "").Trim();
                        NodePozycja.AppendChild(NodeKOD_VAT);

                        XmlElement NodeIDROZRACHUNKU = xdoc.CreateElement("ID_ROZRACHUNKU");
                        // The position's settlement id is the constant "0", the same as in the
                        // header.
                        NodeIDROZRACHUNKU.InnerText = "0";
                        NodePozycja.AppendChild(NodeIDROZRACHUNKU);

                        XmlElement NodeSTRONA = xdoc.CreateElement("STRONA");
                        // STRONA and the next several elements are created without text. They are
                        // written as empty elements.
                        NodePozycja.AppendChild(NodeSTRONA);

                        XmlElement NodeSTRONA_ROZRACHUNKU_POWIAZANEGO = xdoc.CreateElement("STRONA_ROZRACHUNKU_POWIAZANEGO");
                        NodePozycja.AppendChild(NodeSTRONA_ROZRACHUNKU_POWIAZANEGO);

                        XmlElement NodePOZYCJA_ZALICZKA = xdoc.CreateElement("POZYCJA_ZALICZKA");
                        // POZYCJA_ZALICZKA and RODZAJ_KOREKTY are "0" on every position, including
                        // positions of documents flagged as corrections or advance invoices in the
                        // header.
                        NodePOZYCJA_ZALICZKA.InnerText = "0";
                        NodePozycja.AppendChild(NodePOZYCJA_ZALICZKA);

                        XmlElement NodeRODZAJ_KOREKTY = xdoc.CreateElement("RODZAJ_KOREKTY");
                        NodeRODZAJ_KOREKTY.InnerText = "0";
                        NodePozycja.AppendChild(NodeRODZAJ_KOREKTY);

                        XmlElement NodeOPIS_POZYCJI = xdoc.CreateElement("OPIS_POZYCJI");
                        NodePozycja.AppendChild(NodeOPIS_POZYCJI);

                        XmlElement NodeKOD_OPERACJI = xdoc.CreateElement("KOD_OPERACJI");
                        NodePozycja.AppendChild(NodeKOD_OPERACJI);

                        XmlElement NodeNAZWA_OPERACJI_FIN = xdoc.CreateElement("NAZWA_OPERACJI_FIN");
                        NodePozycja.AppendChild(NodeNAZWA_OPERACJI_FIN);

                        XmlElement NodeTYPPLATNIKA = xdoc.CreateElement("TYP_PLATNIKA");
                        NodePozycja.AppendChild(NodeTYPPLATNIKA);

                        XmlElement NodeID_PLATNIKA = xdoc.CreateElement("ID_PLATNIKA");
                        // The position-level payer id is "0", while the header carries the row's
                        // KONID or the redirected id.
                        NodeID_PLATNIKA.InnerText = "0";
                        NodePozycja.AppendChild(NodeID_PLATNIKA);

                        XmlElement NodeTYP_DOK_FIN = xdoc.CreateElement("TYP_DOK_FIN");
                        NodePozycja.AppendChild(NodeTYP_DOK_FIN);

                        XmlElement NodeSYMWAL = xdoc.CreateElement("SYM_WAL");
                        NodePozycja.AppendChild(NodeSYMWAL);

                        XmlElement NodePOZ_WAL_BAZOWE = xdoc.CreateElement("POZ_WAL_BAZOWE");
                        // POZ_WAL_BAZOWE is the constant "0".
                        NodePOZ_WAL_BAZOWE.InnerText = "0";
                        NodePozycja.AppendChild(NodePOZ_WAL_BAZOWE);

                        XmlElement NodeID_DOK_FIN = xdoc.CreateElement("ID_DOK_FIN");
                        // ID_DOK_FIN, DATA_DOK_FIN and TYP_POZ_FIN are all the constant "0" on
                        // every position.
                        NodeID_DOK_FIN.InnerText = "0";
                        NodePozycja.AppendChild(NodeID_DOK_FIN);

                        XmlElement NodeDATA_DOK_FIN = xdoc.CreateElement("DATA_DOK_FIN");
                        NodeDATA_DOK_FIN.InnerText = "0";
                        NodePozycja.AppendChild(NodeDATA_DOK_FIN);

                        XmlElement NodeTYP_POZ_FIN = xdoc.CreateElement("TYP_POZ_FIN");
                        NodeTYP_POZ_FIN.InnerText = "0";
                        NodePozycja.AppendChild(NodeTYP_POZ_FIN);

                        XmlElement NodeIDKASY = xdoc.CreateElement("ID_KASY");
                        // The register id and symbol repeat the header's SSP values on every
                        // position of the document.
                        NodeIDKASY.InnerText = Rw["SSPNr"].ToString().Trim();
                        NodePozycja.AppendChild(NodeIDKASY);

                        XmlElement NodeSYMBOLKASY = xdoc.CreateElement("SYMBOL_KASY");
                        NodeSYMBOLKASY.InnerText = Rw["SSPNazwa"].ToString().Trim();
                        NodePozycja.AppendChild(NodeSYMBOLKASY);

                        XmlElement NodeIDRACHUNKU = xdoc.CreateElement("ID_RACHUNKU");
                        // The position's account id is "0", and its account number is empty.
                        NodeIDRACHUNKU.InnerText = "0";
                        NodePozycja.AppendChild(NodeIDRACHUNKU);

                        XmlElement NodeNUMERRACHUNKU = xdoc.CreateElement("NUMER_RACHUNKU");
                        NodeNUMERRACHUNKU.InnerText = "";
                        NodePozycja.AppendChild(NodeNUMERRACHUNKU);

                        XmlElement NodeNR_DOKF = xdoc.CreateElement("NR_DOKF");
                        NodePozycja.AppendChild(NodeNR_DOKF);

                        XmlElement NodeID_URZEDU = xdoc.CreateElement("ID_URZEDU");
                        // The office id is the constant "0".
                        NodeID_URZEDU.InnerText = "0";
                        NodePozycja.AppendChild(NodeID_URZEDU);

                        XmlElement NodeWARTOSCI_POZYCJI = xdoc.CreateElement("WARTOSCI_POZYCJI");
                        // Only WARTOSC_NETTO and WARTOSC_BRUTTO in this group come from the rate
                        // group's columns. Every other value is a constant.
                        NodePozycja.AppendChild(NodeWARTOSCI_POZYCJI);

                        XmlElement NodeWARTOSC_ZAKUPU_NETTO = xdoc.CreateElement("WARTOSC_ZAKUPU_NETTO");
                        NodeWARTOSC_ZAKUPU_NETTO.InnerText = "0.00";
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeWARTOSC_ZAKUPU_NETTO);

                        XmlElement NodeWARTOSC_ZAKUPU_BRUTTO = xdoc.CreateElement("WARTOSC_ZAKUPU_BRUTTO");
                        NodeWARTOSC_ZAKUPU_BRUTTO.InnerText = "0.00";
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeWARTOSC_ZAKUPU_BRUTTO);

                        XmlElement NodeWARTOSC_NETTO = xdoc.CreateElement("WARTOSC_NETTO");
                        // The net comes from the same column that passed the nonzero test. For
                        // example, KwotaNettoC holding 100,00 under a Polish culture is written as
                        // "100.00".
                        NodeWARTOSC_NETTO.InnerText = Rw[NazwaKolumnyKwotaNetto].ToString().Replace(",", ".").Trim();
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeWARTOSC_NETTO);

                        XmlElement NodeWARTOSC_BRUTTO = xdoc.CreateElement("WARTOSC_BRUTTO");
                        // The gross is read from the same letter's KwotaBrutto column, with the
                        // same comma-to-dot conversion.
                        NodeWARTOSC_BRUTTO.InnerText = Rw[NazwaKolumnyKwotaBrutto].ToString().Replace(",", ".").Trim();
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeWARTOSC_BRUTTO);

                        XmlElement NodeWARTOSC_NETTO_WALUTA = xdoc.CreateElement("WARTOSC_NETTO_WALUTA");
                        // The position-level currency values stay "0.00" whatever FakirBezWalut
                        // says. Only the VAT summary below follows that switch.
                        NodeWARTOSC_NETTO_WALUTA.InnerText = "0.00";
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeWARTOSC_NETTO_WALUTA);

                        XmlElement NodeWARTOSC_BRUTTO_WALUTA = xdoc.CreateElement("WARTOSC_BRUTTO_WALUTA");
                        NodeWARTOSC_BRUTTO_WALUTA.InnerText = "0.00";
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeWARTOSC_BRUTTO_WALUTA);

                        XmlElement NodeWARTOSC_ZAKUPU_NETTO_WALUTA = xdoc.CreateElement("WARTOSC_ZAKUPU_NETTO_WALUTA");
                        NodeWARTOSC_ZAKUPU_NETTO_WALUTA.InnerText = "0.00";
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeWARTOSC_ZAKUPU_NETTO_WALUTA);

                        XmlElement NodeWARTOSC_ZAKUPU_BRUTTO_WALUTA = xdoc.CreateElement("WARTOSC_ZAKUPU_BRUTTO_WALUTA");
                        NodeWARTOSC_ZAKUPU_BRUTTO_WALUTA.InnerText = "0.00";
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeWARTOSC_ZAKUPU_BRUTTO_WALUTA);

                        XmlElement NodeWARTOSC_NETTO_BEZ_KOSZTOW = xdoc.CreateElement("WARTOSC_NETTO_BEZ_KOSZTOW");
                        // The values without costs and the margin purchase value are "0.00".
                        NodeWARTOSC_NETTO_BEZ_KOSZTOW.InnerText = "0.00";
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeWARTOSC_NETTO_BEZ_KOSZTOW);

                        XmlElement NodeWARTOSC_BRUTTO_BEZ_KOSZTOW = xdoc.CreateElement("WARTOSC_BRUTTO_BEZ_KOSZTOW");
                        NodeWARTOSC_BRUTTO_BEZ_KOSZTOW.InnerText = "0.00";
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeWARTOSC_BRUTTO_BEZ_KOSZTOW);

                        XmlElement NodeWARTOSC_ZAKUPU_MARZA = xdoc.CreateElement("WARTOSC_ZAKUPU_MARZA");
                        NodeWARTOSC_ZAKUPU_MARZA.InnerText = "0.00";
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeWARTOSC_ZAKUPU_MARZA);

                        XmlElement NodeKURS_VAT = xdoc.CreateElement("KURS_VAT");
                        // The VAT exchange rate is fixed at one, written with eight decimals, as
                        // in the VAT summary.
                        NodeKURS_VAT.InnerText = "1.00000000";
                        NodeWARTOSCI_POZYCJI.AppendChild(NodeKURS_VAT);

                        XmlElement NodeAKCYZA = xdoc.CreateElement("AKCYZA");
                        // Excise is marked as absent with "0" and a zero amount. KOD_CN and
                        // NR_DOK_AKCYZY after it are empty.
                        NodeAKCYZA.InnerText = "0";
                        NodePozycja.AppendChild(NodeAKCYZA);

                        XmlElement NodeKWOTA_AKCYZY = xdoc.CreateElement("KWOTA_AKCYZY");
                        NodeKWOTA_AKCYZY.InnerText = "0.00";
                        NodePozycja.AppendChild(NodeKWOTA_AKCYZY);

                        XmlElement NodeKOD_CN = xdoc.CreateElement("KOD_CN");
                        NodePozycja.AppendChild(NodeKOD_CN);

                        XmlElement NodeNR_DOK_AKCYZY = xdoc.CreateElement("NR_DOK_AKCYZY");
                        NodePozycja.AppendChild(NodeNR_DOK_AKCYZY);

                        XmlElement NodeDATA_VAT = xdoc.CreateElement("DATA_VAT");
                        // The VAT date of each position is the sale date from the row. It does not
                        // follow the DataKorekty override applied to DATA_SPRZEDAZY above.
                        NodeDATA_VAT.InnerText = Rw["DataSprzedazyInt"].ToString().Trim();
                        NodePozycja.AppendChild(NodeDATA_VAT);

                        XmlElement NodeDATA_KURSU_VAT = xdoc.CreateElement("DATA_KURSU_VAT");
                        // The VAT rate date is left empty.
                        NodePozycja.AppendChild(NodeDATA_KURSU_VAT);

                        XmlElement NodeODWROTNY = xdoc.CreateElement("ODWROTNY");
                        // ODWROTNY is "0", so no position is marked as reverse charge.
                        NodeODWROTNY.InnerText = "0";
                        NodePozycja.AppendChild(NodeODWROTNY);

                        XmlElement NodePOLA_DODATKOWE = xdoc.CreateElement("POLA_DODATKOWE");
                        // The position's POLA_DODATKOWE holds ten bare POLE elements with no
                        // NAZWA_POLA or WARTOSC_POLA children, unlike the header and the
                        // contractor cards.
                        NodePozycja.AppendChild(NodePOLA_DODATKOWE);

                        for (int nrPola = 1; nrPola < 11; nrPola++)
                        {
                            string numerwezla = "POLE" + nrPola.ToString();
                            XmlElement NodePole = xdoc.CreateElement(numerwezla);
                            NodePOLA_DODATKOWE.AppendChild(NodePole);
                        }
                    }
                }

                      //dodatkowe

                XmlElement NodePoscikoszt = xdoc.CreateElement("POZYCJE_KOSZTOWE");
                // Cost positions and settlements are written as empty containers for every
                // document.
                NodeDokument.AppendChild(NodePoscikoszt);
                        
                // ROZLICZENIA stays empty for every document.
                XmlElement NodeRozl = xdoc.CreateElement("ROZLICZENIA");
                NodeDokument.AppendChild(NodeRozl);

                XmlElement NodeVAT = xdoc.CreateElement("VAT");
                // The VAT element is attached before its STAWKA children exist, and the block
                // below appends one STAWKA per passing group.
                NodeDokument.AppendChild(NodeVAT);

                {    

                    // This second pass over the same A..G groups builds the VAT summary. It uses
                    // the same nonzero-net filter as the positions, so STAWKA entries correspond
                    // one to one with POZYCJA_DOKUMENTU entries.
                    foreach (int NrPozycjiWDataGrid in slNazwaLiteryKolumny.Keys)
                    {
                        // The four column names are built from the same letter. KwotaVAT is only
                        // read for groups whose net is nonzero, so for zero-net groups that column
                        // is never accessed.
                        string NazwaKolumnyKwotaNetto = "KwotaNetto" + slNazwaLiteryKolumny[NrPozycjiWDataGrid];
                        string NazwaKolumnyKwotaBrutto = "KwotaBrutto" + slNazwaLiteryKolumny[NrPozycjiWDataGrid];
                        string NazwaKolumnyKwotaVat = "KwotaVAT" + slNazwaLiteryKolumny[NrPozycjiWDataGrid];
                        string NazwaKolumnyVatSymbol = "VATSymbol" + slNazwaLiteryKolumny[NrPozycjiWDataGrid];

                        if (Convert.ToDecimal(Rw[NazwaKolumnyKwotaNetto]) != 0)
                        {
                            XmlElement NodeStawkaVAT = xdoc.CreateElement("STAWKA");
                            NodeVAT.AppendChild(NodeStawkaVAT);

                            XmlElement NodeKOD_VAT = xdoc.CreateElement("KOD_VAT");
                            // The rate code goes through the same percent stripping as the
                            // position's KOD_VAT, so the two always match.
                            NodeKOD_VAT.InnerText = Rw[NazwaKolumnyVatSymbol].ToString().Replace("%", "").Trim();
                            NodeStawkaVAT.AppendChild(NodeKOD_VAT);

                            XmlElement NodeNetto = xdoc.CreateElement("NETTO");
                            // NETTO repeats the value written in the matching position's
                            // WARTOSC_NETTO.
                            NodeNetto.InnerText = Rw[NazwaKolumnyKwotaNetto].ToString().Replace(",",".").Trim();
                            NodeStawkaVAT.AppendChild(NodeNetto);

                            XmlElement NodeKwotaVAT = xdoc.CreateElement("VAT");
                            // KwotaVAT is read only here. For example, "23,00" becomes "23.00".
                            NodeKwotaVAT.InnerText =Rw[NazwaKolumnyKwotaVat].ToString().Replace(",",".").Trim();
                            NodeStawkaVAT.AppendChild(NodeKwotaVAT);

                            XmlElement NodeNettoWaluta = xdoc.CreateElement("NETTO_WALUTA");
                            // With FakirBezWalut set to "1", the currency amounts are zeroed.
                            // Otherwise they repeat the PLN amounts. The header always declares
                            // PLN either way.
                            if (FakirBezWalut == "1")
                            {
                                NodeNettoWaluta.InnerText = "0.00";
                            }
                            else
                            {
                                NodeNettoWaluta.InnerText = Rw[NazwaKolumnyKwotaNetto].ToString().Replace(",", ".").Trim();
                            }

                            NodeStawkaVAT.AppendChild(NodeNettoWaluta);

                            XmlElement NodeVATWaluta = xdoc.CreateElement("VAT_WALUTA");
                            if (FakirBezWalut == "1")
                            {
                                NodeVATWaluta.InnerText = "0.00";
                            }
                            else
                            {
                                NodeVATWaluta.InnerText = Rw[NazwaKolumnyKwotaVat].ToString().Replace(",", ".").Trim();
                            }

                            NodeStawkaVAT.AppendChild(NodeVATWaluta);

                            XmlElement NodeKwNabycia = xdoc.CreateElement("KW_NABYCIA");
                            // The acquisition amount is "0.00", and MARZA after it is "0".
                            NodeKwNabycia.InnerText = "0.00";
                            NodeStawkaVAT.AppendChild(NodeKwNabycia);

                            XmlElement NodeMarza = xdoc.CreateElement("MARZA");
                            NodeMarza.InnerText = "0";
                            NodeStawkaVAT.AppendChild(NodeMarza);

                            XmlElement NodeData = xdoc.CreateElement("DATA_VAT");
                            // The rate entry's VAT date is the same DataSprzedazyInt text as the
                            // positions use.
                            NodeData.InnerText = Rw["DataSprzedazyInt"].ToString().Trim();
                            NodeStawkaVAT.AppendChild(NodeData);
                                
                            XmlElement NodeDataKursu = xdoc.CreateElement("DATA_KURSU");
                            // The exchange rate date is left empty.
                            NodeStawkaVAT.AppendChild(NodeDataKursu);

                            XmlElement NodeKursVAT = xdoc.CreateElement("KURS_VAT");
                            // The VAT rate is fixed at one, matching the positions.
                            NodeKursVAT.InnerText = "1.00000000";
                            NodeStawkaVAT.AppendChild(NodeKursVAT);

                            XmlElement NodeODWrotny = xdoc.CreateElement("ODWROTNY");
                            // ODWROTNY is "0", as on the positions.
                            NodeODWrotny.InnerText = "0";
                            NodeStawkaVAT.AppendChild(NodeODWrotny);
                        }
                    }
                }
            }

            // --------------------------------------------------------------------
            // WYPEŁNIANIE KARTOTEKI KONTRAHENTÓW

            // Zabezpieczenie przed duplikacją kontrahentów w xml
            HashSet<int> idKontrahentow = new HashSet<int>();

            // Root 
            XmlElement NodeKARTOTEKA_KONTRAHENTOW = xdoc.CreateElement("KARTOTEKA_KONTRAHENTOW");
            // The contractor catalogue is appended after DOKUMENTY, so in the file it follows all
            // documents.
            root.AppendChild(NodeKARTOTEKA_KONTRAHENTOW);

            // Elementy
            int idKontrahenta = 0;

            // This is a second pass over the same rows. Contractor data is read from each document
            // row, so the first row for a given KONID decides what the card contains.
            foreach (DataRow Rw in DaneFK.Tables[0].Rows)
            {
                // Here the id goes through WalkaZNullami.Int2Int, while the document loop used
                // Convert.ToInt32 on the same column.
                idKontrahenta = WalkaZNullami.Int2Int(Rw["KONID"]);

                // Id 0 and ids already seen are skipped, and the id is added to the set only after
                // its card is complete. For example, rows with KONID 7, 0, 7 and 12 produce cards
                // for 7 and 12, in that order.
                if (idKontrahenta != 0 && !idKontrahentow.Contains(idKontrahenta))
                {
                    // KONTRAHENT is appended before its fields, and the branch below decides which
                    // of the three field sets fills it.
                    XmlElement NodeKONTRAHENT = xdoc.CreateElement("KONTRAHENT");
                    NodeKARTOTEKA_KONTRAHENTOW.AppendChild(NodeKONTRAHENT);

                    // This branch applies only when the Fakir switch parses to 1 and the
                    // contractor id is 50. The card is then written with fixed literal data
                    // instead of the row's columns.
                    if (FakirJakoSystemNadrzedny == 1 && idKontrahenta == 50)
                    {
                        // Bank ELAVON - stałe zapisy identyczne jak w S4H
                        XmlElement NodeID_KONTRAHENTA = xdoc.CreateElement("ID_KONTRAHENTA");
                        // The fixed card uses 50 as both id and code. The header writes KONID 50
                        // unchanged, so the document ids and this card agree.
                        NodeID_KONTRAHENTA.InnerText = "50";
                        NodeKONTRAHENT.AppendChild(NodeID_KONTRAHENTA);

                        XmlElement NodeKOD_KONTRAHENTA = xdoc.CreateElement("KOD_KONTRAHENTA");
                        NodeKOD_KONTRAHENTA.InnerText = "50";
                        NodeKONTRAHENT.AppendChild(NodeKOD_KONTRAHENTA);

                        XmlElement NodeNAZWA = xdoc.CreateElement("NAZWA");
                        NodeNAZWA.InnerText = "Elavon";
                        NodeKONTRAHENT.AppendChild(NodeNAZWA);

                        XmlElement NodeNAZWA_PELNA = xdoc.CreateElement("NAZWA_PELNA");
                        NodeNAZWA_PELNA.InnerText = "Elavon";
                        NodeKONTRAHENT.AppendChild(NodeNAZWA_PELNA);

                        XmlElement NodeNIP = xdoc.CreateElement("NIP");
                        NodeNIP.InnerText = "2090000825";
                        NodeKONTRAHENT.AppendChild(NodeNIP);

                        XmlElement NodePESEL = xdoc.CreateElement("PESEL");
                        // PESEL is written empty on every card in all three branches.
                        NodeKONTRAHENT.AppendChild(NodePESEL);

                        XmlElement NodeRODZAJ_EWIDENCJI = xdoc.CreateElement("RODZAJ_EWIDENCJI");
                        // The two fixed cards set the register type to "0". The general branch
                        // derives it from KONCzyPlatnikVAT instead.
                        NodeRODZAJ_EWIDENCJI.InnerText = "0";
                        NodeKONTRAHENT.AppendChild(NodeRODZAJ_EWIDENCJI);

                        XmlElement NodeVAT_CZYNNY = xdoc.CreateElement("VAT_CZYNNY");
                        NodeVAT_CZYNNY.InnerText = "0";
                        NodeKONTRAHENT.AppendChild(NodeVAT_CZYNNY);

                        XmlElement NodeKOD_POCZTOWY = xdoc.CreateElement("KOD_POCZTOWY");
                        NodeKOD_POCZTOWY.InnerText = "61-696";
                        NodeKONTRAHENT.AppendChild(NodeKOD_POCZTOWY);

                        XmlElement NodeMIEJSCOWOSC = xdoc.CreateElement("MIEJSCOWOSC");
                        NodeMIEJSCOWOSC.InnerText = "Poznań";
                        NodeKONTRAHENT.AppendChild(NodeMIEJSCOWOSC);

                        XmlElement NodeULICA_LOKAL = xdoc.CreateElement("ULICA_LOKAL");
                        NodeULICA_LOKAL.InnerText = "Al.Solidarności 46";
                        NodeKONTRAHENT.AppendChild(NodeULICA_LOKAL);

                        XmlElement NodeADRES = xdoc.CreateElement("ADRES");
                        NodeADRES.InnerText = "";
                        NodeKONTRAHENT.AppendChild(NodeADRES);

                        XmlElement NodeSYMBOL_KRAJU_KONTRAHENTA = xdoc.CreateElement("SYMBOL_KRAJU_KONTRAHENTA");
                        NodeSYMBOL_KRAJU_KONTRAHENTA.InnerText = "PL";
                        NodeKONTRAHENT.AppendChild(NodeSYMBOL_KRAJU_KONTRAHENTA);

                        XmlElement NodeNAZWA_KLASYFIKACJI = xdoc.CreateElement("NAZWA_KLASYFIKACJI");
                        NodeKONTRAHENT.AppendChild(NodeNAZWA_KLASYFIKACJI);

                        XmlElement NodeNAZWA_GRUPY = xdoc.CreateElement("NAZWA_GRUPY");
                        NodeKONTRAHENT.AppendChild(NodeNAZWA_GRUPY);

                        XmlElement NodeODBIORCA = xdoc.CreateElement("ODBIORCA");
                        NodeODBIORCA.InnerText = "1";
                        NodeKONTRAHENT.AppendChild(NodeODBIORCA);

                        XmlElement NodeDOSTAWCA = xdoc.CreateElement("DOSTAWCA");
                        NodeDOSTAWCA.InnerText = "1";
                        NodeKONTRAHENT.AppendChild(NodeDOSTAWCA);

                        XmlElement NodeID_KLASYFIKACJI = xdoc.CreateElement("ID_KLASYFIKACJI");
                        NodeKONTRAHENT.AppendChild(NodeID_KLASYFIKACJI);

                        XmlElement NodeID_GRUPY = xdoc.CreateElement("ID_GRUPY");
                        NodeKONTRAHENT.AppendChild(NodeID_GRUPY);

                        XmlElement NodeCZY_KONTRAHENT_UE = xdoc.CreateElement("CZY_KONTRAHENT_UE");
                        NodeCZY_KONTRAHENT_UE.InnerText = "0";
                        NodeKONTRAHENT.AppendChild(NodeCZY_KONTRAHENT_UE);
                    }
                    else if (idKontrahenta == 1 && Narzedzia.Parametry.FirmaNIP == "585-13-53-942")
                    {
                        // Dodanie kontrahenta w Fakirze o nazwie PRIVOMEX w centralnej wersji

                        XmlElement NodeID_KONTRAHENTA = xdoc.CreateElement("ID_KONTRAHENTA");
                        // Deduplication still keys on the row's KONID 1, not on this written id,
                        // so only one such card appears per export.
                        NodeID_KONTRAHENTA.InnerText = "10552";
                        NodeKONTRAHENT.AppendChild(NodeID_KONTRAHENTA);

                        XmlElement NodeKOD_KONTRAHENTA = xdoc.CreateElement("KOD_KONTRAHENTA");
                        NodeKOD_KONTRAHENTA.InnerText = "10552";
                        NodeKONTRAHENT.AppendChild(NodeKOD_KONTRAHENTA);

                        XmlElement NodeNAZWA = xdoc.CreateElement("NAZWA");
                        NodeNAZWA.InnerText = "PRIVOMEX";
                        NodeKONTRAHENT.AppendChild(NodeNAZWA);

                        XmlElement NodeNAZWA_PELNA = xdoc.CreateElement("NAZWA_PELNA");
                        // The full name joins the two company name parts with a space. The Trim
                        // drops that space when the second part is empty.
                        NodeNAZWA_PELNA.InnerText = (Narzedzia.Parametry.FirmaNazwa1 + " " + Narzedzia.Parametry.FirmaNazwa2).Trim(); 
                        NodeKONTRAHENT.AppendChild(NodeNAZWA_PELNA);

                        XmlElement NodeNIP = xdoc.CreateElement("NIP");
                        // The tax number is the company's own NIP parameter, in the same form the
                        // branch condition compared.
                        NodeNIP.InnerText = Narzedzia.Parametry.FirmaNIP.Trim();
                        NodeKONTRAHENT.AppendChild(NodeNIP);

                        XmlElement NodePESEL = xdoc.CreateElement("PESEL");
                        NodeKONTRAHENT.AppendChild(NodePESEL);

                        XmlElement NodeRODZAJ_EWIDENCJI = xdoc.CreateElement("RODZAJ_EWIDENCJI");
                        NodeRODZAJ_EWIDENCJI.InnerText = "0";
                        NodeKONTRAHENT.AppendChild(NodeRODZAJ_EWIDENCJI);

                        XmlElement NodeVAT_CZYNNY = xdoc.CreateElement("VAT_CZYNNY");
                        NodeVAT_CZYNNY.InnerText = "0";
                        NodeKONTRAHENT.AppendChild(NodeVAT_CZYNNY);

                        XmlElement NodeKOD_POCZTOWY = xdoc.CreateElement("KOD_POCZTOWY");
                        // Postal code, city and street come from the company parameters, not from
                        // the row.
                        NodeKOD_POCZTOWY.InnerText = Narzedzia.Parametry.FirmaKodPocztowy.Trim();
                        NodeKONTRAHENT.AppendChild(NodeKOD_POCZTOWY);

                        XmlElement NodeMIEJSCOWOSC = xdoc.CreateElement("MIEJSCOWOSC");
                        NodeMIEJSCOWOSC.InnerText = Narzedzia.Parametry.FirmaMiejscowosc.Trim();
                        NodeKONTRAHENT.AppendChild(NodeMIEJSCOWOSC);

                        XmlElement NodeULICA_LOKAL = xdoc.CreateElement("ULICA_LOKAL");
                        NodeULICA_LOKAL.InnerText = Narzedzia.Parametry.FirmaAdres.Trim();
                        NodeKONTRAHENT.AppendChild(NodeULICA_LOKAL);

                        XmlElement NodeADRES = xdoc.CreateElement("ADRES");
                        // ADRES joins the same three company values, with the same trimming as in
                        // the general branch.
                        NodeADRES.InnerText = (Narzedzia.Parametry.FirmaKodPocztowy.Trim() + " " + Narzedzia.Parametry.FirmaMiejscowosc.Trim() + " " + Narzedzia.Parametry.FirmaAdres.Trim()).Trim();
                        NodeKONTRAHENT.AppendChild(NodeADRES);

                        XmlElement NodeSYMBOL_KRAJU_KONTRAHENTA = xdoc.CreateElement("SYMBOL_KRAJU_KONTRAHENTA");
                        NodeSYMBOL_KRAJU_KONTRAHENTA.InnerText = "PL";
                        NodeKONTRAHENT.AppendChild(NodeSYMBOL_KRAJU_KONTRAHENTA);

                        XmlElement NodeNAZWA_KLASYFIKACJI = xdoc.CreateElement("NAZWA_KLASYFIKACJI");
                        NodeKONTRAHENT.AppendChild(NodeNAZWA_KLASYFIKACJI);

                        XmlElement NodeNAZWA_GRUPY = xdoc.CreateElement("NAZWA_GRUPY");
                        NodeKONTRAHENT.AppendChild(NodeNAZWA_GRUPY);

                        XmlElement NodeODBIORCA = xdoc.CreateElement("ODBIORCA");
                        NodeODBIORCA.InnerText = "1";
                        NodeKONTRAHENT.AppendChild(NodeODBIORCA);

                        XmlElement NodeDOSTAWCA = xdoc.CreateElement("DOSTAWCA");
                        NodeDOSTAWCA.InnerText = "1";
                        NodeKONTRAHENT.AppendChild(NodeDOSTAWCA);

                        XmlElement NodeID_KLASYFIKACJI = xdoc.CreateElement("ID_KLASYFIKACJI");
                        NodeKONTRAHENT.AppendChild(NodeID_KLASYFIKACJI);

                        XmlElement NodeID_GRUPY = xdoc.CreateElement("ID_GRUPY");
                        NodeKONTRAHENT.AppendChild(NodeID_GRUPY);

                        XmlElement NodeCZY_KONTRAHENT_UE = xdoc.CreateElement("CZY_KONTRAHENT_UE");
                        NodeCZY_KONTRAHENT_UE.InnerText = "0";
                        NodeKONTRAHENT.AppendChild(NodeCZY_KONTRAHENT_UE);
                    }
                    else
                    {
                        // reszta kontrahentów import wszystko co posiada
                        
                        XmlElement NodeID_KONTRAHENTA = xdoc.CreateElement("ID_KONTRAHENTA");
                        // Both the id and the code are the row's KONID text, so they match the ids
                        // written in this contractor's document headers.
                        NodeID_KONTRAHENTA.InnerText = Rw["KONID"].ToString().Trim();
                        NodeKONTRAHENT.AppendChild(NodeID_KONTRAHENTA);


                        XmlElement NodeKOD_KONTRAHENTA = xdoc.CreateElement("KOD_KONTRAHENTA");
                        NodeKOD_KONTRAHENTA.InnerText = Rw["KONID"].ToString().Trim();
                        NodeKONTRAHENT.AppendChild(NodeKOD_KONTRAHENTA);

                        XmlElement NodeNAZWA = xdoc.CreateElement("NAZWA");
                        // With FakirNazwaZamiastSkrotu set to "1", NAZWA takes the full name
                        // trimmed and cut to its first 50 characters. Otherwise it takes the short
                        // name, with no length limit.
                        if (CzyNazwaZamiastSkrotu)
                        {
                            // Trim runs before the length test, so leading and trailing spaces do
                            // not count toward the 50 characters.
                            NodeNAZWA.InnerText = Rw["KONNazwa"].ToString().Trim().Length > 50
                                ? Rw["KONNazwa"].ToString().Trim().Substring(0, 50)
                                : Rw["KONNazwa"].ToString().Trim();
                            NodeKONTRAHENT.AppendChild(NodeNAZWA);
                        }
                        else
                        {
                            // The short name is used as stored, after trimming.
                            NodeNAZWA.InnerText = Rw["KONSkrot"].ToString().Trim();
                            NodeKONTRAHENT.AppendChild(NodeNAZWA);
                        }

                        XmlElement NodeNAZWA_PELNA = xdoc.CreateElement("NAZWA_PELNA");
                        // NAZWA_PELNA always takes the full name without truncation, even when
                        // NAZWA was cut to 50 characters.
                        NodeNAZWA_PELNA.InnerText = Rw["KONNazwa"].ToString().Trim();
                        NodeKONTRAHENT.AppendChild(NodeNAZWA_PELNA);

                        XmlElement NodeNIP = xdoc.CreateElement("NIP");
                        // The contractor's NIP is copied as stored, with no separators removed or
                        // added.
                        NodeNIP.InnerText = Rw["KONNIP"].ToString().Trim();
                        NodeKONTRAHENT.AppendChild(NodeNIP);

                        XmlElement NodePESEL = xdoc.CreateElement("PESEL");
                        NodeKONTRAHENT.AppendChild(NodePESEL);

                        XmlElement NodeRODZAJ_EWIDENCJI = xdoc.CreateElement("RODZAJ_EWIDENCJI");
                        // The VAT-payer flag must convert to bool. DBNull here throws and aborts
                        // the export.
                        NodeRODZAJ_EWIDENCJI.InnerText = Convert.ToBoolean(Rw["KONCzyPlatnikVAT"]) == false ? "0" : "1";
                        NodeKONTRAHENT.AppendChild(NodeRODZAJ_EWIDENCJI);

                        XmlElement NodeVAT_CZYNNY = xdoc.CreateElement("VAT_CZYNNY");
                        // VAT_CZYNNY is "0" in every branch.
                        NodeVAT_CZYNNY.InnerText = "0";
                        NodeKONTRAHENT.AppendChild(NodeVAT_CZYNNY);

                        XmlElement NodeKOD_POCZTOWY = xdoc.CreateElement("KOD_POCZTOWY");
                        // The postal code, city and street each go into their own element, and
                        // they are then combined again in ADRES.
                        NodeKOD_POCZTOWY.InnerText = Rw["KONKodPocztowy"].ToString().Trim();
                        NodeKONTRAHENT.AppendChild(NodeKOD_POCZTOWY);

                        XmlElement NodeMIEJSCOWOSC = xdoc.CreateElement("MIEJSCOWOSC");
                        NodeMIEJSCOWOSC.InnerText = Rw["KONMiasto"].ToString().Trim();
                        NodeKONTRAHENT.AppendChild(NodeMIEJSCOWOSC);

                        XmlElement NodeULICA_LOKAL = xdoc.CreateElement("ULICA_LOKAL");
                        NodeULICA_LOKAL.InnerText = Rw["KONUlica"].ToString().Trim();
                        NodeKONTRAHENT.AppendChild(NodeULICA_LOKAL);

                        XmlElement NodeADRES = xdoc.CreateElement("ADRES");
                        // The address joins the postal code, city and street with spaces. The
                        // outer Trim removes the stray spaces when the leading or trailing parts
                        // are empty, but an empty middle part still leaves a double space.
                        NodeADRES.InnerText = (Rw["KONKodPocztowy"].ToString().Trim() + " " + Rw["KONMiasto"].ToString().Trim() + " " + Rw["KONUlica"].ToString().Trim()).Trim();
                        NodeKONTRAHENT.AppendChild(NodeADRES);

                        XmlElement NodeSYMBOL_KRAJU_KONTRAHENTA = xdoc.CreateElement("SYMBOL_KRAJU_KONTRAHENTA");
                        // The country symbol is always PL, including for cards flagged as non-EU.
                        NodeSYMBOL_KRAJU_KONTRAHENTA.InnerText = "PL";
                        NodeKONTRAHENT.AppendChild(NodeSYMBOL_KRAJU_KONTRAHENTA);

                        XmlElement NodeNAZWA_KLASYFIKACJI = xdoc.CreateElement("NAZWA_KLASYFIKACJI");
                        // The classification name and group name are left empty, as are
                        // ID_KLASYFIKACJI and ID_GRUPY below.
                        NodeKONTRAHENT.AppendChild(NodeNAZWA_KLASYFIKACJI);

                        XmlElement NodeNAZWA_GRUPY = xdoc.CreateElement("NAZWA_GRUPY");
                        NodeKONTRAHENT.AppendChild(NodeNAZWA_GRUPY);

                        XmlElement NodeODBIORCA = xdoc.CreateElement("ODBIORCA");
                        // ODBIORCA and DOSTAWCA are both "1" on every card, in all three branches.
                        NodeODBIORCA.InnerText = "1";
                        NodeKONTRAHENT.AppendChild(NodeODBIORCA);

                        XmlElement NodeDOSTAWCA = xdoc.CreateElement("DOSTAWCA");
                        NodeDOSTAWCA.InnerText = "1";
                        NodeKONTRAHENT.AppendChild(NodeDOSTAWCA);

                        XmlElement NodeID_KLASYFIKACJI = xdoc.CreateElement("ID_KLASYFIKACJI");
                        NodeKONTRAHENT.AppendChild(NodeID_KLASYFIKACJI);

                        XmlElement NodeID_GRUPY = xdoc.CreateElement("ID_GRUPY");
                        NodeKONTRAHENT.AppendChild(NodeID_GRUPY);

                        XmlElement NodeCZY_KONTRAHENT_UE = xdoc.CreateElement("CZY_KONTRAHENT_UE");
                        NodeCZY_KONTRAHENT_UE.InnerText = "0";
                        NodeKONTRAHENT.AppendChild(NodeCZY_KONTRAHENT_UE);
                    }

                    // These extra fields and RAKS_KOD_KONTRAHENTA are appended after the branch,
                    // so every card ends with them whichever branch filled the rest.
                    XmlElement NodePOLADODATKOWE = xdoc.CreateElement("POLA_DODATKOWE");
                    NodeKONTRAHENT.AppendChild(NodePOLADODATKOWE);

                    for (int nrPola = 1; nrPola < 11; nrPola++)
                    {
                        string numerwezla = "POLE" + nrPola.ToString();
                        XmlElement NodePole = xdoc.CreateElement(numerwezla);
                        NodePOLADODATKOWE.AppendChild(NodePole);

                        XmlElement NodeNAZWAPOLA = xdoc.CreateElement("NAZWA_POLA");
                        // The field name is lowercase, "pole1" through "pole10", while the element
                        // itself is named POLE1 through POLE10. WARTOSC_POLA stays empty.
                        NodeNAZWAPOLA.InnerText = "pole" + nrPola.ToString();
                        NodePole.AppendChild(NodeNAZWAPOLA);

                        XmlElement NodeWARTOSCPOLA = xdoc.CreateElement("WARTOSC_POLA");
                        NodePole.AppendChild(NodeWARTOSCPOLA);
                    }

                    // RAKS_KOD_KONTRAHENTA is the last child of each card and is always empty.
                    XmlElement NodeRAKS_KOD_KONTRAHENTA = xdoc.CreateElement("RAKS_KOD_KONTRAHENTA");
                    NodeKONTRAHENT.AppendChild(NodeRAKS_KOD_KONTRAHENTA);

                    // Dodajemy aby nie powielać kontrahentów w imporcie
                    idKontrahentow.Add(idKontrahenta);
                }
            }

            // KARTOTEKA_PRACOWNIKOW
            XmlElement NodeKARTOTEKA_PRACOWNIKOW = xdoc.CreateElement("KARTOTEKA_PRACOWNIKOW");
            // The employee catalogue is written as an empty element.
            root.AppendChild(NodeKARTOTEKA_PRACOWNIKOW);

            // KARTOTEKA_ARTYKULOW
            XmlElement NodeKARTOTEKA_ARTYKULOW = xdoc.CreateElement("KARTOTEKA_ARTYKULOW");
            // The article catalogue is empty, which is consistent with every position writing
            // ID_ARTYKULU as "0".
            root.AppendChild(NodeKARTOTEKA_ARTYKULOW);

            // OuterXml includes the declaration but has no indentation.
            var tt = xdoc.OuterXml.ToString();

            // File.WriteAllText creates the file or overwrites an existing one at Sciezka. Only
            // the write is inside the try, so exceptions raised while building the XML reach the
            // caller instead of the message box.
            try
            {
                // Encoding.Default is the system ANSI code page. The XML declaration on the root
                // states WINDOWS-1250.
                File.WriteAllText(Sciezka, tt, Encoding.Default);
            }
            catch (Exception Ex)
            {
                // The exception message is shown to the user, and the method returns false without
                // rethrowing.
                MBox.PokazKomunikatBledu(Ex.Message);
                return false;
            }

            // True means the whole document was written to Sciezka in one call.
            return true;
        }
    }
}
