/*
 * Builds an XML accounting export from three tables of one DataSet. Table 1 holds document headers
 * keyed by K_UnikalnyIdentyfikator. Table 0 holds position rows keyed by UnikalnyIdentyfikator,
 * and these rows also carry the header-level and contractor columns. Table 2 holds VAT rows keyed
 * by V_UnikalnyIdentyfikator. PobierzDane must run first, because it fills the DaneFK field that
 * ZapiszWyniki reads; ZapiszWyniki then writes an info block, one DOKUMENT per header row, and one
 * contractor card per distinct non-zero KONID. The whole tree is built in memory and is written to
 * the target path in a single call at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using System.Xml;
using SQLDostep;
using Narzedzia;

namespace ExportDoFK
{
    /// <summary>
    /// Implements the fetch and write overrides of ExportFKAbstrakcyjna. The instance carries the
    /// fetched DataSet from PobierzDane to ZapiszWyniki, so each write reflects whatever the most
    /// recent fetch stored, including an empty or partial result.
    /// </summary>
    public class ExportFKFakirPelnaDekretacja:ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Tablica zawierajaca Dane pobrane z bazy danych- dane te zostana zapisane w pliku
        /// </summary>
        private DataSet DaneFK = new DataSet();

        /// <summary>
        /// Set by PobierzDane from its DodatkowyParametr argument and kept on the instance after
        /// the call returns.
        /// </summary>
        private string strDodatkowyParametr;

        /// <summary>
        /// Runs the SqlKomendy query with a new SqlPolaczenie, passing the warehouse, cash desk,
        /// document, date and all-flag filters through unchanged, and stores the result in DaneFK.
        /// It returns false when the result is null, has no tables, or has no rows in table 0 or
        /// table 1. The field is replaced even when the method returns false, so a later
        /// ZapiszWyniki call works on that same result.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            // Starts as true and is cleared only by the emptiness check below. Only the first two
            // tables decide the result, so a set with headers and positions but no VAT rows in
            // table 2 still returns true.
            bool bZawieraDane = true;

            // Each call replaces the previous DataSet entirely. Nothing from an earlier fetch is
            // merged with the new one.
            DaneFK = SqlKomendy.PobranieDanychFKPelneFakir(new SqlPolaczenie(), Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);

            // The null test comes first, so the short-circuit || never reads Tables on a null
            // result. Example: table 0 has 5 rows and table 1 has 0 rows, so the last test is true
            // and the method reports no data.
            if (DaneFK == null || DaneFK.Tables.Count == 0 || DaneFK.Tables[0].Rows.Count == 0 || DaneFK.Tables[1].Rows.Count == 0)
            {
                bZawieraDane = false;
            }

            // Takes five characters starting at index 25 of Daty and removes any dashes. Daty must
            // be at least 30 characters long, or Substring throws ArgumentOutOfRangeException; by
            // that point DaneFK has already been replaced.
            string strRok = Daty.Substring(25, 5).Replace("-", "");

            //pobranie z tekstu komunikatu parametrów "Wszystkie, Rok miesiąc, Rozrachunki, KoncowaPoczatkowa
            strDodatkowyParametr = DodatkowyParametr;

            // True when the first two tables both have rows. The caller decides whether
            // ZapiszWyniki is still called when this is false.
            return bZawieraDane;
        }

        /// <summary>
        /// Metoda zapisuje wygenerowane dane do pliku
        /// </summary>
        /// <param name="Sciezka">Ścieżka pliku wynikowego</param>
        /// <returns>FALSE, gdy zapis pliku się nie udał; błąd jest pokazywany w komunikacie</returns>
        public override bool ZapiszWyniki(string Sciezka)
        {


            //---------------------
            Int64 liNrRekordu = 0;
            // Holds the identifier of the position row written most recently and starts at 0. When
            // a matching row has an id different from this value, the DOKUMENT header is written
            // before the position. The value is never reset between documents. Example: with
            // header ids 7 and 9, the rows for 7 leave it at 7, so the first row for 9 differs and
            // writes the header for 9. If an id appears twice in table 1, the second DOKUMENT gets
            // no header, and its positions go into the list created for the first.
            Int64 liNrRekorduBuforPozycji = 0;

            // Counts header rows, not distinct identifiers, so duplicate ids in table 1 are each
            // counted in LICZBA_DOKUMENTOW.
            int iIloscDokumentow = DaneFK.Tables[1].Rows.Count;
            // Becomes 1 only when the first semaphore value parses to 1. It switches the
            // contractor card for KONID 50 to constant data; an empty or unparsable value leaves
            // it at 0.
            int iObslugiwacFiltr = 0;
            // The value is trimmed, so surrounding spaces do not stop the integer parse below.
            string strChar49 = Semafory._WartoscSemafora("Fakir").Trim();
            string strDataSprzedazy = string.Empty;
            // Compared later with the exact string "1". Because it is trimmed, " 1" also counts;
            // any other value keeps the sale date from the DataSprzedazyInt column.
            String strDataKorekty = Semafory._WartoscSemafora("FakirDataKorekty").Trim();
            // Compared with "1" without trimming, so a value with surrounding spaces leaves the
            // flag false and the short name KONSkrot is used.
            bool bFakirNazwaZamiastSkrotu = (Semafory._WartoscSemafora("FakirNazwaZamiastSkrotu") == "1");

            //jesli wartosc w semaforze istnieje to probujemy ja skonwertowac do typu integer
            if (strChar49.Length > 0)
            {
                // Int32.TryParse sets the out value to 0 when parsing fails. Example: "abc" gives
                // false and 0; "2" parses but does not enable the KONID 50 branch, which requires
                // exactly 1.
                bool bSprawdz = Int32.TryParse(strChar49, out iObslugiwacFiltr);
                if (bSprawdz == false)
                {
                    iObslugiwacFiltr = 0;
                }
            }


            // The whole export is built as one XmlDocument in memory. Memory use therefore grows
            // with the number of documents, positions and contractors.
            XmlDocument docXmlWynikowyZenmenixFKEksport = new XmlDocument();
            // The encoding named in the declaration is only text inside the document. The bytes of
            // the file are decided by the encoding passed to WriteAllText at the end.
            docXmlWynikowyZenmenixFKEksport.LoadXml("<?xml version='1.0' encoding='WINDOWS-1250'?><ZENMENIX_EKSPORT></ZENMENIX_EKSPORT>");

            //struktura głowna zenmenix a
            XmlNode rootNodeZenmenixEkspor = docXmlWynikowyZenmenixFKEksport.DocumentElement;

            // INFO_EKSPORTU is appended to the root before DOKUMENTY. Throughout this method, the
            // order of elements in the file follows the order of the AppendChild calls, so moving
            // a call changes the output structure.
            XmlElement xmlElementInfoEksportu = docXmlWynikowyZenmenixFKEksport.CreateElement("INFO_EKSPORTU");
            rootNodeZenmenixEkspor.AppendChild(xmlElementInfoEksportu);

            XmlElement xmlElementWersjaMagicka = docXmlWynikowyZenmenixFKEksport.CreateElement("WERSJA_MAGIKA");
            // A constant string written as given; it does not come from the data or from settings.
            xmlElementWersjaMagicka.InnerText = "4.2.0";
            xmlElementInfoEksportu.AppendChild(xmlElementWersjaMagicka);

            XmlElement xmlElementNazwaProgramu = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_PROGRAMU");
            xmlElementNazwaProgramu.InnerText = "S4H";
            xmlElementInfoEksportu.AppendChild(xmlElementNazwaProgramu);


            XmlElement xmlElementWersjaProgramu = docXmlWynikowyZenmenixFKEksport.CreateElement("WERSJA_PROGRAMU");
            // Taken from DaneStale.WersjaProgramu, so it changes with the running program and not
            // with the exported data.
            xmlElementWersjaProgramu.InnerText = Narzedzia.DaneStale.WersjaProgramu;
            xmlElementInfoEksportu.AppendChild(xmlElementWersjaProgramu);

            XmlElement xmlElementDataEksportu = docXmlWynikowyZenmenixFKEksport.CreateElement("DATA_EKSPORTU");
            // Formatted as a two-digit day, two-digit month and four-digit year separated by
            // dashes, using the local clock.
            xmlElementDataEksportu.InnerText = DateTime.Now.ToString("dd-MM-yyyy");
            xmlElementInfoEksportu.AppendChild(xmlElementDataEksportu);

            XmlElement xmlElementGodzinaEksportu = docXmlWynikowyZenmenixFKEksport.CreateElement("GODZINA_EKSPORTU");
            // Formatted as a 24-hour time with seconds. DateTime.Now is read separately from the
            // date above.
            xmlElementGodzinaEksportu.InnerText = DateTime.Now.ToString("HH:mm:ss");
            xmlElementInfoEksportu.AppendChild(xmlElementGodzinaEksportu);


            XmlElement xmlElementLiczbaDokumentow = docXmlWynikowyZenmenixFKEksport.CreateElement("LICZBA_DOKUMENTOW");
            // Written from the header row count computed before the loop, including any duplicate
            // header rows.
            xmlElementLiczbaDokumentow.InnerText = iIloscDokumentow.ToString();
            xmlElementInfoEksportu.AppendChild(xmlElementLiczbaDokumentow);

            // Created but not attached to the tree; it only gives the variable a value before the
            // first header is written. Each written header replaces it with a new
            // POZYCJE_DOKUMENTU attached to that DOKUMENT. Positions whose header is skipped are
            // appended to whatever element the variable holds at that moment.
            XmlElement xmlElementPozycjeDokumentu = docXmlWynikowyZenmenixFKEksport.CreateElement("POZYCJE_DOKUMENTU");

            XmlElement xmlElementDokumenty = docXmlWynikowyZenmenixFKEksport.CreateElement("DOKUMENTY");


            // DOKUMENTY is attached before the loop, so every DOKUMENT created below ends up
            // inside it in table 1 order.
            rootNodeZenmenixEkspor.AppendChild(xmlElementDokumenty);
            // One DOKUMENT is created per header row, even when no position row matches it. In
            // that case it has an empty NAGLOWEK_DOKUMENTU and no POZYCJE_DOKUMENTU, but it still
            // gets POZYCJE_KOSZTOWE, ROZLICZENIA and any matching VAT rates.
            foreach (System.Data.DataRow rowNaglówkiDokumentow in DaneFK.Tables[1].Rows)
            {
                XmlElement xmlElementDokument = docXmlWynikowyZenmenixFKEksport.CreateElement("DOKUMENT");

                xmlElementDokumenty.AppendChild(xmlElementDokument);

                XmlElement xmlElementNaglowekDokumentu = docXmlWynikowyZenmenixFKEksport.CreateElement("NAGLOWEK_DOKUMENTU");
                xmlElementDokument.AppendChild(xmlElementNaglowekDokumentu);

                // The header key is converted with Convert.ToInt64. A DBNull key throws
                // InvalidCastException and aborts the whole export before anything is written to
                // disk.
                liNrRekordu = Convert.ToInt64(rowNaglówkiDokumentow["K_UnikalnyIdentyfikator"]);

                // Every position row is scanned for every header, so the work grows as headers
                // times positions. Example: 200 headers and 3000 position rows give 600,000
                // comparisons. Matching rows are handled in table 0 order, which becomes the order
                // of POZYCJA_DOKUMENTU elements.
                foreach (System.Data.DataRow rowPozycjeDokumentow in DaneFK.Tables[0].Rows)
                {

                    // Conversion happens for every scanned row, not just matching ones, so one
                    // DBNull key anywhere in table 0 stops the export.
                    Int64 UnikalnyIdentyfikator = Convert.ToInt64(rowPozycjeDokumentow["UnikalnyIdentyfikator"]);

                    if (UnikalnyIdentyfikator == liNrRekordu)
                    {
                        //Jesli nie dorabiac nowy dokument wiec trzeba dac warriantu
                        // Jeli tak nie dorabiac nowy dokument wiec nie dorabiam warriantu
                        if (UnikalnyIdentyfikator != liNrRekorduBuforPozycji)
                        {
                            // Both codes stay empty unless the switch below assigns them.
                            String RodzajDokumentu = string.Empty;
                            String ZakupSprzedaz = string.Empty;

                            // DOTID is read as a byte; Convert.ToByte throws OverflowException for
                            // values outside 0 to 255.
                            byte bDot = Convert.ToByte(rowPozycjeDokumentow["DOTID"]);

                            // Mapping of DOTID to document kind and purchase/sale code: 1 gives M
                            // and K, 2 and 6 give H and S, 3 and 4 give F and I, and 5 gives H and
                            // Z. Any other value leaves both strings empty, and RODZAJ_DOKUMENTU
                            // and ZAKUP_SPRZEDAZ are then written as empty elements.
                            switch ((bDot))
                            {
                                case 1:
                                    RodzajDokumentu = "M";
                                    ZakupSprzedaz = "K";
                                    break;
                                case 2:
                                    RodzajDokumentu = "H";
                                    ZakupSprzedaz = "S";
                                    break;
                                case 3:
                                case 4:
                                    RodzajDokumentu = "F";
                                    ZakupSprzedaz = "I";
                                    break;
                                case 5:
                                    RodzajDokumentu = "H";
                                    ZakupSprzedaz = "Z";
                                    break;
                                case 6:
                                    RodzajDokumentu = "H";
                                    ZakupSprzedaz = "S";
                                    break;
                            }


                            // All header fields come from the first position row that matches this
                            // header, not from the header row itself. Only WARTOSCI_NAGLOWKA
                            // further down reads table 1.
                            XmlElement xmlElementRodzDok = docXmlWynikowyZenmenixFKEksport.CreateElement("RODZAJ_DOKUMENTU");
                            xmlElementRodzDok.InnerText = RodzajDokumentu;
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementRodzDok);
                            XmlElement xmlElementNumerDokumentu = docXmlWynikowyZenmenixFKEksport.CreateElement("NUMER");
                            // NUMER is the trimmed PelnyNrDokumentu of the first matching position
                            // row.
                            xmlElementNumerDokumentu.InnerText = rowPozycjeDokumentow["PelnyNrDokumentu"].ToString().Trim();
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementNumerDokumentu);
                            XmlElement xmlElementNumerDokumentuOryginalnego = docXmlWynikowyZenmenixFKEksport.CreateElement("NR_DOK_ORYG");
                            // The same DokumentKorygowany value also drives CZY_DOKUMENT_KOREKTY
                            // and the four advance-invoice flags below. A value that is only
                            // whitespace counts as empty everywhere because it is trimmed first.
                            xmlElementNumerDokumentuOryginalnego.InnerText = rowPozycjeDokumentow["DokumentKorygowany"].ToString().Trim();
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementNumerDokumentuOryginalnego);
                            XmlElement xmlElementIdDokumentuOryginalnego = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_DOKUMENTU_ORYG");
                            // ID_DOKUMENTU_ORYG is taken from the nrrekordu column as text,
                            // independently of NR_DOK_ORYG.
                            xmlElementIdDokumentuOryginalnego.InnerText = rowPozycjeDokumentow["nrrekordu"].ToString().Trim();
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementIdDokumentuOryginalnego);
                            XmlElement xmlElementDokZbior = docXmlWynikowyZenmenixFKEksport.CreateElement("DOK_ZBIOR");
                            // DOK_ZBIOR is always "0"; the data cannot change it.
                            xmlElementDokZbior.InnerText = "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementDokZbior);

                            //Zmiana NIP robiona jest w celu zaimportowania dokumentow do KSH do innej firmy, poniewaz w tej firmie
                            //nie ma skonfigurowanej płatności i nic nie zostanie zaimportowane
                            if (Convert.ToInt32(rowPozycjeDokumentow["KONID"]) == 1 && Narzedzia.Parametry.FirmaNIP == "111-11-11-111")
                            {
                                // Under this condition, ID_KONTRAHENTA and ID_PLATNIKA both get
                                // the constant id. The contractor card written later for KONID 1
                                // under the same condition uses the same constant. The header and
                                // the card therefore still refer to each other, and changing one
                                // constant requires changing the other.
                                XmlElement xmlElementIdKontrahenta = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_KONTRAHENTA");
                                xmlElementIdKontrahenta.InnerText = "10552";
                                xmlElementNaglowekDokumentu.AppendChild(xmlElementIdKontrahenta);
                                XmlElement xmlElementIdPlatnika = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_PLATNIKA");
                                xmlElementIdPlatnika.InnerText = "10552";
                                xmlElementNaglowekDokumentu.AppendChild(xmlElementIdPlatnika);
                            }

                            else
                            {
                                // In every other case, both the contractor and payer ids are the
                                // KONID value as text. Example: KONID 345 gives "345" in both
                                // elements.
                                XmlElement xmlElementIdKontrahenta = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_KONTRAHENTA");
                                xmlElementIdKontrahenta.InnerText = rowPozycjeDokumentow["KONID"].ToString().Trim();
                                xmlElementNaglowekDokumentu.AppendChild(xmlElementIdKontrahenta);
                                XmlElement xmlElementIdPlatnika = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_PLATNIKA");
                                xmlElementIdPlatnika.InnerText = rowPozycjeDokumentow["KONID"].ToString().Trim();
                                xmlElementNaglowekDokumentu.AppendChild(xmlElementIdPlatnika);
                            }


                            XmlElement xmlElementIdOperatora = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_OPERATORA");
                            // ID_OPERATORA is always written empty.
                            xmlElementIdOperatora.InnerText = string.Empty;
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementIdOperatora);
                            XmlElement xmlElementZakupSprzedaz = docXmlWynikowyZenmenixFKEksport.CreateElement("ZAKUP_SPRZEDAZ");
                            xmlElementZakupSprzedaz.InnerText = ZakupSprzedaz;
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementZakupSprzedaz);
                            //*******************************************************
                            if (Convert.ToByte(rowPozycjeDokumentow["DOTID"]) == 1)
                            {

                                // For DOTID 1, the warehouse elements come from MAGNr and
                                // MAGNazwa.
                                XmlElement xmlElementIdMagazynu = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_MAGAZYNU");
                                xmlElementIdMagazynu.InnerText = rowPozycjeDokumentow["MAGNr"].ToString().Trim();
                                xmlElementNaglowekDokumentu.AppendChild(xmlElementIdMagazynu);
                                XmlElement xmlElementSymbolMagazynu = docXmlWynikowyZenmenixFKEksport.CreateElement("SYMBOL_MAGAZYNU");
                                xmlElementSymbolMagazynu.InnerText = rowPozycjeDokumentow["MAGNazwa"].ToString().Trim();
                                xmlElementNaglowekDokumentu.AppendChild(xmlElementSymbolMagazynu);
                            }

                            else
                            {
                                // For every other DOTID, including values outside the switch, the
                                // same two warehouse elements come from SSPNr and SSPNazwa. These
                                // columns are also written again as ID_KASY and SYMBOL_KASY below.
                                XmlElement xmlElementIdMagazynu = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_MAGAZYNU");
                                xmlElementIdMagazynu.InnerText = rowPozycjeDokumentow["SSPNr"].ToString().Trim();
                                xmlElementNaglowekDokumentu.AppendChild(xmlElementIdMagazynu);
                                XmlElement xmlElementSymbolMagazynu = docXmlWynikowyZenmenixFKEksport.CreateElement("SYMBOL_MAGAZYNU");
                                xmlElementSymbolMagazynu.InnerText = rowPozycjeDokumentow["SSPNazwa"].ToString().Trim();
                                xmlElementNaglowekDokumentu.AppendChild(xmlElementSymbolMagazynu);
                            }


                            XmlElement xmlElementIdRozrachunek = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_ROZRACHUNKU");
                            // ID_ROZRACHUNKU and the following calculation-mode, base-number,
                            // account-id and account-number fields are constants; none of them
                            // depend on the row.
                            xmlElementIdRozrachunek.InnerText = "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementIdRozrachunek);
                            XmlElement xmlElementObliczWgCen = docXmlWynikowyZenmenixFKEksport.CreateElement("OBLICZANIE_WG_CEN");
                            xmlElementObliczWgCen.InnerText = "";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementObliczWgCen);
                            XmlElement xmlElementTypDokumentu = docXmlWynikowyZenmenixFKEksport.CreateElement("TYP_DOKUMENTU");
                            // TYP_DOKUMENTU is the trimmed KodDokumentu code, independent of the
                            // letter mapping from DOTID above.
                            xmlElementTypDokumentu.InnerText = rowPozycjeDokumentow["KodDokumentu"].ToString().Trim();
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementTypDokumentu);
                            XmlElement xmlElementOpis = docXmlWynikowyZenmenixFKEksport.CreateElement("OPIS");
                            // OPIS is the trimmed OpisDokumentu. The same column is reused as
                            // OPIS_POZYCJI for every position of the document.
                            xmlElementOpis.InnerText = rowPozycjeDokumentow["OpisDokumentu"].ToString().Trim();
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementOpis);
                            XmlElement xmlElementSymWal = docXmlWynikowyZenmenixFKEksport.CreateElement("SYM_WAL");
                            // The currency is always PLN. Every foreign-currency amount and
                            // exchange rate in this export is written as a fixed zero or a fixed
                            // rate of one.
                            xmlElementSymWal.InnerText = "PLN";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementSymWal);
                            XmlElement xmlElementNrPodstawy = docXmlWynikowyZenmenixFKEksport.CreateElement("NR_PODSTAWY");
                            xmlElementNrPodstawy.InnerText = "";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementNrPodstawy);
                            XmlElement xmlElementIdKasy = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_KASY");
                            // The cash desk fields repeat SSPNr and SSPNazwa regardless of DOTID,
                            // so for DOTID 1 they differ from the warehouse fields above.
                            xmlElementIdKasy.InnerText = rowPozycjeDokumentow["SSPNr"].ToString().Trim();
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementIdKasy);
                            XmlElement xmlElementSymbolKasy = docXmlWynikowyZenmenixFKEksport.CreateElement("SYMBOL_KASY");
                            xmlElementSymbolKasy.InnerText = rowPozycjeDokumentow["SSPNazwa"].ToString().Trim();
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementSymbolKasy);
                            XmlElement xmlElementIdRachunku = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_RACHUNKU");
                            xmlElementIdRachunku.InnerText = "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementIdRachunku);
                            XmlElement xmlElementNumerRachunku = docXmlWynikowyZenmenixFKEksport.CreateElement("NUMER_RACHUNKU");
                            xmlElementNumerRachunku.InnerText = "";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementNumerRachunku);
                            XmlElement xmlElementTypPlatnika = docXmlWynikowyZenmenixFKEksport.CreateElement("TYP_PLATNIKA");
                            // TYP_PLATNIKA is empty when KONID is 0 and "K" for any other value. A
                            // DBNull KONID makes Convert.ToInt32 throw.
                            xmlElementTypPlatnika.InnerText = Convert.ToInt32(rowPozycjeDokumentow["KONID"]) == 0 ? "" : "K";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementTypPlatnika);
                            XmlElement xmlElementDokKorekty = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_DOKUMENT_KOREKTY");
                            // "1" when the trimmed DokumentKorygowany is non-empty, otherwise "0".
                            xmlElementDokKorekty.InnerText = rowPozycjeDokumentow["DokumentKorygowany"].ToString().Trim().Length == 0 ? "0" : "1";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementDokKorekty);
                            XmlElement xmlElementWyroznik = docXmlWynikowyZenmenixFKEksport.CreateElement("WYROZNIK");
                            xmlElementWyroznik.InnerText = "";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementWyroznik);
                            // KOD_OPERACJI_FIN and NAZWA_OPERACJI_FIN are added only for DOTID 3
                            // or 4. For all other kinds the two elements are absent, not empty.
                            // Their values are not trimmed, unlike most other header fields.
                            if (Convert.ToByte(rowPozycjeDokumentow["DOTID"]) == 3 || Convert.ToByte(rowPozycjeDokumentow["DOTID"]) == 4)
                            {
                                XmlElement xmlElementKodOpFin = docXmlWynikowyZenmenixFKEksport.CreateElement("KOD_OPERACJI_FIN");
                                xmlElementKodOpFin.InnerText = rowPozycjeDokumentow["DOGSkrot"].ToString();
                                xmlElementNaglowekDokumentu.AppendChild(xmlElementKodOpFin);
                                XmlElement xmlElementNazwaOpFin = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_OPERACJI_FIN");
                                xmlElementNazwaOpFin.InnerText = rowPozycjeDokumentow["DOGNazwa"].ToString();
                                xmlElementNaglowekDokumentu.AppendChild(xmlElementNazwaOpFin);
                            }
                            XmlElement xmlElementFZal = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_FAKTURA_ZALICZKOWA");
                            // The four advance flags combine two inputs: whether
                            // DokumentKorygowany is empty, and RodzajZaliczki (1 or 2). Empty with
                            // 1 sets CZY_FAKTURA_ZALICZKOWA, empty with 2 sets
                            // CZY_FAKTURA_KONCOWA, non-empty with 1 sets CZY_KOREKTA_FZAL, and
                            // non-empty with 2 sets CZY_KOREKTA_FZAL_KONCOWEJ. At most one flag is
                            // "1", and any other RodzajZaliczki leaves all four at "0".
                            xmlElementFZal.InnerText = rowPozycjeDokumentow["DokumentKorygowany"].ToString().Trim().Length == 0 && Convert.ToInt32(rowPozycjeDokumentow["RodzajZaliczki"]) == 1 ? "1" : "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementFZal);
                            XmlElement xmlElementFZalKon = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_FAKTURA_KONCOWA");
                            xmlElementFZalKon.InnerText = rowPozycjeDokumentow["DokumentKorygowany"].ToString().Trim().Length == 0 && Convert.ToInt32(rowPozycjeDokumentow["RodzajZaliczki"]) == 2 ? "1" : "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementFZalKon);
                            XmlElement xmlElementKorektaFZal = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_KOREKTA_FZAL");
                            xmlElementKorektaFZal.InnerText = rowPozycjeDokumentow["DokumentKorygowany"].ToString().Trim().Length > 0 && Convert.ToInt32(rowPozycjeDokumentow["RodzajZaliczki"]) == 1 ? "1" : "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementKorektaFZal);
                            XmlElement xmlElementKorektaFZalKon = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_KOREKTA_FZAL_KONCOWEJ");
                            xmlElementKorektaFZalKon.InnerText = rowPozycjeDokumentow["DokumentKorygowany"].ToString().Trim().Length > 0 && Convert.ToInt32(rowPozycjeDokumentow["RodzajZaliczki"]) == 2 ? "1" : "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementKorektaFZalKon);
                            XmlElement xmlElementFZal100Bez = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_FZAL_100_PROCENT_BEZ_WZ");
                            // The two full-advance flags are always "0", whatever the row says
                            // about advances.
                            xmlElementFZal100Bez.InnerText = "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementFZal100Bez);
                            XmlElement xmlElementFZal100Z = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_FZAL_100_PROCENT_Z_WZ");
                            xmlElementFZal100Z.InnerText = "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementFZal100Z);
                            XmlElement xmlElementPotwierdzonyUE = docXmlWynikowyZenmenixFKEksport.CreateElement("POTWIERDZONY_UE");
                            // POTWIERDZONY_UE is always "1".
                            xmlElementPotwierdzonyUE.InnerText = "1";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementPotwierdzonyUE);
                            XmlElement xmlElementCzyFiskalny = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_FISKALNY");
                            // CZY_FISKALNY is the column's ToString form, trimmed.
                            // FAKTURA_DO_PARAGONU below converts the same column with
                            // Convert.ToBoolean instead.
                            xmlElementCzyFiskalny.InnerText = rowPozycjeDokumentow["CzyFiskalny"].ToString().Trim();
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementCzyFiskalny);
                            XmlElement xmlElementNrDokM = docXmlWynikowyZenmenixFKEksport.CreateElement("NR_DOKM");
                            xmlElementNrDokM.InnerText = "";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementNrDokM);
                            XmlElement xmlElementFormaPla = docXmlWynikowyZenmenixFKEksport.CreateElement("FORMA_PLATNOSCI");
                            // FORMA_PLATNOSCI is the trimmed FPLNazwa. The numeric id written next
                            // is derived separately from FPLNr.
                            xmlElementFormaPla.InnerText = rowPozycjeDokumentow["FPLNazwa"].ToString().Trim();
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementFormaPla);
                            XmlElement xmlElementIdFormyPlat = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_FORMY_PLAT");

                            // A payment form number above 12 is written as "1"; numbers up to 12
                            // are written as they are. Example: FPLNr 15 gives "1" and FPLNr 7
                            // gives "7". Convert.ToByte throws for values that do not fit in a
                            // byte.
                            xmlElementIdFormyPlat.InnerText = Convert.ToByte(rowPozycjeDokumentow["FPLNr"]) > 12 ? "1" : rowPozycjeDokumentow["FPLNr"].ToString().Trim();
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementIdFormyPlat);
                            XmlElement xmlElementCzyPozKoszBane = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_POZ_KOSZTOWE_BAZOWE");
                            // The cost-position, triangular, internal and deferred-advance flags
                            // that follow are all fixed at "0".
                            xmlElementCzyPozKoszBane.InnerText = "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementCzyPozKoszBane);
                            XmlElement xmlElementTrójstronnyUE = docXmlWynikowyZenmenixFKEksport.CreateElement("TROJSTRONNY_UE");
                            xmlElementTrójstronnyUE.InnerText = "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementTrójstronnyUE);
                            XmlElement xmlElementWewnetrzny = docXmlWynikowyZenmenixFKEksport.CreateElement("WEWNETRZNY");
                            xmlElementWewnetrzny.InnerText = "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementWewnetrzny);
                            XmlElement xmlElementZaliczkaOdroczona = docXmlWynikowyZenmenixFKEksport.CreateElement("ZALICZKA_ODROCZONA");
                            xmlElementZaliczkaOdroczona.InnerText = "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementZaliczkaOdroczona);

                            XmlElement xmlElementFakturaDoParagonu = docXmlWynikowyZenmenixFKEksport.CreateElement("FAKTURA_DO_PARAGONU");
                            // "1" only when DOTID is 6 and CzyFiskalny converts to true. Every
                            // other combination gives "0", including a fiscal document of another
                            // kind.
                            xmlElementFakturaDoParagonu.InnerText = Convert.ToByte(rowPozycjeDokumentow["DOTID"]) == 6 && Convert.ToBoolean ( rowPozycjeDokumentow["CzyFiskalny"]) ? "1" : "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementFakturaDoParagonu);
                            
                            //------
                            XmlElement xmlElementRdportd = docXmlWynikowyZenmenixFKEksport.CreateElement("RODZAJ_TRANSAKCJI_HANDLOWEJ");
                            // For DORID 21, "RO " is put in front of the JPK codes unless the
                            // untrimmed text already contains "RO" (case-sensitive). Example:
                            // "GTU_01" becomes "RO GTU_01", while "RO GTU_01" stays as it is. For
                            // all other DORID values the codes are copied trimmed.
                            if (Convert.ToByte(rowPozycjeDokumentow["DORID"]) == 21 && !rowPozycjeDokumentow["KodyJPK"].ToString().Contains("RO"))
                            {
                                xmlElementRdportd.InnerText = "RO " + rowPozycjeDokumentow["KodyJPK"].ToString().Trim(); ;
                            }
                            else
                            {
                                xmlElementRdportd.InnerText = rowPozycjeDokumentow["KodyJPK"].ToString().Trim();
                            }
                            
                            // RODZAJ_TRANSAKCJI_HANDLOWEJ is appended after the branch, so exactly
                            // one such element is written per header.
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementRdportd);
                            XmlElement xmlElementPodlegaPp = docXmlWynikowyZenmenixFKEksport.CreateElement("PODLEGA_PP");
                            // PODLEGA_PP is "1" when CzyMPP converts to true, otherwise "0".
                            xmlElementPodlegaPp.InnerText = Convert.ToBoolean ( rowPozycjeDokumentow["CzyMPP"]) ? "1" : "0";
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementPodlegaPp);
                            //-------
                            XmlElement xmlElementDaty = docXmlWynikowyZenmenixFKEksport.CreateElement("DATY");
                            // All date elements of the header are grouped under DATY and copied
                            // from the *Int columns as trimmed text, with no reformatting.
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementDaty);
                            XmlElement xmlElementDataDokumentu = docXmlWynikowyZenmenixFKEksport.CreateElement("DATA_WYSTAWIENIA");
                            xmlElementDataDokumentu.InnerText = rowPozycjeDokumentow["DataDokumentuInt"].ToString().Trim();
                            xmlElementDaty.AppendChild(xmlElementDataDokumentu);
                            XmlElement xmlElementDataSprzedazy = docXmlWynikowyZenmenixFKEksport.CreateElement("DATA_SPRZEDAZY");

                            // When the correction-date semaphore is "1" and DORID is 203, the sale
                            // date is replaced by the document date. Otherwise DataSprzedazyInt is
                            // used. Example: semaphore "1", DORID 203 and document date column
                            // 20240105 would write 20240105 as DATA_SPRZEDAZY.
                            if (strDataKorekty == "1" && Convert.ToInt32(rowPozycjeDokumentow["DORID"]) == 203)
                            {
                                xmlElementDataSprzedazy.InnerText = rowPozycjeDokumentow["DataDokumentuInt"].ToString().Trim();
                            }
                            else
                            {
                                xmlElementDataSprzedazy.InnerText = rowPozycjeDokumentow["DataSprzedazyInt"].ToString().Trim();
                            }
                            // The chosen sale date is kept in strDataSprzedazy and reused as
                            // DATA_VAT for the VAT rates written after the position loop.
                            strDataSprzedazy = xmlElementDataSprzedazy.InnerText;

                            xmlElementDaty.AppendChild(xmlElementDataSprzedazy);
                            XmlElement xmlElementDataWplywu = docXmlWynikowyZenmenixFKEksport.CreateElement("DATA_WPLYWU");
                            // DATA_WPLYWU and TERMIN_PLATNOSCI are copied from their *Int columns
                            // unchanged.
                            xmlElementDataWplywu.InnerText = rowPozycjeDokumentow["DataWplywuInt"].ToString().Trim();
                            xmlElementDaty.AppendChild(xmlElementDataWplywu);
                            XmlElement xmlElementTerinPlat = docXmlWynikowyZenmenixFKEksport.CreateElement("TERMIN_PLATNOSCI");
                            xmlElementTerinPlat.InnerText = rowPozycjeDokumentow["TerminPlatnosciInt"].ToString().Trim();
                            xmlElementDaty.AppendChild(xmlElementTerinPlat);

                            // Table 1 is scanned again to find the header row with this
                            // identifier, because header amounts exist only there. If the id
                            // occurs in several header rows, one WARTOSCI_NAGLOWKA block is
                            // written for each of them.
                            foreach (System.Data.DataRow rowNaglówkiDokumentow1 in DaneFK.Tables[1].Rows)
                            {
                                if (Convert.ToInt64(rowNaglówkiDokumentow1["K_UnikalnyIdentyfikator"]) == UnikalnyIdentyfikator)
                                {

                                    //-----------
                                    XmlElement xmlElementWartNagłowka = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSCI_NAGLOWKA");
                                    xmlElementNaglowekDokumentu.AppendChild(xmlElementWartNagłowka);
                                    XmlElement xmlElementNettoSprzedazy = docXmlWynikowyZenmenixFKEksport.CreateElement("NETTO_SPRZEDAZY");
                                    // Amounts are turned into text with the current culture and
                                    // every comma is replaced by a dot. Example: "1234,50" under a
                                    // comma-decimal culture becomes "1234.50", and "1234.50" stays
                                    // unchanged.
                                    xmlElementNettoSprzedazy.InnerText = rowNaglówkiDokumentow1["K_KwotaNetto"].ToString().Replace(",", ".").Trim(); ;
                                    xmlElementWartNagłowka.AppendChild(xmlElementNettoSprzedazy);
                                    XmlElement xmlElementBruttoSprzedazy = docXmlWynikowyZenmenixFKEksport.CreateElement("BRUTTO_SPRZEDAZY");
                                    xmlElementBruttoSprzedazy.InnerText = rowNaglówkiDokumentow1["K_KwotaBrutto"].ToString().Replace(",", ".").Trim(); ;
                                    xmlElementWartNagłowka.AppendChild(xmlElementBruttoSprzedazy);
                                    XmlElement xmlElementNettoSprzedazyWal = docXmlWynikowyZenmenixFKEksport.CreateElement("NETTO_SPRZEDAZY_WALUTA");
                                    // The currency, purchase, advance-sum, settlement and
                                    // exchange-rate fields of the header are all fixed at "0.00".
                                    xmlElementNettoSprzedazyWal.InnerText = "0.00";
                                    xmlElementWartNagłowka.AppendChild(xmlElementNettoSprzedazyWal);
                                    XmlElement xmlElementBruttoSprzedazyWal = docXmlWynikowyZenmenixFKEksport.CreateElement("BRUTTO_SPRZEDAZY_WALUTA");
                                    xmlElementBruttoSprzedazyWal.InnerText = "0.00";
                                    xmlElementWartNagłowka.AppendChild(xmlElementBruttoSprzedazyWal);
                                    XmlElement xmlElementNettoZakup = docXmlWynikowyZenmenixFKEksport.CreateElement("NETTO_ZAKUPU");
                                    xmlElementNettoZakup.InnerText = "0.00";
                                    xmlElementWartNagłowka.AppendChild(xmlElementNettoZakup);
                                    XmlElement xmlElementBruttoZakup = docXmlWynikowyZenmenixFKEksport.CreateElement("BRUTTO_ZAKUPU");
                                    xmlElementBruttoZakup.InnerText = "0.00";
                                    xmlElementWartNagłowka.AppendChild(xmlElementBruttoZakup);
                                    XmlElement xmlElementSumaNetPozFZa = docXmlWynikowyZenmenixFKEksport.CreateElement("SUMA_NETTO_POZYCJI_FAKTURY_ZALICZKOWEJ");
                                    xmlElementSumaNetPozFZa.InnerText = "0.00";
                                    xmlElementWartNagłowka.AppendChild(xmlElementSumaNetPozFZa);
                                    XmlElement xmlElementSumaNetPozFZaWa = docXmlWynikowyZenmenixFKEksport.CreateElement("SUMA_NETTO_POZ_FZAL_WAL");
                                    xmlElementSumaNetPozFZaWa.InnerText = "0.00";
                                    xmlElementWartNagłowka.AppendChild(xmlElementSumaNetPozFZaWa);
                                    XmlElement xmlElementKwRozrach = docXmlWynikowyZenmenixFKEksport.CreateElement("KW_ROZRACH");
                                    xmlElementKwRozrach.InnerText = "0.00";
                                    xmlElementWartNagłowka.AppendChild(xmlElementKwRozrach);
                                    XmlElement xmlElementKwRozrachWal = docXmlWynikowyZenmenixFKEksport.CreateElement("KW_ROZRACH_W");
                                    xmlElementKwRozrachWal.InnerText = "0.00";
                                    xmlElementWartNagłowka.AppendChild(xmlElementKwRozrachWal);
                                    XmlElement xmlElementKursWal = docXmlWynikowyZenmenixFKEksport.CreateElement("KURS_WALUTY");
                                    xmlElementKursWal.InnerText = "0.00";
                                    xmlElementWartNagłowka.AppendChild(xmlElementKursWal);
                                    XmlElement xmlElementKursWalPz = docXmlWynikowyZenmenixFKEksport.CreateElement("KURS_WALUTY_PZ");
                                    xmlElementKursWalPz.InnerText = "0.00";
                                    xmlElementWartNagłowka.AppendChild(xmlElementKursWalPz);

                                }
                            }

                            //-------------
                            XmlElement xmlElementPoleDod = docXmlWynikowyZenmenixFKEksport.CreateElement("POLA_DODATKOWE");
                            // POLA_DODATKOWE for the header gets ten POLEn children, each with an
                            // empty NAZWA_POLA and an empty WARTOSC_POLA.
                            xmlElementNaglowekDokumentu.AppendChild(xmlElementPoleDod);


                            // i runs from 1 to 10, producing POLE1 through POLE10.
                            for (int i = 1; i < 11; i++)
                            {
                                String liczbaPola = "POLE" + i.ToString();
                                System.Xml.XmlElement liczbaxmlElement = docXmlWynikowyZenmenixFKEksport.CreateElement(liczbaPola);
                                xmlElementPoleDod.AppendChild(liczbaxmlElement);

                                XmlElement xmlElementNazwaPola = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_POLA");
                                liczbaxmlElement.AppendChild(xmlElementNazwaPola);

                                XmlElement xmlElementWartPola = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_POLA");
                                liczbaxmlElement.AppendChild(xmlElementWartPola);

                            }
                            // A new POZYCJE_DOKUMENTU is attached as the last child of this
                            // DOKUMENT. Every position of the document, including the current one,
                            // is appended to it until the next header replaces the variable.
                            xmlElementPozycjeDokumentu = docXmlWynikowyZenmenixFKEksport.CreateElement("POZYCJE_DOKUMENTU");
                            xmlElementDokument.AppendChild(xmlElementPozycjeDokumentu);
                        }


                        {

                            // This block runs for every matching row, including the one that just
                            // wrote the header. Each position row therefore becomes exactly one
                            // POZYCJA_DOKUMENTU.
                            XmlElement xmlElementPozDOk = docXmlWynikowyZenmenixFKEksport.CreateElement("POZYCJA_DOKUMENTU");
                            xmlElementPozycjeDokumentu.AppendChild(xmlElementPozDOk);
                            XmlElement xmlElementIdArtykul = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_ARTYKULU");
                            // Article, settlement, advance and correction identifiers of a
                            // position are constants; the row supplies only description, account,
                            // VAT symbol, cash desk, amounts and date.
                            xmlElementIdArtykul.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementIdArtykul);
                            XmlElement xmlElementRodzajPozycji = docXmlWynikowyZenmenixFKEksport.CreateElement("RODZAJ_POZYCJI");
                            // The kind is "P" when either the net or the gross amount is above
                            // zero, otherwise "R". Example: net -10 and gross -12.30 give "R", and
                            // so do net 0 and gross 0. A DBNull amount makes Convert.ToDecimal
                            // throw.
                            xmlElementRodzajPozycji.InnerText = ((Convert.ToDecimal(rowPozycjeDokumentow["KwotaNetto"]) > 0 || Convert.ToDecimal(rowPozycjeDokumentow["KwotaBrutto"]) > 0) ? "P" : "R");
                            xmlElementPozDOk.AppendChild(xmlElementRodzajPozycji);
                            XmlElement xmlElementKodVat = docXmlWynikowyZenmenixFKEksport.CreateElement("KOD_VAT");
                            // The VAT symbol is written without its percent sign. Example: "23%"
                            // becomes "23", and "zw" stays "zw".
                            xmlElementKodVat.InnerText = rowPozycjeDokumentow["VATSymbol"].ToString().Replace("%", "").Trim();
                            xmlElementPozDOk.AppendChild(xmlElementKodVat);
                            XmlElement xmlElementIdRozrachunku = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_ROZRACHUNKU");
                            xmlElementIdRozrachunku.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementIdRozrachunku);
                            XmlElement xmlElementStrona = docXmlWynikowyZenmenixFKEksport.CreateElement("STRONA");
                            // STRONA and STRONA_ROZRACHUNKU_POWIAZANEGO, like several later
                            // position elements, are written with no content.
                            xmlElementPozDOk.AppendChild(xmlElementStrona);
                            XmlElement xmlElementStronaRozrachunkuPow = docXmlWynikowyZenmenixFKEksport.CreateElement("STRONA_ROZRACHUNKU_POWIAZANEGO");
                            xmlElementPozDOk.AppendChild(xmlElementStronaRozrachunkuPow);
                            XmlElement xmlElementPozycjaZaliczka = docXmlWynikowyZenmenixFKEksport.CreateElement("POZYCJA_ZALICZKA");
                            xmlElementPozycjaZaliczka.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementPozycjaZaliczka);
                            XmlElement xmlElementRodzajKoekty = docXmlWynikowyZenmenixFKEksport.CreateElement("RODZAJ_KOREKTY");
                            xmlElementRodzajKoekty.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementRodzajKoekty);
                            XmlElement xmlElementOpisPozycji = docXmlWynikowyZenmenixFKEksport.CreateElement("OPIS_POZYCJI");
                            xmlElementOpisPozycji.InnerText = rowPozycjeDokumentow["OpisDokumentu"].ToString().Trim();
                            xmlElementPozDOk.AppendChild(xmlElementOpisPozycji);
                            XmlElement xmlElementKodOperacji = docXmlWynikowyZenmenixFKEksport.CreateElement("KOD_OPERACJI");
                            // KOD_OPERACJI carries the Konto column, trimmed.
                            xmlElementKodOperacji.InnerText = rowPozycjeDokumentow["Konto"].ToString().Trim();
                            xmlElementPozDOk.AppendChild(xmlElementKodOperacji);
                            XmlElement xmlElementNazwaOperacjiFin = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_OPERACJI_FIN");
                            xmlElementPozDOk.AppendChild(xmlElementNazwaOperacjiFin);
                            XmlElement xmlElementTypPlatnika = docXmlWynikowyZenmenixFKEksport.CreateElement("TYP_PLATNIKA");
                            xmlElementPozDOk.AppendChild(xmlElementTypPlatnika);
                            XmlElement xmlElementIdPlatnika = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_PLATNIKA");
                            xmlElementIdPlatnika.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementIdPlatnika);
                            XmlElement xmlElementTypDokumentuFin = docXmlWynikowyZenmenixFKEksport.CreateElement("TYP_DOK_FIN");
                            xmlElementPozDOk.AppendChild(xmlElementTypDokumentuFin);
                            XmlElement xmlElementSymWal = docXmlWynikowyZenmenixFKEksport.CreateElement("SYM_WAL");
                            xmlElementPozDOk.AppendChild(xmlElementSymWal);
                            XmlElement xmlElementPozWalBazowe = docXmlWynikowyZenmenixFKEksport.CreateElement("POZ_WAL_BAZOWE");
                            xmlElementPozWalBazowe.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementPozWalBazowe);
                            XmlElement xmlElementIdDokFin = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_DOK_FIN");
                            xmlElementIdDokFin.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementIdDokFin);
                            XmlElement xmlElementDataDokFin = docXmlWynikowyZenmenixFKEksport.CreateElement("DATA_DOK_FIN");
                            xmlElementDataDokFin.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementDataDokFin);
                            XmlElement xmlElementTypPozycjaFin = docXmlWynikowyZenmenixFKEksport.CreateElement("TYP_POZ_FIN");
                            xmlElementTypPozycjaFin.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementTypPozycjaFin);
                            XmlElement xmlElementIdKasy = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_KASY");
                            // Cash desk id and symbol repeat the SSP columns on every position,
                            // regardless of DOTID.
                            xmlElementIdKasy.InnerText = rowPozycjeDokumentow["SSPNr"].ToString().Trim();
                            xmlElementPozDOk.AppendChild(xmlElementIdKasy);
                            XmlElement xmlElementSymbolKasy = docXmlWynikowyZenmenixFKEksport.CreateElement("SYMBOL_KASY");
                            xmlElementSymbolKasy.InnerText = rowPozycjeDokumentow["SSPNazwa"].ToString().Trim();
                            xmlElementPozDOk.AppendChild(xmlElementSymbolKasy);
                            XmlElement xmlElementIdRachunku = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_RACHUNKU");
                            xmlElementIdRachunku.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementIdRachunku);
                            XmlElement xmlElementNumerRachunku = docXmlWynikowyZenmenixFKEksport.CreateElement("NUMER_RACHUNKU");
                            xmlElementNumerRachunku.InnerText = "";
                            xmlElementPozDOk.AppendChild(xmlElementNumerRachunku);
                            XmlElement xmlElementNrDokFiskalnego = docXmlWynikowyZenmenixFKEksport.CreateElement("NR_DOKF");
                            xmlElementPozDOk.AppendChild(xmlElementNrDokFiskalnego);
                            XmlElement xmlElementIdUrzedu = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_URZEDU");
                            xmlElementIdUrzedu.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementIdUrzedu);

                            XmlElement xmlElementWartPoz = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSCI_POZYCJI");
                            // Of the WARTOSCI_POZYCJI children, only WARTOSC_NETTO and
                            // WARTOSC_BRUTTO carry data from the row. The rest are fixed "0.00"
                            // values apart from KURS_VAT.
                            xmlElementPozDOk.AppendChild(xmlElementWartPoz);
                            XmlElement xmlElementWartZakNetto = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_ZAKUPU_NETTO");
                            xmlElementWartZakNetto.InnerText = "0.00";
                            xmlElementWartPoz.AppendChild(xmlElementWartZakNetto);
                            XmlElement xmlElementWartBrutto = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_ZAKUPU_BRUTTO");
                            xmlElementWartBrutto.InnerText = "0.00";
                            xmlElementWartPoz.AppendChild(xmlElementWartBrutto);
                            XmlElement xmlElementWartNettto = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_NETTO");


                            // Uses the same comma-to-dot change as the header amounts, so for
                            // example "99,90" becomes "99.90".
                            xmlElementWartNettto.InnerText = rowPozycjeDokumentow["KwotaNetto"].ToString().Replace(",", ".").Trim(); ;
                            xmlElementWartPoz.AppendChild(xmlElementWartNettto);
                            XmlElement xmlElementWartBrutt = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_BRUTTO");
                            xmlElementWartBrutt.InnerText = rowPozycjeDokumentow["KwotaBrutto"].ToString().Replace(",", ".").Trim(); ;

                            xmlElementWartPoz.AppendChild(xmlElementWartBrutt);
                            XmlElement xmlElementWartNetWaluta = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_NETTO_WALUTA");
                            xmlElementWartNetWaluta.InnerText = "0.00";
                            xmlElementWartPoz.AppendChild(xmlElementWartNetWaluta);
                            XmlElement xmlElementWartBruttWaluta = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_BRUTTO_WALUTA");
                            xmlElementWartBruttWaluta.InnerText = "0.00";
                            xmlElementWartPoz.AppendChild(xmlElementWartBruttWaluta);
                            XmlElement xmlElementWartZakuNettoWaluta = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_ZAKUPU_NETTO_WALUTA");
                            xmlElementWartZakuNettoWaluta.InnerText = "0.00";
                            xmlElementWartPoz.AppendChild(xmlElementWartZakuNettoWaluta);
                            XmlElement xmlElementWartZakuBruttoWaluta = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_ZAKUPU_BRUTTO_WALUTA");
                            xmlElementWartZakuBruttoWaluta.InnerText = "0.00";
                            xmlElementWartPoz.AppendChild(xmlElementWartZakuBruttoWaluta);
                            XmlElement xmlElementWartNettoBezKosztow = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_NETTO_BEZ_KOSZTOW");
                            xmlElementWartNettoBezKosztow.InnerText = "0.00";
                            xmlElementWartPoz.AppendChild(xmlElementWartNettoBezKosztow);
                            XmlElement xmlElementWartBruttoBezKosztow = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_BRUTTO_BEZ_KOSZTOW");
                            xmlElementWartBruttoBezKosztow.InnerText = "0.00";
                            xmlElementWartPoz.AppendChild(xmlElementWartBruttoBezKosztow);
                            XmlElement xmlElementWartZakupMarza = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_ZAKUPU_MARZA");
                            xmlElementWartZakupMarza.InnerText = "0.00";
                            xmlElementWartPoz.AppendChild(xmlElementWartZakupMarza);
                            XmlElement xmlElementKursVat = docXmlWynikowyZenmenixFKEksport.CreateElement("KURS_VAT");
                            // The VAT rate is fixed at one with eight decimals, matching the
                            // KURS_VAT written in the VAT rates.
                            xmlElementKursVat.InnerText = "1.00000000";
                            xmlElementWartPoz.AppendChild(xmlElementKursVat);
                            // AKCYZA and KWOTA_AKCYZY are appended to the position itself, not to
                            // WARTOSCI_POZYCJI.
                            XmlElement xmlElementAkcyza = docXmlWynikowyZenmenixFKEksport.CreateElement("AKCYZA");
                            xmlElementAkcyza.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementAkcyza);
                            XmlElement xmlElementKwotaAkcyzy = docXmlWynikowyZenmenixFKEksport.CreateElement("KWOTA_AKCYZY");
                            xmlElementKwotaAkcyzy.InnerText = "0.00";
                            xmlElementPozDOk.AppendChild(xmlElementKwotaAkcyzy);
                            XmlElement xmlElementCN = docXmlWynikowyZenmenixFKEksport.CreateElement("KOD_CN");
                            xmlElementPozDOk.AppendChild(xmlElementCN);
                            XmlElement xmlElementNRDokAkcyzy = docXmlWynikowyZenmenixFKEksport.CreateElement("NR_DOK_AKCYZY");
                            xmlElementPozDOk.AppendChild(xmlElementNRDokAkcyzy);
                            XmlElement xmlElementDataVat = docXmlWynikowyZenmenixFKEksport.CreateElement("DATA_VAT");
                            // DATA_VAT of a position is always DataSprzedazyInt. The DORID 203
                            // substitution applies only to the header's DATA_SPRZEDAZY and to the
                            // VAT rates.
                            xmlElementDataVat.InnerText = rowPozycjeDokumentow["DataSprzedazyInt"].ToString().Trim();
                            xmlElementPozDOk.AppendChild(xmlElementDataVat);

                            XmlElement xmlElementDataKursu = docXmlWynikowyZenmenixFKEksport.CreateElement("DATA_KURSU_VAT");
                            xmlElementPozDOk.AppendChild(xmlElementDataKursu);

                            XmlElement xmlElementVatOdwr = docXmlWynikowyZenmenixFKEksport.CreateElement("ODWROTNY");
                            xmlElementVatOdwr.InnerText = "0";
                            xmlElementPozDOk.AppendChild(xmlElementVatOdwr);

                            XmlElement xmlElementPoleDod1 = docXmlWynikowyZenmenixFKEksport.CreateElement("POLA_DODATKOWE");
                            // The position's POLA_DODATKOWE gets ten empty POLEn elements. Unlike
                            // the header and contractor fields, these have no NAZWA_POLA or
                            // WARTOSC_POLA children.
                            xmlElementPozDOk.AppendChild(xmlElementPoleDod1);


                            for (int j = 1; j < 11; j++)
                            {
                                String strToConvert = "POLE" + j.ToString();
                                System.Xml.XmlElement xmlElementNewnrPola = docXmlWynikowyZenmenixFKEksport.CreateElement(strToConvert);
                                xmlElementPoleDod1.AppendChild(xmlElementNewnrPola);

                            }


                            // Storing the id after each position means later rows with the same id
                            // skip the header block and only add positions.
                            liNrRekorduBuforPozycji = UnikalnyIdentyfikator;

                        }

                    }

                }
                // Written after all position rows have been scanned, so in each DOKUMENT these
                // sections follow the header and position list. POZYCJE_KOSZTOWE and ROZLICZENIA
                // always stay empty.
                XmlElement xmlElementPozKosztowe = docXmlWynikowyZenmenixFKEksport.CreateElement("POZYCJE_KOSZTOWE");
                xmlElementDokument.AppendChild(xmlElementPozKosztowe);
                XmlElement xmlElementRozliczenia = docXmlWynikowyZenmenixFKEksport.CreateElement("ROZLICZENIA");
                xmlElementDokument.AppendChild(xmlElementRozliczenia);
                XmlElement xmlElementVat = docXmlWynikowyZenmenixFKEksport.CreateElement("VAT");
                xmlElementDokument.AppendChild(xmlElementVat);


                // Every VAT row whose V_UnikalnyIdentyfikator equals the current header id becomes
                // one STAWKA under VAT. Table 2 must exist, and each VAT row is scanned once per
                // header.
                foreach (System.Data.DataRow RowPozycjeVat in DaneFK.Tables[2].Rows)
                {
                    if (Convert.ToInt64(RowPozycjeVat["V_UnikalnyIdentyfikator"]) == liNrRekordu)
                    {
                        XmlElement xmlElementStawka = docXmlWynikowyZenmenixFKEksport.CreateElement("STAWKA");
                        xmlElementVat.AppendChild(xmlElementStawka);

                        XmlElement xmlElementKodVat = docXmlWynikowyZenmenixFKEksport.CreateElement("KOD_VAT");
                        // The VAT code loses its percent sign, matching KOD_VAT on positions.
                        xmlElementKodVat.InnerText = RowPozycjeVat["V_VATSymbol"].ToString().Replace("%", "").Trim();
                        xmlElementStawka.AppendChild(xmlElementKodVat);
                        XmlElement xmlElementNetto = docXmlWynikowyZenmenixFKEksport.CreateElement("NETTO");
                        // VAT net and tax amounts get the comma-to-dot change. Currency and
                        // purchase values are fixed zeros, and MARZA is "0".
                        xmlElementNetto.InnerText = RowPozycjeVat["V_KwotaNetto"].ToString().Replace(",", ".").Trim();
                        xmlElementStawka.AppendChild(xmlElementNetto);
                        XmlElement xmlElementVatwartosc = docXmlWynikowyZenmenixFKEksport.CreateElement("VAT");
                        xmlElementVatwartosc.InnerText = RowPozycjeVat["V_KwotaVat"].ToString().Replace(",", ".").Trim();
                        xmlElementStawka.AppendChild(xmlElementVatwartosc);
                        XmlElement xmlElementNettoWaluta = docXmlWynikowyZenmenixFKEksport.CreateElement("NETTO_WALUTA");
                        xmlElementNettoWaluta.InnerText = "0.00";
                        xmlElementStawka.AppendChild(xmlElementNettoWaluta);
                        XmlElement xmlElementVatWaluta = docXmlWynikowyZenmenixFKEksport.CreateElement("VAT_WALUTA");
                        xmlElementVatWaluta.InnerText = "0.00";
                        xmlElementStawka.AppendChild(xmlElementVatWaluta);
                        XmlElement xmlElementKwNabycia = docXmlWynikowyZenmenixFKEksport.CreateElement("KW_NABYCIA");
                        xmlElementKwNabycia.InnerText = "0.00";
                        xmlElementStawka.AppendChild(xmlElementKwNabycia);
                        XmlElement xmlElementMarza = docXmlWynikowyZenmenixFKEksport.CreateElement("MARZA");
                        xmlElementMarza.InnerText = "0";
                        xmlElementStawka.AppendChild(xmlElementMarza);
                        XmlElement xmlElementDataVat = docXmlWynikowyZenmenixFKEksport.CreateElement("DATA_VAT");
                        // strDataSprzedazy holds the sale date chosen when this document's header
                        // was written. If no position matched this header, it still holds the
                        // previous document's date, or is empty for the first document.
                        xmlElementDataVat.InnerText = strDataSprzedazy;
                        xmlElementStawka.AppendChild(xmlElementDataVat);
                        XmlElement xmlElementDataKurs = docXmlWynikowyZenmenixFKEksport.CreateElement("DATA_KURSU");

                        // DATA_KURSU is added with no content.
                        xmlElementStawka.AppendChild(xmlElementDataKurs);
                        XmlElement xmlElementKursVat = docXmlWynikowyZenmenixFKEksport.CreateElement("KURS_VAT");
                        xmlElementKursVat.InnerText = "1.00000000";
                        xmlElementStawka.AppendChild(xmlElementKursVat);
                        XmlElement xmlElementVatOdwr = docXmlWynikowyZenmenixFKEksport.CreateElement("ODWROTNY");
                        xmlElementVatOdwr.InnerText = "0";
                        xmlElementStawka.AppendChild(xmlElementVatOdwr);


                    }
                }

            }

            //-------
            //------Pozycje stałę

            HashSet<Int32> hashKarteka = new HashSet<Int32>();

            // The contractor list is built from position rows in table 0, not from headers. Only
            // contractors referenced by at least one position row appear, and each is written
            // once.
            XmlElement xmlElementKontray = docXmlWynikowyZenmenixFKEksport.CreateElement("KARTOTEKA_KONTRAHENTOW");
            rootNodeZenmenixEkspor.AppendChild(xmlElementKontray);
            // Declared outside the loop because its value, after any substitution checks, is added
            // to the set at the end of each iteration.
            Int32 liNrKonta = 0;
            foreach (System.Data.DataRow rowKartotekaKontrahentow in DaneFK.Tables[0].Rows)
            {
                // The KONID is read through Int2Int, and a result of 0 is skipped. The same 0
                // gives an empty TYP_PLATNIKA in the document header.
                liNrKonta = Narzedzia.WalkaZNullami.Int2Int(rowKartotekaKontrahentow["KONID"]);
                if (liNrKonta == 0)
                {
                    continue;
                }

                // The first row seen for a KONID decides the card's content. Later rows with the
                // same KONID are skipped, even if their contractor columns differ.
                if (hashKarteka.Contains(liNrKonta) == true)
                {
                    continue;
                }
                // KONTRAHENT is attached before the branches, so each KONID that gets this far
                // produces exactly one card, whichever branch fills it.
                XmlElement xmlElementKontrahent = docXmlWynikowyZenmenixFKEksport.CreateElement("KONTRAHENT");
                xmlElementKontray.AppendChild(xmlElementKontrahent);

                // When the filter semaphore is 1 and KONID is 50, the card is filled entirely from
                // constants in the code rather than from the row. The id and code stay "50", so
                // header references to KONID 50 still match.
                if (iObslugiwacFiltr == 1 && liNrKonta == 50)
                {
                    XmlElement xmlElementIdKon = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_KONTRAHENTA");
                    xmlElementIdKon.InnerText = "50";
                    xmlElementKontrahent.AppendChild(xmlElementIdKon);
                    XmlElement xmlElementNrKon = docXmlWynikowyZenmenixFKEksport.CreateElement("KOD_KONTRAHENTA");
                    xmlElementNrKon.InnerText = "50";
                    xmlElementKontrahent.AppendChild(xmlElementNrKon);
                    XmlElement xmlElementNazwa = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA");
                    xmlElementNazwa.InnerText = "Elavon";
                    xmlElementKontrahent.AppendChild(xmlElementNazwa);
                    XmlElement xmlElementNazwaPell = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_PELNA");
                    xmlElementNazwaPell.InnerText = "Elavon";
                    xmlElementKontrahent.AppendChild(xmlElementNazwaPell);
                    XmlElement xmlElementNip = docXmlWynikowyZenmenixFKEksport.CreateElement("NIP");
                    xmlElementNip.InnerText = "2090000825";
                    xmlElementKontrahent.AppendChild(xmlElementNip);
                    XmlElement xmlElementPesel = docXmlWynikowyZenmenixFKEksport.CreateElement("PESEL");
                    xmlElementKontrahent.AppendChild(xmlElementPesel);
                    XmlElement xmlElementRodzajEw = docXmlWynikowyZenmenixFKEksport.CreateElement("RODZAJ_EWIDENCJI");
                    xmlElementRodzajEw.InnerText = "0";
                    xmlElementKontrahent.AppendChild(xmlElementRodzajEw);
                    XmlElement xmlElementVat = docXmlWynikowyZenmenixFKEksport.CreateElement("VAT_CZYNNY");
                    xmlElementVat.InnerText = "0";
                    xmlElementKontrahent.AppendChild(xmlElementVat);
                    XmlElement xmlElementKod = docXmlWynikowyZenmenixFKEksport.CreateElement("KOD_POCZTOWY");
                    xmlElementKod.InnerText = "61-696";
                    xmlElementKontrahent.AppendChild(xmlElementKod);
                    XmlElement xmlElementMiasto = docXmlWynikowyZenmenixFKEksport.CreateElement("MIEJSCOWOSC");
                    xmlElementMiasto.InnerText = "Poznań";
                    xmlElementKontrahent.AppendChild(xmlElementMiasto);
                    XmlElement xmlElementUlica = docXmlWynikowyZenmenixFKEksport.CreateElement("ULICA_LOKAL");
                    xmlElementUlica.InnerText = "Al.Solidarności 46";
                    xmlElementKontrahent.AppendChild(xmlElementUlica);
                    XmlElement xmlElementAdres = docXmlWynikowyZenmenixFKEksport.CreateElement("ADRES");
                    xmlElementAdres.InnerText = "";
                    xmlElementKontrahent.AppendChild(xmlElementAdres);
                    XmlElement xmlElementKraj = docXmlWynikowyZenmenixFKEksport.CreateElement("SYMBOL_KRAJU_KONTRAHENTA");
                    xmlElementKraj.InnerText = "PL";
                    xmlElementKontrahent.AppendChild(xmlElementKraj);
                    XmlElement xmlElementNazwaKlient = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_KLASYFIKACJI");
                    xmlElementKontrahent.AppendChild(xmlElementNazwaKlient);
                    XmlElement xmlElementNazwaGrupy = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_GRUPY");
                    xmlElementKontrahent.AppendChild(xmlElementNazwaGrupy);
                    XmlElement xmlElementOdbiorca = docXmlWynikowyZenmenixFKEksport.CreateElement("ODBIORCA");
                    xmlElementOdbiorca.InnerText = "1";
                    xmlElementKontrahent.AppendChild(xmlElementOdbiorca);
                    XmlElement xmlElementDostawca = docXmlWynikowyZenmenixFKEksport.CreateElement("DOSTAWCA");
                    xmlElementDostawca.InnerText = "1";
                    xmlElementKontrahent.AppendChild(xmlElementDostawca);
                    XmlElement xmlElementIdKla = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_KLASYFIKACJI");
                    xmlElementKontrahent.AppendChild(xmlElementIdKla);
                    XmlElement xmlElementIdGrupy = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_GRUPY");
                    xmlElementKontrahent.AppendChild(xmlElementIdGrupy);
                    XmlElement xmlElementKontraUE = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_KONTRAHENT_UE");
                    xmlElementKontraUE.InnerText = "0";
                    xmlElementKontrahent.AppendChild(xmlElementKontraUE);


                }
                else
                {

                    //Zmiana NIP robiona jest w celu zaimportowania dokumentow do KSH do innej firmy, poniewaz w tej firmie
                    //nie ma skonfigurowanej płatności i nic nie zostanie zaimportowane
                    if (liNrKonta == 1 && Narzedzia.Parametry.FirmaNIP == "111-11-11-111")
                    {
                        // The card uses the same constant id that the document headers use under
                        // this condition. Its names, tax number and address come from the firm
                        // parameters. The ADRES here is not shortened to 50 characters, unlike the
                        // general branch below.
                        XmlElement xmlElementIdKon = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_KONTRAHENTA");
                        xmlElementIdKon.InnerText = "10552";
                        xmlElementKontrahent.AppendChild(xmlElementIdKon);
                        XmlElement xmlElementNrKon = docXmlWynikowyZenmenixFKEksport.CreateElement("KOD_KONTRAHENTA");
                        xmlElementNrKon.InnerText = "10552";
                        xmlElementKontrahent.AppendChild(xmlElementNrKon);
                        XmlElement xmlElementNazwa = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA");
                        xmlElementNazwa.InnerText = "FIRMA-X";
                        xmlElementKontrahent.AppendChild(xmlElementNazwa);
                        XmlElement xmlElementNazwaPell = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_PELNA");
                        xmlElementNazwaPell.InnerText = (Narzedzia.Parametry.FirmaNazwa1 + " " + Narzedzia.Parametry.FirmaNazwa2).Trim();
                        xmlElementKontrahent.AppendChild(xmlElementNazwaPell);
                        XmlElement xmlElementNip = docXmlWynikowyZenmenixFKEksport.CreateElement("NIP");
                        xmlElementNip.InnerText = Narzedzia.Parametry.FirmaNIP.Trim();
                        xmlElementKontrahent.AppendChild(xmlElementNip);
                        XmlElement xmlElementPesel = docXmlWynikowyZenmenixFKEksport.CreateElement("PESEL");
                        xmlElementKontrahent.AppendChild(xmlElementPesel);
                        XmlElement xmlElementRodzajEw = docXmlWynikowyZenmenixFKEksport.CreateElement("RODZAJ_EWIDENCJI");
                        xmlElementRodzajEw.InnerText = "0";
                        xmlElementKontrahent.AppendChild(xmlElementRodzajEw);
                        XmlElement xmlElementVat = docXmlWynikowyZenmenixFKEksport.CreateElement("VAT_CZYNNY");
                        xmlElementVat.InnerText = "0";
                        xmlElementKontrahent.AppendChild(xmlElementVat);
                        XmlElement xmlElementKod = docXmlWynikowyZenmenixFKEksport.CreateElement("KOD_POCZTOWY");
                        xmlElementKod.InnerText = Narzedzia.Parametry.FirmaKodPocztowy.Trim();
                        xmlElementKontrahent.AppendChild(xmlElementKod);
                        XmlElement xmlElementMiasto = docXmlWynikowyZenmenixFKEksport.CreateElement("MIEJSCOWOSC");
                        xmlElementMiasto.InnerText = Narzedzia.Parametry.FirmaMiejscowosc.Trim();
                        xmlElementKontrahent.AppendChild(xmlElementMiasto);
                        XmlElement xmlElementUlica = docXmlWynikowyZenmenixFKEksport.CreateElement("ULICA_LOKAL");
                        xmlElementUlica.InnerText = Narzedzia.Parametry.FirmaAdres.Trim();
                        xmlElementKontrahent.AppendChild(xmlElementUlica);

                        XmlElement xmlElementAdres = docXmlWynikowyZenmenixFKEksport.CreateElement("ADRES");
                        // The address parts are joined with single spaces and the whole string is
                        // trimmed, so empty leading or trailing parts leave no outer spaces.
                        xmlElementAdres.InnerText = (Narzedzia.Parametry.FirmaKodPocztowy.Trim() + " " + Narzedzia.Parametry.FirmaMiejscowosc.Trim() + " " + Narzedzia.Parametry.FirmaAdres.Trim()).Trim();
                        xmlElementKontrahent.AppendChild(xmlElementAdres);
                        XmlElement xmlElementKraj = docXmlWynikowyZenmenixFKEksport.CreateElement("SYMBOL_KRAJU_KONTRAHENTA");
                        xmlElementKraj.InnerText = "PL";
                        xmlElementKontrahent.AppendChild(xmlElementKraj);
                        XmlElement xmlElementNazwaKlient = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_KLASYFIKACJI");
                        xmlElementKontrahent.AppendChild(xmlElementNazwaKlient);
                        XmlElement xmlElementNazwaGrupy = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_GRUPY");
                        xmlElementKontrahent.AppendChild(xmlElementNazwaGrupy);
                        XmlElement xmlElementOdbiorca = docXmlWynikowyZenmenixFKEksport.CreateElement("ODBIORCA");
                        xmlElementOdbiorca.InnerText = "1";
                        xmlElementKontrahent.AppendChild(xmlElementOdbiorca);
                        XmlElement xmlElementDostawca = docXmlWynikowyZenmenixFKEksport.CreateElement("DOSTAWCA");
                        xmlElementDostawca.InnerText = "1";
                        xmlElementKontrahent.AppendChild(xmlElementDostawca);
                        XmlElement xmlElementIdKla = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_KLASYFIKACJI");
                        xmlElementKontrahent.AppendChild(xmlElementIdKla);
                        XmlElement xmlElementIdGrupy = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_GRUPY");
                        xmlElementKontrahent.AppendChild(xmlElementIdGrupy);
                        XmlElement xmlElementKontraUE = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_KONTRAHENT_UE");
                        xmlElementKontraUE.InnerText = "0";
                        xmlElementKontrahent.AppendChild(xmlElementKontraUE);

                    }


                    else
                    {
                        XmlElement xmlElementIdKon = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_KONTRAHENTA");
                        // ID_KONTRAHENTA is always the KONID, so it matches the ids written in the
                        // document headers.
                        xmlElementIdKon.InnerText = rowKartotekaKontrahentow["KONID"].ToString().Trim();
                        xmlElementKontrahent.AppendChild(xmlElementIdKon);
                        XmlElement xmlElementNrKon = docXmlWynikowyZenmenixFKEksport.CreateElement("KOD_KONTRAHENTA");
                        // KOD_KONTRAHENTA is the trimmed KONKonto when that is non-empty,
                        // otherwise the KONID. Example: an empty account with KONID 345 gives
                        // "345".
                        xmlElementNrKon.InnerText = rowKartotekaKontrahentow["KONKonto"].ToString().Trim().Length > 0 ? rowKartotekaKontrahentow["KONKonto"].ToString().Trim() : rowKartotekaKontrahentow["KONID"].ToString().Trim();

                        xmlElementKontrahent.AppendChild(xmlElementNrKon);
                        XmlElement xmlElementNazwa = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA");
                        // With the name semaphore set, NAZWA is the full name cut to its first 50
                        // characters. Example: a 62-character name keeps characters 0 to 49.
                        // Otherwise NAZWA is the short name KONSkrot, not shortened.
                        if (bFakirNazwaZamiastSkrotu == true)
                        {
                            xmlElementNazwa.InnerText = rowKartotekaKontrahentow["KONNazwa"].ToString().Trim().Length > 50 ? rowKartotekaKontrahentow["KONNazwa"].ToString().Trim().Substring(0, 50) : rowKartotekaKontrahentow["KONNazwa"].ToString().Trim();
                            xmlElementKontrahent.AppendChild(xmlElementNazwa);
                        }
                        else
                        {
                            xmlElementNazwa.InnerText = rowKartotekaKontrahentow["KONSkrot"].ToString().Trim();
                            xmlElementKontrahent.AppendChild(xmlElementNazwa);
                        }

                        XmlElement xmlElementNazwaPell = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_PELNA");
                        // NAZWA_PELNA is always the full trimmed name, with no length limit.
                        xmlElementNazwaPell.InnerText = rowKartotekaKontrahentow["KONNazwa"].ToString().Trim();
                        xmlElementKontrahent.AppendChild(xmlElementNazwaPell);
                        XmlElement xmlElementNip = docXmlWynikowyZenmenixFKEksport.CreateElement("NIP");
                        xmlElementNip.InnerText = rowKartotekaKontrahentow["KONNIP"].ToString().Trim();
                        xmlElementKontrahent.AppendChild(xmlElementNip);
                        XmlElement xmlElementPesel = docXmlWynikowyZenmenixFKEksport.CreateElement("PESEL");
                        xmlElementKontrahent.AppendChild(xmlElementPesel);
                        XmlElement xmlElementRodzajEw = docXmlWynikowyZenmenixFKEksport.CreateElement("RODZAJ_EWIDENCJI");
                        // RODZAJ_EWIDENCJI is "1" when KONCzyPlatnikVAT converts to true.
                        // VAT_CZYNNY below stays "0" either way.
                        xmlElementRodzajEw.InnerText = (Convert.ToBoolean(rowKartotekaKontrahentow["KONCzyPlatnikVAT"])) ? "1" : "0";
                        xmlElementKontrahent.AppendChild(xmlElementRodzajEw);
                        XmlElement xmlElementVat = docXmlWynikowyZenmenixFKEksport.CreateElement("VAT_CZYNNY");
                        xmlElementVat.InnerText = "0";
                        xmlElementKontrahent.AppendChild(xmlElementVat);
                        XmlElement xmlElementKod = docXmlWynikowyZenmenixFKEksport.CreateElement("KOD_POCZTOWY");
                        xmlElementKod.InnerText = rowKartotekaKontrahentow["KONKodPocztowy"].ToString().Trim();
                        xmlElementKontrahent.AppendChild(xmlElementKod);
                        XmlElement xmlElementMiasto = docXmlWynikowyZenmenixFKEksport.CreateElement("MIEJSCOWOSC");
                        xmlElementMiasto.InnerText = rowKartotekaKontrahentow["KONMiasto"].ToString().Trim();
                        xmlElementKontrahent.AppendChild(xmlElementMiasto);
                        XmlElement xmlElementUlica = docXmlWynikowyZenmenixFKEksport.CreateElement("ULICA_LOKAL");
                        xmlElementUlica.InnerText = rowKartotekaKontrahentow["KONUlica"].ToString().Trim();
                        xmlElementKontrahent.AppendChild(xmlElementUlica);
                        // Postal code, city and street are joined with single spaces and only the
                        // outer ends are trimmed. Example: code "", city "A" and street "B" give
                        // "A B", while code "K", city "" and street "S" give "K  S" with two
                        // spaces inside.
                        String strAdres = (rowKartotekaKontrahentow["KONKodPocztowy"].ToString().Trim() + " " + rowKartotekaKontrahentow["KONMiasto"].ToString().Trim() + " " + rowKartotekaKontrahentow["KONUlica"].ToString().Trim()).Trim();
                        //FAKIR umożliwia wypełnienie adresu maksymalnie 50-ma znakami, próba wypełnienia dłuższym adresem 
                        //powoduje odrzucenie danych
                        if (strAdres.Length > 50)
                        {
                            // The address is shortened to its first 50 characters. The separate
                            // postal code, city and street elements above are not shortened.
                            strAdres = strAdres.Substring(0, 50);
                        }
                        XmlElement xmlElementAdres = docXmlWynikowyZenmenixFKEksport.CreateElement("ADRES");
                        xmlElementAdres.InnerText = strAdres;
                        xmlElementKontrahent.AppendChild(xmlElementAdres);
                        XmlElement xmlElementKraj = docXmlWynikowyZenmenixFKEksport.CreateElement("SYMBOL_KRAJU_KONTRAHENTA");
                        // The country symbol is always PL, and CZY_KONTRAHENT_UE is always "0".
                        xmlElementKraj.InnerText = "PL";
                        xmlElementKontrahent.AppendChild(xmlElementKraj);
                        XmlElement xmlElementNazwaKlient = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_KLASYFIKACJI");
                        xmlElementKontrahent.AppendChild(xmlElementNazwaKlient);
                        XmlElement xmlElementNazwaGrupy = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_GRUPY");
                        xmlElementKontrahent.AppendChild(xmlElementNazwaGrupy);
                        XmlElement xmlElementOdbiorca = docXmlWynikowyZenmenixFKEksport.CreateElement("ODBIORCA");
                        // ODBIORCA and DOSTAWCA are both "1" on every card. The classification and
                        // group elements are written empty.
                        xmlElementOdbiorca.InnerText = "1";
                        xmlElementKontrahent.AppendChild(xmlElementOdbiorca);
                        XmlElement xmlElementDostawca = docXmlWynikowyZenmenixFKEksport.CreateElement("DOSTAWCA");
                        xmlElementDostawca.InnerText = "1";
                        xmlElementKontrahent.AppendChild(xmlElementDostawca);
                        XmlElement xmlElementIdKla = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_KLASYFIKACJI");
                        xmlElementKontrahent.AppendChild(xmlElementIdKla);
                        XmlElement xmlElementIdGrupy = docXmlWynikowyZenmenixFKEksport.CreateElement("ID_GRUPY");
                        xmlElementKontrahent.AppendChild(xmlElementIdGrupy);
                        XmlElement xmlElementKontraUE = docXmlWynikowyZenmenixFKEksport.CreateElement("CZY_KONTRAHENT_UE");
                        xmlElementKontraUE.InnerText = "0";
                        xmlElementKontrahent.AppendChild(xmlElementKontraUE);

                    }
                }

                XmlElement xmlPoleDod = docXmlWynikowyZenmenixFKEksport.CreateElement("POLA_DODATKOWE");
                // Each contractor card gets ten POLEn elements whose NAZWA_POLA is "pole1" to
                // "pole10" and whose WARTOSC_POLA is empty.
                xmlElementKontrahent.AppendChild(xmlPoleDod);

                for (int i = 1; i < 11; i++)
                {
                    String strNr = "POLE" + i.ToString();
                    System.Xml.XmlElement nrpola = docXmlWynikowyZenmenixFKEksport.CreateElement(strNr);
                    xmlPoleDod.AppendChild(nrpola);
                    XmlElement xmlElementNrPola = docXmlWynikowyZenmenixFKEksport.CreateElement("NAZWA_POLA");
                    xmlElementNrPola.InnerText = "pole" + i.ToString();
                    nrpola.AppendChild(xmlElementNrPola);
                    XmlElement xmlElementWardPola = docXmlWynikowyZenmenixFKEksport.CreateElement("WARTOSC_POLA");
                    nrpola.AppendChild(xmlElementWardPola);


                }

                // RAKS_KOD_KONTRAHENTA is always added empty as the last child of the card.
                System.Xml.XmlElement kodKontrahentaRaks = docXmlWynikowyZenmenixFKEksport.CreateElement("RAKS_KOD_KONTRAHENTA");
                xmlElementKontrahent.AppendChild(kodKontrahentaRaks);

                // The id is recorded only after the card is complete, so the duplicate check above
                // sees every KONID already written.
                hashKarteka.Add(liNrKonta);

            }



            //Kartoteka PRACOWNIKOW..........................................................
            XmlElement xmlElementPracownicy = docXmlWynikowyZenmenixFKEksport.CreateElement("KARTOTEKA_PRACOWNIKOW");
            // The employee list is appended to the root after the contractors and always stays
            // empty.
            rootNodeZenmenixEkspor.AppendChild(xmlElementPracownicy);

            
            //Create artykulu
            XmlElement xmlElementArtykuly = docXmlWynikowyZenmenixFKEksport.CreateElement("KARTOTEKA_ARTYKULOW");
            // The article list is appended last and also stays empty, so the root's child order is
            // info, documents, contractors, employees, articles.
            rootNodeZenmenixEkspor.AppendChild(xmlElementArtykuly);

        

            // OuterXml serialises the whole document, including the XML declaration, into one
            // string before writing.
            String str = docXmlWynikowyZenmenixFKEksport.OuterXml.ToString();
            try
            {
                // File.WriteAllText creates the file or overwrites an existing one, using
                // Encoding.Default for the bytes. Only this write is inside the try block.
                System.IO.File.WriteAllText(Sciezka, str, Encoding.Default);
            }
            catch (Exception ex)
            {
                // A write error is shown in a message box and the method returns false.
                Kontrolki.MBox.PokazKomunikatBledu(ex.Message);
                return false;
            }

            // True only after the file has been written. Exceptions thrown while building the XML,
            // such as failed conversions of row values, are not caught here and reach the caller.
            return true;
        }
    }
}
