/*
 * Loads the program's working data from the SQL database into the static state of DanePobraneKlasa
 * and Narzedzia.Parametry, running consistency checks along the way. Pobierz sets up the shared
 * connection m_polaczenie and checks program and database versions once per process. It then
 * updates the S4HSerwis service from a bundled zip, applies pending replacements, and reads
 * dictionaries, reservation lists, SQL Server settings, semaphore switches and licence features in
 * a fixed order. Later steps read what earlier ones filled, such as StanowiskaSprzedazy, Lokale,
 * Zasoby and PobranaLicencja. Most failures are shown to the user or swallowed, and every finished
 * run returns true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid;

namespace DanePobrane
{
    public static partial class DanePobraneKlasa
    {
        public static bool Pobierz()
		{
            // Temporary files are removed first; then m_polaczenie is replaced by what
            // SqlExec.Polacz returns for it, and every later query goes through that connection.
            UsunZbednePlikiTymczasowe();

            m_polaczenie = SQLDostep.SqlExec.Polacz(m_polaczenie);

		    // The version checks run once per process: the static flag is set only at the end of
		    // this block, so later calls skip straight to the service update. If anything in the
		    // block throws, the flag stays false and the checks repeat on the next call.
		    if (!m_bCzyByloSprawdzanieWersji)
            {
                string wersjaKasy = Narzedzia.DaneStale.WersjaProgramu;

                // Any non-empty NOVERCHECK value turns off both the version logging and the
                // library file comparison; the database version check below still runs.
                if ( Narzedzia.Semafory._WartoscSemafora("NOVERCHECK").Length == 0 )
                {
                    m_logBiezacy.Zapisz(wersjaKasy);
                    // The program version goes to the local log and to the database log before any
                    // file is compared.
                    SQLDostep.SqlKomendy.spLOG_Zapisz(m_polaczenie, 0, 255, 1, Narzedzia.Parametry.STAID, 0, string.Empty, wersjaKasy); 

                    string bledne = string.Empty;
                    // Each PorownajWersjePliku result is appended to one string, so all
                    // mismatching libraries are reported in a single error box; an empty total
                    // shows nothing.
                    bledne += PorownajWersjePliku("Aplikacja.dll", wersjaKasy);
                    bledne += PorownajWersjePliku("Bazowe.dll", wersjaKasy);
                    bledne += PorownajWersjePliku("Bramki.dll", wersjaKasy);
                    bledne += PorownajWersjePliku("DrukarkaFiskalna.dll", wersjaKasy);
                    bledne += PorownajWersjePliku("Kontrolki.dll", wersjaKasy);
                    bledne += PorownajWersjePliku("Licencja.dll", wersjaKasy);
                    bledne += PorownajWersjePliku("Narzedzia.dll", wersjaKasy);
                    bledne += PorownajWersjePliku("Podstawa.dll", wersjaKasy);
                    bledne += PorownajWersjePliku("PrintSpooler.dll", wersjaKasy);
                    bledne += PorownajWersjePliku("SQLDostep.dll", wersjaKasy);
                    bledne += PorownajWersjePliku("Zestawienia.dll", wersjaKasy);
                    if ( bledne.Length > 0 )
                        MBoxPOSChef.PokazKomunikatBledu(bledne);
                }


                string wersjaStartowa = SQLDostep.SqlKomendy.WersjaBazyStarted(m_polaczenie);
                string wersjaKoncowa = SQLDostep.SqlKomendy.WersjaBazyFinished(m_polaczenie);
                // Equal started and finished versions are taken as a consistent database, and that
                // value becomes _WersjaBazy unchanged.
                if ( wersjaStartowa == wersjaKoncowa )
                {
                    _WersjaBazy = wersjaStartowa;
                }
                else
                {
                    MessageBox.Show(Narzedzia.Napisy.Napis("Uwaga") + "\r\n"
                                + Narzedzia.Napisy.Napis("Istnieje podejrzenie rozspójnienia struktury bazy danych.") + "\r\n"
                                + Narzedzia.Napisy.Napis("Prawdopodobnie aktualizacja bazy nie została ukończona.") + "\r\n"
                                + Narzedzia.Napisy.Napis("Skontaktuj się ze sprzedawcą w celu naprawy bazy."), 
                                    Narzedzia.Napisy.Napis("Kontrola spójności programu"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // On a mismatch both values are kept, joined by a dash. The history entry and
                    // the period check below therefore see e.g. "A-B" instead of a single version.
                    _WersjaBazy = wersjaStartowa + "-" + wersjaKoncowa;
                }
                SQLDostep.SqlKomendy.ZapiszHistorieWersji(m_polaczenie, wersjaKasy, _WersjaBazy);
                string versionNumber =  Narzedzia.DaneStale.WersjaProgramu;
                string[] wersja = versionNumber.Split('.');
                if (wersja.Length > 0)
                {
                    int wsp1 = 0;
                    int wsp2 = 0;
                    try
                    {
                        // The last dot-separated part of the program version must equal the four
                        // characters at positions 4 to 7 of _WersjaBazy. E.g. a program version
                        // ending in ".1234" matches a database version whose fifth to eighth
                        // characters are "1234".
                        string wspx = wersja[wersja.Length-1];
                        wsp1 = Convert.ToInt32(wspx);
                        string wspy = _WersjaBazy.Substring(4, 4);
                        wsp2 = Convert.ToInt32(wspy);
                    }
                    catch
                    {
                        // This branch is reached by a non-numeric part or by a _WersjaBazy shorter
                        // than eight characters. 0 and -1 can never be equal, so the mismatch
                        // warning follows.
                        wsp1 = 0;
                        wsp2 = -1;
                    }
                    // Under an attached debugger the warning is not shown; in either case loading
                    // continues.
                    if (wsp1 != wsp2 && !System.Diagnostics.Debugger.IsAttached)
                    {
                        MessageBox.Show(Narzedzia.Napisy.Napis("Uwaga") + "\r\n"
                                    + Narzedzia.Napisy.Napis("Istnieje podejrzenie rozspójnienia struktury bazy danych z programem.") + "\r\n"
                                    + Narzedzia.Napisy.Napis("Baza jest z innego okresu niż program.") + "\r\n"
                                    + Narzedzia.Napisy.Napis("Wersja bazy") + ": " + _WersjaBazy + "\r\n"
                                    + Narzedzia.Napisy.Napis("Wersja programu") + ": " + Narzedzia.DaneStale.WersjaProgramu + "\r\n"
                                    + Narzedzia.Napisy.Napis("Skontaktuj się ze sprzedawcą w celu naprawy programu."), 
                                        Narzedzia.Napisy.Napis("Kontrola spójności programu"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                m_bCzyByloSprawdzanieWersji = true;
            }
            // The service update is skipped only when this semaphore is exactly "1"; it also needs
            // S4HSerwis.zip next to the program.
            if (Narzedzia.Semafory._WartoscSemafora("S4HSerwis.DontUpdate") != "1")
            {
                string pathApplicationFiles = System.IO.Path.Combine(Application.StartupPath, "S4HSerwis.zip");
                if (System.IO.File.Exists(pathApplicationFiles))
                {
                    try
                    {
                        // The installation folder is taken from the service's ImagePath in the
                        // registry; without the service key nothing is updated.
                        Microsoft.Win32.RegistryKey sK = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\S4HSerwis");
                        if (sK != null)
                        {
                            // A missing ImagePath value throws here; the outer catch then ends the
                            // update without a message.
                            string keyValue = sK.GetValue("ImagePath").ToString();
                            sK.Close();
                            string installationPath = keyValue.Replace(@"S4HSerwis.exe", string.Empty);
                            // Strips the surrounding quotes. E.g. "D:\Svc\S4HSerwis.exe" written
                            // with quotes becomes "D:\Svc\ plus a closing quote after the Replace,
                            // and D:\Svc\ after dropping the first and last characters. Values of
                            // three characters or fewer stay as they are.
                            if (installationPath.Length > 3)
                            {
                                installationPath = installationPath.Substring(1);
                                installationPath = installationPath.Substring(0, installationPath.Length - 1);
                            }
                            // Unpacked files and a copy of the last applied zip are kept in the
                            // S4HSerwisUpdate folder under Katalogi.DaneAplikacji, which is
                            // created when missing.
                            string pathLocalUserFiles = System.IO.Path.Combine(Narzedzia.Katalogi.DaneAplikacji, "S4HSerwisUpdate");

                            if (!System.IO.Directory.Exists(pathLocalUserFiles))
                                System.IO.Directory.CreateDirectory(pathLocalUserFiles);

                            bool requestUpdate = true;
                            #region compare S4HSerwis.zip
                            // If the cached zip has the same MD5 as the bundled one, that zip was
                            // already applied and nothing is unpacked or copied. Without a cached
                            // zip the update always runs.
                            if (System.IO.File.Exists(System.IO.Path.Combine(pathLocalUserFiles, "S4HSerwis.zip")))
                            {
                                string hash1 = string.Empty;
                                string hash2 = string.Empty;
                                using (var md5 = System.Security.Cryptography.MD5.Create())
                                {
                                    using (var stream = System.IO.File.OpenRead(System.IO.Path.Combine(pathLocalUserFiles, "S4HSerwis.zip")))
                                    {
                                        // Hashes become lowercase hex without dashes, e.g. bytes
                                        // 0A-1B give "0a1b", so the two strings compare directly.
                                        hash1 = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
                                    }
                                }
                                using (var md5 = System.Security.Cryptography.MD5.Create())
                                {
                                    using (var stream = System.IO.File.OpenRead(System.IO.Path.Combine(Application.StartupPath, "S4HSerwis.zip")))
                                    {
                                        hash2 = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
                                    }
                                }
                                if (hash1 == hash2)
                                    requestUpdate = false;
                            }
                            #endregion
                            if (requestUpdate)
                            {
                                System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController();
                                service.ServiceName = "S4HSerwis";
                                // pausedService records that this code stopped the service, so the
                                // finally block starts only a service that was running before. It
                                // is set before Stop, so a failed stop still leads to a start
                                // attempt.
                                bool pausedService = false;
                                try
                                {
                                    if (service.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                                    {
                                        pausedService = true;
                                        service.Stop();
                                        // Waiting for Stopped means the service no longer runs
                                        // when its files are replaced.
                                        service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped);
                                    }
                                }
                                catch { }
                                
                                try
                                {
                                Narzedzia.PlikZip pz = new Narzedzia.PlikZip();
                                // Unpacks the bundled zip into the cache folder. The folder path
                                // is passed by ref, so Wypakuj may change it, and later steps use
                                // whatever value comes back.
                                pz.Wypakuj(System.IO.Path.Combine(Application.StartupPath, "S4HSerwis.zip"), ref pathLocalUserFiles);
                                #region compare S4HSerwis.exe
                                string hashLocal = string.Empty;
                                if (System.IO.File.Exists(System.IO.Path.Combine(pathLocalUserFiles, "S4HSerwis.exe")))
                                {
                                    using (var md5 = System.Security.Cryptography.MD5.Create())
                                    {
                                        using (var stream = System.IO.File.OpenRead(System.IO.Path.Combine(pathLocalUserFiles, "S4HSerwis.exe")))
                                        {
                                            hashLocal = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
                                        }
                                    }
                                }
                                string hashUserPath = string.Empty;
                                if (System.IO.File.Exists(System.IO.Path.Combine(installationPath, "S4HSerwis.exe")))
                                {
                                    using (var md5 = System.Security.Cryptography.MD5.Create())
                                    {
                                        using (var stream = System.IO.File.OpenRead(System.IO.Path.Combine(installationPath, "S4HSerwis.exe")))
                                        {
                                            hashUserPath = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
                                        }
                                    }
                                }
                                // Files are copied to the installation folder only when the
                                // unpacked S4HSerwis.exe differs from the installed one. A missing
                                // file hashes to an empty string, so an unpacked exe with no
                                // installed one also triggers the copy.
                                if (hashUserPath != hashLocal)
                                {
                                    foreach (string filename in System.IO.Directory.GetFiles(pathLocalUserFiles))
                                    {
                                        if (filename.ToUpper() != "S4HSERWIS.ZIP")
                                            System.IO.File.Copy(filename, System.IO.Path.Combine(installationPath, System.IO.Path.GetFileName(filename)), true);
                                    }
                                }
                                #endregion
                                // The bundled zip is cached only after unpacking and copying
                                // succeeded. If either throws, the hashes still differ and the
                                // update is retried on the next start.
                                System.IO.File.Copy(System.IO.Path.Combine(Application.StartupPath, "S4HSerwis.zip"), System.IO.Path.Combine(pathLocalUserFiles, "S4HSerwis.zip"), true);

                                }
                                finally
                                {
                                    // Runs even when unpacking or copying failed, so a failed
                                    // update does not leave the service stopped.
                                    if (pausedService)
                                        service.Start();
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }
            }

            #region download global
            // Server time minus two minutes is stored before the dictionaries below are read. It
            // is reset to DateTime.MinValue once the local lists have loaded, unless loading fails
            // before that point.
            m_dtUstawionaDataOdczytuTabeli = SQLDostep.SqlKomendy.CzasSQLMinus2Minuty(m_polaczenie);

            // A failed semaphore table check is reported but does not stop loading.
            if (!SQLDostep.SqlKomendy.KontrolaSemafora(m_polaczenie))
                MBoxPOSChef.Show(Narzedzia.Napisy.Napis("Błąd kontroli tabeli semaforów"), System.Windows.Forms.MessageBoxIcon.Error);

            DataSet ds = SQLDostep.SqlKomendy.AZA_Lista(m_polaczenie);
            // Each pending article replacement runs in its own try. A SQLDostepException is shown
            // with both article names and the loop moves on; other exception types leave Pobierz.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    try
                    {
                        SQLDostep.SqlKomendy.spART_Podmiana(m_polaczenie, Narzedzia.WalkaZNullami.Int2Int(dr["ART_IDUsuwany"]), Narzedzia.WalkaZNullami.Int2Int(dr["ART_IDZastepujacy"]));
                    }
                    catch (SQLDostep.SQLDostepException ex)
                    {
                        string message = Narzedzia.Napisy.Napis("Nie można zamienić artykułów") + "\r\n"
                                       + Narzedzia.Napisy.Napis("artykuł usuwany") + ": " + Narzedzia.WalkaZNullami.String2String(dr["ART_NazwaUsuwany"]) + "\r\n"
                                       + Narzedzia.Napisy.Napis("artykuł zastępujący") + ": " + Narzedzia.WalkaZNullami.String2String(dr["ART_NazwaZastepujacy"]) + "\r\n"
                                       + ex._Opis;
                        MBoxPOSChef.Show(message, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }

            // Contractors follow the same pattern: UKONID is replaced by ZKONID, and the logged-in
            // employee's ID is passed with each replacement.
            DataSet ds2 = SQLDostep.SqlKomendy.KZK_Lista(m_polaczenie);
            if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count > 0)
                foreach (DataRow dr in ds2.Tables[0].Rows)
                {
                    try
                    {
                        SQLDostep.SqlKomendy.PodmianaKontrahenta(m_polaczenie, Narzedzia.WalkaZNullami.Int2Int(dr["UKONID"]), Narzedzia.WalkaZNullami.Int2Int(dr["ZKONID"]), ZalogowanyUzytkownik.IDPracownika);
                    }
                    catch (SQLDostep.SQLDostepException ex)
                    {
                        string message = Narzedzia.Napisy.Napis("Nie można zamienić kontrahentów") + "\r\n"
                                       + Narzedzia.Napisy.Napis("kontrahent usuwany") + ": " + Narzedzia.WalkaZNullami.String2String(dr["UNazwa"]) + "\r\n"
                                       + Narzedzia.Napisy.Napis("kontrahent zastępujący") + ": " + Narzedzia.WalkaZNullami.String2String(dr["ZNazwa"]) + "\r\n"
                                       + ex._Opis;
                        MBoxPOSChef.Show(message, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }

            // ds2 is reused for the contractors to anonymize; each AKONID is handled separately
            // with the same per-row error handling.
            ds2 = SQLDostep.SqlKomendy.KZK_ListaAnonimizowanych(m_polaczenie);
            if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count > 0)
                foreach (DataRow dr in ds2.Tables[0].Rows)
                {
                    try
                    {
                        SQLDostep.SqlKomendy.AnonimizujKontrahenta(m_polaczenie, Narzedzia.WalkaZNullami.Int2Int(dr["AKONID"]), ZalogowanyUzytkownik.IDPracownika);
                    }
                    catch (SQLDostep.SQLDostepException ex)
                    {
                        string message = Narzedzia.Napisy.Napis("Nie można anonimizować kontrahentów") + "\r\n"
                                       + Narzedzia.Napisy.Napis("kontrahent anonimizowany") + ": " + Narzedzia.WalkaZNullami.String2String(dr["ANazwa"]) + "\r\n"
                                       + ex._Opis;
                        MBoxPOSChef.Show(message, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }

            // Street replacements follow the same pattern; the last argument of spULI_PodmianaByID
            // is always true here.
            ds = SQLDostep.SqlKomendy.UZU_Lista(m_polaczenie);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    try
                    {
                        SQLDostep.SqlKomendy.spULI_PodmianaByID(m_polaczenie, Narzedzia.WalkaZNullami.Int2Int(dr["ULI_IDUsuwany"]), Narzedzia.WalkaZNullami.Int2Int(dr["ULI_IDZastepujacy"]), true);
                    }
                    catch (SQLDostep.SQLDostepException ex)
                    {
                        string message = Narzedzia.Napisy.Napis("Nie można zamienić ulic") + "\r\n"
                                       + Narzedzia.Napisy.Napis("ulica usuwana") + ": " + Narzedzia.WalkaZNullami.String2String(dr["ULI_NazwaUsuwany"]) + "\r\n"
                                       + Narzedzia.Napisy.Napis("ulica zastępująca") + ": " + Narzedzia.WalkaZNullami.String2String(dr["ULI_NazwaZastepujacy"]) + "\r\n"
                                       + ex._Opis;
                        MBoxPOSChef.Show(message, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
            #endregion

            int iLiczbaLokali = 0;

            #region download local
            DataSet zawartoscKalendarza_ds;
            // Any exception in this block shows only its message and skips the rest of the local
            // lists. Pobierz still goes on with the next section and returns true.
            try
            {
                DataSet zawartoscEAN_ds = ArtykulyCechy;
                DataSet zawartoscAXR_ds = ArtykulyRodzaje;
                DataSet zawartoscPF1_ds = ArtykulyTypCeny;
                DataSet zawartoscCNK_ds = Cenniki;
                DataSet zawartoscFPL_ds = FormyPlatnosci;

                // FPLIDPisujacaStraty ends as 0 when no payment form describes losses, as that
                // form's FPL_ID when exactly one does, and as -1 when two or more do. The second
                // match finds a non-zero value and sets -1, which later matches keep.
                FPLIDPisujacaStraty = 0;
                // Only the null check uses zawartoscFPL_ds; the loop itself reads the
                // FormyPlatnosci property again.
                if (zawartoscFPL_ds != null)
                    foreach (Zestawienia.DataSety.DSFormyPlatnosci.FPL_FormyPlatnosciRow drFPL in FormyPlatnosci.FPL_FormyPlatnosci)
                    {
                        if (drFPL.FPL_CzyOpisujeStraty)
                        {
                            if (FPLIDPisujacaStraty == 0)
                                FPLIDPisujacaStraty = drFPL.FPL_ID;
                            else
                                FPLIDPisujacaStraty = -1;
                        }
                        // For forms with an authorization method, that method's SAU_SATID is
                        // looked up. A value of 49 switches CzyMamyAutoryzacjeTORVADOR on, and
                        // nothing here switches it off.
                        if (!drFPL.IsFPL_SAUIDNull() && drFPL.FPL_SAUID > 0)
                        {
                            DataSet spCdnConfig = SQLDostep.SqlKomendy.fnSAU_SposobyAutoryzacjiTransakcji(m_polaczenie, drFPL.FPL_SAUID);
                            if (spCdnConfig != null && spCdnConfig.Tables[0].Rows.Count > 0)
                                if (Narzedzia.WalkaZNullami.Int2Int(spCdnConfig.Tables[0].Rows[0]["SAU_SATID"]) == 49)
                                    Narzedzia.Parametry.CzyMamyAutoryzacjeTORVADOR = true;
                        }
                    }
                // Only the property read matters in these lines: zawartoscFPL_ds is overwritten by
                // the next assignment without being used.
                zawartoscFPL_ds = FormyRabatowania;

                zawartoscFPL_ds = GrupyDokumentow;

                zawartoscFPL_ds = GrupyDokumentowPrzypisanedoDOR;

                zawartoscFPL_ds = JednostkiMiary;

                zawartoscFPL_ds = KierunkiRozchodowMagazynowych;

                zawartoscFPL_ds = Kontrahenci;

                zawartoscFPL_ds = PomieszczeniaDodatkowe;

                DataSet DSLZA_LokaleZablokowane = Lokale;
                int iLiczbaAktywnychLokali = 0;
                // Counts venues that have hotel rooms and are not blocked; two or more make the
                // hotel multi-venue, and zero or one clears the flag. E.g. three hotel venues with
                // one blocked give 2 and set CzyHotelWieloobiektowy.
                if (DSLZA_LokaleZablokowane != null && DSLZA_LokaleZablokowane.Tables.Count > 0)
                {
                    int iLiczbaLokalow = DSLZA_LokaleZablokowane.Tables[0].Rows.Count;
                    foreach (DataRow drLokal in DSLZA_LokaleZablokowane.Tables[0].Rows)
                    {
                        if (Narzedzia.WalkaZNullami.Bool2Bool(drLokal["LOK_CzyMaPokojeHotelowe"]) && !Narzedzia.WalkaZNullami.Bool2Bool(drLokal["LOK_CzyZablokowany"]))
                            iLiczbaAktywnychLokali += 1;
                    }
                }

                if (iLiczbaAktywnychLokali > 1)
                    Narzedzia.Parametry.CzyHotelWieloobiektowy = true;
                else
                    Narzedzia.Parametry.CzyHotelWieloobiektowy = false;

                zawartoscFPL_ds = Magazyny;
                _CzyPokazywacGospodarkeMagazynowa = SQLDostep.SqlKomendy.fnLOK_CzyPokazywacGospodarkeMagazynowa(m_polaczenie, ZalogowanyUzytkownik.IDPracownika);
                zawartoscFPL_ds = MocUprawnien;

                zawartoscFPL_ds = Operatorzy;

                zawartoscFPL_ds = RodzajeDokumentow;

                zawartoscFPL_ds = StanowiskaSprzedazy;

                zawartoscFPL_ds = TypyOtwarcRachunkow;
                if (zawartoscFPL_ds != null && zawartoscFPL_ds.Tables.Count > 0)
                {
                    // Any opening type whose receipt copy count is above zero, with null counted
                    // as 0, sets _CzyIloscWydrukowRachunkowZaleznaOdTOR. The flag is only ever set
                    // to true here.
                    DataRow[] rows = ((Zestawienia.DataSety.DSTypyOtwarcRachunkow)zawartoscFPL_ds).TOR_TypyOtwarciaRachunku.Select("isnull(TOR_IloscEgzemplarzyWydrukuRachunku,0) > 0");
                    if (rows.Length > 0)
                        _CzyIloscWydrukowRachunkowZaleznaOdTOR = true;

                    // Rebuilt on each call; only opening types with a pre-opening authorization
                    // method above zero get an entry, keyed by TOR_ID.
                    SposobyAutoryzacjiPrzypisaneDoTOR.Clear();
                    foreach (Zestawienia.DataSety.DSTypyOtwarcRachunkow.TOR_TypyOtwarciaRachunkuRow dr in ((Zestawienia.DataSety.DSTypyOtwarcRachunkow)zawartoscFPL_ds).TOR_TypyOtwarciaRachunku)
                    {
                        if (dr.TOR_SAUIDPrzedOtwarciem > 0)
                            SposobyAutoryzacjiPrzypisaneDoTOR.Add(dr.TOR_ID, dr.TOR_SAUIDPrzedOtwarciem);
                    }
                }

                zawartoscFPL_ds = TypyZamknieciaRachunku;

                zawartoscFPL_ds = Wagi;

                zawartoscFPL_ds = Waluty;

                zawartoscFPL_ds = VAT;

                zawartoscFPL_ds = Panstwa;

                zawartoscFPL_ds = SposobyPotwierdzeniaRezewacji;

                zawartoscFPL_ds = Zabiegi;

                zawartoscFPL_ds = Zasoby;

                zawartoscFPL_ds = RodzajeZasobow;

                zawartoscFPL_ds = TypySystemowZewnetrznych ;

                zawartoscFPL_ds = UslugiDodatkowe;

                zawartoscFPL_ds = SposobyWycenyRezerwacji;

                // VAT rates of other countries come back as one flat list; the loop below groups
                // consecutive rows with the same VAT_PANID into one DSVAT per country.
                zawartoscFPL_ds = SQLDostep.SqlKomendy.ListaVATDlaInnychPanstw(m_polaczenie);
                ObslugaSemafora.eventZmianaPRC += new EventHandler(ObslugaSemafora_eventZmianaPRC);
                if (zawartoscFPL_ds != null && zawartoscFPL_ds.Tables.Count > 0 && zawartoscFPL_ds.Tables[0].Rows.Count > 0)
                {
                    ListaStawekVATDlaInnychPanstw.Clear();
                    short liczbaKrajow = 0;
                    Zestawienia.DataSety.DSVAT vat = new Zestawienia.DataSety.DSVAT(); 
                    foreach (DataRow drv in zawartoscFPL_ds.Tables[0].Rows)
                    {
                        // liczbaKrajow holds the current country ID, not a count. A new ID closes
                        // the current group, except on the first row, where 0 means no group has
                        // started yet. E.g. IDs 5,5,7 add two rows to one set, store it under 5 on
                        // reaching 7, then start a new set for 7. The grouping relies on rows
                        // arriving sorted by country.
                        if (liczbaKrajow != Narzedzia.WalkaZNullami.Short2Short(drv["VAT_PANID"]))
                        {
                            if (liczbaKrajow == 0)
                            {
                                liczbaKrajow = Narzedzia.WalkaZNullami.Short2Short(drv["VAT_PANID"]);
                            }
                            else
                            {
                                ListaStawekVATDlaInnychPanstw.Add(liczbaKrajow, vat);
                                vat = new Zestawienia.DataSety.DSVAT();
                                liczbaKrajow = Narzedzia.WalkaZNullami.Short2Short(drv["VAT_PANID"]);
                            }
                        }
                        vat.VAT_VAT.AddVAT_VATRow(
                                            Narzedzia.WalkaZNullami.Int2Int(drv["VAT_ID"]),
                                            Narzedzia.WalkaZNullami.Int2Int(drv["VAT_Okres"]),
                                            Narzedzia.WalkaZNullami.Byte2Byte(drv["VAT_Nr"]),
                                            Narzedzia.WalkaZNullami.String2String(drv["VAT_Symbol"]),
                                            Narzedzia.WalkaZNullami.Decimal2Decimal(drv["VAT_Procent"]),
                                            Narzedzia.WalkaZNullami.DateTime2DateTime(drv["VAT_DataOd"]),
                                            Narzedzia.WalkaZNullami.DateTime2DateTime(drv["VAT_DataDo"]),
                                            Narzedzia.WalkaZNullami.Bool2Bool(drv["VAT_CzyZwolniona"]),
                                            Narzedzia.WalkaZNullami.Bool2Bool(drv["VAT_CzyNiePodlega"]),
                                            Narzedzia.WalkaZNullami.Bool2Bool(drv["VAT_CzyStawkaDlaRolnika"]));
                    }
                    // The last group is stored after the loop, since no later ID change closes it.
                    if (vat.VAT_VAT.Rows.Count > 0)
                    {
                        ListaStawekVATDlaInnychPanstw.Add(liczbaKrajow, vat);
                        vat = new Zestawienia.DataSety.DSVAT();
                    }
                }

                // Table names are indexed by STO_ID; the list is cleared first, so it holds only
                // the latest read.
                zawartoscFPL_ds = SQLDostep.SqlKomendy.ListaStolikowWszystkich(m_polaczenie);
                if (zawartoscFPL_ds != null && zawartoscFPL_ds.Tables.Count > 0)
                {
                    ListaNazwStolikow.Clear();
                    foreach (DataRow dr in zawartoscFPL_ds.Tables[0].Rows)
                    {
                        ListaNazwStolikow.Add(Narzedzia.WalkaZNullami.Int2Int(dr["STO_ID"]), Narzedzia.WalkaZNullami.String2String(dr["STO_Nazwa"]));
                    }
                }

                zawartoscKalendarza_ds = SQLDostep.SqlKomendy.PobierzKalendarz(m_polaczenie);
                if (zawartoscKalendarza_ds != null && zawartoscKalendarza_ds.Tables.Count > 0)
                {
                    // Only the date part of each KAL_Data is added to ListaSwiat.
                    foreach(DataRow dr in zawartoscKalendarza_ds.Tables[0].Rows)
                        Kontrolki.ParametryKontrolek.ListaSwiat.Add(Narzedzia.WalkaZNullami.DateTime2DateTime(dr["KAL_Data"]).Date);
                }

                FunkcjeNowegoPosa = SQLDostep.SqlKomendy.ListaFunkcjiNowegoPOS(m_polaczenie);
                if (FunkcjeNowegoPosa != null)
                {
                    // A new SortedList maps each PUF_ID to PUF_EnumFunkcjeID. A repeated PUF_ID
                    // makes Add throw and ends this block through the catch below.
                    PowiazanieNowychFunkcjiPosZeStarymi = new SortedList<int, int>();
                    foreach (DataRow dr in FunkcjeNowegoPosa.Tables[0].Rows)
                    {
                        PowiazanieNowychFunkcjiPosZeStarymi.Add(Narzedzia.WalkaZNullami.Int2Int(dr["PUF_ID"]), Narzedzia.WalkaZNullami.Int2Int(dr["PUF_EnumFunkcjeID"]));
                    }
                }

                OpisyStorn = SQLDostep.SqlKomendy.ListaOpisowStorn(m_polaczenie);
                // CzyMamyOpisyStorn is set only when ListaOpisowStorn returns at least one row; an
                // empty list does not clear it.
                if (OpisyStorn != null && OpisyStorn.Tables[0].Rows.Count > 0)
                    Narzedzia.Parametry.CzyMamyOpisyStorn = true;

 
                ListaZdefiniowanychPulpitow.Clear();
 
                zawartoscFPL_ds = SQLDostep.SqlKomendy.ListaPulpitow(m_polaczenie);
                if (zawartoscFPL_ds != null)
                    foreach (DataRow dr in zawartoscFPL_ds.Tables[0].Rows)
                    {
                        ListaZdefiniowanychPulpitow.Add(Narzedzia.WalkaZNullami.Int2Int(dr["PUL_ID"]));
                    }

                ObiektyNowegoPosa = SQLDostep.SqlKomendy.ListaObiektowNowegoPOS(m_polaczenie);

                PobierzParametryDodatkowe();

                Narzedzia.Parametry.CzyPokazywacKlawiszPonownegoWydrukuKK = SQLDostep.SqlKomendy.CzyDrukujemyPotwierdzeniaKK(m_polaczenie);

                PrzyczynyPobytu = SQLDostep.SqlKomendy.PobierzPOP(m_polaczenie);

                RodzajePobytu = new Zestawienia.DataSety.DSRodzajePobytu();
                // Each part of RodzajePobytu is merged from its own query into a fresh dataset,
                // with an ID of 0 passed to the RXP, RXU, RXZ and RXL queries.
                RodzajePobytu.Pobyty.Merge(SQLDostep.SqlKomendy.PobierzROP(m_polaczenie).Tables[0]);
                RodzajePobytu.PosilkiPobytu.Merge(SQLDostep.SqlKomendy.PobierzRXP(m_polaczenie, 0).Tables[0]);
                RodzajePobytu.UslugiPobytu.Merge(SQLDostep.SqlKomendy.PobierzRXU(m_polaczenie, 0).Tables[0]);
                RodzajePobytu.Zabiegi.Merge(SQLDostep.SqlKomendy.PobierzRXZ(m_polaczenie, 0).Tables[0]); // (2010-01-12) nie okreslone dokladnie skad pobrac ID Dlateg Z0!
                RodzajePobytu.RXL.Merge(SQLDostep.SqlKomendy.PobierzRXL(m_polaczenie, 0).Tables[0]);
                RodzajePobytu.RXB.Merge(SQLDostep.SqlKomendy.PobierzRXB(m_polaczenie).Tables[0]);
                // The flag is on exactly when RXB returned rows.
                Narzedzia.Parametry.CzyUzywamWyjatkowArtykulowWRezerwacjach = RodzajePobytu.RXB.Rows.Count > 0;

                // Reached only if every load above succeeded.
                m_dtUstawionaDataOdczytuTabeli = DateTime.MinValue;

                #region definiowanie listy pobytow zwiazanych z danym lokalem
                RodzajePobytuZwiazaneZLokalem.Clear();
                // With no RXL links every stay type applies to this venue; otherwise only the ROP
                // IDs linked to Parametry.LOKID are listed. E.g. links (LOK 1, ROP 4) and (LOK 2,
                // ROP 5) give [4] on venue 1.
                if (RodzajePobytu.RXL.Rows.Count==0)
                    foreach (Zestawienia.DataSety.DSRodzajePobytu.PobytyRow pobyt in RodzajePobytu.Pobyty)
                    {
                        RodzajePobytuZwiazaneZLokalem.Add(pobyt.ROP_ID);
                    }
                else
                    foreach (Zestawienia.DataSety.DSRodzajePobytu.RXLRow rxl in RodzajePobytu.RXL)
                        if (rxl.RXL_LOKID == Narzedzia.Parametry.LOKID)
                        {
                            RodzajePobytuZwiazaneZLokalem.Add(rxl.RXL_ROPID);
                        }
                #endregion
          
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            #endregion

            #region pobranie wersji bazy danych MSSQL
            // Skipped only when SkipSQLVerCheck is exactly "1". The server description is written
            // to both the local log and spLOG.
            if (Narzedzia.Semafory._WartoscSemafora("SkipSQLVerCheck") != "1")
            {
                DataSet dsVerMSSQL = SQLDostep.SqlKomendy.WersjaSQL(m_polaczenie);
                if (dsVerMSSQL != null && dsVerMSSQL.Tables.Count > 0 && dsVerMSSQL.Tables[0].Rows.Count > 0)
                {
                    string Opis = dsVerMSSQL.Tables[0].Rows[0]["Opis"].ToString(); // Microsoft SQL Server 2008 R2 (SP1) - 10.50.2500.0 (X64) 
                    string Wersja = dsVerMSSQL.Tables[0].Rows[0]["Wersja"].ToString();
                    m_logBiezacy.Zapisz(Opis);
                    SQLDostep.SqlKomendy.spLOG_Zapisz(m_polaczenie, 0, 255, 1, Narzedzia.Parametry.STAID, 0, string.Empty, Opis);

                    // For the listed version strings a note is logged and a message is shown
                    // unless SkipSQLVerCheckMessage is "1"; the Express exclusion applies only to
                    // the first string.
                    if ((Wersja.Contains("10.00.5500") && !Opis.Contains("Express")) || Wersja.Contains("10.50.2500") || Wersja.Contains("10.50.4000") || Wersja.Contains("11.00.2100") || Wersja.Contains("11.00.3000"))
                    {
                        m_logBiezacy.Zapisz("Problem z noexpand - KB2756471");
                        if (Narzedzia.Semafory._WartoscSemafora("SkipSQLVerCheckMessage") != "1")
                            MessageBox.Show(Narzedzia.Napisy.Napis("Istnieje potrzeba aktualizacji servera SQL"));

                        // The view index check runs only while fewer than two locks of type
                        // "NrStanowiska" exist, and its start and end times are logged.
                        if (SQLDostep.SqlKomendy.IloscBlokadZadanegoTypu(m_polaczenie, "NrStanowiska") < 2)
                        {
                            DateTime dt0 = DateTime.Now;
                            m_logBiezacy.Zapisz("Przed kontrolą stanów");
                            SQLDostep.SqlKomendy.KontrolaIndeksuWidokuStany(m_polaczenie);
                            m_logBiezacy.Zapisz("Po kontroli stanów");
                            DateTime dt1 = DateTime.Now;
                            SQLDostep.SqlKomendy.spLOG_Zapisz(m_polaczenie, 0, 255, 1, Narzedzia.Parametry.STAID, 0, string.Empty, Narzedzia.Napisy.Napis("Kontrolą stanów") + ": " + dt0.ToLongTimeString() + " - " + dt1.ToLongTimeString());
                        }
                    }
                }
            }
            #endregion

            #region  zainstalowanie task do przerzucania datastore

            // przerzucanie zestawien sprzedazy do datastore1
            if (Narzedzia.Semafory._WartoscSemafora("SkipDataStoreTask") != "1" && m_polaczenie.mUzytkownik.ToLower() == "sa")
            {
                // This section runs only for the "sa" login, in any letter case, when
                // SkipDataStoreTask is not "1". The flag then chooses between installing and
                // uninstalling the background task.
                if (Narzedzia.DaneStale._DataStoreZestawieniaSprzedazy)
                { // na nowych serwerach
                    SQLDostep.SqlKomendy.spBackgroundTaskInstal(m_polaczenie); 
                }
                else
                {
                    // to tylko przy zmianie flagi z 1 na 0
                    SQLDostep.SqlKomendy.spBackgroundTaskUnInstal(m_polaczenie);
                }
            }
            #endregion

            // adprowadzenie listy ListaKolorow do porzadku
            if (Narzedzia.Parametry.CzyObslugujemyCecheK)
            {
                // The list is cleared and refilled only when the colour option is on; otherwise
                // its earlier content stays.
                ListaKolorow.Clear();
                ListaKolorow.Lista.Merge(SQLDostep.SqlKomendy.PobierzKolory(m_polaczenie).Tables[0]);
            }

            // adprowadzenie listy ListaRozmiarow do porzadku
            if (Narzedzia.Parametry.CzyObslugujemyCecheR)
            {
                // The same applies to sizes under CzyObslugujemyCecheR.
                ListaRozmiarow.Clear();
                ListaRozmiarow.Lista.Merge(SQLDostep.SqlKomendy.PobierzRozmiary(m_polaczenie).Tables[0]);
            }

            // rozpoznaj czy mamy obsługę kas fiskalnych
            foreach (Zestawienia.DataSety.DSPunktySprzedazy.SSP_StanowiskaSprzedazyRow drStanowiskoSprzedazy in StanowiskaSprzedazy.SSP_StanowiskaSprzedazy.Rows)
            {
                // Each sales station whose SSP_SSTID is in the listed set marks _CzySaKasyECR, and
                // type 15 marks _CzySaKasyZdalne. Neither flag is cleared here, so one matching
                // station is enough.
                if (drStanowiskoSprzedazy.SSP_SSTID == 3 || drStanowiskoSprzedazy.SSP_SSTID == 4 || drStanowiskoSprzedazy.SSP_SSTID == 5 || drStanowiskoSprzedazy.SSP_SSTID == 6
                    || drStanowiskoSprzedazy.SSP_SSTID == 8 || drStanowiskoSprzedazy.SSP_SSTID == 10 || drStanowiskoSprzedazy.SSP_SSTID == 11 || drStanowiskoSprzedazy.SSP_SSTID == 12
                    || drStanowiskoSprzedazy.SSP_SSTID == 14)
                    _CzySaKasyECR = true;
                if (drStanowiskoSprzedazy.SSP_SSTID == 15)
                    _CzySaKasyZdalne = true;
            }


            // A new list is built on each call. It holds the current venue and every venue with a
            // non-blank LOK_Serwer, each added once with the fixed values false and 0.
            ListaInnychObiektowHotelowych = new Zestawienia.DataSety.DSProsteWyswietlanieCombo();
            foreach (Zestawienia.DataSety.DSLokale.LOK_LokaleRow dr in Lokale.LOK_Lokale.Rows)
            {
                // _CzyLokalCentralny is set when the current venue's row has LOK_CzyCentrala. Any
                // listed venue other than the current one sets
                // _CzyDzialanieNaInnychObiektachHotelowych.
                if (dr.LOK_ID == Narzedzia.Parametry.LOKID && dr.LOK_CzyCentrala)
                    _CzyLokalCentralny = true;
                if (dr.LOK_Serwer.Trim().Length > 0 || dr.LOK_ID == Narzedzia.Parametry.LOKID)
                {
                    if (dr.LOK_ID != Narzedzia.Parametry.LOKID)
                        _CzyDzialanieNaInnychObiektachHotelowych = true;
                    ListaInnychObiektowHotelowych.ListaWartosci.AddListaWartosciRow(dr.LOK_ID, dr.LOK_Nazwa, false, 0);
                }
            }

            #region definiowanie kolorow dla grafu
            // Active resource types with a non-zero ROZ_Kolor store their ARGB colour under the
            // trimmed name. Resources are processed afterwards, so a resource with the same name
            // overwrites its type's colour.
            foreach (Zestawienia.DataSety.DSRodzajeZasobow.ROZ_RodzajeZasobowRow dr in RodzajeZasobow.ROZ_RodzajeZasobow.Rows)
            {
                if (dr.ROZ_CzyAktywny)
                {
                    if (dr.ROZ_Kolor != 0)
                    {
                        if (ListaKolorowGrafika.ContainsKey(dr.ROZ_Nazwa.Trim()))
                            ListaKolorowGrafika[dr.ROZ_Nazwa.Trim()] = Color.FromArgb(dr.ROZ_Kolor);
                        else
                            ListaKolorowGrafika.Add(dr.ROZ_Nazwa.Trim(), Color.FromArgb(dr.ROZ_Kolor));
                    }
                    // Every active type sets exactly one of the two flags, hotel rooms or SPA, and
                    // neither flag is cleared here.
                    if (dr.ROZ_CzyPokojWHotelu)
                        Narzedzia.Parametry.CzyZdefiniowanoZasobyHotelowe = true;
                    else
                        Narzedzia.Parametry.CzyZdefiniowanoZasobySPA = true;
                }
            }

            // Resources follow the same rule: colour 0 adds no entry, and an existing name is
            // overwritten rather than added twice.
            foreach (Zestawienia.DataSety.DSZasoby.ZAS_ZasobyRow dr in Zasoby.ZAS_Zasoby.Rows)
            {
                if (dr.ZAS_Kolor != 0)
                {
                    if (ListaKolorowGrafika.ContainsKey(dr.ZAS_Nazwa.Trim()))
                        ListaKolorowGrafika[dr.ZAS_Nazwa.Trim()] = Color.FromArgb(dr.ZAS_Kolor);
                    else
                        ListaKolorowGrafika.Add(dr.ZAS_Nazwa.Trim(), Color.FromArgb(dr.ZAS_Kolor));
                }
            }
            #endregion

            // These loaders run after the dictionaries above, and any exception from them leaves
            // Pobierz.
            PobierzZawartosci();

            PobierzRPH();

            #region rezerwacje w hotelu

            PobierzRZR_RezerwacjeZrodla();

            PobierzRKA_RezerwacjeKanaly();

            PobierzRSG_RezerwacjeSegmenty();

            PobierzRST_RezerwacjeStatusy();

            #endregion

            #region numer klawisza dla sali oraz układ sali

            // Only the first row is read. Each column has its own try, so a failure on ssg_id
            // still lets uks_id load, and a failed column falls back to 0.
            DataSet dsUE = SQLDostep.SqlKomendy.NumerSaliIUklad(m_polaczenie);

            if (dsUE != null && dsUE.Tables.Count > 0 && dsUE.Tables[0].Rows.Count > 0)
            {
                try
                {
                    _NumerSali = Narzedzia.WalkaZNullami.Int2Int(dsUE.Tables[0].Rows[0]["ssg_id"]);
                }
                catch
                {
                    _NumerSali = 0;
                }
                try
                {
                    _DomyslnyUkladSali = Narzedzia.WalkaZNullami.Int2Int(dsUE.Tables[0].Rows[0]["uks_id"]);
                }
                catch
                {
                    _DomyslnyUkladSali = 0;
                }
            }
            #endregion

            // The database configuration warning appears on every start until the marker file
            // exists, and that file is created only after the dialog has been shown.
            if (!System.IO.File.Exists(Path.Combine(Narzedzia.Katalogi.DaneAplikacji, "OstrzeganieKonfiguracjiBazySQL.txt")))
            {
                DataSet ds1 = SQLDostep.SqlKomendy.StanBazyDanych(m_polaczenie);
                if (ds1 != null && ds1.Tables.Count > 0)
                {
                    // Rows are picked by their Parametr code: 4 feeds strPageVerify, 9 the data
                    // growth text and 10 the log growth text. Any one of them alone can set
                    // bMamyZawodneParametry.
                    DataRow[] rows = ds1.Tables[0].Select("Parametr=4");
                    bool bMamyZawodneParametry = false;
                    string strPageVerify = string.Empty;
                    string strRecoveryModel = string.Empty;
                    string strMaxSizeData = string.Empty;
                    string sufix = "kB";
                    long lMaxSizeData = 0;

                    if (rows.Length > 0)
                    {
                        strPageVerify = Narzedzia.WalkaZNullami.String2String(rows[0]["Opis"]).ToUpper();
                        if (!strPageVerify.Contains("SIMPLE"))
                            bMamyZawodneParametry = true;
                    }

                    rows = ds1.Tables[0].Select("Parametr=9");
                    if (rows.Length > 0)
                    {
                        strMaxSizeData = Narzedzia.WalkaZNullami.String2String(rows[0]["Opis"]).ToUpper();
                        // A value that does not parse becomes 0 and is flagged. A negative value
                        // is shown as unlimited growth, and 0 up to 1310719 is flagged.
                        if (!Int64.TryParse(strMaxSizeData, out lMaxSizeData))
                            lMaxSizeData = 0;
                        if ((lMaxSizeData >= 0) && (lMaxSizeData < 1310720))
                            bMamyZawodneParametry = true;
                        if (lMaxSizeData < 0)
                            strMaxSizeData = Narzedzia.Napisy.Napis("Brak ograniczeń wzrostu bazy");
                        else
                        {
                            sufix = "kB";
                            // The value is multiplied by 8 and treated as kB, then divided by 1024
                            // while it is above 1024, at most three times. E.g. 1310720 gives
                            // 10485760 kB, then 10240 MB, then 10 GB; integer division drops
                            // remainders.
                            lMaxSizeData *= 8;
                            if (lMaxSizeData > 1024)
                            {
                                lMaxSizeData /= 1024;
                                sufix = "MB";
                            }
                            if (lMaxSizeData > 1024)
                            {
                                lMaxSizeData /= 1024;
                                sufix = "GB";
                            }
                            if (lMaxSizeData > 1024)
                            {
                                lMaxSizeData /= 1024;
                                sufix = "TB";
                            }

                            strMaxSizeData = Narzedzia.Napisy.Napis("Wzrost bazy ograniczony do") + " " + Narzedzia.SqlKonw.Lon(lMaxSizeData) + " " + sufix;
                        }
                    }

                    rows = ds1.Tables[0].Select("Parametr=10");
                    if (rows.Length > 0)
                    {
                        strRecoveryModel = Narzedzia.WalkaZNullami.String2String(rows[0]["Opis"]).ToUpper();
                        // The Parametr=10 value goes through the same parse, limits and unit
                        // scaling as the data size, reusing lMaxSizeData and sufix, but its text
                        // describes log growth.
                        if (!Int64.TryParse(strRecoveryModel, out lMaxSizeData))
                            lMaxSizeData = 0;
                        if (lMaxSizeData >= 0 && lMaxSizeData < 1310720)
                            bMamyZawodneParametry = true;
                        if (lMaxSizeData < 0)
                            strRecoveryModel = Narzedzia.Napisy.Napis("Brak ograniczeń wzrostu logu");
                        else
                        {
                            sufix = "kB";
                            lMaxSizeData *= 8;
                            if (lMaxSizeData > 1024)
                            {
                                lMaxSizeData /= 1024;
                                sufix = "MB";
                            }
                            if (lMaxSizeData > 1024)
                            {
                                lMaxSizeData /= 1024;
                                sufix = "GB";
                            }
                            if (lMaxSizeData > 1024)
                            {
                                lMaxSizeData /= 1024;
                                sufix = "TB";
                            }

                            strRecoveryModel = Narzedzia.Napisy.Napis("Wzrost logu ograniczony do") + " " + Narzedzia.SqlKonw.Lon(lMaxSizeData) + " " + sufix;
                        }
                    }
                    if (bMamyZawodneParametry)
                    {
                        // The dialog is modal. The marker file is created afterwards, and a
                        // failure to create it is ignored, so the warning returns on the next
                        // start.
                        FrmInformacjaOKonfiguracjiBazySQL frm = new FrmInformacjaOKonfiguracjiBazySQL(strPageVerify, strMaxSizeData, strRecoveryModel);
                        frm.ShowDialog();
                        frm.Dispose();
                        try
                        {
                            File.Create(Path.Combine(Narzedzia.Katalogi.DaneAplikacji, "OstrzeganieKonfiguracjiBazySQL.txt"));
                        }
                        catch (Exception) { }
                    }
                }
            }

            // Licence handling runs before the PobranaLicencja reads further down.
            ObslugaLicencji(true);

            if (Narzedzia.Napisy._CzyCentralneNapisy)
                ObslugaNapisow();

            Narzedzia.Parametry.CzyMamInneObiekty = SQLDostep.SqlKomendy.CzyMamInneLokale(m_polaczenie);

            // Most switches from here on come from semaphore values. Some need exactly "1", others
            // any non-empty value, and some only need to contain "1"; e.g. "10" turns on
            // LogowanieCzytnikowRS but not ShowContractorBalance.
            ShowContractorBalance = Narzedzia.Semafory._WartoscSemafora("ShowContractorBalance") == "1";

            Narzedzia.Parametry.CzyUkrywanieBlokujeBarcody = Narzedzia.Semafory._WartoscSemafora("CzyUkrywanieBlokujeBarcody").Length > 0;

            CzyRachunekNaDrugimEkranieWWersjiAmber = Narzedzia.Semafory._WartoscSemafora("CzyRachunekNaDrugimEkranieWWersjiAmber").Length > 0;

            CzyChowanieNapisowDlaMuchy = Narzedzia.Semafory._WartoscSemafora("CzyChowanieNapisowDlaMuchy").Length > 0; 

            CzyAmberPOS = Narzedzia.Semafory._WartoscSemafora("AmberPOS").Length>0;

            DrukarkaFiskalna.GlownaPetla.LogowanieCzytnikowRS = Narzedzia.Semafory._WartoscSemafora("LogowanieCzytnikowRS").Contains("1");

            // CzyEnterNaKawiszachTowarow is only switched off here, for the value "1"; other
            // values leave its previous state.
            if (Narzedzia.Semafory._WartoscSemafora("BezEnteraNaKlawiszachArtykulow") == "1")
                Narzedzia.Parametry.CzyEnterNaKawiszachTowarow = false;

            string nexuParameters = Narzedzia.Semafory._WartoscSemafora("NexuParameters");
            if (nexuParameters.Length > 0)
            {
                // The value is split on '|' into SerwerNexu, UserNexu and HasloNexu in that order,
                // and missing parts leave their fields unchanged. One trailing slash or backslash
                // is cut before the fixed suffix is appended, e.g. "srv/|u|p" gives SerwerNexu
                // "srv/web/get?RequestXml=".
                string[] parametry = nexuParameters.Split('|');
                if (parametry.Length > 0) 
                {
                    SerwerNexu = parametry[0].Trim();
                    if (SerwerNexu.EndsWith("/") || SerwerNexu.EndsWith("\\"))
                        SerwerNexu = SerwerNexu.Substring(0, SerwerNexu.Length-1).Trim();
                    SerwerNexu += "/web/get?RequestXml=";
                }
                if (parametry.Length > 1)
                    UserNexu = parametry[1].Trim();
                if (parametry.Length > 2)
                    HasloNexu = parametry[2].Trim();

                // The codes are reloaded only when NexuParameters is set; KodyNexu maps each ARTID
                // to its Wartosc.
                DataSet dsTopProgram = SQLDostep.SqlKomendy.KodyNexu(m_polaczenie);
                if (dsTopProgram != null)
                {
                    KodyNexu.Clear(); 
                    foreach (DataRow dr in dsTopProgram.Tables[0].Rows)
                        KodyNexu.Add(Narzedzia.WalkaZNullami.Int2Int(dr["ARTID"]), Narzedzia.WalkaZNullami.String2String(dr["Wartosc"]));
                    dsTopProgram.Dispose();
                }
            }


            Narzedzia.Parametry.NotOpakowaniaMinus = Narzedzia.Semafory._WartoscSemafora("NotOpakowaniaMinus") == "1";

            // Every "{ENTER}" in NapisDlaTORVADOR becomes a CR LF line break.
            NapisDlaTORVADOR = Narzedzia.Semafory._WartoscSemafora("NapisDlaTORVADOR").Replace("{ENTER}", "\r\n");

            Narzedzia.Parametry.CzyDrukujemyNumerekDoRachunku = Narzedzia.Semafory._WartoscSemafora("CzyWydrukNumerkaNaKoniecRachunku").Length > 0;

            Narzedzia.Parametry.CzyRysujemyKrzeslaNaDiagramieSali = Narzedzia.Semafory._WartoscSemafora("CzyRysujemyKrzeslaNaDiagramieSali").Length > 0;

            Narzedzia.Parametry.CzyMozliwaEdycjaKwotyNaFakturze = Narzedzia.Semafory._WartoscSemafora("CzyMozliwaEdycjaKwotyNaFakturze").Length > 0;

            Narzedzia.Parametry.CzyBlokadaParagonowOnline = Narzedzia.Semafory._WartoscSemafora("BlokadaParagonowOnline").Length > 0;

            Narzedzia.Parametry.CzyZablokowacArtykulyZablokowaneWWZ = Narzedzia.Semafory._WartoscSemafora("CzyZablokowacArtykulyZablokowaneWWZ").Length > 0;
 

            Narzedzia.Parametry.CzyUproszczonyOpisStolikaNaGrafiku = Narzedzia.Semafory._WartoscSemafora("CzyUproszczonyOpisStolikaNaGrafiku").Length > 0;


            // The guest limit changes only for a value that parses as an int; otherwise the
            // previous limit stays.
            string macigroc = Narzedzia.Semafory._WartoscSemafora("MaksymalnaIloscGosciDoRachunku").Trim();
            int iIloscGosci = 0;
            if (macigroc.Length > 0 && int.TryParse(macigroc, out iIloscGosci))
                Narzedzia.Parametry.MaksymalnaIloscGosciDoRachunku = iIloscGosci;


            string smur = Narzedzia.Semafory._WartoscSemafora("BlokadaPolSlownikaKontrahentow");
            if (smur.Length > 0)
            {
                // Field numbers may be separated by commas, semicolons or spaces. Empty parts,
                // non-numbers and values of 0 or less are skipped, and each number is added once.
                // E.g. "3; 5,5" splits into "3", "", "5", "5" and adds 3 and 5.
                string[] slowo = smur.Split(new char[] { ',', ';', ' ' });
                if (slowo.Length > 0)
                {
                    foreach (string s in slowo)
                        if (int.TryParse(s.Trim(), out iIloscGosci))
                            if (iIloscGosci > 0)
                                if (!Narzedzia.Parametry.ListaZablokowanychPolKontrahentow.Contains(iIloscGosci))
                                    Narzedzia.Parametry.ListaZablokowanychPolKontrahentow.Add(iIloscGosci);
                }
            }

            smur = Narzedzia.Semafory._WartoscSemafora("WczytajIloscWazonegoPrzyBonowaniu");
            // Contains is used, not equality: any value with a 1 in it, such as "10", turns this
            // on, and nothing here turns it off.
            if (smur.Contains("1"))
            {
                Narzedzia.Parametry.CzyWpisywacIloscTowarowWazonychZKLawiatury = true;
            }

            smur = Narzedzia.Semafory._WartoscSemafora("MaksymalnaIloscBlednychLogowan").Trim();
            // iIloscGosci is reused as a scratch variable for each numeric semaphore; a non-number
            // leaves the parameter unchanged.
            iIloscGosci = 0;
            if (smur.Length > 0 && int.TryParse(smur, out iIloscGosci))
                Narzedzia.Parametry.IloscBlednychLogowan = iIloscGosci;


            smur = Narzedzia.Semafory._WartoscSemafora("CzyWpisywacIlosc1GdyMamyZaokraglenie").Trim();
            iIloscGosci = 0;
            // Any positive number turns the option on, and 0 or a negative number turns it off.
            if (smur.Length > 0 && int.TryParse(smur, out iIloscGosci))
                Narzedzia.Parametry.CzyWpisywacIlosc1GdyMamyZaokraglenie = iIloscGosci > 0;

            #region definiowanie CzyZdalneLogowanie

            // CzyZdalneLogowanie is true when at least one OPR_Operatorzy row has
            // OPR_CzyMozliwaAutoryzacjaPrzezInternet set.
            CzyZdalneLogowanie = Operatorzy.OPR_Operatorzy.Select("OPR_CzyMozliwaAutoryzacjaPrzezInternet=true").Length > 0;

            #endregion

            CzySprzedazWSekundach = Narzedzia.Semafory._WartoscSemafora("CzySprzedazWSekundach").Length > 0;

            CzyUkrywacIloscMiejscNaStolikach = Narzedzia.Semafory._WartoscSemafora("CzyUkrywacIloscMiejscNaStolikach") == "1";

            #region definiowanie CzasWylogowaniaRecepcjonistyWSekundach
            string strCzasWylogowaniaRecepcjonistyWSekundach = Narzedzia.Semafory._WartoscSemafora("CzasWylogowaniaRecepcjonistyWSekundach");
            // The value is stored multiplied by 1000, e.g. "90" becomes 90000; an empty or
            // non-numeric value gives 0.
            if (!int.TryParse(strCzasWylogowaniaRecepcjonistyWSekundach, out CzasWylogowaniaRecepcjonistyWSekundach))
                CzasWylogowaniaRecepcjonistyWSekundach = 0;
            else
                CzasWylogowaniaRecepcjonistyWSekundach *= 1000;
            #endregion

            string strNG = Narzedzia.Semafory._WartoscSemafora("NameOfLogoPicture");
            if (strNG.Length > 0)
            {
                bool bPobierzObrazka = false;
                // The picture named in NameOfLogoPicture is loaded only under a debugger or when
                // the first StanBazyDanych row's Opis is "Arabic_CI_AS". These reads use new
                // SqlPolaczenie objects instead of m_polaczenie.
                DataSet dsStan = SQLDostep.SqlKomendy.StanBazyDanych(new Narzedzia.SqlPolaczenie());
                if (System.Diagnostics.Debugger.IsAttached)
                    bPobierzObrazka = true;
                else if (dsStan != null && dsStan.Tables.Count > 0 && dsStan.Tables[0].Rows.Count > 0 && dsStan.Tables[0].Rows[0]["Opis"].ToString() == "Arabic_CI_AS")
                    bPobierzObrazka = true;

                if (bPobierzObrazka)
                {
                    MemoryStream ms = SQLDostep.SqlKomendy.PobierzObrazekStreamPoNazwie(new Narzedzia.SqlPolaczenie(), strNG);
                    try
                    {
                        // Any failure to build the image leaves no logo.
                        ObrazekNaPierwszymEkranie = Image.FromStream(ms);
                    }
                    catch
                    {
                        ObrazekNaPierwszymEkranie = null;
                    }
                }
            }
            else
            {
                // UserLogoFile is used only when NameOfLogoPicture is empty. A missing file leaves
                // ObrazekNaPierwszymEkranie as it was, and a failed load sets it to null.
                strNG = Narzedzia.Semafory._WartoscSemafora("UserLogoFile");
                if (strNG.Length > 0)
                {
                    string nameFileUserLogo = Narzedzia.Semafory._WartoscSemafora("UserLogoFile");
                    if (File.Exists(nameFileUserLogo))
                    {
                        try
                        {
                            ObrazekNaPierwszymEkranie = Image.FromFile(nameFileUserLogo);
                        }
                        catch (Exception) { ObrazekNaPierwszymEkranie = null; }
                    }
                }
            }
            
            Narzedzia.Parametry.CzyParagonyZOszukanymNipem = Narzedzia.Semafory._WartoscSemafora("ParagonyZNIPEMNaStarychDF").Length > 0;

            if (Narzedzia.Semafory._WartoscSemafora("UstalonyTerminWaznosci").Length > 0)
            {
                // An unparsable date gives DateTime.MinValue; an empty semaphore leaves
                // UstalonyTerminWaznosci unchanged.
                if (!DateTime.TryParse(Narzedzia.Semafory._WartoscSemafora("UstalonyTerminWaznosci"), out UstalonyTerminWaznosci))
                    UstalonyTerminWaznosci = DateTime.MinValue;
            }

            // Without a WieleLokali count above zero, _CzySiecLokali is also cleared when
            // ZaleznoscZamowienZDrukarki has none, and TorroVexKopia.dat is deleted when both .dat
            // files exist. With it, TorroVex.dat is copied over TorroVexKopia.dat. File errors are
            // ignored in both branches.
            if (PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.WieleLokali).Ilosc <= 0)
            {
                if (PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.ZaleznoscZamowienZDrukarki).Ilosc <= 0)
                    _CzySiecLokali = false;
                if (File.Exists(Path.Combine(Narzedzia.Katalogi.DaneAplikacji, "TorroVex.dat"))
                    && File.Exists(Path.Combine(Narzedzia.Katalogi.DaneAplikacji, "TorroVexKopia.dat")))
                {
                    try
                    {
                        System.IO.File.Delete(Path.Combine(Narzedzia.Katalogi.DaneAplikacji, "TorroVexKopia.dat"));
                    }
                    catch { }
                }
            }
            else
            {
                if (File.Exists(Path.Combine(Narzedzia.Katalogi.DaneAplikacji, "TorroVex.dat")))
                {
                    try
                    {
                        File.Copy(Path.Combine(Narzedzia.Katalogi.DaneAplikacji, "TorroVex.dat"), Path.Combine(Narzedzia.Katalogi.DaneAplikacji, "TorroVexKopia.dat"), true);
                    }
                    catch { }
                }
            }

            // OpisKlienta is rebuilt as three strings. The first is the licence name alone. The
            // second is a block of name, street, city, licence number and NIP, each ending in
            // ENTER and LF. The third is "ver.:" with the program version, and the block is also
            // logged.
            SQLDostep.SqlExec.OpisKlienta = new string[3];
            SQLDostep.SqlExec.OpisKlienta[0] = PobranaLicencja.Nazwa;
            SQLDostep.SqlExec.OpisKlienta[1] = PobranaLicencja.Nazwa + Narzedzia.DaneStale.ENTER + Narzedzia.DaneStale.LF +
                                               PobranaLicencja.Ulica + Narzedzia.DaneStale.ENTER + Narzedzia.DaneStale.LF +
                                               PobranaLicencja.Miasto + Narzedzia.DaneStale.ENTER + Narzedzia.DaneStale.LF +
                                               "lic.nr: " + PobranaLicencja.Numer + Narzedzia.DaneStale.ENTER + Narzedzia.DaneStale.LF +
                                               "NIP " + Narzedzia.Parametry.FirmaNIP + Narzedzia.DaneStale.ENTER + Narzedzia.DaneStale.LF;
            SQLDostep.SqlExec.OpisKlienta[2] = "ver.:" + Narzedzia.DaneStale.WersjaProgramu;
            m_logBiezacy.Zapisz(SQLDostep.SqlExec.OpisKlienta[1]);
            SQLDostep.SqlKomendy.spLOG_Zapisz(m_polaczenie, 0, 255, 1, Narzedzia.Parametry.STAID, 0, string.Empty, SQLDostep.SqlExec.OpisKlienta[1]); 

            // definicja procesow produkcyjnych
            if (PobranaLicencja.StanFunkcjonalnosci(Licencja.Funkcje.PROEnabled).Ilosc > 0)
                Narzedzia.Parametry.CzyMaProcesyProdukcyjne = Narzedzia.Semafory._WartoscSemafora("ZablokujProcesyProdukcyjne").Length == 0;
            else
                Narzedzia.Parametry.CzyMaProcesyProdukcyjne = false;

            // Every path that gets here returns true; failures not caught earlier leave the method
            // as exceptions rather than a false result.
            return true;
		}
	}
}
