/*
 * Loads receipt data for the chosen tills and dates into a DataSet, then writes each receipt
 * header as its own XML document, with its lines, payments and VAT rows attached by matching
 * DSR_ID. The two methods share that DataSet field, so PobierzDane must succeed before
 * ZapiszWyniki reads the four tables it loaded. For each header the XML tree is built in memory,
 * the namespace is put into the root tag by text replacement, and the text is written under a
 * per-day, per-till folder. Writing stops at the first file error, which is shown in a message
 * box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace ExportDoFK
{
    /// <summary>
    /// Exports receipts as one XML file per receipt, placed at
    /// &lt;Sciezka&gt;\&lt;date&gt;\&lt;till number&gt;\&lt;full number&gt;.xml.
    /// </summary>
    public class ExportParagonowPriteno : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Starts as an empty DataSet and is replaced on each fetch. ZapiszWyniki indexes Tables[0]
        /// to Tables[3] directly, so it depends on a prior successful PobierzDane.
        /// </summary>
        DataSet DaneFK = new DataSet();

        /// <summary>
        /// Fails when the query returns no DataSet, no tables, or an empty first table. The store,
        /// document and extra parameters are not used.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty,
         string Daty, bool CzyWszystkie, String DodatkowyParametr)
        {
            // Stays true unless one of the emptiness checks below trips.
            bool Wynik = true;
            // Only the till list, the date filter and the all-records flag are passed to the
            // query, and a new connection object is created for every fetch.
            DaneFK = SQLDostep.SqlKomendy.PobranieDanychParagonyPriteno(new Narzedzia.SqlPolaczenie(), Kasy, Daty, CzyWszystkie);
            // The checks run left to right and stop at the first true one, so Tables is never read
            // on a null DataSet and Tables[0] is never read when the collection is empty.
            if (DaneFK == null || DaneFK.Tables.Count < 1 || DaneFK.Tables[0].Rows.Count == 0)
            {
                // A false result means there is nothing to export, and ZapiszWyniki should not be
                // called for this fetch.
                Wynik = false;
            }
            // Even when false is returned, the field keeps whatever the query returned, including
            // null.
            return Wynik;
        }

        /// <summary>
        /// Expects four tables from the fetch step: headers, then lines, payments and VAT lines,
        /// each linked by DSR_ID. It stops at the first receipt whose file cannot be written, and
        /// files already written stay on disk.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            //Z indeksami tablic
            Int64 DSR_ID = 0;
            // Holds the till number and names the innermost folder of the output path.
            String SSPNr;
            // Trimmed copy used only for the file name. The XML element NUMER_PELNY is filled from
            // the untrimmed column.
            String NUMER_PELNY;
            // Kept whole only long enough to be split into Opis1.
            String SSPOpis;
            // Only the date part of this value reaches the output.
            DateTime DATE;
            // Reused for the four header dates and for the day folder name.
            String SDATE;
            // Counter for the LP element of each line, reset for each receipt.
            Int32 LP;

            // Has at least one element after Split, so the Length checks below only guard indexes
            // 1 to 3.
            String[] Opis1;

            // Enumerating a BindingSource bound to a DataTable yields DataRowView items, which the
            // inner loops read by column name.
            BindingSource dtBindingDok = new BindingSource();
            // Each binding is created once and refiltered for every receipt, so only that
            // receipt's rows are visited.
            dtBindingDok.DataSource = DaneFK.Tables[1];

            // Payment rows, filtered by the same DSR_ID as the lines.
            BindingSource dtBindingPlatnosci = new BindingSource();
            dtBindingPlatnosci.DataSource = DaneFK.Tables[2];

            // VAT summary rows, filtered the same way.
            BindingSource dtBindingVAT= new BindingSource();
            dtBindingVAT.DataSource = DaneFK.Tables[3];
            
            // Each header row produces one XmlDocument and one file. A failed write returns at
            // once, so later headers are not written.
            foreach (DataRow wiersznagl in DaneFK.Tables[0].Rows)
            {
                // Convert.ToInt64 throws on DBNull, and this line sits outside the try block, so
                // such an error leaves the method instead of being shown in a message box.
                DSR_ID = Convert.ToInt64(wiersznagl["DSR_ID"]);
                // A DBNull column turns into an empty string through ToString, and the same holds
                // for every ToString read in this method.
                SSPNr =  wiersznagl["SSPNr"].ToString();
                // Trimming keeps leading or trailing spaces out of the file name.
                NUMER_PELNY = wiersznagl["NUMER_PELNY"].ToString().Trim();
                // This is the SSPOpis column, distinct from the OPIS column written into the
                // header below.
                SSPOpis = wiersznagl["SSPOpis"].ToString();
                // The description is split on '|' into positional parts: 0 is the source store, 1
                // is the code, 2 is the tax id and 3 is the name. Missing parts become empty
                // elements instead of throwing.
                Opis1 = SSPOpis.Split('|');

                //teraz tworzenie pliku

                XmlDocument doc = new XmlDocument();
                // OuterXml includes this declaration, so the written file starts with the UTF-8
                // prolog.
                doc.LoadXml("<?xml version='1.0' encoding='UTF-8'?><ROOT></ROOT>");

                //root node
                XmlNode root = doc.DocumentElement;
                // The namespace is written into the root tag of the serialised text, so the elements
                // created here without a namespace inherit it. The child elements are created without a namespace as well.
                XmlAttribute xmlns = doc.CreateAttribute("xmlns");

                // This value is read again after the attribute is removed, when it is spliced into
                // the root tag text.
                xmlns.Value = "http://www.comarch.pl/priteno/dokument";

                // The attribute stays on the root only while the tree is built. It is removed
                // again before serialisation.
                root.Attributes.Append(xmlns);

                //dokument
                XmlElement dokument = doc.CreateElement("DOKUMENT");
                // The append order sets the element order in the file: NAGLOWEK, then POZYCJE,
                // then PLATNOSCI, then TABELKA_VAT.
                root.AppendChild(dokument);
                
                //nagłówek
                XmlElement naglowek = doc.CreateElement("NAGLOWEK");
                // Children are appended to NAGLOWEK in the order the receiving format lists them,
                // so moving a block changes the file layout.
                dokument.AppendChild(naglowek);
                XmlElement tyd = doc.CreateElement("TYP_DOKUMENTU");
                // Document type and kind are copied from the header row as text, without
                // conversion.
                tyd.InnerText = wiersznagl["TYP_DOKUMENTU"].ToString();  
                naglowek.AppendChild(tyd);
                XmlElement rdd = doc.CreateElement("RODZAJ_DOKUMENTU");
                rdd.InnerText = wiersznagl["RODZAJ_DOKUMENTU"].ToString();
                naglowek.AppendChild(rdd);
                XmlElement fvm = doc.CreateElement("FV_MARZA");
                // Both margin-invoice fields are the fixed value 0 for every receipt.
                fvm.InnerText = "0";
                naglowek.AppendChild(fvm);
                XmlElement fvmr = doc.CreateElement("FV_MARZA_RODZAJ");
                fvmr.InnerText = "0";
                naglowek.AppendChild(fvmr);
                XmlElement np = doc.CreateElement("NUMER_PELNY");
                // The untrimmed value is written here, so spaces trimmed from the file name can
                // still appear in the element.
                np.InnerText = wiersznagl["NUMER_PELNY"].ToString();
                naglowek.AppendChild(np);

                // A single day string is used for the document, issue, operation and payment
                // dates. It also names the per-day folder.
                DATE = Convert.ToDateTime(wiersznagl["DATA_DOKUMENTU"]);
                // The time of day is dropped, so 7 March 2015 at 18:40 gives 2015-03-07, and every
                // receipt from that day shares one folder.
                SDATE = DATE.ToString("yyyy-MM-dd");

                XmlElement dd = doc.CreateElement("DATA_DOKUMENTU");
                dd.InnerText = SDATE;
                naglowek.AppendChild(dd);

                XmlElement dw = doc.CreateElement("DATA_WYSTAWIENIA");
                dw.InnerText = SDATE;
                naglowek.AppendChild(dw);

                XmlElement do_ = doc.CreateElement("DATA_OPERACJI");
                do_.InnerText = SDATE;
                naglowek.AppendChild(do_);

                //teraz poddokumenty - platnik, odbiorca, sprzedawca, platnosc, waluta
                XmlElement opis = doc.CreateElement("OPIS");
                // Copied as-is from the header's OPIS column, separate from the split SSPOpis
                // parts.
                opis.InnerText = wiersznagl["OPIS"].ToString();
                naglowek.AppendChild(opis);
                
                XmlElement PLATNIK = doc.CreateElement("PLATNIK");
                naglowek.AppendChild(PLATNIK);
                
                XmlElement platkod = doc.CreateElement("KOD");
                // The payer and the recipient get the same values from the description.
                platkod.InnerText = Opis1.Length > 1  ? Opis1[1] : "";
                PLATNIK.AppendChild(platkod);
                XmlElement platnip = doc.CreateElement("NIP");
                // With SSPOpis of M1|K01 there are only two parts, so the code comes from index 1
                // while NIP and NAZWA are left empty.
                platnip.InnerText = Opis1.Length > 2  ? Opis1[2] : "";
                PLATNIK.AppendChild(platnip);
                XmlElement platnazwa = doc.CreateElement("NAZWA");
                // Index 3 needs at least four parts, that is three '|' separators in SSPOpis.
                platnazwa.InnerText = Opis1.Length > 3 ? Opis1[3] : "";
                PLATNIK.AppendChild(platnazwa);

                XmlElement Odbiorca = doc.CreateElement("ODBIORCA");
                naglowek.AppendChild(Odbiorca);
                
                XmlElement Odbkod = doc.CreateElement("KOD");
                // Same index rules as the payer block, so both blocks always carry identical
                // values.
                Odbkod.InnerText = Opis1.Length > 1 ? Opis1[1] : "";
                Odbiorca.AppendChild(Odbkod);
                XmlElement Odbnip = doc.CreateElement("NIP");
                Odbnip.InnerText = Opis1.Length > 2 ? Opis1[2] : "";
                Odbiorca.AppendChild(Odbnip);
                XmlElement Odbnazwa = doc.CreateElement("NAZWA");
                Odbnazwa.InnerText = Opis1.Length > 3 ? Opis1[3] : "";
                Odbiorca.AppendChild(Odbnazwa);

                XmlElement SPRZEDAWCA = doc.CreateElement("SPRZEDAWCA");
                naglowek.AppendChild(SPRZEDAWCA);
                
                XmlElement kodkraj = doc.CreateElement("NIP_KRAJ");
                // The seller's country code is the fixed value PL.
                kodkraj.InnerText = "PL";
                SPRZEDAWCA.AppendChild(kodkraj);
                XmlElement nip = doc.CreateElement("NIP");
                // Seller details come from the program's company parameters, not from the receipt
                // rows, so they are the same in every file of a run.
                nip.InnerText = Narzedzia.Parametry.FirmaNIP;
                SPRZEDAWCA.AppendChild(nip);
                XmlElement nazwa = doc.CreateElement("NAZWA");
                // Trimming drops the joining space when the second name part is empty, so Firma
                // plus an empty second part gives Firma.
                nazwa.InnerText = (Narzedzia.Parametry.FirmaNazwa1 + " " + Narzedzia.Parametry.FirmaNazwa2).Trim();
                SPRZEDAWCA.AppendChild(nazwa);

                XmlElement PLATNOSC = doc.CreateElement("PLATNOSC");
                naglowek.AppendChild(PLATNOSC);
                XmlElement forma = doc.CreateElement("FORMA");
                // The header payment form comes from the header row. The payment list below holds
                // its own FORMA per payment.
                forma.InnerText = wiersznagl["FORMA"].ToString();
                PLATNOSC.AppendChild(forma);
                XmlElement termin = doc.CreateElement("TERMIN");
                // The header payment term is the document day, not a value from the payment rows.
                termin.InnerText = SDATE;
                PLATNOSC.AppendChild(termin);
                
                XmlElement waluta = doc.CreateElement("WALUTA");
                naglowek.AppendChild(waluta);
                
                XmlElement symbol = doc.CreateElement("SYMBOL");
                // Header currency symbol and rates come from the header row. Lines and payments
                // carry their own currency blocks.
                symbol.InnerText = wiersznagl["WALUTA_SYMBOL"].ToString();
                waluta.AppendChild(symbol);
                XmlElement kursl = doc.CreateElement("KURS_L");
                // Decimals from ToString use the current culture. Commas are replaced with dots so
                // values like 1,5 are written as 1.5.
                kursl.InnerText = wiersznagl["KURS_L"].ToString().Replace(",",".");
                waluta.AppendChild(kursl);
                XmlElement kursm = doc.CreateElement("KURS_M");
                // KURS_M is written without comma replacement.
                kursm.InnerText = wiersznagl["KURS_M"].ToString();
                waluta.AppendChild(kursm);

                XmlElement kwoty = doc.CreateElement("KWOTY");
                naglowek.AppendChild(kwoty);
                
                XmlElement netbe = doc.CreateElement("RAZEM_NETTO_WAL");
                // Totals get the same comma-to-dot change as the rates, so 123,45 is written as
                // 123.45.
                netbe.InnerText = wiersznagl["RAZEM_NETTO_WAL"].ToString().Replace(",",".");
                kwoty.AppendChild(netbe);
                XmlElement net = doc.CreateElement("RAZEM_NETTO");
                net.InnerText = wiersznagl["RAZEM_NETTO"].ToString().Replace(",", ".");
                kwoty.AppendChild(net);
                XmlElement brt = doc.CreateElement("RAZEM_BRUTTO");
                brt.InnerText = wiersznagl["RAZEM_BRUTTO"].ToString().Replace(",", ".");
                kwoty.AppendChild(brt);
                
                XmlElement vat = doc.CreateElement("RAZEM_VAT");
                // VAT total is copied from its column, not computed from the VAT lines below.
                vat.InnerText = wiersznagl["RAZEM_VAT"].ToString().Replace(",", ".");
                kwoty.AppendChild(vat);
                
                XmlElement mz = doc.CreateElement("MAGAZYN_ZRODLOWY");
                // The source store is the first part of SSPOpis, before the first '|'.
                mz.InnerText = Opis1.Length > 0 ? Opis1[0] : ""; 
                naglowek.AppendChild(mz);

                //POZYCJE************************************************
                
                XmlElement pozycje = doc.CreateElement("POZYCJE");
                // POZYCJE is appended even when no line row matches, so a receipt without lines
                // gets an empty element.
                dokument.AppendChild(pozycje);

                // The filter text is built from a numeric id, so no quoting is needed.
                dtBindingDok.Filter = "DSR_ID = " + DSR_ID;
                // Line numbers restart at 1 for every receipt.
                LP = 0;
                // LP follows the order in which the filtered view returns the rows, not any line
                // number from the data.
                foreach (DataRowView wierszpoz in dtBindingDok)
                {
                    LP++;
                    XmlElement pozycja = doc.CreateElement("POZYCJA");
                    pozycje.AppendChild(pozycja);
                    XmlElement LP_ = doc.CreateElement("LP");
                    // LP is incremented before this line, so the first position is written as 1.
                    LP_.InnerText = LP.ToString();
                    pozycja.AppendChild(LP_);
                    XmlElement towar = doc.CreateElement("TOWAR");
                    pozycja.AppendChild(towar);
                    XmlElement towkod = doc.CreateElement("KOD");
                    towkod.InnerText = wierszpoz["TOWAR_KOD"].ToString();
                    towar.AppendChild(towkod);
                    XmlElement towna = doc.CreateElement("NAZWA");
                    towna.InnerText = wierszpoz["TOWAR_NAZWA"].ToString();
                    towar.AppendChild(towna);
                    XmlElement STAWKA_VAT = doc.CreateElement("STAWKA_VAT");
                    pozycja.AppendChild(STAWKA_VAT);
                    XmlElement sstawka = doc.CreateElement("STAWKA");
                    // VAT rate with a dot decimal separator. The flag next to it is copied without
                    // replacement.
                    sstawka.InnerText = wierszpoz["STAWKA"].ToString().Replace(",",".");
                    STAWKA_VAT.AppendChild(sstawka);
                    XmlElement sflaga = doc.CreateElement("FLAGA");
                    sflaga.InnerText = wierszpoz["FLAGA"].ToString();
                    STAWKA_VAT.AppendChild(sflaga);
                    XmlElement CENY = doc.CreateElement("CENY");
                    pozycja.AppendChild(CENY);
                    XmlElement cennik = doc.CreateElement("POCZATKOWA_WAL_CENNIKA");
                    cennik.InnerText = wierszpoz["POCZATKOWA_WAL_CENNIKA"].ToString().Replace(",",".");
                    CENY.AppendChild(cennik);
                    XmlElement dok = doc.CreateElement("POCZATKOWA_WAL_DOKUMENTU");
                    // The document-currency start price repeats the price-list column. The three
                    // after-discount prices all take PO_RABACIE_PLN.
                    dok.InnerText = wierszpoz["POCZATKOWA_WAL_CENNIKA"].ToString().Replace(",",".");
                    CENY.AppendChild(dok);
                    XmlElement pocccen = doc.CreateElement("PO_RABACIE_WAL_CENNIKA");
                    // This value is also used for the two after-discount elements that follow.
                    pocccen.InnerText = wierszpoz["PO_RABACIE_PLN"].ToString().Replace(",",".");
                    CENY.AppendChild(pocccen);
                    XmlElement pln = doc.CreateElement("PO_RABACIE_PLN");
                    pln.InnerText = wierszpoz["PO_RABACIE_PLN"].ToString().Replace(",",".");
                    CENY.AppendChild(pln);
                    XmlElement pocwal = doc.CreateElement("PO_RABACIE_WAL_DOKUMENTU");
                    pocwal.InnerText = wierszpoz["PO_RABACIE_PLN"].ToString().Replace(",",".");
                    CENY.AppendChild(pocwal);
                    XmlElement WALUTA = doc.CreateElement("WALUTA");
                    pozycja.AppendChild(WALUTA);
                    XmlElement wsymbol = doc.CreateElement("SYMBOL");
                    // Line currency is read from the line row and may differ from the header
                    // currency.
                    wsymbol.InnerText = wierszpoz["WALUTA_SYMBOL"].ToString();
                    WALUTA.AppendChild(wsymbol);
                    XmlElement wkursl = doc.CreateElement("KURS_L");
                    wkursl.InnerText = wierszpoz["KURS_L"].ToString().Replace(",",".");
                    WALUTA.AppendChild(wkursl);
                    XmlElement wkursm = doc.CreateElement("KURS_M");
                    // As with the header, KURS_M keeps the culture's decimal separator.
                    wkursm.InnerText = wierszpoz["KURS_M"].ToString();
                    WALUTA.AppendChild(wkursm);
                    XmlElement rabat = doc.CreateElement("RABAT");
                    rabat.InnerText = wierszpoz["RABAT"].ToString().Replace(",",".");
                    pozycja.AppendChild(rabat);
                    XmlElement wartnet = doc.CreateElement("WARTOSC_NETTO");
                    wartnet.InnerText = wierszpoz["WARTOSC_NETTO"].ToString().Replace(",",".");
                    pozycja.AppendChild(wartnet);
                    XmlElement wartbr = doc.CreateElement("WARTOSC_BRUTTO");
                    wartbr.InnerText = wierszpoz["WARTOSC_BRUTTO"].ToString().Replace(",",".");
                    pozycja.AppendChild(wartbr);
                    XmlElement wartnetw = doc.CreateElement("WARTOSC_NETTO_WAL");
                    wartnetw.InnerText = wierszpoz["WARTOSC_NETTO_WAL"].ToString().Replace(",",".");
                    pozycja.AppendChild(wartnetw);
                    XmlElement wartbrw = doc.CreateElement("WARTOSC_BRUTTO_WAL");
                    wartbrw.InnerText = wierszpoz["WARTOSC_BRUTTO_WAL"].ToString().Replace(",",".");
                    pozycja.AppendChild(wartbrw);
                    XmlElement ilosc = doc.CreateElement("ILOSC");
                    // Quantity gets the comma-to-dot change, so 2,5 is written as 2.5.
                    ilosc.InnerText = wierszpoz["ILOSC"].ToString().Replace(",",".");
                    pozycja.AppendChild(ilosc);
                    XmlElement jm = doc.CreateElement("JM");
                    jm.InnerText = wierszpoz["JM"].ToString();
                    pozycja.AppendChild(jm);
                    XmlElement jmc = doc.CreateElement("JM_CALKOWITE");
                    // JM_CALKOWITE is read from its own column rather than derived from JM.
                    jmc.InnerText = wierszpoz["JM_CALKOWITE"].ToString().Replace(",",".");
                    pozycja.AppendChild(jmc);
                }
                
                //PLATNOSCI
                XmlElement plat = doc.CreateElement("PLATNOSCI");
                // Appended even when the receipt has no payment rows, which leaves an empty
                // PLATNOSCI element.
                dokument.AppendChild(plat);

                // Replacing Filter drops the previous receipt's filter, so only rows with the
                // current id are enumerated.
                dtBindingPlatnosci.Filter = "DSR_ID = " + DSR_ID;
                foreach (DataRowView wiersplat in dtBindingPlatnosci)
                {
                    XmlElement platnosc = doc.CreateElement("PLATNOSC");
                    plat.AppendChild(platnosc);
                    
                    XmlElement forma1 = doc.CreateElement("FORMA");
                    forma1.InnerText = wiersplat["FORMA"].ToString();
                    platnosc.AppendChild(forma1);
                    XmlElement termin1 = doc.CreateElement("TERMIN");
                    // Each payment term is formatted separately from the header date and may
                    // differ from it.
                    DateTime date = Convert.ToDateTime(wiersplat["TERMIN"]);
                    // The time of day is dropped here too, giving the same yyyy-MM-dd form as the
                    // header dates.
                    termin1.InnerText = date.ToString("yyyy-MM-dd");
                    platnosc.AppendChild(termin1);
                    XmlElement kwota = doc.CreateElement("KWOTA");
                    // Payment amount in dot-decimal form, for example 50,00 becomes 50.00.
                    kwota.InnerText = wiersplat["KWOTA"].ToString().Replace(",", ".");
                    platnosc.AppendChild(kwota);
                    
                    XmlElement kwotawwal = doc.CreateElement("KWOTA_W_WAL_SYSTEMOWEJ");
                    // The system-currency amount repeats the payment amount.
                    kwotawwal.InnerText = wiersplat["KWOTA"].ToString().Replace(",", ".");
                    platnosc.AppendChild(kwotawwal);
                    
                    XmlElement waluta1 = doc.CreateElement("WALUTA");
                    platnosc.AppendChild(waluta1);
                    
                    XmlElement symbol1 = doc.CreateElement("SYMBOL");
                    // Each payment carries its own currency symbol and rates from the payment row.
                    symbol1.InnerText = wiersplat["WALUTA_SYMBOL"].ToString();
                    waluta1.AppendChild(symbol1);
                    XmlElement kursl1 = doc.CreateElement("KURS_L");
                    kursl1.InnerText = wiersplat["KURS_L"].ToString().Replace(",", ".");
                    waluta1.AppendChild(kursl1);
                    XmlElement kursm1 = doc.CreateElement("KURS_M");
                    // KURS_M again keeps its culture-formatted separator.
                    kursm1.InnerText = wiersplat["KURS_M"].ToString();
                    waluta1.AppendChild(kursm1);


                }
                //TABELKA_VAT
                XmlElement vats = doc.CreateElement("TABELKA_VAT");
                // Appended even with no VAT rows, giving an empty TABELKA_VAT element.
                dokument.AppendChild(vats);

                // VAT rows are selected by the same receipt id as the lines and payments.
                dtBindingVAT.Filter = "DSR_ID = " + DSR_ID;
                foreach (DataRowView wiersvat in dtBindingVAT)
                {
                    XmlElement vat1 = doc.CreateElement("LINIA_VAT");
                    vats.AppendChild(vat1);
                    
                    XmlElement stawkavat = doc.CreateElement("STAWKA_VAT");
                    vat1.AppendChild(stawkavat);
                    XmlElement stawka = doc.CreateElement("STAWKA");
                    // Each VAT line repeats the rate and flag pair used in the positions.
                    stawka.InnerText = wiersvat["STAWKA"].ToString().Replace(",",".");
                    stawkavat.AppendChild(stawka);
                    XmlElement flaga = doc.CreateElement("FLAGA");
                    flaga.InnerText = wiersvat["FLAGA"].ToString();
                    stawkavat.AppendChild(flaga);
                    XmlElement netto = doc.CreateElement("NETTO");
                    netto.InnerText = wiersvat["NETTO"].ToString().Replace(",",".");
                    vat1.AppendChild(netto);
                    XmlElement vstgrosz = doc.CreateElement("VAT");
                    // The VAT amount is copied from the row, not computed from net and gross.
                    vstgrosz.InnerText = wiersvat["VAT"].ToString().Replace(",",".");
                    vat1.AppendChild(vstgrosz);
                    XmlElement brutto = doc.CreateElement("BRUTTO");
                    brutto.InnerText = wiersvat["BRUTTO"].ToString().Replace(",",".");
                    vat1.AppendChild(brutto);
                    XmlElement nettowal = doc.CreateElement("NETTO_WAL");
                    // Currency-side net, VAT and gross values follow with the same dot conversion.
                    nettowal.InnerText = wiersvat["NETTO_WAL"].ToString().Replace(",",".");
                    vat1.AppendChild(nettowal);
                    XmlElement vatwal = doc.CreateElement("VAT_WAL");
                    vatwal.InnerText = wiersvat["VAT_WAL"].ToString().Replace(",",".");
                    vat1.AppendChild(vatwal);
                    XmlElement brutwal = doc.CreateElement("BRUTTO_WAL");
                    brutwal.InnerText = wiersvat["BRUTTO_WAL"].ToString().Replace(",",".");
                    vat1.AppendChild(brutwal);
                }

                //teraz tworzenie pliku 

                String xmldoc;
                // The attribute has to be removed first. With it still on the root, the serialised
                // tag would not be the plain <ROOT> text that the replacement below looks for.
                root.Attributes.Remove(xmlns);
                // Only the root tag can match <ROOT>, because any such text inside element content
                // is escaped as &lt;ROOT&gt; when serialised.
                xmldoc = doc.OuterXml.ToString().Replace("<ROOT>", "<ROOT xmlns=\"" + xmlns.Value + "\">");
            

                // Names the same base folder as Sciezka, and the path below is built from both
                // names.
                String KatalogZKtoregoBierzeImportDokumentow = Sciezka;
            
                // Only folder creation and the file write are covered here. Errors raised while
                // reading rows or building the tree are not caught by this block.
                try
                {
                    // Each directory level is created when missing. CreateDirectory would also
                    // build the intermediate date folder on its own.
                    if (!System.IO.Directory.Exists(KatalogZKtoregoBierzeImportDokumentow + "\\" + SDATE))
                    {
                        // Paths are joined with a backslash, so Sciezka is expected without a
                        // trailing separator to avoid a doubled one.
                        System.IO.Directory.CreateDirectory(KatalogZKtoregoBierzeImportDokumentow + "\\" + SDATE);
                    }
                    // The file name later replaces every '/' in the trimmed full number with '_',
                    // so PA/12/2015 becomes PA_12_2015.xml instead of being read as nested
                    // folders.
                    if (!System.IO.Directory.Exists(Sciezka + "\\" + SDATE + "\\" + SSPNr))
                    {
                        // The till folder sits inside the day folder, so receipts are grouped
                        // first by date, then by till number.
                        System.IO.Directory.CreateDirectory(Sciezka + "\\" + SDATE + "\\" + SSPNr);
                    }
                  
                    // An existing file with the same receipt number in the same day and till
                    // folder is overwritten.
                    System.IO.File.WriteAllText(Sciezka + "\\" + SDATE + "\\" + SSPNr + "\\" + NUMER_PELNY.Replace('/', '_') + ".xml", xmldoc, System.Text.Encoding.UTF8);
                }
                catch (Exception ex)
                {
                    // The message is shown and false is returned. Files written for earlier
                    // receipts stay, and later receipts are not written.
                    Kontrolki.MBox.PokazKomunikatBledu(ex.Message);
                    return false;
                }
            }

        // Reached only after every header row has been written without a file error.
        return true;
        }
    }   
}
