/*
 * Reads document data from the database into a DataSet and writes it out as one XML file, with one
 * Dokument element per row of the first table. PobierzDane fills the DaneFK field and must run
 * before ZapiszWyniki, which only reads it. Four tables are used and tied together by the
 * UnikalnyIdentyfikator column: headers in table 0, per-account VAT rows with a Konto column in
 * table 1, VAT amounts per rate in table 2 and named amounts (FPLNazwa, Kwota) in table 3. For
 * each header the writer adds dates, totals, JPK-V7 markers, counterparty, corrected-document
 * data, distinguishers and amount sections, choosing which sections appear from the DORID value.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace ExportDoFK
{
    /// <summary>
    /// Exporter that produces XML instead of the semicolon text used by the simplified exporter,
    /// keeping its own DataSet rather than the shared simplified data.
    /// </summary>
    public class ExportFKXEMI : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// State shared by the two overrides: PobierzDane replaces it with the query result and
        /// ZapiszWyniki walks its tables, so the write only sees data from the last successful or
        /// failed fetch.
        /// </summary>
        private DataSet DaneFK = new DataSet();
        
        /// <summary>
        /// Pobieranie danych
        /// </summary>
        /// <returns>Wartość, która informuje czy udało się pobrać dane</returns>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            // Starts as success and is cleared only by the emptiness test below.
            bool Wynik = true;
            // pobranie tabeli
            DaneFK = SQLDostep.SqlKomendy.PobranieDanychFKXEMI(new Narzedzia.SqlPolaczenie(), Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
            // test pobrania
            if (DaneFK == null || DaneFK.Tables.Count == 0 || DaneFK.Tables[0].Rows.Count == 0)
            {
                // A null result, a result with no tables, or an empty first table all count as
                // "nothing to export"; DaneFK still holds whatever the query returned.
                Wynik = false;
            }
            // zwrócenie wyniku
            return Wynik;
        }

        /// <summary>
        /// Zapisuje dane w pliku *.xml
        /// </summary>
        /// <param name="Sciezka">Ścieżka pliku docelowego</param>
        /// <returns>Informacja czy udało się zapisać dane</returns>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // Key of the current header row, compared against UnikalnyIdentyfikator in tables 1, 2
            // and 3 to pick the rows belonging to this document.
            long Identyfikator = 0;
            // Running number given to each distinguisher within one document. For example, with no
            // DOG name the location gets 1, the amount section gets 2 and the VAT distinguishers
            // get 3; with a DOG name these become 1, 2, 3 and 4.
            int Wyrozniki = 1;
            // DORID of the current header, which decides the JPK-V7 row type, the
            // corrected-document block and whether the amount and VAT sections are written.
            int dorId = 0;
            XmlDocument xml = new XmlDocument();
            // The root element Dokumenty is created empty with a Windows-1250 declaration; every
            // header row adds one child to it.
            xml.LoadXml("<?xml version='1.0' encoding='WINDOWS-1250'?><Dokumenty></Dokumenty>");
            XmlNode root = xml.DocumentElement;

            #region DOKUMENT
            // One pass per header row; each pass builds a full Dokument element before the file is
            // written.
            foreach (DataRow rDokument in DaneFK.Tables[0].Rows)
            {
                XmlElement Dokument = xml.CreateElement("Dokument");
                root.AppendChild(Dokument);

                #region Pole sterujące identyfikatora łączący dokument z wyróżnikami i kwotami

                // Converted with Convert.ToInt64, so the column can come back as any numeric type;
                // the other tables are matched by the same conversion.
                Identyfikator = Convert.ToInt64(rDokument["UnikalnyIdentyfikator"]);
                dorId = Convert.ToInt32(rDokument["DORID"]);

                #endregion

                #region Dane dokumentu

                XmlElement TypDokumentu = xml.CreateElement("TypDokumentu");
                // TypDokumentu and RodzajDokumentu below are both filled from the same Rodzaj
                // column, trimmed.
                TypDokumentu.InnerText = rDokument["Rodzaj"].ToString().Trim();
                Dokument.AppendChild(TypDokumentu);

                XmlElement RodzajDokumentu = xml.CreateElement("RodzajDokumentu");
                RodzajDokumentu.InnerText = rDokument["Rodzaj"].ToString().Trim();
                Dokument.AppendChild(RodzajDokumentu);

                XmlElement Numer = xml.CreateElement("Numer");
                Numer.InnerText = rDokument["PelnyNrDokumentu"].ToString().Trim();
                Dokument.AppendChild(Numer);

                // Dates are printed with the custom format yyyy-MM-dd, e.g. 5 March 2024 becomes
                // 2024-03-05, independent of the current culture.
                DateTime DataDokumentu = Convert.ToDateTime(rDokument["DataDokumentu"]);
                string DataDokumentuString = DataDokumentu.ToString("yyyy-MM-dd");

                XmlElement DataDok = xml.CreateElement("DataDokumentu");
                DataDok.InnerText = DataDokumentuString;
                Dokument.AppendChild(DataDok);

                DateTime DataOG = Convert.ToDateTime(rDokument["DataSprzedazy"]);
                string DataOGString = DataOG.ToString("yyyy-MM-dd");

                XmlElement DataOperacji = xml.CreateElement("DataOperacjiGospodarczej");
                DataOperacji.InnerText = DataOGString;
                Dokument.AppendChild(DataOperacji);

                XmlElement DataVatNode = xml.CreateElement("DataVat");
                // DataVat reuses the document date, not the sale date written to
                // DataOperacjiGospodarczej.
                DataVatNode.InnerText = DataDokumentuString;
                Dokument.AppendChild(DataVatNode);

                // Dates with a year of 2000 or earlier, such as a 1900-01-01 placeholder, are
                // treated as no payment term and the element is left out.
                DateTime TerminPlatnosci = Convert.ToDateTime(rDokument["TerminPlatnosci"]);

                // termin płatności zapisywany tylko gdy jest określony
                if (TerminPlatnosci.Year > 2000)
                {
                    string TerminPlatnosciString = TerminPlatnosci.ToString("yyyy-MM-dd");

                    XmlElement TerminPlatnosciNode = xml.CreateElement("TerminPlatnosci");
                    TerminPlatnosciNode.InnerText = TerminPlatnosciString;
                    Dokument.AppendChild(TerminPlatnosciNode);
                }

                XmlElement Opis = xml.CreateElement("Opis");
                Opis.InnerText = rDokument["Opis"].ToString().Trim();
                Dokument.AppendChild(Opis);

                XmlElement KwotaBrutto = xml.CreateElement("KwotaBrutto");
                // Amounts are turned to text with the current culture and any decimal comma is
                // swapped for a dot, e.g. "1234,50" becomes "1234.50".
                KwotaBrutto.InnerText = rDokument["WartoscBrutto"].ToString().Replace(",", ".").Trim();
                Dokument.AppendChild(KwotaBrutto);

                XmlElement KwotaNetto = xml.CreateElement("KwotaNetto");
                KwotaNetto.InnerText = rDokument["WartoscNetto"].ToString().Replace(",", ".").Trim();
                Dokument.AppendChild(KwotaNetto);

                XmlElement KwotaVat = xml.CreateElement("KwotaVat");
                KwotaVat.InnerText = rDokument["WartoscVAT"].ToString().Replace(",", ".").Trim();
                Dokument.AppendChild(KwotaVat);

                #endregion

                #region Kody JPK

                // The JPK-V7 block is written only when this string has more than one character or
                // when DORID is 21, so a DORID 21 document always gets a sales row even with no
                // codes.
                string KodyJPK = rDokument["KodyJPK"].ToString();
                // Walidacja JPK
                if (KodyJPK.Length > 1 || dorId == 21)
                {
                    XmlElement JPKV7 = xml.CreateElement("JPK-V7");
                    Dokument.AppendChild(JPKV7);
                    // DORID 21, 201 and 203 produce a SprzedazWiersz; 200 and 202 produce a
                    // ZakupWiersz; any other value leaves an empty JPK-V7 element.
                    switch (dorId)
                    {
                        case 21:
                        case 201:
                        case 203:
                            XmlElement SprzedazWiersz = xml.CreateElement("SprzedazWiersz");
                            JPKV7.AppendChild(SprzedazWiersz);

                            // DORID 21 always gets type RO; for 201 and 203 a type is written only
                            // when the codes contain FP, otherwise the row has no TypDokumentu.
                            if (dorId == 21)
                            {
                                XmlElement TypDokumentuSprzedaz = xml.CreateElement("TypDokumentu");
                                TypDokumentuSprzedaz.InnerText = "RO";
                                SprzedazWiersz.AppendChild(TypDokumentuSprzedaz);
                            }
                            else if (KodyJPK.Contains("FP"))
                            {
                                XmlElement TypDokumentuSprzedaz = xml.CreateElement("TypDokumentu");
                                TypDokumentuSprzedaz.InnerText = "FP";
                                SprzedazWiersz.AppendChild(TypDokumentuSprzedaz);
                            }

                            // Each marker is found with a plain substring test and written as an
                            // element with the value 1, in a fixed order regardless of the order
                            // in the code string.
                            if (KodyJPK.Contains("GTU_01"))
                            {
                                XmlElement GTU_01 = xml.CreateElement("GTU_01");
                                GTU_01.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_01);
                            }
                            
                            if (KodyJPK.Contains("GTU_02"))
                            {
                                XmlElement GTU_02 = xml.CreateElement("GTU_02");
                                GTU_02.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_02);
                            }

                            if (KodyJPK.Contains("GTU_03"))
                            {
                                XmlElement GTU_03 = xml.CreateElement("GTU_03");
                                GTU_03.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_03);
                            }

                            if (KodyJPK.Contains("GTU_04"))
                            {
                                XmlElement GTU_04 = xml.CreateElement("GTU_04");
                                GTU_04.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_04);
                            }

                            if (KodyJPK.Contains("GTU_05"))
                            {
                                XmlElement GTU_05 = xml.CreateElement("GTU_05");
                                GTU_05.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_05);
                            }

                            if (KodyJPK.Contains("GTU_06"))
                            {
                                XmlElement GTU_06 = xml.CreateElement("GTU_06");
                                GTU_06.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_06);
                            }

                            if (KodyJPK.Contains("GTU_07"))
                            {
                                XmlElement GTU_07 = xml.CreateElement("GTU_07");
                                GTU_07.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_07);
                            }

                            if (KodyJPK.Contains("GTU_08"))
                            {
                                XmlElement GTU_08 = xml.CreateElement("GTU_08");
                                GTU_08.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_08);
                            }

                            if (KodyJPK.Contains("GTU_09"))
                            {
                                XmlElement GTU_09 = xml.CreateElement("GTU_09");
                                GTU_09.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_09);
                            }

                            if (KodyJPK.Contains("GTU_10"))
                            {
                                XmlElement GTU_10 = xml.CreateElement("GTU_10");
                                GTU_10.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_10);
                            }

                            if (KodyJPK.Contains("GTU_11"))
                            {
                                XmlElement GTU_11 = xml.CreateElement("GTU_11");
                                GTU_11.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_11);
                            }

                            if (KodyJPK.Contains("GTU_12"))
                            {
                                XmlElement GTU_12 = xml.CreateElement("GTU_12");
                                GTU_12.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_12);
                            }

                            if (KodyJPK.Contains("GTU_13"))
                            {
                                XmlElement GTU_13 = xml.CreateElement("GTU_13");
                                GTU_13.InnerText = "1";
                                SprzedazWiersz.AppendChild(GTU_13);
                            }

                            if (KodyJPK.Contains("SW"))
                            {
                                XmlElement SW = xml.CreateElement("SW");
                                SW.InnerText = "1";
                                SprzedazWiersz.AppendChild(SW);
                            }

                            if (KodyJPK.Contains("EE"))
                            {
                                XmlElement EE = xml.CreateElement("EE");
                                EE.InnerText = "1";
                                SprzedazWiersz.AppendChild(EE);
                            }

                            if (KodyJPK.Contains("TP"))
                            {
                                XmlElement TP = xml.CreateElement("TP");
                                TP.InnerText = "1";
                                SprzedazWiersz.AppendChild(TP);
                            }

                            if (KodyJPK.Contains("TT_WNT"))
                            {
                                XmlElement TT_WNT = xml.CreateElement("TT_WNT");
                                TT_WNT.InnerText = "1";
                                SprzedazWiersz.AppendChild(TT_WNT);
                            }

                            if (KodyJPK.Contains("TT_D"))
                            {
                                XmlElement TT_D = xml.CreateElement("TT_D");
                                TT_D.InnerText = "1";
                                SprzedazWiersz.AppendChild(TT_D);
                            }

                            if (KodyJPK.Contains("MR_T"))
                            {
                                XmlElement MR_T = xml.CreateElement("MR_T");
                                MR_T.InnerText = "1";
                                SprzedazWiersz.AppendChild(MR_T);
                            }

                            if (KodyJPK.Contains("MR_UZ"))
                            {
                                XmlElement MR_UZ = xml.CreateElement("MR_UZ");
                                MR_UZ.InnerText = "1";
                                SprzedazWiersz.AppendChild(MR_UZ);
                            }

                            if (KodyJPK.Contains("I_42"))
                            {
                                XmlElement I_42 = xml.CreateElement("I_42");
                                I_42.InnerText = "1";
                                SprzedazWiersz.AppendChild(I_42);
                            }

                            if (KodyJPK.Contains("I_63"))
                            {
                                XmlElement I_63 = xml.CreateElement("I_63");
                                I_63.InnerText = "1";
                                SprzedazWiersz.AppendChild(I_63);
                            }

                            // The trailing semicolon keeps plain B_SPV from matching inside
                            // B_SPV_DOSTAWA or B_SPV_PROWIZJA, which the next two tests handle on
                            // their own.
                            if (KodyJPK.Contains("B_SPV;"))
                            {
                                XmlElement B_SPV = xml.CreateElement("B_SPV");
                                B_SPV.InnerText = "1";
                                SprzedazWiersz.AppendChild(B_SPV);
                            }

                            if (KodyJPK.Contains("B_SPV_DOSTAWA"))
                            {
                                XmlElement B_SPV_DOSTAWA = xml.CreateElement("B_SPV_DOSTAWA");
                                B_SPV_DOSTAWA.InnerText = "1";
                                SprzedazWiersz.AppendChild(B_SPV_DOSTAWA);
                            }

                            if (KodyJPK.Contains("B_SPV_PROWIZJA"))
                            {
                                XmlElement B_SPV_PROWIZJA = xml.CreateElement("B_SPV_PROWIZJA");
                                B_SPV_PROWIZJA.InnerText = "1";
                                SprzedazWiersz.AppendChild(B_SPV_PROWIZJA);
                            }

                            // MPP is also checked in the purchase branch; in the sales branch it
                            // is the last marker appended.
                            if (KodyJPK.Contains("MPP"))
                            {
                                XmlElement MPP = xml.CreateElement("MPP");
                                MPP.InnerText = "1";
                                SprzedazWiersz.AppendChild(MPP);
                            }

                        break;
                        default:
                            // Reached for every DORID other than 21, 201 and 203; only 200 and 202
                            // get content.
                            if (dorId == 200 || dorId == 202)
                            {
                                XmlElement ZakupWiersz = xml.CreateElement("ZakupWiersz");
                                JPKV7.AppendChild(ZakupWiersz);

                                // The element is created up front but appended only when one of
                                // MK, VAT_RR or WEW is present; the first one found wins, so a
                                // string with both MK and WEW yields MK.
                                XmlElement TypDokumentuZakup = xml.CreateElement("DokumentZakupu");
                                if (KodyJPK.Contains("MK"))
                                {
                                    TypDokumentuZakup.InnerText = "MK";
                                    ZakupWiersz.AppendChild(TypDokumentuZakup);
                                }
                                else if (KodyJPK.Contains("VAT_RR"))
                                {
                                    TypDokumentuZakup.InnerText = "VAT_RR";
                                    ZakupWiersz.AppendChild(TypDokumentuZakup);
                                }
                                else if (KodyJPK.Contains("WEW"))
                                {
                                    TypDokumentuZakup.InnerText = "WEW";
                                    ZakupWiersz.AppendChild(TypDokumentuZakup);
                                }
                            
                                if (KodyJPK.Contains("MPP"))
                                {
                                    XmlElement MPP = xml.CreateElement("MPP");
                                    MPP.InnerText = "1";
                                    ZakupWiersz.AppendChild(MPP);
                                }
                                if (KodyJPK.Contains("IMP"))
                                {
                                    XmlElement IMP = xml.CreateElement("IMP");
                                    IMP.InnerText = "1";
                                    ZakupWiersz.AppendChild(IMP);
                                }
                            }

                        break;
                    }
                }

                #endregion

                #region kontrahent

                // KOTID above zero means a counterparty is attached; zero or less omits the whole
                // Kontrahent block.
                int KOTID = Convert.ToInt32(rDokument["KOTID"]);

                if (KOTID > 0)
                {
                    XmlElement Kontrahent = xml.CreateElement("Kontrahent");
                    Dokument.AppendChild(Kontrahent);

                    XmlElement Rodzaj = xml.CreateElement("Rodzaj");
                    // KOTID 1 is written as F and every other positive value as O; the same test
                    // picks which name fields are filled below.
                    Rodzaj.InnerText = KOTID == 1 ? "F" : "O";
                    Kontrahent.AppendChild(Rodzaj);

                    XmlElement Nip = xml.CreateElement("Nip");
                    Nip.InnerText = rDokument["KONNIP"].ToString();
                    Kontrahent.AppendChild(Nip);

                    XmlElement KontrahentNazwa = xml.CreateElement("Nazwa");
                    // Dla firmy wstawiamy nazwę z ERP, Dla osoby podajemy puste pole <Nazwa>
                    KontrahentNazwa.InnerText = KOTID == 1 ? rDokument["KONNazwa"].ToString() : string.Empty;
                    Kontrahent.AppendChild(KontrahentNazwa);

                    XmlElement KontrahentNazwisko = xml.CreateElement("Nazwisko");
                    // Dla firmy wstawiamy pusty znacznik <Nazwisko />, Dla osoby podajemy wartość z ERP
                    KontrahentNazwisko.InnerText = KOTID == 1 ? string.Empty : rDokument["KONNazwisko"].ToString();
                    Kontrahent.AppendChild(KontrahentNazwisko);

                    XmlElement KontrahentImie = xml.CreateElement("Imie");
                    // Dla firmy wstawiamy pusty znacznik <Imie />, Dla osoby podajemy wartość z ERP
                    KontrahentImie.InnerText = KOTID == 1 ? string.Empty : rDokument["KONImie"].ToString();
                    Kontrahent.AppendChild(KontrahentImie);

                    XmlElement KontrahentUlica = xml.CreateElement("Ulica");
                    KontrahentUlica.InnerText = rDokument["KONUlica"].ToString();
                    Kontrahent.AppendChild(KontrahentUlica);

                    XmlElement KontrahentMiejscowosc = xml.CreateElement("Miejscowosc");
                    KontrahentMiejscowosc.InnerText = rDokument["KONMiasto"].ToString();
                    Kontrahent.AppendChild(KontrahentMiejscowosc);

                    XmlElement KontrahentKodPocztowy = xml.CreateElement("KodPocztowy");
                    KontrahentKodPocztowy.InnerText = rDokument["KONKodPocztowy"].ToString();
                    Kontrahent.AppendChild(KontrahentKodPocztowy);
                }

                #endregion

                #region dokument korygowany

                // Only DORID 202 and 203 carry the number and date of the document they correct.
                if (Convert.ToByte(rDokument["DORID"]) == 202 || Convert.ToByte(rDokument["DORID"]) == 203)
                {
                    XmlElement DokumentKorygowany = xml.CreateElement("DokumentKorygowany");
                    Dokument.AppendChild(DokumentKorygowany);

                    XmlElement DokumentKorygowanyNumer = xml.CreateElement("Numer");
                    DokumentKorygowanyNumer.InnerText = rDokument["DokumentKorygowany"].ToString();
                    DokumentKorygowany.AppendChild(DokumentKorygowanyNumer);

                    DateTime DataDokumentuKorygowanego = Convert.ToDateTime(rDokument["DataDokumentuKorygowanego"]);
                    string DataDokumentuKorygowanegoString = DataDokumentuKorygowanego.ToString("yyyy-MM-dd");
                    
                    XmlElement DokumentKorygowanyData = xml.CreateElement("Data");
                    DokumentKorygowanyData.InnerText = DataDokumentuKorygowanegoString;
                    DokumentKorygowany.AppendChild(DokumentKorygowanyData);
                }
                
                #endregion

                #region wyroniki

                // Reset for each document so numbering restarts at 1 in every Dokument.
                Wyrozniki = 1;
                XmlElement Wyroznikiek = xml.CreateElement("Wyrozniki");
                Dokument.AppendChild(Wyroznikiek);

                // wyróżnik LOK
                XmlElement WyroznikLOK = xml.CreateElement("Wyroznik");
                Wyroznikiek.AppendChild(WyroznikLOK);

                XmlElement WyroznikNumer1 = xml.CreateElement("Numer");
                WyroznikNumer1.InnerText = Wyrozniki.ToString();
                WyroznikLOK.AppendChild(WyroznikNumer1);
                Wyrozniki++;

                XmlElement WyroznikNazwa1 = xml.CreateElement("Opis");
                WyroznikNazwa1.InnerText = rDokument["LOKNazwa"].ToString();
                WyroznikLOK.AppendChild(WyroznikNazwa1);

                // The second distinguisher is added only when DOGNazwa is non-empty; it then takes
                // number 2 and pushes later numbers up by one.
                if (rDokument["DOGNazwa"].ToString().Length > 0)
                {
                    // wyróżnik DOG
                    XmlElement WyroznikDOG = xml.CreateElement("Wyroznik");
                    Wyroznikiek.AppendChild(WyroznikDOG);

                    XmlElement WyroznikNumer2 = xml.CreateElement("Numer");
                    WyroznikNumer2.InnerText = Wyrozniki.ToString();
                    WyroznikDOG.AppendChild(WyroznikNumer2);
                    Wyrozniki++;

                    XmlElement WyroznikNazwa2 = xml.CreateElement("Opis");
                    WyroznikNazwa2.InnerText = rDokument["DOGNazwa"].ToString();
                    WyroznikDOG.AppendChild(WyroznikNazwa2);
                }

                #endregion

                #region kwoty wyróżników

                // Amount sections are written only for DORID 21 and 200 to 203; other documents
                // end after their distinguishers.
                switch (dorId)
                {
                    case 21:
                    case 200:
                    case 201:
                    case 202:
                    case 203:

                    XmlElement KwotyWyroznikow = xml.CreateElement("KwotyWyroznikow");
                    Dokument.AppendChild(KwotyWyroznikow);

                    // Full scan of table 3 for each document, keeping only rows whose identifier
                    // matches the current header.
                    foreach (DataRow rKwotaWyroznik in DaneFK.Tables[3].Rows)
                    {
                        if (Convert.ToInt64(rKwotaWyroznik["UnikalnyIdentyfikator"]) == Identyfikator)
                        {
                            XmlElement Wyroznik = xml.CreateElement("Wyroznik");
                            KwotyWyroznikow.AppendChild(Wyroznik);

                            XmlElement WyroznikNumer = xml.CreateElement("Numer");
                            // Every matching amount row gets the same number, the one following
                            // the last distinguisher, so several rows share one number.
                            WyroznikNumer.InnerText = Wyrozniki.ToString();
                            Wyroznik.AppendChild(WyroznikNumer);

                            XmlElement WyroznikNazwa = xml.CreateElement("Opis");
                            WyroznikNazwa.InnerText = rKwotaWyroznik["FPLNazwa"].ToString();
                            Wyroznik.AppendChild(WyroznikNazwa);

                            XmlElement WyroznikAKwota1 = xml.CreateElement("KwotaBrutto");
                            WyroznikAKwota1.InnerText = rKwotaWyroznik["Kwota"].ToString().Replace(",", ".").Trim();
                            Wyroznik.AppendChild(WyroznikAKwota1);

                        }
                    }

                    // Advanced once after the loop, not per row, so the VAT distinguishers below
                    // get the next number.
                    Wyrozniki++;
                    break;
                }

                #endregion

                #region kwoty vat

                // The amount-per-rate section needs table 2; with fewer than three tables it is
                // skipped entirely.
                if (DaneFK.Tables.Count >= 3)
                {
                    switch (dorId)
                    {
                        case 21:
                        case 200:
                        case 201:
                        case 202:
                        case 203:

                        #region kwoty vat
                        
                        XmlElement KwotyVat = xml.CreateElement("KwotyVat");
                        Dokument.AppendChild(KwotyVat);

                        // Table 2 supplies one Vat element per matching row, with rate, gross, net
                        // and VAT amounts.
                        foreach (DataRow rKwotaVat in DaneFK.Tables[2].Rows)
                        {
                            if (Convert.ToInt64(rKwotaVat["UnikalnyIdentyfikator"]) == Identyfikator)
                            {
                                XmlElement Vat = xml.CreateElement("Vat");
                                KwotyVat.AppendChild(Vat);

                                XmlElement VatSymbol = xml.CreateElement("StawkaVat");
                                VatSymbol.InnerText = rKwotaVat["VATSymbol"].ToString().Trim();
                                Vat.AppendChild(VatSymbol);

                                XmlElement VatKwotaBrutto = xml.CreateElement("KwotaBrutto");
                                VatKwotaBrutto.InnerText = rKwotaVat["WartoscBrutto"].ToString().Replace(",", ".").Trim();
                                Vat.AppendChild(VatKwotaBrutto);

                                XmlElement VatKwotaNetto = xml.CreateElement("KwotaNetto");
                                VatKwotaNetto.InnerText = rKwotaVat["WartoscNetto"].ToString().Replace(",", ".").Trim();
                                Vat.AppendChild(VatKwotaNetto);

                                XmlElement VatKwotaVat = xml.CreateElement("KwotaVat");
                                VatKwotaVat.InnerText = rKwotaVat["WartoscVAT"].ToString().Replace(",", ".").Trim();
                                Vat.AppendChild(VatKwotaVat);
                            }
                        }

                        #endregion

                        #region wyróżniki vat (potrzebne wyłącznie dla dokumentów zawierających a konto - korekty, faktury sprzedażowe, noty korygujące)
                        // Per-account VAT rows are added only for DORID 21, 201 and 203; for 200
                        // and 202 KwotyVat holds just the rate rows from table 2.
                        switch (dorId)
                        {
                            case 21:
                            case 201:
                            case 203:
                            #region wyróżniki vat

                            // Rows from table 1 are appended to the same KwotyVat element as the
                            // rate rows, but with extra WyroznikNumer and WyroznikOpis children
                            // taken from the Konto column.
                            foreach (DataRow drVat in DaneFK.Tables[1].Rows)
                            {
                                if (Convert.ToInt64(drVat["UnikalnyIdentyfikator"]) == Identyfikator)
                                {
                                    XmlElement VatWyroznik = xml.CreateElement("Vat");
                                    KwotyVat.AppendChild(VatWyroznik);

                                    XmlElement VatNumer1 = xml.CreateElement("WyroznikNumer");
                                    // As with the amount section, every matching row shares the
                                    // current number.
                                    VatNumer1.InnerText = Wyrozniki.ToString();
                                    VatWyroznik.AppendChild(VatNumer1);

                                    XmlElement VatNazwa1 = xml.CreateElement("WyroznikOpis");
                                    VatNazwa1.InnerText = drVat["Konto"].ToString().Trim();
                                    VatWyroznik.AppendChild(VatNazwa1);

                                    XmlElement VatSymbol = xml.CreateElement("StawkaVat");
                                    VatSymbol.InnerText = drVat["VATSymbol"].ToString().Trim();
                                    VatWyroznik.AppendChild(VatSymbol);

                                    XmlElement VatKwotaBrutto = xml.CreateElement("KwotaBrutto");
                                    VatKwotaBrutto.InnerText = drVat["WartoscBrutto"].ToString().Replace(",", ".").Trim();
                                    VatWyroznik.AppendChild(VatKwotaBrutto);

                                    XmlElement VatKwotaNetto = xml.CreateElement("KwotaNetto");
                                    VatKwotaNetto.InnerText = drVat["WartoscNetto"].ToString().Replace(",", ".").Trim();
                                    VatWyroznik.AppendChild(VatKwotaNetto);

                                    XmlElement VatKwotaVat = xml.CreateElement("KwotaVat");
                                    VatKwotaVat.InnerText = drVat["WartoscVAT"].ToString().Replace(",", ".").Trim();
                                    VatWyroznik.AppendChild(VatKwotaVat);
                                }
                            }

                            #endregion
                                break;
                            default:
                                break;
                        }

                        #endregion

                        // Keeps the counter moving after the VAT section, though nothing later in
                        // the document reads it before it is reset.
                        Wyrozniki++;
                        break;
                    }
                }
#endregion
                //Przenoszenie XML do Stringa
                string OgolnyXMLString = xml.OuterXml.ToString();
                //zapis string z XML do pliku
                try
                {
                    // Sits inside the document loop, so each pass writes the whole XML built so
                    // far and the last pass leaves every document in the file; with an empty first
                    // table nothing is written. Encoding.Default picks the byte encoding from the
                    // runtime and system, separately from the declaration in the header.
                    File.WriteAllText(Sciezka, OgolnyXMLString, System.Text.Encoding.Default);
                }
                catch (Exception e)
                {
                    // A write error is shown to the user and the method returns false.
                    Kontrolki.MBox.PokazKomunikatBledu(e.Message);
                    // Stops at the first failed write, leaving the file as it stood after the
                    // previous successful pass.
                    return false;
                }
            }
            #endregion
            // Returned after all rows are processed, including when the first table has no rows.
            return true;
        }
    }
}
