/*
 * Builds a sectioned comma-separated export file from the rows already loaded into
 * DaneUproszczoneFK. PobierzDane must run first, because it both loads those rows and stores the
 * period bounds that ZapiszWyniki writes into the opening [INFO] line. ZapiszWyniki then writes
 * one [NAGLOWEK]/[ZAWARTOSC] pair per row whose DORID is in one of two recognised lists, with
 * VAT-rate rows for some document kinds. While doing so it collects each distinct contractor, and
 * at the end it writes them all as a single KONTRAHENCI block. Semaphore values read through
 * Semafory switch optional variants of several fields on and off.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using Narzedzia;
using Kontrolki;
using Zestawienia;

namespace ExportDoFK
{
    /// <summary>
    /// Turns the simplified export rows into the sectioned text format. The two date fields below
    /// carry state from PobierzDane to ZapiszWyniki.
    /// </summary>
    public class ExportFKInsert : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Period start as a raw substring of the Daty argument. It is only set by PobierzDane and
        /// is later converted by the string overload of DataInsert.
        /// </summary>
        string strDataOd;
        string strDataDo;

        /// <summary>
        /// Cuts the period bounds out of Daty by fixed position: 16 characters starting at index 1,
        /// and 16 starting at index 20. Daty must therefore be at least 36 characters long, or
        /// Substring throws. The full string is still passed on unchanged to
        /// PobierzWynikiUproszczone, which supplies the result.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            strDataOd = Daty.Substring(1, 16);
            strDataDo = Daty.Substring(20, 16);
            return PobierzWynikiUproszczone(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }

        /// <summary>
        /// Funkcja usuwa cudzysłowy i apostrofy, ponieważ Insert rozdziela dane w pliku CSV właśnie te znaki
        /// </summary>
        /// <param name="W"></param>
        /// <returns></returns>
        private string UsunCudzyslowy(string W)
        {
            // Each double quote and apostrophe becomes a space before the ends are trimmed, so
            // inner spacing stays. For example, "Abc" Sp (with the quotes) becomes Abc  Sp, with
            // two spaces.
            return W.Replace('\"', ' ').Replace('\'', ' ').Trim();
        }

        /// <summary>
        /// Zapisuje wyniki do wskazanego pliku w formacie CSV insert
        /// </summary>
        /// <param name="Sciezka"></param>
        /// <returns></returns>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // When enabled, the second contractor field gets the full name cut to 40 characters
            // instead of the short code. A 55-character name, for example, yields its first 40
            // characters.
            bool CzyMozliwezmienieNazwKontrahentow = false;

            // Only the exact value "1" enables the name variant; any other value keeps the short
            // code.
            if (Semafory._WartoscSemafora("InsertNazwaKontrahenta") == "1")
            {
                CzyMozliwezmienieNazwKontrahentow = true;
            }

            // With no rows, no file is created or touched, yet the method still returns true.
            if (DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows.Count > 0) //Sprawdza czy coś zwróciła procedura zapisana
            {
                StreamWriter strm;

                try
                {
                    // Passing false as the second argument overwrites any existing file. Text is
                    // written in the platform default encoding.
                    strm = new StreamWriter(Sciezka, false, Encoding.Default);
                }
                catch (Exception ex)
                {
                    // If the file cannot be opened, the error text is shown and false is returned
                    // before anything is written.
                    MBox.PokazKomunikatBledu(ex.Message);
                    return false;
                }               

                string strInformacjeOKontrahentach = String.Empty;
                string strInformacjeOFirmie = String.Empty;
                string strCzescCsvInfo = "[INFO]";
                string strCzescCsvNaglowekDokumentySprzedazy = String.Empty;
                string strCzescCsvNaglowekDokumentyNieZwiazaneZRuchemRestauracji = String.Empty;
                string strCzescCsvZawartosc = "[ZAWARTOSC]";
                string strInformacjeOGrupieKontrahentow = "[NAGLOWEK]";
                string strMagazynSymbol = String.Empty;
                string strMagazyNazwa = String.Empty;
                string strOperator = String.Empty;
                string strStawki = String.Empty;
                string strEdytowanaKolumna = String.Empty;

                // Only the first row decides the warehouse symbol and name that appear in the
                // [INFO] line for the whole file.
                DSExportFKUproszczony.spFKPrzygotujDaneUproszczoneRow drPierwszyWiersz = DaneUproszczoneFK.spFKPrzygotujDaneUproszczone[0];

                //Tworzenie tablicy Kontrahentów
                DataSet dsKNT = new DataSet();
                // Helper table used only to remember contractor IDs already written, so each
                // contractor appears once in the KONTRAHENCI block.
                dsKNT.Tables.Add("KON_Kontrahenci");
                dsKNT.Tables["KON_Kontrahenci"].Columns.Add("KON_ID", System.Type.GetType("System.Int32"));

                // A positive MAGID takes the MAG number and name. Otherwise the SSP number and
                // name are used.
                if (drPierwszyWiersz.MAGID > 0)
                {
                    strMagazynSymbol = drPierwszyWiersz.MAGNr.ToString();
                    strMagazyNazwa = drPierwszyWiersz.MAGNazwa;
                }
                else
                {
                    strMagazynSymbol = drPierwszyWiersz.SSPNr.ToString();
                    strMagazyNazwa = drPierwszyWiersz.SSPNazwa;
                }

                strCzescCsvInfo = "[INFO]";
                // Single [INFO] record built from company parameters, the warehouse chosen above,
                // both period bounds, the operator and the current time. The literal values at its
                // start are written exactly as they stand.
                strInformacjeOFirmie = "\"1.05\",0,1250,\"S4H System\",\"S4H\",\"" + Narzedzia.Parametry.FirmaNazwa1.Trim()
                    + "\",\"" + Narzedzia.Parametry.FirmaNazwa1.Trim() + " " + Narzedzia.Parametry.FirmaNazwa2.Trim() + "\",\""
                    + Narzedzia.Parametry.FirmaMiejscowosc.Trim() + "\",\"" + Narzedzia.Parametry.FirmaKodPocztowy.Trim() + "\",\""
                    + Narzedzia.Parametry.FirmaAdres.Trim() + "\",\"" + Narzedzia.Parametry.FirmaNIP.Trim() + "\",\""
                    + strMagazynSymbol + "\",\"" + strMagazyNazwa + "\",\"\",\"\",1," + DataInsert(strDataOd) + "," + DataInsert(strDataDo)
                    + ",\"" + DaneOperatora + "\"," + DataInsert(DateTime.Now) + ",\"Polska\",\"PL\",\""
                    + Narzedzia.Parametry.FirmaEuroNIP.Trim() + "\",1";

                // [INFO] is written before any document, so it is always the first section of the
                // file.
                strm.WriteLine(strCzescCsvInfo);
                strm.WriteLine(strInformacjeOFirmie);

                foreach (DSExportFKUproszczony.spFKPrzygotujDaneUproszczoneRow drwDane in DaneUproszczoneFK.spFKPrzygotujDaneUproszczone)
                {
                    // The cleaned name and city are written back into the data table row itself,
                    // so the loaded data is changed in place, not just the output.
                    drwDane.KONNazwa = UsunCudzyslowy(drwDane.KONNazwa);
                    drwDane.KONMiasto = UsunCudzyslowy(drwDane.KONMiasto);
                   
                    //Uzupełnienie informacji o konytrahentach
                    if (drwDane.KONID > 0)
                    {
                        DataRow[] rowTablicaKnt;
                        // The filter expression finds rows with the same ID. A non-empty result
                        // means the contractor was already queued, so a repeated KONID adds
                        // nothing.
                        rowTablicaKnt = dsKNT.Tables["KON_Kontrahenci"].Select("KON_ID =" + drwDane.KONID.ToString());
                        //Sprawdzanie czy kontrahent był już dodany do tabeli
                        if (rowTablicaKnt.Length == 0)
                        {
                            //Dodaje kontrahetna do tabeli kntrahentów pomocniczej
                            DataRow drNewRow = dsKNT.Tables["KON_Kontrahenci"].NewRow();
                            // The ID is recorded before the text line is appended. This keeps the
                            // helper table and the contractor text in step for later rows.
                            drNewRow["KON_ID"] = drwDane.KONID;
                            dsKNT.Tables["KON_Kontrahenci"].Rows.Add(drNewRow);

                            //Wpisuje kontrahenta do listy kontraheentów do csv. Na początku dodane jest "0," - to ID z importu
                            /*
                            Okreśłenie: 
                            - wyłącznik detal, 
                            - wyłącznik eksport, 
                            - wyłącznik zablokuj, 
                            - dodatkowe dane o kontraheniecie
                            - brak rok urondzenia, 
                            - brak data rozpoczecia, 
                            - brak bload poczatkowy, 
                            - brak odstepu sprzedawcy
                            */
                            strInformacjeOKontrahentach += "0,\"" + drwDane.KONSkrot.Trim() + "\",\""
                                 + (CzyMozliwezmienieNazwKontrahentow ? drwDane.KONNazwa.Trim().Length > 40 ?
                                 drwDane.KONNazwa.Trim().Substring(0, 40) : drwDane.KONNazwa.Trim() : drwDane.KONSkrot.Trim())
                                 + "\",\"" + drwDane.KONNazwa.Trim() + "\",\""
                                 + drwDane.KONMiasto.Trim() + "\",\""
                                 + drwDane.KONKodPocztowy.Trim() + "\",\"" + drwDane.KONUlica.Trim() + "\",\""
                                 + drwDane.KONNIP.Trim() + "\",";
                            // A fixed run of empty quoted fields fills the columns between the NIP
                            // and the country fields.
                            strInformacjeOKontrahentach += "\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",";
                            // Each contractor line ends with its own CRLF. Because WriteLine adds
                            // another newline when the block is written, an empty line follows the
                            // last contractor.
                            strInformacjeOKontrahentach += "\"Polska\",\"PL\",0\r\n";
                        }
                    }

                // The contractor above is queued before this check. A row whose DORID is in
                // neither list therefore writes no document but still puts its contractor in the
                // KONTRAHENCI block.
                if (drwDane.DORID == 101 || drwDane.DORID == 102 || drwDane.DORID == 111 || drwDane.DORID == 112) //Dokumenty nie wiążące się z ruchem restauracji
                {
                    // An empty line is written before every [NAGLOWEK], which separates documents
                    // in the output.
                    strm.Write("\r\n");
                    strm.WriteLine(strInformacjeOGrupieKontrahentow);

                    // Each of the four IDs accepted by the enclosing condition maps to its own
                    // two-letter code. strOperator is always set before the header uses it.
                    switch (drwDane.DORID)
                    {
                        case 101:
                            {
                                strOperator = "KP";
                                break;
                            }
                        case 102:
                            {
                                strOperator = "KW";
                                break;
                            }
                        case 111:
                            {
                                strOperator = "BP";
                                break;
                            }
                        case 112:
                            {
                                strOperator = "BW";
                                break;
                            }
                    }

                    //Tworzenie nagłówka dokumentu
                    strCzescCsvNaglowekDokumentyNieZwiazaneZRuchemRestauracji = "\"" + strOperator + "\",1," + drwDane.NrDokumentu + ",\""
                        + drwDane.PelnyNrDokumentu.Trim() + "\",\""
                        + (drwDane.DataWplywu > DateTime.Now.AddYears(-5) ? DataInsert(drwDane.DataWplywu) : DataInsert(drwDane.DataDokumentu))
                        + "\",1,\"" + drwDane.KONSkrot.Trim() + "\",\""
                            + (CzyMozliwezmienieNazwKontrahentow ? drwDane.KONNazwa.Trim().Length > 40 ? 
                            drwDane.KONNazwa.Trim().Substring(0, 40) : drwDane.KONNazwa.Trim() : drwDane.KONSkrot.Trim()) + "\",\""
                            + drwDane.KONNazwa.Trim() + "\",\""
                            + drwDane.KONMiasto.Trim() + "\",\""
                            + drwDane.KONKodPocztowy.Trim() + "\",\""
                            + drwDane.KONUlica.Trim() + "\",\""
                            + drwDane.KONNIP.Trim() + "\",\"";

                    // Only when the "Insert" semaphore is exactly "1" is this field filled with
                    // the code, a dash and the SSP name. Otherwise it stays an empty quoted field.
                    if (Semafory._WartoscSemafora("Insert") == "1")
                    {
                        strCzescCsvNaglowekDokumentyNieZwiazaneZRuchemRestauracji += strOperator + "-" + drwDane.SSPNazwa;
                    }

                    strCzescCsvNaglowekDokumentyNieZwiazaneZRuchemRestauracji +="\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"";

                    strCzescCsvNaglowekDokumentyNieZwiazaneZRuchemRestauracji +="\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",0,\""

                        + "\",\"\",\"\",0.00," + drwDane.KwotaDokumentu.ToString().Replace(",", ".") + ",0,\"\",\"\",\"\",\""
                        + drwDane.OPRNazwisko.Trim() + "\",\"\",\"\",\"\",\"\",\"\",\"";
                    strCzescCsvNaglowekDokumentyNieZwiazaneZRuchemRestauracji += "Polska\",\"PL\",1";

                    // This branch writes a header and an empty [ZAWARTOSC] section; no content
                    // rows follow for these document kinds.
                    strm.WriteLine(strCzescCsvNaglowekDokumentyNieZwiazaneZRuchemRestauracji);

                    strm.Write("\r\n");

                    strm.WriteLine(strCzescCsvZawartosc);
                }
                else if (drwDane.DORID == 1 || drwDane.DORID == 2 || drwDane.DORID == 3 || drwDane.DORID == 4 ||
                    drwDane.DORID == 5 || drwDane.DORID == 11 || drwDane.DORID == 14 || drwDane.DORID == 15 ||
                    drwDane.DORID == 21 || drwDane.DORID == 25 || drwDane.DORID == 200 || drwDane.DORID == 201 ||
                    drwDane.DORID == 202 || drwDane.DORID == 203) //Dokumenty związane z ruchem restauracji
                {
                    // Same separation as above. These documents also get amount totals and, for
                    // some kinds, VAT-rate rows.
                    strm.Write("\r\n");
                    strm.WriteLine(strInformacjeOGrupieKontrahentow);
                        
                    switch (drwDane.DORID)
                    {
                        case 1:
                        case 2:
                            {
                                // A positive invoice identifier picks the V-prefixed code.
                                // Otherwise the plain code is used; the same rule applies to DORID
                                // 25 below.
                                if (drwDane.UnikalnyIdentyfikatorFaktury > 0)
                                {
                                    strOperator = "VPZ";
                                }
                                else
                                {
                                    strOperator = "PZ";
                                }
                                break;
                            }
                        case 3:
                        case 4:
                        case 14:
                        case 15:
                            {
                                strOperator = "MMW";
                                break;
                            }
                        case 5:
                        case 11:
                            {
                                strOperator = "RW";
                                break;
                            }
                        case 21:
                            {
                                strOperator = "PA";
                                break;
                            }
                        case 25:
                            {
                                if (drwDane.UnikalnyIdentyfikatorFaktury > 0)
                                {
                                    strOperator = "VWZ";
                                }
                                else
                                {
                                    strOperator = "WZ";
                                }
                                break;
                            }
                        case 200:
                            {
                                strOperator = "FZ";
                                break;
                            }
                        case 201:
                            {
                                strOperator = "FS";
                                break;
                            }
                        case 202:
                            {
                                strOperator = "KFZ";
                                break;
                            }
                        case 203:
                            {
                                strOperator = "KFS";
                                break;
                            }
                    }

                    //Tworzenie nagłówka dokumentu
                    strCzescCsvNaglowekDokumentySprzedazy = "\"" + strOperator + "\",0,0," + drwDane.NrDokumentu
                        + ",\"" + drwDane.NumerFaktury.Trim() + "\",\"\",\""
                        + drwDane.PelnyNrDokumentu.Trim() + "\",\"" + drwDane.DokumentKorygowany.Trim() + "\"," +
                        (drwDane.DokumentKorygowany.Trim().Length > 0 ? DataInsert(drwDane.DataDokumentuKorygowanego) : "")
                        + ",\"\",\"" + (drwDane.MAGNrZwiazany > 0 ? drwDane.MAGNrZwiazany.ToString() : "") + "\",\"";
                        
                        //Kontrahent - syimulowany pusty dla MM w niezwiązaych ze sprzedażą
                        if (drwDane.DORID == 21 && Semafory._WartoscSemafora("InsertNZBezKON") == "1")
                        {
                            strCzescCsvNaglowekDokumentySprzedazy += "\",\"\",\"\",\"" + "\",\"\",\"\",\"\",\"";
                        }
                        else
                        {
                            // The field order here matches the contractor line in the KONTRAHENCI
                            // block: short code, name or code, full name, city, postal code,
                            // street and NIP.
                            strCzescCsvNaglowekDokumentySprzedazy += (drwDane.KONSkrot.Trim() + "\",\"" + (CzyMozliwezmienieNazwKontrahentow ?
                            drwDane.KONNazwa.Trim().Length > 40 ? drwDane.KONNazwa.Trim().Substring(0, 40) : drwDane.KONNazwa.Trim() :
                            drwDane.KONSkrot.Trim()) + "\",\"" + drwDane.KONNazwa.Trim() + "\",\"" + drwDane.KONMiasto.Trim()
                            + "\",\"" + drwDane.KONKodPocztowy.Trim() + "\",\"" + drwDane.KONUlica.Trim() + "\",\"" + drwDane.KONNIP.Trim() + "\",\"");
                        }
                        
                        // The first matching rule wins. The "Insert" semaphore overrides a payment
                        // form, sale, purchase and the "Magazyn" fallback, in that order.
                        if (Semafory._WartoscSemafora("Insert") == "1")
                        {
                            if (drwDane.DOTID == 1)
                            {
                                // DOTID 1 pairs the code with the warehouse name; any other DOTID
                                // pairs it with the SSP name.
                                strEdytowanaKolumna = strOperator + "-" + drwDane.MAGNazwa;
                            }
                            else
                            {
                                strEdytowanaKolumna = strOperator + "-" + drwDane.SSPNazwa;
                            }
                        }
                        else if (drwDane.FPLNr > 0)
                        {
                            strEdytowanaKolumna = drwDane.FPLNazwa;
                        }
                        else if (drwDane.DOTID == 2)
                        {
                            strEdytowanaKolumna = "Sprzedaż";
                        }
                        else if (drwDane.DORID == 1 || drwDane.DORID == 2)
                        {
                            strEdytowanaKolumna = "Zakup";
                        }
                        else
                        {
                            strEdytowanaKolumna = "Magazyn";
                        }

                        // Three dates follow: the document date, then the sale date and the
                        // receipt date, each falling back to the document date under the same
                        // five-year rule. The record ends with 1 for DOTID 1 and 0 otherwise.
                        strCzescCsvNaglowekDokumentySprzedazy += strEdytowanaKolumna + "\",\"\",\"\","
                            + DataInsert(drwDane.DataDokumentu) + "," +
                            (drwDane.DataSprzedazy > DateTime.Now.AddYears(-5) ? DataInsert(drwDane.DataSprzedazy) : DataInsert(drwDane.DataDokumentu)) + ","
                            + (drwDane.DataWplywu > DateTime.Now.AddYears(-5) ? DataInsert(drwDane.DataWplywu) : DataInsert(drwDane.DataDokumentu))
                            + ",0," + (drwDane.DOTID == 1 ? "1" : "0");

                        decimal decKwotaBrutto = 0;
                        decimal decKwotaNetto = 0;
                        decimal decKwotaVAT = 0;
                        // Any non-empty value enables this, not only "1". Even then only DORID 3,
                        // 5, 11 and 14 are summed as absolute values; the others keep their signs.
                        // For example, net parts of -10 and -5 give 15 here and -15 otherwise.
                        if ((Semafory._WartoscSemafora("InsertWartosciDodatnie")).Length > 0)
                        {
                            if (drwDane.DORID == 3 || drwDane.DORID == 5 || drwDane.DORID == 11 || drwDane.DORID == 14)
                            {
                                //Wartości Dodatnie
                                decKwotaBrutto = Math.Abs(drwDane.KwotaBruttoA) + Math.Abs(drwDane.KwotaBruttoB) + Math.Abs(drwDane.KwotaBruttoC)
                                    + Math.Abs(drwDane.KwotaBruttoD) + Math.Abs(drwDane.KwotaBruttoE) + Math.Abs(drwDane.KwotaBruttoF)
                                    + Math.Abs(drwDane.KwotaBruttoG);

                                decKwotaNetto = Math.Abs(drwDane.KwotaNettoA) + Math.Abs(drwDane.KwotaNettoB) + Math.Abs(drwDane.KwotaNettoC)
                                    + Math.Abs(drwDane.KwotaNettoD) + Math.Abs(drwDane.KwotaNettoE) + Math.Abs(drwDane.KwotaNettoF)
                                    + Math.Abs(drwDane.KwotaNettoG);
                            }
                            else
                            {
                                //Wartości Ujemne
                                decKwotaBrutto = drwDane.KwotaBruttoA + drwDane.KwotaBruttoB + drwDane.KwotaBruttoC
                                     + drwDane.KwotaBruttoD + drwDane.KwotaBruttoE + drwDane.KwotaBruttoF
                                     + drwDane.KwotaBruttoG;

                                decKwotaNetto = drwDane.KwotaNettoA + drwDane.KwotaNettoB + drwDane.KwotaNettoC
                                     + drwDane.KwotaNettoD + drwDane.KwotaNettoE + drwDane.KwotaNettoF
                                     + drwDane.KwotaNettoG;
                            }
                        }
                        else
                        {
                                //Wartości Ujemne
                                decKwotaBrutto = drwDane.KwotaBruttoA + drwDane.KwotaBruttoB + drwDane.KwotaBruttoC
                                     + drwDane.KwotaBruttoD + drwDane.KwotaBruttoE + drwDane.KwotaBruttoF
                                     + drwDane.KwotaBruttoG;

                                decKwotaNetto = drwDane.KwotaNettoA + drwDane.KwotaNettoB + drwDane.KwotaNettoC
                                     + drwDane.KwotaNettoD + drwDane.KwotaNettoE + drwDane.KwotaNettoF
                                     + drwDane.KwotaNettoG;
                        }
                        // VAT is taken as gross minus net, not summed from the per-rate VAT
                        // amounts. For example, gross 123 and net 100 give 23.
                        decKwotaVAT = decKwotaBrutto - decKwotaNetto;

                        
                        // The gross total appears twice, once among the totals and once further
                        // on. The payment form name and due date sit between them, and the
                        // currency and rate fields close the line.
                        strCzescCsvNaglowekDokumentySprzedazy += ",\"\"," + decKwotaNetto.ToString().Replace(",", ".") + "," +
                             decKwotaVAT.ToString().Replace(",", ".") + "," +
                            decKwotaBrutto.ToString().Replace(",", ".")
                            + ",0.00,\"\",0.00,\"" + drwDane.FPLNazwa + "\"," + DataInsert(drwDane.TerminPlatnosci) +
                            ",0.00," + decKwotaBrutto.ToString().Replace(",", ".") + ",0,0,0,\"0\",\"\",\"\",\"\",0.00,0.00,\"PLN\""
                            + ",1.00";
                        
                        string strNieistotneDlaProcesu = ",\"\",\"\",\"\",\"\",\"0\",0,0,";
                        // Two name/amount pairs: the first is filled for card payments and the
                        // second for transfers. By default both are empty with 0.00.
                        string strKwotaKarty = "\"\",0.00,\"\",0.00,"; //Domyślnie bez płatności kartą i przelewem

                        // The name check uppercases first, so any casing of "kart" matches.
                        // Because it is tested first, a row with FPTID 2 whose name contains it
                        // still lands in the first pair.
                        if (drwDane.FPTID == 4 || drwDane.FPLNazwa.ToUpper().Contains("KART"))
                        {
                            // The first pair gets the payment form name and the gross total, and
                            // the second pair stays empty.
                            strKwotaKarty = "\"" + drwDane.FPLNazwa + "\"," + decKwotaBrutto.ToString().Replace(",", ".") + ",\"\",0.00,";
                        }
                        else if (drwDane.FPTID == 2)
                        {
                            strKwotaKarty = "\"\",0.00,\"" + drwDane.FPLNazwa + "\"," + decKwotaBrutto.ToString().Replace(",", ".") + ",";
                        }

                        // The fixed fields are written before the payment pairs, and the country
                        // fields and trailing 1 close the header.
                        strCzescCsvNaglowekDokumentySprzedazy += strNieistotneDlaProcesu + strKwotaKarty; 
                        
                        strCzescCsvNaglowekDokumentySprzedazy += "\"Polska\",\"PL\",1";

                        strm.WriteLine(strCzescCsvNaglowekDokumentySprzedazy);

                        // [ZAWARTOSC] is always written after the header. For the document kinds
                        // not listed below it stays without rows.
                        strm.Write("\r\n");
                        strm.WriteLine(strCzescCsvZawartosc);

                        //Dane stawek VAT
                        if (drwDane.DORID == 21 || drwDane.DORID == 25 || drwDane.DORID == 200 || drwDane.DORID == 201 || drwDane.DORID == 202 || drwDane.DORID == 203)
                        {                            
                            // Each lettered slot from A to G becomes one content row only when its
                            // net amount is non-zero. The "%" is stripped from the symbol, so 23%
                            // gives 23, and commas become dots in the numbers.
                            if (drwDane.KwotaNettoA != 0)
                            {
                                strStawki = "\"" + drwDane.VATSymbolA.Replace("%", "").Trim() + "\","
                                    + drwDane.VATProcentA.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaNettoA.ToString().Replace(",", ".") + ","
                                    + drwDane.KwotaVATA.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaBruttoA.ToString().Replace(",", ".");
                                strm.WriteLine(strStawki);
                            }
                            if (drwDane.KwotaNettoB != 0)
                            {
                                strStawki = "\"" + drwDane.VATSymbolB.Replace("%", "").Trim() + "\","
                                    + drwDane.VATProcentB.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaNettoB.ToString().Replace(",", ".") + "," 
                                    + drwDane.KwotaVATB.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaBruttoB.ToString().Replace(",", ".");
                                strm.WriteLine(strStawki);
                            }
                            if (drwDane.KwotaNettoC != 0)
                            {
                                strStawki = "\"" + drwDane.VATSymbolC.Replace("%", "").Trim() + "\","
                                    + drwDane.VATProcentC.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaNettoC.ToString().Replace(",", ".") + ","
                                    + drwDane.KwotaVATC.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaBruttoC.ToString().Replace(",", ".");
                                strm.WriteLine(strStawki);
                            }
                            if (drwDane.KwotaNettoD != 0)
                            {
                                strStawki = "\"" + drwDane.VATSymbolD.Replace("%", "").Trim() + "\","
                                    + drwDane.VATProcentD.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaNettoD.ToString().Replace(",", ".") + ","
                                    + drwDane.KwotaVATD.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaBruttoD.ToString().Replace(",", ".");
                                strm.WriteLine(strStawki);
                            }
                            if (drwDane.KwotaNettoE != 0)
                            {
                                strStawki = "\"" + drwDane.VATSymbolE.Replace("%", "").Trim() + "\","
                                    + drwDane.VATProcentE.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaNettoE.ToString().Replace(",", ".") + ","
                                    + drwDane.KwotaVATE.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaBruttoE.ToString().Replace(",", ".");
                                strm.WriteLine(strStawki);
                            }
                            if (drwDane.KwotaNettoF != 0)
                            {
                                strStawki = "\"" + drwDane.VATSymbolF.Replace("%", "").Trim() + "\","
                                    + drwDane.VATProcentF.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaNettoF.ToString().Replace(",", ".") + ","
                                    + drwDane.KwotaVATF.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaBruttoF.ToString().Replace(",", ".");
                                strm.WriteLine(strStawki);
                            }
                            if (drwDane.KwotaNettoG != 0)
                            {
                                strStawki = "\"" + drwDane.VATSymbolG.Replace("%", "").Trim() + "\","
                                    + drwDane.VATProcentG.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaNettoG.ToString().Replace(",", ".") + ","
                                    + drwDane.KwotaVATG.ToString().Replace(",", ".") + ",";
                                strStawki += drwDane.KwotaBruttoG.ToString().Replace(",", ".");
                                strm.WriteLine(strStawki);
                            }
                        }
                    }
                }

                // The contractor block is written once, after all documents. It is skipped when
                // nothing was queued or when the "InsertBezKontrahentow" semaphore has any
                // non-empty value.
                if (strInformacjeOKontrahentach.Length > 0 && Semafory._WartoscSemafora("InsertBezKontrahentow").Length == 0)
                {
                    strm.Write("\r\n");
                    strm.WriteLine("[NAGLOWEK]");
                    strm.WriteLine("\"KONTRAHENCI\"");
                    strm.Write("\r\n");
                    strm.WriteLine(strCzescCsvZawartosc);
                    strm.WriteLine(strInformacjeOKontrahentach);
                }

                // Closing flushes the buffered text to the file. The writer is not closed anywhere
                // on the path where no rows exist, because it is never created there.
                strm.Close();
            }

            return true;
        }

        /// <summary>
        /// Funkcja formatuje datę do wymaganego formatu INSERTa.
        /// </summary>
        /// <param name="dtDataWejsciowa">Data, którą trzeba sformatować</param>
        /// <returns></returns>
        private string DataInsert(DateTime dtDataWejsciowa) 
        {
            // Gives fourteen digits, with a four-digit year and a 24-hour hour, and no separators.
            String strDataWyjsciowa = dtDataWejsciowa.ToString("yyyyMMddHHmmss");

            return strDataWyjsciowa; 
        }

        private string DataInsert(String strDataWejsciowa)
        {
            String strDataWyjsciowa = String.Empty;
            // Removes colons, dashes and spaces, then adds "00" for seconds. A 16-character value
            // shaped like yyyy-MM-dd HH:mm thus becomes the same fourteen-digit form as the
            // DateTime overload.
            strDataWyjsciowa = strDataWejsciowa.Replace(":", "").Replace("-", "").Replace(" ", "") + "00";

            return strDataWyjsciowa;
        }
    }
}
