/*
 * Reads call and wake-up records from text files that a Telesis exchange drops into a folder,
 * instead of talking to the exchange directly. Ustaw takes the folder path in place of an address
 * and checks both that folder and the archive folder Katalogi.PlikiZCentralki. OdczytajRozmowy
 * moves each file into the archive under a timestamped name, reads it there, and parses each line
 * by fixed columns: A lines become calls, B to E lines become wake-up entries stored as
 * zero-length calls, and K lines become status changes. The phone-control overrides do nothing
 * except log that the feature is unsupported and report success.
 */
using System.IO;

using Narzedzia;

namespace Centralki
{
    /// <summary>
    /// Odbieranie rozmów z centrali Telesis - centrala zapisuje rekordy do plików w folderze komunikacji,
    /// pliki są przenoszone do folderu archiwum, a rozmowy i zdarzenia budzenia zapisywane do bazy danych.
    /// </summary>

    public class CentralaTelesis : CentralaAbstrakcyjna
    {
        /// <summary>
        /// Folder w którym program oczekuje na pliki
        /// </summary>
        string KatalogOdbioru = string.Empty;
        #region start i stop centrali
        /// <summary>
        /// Uruchamia obsługę centrali Telesis
        /// </summary>
        public override void Ustaw(string p_strAdresIP, string p_strHaslo, SqlPolaczenie p_sqlPolaczenie)
        {
            // Stored before validation, so the connection is set even when Ustaw throws.
            m_sqlPolaczenie = p_sqlPolaczenie;

            try
            {
                //string p_strAdresIP -> folder komunikacji
                //string p_strHaslo ->  niewykorzystywane
                KatalogOdbioru = p_strAdresIP.Trim();
                // The address parameter holds the folder path and the password is not used; a
                // blank path throws, and the exception is logged and rethrown by the catch below.
                if (KatalogOdbioru.Length == 0)
                {
                    throw new System.Exception("Nie podano folderu komunikacji");
                }
                // Fails setup when the pickup folder cannot be confirmed by
                // Katalogi.TestujTworzenieKatalog.
                if (!Narzedzia.Katalogi.TestujTworzenieKatalog(KatalogOdbioru))
                {
                    throw new System.Exception("Folder komunikacyjny nie istnieje: " + KatalogOdbioru);
                }
                // An empty archive path means files could not be moved out of the pickup folder,
                // so setup is refused.
                if (Narzedzia.Katalogi.PlikiZCentralki.Length == 0)
                {
                    throw new System.Exception("Brak możliwości utworzenia foldera do kopiowania plików z centralki " + KatalogOdbioru);
                }
            }
            catch (System.Exception exc)
            {
                ZapiszDoLogu(exc.Message);
                throw exc;
            }
        }

        public override void Zakoncz()
        {
        }
        #endregion

        #region Zapisywanie rozmów z centrali
        /// <summary>
        /// Odczytuje nieodczytane rozmowy z centrali i zapisuje je do bazy danych
        /// </summary>
        /// <returns></returns>
        public override bool OdczytajRozmowy()
        {
            // Every file at the top level of the pickup folder is taken, whatever its name or
            // extension.
            string[] strPliki = System.IO.Directory.GetFiles(KatalogOdbioru);
            if (strPliki.Length > 0)
            {
                // These locals are reused for every file and line; each field is assigned again
                // for each parsed line, so no value carries over from the previous record.
                int i = 0;
                int iRokRozmowy;
                int iMiesiacRozmowy;
                int iDzienRozmowy;
                int iRozpoczecieGodzina;
                int iRozpoczecieMinuta;
                int iCzasTrwaniaSekunda = 0;
                int iCzasTrwaniaMinuta;
                int iCzasTrwaniaGodzina;
                int iTelefon;
                int iCzasDoRozpoczecia;

                System.IO.StreamReader srOdczyt;
                string strWszystko = string.Empty;
                decimal decRozmowaKoszt = 0;
                string strTmpTypRozmowy = string.Empty;
                string strLokalnyNr = string.Empty;
                bool bCzyOK = false;
                string[] strLinie = new string[] { };

                System.DateTime dtRozpoczecie;

                foreach (string strFile in strPliki)
                {
                    dtRozpoczecie = System.DateTime.Now;
                    // Archive name built from the current time down to milliseconds, for example
                    // "Telesis_..._123.txt", so files moved one after another get distinct names.
                    string strNowaNazwa = System.IO.Path.Combine(Katalogi.PlikiZCentralki,
                        "Telesis_" + dtRozpoczecie.ToString("yy_MM_dd_HH_mm_ss_fff") + ".txt");
                    // Najpierw przenosimy plik, przeniesienie się nie uda gdy centrala jeszcze go tworzy
                    i = 10;
                    bCzyOK = false;
                    // Up to 10 move attempts, 50 ms apart. Moving first also shows that the
                    // exchange has finished writing, since the move fails while the file is still
                    // held open.
                    while (!bCzyOK && i > 0)
                    {
                        bCzyOK = true;
                        try
                        {
                            System.IO.File.Move(strFile, strNowaNazwa);
                        }
                        catch (System.Exception)
                        {
                            bCzyOK = false;
                            System.Threading.Thread.Sleep(50);
                        }
                        --i;
                    }
                    // A file that could not be moved is left in place and tried again on the next
                    // call.
                    if (!bCzyOK)
                    {
                        continue;
                    }
                    i = 10;
                    srOdczyt = null;
                    // Up to 10 attempts, 100 ms apart, to open the archived copy. If all fail, the
                    // file stays in the archive unread.
                    while (i > 0 && srOdczyt == null)
                    {
                        try
                        {
                            srOdczyt = new System.IO.StreamReader(new System.IO.FileStream(strNowaNazwa, System.IO.FileMode.Open));
                        }
                        catch (System.Exception)
                        {
                            srOdczyt = null;
                            System.Threading.Thread.Sleep(100);
                        }
                        --i;
                    }
                    if (srOdczyt == null)
                    {
                        continue;
                    }
                    // The reader is closed in finally even if reading fails; a read error is
                    // treated as an empty file, so nothing from that file is saved.
                    try
                    {
                        // Zapisujemy całego pliku do stringa
                        strWszystko = string.Empty;
                        try
                        {
                            strWszystko = srOdczyt.ReadToEnd();
                        }
                        catch (System.Exception)
                        {
                            strWszystko = string.Empty;
                        }
                    }
                    finally
                    {
                        srOdczyt.Close();
                    }

                    if (strWszystko.Length > 0)
                    {
                        // Lines are split on CR, then LF, the DaneStale.SI and DaneStale.FF
                        // characters and outer spaces are stripped, so CRLF and bare CR line ends
                        // both work.
                        strLinie = strWszystko.Split('\r');
                        foreach (string strLinia in strLinie)
                        {
                            strTmpTypRozmowy = strLinia.
                                Replace(System.Convert.ToString(DaneStale.SI), string.Empty).
                                Replace(DaneStale.FF.ToString(), string.Empty).
                                Replace("\n", string.Empty).
                                Trim();

                            // Only lines longer than 60 characters count as records, which keeps
                            // the fixed columns up to 59 in range; shorter lines are skipped
                            // silently.
                            if (strTmpTypRozmowy.Length > 60)
                            {
                                // Zapisujemy datę
                                if (!int.TryParse(strTmpTypRozmowy.Substring(2, 2), out iRokRozmowy))
                                {
                                    // The year is two digits at columns 2..3. An unreadable value
                                    // falls back to the current year, and "07" becomes 2007.
                                    iRokRozmowy = System.DateTime.Now.Year;
                                }
                                if (iRokRozmowy < 2000)
                                {
                                    iRokRozmowy += 2000;
                                }
                                if (!int.TryParse(strTmpTypRozmowy.Substring(5, 2), out iMiesiacRozmowy))
                                {
                                    iMiesiacRozmowy = System.DateTime.Now.Month;
                                }
                                if (!int.TryParse(strTmpTypRozmowy.Substring(8, 2), out iDzienRozmowy))
                                {
                                    iDzienRozmowy = System.DateTime.Now.Day;
                                }
                                // An impossible date, such as month 13 or day 31 in a 30-day
                                // month, skips the line instead of throwing in the DateTime
                                // constructor.
                                if (iMiesiacRozmowy < 1 || iMiesiacRozmowy > 12 || iDzienRozmowy < 1 || iDzienRozmowy > System.DateTime.DaysInMonth(iRokRozmowy, iMiesiacRozmowy))
                                {
                                    continue;
                                }
                                dtRozpoczecie = new System.DateTime(iRokRozmowy, iMiesiacRozmowy, iDzienRozmowy);

                                if (!int.TryParse((strTmpTypRozmowy.Substring(11, 8)).Trim(), out iCzasTrwaniaGodzina))
                                {
                                    iCzasTrwaniaGodzina = 0;
                                }
                                // Numer telefonu
                                if (!int.TryParse(strTmpTypRozmowy.Substring(20, 8).Trim(), out iTelefon))
                                {
                                    // The extension is read from columns 20..27; non-numeric text
                                    // becomes 0.
                                    iTelefon = 0;
                                }
                                // The local number at columns 71..86 is read only when the line is
                                // long enough to contain the whole field.
                                if (strTmpTypRozmowy.Length > 87)
                                {
                                    strLokalnyNr = strTmpTypRozmowy.Substring(71, 16).Trim();
                                }
                                else
                                {
                                    strLokalnyNr = string.Empty;
                                }

                                // The event time is read from columns 38, 41 and 44 (hh, mm, ss);
                                // unreadable parts fall back to the matching part of the current
                                // time.
                                if (!int.TryParse(strTmpTypRozmowy.Substring(38, 2).Trim(), out iRozpoczecieGodzina))
                                {
                                    iRozpoczecieGodzina = System.DateTime.Now.Hour;
                                }
                                if (!int.TryParse(strTmpTypRozmowy.Substring(41, 2).Trim(), out iRozpoczecieMinuta))
                                {
                                    iRozpoczecieMinuta = System.DateTime.Now.Minute;
                                }
                                if (!int.TryParse(strTmpTypRozmowy.Substring(44, 2).Trim(), out iCzasTrwaniaSekunda))
                                {
                                    iCzasTrwaniaSekunda = System.DateTime.Now.Second;
                                }

                                // Adds the time of day to the record's date. For A records this
                                // value serves as the call's end time.
                                dtRozpoczecie = dtRozpoczecie.AddHours(iRozpoczecieGodzina).AddMinutes(iRozpoczecieMinuta).AddSeconds(iCzasTrwaniaSekunda);
                                // Duration hh:mm:ss is read from columns 47, 50 and 53, with 0 for
                                // any unreadable part.
                                if (!int.TryParse(strTmpTypRozmowy.Substring(47, 2).Trim(), out iCzasTrwaniaGodzina))
                                {
                                    iCzasTrwaniaGodzina = 0;
                                }
                                if (!int.TryParse(strTmpTypRozmowy.Substring(50, 2).Trim(), out iCzasTrwaniaMinuta))
                                {
                                    iCzasTrwaniaMinuta = 0;
                                }
                                if (!int.TryParse(strTmpTypRozmowy.Substring(53, 2).Trim(), out iCzasTrwaniaSekunda))
                                {
                                    iCzasTrwaniaSekunda = 0;
                                }
                                // The four-character field at columns 56..59 decides whether an A
                                // line is saved; unreadable text becomes 0, and the line is then
                                // dropped.
                                if (!int.TryParse(strTmpTypRozmowy.Substring(56, 4).Trim(), out iCzasDoRozpoczecia))
                                {
                                    iCzasDoRozpoczecia = 0;
                                }
                                // Cost at columns 62..69 is read only when the line is over 70
                                // characters long; otherwise, or if it is unreadable, it is 0.
                                if (strTmpTypRozmowy.Length > 70)
                                {
                                    if (!decimal.TryParse(strTmpTypRozmowy.Substring(62, 8).Trim(), out decRozmowaKoszt))
                                    {
                                        decRozmowaKoszt = 0;
                                    }
                                }
                                else
                                {
                                    decRozmowaKoszt = 0;
                                }
                                // The first character, upper-cased, selects the record type; other
                                // letters are ignored.
                                switch (strTmpTypRozmowy.ToUpper()[0])
                                {
                                    case 'A':
                                        // An A record is stored only when column 56 holds a
                                        // positive number.
                                        if (iCzasDoRozpoczecia <= 0)
                                            break;
                                        // Start equals end minus duration: end 10:05:00 with
                                        // duration 00:01:30 gives start 10:03:30. The local number
                                        // goes first and the extension second; the impulse count
                                        // is always 0. The return value is not checked.
                                        ZapiszRozmowe(strLokalnyNr, iTelefon.ToString(),
                                            dtRozpoczecie.AddHours(-iCzasTrwaniaGodzina).AddMinutes(-iCzasTrwaniaMinuta).AddSeconds(-iCzasTrwaniaSekunda)
                                            , dtRozpoczecie, 0, decRozmowaKoszt);
                                        break;
                                    case 'B':
                                        // Informacja o ustawieniu budzenia
                                        ZapiszRozmowe("UaktywnioneBudzenie " + iCzasTrwaniaGodzina.ToString().Trim() + ":" + iCzasTrwaniaMinuta.ToString().Trim()
                                                , iTelefon.ToString(), dtRozpoczecie, dtRozpoczecie, 0, 0);
                                        break;
                                    case 'C':
                                        // Informacja o odwołaniu budzenia
                                        ZapiszRozmowe("OdwołaneBudzenie" + iCzasTrwaniaGodzina.ToString().Trim() + ":" + iCzasTrwaniaMinuta.ToString().Trim()
                                            , iTelefon.ToString(), dtRozpoczecie, dtRozpoczecie, 0, 0);
                                        break;
                                    case 'D':
                                        // Wykonane zadzwonienie alarmu
                                        ZapiszRozmowe("WykonaneBudzenie" + iCzasTrwaniaGodzina.ToString().Trim() + ":" + iCzasTrwaniaMinuta.ToString().Trim()
                                            , iTelefon.ToString(), dtRozpoczecie, dtRozpoczecie, 0, 0);
                                        break;
                                    case 'E':
                                        // Nieudana próba zadzwonienia budzenia
                                        ZapiszRozmowe("NieudaneBudzenie" + iCzasTrwaniaGodzina.ToString().Trim() + ":" + iCzasTrwaniaMinuta.ToString().Trim()
                                            , iTelefon.ToString(), dtRozpoczecie, dtRozpoczecie, 0, 0);
                                        break;
                                    // K lines always record status 2 with operator 0, since the
                                    // file carries no status value.
                                    case 'K':
                                        // Informacja o zmianie stanu telefonu
                                        ZapiszZmianeStatusu(2, 0, iTelefon.ToString(), dtRozpoczecie);
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            // Always returns true, even when files were skipped or lines dropped.
            return true;
        }
        #endregion

        #region Obsługa telefonów
        /// <summary>
        /// Zmiana stanu telefonu na telefon oddzwaniający
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override bool Zablokuj(int p_iTelefon)
        {
            // None of the phone-control calls are sent anywhere; each one only logs and reports
            // success, so callers cannot tell the action was not carried out.
            ZapiszDoLogu("Zablokuj - funkcja nieobslugiwana");
            return true;
        }
        /// <summary>
        /// Zmiana stanu telefonu na telefon zwykły
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override bool Odblokuj(int p_iTelefon)
        {
            ZapiszDoLogu("Odblokuj - funkcja nieobslugiwana");
            return true;
        }
        /// <summary>
        /// Ustawia limit rozmowy na telefonie
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override bool UstawLimit(int p_iTelefon, decimal p_decLimit)
        {
            ZapiszDoLogu("Ustaw limit - funkcja nieobslugiwana");
            return true;
        }
        /// <summary>
        /// Włącza budzik na telefonie o okreslonej godzinie
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override bool UstawBudzik(int p_iTelefon, System.DateTime p_dtCzasBudzenia)
        {
            ZapiszDoLogu("Ustaw budzik - funkcja nieobslugiwana");
            return true;
        }
        /// <summary>
        /// Wyłącza budzik na telefonie
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override bool WylaczBudzik(int p_iTelefon)
        {
            ZapiszDoLogu("Wylacz budzik - funkcja nieobslugiwana");
            return true;
        }
        /// <summary>
        /// Informacja o stanie telefonu (stan, blokada, alarm), raczej nie używane
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override string PodajStan(int p_iTelefon)
        {
            ZapiszDoLogu("Podaj stan - funkcja nieobslugiwana");
            // A fixed placeholder is returned instead of a real state.
            return "----";
        }
        #endregion
    }
}
