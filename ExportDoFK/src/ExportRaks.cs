/*
 * Converts accounting rows into an XML export file with a RAKS root: one DOKUMENT per source
 * document, with its postings, an optional VAT register, and a list of contractors. PobierzDane
 * loads the VAT-rate account table into dsVAT and then fetches the main rows through
 * PobierzWynikiStandard. ZapiszWyniki reads DaneStandardFK and dsVAT, so PobierzDane has to run
 * first. ZapiszWyniki walks the rows in order and starts a new document each time
 * UnikalnyIdentyfikator changes. Per-rate VAT totals collect in a small in-memory table, which is
 * written out as POZYCJA elements only when the next document starts or the loop ends.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;
using SQLDostep;

namespace ExportDoFK
{
    public partial class ExportRaks : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Data set VAT
        /// </summary>
        DataSet dsVAT = new DataSet();

        /// <summary>
        /// Funkcja pobrania danych
        /// </summary>
        /// <param name="Magazyny">Magazyny</param>
        /// <param name="Kasy">Kasy</param>
        /// <param name="Dokumenty">Dokumenty</param>
        /// <param name="Daty">Daty</param>
        /// <param name="CzyWszystkie">Czy wszystko</param>
        /// <returns>Zwraca wartość logiczną</returns>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            // ZapiszWyniki looks up VAT_ID and VAT_Konto in Tables[0] of this set when it writes
            // positions, so it depends on this assignment. Until PobierzDane runs, the field holds
            // a DataSet with no tables.
            dsVAT = SqlKomendy.ListaKontDlaVAT(new Narzedzia.SqlPolaczenie());
            // The boolean from PobierzWynikiStandard is passed on unchanged. DodatkowyParametr is
            // accepted but not forwarded.
            return PobierzWynikiStandard(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }

        /// <summary>
        /// Funkcja zapisu danych do pliku
        /// </summary>
        /// <param name="Sciezka">Ścieżka</param>
        /// <returns>Zwraca wartość logiczną</returns>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // With no table or no rows there is nothing to export, so the method returns false and
            // no file is created or overwritten.
            if (DaneStandardFK == null || DaneStandardFK.Tables.Count == 0 || DaneStandardFK.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            // The RaksOld semaphore selects between two layouts. The value "1" leaves out the
            // WERSJA attribute and fills SYMBOL_DZIENNIKA from RejestrDocelowy instead of
            // KategoriaGlowna.
            bool CzyRaksOld = false;

            //Decyzja brana na podstawie semafora
            if (Narzedzia.Semafory._WartoscSemafora("RaksOld") == "1")
            {
                CzyRaksOld = true;
            }

            //Definicja zmiennych
            string Rejestr = string.Empty;
            // Dziennik, Rejestr and Symbol are taken from the first row of each document and
            // reused for every posting row of that document, because the branch that sets them
            // runs only when the document identifier changes.
            string Symbol = string.Empty;
            string Dziennik = string.Empty;

            DataRow[] dr;

            // Clone copies only the schema. The table starts empty and receives one imported row
            // per exported document that has a contractor, and the KONTAKTY section is built from
            // these rows.
            DataSet dsKontaktyRaks = DaneStandardFK.Clone();

            //Utworzenie tabeli na potrzeby sumy pozycji
            DataSet dvat = new DataSet();
            // Working table of per-rate totals for the current document: one row per ID_VAT, with
            // gross, net and tax summed from the posting rows. It is cleared whenever a new
            // document starts.
            DataTable dtVat = new DataTable("Rejestr");
            dtVat.Columns.Add("PROCENT_VAT", typeof(decimal));
            dtVat.Columns.Add("SYMBOL_VAT", typeof(string));
            dtVat.Columns.Add("ID_VAT", typeof(int));
            dtVat.Columns.Add("BRUTTO", typeof(decimal));
            dtVat.Columns.Add("NETTO", typeof(decimal));
            dtVat.Columns.Add("VAT", typeof(decimal));
            dvat.Tables.Add(dtVat);

            //Utworzenie dokumentu
            XmlDocument xml = new XmlDocument();
            // The declaration has no encoding attribute. OuterXml writes it out again at the end,
            // so the saved file starts with this declaration and the RAKS root.
            xml.LoadXml("<?xml version='1.0' standalone='yes'?>" +
                "<RAKS></RAKS>");
            XmlNode xmlMain = xml.DocumentElement;

            //Eksport        
            XmlElement xmlDokumenty = xml.CreateElement("EKSPORT");
            // DateTime.Now.ToString() follows the current culture, so the DATA_MODYFIKACJI format
            // depends on the machine running the export.
            XmlAttribute attList = xml.CreateAttribute("DATA_MODYFIKACJI"); attList.Value = DateTime.Now.ToString();
            xmlDokumenty.Attributes.Append(attList);
            if (!CzyRaksOld)
            {
                // The version attribute is written only in the newer layout.
                XmlAttribute attVer = xml.CreateAttribute("WERSJA"); attVer.Value = "11.0";
                xmlDokumenty.Attributes.Append(attVer);
            }
            xmlMain.AppendChild(xmlDokumenty);

            //Dokumenty
            XmlElement xmlRekordy = xml.CreateElement("DOKUMENTY");
            xmlDokumenty.AppendChild(xmlRekordy);

            // IdLocal holds the identifier of the document being built. Its starting value of 0
            // means no document is open, so the first row opens one without flushing positions.
            // Rows of one document must be adjacent. If a document's rows were split by rows of
            // other documents, a second DOKUMENT would be opened for the same identifier.
            long IdLocal = 0;
            // These elements are created up front so the variables always hold a value. Each
            // exported document replaces the ones it uses with new elements that are attached
            // under its own DOKUMENT.
            XmlElement xmlRekord = xml.CreateElement("DOKUMENT");
            XmlElement xmlDekrety = xml.CreateElement("DEKRETY");
            XmlElement xmlRejestry = xml.CreateElement("REJESTRY_VAT");
            XmlElement xmlRejestr = xml.CreateElement("REJESTR_VAT");
            XmlElement xmlPozycje = xml.CreateElement("POZYCJE");
            XmlElement xmlPozycja = xml.CreateElement("POZYCJA");
            XmlElement xmlProcedury = xml.CreateElement("PROCEDURY");
            XmlElement xmlGtu = xml.CreateElement("GTU");
            XmlElement xmlGtuWierz = xml.CreateElement("WIERSZ");
            // MagID numbers the exported documents 1, 2, 3… across the whole file. IdLocalDekrety
            // numbers the postings inside one document. TypDok and NazwaDok keep the current
            // document's type for the posting descriptions.
            int MagID = 0, IdLocalDekrety = 0; string TypDok = string.Empty, NazwaDok = string.Empty, ZnJPK = string.Empty;
            byte DOTID;
            foreach (DataRow drDok in DaneStandardFK.Tables[0].Rows)
            {
                // The local DOTID is read from the DORID column and drives the document-type
                // switch, the GTU condition and the posting description. The VAT-register checks
                // below read the separate DOTID column instead.
                DOTID = Convert.ToByte(drDok["DORID"]);
                // A change of identifier marks the first row of a new document. Everything inside
                // this branch runs once per document, and the posting code after it runs for every
                // row.
                if (IdLocal != Convert.ToInt64(drDok["UnikalnyIdentyfikator"]))
                {
                    IdLocalDekrety = 0;
                    //Zapisywanie informacji o pozycjach z poprzedniego dokumentu
                    if (IdLocal > 0)
                    {
                        // Flushes the previous document's totals into the POZYCJE element created
                        // for its VAT register. ID is the row index plus one, so skipped rates
                        // leave gaps. For example, three rates with the second one at zero net
                        // give positions with IDs 1 and 3.
                        for (int i = 0; i < dvat.Tables[0].Rows.Count; i++)
                        {
                            DataRow drDvat = dvat.Tables[0].Rows[i];
                            if (Convert.ToDecimal(drDvat["NETTO"]) != 0)
                            {

                                xmlPozycja = xml.CreateElement("POZYCJA");
                                XmlAttribute attID = xml.CreateAttribute("ID");
                                attID.Value = (i + 1).ToString();
                                XmlAttribute attStawka = xml.CreateAttribute("ID_STAWKI");
                                int VatID = (int)drDvat["ID_VAT"];
                                // ID_STAWKI carries the account found in dsVAT for this rate id.
                                // It stays empty when no VAT_ID matches.
                                DataRow[] drVAT = dsVAT.Tables[0].Select("VAT_ID =" + VatID);
                                string Konto = string.Empty;
                                if (drVAT.Length > 0)
                                {
                                    Konto = drVAT[0]["VAT_Konto"].ToString();
                                }
                                attStawka.Value = Konto;
                                XmlAttribute attWartoscStawki = xml.CreateAttribute("WARTOSC_STAWKI"); attWartoscStawki.Value = drDvat["PROCENT_VAT"].ToString();
                                XmlAttribute attKwotaBrutto = xml.CreateAttribute("KWOTA_BRUTTO"); attKwotaBrutto.Value = drDvat["BRUTTO"].ToString();
                                XmlAttribute attKwotaNetto = xml.CreateAttribute("KWOTA_NETTO"); attKwotaNetto.Value = drDvat["NETTO"].ToString();
                                XmlAttribute attKwotaVat = xml.CreateAttribute("KWOTA_VAT"); attKwotaVat.Value = drDvat["VAT"].ToString();

                                xmlPozycja.Attributes.Append(attID);
                                xmlPozycja.Attributes.Append(attStawka);
                                xmlPozycja.Attributes.Append(attWartoscStawki);
                                xmlPozycja.Attributes.Append(attKwotaBrutto);
                                xmlPozycja.Attributes.Append(attKwotaNetto);
                                xmlPozycja.Attributes.Append(attKwotaVat);
                                xmlPozycje.AppendChild(xmlPozycja);
                            }
                        }
                    }
                    // The totals must be emptied here, after the flush and before the switch.
                    // Otherwise the next document's positions would include the previous
                    // document's amounts.
                    dvat.Clear();
                    // Maps the DORID code to the RAKS document type number and display name. Pairs
                    // such as 3/14, 4/15 and 5/11 produce the same type.
                    switch (DOTID)
                    {
                        case 1:
                            TypDok = "8"; NazwaDok = "Przyjęcie zewnętrzne";
                            break;
                        case 2:
                            TypDok = "38"; NazwaDok = "Korekta zakupu - operacje magazynowe";
                            break;
                        case 3:
                        case 14:
                            TypDok = "11"; NazwaDok = "Przesunięcie międzymagazynowe rozchodowe";
                            break;
                        case 4:
                        case 15:
                            TypDok = "10"; NazwaDok = "Przesunięcie międzymagazynowe przychodowe";
                            break;
                        case 5:
                        case 11:
                            TypDok = "7"; NazwaDok = "Rozchód wewnętrzny";
                            break;
                        case 8:
                            TypDok = "12"; NazwaDok = "Remanent";
                            break;
                        case 12:
                            TypDok = "19"; NazwaDok = "Szybka produkcja - PW";
                            break;
                        case 21:
                            TypDok = "48"; NazwaDok = "Dobowy raport sprzedaży";
                            break;
                        case 25:
                            TypDok = "6"; NazwaDok = "Wydanie zewnętrzne";
                            break;
                        case 101:
                            TypDok = "22"; NazwaDok = "Kasa przyjmie";
                            break;
                        case 102:
                            TypDok = "23"; NazwaDok = "Kasa wyda";
                            break;
                        case 200:
                            TypDok = "4"; NazwaDok = "Faktura zakupu";
                            break;
                        case 201:
                            TypDok = "1"; NazwaDok = "Faktura sprzedaży";
                            break;
                        case 202:
                            TypDok = "5"; NazwaDok = "Korekta zakupu";
                            break;
                        case 203:
                            TypDok = "2"; NazwaDok = "Korekta sprzedaży";
                            break;
                        // Unlisted codes skip the row entirely. IdLocal is not updated, so every
                        // following row of that document enters this branch again and is skipped
                        // too. Such a document gets no DOKUMENT, no postings, no contact and no
                        // MagID number.
                        default: continue;
                    }
                    // MagID is incremented only for accepted documents, so NUMER_KOLEJNY has no
                    // gaps even when codes are skipped.
                    MagID++;
                    // Only documents whose KONID is positive produce a contact. The same
                    // contractor on two documents yields two KONTAKT entries with different IDs.
                    if (Convert.ToInt32(drDok["KONID"]) > 0)
                    {
                        // This writes the sequence number into the source row of DaneStandardFK
                        // before copying it, so the table must have a writable MAGID column. The
                        // copy then carries the number that links the contact to its DOKUMENT.
                        drDok["MAGID"] = MagID;
                        dsKontaktyRaks.Tables[0].ImportRow(drDok);
                    }

                    Dziennik = drDok["KodDokumentu"].ToString();
                    Rejestr = drDok["RejestrDocelowy"].ToString();
                    Symbol = drDok["KategoriaGlowna"].ToString();
                    // IdLocal is updated only after the switch accepts the code, which is what
                    // makes the skip for unlisted codes cover the whole document.
                    IdLocal = Convert.ToInt64(drDok["UnikalnyIdentyfikator"]);
                    //Nowny dokument
                    xmlRekord = xml.CreateElement("DOKUMENT");
                    // NUMER_KOLEJNY equals the ID later given to the matching KONTAKT element.
                    XmlAttribute attIDRekord = xml.CreateAttribute("NUMER_KOLEJNY"); attIDRekord.Value = MagID.ToString();
                    XmlAttribute attTypDok = xml.CreateAttribute("TYP_DOK"); attTypDok.Value = TypDok;
                    XmlAttribute attNazwaDok = xml.CreateAttribute("NAZWA_DOK"); attNazwaDok.Value = NazwaDok;
                    XmlAttribute attJednDok1 = xml.CreateAttribute("SYMBOL_DZIENNIKA");
                    // The older layout fills the journal symbol from the target register. The
                    // newer one fills it from the main category.
                    if (CzyRaksOld)
                    {
                        attJednDok1.Value = Rejestr;
                    }
                    else
                    {
                        attJednDok1.Value = Symbol;
                    }
                    XmlAttribute attNumerDok1 = xml.CreateAttribute("NUMER_DOK"); attNumerDok1.Value = drDok["PelnyNrDokumentu"].ToString();
                    // Each date keeps only the first ten characters of the culture-formatted
                    // value, which is the date part when the format starts with a ten-character
                    // date. A shorter string would make Substring throw.
                    XmlAttribute attDataDok1 = xml.CreateAttribute("DATA_OP_GOSP"); string DataOpG = drDok["DataSprzedazy"].ToString().Substring(0, 10); attDataDok1.Value = DataOpG;
                    XmlAttribute attDataDok2 = xml.CreateAttribute("DATA_DOK"); string DataDok = drDok["DataDokumentu"].ToString().Substring(0, 10); attDataDok2.Value = DataDok;
                    XmlAttribute attDataDok3 = xml.CreateAttribute("DATA_KS"); string DataKs = drDok["DataWplywu"].ToString().Substring(0, 10); attDataDok3.Value = DataKs;
                    XmlAttribute attParam1 = xml.CreateAttribute("KONTR_NAZWA"); attParam1.Value = drDok["KONNazwa"].ToString();
                    XmlAttribute attParam2 = xml.CreateAttribute("KONTR_NIP"); attParam2.Value = drDok["KONNIP"].ToString();

                    xmlRekord.Attributes.Append(attIDRekord);
                    xmlRekord.Attributes.Append(attTypDok);
                    xmlRekord.Attributes.Append(attNazwaDok);
                    xmlRekord.Attributes.Append(attJednDok1);
                    xmlRekord.Attributes.Append(attNumerDok1);
                    xmlRekord.Attributes.Append(attDataDok1);
                    xmlRekord.Attributes.Append(attDataDok2);
                    xmlRekord.Attributes.Append(attDataDok3);
                    xmlRekord.Attributes.Append(attParam1);
                    xmlRekord.Attributes.Append(attParam2);
                    xmlRekordy.AppendChild(xmlRekord);

                    // A fresh DEKRETY element per document. All posting rows of the document are
                    // appended to it, including the first row.
                    xmlDekrety = xml.CreateElement("DEKRETY");
                    xmlRekord.AppendChild(xmlDekrety);

                    // A VAT register is built only when the document's first row has DOTID 2, 5 or
                    // 6 in the DOTID column. Later rows of the same document do not create one.
                    if (Convert.ToByte(drDok["DOTID"]) == 2 || Convert.ToByte(drDok["DOTID"]) == 5 || Convert.ToByte(drDok["DOTID"]) == 6)
                    {

                        xmlRejestry = xml.CreateElement("REJESTRY_VAT");
                        xmlRekord.AppendChild(xmlRejestry);

                        xmlRejestr = xml.CreateElement("REJESTR_VAT");
                        // Each document gets a single register with ID 1. WAITING, NAME_OF_SERVICE
                        // and POWOD_NIEPODLEGANIA are always written with empty values.
                        XmlAttribute attID = xml.CreateAttribute("ID"); attID.Value = "1";
                        XmlAttribute attWaiting = xml.CreateAttribute("WAITING");
                        XmlAttribute attName = xml.CreateAttribute("NAME_OF_SERVICE");
                        XmlAttribute attPowod = xml.CreateAttribute("POWOD_NIEPODLEGANIA");
                        // DOTID 5 is exported as a purchase register: TYP_ZAKUPU is "0",
                        // TYP_SPRZEDAZY is empty and TYP_REJ is "Z". DOTID 2 and 6 get the
                        // reverse, with TYP_REJ "S".
                        XmlAttribute attTSprzedazy = xml.CreateAttribute("TYP_SPRZEDAZY"); attTSprzedazy.Value = Convert.ToByte(drDok["DOTID"]) == 5 ? "" : "0";
                        XmlAttribute attTZakupu = xml.CreateAttribute("TYP_ZAKUPU"); attTZakupu.Value = Convert.ToByte(drDok["DOTID"]) == 5 ? "0" : "";
                        XmlAttribute attDataOpNrDok = xml.CreateAttribute("DATA_VAT"); attDataOpNrDok.Value = drDok["DataDokumentu"].ToString().Substring(0, 10);
                        XmlAttribute attNazwaRejVAT = xml.CreateAttribute("NAZWA_REJ"); attNazwaRejVAT.Value = Convert.ToString(drDok["RejestrDocelowy"]);
                        XmlAttribute attTypRej = xml.CreateAttribute("TYP_REJ"); attTypRej.Value = Convert.ToByte(drDok["DOTID"]) == 5 ? "Z" : "S";
                        XmlAttribute attTypDowodu = xml.CreateAttribute("TYP_DOWODU");
                        // KodyJPK is a single string of codes, most of them followed by a
                        // semicolon. Every check below is a substring test against it.
                        ZnJPK = drDok["KodyJPK"].ToString();
                        // Only one TYP_DOWODU is written, chosen by first match in the order
                        // VAT_RR, WEW, MK, RO, FP. A string holding both "MK;" and "FP;" gives MK.
                        // WEW is matched without a semicolon, so any occurrence of those letters
                        // counts.
                        if (ZnJPK.Length > 0)
                        {
                            if (ZnJPK.Contains("VAT_RR;"))
                            {
                                attTypDowodu.Value = "VAT_RR";
                                xmlRejestr.Attributes.Append(attTypDowodu);
                            }
                            else if (ZnJPK.Contains("WEW"))
                            {
                                attTypDowodu.Value = "WEW";
                                xmlRejestr.Attributes.Append(attTypDowodu);
                            }
                            else if (ZnJPK.Contains("MK;"))
                            {
                                attTypDowodu.Value = "MK";
                                xmlRejestr.Attributes.Append(attTypDowodu);
                            }
                            else if (ZnJPK.Contains("RO;"))
                            {
                                attTypDowodu.Value = "RO";
                                xmlRejestr.Attributes.Append(attTypDowodu);
                            }
                            else if (ZnJPK.Contains("FP;"))
                            {
                                attTypDowodu.Value = "FP";
                                xmlRejestr.Attributes.Append(attTypDowodu);
                            }
                        }
                        // When a proof type was found, it is already the first attribute of the
                        // register. The remaining attributes follow in this fixed order.
                        xmlRejestr.Attributes.Append(attID);
                        xmlRejestr.Attributes.Append(attWaiting);
                        xmlRejestr.Attributes.Append(attName);
                        xmlRejestr.Attributes.Append(attPowod);
                        xmlRejestr.Attributes.Append(attTSprzedazy);
                        xmlRejestr.Attributes.Append(attTZakupu);
                        xmlRejestr.Attributes.Append(attDataOpNrDok);
                        xmlRejestr.Attributes.Append(attNazwaRejVAT);
                        xmlRejestr.Attributes.Append(attTypRej);
                      
                        // The GTU and PROCEDURY children are added only when the code string is
                        // non-empty. A document with no codes gets a register with neither
                        // element.
                        if (ZnJPK.Length > 0)
                        {
                            #region GTU
                            // GTU markers go only to documents whose DORID code is 201 or 203, the
                            // sales invoice and sales correction types in the switch above. The
                            // GTU element is created once "GTU" appears, even if none of the
                            // numbered markers match.
                            if (ZnJPK.Contains("GTU"))
                            {
                                if (DOTID == 201 || DOTID == 203)
                                {
                                    xmlGtu = xml.CreateElement("GTU");
                                    xmlRejestr.AppendChild(xmlGtu);

                                    // Each marker from GTU_01 to GTU_13 is tested independently,
                                    // so the WIERSZ rows always come out in ascending number
                                    // order, whatever order the codes have in the source string.
                                    if (ZnJPK.Contains("GTU_01"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu01 = xml.CreateAttribute("OZNACZENIE"); attGtu01.Value = "01";
                                        xmlGtuWierz.Attributes.Append(attGtu01);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_02"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu02 = xml.CreateAttribute("OZNACZENIE"); attGtu02.Value = "02";
                                        xmlGtuWierz.Attributes.Append(attGtu02);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_03"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu03 = xml.CreateAttribute("OZNACZENIE"); attGtu03.Value = "03";
                                        xmlGtuWierz.Attributes.Append(attGtu03);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_04"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu04 = xml.CreateAttribute("OZNACZENIE"); attGtu04.Value = "04";
                                        xmlGtuWierz.Attributes.Append(attGtu04);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_05"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu05 = xml.CreateAttribute("OZNACZENIE"); attGtu05.Value = "05";
                                        xmlGtuWierz.Attributes.Append(attGtu05);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_06"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu06 = xml.CreateAttribute("OZNACZENIE"); attGtu06.Value = "06";
                                        xmlGtuWierz.Attributes.Append(attGtu06);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_07"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu07 = xml.CreateAttribute("OZNACZENIE"); attGtu07.Value = "07";
                                        xmlGtuWierz.Attributes.Append(attGtu07);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_08"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu08 = xml.CreateAttribute("OZNACZENIE"); attGtu08.Value = "08";
                                        xmlGtuWierz.Attributes.Append(attGtu08);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_09"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu09 = xml.CreateAttribute("OZNACZENIE"); attGtu09.Value = "09";
                                        xmlGtuWierz.Attributes.Append(attGtu09);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_10"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu10 = xml.CreateAttribute("OZNACZENIE"); attGtu10.Value = "10";
                                        xmlGtuWierz.Attributes.Append(attGtu10);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_11"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu11 = xml.CreateAttribute("OZNACZENIE"); attGtu11.Value = "11";
                                        xmlGtuWierz.Attributes.Append(attGtu11);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_12"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu12 = xml.CreateAttribute("OZNACZENIE"); attGtu12.Value = "12";
                                        xmlGtuWierz.Attributes.Append(attGtu12);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }

                                    if (ZnJPK.Contains("GTU_13"))
                                    {
                                        xmlGtuWierz = xml.CreateElement("WIERSZ");
                                        XmlAttribute attGtu13 = xml.CreateAttribute("OZNACZENIE"); attGtu13.Value = "13";
                                        xmlGtuWierz.Attributes.Append(attGtu13);
                                        xmlGtu.AppendChild(xmlGtuWierz);
                                    }
                                }
                            }
                            #endregion

                            #region Procedury
                            // PROCEDURY is created for every document with a non-empty code
                            // string, even when none of the procedure codes below match. In that
                            // case the element is left empty.
                            XmlElement xmlProcedury1 = xml.CreateElement("PROCEDURY");
                            xmlRejestr.AppendChild(xmlProcedury1);
                            xmlProcedury = xmlProcedury1;

                            // Each procedure code is matched together with its trailing semicolon,
                            // and every match adds one WIERSZ. Several procedures can appear on
                            // the same document.
                            if (ZnJPK.Contains("SW;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1001 = xml.CreateAttribute("OZNACZENIE"); attProc1001.Value = "SW";
                                xmlGtuWierz.Attributes.Append(attProc1001);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            if (ZnJPK.Contains("EE;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1002 = xml.CreateAttribute("OZNACZENIE"); attProc1002.Value = "EE";
                                xmlGtuWierz.Attributes.Append(attProc1002);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            if (ZnJPK.Contains("TP;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1003 = xml.CreateAttribute("OZNACZENIE"); attProc1003.Value = "TP";
                                xmlGtuWierz.Attributes.Append(attProc1003);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            if (ZnJPK.Contains("TT_WNT;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1004 = xml.CreateAttribute("OZNACZENIE"); attProc1004.Value = "TT_WNT";
                                xmlGtuWierz.Attributes.Append(attProc1004);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            if (ZnJPK.Contains("TT_D;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1005 = xml.CreateAttribute("OZNACZENIE"); attProc1005.Value = "TT_D";
                                xmlGtuWierz.Attributes.Append(attProc1005);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            if (ZnJPK.Contains("MR_T;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1006 = xml.CreateAttribute("OZNACZENIE"); attProc1006.Value = "MR_T";
                                xmlGtuWierz.Attributes.Append(attProc1006);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            if (ZnJPK.Contains("MR_UZ;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1007 = xml.CreateAttribute("OZNACZENIE"); attProc1007.Value = "MR_UZ";
                                xmlGtuWierz.Attributes.Append(attProc1007);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            if (ZnJPK.Contains("I_42;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1008 = xml.CreateAttribute("OZNACZENIE"); attProc1008.Value = "I_42";
                                xmlGtuWierz.Attributes.Append(attProc1008);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            if (ZnJPK.Contains("I_63;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1009 = xml.CreateAttribute("OZNACZENIE"); attProc1009.Value = "I_63";
                                xmlGtuWierz.Attributes.Append(attProc1009);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            // The semicolon keeps "B_SPV;" from matching inside "B_SPV_DOSTAWA;"
                            // or "B_SPV_PROWIZJA;". Each of those three codes is recognised on its
                            // own.
                            if (ZnJPK.Contains("B_SPV;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1010 = xml.CreateAttribute("OZNACZENIE"); attProc1010.Value = "B_SPV";
                                xmlGtuWierz.Attributes.Append(attProc1010);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            if (ZnJPK.Contains("B_SPV_DOSTAWA;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1011 = xml.CreateAttribute("OZNACZENIE"); attProc1011.Value = "B_SPV_DOSTAWA";
                                xmlGtuWierz.Attributes.Append(attProc1011);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            if (ZnJPK.Contains("B_SPV_PROWIZJA;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1012 = xml.CreateAttribute("OZNACZENIE"); attProc1012.Value = "B_SPV_PROWIZJA";
                                xmlGtuWierz.Attributes.Append(attProc1012);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                            if (ZnJPK.Contains("MPP;"))
                            {
                                xmlGtuWierz = xml.CreateElement("WIERSZ");
                                XmlAttribute attProc1013 = xml.CreateAttribute("OZNACZENIE"); attProc1013.Value = "MPP";
                                xmlGtuWierz.Attributes.Append(attProc1013);
                                xmlProcedury.AppendChild(xmlGtuWierz);
                            }
                        }

                        #endregion

                        // The register is attached only after its attributes and GTU and PROCEDURY
                        // children are in place. The POZYCJE element is added after them.
                        xmlRejestry.AppendChild(xmlRejestr);

                        // xmlPozycje now points at this document's element. The flush at the next
                        // document change, or after the loop, appends the positions here.
                        xmlPozycje = xml.CreateElement("POZYCJE");
                        xmlRejestr.AppendChild(xmlPozycje);
                    }
                }

                // Posting IDs restart at 1 for each document because the counter is reset in the
                // new-document branch.
                IdLocalDekrety++;
                //Wstawianie poszczególnych dekretów
                XmlElement xmlDekret = xml.CreateElement("DEKRET");
                XmlAttribute attDekretID = xml.CreateAttribute("ID"); attDekretID.Value = IdLocalDekrety.ToString();
                // The attribute name itself encodes the side of the posting: KONTO_WN when
                // CzyPoStronieWN is true, otherwise KONTO_MA. The value is the same Konto column
                // either way.
                XmlAttribute attDekKonto = xml.CreateAttribute(Convert.ToBoolean(drDok["CzyPoStronieWN"]) ? "KONTO_WN" : "KONTO_MA"); attDekKonto.Value = drDok["Konto"].ToString();
                // The amount is written with the current culture's decimal separator, because it
                // goes through ToString() without a format provider.
                XmlAttribute attDekKwota = xml.CreateAttribute("KWOTA_PLN"); attDekKwota.Value = drDok["Kwota"].ToString();
                XmlAttribute attDekWal = xml.CreateAttribute("KOD_WAL"); attDekWal.Value = drDok["WALSkrot"].ToString();
                // ZNACZNIKI repeats the document code of the current document on every posting.
                XmlAttribute attDekZn = xml.CreateAttribute("ZNACZNIKI"); attDekZn.Value = Dziennik;
                XmlAttribute attDekOpis = xml.CreateAttribute("OPIS_OPERACJI");
                // DORID codes 1 and 2 get a description built from the contractor and the
                // supplier's own number. All other types use the register, SSPNr, the full
                // document number and the document date.
                if (DOTID == 1 || DOTID == 2)
                {
                    // Example: Dziennik "PZ", contractor "ABC ", an empty NumerFaktury and
                    // NumerDokumentuObcego "X/1" give "PZ - Przyjęcie zewnętrzne ABC X/1". The
                    // contractor name is trimmed, and the foreign number is used only when the
                    // invoice number is empty.
                    attDekOpis.Value = Dziennik + " - " + NazwaDok + " " + drDok["KONNazwa"].ToString().Trim() + " " + (drDok["NumerFaktury"].ToString().Length > 0 ? drDok["NumerFaktury"].ToString() : drDok["NumerDokumentuObcego"].ToString());
                }
                else
                {
                    // The date here is again the first ten characters of DataDokumentu. Fields are
                    // joined with single spaces, so an empty SSPNr leaves two spaces in a row.
                    attDekOpis.Value = Dziennik + " - " + NazwaDok + " " + Rejestr + " " + drDok["SSPNr"].ToString() + " " + drDok["PelnyNrDokumentu"].ToString() + " " + drDok["DataDokumentu"].ToString().Substring(0, 10);
                }
                xmlDekret.Attributes.Append(attDekretID);
                xmlDekret.Attributes.Append(attDekKonto);
                xmlDekret.Attributes.Append(attDekKwota);
                xmlDekret.Attributes.Append(attDekWal);
                xmlDekret.Attributes.Append(attDekZn);
                xmlDekret.Attributes.Append(attDekOpis);
                xmlDekrety.AppendChild(xmlDekret);

                #region Pobieranie wielkości z VAT
                // The accumulation is checked per row against the DOTID column, so only rows with
                // a VAT-bearing type add to the totals.
                if (Convert.ToByte(drDok["DOTID"]) == 2 || Convert.ToByte(drDok["DOTID"]) == 5 || Convert.ToByte(drDok["DOTID"]) == 6)
                {
                    //Dodawanie do tabeli z wielkościami min. potrzebnymi do pozycji
                    dr = dvat.Tables[0].Select("ID_VAT = " + drDok["VATID"]);
                    // Rows are grouped by VATID. The first row for a rate creates the total row,
                    // and later rows add their Kwota to the column chosen by TWKID.
                    if (dr.Length > 0)
                    {
                        // TWKID picks the column: 1 adds to BRUTTO, 2 to NETTO, 3 to VAT. Example:
                        // rows for one rate with (TWKID 1, 123), (2, 100) and (3, 23) end up as
                        // BRUTTO 123, NETTO 100 and VAT 23.
                        dr[0]["BRUTTO"] = Convert.ToDecimal(dr[0]["BRUTTO"]) + (Convert.ToByte(drDok["TWKID"]) == 1 ? Convert.ToDecimal(drDok["Kwota"]) : 0);
                        dr[0]["NETTO"] = Convert.ToDecimal(dr[0]["NETTO"]) + (Convert.ToByte(drDok["TWKID"]) == 2 ? Convert.ToDecimal(drDok["Kwota"]) : 0);
                        dr[0]["VAT"] = Convert.ToDecimal(dr[0]["VAT"]) + (Convert.ToByte(drDok["TWKID"]) == 3 ? Convert.ToDecimal(drDok["Kwota"]) : 0);
                    }
                    else
                    {
                        // The new total row copies the rate percent, symbol and id from the
                        // posting row. Only the column matching its TWKID receives the amount.
                        DataRow drDvat = dvat.Tables[0].NewRow();
                        drDvat["PROCENT_VAT"] = Convert.ToDecimal(drDok["VATProcent"]);
                        drDvat["SYMBOL_VAT"] = Convert.ToString(drDok["VATSymbol"]);
                        drDvat["ID_VAT"] = Convert.ToInt32(drDok["VATID"]);
                        // For TWKID 1, 2 or 3, the two columns not receiving the amount are set to
                        // zero explicitly, so later additions start from 0.
                        switch (Convert.ToByte(drDok["TWKID"]))
                        {
                            case 1:
                                drDvat["BRUTTO"] = Convert.ToDecimal(drDok["Kwota"]);
                                drDvat["NETTO"] = 0;
                                drDvat["VAT"] = 0;
                                break;
                            case 2:
                                drDvat["BRUTTO"] = 0;
                                drDvat["NETTO"] = Convert.ToDecimal(drDok["Kwota"]);
                                drDvat["VAT"] = 0;
                                break;
                            case 3:
                                drDvat["BRUTTO"] = 0;
                                drDvat["NETTO"] = 0;
                                drDvat["VAT"] = Convert.ToDecimal(drDok["Kwota"]);
                                break;
                        }
                        // The row is added to the table here, so the next posting with the same
                        // VATID finds it through Select.
                        dvat.Tables[0].Rows.Add(drDvat);
                    }
                }
                #endregion



            }
            
            #region Zapamiętanie pozycji z ostatniego dokumentu
            // The loop flushes a document's positions only when the next document starts, so the
            // last document's totals are written here in the same way.
            for (int i = 0; i < dvat.Tables[0].Rows.Count; i++)
            {
                DataRow drDvat = dvat.Tables[0].Rows[i];
                // Rates whose summed net is zero produce no POZYCJA, even if gross or tax is
                // non-zero.
                if (Convert.ToDecimal(drDvat["NETTO"]) != 0)
                {
                    xmlPozycja = xml.CreateElement("POZYCJA");
                    XmlAttribute attID = xml.CreateAttribute("ID");
                    attID.Value = (i + 1).ToString();
                    XmlAttribute attStawka = xml.CreateAttribute("ID_STAWKI");
                    int VatID = (int)drDvat["ID_VAT"];
                    // Same lookup as in the loop: the account for ID_STAWKI comes from dsVAT by
                    // VAT_ID, and is empty when nothing matches.
                    DataRow[] drVAT = dsVAT.Tables[0].Select("VAT_ID =" + VatID);
                    string Konto = string.Empty;
                    if (drVAT.Length > 0)
                    {
                        Konto = drVAT[0]["VAT_Konto"].ToString();
                    }
                    attStawka.Value = Konto;
                    XmlAttribute attWartoscStawki = xml.CreateAttribute("WARTOSC_STAWKI"); attWartoscStawki.Value = drDvat["PROCENT_VAT"].ToString();
                    XmlAttribute attKwotaBrutto = xml.CreateAttribute("KWOTA_BRUTTO"); attKwotaBrutto.Value = drDvat["BRUTTO"].ToString();
                    XmlAttribute attKwotaNetto = xml.CreateAttribute("KWOTA_NETTO"); attKwotaNetto.Value = drDvat["NETTO"].ToString();
                    XmlAttribute attKwotaVat = xml.CreateAttribute("KWOTA_VAT"); attKwotaVat.Value = drDvat["VAT"].ToString();

                    xmlPozycja.Attributes.Append(attID);
                    xmlPozycja.Attributes.Append(attStawka);
                    xmlPozycja.Attributes.Append(attWartoscStawki);
                    xmlPozycja.Attributes.Append(attKwotaBrutto);
                    xmlPozycja.Attributes.Append(attKwotaNetto);
                    xmlPozycja.Attributes.Append(attKwotaVat);
                    xmlPozycje.AppendChild(xmlPozycja);
                }
            }
            #endregion
            #region Kontakty
            //Kontakty
            XmlElement xmlKontakty = xml.CreateElement("KONTAKTY");
            // KONTAKTY is appended to EKSPORT after DOKUMENTY, so it follows all documents in the
            // file. It is written even when no document had a contractor.
            xmlDokumenty.AppendChild(xmlKontakty);

            // The clone always has a first table, so this check only skips the loop when no
            // contractor rows were imported.
            if (dsKontaktyRaks != null && dsKontaktyRaks.Tables.Count > 0 && dsKontaktyRaks.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow drKontakty in dsKontaktyRaks.Tables[0].Rows)
                {
                    //Kontakty
                    XmlElement xmlKontakt = xml.CreateElement("KONTAKT");
                    XmlAttribute attkontID = xml.CreateAttribute("ID");
                    // MAGID holds the NUMER_KOLEJNY of the document this contact was taken from.
                    attkontID.Value = drKontakty["MAGID"].ToString();
                    XmlAttribute attkontNSkrot = xml.CreateAttribute("NAZWA_SKROC");
                    attkontNSkrot.Value = drKontakty["KONSkrot"].ToString();
                    XmlAttribute attkontNPelna = xml.CreateAttribute("NAZWA_PELNA");
                    attkontNPelna.Value = drKontakty["KONNazwa"].ToString();
                    // The contact type is always written as "0".
                    XmlAttribute attkontTyp = xml.CreateAttribute("TYP_KONTAKTU"); attkontTyp.Value = "0";
                    XmlAttribute attkontNip = xml.CreateAttribute("NIP");
                    attkontNip.Value = drKontakty["KONNIP"].ToString();
                    // The country code is always "PL", whatever the contractor's NIP.
                    XmlAttribute attkontKraj = xml.CreateAttribute("KOD_KRAJU"); attkontKraj.Value = "PL";

                    xmlKontakt.Attributes.Append(attkontID);
                    xmlKontakt.Attributes.Append(attkontNSkrot);
                    xmlKontakt.Attributes.Append(attkontNPelna);
                    xmlKontakt.Attributes.Append(attkontTyp);
                    xmlKontakt.Attributes.Append(attkontNip);
                    xmlKontakt.Attributes.Append(attkontKraj);
                    xmlKontakty.AppendChild(xmlKontakt);
                }
            } 
            #endregion

            //Zapis do pliku
            string dane = xml.OuterXml.ToString();
            // The file at Sciezka is overwritten. Encoding.UTF8 writes a byte order mark before
            // the XML declaration.
            File.WriteAllText(Sciezka, dane, System.Text.Encoding.UTF8);
            // Reaching this point always returns true. Errors while reading rows or writing the
            // file throw instead of returning false.
            return true;
        }
    }   
}
