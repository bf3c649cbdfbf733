/*
 * Builds one of three kinds of JPK control file as XML, chosen by cbRodzajPliku: the VAT register
 * (kind 1, in either an older JPK_VAT layout or the JPK_V7M layout), the invoice file JPK_FA (kind
 * 2), or one JPK_MAG file per warehouse (kind 3). ZapiszDane first checks the company parameters
 * and splits the company address into street and number. It then checks the date range and loads a
 * six-table DataSet through SqlKomendy.DaneDlaJPK. The chosen branch builds an XmlDocument element
 * by element from those tables and adds count and sum control sections. It then reads the document
 * back into a DataSet for the FrmPodgladJPK preview and saves the file only when the preview is
 * confirmed. The file name timestamp, the location suffix, CelZlozenia and the address parts are
 * computed once, before the branch, and every branch shares them.
 */
namespace ExportDoFK
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using DanePobrane;
    using Narzedzia;
    using SQLDostep;
    using System.Xml.Linq;
    using System.Xml;
    using System.IO;
    using DevExpress.XtraEditors;
    using Kontrolki;
    using System.Xml.Schema;

    public partial class FrmJednolityPlikKontrolny : Kontrolki.FrmForm
    {
        /// <summary>
        /// Returns true when a file was saved, or when the warehouse loop has run to its end. It
        /// returns false on every refusal, cancelled preview, cancelled overwrite, failed database
        /// insert, and on any exception caught around the preview and save. The checks that can
        /// refuse the export run before the data query, so a refusal never touches the database.
        /// The form controls (file kind, purpose, correction number, locations, folder, tax office
        /// code) are read during this one call and are not watched afterwards.
        /// </summary>
        private bool ZapiszDane()
        {
            // Every file kind writes these company fields into its header. Both layouts of the VAT
            // register also write the mail when it is present, so the export is refused up front
            // instead of producing a file with empty mandatory fields.
            if (Parametry.FirmaNazwa1.Trim().Length == 0 || Parametry.FirmaAdres.Trim().Length == 0 || Parametry.FirmaNIP.Trim().Length == 0 ||
                Parametry.FirmaREGON.Trim().Length == 0 || Parametry.PAR_FirmaMailDoFirmy.Trim().Length == 0)
            {
                // The message and its title both pass through Napisy.Napis before display, and the
                // hint about where the mail field lives is added as a second line.
                MBox.Show(Napisy.Napis("W konfiguracji parametrów muszą być wypełnione pola: NIP, Regon, nazwa, adres i mail firmy") + Environment.NewLine + Napisy.Napis("(mail w zakładce faktury)"), Napisy.Napis("Błąd zapisu"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here leaves everything as it was: no query has run, no document exists
                // and no file has been written.
                return false;
            }

            // NazwaPliku is filled only in the two VAT branches, where it also serves as the key
            // of the database copy. The invoice and warehouse branches build their full path
            // directly and leave this empty.
            string NazwaPliku = string.Empty;

            // These three locals start empty and are all overwritten by the address split below
            // before anything is written, so their initial values never reach a file.
            string NazwaUlicy = string.Empty;
            string AdresFirmy = string.Empty;
            // NrDomu is declared with a literal empty string and reset again a few lines down.
            // Only the value after the split loop matters.
            string NrDomu = "";

            //adres firmy podzielony wedlug schematu: ul 123/1ab
            NazwaUlicy = Parametry.FirmaAdres.Trim();
            // AdresFirmy only holds a copy of the full address for the split loop. The building and
            // flat number end up in NrDomu.
            AdresFirmy = Parametry.FirmaAdres.Trim();
            // Resetting here means an address without any digit after a space ends the loop with
            // NrDomu empty, and every layout that writes NrDomu then writes an empty element.
            NrDomu = string.Empty;
            // i holds the index of the last space examined. Starting at 0 makes the first IndexOf
            // call begin at index 1, and each later call begins one past the previous space.
            int i = 0;
            // Looks for the first space that is followed by a digit and splits the address there.
            // Everything before it is the street and everything from it on is the number. For
            // example "Polna Dolna 12/3a" gives street "Polna Dolna" and number "12/3a". If no
            // such space exists, the whole address becomes the street and the number stays empty.
            while (i >= 0)
            {
                // The search starts at i + 1, so a space at index 0 is never a split point. The
                // address has been trimmed, so no space can be the last character, and Substring(i
                // + 1, 1) always has a character to read.
                i = AdresFirmy.IndexOf(" ", i + 1);
                // IndexOf returns -1 when no further space exists. Every search starts at i + 1,
                // which is at least 1, so a found space always has an index of 1 or more, and i >
                // 0 means exactly that a space was found.
                if (i > 0)
                {
                    // t only receives the parsed digit. Its value is never used, and only the
                    // success of TryParse decides the split.
                    int t = 0;
                    // Only the single character after the space is tested, so "12", "1a" and "3/5"
                    // all count as the start of a number. Tracing "ul. 3 Maja 5": the first space
                    // is at index 3 and is followed by "3", so the street becomes "ul." and the
                    // number "3 Maja 5".
                    if (int.TryParse(AdresFirmy.Substring(i + 1, 1), out t))
                    {
                        // The Trim matters when two spaces stand together. For "Polna  12", the
                        // space at index 5 is followed by another space and is skipped. The space
                        // at index 6 is followed by "1", so Substring(0, 6) gives "Polna " and
                        // Trim makes it "Polna".
                        NazwaUlicy = AdresFirmy.Substring(0, i).Trim();
                        // The number substring starts at the chosen space itself, which Trim then
                        // removes. For "Polna 12/3a" this is Substring(5, 6), giving " 12/3a",
                        // then "12/3a".
                        NrDomu = AdresFirmy.Substring(i, AdresFirmy.Length - i).Trim();
                        // Stopping at the first match keeps any later spaces inside the number, so
                        // "Polna 12 m. 4" gives the number "12 m. 4".
                        break;
                    }
                    // This space is followed by something other than a digit, as in "ul. Polna",
                    // so the search goes on to the next space.
                    continue;
                }
                // There is no further space, so there is no building number and the whole address
                // is the street.
                NazwaUlicy = AdresFirmy;
                break;
            }

            //rodzaj pliku do wyeksportowania
            int RodzajPliku = Convert.ToInt32(cbRodzajPliku.EditValue);
            // Convert.ToInt32 turns a null EditValue into 0. Zero sets none of the three flags
            // below and matches no switch case. If the query still returns six tables, nothing is
            // built and the method ends with true and no message.
            bool CzyFakturySprzedazy = RodzajPliku == 1;
            bool CzyFakturyZakupu = RodzajPliku == 2;
            // Exactly one of the three flags is true for kinds 1 to 3. All three are passed to the
            // data query together with the form options.
            bool CzyMagazyn = RodzajPliku == 3;
            
            //sprawdzanie, czy mozna exportowac - gdy data od >= 1.12.2019 - nowa wersja pliku
            if (CzyFakturyZakupu)
                if (!((ZakresDat._DataOd.Year >= 2019 && (ZakresDat._DataOd.Year >= 2020 || ZakresDat._DataOd.Month >= 12)) ||
                    (ZakresDat._DataDo.Year <= 2019 && (ZakresDat._DataDo.Year != 2019 || ZakresDat._DataDo.Month != 12))))
                {
                    // The check lets a range through only if it lies wholly on one side of the
                    // December 2019 boundary. Either DataOd is in December 2019 or later, or
                    // DataDo is in November 2019 or earlier. For example, Nov 2019 to Jan 2020 is
                    // rejected, Dec 2019 to Jan 2020 passes, and Jan to Nov 2019 passes. Each side
                    // gets a different JPK_FA variant further down, so one file cannot cover both.
                    MessageBox.Show("W wybranym zakresie dat obowiązują 2 wersje plików JPK_FA." + Environment.NewLine + "Należy wygenerować osobny plik dla każdego okresu.", "UWAGA!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // This return happens before the data query, so a range that mixes both JPK_FA
                    // variants costs no database work. The check guards only the invoice file. The
                    // VAT register picks its layout by the semaphore and the year of DataOd
                    // instead.
                    return false;
                }

            // The query receives the selected date ranges, the selected location IDs, the three
            // file-kind flags, the options for natural persons, sale dates and simplified
            // invoices, and the logged-in employee. The branches below read all register, invoice
            // and warehouse rows from this DataSet. Only a few lookups go elsewhere: the default
            // currency, the VAT rates, the location number and the stored-file check.
            DataSet DS = SqlKomendy.DaneDlaJPK(P, ZakresDat.WybraneDaty, listaWyboruLokali1.WybraneID, CzyMagazyn, CzyFakturySprzedazy, CzyFakturyZakupu, chCzyFakturyFizyczni.Checked, chCzyWgDatSprzedazy.Checked, chCzyFakturyUproszczone.Checked, ZalogowanyUzytkownik.IDPracownika);
            // The code below indexes tables 0 to 5 by position. Table 0 holds the warehouses, 1
            // the warehouse document headers, 2 the warehouse document lines, 3 the VAT register
            // rows, 4 the invoices and 5 the invoice lines. Fewer than six tables means nothing
            // can be built, whichever file kind was chosen.
            if ((DS == null) || (DS.Tables.Count < 6))
            {
                // A null result and a result with too few tables get the same message. The method
                // then ends before any document is created.
                MessageBox.Show("Brak danych", "UWAGA!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Each branch sets SciezkaPliku before saving. The warehouse branch overwrites it once
            // per warehouse, but the closing message that uses it only runs for kinds 1 and 2.
            string SciezkaPliku = string.Empty;
            // doc is assigned inside every case before its first use. The warehouse branch assigns
            // a fresh XmlDocument for each warehouse.
            XmlDocument doc;
            // Once a branch has created its document, mainNode points at that document's root.
            // Every top-level section is appended to it, so the order of these AppendChild calls
            // is the order of the sections in the saved file.
            XmlNode mainNode = null;
            // The two VAT layouts and the invoice file each read exactly one document into this
            // DataSet. The warehouse branch creates its own DataSet per warehouse instead of using
            // this one.
            DataSet DSPodgladJPK = new DataSet();
            string Sufix = string.Empty;
            // The location number goes into the file name only when exactly one location is
            // chosen. With several locations the name has no suffix, for example
            // "JPK_VAT_202001311230.XML".
            if (listaWyboruLokali1.WybraneIDLista.Count == 1)
            {
                // The number comes from the cached location table DanePobraneKlasa.Lokale, looked
                // up by the single selected location ID.
                int LOK_Nr = DanePobrane.DanePobraneKlasa.Lokale.LOK_Lokale.FindByLOK_ID(listaWyboruLokali1.WybraneIDLista[0]).LOK_Nr;
                // With location number 7, the VAT file is named like "JPK_VAT7_202001311230.XML"
                // and the invoice file like "JPK_FA7_202001311230.XML". Warehouse files use the
                // warehouse number in that place instead of this suffix.
                Sufix = LOK_Nr.ToString();
            }
            // Minute precision only. Two exports of the same kind and location within one minute
            // get the same name, and the later save overwrites the earlier file.
            string Timestamp = DateTime.Now.ToString("yyyyMMddHHmm");
            // The combo value is read once here. The settled CelZlozenia is written into the
            // header of whichever file is built, including every warehouse file of kind 3.
            int CelZlozenia = Convert.ToInt32(cbCelZlozenia.EditValue);
            // Value 1 means a first submission and is written as 1. Otherwise the correction
            // number from numNrKorekty is used, but only when that field is visible and the period
            // starts after 2017. In every other case the combo value itself is written.
            bool PierwszaWysylka = CelZlozenia == 1;
            // With the combo at 1, the correction number is ignored even when numNrKorekty is
            // shown. For example, combo value 2 with numNrKorekty at 3 writes 3 for a period
            // starting in 2020, but writes the combo's 2 for a period starting in 2017.
            if (PierwszaWysylka)
                CelZlozenia = 1;
            else if (numNrKorekty.Visible && ZakresDat._DataOd.Year > 2017)
                CelZlozenia = Convert.ToInt32(numNrKorekty.Value);

            // Each case builds and saves its own file. Only kinds 1, 2 and 3 have a case, and any
            // other value goes straight to the closing message test and the final return.
            switch (RodzajPliku)
            {
                // The VAT register reads only table 3. The warehouse tables 0 to 2 and the invoice
                // tables 4 and 5 are left untouched in this case.
                case 1:
                    // Semaphore value "1" keeps the older JPK_VAT layout (variants 2 and 3) with
                    // separate sales and purchase sections. Any other value produces the JPK_V7M
                    // layout with Ewidencja and an optional Deklaracja.
                    if (Narzedzia.Semafory._WartoscSemafora("JPK.StaraWersja") == "1")
                    {
                        // Variant 3 is the default. Periods starting before 2018 fall back to
                        // variant 2, which uses a different namespace, header fields and Podmiot1
                        // structure.
                        int WariantFormularza = 3;
                        // The variant depends only on the year of DataOd. A range running from
                        // December 2017 into January 2018 therefore gets variant 2, and one
                        // starting in January 2018 gets variant 3.
                        if (ZakresDat._DataOd.Year < 2018)
                            WariantFormularza = 2;

                        // The name combines the location suffix and the minute timestamp computed
                        // above. It is kept in NazwaPliku because the optional database copy below
                        // is stored and looked up under this name.
                        NazwaPliku = "JPK_VAT" + Sufix + "_" + Timestamp + ".XML";
                        // tbLokalizacja.Text is joined to the name with a backslash and passed to
                        // Path.GetFullPath. A relative folder is therefore resolved against the
                        // current working directory.
                        SciezkaPliku = Path.GetFullPath(tbLokalizacja.Text + "\\" + NazwaPliku);

                        // The namespace must be chosen before the root is built, because every
                        // unprefixed element below takes its namespace from the root. Changing it
                        // here moves every such element of the file into the new namespace.
                        XNamespace ns = "http://jpk.mf.gov.pl/wzor/2017/11/13/1113/";
                        // Variant 2 is the only case that swaps the namespace; variant 3 keeps the
                        // value assigned just above.
                        if (WariantFormularza == 2)
                            ns = (XNamespace)"http://jpk.mf.gov.pl/wzor/2016/10/26/10261/";
                        // The root is built with LINQ to XML only to get the namespace
                        // declarations right. The etd prefix is declared on the root, so the etd
                        // elements created later reuse this prefix instead of declaring their own.
                        // The result is then reloaded into an XmlDocument, which is what the rest
                        // of the method builds on.
                        XElement elem = new XElement(ns + "JPK", new XAttribute(XNamespace.Xmlns + "etd", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/"),
                                                                          new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"));
                        doc = new XmlDocument();
                        // The XElement is turned into text with its ToString and prefixed with an
                        // XML declaration that names UTF-8. XmlDocument.Save later writes both the
                        // database copy and the disk file in the encoding named by that
                        // declaration.
                        doc.LoadXml("<?xml version='1.0' encoding='UTF-8'?>" + elem);
                        mainNode = doc.DocumentElement;

                        //naglówek
                        XmlElement elem_Naglowek = doc.CreateElement("Naglowek", doc.DocumentElement.NamespaceURI);
                        // The header is attached before it is filled. This keeps it the first
                        // child of the root, whatever is appended later.
                        mainNode.AppendChild(elem_Naglowek);
                        // Every unprefixed element is created with the root's namespace URI. The
                        // root declares that URI as its default namespace, so child elements are
                        // written without extra xmlns attributes.
                        XmlElement elem_KodFormularza = doc.CreateElement("KodFormularza", doc.DocumentElement.NamespaceURI);
                        elem_KodFormularza.InnerText = "JPK_VAT";
                        // Header attributes are created without a namespace, so they are written
                        // unprefixed on KodFormularza.
                        XmlAttribute kodSyst = doc.CreateAttribute("kodSystemowy");
                        kodSyst.Value = (WariantFormularza == 3 ? "JPK_VAT (3)" : "JPK_VAT (2)");
                        XmlAttribute wersja = doc.CreateAttribute("wersjaSchemy");
                        wersja.Value = (WariantFormularza == 3 ? "1-1" : "1-0");
                        elem_KodFormularza.Attributes.Append(kodSyst);
                        elem_KodFormularza.Attributes.Append(wersja);
                        elem_Naglowek.AppendChild(elem_KodFormularza);
                        XmlElement elem_WariantFormularza = doc.CreateElement("WariantFormularza", doc.DocumentElement.NamespaceURI);
                        // The number written here is the same WariantFormularza that chose the
                        // namespace and the header fields just above, so the three always agree.
                        elem_WariantFormularza.InnerText = (WariantFormularza).ToString();
                        elem_Naglowek.AppendChild(elem_WariantFormularza);
                        XmlElement elem_CelZlozenia = doc.CreateElement("CelZlozenia", doc.DocumentElement.NamespaceURI);
                        // CelZlozenia is the value settled before the switch: 1 for a first
                        // submission, otherwise the correction number or the combo value.
                        elem_CelZlozenia.InnerText = (CelZlozenia).ToString();
                        elem_Naglowek.AppendChild(elem_CelZlozenia);
                        XmlElement elem_DataWytworzeniaJPK = doc.CreateElement("DataWytworzeniaJPK", doc.DocumentElement.NamespaceURI);
                        // Local time is formatted as yyyy-MM-ddTHH:mm:ss and "Z" is appended to
                        // it. It is not converted to UTC first.
                        elem_DataWytworzeniaJPK.InnerText = (DateTime.Now.ToString("s") + "Z");
                        elem_Naglowek.AppendChild(elem_DataWytworzeniaJPK);
                        XmlElement elem_DataOd = doc.CreateElement("DataOd", doc.DocumentElement.NamespaceURI);
                        // DataOd is written as entered, even if it lies in the future. Only DataDo
                        // is capped at today.
                        elem_DataOd.InnerText = DataString(ZakresDat._DataOd);
                        elem_Naglowek.AppendChild(elem_DataOd);
                        XmlElement elem_DataDo = doc.CreateElement("DataDo", doc.DocumentElement.NamespaceURI);
                        // A period that ends in the future is capped at today, so the header never
                        // declares a DataDo later than the day of generation.
                        elem_DataDo.InnerText = DataString(ZakresDat._DataDo > DateTime.Now ? DateTime.Now : ZakresDat._DataDo);
                        elem_Naglowek.AppendChild(elem_DataDo);
                        // Variant 2 needs the default currency and the tax office code in the
                        // header. Variant 3 replaces both with the system name.
                        if (WariantFormularza == 2)
                        {
                            XmlElement elem_DomyslnyKodWaluty = doc.CreateElement("DomyslnyKodWaluty", doc.DocumentElement.NamespaceURI);
                            // The currency code comes from
                            // DanePobraneKlasa.PobierzSkrotDomyslnejWaluty and applies to the
                            // whole file. The rows of this layout carry no currency of their own.
                            elem_DomyslnyKodWaluty.InnerText = DanePobrane.DanePobraneKlasa.PobierzSkrotDomyslnejWaluty();
                            elem_Naglowek.AppendChild(elem_DomyslnyKodWaluty);
                            XmlElement elem_KodUrzedu = doc.CreateElement("KodUrzedu", doc.DocumentElement.NamespaceURI);
                            // The tax office code is taken from the text box as typed, only
                            // trimmed. Nothing checks it, so an empty box writes an empty
                            // KodUrzedu element.
                            elem_KodUrzedu.InnerText = tbKodUrzedu.Text.Trim();
                            elem_Naglowek.AppendChild(elem_KodUrzedu);
                        }
                        else if (WariantFormularza == 3)
                        {
                            XmlElement elem_NazwaSystemu = doc.CreateElement("NazwaSystemu", doc.DocumentElement.NamespaceURI);
                            // The system name is a fixed literal, not read from any configuration.
                            elem_NazwaSystemu.InnerText = "S4H";
                            elem_Naglowek.AppendChild(elem_NazwaSystemu);
                        }

                        // Variant 2 identifies the taxpayer with etd-prefixed NIP, name and REGON
                        // plus a full postal address. Variant 3 only needs NIP, name and the
                        // optional mail, all in the root namespace.
                        if (WariantFormularza == 2)
                        {
                            //podmiot1
                            XmlElement elem_Podmiot1 = doc.CreateElement("Podmiot1", doc.DocumentElement.NamespaceURI);
                            // Podmiot1 is appended right after the header, so every register row
                            // appended later follows it in the file.
                            mainNode.AppendChild(elem_Podmiot1);
                            XmlElement elem_IdentyfikatorPodmiotu = doc.CreateElement("IdentyfikatorPodmiotu", doc.DocumentElement.NamespaceURI);
                            elem_Podmiot1.AppendChild(elem_IdentyfikatorPodmiotu);
                            // The element uses the same prefix and URI that the root already
                            // declares for etd. The serializer therefore reuses the root's
                            // declaration instead of adding one here.
                            XmlElement elem_NIP = doc.CreateElement("etd", "NIP", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                            // Dashes are removed, so a NIP entered as "123-456-78-90" is written
                            // as "1234567890".
                            elem_NIP.InnerText = Parametry.FirmaNIP.Replace("-", "").Trim();
                            elem_IdentyfikatorPodmiotu.AppendChild(elem_NIP);
                            XmlElement elem_PelnaNazwa = doc.CreateElement("etd", "PelnaNazwa", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                            // Both name lines are joined with one space. If FirmaNazwa2 is empty,
                            // the result ends with a trailing space.
                            elem_PelnaNazwa.InnerText = Parametry.FirmaNazwa1.Trim() + " " + Parametry.FirmaNazwa2.Trim();
                            elem_IdentyfikatorPodmiotu.AppendChild(elem_PelnaNazwa);
                            XmlElement elem_REGON = doc.CreateElement("etd", "REGON", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                            // REGON is written exactly as stored, without Trim, unlike the other
                            // company fields.
                            elem_REGON.InnerText = Parametry.FirmaREGON;
                            elem_IdentyfikatorPodmiotu.AppendChild(elem_REGON);
                            XmlElement elem_AdresPodmiotu = doc.CreateElement("AdresPodmiotu", doc.DocumentElement.NamespaceURI);
                            elem_Podmiot1.AppendChild(elem_AdresPodmiotu);
                            XmlElement elem_KodKraju = doc.CreateElement("KodKraju", doc.DocumentElement.NamespaceURI);
                            // The country code is the fixed value "PL", whatever the configuration
                            // says.
                            elem_KodKraju.InnerText = "PL";
                            elem_AdresPodmiotu.AppendChild(elem_KodKraju);
                            XmlElement elem_Wojewodztwo = doc.CreateElement("Wojewodztwo", doc.DocumentElement.NamespaceURI);
                            // Voivodeship, district, municipality and post office come from
                            // configuration fields that the opening check does not test, so any of
                            // them may be written empty.
                            elem_Wojewodztwo.InnerText = Parametry.PAR_FirmaWojewodztwo.Trim();
                            elem_AdresPodmiotu.AppendChild(elem_Wojewodztwo);
                            XmlElement elem_Powiat = doc.CreateElement("Powiat", doc.DocumentElement.NamespaceURI);
                            elem_Powiat.InnerText = Parametry.PAR_FirmaPowiat.Trim();
                            elem_AdresPodmiotu.AppendChild(elem_Powiat);
                            XmlElement elem_Gmina = doc.CreateElement("Gmina", doc.DocumentElement.NamespaceURI);
                            elem_Gmina.InnerText = Parametry.PAR_FirmaGmina.Trim();
                            elem_AdresPodmiotu.AppendChild(elem_Gmina);
                            XmlElement elem_Ulica = doc.CreateElement("Ulica", doc.DocumentElement.NamespaceURI);
                            // NazwaUlicy is the street part from the split at the top of the
                            // method. It is the whole address when no space followed by a digit
                            // was found.
                            elem_Ulica.InnerText = NazwaUlicy;
                            elem_AdresPodmiotu.AppendChild(elem_Ulica);
                            XmlElement elem_NrDomu = doc.CreateElement("NrDomu", doc.DocumentElement.NamespaceURI);
                            // NrDomu comes from the address split above and holds everything
                            // after the street, for example "12/3a".
                            elem_NrDomu.InnerText = NrDomu;
                            elem_AdresPodmiotu.AppendChild(elem_NrDomu);
                            XmlElement elem_Miejscowosc = doc.CreateElement("Miejscowosc", doc.DocumentElement.NamespaceURI);
                            // Town and postal code are trimmed but not checked here, so empty
                            // values produce empty elements.
                            elem_Miejscowosc.InnerText = Parametry.FirmaMiejscowosc.Trim();
                            elem_AdresPodmiotu.AppendChild(elem_Miejscowosc);
                            XmlElement elem_KodPocztowy = doc.CreateElement("KodPocztowy", doc.DocumentElement.NamespaceURI);
                            elem_KodPocztowy.InnerText = Parametry.FirmaKodPocztowy.Trim();
                            elem_AdresPodmiotu.AppendChild(elem_KodPocztowy);
                            XmlElement elem_Poczta = doc.CreateElement("Poczta", doc.DocumentElement.NamespaceURI);
                            elem_Poczta.InnerText = Parametry.PAR_FirmaPoczta.Trim();
                            elem_AdresPodmiotu.AppendChild(elem_Poczta);
                        }
                        else if (WariantFormularza == 3)
                        {
                            // In variant 3, NIP and name sit directly under Podmiot1 in the root
                            // namespace, with no IdentyfikatorPodmiotu wrapper, no REGON and no
                            // postal address.
                            XmlElement elem_Podmiot1 = doc.CreateElement("Podmiot1", doc.DocumentElement.NamespaceURI);
                            mainNode.AppendChild(elem_Podmiot1);
                            XmlElement elem_NIP = doc.CreateElement("NIP", doc.DocumentElement.NamespaceURI);
                            elem_NIP.InnerText = Parametry.FirmaNIP.Replace("-", "").Trim();
                            elem_Podmiot1.AppendChild(elem_NIP);
                            XmlElement elem_PelnaNazwa = doc.CreateElement("PelnaNazwa", doc.DocumentElement.NamespaceURI);
                            elem_PelnaNazwa.InnerText = Parametry.FirmaNazwa1.Trim() + " " + Parametry.FirmaNazwa2.Trim();
                            elem_Podmiot1.AppendChild(elem_PelnaNazwa);
                            // The mail is trimmed before the length test, so a mail made only of
                            // spaces would count as empty. The opening check already refuses that
                            // case.
                            string mail = Parametry.PAR_FirmaMailDoFirmy.Trim();
                            // Always true, because the guard at the start of the method refuses an
                            // empty mail.
                            if (mail.Length > 0)
                            {
                                XmlElement elem_Email = doc.CreateElement("Email", doc.DocumentElement.NamespaceURI);
                                elem_Email.InnerText = mail;
                                elem_Podmiot1.AppendChild(elem_Email);
                            }
                        }

                        //sprzedaz
                        int IloscWierszySprzedazy = 0;
                        // A decimal accumulator keeps the sum of two-decimal amounts exact, so the
                        // control value matches the row values to the grosz.
                        decimal SumaPodatekNalezny = 0;
                        // Table 3 mixes sales and purchases, told apart by CzySprzedaz. It is read
                        // twice, once for each section, so the LP numbers in each section restart
                        // at 1.
                        foreach (DataRow R in DS.Tables[3].Rows)
                        {
                            // CzySprzedaz must hold a boolean or a value that Convert.ToBoolean
                            // accepts. This pass handles the rows where it is true and leaves the
                            // rest to the purchase pass further down.
                            if (Convert.ToBoolean(R["CzySprzedaz"]))
                            {
                                // The counter is raised before the row is built, so the first
                                // sales row gets LpSprzedazy 1 and the last one gets the final
                                // count.
                                IloscWierszySprzedazy++;
                                // Only these tax columns add up to PodatekNalezny: K16, 18, 20,
                                // 24, 26, 28, 30, 33, 35, 36 and 38. The other K columns are
                                // written to the row but are not summed. For example, K16 = 23.00
                                // and K18 = 8.00 on one row add 31.00.
                                SumaPodatekNalezny += Convert.ToDecimal(R["K16"]) + Convert.ToDecimal(R["K18"]) + Convert.ToDecimal(R["K20"]); //suma glowna
                                SumaPodatekNalezny += Convert.ToDecimal(R["K24"]) + Convert.ToDecimal(R["K26"]) + Convert.ToDecimal(R["K28"]);
                                SumaPodatekNalezny += Convert.ToDecimal(R["K30"]) + Convert.ToDecimal(R["K33"]) + Convert.ToDecimal(R["K35"]);
                                SumaPodatekNalezny += Convert.ToDecimal(R["K36"]) + Convert.ToDecimal(R["K38"]);

                                //sprzedaz 
                                XmlElement elem_SprzedazWiersz = doc.CreateElement("SprzedazWiersz", doc.DocumentElement.NamespaceURI);
                                // The typ="G" attribute belongs only to variant 2 and is not
                                // written for variant 3.
                                if (WariantFormularza < 3)
                                {
                                    XmlAttribute attr_typ = doc.CreateAttribute("typ");
                                    attr_typ.Value = "G";
                                    elem_SprzedazWiersz.Attributes.Append(attr_typ);
                                }
                                // In this layout each sales row hangs directly on the root, after
                                // Podmiot1. Because SprzedazCtrl is appended only after the loop,
                                // it comes after all the rows.
                                mainNode.AppendChild(elem_SprzedazWiersz);
                                // LpSprzedazy is the running count of sales rows, so it also
                                // numbers the row being written.
                                XmlElement elem_LpSprzedazy = doc.CreateElement("LpSprzedazy", doc.DocumentElement.NamespaceURI); elem_LpSprzedazy.InnerText = IloscWierszySprzedazy.ToString(); elem_SprzedazWiersz.AppendChild(elem_LpSprzedazy);

                                XmlElement elem_NrKontrahenta = doc.CreateElement("NrKontrahenta", doc.DocumentElement.NamespaceURI);
                                // Dashes are removed and the result trimmed, so " 123-456-78-90 "
                                // becomes "1234567890". Other characters, such as spaces inside
                                // the number or a country prefix, stay as stored.
                                elem_NrKontrahenta.InnerText = R["NIP"].ToString().Replace("-", "").Trim();
                                // The schema does not accept an empty counterparty number, so
                                // "BRAK" is written instead, for example for sales to private
                                // persons.
                                if (elem_NrKontrahenta.InnerText.Length == 0)
                                    elem_NrKontrahenta.InnerText = "BRAK";
                                elem_SprzedazWiersz.AppendChild(elem_NrKontrahenta);
                                XmlElement elem_NazwaKontrahenta = doc.CreateElement("NazwaKontrahenta", doc.DocumentElement.NamespaceURI);
                                // The name is trimmed and may be written empty. In this layout
                                // only the number has a substitute for an empty value.
                                elem_NazwaKontrahenta.InnerText = R["NazwaKontrahenta"].ToString().Trim();
                                elem_SprzedazWiersz.AppendChild(elem_NazwaKontrahenta);

                                // The address element is always written. An empty address becomes
                                // "---" instead of leaving the element out.
                                if (R["AdresKontrahenta"].ToString().Trim().Length > 0)
                                {
                                    XmlElement elem_AdresKontrahenta = doc.CreateElement("AdresKontrahenta", doc.DocumentElement.NamespaceURI);
                                    elem_AdresKontrahenta.InnerText = R["AdresKontrahenta"].ToString().Trim(); elem_SprzedazWiersz.AppendChild(elem_AdresKontrahenta);
                                }
                                else
                                {
                                    XmlElement elem_AdresKontrahenta = doc.CreateElement("AdresKontrahenta", doc.DocumentElement.NamespaceURI);
                                    elem_AdresKontrahenta.InnerText = "---"; elem_SprzedazWiersz.AppendChild(elem_AdresKontrahenta);
                                }

                                // DowodSprzedazy takes the trimmed document number from the Numer
                                // column.
                                XmlElement elem_DowodSprzedazy = doc.CreateElement("DowodSprzedazy", doc.DocumentElement.NamespaceURI); elem_DowodSprzedazy.InnerText = R["Numer"].ToString().Trim(); elem_SprzedazWiersz.AppendChild(elem_DowodSprzedazy);
                                // Both row dates go through DataString, the same helper the header
                                // dates use, so every date in the file shares one format.
                                XmlElement elem_DataWystawienia = doc.CreateElement("DataWystawienia", doc.DocumentElement.NamespaceURI); elem_DataWystawienia.InnerText = DataString(R["DataWystawienia"]); elem_SprzedazWiersz.AppendChild(elem_DataWystawienia);
                                XmlElement elem_DataSprzedazy = doc.CreateElement("DataSprzedazy", doc.DocumentElement.NamespaceURI); elem_DataSprzedazy.InnerText = DataString(R["DataSprzedazy"]); elem_SprzedazWiersz.AppendChild(elem_DataSprzedazy);
                                // ToString uses the current culture, which gives a decimal comma
                                // under Polish settings. The comma is replaced to get the dot that
                                // the XML decimal type needs, so "1234,50" becomes "1234.50".
                                XmlElement elem_K_10 = doc.CreateElement("K_10", doc.DocumentElement.NamespaceURI); elem_K_10.InnerText = R["K10"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_10);
                                // A NULL amount reaches ToString as DBNull, which gives an empty
                                // string, so the element is written with no text. The summed
                                // columns are different: Convert.ToDecimal does not accept DBNull,
                                // so those columns must hold a value in every sales row.
                                XmlElement elem_K_11 = doc.CreateElement("K_11", doc.DocumentElement.NamespaceURI); elem_K_11.InnerText = R["K11"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_11);
                                // decimal.ToString keeps the stored scale and adds no thousands
                                // separator. A value stored as 1500.50 appears as "1500,50" under
                                // Polish settings and is written as "1500.50".
                                XmlElement elem_K_12 = doc.CreateElement("K_12", doc.DocumentElement.NamespaceURI); elem_K_12.InnerText = R["K12"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_12);
                                XmlElement elem_K_13 = doc.CreateElement("K_13", doc.DocumentElement.NamespaceURI); elem_K_13.InnerText = R["K13"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_13);
                                XmlElement elem_K_14 = doc.CreateElement("K_14", doc.DocumentElement.NamespaceURI); elem_K_14.InnerText = R["K14"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_14);
                                XmlElement elem_K_15 = doc.CreateElement("K_15", doc.DocumentElement.NamespaceURI); elem_K_15.InnerText = R["K15"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_15);
                                // K_16 is one of the summed columns. The text written here and the
                                // amount added to SumaPodatekNalezny come from the same cell, so
                                // the row and the control sum stay consistent.
                                XmlElement elem_K_16 = doc.CreateElement("K_16", doc.DocumentElement.NamespaceURI); elem_K_16.InnerText = R["K16"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_16);
                                XmlElement elem_K_17 = doc.CreateElement("K_17", doc.DocumentElement.NamespaceURI); elem_K_17.InnerText = R["K17"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_17);
                                XmlElement elem_K_18 = doc.CreateElement("K_18", doc.DocumentElement.NamespaceURI); elem_K_18.InnerText = R["K18"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_18);
                                XmlElement elem_K_19 = doc.CreateElement("K_19", doc.DocumentElement.NamespaceURI); elem_K_19.InnerText = R["K19"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_19);
                                XmlElement elem_K_20 = doc.CreateElement("K_20", doc.DocumentElement.NamespaceURI); elem_K_20.InnerText = R["K20"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_20);
                                XmlElement elem_K_21 = doc.CreateElement("K_21", doc.DocumentElement.NamespaceURI); elem_K_21.InnerText = R["K21"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_21);
                                XmlElement elem_K_22 = doc.CreateElement("K_22", doc.DocumentElement.NamespaceURI); elem_K_22.InnerText = R["K22"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_22);
                                XmlElement elem_K_23 = doc.CreateElement("K_23", doc.DocumentElement.NamespaceURI); elem_K_23.InnerText = R["K23"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_23);
                                XmlElement elem_K_24 = doc.CreateElement("K_24", doc.DocumentElement.NamespaceURI); elem_K_24.InnerText = R["K24"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_24);
                                XmlElement elem_K_25 = doc.CreateElement("K_25", doc.DocumentElement.NamespaceURI); elem_K_25.InnerText = R["K25"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_25);
                                XmlElement elem_K_26 = doc.CreateElement("K_26", doc.DocumentElement.NamespaceURI); elem_K_26.InnerText = R["K26"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_26);
                                XmlElement elem_K_27 = doc.CreateElement("K_27", doc.DocumentElement.NamespaceURI); elem_K_27.InnerText = R["K27"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_27);
                                XmlElement elem_K_28 = doc.CreateElement("K_28", doc.DocumentElement.NamespaceURI); elem_K_28.InnerText = R["K28"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_28);
                                XmlElement elem_K_29 = doc.CreateElement("K_29", doc.DocumentElement.NamespaceURI); elem_K_29.InnerText = R["K29"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_29);
                                XmlElement elem_K_30 = doc.CreateElement("K_30", doc.DocumentElement.NamespaceURI); elem_K_30.InnerText = R["K30"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_30);
                                XmlElement elem_K_31 = doc.CreateElement("K_31", doc.DocumentElement.NamespaceURI); elem_K_31.InnerText = R["K31"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_31);
                                XmlElement elem_K_32 = doc.CreateElement("K_32", doc.DocumentElement.NamespaceURI); elem_K_32.InnerText = R["K32"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_32);
                                XmlElement elem_K_33 = doc.CreateElement("K_33", doc.DocumentElement.NamespaceURI); elem_K_33.InnerText = R["K33"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_33);
                                XmlElement elem_K_34 = doc.CreateElement("K_34", doc.DocumentElement.NamespaceURI); elem_K_34.InnerText = R["K34"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_34);
                                XmlElement elem_K_35 = doc.CreateElement("K_35", doc.DocumentElement.NamespaceURI); elem_K_35.InnerText = R["K35"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_35);
                                XmlElement elem_K_36 = doc.CreateElement("K_36", doc.DocumentElement.NamespaceURI); elem_K_36.InnerText = R["K36"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_36);
                                XmlElement elem_K_37 = doc.CreateElement("K_37", doc.DocumentElement.NamespaceURI); elem_K_37.InnerText = R["K37"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_37);
                                XmlElement elem_K_38 = doc.CreateElement("K_38", doc.DocumentElement.NamespaceURI); elem_K_38.InnerText = R["K38"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_38);
                                // K_39 is the last amount of the row. In this layout the document
                                // type and flags follow the amounts, whereas the V7M layout below
                                // appends its flags before the amounts.
                                XmlElement elem_K_39 = doc.CreateElement("K_39", doc.DocumentElement.NamespaceURI); elem_K_39.InnerText = R["K39"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_39);

                                // KodyJPK is searched with plain substring matching. The first
                                // matching document type wins in the order RO, WEW, FP. Every flag
                                // element below is always written, and it is left empty when its
                                // code is absent.
                                string KodyJPK = R["KodyJPK"].ToString();
                                XmlElement elem_TypDokumentu = doc.CreateElement("TypDokumentu", doc.DocumentElement.NamespaceURI);
                                // If none of RO, WEW or FP is present, TypDokumentu is still
                                // appended, with empty text.
                                if (KodyJPK.Contains("RO"))
                                    elem_TypDokumentu.InnerText = "RO";
                                else if (KodyJPK.Contains("WEW"))
                                    elem_TypDokumentu.InnerText = "WEW";
                                else if (KodyJPK.Contains("FP"))
                                    elem_TypDokumentu.InnerText = "FP";
                                elem_SprzedazWiersz.AppendChild(elem_TypDokumentu);
                                // Each GTU element is created for every sales row and only gets
                                // the text "1" when its code occurs in KodyJPK. A row with no GTU
                                // codes therefore still carries thirteen empty GTU elements.
                                XmlElement elem_GTU_01 = doc.CreateElement("GTU_01", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_01"))
                                    elem_GTU_01.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_01);
                                XmlElement elem_GTU_02 = doc.CreateElement("GTU_02", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_02"))
                                    elem_GTU_02.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_02);
                                XmlElement elem_GTU_03 = doc.CreateElement("GTU_03", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_03"))
                                    elem_GTU_03.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_03);
                                XmlElement elem_GTU_04 = doc.CreateElement("GTU_04", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_04"))
                                    elem_GTU_04.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_04);
                                XmlElement elem_GTU_05 = doc.CreateElement("GTU_05", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_05"))
                                    elem_GTU_05.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_05);
                                XmlElement elem_GTU_06 = doc.CreateElement("GTU_06", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_06"))
                                    elem_GTU_06.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_06);
                                XmlElement elem_GTU_07 = doc.CreateElement("GTU_07", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_07"))
                                    elem_GTU_07.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_07);
                                XmlElement elem_GTU_08 = doc.CreateElement("GTU_08", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_08"))
                                    elem_GTU_08.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_08);
                                XmlElement elem_GTU_09 = doc.CreateElement("GTU_09", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_09"))
                                    elem_GTU_09.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_09);
                                // The codes are searched with their leading zero, so "GTU_01" does
                                // not match inside "GTU_10" or "GTU_11", and each GTU flag follows
                                // only its own code.
                                XmlElement elem_GTU_10 = doc.CreateElement("GTU_10", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_10"))
                                    elem_GTU_10.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_10);
                                XmlElement elem_GTU_11 = doc.CreateElement("GTU_11", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_11"))
                                    elem_GTU_11.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_11);
                                XmlElement elem_GTU_12 = doc.CreateElement("GTU_12", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_12"))
                                    elem_GTU_12.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_12);
                                XmlElement elem_GTU_13 = doc.CreateElement("GTU_13", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("GTU_13"))
                                    elem_GTU_13.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_GTU_13);
                                XmlElement elem_SW = doc.CreateElement("SW", doc.DocumentElement.NamespaceURI);
                                // This is a substring test, so any code containing "SW" also sets
                                // this flag.
                                if (KodyJPK.Contains("SW"))
                                    elem_SW.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_SW);
                                XmlElement elem_EE = doc.CreateElement("EE", doc.DocumentElement.NamespaceURI);
                                // This is a substring test, so any code containing "EE" also sets
                                // this flag.
                                if (KodyJPK.Contains("EE"))
                                    elem_EE.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_EE);
                                XmlElement elem_TP = doc.CreateElement("TP", doc.DocumentElement.NamespaceURI);
                                // This is a substring test, so TP is also found inside longer
                                // codes that contain it.
                                if (KodyJPK.Contains("TP"))
                                    elem_TP.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_TP);
                                // TT_WNT and TT_D are tested independently, so a row whose KodyJPK
                                // holds both codes gets both flags set.
                                XmlElement elem_TT_WNT = doc.CreateElement("TT_WNT", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("TT_WNT"))
                                    elem_TT_WNT.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_TT_WNT);
                                XmlElement elem_TT_D = doc.CreateElement("TT_D", doc.DocumentElement.NamespaceURI);
                                // A substring test for "TT_D" does not collide with "TT_WNT".
                                if (KodyJPK.Contains("TT_D"))
                                    elem_TT_D.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_TT_D);
                                // "MR_T" and "MR_UZ" do not contain each other, so each of these
                                // two flags follows only its own code.
                                XmlElement elem_MR_T = doc.CreateElement("MR_T", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("MR_T"))
                                    elem_MR_T.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_MR_T);
                                XmlElement elem_MR_UZ = doc.CreateElement("MR_UZ", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("MR_UZ"))
                                    elem_MR_UZ.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_MR_UZ);
                                // I_42 and I_63 are each set only when their exact text occurs in
                                // KodyJPK. Both elements are written on every row either way.
                                XmlElement elem_I_42 = doc.CreateElement("I_42", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("I_42"))
                                    elem_I_42.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_I_42);
                                XmlElement elem_I_63 = doc.CreateElement("I_63", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("I_63"))
                                    elem_I_63.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_I_63);
                                XmlElement elem_B_SPV = doc.CreateElement("B_SPV", doc.DocumentElement.NamespaceURI);
                                // The trailing semicolon keeps "B_SPV_DOSTAWA" and
                                // "B_SPV_PROWIZJA" from also setting B_SPV. This assumes the codes
                                // in KodyJPK end with ";".
                                if (KodyJPK.Contains("B_SPV;"))
                                    elem_B_SPV.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_B_SPV);
                                XmlElement elem_B_SPV_DOSTAWA = doc.CreateElement("B_SPV_DOSTAWA", doc.DocumentElement.NamespaceURI);
                                // The two longer B_SPV codes are matched by their full text, so
                                // each one sets only its own flag.
                                if (KodyJPK.Contains("B_SPV_DOSTAWA"))
                                    elem_B_SPV_DOSTAWA.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_B_SPV_DOSTAWA);
                                XmlElement elem_B_SPV_PROWIZJA = doc.CreateElement("B_SPV_PROWIZJA", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("B_SPV_PROWIZJA"))
                                    elem_B_SPV_PROWIZJA.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_B_SPV_PROWIZJA);
                                // MPP is tested with the same plain substring check on the sales
                                // rows here and on the purchase rows below.
                                XmlElement elem_MPP = doc.CreateElement("MPP", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("MPP"))
                                    elem_MPP.InnerText = "1";
                                elem_SprzedazWiersz.AppendChild(elem_MPP);
                            }
                        }

                        // The control section is written only when there is at least one sales
                        // row. With no sales, SprzedazCtrl is left out entirely.
                        if (IloscWierszySprzedazy > 0)
                        {
                            // SprzedazCtrl is appended to the root only after every sales row. It
                            // therefore follows them in the file and comes before the first
                            // purchase row.
                            XmlElement elem_SprzedazCtrl = doc.CreateElement("SprzedazCtrl", doc.DocumentElement.NamespaceURI);
                            mainNode.AppendChild(elem_SprzedazCtrl);
                            XmlElement elem_LiczbaWierszySprzedazy = doc.CreateElement("LiczbaWierszySprzedazy", doc.DocumentElement.NamespaceURI);
                            // The count equals the last LpSprzedazy written, because both come
                            // from the same counter.
                            elem_LiczbaWierszySprzedazy.InnerText = IloscWierszySprzedazy.ToString();
                            elem_SprzedazCtrl.AppendChild(elem_LiczbaWierszySprzedazy);
                            XmlElement elem_PodatekNalezny = doc.CreateElement("PodatekNalezny", doc.DocumentElement.NamespaceURI);
                            // Same culture handling as the row values: a sum of 1234,56 is written
                            // as "1234.56".
                            elem_PodatekNalezny.InnerText = SumaPodatekNalezny.ToString().Replace(",", ".");
                            elem_SprzedazCtrl.AppendChild(elem_PodatekNalezny);
                        }

                        //zakupy
                        int IloscWierszyZakupow = 0;
                        decimal SumaPodatekNaliczony = 0;
                        // This second pass over the same table collects the purchase rows.
                        // Purchase rows therefore always follow SprzedazCtrl in the file, whatever
                        // their order in table 3.
                        foreach (DataRow R in DS.Tables[3].Rows)
                        {
                            // Every row of table 3 goes to exactly one of the two passes,
                            // depending only on CzySprzedaz.
                            if (!Convert.ToBoolean(R["CzySprzedaz"]))
                            {
                                // The purchase counter starts at 0 on its own, so LpZakupu begins
                                // at 1 regardless of how many sales rows came before.
                                IloscWierszyZakupow++;
                                // In this layout input tax is the sum of K44 and K46 to K50. K43
                                // and K45 are written to the row but are not summed.
                                SumaPodatekNaliczony += Convert.ToDecimal(R["K44"]) + Convert.ToDecimal(R["K46"]) + Convert.ToDecimal(R["K47"]) +
                                                        Convert.ToDecimal(R["K48"]) + Convert.ToDecimal(R["K49"]) + Convert.ToDecimal(R["K50"]);

                                //zakup
                                XmlElement elem_ZakupWiersz = doc.CreateElement("ZakupWiersz", doc.DocumentElement.NamespaceURI);
                                // The same rule as on the sales rows applies: typ="G" is added
                                // only for variant 2.
                                if (WariantFormularza < 3)
                                {
                                    XmlAttribute attr_typ = doc.CreateAttribute("typ");
                                    attr_typ.Value = "G";
                                    elem_ZakupWiersz.Attributes.Append(attr_typ);
                                }
                                // Purchase rows also hang directly on the root. They follow
                                // SprzedazCtrl, or Podmiot1 when there were no sales rows.
                                mainNode.AppendChild(elem_ZakupWiersz);
                                XmlElement elem_LpZakupu = doc.CreateElement("LpZakupu", doc.DocumentElement.NamespaceURI);
                                elem_LpZakupu.InnerText = IloscWierszyZakupow.ToString();
                                elem_ZakupWiersz.AppendChild(elem_LpZakupu);

                                XmlElement elem_NrDostawcy = doc.CreateElement("NrDostawcy", doc.DocumentElement.NamespaceURI);
                                // Unlike the sales side, an empty supplier NIP is written as an
                                // empty element, with no "BRAK" substitute.
                                elem_NrDostawcy.InnerText = R["NIP"].ToString().Replace("-", "").Trim();
                                elem_ZakupWiersz.AppendChild(elem_NrDostawcy);
                                XmlElement elem_NazwaDostawcy = doc.CreateElement("NazwaDostawcy", doc.DocumentElement.NamespaceURI);
                                // The supplier name is trimmed and written even when empty.
                                elem_NazwaDostawcy.InnerText = R["NazwaKontrahenta"].ToString().Trim();
                                elem_ZakupWiersz.AppendChild(elem_NazwaDostawcy);

                                // An empty supplier address is written as "---", the same rule as
                                // for the sales address.
                                if (R["AdresKontrahenta"].ToString().Trim().Length > 0)
                                {
                                    XmlElement elem_AdresDostawcy = doc.CreateElement("AdresDostawcy", doc.DocumentElement.NamespaceURI);
                                    elem_AdresDostawcy.InnerText = R["AdresKontrahenta"].ToString().Trim();
                                    elem_ZakupWiersz.AppendChild(elem_AdresDostawcy);
                                }
                                else
                                {
                                    XmlElement elem_AdresDostawcy = doc.CreateElement("AdresDostawcy", doc.DocumentElement.NamespaceURI);
                                    elem_AdresDostawcy.InnerText = "---";
                                    elem_ZakupWiersz.AppendChild(elem_AdresDostawcy);
                                }

                                XmlElement elem_DowodZakupu = doc.CreateElement("DowodZakupu", doc.DocumentElement.NamespaceURI);
                                // DowodZakupu takes the trimmed document number from the same
                                // Numer column the sales rows use.
                                elem_DowodZakupu.InnerText = R["Numer"].ToString().Trim();
                                elem_ZakupWiersz.AppendChild(elem_DowodZakupu);
                                XmlElement elem_DataZakupu = doc.CreateElement("DataZakupu", doc.DocumentElement.NamespaceURI);
                                // The purchase date comes from the DataSprzedazy column of the
                                // same row.
                                elem_DataZakupu.InnerText = DataString(R["DataSprzedazy"]);
                                elem_ZakupWiersz.AppendChild(elem_DataZakupu);
                                XmlElement elem_DataWplywu = doc.CreateElement("DataWplywu", doc.DocumentElement.NamespaceURI);
                                // The receipt date column DataWplywu is read only for purchase
                                // rows. It goes through the same DataString helper as the other
                                // dates.
                                elem_DataWplywu.InnerText = DataString(R["DataWplywu"]);
                                elem_ZakupWiersz.AppendChild(elem_DataWplywu);
                                XmlElement elem_K_43 = doc.CreateElement("K_43", doc.DocumentElement.NamespaceURI);
                                // Purchase amounts run from K_43 to K_50 in this layout. They are
                                // converted the same way as the sales amounts, with the comma
                                // replaced by a dot, and a NULL amount gives an empty element.
                                elem_K_43.InnerText = R["K43"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_43);
                                XmlElement elem_K_44 = doc.CreateElement("K_44", doc.DocumentElement.NamespaceURI);
                                elem_K_44.InnerText = R["K44"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_44);
                                XmlElement elem_K_45 = doc.CreateElement("K_45", doc.DocumentElement.NamespaceURI);
                                elem_K_45.InnerText = R["K45"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_45);
                                XmlElement elem_K_46 = doc.CreateElement("K_46", doc.DocumentElement.NamespaceURI);
                                elem_K_46.InnerText = R["K46"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_46);
                                XmlElement elem_K_47 = doc.CreateElement("K_47", doc.DocumentElement.NamespaceURI);
                                elem_K_47.InnerText = R["K47"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_47);
                                XmlElement elem_K_48 = doc.CreateElement("K_48", doc.DocumentElement.NamespaceURI);
                                elem_K_48.InnerText = R["K48"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_48);
                                XmlElement elem_K_49 = doc.CreateElement("K_49", doc.DocumentElement.NamespaceURI);
                                elem_K_49.InnerText = R["K49"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_49);
                                XmlElement elem_K_50 = doc.CreateElement("K_50", doc.DocumentElement.NamespaceURI);
                                elem_K_50.InnerText = R["K50"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_50);

                                // KodyJPK is read again for the purchase row. Here it decides the
                                // purchase document type and the MPP and IMP flags.
                                string KodyJPK = R["KodyJPK"].ToString();
                                XmlElement elem_DokumentZakupu = doc.CreateElement("DokumentZakupu", doc.DocumentElement.NamespaceURI);
                                // The purchase document type is chosen by first match in the order
                                // MK, WEW, VAT_RR. The element is appended even when none of them
                                // matches.
                                if (KodyJPK.Contains("MK"))
                                    elem_DokumentZakupu.InnerText = "MK";
                                else if (KodyJPK.Contains("WEW"))
                                    elem_DokumentZakupu.InnerText = "WEW";
                                else if (KodyJPK.Contains("VAT_RR"))
                                    elem_DokumentZakupu.InnerText = "VAT_RR";
                                elem_ZakupWiersz.AppendChild(elem_DokumentZakupu);
                                // In this layout MPP and IMP are always written on purchase rows
                                // and left empty when absent. The V7M layout writes them only when
                                // set.
                                XmlElement elem_MPP = doc.CreateElement("MPP", doc.DocumentElement.NamespaceURI);
                                if (KodyJPK.Contains("MPP"))
                                    elem_MPP.InnerText = "1";
                                elem_ZakupWiersz.AppendChild(elem_MPP);
                                XmlElement elem_IMP = doc.CreateElement("IMP", doc.DocumentElement.NamespaceURI);
                                // IMP is matched as a substring, so any longer code that contains
                                // "IMP" also sets this flag.
                                if (KodyJPK.Contains("IMP"))
                                    elem_IMP.InnerText = "1";
                                elem_ZakupWiersz.AppendChild(elem_IMP);
                            }
                        }

                        // ZakupCtrl is written only when there is at least one purchase row.
                        if (IloscWierszyZakupow > 0)
                        {
                            // ZakupCtrl is appended after all purchase rows, so it is the last
                            // child of the root.
                            XmlElement elem_ZakupCtrl = doc.CreateElement("ZakupCtrl", doc.DocumentElement.NamespaceURI);
                            mainNode.AppendChild(elem_ZakupCtrl);
                            XmlElement elem_LiczbaWierszyZakupow = doc.CreateElement("LiczbaWierszyZakupow", doc.DocumentElement.NamespaceURI);
                            elem_LiczbaWierszyZakupow.InnerText = IloscWierszyZakupow.ToString();
                            elem_ZakupCtrl.AppendChild(elem_LiczbaWierszyZakupow);
                            XmlElement elem_PodatekNaliczony = doc.CreateElement("PodatekNaliczony", doc.DocumentElement.NamespaceURI);
                            // PodatekNaliczony is the decimal sum from the purchase pass, written
                            // with the same comma replacement as the row amounts.
                            elem_PodatekNaliczony.InnerText = SumaPodatekNaliczony.ToString().Replace(",", ".");
                            elem_ZakupCtrl.AppendChild(elem_PodatekNaliczony);
                        }
                        // Only the preview and the saving run inside this try. Exceptions raised
                        // while the document was being built above are not caught by it.
                        try
                        {
                            // The built document is read into a DataSet only to feed the preview
                            // form. Nothing is saved unless the user confirms there.
                            XmlNodeReader nodeReader = new XmlNodeReader(doc);
                            // ReadXml infers a schema from the document, so each repeated element
                            // kind, such as SprzedazWiersz or ZakupWiersz, becomes its own table
                            // in the preview DataSet.
                            DSPodgladJPK.ReadXml(nodeReader);

                            // A new preview form is created for every export and receives the
                            // DataSet, the file kind and a name.
                            FrmPodgladJPK frm = new FrmPodgladJPK();
                            // The third argument is empty here. The warehouse branch passes the
                            // warehouse name in that place.
                            frm.Start(DSPodgladJPK, RodzajPliku, string.Empty);
                            // Any dialog result other than OK, including closing the preview
                            // window, counts as a refusal and leads to the else branch, which
                            // writes nothing.
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // The rav_test.sem file in the working directory switches on
                                // storing the file in the database before it is written to disk.
                                if (File.Exists("rav_test.sem"))
                                {
                                    // Adding a new record is the default, so when no stored file
                                    // matches the same name, period and purpose, the dialog is
                                    // skipped and a new record is added.
                                    bool CzyDodacNowy = true;
                                    // The check looks for a stored file with the same name, period
                                    // and CelZlozenia. The name carries a minute timestamp, so
                                    // this normally matches only an export repeated within the
                                    // same minute.
                                    if (SqlKomendy.JPK_CzyPlikIsnieje(new SqlPolaczenie(), NazwaPliku, ZakresDat._DataOd, ZakresDat._DataDo, Convert.ToByte(CelZlozenia)))
                                    {
                                        // The three buttons map in order to the answers 1
                                        // (overwrite), 2 (add new) and 3 (cancel) that the switch
                                        // below handles.
                                        FrmPOSDialog dlg = new FrmPOSDialog("Plik dla danego okresu jest już zapisany w bazie", "Nadpisz", "Dodaj nowy", "Anukuj", FrmPOSDialog.MessageIcon.Question);
                                        // The dialog is modal. Its answer is read from
                                        // dlg._Odpowiedz only after it closes.
                                        dlg.ShowDialog();
                                        // Answer 1 overwrites the stored file, 2 adds a new record
                                        // and 3 cancels without saving anything. Any other answer
                                        // keeps the default of adding a new record.
                                        switch (dlg._Odpowiedz)
                                        {
                                            case 1:
                                                // The false value is handed to JPK_EdytujPlik below
                                                // as its add-new argument.
                                                CzyDodacNowy = false;
                                                break;
                                            case 2:
                                                CzyDodacNowy = true;
                                                break;
                                            case 3:
                                                // Cancelling here returns before the document is
                                                // serialized, so nothing is stored in the database
                                                // and no file is written.
                                                return false;
                                        }
                                    }
                                    // The document is serialized into memory so that the database
                                    // receives the same document that is then written to disk.
                                    MemoryStream ms = new MemoryStream();
                                    // Saving to a stream follows the UTF-8 declaration put on the
                                    // document when it was loaded. ms.ToArray below passes the
                                    // written bytes on.
                                    doc.Save(ms);
                                    // The record id -1 and the zero amounts are passed as they
                                    // stand. The disk file is written only after the database
                                    // reports a positive result, so a failed insert leaves no file
                                    // behind.
                                    int wynik = SqlKomendy.JPK_EdytujPlik(new SqlPolaczenie(), -1, NazwaPliku, ZakresDat._DataOd, ZakresDat._DataDo, Convert.ToByte(CelZlozenia), ms.ToArray(), 0M, 0M, 0M, CzyDodacNowy, false);
                                    // Only a positive result from JPK_EdytujPlik counts as
                                    // success. Zero or a negative value ends the export without a
                                    // file.
                                    if (wynik > 0)
                                    {
                                        // The disk file is written only after the database copy
                                        // has been stored.
                                        doc.Save(SciezkaPliku);
                                    }
                                    else
                                    {
                                        // The message is the same one that a cancelled preview
                                        // produces, so the user sees no difference between the two
                                        // cases.
                                        MBox.PokazKomunikatBledu("Plik mie został zapisany");
                                        return false;
                                    }
                                }
                                else
                                {
                                    // Without the semaphore file the confirmed document goes
                                    // straight to disk.
                                    doc.Save(SciezkaPliku);
                                }
                            }
                            else
                            {
                                // Closing the preview without OK shows the not-saved message and
                                // returns false. No database record and no file are created.
                                MBox.PokazKomunikatBledu("Plik mie został zapisany");
                                return false;
                            }
                        }
                        catch (Exception er)
                        {
                            // The exception's own message is shown and the method returns false.
                            // If the exception came from writing the disk file, a database copy
                            // stored just before it stays in place.
                            MBox.PokazKomunikatBledu(er.Message);
                            return false;
                        }
                    }
                    else
                    {
                        //nowa wersja wzoru pliku JPK_V7M (1)
                        NazwaPliku = "JPK_VAT" + Sufix + "_" + Timestamp + ".XML";
                        // The V7M layout uses the same "JPK_VAT" name pattern as the older layout,
                        // so the two layouts cannot be told apart by file name.
                        SciezkaPliku = Path.GetFullPath(tbLokalizacja.Text + "\\" + NazwaPliku);

                        // These three semaphores decide whether the taxpayer is reported as a
                        // natural person. All three must be non-empty, otherwise the company data
                        // is used instead.
                        var _imie = Semafory._WartoscSemafora("JPK.OsobaFizyczna.ImiePierwsze");
                        var _nazwisko = Semafory._WartoscSemafora("JPK.OsobaFizyczna.Nazwisko");
                        // All three semaphore values are read once, before the document is built,
                        // and are compared only by length further down.
                        var _dataUr = Semafory._WartoscSemafora("JPK.OsobaFizyczna.DataUrodzenia");

                        // Unlike the older layout, the namespace here is fixed and does not depend
                        // on the period.
                        XNamespace ns = "http://crd.gov.pl/wzor/2020/05/08/9393/";

                        XElement elem = new XElement(ns + "JPK", new XAttribute(XNamespace.Xmlns + "etd", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/"),
                                                                          new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"));
                        doc = new XmlDocument();
                        // The root is built the same way as in the older layout, with its own etd
                        // namespace, and reloaded into an XmlDocument so the rest of the branch
                        // can use the DOM.
                        doc.LoadXml("<?xml version='1.0' encoding='UTF-8'?>" + elem);
                        mainNode = doc.DocumentElement;

                        //naglówek
                        XmlElement elem_Naglowek = doc.CreateElement("Naglowek", doc.DocumentElement.NamespaceURI);
                        mainNode.AppendChild(elem_Naglowek);
                        XmlElement elem_KodFormularza = doc.CreateElement("KodFormularza", doc.DocumentElement.NamespaceURI);
                        // The form code stays "JPK_VAT". The V7M layout is identified only by the
                        // kodSystemowy attribute.
                        elem_KodFormularza.InnerText = "JPK_VAT";
                        XmlAttribute kodSyst = doc.CreateAttribute("kodSystemowy");
                        // The system code, the schema version and the variant are fixed here. They
                        // do not depend on the period, unlike in the older layout.
                        kodSyst.Value = "JPK_V7M (1)";
                        XmlAttribute wersja = doc.CreateAttribute("wersjaSchemy");
                        wersja.Value = "1-2E";
                        elem_KodFormularza.Attributes.Append(kodSyst);
                        elem_KodFormularza.Attributes.Append(wersja);
                        elem_Naglowek.AppendChild(elem_KodFormularza);
                        XmlElement elem_WariantFormularza = doc.CreateElement("WariantFormularza", doc.DocumentElement.NamespaceURI);
                        // The variant is fixed at 1 here, whatever the period.
                        elem_WariantFormularza.InnerText = "1";
                        elem_Naglowek.AppendChild(elem_WariantFormularza);
                        XmlElement elem_DataWytworzeniaJPK = doc.CreateElement("DataWytworzeniaJPK", doc.DocumentElement.NamespaceURI);
                        // The same creation time is written as in the other headers: local time
                        // with "Z" appended.
                        elem_DataWytworzeniaJPK.InnerText = (DateTime.Now.ToString("s") + "Z");
                        elem_Naglowek.AppendChild(elem_DataWytworzeniaJPK);
                        XmlElement elem_NazwaSystemu = doc.CreateElement("NazwaSystemu", doc.DocumentElement.NamespaceURI);
                        elem_NazwaSystemu.InnerText = "S4H";
                        elem_Naglowek.AppendChild(elem_NazwaSystemu);
                        XmlElement elem_CelZlozenia = doc.CreateElement("CelZlozenia", doc.DocumentElement.NamespaceURI);
                        // The header order in this layout differs from the older one. The system
                        // name comes before CelZlozenia, followed by KodUrzedu, Rok and Miesiac
                        // instead of DataOd and DataDo.
                        elem_CelZlozenia.InnerText = CelZlozenia.ToString();
                        // The P_7 position attribute on CelZlozenia is part of the V7 header.
                        XmlAttribute _p7 = doc.CreateAttribute("poz");
                        _p7.Value = "P_7";
                        elem_CelZlozenia.Attributes.Append(_p7);
                        elem_Naglowek.AppendChild(elem_CelZlozenia);
                        XmlElement elem_KodUrzedu = doc.CreateElement("KodUrzedu", doc.DocumentElement.NamespaceURI);
                        // KodUrzedu is written in this layout, while the older variant 3 header
                        // leaves it out. The text box value is only trimmed.
                        elem_KodUrzedu.InnerText = tbKodUrzedu.Text.Trim();
                        elem_Naglowek.AppendChild(elem_KodUrzedu);
                        XmlElement elem_rok = doc.CreateElement("Rok", doc.DocumentElement.NamespaceURI);
                        // The year and the month are both taken from DataDo. A range spanning two
                        // months is reported as the month in which it ends, for example 15 Jan to
                        // 10 Feb gives Rok 2020 and Miesiac 2.
                        elem_rok.InnerText = ZakresDat._DataDo.Year.ToString();
                        elem_Naglowek.AppendChild(elem_rok);
                        XmlElement elem_m_c = doc.CreateElement("Miesiac", doc.DocumentElement.NamespaceURI);
                        // The month is written without a leading zero, for example "2".
                        elem_m_c.InnerText = ZakresDat._DataDo.Month.ToString();
                        elem_Naglowek.AppendChild(elem_m_c);

                        //podmiot1
                        XmlElement elem_Podmiot1 = doc.CreateElement("Podmiot1", doc.DocumentElement.NamespaceURI);
                        // The role attribute on Podmiot1 is fixed to "Podatnik".
                        XmlAttribute att_typ = doc.CreateAttribute("rola");
                        att_typ.Value = "Podatnik";
                        elem_Podmiot1.Attributes.Append(att_typ);
                        // Podmiot1 is appended to the root before its content is chosen. The
                        // natural-person form and the company form both go inside it.
                        mainNode.AppendChild(elem_Podmiot1);

                        // A natural person is reported only when first name, surname and birth
                        // date are all set. If any one of them is missing, the entity is reported
                        // as OsobaNiefizyczna with NIP and the full company name.
                        if (_nazwisko.Length > 0 && _imie.Length > 0 && _dataUr.Length > 0)
                        {
                            XmlElement elem_OsobaFizyczna = doc.CreateElement("OsobaFizyczna", doc.DocumentElement.NamespaceURI);
                            elem_Podmiot1.AppendChild(elem_OsobaFizyczna);
                            //NIP
                            XmlElement elem_NIP = doc.CreateElement("etd", "NIP", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/");
                            // The NIP is cleaned the same way as everywhere else: dashes removed,
                            // then trimmed.
                            elem_NIP.InnerText = Parametry.FirmaNIP.Replace("-", "").Trim();
                            elem_OsobaFizyczna.AppendChild(elem_NIP);

                            // In the natural-person form, NIP, first name, surname and birth date
                            // are all etd-prefixed, while Email stays in the root namespace.
                            XmlElement elem_ImiePierwsze = doc.CreateElement("etd", "ImiePierwsze", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/");
                            // First name and surname are written exactly as stored in the
                            // semaphores, without Trim.
                            elem_ImiePierwsze.InnerText = _imie;
                            elem_OsobaFizyczna.AppendChild(elem_ImiePierwsze);
                            XmlElement elem_Nazwisko = doc.CreateElement("etd", "Nazwisko", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/");
                            elem_Nazwisko.InnerText = _nazwisko;
                            elem_OsobaFizyczna.AppendChild(elem_Nazwisko);
                            XmlElement elem_DataUrodzenia = doc.CreateElement("etd", "DataUrodzenia", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/");
                            // The birth date is written exactly as stored in the semaphore, with
                            // no reformatting.
                            elem_DataUrodzenia.InnerText = _dataUr;
                            elem_OsobaFizyczna.AppendChild(elem_DataUrodzenia);
                            string mail = Parametry.PAR_FirmaMailDoFirmy.Trim();
                            // The mail is added last inside OsobaFizyczna, after the birth date.
                            // The opening check ensures it is present.
                            if (mail.Length > 0)
                            {
                                XmlElement elem_Email = doc.CreateElement("Email", doc.DocumentElement.NamespaceURI);
                                elem_Email.InnerText = mail;
                                elem_OsobaFizyczna.AppendChild(elem_Email);
                            }
                        }
                        else
                        {
                            // In the company form, NIP and PelnaNazwa are in the root namespace,
                            // unlike the etd-prefixed fields of the natural-person form.
                            XmlElement elem_OsobaNiefizyczna = doc.CreateElement("OsobaNiefizyczna", doc.DocumentElement.NamespaceURI);
                            elem_Podmiot1.AppendChild(elem_OsobaNiefizyczna);
                            XmlElement elem_NIP = doc.CreateElement("NIP", doc.DocumentElement.NamespaceURI);
                            elem_NIP.InnerText = Parametry.FirmaNIP.Replace("-", "").Trim();
                            elem_OsobaNiefizyczna.AppendChild(elem_NIP);
                            XmlElement elem_PelnaNazwa = doc.CreateElement("PelnaNazwa", doc.DocumentElement.NamespaceURI);
                            elem_PelnaNazwa.InnerText = Parametry.FirmaNazwa1.Trim() + " " + Parametry.FirmaNazwa2.Trim();
                            elem_OsobaNiefizyczna.AppendChild(elem_PelnaNazwa);
                            string mail = Parametry.PAR_FirmaMailDoFirmy.Trim();
                            if (mail.Length > 0)
                            {
                                XmlElement elem_Email = doc.CreateElement("Email", doc.DocumentElement.NamespaceURI);
                                elem_Email.InnerText = mail;
                                elem_OsobaNiefizyczna.AppendChild(elem_Email);
                            }
                        }

                        //Deklaracja
                        if (Semafory._WartoscSemafora("JPK_V7.BezDeklaracji").Length == 0)
                        {
                            // The declaration part is a fixed template. Positions P_19, P_20,
                            // P_37, P_38 and P_51 are always "0" and are not computed from the
                            // register rows.
                            XmlElement elem_Deklaracja = doc.CreateElement("Deklaracja", doc.DocumentElement.NamespaceURI);
                            // The declaration is appended after Podmiot1 and before Ewidencja,
                            // which is appended below. Any non-empty value of the
                            // JPK_V7.BezDeklaracji semaphore leaves the whole declaration out.
                            mainNode.AppendChild(elem_Deklaracja);
                            // This Naglowek belongs to the declaration. It is a separate element
                            // from the file header, even though both have the same name.
                            XmlElement elem_NaglowekDeklaracji = doc.CreateElement("Naglowek", doc.DocumentElement.NamespaceURI);
                            elem_Deklaracja.AppendChild(elem_NaglowekDeklaracji);
                            XmlElement elem_KodFormularzaDekl = doc.CreateElement("KodFormularzaDekl", doc.DocumentElement.NamespaceURI);
                            // The declaration form code is the fixed text "VAT-7". Its header
                            // carries only this code and the variant below.
                            elem_KodFormularzaDekl.InnerText = "VAT-7"; elem_NaglowekDeklaracji.AppendChild(elem_KodFormularzaDekl);
                            XmlAttribute kodSystemowyDekl = doc.CreateAttribute("kodSystemowy"); kodSystemowyDekl.Value = "VAT-7 (21)";
                            XmlAttribute wersjaSchemyDekl = doc.CreateAttribute("wersjaSchemy"); wersjaSchemyDekl.Value = "1-2E";
                            XmlAttribute rodzajZobowDekl = doc.CreateAttribute("rodzajZobowiazania"); rodzajZobowDekl.Value = "Z";
                            XmlAttribute kodPodatkuDekl = doc.CreateAttribute("kodPodatku"); kodPodatkuDekl.Value = "VAT";
                            // The four declaration attributes are appended in this fixed order.
                            elem_KodFormularzaDekl.Attributes.Append(kodSystemowyDekl);
                            elem_KodFormularzaDekl.Attributes.Append(wersjaSchemyDekl);
                            elem_KodFormularzaDekl.Attributes.Append(rodzajZobowDekl);
                            elem_KodFormularzaDekl.Attributes.Append(kodPodatkuDekl);
                            XmlElement elem_WariantFormularzaDekl = doc.CreateElement("WariantFormularzaDekl", doc.DocumentElement.NamespaceURI);
                            // Variant 21 matches the "VAT-7 (21)" system code set above.
                            elem_WariantFormularzaDekl.InnerText = "21";
                            elem_NaglowekDeklaracji.AppendChild(elem_WariantFormularzaDekl);
                            // PozycjeSzczegolowe holds only the five fixed positions written
                            // below.
                            XmlElement elem_PozycjeSzczegolowe = doc.CreateElement("PozycjeSzczegolowe", doc.DocumentElement.NamespaceURI); elem_Deklaracja.AppendChild(elem_PozycjeSzczegolowe);
                            XmlElement elem_P_19 = doc.CreateElement("P_19", doc.DocumentElement.NamespaceURI);
                            elem_P_19.InnerText = "0";
                            elem_PozycjeSzczegolowe.AppendChild(elem_P_19);
                            XmlElement elem_P_20 = doc.CreateElement("P_20", doc.DocumentElement.NamespaceURI);
                            elem_P_20.InnerText = "0";
                            elem_PozycjeSzczegolowe.AppendChild(elem_P_20);
                            XmlElement elem_P_37 = doc.CreateElement("P_37", doc.DocumentElement.NamespaceURI);
                            elem_P_37.InnerText = "0";
                            elem_PozycjeSzczegolowe.AppendChild(elem_P_37);
                            XmlElement elem_P_38 = doc.CreateElement("P_38", doc.DocumentElement.NamespaceURI);
                            elem_P_38.InnerText = "0";
                            elem_PozycjeSzczegolowe.AppendChild(elem_P_38);
                            XmlElement elem_P_51 = doc.CreateElement("P_51", doc.DocumentElement.NamespaceURI);
                            elem_P_51.InnerText = "0";
                            elem_PozycjeSzczegolowe.AppendChild(elem_P_51);
                            XmlElement elem_Pouczenia = doc.CreateElement("Pouczenia", doc.DocumentElement.NamespaceURI);
                            // Pouczenia is fixed at "1".
                            elem_Pouczenia.InnerText = "1";
                            // Pouczenia is appended after PozycjeSzczegolowe, so it is the last
                            // child of Deklaracja.
                            elem_Deklaracja.AppendChild(elem_Pouczenia);
                        }

                        //Ewidencja
                        XmlElement elem_Ewidencja = doc.CreateElement("Ewidencja", doc.DocumentElement.NamespaceURI);
                        // Ewidencja holds all register rows and both control sections in this
                        // layout. Nothing is appended to the root after it.
                        mainNode.AppendChild(elem_Ewidencja);

                        //sprzedaz
                        int IloscWierszySprzedazy = 0;
                        decimal SumaPodatekNalezny = 0;
                        // KodKraju is reassigned from every row before it is used, so a value
                        // never carries over between rows.
                        string KodKraju = string.Empty;
                        // Each row of table 3 is read here and again in the purchase pass, and
                        // CzySprzedaz decides which pass writes it.
                        foreach (DataRow R in DS.Tables[3].Rows)
                        {
                            if (Convert.ToBoolean(R["CzySprzedaz"]))
                            {
                                // KodyJPK is read once per row and used both for the document type
                                // and for every flag below.
                                string KodyJPK = R["KodyJPK"].ToString();
                                string skroctyp = string.Empty;
                                // The document type is found before the sum is taken, because FP
                                // rows are excluded from the declared tax total.
                                if (KodyJPK.Contains("RO"))
                                    skroctyp = "RO";
                                else if (KodyJPK.Contains("WEW"))
                                    skroctyp = "WEW";
                                else if (KodyJPK.Contains("FP"))
                                    skroctyp = "FP";

                                // The counter also rises for FP rows, so LP numbers stay
                                // continuous across all written rows.
                                IloscWierszySprzedazy++;
                                // Rows typed FP are still written and counted in
                                // LiczbaWierszySprzedazy, but their tax is not added to
                                // PodatekNalezny. For example, two rows of 23.00 each, one of them
                                // FP, give a count of 2 and a sum of 23.00.
                                if (skroctyp != "FP")
                                {
                                    // Ten columns are added and K35 and K36 are subtracted. For
                                    // example, K16 = 23.00, K34 = 5.00 and K35 = 2.00 give 26.00.
                                    // A row whose only amount is K36 = 4.00 lowers the sum by
                                    // 4.00.
                                    SumaPodatekNalezny += Convert.ToDecimal(R["K16"]) + Convert.ToDecimal(R["K18"]) + Convert.ToDecimal(R["K20"]); //suma glowna
                                    SumaPodatekNalezny += Convert.ToDecimal(R["K24"]) + Convert.ToDecimal(R["K26"]) + Convert.ToDecimal(R["K28"]);
                                    SumaPodatekNalezny += Convert.ToDecimal(R["K30"]) + Convert.ToDecimal(R["K32"]) + Convert.ToDecimal(R["K33"]) + Convert.ToDecimal(R["K34"]);
                                    SumaPodatekNalezny -= Convert.ToDecimal(R["K35"]) + Convert.ToDecimal(R["K36"]);
                                }
                                //sprzedaz 
                                XmlElement elem_SprzedazWiersz = doc.CreateElement("SprzedazWiersz", doc.DocumentElement.NamespaceURI);
                                // Rows are appended to Ewidencja, not to the root.
                                elem_Ewidencja.AppendChild(elem_SprzedazWiersz);
                                XmlElement elem_LpSprzedazy = doc.CreateElement("LpSprzedazy", doc.DocumentElement.NamespaceURI); elem_LpSprzedazy.InnerText = IloscWierszySprzedazy.ToString(); elem_SprzedazWiersz.AppendChild(elem_LpSprzedazy);

                                // The country code is taken as stored, without Trim. A value made
                                // only of spaces has a length above zero and is written as it
                                // stands.
                                KodKraju = R["KodKrajuNadaniaTIN"].ToString();
                                // KodKrajuNadaniaTIN is written only when the row carries a
                                // country code.
                                if (KodKraju.Length > 0)
                                {
                                    XmlElement elem_KodKrajuNadania = doc.CreateElement("KodKrajuNadaniaTIN", doc.DocumentElement.NamespaceURI);
                                    elem_KodKrajuNadania.InnerText = KodKraju;
                                    elem_SprzedazWiersz.AppendChild(elem_KodKrajuNadania);
                                }

                                // An empty counterparty number becomes "BRAK", as in the older
                                // layout, after dashes are removed and the value is trimmed.
                                XmlElement elem_NrKontrahenta = doc.CreateElement("NrKontrahenta", doc.DocumentElement.NamespaceURI);
                                elem_NrKontrahenta.InnerText = R["NIP"].ToString().Replace("-", "").Trim();
                                if (elem_NrKontrahenta.InnerText.Length == 0)
                                    elem_NrKontrahenta.InnerText = "BRAK";
                                elem_SprzedazWiersz.AppendChild(elem_NrKontrahenta);
                                XmlElement elem_NazwaKontrahenta = doc.CreateElement("NazwaKontrahenta", doc.DocumentElement.NamespaceURI);
                                elem_NazwaKontrahenta.InnerText = R["NazwaKontrahenta"].ToString().Trim();
                                // Unlike the older layout, an empty counterparty name here is also
                                // replaced with "BRAK". The counterparty address is not part of
                                // this row at all.
                                if (elem_NazwaKontrahenta.InnerText.Length == 0)
                                    elem_NazwaKontrahenta.InnerText = "BRAK";
                                elem_SprzedazWiersz.AppendChild(elem_NazwaKontrahenta);
                                XmlElement elem_DowodSprzedazy = doc.CreateElement("DowodSprzedazy", doc.DocumentElement.NamespaceURI);
                                elem_DowodSprzedazy.InnerText = R["Numer"].ToString().Trim();
                                elem_SprzedazWiersz.AppendChild(elem_DowodSprzedazy);
                                XmlElement elem_DataWystawienia = doc.CreateElement("DataWystawienia", doc.DocumentElement.NamespaceURI);
                                // The issue date and sale date go through the same DataString
                                // helper as the other dates in the file.
                                elem_DataWystawienia.InnerText = DataString(R["DataWystawienia"]);
                                elem_SprzedazWiersz.AppendChild(elem_DataWystawienia);
                                XmlElement elem_DataSprzedazy = doc.CreateElement("DataSprzedazy", doc.DocumentElement.NamespaceURI);
                                elem_DataSprzedazy.InnerText = DataString(R["DataSprzedazy"]);
                                elem_SprzedazWiersz.AppendChild(elem_DataSprzedazy);

                                // TypDokumentu is written only when one of RO, WEW or FP matched.
                                // The flag elements below are likewise written only when set,
                                // never empty.
                                if (skroctyp.Length > 0)
                                {
                                    // The type element comes before all flags and amounts because
                                    // it is appended first.
                                    XmlElement elem_TypDokumentu = doc.CreateElement("TypDokumentu", doc.DocumentElement.NamespaceURI);
                                    elem_TypDokumentu.InnerText = skroctyp;
                                    elem_SprzedazWiersz.AppendChild(elem_TypDokumentu);
                                }

                                // The flags are appended in a fixed order, before the K_ amounts.
                                // Appending them in a different order would change their position
                                // in the row.
                                if (KodyJPK.Contains("GTU_01"))
                                {
                                    // Each GTU element is created only inside its own if, so an
                                    // absent code leaves no element at all, unlike the empty
                                    // elements of the older layout.
                                    XmlElement elem_GTU_01 = doc.CreateElement("GTU_01", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_01.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_01);
                                }

                                if (KodyJPK.Contains("GTU_02"))
                                {
                                    XmlElement elem_GTU_02 = doc.CreateElement("GTU_02", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_02.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_02);
                                }

                                if (KodyJPK.Contains("GTU_03"))
                                {
                                    XmlElement elem_GTU_03 = doc.CreateElement("GTU_03", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_03.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_03);
                                }

                                if (KodyJPK.Contains("GTU_04"))
                                {
                                    XmlElement elem_GTU_04 = doc.CreateElement("GTU_04", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_04.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_04);
                                }

                                if (KodyJPK.Contains("GTU_05"))
                                {
                                    XmlElement elem_GTU_05 = doc.CreateElement("GTU_05", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_05.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_05);
                                }

                                if (KodyJPK.Contains("GTU_06"))
                                {
                                    XmlElement elem_GTU_06 = doc.CreateElement("GTU_06", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_06.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_06);
                                }

                                if (KodyJPK.Contains("GTU_07"))
                                {
                                    XmlElement elem_GTU_07 = doc.CreateElement("GTU_07", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_07.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_07);
                                }

                                if (KodyJPK.Contains("GTU_08"))
                                {
                                    XmlElement elem_GTU_08 = doc.CreateElement("GTU_08", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_08.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_08);
                                }

                                if (KodyJPK.Contains("GTU_09"))
                                {
                                    XmlElement elem_GTU_09 = doc.CreateElement("GTU_09", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_09.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_09);
                                }

                                if (KodyJPK.Contains("GTU_10"))
                                {
                                    XmlElement elem_GTU_10 = doc.CreateElement("GTU_10", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_10.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_10);
                                }

                                if (KodyJPK.Contains("GTU_11"))
                                {
                                    XmlElement elem_GTU_11 = doc.CreateElement("GTU_11", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_11.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_11);
                                }

                                if (KodyJPK.Contains("GTU_12"))
                                {
                                    XmlElement elem_GTU_12 = doc.CreateElement("GTU_12", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_12.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_12);
                                }

                                if (KodyJPK.Contains("GTU_13"))
                                {
                                    XmlElement elem_GTU_13 = doc.CreateElement("GTU_13", doc.DocumentElement.NamespaceURI);
                                    elem_GTU_13.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_GTU_13);
                                }

                                // SW, EE and TP are still matched as plain substrings here, so any
                                // code that contains those letters sets the flag.
                                if (KodyJPK.Contains("SW"))
                                {
                                    XmlElement elem_SW = doc.CreateElement("SW", doc.DocumentElement.NamespaceURI);
                                    elem_SW.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_SW);
                                }

                                // EE is appended after SW when both are present, matching the
                                // fixed flag order.
                                if (KodyJPK.Contains("EE"))
                                {
                                    XmlElement elem_EE = doc.CreateElement("EE", doc.DocumentElement.NamespaceURI);
                                    elem_EE.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_EE);
                                }

                                // TP follows EE in the row when set.
                                if (KodyJPK.Contains("TP"))
                                {
                                    XmlElement elem_TP = doc.CreateElement("TP", doc.DocumentElement.NamespaceURI);
                                    elem_TP.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_TP);
                                }

                                // TT_WNT and TT_D are independent tests, so both can be set on one
                                // row.
                                if (KodyJPK.Contains("TT_WNT"))
                                {
                                    XmlElement elem_TT_WNT = doc.CreateElement("TT_WNT", doc.DocumentElement.NamespaceURI);
                                    elem_TT_WNT.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_TT_WNT);
                                }

                                // A "TT_D" search does not match inside "TT_WNT".
                                if (KodyJPK.Contains("TT_D"))
                                {
                                    XmlElement elem_TT_D = doc.CreateElement("TT_D", doc.DocumentElement.NamespaceURI);
                                    elem_TT_D.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_TT_D);
                                }

                                // MR_T and MR_UZ do not contain each other, so each sets only its
                                // own flag.
                                if (KodyJPK.Contains("MR_T"))
                                {
                                    XmlElement elem_MR_T = doc.CreateElement("MR_T", doc.DocumentElement.NamespaceURI);
                                    elem_MR_T.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_MR_T);
                                }

                                // MR_UZ is appended after MR_T when both are present.
                                if (KodyJPK.Contains("MR_UZ"))
                                {
                                    XmlElement elem_MR_UZ = doc.CreateElement("MR_UZ", doc.DocumentElement.NamespaceURI);
                                    elem_MR_UZ.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_MR_UZ);
                                }

                                // I_42 and I_63 are each written only when their exact text
                                // occurs.
                                if (KodyJPK.Contains("I_42"))
                                {
                                    XmlElement elem_I_42 = doc.CreateElement("I_42", doc.DocumentElement.NamespaceURI);
                                    elem_I_42.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_I_42);
                                }

                                // I_63 follows I_42 in the fixed order.
                                if (KodyJPK.Contains("I_63"))
                                {
                                    XmlElement elem_I_63 = doc.CreateElement("I_63", doc.DocumentElement.NamespaceURI);
                                    elem_I_63.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_I_63);
                                }

                                // The trailing semicolon keeps "B_SPV_DOSTAWA" and
                                // "B_SPV_PROWIZJA" from also setting B_SPV.
                                if (KodyJPK.Contains("B_SPV;"))
                                {
                                    XmlElement elem_B_SPV = doc.CreateElement("B_SPV", doc.DocumentElement.NamespaceURI);
                                    elem_B_SPV.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_B_SPV);
                                }

                                // B_SPV_DOSTAWA is matched by its full text.
                                if (KodyJPK.Contains("B_SPV_DOSTAWA"))
                                {
                                    XmlElement elem_B_SPV_DOSTAWA = doc.CreateElement("B_SPV_DOSTAWA", doc.DocumentElement.NamespaceURI);
                                    elem_B_SPV_DOSTAWA.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_B_SPV_DOSTAWA);
                                }

                                // B_SPV_PROWIZJA is matched by its full text and appended after
                                // B_SPV_DOSTAWA.
                                if (KodyJPK.Contains("B_SPV_PROWIZJA"))
                                {
                                    XmlElement elem_B_SPV_PROWIZJA = doc.CreateElement("B_SPV_PROWIZJA", doc.DocumentElement.NamespaceURI);
                                    elem_B_SPV_PROWIZJA.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_B_SPV_PROWIZJA);
                                }

                                // MPP is the last flag of a sales row and comes right before the
                                // amounts.
                                if (KodyJPK.Contains("MPP"))
                                {
                                    XmlElement elem_MPP = doc.CreateElement("MPP", doc.DocumentElement.NamespaceURI);
                                    elem_MPP.InnerText = "1";
                                    elem_SprzedazWiersz.AppendChild(elem_MPP);
                                }

                                #region itemy
                                // Only K_10 to K_36 belong to this layout's sales row. K37 to K39
                                // are not written here.
                                XmlElement elem_K_10 = doc.CreateElement("K_10", doc.DocumentElement.NamespaceURI); elem_K_10.InnerText = R["K10"].ToString().Replace(",", ".");
                                // The amounts are appended after TypDokumentu and all flags, so in
                                // this layout they always come after them in each row.
                                elem_SprzedazWiersz.AppendChild(elem_K_10);
                                XmlElement elem_K_11 = doc.CreateElement("K_11", doc.DocumentElement.NamespaceURI); elem_K_11.InnerText = R["K11"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_11);
                                XmlElement elem_K_12 = doc.CreateElement("K_12", doc.DocumentElement.NamespaceURI); elem_K_12.InnerText = R["K12"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_12);
                                XmlElement elem_K_13 = doc.CreateElement("K_13", doc.DocumentElement.NamespaceURI); elem_K_13.InnerText = R["K13"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_13);
                                XmlElement elem_K_14 = doc.CreateElement("K_14", doc.DocumentElement.NamespaceURI); elem_K_14.InnerText = R["K14"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_14);
                                XmlElement elem_K_15 = doc.CreateElement("K_15", doc.DocumentElement.NamespaceURI); elem_K_15.InnerText = R["K15"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_15);
                                XmlElement elem_K_16 = doc.CreateElement("K_16", doc.DocumentElement.NamespaceURI); elem_K_16.InnerText = R["K16"].ToString().Replace(",", ".");
                                // K_16 is written from the same cell that feeds the sum above, as
                                // long as the row is not FP.
                                elem_SprzedazWiersz.AppendChild(elem_K_16);
                                XmlElement elem_K_17 = doc.CreateElement("K_17", doc.DocumentElement.NamespaceURI); elem_K_17.InnerText = R["K17"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_17);
                                XmlElement elem_K_18 = doc.CreateElement("K_18", doc.DocumentElement.NamespaceURI); elem_K_18.InnerText = R["K18"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_18);
                                XmlElement elem_K_19 = doc.CreateElement("K_19", doc.DocumentElement.NamespaceURI); elem_K_19.InnerText = R["K19"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_19);
                                XmlElement elem_K_20 = doc.CreateElement("K_20", doc.DocumentElement.NamespaceURI); elem_K_20.InnerText = R["K20"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_20);
                                XmlElement elem_K_21 = doc.CreateElement("K_21", doc.DocumentElement.NamespaceURI); elem_K_21.InnerText = R["K21"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_21);
                                XmlElement elem_K_22 = doc.CreateElement("K_22", doc.DocumentElement.NamespaceURI); elem_K_22.InnerText = R["K22"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_22);
                                XmlElement elem_K_23 = doc.CreateElement("K_23", doc.DocumentElement.NamespaceURI); elem_K_23.InnerText = R["K23"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_23);
                                XmlElement elem_K_24 = doc.CreateElement("K_24", doc.DocumentElement.NamespaceURI); elem_K_24.InnerText = R["K24"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_24);
                                XmlElement elem_K_25 = doc.CreateElement("K_25", doc.DocumentElement.NamespaceURI); elem_K_25.InnerText = R["K25"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_25);
                                XmlElement elem_K_26 = doc.CreateElement("K_26", doc.DocumentElement.NamespaceURI); elem_K_26.InnerText = R["K26"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_26);
                                XmlElement elem_K_27 = doc.CreateElement("K_27", doc.DocumentElement.NamespaceURI); elem_K_27.InnerText = R["K27"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_27);
                                XmlElement elem_K_28 = doc.CreateElement("K_28", doc.DocumentElement.NamespaceURI); elem_K_28.InnerText = R["K28"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_28);
                                XmlElement elem_K_29 = doc.CreateElement("K_29", doc.DocumentElement.NamespaceURI); elem_K_29.InnerText = R["K29"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_29);
                                XmlElement elem_K_30 = doc.CreateElement("K_30", doc.DocumentElement.NamespaceURI); elem_K_30.InnerText = R["K30"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_30);
                                XmlElement elem_K_31 = doc.CreateElement("K_31", doc.DocumentElement.NamespaceURI); elem_K_31.InnerText = R["K31"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_31);
                                XmlElement elem_K_32 = doc.CreateElement("K_32", doc.DocumentElement.NamespaceURI); elem_K_32.InnerText = R["K32"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_32);
                                XmlElement elem_K_33 = doc.CreateElement("K_33", doc.DocumentElement.NamespaceURI); elem_K_33.InnerText = R["K33"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_33);
                                XmlElement elem_K_34 = doc.CreateElement("K_34", doc.DocumentElement.NamespaceURI); elem_K_34.InnerText = R["K34"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_34);
                                XmlElement elem_K_35 = doc.CreateElement("K_35", doc.DocumentElement.NamespaceURI); elem_K_35.InnerText = R["K35"].ToString().Replace(",", ".");
                                // K_35 and K_36 are written with their stored sign, even though
                                // the sum above subtracts them.
                                elem_SprzedazWiersz.AppendChild(elem_K_35);
                                XmlElement elem_K_36 = doc.CreateElement("K_36", doc.DocumentElement.NamespaceURI); elem_K_36.InnerText = R["K36"].ToString().Replace(",", ".");
                                elem_SprzedazWiersz.AppendChild(elem_K_36);

                                // The margin sale amount is always written as zero.
                                XmlElement elem_marza = doc.CreateElement("SprzedazVAT_Marza", doc.DocumentElement.NamespaceURI); elem_marza.InnerText = "0.00";
                                // SprzedazVAT_Marza is appended after K_36, so it closes every
                                // sales row.
                                elem_SprzedazWiersz.AppendChild(elem_marza);
                                #endregion
                            }
                        }

                        // In this layout the sales control section is always written, even with
                        // zero rows, in which case both values are 0.
                        XmlElement elem_SprzedazCtrl = doc.CreateElement("SprzedazCtrl", doc.DocumentElement.NamespaceURI);
                        // SprzedazCtrl is appended to Ewidencja after all sales rows and before
                        // any purchase row.
                        elem_Ewidencja.AppendChild(elem_SprzedazCtrl);
                        XmlElement elem_LiczbaWierszySprzedazy = doc.CreateElement("LiczbaWierszySprzedazy", doc.DocumentElement.NamespaceURI);
                        // The count includes FP rows, while the tax sum below leaves them out.
                        elem_LiczbaWierszySprzedazy.InnerText = IloscWierszySprzedazy.ToString();
                        elem_SprzedazCtrl.AppendChild(elem_LiczbaWierszySprzedazy);
                        XmlElement elem_PodatekNalezny = doc.CreateElement("PodatekNalezny", doc.DocumentElement.NamespaceURI);
                        // The sum can be negative when K35 and K36 outweigh the other columns.
                        // ToString keeps the minus sign, for example "-4.00".
                        elem_PodatekNalezny.InnerText = SumaPodatekNalezny.ToString().Replace(",", ".");
                        elem_SprzedazCtrl.AppendChild(elem_PodatekNalezny);

                        //zakupy
                        int IloscWierszyZakupow = 0;
                        decimal SumaPodatekNaliczony = 0;
                        // This second pass writes the purchase rows after SprzedazCtrl.
                        foreach (DataRow R in DS.Tables[3].Rows)
                        {
                            if (!Convert.ToBoolean(R["CzySprzedaz"]))
                            {
                                // The purchase counter starts at 0 on its own, so LpZakupu begins
                                // at 1.
                                IloscWierszyZakupow++;
                                // In this layout input tax is the sum of K41 and K43 to K47, not
                                // the older K44 to K50.
                                SumaPodatekNaliczony += Convert.ToDecimal(R["K41"]) + Convert.ToDecimal(R["K43"]) + Convert.ToDecimal(R["K44"]) +
                                                        Convert.ToDecimal(R["K45"]) + Convert.ToDecimal(R["K46"]) + Convert.ToDecimal(R["K47"]);

                                //zakup
                                XmlElement elem_ZakupWiersz = doc.CreateElement("ZakupWiersz", doc.DocumentElement.NamespaceURI);
                                // Purchase rows are appended to Ewidencja, after SprzedazCtrl.
                                elem_Ewidencja.AppendChild(elem_ZakupWiersz);
                                XmlElement elem_LpZakupu = doc.CreateElement("LpZakupu", doc.DocumentElement.NamespaceURI);
                                elem_LpZakupu.InnerText = IloscWierszyZakupow.ToString();
                                elem_ZakupWiersz.AppendChild(elem_LpZakupu);

                                // KodKraju is reassigned from the purchase row, so a value from
                                // the last sales row never leaks into a purchase row.
                                KodKraju = R["KodKrajuNadaniaTIN"].ToString();
                                if (KodKraju.Length > 0)
                                {
                                    XmlElement elem_KodKrajuNadania = doc.CreateElement("KodKrajuNadaniaTIN", doc.DocumentElement.NamespaceURI);
                                    elem_KodKrajuNadania.InnerText = KodKraju;
                                    elem_ZakupWiersz.AppendChild(elem_KodKrajuNadania);
                                }

                                XmlElement elem_NrDostawcy = doc.CreateElement("NrDostawcy", doc.DocumentElement.NamespaceURI);
                                // The supplier number has no "BRAK" substitute in this layout
                                // either. An empty NIP is written as an empty element.
                                elem_NrDostawcy.InnerText = R["NIP"].ToString().Replace("-", "").Trim();
                                elem_ZakupWiersz.AppendChild(elem_NrDostawcy);
                                XmlElement elem_NazwaDostawcy = doc.CreateElement("NazwaDostawcy", doc.DocumentElement.NamespaceURI);
                                // Unlike the sales counterparty name, an empty supplier name is
                                // written empty, not as "BRAK".
                                elem_NazwaDostawcy.InnerText = R["NazwaKontrahenta"].ToString().Trim();
                                elem_ZakupWiersz.AppendChild(elem_NazwaDostawcy);
                                XmlElement elem_DowodZakupu = doc.CreateElement("DowodZakupu", doc.DocumentElement.NamespaceURI);
                                elem_DowodZakupu.InnerText = R["Numer"].ToString().Trim();
                                elem_ZakupWiersz.AppendChild(elem_DowodZakupu);
                                XmlElement elem_DataZakupu = doc.CreateElement("DataZakupu", doc.DocumentElement.NamespaceURI);
                                // The purchase date again comes from the DataSprzedazy column of
                                // the row.
                                elem_DataZakupu.InnerText = DataString(R["DataSprzedazy"]);
                                elem_ZakupWiersz.AppendChild(elem_DataZakupu);
                                XmlElement elem_DataWplywu = doc.CreateElement("DataWplywu", doc.DocumentElement.NamespaceURI);
                                elem_DataWplywu.InnerText = DataString(R["DataWplywu"]);
                                elem_ZakupWiersz.AppendChild(elem_DataWplywu);

                                // KodyJPK decides the purchase document type and the MPP and IMP
                                // flags.
                                string KodyJPK = R["KodyJPK"].ToString();
                                // skroctyp stays empty when none of the three purchase codes
                                // matches, and then no DokumentZakupu is written.
                                string skroctyp = string.Empty;
                                // The purchase document type is chosen by first match in the order
                                // MK, WEW, VAT_RR. It is written only when one of them matched.
                                if (KodyJPK.Contains("MK"))
                                    skroctyp = "MK";
                                else if (KodyJPK.Contains("WEW"))
                                    skroctyp = "WEW";
                                else if (KodyJPK.Contains("VAT_RR"))
                                    skroctyp = "VAT_RR";

                                if (skroctyp.Length > 0)
                                {
                                    XmlElement elem_DokumentZakupu = doc.CreateElement("DokumentZakupu", doc.DocumentElement.NamespaceURI);
                                    elem_DokumentZakupu.InnerText = skroctyp;
                                    elem_ZakupWiersz.AppendChild(elem_DokumentZakupu);
                                }

                                // MPP is written only when set, after DokumentZakupu.
                                if (KodyJPK.Contains("MPP"))
                                {
                                    XmlElement elem_MPP = doc.CreateElement("MPP", doc.DocumentElement.NamespaceURI);
                                    elem_MPP.InnerText = "1";
                                    elem_ZakupWiersz.AppendChild(elem_MPP);
                                }

                                // IMP is a substring test and is written only when set, after MPP.
                                if (KodyJPK.Contains("IMP"))
                                {
                                    XmlElement elem_IMP = doc.CreateElement("IMP", doc.DocumentElement.NamespaceURI);
                                    elem_IMP.InnerText = "1";
                                    elem_ZakupWiersz.AppendChild(elem_IMP);
                                }

                                #region itemy
                                // Purchase amounts in this layout run from K_40 to K_47, and they
                                // follow the document flags.
                                XmlElement elem_K_40 = doc.CreateElement("K_40", doc.DocumentElement.NamespaceURI);
                                // K_40 and K_42 are written but not added to PodatekNaliczony.
                                // Only K41 and K43 to K47 are summed.
                                elem_K_40.InnerText = R["K40"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_40);
                                XmlElement elem_K_41 = doc.CreateElement("K_41", doc.DocumentElement.NamespaceURI);
                                elem_K_41.InnerText = R["K41"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_41);
                                XmlElement elem_K_42 = doc.CreateElement("K_42", doc.DocumentElement.NamespaceURI);
                                elem_K_42.InnerText = R["K42"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_42);
                                XmlElement elem_K_43 = doc.CreateElement("K_43", doc.DocumentElement.NamespaceURI);
                                elem_K_43.InnerText = R["K43"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_43);
                                XmlElement elem_K_44 = doc.CreateElement("K_44", doc.DocumentElement.NamespaceURI);
                                elem_K_44.InnerText = R["K44"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_44);
                                XmlElement elem_K_45 = doc.CreateElement("K_45", doc.DocumentElement.NamespaceURI);
                                elem_K_45.InnerText = R["K45"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_45);
                                XmlElement elem_K_46 = doc.CreateElement("K_46", doc.DocumentElement.NamespaceURI);
                                elem_K_46.InnerText = R["K46"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_46);
                                XmlElement elem_K_47 = doc.CreateElement("K_47", doc.DocumentElement.NamespaceURI);
                                elem_K_47.InnerText = R["K47"].ToString().Replace(",", ".");
                                elem_ZakupWiersz.AppendChild(elem_K_47);

                                XmlElement elem_marza = doc.CreateElement("ZakupVAT_Marza", doc.DocumentElement.NamespaceURI);
                                // The margin purchase amount is always written as zero.
                                elem_marza.InnerText = "0.00";
                                // ZakupVAT_Marza closes every purchase row.
                                elem_ZakupWiersz.AppendChild(elem_marza);

                                #endregion
                            }
                        }

                        // The purchase control section is always written, even with zero purchase
                        // rows.
                        XmlElement elem_ZakupCtrl = doc.CreateElement("ZakupCtrl", doc.DocumentElement.NamespaceURI);
                        // ZakupCtrl is the last child of Ewidencja and is written even when there
                        // are no purchase rows.
                        elem_Ewidencja.AppendChild(elem_ZakupCtrl);
                        XmlElement elem_LiczbaWierszyZakupow = doc.CreateElement("LiczbaWierszyZakupow", doc.DocumentElement.NamespaceURI);
                        // The count equals the last LpZakupu written.
                        elem_LiczbaWierszyZakupow.InnerText = IloscWierszyZakupow.ToString();
                        elem_ZakupCtrl.AppendChild(elem_LiczbaWierszyZakupow);
                        XmlElement elem_PodatekNaliczony = doc.CreateElement("PodatekNaliczony", doc.DocumentElement.NamespaceURI);
                        // The sum is written with the same comma replacement as the sales sum.
                        elem_PodatekNaliczony.InnerText = SumaPodatekNaliczony.ToString().Replace(",", ".");
                        elem_ZakupCtrl.AppendChild(elem_PodatekNaliczony);

                        try
                        {
                            // The preview path is the same as in the older layout: the document is
                            // read into DSPodgladJPK and shown in FrmPodgladJPK.
                            XmlNodeReader nodeReader = new XmlNodeReader(doc);
                            DSPodgladJPK.ReadXml(nodeReader);

                            FrmPodgladJPK frm = new FrmPodgladJPK();
                            // The third argument is empty, as for the other VAT layout.
                            frm.Start(DSPodgladJPK, RodzajPliku, string.Empty);
                            // Only OK saves the file.
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // This layout is only written to disk. The rav_test.sem database
                                // storage is not used here.
                                doc.Save(SciezkaPliku);
                            }
                            else
                            {
                                // A cancelled preview returns false and writes nothing.
                                MBox.PokazKomunikatBledu("Plik mie został zapisany");
                                return false;
                            }
                        }
                        catch (Exception er)
                        {
                            // The exception's message is shown and the method returns false.
                            MBox.PokazKomunikatBledu(er.Message);
                            return false;
                        }
                    }
                    // After this break, the closing message names SciezkaPliku, the path built at
                    // the start of this branch.
                    break;

                // The invoice file reads only tables 4 and 5. NazwaPliku stays empty here, and the
                // name is built straight into the path, for example "JPK_FA7_202001311230.XML" for
                // location 7.
                case 2:
                    // The invoice file uses "JPK_FA" plus the location suffix. The variant is
                    // decided from DataOd only, which the date check above keeps on one side of
                    // December 2019.
                    SciezkaPliku = Path.GetFullPath(tbLokalizacja.Text + @"\JPK_FA" + Sufix + "_" + Timestamp + ".XML");
                    // Variant 2 is the default, and only the test below raises it to 3.
                    int WariantFormularza1 = 2;
                    // DataOd in December 2018 also passes this test, which gives Year 2018 with
                    // Month 12? No: Year > 2018 excludes 2018, so variant 3 applies to December
                    // 2019 and to any month from 2020 on. For example Dec 2019 gives 3, Nov 2019
                    // gives 2 and Mar 2020 gives 3.
                    if ((ZakresDat._DataOd.Year > 2018 && ZakresDat._DataOd.Month > 11) || ZakresDat._DataOd.Year > 2019)
                        WariantFormularza1 = 3;
                    // ns1 is used only to name the root element. All invoice elements take their
                    // URI from doc.DocumentElement.NamespaceURI.
                    XNamespace ns1;
                    // The two branches differ only in the URI used for the default namespace and
                    // the tns prefix. The etd, xsi, xsd and kck declarations are identical.
                    if (WariantFormularza1 == 3)
                    {
                        ns1 = (XNamespace)"http://jpk.mf.gov.pl/wzor/2019/09/27/09271/";
                        // Variant 3 declares the tns prefix on the schema namespace. All invoice
                        // elements below are created with the tns prefix, so they are written as
                        // tns:... .
                        XElement elem1 = new XElement(ns1 + "JPK", new XAttribute(XNamespace.Xmlns + "etd", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/"),
                                                                          new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                                                                          new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                                                                          new XAttribute(XNamespace.Xmlns + "tns", "http://jpk.mf.gov.pl/wzor/2019/09/27/09271/"),
                                                                          new XAttribute(XNamespace.Xmlns + "kck", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2013/05/23/eD/KodyCECHKRAJOW/"));

                        doc = new XmlDocument();
                        // The root is reloaded into an XmlDocument, as in the other file kinds.
                        doc.LoadXml("<?xml version='1.0' encoding='UTF-8'?>" + elem1);
                    }
                    else
                    {
                        ns1 = (XNamespace)"http://jpk.mf.gov.pl/wzor/2019/03/21/03211/";
                        XElement elem1 = new XElement(ns1 + "JPK", new XAttribute(XNamespace.Xmlns + "etd", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/"),
                                                                          new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                                                                          new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                                                                          new XAttribute(XNamespace.Xmlns + "tns", "http://jpk.mf.gov.pl/wzor/2019/03/21/03211/"),
                                                                          new XAttribute(XNamespace.Xmlns + "kck", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2013/05/23/eD/KodyCECHKRAJOW/"));

                        doc = new XmlDocument();
                        doc.LoadXml("<?xml version='1.0' encoding='UTF-8'?>" + elem1);
                    }
                    // mainNode is set once for both variants, after the branch.
                    mainNode = doc.DocumentElement;

                    //naglówek
                    XmlElement elem_Naglowek1 = doc.CreateElement("tns", "Naglowek", doc.DocumentElement.NamespaceURI);
                    mainNode.AppendChild(elem_Naglowek1);
                    // Every invoice element passes the "tns" prefix with the root's namespace URI.
                    // The root declares tns for that same URI, so the prefix is reused instead of
                    // being declared again.
                    XmlElement elem_KodFormularza1 = doc.CreateElement("tns", "KodFormularza", doc.DocumentElement.NamespaceURI);
                    elem_KodFormularza1.InnerText = "JPK_FA";
                    // In this file, wersjaSchemy is appended before kodSystemowy. XML gives
                    // attribute order no meaning.
                    XmlAttribute wersja1 = doc.CreateAttribute("wersjaSchemy");
                    wersja1.Value = "1-0";
                    XmlAttribute kodSyst1 = doc.CreateAttribute("kodSystemowy");
                    // The system code follows the variant, for example "JPK_FA (3)", while the
                    // schema version stays "1-0".
                    kodSyst1.Value = "JPK_FA (" + WariantFormularza1.ToString() + ")";
                    elem_KodFormularza1.Attributes.Append(wersja1);
                    elem_KodFormularza1.Attributes.Append(kodSyst1);
                    elem_Naglowek1.AppendChild(elem_KodFormularza1);
                    XmlElement elem_WariantFormularza1 = doc.CreateElement("tns", "WariantFormularza", doc.DocumentElement.NamespaceURI);
                    // The variant number written here is the one that chose the namespace.
                    elem_WariantFormularza1.InnerText = (WariantFormularza1).ToString();
                    elem_Naglowek1.AppendChild(elem_WariantFormularza1);
                    XmlElement elem_CelZlozenia1 = doc.CreateElement("tns", "CelZlozenia", doc.DocumentElement.NamespaceURI);
                    // CelZlozenia is the value settled before the switch.
                    elem_CelZlozenia1.InnerText = CelZlozenia.ToString();
                    elem_Naglowek1.AppendChild(elem_CelZlozenia1);
                    XmlElement elem_DataWytworzeniaJPK1 = doc.CreateElement("tns", "DataWytworzeniaJPK", doc.DocumentElement.NamespaceURI);
                    // The creation time is local time with "Z" appended, as in the other headers.
                    elem_DataWytworzeniaJPK1.InnerText = (DateTime.Now.ToString("s") + "Z"); elem_Naglowek1.AppendChild(elem_DataWytworzeniaJPK1);
                    XmlElement elem_DataOd1 = doc.CreateElement("tns", "DataOd", doc.DocumentElement.NamespaceURI);
                    // DataOd is written as entered.
                    elem_DataOd1.InnerText = DataString(ZakresDat._DataOd); elem_Naglowek1.AppendChild(elem_DataOd1);
                    XmlElement elem_DataDo1 = doc.CreateElement("tns", "DataDo", doc.DocumentElement.NamespaceURI);
                    // DataDo is capped at today, as in the other headers.
                    elem_DataDo1.InnerText = DataString(ZakresDat._DataDo > DateTime.Now ? DateTime.Now : ZakresDat._DataDo); elem_Naglowek1.AppendChild(elem_DataDo1);
                    // The default currency belongs only to variant 2. Variant 3 writes a currency
                    // per invoice instead.
                    if (WariantFormularza1 < 3)
                    {
                        XmlElement elem_DomyslnyKodWaluty = doc.CreateElement("tns", "DomyslnyKodWaluty", doc.DocumentElement.NamespaceURI);
                        elem_DomyslnyKodWaluty.InnerText = DanePobrane.DanePobraneKlasa.PobierzSkrotDomyslnejWaluty();
                        elem_Naglowek1.AppendChild(elem_DomyslnyKodWaluty);
                    }
                    // KodUrzedu is written in both variants, after the optional default currency.
                    XmlElement elem_KodUrzedu1 = doc.CreateElement("tns", "KodUrzedu", doc.DocumentElement.NamespaceURI);
                    elem_KodUrzedu1.InnerText = tbKodUrzedu.Text.Trim();
                    elem_Naglowek1.AppendChild(elem_KodUrzedu1);

                    //podmiot1
                    XmlElement elem_Podmiot1a = doc.CreateElement("tns", "Podmiot1", doc.DocumentElement.NamespaceURI);
                    // Podmiot1 follows the header.
                    mainNode.AppendChild(elem_Podmiot1a);
                    XmlElement elem_IdentyfikatorPodmiotu1 = doc.CreateElement("tns", "IdentyfikatorPodmiotu", doc.DocumentElement.NamespaceURI);
                    elem_Podmiot1a.AppendChild(elem_IdentyfikatorPodmiotu1);
                    // NIP and full name are etd-prefixed in both variants. They use the 2018 etd
                    // namespace declared on the root.
                    XmlElement elem_NIP1 = doc.CreateElement("etd", "NIP", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                    elem_NIP1.InnerText = Parametry.FirmaNIP.Replace("-", "").Trim();
                    elem_IdentyfikatorPodmiotu1.AppendChild(elem_NIP1);
                    XmlElement elem_PelnaNazwa1 = doc.CreateElement("etd", "PelnaNazwa", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                    elem_PelnaNazwa1.InnerText = Parametry.FirmaNazwa1.Trim() + " " + Parametry.FirmaNazwa2.Trim();
                    elem_IdentyfikatorPodmiotu1.AppendChild(elem_PelnaNazwa1);
                    // REGON and, further down, Poczta are written only for variant 2.
                    if (WariantFormularza1 < 3)
                    {
                        XmlElement elem_REGON = doc.CreateElement("etd", "REGON", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                        // REGON is written as stored, without Trim.
                        elem_REGON.InnerText = Parametry.FirmaREGON;
                        elem_IdentyfikatorPodmiotu1.AppendChild(elem_REGON);
                    }
                    // The company address sits in AdresPodmiotu under tns, with etd-prefixed
                    // fields.
                    XmlElement elem_AdresPodmiotu1 = doc.CreateElement("tns", "AdresPodmiotu", doc.DocumentElement.NamespaceURI);
                    elem_Podmiot1a.AppendChild(elem_AdresPodmiotu1);
                    // Here the address elements use the 2018 etd namespace, while the VAT and
                    // warehouse files use the 2016 one.
                    XmlElement elem_KodKraju1 = doc.CreateElement("etd", "KodKraju", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                    // The country code is fixed to "PL".
                    elem_KodKraju1.InnerText = "PL";
                    elem_AdresPodmiotu1.AppendChild(elem_KodKraju1);
                    XmlElement elem_Wojewodztwo1 = doc.CreateElement("etd", "Wojewodztwo", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                    elem_Wojewodztwo1.InnerText = Parametry.PAR_FirmaWojewodztwo.Trim();
                    elem_AdresPodmiotu1.AppendChild(elem_Wojewodztwo1);
                    XmlElement elem_Powiat1 = doc.CreateElement("etd", "Powiat", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                    elem_Powiat1.InnerText = Parametry.PAR_FirmaPowiat.Trim();
                    elem_AdresPodmiotu1.AppendChild(elem_Powiat1);
                    XmlElement elem_Gmina1 = doc.CreateElement("etd", "Gmina", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                    elem_Gmina1.InnerText = Parametry.PAR_FirmaGmina.Trim();
                    elem_AdresPodmiotu1.AppendChild(elem_Gmina1);
                    XmlElement elem_Ulica1 = doc.CreateElement("etd", "Ulica", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                    // NazwaUlicy and NrDomu come from the address split at the top of the method.
                    elem_Ulica1.InnerText = NazwaUlicy;
                    elem_AdresPodmiotu1.AppendChild(elem_Ulica1);
                    XmlElement elem_NrDomu1 = doc.CreateElement("etd", "NrDomu", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                    elem_NrDomu1.InnerText = NrDomu;
                    elem_AdresPodmiotu1.AppendChild(elem_NrDomu1);
                    XmlElement elem_Miejscowosc1 = doc.CreateElement("etd", "Miejscowosc", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                    elem_Miejscowosc1.InnerText = Parametry.FirmaMiejscowosc.Trim();
                    elem_AdresPodmiotu1.AppendChild(elem_Miejscowosc1);
                    XmlElement elem_KodPocztowy1 = doc.CreateElement("etd", "KodPocztowy", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                    elem_KodPocztowy1.InnerText = Parametry.FirmaKodPocztowy.Trim();
                    // The postal code is trimmed and written in both variants. Poczta below is
                    // written only for variant 2.
                    elem_AdresPodmiotu1.AppendChild(elem_KodPocztowy1);
                    if (WariantFormularza1 < 3)
                    {
                        XmlElement elem_Poczta = doc.CreateElement("etd", "Poczta", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
                        elem_Poczta.InnerText = Parametry.PAR_FirmaPoczta.Trim();
                        elem_AdresPodmiotu1.AppendChild(elem_Poczta);
                    }

                    // cenaFaktury is declared once and reused by both the invoice loop and the
                    // line loop below.
                    decimal cenaFaktury;
                    int IloscWierszyFaktury = 0;
                    // The decimal sum becomes WartoscFaktur in FakturaCtrl.
                    decimal SumaCenaFaktury = 0;
                    // Table 4 holds the invoice headers. The sum of P_15 (the gross total) across
                    // them goes into WartoscFaktur, for example 100.00 and 250.50 give 350.50.
                    foreach (DataRow R in DS.Tables[4].Rows)
                    {
                        // The counter counts invoices and becomes LiczbaFaktur.
                        IloscWierszyFaktury++;
                        // P_15 must be convertible to decimal. It is summed here and written as
                        // text further down.
                        cenaFaktury = Convert.ToDecimal(R["P_15"]);
                        SumaCenaFaktury += cenaFaktury;

                        //faktura
                        XmlElement elem_Faktura = doc.CreateElement("tns", "Faktura", doc.DocumentElement.NamespaceURI);
                        // typ="G" is added only in variant 2.
                        if (WariantFormularza1 < 3)
                        {
                            XmlAttribute attr_typ1 = doc.CreateAttribute("typ");
                            attr_typ1.Value = "G";
                            elem_Faktura.Attributes.Append(attr_typ1);
                        }
                        // Invoices hang directly on the root, after Podmiot1.
                        mainNode.AppendChild(elem_Faktura);

                        // Variant 3 starts each invoice with its own currency code.
                        if (WariantFormularza1 > 2)
                        {
                            XmlElement elem_KodWaluty = doc.CreateElement("tns", "KodWaluty", doc.DocumentElement.NamespaceURI);
                            // The currency comes from the Waluta column of the invoice, trimmed.
                            elem_KodWaluty.InnerText = R["Waluta"].ToString().Trim();
                            elem_Faktura.AppendChild(elem_KodWaluty);
                        }

                        // P_1 is a date and goes through DataString. P_2A is written as trimmed
                        // text.
                        XmlElement elem_P_1 = doc.CreateElement("tns", "P_1", doc.DocumentElement.NamespaceURI); elem_P_1.InnerText = DataString(R["P_1"]); elem_Faktura.AppendChild(elem_P_1);
                        XmlElement elem_P_2A = doc.CreateElement("tns", "P_2A", doc.DocumentElement.NamespaceURI); elem_P_2A.InnerText = R["P_2A"].ToString().Trim(); elem_Faktura.AppendChild(elem_P_2A);

                        // On a sales invoice the buyer comes from the row and the seller is the
                        // company. On a purchase invoice the two sides swap, so P_3A/P_3B always
                        // hold the buyer and P_3C/P_3D the seller.
                        if (Convert.ToBoolean(R["CzySprzedaz"]))
                        {
                            // On a sales invoice, P_3A is taken from the row as trimmed text.
                            XmlElement elem_P_3A = doc.CreateElement("tns", "P_3A", doc.DocumentElement.NamespaceURI);
                            elem_P_3A.InnerText = R["P_3A"].ToString().Trim(); elem_Faktura.AppendChild(elem_P_3A);

                            // An empty buyer address is written as "---" instead of leaving P_3B
                            // out.
                            if (R["P_3B"].ToString().Trim().Length > 0)
                            {
                                XmlElement elem_P_3B = doc.CreateElement("tns", "P_3B", doc.DocumentElement.NamespaceURI);
                                elem_P_3B.InnerText = R["P_3B"].ToString().Trim(); elem_Faktura.AppendChild(elem_P_3B);
                            }
                            else
                            {
                                XmlElement elem_P_3B = doc.CreateElement("tns", "P_3B", doc.DocumentElement.NamespaceURI);
                                elem_P_3B.InnerText = "---"; elem_Faktura.AppendChild(elem_P_3B);
                            }
                            XmlElement elem_P_3C = doc.CreateElement("tns", "P_3C", doc.DocumentElement.NamespaceURI);
                            // The company name used here is joined from both name lines, like
                            // PelnaNazwa.
                            elem_P_3C.InnerText = Parametry.FirmaNazwa1.Trim() + " " + Parametry.FirmaNazwa2.Trim(); elem_Faktura.AppendChild(elem_P_3C);
                            XmlElement elem_P_3D = doc.CreateElement("tns", "P_3D", doc.DocumentElement.NamespaceURI);
                            // The seller address is put together from street, postal code and
                            // town, separated by spaces.
                            elem_P_3D.InnerText = Parametry.FirmaAdres.Trim() + " " + Parametry.FirmaKodPocztowy.Trim() + " " + Parametry.FirmaMiejscowosc.Trim();
                            elem_Faktura.AppendChild(elem_P_3D);
                        }
                        else
                        {
                            XmlElement elem_P_3A = doc.CreateElement("tns", "P_3A", doc.DocumentElement.NamespaceURI);
                            // On a purchase invoice, the company takes the P_3A place with the
                            // same joined name.
                            elem_P_3A.InnerText = Parametry.FirmaNazwa1.Trim() + " " + Parametry.FirmaNazwa2.Trim();
                            elem_Faktura.AppendChild(elem_P_3A);
                            XmlElement elem_P_3B = doc.CreateElement("tns", "P_3B", doc.DocumentElement.NamespaceURI);
                            // The company address is built the same way as the seller address of a
                            // sales invoice.
                            elem_P_3B.InnerText = Parametry.FirmaAdres.Trim() + " " + Parametry.FirmaKodPocztowy.Trim() + " " + Parametry.FirmaMiejscowosc.Trim();
                            elem_Faktura.AppendChild(elem_P_3B);
                            XmlElement elem_P_3C = doc.CreateElement("tns", "P_3C", doc.DocumentElement.NamespaceURI);
                            // P_3C is taken from the row on a purchase invoice.
                            elem_P_3C.InnerText = R["P_3C"].ToString().Trim(); elem_Faktura.AppendChild(elem_P_3C);

                            // An empty P_3D becomes "---" instead of being left out.
                            if (R["P_3D"].ToString().Trim().Length > 0)
                            {
                                XmlElement elem_P_3D = doc.CreateElement("tns", "P_3D", doc.DocumentElement.NamespaceURI);
                                elem_P_3D.InnerText = R["P_3D"].ToString().Trim(); elem_Faktura.AppendChild(elem_P_3D);
                            }
                            else
                            {
                                XmlElement elem_P_3D = doc.CreateElement("tns", "P_3D", doc.DocumentElement.NamespaceURI);
                                elem_P_3D.InnerText = "---"; elem_Faktura.AppendChild(elem_P_3D);
                            }
                        }
                        // The P_4/P_5 tax identifier fields are written only when the row has a
                        // value.
                        if (R["P_4A"].ToString().Trim().Length > 0)
                        {
                            // P_4A, P_4B, P_5A and P_5B are each tested on their own after Trim,
                            // so any combination of them can appear.
                            XmlElement elem_P_4A = doc.CreateElement("tns", "P_4A", doc.DocumentElement.NamespaceURI);
                            elem_P_4A.InnerText = R["P_4A"].ToString().Trim(); elem_Faktura.AppendChild(elem_P_4A);
                        }
                        if (R["P_4B"].ToString().Trim().Length > 0)
                        {
                            XmlElement elem_P_4B = doc.CreateElement("tns", "P_4B", doc.DocumentElement.NamespaceURI);
                            elem_P_4B.InnerText = R["P_4B"].ToString().Trim(); elem_Faktura.AppendChild(elem_P_4B);
                        }
                        if (R["P_5A"].ToString().Trim().Length > 0)
                        {
                            XmlElement elem_P_5A = doc.CreateElement("tns", "P_5A", doc.DocumentElement.NamespaceURI);
                            elem_P_5A.InnerText = R["P_5A"].ToString().Trim();
                            elem_Faktura.AppendChild(elem_P_5A);
                        }
                        if (R["P_5B"].ToString().Trim().Length > 0)
                        {
                            XmlElement elem_P_5B = doc.CreateElement("tns", "P_5B", doc.DocumentElement.NamespaceURI);
                            elem_P_5B.InnerText = R["P_5B"].ToString().Trim();
                            elem_Faktura.AppendChild(elem_P_5B);
                        }

                        XmlElement elem_P_6 = doc.CreateElement("tns", "P_6", doc.DocumentElement.NamespaceURI);
                        // P_6 is a date and goes through DataString.
                        elem_P_6.InnerText = DataString(R["P_6"]);
                        elem_Faktura.AppendChild(elem_P_6);
                        XmlElement elem_P_13_1 = doc.CreateElement("tns", "P_13_1", doc.DocumentElement.NamespaceURI);
                        // Each P_13_x is followed by its P_14_x. In variant 3, for invoices whose
                        // CzyWalutowa is true, P_14_xW comes right after that.
                        elem_P_13_1.InnerText = R["P_13_1"].ToString().Replace(",", ".");
                        elem_Faktura.AppendChild(elem_P_13_1);
                        XmlElement elem_P_14_1 = doc.CreateElement("tns", "P_14_1", doc.DocumentElement.NamespaceURI);
                        elem_P_14_1.InnerText = R["P_14_1"].ToString().Replace(",", ".");
                        elem_Faktura.AppendChild(elem_P_14_1);
                        // The currency-converted tax amount (the W fields) is written only in
                        // variant 3, and only for invoices in a foreign currency.
                        if ((WariantFormularza1 > 2) && Convert.ToBoolean(R["CzyWalutowa"]))
                        {
                            // P_14_1W is written right after P_14_1.
                            XmlElement elem_P_14_1W = doc.CreateElement("tns", "P_14_1W", doc.DocumentElement.NamespaceURI);
                            elem_P_14_1W.InnerText = R["P_14_1W"].ToString().Replace(",", ".");
                            elem_Faktura.AppendChild(elem_P_14_1W);
                        }
                        XmlElement elem_P_13_2 = doc.CreateElement("tns", "P_13_2", doc.DocumentElement.NamespaceURI);
                        elem_P_13_2.InnerText = R["P_13_2"].ToString().Replace(",", ".");
                        elem_Faktura.AppendChild(elem_P_13_2);
                        XmlElement elem_P_14_2 = doc.CreateElement("tns", "P_14_2", doc.DocumentElement.NamespaceURI);
                        elem_P_14_2.InnerText = R["P_14_2"].ToString().Replace(",", ".");
                        elem_Faktura.AppendChild(elem_P_14_2);
                        if ((WariantFormularza1 > 2) && Convert.ToBoolean(R["CzyWalutowa"]))
                        {
                            XmlElement elem_P_14_2W = doc.CreateElement("tns", "P_14_2W", doc.DocumentElement.NamespaceURI);
                            elem_P_14_2W.InnerText = R["P_14_2W"].ToString().Replace(",", ".");
                            elem_Faktura.AppendChild(elem_P_14_2W);
                        }
                        XmlElement elem_P_13_3 = doc.CreateElement("tns", "P_13_3", doc.DocumentElement.NamespaceURI);
                        elem_P_13_3.InnerText = R["P_13_3"].ToString().Replace(",", ".");
                        elem_Faktura.AppendChild(elem_P_13_3);
                        XmlElement elem_P_14_3 = doc.CreateElement("tns", "P_14_3", doc.DocumentElement.NamespaceURI);
                        elem_P_14_3.InnerText = R["P_14_3"].ToString().Replace(",", ".");
                        elem_Faktura.AppendChild(elem_P_14_3);
                        if ((WariantFormularza1 > 2) && Convert.ToBoolean(R["CzyWalutowa"]))
                        {
                            XmlElement elem_P_14_3W = doc.CreateElement("tns", "P_14_3W", doc.DocumentElement.NamespaceURI);
                            elem_P_14_3W.InnerText = R["P_14_3W"].ToString().Replace(",", ".");
                            elem_Faktura.AppendChild(elem_P_14_3W);
                        }
                        XmlElement elem_P_13_4 = doc.CreateElement("tns", "P_13_4", doc.DocumentElement.NamespaceURI);
                        elem_P_13_4.InnerText = R["P_13_4"].ToString().Replace(",", ".");
                        elem_Faktura.AppendChild(elem_P_13_4);
                        XmlElement elem_P_14_4 = doc.CreateElement("tns", "P_14_4", doc.DocumentElement.NamespaceURI);
                        elem_P_14_4.InnerText = R["P_14_4"].ToString().Replace(",", ".");
                        elem_Faktura.AppendChild(elem_P_14_4);
                        if ((WariantFormularza1 > 2) && Convert.ToBoolean(R["CzyWalutowa"]))
                        {
                            XmlElement elem_P_14_4W = doc.CreateElement("tns", "P_14_4W", doc.DocumentElement.NamespaceURI);
                            elem_P_14_4W.InnerText = R["P_14_4W"].ToString().Replace(",", ".");
                            elem_Faktura.AppendChild(elem_P_14_4W);
                        }
                        XmlElement elem_P_13_5 = doc.CreateElement("tns", "P_13_5", doc.DocumentElement.NamespaceURI);
                        elem_P_13_5.InnerText = R["P_13_5"].ToString().Replace(",", ".");
                        // P_13_5 is written in both variants. Its P_14_5 is written only in
                        // variant 2.
                        elem_Faktura.AppendChild(elem_P_13_5);
                        // P_14_5 belongs only to variant 2.
                        if (WariantFormularza1 < 3)
                        {
                            XmlElement elem_P_14_5 = doc.CreateElement("tns", "P_14_5", doc.DocumentElement.NamespaceURI);
                            elem_P_14_5.InnerText = R["P_14_5"].ToString().Replace(",", ".");
                            elem_Faktura.AppendChild(elem_P_14_5);
                        }

                        XmlElement elem_P_13_6 = doc.CreateElement("tns", "P_13_6", doc.DocumentElement.NamespaceURI);
                        // P_13_6 and P_13_7 have no P_14 counterpart here.
                        elem_P_13_6.InnerText = R["P_13_6"].ToString().Replace(",", ".");
                        elem_Faktura.AppendChild(elem_P_13_6);
                        XmlElement elem_P_13_7 = doc.CreateElement("tns", "P_13_7", doc.DocumentElement.NamespaceURI);
                        elem_P_13_7.InnerText = R["P_13_7"].ToString().Replace(",", ".");
                        elem_Faktura.AppendChild(elem_P_13_7);
                        XmlElement elem_P_15 = doc.CreateElement("tns", "P_15", doc.DocumentElement.NamespaceURI);
                        // P_15 is written from the same cell that was summed at the top of the
                        // loop.
                        elem_P_15.InnerText = R["P_15"].ToString().Replace(",", ".");
                        elem_Faktura.AppendChild(elem_P_15);
                        XmlElement elem_P_16 = doc.CreateElement("tns", "P_16", doc.DocumentElement.NamespaceURI);
                        // P_16 to P_23 are written as trimmed text, without comma replacement.
                        elem_P_16.InnerText = R["P_16"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_16);
                        XmlElement elem_P_17 = doc.CreateElement("tns", "P_17", doc.DocumentElement.NamespaceURI);
                        elem_P_17.InnerText = R["P_17"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_17);
                        XmlElement elem_P_18 = doc.CreateElement("tns", "P_18", doc.DocumentElement.NamespaceURI);
                        elem_P_18.InnerText = R["P_18"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_18);
                        if (WariantFormularza1 > 2)
                        {
                            XmlElement elem_P_18A = doc.CreateElement("tns", "P_18A", doc.DocumentElement.NamespaceURI);
                            // P_18A and P_22 are written as stored, without trimming.
                            elem_P_18A.InnerText = R["P_18A"].ToString();
                            elem_Faktura.AppendChild(elem_P_18A);
                        }
                        XmlElement elem_P_19 = doc.CreateElement("tns", "P_19", doc.DocumentElement.NamespaceURI);
                        elem_P_19.InnerText = R["P_19"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_19);
                        XmlElement elem_P_19A = doc.CreateElement("tns", "P_19A", doc.DocumentElement.NamespaceURI);
                        elem_P_19A.InnerText = R["P_19A"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_19A);
                        XmlElement elem_P_19B = doc.CreateElement("tns", "P_19B", doc.DocumentElement.NamespaceURI);
                        elem_P_19B.InnerText = R["P_19B"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_19B);
                        XmlElement elem_P_19C = doc.CreateElement("tns", "P_19C", doc.DocumentElement.NamespaceURI);
                        elem_P_19C.InnerText = R["P_19C"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_19C);
                        XmlElement elem_P_20 = doc.CreateElement("tns", "P_20", doc.DocumentElement.NamespaceURI);
                        elem_P_20.InnerText = R["P_20"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_20);
                        XmlElement elem_P_21 = doc.CreateElement("tns", "P_21", doc.DocumentElement.NamespaceURI);
                        elem_P_21.InnerText = R["P_21"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_21);
                        if (WariantFormularza1 > 2)
                        {
                            XmlElement elem_P_22 = doc.CreateElement("tns", "P_22", doc.DocumentElement.NamespaceURI);
                            elem_P_22.InnerText = R["P_22"].ToString();
                            elem_Faktura.AppendChild(elem_P_22);
                        }
                        XmlElement elem_P_23 = doc.CreateElement("tns", "P_23", doc.DocumentElement.NamespaceURI);
                        elem_P_23.InnerText = R["P_23"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_23);
                        XmlElement elem_P_106E_2 = doc.CreateElement("tns", "P_106E_2", doc.DocumentElement.NamespaceURI);
                        // The P_106E fields are written as trimmed text.
                        elem_P_106E_2.InnerText = R["P_106E_2"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_106E_2);
                        XmlElement elem_P_106E_3 = doc.CreateElement("tns", "P_106E_3", doc.DocumentElement.NamespaceURI);
                        elem_P_106E_3.InnerText = R["P_106E_3"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_106E_3);
                        XmlElement elem_P_106E_3A = doc.CreateElement("tns", "P_106E_3A", doc.DocumentElement.NamespaceURI);
                        elem_P_106E_3A.InnerText = R["P_106E_3A"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_P_106E_3A);
                        XmlElement elem_RodzajFaktury = doc.CreateElement("tns", "RodzajFaktury", doc.DocumentElement.NamespaceURI);
                        // RodzajFaktury is trimmed and then compared with "KOREKTA" and "ZAL"
                        // exactly. The comparison is case-sensitive.
                        elem_RodzajFaktury.InnerText = R["RodzajFaktury"].ToString().Trim();
                        elem_Faktura.AppendChild(elem_RodzajFaktury);
                        // A correction invoice must carry its reason, the corrected invoice number
                        // and its period. An empty reason is written as "---".
                        if (R["RodzajFaktury"].ToString().Trim() == "KOREKTA")
                        {
                            if (R["PrzyczynaKorekty"].ToString().Trim().Length > 0)
                            {
                                XmlElement elem_PrzyczynaKorekty = doc.CreateElement("tns", "PrzyczynaKorekty", doc.DocumentElement.NamespaceURI);
                                elem_PrzyczynaKorekty.InnerText = R["PrzyczynaKorekty"].ToString().Trim();
                                elem_Faktura.AppendChild(elem_PrzyczynaKorekty);
                            }
                            else
                            {
                                XmlElement elem_PrzyczynaKorekty = doc.CreateElement("tns", "PrzyczynaKorekty", doc.DocumentElement.NamespaceURI);
                                elem_PrzyczynaKorekty.InnerText = "---";
                                elem_Faktura.AppendChild(elem_PrzyczynaKorekty);
                            }
                            XmlElement elem_NrFaKorygowanej = doc.CreateElement("tns", "NrFaKorygowanej", doc.DocumentElement.NamespaceURI);
                            // NrFaKorygowanej and OkresFaKorygowanej are written even when empty.
                            elem_NrFaKorygowanej.InnerText = R["NrFaKorygowanej"].ToString().Trim();
                            elem_Faktura.AppendChild(elem_NrFaKorygowanej);

                            XmlElement elem_OkresFaKorygowanej = doc.CreateElement("tns", "OkresFaKorygowanej", doc.DocumentElement.NamespaceURI);
                            elem_OkresFaKorygowanej.InnerText = R["OkresFaKorygowanej"].ToString().Trim();
                            elem_Faktura.AppendChild(elem_OkresFaKorygowanej);
                        }
                        // Advance payment amounts are written only for ZAL invoices in variant 2.
                        if (R["RodzajFaktury"].ToString().Trim() == "ZAL" && WariantFormularza1 < 3)
                        {
                            XmlElement elem_ZALZaplata = doc.CreateElement("tns", "ZALZaplata", doc.DocumentElement.NamespaceURI);
                            // ZALZaplata and ZALPodatek are converted like the other amounts, with
                            // the comma replaced by a dot.
                            elem_ZALZaplata.InnerText = R["ZALZaplata"].ToString().Replace(",", ".");
                            elem_Faktura.AppendChild(elem_ZALZaplata);
                            XmlElement elem_ZALPodatek = doc.CreateElement("tns", "ZALPodatek", doc.DocumentElement.NamespaceURI);
                            elem_ZALPodatek.InnerText = R["ZALPodatek"].ToString().Replace(",", ".");
                            elem_Faktura.AppendChild(elem_ZALPodatek);
                        }
                        if (WariantFormularza1 > 2)
                        {
                            // In variant 3 the advance invoice number is written whenever it is
                            // present, whatever the invoice kind.
                            if (R["NrFaZaliczkowej"].ToString().Trim().Length > 0)
                            {
                                XmlElement elem_NrFaZaliczkowej = doc.CreateElement("tns", "NrFaZaliczkowej", doc.DocumentElement.NamespaceURI);
                                // The value is written untrimmed, although its presence was tested
                                // after Trim.
                                elem_NrFaZaliczkowej.InnerText = R["NrFaZaliczkowej"].ToString();
                                elem_Faktura.AppendChild(elem_NrFaZaliczkowej);
                            }
                        }
                    }
                    // FakturaCtrl is written only when there is at least one invoice.
                    if (IloscWierszyFaktury > 0)
                    {
                        // FakturaCtrl is appended after all invoices, so it comes before the rate
                        // table and the invoice lines.
                        XmlElement elem_FakturaCtrl = doc.CreateElement("tns", "FakturaCtrl", doc.DocumentElement.NamespaceURI);
                        mainNode.AppendChild(elem_FakturaCtrl);
                        XmlElement elem_LiczbaFaktur = doc.CreateElement("tns", "LiczbaFaktur", doc.DocumentElement.NamespaceURI);
                        // The count of invoice rows from table 4.
                        elem_LiczbaFaktur.InnerText = IloscWierszyFaktury.ToString();
                        elem_FakturaCtrl.AppendChild(elem_LiczbaFaktur);
                        XmlElement elem_WartoscFaktur = doc.CreateElement("tns", "WartoscFaktur", doc.DocumentElement.NamespaceURI);
                        // The P_15 sum is written with comma replacement.
                        elem_WartoscFaktur.InnerText = SumaCenaFaktury.ToString().Replace(",", ".");
                        elem_FakturaCtrl.AppendChild(elem_WartoscFaktur);
                    }

                    // The rate table belongs only to variant 2. It lists the first three rates
                    // valid on DataDo as fractions, for example 23 gives "0.23", and rate slots
                    // with no data are written as "0". Stawka4 and Stawka5 are always "0".
                    if (WariantFormularza1 < 3)
                    {
                        // The rates are read for DataDo, not DataOd. A range that crosses a rate
                        // change therefore lists the rates valid at its end.
                        Zestawienia.DataSety.DSVAT.VAT_VATDataTable dtStawkaVAT = DanePobrane.DanePobraneKlasa.ListaStawekVATNaDzien(ZakresDat._DataDo);

                        XmlElement elem_TabelaStawek = doc.CreateElement("tns", "StawkiPodatku", doc.DocumentElement.NamespaceURI);
                        // StawkiPodatku comes after FakturaCtrl and before the invoice lines.
                        mainNode.AppendChild(elem_TabelaStawek);
                        XmlElement elem_Stawka1 = doc.CreateElement("tns", "Stawka1", doc.DocumentElement.NamespaceURI);
                        // Dividing by 100M keeps a decimal, and "n2" gives two decimals. A rate of
                        // 8 becomes 0.08, formatted as "0,08" under Polish settings and written as
                        // "0.08".
                        if (dtStawkaVAT.Rows.Count > 0)
                            elem_Stawka1.InnerText = (dtStawkaVAT[0].VAT_Procent / 100M).ToString("n2").Replace(",", ".");
                        else
                            elem_Stawka1.InnerText = "0";
                        elem_TabelaStawek.AppendChild(elem_Stawka1);
                        XmlElement elem_Stawka2 = doc.CreateElement("tns", "Stawka2", doc.DocumentElement.NamespaceURI);
                        // The second rate slot is filled only when at least two rates exist.
                        if (dtStawkaVAT.Rows.Count > 1)
                            elem_Stawka2.InnerText = (dtStawkaVAT[1].VAT_Procent / 100M).ToString("n2").Replace(",", ".");
                        else
                            elem_Stawka2.InnerText = "0";
                        elem_TabelaStawek.AppendChild(elem_Stawka2);
                        XmlElement elem_Stawka3 = doc.CreateElement("tns", "Stawka3", doc.DocumentElement.NamespaceURI);
                        if (dtStawkaVAT.Rows.Count > 2)
                            elem_Stawka3.InnerText = (dtStawkaVAT[2].VAT_Procent / 100M).ToString("n2").Replace(",", ".");
                        else
                            elem_Stawka3.InnerText = "0";
                        elem_TabelaStawek.AppendChild(elem_Stawka3);
                        XmlElement elem_Stawka4 = doc.CreateElement("tns", "Stawka4", doc.DocumentElement.NamespaceURI);
                        elem_Stawka4.InnerText = "0";
                        elem_TabelaStawek.AppendChild(elem_Stawka4);
                        XmlElement elem_Stawka5 = doc.CreateElement("tns", "Stawka5", doc.DocumentElement.NamespaceURI);
                        elem_Stawka5.InnerText = "0";
                        elem_TabelaStawek.AppendChild(elem_Stawka5);
                    }

                    // The line counter is separate from the invoice counter.
                    int IloscWierszyFakturyWiersz = 0;
                    decimal SumaCenaWierszaFaktury = 0;
                    // Table 5 holds the invoice lines. Their P_11 amounts add up to
                    // WartoscWierszyFaktur independently of the invoice totals above.
                    foreach (DataRow R in DS.Tables[5].Rows)
                    {
                        IloscWierszyFakturyWiersz++;
                        // P_11 must be convertible to decimal. It is both summed and written.
                        cenaFaktury = Convert.ToDecimal(R["P_11"]);
                        SumaCenaWierszaFaktury += cenaFaktury;

                        //faktura wiersz
                        XmlElement elem_FakturaWiersz = doc.CreateElement("tns", "FakturaWiersz", doc.DocumentElement.NamespaceURI);
                        // typ="G" is added only in variant 2.
                        if (WariantFormularza1 < 3)
                        {
                            XmlAttribute attr_typ1 = doc.CreateAttribute("typ");
                            attr_typ1.Value = "G";
                            elem_FakturaWiersz.Attributes.Append(attr_typ1);
                        }
                        // Lines are appended to the root after the rate table in variant 2, or
                        // after FakturaCtrl in variant 3.
                        mainNode.AppendChild(elem_FakturaWiersz);

                        XmlElement elem_P_2B = doc.CreateElement("tns", "P_2B", doc.DocumentElement.NamespaceURI);
                        // P_2B is trimmed text.
                        elem_P_2B.InnerText = R["P_2B"].ToString().Trim();
                        elem_FakturaWiersz.AppendChild(elem_P_2B);

                        XmlElement elem_P_7 = doc.CreateElement("tns", "P_7", doc.DocumentElement.NamespaceURI);
                        elem_P_7.InnerText = R["P_7"].ToString().Trim();
                        elem_FakturaWiersz.AppendChild(elem_P_7);

                        XmlElement elem_P_8A = doc.CreateElement("tns", "P_8A", doc.DocumentElement.NamespaceURI);
                        // P_7 and P_8A are trimmed text. P_8B and the later amounts use comma
                        // replacement.
                        elem_P_8A.InnerText = R["P_8A"].ToString().Trim();
                        elem_FakturaWiersz.AppendChild(elem_P_8A);

                        XmlElement elem_P_8B = doc.CreateElement("tns", "P_8B", doc.DocumentElement.NamespaceURI);
                        elem_P_8B.InnerText = R["P_8B"].ToString().Replace(",", ".");
                        elem_FakturaWiersz.AppendChild(elem_P_8B);

                        XmlElement elem_P_9A = doc.CreateElement("tns", "P_9A", doc.DocumentElement.NamespaceURI);
                        elem_P_9A.InnerText = R["P_9A"].ToString().Replace(",", ".");
                        elem_FakturaWiersz.AppendChild(elem_P_9A);

                        XmlElement elem_P_9B = doc.CreateElement("tns", "P_9B", doc.DocumentElement.NamespaceURI);
                        elem_P_9B.InnerText = R["P_9B"].ToString().Replace(",", ".");
                        elem_FakturaWiersz.AppendChild(elem_P_9B);

                        XmlElement elem_P_10 = doc.CreateElement("tns", "P_10", doc.DocumentElement.NamespaceURI);
                        elem_P_10.InnerText = R["P_10"].ToString().Replace(",", ".");
                        elem_FakturaWiersz.AppendChild(elem_P_10);

                        XmlElement elem_P_11 = doc.CreateElement("tns", "P_11", doc.DocumentElement.NamespaceURI);
                        elem_P_11.InnerText = R["P_11"].ToString().Replace(",", ".");
                        elem_FakturaWiersz.AppendChild(elem_P_11);

                        XmlElement elem_P_11A = doc.CreateElement("tns", "P_11A", doc.DocumentElement.NamespaceURI);
                        elem_P_11A.InnerText = R["P_11A"].ToString().Replace(",", ".");
                        elem_FakturaWiersz.AppendChild(elem_P_11A);

                        XmlElement elem_P_12 = doc.CreateElement("tns", "P_12", doc.DocumentElement.NamespaceURI);
                        // P_12 is written as trimmed text.
                        elem_P_12.InnerText = R["P_12"].ToString().Trim();
                        elem_FakturaWiersz.AppendChild(elem_P_12);
                    }
                    // FakturaWierszCtrl is written only when there is at least one line.
                    if (IloscWierszyFakturyWiersz > 0)
                    {
                        // FakturaWierszCtrl is the last child of the root.
                        XmlElement elem_FakturaWierszCtrl = doc.CreateElement("tns", "FakturaWierszCtrl", doc.DocumentElement.NamespaceURI);
                        mainNode.AppendChild(elem_FakturaWierszCtrl);
                        XmlElement elem_LiczbaWierszyFaktur = doc.CreateElement("tns", "LiczbaWierszyFaktur", doc.DocumentElement.NamespaceURI);
                        elem_LiczbaWierszyFaktur.InnerText = IloscWierszyFakturyWiersz.ToString();
                        elem_FakturaWierszCtrl.AppendChild(elem_LiczbaWierszyFaktur);
                        XmlElement elem_WartoscWierszyFaktur = doc.CreateElement("tns", "WartoscWierszyFaktur", doc.DocumentElement.NamespaceURI);
                        // The P_11 sum is written with comma replacement.
                        elem_WartoscWierszyFaktur.InnerText = SumaCenaWierszaFaktury.ToString().Replace(",", ".");
                        elem_FakturaWierszCtrl.AppendChild(elem_WartoscWierszyFaktur);
                    }
                    try
                    {
                        // The same preview path as the VAT layouts.
                        XmlNodeReader nodeReader = new XmlNodeReader(doc);
                        DSPodgladJPK.ReadXml(nodeReader);
                        FrmPodgladJPK frm = new FrmPodgladJPK();
                        // The third argument is empty.
                        frm.Start(DSPodgladJPK, RodzajPliku, string.Empty);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // Only OK saves the file.
                            doc.Save(SciezkaPliku);
                        }
                        else
                        {
                            // A cancelled preview returns false and writes nothing.
                            MBox.PokazKomunikatBledu("Plik mie został zapisany"); return false;
                        }
                    }
                    catch (Exception er)
                    {
                        // The exception's message is shown and the method returns false.
                        MBox.PokazKomunikatBledu(er.Message);
                        return false;
                    }
                    // After this break, the closing message names the JPK_FA path.
                    break;

                // The warehouse file reads tables 0, 1 and 2.
                case 3:
                    // One separate file is built, previewed and saved for each warehouse in table
                    // 0. The warehouse number is part of the file name.
                    foreach (DataRow R1 in DS.Tables[0].Rows)
                    {
                        // The warehouse number comes from column MAG_NR in table 0 and is matched
                        // against MAG_Nr in tables 1 and 2.
                        int MAG_Nr = Convert.ToInt32(R1["MAG_NR"]);
                        // The trimmed name goes into the Magazyn element and is passed to the
                        // preview.
                        string MAG_Nazwa = R1["MAG_Nazwa"].ToString().Trim();
                        // For warehouse number 2 the path ends in "JPK_MAG2_202001311230.XML". The
                        // location suffix is not used.
                        SciezkaPliku = Path.GetFullPath(tbLokalizacja.Text + @"\JPK_MAG" + MAG_Nr.ToString().Trim() + "_" + Timestamp + ".XML");

                        // The counters are declared inside the loop, so they restart at zero for
                        // every warehouse.
                        int IloscWierszyMagazynPZ = 0;
                        decimal SumaWartoscMagazynPZ = 0;

                        int IloscWierszyMagazynWZ = 0;
                        decimal SumaWartoscMagazynWZ = 0;

                        int IloscWierszyMagazynRW = 0;
                        decimal SumaWartoscMagazynRW = 0;

                        int IloscWierszyMagazynMM = 0;
                        decimal SumaWartoscMagazynMM = 0;

                        // Every warehouse file uses the same fixed JPK_MAG (1) namespace and
                        // header, whatever the period.
                        XNamespace ns = (XNamespace)"http://jpk.mf.gov.pl/wzor/2016/03/09/03093/";
                        // Every warehouse file uses the same fixed namespace and etd declaration.
                        XElement elem = new XElement(ns + "JPK", new XAttribute(XNamespace.Xmlns + "etd", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/"),
                                                                          new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"));

                        // A new document is created for each warehouse, so nothing from one
                        // warehouse reaches another's file.
                        doc = new XmlDocument();
                        doc.LoadXml("<?xml version='1.0' encoding='UTF-8'?>" + elem);
                        // mainNode is pointed at the new document's root.
                        mainNode = doc.DocumentElement;

                        //naglówek
                        XmlElement elem_Naglowek = doc.CreateElement("Naglowek", doc.DocumentElement.NamespaceURI);
                        mainNode.AppendChild(elem_Naglowek);
                        XmlElement elem_KodFormularza = doc.CreateElement("KodFormularza", doc.DocumentElement.NamespaceURI);
                        // The form code and version are fixed.
                        elem_KodFormularza.InnerText = "JPK_MAG";
                        XmlAttribute wersja = doc.CreateAttribute("wersjaSchemy");
                        wersja.Value = "1-0";
                        XmlAttribute kodSyst = doc.CreateAttribute("kodSystemowy");
                        kodSyst.Value = "JPK_MAG (1)";
                        elem_KodFormularza.Attributes.Append(wersja);
                        elem_KodFormularza.Attributes.Append(kodSyst);
                        elem_Naglowek.AppendChild(elem_KodFormularza);
                        XmlElement elem_WariantFormularza = doc.CreateElement("WariantFormularza", doc.DocumentElement.NamespaceURI);
                        elem_WariantFormularza.InnerText = "1";
                        elem_Naglowek.AppendChild(elem_WariantFormularza);
                        XmlElement elem_CelZlozenia = doc.CreateElement("CelZlozenia", doc.DocumentElement.NamespaceURI);
                        // The CelZlozenia value settled before the switch is written into every
                        // warehouse file.
                        elem_CelZlozenia.InnerText = (CelZlozenia).ToString();
                        elem_Naglowek.AppendChild(elem_CelZlozenia);
                        XmlElement elem_DataWytworzeniaJPK = doc.CreateElement("DataWytworzeniaJPK", doc.DocumentElement.NamespaceURI);
                        elem_DataWytworzeniaJPK.InnerText = (DateTime.Now.ToString("s") + "Z"); elem_Naglowek.AppendChild(elem_DataWytworzeniaJPK);
                        XmlElement elem_DataOd = doc.CreateElement("DataOd", doc.DocumentElement.NamespaceURI);
                        elem_DataOd.InnerText = DataString(ZakresDat._DataOd); elem_Naglowek.AppendChild(elem_DataOd);
                        XmlElement elem_DataDo = doc.CreateElement("DataDo", doc.DocumentElement.NamespaceURI);
                        // DataDo is capped at today.
                        elem_DataDo.InnerText = DataString(ZakresDat._DataDo > DateTime.Now ? DateTime.Now : ZakresDat._DataDo); elem_Naglowek.AppendChild(elem_DataDo);
                        XmlElement elem_DomyslnyKodWaluty = doc.CreateElement("DomyslnyKodWaluty", doc.DocumentElement.NamespaceURI);
                        // The currency is always written in the warehouse header.
                        elem_DomyslnyKodWaluty.InnerText = DanePobrane.DanePobraneKlasa.PobierzSkrotDomyslnejWaluty();
                        elem_Naglowek.AppendChild(elem_DomyslnyKodWaluty);
                        XmlElement elem_KodUrzedu = doc.CreateElement("KodUrzedu", doc.DocumentElement.NamespaceURI);
                        // The tax office code from the text box, trimmed.
                        elem_KodUrzedu.InnerText = tbKodUrzedu.Text.Trim();
                        elem_Naglowek.AppendChild(elem_KodUrzedu);

                        //podmiot1
                        XmlElement elem_Podmiot1 = doc.CreateElement("Podmiot1", doc.DocumentElement.NamespaceURI);
                        // Podmiot1 follows the header.
                        mainNode.AppendChild(elem_Podmiot1);
                        XmlElement elem_IdentyfikatorPodmiotu = doc.CreateElement("IdentyfikatorPodmiotu", doc.DocumentElement.NamespaceURI);
                        elem_Podmiot1.AppendChild(elem_IdentyfikatorPodmiotu);
                        // NIP, name and REGON use the 2016 etd namespace.
                        XmlElement elem_NIP = doc.CreateElement("etd", "NIP", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        elem_NIP.InnerText = Parametry.FirmaNIP.Replace("-", "").Trim();
                        elem_IdentyfikatorPodmiotu.AppendChild(elem_NIP);
                        XmlElement elem_PelnaNazwa = doc.CreateElement("etd", "PelnaNazwa", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        elem_PelnaNazwa.InnerText = Parametry.FirmaNazwa1.Trim() + " " + Parametry.FirmaNazwa2.Trim();
                        elem_IdentyfikatorPodmiotu.AppendChild(elem_PelnaNazwa);
                        XmlElement elem_REGON = doc.CreateElement("etd", "REGON", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        elem_REGON.InnerText = Parametry.FirmaREGON;
                        elem_IdentyfikatorPodmiotu.AppendChild(elem_REGON);
                        XmlElement elem_AdresPodmiotu = doc.CreateElement("AdresPodmiotu", doc.DocumentElement.NamespaceURI);
                        elem_Podmiot1.AppendChild(elem_AdresPodmiotu);
                        // The address fields are etd-prefixed here, unlike in VAT variant 2, where
                        // they use the root namespace.
                        XmlElement elem_KodKraju = doc.CreateElement("etd", "KodKraju", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        elem_KodKraju.InnerText = "PL";
                        elem_AdresPodmiotu.AppendChild(elem_KodKraju);
                        XmlElement elem_Wojewodztwo = doc.CreateElement("etd", "Wojewodztwo", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        elem_Wojewodztwo.InnerText = Parametry.PAR_FirmaWojewodztwo.Trim();
                        elem_AdresPodmiotu.AppendChild(elem_Wojewodztwo);
                        XmlElement elem_Powiat = doc.CreateElement("etd", "Powiat", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        elem_Powiat.InnerText = Parametry.PAR_FirmaPowiat.Trim();
                        elem_AdresPodmiotu.AppendChild(elem_Powiat);
                        XmlElement elem_Gmina = doc.CreateElement("etd", "Gmina", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        elem_Gmina.InnerText = Parametry.PAR_FirmaGmina.Trim();
                        elem_AdresPodmiotu.AppendChild(elem_Gmina);
                        XmlElement elem_Ulica = doc.CreateElement("etd", "Ulica", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        // NazwaUlicy and NrDomu come from the address split.
                        elem_Ulica.InnerText = NazwaUlicy;
                        elem_AdresPodmiotu.AppendChild(elem_Ulica);
                        XmlElement elem_NrDomu = doc.CreateElement("etd", "NrDomu", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        elem_NrDomu.InnerText = NrDomu;
                        elem_AdresPodmiotu.AppendChild(elem_NrDomu);
                        XmlElement elem_Miejscowosc = doc.CreateElement("etd", "Miejscowosc", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        elem_Miejscowosc.InnerText = Parametry.FirmaMiejscowosc.Trim();
                        elem_AdresPodmiotu.AppendChild(elem_Miejscowosc);
                        XmlElement elem_KodPocztowy = doc.CreateElement("etd", "KodPocztowy", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        elem_KodPocztowy.InnerText = Parametry.FirmaKodPocztowy.Trim();
                        elem_AdresPodmiotu.AppendChild(elem_KodPocztowy);
                        XmlElement elem_Poczta = doc.CreateElement("etd", "Poczta", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");
                        // Poczta is always written here.
                        elem_Poczta.InnerText = Parametry.PAR_FirmaPoczta.Trim();
                        elem_AdresPodmiotu.AppendChild(elem_Poczta);

                        //magazyn
                        XmlElement elem_Magazyn = doc.CreateElement("Magazyn", doc.DocumentElement.NamespaceURI);
                        // The warehouse name is appended before all sections.
                        elem_Magazyn.InnerText = MAG_Nazwa;
                        mainNode.AppendChild(elem_Magazyn);

                        //PZ
                        XmlElement elem_PZ = doc.CreateElement("PZ", doc.DocumentElement.NamespaceURI);
                        // A section element is attached to the root only when the first header of
                        // its kind is found. A warehouse with no PZ headers gets no PZ section at
                        // all.
                        bool FirstPZ = true;
                        // Table 1 is scanned once per document kind and warehouse.
                        foreach (DataRow R in DS.Tables[1].Rows)
                        {
                            // Rodzaj is compared exactly, without Trim and case-sensitive, so "PZ
                            // " or "pz" would not match.
                            if ((Convert.ToInt32(R["MAG_Nr"]) == MAG_Nr) && (R["Rodzaj"].ToString() == "PZ"))
                            {
                                if (FirstPZ)
                                {
                                    // The section is attached to the root on the first matching
                                    // header.
                                    mainNode.AppendChild(elem_PZ);
                                    FirstPZ = false;
                                }
                                // This header count becomes LiczbaPZ.
                                IloscWierszyMagazynPZ++;
                                // Wartosc must be convertible to decimal.
                                SumaWartoscMagazynPZ += Convert.ToDecimal(R["Wartosc"]);

                                //PZWartosc
                                XmlElement elem_PZWartosc = doc.CreateElement("PZWartosc", doc.DocumentElement.NamespaceURI);
                                // Each header becomes a PZWartosc under PZ.
                                elem_PZ.AppendChild(elem_PZWartosc);
                                XmlElement elem_NumerPZ = doc.CreateElement("NumerPZ", doc.DocumentElement.NamespaceURI);
                                // The trimmed document number.
                                elem_NumerPZ.InnerText = R["Numer"].ToString().Trim();
                                elem_PZWartosc.AppendChild(elem_NumerPZ);
                                XmlElement elem_DataPZ = doc.CreateElement("DataPZ", doc.DocumentElement.NamespaceURI);
                                // Data goes through DataString.
                                elem_DataPZ.InnerText = DataString(R["Data"]);
                                elem_PZWartosc.AppendChild(elem_DataPZ);
                                XmlElement elem_WartoscPZ = doc.CreateElement("WartoscPZ", doc.DocumentElement.NamespaceURI);
                                // The value written here is the same one added to SumaPZ.
                                elem_WartoscPZ.InnerText = R["Wartosc"].ToString().Replace(",", ".");
                                elem_PZWartosc.AppendChild(elem_WartoscPZ);
                                XmlElement elem_DataOtrzymaniaPZ = doc.CreateElement("DataOtrzymaniaPZ", doc.DocumentElement.NamespaceURI);
                                // DataOtrzymaniaPZ comes from the DataOtrzymania column.
                                elem_DataOtrzymaniaPZ.InnerText = DataString(R["DataOtrzymania"]);
                                elem_PZWartosc.AppendChild(elem_DataOtrzymaniaPZ);
                                XmlElement elem_Dostawca = doc.CreateElement("Dostawca", doc.DocumentElement.NamespaceURI);
                                // Dostawca comes from the Kontrahent column.
                                elem_Dostawca.InnerText = R["Kontrahent"].ToString().Trim();
                                elem_PZWartosc.AppendChild(elem_Dostawca);
                                // The invoice number and date are written only when Faktura is
                                // non-empty after Trim.
                                if (R["Faktura"].ToString().Trim().Length > 0)
                                {
                                    XmlElement elem_NumerFaPZ = doc.CreateElement("NumerFaPZ", doc.DocumentElement.NamespaceURI);
                                    elem_NumerFaPZ.InnerText = R["Faktura"].ToString().Trim();
                                    elem_PZWartosc.AppendChild(elem_NumerFaPZ);
                                    XmlElement elem_DataFaPZ = doc.CreateElement("DataFaPZ", doc.DocumentElement.NamespaceURI);
                                    // A NULL invoice date gives an empty element instead of a
                                    // formatted date.
                                    elem_DataFaPZ.InnerText = R["DataFaktury"] is System.DBNull ? string.Empty : DataString(R["DataFaktury"]);
                                    elem_PZWartosc.AppendChild(elem_DataFaPZ);
                                }
                            }
                        }
                        // Line rows are added under the section element even before it is
                        // attached. If there are no headers of that kind, the element is never
                        // attached, so its lines do not appear in the file.
                        foreach (DataRow R in DS.Tables[2].Rows)
                        {
                            // Lines are filtered by the same warehouse number and Rodzaj.
                            if ((Convert.ToInt32(R["MAG_Nr"]) == MAG_Nr) && (R["Rodzaj"].ToString() == "PZ"))
                            {
                                //PZ
                                XmlElement elem_PZWiersz = doc.CreateElement("PZWiersz", doc.DocumentElement.NamespaceURI);
                                // This loop runs after the header loop, so the PZWiersz elements
                                // follow all PZWartosc elements.
                                elem_PZ.AppendChild(elem_PZWiersz);
                                XmlElement elem_Numer2PZ = doc.CreateElement("Numer2PZ", doc.DocumentElement.NamespaceURI);
                                // The line repeats the document number from its Numer column.
                                elem_Numer2PZ.InnerText = R["Numer"].ToString().Trim();
                                elem_PZWiersz.AppendChild(elem_Numer2PZ);
                                XmlElement elem_KodTowaruPZ = doc.CreateElement("KodTowaruPZ", doc.DocumentElement.NamespaceURI);
                                // The article number, trimmed.
                                elem_KodTowaruPZ.InnerText = R["ART_Nr"].ToString().Trim();
                                elem_PZWiersz.AppendChild(elem_KodTowaruPZ);
                                XmlElement elem_NazwaTowaruPZ = doc.CreateElement("NazwaTowaruPZ", doc.DocumentElement.NamespaceURI);
                                elem_NazwaTowaruPZ.InnerText = R["ART_Nazwa"].ToString().Trim();
                                elem_PZWiersz.AppendChild(elem_NazwaTowaruPZ);
                                XmlElement elem_IloscPrzyjetaPZ = doc.CreateElement("IloscPrzyjetaPZ", doc.DocumentElement.NamespaceURI);
                                // The quantity, with comma replacement.
                                elem_IloscPrzyjetaPZ.InnerText = R["Ilosc"].ToString().Replace(",", ".");
                                elem_PZWiersz.AppendChild(elem_IloscPrzyjetaPZ);
                                XmlElement elem_JednostkaMiaryPZ = doc.CreateElement("JednostkaMiaryPZ", doc.DocumentElement.NamespaceURI);
                                // The unit, trimmed.
                                elem_JednostkaMiaryPZ.InnerText = R["JM"].ToString().Trim();
                                elem_PZWiersz.AppendChild(elem_JednostkaMiaryPZ);
                                XmlElement elem_CenaJednPZ = doc.CreateElement("CenaJednPZ", doc.DocumentElement.NamespaceURI);
                                // The price, with comma replacement.
                                elem_CenaJednPZ.InnerText = R["Cena"].ToString().Replace(",", ".");
                                elem_PZWiersz.AppendChild(elem_CenaJednPZ);
                                XmlElement elem_WartoscPozycjiPZ = doc.CreateElement("WartoscPozycjiPZ", doc.DocumentElement.NamespaceURI);
                                // The line value is written but not summed.
                                elem_WartoscPozycjiPZ.InnerText = R["Wartosc"].ToString().Replace(",", ".");
                                elem_PZWiersz.AppendChild(elem_WartoscPozycjiPZ);
                            }
                        }
                        // The control count and sum come only from the header rows (table 1), not
                        // from the lines.
                        if (IloscWierszyMagazynPZ > 0)
                        {
                            // PZCtrl is appended last inside PZ.
                            XmlElement elem_PZCtrl = doc.CreateElement("PZCtrl", doc.DocumentElement.NamespaceURI);
                            elem_PZ.AppendChild(elem_PZCtrl);
                            XmlElement elem_LiczbaPZ = doc.CreateElement("LiczbaPZ", doc.DocumentElement.NamespaceURI);
                            elem_LiczbaPZ.InnerText = IloscWierszyMagazynPZ.ToString();
                            elem_PZCtrl.AppendChild(elem_LiczbaPZ);
                            XmlElement elem_SumaPZ = doc.CreateElement("SumaPZ", doc.DocumentElement.NamespaceURI);
                            // SumaPZ is written with comma replacement.
                            elem_SumaPZ.InnerText = SumaWartoscMagazynPZ.ToString().Replace(",", ".");
                            elem_PZCtrl.AppendChild(elem_SumaPZ);
                        }

                        //WZ
                        XmlElement elem_WZ = doc.CreateElement("WZ", doc.DocumentElement.NamespaceURI);
                        // WZ follows the same pattern as PZ.
                        bool FirstWZ = true;
                        foreach (DataRow R in DS.Tables[1].Rows)
                        {
                            // Exact match on "WZ".
                            if ((Convert.ToInt32(R["MAG_Nr"]) == MAG_Nr) && (R["Rodzaj"].ToString() == "WZ"))
                            {
                                if (FirstWZ)
                                {
                                    mainNode.AppendChild(elem_WZ);
                                    FirstWZ = false;
                                }
                                // This header count becomes LiczbaWZ.
                                IloscWierszyMagazynWZ++;
                                SumaWartoscMagazynWZ += Convert.ToDecimal(R["Wartosc"]);

                                //WZWartosc
                                XmlElement elem_WZWartosc = doc.CreateElement("WZWartosc", doc.DocumentElement.NamespaceURI);
                                elem_WZ.AppendChild(elem_WZWartosc);
                                XmlElement elem_NumerWZ = doc.CreateElement("NumerWZ", doc.DocumentElement.NamespaceURI);
                                elem_NumerWZ.InnerText = R["Numer"].ToString().Trim();
                                elem_WZWartosc.AppendChild(elem_NumerWZ);
                                XmlElement elem_DataWZ = doc.CreateElement("DataWZ", doc.DocumentElement.NamespaceURI);
                                elem_DataWZ.InnerText = DataString(R["Data"]);
                                elem_WZWartosc.AppendChild(elem_DataWZ);
                                XmlElement elem_WartoscWZ = doc.CreateElement("WartoscWZ", doc.DocumentElement.NamespaceURI);
                                elem_WartoscWZ.InnerText = R["Wartosc"].ToString().Replace(",", ".");
                                elem_WZWartosc.AppendChild(elem_WartoscWZ);
                                XmlElement elem_DataWydaniaWZ = doc.CreateElement("DataWydaniaWZ", doc.DocumentElement.NamespaceURI);
                                // DataWydaniaWZ comes from the DataOtrzymania column.
                                elem_DataWydaniaWZ.InnerText = DataString(R["DataOtrzymania"]);
                                elem_WZWartosc.AppendChild(elem_DataWydaniaWZ);
                                XmlElement elem_OdbiorcaWZ = doc.CreateElement("OdbiorcaWZ", doc.DocumentElement.NamespaceURI);
                                // OdbiorcaWZ comes from the Kontrahent column.
                                elem_OdbiorcaWZ.InnerText = R["Kontrahent"].ToString().Trim();
                                elem_WZWartosc.AppendChild(elem_OdbiorcaWZ);

                                // The invoice fields are written only when Faktura is non-empty.
                                if (R["Faktura"].ToString().Trim().Length > 0)
                                {
                                    XmlElement elem_NumerFaWZ = doc.CreateElement("NumerFaWZ", doc.DocumentElement.NamespaceURI);
                                    elem_NumerFaWZ.InnerText = R["Faktura"].ToString().Trim();
                                    elem_WZWartosc.AppendChild(elem_NumerFaWZ);
                                    XmlElement elem_DataFaWZ = doc.CreateElement("DataFaWZ", doc.DocumentElement.NamespaceURI);
                                    // A NULL DataFaktury gives an empty element.
                                    elem_DataFaWZ.InnerText = R["DataFaktury"] is System.DBNull ? string.Empty : DataString(R["DataFaktury"]);
                                    elem_WZWartosc.AppendChild(elem_DataFaWZ);
                                }
                            }
                        }
                        foreach (DataRow R in DS.Tables[2].Rows)
                        {
                            // The lines are filtered the same way as the headers.
                            if ((Convert.ToInt32(R["MAG_Nr"]) == MAG_Nr) && (R["Rodzaj"].ToString() == "WZ"))
                            {
                                XmlElement elem_WZWiersz = doc.CreateElement("WZWiersz", doc.DocumentElement.NamespaceURI);
                                // WZWiersz elements follow all WZWartosc elements.
                                elem_WZ.AppendChild(elem_WZWiersz);
                                XmlElement elem_Numer2WZ = doc.CreateElement("Numer2WZ", doc.DocumentElement.NamespaceURI);
                                elem_Numer2WZ.InnerText = R["Numer"].ToString().Trim();
                                elem_WZWiersz.AppendChild(elem_Numer2WZ);
                                XmlElement elem_KodTowaruWZ = doc.CreateElement("KodTowaruWZ", doc.DocumentElement.NamespaceURI);
                                elem_KodTowaruWZ.InnerText = R["ART_Nr"].ToString().Trim();
                                elem_WZWiersz.AppendChild(elem_KodTowaruWZ);
                                XmlElement elem_NazwaTowaruWZ = doc.CreateElement("NazwaTowaruWZ", doc.DocumentElement.NamespaceURI);
                                elem_NazwaTowaruWZ.InnerText = R["ART_Nazwa"].ToString().Trim();
                                elem_WZWiersz.AppendChild(elem_NazwaTowaruWZ);
                                XmlElement elem_IloscWydanaWZ = doc.CreateElement("IloscWydanaWZ", doc.DocumentElement.NamespaceURI);
                                elem_IloscWydanaWZ.InnerText = R["Ilosc"].ToString().Replace(",", ".");
                                elem_WZWiersz.AppendChild(elem_IloscWydanaWZ);
                                XmlElement elem_JednostkaMiaryWZ = doc.CreateElement("JednostkaMiaryWZ", doc.DocumentElement.NamespaceURI);
                                elem_JednostkaMiaryWZ.InnerText = R["JM"].ToString().Trim();
                                elem_WZWiersz.AppendChild(elem_JednostkaMiaryWZ);
                                XmlElement elem_CenaJednWZ = doc.CreateElement("CenaJednWZ", doc.DocumentElement.NamespaceURI);
                                elem_CenaJednWZ.InnerText = R["Cena"].ToString().Replace(",", ".");
                                elem_WZWiersz.AppendChild(elem_CenaJednWZ);
                                XmlElement elem_WartoscPozycjiWZ = doc.CreateElement("WartoscPozycjiWZ", doc.DocumentElement.NamespaceURI);
                                elem_WartoscPozycjiWZ.InnerText = R["Wartosc"].ToString().Replace(",", ".");
                                elem_WZWiersz.AppendChild(elem_WartoscPozycjiWZ);
                            }
                        }
                        // WZCtrl is appended last inside WZ.
                        if (IloscWierszyMagazynWZ > 0)
                        {
                            XmlElement elem_WZCtrl = doc.CreateElement("WZCtrl", doc.DocumentElement.NamespaceURI);
                            elem_WZ.AppendChild(elem_WZCtrl);
                            XmlElement elem_LiczbaWZ = doc.CreateElement("LiczbaWZ", doc.DocumentElement.NamespaceURI);
                            elem_LiczbaWZ.InnerText = IloscWierszyMagazynWZ.ToString();
                            elem_WZCtrl.AppendChild(elem_LiczbaWZ);
                            XmlElement elem_SumaWZ = doc.CreateElement("SumaWZ", doc.DocumentElement.NamespaceURI);
                            elem_SumaWZ.InnerText = SumaWartoscMagazynWZ.ToString().Replace(",", ".");
                            elem_WZCtrl.AppendChild(elem_SumaWZ);
                        }

                        //RW
                        XmlElement elem_RW = doc.CreateElement("RW", doc.DocumentElement.NamespaceURI);
                        // RW follows the same pattern, without invoice fields.
                        bool FirstRW = true;
                        foreach (DataRow R in DS.Tables[1].Rows)
                        {
                            // Exact match on "RW".
                            if ((Convert.ToInt32(R["MAG_Nr"]) == MAG_Nr) && (R["Rodzaj"].ToString() == "RW"))
                            {
                                if (FirstRW)
                                {
                                    mainNode.AppendChild(elem_RW);
                                    FirstRW = false;
                                }
                                IloscWierszyMagazynRW++;
                                // Wartosc must be convertible to decimal.
                                SumaWartoscMagazynRW += Convert.ToDecimal(R["Wartosc"]);

                                //RWWartosc
                                XmlElement elem_RWWartosc = doc.CreateElement("RWWartosc", doc.DocumentElement.NamespaceURI);
                                elem_RW.AppendChild(elem_RWWartosc);
                                XmlElement elem_NumerRW = doc.CreateElement("NumerRW", doc.DocumentElement.NamespaceURI);
                                elem_NumerRW.InnerText = R["Numer"].ToString().Trim();
                                elem_RWWartosc.AppendChild(elem_NumerRW);
                                XmlElement elem_DataRW = doc.CreateElement("DataRW", doc.DocumentElement.NamespaceURI);
                                elem_DataRW.InnerText = DataString(R["Data"]);
                                elem_RWWartosc.AppendChild(elem_DataRW);
                                XmlElement elem_WartoscRW = doc.CreateElement("WartoscRW", doc.DocumentElement.NamespaceURI);
                                // The value written here is the same one summed into SumaRW.
                                elem_WartoscRW.InnerText = R["Wartosc"].ToString().Replace(",", ".");
                                elem_RWWartosc.AppendChild(elem_WartoscRW);
                                XmlElement elem_DataWydaniaRW = doc.CreateElement("DataWydaniaRW", doc.DocumentElement.NamespaceURI);
                                // DataWydaniaRW comes from the DataOtrzymania column.
                                elem_DataWydaniaRW.InnerText = DataString(R["DataOtrzymania"]);
                                elem_RWWartosc.AppendChild(elem_DataWydaniaRW);

                                XmlElement elem_SkadRW = doc.CreateElement("SkadRW", doc.DocumentElement.NamespaceURI);
                                // RW and MM headers carry both the source and the target warehouse
                                // names.
                                elem_SkadRW.InnerText = R["Magazyn"].ToString().Trim();
                                elem_RWWartosc.AppendChild(elem_SkadRW);
                                XmlElement elem_DokadRW = doc.CreateElement("DokadRW", doc.DocumentElement.NamespaceURI);
                                // DokadRW comes from the Magazyn2 column.
                                elem_DokadRW.InnerText = R["Magazyn2"].ToString().Trim();
                                elem_RWWartosc.AppendChild(elem_DokadRW);
                            }
                        }
                        // RW lines follow all RW headers.
                        foreach (DataRow R in DS.Tables[2].Rows)
                        {
                            if ((Convert.ToInt32(R["MAG_Nr"]) == MAG_Nr) && (R["Rodzaj"].ToString() == "RW"))
                            {
                                XmlElement elem_RWWiersz = doc.CreateElement("RWWiersz", doc.DocumentElement.NamespaceURI);
                                elem_RW.AppendChild(elem_RWWiersz);
                                XmlElement elem_Numer2RW = doc.CreateElement("Numer2RW", doc.DocumentElement.NamespaceURI);
                                elem_Numer2RW.InnerText = R["Numer"].ToString().Trim();
                                elem_RWWiersz.AppendChild(elem_Numer2RW);
                                XmlElement elem_KodTowaruRW = doc.CreateElement("KodTowaruRW", doc.DocumentElement.NamespaceURI);
                                elem_KodTowaruRW.InnerText = R["ART_Nr"].ToString().Trim();
                                elem_RWWiersz.AppendChild(elem_KodTowaruRW);
                                XmlElement elem_NazwaTowaruRW = doc.CreateElement("NazwaTowaruRW", doc.DocumentElement.NamespaceURI);
                                elem_NazwaTowaruRW.InnerText = R["ART_Nazwa"].ToString().Trim();
                                elem_RWWiersz.AppendChild(elem_NazwaTowaruRW);
                                XmlElement elem_IloscWydanaRW = doc.CreateElement("IloscWydanaRW", doc.DocumentElement.NamespaceURI);
                                elem_IloscWydanaRW.InnerText = R["Ilosc"].ToString().Replace(",", ".");
                                elem_RWWiersz.AppendChild(elem_IloscWydanaRW);
                                XmlElement elem_JednostkaMiaryRW = doc.CreateElement("JednostkaMiaryRW", doc.DocumentElement.NamespaceURI);
                                elem_JednostkaMiaryRW.InnerText = R["JM"].ToString().Trim();
                                elem_RWWiersz.AppendChild(elem_JednostkaMiaryRW);
                                XmlElement elem_CenaJednRW = doc.CreateElement("CenaJednRW", doc.DocumentElement.NamespaceURI);
                                elem_CenaJednRW.InnerText = R["Cena"].ToString().Replace(",", ".");
                                elem_RWWiersz.AppendChild(elem_CenaJednRW);
                                XmlElement elem_WartoscPozycjiRW = doc.CreateElement("WartoscPozycjiRW", doc.DocumentElement.NamespaceURI);
                                elem_WartoscPozycjiRW.InnerText = R["Wartosc"].ToString().Replace(",", ".");
                                elem_RWWiersz.AppendChild(elem_WartoscPozycjiRW);
                            }
                        }
                        // RWCtrl is appended last inside RW.
                        if (IloscWierszyMagazynRW > 0)
                        {
                            XmlElement elem_RWCtrl = doc.CreateElement("RWCtrl", doc.DocumentElement.NamespaceURI);
                            elem_RW.AppendChild(elem_RWCtrl);
                            XmlElement elem_LiczbaRW = doc.CreateElement("LiczbaRW", doc.DocumentElement.NamespaceURI);
                            elem_LiczbaRW.InnerText = IloscWierszyMagazynRW.ToString();
                            elem_RWCtrl.AppendChild(elem_LiczbaRW);
                            XmlElement elem_SumaRW = doc.CreateElement("SumaRW", doc.DocumentElement.NamespaceURI);
                            elem_SumaRW.InnerText = SumaWartoscMagazynRW.ToString().Replace(",", ".");
                            elem_RWCtrl.AppendChild(elem_SumaRW);
                        }

                        //MM
                        XmlElement elem_MM = doc.CreateElement("MM", doc.DocumentElement.NamespaceURI);
                        // MM is the last section.
                        bool FirstMM = true;
                        foreach (DataRow R in DS.Tables[1].Rows)
                        {
                            // Exact match on "MM".
                            if ((Convert.ToInt32(R["MAG_Nr"]) == MAG_Nr) && (R["Rodzaj"].ToString() == "MM"))
                            {
                                if (FirstMM)
                                {
                                    mainNode.AppendChild(elem_MM);
                                    FirstMM = false;
                                }
                                IloscWierszyMagazynMM++;
                                // This sum becomes SumaMM.
                                SumaWartoscMagazynMM += Convert.ToDecimal(R["Wartosc"]);
                                //MMWartosc
                                XmlElement elem_MMWartosc = doc.CreateElement("MMWartosc", doc.DocumentElement.NamespaceURI);
                                // Each header becomes an MMWartosc under MM.
                                elem_MM.AppendChild(elem_MMWartosc);
                                XmlElement elem_NumerMM = doc.CreateElement("NumerMM", doc.DocumentElement.NamespaceURI);
                                elem_NumerMM.InnerText = R["Numer"].ToString().Trim(); elem_MMWartosc.AppendChild(elem_NumerMM);
                                XmlElement elem_DataMM = doc.CreateElement("DataMM", doc.DocumentElement.NamespaceURI);
                                elem_DataMM.InnerText = DataString(R["Data"]); elem_MMWartosc.AppendChild(elem_DataMM);
                                XmlElement elem_WartoscMM = doc.CreateElement("WartoscMM", doc.DocumentElement.NamespaceURI);
                                // The value written here is the same one summed.
                                elem_WartoscMM.InnerText = R["Wartosc"].ToString().Replace(",", ".");
                                elem_MMWartosc.AppendChild(elem_WartoscMM);
                                XmlElement elem_DataWydaniaMM = doc.CreateElement("DataWydaniaMM", doc.DocumentElement.NamespaceURI);
                                elem_DataWydaniaMM.InnerText = DataString(R["DataOtrzymania"]); elem_MMWartosc.AppendChild(elem_DataWydaniaMM);
                                XmlElement elem_SkadMM = doc.CreateElement("SkadMM", doc.DocumentElement.NamespaceURI);
                                // SkadMM and DokadMM use the same columns as RW.
                                elem_SkadMM.InnerText = R["Magazyn"].ToString().Trim(); elem_MMWartosc.AppendChild(elem_SkadMM);
                                XmlElement elem_DokadMM = doc.CreateElement("DokadMM", doc.DocumentElement.NamespaceURI);
                                elem_DokadMM.InnerText = R["Magazyn2"].ToString().Trim(); elem_MMWartosc.AppendChild(elem_DokadMM);
                            }
                        }
                        // MM lines follow all MM headers.
                        foreach (DataRow R in DS.Tables[2].Rows)
                        {
                            // The same filter as above.
                            if (Convert.ToInt32(R["MAG_Nr"]) == MAG_Nr && R["Rodzaj"].ToString() == "MM")
                            {
                                XmlElement elem_MMWiersz = doc.CreateElement("MMWiersz", doc.DocumentElement.NamespaceURI);
                                elem_MM.AppendChild(elem_MMWiersz);
                                XmlElement elem_Numer2MM = doc.CreateElement("Numer2MM", doc.DocumentElement.NamespaceURI);
                                elem_Numer2MM.InnerText = R["Numer"].ToString().Trim();
                                elem_MMWiersz.AppendChild(elem_Numer2MM);
                                XmlElement elem_KodTowaruMM = doc.CreateElement("KodTowaruMM", doc.DocumentElement.NamespaceURI);
                                elem_KodTowaruMM.InnerText = R["ART_Nr"].ToString().Trim();
                                elem_MMWiersz.AppendChild(elem_KodTowaruMM);
                                XmlElement elem_NazwaTowaruMM = doc.CreateElement("NazwaTowaruMM", doc.DocumentElement.NamespaceURI);
                                elem_NazwaTowaruMM.InnerText = R["ART_Nazwa"].ToString().Trim();
                                elem_MMWiersz.AppendChild(elem_NazwaTowaruMM);
                                XmlElement elem_IloscWydanaMM = doc.CreateElement("IloscWydanaMM", doc.DocumentElement.NamespaceURI);
                                elem_IloscWydanaMM.InnerText = R["Ilosc"].ToString().Replace(",", ".");
                                elem_MMWiersz.AppendChild(elem_IloscWydanaMM);
                                XmlElement elem_JednostkaMiaryMM = doc.CreateElement("JednostkaMiaryMM", doc.DocumentElement.NamespaceURI);
                                elem_JednostkaMiaryMM.InnerText = R["JM"].ToString().Trim();
                                elem_MMWiersz.AppendChild(elem_JednostkaMiaryMM);
                                XmlElement elem_CenaJednMM = doc.CreateElement("CenaJednMM", doc.DocumentElement.NamespaceURI);
                                elem_CenaJednMM.InnerText = R["Cena"].ToString().Replace(",", ".");
                                elem_MMWiersz.AppendChild(elem_CenaJednMM);
                                XmlElement elem_WartoscPozycjiMM = doc.CreateElement("WartoscPozycjiMM", doc.DocumentElement.NamespaceURI);
                                elem_WartoscPozycjiMM.InnerText = R["Wartosc"].ToString().Replace(",", ".");
                                elem_MMWiersz.AppendChild(elem_WartoscPozycjiMM);
                            }
                        }
                        // MMCtrl is appended last inside MM.
                        if (IloscWierszyMagazynMM > 0)
                        {
                            XmlElement elem_MMCtrl = doc.CreateElement("MMCtrl", doc.DocumentElement.NamespaceURI);
                            elem_MM.AppendChild(elem_MMCtrl);
                            XmlElement elem_LiczbaMM = doc.CreateElement("LiczbaMM", doc.DocumentElement.NamespaceURI);
                            elem_LiczbaMM.InnerText = IloscWierszyMagazynMM.ToString();
                            elem_MMCtrl.AppendChild(elem_LiczbaMM);
                            XmlElement elem_SumaMM = doc.CreateElement("SumaMM", doc.DocumentElement.NamespaceURI);
                            elem_SumaMM.InnerText = SumaWartoscMagazynMM.ToString().Replace(",", ".");
                            elem_MMCtrl.AppendChild(elem_SumaMM);
                        }
                        try
                        {
                            // The reader walks the current warehouse document.
                            XmlNodeReader nodeReader = new XmlNodeReader(doc);
                            // A fresh DataSet is used for each warehouse, because reading each
                            // document into one shared DataSet would merge the previews.
                            DataSet DSPodgladJPK1 = new DataSet();
                            // ReadXml infers the preview tables.
                            DSPodgladJPK1.ReadXml(nodeReader);
                            FrmPodgladJPK frm = new FrmPodgladJPK();
                            // The warehouse name is passed as the third argument.
                            frm.Start(DSPodgladJPK1, RodzajPliku, MAG_Nazwa);
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // Only OK saves this warehouse's file.
                                doc.Save(SciezkaPliku);
                                // One message is shown per saved warehouse file, naming its path.
                                MessageBox.Show("Dane zostały zapisane w pliku " + SciezkaPliku, "Zapis danych",
                                                 MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                // The message is shown for the skipped warehouse.
                                MBox.PokazKomunikatBledu("Plik mie został zapisany");
                                // Cancelling the preview skips only this warehouse and moves on to
                                // the next. Files already saved for earlier warehouses stay on
                                // disk.
                                continue;
                            }
                        }
                        catch (Exception e)
                        {
                            // The exception's message is shown.
                            MBox.PokazKomunikatBledu(e.Message);
                            // An exception stops the remaining warehouses. Files written before it
                            // stay on disk.
                            return false;
                        }
                    }
                    // After this break the closing message is skipped, because it runs only for
                    // kinds 1 and 2.
                    break;
            }
            // The warehouse branch has already shown one message per saved file, so the summary
            // message covers only the VAT and invoice files.
            if (RodzajPliku == 1 || RodzajPliku == 2)
                MessageBox.Show("Dane zostały zapisane w pliku " + SciezkaPliku, "Zapis danych",
                 MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The method also returns true for warehouse exports in which every preview was
            // cancelled.
            return true;
        }
    }
}
