/*
 * Decides whether the program may keep running and which licensed features it gets, and leaves the
 * result in the shared PobranaLicencja. It first builds that licence from the database's
 * key-checked records, from a lite licence or from a 30-day grace period. It keeps an untouched
 * clone in OryginalnaPobranaLicencja, then checks expiry against the last operation date and may
 * ask ObiektLaczeniaZCentrum for a newer licence or a key validity. Last it compares upgrade
 * rights, resources, warehouses, bonowniki, Android menus and the NIP with the licence. Each
 * failed check sets bZatrzymacProgram, which ends in Environment.Exit unless a debugger is
 * attached; m_bCzyPierwszyRaz makes the grace dialogs appear only while it is still true.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net;
using Kontrolki;
using Licencja;
using Narzedzia;
using SQLDostep;

namespace DanePobrane
{
    public static partial class DanePobraneKlasa
    {


        /// <summary>
        /// Uniwersalna procedura obslugi licencji programu.
        /// Wykorzystywana w programie startowym i w programie glownym.
        /// </summary>
        public static void ObslugaLicencji(bool p_bSprawdzenieNaStarcieProgramu)
        {

            // Captured once at the start; every later Environment.Exit, and several of the count
            // checks, are skipped while this is true, so a run under a debugger reaches the end of
            // the method instead of terminating.
            bool bCzyDebuggerDziala = false;


            if (System.Diagnostics.Debugger.IsAttached)
            {
               bCzyDebuggerDziala = true;
            }

            // Single stop flag collected by all checks below; it is acted on at the installation
            // dialog near the end and again in the final block, and once set it also suppresses
            // the resource, warehouse, bonownik and Android checks.
            bool bZatrzymacProgram = false;

            // Set when PobierzWszystkieLicencje returned a data set at all, even an empty one;
            // this picks the branch that parses strLicencjaLewa rather than the plain SQL licence.
            bool bMamLicencjeSQL = false;
            // True once at least one stored row with this station's LOKID passed both the key
            // check and OdczytajString.
            bool bMamLicencje = false;
            // Final verdict on whether a usable licence was loaded; when false the 30-day grace
            // logic further down decides between stopping and a temporary full licence.
            bool bMamLicencjeLewa = false;
            // Marks that the chosen stored licence's own expiry (WaznaDo) is later than the expiry
            // date column of its row; it changes later messages to the "blocked" wording and turns
            // on the numeric challenge.
            bool bOdczytZLicencjiLewej_LicencjaWygasla = false;
            string strLicencjaLewa = string.Empty;
            // Effective expiry of the stored licence; it stays DateTime.Now if no stored row is
            // accepted.
            DateTime czasLicencji = DateTime.Now;
            // Upgrade limit used to cap the validity of a key entered from the central office in
            // the challenge dialog.
            DateTime CzasUpgradeWLicencjachLewych = DateTime.Now;
            // True when this station may run as a PracaPOSNaPCLitetyp2 client, either through the
            // full licence feature or through a lite licence read later.
            bool bMamClienta = false;

            //obslugujemy czas SQLa
            DateTime CzasKomputeraSQL = SqlKomendy.CzasSQL(m_polaczenie);
            // Number of days the program has been working, as reported by the database; it drives
            // the 30-day grace period and the NIP check.
            int iIleDniPracuje = SqlKomendy.IleDniPracuje(m_polaczenie);
            // The constructed date is replaced at once by OstatniaDataOperacji, so from here on
            // this variable holds the last operation date from the database and serves as the
            // reference "today" for all expiry comparisons.
            DateTime DataRokDwaTysiaceTrzydziesty = new DateTime(2050, 12, 31);


            DataRokDwaTysiaceTrzydziesty = SqlKomendy.OstatniaDataOperacji(m_polaczenie);

            m_logBiezacy.Zapisz("Program pracuje " + iIleDniPracuje.ToString());



            //odczytujemy dwie licencje - pierwsza z nich jest
            //uwazana za wazniejsza
            if (Semafory._WartoscSemafora("NotLicLok").Length == 0)
            {
                // Runs only when the NotLicLok semaphore is empty. Each row returned here is
                // parsed and saved again through spLIC_ZapiszLicencje, with a key recomputed from
                // its own number, expiry and content and the current Parametry.LOKID. This happens
                // before the stored licences are read, so those rows pass the key check below.
                DataSet dsDostepnieLicencje = SqlKomendy.PobierzZepsuteLicencje(m_polaczenie);
                if (dsDostepnieLicencje != null)
                {
                    // Assumes the data set has at least one table; an empty table simply skips the
                    // loop.
                    foreach (DataRow drWiersz in dsDostepnieLicencje.Tables[0].Rows)
                    {
                        //poprawiamy licencje
                        Licencja.PelnaLicencja lic = new Licencja.PelnaLicencja();
                        // The return value of OdczytajString is not checked here, so a row whose
                        // content does not parse is still saved with whatever Numer and WaznaDo
                        // the object holds.
                        lic.OdczytajString(WalkaZNullami.String2String(drWiersz["LIC_Tresc"]));
                        string KluczDoZapisania = PelnaLicencja.PodajKlucz(lic.Numer,
                            Parametry.LOKID, lic.WaznaDo, WalkaZNullami.String2String(drWiersz["LIC_Tresc"]));
                        SqlKomendy.spLIC_ZapiszLicencje(m_polaczenie,
                            lic.Numer, Parametry.LOKID, lic.WaznaDo,
                            WalkaZNullami.String2String(drWiersz["LIC_Tresc"]),
                            KluczDoZapisania);
                    }
                }


                // Every stored licence row is considered in turn; a later row that passes all
                // checks overwrites the state of an earlier one, so the last accepted row decides
                // strLicencjaLewa and czasLicencji.
                DataSet dsZapisaneLicencje = SqlKomendy.PobierzWszystkieLicencje(m_polaczenie, true);
                if (dsZapisaneLicencje != null)
                {
                    // Set as soon as the query returns, before any row is validated.
                    bMamLicencjeSQL = true;
                    foreach (DataRow drRekord in dsZapisaneLicencje.Tables[0].Rows)
                    {
                        //sprawdzamy klucz bipolarny
                        string strKluczBipolarny = PelnaLicencja.PodajKlucz(WalkaZNullami.Int2Int(drRekord["LIC_Nr"]), WalkaZNullami.Int2Int(drRekord["LIC_LOKID"]), WalkaZNullami.DateTime2DateTime(drRekord["LIC_DataWaznosci"]), WalkaZNullami.String2String(drRekord["LIC_Tresc"]));
                        // The key is recomputed from number, LOKID, expiry column and content; any
                        // change to one of them without a matching LIC_Klucz gives the L1 error
                        // and the row is ignored.
                        if (strKluczBipolarny != WalkaZNullami.String2String(drRekord["LIC_Klucz"]))
                        {
                            MBoxPOSChef.Show("L1-Error #" + WalkaZNullami.Int2Int(drRekord["LIC_ID"]).ToString() + "\r\n" + Napisy.Napis("Skontaktuj się z producentem"), MessageBoxIcon.Error);
                            // Rows failing the key check are skipped; the dialog is shown once per
                            // bad row.
                            continue;
                        }

                        //sprawdzamy czy oznaczone punktem sprzedazy
                        if (WalkaZNullami.Int2Int(drRekord["LIC_LOKID"]) == Parametry.LOKID)
                        {

                            Licencja.PelnaLicencja licencjaTmp = new Licencja.PelnaLicencja();
                            // OdczytajString both parses and validates the content; on failure its
                            // OpisBledu, if any, is logged before the L2 error.
                            if (!licencjaTmp.OdczytajString(WalkaZNullami.String2String(drRekord["LIC_Tresc"])))
                            {
                                if (licencjaTmp.OpisBledu.Length > 0)
                                {
                                    m_logBiezacy.Zapisz("LIC# " + WalkaZNullami.Int2Int(drRekord["LIC_LOKID"]) + ":: " + licencjaTmp.OpisBledu);
                                }
                                MBoxPOSChef.Show("L2-Error #" + WalkaZNullami.Int2Int(drRekord["LIC_ID"]).ToString() + "\r\n" + Napisy.Napis("Skontaktuj się z producentem"), MessageBoxIcon.Error);
                                continue;
                            }
                            else
                            {

                                bMamLicencje = true;

                                // Content kept as text so that it can be parsed again into
                                // PobranaLicencja after the lite checks, and reused as the licence
                                // content when a challenge key is saved.
                                strLicencjaLewa = WalkaZNullami.String2String(drRekord["LIC_Tresc"]);
                                // Adding 12 hours before taking the date rounds a WaznaDo at or
                                // after noon up to the next day. For example, 13:00 on some day
                                // becomes midnight of the following day, while 11:00 stays on the
                                // same day.
                                CzasUpgradeWLicencjachLewych = licencjaTmp.WaznaDo.AddHours(12).Date;

                                // The licence's own expiry must not be later than the date in the
                                // row's expiry column; the column can shorten a licence (for
                                // example after a challenge key), and then czasLicencji takes the
                                // shorter column date.
                                if (licencjaTmp.WaznaDo.AddHours(12).Date <= WalkaZNullami.DateTime2DateTime(drRekord["LIC_DataWaznosci"]))
                                {
                                    czasLicencji = licencjaTmp.WaznaDo.AddHours(12).Date;
                                    // A licence within its column date that grants
                                    // PracaPOSNaPCLitetyp2 marks this station as a client, which
                                    // skips the lite licence lookup.
                                    if (licencjaTmp.StanFunkcjonalnosci(Licencja.Funkcje.PracaPOSNaPCLitetyp2).Ilosc>0)
                                    {
                                        bMamClienta = true;
                                    }
                                }
                                else
                                {
                                    //licencja Lewa wygasla
                                    bOdczytZLicencjiLewej_LicencjaWygasla = true;
                                    // The row date is used, so the licence runs only until the
                                    // shorter date stored with the row.
                                    czasLicencji = WalkaZNullami.DateTime2DateTime(drRekord["LIC_DataWaznosci"]);
                                }

                            }

                        }
                    }
                }
            }


            // Defaults 1000 days in the past, so that an unread lite licence gives dates that are
            // already expired.
            DateTime CzasUpgradeWLicencjachLite = DateTime.Today.AddDays(-1000);
            DateTime CzasLicencjiWLicencjiLite = DateTime.Today.AddDays(-1000);
            string strMojNumer = string.Empty;
            //sprawdzamy, czy nie mamy licencji lite

            string strLicencjaLite = !bMamClienta ? SqlKomendy.PobierzLicencjeLite(m_polaczenie) : string.Empty;
            if (strLicencjaLite.Length > 0)
            {
                // The lite licence is checked against the unique number of DF1 from
                // DrukarkaFiskalna; the reference parameters receive its expiry and upgrade dates.
                strMojNumer = DrukarkaFiskalna.NumeryUnikatowe.NumerUnikatowyDF1;
                bMamClienta = Licencja.Lite.OdczytLicencji(strLicencjaLite, strMojNumer, ref CzasLicencjiWLicencjiLite, ref CzasUpgradeWLicencjachLite);
            }


            // Used to encrypt and decrypt the short lite grace date stored in the database.
            SzyfrowanieDES szyfr = new SzyfrowanieDES();
            string strCzasLicencjiLite;
            string strCzasLicencjiLite2;


            //sprawdzamy, czy nie mamy licencji lite
            if (bMamClienta)
            {
                // A valid client licence renews the stored grace date to today plus 4 days on
                // every pass. If the lite licence later stops validating, this is the most the
                // program can run before the grace below runs out.
                strCzasLicencjiLite = szyfr.SzyfrujString(DateTime.Today.AddDays(4).ToShortDateString());
                SqlKomendy.ZapiszDateLicencjiLite(m_polaczenie, strCzasLicencjiLite);
                bMamLicencjeLewa = true;
                // Replaces whatever licence object was held before with a minimal one: kind 1, the
                // lite dates, and four features. Only PracaPOSNaPCLitetyp2 gets a non-zero second
                // argument.
                PobranaLicencja = new Licencja.PelnaLicencja();
                PobranaLicencja.WaznaDo = CzasLicencjiWLicencjiLite;
                PobranaLicencja.WaznoscUpgrade = CzasUpgradeWLicencjachLite;
                PobranaLicencja.RodzajLicencji = 1;
                    PobranaLicencja.Dodaj(Funkcje.ModulFinansowoKsiegowy1, 0, 1);
                    PobranaLicencja.Dodaj(Funkcje.UsuniecieOgraniczeniaDlaWersjiLite, 0, 1);
                    PobranaLicencja.Dodaj(Funkcje.MaxIlePracownikow, 0, 1);
                    PobranaLicencja.Dodaj(Funkcje.PracaPOSNaPCLitetyp2, 1, 1);

                   // Marks the session as a lite version; this later skips the NIP check and
                   // chooses the lite licence form when stopping.
                   DaneStale._CzyWersjaLite = true;

            }
            else if (strLicencjaLite.Length > 0)
            {


                // A lite licence string exists but did not validate: the program may still run
                // until the encrypted grace date stored earlier.
                strCzasLicencjiLite = SqlKomendy.OdczytajDateLicencjiLite(m_polaczenie);

                if (strCzasLicencjiLite.Length > 0)
                {
                    strCzasLicencjiLite2 = szyfr.OdSzyfrujString(strCzasLicencjiLite);

                    // Stays -1 when the date cannot be parsed, which disables the grace branch
                    // below.
                    double IloscDniDoWyga = -1;
                    try
                    {
                        // Convert.ToDateTime uses the current culture, so a date written as a
                        // short date under another culture may fail here and go to the fallback
                        // parser.
                        IloscDniDoWyga = (Convert.ToDateTime(strCzasLicencjiLite2).Date - DateTime.Today.Date).TotalDays;
                    }
                    catch (Exception ex)
                    {
                        int Val = 0;
                        // The fallback only runs when the third character is not a digit, meaning
                        // the text starts with a two-digit day followed by a separator. If it is a
                        // digit, IloscDniDoWyga stays -1.
                        if (!int.TryParse(strCzasLicencjiLite2.Substring(2, 1), out Val))
                        {
                            if (strCzasLicencjiLite2.Length == 10)
                            {
                                // Rearranges a 10-character "dd?MM?yyyy" text into "yyyy.MM.dd",
                                // which Convert.ToDateTime can read regardless of the order the
                                // culture expects.
                                strCzasLicencjiLite2 = strCzasLicencjiLite2.Substring(6, 4) + "." + strCzasLicencjiLite2.Substring(3, 2) + '.' +
                                    strCzasLicencjiLite2.Substring(0, 2);
                            }
                            else if (strCzasLicencjiLite2.Length == 8)
                            {
                                // An 8-character "dd?MM?yy" text gets its year prefixed with "20"
                                // and is rearranged in the same way.
                                strCzasLicencjiLite2 = "20" + strCzasLicencjiLite2.Substring(6, 2) + '.' + strCzasLicencjiLite2.Substring(3, 2) + '.' +
                                    strCzasLicencjiLite2.Substring(0, 2);

                            }
                            // Texts of any other length reach this line unchanged, and the
                            // conversion can throw again.
                            IloscDniDoWyga = (Convert.ToDateTime(strCzasLicencjiLite2).Date - DateTime.Today.Date).TotalDays;
                        }

                    }
                    // The grace licence is built only on the first pass of the session; on later
                    // passes the earlier PobranaLicencja is kept.
                    if (IloscDniDoWyga >= 0 && m_bCzyPierwszyRaz)
                    {

                        // A stored date more than 4 days ahead is cut back to today plus 4 and
                        // saved, so the countdown never shows more than 4 days.
                        if (IloscDniDoWyga > 4)
                        {
                            strCzasLicencjiLite = szyfr.SzyfrujString(DateTime.Today.AddDays(4).ToShortDateString());
                            SqlKomendy.ZapiszDateLicencjiLite(m_polaczenie, strCzasLicencjiLite);
                            strCzasLicencjiLite2 = szyfr.OdSzyfrujString(strCzasLicencjiLite);
                            // The value is recomputed from the decrypted text so that the dialog
                            // shows the same number of days as were stored; it will be 4.
                            IloscDniDoWyga = (Convert.ToDateTime(strCzasLicencjiLite2).Date - DateTime.Today.Date).TotalDays;
                        }


                        // Same minimal licence as the client branch, but without
                        // PracaPOSNaPCLitetyp2, and both dates set to the grace date.
                        PobranaLicencja = new Licencja.PelnaLicencja();
                        PobranaLicencja.WaznaDo = Convert.ToDateTime(strCzasLicencjiLite2);
                        PobranaLicencja.WaznoscUpgrade = Convert.ToDateTime(strCzasLicencjiLite2);
                        PobranaLicencja.RodzajLicencji = 1;

                        PobranaLicencja.Dodaj(Funkcje.ModulFinansowoKsiegowy1, 0, 1);
                        PobranaLicencja.Dodaj(Funkcje.UsuniecieOgraniczeniaDlaWersjiLite, 0, 1);
                        PobranaLicencja.Dodaj(Funkcje.MaxIlePracownikow, 0, 1);

                        DaneStale._CzyWersjaLite = true;


                        FrmPracaBezLicencji frmPropagatorLicencja = new FrmPracaBezLicencji();
                        // The number of days is rounded through Convert.ToInt32, so the whole-day
                        // difference is shown, for example 3.
                        frmPropagatorLicencja.UstawNapisy(Napisy.Napis("Uwaga! Program nie ma poprawnej licencji"), Napisy.Napis("Będzie pracował jeszcze") + " " + Convert.ToString(Convert.ToInt32(IloscDniDoWyga)) + " " + Napisy.Napis("dni"));
                        frmPropagatorLicencja.ShowDialog();
                        frmPropagatorLicencja.Dispose();
                        // Cleared so that the grace dialog is not shown again in this session.
                        m_bCzyPierwszyRaz = false;

                    }
                }
            }
            else if (bMamLicencjeSQL)
            {
                // A fresh licence object is parsed from the last accepted stored row; if none was
                // accepted, parsing an empty string decides bMamLicencjeLewa.
                PobranaLicencja = new PelnaLicencja();
                if (bMamLicencje)
                {
                    bMamLicencjeLewa = PobranaLicencja.OdczytajString(strLicencjaLewa);
                    // Overrides the parsed expiry with the possibly shortened date computed from
                    // the row's expiry column.
                    PobranaLicencja.WaznaDo = czasLicencji;
                }
                else
                {
                    bMamLicencjeLewa = PobranaLicencja.OdczytajString(String.Empty);
                }
            }
            else
            {
                //odczytuje licencje SQLa
                bMamLicencjeLewa = PobranaLicencja.OdczytajString(SqlKomendy.PobierzLicencje(m_polaczenie));
                
            }

          


            // Snapshot taken before the grace, server and UstawFull changes below, so that the
            // licence sent to the server near the end is the one actually loaded.
            OryginalnaPobranaLicencja = (PelnaLicencja)PobranaLicencja.Clone();

            // These NIP values mark licences that need the extra LicencjaMuchyDlaDealerow check
            // and the server checks below.
            Parametry.NipyWymagajaceDodatkowejKontroli.Add("XXYYXXYYXX");
            Parametry.NipyWymagajaceDodatkowejKontroli.Add("YYXXYYXXYY");
            Parametry.NipyWymagajaceDodatkowejKontroli.Add("6711776465");

            //rozpoczynamy obsluge licencji
            if (!bMamLicencjeLewa)
            {
                if (PobranaLicencja.OpisBledu.Length > 0)
                {
                    m_logBiezacy.Zapisz(PobranaLicencja.OpisBledu);
                }

                //nie mamy licencji w bazie
                //sprawdzamy ile dni pracuje

                if (iIleDniPracuje > 30)
                {
                    bZatrzymacProgram = true;
                    m_logBiezacy.Zapisz("Brak licencji");
                    
                }
                else 
                {
                    // The dialog appears only while m_bCzyPierwszyRaz is still true, but the full
                    // licence is granted on every call within the 30 days.
                    if (m_bCzyPierwszyRaz)
                    {
                        FrmPracaBezLicencji frmPropagatorLicencja = new FrmPracaBezLicencji();
                        frmPropagatorLicencja.UstawNapisy(Napisy.Napis("Uwaga! Program nie ma licencji"), Napisy.Napis("Będzie pracował jeszcze") + " " + Convert.ToString(30 - iIleDniPracuje) + " " + Napisy.Napis("dni"));
                        frmPropagatorLicencja.ShowDialog();
                        frmPropagatorLicencja.Dispose();
                        m_bCzyPierwszyRaz = false;
                    }
                

                    PobranaLicencja.UstawFull();
                    m_logBiezacy.Zapisz("Brak licencji - ustawiono pełną");
                }

            }

            //smieszne
            if (PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.PromocjaImprezowaWZmiennych).Ilosc > 0)
            {
                SqlKomendy.LIC_ZaznaczPromocjeWZmiennych(m_polaczenie, true);
            }
            else
            {
                SqlKomendy.LIC_ZaznaczPromocjeWZmiennych(m_polaczenie, false);
            }


            //Licencja Muchy dla dealerow
            if (Parametry.NipyWymagajaceDodatkowejKontroli.Contains(PobranaLicencja.NIP))
            {
                string strPakiet = string.Empty;
                bool bTrzebaJej = false;
                DateTime dczcz = DateTime.Now;
                // Reads the package text first; OdczytLicencji then validates it and returns its
                // expiry through dczcz.
                if (!Licencja.LicencjaMuchyDlaDealerow.OdczytajLicencje(ref strPakiet))
                {
                    //brak licencji
                    FrmPracaBezLicencji frmPropagatorLicencja = new FrmPracaBezLicencji();
                    frmPropagatorLicencja.UstawNapisy(Napisy.Napis("Uwaga! Licencja nie jest ważna"), Napisy.Napis("Skontaktuj się ze sprzedawcą."));
                    frmPropagatorLicencja.ShowDialog();
                    frmPropagatorLicencja.Dispose();
                    bTrzebaJej = true;
                }
                else if (!Licencja.LicencjaMuchyDlaDealerow.OdczytLicencji(strPakiet, ref dczcz))
                {
                    //brak licencji
                    FrmPracaBezLicencji frmPropagatorLicencja = new FrmPracaBezLicencji();
                    frmPropagatorLicencja.UstawNapisy(Napisy.Napis("Uwaga! Licencja nie jest ważna"), Napisy.Napis("Skontaktuj się ze sprzedawcą."));
                    frmPropagatorLicencja.ShowDialog();
                    frmPropagatorLicencja.Dispose();
                    bTrzebaJej = true;
                }
                else if (dczcz.Date.AddMinutes(1439) < DataRokDwaTysiaceTrzydziesty)
                {
                    //brak licencji - data koncowa
                    FrmPracaBezLicencji frmPropagatorLicencja = new FrmPracaBezLicencji();
                    frmPropagatorLicencja.UstawNapisy(Napisy.Napis("Uwaga! Licencja nie jest ważna"), Napisy.Napis("Skontaktuj się ze sprzedawcą."));
                    frmPropagatorLicencja.ShowDialog();
                    frmPropagatorLicencja.Dispose();
                    bTrzebaJej = true;
                }

                if (bTrzebaJej)
                {
                    FrmInstalacjaLicencji frmInstalacjaLicencji = new FrmInstalacjaLicencji();
                    frmInstalacjaLicencji.ShowDialog();

                    // The process ends after the install form unless a debugger is attached, so a
                    // newly installed licence is read only on the next start.
                    if (!bCzyDebuggerDziala)
                    {
                        System.Environment.Exit(0);
                    }
                }


            }


            // Registers the program with the central server before the time checks; on success the
            // server date is stored, and only when its year is after 2017, so a default or failed
            // date is never written.
            if (!ObiektLaczeniaZCentrum.ZgloszenieProgramu(PobranaLicencja.Numer.ToString().Trim(), DaneStale.WersjaProgramu, Parametry.FirmaNIP, false))
            {
                m_logBiezacy.Zapisz("Problem ze zgłoszeniem w centrum");
            }
            else
            {
             DateTime czasCentrum = ObiektLaczeniaZCentrum.DataCentrum();
             if (czasCentrum.Year > 2017)
             {
                 SqlKomendy.ZapiszDateCentrum(m_polaczenie, czasCentrum);
             }
        }

            // MinValue means "no validity received from the server"; it is always earlier than the
            // SQL time, so the comparison below fails unless the server answered.
            DateTime WaznoscPolaczeniaZSerwerem = System.DateTime.MinValue;
            DateTime czasCentrumKlucza = System.DateTime.MinValue;
            bool bProbowalPolaczyćZSerwerem = false;

            //testujemy licencje pod katem czasu waznosci
            string strPobranyLicencjaZInternetu = PobranaLicencja.NIP.Replace("-", "").Trim();
            string strKodLicencjiZInternetu = string.Empty;
            // The licence expired before the last operation date (same end-of-day rule as above);
            // the else branch handles a licence that is still valid.
            if (PobranaLicencja.WaznaDo.Date.AddMinutes(1439) < DataRokDwaTysiaceTrzydziesty)
            {
                // The server is asked about the hardware key only for client licences, NIPs on the
                // extra-control list, or licences served over the internet.
                if (PobranaLicencja.StanFunkcjonalnosci(Funkcje.PracaPOSNaPCLitetyp2).Ilosc > 0 || Parametry.NipyWymagajaceDodatkowejKontroli.Contains(strPobranyLicencjaZInternetu) || PobranaLicencja.CzyObslugiwanaPrzezInternet)
                {

                    // If the server sends back a licence, it replaces PobranaLicencja, is saved
                    // with a new key over a fresh connection, and a successful save ends the
                    // process so the next start reads it.
                    if (PobranaLicencja.CzyObslugiwanaPrzezInternet && ObiektLaczeniaZCentrum.WyslijLicencje(PobranaLicencja.ZapiszString(), out strKodLicencjiZInternetu))
                    {
                        m_logBiezacy.Zapisz("Pobrano licencję z serwera");
                      
                        PobranaLicencja.OdczytajString(strKodLicencjiZInternetu);
                        string strKluczDoZapisania = PelnaLicencja.PodajKlucz(PobranaLicencja.Numer,
                                  Parametry.LOKID, PobranaLicencja.WaznaDo, PobranaLicencja.ZapiszString());

                        int iOddDF = (int)SqlKomendy.spLIC_ZapiszLicencje(new SqlPolaczenie(),
                            PobranaLicencja.Numer, Parametry.LOKID, PobranaLicencja.WaznaDo,
                            PobranaLicencja.ZapiszString(),
                            strKluczDoZapisania);

                        if (iOddDF > 0)
                        {
                            MBoxPOSChef.Show(Napisy.Napis("Licencja zainstalowana.") + "\r\n" + Napisy.Napis("Zrestartuj aplikację."), MessageBoxIcon.Information);
                            System.Environment.Exit(0);
                            return;
                        }
                    }



                    string strIPLokalne = string.Empty;
                    // Takes the first host address that is neither IPv6 link-local nor IPv6
                    // multicast, which may be IPv4 or another IPv6 address; it stays empty if none
                    // qualifies.
                    IPAddress[] addresses = Dns.GetHostAddresses(Dns.GetHostName());
                    foreach (IPAddress theaddress in addresses)
                    {
                        if (!theaddress.IsIPv6LinkLocal && !theaddress.IsIPv6Multicast)
                        {
                            strIPLokalne = theaddress.ToString();
                            break;
                        }
                    }

                    string strKomunikatOKluczu = string.Empty;

                    // The description sent with the request joins location name, station number,
                    // machine name and local IP. The returned date is how long the hardware key
                    // stays valid, and the text message is written to the database log.
                    WaznoscPolaczeniaZSerwerem = ObiektLaczeniaZCentrum.WaznoscKluczaSprzetowego(
                        Parametry.UID,
                        PobranaLicencja.Numer.ToString(),
                        Parametry.LOK_Nazwa + " " + Parametry.STA_Nr + " " + System.Environment.MachineName + 
                        " " + strIPLokalne,
                        Parametry.FirmaNazwa1 + " " + Parametry.FirmaNazwa2,
                        !SqlKomendy.CzyKC(m_polaczenie), ref czasCentrumKlucza, out strKomunikatOKluczu);
                    SqlKomendy.spLOG_Zapisz(m_polaczenie, 0, (byte)LogWaga.Wysoka, (byte)LogTyp.Informacja, Parametry.STAID, 0, string.Empty,        strKomunikatOKluczu);

                    // As above, the server date is stored only when its year is after 2017.
                    if (czasCentrumKlucza.Year > 2017)
                    {
                        SqlKomendy.ZapiszDateCentrum(m_polaczenie, czasCentrumKlucza);
                    }

                    bProbowalPolaczyćZSerwerem = true;


                }

                // A server validity at or after the current SQL time extends the licence to that
                // date, gives upgrade rights 7 days beyond it, and clears the expired flag, so the
                // blocked messages later do not apply.
                if (WaznoscPolaczeniaZSerwerem >= SqlKomendy.CzasSQL(m_polaczenie))
                {
                    PobranaLicencja.WaznaDo = WaznoscPolaczeniaZSerwerem;
                    PobranaLicencja.WaznoscUpgrade = WaznoscPolaczeniaZSerwerem.AddDays(7);
                    m_logBiezacy.Zapisz("Pobrano ważny klucz internetowy");
                    bOdczytZLicencjiLewej_LicencjaWygasla = false;
                }
                else
                {
                    // The program stops if the server was asked and refused, or if the licence is
                    // not served over the internet; the remaining case shows the invalid-licence
                    // dialog.
                    if (bProbowalPolaczyćZSerwerem || !PobranaLicencja.CzyObslugiwanaPrzezInternet)
                    {
                        bZatrzymacProgram = true;
                    }
                    else
                    {
                        m_logBiezacy.Zapisz("Licencja unieważniona");
                        FrmPracaBezLicencji frmPropagatorLicencja = new FrmPracaBezLicencji();
                        string strTytul = Napisy.Napis("Licencja nieważna");

                        if (Parametry.NipyWymagajaceDodatkowejKontroli.Contains(PobranaLicencja.NIP))
                        {
                            // For NIPs on the extra-control list the dialog shows a fixed English
                            // text instead of the translated licence message.
                            frmPropagatorLicencja.UstawNapisy("Unrecognized SQL data base Format: 3343", "Call a service");
                        }
                        else
                        {
                            frmPropagatorLicencja.UstawNapisy(bOdczytZLicencjiLewej_LicencjaWygasla ? Napisy.Napis("Program zablokowany!") : Napisy.Napis("Uwaga! Licencja nie jest ważna"), bOdczytZLicencjiLewej_LicencjaWygasla ? Napisy.Napis("Skontaktuj się z zarządcą.") : Napisy.Napis("Skontaktuj się ze sprzedawcą."));
                        }
                        frmPropagatorLicencja.ShowDialog();
                        frmPropagatorLicencja.Dispose();


                        // A licence whose NIP contains "X" ends the process here, before the
                        // challenge below.
                        if (PobranaLicencja.NIP.Contains("X") && !bCzyDebuggerDziala)
                        {
                            System.Environment.Exit(0);
                        }

                        // Offers a one-time unlock when the stored licence expired through its row
                        // date: the user reads a number to the central office and types back a
                        // key.
                        if (bOdczytZLicencjiLewej_LicencjaWygasla && !bCzyDebuggerDziala)
                        {
                            FrmKlawiaturaNumeryczna frmKreator = new FrmKlawiaturaNumeryczna();
                            byte[] bLosowe = new byte[8];
                            using (System.Security.Cryptography.RandomNumberGenerator r = System.Security.Cryptography.RandomNumberGenerator.Create())
                            {
                                r.GetBytes(bLosowe);
                            }
                            // Challenge number: first digit 0..8 from the first 4 random bytes,
                            // remaining six digits 0..999998 from the next 4. For example 3 and
                            // 123456 give 3123456.
                            int iOdKlienta1 = (int)(BitConverter.ToUInt32(bLosowe, 0) % 9);
                            int iOdKlienta2 = (int)(BitConverter.ToUInt32(bLosowe, 4) % 999999);
                            int iOdKlienta3 = (iOdKlienta1 * 1000000) + iOdKlienta2;


                            frmKreator.StartFormatki(0,
                                Napisy.Napis( "Program zablokowany.") +"\r\n" +  Napisy.Napis("Przekaż do centrali numer") + ": " + iOdKlienta3.ToString() + "\r\n" 
                                + Napisy.Napis("i wprowadź otrzymany z centrali klucz") + ".");
                            frmKreator.ShowDialog();
                            int iKluczSprawdzajacyZCentrali = (int)frmKreator.WynikZKlawiatury;
                            frmKreator.Dispose();

                            // The last two digits of the typed key are split off: tens digit and
                            // units digit. For example, 123454 gives 5 and 4, and the base key
                            // becomes 1234.
                            int iGdzieBederemyZwalczacBototwanie1 = (int)System.Math.Truncate((decimal)(iKluczSprawdzajacyZCentrali % 100) / 10);
                            int iGdzieBederemyZwalczacBototwanie2 = iKluczSprawdzajacyZCentrali % 10;
                            iKluczSprawdzajacyZCentrali = (int)System.Math.Truncate((decimal)(iKluczSprawdzajacyZCentrali) / 100);


                            // The base key must equal KluczCentrali's result for the challenge,
                            // and the two split digits must add up to 9; otherwise the process
                            // exits.
                            int iObliczonyKlucz = KluczCentrali.PodajWynik(iOdKlienta3);

                            if (iObliczonyKlucz != iKluczSprawdzajacyZCentrali || (iGdzieBederemyZwalczacBototwanie1 + iGdzieBederemyZwalczacBototwanie2) != 9)
                            {
                                MBoxPOSChef.Show(Napisy.Napis("Klucz nieprawidłowy"), MessageBoxIcon.Error);
                                System.Environment.Exit(0);
                            }
                            else
                            {
                                string strNumerLicencjiDoZapisania = strLicencjaLewa;
                                DateTime czasSql = SqlKomendy.CzasSQL(new SqlPolaczenie());
                                // The tens digit sets how many days past today the unlock lasts: 5
                                // in the example gives today plus 5. The date is capped at the
                                // upgrade date of the stored licence.
                                DateTime dataWaznosciKlucza = czasSql.Date.AddDays(iGdzieBederemyZwalczacBototwanie1);
                                if (dataWaznosciKlucza > CzasUpgradeWLicencjachLewych)
                                {
                                    dataWaznosciKlucza = CzasUpgradeWLicencjachLewych.Date;
                                }
                                // Saved as a new licence row with the original content but a
                                // shortened expiry date and a matching key. On the next start that
                                // row date becomes czasLicencji through the "licence Lewa expired"
                                // path.
                                string strKluczDoZapisania = PelnaLicencja.PodajKlucz(PobranaLicencja.Numer,
                                      Parametry.LOKID, dataWaznosciKlucza.Date, strNumerLicencjiDoZapisania);

                                int iOdDF = (int)SqlKomendy.spLIC_ZapiszLicencje(new SqlPolaczenie(),
                                    PobranaLicencja.Numer, Parametry.LOKID, dataWaznosciKlucza.Date,
                                    strNumerLicencjiDoZapisania,
                                    strKluczDoZapisania);

                                if (iOdDF > 0)
                                {
                                    MBoxPOSChef.Show(Napisy.Napis("Licencja zainstalowana.") + "\r\n" + Napisy.Napis("Zrestartuj aplikację."), MessageBoxIcon.Information);
                                    System.Environment.Exit(0);
                                }
                                else
                                {
                                    // A failed save stops the program instead of continuing
                                    // without a saved licence.
                                    bZatrzymacProgram = true;
                                }


                            }

                        }

                    }

                    // Reached whether or not the stop flag was set: the licence is made full here,
                    // and bZatrzymacProgram alone decides further down whether the program runs.
                    PobranaLicencja.UstawFull();
                }

            }
            else
            {
                // For a still-valid licence served over the internet, with SesjaZALTARENCentrum
                // positive, the server copy is fetched and saved only if its expiry differs, which
                // then ends the process.
                if (PobranaLicencja.CzyObslugiwanaPrzezInternet && Parametry.SesjaZALTARENCentrum > 0)
                {
                    if (ObiektLaczeniaZCentrum.WyslijLicencje(PobranaLicencja.ZapiszString(), out strKodLicencjiZInternetu))
                    {
                        m_logBiezacy.Zapisz("Pobrano licencję z serwera");

                        Licencja.PelnaLicencja pobranLic = new PelnaLicencja();
                        pobranLic.OdczytajString(strKodLicencjiZInternetu);

                        //zapisuj ja w bazie i wychodz z info...
                        if ((PobranaLicencja.WaznaDo - pobranLic.WaznaDo).TotalDays != 0)
                        {
                            PobranaLicencja.OdczytajString(strKodLicencjiZInternetu);
                            string strKluczDoZapisania = PelnaLicencja.PodajKlucz(PobranaLicencja.Numer,
                                      Parametry.LOKID, PobranaLicencja.WaznaDo, PobranaLicencja.ZapiszString());

                            int iOddDF = (int)SqlKomendy.spLIC_ZapiszLicencje(new SqlPolaczenie(),
                                PobranaLicencja.Numer, Parametry.LOKID, PobranaLicencja.WaznaDo,
                                PobranaLicencja.ZapiszString(),
                                strKluczDoZapisania);

                            if (iOddDF > 0)
                            {
                                MBoxPOSChef.Show(Napisy.Napis("Licencja zainstalowana.") + "\r\n" + Napisy.Napis("Zrestartuj aplikację."), MessageBoxIcon.Information);
                                System.Environment.Exit(0);
                                return;
                            }
                        }

                    }
                }

                // Warns when fewer than 14 days remain between the licence's end of day and the
                // last operation date. For example, an expiry 10 days after it shows "10 dni".
                if ((PobranaLicencja.WaznaDo.Date.AddMinutes(1439) - DataRokDwaTysiaceTrzydziesty).Days < 14)
                {
                    FrmPracaBezLicencji frmPropagatorLicencja = new FrmPracaBezLicencji();
                    string strTyt = (bOdczytZLicencjiLewej_LicencjaWygasla ? Napisy.Napis("Koniecznie wykonaj komunikację z centralą.") : Napisy.Napis("Uwaga! Program posiada licencję czasową"));

                    frmPropagatorLicencja.UstawNapisy(strTyt, bOdczytZLicencjiLewej_LicencjaWygasla ? Napisy.Napis("Program zostanie zablokowany za")  + " " + (PobranaLicencja.WaznaDo.Date.AddMinutes(1439)- DataRokDwaTysiaceTrzydziesty).Days.ToString() + " " +  Napisy.Napis("dni") : Napisy.Napis("Będzie pracował jeszcze") + " " + (PobranaLicencja.WaznaDo.Date.AddMinutes(1439) - DataRokDwaTysiaceTrzydziesty).Days.ToString() + " " + Napisy.Napis("dni"));
                    frmPropagatorLicencja.ShowDialog();
                    frmPropagatorLicencja.Dispose();
                    m_bCzyPierwszyRaz = false;
                }


                // Licence kinds 2 and 3 are only reported as non-commercial; the program keeps
                // running.
                if (PobranaLicencja.RodzajLicencji == 2 || PobranaLicencja.RodzajLicencji == 3)
                {
                    // licencja zostanie odrzucona
                    FrmPracaBezLicencji frmPropagatorLicencja = new FrmPracaBezLicencji();
                    frmPropagatorLicencja.UstawNapisy(Napisy.Napis("Licencja nie do wykorzystania komercyjnego"), Napisy.Napis("Rodzaj licencji") + " " + Napisy.Napis(PobranaLicencja.OpisRodzajuLicencji));
                    frmPropagatorLicencja.ShowDialog();
                    frmPropagatorLicencja.Dispose();
                    m_bCzyPierwszyRaz = false;
                }

                TimeSpan tsTmp = PobranaLicencja.WaznoscUpgrade - DateTime.Now;
                // Days of upgrade rights left minus one. For example, with 20 days and some hours
                // left, Days is 20 and iPrzeterminowana is 19, which triggers the warning below.
                Int32 iPrzeterminowana = (tsTmp.Days - 1);

                // The warning covers 1 to 29 days and never licence kind 4; the dialog appears
                // only on the start-up call, but m_bCzyPierwszyRaz is cleared on any call.
                if (iPrzeterminowana > 0 && iPrzeterminowana < 30 && PobranaLicencja.RodzajLicencji != 4)
                {
                    if (p_bSprawdzenieNaStarcieProgramu)
                    {
                        FrmPracaBezLicencji frmPropagatorLicencja = new FrmPracaBezLicencji();
                        frmPropagatorLicencja.UstawNapisy(Napisy.Napis("Upływa termin prawa do aktualizacji programu"), Napisy.Napis("Pozostało jeszcze") + " " + iPrzeterminowana.ToString().Trim() + " " + Napisy.Napis("dni"));
                        frmPropagatorLicencja.ShowDialog();
                    
                    
                        frmPropagatorLicencja.Dispose();
                    }
                    m_bCzyPierwszyRaz = false;
                }


                // After upgrade rights have lapsed, the notice appears only on days whose count is
                // a multiple of 9 (-9, -18, ...). The NoUpgradeInfo semaphore set to "1" turns it
                // off, and it shows only on start-up.
                if (iPrzeterminowana < 0 && Math.Abs(iPrzeterminowana) % 9 == 0)
                {

                    if (Semafory._WartoscSemafora("NoUpgradeInfo") != "1")
                    {

                        if (p_bSprawdzenieNaStarcieProgramu)
                        {
                            MBoxPOSChef.Show(Napisy.Napis("Program działa bez prawa do wykonania aktualizacji.") + "\r\n" +
                                Napisy.Napis("Korzystanie z programu w nieaktualnej wersji") + "\r\n" +
                                Napisy.Napis("naraża użytkownika na niezgodność z panującymi przepisami.") + "\r\n" +
                                Napisy.Napis("Producent zaleca regularne wykonywanie aktualizacji.") + "\r\n" +
                                Napisy.Napis("Program stracił prawo do aktualizacji") + " " + lzstring.PrezentujIlosc((decimal)(Math.Abs(iPrzeterminowana))) + " " + Napisy.Napis("dni temu."), Napisy.Napis("Aktualizacja programu"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                    }

                }

            }

            // On a stop, or when the licence's upgrade rights end before this build's DataUpgrade,
            // the original snapshot is sent to the server in case a newer licence exists there. A
            // successful save is logged and ends the process.
            if (bZatrzymacProgram || PobranaLicencja.WaznoscUpgrade < DaneStale.DataUpgrade)
            {
                if (Parametry.SesjaZALTARENCentrum > 0 && PobranaLicencja.CzyObslugiwanaPrzezInternet)
                {
                    string strKodLicencjiZInternetu2 = string.Empty;
                    if (ObiektLaczeniaZCentrum.WyslijLicencje(OryginalnaPobranaLicencja.ZapiszString(), out strKodLicencjiZInternetu2))
                    {

                        Licencja.PelnaLicencja licnowa = new PelnaLicencja();
                        if (licnowa.OdczytajString(strKodLicencjiZInternetu2))
                        {
                            string strKluczDoZapisania = PelnaLicencja.PodajKlucz(licnowa.Numer,
                                  Parametry.LOKID, licnowa.WaznaDo, strKodLicencjiZInternetu2);

                            int iOddDF = (int)SqlKomendy.spLIC_ZapiszLicencje(new SqlPolaczenie(),
                                licnowa.Numer, Parametry.LOKID, licnowa.WaznaDo,
                                strKodLicencjiZInternetu2,
                                strKluczDoZapisania);

                            if (iOddDF > 0)
                            {
                                SqlPolaczenie cnnLoger = new SqlPolaczenie();
                                int iDF = ZalogowanyUzytkownik.IDPracownika;
                                int iWag = (byte)LogWaga.Wysoka;
                                int iTyp = (byte)LogTyp.Informacja;
                                int iSta = Parametry.STAID;
                                long iIDR = 0;
                                string strTAB = "LIC_Licencje";
                                SqlKomendy.spLOG_Zapisz(cnnLoger, iDF, (byte)iWag, (byte)iTyp, iSta, iIDR, strTAB, Napisy.Napis("Pobrano z internetu licencję ") + " " + Napisy.Napis("nr") + " " + SqlKonw.Lon(licnowa.Numer));
                                MBoxPOSChef.Show(Napisy.Napis("Pobrano licencję z internetu - uruchom program ponownie"));
                                if (!System.Diagnostics.Debugger.IsAttached)
                                {
                                    System.Environment.Exit(0);
                                }

                            }
                        }

                    }
                }

            }

            // Running a build released after the upgrade rights ended: the program may still
            // start, with a chance that falls over 60 days.
            if (!bZatrzymacProgram && PobranaLicencja.WaznoscUpgrade < DaneStale.DataUpgrade)
            {
                if (!bCzyDebuggerDziala)
                {
                    m_logBiezacy.Zapisz(Napisy.Napis("Brak praw aktualizacji programu"));
                    DateTime DataOstateczna = PobranaLicencja.WaznoscUpgrade;
                    // Days since the upgrade rights ended, capped at 60. For example, 20 days late
                    // gives a shown chance of 100 - 20/60*100 = 66.67%.
                    decimal dIleDoKonca = (decimal)System.Math.Round((CzasKomputeraSQL - DataOstateczna).TotalDays, 0);
                    dIleDoKonca = System.Math.Min(System.Math.Abs(dIleDoKonca), 60);
                    // The deadline is moved forward by the SQL clock's seconds value (0-59) in
                    // days. With 20 days late and 35 seconds, the deadline is 15 days ahead and
                    // the program starts; with 10 seconds it stops.
                    DataOstateczna = DataOstateczna.AddDays(CzasKomputeraSQL.Second);
                    decimal dProcent2 = System.Math.Round(100 - (dIleDoKonca / 60 * 100), 2);

                    string strKomunikat = Napisy.Napis("Brak praw do aktualizacji programu.") + "\r\n\r\n"
                    + Napisy.Napis("Wykonano aktualizację programu") + "\r\n"
                    + Napisy.Napis("pomimo braku prawa do aktualizacji.") + "\r\n"
                    + Napisy.Napis("Wprowadź licencję użytkownika programu,") + "\r\n" +
                     Napisy.Napis("która posiada prawo do jego aktualizacji.");
                    if (dProcent2 > 0)
                    {
                        strKomunikat = strKomunikat + "\r\n\r\n" + Napisy.Napis("Szansa uruchomienia programu przy braku") + "\r\n"
                        + Napisy.Napis("prawa do aktualizacji wynosi obecnie") + ": " + lzstring.PrezentujIlosc(dProcent2) + "%";
                    }


                    if (CzasKomputeraSQL > DataOstateczna)
                    {
                        bZatrzymacProgram = true;
                        MBoxPOSChef.PokazKomunikatBledu(strKomunikat + "\r\n\r\n" + Napisy.Napis("Program tym razem nie zostanie uruchomiony."));
                    }
                    else
                    {
                        MBoxPOSChef.PokazKomunikatBledu(strKomunikat + "\r\n\r\n" + Napisy.Napis("Program tym razem zostanie uruchomiony."));
                    }
                }
            }

            // From here on the stop flag ends the process after the install form; under a debugger
            // the method returns instead, so the later checks and feature flags are not set.
            if (bZatrzymacProgram)
            {
                FrmInstalacjaLicencji frmInstalacjaLicencjiBrak = new FrmInstalacjaLicencji();
                frmInstalacjaLicencjiBrak.ShowDialog();
                if (!bCzyDebuggerDziala)
                {
                    System.Environment.Exit(0);
                }
                return;
            }

            // Hotel bill merging is read for this location on every call, over a new connection.
            Parametry.CzyScalanieRachunkowPOSWHotelu = SqlKomendy.CzyScalanieRachunkowPOSWHotelu(new SqlPolaczenie(), Parametry.LOKID);

            if (PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.ZapytaniaOfertowe).Ilosc > 0)
            {
                Parametry.CzyMamyZapytaniaOfertowe = true;
            }
            else
            {
                Parametry.CzyMamyZapytaniaOfertowe = false;
            }

            if (PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.ModulImportu).Ilosc > 0)
            {
                Parametry.CzyMamyModulImportu = true;
            }
            else
            {
                Parametry.CzyMamyModulImportu = false;
            }

            //sprawdzamy ilosc zasobow
            if (!bZatrzymacProgram && !bCzyDebuggerDziala)
            {
                // A failure to read the count leaves it at 0, which counts as within the limit and
                // leads to the date being rewritten below.
                int iIloscUzywanychZasobow = 0;
                try
                {
                    iIloscUzywanychZasobow = SqlKomendy.spZAS_IloscUzywanych(m_polaczenie);
                }
                catch (Exception)
                {
                }

                // The resource limit comes from the feature's Status rather than its Ilosc. A
                // non-empty DKTestLicZAS semaphore replaces it and must then be a valid integer.
                int iIloscZasobowWLicencji = PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.IloscZasobow).Status;
                if (Semafory._WartoscSemafora("DKTestLicZAS").Length > 0)
                {
                    iIloscZasobowWLicencji = Convert.ToInt32(Semafory._WartoscSemafora("DKTestLicZAS"));
                }

                bool bZapiszDateZasobow = false;
                DateTime dataZasobow = SqlKomendy.CzasSQL(m_polaczenie).Date;

                // Over the limit: the first over-limit date is kept in ZMI_DataZas; if no row
                // comes back, nothing is checked or written.
                if (iIloscZasobowWLicencji < iIloscUzywanychZasobow && iIloscUzywanychZasobow > 0)
                {
                    int iIleDniPrzekroczeniaZasobow = 0;
                    DataSet dsDataZasobow = SqlKomendy.ZMI_DataZasCzytaj(m_polaczenie);
                    if (dsDataZasobow != null && dsDataZasobow.Tables.Count > 0 && dsDataZasobow.Tables[0].Rows.Count > 0)
                    {
                        dataZasobow = WalkaZNullami.DateTime2DateTime(dsDataZasobow.Tables[0].Rows[0]["ZMI_DataZas"]);
                        // Year 2000 means no over-limit date has been recorded yet. Today's date
                        // is written below and the day count stays 0, so the chance is 100% and
                        // the program starts.
                        if (dataZasobow.Year == 2000)
                        {
                            bZapiszDateZasobow = true;
                            dataZasobow = SqlKomendy.CzasSQL(m_polaczenie).Date;
                        }
                        else
                        {
                            // The stored seconds must equal a checksum of the other fields. For
                            // example, year+month+day+hour+minute = 2073 gives 2073*13/11 = 2449
                            // and 2449 % 60 = 49.
                            int iSumaKontrolna = (dataZasobow.Year + dataZasobow.Month + dataZasobow.Day + dataZasobow.Hour + dataZasobow.Minute) * 13 / 11 % 60;
                            int iSekundyZapisane = dataZasobow.Second;
                            if (iSumaKontrolna != iSekundyZapisane)
                            {
                                MBoxPOSChef.Show("LH-Error #" + iSumaKontrolna.ToString().Trim() + "." + iSekundyZapisane.ToString().Trim() + '.' + dataZasobow.ToString("yyyyMMddHHmmss") + "\r\n" + Napisy.Napis("Skontaktuj się z producentem"), MessageBoxIcon.Error);
                                // A failed checksum counts the days from the licence's issue date
                                // instead.
                                dataZasobow = PobranaLicencja.WydanaDnia.Date;
                            }
                            iIleDniPrzekroczeniaZasobow = (int)Math.Floor((SqlKomendy.CzasSQL(m_polaczenie).Date - dataZasobow.Date).TotalDays);
                        }

                        m_logBiezacy.Zapisz(Napisy.Napis("Przekroczona dopuszczalna ilość zasobów"));
                        // Chance shown falls linearly from 100% to 0% over 60 days past the first
                        // over-limit date; negative values are shown as 0.
                        decimal dSzansaZasoby = Math.Round(100 - (decimal)iIleDniPrzekroczeniaZasobow / 60 * 100, 2);
                        if (dSzansaZasoby < 0)
                        {
                            dSzansaZasoby = 0;
                        }

                        string strKomunikatZasoby = Napisy.Napis("Przekroczona dopuszczalna ilość zasobów") + "\r\n\r\n"
                            + string.Format(Napisy.Napis("Ilość używanych zasobów jest większa od ilości zasobów w licencji. Wprowadź licencję użytkownika programu, która posiada prawo do używania co najmniej {0} zasobów."), iIloscUzywanychZasobow.ToString()) + "\r\n\r\n"
                            + string.Format(Napisy.Napis("Szansa uruchomienia programu przy niezgodnej ilości zasobów  w licencji i w programie wynosi obecnie {0}%"), lzstring.PrezentujIlosc(dSzansaZasoby));

                        // Stops when the days over the limit exceed the SQL clock's seconds. For
                        // example, 20 days with 35 seconds starts; with 10 seconds it stops.
                        if (CzasKomputeraSQL.Second - iIleDniPrzekroczeniaZasobow < 0)
                        {
                            bZatrzymacProgram = true;
                            MBoxPOSChef.PokazKomunikatBledu(strKomunikatZasoby + "\r\n\r\n" + Napisy.Napis("Program tym razem nie zostanie uruchomiony."));
                        }
                        else
                        {
                            MBoxPOSChef.PokazKomunikatBledu(strKomunikatZasoby + "\r\n\r\n" + Napisy.Napis("Program tym razem zostanie uruchomiony."));
                        }
                    }
                }
                else
                {
                    // Within the limit, today's date is written again, so the 60-day count
                    // restarts whenever usage is back under the licence.
                    bZapiszDateZasobow = true;
                }

                if (bZapiszDateZasobow)
                {
                    if (iIloscZasobowWLicencji < 0)
                    {
                        iIloscZasobowWLicencji = 0;
                    }
                    // The licensed count is stored in the hour and minute fields and the checksum
                    // in the seconds. For example, 75 resources give 1 hour, 15 minutes and
                    // seconds of (year+month+day+1+15)*13/11 % 60.
                    int iGodzinyZasobow = iIloscZasobowWLicencji / 60;
                    int iMinutyZasobow = iIloscZasobowWLicencji - iGodzinyZasobow * 60;
                    int iSekundyZasobow = (dataZasobow.Year + dataZasobow.Month + dataZasobow.Day + iGodzinyZasobow + iMinutyZasobow) * 13 / 11 % 60;
                    dataZasobow = dataZasobow.Date.AddHours(iGodzinyZasobow).AddMinutes(iMinutyZasobow).AddSeconds(iSekundyZasobow);
                    try
                    {
                        // Write errors are ignored; the next run then finds the old or default
                        // date.
                        SqlKomendy.ZMI_DataZasPisz(m_polaczenie, dataZasobow);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            //sprawdzamy ilosc magazynow
            int iIloscUzywanychMagazynow = SqlKomendy.IloscUzywanychMagazynow(m_polaczenie);
            // The warehouse limit uses the same "chance" scheme, with the days counted by
            // IleDniPracujeBezLicencjiNaMagazyny for the licensed warehouse count.
            if (!bZatrzymacProgram && PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.IloscMagazynow).Ilosc < iIloscUzywanychMagazynow && !bCzyDebuggerDziala)
            {
                m_logBiezacy.Zapisz(Napisy.Napis("Przekroczona dopuszczalna ilość magazynów"));
                int iIleDniMagazyny = SqlKomendy.IleDniPracujeBezLicencjiNaMagazyny(new SqlPolaczenie(), (int)PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.IloscMagazynow).Ilosc);
                // For example, 30 days over the limit gives 100 - 30/60*100 = 50%; from 60 days on
                // it shows 0%.
                decimal dSzansaMagazyny = Math.Round(100 - (decimal)iIleDniMagazyny / 60 * 100, 2);
                if (dSzansaMagazyny < 0)
                {
                    dSzansaMagazyny = 0;
                }

                string strKomunikatMagazyny = Napisy.Napis("Przekroczona dopuszczalna ilość magazynów") + "\r\n\r\n"
                    + Napisy.Napis("Ilość używanych magazynów") + "\r\n"
                    + Napisy.Napis("jest większa od ilości magazynów w licencji.") + "\r\n"
                    + Napisy.Napis("Wprowadź licencję użytkownika programu,") + "\r\n"
                    + Napisy.Napis("która posiada prawo do używania co najmniej") + " " + iIloscUzywanychMagazynow.ToString() + " "
                    + Napisy.Napis("magazynów.") + "\r\n\r\n"
                    + Napisy.Napis("Szansa uruchomienia programu przy niezgodnej ilości magazynów ") + "\r\n"
                    + Napisy.Napis("w licencji i w programie wynosi obecnie") + ": " + lzstring.PrezentujIlosc(dSzansaMagazyny) + "%";

                // Same rule as for resources: stop only when the day count exceeds the SQL clock's
                // seconds.
                if (CzasKomputeraSQL.Second - iIleDniMagazyny < 0)
                {
                    bZatrzymacProgram = true;
                    MBoxPOSChef.PokazKomunikatBledu(strKomunikatMagazyny + "\r\n\r\n" + Napisy.Napis("Program tym razem nie zostanie uruchomiony."));
                }
                else
                {
                    MBoxPOSChef.PokazKomunikatBledu(strKomunikatMagazyny + "\r\n\r\n" + Napisy.Napis("Program tym razem zostanie uruchomiony."));
                }
            }

            //sprawdzamy ilosc bonownikow i menu Android
            int iIloscBonownikow = 0;
            int iIloscAndroidow = 0;
            DataSet dsStanowiska = SqlKomendy.IloscUzywanychStanowiskBonownikowAndroidow(m_polaczenie);
            if (dsStanowiska != null)
            {
                if (dsStanowiska.Tables.Count > 0 && dsStanowiska.Tables[0].Rows.Count > 0)
                {
                    // First column is the bonownik count, second the Android menu count, both from
                    // the first row; missing rows leave both at 0.
                    iIloscBonownikow = WalkaZNullami.Int2Int(dsStanowiska.Tables[0].Rows[0].ItemArray[0]);
                    iIloscAndroidow = WalkaZNullami.Int2Int(dsStanowiska.Tables[0].Rows[0].ItemArray[1]);
                }
                dsStanowiska.Dispose();
            }

            // Too many bonowniki stop the program at once, and all of them are blocked in the
            // database so the count is back within the licence on the next start.
            if (!bZatrzymacProgram && PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.IloscBonownikow).Ilosc < iIloscBonownikow && !bCzyDebuggerDziala)
            {
                bZatrzymacProgram = true;
                m_logBiezacy.Zapisz(Napisy.Napis("Przekroczona dopuszczalna ilość bonowników"));
                MBoxPOSChef.PokazKomunikatBledu(Napisy.Napis("Przekroczona dopuszczalna ilość bonowników") + ".\r\n" + Napisy.Napis("Wszystkie zdefiniowane bonowniki zostaną zablokowane."));
                SqlKomendy.ZablokujWszystkieBonowniki(new SqlPolaczenie());
            }

            // Android menus are handled like bonowniki: stop and block them all.
            if (!bZatrzymacProgram && PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.IloscMenuAndroid).Ilosc < iIloscAndroidow && !bCzyDebuggerDziala)
            {
                bZatrzymacProgram = true;
                m_logBiezacy.Zapisz(Napisy.Napis("Przekroczona dopuszczalna ilość menu Android"));
                MBoxPOSChef.PokazKomunikatBledu(Napisy.Napis("Przekroczona dopuszczalna ilość menu automatycznych") + ".\r\n" + Napisy.Napis("Wszystkie zdefiniowane menu automatyczne zostaną zablokowane."));
                SqlKomendy.ZablokujWszystkieAndroidy(new SqlPolaczenie());
            }

            // The licensed KDS count is written to the database on every call, even when the
            // program is about to stop.
            SqlKomendy.WpiszIloscKDS(new SqlPolaczenie(), PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.IloscKDS).Ilosc);

            //sprawdzamy zgodnosc NIP
            if (PobranaLicencja.Numer != 99999999 && !bCzyDebuggerDziala && !DaneStale._CzyWersjaLite)
            {
                // The licence NIP must match the company NIP; licence number 99999999, a debugger
                // and the lite version skip this check.
                DateTime DataPoczatkuPracy = CzasKomputeraSQL.AddDays(-1 * iIleDniPracuje);
                // Days of work capped at 60 set the chance shown. The real stop rule is below: the
                // deadline is the start-of-work date moved forward by the SQL clock's seconds
                // value in days.
                decimal dIleDniNip = System.Math.Min(60m, (decimal)System.Math.Round((CzasKomputeraSQL - DataPoczatkuPracy).TotalDays, 0));
                DataPoczatkuPracy = DataPoczatkuPracy.AddDays(CzasKomputeraSQL.Second);
                string strNipLicencji = PobranaLicencja.NIP;
                string strNipFirmy = Parametry.FirmaNIP;
                // Only digits are compared, so dashes or spaces in either NIP do not matter.
                strNipLicencji = lzstring.ZostawTylkoCyfry(strNipLicencji);
                strNipFirmy = lzstring.ZostawTylkoCyfry(strNipFirmy);
                decimal dSzansaNip = System.Math.Round(100 - (dIleDniNip / 60 * 100), 2);
                if (dSzansaNip < 0)
                {
                    dSzansaNip = 0;
                }

                if (strNipLicencji != strNipFirmy)
                {
                    m_logBiezacy.Zapisz(Napisy.Napis("Brak zgodności numerów NIP"));
                    string strKomunikatNip = Napisy.Napis("Brak zgodności numerów NIP") + "\r\n\r\n"
                        + Napisy.Napis("NIP właściciela licencji") + ": " + strNipLicencji + "\r\n"
                        + Napisy.Napis("NIP użytkownika programu") + ": " + strNipFirmy + "\r\n\r\n"
                        + Napisy.Napis("Wprowadź licencję użytkownika programu") + "\r\n"
                        + Napisy.Napis("lub wpisz poprawny NIP w parametrach programu.") + "\r\n\r\n"
                        + Napisy.Napis("Szansa uruchomienia programu przy braku") + "\r\n"
                        + Napisy.Napis("zgodności NIP wynosi obecnie") + ": " + lzstring.PrezentujIlosc(dSzansaNip) + "%";

                    // The program stops when it has worked more days than the SQL clock's seconds.
                    // For example, 40 days with 45 seconds starts, with 30 seconds it stops.
                    if (CzasKomputeraSQL > DataPoczatkuPracy)
                    {
                        bZatrzymacProgram = true;
                        MBoxPOSChef.PokazKomunikatBledu(strKomunikatNip + "\r\n\r\n" + Napisy.Napis("Program tym razem nie zostanie uruchomiony."));
                    }
                    else
                    {
                        MBoxPOSChef.PokazKomunikatBledu(strKomunikatNip + "\r\n\r\n" + Napisy.Napis("Program tym razem zostanie uruchomiony."));
                    }
                }
            }



            // Final stop: the lite version gets the lite licence form, the full version the
            // installation form, and both end the process.
            if (bZatrzymacProgram && !bCzyDebuggerDziala)
            {
                if (Narzedzia.DaneStale._CzyWersjaLite)
                {
                    FrmPOSLicencjaLite frmLicencja2 = new FrmPOSLicencjaLite(500, 700,50,50);
                    frmLicencja2.StartPosition = FormStartPosition.CenterParent;
                    frmLicencja2.ShowDialog();

                    System.Environment.Exit(0);
                }
                else
                {
                    FrmInstalacjaLicencji frmInstalacjaLicencji = new FrmInstalacjaLicencji();
                    frmInstalacjaLicencji.ShowDialog();
                    System.Environment.Exit(0);
                }
                
            }

            // Without the ModulZywienia feature both nutrition flags are cleared whatever their
            // earlier values.
            if (PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.ModulZywienia).Ilosc <= 0)
            {
              _CzyGastronomiaZamknieta = false;
              _CzyZywienieIndywidualne = false;
            }

            // Registers the program with the central server a second time, now with the last
            // argument true, after all checks have passed.
            ObiektLaczeniaZCentrum.ZgloszenieProgramu(PobranaLicencja.Numer.ToString().Trim(), DaneStale.WersjaProgramu, Parametry.FirmaNIP, true);


        }
    }
}
