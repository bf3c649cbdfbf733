/*
 * Runs the application's start-up sequence and hands control to the chosen module. Start
 * uppercases and de-duplicates the command-line parameters, reads the connection settings, and
 * picks the application kind from parameters and marker files in the start-up folder. It then
 * takes a per-station SQL lock for the kinds that need one, compares the program files with copies
 * held in the database, and may download them and restart. Next it checks the database structure
 * and the operator login mode, runs the module, and on its return stops background loops, releases
 * the lock and ends the process with exit code 10. The splash form is kept in a static field so
 * the download step can close it before showing its own dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Bramki;
using DanePobrane;
using InstallHelper;
using Kontrolki;
using Narzedzia;
using SQLDostep;

namespace Podstawa
{
    /// <summary>
    /// Static and stateless apart from the splash field, so Start is meant to run once per process;
    /// each call adds another unhandled-exception handler.
    /// </summary>
    public static class ProceduraStartowa
    {
        #region Stale

        private const string NAZWA_PLIKU_REFERENCYJNEGO = "Aplikacja.dll";

        #endregion


        #region Pola

        /// <summary>
        /// Set by Start before any download work, because PobierzBinariaZBazy has no splash
        /// parameter and closes the splash through this field before showing the update dialog.
        /// </summary>
        private static Form _frmSplashScreen;

        #endregion

        #region Metody publiczne

        /// <summary>
        /// Wykonuje procedurę startową aplikacji
        /// </summary>
        /// <param name="p_tab_strParametryStartoweJakoTablica"></param>
        /// <param name="p_frmSplashScreen"></param>
        /// <returns></returns>
        public static Int32 Start(String[] p_tab_strParametryStartoweJakoTablica, Form p_frmSplashScreen)
        {
            // Runs before parameters or configuration are read, so it does not depend on the
            // application kind; the path is built from the current working directory, which can
            // differ from Application.StartupPath.
            Katalogi.TestujTworzenieKatalog(Path.Combine(Environment.CurrentDirectory, "NarzedziaDodatkowe"));


            // Every later test on parameters is an exact, case-insensitive match against this
            // list, because each entry is stored uppercased.
            List<string> param = new List<string>();

            for (int i = 0; i < p_tab_strParametryStartoweJakoTablica.Length; i++)
            {
                // Duplicates are dropped and any argument containing INSTANCJI is ignored. For
                // example "pos POS x" becomes ["POS", "X"], keeping the order of first appearance.
                if (!param.Contains(p_tab_strParametryStartoweJakoTablica[i].ToUpper()) && !p_tab_strParametryStartoweJakoTablica[i].ToUpper().Contains("INSTANCJI"))
                {
                    param.Add(p_tab_strParametryStartoweJakoTablica[i].ToUpper());
                }
            }
            
            _frmSplashScreen = p_frmSplashScreen;

            // Registered before configuration or database work, so an exception that escapes on
            // any thread from here on is written to the log.
            AppDomain.CurrentDomain.UnhandledException += Handler_CurrentDomain_UnhandledException;

            Logowanie.ZapiszDoLoguBiezacego("Start procedury ProceduraStartowa.Start");

            if (param.Count > 0)
            {
                // Runs only when the DCDC.sem marker is absent. It closes the splash and opens the
                // connection editor, and startup then continues with the configuration read below.
                if (param.Contains("KONFIG") || param.Contains("CONFIG"))
                {
                    if (!File.Exists(Path.Combine(Application.StartupPath, "DCDC.sem")))
                    {
                        p_frmSplashScreen.Close();
                        p_frmSplashScreen.Dispose();
                        KonfiguracjaPolaczenia.ZmienKonfiguracje(true);
                    }
                }
            }

            // Without a readable connection configuration nothing else can work, so the splash is
            // closed, the buffer is stopped and 0 is returned.
            if (!KonfiguracjaPolaczenia.CzytajKonfiguracje())
            {
                Logowanie.ZapiszDoLoguBiezacego("Błąd odczytu konfiguracji");
                p_frmSplashScreen.Close();
                p_frmSplashScreen.Dispose();
                BuforNew.Stop();
                return 0;
            }

            Logowanie.ZapiszDoLoguBiezacego("KonfiguracjaOdczytana");

            EnumRodzajAplikacji rodzajAplikacji                     = EnumRodzajAplikacji.Brak;
            string              szkoleniowaParametr                 = string.Empty;
            string              szkoleniowaParametrHasla            = string.Empty;
            // Stays true unless NOUPGRADE selects its branch, and it is only used as the argument
            // to PobierzBinariaZBazy.
            bool CzyPobieracBinariaZBazy                            = true;
            bool CzyUruchomicKonfiguracjeBramkiOd                   = false;
            bool CzyAutoUruchomicBramki                             = false;
            bool CzyMaLogowac                                       = false;
            // The marker files are only checked when there is at least one parameter. With no
            // parameters the kind stays Brak and is later turned into Chef.
            if (param.Count > 0)
            {
                // The branches are tried in order and the first match wins. So "POS NOUPGRADE"
                // selects Pos and never reaches the NOUPGRADE branch, and a Chef marker file
                // overrides a POS parameter.
                if (param.Contains("CHEF") || File.Exists(Path.Combine(Application.StartupPath, "StartChef.sem")))
                {
                    rodzajAplikacji = EnumRodzajAplikacji.Chef;
                }
                else if (param.Contains("POS") || File.Exists(Path.Combine(Application.StartupPath, "StartPOS.sem")) || param.Contains("POSLITE"))
                {
                    rodzajAplikacji = EnumRodzajAplikacji.Pos;
                    if (param.Contains("POSLITE"))
                    {
                        DaneStale._CzyWersjaLite = true;
                    }
                }
                else if (param.Contains("BRAMKI") || File.Exists(Path.Combine(Application.StartupPath, "StartBRAMKI.sem")))
                {
                    rodzajAplikacji = EnumRodzajAplikacji.Bramki;
                    // In this branch CONFIG only changes gate start-up. The earlier KONFIG/CONFIG
                    // block still ran first and may already have opened the connection editor.
                    if (param.Contains("CONFIG"))
                    {
                        CzyUruchomicKonfiguracjeBramkiOd = true;
                    }

                    if (param.Contains("AUTOSTART"))
                    {
                        CzyAutoUruchomicBramki = true;
                    }

                    if (param.Contains("LOG"))
                    {
                        CzyMaLogowac = true;
                    }
                }
                else if (param.Contains("NIEBO"))
                {
                    rodzajAplikacji = EnumRodzajAplikacji.Niebo;
                }
                else if (param.Contains("NIEBO2"))
                {
                    rodzajAplikacji = EnumRodzajAplikacji.Niebo2;
                }
                else if (param.Contains("HOTEL"))
                {
                    rodzajAplikacji = EnumRodzajAplikacji.Hotel;
                }
                else if (param.Contains("REKLAMA") || param.Contains("PROMOTION") || File.Exists(Path.Combine(Application.StartupPath, "StartREKLAMA.sem")))
                {
                    rodzajAplikacji = EnumRodzajAplikacji.Reklama;
                }
                else if (param.Contains("NOUPGRADE"))
                {
                    CzyPobieracBinariaZBazy = false;
                }
                else if (param.Contains("KONFIG") || param.Contains("CONFIG"))
                {
                    if (param.Contains("POSLITE"))
                    {
                        rodzajAplikacji = EnumRodzajAplikacji.Pos;
                        DaneStale._CzyWersjaLite = true;
                    }
                }
                else
                {
                    MessageBox.Show(Napisy.Napis("Nieprawidłowe parametry uruchomieniowe"), Napisy.Napis("Błąd"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    p_frmSplashScreen.Close();
                    p_frmSplashScreen.Dispose();
                    Application.Exit();
                    BuforNew.Stop();
                    return -1;
                }

                Logowanie.ZapiszDoLoguBiezacego("Sprawdzenie parametrów uruchomieniowych udane");

                // Obsługa parametru wymuszenia uruchomienia programu z okreslonej. del L:x/y 
                // Jeżeli parametr L występuje to podmieniany jest login i hasło operatora na podane
                if ((param != null) && (param.Count > 1))
                {
                    // Starts at index 1, so the first parameter is never read as a login. For
                    // example "L:ABC/P:XYZ" is split into "L:ABC" and "P:XYZ", and the first two
                    // characters of each are dropped, giving "ABC" and "XYZ". Both values are
                    // uppercase because every parameter was uppercased.
                    for (int i = 1; i < param.Count; i++)
                    {
                        if (param[i].StartsWith("L:"))
                        {
                            string[] podzial = param[i].Split('/');
                            szkoleniowaParametr = podzial[0].Remove(0, 2);
                            szkoleniowaParametrHasla = podzial[1].Remove(0, 2);
                            break;
                        }
                    }
                }
            }

            // Only Brak, Chef, Pos and Hotel take the station lock; gates, advertising and both
            // Niebo kinds start without one.
            if (rodzajAplikacji != EnumRodzajAplikacji.Reklama && rodzajAplikacji != EnumRodzajAplikacji.Bramki && rodzajAplikacji != EnumRodzajAplikacji.Niebo && rodzajAplikacji != EnumRodzajAplikacji.Niebo2)
            {
                if (!SqlBlokady.Get().Zaloz(EnumTypBlokadySQL.Stanowisko, KonfiguracjaPolaczenia.NrStanowiska))
                {
                    Logowanie.ZapiszDoLoguBiezacego("Nie powiodlo sie założenie blokady stanowiska " + KonfiguracjaPolaczenia.NrStanowiska);

                    // The temp file's last write time marks when the lock first failed. It is only
                    // rewritten when missing or when the clock is found to be behind it, so the
                    // grace period counts down from that moment.
                    string tmpFile = "v9142629.txt";
                    int tmpLiczbaDni = 14;

                    #region PobierzLiczbeDniNaUporzadkowanie

                    if (!File.Exists(Path.Combine(Path.GetTempPath(), tmpFile)))
                    {
                        StreamWriter streamWriter = File.CreateText(Path.Combine(Path.GetTempPath(), tmpFile));
                        streamWriter.Close();
                    }

                    if (File.Exists(Path.Combine(Path.GetTempPath(), tmpFile)))
                    {
                        FileInfo fileInfo = new FileInfo(Path.Combine(Path.GetTempPath(), tmpFile));

                        // A write time in the future means the system clock was moved back. The
                        // period is treated as used up, and the file is recreated so its time
                        // matches the current clock.
                        if (fileInfo.LastWriteTime > DateTime.Now)//Wykryto cofnięcie daty
                        {
                            tmpLiczbaDni = -1;

                            try
                            {
                                File.Delete(Path.Combine(Path.GetTempPath(), tmpFile));
                            }
                            catch
                            {
                            }

                            StreamWriter streamWriter = File.CreateText(Path.Combine(Path.GetTempPath(), tmpFile));
                            streamWriter.Close();
                        }
                        else
                        {
                            // Days remaining are 14 minus the whole days since the marker was
                            // written. For example, 5 days gives 9 and the start is allowed with a
                            // warning; 15 days gives -1 and the start is refused.
                            tmpLiczbaDni -= (DateTime.Now - fileInfo.LastWriteTime).Days;
                        }
                    }
                    else
                    {
                        tmpLiczbaDni = -1;
                    }

                    #endregion

                    // Once the grace period is over, start-up ends with -1 after the message.
                    // Within the period the warning below is shown and start-up goes on without
                    // the lock.
                    if (tmpLiczbaDni < 0)
                    {
                        MessageBox.Show(Napisy.Napis("Nie udało się założyć blokady na stanowisko o numerze") + " " + KonfiguracjaPolaczenia.NrStanowiska + ".\n" +
                                        Napisy.Napis("Stanowisko o tym numerze już pracuje w sieci."),
                                        Napisy.Napis("Start aplikacji"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);

                        p_frmSplashScreen.Close();
                        p_frmSplashScreen.Dispose();
                        Application.Exit();
                        BuforNew.Stop();
                        return -1;
                    }

                    MessageBox.Show(Napisy.Napis("Nie udało się założyć blokady na stanowisko o numerze") + ": " + KonfiguracjaPolaczenia.NrStanowiska.ToString() +".\n" +
                                    Napisy.Napis("Stanowisko o tym numerze już pracuje w sieci.")+ "\n" +
                                    Napisy.Napis("Ilość dni na uporządkowanie numeracji stanowisk") + ": " + tmpLiczbaDni + "\n" +
                                    Napisy.Napis("W dniu") + " " + DateTime.Now.AddDays(tmpLiczbaDni).ToShortDateString() + " " + Napisy.Napis("aplikacja się nie uruchomi")+ ".",
                                    Napisy.Napis("Start aplikacji"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }

            // With the speed.sem marker, or for Niebo, the binary comparison and any download are
            // skipped entirely.
            if (File.Exists(Path.Combine(Application.StartupPath, "speed.sem")) || rodzajAplikacji == EnumRodzajAplikacji.Niebo)
            {
                Logowanie.ZapiszDoLoguBiezacego("Wyłączona kontrola binariów");
            }
            else
            {
                Logowanie.ZapiszDoLoguBiezacego("Przygotowanie do pobrania binariów z bazy");
                try
                {
                    Int32 wynik = PobierzBinariaZBazy(CzyPobieracBinariaZBazy);

                    if (wynik == -1)
                    {
                        return 0;
                    }
                    // A positive result is the number of files that differed and were passed to
                    // the update dialog. Other running copies are killed so the files can be
                    // replaced, and the application restarts itself, while this call returns 0.
                    if (wynik > 0)
                    {
                        Logowanie.ZapiszDoLoguBiezacego("Pobranie binariów");
                        ZamknijInneInstancje();
                        Application.Restart();
                        BuforNew.Stop();
                        return 0;
                    }

                }
                catch (Exception ex)
                {
                    Wyjatki.ObsluzZWewnetrznymi(ex, "Wystąpil błąd podczas aktualizowania aplikacji. Aplikacja zostanie uruchomiona z użyciem poprzedniej wersji.");
                    Logowanie.ZapiszDoLoguBiezacegoExceptionZWewnetrznymi(ex);
                }
            }

            Logowanie.ZapiszDoLoguBiezacego("Przygotowanie do odczytu konfiguracji");
            try
            {
                OdczytKonfiguracji odczytKonfiguracji = new OdczytKonfiguracji();
                if (odczytKonfiguracji.Odczytaj() == false)
                {
                    Logowanie.ZapiszDoLoguBiezacego(Napisy.Napis("Błąd odczytu konfiguracji stanowiska"));
                    MessageBox.Show(Napisy.Napis("Błąd odczytu konfiguracji stanowiska"));
                    // Environment.Exit ends the process here, so the -5 return is never delivered
                    // to the caller.
                    System.Environment.Exit(10);
                    return -5;
                }

                Logowanie.ZapiszDoLoguBiezacego("Konfiguracja odczytana");

                // Brak, which covers no parameters, NOUPGRADE or a bare KONFIG, falls back to
                // Chef. DaneStale.RodzajAplikacji is the value the rest of start-up reads.
                if (rodzajAplikacji != EnumRodzajAplikacji.Brak)
                {
                    DaneStale.RodzajAplikacji = rodzajAplikacji;
                }
                else
                {
                    DaneStale.RodzajAplikacji = EnumRodzajAplikacji.Chef;
                }

                Logowanie.ZapiszDoLoguBiezacego("Ustalenie rodzaju aplikacji startowej na " + DaneStale.RodzajAplikacji);

                string wersjaBazy = SqlKomendy.WersjaBazyFinished(new SqlPolaczenie());
                bool czyJestPoleComputed = SqlKomendy.CzyJestPoleComputed(new SqlPolaczenie());
                Int64 wersja = 0;

                // A version that cannot be converted becomes 0, which is below the threshold, so
                // the missing-field check below does not stop start-up.
                try
                {
                    wersja = WalkaZNullami.Long2Long(wersjaBazy);
                }
                catch
                {
                    wersja = 0;
                }

                Logowanie.ZapiszDoLoguBiezacego("Wersja pobrana: " + wersja);
                if (czyJestPoleComputed)
                {
                    Logowanie.ZapiszDoLoguBiezacego("COMPUTED");
                }
                else
                {
                    Logowanie.ZapiszDoLoguBiezacego("NIE COMPUTED");
                }

                // The database version is compared as a plain number. Start-up is stopped only
                // when it is above the fixed threshold and the field is also missing.
                if (wersja > 20101224101057 && czyJestPoleComputed == false)
                {
                    MBox.Show(Napisy.Napis("Aby baza miała prawidłową strukturę należy wykonać  aktualizację.(BRAK POLA COMPUTED)"));
                    return -1;
                }

                // On a database still using the old login mode, the user must confirm, and then
                // every operator's password, card and PIN are passed through
                // KonwersjaOperatora.Zmiana and stored. An empty or missing result, or the first
                // failed row, ends start-up with -1.
                if (SqlKomendy.CzyNowyTrybLogowania(new SqlPolaczenie()) == false)
                {
                    FrmWlaczenieNowegoLogowania frm = new FrmWlaczenieNowegoLogowania();
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        return -1;
                    }
                    SqlPolaczenie polaczenie = new SqlPolaczenie();
                    System.Data.DataSet dsOperatorow = SqlKomendy.OPR_ListaDoZmianyHasla(polaczenie);
                    if (dsOperatorow == null)
                    {
                        MBox.PokazKomunikatBledu(Napisy.Napis("Błąd pobierania danych"));
                        return -1;
                    }
                    if (dsOperatorow.Tables.Count == 0)
                    {
                        MBox.PokazKomunikatBledu(Napisy.Napis("Błąd pobierania danych"));
                        return -1;
                    }
                    KonwersjaOperatora konwersja = new KonwersjaOperatora();
                    foreach (System.Data.DataRow row in dsOperatorow.Tables[0].Rows)
                    {
                        if (SqlKomendy.UstawNowyTrybLogowania(polaczenie,
                            WalkaZNullami.Int2Int(row["OPR_ID"]),
                            konwersja.Zmiana(WalkaZNullami.String2String(row["OPR_Haslo"])),
                            konwersja.Zmiana(WalkaZNullami.String2String(row["OPR_Karta"])),
                            konwersja.Zmiana(WalkaZNullami.Int2Int(row["OPR_Pin"]))) == false)
                        {
                            MBox.PokazKomunikatBledu(Napisy.Napis("Błąd konwersji danych operatora"));
                            return -1;
                        }
                    }
                }


                switch (DaneStale.RodzajAplikacji)
                {
                    case EnumRodzajAplikacji.Pos:
                        {
                            Logowanie.ZapiszDoLoguBiezacego("StarManager");
                            StartManager.Get().Start(szkoleniowaParametr, szkoleniowaParametrHasla, p_frmSplashScreen);

                            break;
                        }
                    // The default label also catches any kind without its own case, so those start
                    // like Chef, including the data-repair messages below.
                    case EnumRodzajAplikacji.Chef://chef
                    default:
                        {
                            System.Data.DataSet ds = SqlKomendy.AXK_NaprawaPowiazan(new SqlPolaczenie());

                            // Only the first row's category name is shown, and each article name
                            // is then listed on its own line.
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Contains("NazwaArtykulu"))
                            {
                                string napis = Napisy.Napis("Artykuły, które nie miały przypisanej kategorii podstawowej") + Environment.NewLine +
                                    Napisy.Napis("i zostały przypisane do kategorii") + " " + ds.Tables[0].Rows[0]["NazwaKategorii"].ToString() + ":" + Environment.NewLine;

                                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                                {
                                    napis += Environment.NewLine + row["NazwaArtykulu"].ToString();
                                }

                                MBox.Show(napis);
                            }

                            System.Data.DataSet dsNaprawa = SqlKomendy.spAXK_ArtykulyWWieluPodstawowych(new SqlPolaczenie());

                            if (dsNaprawa != null && dsNaprawa.Tables.Count > 0 && dsNaprawa.Tables[0].Rows.Count > 0 && dsNaprawa.Tables[0].Columns.Contains("NazwaArtykulu"))
                            {
                                string napis = Napisy.Napis("Istnieją artykuły, które należą do kilku kategorii podstawowych.") + Environment.NewLine +
                                    Napisy.Napis("Przypisanie może być bezpośrednie lub pośrednie - przez kategorie nadrzędne.") + Environment.NewLine +
                                    Napisy.Napis("Taka konfiguracja może powodować problemy z wyliczaniem wartości w zestawieniach.") + Environment.NewLine +
                                    Napisy.Napis("Lista artykułów należących do wielu kategorii podstawowych") + ":" + Environment.NewLine;

                                int x = 0;
                                foreach (System.Data.DataRow row in dsNaprawa.Tables[0].Rows)
                                {
                                    // x is compared before it is incremented, so names are listed
                                    // while it runs from 0 to 20 (21 names). On the 22nd row "..."
                                    // is added instead and the loop stops.
                                    if (x++ > 20)
                                    {
                                        napis += Environment.NewLine + "...";
                                        break;
                                    }
                                    napis += Environment.NewLine + row["NazwaArtykulu"].ToString();
                                }

                                MBox.Show(napis);
                            }

                            // Setting the semaphore value UkryjInformacjeOPrzenumerowaniuVAT to
                            // "1" hides this warning even while the database still reports that
                            // renumbering is needed.
                            if (SqlKomendy.VAT_CzyKoniecznePrzenumerowanie(new SqlPolaczenie()) && Semafory._WartoscSemafora("UkryjInformacjeOPrzenumerowaniuVAT") != "1")
                            {
                                string napis = "W związku z rozporządzeniem MF z dnia 29.04.2019 r w sprawie kas rejestrujących, do dnia 31 lipca 2019 r. należy przyporządkować stawkom VAT odgórnie narzucony porządek." + Environment.NewLine +
"W związku z tym konieczne jest przenumerowanie stawek VAT w programie. W tym samym czasie należy przenumerować stawki VAT na współpracujących drukarkach i kasach fiskalnych." + Environment.NewLine +
"Skontaktuj się z serwisem programu ZALTAREN i serwisem urządzeń fiskalnych.";
                                MBox.Show(napis, "UWAGA!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            Logowanie.ZapiszDoLoguBiezacego("StarManager");
                            StartManager.Get().Start(szkoleniowaParametr, szkoleniowaParametrHasla, p_frmSplashScreen);

                            break;
                        }
                    case EnumRodzajAplikacji.Bramki://bramki
                        {
                            Logowanie.ZapiszDoLoguBiezacego("Start Bramek");
                            // Only the gate kind uses ObslugaBackground; logging, the
                            // configuration window and autostart come from the LOG, CONFIG and
                            // AUTOSTART parameters parsed above.
                            ObslugaBackground bg = new ObslugaBackground();
                            bg.UseGateLogger = CzyMaLogowac;
                            bg.Start(p_frmSplashScreen, CzyUruchomicKonfiguracjeBramkiOd,CzyAutoUruchomicBramki);

                            break;
                        }
                    case EnumRodzajAplikacji.Niebo://laska
                        {
                            Logowanie.ZapiszDoLoguBiezacego("Start opcji laska");
                            StartManager.Get().Start(szkoleniowaParametr, szkoleniowaParametrHasla, p_frmSplashScreen);

                            break;
                        }
                    case EnumRodzajAplikacji.Reklama:
                        {
                            Logowanie.ZapiszDoLoguBiezacego("Start reklamy");
                            StartManager.Get().Start(szkoleniowaParametr, szkoleniowaParametrHasla, p_frmSplashScreen);

                            break;
                        }
                    case EnumRodzajAplikacji.Niebo2:
                        {
                            Logowanie.ZapiszDoLoguBiezacego("Start opcji laska2");
                            StartManager.Get().Start(szkoleniowaParametr, szkoleniowaParametrHasla, p_frmSplashScreen);

                            break;
                        }
                    case EnumRodzajAplikacji.Hotel:
                        {
                            Logowanie.ZapiszDoLoguBiezacego("Start opcji hotel");
                            StartManager.Get().Start(szkoleniowaParametr, szkoleniowaParametrHasla, p_frmSplashScreen);

                            break;
                        }
                }

                // Reached after the chosen module returns. The fiscal printer loop, the lock-encoder
                // queue and the VTECH feed are stopped and the station lock is released before the
                // process exits with code 10.
                DrukarkaFiskalna.GlownaPetla.Zatrzymaj();
                Zamki.ObslugaKoderow.Stop();
                ExportDoFK.PetlaMuchy.Stop();

                Logowanie.ZapiszDoLoguBiezacego("Koniec pracy");

                // A failed release is only logged; the process still exits below.
                if (!SqlBlokady.Get().Zdejmij(EnumTypBlokadySQL.Stanowisko, KonfiguracjaPolaczenia.NrStanowiska))
                {
                    Logowanie.ZapiszDoLoguBiezacego("Nie powiodlo sie zdjecie blokady stanowiska " + KonfiguracjaPolaczenia.NrStanowiska);
                }

                BuforNew.Stop();

                // Exit code 10 ends the process, so the final two statements of Start run only
                // when an exception reached the catch below.
                Environment.Exit(10);
            }
            catch (Exception ex)
            {
                Wyjatki.ObsluzZWewnetrznymi(ex, Napisy.Napis("Błąd ogólny aplikacji"));
                Logowanie.ZapiszDoLoguBiezacegoExceptionZWewnetrznymi(ex);
            }

            // Reached only after an error in the block above, which is logged first; the caller
            // then receives 0.
            BuforNew.Stop();
            return 0;
        }

        #endregion

        #region Metody prywatne

        /// <summary>
        /// Loguje ostatnie nieoproksowane wyjątki
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Handler_CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Only logs; the exception is neither handled nor suppressed. Non-Exception objects
            // are written through ToString, and a null object adds nothing beyond the first line.
            Logowanie.ZapiszDoLoguBiezacego("Złapany niezłapany wyjątek");

            if (e.IsTerminating)//Jest to wyjątek powodujący zakończenie programu!
            {
                Logowanie.ZapiszDoLoguBiezacego("Aplikacja jest zamykana ze względu na niezłapany wyjątek");
            }

            if (e.ExceptionObject is Exception)//Jeżeli jest to wyjątek
            {
                Logowanie.ZapiszDoLoguBiezacegoExceptionZWewnetrznymi(e.ExceptionObject as Exception);
            }
            else
            {
                if (e.ExceptionObject != null)
                {
                    Logowanie.ZapiszDoLoguBiezacego(e.ExceptionObject.ToString());
                }
            }
        }

        /// <summary>
        /// Zamyka inne instancje programu aby zmienić pliki binarne
        /// </summary>
        private static void ZamknijInneInstancje()
        {
            // Every process whose name contains this text is killed, except the current one. A
            // process that cannot be read or killed is logged and skipped.
            System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcesses();
            foreach (System.Diagnostics.Process process in p)
            {
                try
                {
                    // ProcessName holds the bare name without the .exe extension, so the fixed
                    // text is matched as a substring. The Id test keeps the current process alive.
                    if (process.ProcessName.Contains("StartZALTARENGastronomia") && process.Id != System.Diagnostics.Process.GetCurrentProcess().Id)
                    {
                        process.Kill();
                    }
                }
                catch (Exception ex)
                {
                    Logowanie.ZapiszDoLoguBiezacegoExceptionZWewnetrznymi(ex);
                }
            }
        }
        
        /// <summary>
        /// Pobiera nowe pliki binarne bazy danych o ile sa wymagane. Zwraca liczbe nowych plikow. -1 błąd pobierania danych, 0-brak nowych plikow
        /// </summary>
        /// <returns></returns>
        private static Int32 PobierzBinariaZBazy(bool czyAktualizacja)
        {
            // Under a debugger no comparison is made and 0 is returned, so start-up goes on with
            // the local build.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                return 0;
            }
            Logowanie.ZapiszDoLoguBiezacego("Pobieranie binariów z bazy");
            // Files are fetched from the database and written into the upgrade folder under the
            // application data folder. Both helpers are handed to FrmAktualizacja, which does the
            // actual transfer.
            string     katalogDocelowy    = Path.Combine(Katalogi.DaneAplikacji, "upgrade");
            IPobieraniePliku pobieranie = MaperPobieraniaPliku.MapujPobieraniePliku(EnumSposobPobieraniaPlikow.BazaDanych);
            IUmieszczaniePliku umieszczanie = MaperUmieszczaniaPliku.MapujUmieszczaniePliku(EnumSposobUmieszczaniaPlikow.Katalog);
            umieszczanie.Konfiguruj(katalogDocelowy);
            Logowanie.ZapiszDoLoguBiezacego("Pobieranie skrótów plików z bazy");
            // Each row describes one program file: PLK_Nazwa, PLK_Hash and PLK_Wersja. An empty or
            // missing result means there is nothing to compare, and 0 is returned.
            System.Data.DataSet dsTemp = SQLDostep.SqlKomendy.PobierzSkrotyPlikow();

            if (dsTemp == null || dsTemp.Tables.Count == 0 || dsTemp.Tables[0].Rows.Count == 0)
            {
                return 0;
            }
            List<string> nazwyPlikow=new List<string>();

            foreach (System.Data.DataRow row in dsTemp.Tables[0].Rows)
            {
                nazwyPlikow.Add(row["PLK_Nazwa"].ToString().ToLower());
            }

            Logowanie.ZapiszDoLoguBiezacego("Rozpoczecie liczenia skrótów plików aplikacji");
            // The dialog gets the lowercased names and supplies the local file data as
            // PlikiProgramuAktualne, which is compared against the database rows below.
            FrmLiczenieSkrotow frmLiczenie = new FrmLiczenieSkrotow(nazwyPlikow);
            frmLiczenie.ShowDialog();
            DSPlikiAktualizacji dsPlikiAktualne = frmLiczenie.PlikiProgramuAktualne;
            // Case-insensitive lookups let FindBySciezkaWzgledna match database names whatever
            // their casing.
            dsPlikiAktualne.CaseSensitive = false;

            if (dsPlikiAktualne == null || dsPlikiAktualne.Pliki.Rows.Count == 0)
            {
                return 0;
            }
            Logowanie.ZapiszDoLoguBiezacego("Skończone liczenie skrótów");
            Logowanie.ZapiszDoLoguBiezacego("Badanie różnic w plikach");
            List<string> plikiDoPobraniaZBazy = new List<string>(); 
            int x = 1;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
            sb.AppendFormat("Pobieranie: \r\n");
            foreach (System.Data.DataRow rowPlikTemp in dsTemp.Tables[0].Rows)
            {
                string nazwa = Convert.ToString(rowPlikTemp["PLK_Nazwa"]);
                string hash = Convert.ToString(rowPlikTemp["PLK_Hash"]);
                string wersja = Convert.ToString(rowPlikTemp["PLK_Wersja"]);
                if (wersja.Length == 0 || wersja == "1.0.0.0")
                {
                    wersja = hash;
                }
                if (!string.IsNullOrEmpty(nazwa) && !string.IsNullOrEmpty(wersja))
                {
                    DSPlikiAktualizacji.PlikiRow rowPlikAktualny = dsPlikiAktualne.Pliki.FindBySciezkaWzgledna(nazwa);
                    // A file that is missing locally, or whose key differs, is queued for download
                    // and numbered in the log text.
                    if (rowPlikAktualny == null || rowPlikAktualny.Wersja != wersja)
                    {
                        plikiDoPobraniaZBazy.Add(nazwa);
                        sb.AppendFormat("[{0}]{1}\r\n", x++, nazwa);
                    }
                }

            }
            if (sb.Length > 0)
            {
                Logowanie.ZapiszDoLoguBiezacego(sb.ToString());
            }
            Logowanie.ZapiszDoLoguBiezacego("Koniec badania różnic w plikach");
            Logowanie.ZapiszDoLoguBiezacego("Badanie różnic w plikach (część druga)");
            // The second pass removes files compared by hash whose local copy already has the
            // database hash, so the list may get shorter here.
            SprawdzPonowniePliki(plikiDoPobraniaZBazy, dsTemp);
            Logowanie.ZapiszDoLoguBiezacego("Koniec badania różnic w plikach (część druga)");

            if (plikiDoPobraniaZBazy == null || plikiDoPobraniaZBazy.Count == 0)
            {
                return 0;
            }
            // This only informs the user; the differing files stay queued and the update may still
            // replace them.
            if (WersjaPlikow.CzyAplikacjaMaNowszePlikiNizBaza(dsPlikiAktualne, dsTemp, plikiDoPobraniaZBazy))
            {
                Logowanie.ZapiszDoLoguBiezacego("W katalogu są nowsze pliki niż w bazie danych (porównywanie po wersji plików)");
                MBox.Show(Napisy.Napis("W katalogu aplikacji znajdują się inne pliki aplikacji niż w bazie danych.") + Environment.NewLine +
                          Napisy.Napis("Aby aktualizować aplikację na innych stanowiskach wybierz opcję Aktualizacja aplikacji w Narzędziach aplikacji."), Napisy.Napis("Aktualizacja"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (czyAktualizacja)
            {
                // The marker file next to the executable skips the question and goes straight to
                // the download.
                if (File.Exists(Application.ExecutablePath.ToUpper().Replace("STARTS4HGASTRONOMIA.EXE", "NiePytajOAktualizacje.sem")))
                {
                    Logowanie.ZapiszDoLoguBiezacego("Aktualizacja bez pytania o wykonanie aktualizacji - NiePytajOAktualizacje=1");
                }
                else
                {
                    Logowanie.ZapiszDoLoguBiezacego("Pytanie o wykonanie aktualizacji");
                    DialogResult res = MessageBox.Show(Napisy.Napis("Czy chcesz wykonać aktualizację aplikacji na tym stanowisku?"), Napisy.Napis("Aktualizacja"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Declining leaves the old files in place; 0 tells Start to continue without
                    // restarting.
                    if (res == DialogResult.No)
                    {
                        return 0;
                    }
                }

                FrmAktualizacja frmAktualizacja = new FrmAktualizacja(plikiDoPobraniaZBazy, pobieranie, umieszczanie);
                if (plikiDoPobraniaZBazy.Count > 0)
                {
                    try
                    {
                        // The splash is closed first so it does not stay above the modal update
                        // dialog.
                        if (_frmSplashScreen != null)
                        {
                            _frmSplashScreen.Close();
                        }
                        frmAktualizacja.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        umieszczanie.UsunNieuzytePliki();
                        Wyjatki.Obsluz(ex, Napisy.Napis("Wystąpił problem podczas pobierania plików wymaganych do uruchomienia aplikacji"));
                        Logowanie.ZapiszDoLoguBiezacegoExceptionZWewnetrznymi(ex);
                        return 0;
                    }
                    finally
                    {
                        frmAktualizacja.Close();
                        frmAktualizacja.Dispose();
                    }
                }
            }
            // The count is taken after the download, so it is the number of files that differed,
            // not a confirmation that each one was written. With NOUPGRADE nothing is downloaded,
            // so 0 is returned and startup continues on the files already present.
            return czyAktualizacja ? plikiDoPobraniaZBazy.Count : 0;
        }

        /// <summary>
        /// Procedura sprawdzi wymagane pliki a także skróty i wersje plików oraz usunie niepotrzebne pliki z listy plików do pobrania
        /// </summary>
        /// <param name="plikiDoPobraniaZBazy"></param>
        /// <param name="dsTemp"></param>
        private static void SprawdzPonowniePliki(List<string> plikiDoPobraniaZBazy, System.Data.DataSet dsTemp)
        {
            // Nothing to check on a null or empty list; the caller's list is edited in place.
            if (plikiDoPobraniaZBazy == null || plikiDoPobraniaZBazy.Count == 0)
            {
                return;
            }
            List<string> plikiDodatkowe=new List<string>();

            foreach (string plikTemp in plikiDoPobraniaZBazy)
            {
                System.Data.DataRow rekord = PobierzRekordPliku(plikTemp, dsTemp);
                if (rekord != null)
                {
                    string hash = Convert.ToString(rekord["PLK_Hash"]);
                    string wersja = Convert.ToString(rekord["PLK_Wersja"]);
                    // Only files compared by hash are checked again, meaning those whose version
                    // was empty or equal to the hash. A file with a real version different from
                    // its hash stays queued.
                    if (hash.Length > 0 && wersja.Length > 0 && hash != wersja)
                    {
                        continue;
                    }
                    string sciezkaPliku = Path.Combine(Application.StartupPath, plikTemp);
                    if (File.Exists(sciezkaPliku))
                    {
                        string skrot = GeneratorSkrotuPlikow.PobierzSkrotPliku(sciezkaPliku);
                        // A local file whose hash already matches the database needs no download.
                        // The comparison is an exact, case-sensitive string match.
                        if (skrot.Equals(hash))
                        {
                            plikiDodatkowe.Add(plikTemp);
                        }
                    }
                }
            }
            // Matches are collected first and removed afterwards, because changing a List inside
            // its own foreach throws an InvalidOperationException.
            foreach (string plik in plikiDodatkowe)
            {
                try
                {
                    Logowanie.ZapiszDoLoguBiezacego("Zbędnie pobierany plik: "+plik);
                    plikiDoPobraniaZBazy.Remove(plik);
                }
                catch
                {
                }
            }
        }

        private static System.Data.DataRow PobierzRekordPliku(string plikTemp, System.Data.DataSet dsPliki)
        {
            // Null or empty input gives null, and the caller then skips that file.
            if (string.IsNullOrEmpty(plikTemp) || dsPliki == null || dsPliki.Tables.Count == 0 || dsPliki.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            foreach (System.Data.DataRow row in dsPliki.Tables[0].Rows)
            {
                string nazwa = Convert.ToString(row["PLK_Nazwa"]);
                // A linear scan that returns the first row whose name matches exactly, case
                // included; duplicate names after the first are never returned.
                if (!string.IsNullOrEmpty(nazwa) && nazwa.Equals(plikTemp))
                {
                    return row;
                }
            }
            return null;
        }

        #endregion
    }
}
