/*
 * Holds private helpers of the partial DanePobraneKlasa. They map a SqlKomendy query delegate to
 * the table names it reads, find a row by a column value, read and compare file product versions,
 * pick the VAT rates valid on a day, and merge freshly fetched rows into an already loaded
 * DataTable. UzupelnijDane updates existing DataRow objects in place rather than replacing them,
 * and StawkiVATNaDzien returns a filtered copy of the class-level VAT data set. ObslugaNapisow
 * synchronises translated strings in up to three steps: it pulls newer translations from a central
 * connection into the database, pushes entries from local language XML files into the database,
 * and rewrites those XML files from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SQLDostep;
using Narzedzia;
using System.Diagnostics;
using System.Windows.Forms;
using Zestawienia.DataSety;
namespace DanePobrane
{
    public static partial class DanePobraneKlasa
    {
        #region Pobierz nazwe tabeli w zaleznosci od wywolywanego delegata

        /// <summary>
        /// Funkcja zwracjca nazwe tabeli na podstawie przekazanej funkcji
        /// </summary>
        static string[] PobierzNazweTabeliWBazieDanych(SqlKomendyDelegate delegatka)
        {
            // The result stays empty until a branch matches. The checks are separate ifs, so a
            // later single-table match would overwrite an earlier one, while the array branches
            // return at once. Delegate equality compares target and method, so a freshly built
            // delegate for the same static SqlKomendy method equals the one passed in.
            string strNazwaTabeliWBazieDanych = string.Empty;
            //Rodzaje pobytu
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.PobierzROP))
            {
                strNazwaTabeliWBazieDanych = "ROP_RodzajePobytu";
            }
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.TSZ_TypySystemowZewnetrznych))
            {
                strNazwaTabeliWBazieDanych = "TSZ_TypySystemowZewnetrznych";
            }
            //Grupy kontrahetow
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaGrupKontrahentow))
            {
                strNazwaTabeliWBazieDanych = "KOG_KontrahenciGrupy";
            }
            //Typy kontrahetow
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaTypowKontrahentow))
            {
                strNazwaTabeliWBazieDanych = "KOT_KontrahenciTypy";
            }
            //Lokale
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaLokali))
            {
                strNazwaTabeliWBazieDanych = "LOK_Lokale";
            }
            //Miasta
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.Miasta))
            {
                strNazwaTabeliWBazieDanych = "MIA_ListaMiast";
            }
            //Obszary
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.Obszary))
            {
                strNazwaTabeliWBazieDanych = "OBS_ListaObszarow";
            }
            //Ulice
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.Ulice))
            {
                // This and the other array-returning branches exit immediately with several table
                // names, so nothing below them is checked for that delegate.
                return new string[] { "ULI_ListaUlic", "OBS_Obszary" };
            }
            //Ulice
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.fnULI_ListaUlic_Szczegolowa))
            {
                return new string[] { "ULI_Ulice", "OBS_Obszary", "MIA_Miasta" };
            }
            // OperatorzyMocUprawnien
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.OMU_OperatorzyMocUprawnien))
            {
                strNazwaTabeliWBazieDanych = "OMU_OperatorzyMocUprawnien";
            }
            //Stanowiska Prac
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaStanowiskPracy))
            {
                // Both ListaStanowiskPracy and SPO_StanowiskaPracyOperatorow further down resolve
                // to this same table name.
                strNazwaTabeliWBazieDanych = "SPO_StanowiskaPracyOperatorow";
            }
            //Rodzaje dokumentow
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaRodzajowDokumentow))
            {
                return new string[] { "DOR_DokumentyRodzaje" };
            }
            //Punkty Sprzedazy
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaPunktowSprzedazy))
            {
                strNazwaTabeliWBazieDanych = "SSP_StanowiskaSprzedazy";
            }
            //Typy Otwarcia Rachunku
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaTypowOtwarciaRachunku))
            {
                return new string[] { "TOR_TypyOtwarciaRachunku", "SXT_SspXTor" };
            }
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaTypowZamknieciaRachunku))
            {
                strNazwaTabeliWBazieDanych = "TZR_TypyZamknieciaRachunku";
            }
            //Grupy obszarow lokali
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaGrupLokali))
            {
                strNazwaTabeliWBazieDanych = "LGR_LokaleGrupy";
            }
            //Kierunki rozchodow magazynowych
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.KRM_KierunkiRozchodowMagazynowych_Lista))
            {
                strNazwaTabeliWBazieDanych = "KRM_KierunkiRozchodowMagazynowych";
            }
            //Kody kreskowe typy
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.AKT_ArtykulyKodyKreskoweTypy_Lista))
            {
                strNazwaTabeliWBazieDanych = "AKT_ArtykulyKodyKreskoweTypy";
            }
            //Rodzaje artyykulow
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ARR_ArtykulyRodzaje_Lista))
            {
                strNazwaTabeliWBazieDanych = "ARR_ArtykulyRodzaje";
            }
            //Typy cen artykulow
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ATC_ArtykulyTypCeny_Lista))
            {
                strNazwaTabeliWBazieDanych = "ATC_ArtykulyTypCeny";
            }
            //Cenniki
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaCennikow))
            {
                strNazwaTabeliWBazieDanych = "CEN_Cenniki";
            }
            //Formy platnosci
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaFormPlatnosci))
            {
                return new string[] { "SXF_SspXFpl", "FPL_FormyPlatnosci" };
            }
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaNominalowFormPlatnosci))
            {
                strNazwaTabeliWBazieDanych = "FPN_FormyPlatnosciNominaly";
            }
            //Limity kwot form platnosci
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.FXO_ListaLimitowKwot))
            {
                strNazwaTabeliWBazieDanych = "FXO_FplXOpg";
            }
            //Formy rabatowania
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaFormRabatowania))
            {
                return new string[] { "SXR_SspXFrb", "FRB_FormyRabatowania" };
            }
            //Grupy dokumentow
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaGrupDokumentow))
            {
                strNazwaTabeliWBazieDanych = "DOG_DokumentyGrupy";
            }

            //ListaGrupDokumentowPrzypisanychdoDORID
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaGrupDokumentowPrzypisanychdoDORID))
            {
                strNazwaTabeliWBazieDanych = "DXD_DorXDog";
            }
            //VAT
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaVAT))
            {
                strNazwaTabeliWBazieDanych = "VAT_VAT";
            }
            //Panstwa
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaPanstw))
            {
                strNazwaTabeliWBazieDanych = "PAN_Panstwa";
            }

            // WAG_Wagi_Lista
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.WAG_Wagi_Lista))
            {
                strNazwaTabeliWBazieDanych = "WAG_Wagi";
            }

            // ARC_ArtykulyCechy_Lista
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ARC_ArtykulyCechy_Lista))
            {
                strNazwaTabeliWBazieDanych = "ARC_ArtykulyCechy";
            }

            // ListaMagazynów
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaMagazynow))
            {
                strNazwaTabeliWBazieDanych = "Mag_Magazyny";
            }

            // ListaWalut
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaWaluty))
            {
                strNazwaTabeliWBazieDanych = "WAL_Waluty";
            }

            // ListaJednostekMiary
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaJednostkiMiary))
            {
                strNazwaTabeliWBazieDanych = "JEM_JednostkiMiary";
            }

            // ListaArtykulyKodyZewnetrzne
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaArtykulyKodyZewnetrzne))
            {
                strNazwaTabeliWBazieDanych = "ARZ_ArtykulyKodyZewnetrzne";
            }

            // SposobyPotwierdzeniaRezerwacji
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.PobierzSposobyPotwierdzeniaRezerwacji))
            {
                strNazwaTabeliWBazieDanych = "SPR_SposobyPotwierdzeniaRezerwacji";
            }

            //ZasobyStatusy
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ZST_ZasobyStatusy))
            {
                strNazwaTabeliWBazieDanych = "ZST_ZasobyStatusy";
            }

            //Zabiegi
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ZAB_Zabiegi))
            {
                strNazwaTabeliWBazieDanych = "ZAB_Zabiegi";
            }

            //Zasoby
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ZAS_Zasoby))
            {
                strNazwaTabeliWBazieDanych = "ZAS_Zasoby";
            }

            //RodzajeZasobow
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ROZ_RodzajeZasobow))
            {
                strNazwaTabeliWBazieDanych = "ROZ_RodzajeZasobow";
            }

            //PoziomKwalifikacji
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.PKW_PoziomKwalifikacji))
            {
                strNazwaTabeliWBazieDanych = "PKW_PoziomKwalifikacji";
            }

            //StanowiskaPracyOperatorow 
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.SPO_StanowiskaPracyOperatorow))
            {
                strNazwaTabeliWBazieDanych = "SPO_StanowiskaPracyOperatorow";
            }

            //Operatorzy 
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaOperatorow))
            {             
                strNazwaTabeliWBazieDanych = "OPR_Operatorzy";
                    
            }

            //OperatorzyGrupy 
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.OPG_OperatorzyGrupy))
            {
                strNazwaTabeliWBazieDanych = "OPG_OperatorzyGrupy";
            }

            //PomieszczeniaDodatkowe 
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.PobierzPomieszczeniaDodatkowe))
            {
                strNazwaTabeliWBazieDanych = "POD_PomieszczeniaDodatkowe";
            }

            //DlugoscInterwaluRezerwacji 
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.ListaDlugosciInterwaluwRezerwacji))
            {
                strNazwaTabeliWBazieDanych = "DIR_DlugoscInterwaluRezerwacji";
            }

            //UslugiDodatkowe 
            if (delegatka == new SqlKomendyDelegate(SqlKomendy.PobierzUslugiDodatkowe))
            {
                strNazwaTabeliWBazieDanych = "UDH_UslugiDodatkoweHotel";
            }

            if (delegatka == new SqlKomendyDelegate(SqlKomendy.SWR_SposobyWycenyRezerwacji))
            {
                strNazwaTabeliWBazieDanych = "SWR_SposobyWycenyRezerwacji";
            }



            // An unmatched delegate yields null rather than an empty array, so callers must test
            // for null before using the names.
            if (string.IsNullOrEmpty(strNazwaTabeliWBazieDanych)) { return null; }
            // A single-table match is wrapped in a one-element array, so every non-null result has
            // the same shape as the multi-table branches.
            return new string[] { strNazwaTabeliWBazieDanych };
        }

        #endregion

        #region Funckje tabelaryczne
        //Szuka wiersza o przekazanej wartosci w kolumnie filtrowanej
        private static DataRow PobierzPoId(DataTable tabela, string kolumnaFiltrowana, object id)
        {
            // The value is formatted with ToString and put in single quotes, so the DataTable
            // expression compares it as a string literal. For id 15 and column VAT_ID the filter
            // reads VAT_ID = '15'.
            string strFiltr = string.Format("{0} = '{1}'", kolumnaFiltrowana, id);
            DataRow[] dataRowTempowa = tabela.Select(strFiltr);
            // Returns null when nothing matches. With several matches, only the first row in
            // Select's order is returned.
            if (dataRowTempowa == null || dataRowTempowa.Length == 0)
            { return null; }
            return dataRowTempowa[0];
        }
        #endregion
        #region Funkcje pliku
        /// <summary>
        /// Returns the file's ProductVersion with each dot-separated part normalised through an
        /// integer conversion, prefixed with "20".
        /// </summary>
        private static string PodajWersjePliku(string p_strPlik)
        {
            string strWersjaPliku = string.Empty;
            // Sprawdzamy czy p_strPlik nie jest plikiem ze scieżką. Jeżeli nie jest to mamy ścieżkę roboczu inaczej nie działa
            if (!p_strPlik.Contains(@"\"))
            {
                // A bare file name is resolved against the application's startup folder. Any name
                // containing a backslash is used as given, whether relative or absolute.
                p_strPlik = System.IO.Path.Combine(Application.StartupPath, p_strPlik);
            }
            // A missing file leaves the version empty, so the method then returns only the "20"
            // prefix.
            if (System.IO.File.Exists(p_strPlik)) //bo jezeli nie ma pliku to wszystko jedno: i tak dana biblioteka nie wystepuje
            {
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(p_strPlik);
                string[] strTabWersji = fileVersionInfo.ProductVersion.Split(new[] { '.' });
                strWersjaPliku = string.Empty;
                for (int intLicznik = 0; intLicznik < strTabWersji.Length; intLicznik++)
                {
                    // Parsing each part as Int32 drops leading zeros and surrounding whitespace:
                    // ProductVersion "1.02.0" becomes "1.2.0", and the method returns "201.2.0". A
                    // part that is not an integer makes Convert.ToInt32 throw FormatException,
                    // which this method does not catch.
                    strWersjaPliku += ((intLicznik == 0) ? "" : ".")
                                      + Convert.ToString(Convert.ToInt32(strTabWersji[intLicznik])).Trim();
                }
            }
            return ("20"+strWersjaPliku);
        }

        /// <summary>
        /// Builds a localised mismatch report. An empty string means the normalised version from
        /// PodajWersjePliku equals the expected text exactly.
        /// </summary>
        private static string PorownajWersjePliku(string p_strPlik, string p_strWersjaPowinnaByc)
        {
            string strWynik = string.Empty;
            string strWersjaPliku = PodajWersjePliku(p_strPlik);
            if (strWersjaPliku.Length == 0)
            {
                strWynik += Narzedzia.Napisy.Napis("Nie udało się odczytać wersji pliku") + ":" + p_strPlik + "\r\n\r\n";
            }
            // This is ordinal string equality, so expected versions must be written in the same
            // normalised, prefixed form, e.g. "201.2.0" rather than "1.02.0".
            if (strWersjaPliku != p_strWersjaPowinnaByc)
            {
                // Each message ends with a blank line, so reports for several files can be
                // concatenated into one text.
                strWynik += Narzedzia.Napisy.Napis("Nieodpowiednia wersja pliku") + ":" + p_strPlik + "\r\n"
                    + Narzedzia.Napisy.Napis("Jest wersja") + ":" + strWersjaPliku +
                            "\r\n" + Narzedzia.Napisy.Napis("Powinna być wersja") + ":" + p_strWersjaPowinnaByc + "\r\n\r\n";
            }
            return strWynik;
        }

        #endregion

        /// <summary>
        /// Copies into a new DSVAT every rate row from the class-level VAT table whose validity
        /// range contains the given moment. The source table itself is not modified.
        /// </summary>
        public static DSVAT StawkiVATNaDzien(DateTime Czas)
        {
            DSVAT DSVATTempowy = new DSVAT();
            foreach (DSVAT.VAT_VATRow vatRow in VAT.VAT_VAT)
            {
                // The range is half-open: VAT_DataOd is inclusive and VAT_DataDo exclusive, so at
                // the exact VAT_DataDo moment this row no longer matches. Because Czas carries a
                // time of day, a rate ending at midnight of a day is not returned for any moment
                // of that day.
                if (Czas >= vatRow.VAT_DataOd && Czas < vatRow.VAT_DataDo)
                {
                    // Values are passed positionally, so the call must follow the column order of
                    // the typed AddVAT_VATRow method. The copies keep the original VAT_ID values.
                    DSVATTempowy.VAT_VAT.AddVAT_VATRow(vatRow.VAT_ID, vatRow.VAT_Okres, vatRow.VAT_Nr, vatRow.VAT_Symbol,
                        vatRow.VAT_Procent, vatRow.VAT_DataOd, vatRow.VAT_DataDo, vatRow.VAT_CzyZwolniona, vatRow.VAT_CzyNiePodlega, vatRow.VAT_CzyStawkaDlaRolnika);
                }
            }
            // When no rate matches, the caller gets a data set with an empty VAT_VAT table rather
            // than null.
            return DSVATTempowy;

        }
        public static DSVAT StawkiVATNaDzien()
        {
            // DateTime.Today is midnight, so the rates returned are those whose range contains the
            // start of today.
            return StawkiVATNaDzien(DateTime.Today);
        }

        #region Nowe
        //==============================================================================
        private static void UzupelnijDane(DataTable tabelaZDanymiDoUzupelnienia, DataTable tabelaZPobranymiDanymi)
        {
            // A null target only shows an error box and returns. A null source table instead
            // throws inside the try and is reported through the catch.
            if (tabelaZDanymiDoUzupelnienia == null)
            {
                MBoxPOSChef.PokazKomunikatBledu(Narzedzia.Napisy.Napis("Błąd pobierania danych stałych"));
                return;
            }

            // This id column name serves both to match rows between the tables and to keep that
            // column from being overwritten. It is resolved outside the try, so an exception here
            // reaches the caller.
            string strKolumnaId = PobierzNazweKolumnyId(tabelaZDanymiDoUzupelnienia);
            try
            {
                //Lista wierszy do usuniecia
                List<DataRow> lstUsuwane = new List<DataRow>();
                // Every existing row starts as a removal candidate, and each one matched by a
                // fetched row is taken off the list. Example: target ids 1,2,3 and fetched ids
                // 2,3,4 leave 1 removed, 2 and 3 updated in place, and 4 imported.
                foreach (DataRow wiersz in tabelaZDanymiDoUzupelnienia.Rows)
                { lstUsuwane.Add(wiersz); }

                string strFiltr;
                DataRow[] wierszeTempowe;
                for (int intWiersz = 0; intWiersz < tabelaZPobranymiDanymi.Rows.Count; intWiersz++)
                {
                    //Filtr do sprawdzania czy istnieje taki rekord w 
                    strFiltr = string.Format("{0} = '{1}'", strKolumnaId, tabelaZPobranymiDanymi.Rows[intWiersz][strKolumnaId]);
                    // The id is compared as a quoted string literal, as in PobierzPoId. If several
                    // target rows share an id, only the first is updated and spared, and the
                    // others stay on the removal list.
                    wierszeTempowe = tabelaZDanymiDoUzupelnienia.Select(strFiltr);

                    //Jezeli nie istnieje taki rekord w obecnej lisite dodaj go
                    if (wierszeTempowe == null || wierszeTempowe.Length == 0)
                    { tabelaZDanymiDoUzupelnienia.ImportRow(tabelaZPobranymiDanymi.Rows[intWiersz]); }
                    else
                    {
                        // Taking the matched row off the list is what keeps it from being deleted
                        // after the loop.
                        lstUsuwane.Remove(wierszeTempowe[0]);
                        // The loop counts the source table's columns but reads the target's
                        // columns at the same positions, so both tables are expected to share
                        // column order. A target with fewer columns makes the indexer throw.
                        // Read-only target columns are skipped, since DataTable rejects writes to
                        // them.
                        for (int intKolumna = 0; intKolumna < tabelaZPobranymiDanymi.Columns.Count; intKolumna++)
                        {

                            //Sprawdz czy kolumna jest kolumna Id monie  interesuja inne kolumny 
                            if (!tabelaZDanymiDoUzupelnienia.Columns[intKolumna].ColumnName.Equals(strKolumnaId) &&
                                !tabelaZDanymiDoUzupelnienia.Columns[intKolumna].ReadOnly)
                                wierszeTempowe[0][tabelaZDanymiDoUzupelnienia.Columns[intKolumna].ColumnName] = tabelaZPobranymiDanymi.Rows[intWiersz][tabelaZDanymiDoUzupelnienia.Columns[intKolumna].ColumnName];
                        }

                    }
                }
                // Removal waits until every fetched row is processed, so the Select calls above
                // still see all original rows. Rows.Remove drops the row outright rather than
                // marking it Deleted.
                foreach (DataRow wierszDoUsuniecia in lstUsuwane)
                {
                    tabelaZDanymiDoUzupelnienia.Rows.Remove(wierszDoUsuniecia);
                }
            }
            catch (Exception blad)
            {
                // An exception stops the merge where it happened. Rows already imported or updated
                // stay changed, and none of the queued removals is done.
                MBoxPOSChef.PokazKomunikatBledu(blad.Message);
            }

        }
        #endregion

        /// <summary>
        /// Runs the translation steps selected by the Napisy flags. Every exception is swallowed by
        /// the empty catch, so a failure anywhere silently skips all remaining work, and the
        /// finally block closes the shared connection.
        /// </summary>
        static void ObslugaNapisow()
        {
            // This connection is shared by the local writes and reads below. The language and date
            // queries in the download step create their own SqlPolaczenie instances.
            Narzedzia.SqlPolaczenie polaczenie = new Narzedzia.SqlPolaczenie();
            try
            {
                #region Zapis i czytanie tabeli napisow z bazy

                if (Narzedzia.Napisy._CzyZapisujNapisy)
                {
                    #region Lista języków i daty aktualności tłumaczeń

                    // Downloading from the centre happens only on a central local with a positive
                    // centre session value. Otherwise only the local XML files are pushed to the
                    // database.
                    if(_CzyLokalCentralny && Narzedzia.Parametry.SesjaZALTARENCentrum > 0)
	                {
                        DataSet dsJezyki = SqlKomendy.fnNAT_ListaJezykow(new Narzedzia.SqlPolaczenie(), Narzedzia.Parametry.STAID, ZalogowanyUzytkownik.IDPracownika);
                        // The language list must arrive as exactly one table; any other shape
                        // skips the download for every language.
                        if (dsJezyki != null && dsJezyki.Tables.Count == 1)
                        {
                            //Pętla dla wszystkich języków
                            foreach (DataRow wierszJezyk in dsJezyki.Tables[0].Rows)
                            {
                                //Język
                                string strJezyk = wierszJezyk["JEZ"].ToString();

                                //Tłumaczeń nie pobieramy gdy jezyk jest PL
                                if (strJezyk.ToUpper() != "PL")
                                {
                                    #region Data aktualności tłumaczeń dla języka

                                    DataSet dsDaty = SqlKomendy.fnJEZ_DataAktualizacji(new Narzedzia.SqlPolaczenie(), Narzedzia.Parametry.STAID, ZalogowanyUzytkownik.IDPracownika, strJezyk);
                                    // A language is processed only when its update-date query
                                    // returns exactly one row; otherwise its stored date is left
                                    // unchanged.
                                    if (dsDaty != null && dsDaty.Tables.Count == 1 && dsDaty.Tables[0].Rows.Count == 1)
                                    {
                                        DateTime DataAktualizacji = Narzedzia.WalkaZNullami.DateTime2DateTime(dsDaty.Tables[0].Rows[0]["JEZ_DataAktualizacji"]);
                                        Narzedzia.PolaczenieZS4HCentrum polTempowe = new Narzedzia.PolaczenieZS4HCentrum();

                                        // The centre is asked for this language's translations
                                        // relative to the stored date. The x and y values of each
                                        // returned row are then written locally.
                                        DataSet dsCentrala = polTempowe.PobierzNapisy(DataAktualizacji, strJezyk);
                                        // Whether or not this data set arrives, the stored date is
                                        // afterwards set to yesterday. A run on day D stores D-1,
                                        // so the next download overlaps one day.
                                        if(dsCentrala!=null && dsCentrala.Tables.Count==1)
                                        {
                                            int intStacja = Narzedzia.Parametry.STAID;
                                            int intOperator = ZalogowanyUzytkownik.IDPracownika;
                                            // The shared connection is opened once per language
                                            // and closed after its rows, so all spNAT_Zapisz calls
                                            // for that language reuse it.
                                            polaczenie.Open();
                                            //Pętla dla wszystkich tłumaczeń
                                            foreach (DataRow wierszNapisow in dsCentrala.Tables[0].Rows)
                                            {
                                                SqlKomendy.spNAT_Zapisz(polaczenie, intStacja, intOperator, strJezyk, Narzedzia.WalkaZNullami.String2String(wierszNapisow["x"]), Narzedzia.WalkaZNullami.String2String(wierszNapisow["y"]));
                                            }
                                            polaczenie.Close();
                                        }

                                        //Aktualizacja daty aktualnosci tłumaczeń dla języka
                                        SqlKomendy.spJEZ_UstawDateAktualizacji(new Narzedzia.SqlPolaczenie(), Narzedzia.Parametry.STAID, ZalogowanyUzytkownik.IDPracownika, strJezyk, System.DateTime.Now.Date.AddDays(-1));// odejmuje dzien aby byl pewien ze wszystkie pozycje wpado

                                    }
                                    #endregion
                                }
                            }
                        }
                    }

                    #endregion

                    // Opened here and left open through the file loop and the reading step. It is
                    // closed only in finally.
                    polaczenie.Open();
                    // Matching files are taken from the application data folder, and the first two
                    // characters of each file name are used as the language code, as in the files
                    // the reading step writes.
                    string[] strPliki = System.IO.Directory.GetFiles(Katalogi.DaneAplikacji, "??txt.xml");
                    if (strPliki.Length > 0)
                    {
                        for (int intPlik = 0; intPlik < strPliki.Length; intPlik++)
                        {
                            //Pobranie dwuliterowego oznaczenia języka z nazwy pliku
                            string strJezyk = System.IO.Path.GetFileName(strPliki[intPlik]).Substring(0, 2);
                            if (strJezyk.ToUpper() != "PL")
                            {
                                DataSet dsTempowy = new DataSet();
                                // ReadXml loads the file into a fresh data set. Only its first
                                // table is used, whatever its name, which fits the files written
                                // below with the table renamed to "PL".
                                dsTempowy.ReadXml(strPliki[intPlik]);
                                DataSet dsNapisowBaza = SqlKomendy.fnNAK_ListaNapisow(polaczenie, Narzedzia.Parametry.STAID, ZalogowanyUzytkownik.IDPracownika, strJezyk);
                                // CaseSensitive makes the x key distinguish letter case, so texts
                                // differing only in case are separate entries. Setting PrimaryKey
                                // throws if x values repeat, and that exception ends the whole
                                // method through the catch.
                                dsNapisowBaza.Tables[0].CaseSensitive = true;
                                dsNapisowBaza.Tables[0].PrimaryKey = new DataColumn[] { dsNapisowBaza.Tables[0].Columns["x"] };

                                foreach (DataRow Napis in dsTempowy.Tables[0].Rows)
                                {
                                    // Only rows whose v converts to false are considered. A value
                                    // that Convert.ToBoolean cannot convert throws and ends the
                                    // method.
                                    if (!System.Convert.ToBoolean(Napis["v"]))
                                    {
                                        string x = Napis["x"].ToString();
                                        string y = Napis["y"].ToString();

                                        // Rows.Find performs a keyed lookup on the primary key set
                                        // above, so x needs no quoting as in a Select filter.
                                        DataRow Szukany = dsNapisowBaza.Tables[0].Rows.Find(x);

                                        // Example: with stored y "A", a file y "B" is saved and a
                                        // file y "" is not. An x missing from the database is
                                        // saved even with an empty y.
                                        if (Szukany == null || (Narzedzia.WalkaZNullami.String2String(Szukany["y"]) != y && y.Length > 0)/* Sprawdzam czy z tym y nie aktualizuje jako pusty napis*/)
                                        {
                                            SqlKomendy.spNAK_Zapisz(polaczenie, Narzedzia.Parametry.STAID, ZalogowanyUzytkownik.IDPracownika, strJezyk,
                                                        x, y);
                                        }
                                    }
                                }
                            }

                        }


                    }
                }
                #endregion



                #region Czytanie tlumaczeń
                // Runs independently of the saving flag and uses the shared connection, which the
                // saving step may or may not have opened.
                if (Narzedzia.Napisy._CzyCzytacNapisy)
                {
                    DataSet dsJezyki = SqlKomendy.fnNAT_ListaJezykow(polaczenie, Narzedzia.Parametry.STAID, ZalogowanyUzytkownik.IDPracownika);
                    if (dsJezyki != null && dsJezyki.Tables.Count > 0 && dsJezyki.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow wiersz in dsJezyki.Tables[0].Rows)
                        {
                            // Codes are upper-cased, so the files written below are named with an
                            // upper-case prefix, such as ENtxt.xml.
                            string strJezyk = wiersz["JEZ"].ToString().ToUpper();
                            if (strJezyk.ToUpper() != "PL")
                            {
                                bool czyUstawiacJakoJezykBiezacy = false;
                                //Napisy sa czytane dla wszystkich jezykow ale jak jest to jezyk aplikacji to wstrzymuje napisy na czas zapisu
                                if (strJezyk.ToUpper() == Narzedzia.Napisy._Jezyk.ToUpper())
                                {
                                    czyUstawiacJakoJezykBiezacy = true;
                                    // Napisy is suspended only while the current application
                                    // language is being fetched and written, and it is released
                                    // afterwards. Other languages are written without suspension.
                                    Narzedzia.Napisy.WstrzymujNapisy();
                                }
                                DataSet ds = SqlKomendy.spNAT_ListaNapisow(polaczenie, Narzedzia.Parametry.STAID, ZalogowanyUzytkownik.IDPracownika, strJezyk, true, false);
                                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    // The table is renamed before writing, so every language file
                                    // carries the same table name regardless of its language.
                                    ds.Tables[0].TableName = "PL";

                                    // An empty or missing result skips this write, so an existing
                                    // file is left as it was rather than being emptied.
                                    ds.WriteXml(System.IO.Path.Combine(Narzedzia.Katalogi.DaneAplikacji, strJezyk + "txt.xml"));
                                }
                                if (czyUstawiacJakoJezykBiezacy)
                                {
                                    Narzedzia.Napisy.UwolnijNapisy();
                                }
                            }
                        }
                    }

                }
                #endregion
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs after success or after a swallowed exception alike, and the connection may
                // already be closed at this point.
                polaczenie.Close();
            }
        }
    }
}
