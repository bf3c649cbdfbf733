/*
 * Loads the program's settings at startup and keeps them current afterwards. The static
 * OdczytajKonfiguracje replaces the key/value list in Semafory from a per-employee query, and the
 * constructor hooks it to the refresh event so that later reloads take the same lock. Odczytaj
 * then runs the startup steps in a fixed order: the settings come first because later steps branch
 * on them, then the server and database checks, then one configuration row is copied into the
 * static fields of Narzedzia.Parametry. Each copy goes through PobierzParametr, which takes its
 * type from the field's current value, and separate queries fill derived flags and lists at the
 * end.
 */
using System;
using System.Linq;
using SQLDostep;
using System.Data;
using Narzedzia;

namespace DanePobrane
{
    /// <summary>
    /// Startup runs through one instance and its Odczytaj method, which uses the instance
    /// connection field. The settings reload and its lock are static, so they work without an
    /// instance. Results are not returned as objects. They are written into shared static state in
    /// Semafory, Narzedzia.Parametry, DanePobraneKlasa and Kontrolki.StaleKontrolek, and any code
    /// that reads those places sees whatever values were written last, whether they came from
    /// startup or from a later reload.
    /// </summary>
    public class OdczytKonfiguracji
    {
        /// <summary>
        /// Creating an instance subscribes it to the settings-refresh event. Nothing in this class
        /// removes the handler, so the event keeps a reference to the instance for as long as the
        /// subscription lasts. Each construction adds another handler. If several instances exist,
        /// one raise of the event starts one reload per instance, and the static lock makes those
        /// reloads run one after another rather than at the same time.
        /// </summary>
        public OdczytKonfiguracji()
        {
            // The handler is an instance method only so that it matches the EventHandler
            // signature. It uses no instance state and only calls the static reload, so it behaves
            // the same whichever instance registered it.
            ObslugaSemafora.eventKNFRefresh += new EventHandler(ObslugaSemafora_eventKNFRefresh);
        }
        
        /// <summary>
        /// Only the body of the reload runs under this lock. The rest of Odczytaj, including the
        /// long copy into Narzedzia.Parametry and the later semaphore tests, runs outside it, so a
        /// reload started by the event can run on another thread while those steps read the list.
        /// The value is a string literal, and literals with the same text are interned into one
        /// object, so any code that locks on identical literal text shares this monitor.
        /// </summary>
        private static string m_strOdczytKonfiguracjiLock = "lockowanie";

        /// <summary>
        /// Every query that Odczytaj sends goes through this one connection object, which is
        /// created together with the instance. The static reload cannot reach an instance field, so
        /// it builds a fresh SqlPolaczenie on each call, and the two paths never share a connection
        /// object.
        /// </summary>
        private SqlPolaczenie m_sqlPolaczenie = new SqlPolaczenie();

        /// <summary>
        /// Converts a configuration column to the runtime type of Parametr, the current value of
        /// the target setting, so the caller's cast matches. The default is used when the column is
        /// absent from the result set or holds DBNull. The column check lets this code run against
        /// a database whose settings table lacks newer columns. Parametr must not be null, because
        /// GetType is called on it. A value that cannot be converted to that type makes
        /// Convert.ChangeType throw, and nothing here catches that.
        /// </summary>
        private object PobierzParametr(DataRow WierszKonfiguracji, string NazwaKolumnyDataSeta, object WartoscDefault, object Parametr)
        {
            // The type comes from the target's current value, not from the column. For example, a
            // short target turns the default 0 (an int) into short 0, so the later (short) unbox
            // works. An (int) unbox of a boxed short would throw.
            System.Type tt = Parametr.GetType();
            // An absent column is treated the same as a NULL value, so the default applies in both
            // cases.
            if (WierszKonfiguracji.Table.Columns.Contains(NazwaKolumnyDataSeta) == false)
            {
                // The default goes through the same conversion as a stored value, so it must
                // itself be convertible to the target type. For example, a text default such as
                // "Transfer" given for an int target would throw FormatException here, not at the
                // cast in the caller.
                return Convert.ChangeType(WartoscDefault, tt);
            }
            else
            {
                // DBNull.Value is a single shared instance, so this reference comparison is enough
                // to detect a NULL cell. A cell that holds any other value, including 0, false or
                // an empty string, goes on to the conversion below and does not take the default.
                if (WierszKonfiguracji[NazwaKolumnyDataSeta] == DBNull.Value)
                {
                    return Convert.ChangeType(WartoscDefault, tt);
                }
                else
                {
                    // Conversion follows the Convert rules for the stored type. Any non-zero
                    // number becomes true for a bool target and 0 becomes false. A decimal 2.6
                    // becomes 3 for an int target. Text becomes a bool only when it reads "True"
                    // or "false" in any letter case, so a text "1" throws FormatException. A
                    // number outside the target's range, such as 300 for a byte, throws
                    // OverflowException. For a string target, any value becomes its ToString text.
                    return Convert.ChangeType(WierszKonfiguracji[NazwaKolumnyDataSeta], tt);
                }
            }
            
        }

        
        /// <summary>
        /// Maps a skin number from the settings to its display name. Numbers 1 to 34 have names.
        /// Zero and any other value give string.Empty.
        /// </summary>
        private string NazwaSkorki(byte p_bySKOID)
        {
            // The parameter is a byte, so the input runs from 0 to 255. Example: a stored 13
            // returns "Coffee", while 0 or 200 falls through to the default branch. The result is
            // the text that Odczytaj stores as the skin name.
            switch (p_bySKOID)
            {
                case 1:     //Blue
                    return "Blue";
                case 2:     //Caramel
                    return "Caramel";
                case 3:    //Black
                    return "Black";
                case 4:    //iMaginary
                    return "iMaginary";
                case 5:    //Lilian
                    return "Lilian";
                case 6:   //Money Twins
                    return "Money Twins";
                case 7:    //The Asphalt World
                    return "The Asphalt World";
                case 8:    //Office 2007 Black
                    return "Office 2007 Black";
                case 9:    //Office 2007 Blue
                    return "Office 2007 Blue";
                case 10:   //Office 2007 Green
                    return "Office 2007 Green";
                case 11:    //Office 2007 Pink
                    return "Office 2007 Pink";
                case 12:   //Office 2007 Silver
                    return "Office 2007 Silver";
                case 13:   // Coffee
                    return "Coffee";
                case 14:   // Dark Side
                    return "Dark Side";
                case 15:   // Darkroom
                    return "Darkroom";
	            case 16:   // Foggy
                    return "Foggy";
	            case 17:   // Glass Oceans
                    return "Glass Oceans";
	            case 18:   //High Contrast
                    return "High Contrast";
                case 19:   //Liquid Sky
                    return "Liquid Sky";
                case 20:   //London Liquid Sky
                    return "London Liquid Sky";
                case 21:   //McSkin
                    return "McSkin";
                case 22:   //Pumpkin
                    return "Pumpkin";
                case 23:   //Seven
                    return "Seven";
                case 24:   //Seven Classic
                    return "Seven Classic";
                case 25:   //Sharp
                    return "Sharp";
                case 26:   //Sharp Plus
                    return "Sharp Plus";
                case 27:   //Springtime 
                    return "Springtime";
                case 28:   //Stardust
                    return "Stardust";
                case 29:   //Summer 2008
                    return "Summer 2008";
                case 30:   //Valentine
                    return "Valentine";
                case 31:   //Xmas 2008 Blue
                    return "Xmas 2008 Blue";
                case 32:   //UltraFlat
                    return "UltraFlat";
                case 33:   //Style3D
                    return "Style3D";
                case 34:   //Office2003
                    return "Office2003";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Handles the settings-refresh event raised through ObslugaSemafora. It only reloads the
        /// key/value settings, not the station parameters that Odczytaj reads.
        /// </summary>
        void ObslugaSemafora_eventKNFRefresh(object sender, EventArgs e)
        {
            // The handler ignores sender and e, and it runs on whichever thread raised the event.
            // Nothing here catches exceptions, so an exception from the query or from Semafory
            // goes back to the code that raised the event.
            OdczytajKonfiguracje();
        }

        /// <summary>
        /// Reloads the key/value settings for the logged-in employee into Semafory. The static lock
        /// serialises this between the refresh event and startup, so two reloads cannot clear and
        /// refill the list at the same time. When the query returns nothing or has no tables, the
        /// previously read values stay as they were.
        /// </summary>
        public static void OdczytajKonfiguracje()
        {
            DataSet ds;
            // The lock object is a private static string field, and every entry to this method
            // locks that same object.
            lock (m_strOdczytKonfiguracjiLock)
            {
                // The employee ID is read when the call happens, so a reload before login and one
                // after it can return different rows. Creating a connection object on each call
                // lets this method work the same from the static startup path and from the event
                // handler.
                ds = SqlKomendy.spKNF_Konfiguracja(new SqlPolaczenie(), ZalogowanyUzytkownik.IDPracownika);
                // A result that has tables but an empty first table still passes this check. The
                // list is then cleared, nothing is added back, and the read state is still
                // updated, so an empty query result ends with an empty settings list.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // The list is cleared only after a usable result has arrived, so a failed
                    // query never leaves the settings empty.
                    Semafory.WyczyscOdczytane();
                    // Only the first table is read, and any further tables in the result are
                    // ignored. Rows are added in the order the query returns them. A name that
                    // appears twice is passed to DodajSemaforZBazy twice, so what happens to
                    // duplicate names is up to that method.
                    foreach (DataRow wr in ds.Tables[0].Rows)
                    {
                        // ToString turns a NULL cell into an empty string, so a setting with no
                        // value is stored as "" and is not skipped. If the KNF_Nazwa or
                        // KNF_Wartosc column is missing, the indexer throws after the list has
                        // already been cleared. The lock statement still releases the monitor when
                        // that happens.
                        Semafory.DodajSemaforZBazy(wr["KNF_Nazwa"].ToString(), wr["KNF_Wartosc"].ToString());
                    }
                    // The read state is "2" when the values were read for a logged-in employee (ID
                    // above 0) and "1" when they were read without one.
                    Semafory.StanOdczytywaniaZBazy = ZalogowanyUzytkownik.IDPracownika > 0 ? "2" : "1";
                }
            }

        }

        /// <summary>
        /// Startup sequence. It loads the settings, aligns the server's command-shell option with
        /// the SQL.ShellAlwaysOn setting, starts the database and system, then copies the station
        /// and company configuration into Narzedzia.Parametry. It returns true when the
        /// configuration was loaded. In the Lite version it returns false when no global parameter
        /// row exists. When the configuration query returns no station row, it shows a message,
        /// opens connection setup and then ends the process. When that query returns null, it ends
        /// the process without showing anything.
        /// </summary>
        public bool Odczytaj()
        {
            // When SEMAFTER is "1", the settings are not reloaded here and the marker file is left
            // alone.
            if (Semafory._WartoscSemafora("SEMAFTER") != "1")
            {
                // Every later semaphore test in this method reads the list that this call has just
                // refilled: the shell option, the delivery test switches and UkryjObrazki. When
                // SEMAFTER is "1", the call is skipped and those tests read whatever an earlier
                // reload left in place.
                OdczytajKonfiguracje();
             
                // Keeps a marker file next to the executable in line with the
                // NiePytajOAktualizacje setting. It is created when the setting is "1" and deleted
                // otherwise. File errors are ignored so that startup continues.
                if (Semafory._WartoscSemafora("NiePytajOAktualizacje") == "1")
                {
                    try
                    {
                        // The path is built by upper-casing the executable path and replacing the
                        // upper-case file name STARTS4HGASTRONOMIA.EXE. If the executable has a
                        // different name, nothing is replaced and the path stays the executable
                        // itself.
                        if (System.IO.File.Exists(System.Windows.Forms.Application.ExecutablePath.ToUpper().Replace("STARTS4HGASTRONOMIA.EXE", "NiePytajOAktualizacje.sem")) == false)
                        {
                            // WriteAllText creates the marker file with a fixed descriptive text.
                            // Nothing in this method reads that text back. It only checks whether
                            // the file exists, and the Exists test above means a marker that is
                            // already there is never rewritten.
                            System.IO.File.WriteAllText(System.Windows.Forms.Application.ExecutablePath.ToUpper().Replace("STARTS4HGASTRONOMIA.EXE", "NiePytajOAktualizacje.sem"), "Na podstawie semafora NiePytajOAktualizacje");
                        }
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        // The same path expression is rebuilt from Application.ExecutablePath each
                        // time it is used. On the usual case-insensitive Windows file systems,
                        // upper-casing the path does not change which file it addresses, so the
                        // Exists test and the Delete call refer to the same file.
                        if (System.IO.File.Exists(System.Windows.Forms.Application.ExecutablePath.ToUpper().Replace("STARTS4HGASTRONOMIA.EXE", "NiePytajOAktualizacje.sem")) == true)
                        {
                            System.IO.File.Delete(System.Windows.Forms.Application.ExecutablePath.ToUpper().Replace("STARTS4HGASTRONOMIA.EXE", "NiePytajOAktualizacje.sem"));
                        }
                    }
                    catch { }
                }
            }
            

            // The log lines around each startup step show how far startup got. A log that stops
            // just after one of these messages points to the call that did not return.
            Narzedzia.Logowanie.ZapiszDoLoguBiezacego("Sprawdzenie czy jest cmd_shell");
            #region sprawdzenie czy jest cmd_shell
            // The check runs in two cases: the shell is on but the setting does not require it, or
            // the shell is off but the setting requires it. bWylaczyc is passed to the switch call
            // and is true only in the second case. When the state already matches the setting,
            // nothing is switched.
            bool bSprawdzic = false;
            bool bWylaczyc = false;
            // The current server state comes from CzyMaWlaczoneUzywanieShella, and the wanted
            // state comes from the SQL.ShellAlwaysOn semaphore. Example: the shell is on and the
            // semaphore is "1", so neither flag is set and only the "włączony" log line is written
            // for this region.
            if (SqlKomendy.CzyMaWlaczoneUzywanieShella(m_sqlPolaczenie) == true)
            {
                Narzedzia.Logowanie.ZapiszDoLoguBiezacego("CMD_SHELL jest włączony");
                if (Semafory._WartoscSemafora("SQL.ShellAlwaysOn") != "1")
                {
                    bSprawdzic = true;
                    bWylaczyc = false;
                }
            }
            else
            {
                Narzedzia.Logowanie.ZapiszDoLoguBiezacego("CMD_SHELL jest wyłączony");
                if (Semafory._WartoscSemafora("SQL.ShellAlwaysOn") == "1")
                {
                    bSprawdzic = true;
                    bWylaczyc = true;
                }
            }

            if (bSprawdzic == true)
            {
                // The server option is changed only for a connection working as SA. Otherwise a
                // log entry is written and startup continues.
                if (SqlKomendy.CzyPracujeJakoSA(m_sqlPolaczenie) == true)
                {

                    // The returned bool only selects which message is logged. A failed switch does
                    // not stop startup and does not change any of the later steps.
                    if (SqlKomendy.PrzelaczUzywanieSQLShella(m_sqlPolaczenie, bWylaczyc) == true)
                    {
                        Narzedzia.Logowanie.ZapiszDoLoguBiezacego("Przełączenie CMD_SHELL powiodło się");
                    }
                    else
                    {
                        Narzedzia.Logowanie.ZapiszDoLoguBiezacego("Przełączenie CMD_SHELL nie powiodło się");
                    }
                }
                else
                {
                    Narzedzia.Logowanie.ZapiszDoLoguBiezacego("Nie pracuje jako SA nie ma możliwości zmiany konfiguracji CMD_SHELL");
                }
            }
#endregion

            Narzedzia.Logowanie.ZapiszDoLoguBiezacego("przed startem bazy");
            // The database is started only when CzyStartBazy returns a value greater than zero.
            if (SqlKomendy.CzyStartBazy(m_sqlPolaczenie) > 0)
            {
                // Any result from StartBazy is ignored. A skipped start and a performed start are
                // both followed by the same "po starcie bazy" log line, so the log does not tell
                // them apart.
                SqlKomendy.StartBazy(m_sqlPolaczenie);
                
            }
            Narzedzia.Logowanie.ZapiszDoLoguBiezacego("po starcie bazy");
      
     
            Narzedzia.Logowanie.ZapiszDoLoguBiezacego("przed startem systemu");
            // StartSystemu runs on every startup, whether or not the database start above ran, and
            // its result is not checked.
            SqlKomendy.StartSystemu(m_sqlPolaczenie);
            Narzedzia.Logowanie.ZapiszDoLoguBiezacego("po starcie systemu");

            // These flags come from their own queries and not from the configuration row. They are
            // set before the row is checked, so they stay set when Odczytaj later returns false in
            // the Lite branch.
            Narzedzia.Parametry.CzySaDaneDoRaportuManagera = SqlKomendy.CzySaDaneDoRaportuManagera(m_sqlPolaczenie);
            Narzedzia.Parametry.CzySaDaneMakrRaportow = SqlKomendy.CzySaDaneMakrRaportow(m_sqlPolaczenie);

           Narzedzia.Parametry.CzyPokazywacEdycjeSmieci = SqlKomendy.CzyPokazywacEdycjeSmieci(m_sqlPolaczenie);



            Narzedzia.Logowanie.ZapiszDoLoguBiezacego("przed pobraniem konfiguracji");
            // The first row of this result holds the station's and company's settings. The station
            // identifiers read first are needed by the later per-station queries, such as the
            // ordering stations for STAID and the planning price for LOKID.
            DataSet ds = SqlKomendy.ParametryKonfiguracji(m_sqlPolaczenie);
            Narzedzia.Logowanie.ZapiszDoLoguBiezacego("po pobraniu konfiguracji");
            if (ds != null)
            {
                
                // Tables[0] is indexed without checking the table count, so this relies on a
                // non-null result always containing at least one table.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    Narzedzia.Logowanie.ZapiszDoLoguBiezacego("przed wprowadzeniem konfiguracji");
                    #region Pobranie danych
                    // Only the first row is used, and any further rows the query returns are
                    // ignored. dr stays the source row for every PobierzParametr call below unless
                    // the Lite branch replaces it.
                    DataRow dr = ds.Tables[0].Rows[0];

                    Narzedzia.Parametry.STAID = (int)PobierzParametr(dr, "STA_ID", 0, Narzedzia.Parametry.STAID);
                    Narzedzia.Parametry.SSPID = (int)PobierzParametr(dr, "SSP_ID", 0, Narzedzia.Parametry.SSPID);
                    // Each field is passed as its own type source, so the cast has to match the
                    // field's declared type. Example: if SSG_ID arrives as an int 5,
                    // PobierzParametr converts it to a short 5 because SSGID is a short, and the
                    // (short) unbox then succeeds.
                    Narzedzia.Parametry.SSGID = (short)PobierzParametr(dr, "SSG_ID", 0, Narzedzia.Parametry.SSGID);
                    Narzedzia.Parametry.LOKID = (int)PobierzParametr(dr, "LOK_ID", 0, Narzedzia.Parametry.LOKID);
                    Narzedzia.Parametry.LGRID = (short)PobierzParametr(dr, "LGR_ID", 0, Narzedzia.Parametry.LGRID);
                    // LOK_Nr and the other numbers in this block are only stored. Nothing in this
                    // method checks them, so a missing or NULL column leaves 0 in each one.
                    Narzedzia.Parametry.LOK_Nr = (int)PobierzParametr(dr, "LOK_Nr", 0, Narzedzia.Parametry.LOK_Nr);
                    // These string fields get the int default 0 when their column is missing or
                    // NULL. After conversion they become "0", not an empty string.
                    Narzedzia.Parametry.LOK_Skrot = (string)PobierzParametr(dr, "LOK_Skrot", 0, Narzedzia.Parametry.LOK_Skrot);
                    Narzedzia.Parametry.LOK_Nazwa = (string)PobierzParametr(dr, "LOK_Nazwa", 0, Narzedzia.Parametry.LOK_Nazwa);
                    Narzedzia.Parametry.SSG_Nr = (int)PobierzParametr(dr, "SSG_Nr", 0, Narzedzia.Parametry.SSG_Nr);
                    Narzedzia.Parametry.SSG_Skrot = (string)PobierzParametr(dr, "SSG_Skrot", 0, Narzedzia.Parametry.SSG_Skrot);
                    Narzedzia.Parametry.SSG_Nazwa = (string)PobierzParametr(dr, "SSG_Nazwa", 0, Narzedzia.Parametry.SSG_Nazwa);
                    Narzedzia.Parametry.SSP_Nr = (int)PobierzParametr(dr, "SSP_Nr", 0, Narzedzia.Parametry.SSP_Nr);
                    Narzedzia.Parametry.SSP_Skrot = (string)PobierzParametr(dr, "SSP_Skrot", 0, Narzedzia.Parametry.SSP_Skrot);
                    Narzedzia.Parametry.SSP_Nazwa = (string)PobierzParametr(dr, "SSP_Nazwa", 0, Narzedzia.Parametry.SSP_Nazwa);
                    Narzedzia.Parametry.STA_Nr = (int)PobierzParametr(dr, "STA_Nr", 0, Narzedzia.Parametry.STA_Nr);
                    Narzedzia.Parametry.STA_Skrot = (string)PobierzParametr(dr, "STA_Skrot", 0, Narzedzia.Parametry.STA_Skrot);
                    Narzedzia.Parametry.STA_Nazwa = (string)PobierzParametr(dr, "STA_Nazwa", 0, Narzedzia.Parametry.STA_Nazwa);
                    
                    // In the Lite version, every parameter after this point comes from the global
                    // parameter row instead of the station row. The station identifiers above are
                    // already set at this point. If the global table has no rows, the method
                    // returns false without ending the process.
                    if (DaneStale._CzyWersjaLite == true)
                    {
                        //Pobranie parametrów globalnych
                        ds.Clear();
                        // Clear empties the tables of the station DataSet before the variable is
                        // pointed at the global result. Until it is replaced below, dr still
                        // refers to a row of the cleared table. The new result is indexed at
                        // Tables[0] with no null or table-count check, so this code relies on the
                        // query returning at least one table.
                        ds = SqlKomendy.ParametryKonfiguracjiGlowne(m_sqlPolaczenie);

                        if (ds.Tables[0].Rows.Count == 0)
                        {
                            // By the time this return runs, the settings reload, the shell check,
                            // the database and system start, the report flags and the station
                            // fields have all run. A false return leaves all of them in effect,
                            // and every parameter below keeps its previous value.
                            return false;
                        }
                        else
                        {
                            // Only the source row changes. The column names stay the same, so the
                            // global row has to use the PAR_ names that follow. LOKID and STAID
                            // from the station row are still used further down for the planning
                            // price and the ordering stations.
                            dr = ds.Tables[0].Rows[0];
                        }                        
                    }

                    // Not all defaults in this group are zero. A missing PAR_CzasCzytaniaKarty
                    // gives 1000 and PAR_ObslugaStolikaMaksymalnaIloscMinut gives 1440. Example:
                    // with that second column absent, the int 1440 is converted to an int 1440 and
                    // stored unchanged.
                    Narzedzia.Parametry.PAR_CzasOczekiwaniaNaOdpowiedzDF = (int)PobierzParametr(dr, "PAR_CzasOczekiwaniaNaOdpowiedzDF", 0, Narzedzia.Parametry.PAR_CzasOczekiwaniaNaOdpowiedzDF);
                    Narzedzia.Parametry.CzasCzytaniaKarty = (int)PobierzParametr(dr, "PAR_CzasCzytaniaKarty", 1000, Narzedzia.Parametry.CzasCzytaniaKarty);
                    Narzedzia.Parametry.ObslugaStolikaMaksymalnaIloscMinut = (int)PobierzParametr(dr, "PAR_ObslugaStolikaMaksymalnaIloscMinut", 1440, Narzedzia.Parametry.ObslugaStolikaMaksymalnaIloscMinut);
                    // Both shift-closing targets are bytes, so the int defaults 2 and 1 become the
                    // bytes 2 and 1. A stored value above 255 would throw OverflowException. It
                    // would not be truncated.
                    Narzedzia.Parametry.ZamkniecieZmianyZOtwartymiRachunkami = (byte)PobierzParametr(dr, "PAR_ZamkniecieZmianyZOtwartymiRachunkami", 2, Narzedzia.Parametry.ZamkniecieZmianyZOtwartymiRachunkami);
                    Narzedzia.Parametry.PAR_ZamkniecieZmianyBezRozliczenia = (byte)PobierzParametr(dr, "PAR_ZamkniecieZmianyBezRozliczenia", 1, Narzedzia.Parametry.PAR_ZamkniecieZmianyBezRozliczenia);

                    // NapiwkuNAPID is a byte target and the two IDs after it are ints. All three
                    // default to 0 when their columns are missing or NULL, and nothing here checks
                    // that they fit together.
                    Narzedzia.Parametry.NapiwkuNAPID = (byte)PobierzParametr(dr, "PAR_NapiwkuNAPID", 0, Narzedzia.Parametry.NapiwkuNAPID);
                    Narzedzia.Parametry.NapiwkuARTID = (int)PobierzParametr(dr, "PAR_NapiwkuARTID", 0, Narzedzia.Parametry.NapiwkuARTID);
                    Narzedzia.Parametry.NapiwkuFRBID = (int)PobierzParametr(dr, "PAR_NapiwkuFRBID", 0, Narzedzia.Parametry.NapiwkuFRBID);

                    
                    // A bool target accepts a bool column directly and a numeric column by its
                    // value: 0 gives false and any non-zero number gives true. The default false
                    // is used only when the cell is missing or NULL.
                    Narzedzia.Parametry.CzyStartSprzedazyNaGrafiku = (bool)PobierzParametr(dr, "PAR_CzyStartSprzedazyNaGrafiku", false, Narzedzia.Parametry.CzyStartSprzedazyNaGrafiku);

                    Narzedzia.Parametry.CzySumowacRabaty = (bool)PobierzParametr(dr, "PAR_CzySumowanieRabatow", false, Narzedzia.Parametry.CzySumowacRabaty);

                    // Both copy counts default to 1, not 0. They are bytes, so a stored 0 is kept
                    // as 0, and nothing here raises it to 1.
                    Narzedzia.Parametry.IloscEgzemplarzyWydrukowRachunku = (byte)PobierzParametr(dr, "PAR_IloscEgzemplarzyWydrukowRachunku", 1, Narzedzia.Parametry.IloscEgzemplarzyWydrukowRachunku);
                    Narzedzia.Parametry.IloscEgzemplarzyWydrukowFaktury = (byte)PobierzParametr(dr, "PAR_IloscEgzemplarzyWydrukowFaktury", 1, Narzedzia.Parametry.IloscEgzemplarzyWydrukowFaktury);

                    // Printer names are copied as strings with an empty default. An empty value
                    // stays empty, and nothing here swaps in another printer.
                    Narzedzia.Parametry.DrukarkaRachunkow = (string)PobierzParametr(dr, "PAR_DrukarkaRachunkow", string.Empty, Narzedzia.Parametry.DrukarkaRachunkow);
                    
                    Narzedzia.Parametry.DrukarkaRachunkowTXT = (string)PobierzParametr(dr, "PAR_DrukarkaRachunkowTXT", string.Empty, Narzedzia.Parametry.DrukarkaRachunkowTXT);
                    Narzedzia.Parametry.DrukarkaFaktur = (string)PobierzParametr(dr, "PAR_DrukarkaFaktur", string.Empty, Narzedzia.Parametry.DrukarkaFaktur);
                    
                    Narzedzia.Parametry.MiejsceWystawianiaFaktur = (string)PobierzParametr(dr, "PAR_MiejsceWystawianiaFaktur", string.Empty, Narzedzia.Parametry.MiejsceWystawianiaFaktur);
                    // All company data fields use the empty default and ToString conversion. A
                    // number stored in one of these columns would arrive as its digit text,
                    // without any leading zeros.
                    Narzedzia.Parametry.FirmaNazwa1 = (string)PobierzParametr(dr, "PAR_FirmaNazwa1", string.Empty, Narzedzia.Parametry.FirmaNazwa1);
                    Narzedzia.Parametry.FirmaNazwa2 = (string)PobierzParametr(dr, "PAR_FirmaNazwa2", string.Empty, Narzedzia.Parametry.FirmaNazwa2);
                    Narzedzia.Parametry.FirmaNIP = (string)PobierzParametr(dr, "PAR_FirmaNIP", string.Empty, Narzedzia.Parametry.FirmaNIP);
                    Narzedzia.Parametry.FirmaEuroNIP = (string)PobierzParametr(dr, "PAR_FirmaEuroNIP", string.Empty, Narzedzia.Parametry.FirmaEuroNIP);
                    Narzedzia.Parametry.FirmaREGON = (string)PobierzParametr(dr, "PAR_FirmaREGON", string.Empty, Narzedzia.Parametry.FirmaREGON);
                    Narzedzia.Parametry.FirmaKodPocztowy = (string)PobierzParametr(dr, "PAR_FirmaKodPocztowy", string.Empty, Narzedzia.Parametry.FirmaKodPocztowy);
                    Narzedzia.Parametry.FirmaMiejscowosc = (string)PobierzParametr(dr, "PAR_FirmaMiejscowosc", string.Empty, Narzedzia.Parametry.FirmaMiejscowosc);
                    Narzedzia.Parametry.FirmaAdres = (string)PobierzParametr(dr, "PAR_FirmaAdres", string.Empty, Narzedzia.Parametry.FirmaAdres);
                    Narzedzia.Parametry.FirmaBank = (string)PobierzParametr(dr, "PAR_FirmaBank", string.Empty, Narzedzia.Parametry.FirmaBank);
                    Narzedzia.Parametry.FirmaKontoBankowe = (string)PobierzParametr(dr, "PAR_FirmaKontoBankowe", string.Empty, Narzedzia.Parametry.FirmaKontoBankowe);
                    Narzedzia.Parametry.FirmaKontoBankoweVAT = (string)PobierzParametr(dr, "PAR_FirmaKontoBankoweVAT", string.Empty, Narzedzia.Parametry.FirmaKontoBankoweVAT);
                    Narzedzia.Parametry.FirmaOpisDoFaktury = (string)PobierzParametr(dr, "PAR_FirmaOpisDoFaktury", string.Empty, Narzedzia.Parametry.FirmaOpisDoFaktury);
                    Narzedzia.Parametry.FukcjaStartowaRachunkuFERID = (int)PobierzParametr(dr, "PAR_FukcjaStartowaRachunkuFERID", 0, Narzedzia.Parametry.FukcjaStartowaRachunkuFERID);
                    // Only start functions 2, 3, 12, 25 and 27 are accepted. Any other value,
                    // including the default 0 for a missing column, is replaced by 2.
                    if (Narzedzia.Parametry.FukcjaStartowaRachunkuFERID != 2
                        && Narzedzia.Parametry.FukcjaStartowaRachunkuFERID != 3
                        && Narzedzia.Parametry.FukcjaStartowaRachunkuFERID != 12
                        && Narzedzia.Parametry.FukcjaStartowaRachunkuFERID != 25
                        && Narzedzia.Parametry.FukcjaStartowaRachunkuFERID != 27)
                    {
                        // Example: a stored 12 equals one of the five allowed values, so it is
                        // kept. A stored 7, or the 0 from a missing column, matches none of them
                        // and ends as 2. The check runs on the converted int after PobierzParametr
                        // has already assigned it.
                        Narzedzia.Parametry.FukcjaStartowaRachunkuFERID = 2;
                    }

                    // FukcjaBonowaniaWPrawymDolnymRoguFERID gets no range check like the start
                    // function above, so a 0 from a missing column is stored as 0.
                    Narzedzia.Parametry.FukcjaBonowaniaWPrawymDolnymRoguFERID = (int)PobierzParametr(dr, "PAR_FukcjaBonowaniaWPrawymDolnymRoguFERID", 0, Narzedzia.Parametry.FukcjaBonowaniaWPrawymDolnymRoguFERID);
                    Narzedzia.Parametry.CzyRachunekGraficzny = (bool)PobierzParametr(dr, "PAR_CzyRachunekGraficzny", false, Narzedzia.Parametry.CzyRachunekGraficzny);

                    // The default here is 1, so a missing column and a stored 1 give the same
                    // value.
                    Narzedzia.Parametry.KGRIDWplatNaKarty = (int)PobierzParametr(dr, "PAR_KGRIDWplatNaKarty", 1, Narzedzia.Parametry.KGRIDWplatNaKarty);

                    // The five report IDs are read independently. Each defaults to 0, and nothing
                    // in this method checks that a report with that ID exists.
                    Narzedzia.Parametry.RADIDRaportRachunku = (int)PobierzParametr(dr, "PAR_RADIDRaportRachunku", 0, Narzedzia.Parametry.RADIDRaportRachunku);
                    Narzedzia.Parametry.RADIDRaportRachunkuWynos = (int)PobierzParametr(dr, "PAR_RADIDRaportRachunkuWynos", 0, Narzedzia.Parametry.RADIDRaportRachunkuWynos);
                    Narzedzia.Parametry.RADIDRaportRachunkuWstepnego = (int)PobierzParametr(dr, "PAR_RADIDRaportRachunkuWstepnego", 0, Narzedzia.Parametry.RADIDRaportRachunkuWstepnego);
                    Narzedzia.Parametry.RADIDRaportRachunkuKopii = (int)PobierzParametr(dr, "PAR_RADIDRaportRachunkuKopii", 0, Narzedzia.Parametry.RADIDRaportRachunkuKopii);
                    Narzedzia.Parametry.RADIDRaportRachunkuWynosKopii = (int)PobierzParametr(dr, "PAR_RADIDRaportRachunkuWynosKopii", 0, Narzedzia.Parametry.RADIDRaportRachunkuWynosKopii);

                    // The five text print layout IDs follow the same pattern: each is an int, with
                    // 0 when the column is missing or NULL.
                    Narzedzia.Parametry.PLKIDTxtWydrukRachunku = (int)PobierzParametr(dr, "PAR_PLKIDTxtWydrukRachunku", 0, Narzedzia.Parametry.PLKIDTxtWydrukRachunku);
                    Narzedzia.Parametry.PLKIDTxtWydrukRachunkuKopii = (int)PobierzParametr(dr, "PAR_PLKIDTxtWydrukRachunkuKopii", 0, Narzedzia.Parametry.PLKIDTxtWydrukRachunkuKopii);
                    Narzedzia.Parametry.PLKIDTxtWydrukRachunkuWstepnego = (int)PobierzParametr(dr, "PAR_PLKIDTxtWydrukRachunkuWstepnego", 0, Narzedzia.Parametry.PLKIDTxtWydrukRachunkuWstepnego);
                    Narzedzia.Parametry.PLKIDTxtWydrukRachunkuWynos = (int)PobierzParametr(dr, "PAR_PLKIDTxtWydrukRachunkuWynos", 0, Narzedzia.Parametry.PLKIDTxtWydrukRachunkuWynos);
                    Narzedzia.Parametry.PLKIDTxtWydrukRachunkuWynosKopii = (int)PobierzParametr(dr, "PAR_PLKIDTxtWydrukRachunkuWynosKopii", 0, Narzedzia.Parametry.PLKIDTxtWydrukRachunkuWynosKopii);

                    Narzedzia.Parametry.CzyWydrukiRachunkuNaDF = (bool)PobierzParametr(dr, "PAR_CzyWydrukiRachunkuNaDF", false, Narzedzia.Parametry.CzyWydrukiRachunkuNaDF);

                    Narzedzia.Parametry.RADIDRaportFaktury = (int)PobierzParametr(dr, "PAR_RADIDRaportFaktury", 0, Narzedzia.Parametry.RADIDRaportFaktury);

                    // DFTID1 and DFTID2 are short targets, so an int column is converted to short,
                    // and a value above 32767 throws OverflowException. The two connection strings
                    // after them default to empty.
                    Narzedzia.Parametry.DFTID1 = (short)PobierzParametr(dr, "PAR_DFTID1", 0, Narzedzia.Parametry.DFTID1);
                    Narzedzia.Parametry.DFTID2 = (short)PobierzParametr(dr, "PAR_DFTID2", 0, Narzedzia.Parametry.DFTID2);
                    Narzedzia.Parametry.DF1Polaczenie = (string)PobierzParametr(dr, "PAR_DF1Polaczenie", string.Empty, Narzedzia.Parametry.DF1Polaczenie);
                    Narzedzia.Parametry.DF2Polaczenie = (string)PobierzParametr(dr, "PAR_DF2Polaczenie", string.Empty, Narzedzia.Parametry.DF2Polaczenie);

                    // The column PAR_CzyZwrotJedynieDoDostawcy differs from the field name. A
                    // rename on either side has to keep this mapping, because a column name that
                    // is not found gives the default false with no error.
                    Narzedzia.Parametry.CzyZwrotJedynieDoDostarczyciela = (bool)PobierzParametr(dr, "PAR_CzyZwrotJedynieDoDostawcy", false, Narzedzia.Parametry.CzyZwrotJedynieDoDostarczyciela);

                    Narzedzia.Parametry.CzyFakturyNaDrukarceFiskalnej = (bool)PobierzParametr(dr, "PAR_CzyFakturyNaDrukarceFiskalnej", false, Narzedzia.Parametry.CzyFakturyNaDrukarceFiskalnej);

                    Narzedzia.Parametry.CzyPodgladFakturPOS = (bool)PobierzParametr(dr, "PAR_CzyPodgladFakturPOS", false, Narzedzia.Parametry.CzyPodgladFakturPOS);
                    Narzedzia.Parametry.PAR_CzyWysylkaEmailFakturPOS = (bool)PobierzParametr(dr, "PAR_CzyWysylkaEmailFakturPOS", false, Narzedzia.Parametry.PAR_CzyWysylkaEmailFakturPOS);


                    Narzedzia.Parametry.TSFID = (int)PobierzParametr(dr, "PAR_TSFID", 0, Narzedzia.Parametry.TSFID);

                    // The empty literal used as the default here is the same value as
                    // string.Empty, so the result matches the other string fields.
                    Narzedzia.Parametry.KomunikacjaZFK = (string)PobierzParametr(dr, "PAR_KomunikacjaFK", "", Narzedzia.Parametry.KomunikacjaZFK);

                    Narzedzia.Parametry.IloscSegmentowFK = (byte)PobierzParametr(dr, "PAR_IloscSegmentowFK", 0, Narzedzia.Parametry.IloscSegmentowFK);


                    Narzedzia.Parametry.SMTID = (byte)PobierzParametr(dr, "PAR_SMTID", 0, Narzedzia.Parametry.SMTID);

                    // The default here is the int 0, so a missing or NULL column gives the string
                    // "0".
                    Narzedzia.Parametry.URLDlaSMT = (string)PobierzParametr(dr, "PAR_URLDlaSMT", 0, Narzedzia.Parametry.URLDlaSMT);

                    Narzedzia.Parametry.TORIDSzybkiejSprzedazy = (byte)PobierzParametr(dr, "PAR_TORIDSzybkiejSprzedazy", 0, Narzedzia.Parametry.TORIDSzybkiejSprzedazy);

                    Narzedzia.Parametry.CzyJednaReceptura = (bool)PobierzParametr(dr, "PAR_CzyJednaReceptura", false, Narzedzia.Parametry.CzyJednaReceptura);
                    Narzedzia.Parametry.CzyJedenZestaw = (bool)PobierzParametr(dr, "PAR_CzyJedenZestaw", false, Narzedzia.Parametry.CzyJedenZestaw);

                    // The six ISAK values come from the same row and default to empty text or 0. A
                    // missing port column gives port 0, and nothing here rejects that value.
                    Narzedzia.Parametry.ISAKInstancja = (string)PobierzParametr(dr, "PAR_ISAKInstancja", string.Empty, Narzedzia.Parametry.ISAKInstancja);
                    Narzedzia.Parametry.ISAKIDStanowiska = (int)PobierzParametr(dr, "PAR_ISAKIDStanowiska", 0, Narzedzia.Parametry.ISAKIDStanowiska);
                    Narzedzia.Parametry.ISAKLogin = (string)PobierzParametr(dr, "PAR_ISAKLogin", string.Empty, Narzedzia.Parametry.ISAKLogin);
                    Narzedzia.Parametry.ISAKHaslo = (string)PobierzParametr(dr, "PAR_ISAKHaslo", string.Empty, Narzedzia.Parametry.ISAKHaslo);
                    Narzedzia.Parametry.ISAKADRESSerwera = (string)PobierzParametr(dr, "PAR_ISAKADRESSerwera", string.Empty, Narzedzia.Parametry.ISAKADRESSerwera);
                    Narzedzia.Parametry.ISAKPort = (int)PobierzParametr(dr, "PAR_ISAKPort", 0, Narzedzia.Parametry.ISAKPort);

                    // The AW set repeats the instance, address and port with their own columns and
                    // the same defaults as the set above.
                    Narzedzia.Parametry.ISAKInstancjaAW = (string)PobierzParametr(dr, "PAR_ISAKInstancjaAW", string.Empty, Narzedzia.Parametry.ISAKInstancjaAW);
                    Narzedzia.Parametry.ISAKADRESSerweraAW = (string)PobierzParametr(dr, "PAR_ISAKADRESSerweraAW", string.Empty, Narzedzia.Parametry.ISAKADRESSerweraAW);
                    Narzedzia.Parametry.ISAKPortAW = (int)PobierzParametr(dr, "PAR_ISAKPortAW", 0, Narzedzia.Parametry.ISAKPortAW);


                    Narzedzia.Parametry.SystemZewnetrznyID = (int)PobierzParametr(dr, "PAR_SystemZewnetrznyID", 0, Narzedzia.Parametry.SystemZewnetrznyID);
                    Narzedzia.Parametry.SystemZewnetrznyKomunikacja = (string)PobierzParametr(dr, "PAR_SystemZewnetrznyKomunikacja", string.Empty, Narzedzia.Parametry.SystemZewnetrznyKomunikacja);

                    // SWP_ID defaults to 1, and so does RodzajCzytnikaKart below, which reads
                    // PAR_RCKID.
                    Narzedzia.Parametry.SWP_ID = (int)PobierzParametr(dr, "PAR_SWPID", 1, Narzedzia.Parametry.SWP_ID);


                    Narzedzia.Parametry.RodzajCzytnikaKart = (int)PobierzParametr(dr, "PAR_RCKID", 1, Narzedzia.Parametry.RodzajCzytnikaKart);
                    Narzedzia.Parametry.PolaczenieCzytnikaKart = (string)PobierzParametr(dr, "PAR_RCKPolaczenie", string.Empty, Narzedzia.Parametry.PolaczenieCzytnikaKart);

                    Narzedzia.Parametry.PolaczenieCzytnikaKodowKreskowych = (string)PobierzParametr(dr, "PAR_CzytnikKodowKreskowychPolaczenie", string.Empty, Narzedzia.Parametry.PolaczenieCzytnikaKodowKreskowych);



                    // This is one of the few string settings with a non-empty default. A missing
                    // or NULL column gives the fixed text written in the call, not an empty
                    // string.
                    Narzedzia.Parametry.PAR_MailDoSerwisu = (string)PobierzParametr(dr, "PAR_MailDoSerwisu", "serwis@dostawca.example", Narzedzia.Parametry.PAR_MailDoSerwisu);

                    Narzedzia.Parametry.DomyslnyKatalogArchiwizacjiDanych = (string)PobierzParametr(dr, "PAR_DomyslnyKatalogArchiwizacjiDanych", string.Empty, Narzedzia.Parametry.DomyslnyKatalogArchiwizacjiDanych);


                    // The happy-hours bounds are short targets with default 0, so a missing pair
                    // gives 0 and 0. Nothing here orders or validates the two values.
                    Narzedzia.Parametry.CENIDHappyHours = (int)PobierzParametr(dr, "PAR_CENIDHappyHours", 0, Narzedzia.Parametry.CENIDHappyHours);
                    Narzedzia.Parametry.HappyHoursOdGodziny = (short)PobierzParametr(dr, "PAR_HappyHoursOdGodziny", 0, Narzedzia.Parametry.HappyHoursOdGodziny);
                    Narzedzia.Parametry.HappyHoursDoGodziny = (short)PobierzParametr(dr, "PAR_HappyHoursDoGodziny", 0, Narzedzia.Parametry.HappyHoursDoGodziny);

                    Narzedzia.Parametry.CzyCenyNaKlawiszach = (bool)PobierzParametr(dr, "PAR_CzyCenyNaKlawiszach", false, Narzedzia.Parametry.CzyCenyNaKlawiszach);
                    Narzedzia.Parametry.CzyZdejmowanieZeStanuPartiami = (bool)PobierzParametr(dr, "PAR_CzyZdejmowanieZeStanuPartiami", false, Narzedzia.Parametry.CzyZdejmowanieZeStanuPartiami);
                    Narzedzia.Parametry.CzyPrzyjmowanieParagonow = (bool)PobierzParametr(dr, "PAR_CzyPrzyjmowanieParagonow", false, Narzedzia.Parametry.CzyPrzyjmowanieParagonow);

                    Narzedzia.Parametry.DrukarkaBiletow = (string)PobierzParametr(dr, "PAR_DrukarkaBiletow", string.Empty, Narzedzia.Parametry.DrukarkaBiletow);
                    Narzedzia.Parametry.RADIDBilety = (int)PobierzParametr(dr, "PAR_RADIDBilety", 0, Narzedzia.Parametry.RADIDBilety);
                    Narzedzia.Parametry.RADIDBony = (int)PobierzParametr(dr, "PAR_RADIDBony", 0, Narzedzia.Parametry.RADIDBony);

                    Narzedzia.Parametry.CzySzybkiWydrukParagonow = (bool)PobierzParametr(dr, "PAR_CzySzybkiWydrukParagonow", false, Narzedzia.Parametry.CzySzybkiWydrukParagonow);

                    Narzedzia.Parametry.RCKNumer = (int)PobierzParametr(dr, "PAR_RCKNumer", 0, Narzedzia.Parametry.RCKNumer);

                    Narzedzia.Parametry.DodatkowyParametrFK = (string)PobierzParametr(dr, "PAR_DodatkowyParametrFK", string.Empty, Narzedzia.Parametry.DodatkowyParametrFK);

                    Narzedzia.Parametry.IloscDozwolonychRachunkowWstepnych = (int)PobierzParametr(dr, "PAR_IloscDozwolonychRachunkowWstepnych", 0, Narzedzia.Parametry.IloscDozwolonychRachunkowWstepnych);

                    // These four more printer names are each empty when their column is missing or
                    // NULL.
                    Narzedzia.Parametry.DrukarkaKPKW = (string)PobierzParametr(dr, "PAR_DrukarkaKPKW", string.Empty, Narzedzia.Parametry.DrukarkaKPKW);
                    Narzedzia.Parametry.DrukarkaRaportow = (string)PobierzParametr(dr, "PAR_DrukarkaRaportow", string.Empty, Narzedzia.Parametry.DrukarkaRaportow);
                    Narzedzia.Parametry.DrukarkaRaportowPOS = (string)PobierzParametr(dr, "PAR_DrukarkaRaportowPOS", string.Empty, Narzedzia.Parametry.DrukarkaRaportowPOS); 
                    Narzedzia.Parametry.DrukarkaRaportuFinansowego = (string)PobierzParametr(dr, "PAR_DrukarkaRaportuFinansowego", string.Empty, Narzedzia.Parametry.DrukarkaRaportuFinansowego);

                    Narzedzia.Parametry.CzyAutomatycznieWylogowywac = (bool)PobierzParametr(dr, "PAR_CzyAutomatycznieWylogowywac", false, Narzedzia.Parametry.CzyAutomatycznieWylogowywac);
                    Narzedzia.Parametry.CzyRaportKoncaZmianyNaDF = (bool)PobierzParametr(dr, "PAR_CzyRaportKoncaZmianyNaDF", false, Narzedzia.Parametry.CzyRaportKoncaZmianyNaDF);
                    Narzedzia.Parametry.CzyPodpowiedziPol = (bool)PobierzParametr(dr, "PAR_CzyPodpowiedziPol", false, Narzedzia.Parametry.CzyPodpowiedziPol);
                    // The look-back day count defaults to 30 when the column is missing or NULL. A
                    // stored 0 is kept as 0.
                    Narzedzia.Parametry.IloscDniWsteczPrzyAnalizieZamowien = (int)PobierzParametr(dr, "PAR_IloscDniWsteczPrzyAnalizieZamowien", 30, Narzedzia.Parametry.IloscDniWsteczPrzyAnalizieZamowien);
                    Narzedzia.Parametry.CzyObslugaBramek = (bool)PobierzParametr(dr, "PAR_CzyObslugaBramek", false, Narzedzia.Parametry.CzyObslugaBramek);
                    Narzedzia.Parametry.CzyObslugaSPA = (bool)PobierzParametr(dr, "PAR_CzyObslugaSPA", false, Narzedzia.Parametry.CzyObslugaSPA);

                    Narzedzia.Parametry.CzyPytanieOIloscGosci = (bool)PobierzParametr(dr, "PAR_CzyPytanieOIloscGosci", false, Narzedzia.Parametry.CzyPytanieOIloscGosci);

                    // This short target defaults to 30. A value from a wider stored type is kept
                    // when it fits in a short.
                    Narzedzia.Parametry.NajmniejszaJednostkaGrafikaCzasu = (short)PobierzParametr(dr, "PAR_NajmniejszaJednostkaGrafikaCzasu", 30, Narzedzia.Parametry.NajmniejszaJednostkaGrafikaCzasu);

                    // ROCIDPrzyjeciaZProdukcji defaults to 5, not 0.
                    Narzedzia.Parametry.ROCIDPrzyjeciaZProdukcji = (int)PobierzParametr(dr, "PAR_ROCIDPrzyjeciaZProdukcji", 5, Narzedzia.Parametry.ROCIDPrzyjeciaZProdukcji);

                    // The two FPL IDs here are bytes with default 0.
                    Narzedzia.Parametry.FPL_IDDlaWyplatZKartKlientow = (byte)PobierzParametr(dr, "PAR_FPLIDDlaWyplatZKartKlientow", 0, Narzedzia.Parametry.FPL_IDDlaWyplatZKartKlientow);

                    Narzedzia.Parametry.PAR_FPLIDResztyZBonow = (byte)PobierzParametr(dr, "PAR_FPLIDResztyZBonow", 0, Narzedzia.Parametry.PAR_FPLIDResztyZBonow);
                    // The column for DomyslnaNazwa2UslugiNaFV is PAR_DomyslnaNazwaUslugiNaFV2,
                    // with the digit at the end. RodzajNazwyNaFakturze reads PAR_FVWID with
                    // default 1.
                    Narzedzia.Parametry.DomyslnaNazwaUslugiNaFV = (string)PobierzParametr(dr, "PAR_DomyslnaNazwaUslugiNaFV", string.Empty, Narzedzia.Parametry.DomyslnaNazwaUslugiNaFV);
                    Narzedzia.Parametry.DomyslnaNazwa2UslugiNaFV = (string)PobierzParametr(dr, "PAR_DomyslnaNazwaUslugiNaFV2", string.Empty, Narzedzia.Parametry.DomyslnaNazwa2UslugiNaFV);

                    Narzedzia.Parametry.RodzajNazwyNaFakturze = (int)PobierzParametr(dr, "PAR_FVWID", 1, Narzedzia.Parametry.RodzajNazwyNaFakturze);

                    // CTTID is a byte. The address, number and password that follow it are strings
                    // with empty defaults.
                    Narzedzia.Parametry.CTTID = (byte)PobierzParametr(dr, "PAR_CTTID", 0, Narzedzia.Parametry.CTTID);
                    Narzedzia.Parametry.AdresCentraliTelefonicznej = (string)PobierzParametr(dr, "PAR_AdresCentraliTelefonicznej", string.Empty, Narzedzia.Parametry.AdresCentraliTelefonicznej);
                    Narzedzia.Parametry.NrTelefonuOdbierajacego = (string)PobierzParametr(dr, "PAR_NrTelefonuOdbierajacego", string.Empty, Narzedzia.Parametry.NrTelefonuOdbierajacego);
                    Narzedzia.Parametry.HasloDoCentraliTelefonicznej = (string)PobierzParametr(dr, "PAR_HasloDoCentraliTelefonicznej", string.Empty, Narzedzia.Parametry.HasloDoCentraliTelefonicznej);

                    Narzedzia.Parametry.RCEID = (int)PobierzParametr(dr, "PAR_RCEID", 0, Narzedzia.Parametry.RCEID);

                    Narzedzia.Parametry.INTID = (int)PobierzParametr(dr, "PAR_INTID", 0, Narzedzia.Parametry.INTID);
                    Narzedzia.Parametry.INTKomunikacja = (string)PobierzParametr(dr, "PAR_INTKomunikacja", string.Empty, Narzedzia.Parametry.INTKomunikacja);

                    // The start hour defaults to 6 and has no check. Because the target is a byte,
                    // any stored value from 0 to 255 is accepted as it is.
                    Narzedzia.Parametry.GodzinaStartowa = (byte)PobierzParametr(dr, "PAR_GodzinaStartowa", 6, Narzedzia.Parametry.GodzinaStartowa);
                    // An end hour of 0 is stored as 24, so the working day ends at midnight and
                    // not at its start. The default for a missing column is 24 as well.
                    Narzedzia.Parametry.GodzinaKoncowa = (byte)PobierzParametr(dr, "PAR_GodzinaKoncowa", 24, Narzedzia.Parametry.GodzinaKoncowa);
                    // Example: a stored 0 is converted to the byte 0 and then replaced by 24. A
                    // stored 22 stays 22.
                    if (Narzedzia.Parametry.GodzinaKoncowa == 0)
                    {
                        Narzedzia.Parametry.GodzinaKoncowa = 24;
                    }

                    // The default folder name is a relative text that is used as it is when the
                    // column is missing or NULL. Nothing here turns it into a full path.
                    Narzedzia.Parametry.KatalogTransferuDokumentow = (string)PobierzParametr(dr, "PAR_KatalogTransferuDokumentow", "Transfer", Narzedzia.Parametry.KatalogTransferuDokumentow);

                    Narzedzia.Parametry.CzyFunkcjeBonowaniaPoziomo = (bool)PobierzParametr(dr, "PAR_CzyFunkcjeBonowaniaPoziomo", false, Narzedzia.Parametry.CzyFunkcjeBonowaniaPoziomo);
                    Narzedzia.Parametry.InterwalOdbioruWiadomosci = (int)PobierzParametr(dr, "PAR_InterwalOdbioruWiadomosci", 0, Narzedzia.Parametry.InterwalOdbioruWiadomosci);

                    Narzedzia.Parametry.CzyKlawiszeWplatNaKPKW = (bool)PobierzParametr(dr, "PAR_CzyKlawiszeWplatNaKPKW", false, Narzedzia.Parametry.CzyKlawiszeWplatNaKPKW);
                    // DodatkowyEkranKwotyRachunku defaults to 1.
                    Narzedzia.Parametry.DodatkowyEkranKwotyRachunku = (byte)PobierzParametr(dr, "PAR_DodatkowyEkranKwotyRachunku", 1, Narzedzia.Parametry.DodatkowyEkranKwotyRachunku);
                    Narzedzia.Parametry.CzyRozchodNatychmiast = (bool)PobierzParametr(dr, "PAR_CzyRozchodNatychmiast", false, Narzedzia.Parametry.CzyRozchodNatychmiast);

                    Narzedzia.Parametry.JezykKlawiaturyEkranowej = (int)PobierzParametr(dr, "PAR_JezykKlawiaturyEkranowej", 0, Narzedzia.Parametry.JezykKlawiaturyEkranowej); 
                 
                    Narzedzia.Parametry.WKTID = (int)PobierzParametr(dr, "PAR_WKTID", 0, Narzedzia.Parametry.WKTID);
                    Narzedzia.Parametry.WKTPolaczenie = (string)PobierzParametr(dr, "PAR_WKTPolaczenie", string.Empty, Narzedzia.Parametry.WKTPolaczenie);

                    // SortowanieArtykulow reads PAR_SRTID, another place where the field and
                    // column names differ.
                    Narzedzia.Parametry.SortowanieArtykulow = (int)PobierzParametr(dr, "PAR_SRTID", 0, Narzedzia.Parametry.SortowanieArtykulow);
                    Narzedzia.Parametry.CzyOsobneRachunkiZwrotow = (bool)PobierzParametr(dr, "PAR_CzyOsobneRachunkiZwrotow", false, Narzedzia.Parametry.CzyOsobneRachunkiZwrotow);

                    // CzyJedenRachunekNaStolik is a byte target, not a bool. A bool column would
                    // be converted to 0 or 1.
                    Narzedzia.Parametry.CzyJedenRachunekNaStolik = (byte)PobierzParametr(dr, "PAR_CzyJedenRachunekNaStolik", 0, Narzedzia.Parametry.CzyJedenRachunekNaStolik);

                   Narzedzia.Parametry.RodzajWymuszeniaStawkiVAT = (byte)PobierzParametr(dr, "PAR_RodzajWymuszeniaStawkiVAT", 0, Narzedzia.Parametry.RodzajWymuszeniaStawkiVAT);

                   Narzedzia.Parametry.KATIDGarmazerki = (int)PobierzParametr(dr, "PAR_KATIDGarmazerki", 0, Narzedzia.Parametry.KATIDGarmazerki);

                    Narzedzia.Parametry.TekstReklamowy1 = (string)PobierzParametr(dr, "PAR_TekstReklamowy1", string.Empty, Narzedzia.Parametry.TekstReklamowy1);
                    Narzedzia.Parametry.TekstReklamowy2 = (string)PobierzParametr(dr, "PAR_TekstReklamowy2", string.Empty, Narzedzia.Parametry.TekstReklamowy2);

                    Narzedzia.Parametry.CzyAutomatycznePytanieONumerGoscia = (bool)PobierzParametr(dr, "PAR_CzyAutomatycznePytanieONumerGoscia", false, Narzedzia.Parametry.CzyAutomatycznePytanieONumerGoscia);
                   Narzedzia.Parametry.CzyZamkniecieZmianyWylogowuje = (bool)PobierzParametr(dr, "PAR_CzyZamkniecieZmianyWylogowuje", false, Narzedzia.Parametry.CzyZamkniecieZmianyWylogowuje);

                   Narzedzia.Parametry.CzyZablokowacWydrukRabatowNaDF = (bool)PobierzParametr(dr, "PAR_CzyZablokowacWydrukRabatowNaDF", false, Narzedzia.Parametry.CzyZablokowacWydrukRabatowNaDF);


                   // CzyKPNaKoniecZmiany is also a byte target with default 0, not a bool.
                   Narzedzia.Parametry.CzyKPNaKoniecZmiany = (byte)PobierzParametr(dr, "PAR_CzyKPNaKoniecZmiany", 0, Narzedzia.Parametry.CzyKPNaKoniecZmiany);

                   // The SMTP port is a short target, so a stored port above 32767 would throw
                   // OverflowException during conversion. The address, password, server and user
                   // after it are strings with empty defaults.
                   Narzedzia.Parametry.MailSerwerPortSMTP = (short)PobierzParametr(dr, "PAR_MailSerwerPortSMTP", 0, Narzedzia.Parametry.MailSerwerPortSMTP);
                   Narzedzia.Parametry.MailAdres = (string)PobierzParametr(dr, "PAR_MailAdres", string.Empty, Narzedzia.Parametry.MailAdres);
                   Narzedzia.Parametry.MailHaslo = (string)PobierzParametr(dr, "PAR_MailHaslo", string.Empty, Narzedzia.Parametry.MailHaslo);
                    Narzedzia.Parametry.MailSerwerSMTP = (string)PobierzParametr(dr, "PAR_MailSerwerSMTP", string.Empty, Narzedzia.Parametry.MailSerwerSMTP);
                   Narzedzia.Parametry.MailUzytkownik = (string)PobierzParametr(dr, "PAR_MailUzytkownik", string.Empty, Narzedzia.Parametry.MailUzytkownik);

                    Narzedzia.Parametry.ZamowieniaPoWejsciuWTotal = (bool)PobierzParametr(dr, "PAR_ZamowieniaPoWejsciuWTotal", false, Narzedzia.Parametry.ZamowieniaPoWejsciuWTotal);

                   Narzedzia.Parametry.PolaczenieModemu = (string)PobierzParametr(dr, "PAR_PolaczenieModemu", string.Empty, Narzedzia.Parametry.PolaczenieModemu);

                    Narzedzia.Parametry.MPKID = (byte)PobierzParametr(dr, "PAR_MPKID", 0, Narzedzia.Parametry.MPKID);
                    // Both monitoring values default to 0, and a 0 is stored as it is.
                    Narzedzia.Parametry.InterwalProbKomunikacjiZMonitoringiem = (int)PobierzParametr(dr, "PAR_InterwalProbKomunikacjiZMonitoringiem", 0, Narzedzia.Parametry.InterwalProbKomunikacjiZMonitoringiem);
                    Narzedzia.Parametry.IloscProbKomunikacjiZMonitoringiem = (int)PobierzParametr(dr, "PAR_IloscProbKomunikacjiZMonitoringiem", 0, Narzedzia.Parametry.IloscProbKomunikacjiZMonitoringiem);

                    Narzedzia.Parametry.CzyAutomatycznyRozchodDokumentowSprzedazy = (bool)PobierzParametr(dr, "PAR_CzyAutomatycznyRozchodDokumentowSprzedazy", false, Narzedzia.Parametry.CzyAutomatycznyRozchodDokumentowSprzedazy);
                    Narzedzia.Parametry.PAR_CzyAutomatycznyRozchodPoZamknieciuZmiany = (bool)PobierzParametr(dr, "PAR_CzyAutomatycznyRozchodPoZamknieciuZmiany", false, Narzedzia.Parametry.PAR_CzyAutomatycznyRozchodPoZamknieciuZmiany);


                    Narzedzia.Parametry.ARTIDFiskalizacjiWplatySalda = (int)PobierzParametr(dr, "PAR_ARTIDFiskalizacjiWplatySalda", 0, Narzedzia.Parametry.ARTIDFiskalizacjiWplatySalda);

                    // The two PonL strings here default to empty. More PonL settings are read
                    // further down, each with its own default.
                    Narzedzia.Parametry.PonLIdentyfikator = (string)PobierzParametr(dr, "PAR_PonLIdentyfikator", string.Empty, Narzedzia.Parametry.PonLIdentyfikator);
                    Narzedzia.Parametry.PonLAdres = (string)PobierzParametr(dr, "PAR_PonLAdres", string.Empty, Narzedzia.Parametry.PonLAdres);

                    Narzedzia.Parametry.CzyBezposredniaObslugaCzytnikaEAN = (bool)PobierzParametr(dr, "PAR_CzyBezposredniaObslugaCzytnikaEAN", false, Narzedzia.Parametry.CzyBezposredniaObslugaCzytnikaEAN);


                    // CzySerwisCentral reads PAR_CzySerwisCentrali. CzyMamySerwisCentral is set
                    // later from a separate query, so the two flags can differ.
                    Narzedzia.Parametry.CzySerwisCentral = (bool)PobierzParametr(dr, "PAR_CzySerwisCentrali", false, Narzedzia.Parametry.CzySerwisCentral);


                    Narzedzia.Parametry.CzyDodawacKartePoOdczycieNowej = (bool)PobierzParametr(dr, "PAR_CzyDodawacKartePoOdczycieNowej", false, Narzedzia.Parametry.CzyDodawacKartePoOdczycieNowej);
                    
                    Narzedzia.Parametry.KONIDWzorzecDlaNowychKlientow = (int)PobierzParametr(dr, "PAR_KONIDWzorzecDlaNowychKlientow", 0, Narzedzia.Parametry.KONIDWzorzecDlaNowychKlientow);
                    // A divisor of 0 is stored when the column is missing or NULL. This method
                    // only copies the value.
                    Narzedzia.Parametry.DzielnikWartosciDlaPunktow = (int)PobierzParametr(dr, "PAR_DzielnikWartosciDlaPunktow", 0, Narzedzia.Parametry.DzielnikWartosciDlaPunktow);

                    Narzedzia.Parametry.IloscEgzemplarzyWydrukowKB = (byte)PobierzParametr(dr, "PAR_IloscEgzemplarzyWydrukowKB", 1, Narzedzia.Parametry.IloscEgzemplarzyWydrukowKB);

                    Narzedzia.Parametry.FDEID = (byte)PobierzParametr(dr, "PAR_FDEID", 0, Narzedzia.Parametry.FDEID);
                    // The default is the bool false. Converted to byte, it becomes 0.
                    Narzedzia.Parametry.ZATID = (byte)PobierzParametr(dr, "PAR_ZATID", false, Narzedzia.Parametry.ZATID);
                    Narzedzia.Parametry.KodAutoryzacjiZamkow = (string)PobierzParametr(dr, "PAR_KodAutoryzacjiZamkow", string.Empty, Narzedzia.Parametry.KodAutoryzacjiZamkow);

                    // The two planning-day bytes both default to 0.
                    Narzedzia.Parametry.IloscDniPlanowaniaWPOSOd = (byte)PobierzParametr(dr, "PAR_IloscDniPlanowaniaWPOSOd",0, Narzedzia.Parametry.IloscDniPlanowaniaWPOSOd);
                    Narzedzia.Parametry.IloscDniPlanowaniaWPOSDo = (byte)PobierzParametr(dr, "PAR_IloscDniPlanowaniaWPOSDo", 0, Narzedzia.Parametry.IloscDniPlanowaniaWPOSDo);


                    // This flag defaults to true, so a missing or NULL column turns it on.
                    Narzedzia.Parametry.CzyWybranaFPNaEkranieZamknieciaRachunku = (bool)PobierzParametr(dr, "PAR_CzyWybranaFPNaEkranieZamknieciaRachunku", true, Narzedzia.Parametry.CzyWybranaFPNaEkranieZamknieciaRachunku);
                    Narzedzia.Parametry.CzyUkrycDaneOsoboweWDelivery = (bool)PobierzParametr(dr, "PAR_CzyUkrycDaneOsoboweWDelivery", false, Narzedzia.Parametry.CzyUkrycDaneOsoboweWDelivery);

                    // GodzinaZadaniaZamknieciaZmiany is an int with default 0. It gets no
                    // hour-range check here, unlike GodzinaKoncowa above.
                    Narzedzia.Parametry.GodzinaZadaniaZamknieciaZmiany = (int)PobierzParametr(dr, "PAR_GodzinaZadaniaZamknieciaZmiany", 0, Narzedzia.Parametry.GodzinaZadaniaZamknieciaZmiany);

                    Narzedzia.Parametry.CzyWyborRodzajuCenNaWZ = (bool)PobierzParametr(dr, "PAR_CzyWyborRodzajuCenNaWZ", false, Narzedzia.Parametry.CzyWyborRodzajuCenNaWZ);
                    Narzedzia.Parametry.CzyWymuszajZamkniecieZmiany = (bool)PobierzParametr(dr, "PAR_CzyWymuszajZamkniecieZmiany", false, Narzedzia.Parametry.CzyWymuszajZamkniecieZmiany);

                    // The planning price comes from a separate query keyed by the site ID read at
                    // the top of the method, not from the configuration row.
                    Narzedzia.Parametry.CENIDPlanowanie = SqlKomendy.CENIDPlanowanieDlaLokalu(m_sqlPolaczenie, Narzedzia.Parametry.LOKID);

                    Narzedzia.Parametry.SposobBonowaniaArtykulow = (int)PobierzParametr(dr, "PAR_SposobBonowaniaArtykulow", 0, Narzedzia.Parametry.SposobBonowaniaArtykulow);

                    // IloscWidocznychZamknietychRachunkow defaults to 5.
                    Narzedzia.Parametry.IloscWidocznychZamknietychRachunkow = (int)PobierzParametr(dr, "PAR_IloscWidocznychZamknietychRachunkow", 5, Narzedzia.Parametry.IloscWidocznychZamknietychRachunkow);

                    // The two client-group fields read PAR_KOG... columns whose names differ from
                    // the field names.
                    Narzedzia.Parametry.GrupaKontrahentowISAK = (int)PobierzParametr(dr, "PAR_KOGIDGrupaKontrahentowISAK", 0, Narzedzia.Parametry.GrupaKontrahentowISAK);
                    Narzedzia.Parametry.GrupaKontrahentowDoOtwarciaRachunku = (int)PobierzParametr(dr, "PAR_KOGIDOtwarciaRachunku", 0, Narzedzia.Parametry.GrupaKontrahentowDoOtwarciaRachunku);

                    // RodzajEkranuKontrahentowPOS is a byte with default 1.
                    Narzedzia.Parametry.RodzajEkranuKontrahentowPOS = (byte)PobierzParametr(dr, "PAR_RodzajEkranuKontrahentowPOS", 1, Narzedzia.Parametry.RodzajEkranuKontrahentowPOS);

                    Narzedzia.Parametry.KATIDDlaWplatyZISAK = (int)PobierzParametr(dr, "PAR_KATIDDlaWplatyZISAK", 0, Narzedzia.Parametry.KATIDDlaWplatyZISAK);

                    Narzedzia.Parametry.IlePunktowKosztujeGrosz = (int)PobierzParametr(dr, "PAR_IlePunktowKosztujeGrosz", 0, Narzedzia.Parametry.IlePunktowKosztujeGrosz);

                    // The three second-screen values default to 460, 20 and 17 when their columns
                    // are missing or NULL.
                    Narzedzia.Parametry.DrugiEkranSzerokoscTabeli = (int)PobierzParametr(dr, "PAR_DrugiEkranSzerokoscTabeli", 460, Narzedzia.Parametry.DrugiEkranSzerokoscTabeli);
                    Narzedzia.Parametry.DrugiEkranIloscWierszy = (int)PobierzParametr(dr, "PAR_DrugiEkranIloscWierszy", 20, Narzedzia.Parametry.DrugiEkranIloscWierszy);
                    Narzedzia.Parametry.DrugiEkranWielkoscCzcionki = (int)PobierzParametr(dr, "PAR_DrugiEkranWielkoscCzcionki", 17, Narzedzia.Parametry.DrugiEkranWielkoscCzcionki);

                    Narzedzia.Parametry.PAR_UKSIDPreferowany = (int)PobierzParametr(dr, "PAR_UKSIDPreferowany", 0, Narzedzia.Parametry.PAR_UKSIDPreferowany);
                    Narzedzia.Parametry.PAR_AdresatSMS = (string)PobierzParametr(dr, "PAR_AdresatSMS", string.Empty, Narzedzia.Parametry.PAR_AdresatSMS);

                    Narzedzia.Parametry.PAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty = (bool)PobierzParametr(dr, "PAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty", false, Narzedzia.Parametry.PAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty);

                    Narzedzia.Parametry.PAR_ARTIDRejestrujacyGratis = (int)PobierzParametr(dr, "PAR_ARTIDRejestrujacyGratis", 0, Narzedzia.Parametry.PAR_ARTIDRejestrujacyGratis);

                    Narzedzia.Parametry.PAR_BadanieUnikalnosciNIP = (int)PobierzParametr(dr, "PAR_BadanieUnikalnosciNIP", 0, Narzedzia.Parametry.PAR_BadanieUnikalnosciNIP);

                    // The field PAR_PortProgramatoraZamkow reads a column with a longer name that
                    // ends in Hotelowych.
                    Narzedzia.Parametry.PAR_PortProgramatoraZamkow = (string)PobierzParametr(dr, "PAR_PortProgramatoraZamkowHotelowych", string.Empty, Narzedzia.Parametry.PAR_PortProgramatoraZamkow);

                    Narzedzia.Parametry.DrukarkaEtykiet = (string)PobierzParametr(dr, "PAR_DrukarkaEtykiet", string.Empty, Narzedzia.Parametry.DrukarkaEtykiet);

                    // The PonL waiting-time limit defaults to 30.
                    Narzedzia.Parametry.PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut = (int)PobierzParametr(dr, "PAR_PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut", 30, Narzedzia.Parametry.PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut);

                    Narzedzia.Parametry.PonLCzyUruchamiacAutomatycznie = (bool)PobierzParametr(dr, "PAR_PonLCzyUruchamiacAutomatycznie", false, Narzedzia.Parametry.PonLCzyUruchamiacAutomatycznie);

                    Narzedzia.Parametry.CzyDrukowacNaParagonieNrTransakcji = (bool)PobierzParametr(dr, "PAR_CzyDrukowacNaParagonieNrTransakcji", false, Narzedzia.Parametry.CzyDrukowacNaParagonieNrTransakcji);

                    // The fourth argument only sets the target type. It is a bool, like the target
                    // field, so the conversion result is the same.
                    Narzedzia.Parametry.PAR_CzyDrukowacNaParagonieNazwiskoKelnera = (bool)PobierzParametr(dr, "PAR_CzyDrukowacNaParagonieNazwiskoKelnera", false, Narzedzia.Parametry.CzyDrukowacNaParagonieNrTransakcji);

                    // CzyFiltrowacPrzyciskiWgCen defaults to true, while CzyUkrywacCenyZerowe
                    // after it defaults to false. Of the two Garmazerki settings below, the first
                    // is a byte and the second defaults to true.
                    Narzedzia.Parametry.CzyFiltrowacPrzyciskiWgCen = (bool)PobierzParametr(dr, "PAR_CzyFiltrowacPrzyciskiWgCen", true, Narzedzia.Parametry.CzyFiltrowacPrzyciskiWgCen);

                    Narzedzia.Parametry.CzyUkrywacCenyZerowe = (bool)PobierzParametr(dr, "PAR_CzyUkrywacCenyZerowe", false, Narzedzia.Parametry.CzyUkrywacCenyZerowe);

                    Narzedzia.Parametry.CzyFiltrowacPrzyciskiWgGarmazerki = (byte)PobierzParametr(dr, "PAR_CzyFiltrowacPrzyciskiWgGarmazerki", 0, Narzedzia.Parametry.CzyFiltrowacPrzyciskiWgGarmazerki);

                    Narzedzia.Parametry.CzyPokazywacStanGarmazerki = (bool)PobierzParametr(dr, "PAR_CzyPokazywacStanGarmazerki", true, Narzedzia.Parametry.CzyPokazywacStanGarmazerki);

                   Narzedzia.Parametry.CzasWylogowaniaZeSprzedazy = (int)PobierzParametr(dr, "PAR_CzasWylogowaniaZeSprzedazy", 0, Narzedzia.Parametry.CzasWylogowaniaZeSprzedazy);

                    Narzedzia.Parametry.PAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany = (bool)PobierzParametr(dr, "PAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany", false, Narzedzia.Parametry.PAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany);

                    Narzedzia.Parametry.PAR_CzyUkrywacSkladnikiZestawuPoBonowaniu = (bool)PobierzParametr(dr, "PAR_CzyUkrywacSkladnikiZestawuPoBonowaniu", false, Narzedzia.Parametry.PAR_CzyUkrywacSkladnikiZestawuPoBonowaniu);

                    Narzedzia.Parametry.PAR_CzyUruchamiacPierwszyPrzyciskBonowania = (bool)PobierzParametr(dr, "PAR_CzyUruchamiacPierwszyPrzyciskBonowania", false, Narzedzia.Parametry.PAR_CzyUruchamiacPierwszyPrzyciskBonowania);

                    // PAR_RodzajListyBonowania defaults to 1, and PAR_RodzajEksportuKart defaults
                    // to 0.
                    Narzedzia.Parametry.PAR_RodzajEksportuKart = (int)PobierzParametr(dr, "PAR_RodzajEksportuKart", 0, Narzedzia.Parametry.PAR_RodzajEksportuKart);
                    Narzedzia.Parametry.PAR_RodzajListyBonowania = (int)PobierzParametr(dr, "PAR_RodzajListyBonowania", 1, Narzedzia.Parametry.PAR_RodzajListyBonowania);

                    Narzedzia.Parametry.PAR_CzyKolorowacKolejnoscPodawania = (bool)PobierzParametr(dr, "PAR_CzyKolorowacKolejnoscPodawania", false, Narzedzia.Parametry.PAR_CzyKolorowacKolejnoscPodawania);

                    // The four bill-button flags have mixed defaults. In the order read they are
                    // true, false, true and true.
                    Narzedzia.Parametry.PAR_CzyDataObslugiNaPrzyciskuRachunku = (bool)PobierzParametr(dr, "PAR_CzyDataObslugiNaPrzyciskuRachunku", true, Narzedzia.Parametry.PAR_CzyDataObslugiNaPrzyciskuRachunku);
                    Narzedzia.Parametry.PAR_CzyDataOtwarciaNaPrzyciskuRachunku = (bool)PobierzParametr(dr, "PAR_CzyDataOtwarciaNaPrzyciskuRachunku", false, Narzedzia.Parametry.PAR_CzyDataOtwarciaNaPrzyciskuRachunku);
                    Narzedzia.Parametry.PAR_CzyOperatorNaPrzyciskuRachunku = (bool)PobierzParametr(dr, "PAR_CzyOperatorNaPrzyciskuRachunku", true, Narzedzia.Parametry.PAR_CzyOperatorNaPrzyciskuRachunku);
                    Narzedzia.Parametry.PAR_CzyNrRachunkuNaPrzyciskuRachunku = (bool)PobierzParametr(dr, "PAR_CzyNrRachunkuNaPrzyciskuRachunku", true, Narzedzia.Parametry.PAR_CzyNrRachunkuNaPrzyciskuRachunku);

                    // CzyKolorowacDostawy defaults to true.
                    Narzedzia.Parametry.CzyKolorowacDostawy = (bool)PobierzParametr(dr, "PAR_CzyKolorowacDostawy", true, Narzedzia.Parametry.CzyKolorowacDostawy);
                    // The hotel-day start default is 900 and the end default is 660. Both are
                    // plain integers taken from the database when the columns exist.
                    Narzedzia.Parametry.PAR_PoczatekDobyHotelowej = (int)PobierzParametr(dr, "PAR_PoczatekDobyHotelowej", 900, Narzedzia.Parametry.PAR_PoczatekDobyHotelowej);
                    Narzedzia.Parametry.PAR_KoniecDobyHotelowej = (int)PobierzParametr(dr, "PAR_KoniecDobyHotelowej", 660, Narzedzia.Parametry.PAR_KoniecDobyHotelowej);

                    // The default here is a fixed absolute folder path written in the call. It is
                    // used whenever the column is missing or NULL.
                    Narzedzia.Parametry.PAR_KatalogProgramuSerwisowegoZamkow = (string)PobierzParametr(dr, "PAR_KatalogProgramuSerwisowegoZamkow", "C:\\Program Files\\MF system\\MF system", Narzedzia.Parametry.PAR_KatalogProgramuSerwisowegoZamkow);
                    // PAR_DomyslnyInterwalRezerwacjiStolikow defaults to 3.
                    Narzedzia.Parametry.PAR_DomyslnyInterwalRezerwacjiStolikow = (byte)PobierzParametr(dr, "PAR_DomyslnyInterwalRezerwacjiStolikow", 3, Narzedzia.Parametry.PAR_DomyslnyInterwalRezerwacjiStolikow);

                    Narzedzia.Parametry.DomyslnaIloscDniOpoznieniaECR = (byte)PobierzParametr(dr, "PAR_DomyslnaIloscDniOpoznieniaOdczytuECR", 0, Narzedzia.Parametry.DomyslnaIloscDniOpoznieniaECR);

                    Narzedzia.Parametry.PAR_CzyPrzeniescKaseNaNowaZmiane = (bool)PobierzParametr(dr, "PAR_CzyPrzeniescKaseNaNowaZmiane", false, Narzedzia.Parametry.PAR_CzyPrzeniescKaseNaNowaZmiane);
                    Narzedzia.Parametry.PAR_DomyslnyAdresDlaSprzedazyBezAdresu = (string)PobierzParametr(dr, "PAR_DomyslnyAdresDlaSprzedazyBezAdresu", string.Empty, Narzedzia.Parametry.PAR_DomyslnyAdresDlaSprzedazyBezAdresu);

                    // PAR_RodzajKDS defaults to 1, and so does PAR_InterwalOdbieraniaParagonow
                    // below it.
                    Narzedzia.Parametry.PAR_RodzajKDS = (byte)PobierzParametr(dr, "PAR_RodzajKDS", 1, Narzedzia.Parametry.PAR_RodzajKDS);

                    Narzedzia.Parametry.PAR_InterwalOdbieraniaParagonow = (int)PobierzParametr(dr, "PAR_InterwalOdbieraniaParagonow", 1, Narzedzia.Parametry.PAR_InterwalOdbieraniaParagonow);
                    // The three licence category IDs are read in the order Niskie, Srednie,
                    // Wysokie, and each defaults to 0.
                    Narzedzia.Parametry.PAR_KATIDKoncesjiAlkoholuNiskie = (int)PobierzParametr(dr, "PAR_KATIDKoncesjiAlkoholuNiskie", 0, Narzedzia.Parametry.PAR_KATIDKoncesjiAlkoholuNiskie);
                    Narzedzia.Parametry.PAR_KATIDKoncesjiAlkoholuSrednie = (int)PobierzParametr(dr, "PAR_KATIDKoncesjiAlkoholuSrednie", 0, Narzedzia.Parametry.PAR_KATIDKoncesjiAlkoholuSrednie);
                    Narzedzia.Parametry.PAR_KATIDKoncesjiAlkoholuWysokie = (int)PobierzParametr(dr, "PAR_KATIDKoncesjiAlkoholuWysokie", 0, Narzedzia.Parametry.PAR_KATIDKoncesjiAlkoholuWysokie);

                    // The four central-connection strings default to empty. They are only stored
                    // here, and no connection is opened with them in this method.
                    Narzedzia.Parametry.PAR_PolaczenieZCentralaSerwer = (string)PobierzParametr(dr, "PAR_PolaczenieZCentralaSerwer", string.Empty, Narzedzia.Parametry.PAR_PolaczenieZCentralaSerwer);
                    Narzedzia.Parametry.PAR_PolaczenieZCentralaLogin = (string)PobierzParametr(dr, "PAR_PolaczenieZCentralaLogin", string.Empty, Narzedzia.Parametry.PAR_PolaczenieZCentralaLogin);
                    Narzedzia.Parametry.PAR_PolaczenieZCentralaHaslo = (string)PobierzParametr(dr, "PAR_PolaczenieZCentralaHaslo", string.Empty, Narzedzia.Parametry.PAR_PolaczenieZCentralaHaslo);
                    Narzedzia.Parametry.PAR_PolaczenieZCentralaBaza = (string)PobierzParametr(dr, "PAR_PolaczenieZCentralaBaza", string.Empty, Narzedzia.Parametry.PAR_PolaczenieZCentralaBaza);

                    Narzedzia.Parametry.PAR_CzyPOSPytaOStanCentrale = (bool)PobierzParametr(dr, "PAR_CzyPOSPytaOStanCentrale", false, Narzedzia.Parametry.PAR_CzyPOSPytaOStanCentrale);

                    Narzedzia.Parametry.PAR_CzyUkrywacCenyKatalogoweWPOS = (bool)PobierzParametr(dr, "PAR_CzyUkrywacCenyKatalogoweWPOS", false, Narzedzia.Parametry.PAR_CzyUkrywacCenyKatalogoweWPOS);

                    Narzedzia.Parametry.PAR_ARTIDArtykulKorekty = (int)PobierzParametr(dr, "PAR_ARTIDArtykulKorekty", 0, Narzedzia.Parametry.PAR_ARTIDArtykulKorekty);

                    Narzedzia.Parametry.CzyNaliczacRachunkiZeroweWHotelu = (bool)PobierzParametr(dr, "PAR_CzyNaliczacRachunkiZeroweWHotelu", false, Narzedzia.Parametry.CzyNaliczacRachunkiZeroweWHotelu);

                    Narzedzia.Parametry.FPLIDDomyslnaDlaRachunkowZerowychWHotelu = (byte)PobierzParametr(dr, "PAR_FPLIDDomyslnaDlaRachunkowZerowychWHotelu", 0, Narzedzia.Parametry.FPLIDDomyslnaDlaRachunkowZerowychWHotelu);

                    // PAR_PorzadekSkladnikowZestawuPoBonowaniu defaults to 1.
                    Narzedzia.Parametry.PAR_PorzadekSkladnikowZestawuPoBonowaniu = (byte)PobierzParametr(dr, "PAR_PorzadekSkladnikowZestawuPoBonowaniu", 1, Narzedzia.Parametry.PAR_PorzadekSkladnikowZestawuPoBonowaniu);

                    Narzedzia.Parametry.PAR_CzyOpisyDoKuchniDlaSkladnikowZestawow = (bool)PobierzParametr(dr, "PAR_CzyOpisyDoKuchniDlaSkladnikowZestawow", false, Narzedzia.Parametry.PAR_CzyOpisyDoKuchniDlaSkladnikowZestawow);

                    Narzedzia.Parametry.PAR_CzyIgnorowacWymuszenieTZR = (bool)PobierzParametr(dr, "PAR_CzyIgnorowacWymuszenieTZR", false, Narzedzia.Parametry.PAR_CzyIgnorowacWymuszenieTZR);

                    // PAR_SposobDzialaniaPrzyBrakuSalda defaults to 1.
                    Narzedzia.Parametry.PAR_SposobDzialaniaPrzyBrakuSalda = (byte)PobierzParametr(dr, "PAR_SposobDzialaniaPrzyBrakuSalda", 1, Narzedzia.Parametry.PAR_SposobDzialaniaPrzyBrakuSalda);

                    Narzedzia.Parametry.PAR_CzyBilansowacDokumentKOPrzyZapisie = (bool)PobierzParametr(dr, "PAR_CzyBilansowacDokumentKOPrzyZapisie", false, Narzedzia.Parametry.PAR_CzyBilansowacDokumentKOPrzyZapisie);
                   
                    Narzedzia.Parametry.PAR_SAUIDZewnetrznySystemHotelowyDlaSPA = (byte)PobierzParametr(dr, "PAR_SAUIDZewnetrznySystemHotelowyDlaSPA", 0, Narzedzia.Parametry.PAR_SAUIDZewnetrznySystemHotelowyDlaSPA);

                    Narzedzia.Parametry.PAR_KONIDWzorKontrahentaZewnetrznegoHotelu = (int)PobierzParametr(dr, "PAR_KONIDWzorKontrahentaZewnetrznegoHotelu", 0, Narzedzia.Parametry.PAR_KONIDWzorKontrahentaZewnetrznegoHotelu);

                    // The weighed-barcode prefix range defaults to 21 through 29. Both are shorts,
                    // and nothing here keeps the lower bound below the upper one.
                    Narzedzia.Parametry.PAR_PrefiksWazonegoKoduKreskowegoOd = (short)PobierzParametr(dr, "PAR_PrefiksWazonegoKoduKreskowegoOd", 21, Narzedzia.Parametry.PAR_PrefiksWazonegoKoduKreskowegoOd);
                    Narzedzia.Parametry.PAR_PrefiksWazonegoKoduKreskowegoDo = (short)PobierzParametr(dr, "PAR_PrefiksWazonegoKoduKreskowegoDo", 29, Narzedzia.Parametry.PAR_PrefiksWazonegoKoduKreskowegoDo);

                    Narzedzia.Parametry.PAR_KOGIDDlaDelivery = (int)PobierzParametr(dr, "PAR_KOGIDDlaDelivery", 0, Narzedzia.Parametry.PAR_KOGIDDlaDelivery);

                    Narzedzia.Parametry.PAR_CzyOtwarcieSzufladyPrzyOtwarciuZmiany = (bool)PobierzParametr(dr, "PAR_CzyOtwarcieSzufladyPrzyOtwarciuZmiany", false, Narzedzia.Parametry.PAR_CzyOtwarcieSzufladyPrzyOtwarciuZmiany);

                    // The twelve month flags all default to false, so a database without these
                    // columns gives false for every month.
                    Narzedzia.Parametry.CzyPracujeWStyczniu = (bool)PobierzParametr(dr, "PAR_CzyPracujeStyczen", false, Narzedzia.Parametry.CzyPracujeWStyczniu);
                    Narzedzia.Parametry.CzyPracujeWLutym = (bool)PobierzParametr(dr, "PAR_CzyPracujeLuty", false, Narzedzia.Parametry.CzyPracujeWLutym);
                    Narzedzia.Parametry.CzyPracujeWMarcu = (bool)PobierzParametr(dr, "PAR_CzyPracujeMarzec", false, Narzedzia.Parametry.CzyPracujeWMarcu);
                    Narzedzia.Parametry.CzyPracujeWKwietniu = (bool)PobierzParametr(dr, "PAR_CzyPracujeKwiecien", false, Narzedzia.Parametry.CzyPracujeWKwietniu);
                    Narzedzia.Parametry.CzyPracujeWMaju = (bool)PobierzParametr(dr, "PAR_CzyPracujeMaj", false, Narzedzia.Parametry.CzyPracujeWMaju);
                    Narzedzia.Parametry.CzyPracujeWCzerwcu = (bool)PobierzParametr(dr, "PAR_CzyPracujeCzerwiec", false, Narzedzia.Parametry.CzyPracujeWCzerwcu);
                    Narzedzia.Parametry.CzyPracujeWLipcu = (bool)PobierzParametr(dr, "PAR_CzyPracujeLipiec", false, Narzedzia.Parametry.CzyPracujeWLipcu);
                    Narzedzia.Parametry.CzyPracujeWSierpniu = (bool)PobierzParametr(dr, "PAR_CzyPracujeSierpien", false, Narzedzia.Parametry.CzyPracujeWSierpniu);
                    Narzedzia.Parametry.CzyPracujeWeWrzesniu = (bool)PobierzParametr(dr, "PAR_CzyPracujeWrzesien", false, Narzedzia.Parametry.CzyPracujeWeWrzesniu);
                    Narzedzia.Parametry.CzyPracujeWPazdzierniku = (bool)PobierzParametr(dr, "PAR_CzyPracujePazdziernik", false, Narzedzia.Parametry.CzyPracujeWPazdzierniku);
                    Narzedzia.Parametry.CzyPracujeWListopadzie = (bool)PobierzParametr(dr, "PAR_CzyPracujeListopad", false, Narzedzia.Parametry.CzyPracujeWListopadzie);
                    Narzedzia.Parametry.CzyPracujeWGrudniu = (bool)PobierzParametr(dr, "PAR_CzyPracujeGrudzien", false, Narzedzia.Parametry.CzyPracujeWGrudniu);

                    Narzedzia.Parametry.PAR_CzyObiektSwiadczyUslugiHotelowe = (bool)PobierzParametr(dr, "PAR_CzyObiektSwiadczyUslugiHotelowe", false, Narzedzia.Parametry.PAR_CzyObiektSwiadczyUslugiHotelowe);
                    Narzedzia.Parametry.PAR_FirmaWojewodztwo = (string)PobierzParametr(dr, "PAR_FirmaWojewodztwo", string.Empty, Narzedzia.Parametry.PAR_FirmaWojewodztwo);
                    Narzedzia.Parametry.PAR_FirmaPowiat = (string)PobierzParametr(dr, "PAR_FirmaPowiat", string.Empty, Narzedzia.Parametry.PAR_FirmaPowiat);
                    Narzedzia.Parametry.PAR_FirmaGmina = (string)PobierzParametr(dr, "PAR_FirmaGmina", string.Empty, Narzedzia.Parametry.PAR_FirmaGmina);
                    Narzedzia.Parametry.PAR_FirmaPoczta = (string)PobierzParametr(dr, "PAR_FirmaPoczta", string.Empty, Narzedzia.Parametry.PAR_FirmaPoczta);
                    Narzedzia.Parametry.PAR_ROBID = (int)PobierzParametr(dr, "PAR_ROBID", 0, Narzedzia.Parametry.PAR_ROBID);
                    Narzedzia.Parametry.PAR_KOHID = (int)PobierzParametr(dr, "PAR_KOHID", 0, Narzedzia.Parametry.PAR_KOHID);

                    // These two lookups use PAR_ROBID and PAR_KOHID, which are read just above, so
                    // they have to stay after those assignments. With the default 0, the lookups
                    // are made for ID 0.
                    Narzedzia.Parametry.RodzajObiektu = SqlKomendy.ROB_PodajRodzajObiektu(m_sqlPolaczenie, Narzedzia.Parametry.PAR_ROBID);
                    Narzedzia.Parametry.KategoriaObiektu = SqlKomendy.KOH_PodajKategorie(m_sqlPolaczenie, Narzedzia.Parametry.PAR_KOHID);

                    Narzedzia.Parametry.PAR_CzyZamowieniaOpoznioneGenerowacNatychmiast = (bool)PobierzParametr(dr, "PAR_CzyZamowieniaOpoznioneGenerowacNatychmiast", false, Narzedzia.Parametry.PAR_CzyZamowieniaOpoznioneGenerowacNatychmiast);

                    Narzedzia.Parametry.PAR_IloscBarow = (byte)PobierzParametr(dr, "PAR_IloscBarow", 0, Narzedzia.Parametry.PAR_IloscBarow);
                    // These three calls pass PAR_IloscBarow only as a type source. The value
                    // conversion depends only on its type, which is byte.
                    Narzedzia.Parametry.PAR_iloscRestauracji =(byte)PobierzParametr(dr, "PAR_iloscRestauracji", 0, Narzedzia.Parametry.PAR_IloscBarow);
                    Narzedzia.Parametry.PAR_IloscStolowek = (byte)PobierzParametr(dr, "PAR_IloscStolowek", 0, Narzedzia.Parametry.PAR_IloscBarow);
                    Narzedzia.Parametry.PAR_IloscPunktowGastronomicznych = (byte)PobierzParametr(dr, "PAR_IloscPunktowGastronomicznych", 0, Narzedzia.Parametry.PAR_IloscBarow);

                    // CzyZawartosciNaKlawiszach below defaults to true. The two transfer ways
                    // after it default to 1.
                    Narzedzia.Parametry.PAR_CzyKoniecznaGrupaDokumentow = (bool)PobierzParametr(dr, "PAR_CzyKoniecznaGrupaDokumentow", false, Narzedzia.Parametry.PAR_CzyKoniecznaGrupaDokumentow);
                    Narzedzia.Parametry.CzyZawartosciNaKlawiszach = (bool)PobierzParametr(dr, "PAR_CzyZawartosciNaKlawiszach", true, Narzedzia.Parametry.CzyZawartosciNaKlawiszach);
                    Narzedzia.Parametry.DomyslnaGrupaZywieniowa = (int)PobierzParametr(dr, "PAR_ZGZIDDomyslna", 0, Narzedzia.Parametry.DomyslnaGrupaZywieniowa);
                    Narzedzia.Parametry.PAR_CzyKontrolowacPoprawnoscNIP = (bool)PobierzParametr(dr, "PAR_CzyKontrolowacPoprawnoscNIP", false, Narzedzia.Parametry.PAR_CzyKontrolowacPoprawnoscNIP);
                    Narzedzia.Parametry.SposobPobieraniaTransferow = (byte)PobierzParametr(dr, "PAR_SPTIDOdbieranie", 1, Narzedzia.Parametry.SposobPobieraniaTransferow);
                    Narzedzia.Parametry.SposobWysylaniaTransferow = (byte)PobierzParametr(dr, "PAR_SPTIDWysylanie", 1, Narzedzia.Parametry.SposobWysylaniaTransferow);
                    // When the column is missing or NULL, this setting ends up true. The false
                    // default passed to PobierzParametr is then overwritten by the checks below. A
                    // stored false stays false.
                    Narzedzia.Parametry.CzyKontrolaSchodkaPodatkowego = (bool)PobierzParametr(dr, "PAR_CzyKontrolaSchodkaPodatkowego", false, Narzedzia.Parametry.CzyKontrolaSchodkaPodatkowego);
                    // This block repeats the column tests from PobierzParametr. A missing or NULL
                    // value and a stored false all convert to the same bool, so only these tests
                    // can tell them apart.
                    if (dr.Table.Columns.Contains("PAR_CzyKontrolaSchodkaPodatkowego") == true)
                    {
                        if (dr["PAR_CzyKontrolaSchodkaPodatkowego"] == DBNull.Value)
                        {
                            Narzedzia.Parametry.CzyKontrolaSchodkaPodatkowego = true;
                        }
                    }
                    else
                    {
                        Narzedzia.Parametry.CzyKontrolaSchodkaPodatkowego = true;
                    }
                    // OdJakiegoDniaNaliczamyOplateKlimatyczna and
                    // CzyOplataKlimatycznaOdDobyHotelowej read columns whose names differ from the
                    // field names.
                    Narzedzia.Parametry.ARTIDOplataKlimatyczna = (int)PobierzParametr(dr, "PAR_ARTIDOplataKlimatyczna", 0, Narzedzia.Parametry.ARTIDOplataKlimatyczna);
                    Narzedzia.Parametry.OdJakiegoDniaNaliczamyOplateKlimatyczna = (int)PobierzParametr(dr, "PAR_DzienOdJakiegoNaliczamyOplateKlimatyczna", 0, Narzedzia.Parametry.OdJakiegoDniaNaliczamyOplateKlimatyczna);
                    Narzedzia.Parametry.CzyOplataKlimatycznaOdDobyHotelowej = (bool)PobierzParametr(dr, "PAR_CzyOplataNaliczanaOdDobyHotelowej", false, Narzedzia.Parametry.CzyOplataKlimatycznaOdDobyHotelowej);
                    Narzedzia.Parametry.CzyZamowieniaProdukcjiNaBazieCentralnej = (bool)PobierzParametr(dr, "PAR_CzyZamowieniaProdukcjiNaBazieCentralnej", false, Narzedzia.Parametry.CzyZamowieniaProdukcjiNaBazieCentralnej);
                    Narzedzia.Parametry.LOKIDSkladaniaZamowienProdukcji = (int)PobierzParametr(dr, "PAR_LOKIDSkladaniaZamowienProdukcji", 0, Narzedzia.Parametry.LOKIDSkladaniaZamowienProdukcji);
                    Narzedzia.Parametry.PAR_TypSystemuPrzywolawczego = (byte)PobierzParametr(dr, "PAR_TypSystemuPrzywolawczego", 0, Narzedzia.Parametry.PAR_TypSystemuPrzywolawczego);
                    Narzedzia.Parametry.PAR_PolaczenieSystemuPrzywolawczego = (string)PobierzParametr(dr, "PAR_PolaczenieSystemuPrzywolawczego", string.Empty, Narzedzia.Parametry.PAR_PolaczenieSystemuPrzywolawczego);
                    // PAR_TypNaglowkaEkranuRachunku defaults to 1.
                    Narzedzia.Parametry.PAR_TypNaglowkaEkranuRachunku = (byte)PobierzParametr(dr, "PAR_TypNaglowkaEkranuRachunku", 1, Narzedzia.Parametry.PAR_TypNaglowkaEkranuRachunku);

                    // PAR_MaksymalnyPodzialPizzy defaults to 4.
                    Narzedzia.Parametry.PAR_MaksymalnyPodzialPizzy = (byte)PobierzParametr(dr, "PAR_MaksymalnyPodzialPizzy", 4, Narzedzia.Parametry.PAR_MaksymalnyPodzialPizzy);

                    Narzedzia.Parametry.PAR_CzyWydrukOlapBezKolorow=(bool)PobierzParametr(dr, "PAR_CzyWydrukOlapBezKolorow", false, Narzedzia.Parametry.PAR_CzyWydrukOlapBezKolorow);

                    // The two telephone settings around check-in and check-out both default to 3.
                    Narzedzia.Parametry.PAR_OdblokowanieTelefonuPrzyMeldowaniu=(byte)PobierzParametr(dr, "PAR_OdblokowanieTelefonuPrzyMeldowaniu", 3, Narzedzia.Parametry.PAR_OdblokowanieTelefonuPrzyMeldowaniu);
                    Narzedzia.Parametry.PAR_ZablokowanieTelefonuPrzyWymeldowaniu=(byte)PobierzParametr(dr, "PAR_ZablokowanieTelefonuPrzyWymeldowaniu", 3, Narzedzia.Parametry.PAR_ZablokowanieTelefonuPrzyWymeldowaniu);

                    Narzedzia.Parametry.SSPIDSejfu = (int)PobierzParametr(dr, "PAR_SSPIDSejfu", 0, Narzedzia.Parametry.SSPIDSejfu);

                    // PAR_PonLCzasSnuWatkuSekund defaults to 5, and
                    // PAR_PonLDomyslnyCzasDostawyMinut defaults to 30.
                    Narzedzia.Parametry.PAR_PonLCzasSnuWatkuSekund = (int)PobierzParametr(dr, "PAR_PonLCzasSnuWatkuSekund", 5, Narzedzia.Parametry.PAR_PonLCzasSnuWatkuSekund);

                    Narzedzia.Parametry.PAR_PonLDomyslnyCzasDostawyMinut = (int)PobierzParametr(dr, "PAR_PonLDomyslnyCzasDostawyMinut", 30, Narzedzia.Parametry.PAR_PonLDomyslnyCzasDostawyMinut);

                    // The two auth strings are copied as stored text with empty defaults.
                    Narzedzia.Parametry.PAR_PonLAuthPasswd = (string)PobierzParametr(dr, "PAR_PonLAuthPasswd", string.Empty, Narzedzia.Parametry.PAR_PonLAuthPasswd);
                    Narzedzia.Parametry.PAR_PonLAuthPrivKey = (string)PobierzParametr(dr, "PAR_PonLAuthPrivKey", string.Empty, Narzedzia.Parametry.PAR_PonLAuthPrivKey);
                   
                    Narzedzia.Parametry.PAR_CzyPizzaDzielonaWCenieNajdrozszej = (bool)PobierzParametr(dr, "PAR_CzyPizzaDzielonaWCenieNajdrozszej", false, Narzedzia.Parametry.PAR_CzyPizzaDzielonaWCenieNajdrozszej);

                    // CzyZapisDziennikaRozchodu reads PAR_CzyBudowacDziennikRozchodu.
                    Narzedzia.Parametry.CzyZapisDziennikaRozchodu = (bool)PobierzParametr(dr, "PAR_CzyBudowacDziennikRozchodu", false, Narzedzia.Parametry.CzyZapisDziennikaRozchodu);

                     Narzedzia.Parametry.PAR_CzyKierowcaWybieraTylkoKodem = (bool)PobierzParametr(dr, "PAR_CzyKierowcaWybieraTylkoKodem", false, Narzedzia.Parametry.PAR_CzyKierowcaWybieraTylkoKodem);

                     Narzedzia.Parametry.PAR_ARTIDZaliczkiHotelowej = (int)PobierzParametr(dr, "PAR_ARTIDZaliczkiHotelowej", 0, Narzedzia.Parametry.PAR_ARTIDZaliczkiHotelowej);


                     Narzedzia.Parametry.PAR_CzyResztaNaParagonie = (bool)PobierzParametr(dr, "PAR_CzyResztaNaParagonie", false, Narzedzia.Parametry.PAR_CzyResztaNaParagonie);
                    
                     Narzedzia.Parametry.PAR_CzyIgnorowacBrakKierunkuRozchodu = (bool)PobierzParametr(dr, "PAR_CzyIgnorowacBrakKierunkuRozchodu", false, Narzedzia.Parametry.PAR_CzyIgnorowacBrakKierunkuRozchodu);

                     Narzedzia.Parametry.PAR_CzyMeldowanieDoPracyWLokalu = (bool)PobierzParametr(dr, "PAR_CzyMeldowanieDoPracyWLokalu", false, Narzedzia.Parametry.PAR_CzyMeldowanieDoPracyWLokalu);

                     Narzedzia.Parametry.PAR_CzyKDSDwustanowy = (bool)PobierzParametr(dr, "PAR_CzyKDSDwustanowy", false, Narzedzia.Parametry.PAR_CzyKDSDwustanowy);


                     // The central-link values default to 60, 60 and 100. The delay limit after
                     // them defaults to 0.
                     Narzedzia.Parametry.PAR_InterwalOdczytuCentrali = (int)PobierzParametr(dr, "PAR_InterwalOdczytuCentrali", 60, Narzedzia.Parametry.PAR_InterwalOdczytuCentrali);
                     Narzedzia.Parametry.PAR_CzasOczekiwaniaNaOdpowiedzCentrali = (int)PobierzParametr(dr, "PAR_CzasOczekiwaniaNaOdpowiedzCentrali", 60, Narzedzia.Parametry.PAR_CzasOczekiwaniaNaOdpowiedzCentrali);
                     Narzedzia.Parametry.PAR_WielkoscBuforaCentrali = (int)PobierzParametr(dr, "PAR_WielkoscBuforaCentrali", 100, Narzedzia.Parametry.PAR_WielkoscBuforaCentrali);
                     Narzedzia.Parametry.PAR_IleMinutOpoznieniaUkrywaRachunek = (int)PobierzParametr(dr, "PAR_IleMinutOpoznieniaUkrywaRachunek", 0, Narzedzia.Parametry.PAR_IleMinutOpoznieniaUkrywaRachunek);


                    Narzedzia.Parametry.PAR_CzyLaczycRachunkiPoBarCode = (bool)PobierzParametr(dr, "PAR_CzyLaczycRachunkiPoBarCode", false, Narzedzia.Parametry.PAR_CzyLaczycRachunkiPoBarCode);


                    Narzedzia.Parametry.PAR_IloscDniDoObliczaniaObrotu = (int)PobierzParametr(dr, "PAR_IloscDniDoObliczaniaObrotu", 0, Narzedzia.Parametry.PAR_IloscDniDoObliczaniaObrotu);
                    Narzedzia.Parametry.PAR_IloscMiesiecyDoObliczaniaObrotu = (int)PobierzParametr(dr, "PAR_IloscMiesiecyDoObliczaniaObrotu", 0, Narzedzia.Parametry.PAR_IloscMiesiecyDoObliczaniaObrotu);


                    Narzedzia.Parametry.PAR_MailSerwerDisableSSL = (bool)PobierzParametr(dr, "PAR_MailSerwerDisableSSL", false, Narzedzia.Parametry.PAR_MailSerwerDisableSSL);

                    Narzedzia.Parametry.PAR_PonLFPLIDPlatnosciOnline = (byte)PobierzParametr(dr, "PAR_PonLFPLIDPlatnosciOnline", 0, Narzedzia.Parametry.PAR_PonLFPLIDPlatnosciOnline);

                    Narzedzia.Parametry.PAR_SSPIDPonL = (int)PobierzParametr(dr, "PAR_SSPIDPonL", 0, Narzedzia.Parametry.PAR_SSPIDPonL);

                    Narzedzia.Parametry.PAR_CzyMozliwaWielostanowiskowaEdycjaRezerwacji = (bool)PobierzParametr(dr, "PAR_CzyMozliwaWielostanowiskowaEdycjaRezerwacji", false, Narzedzia.Parametry.PAR_CzyMozliwaWielostanowiskowaEdycjaRezerwacji);

                    Narzedzia.Parametry.PAR_CzyStornowacWszystkieCzesciPizzy = (bool)PobierzParametr(dr, "PAR_CzyStornowacWszystkieCzesciPizzy", false, Narzedzia.Parametry.PAR_CzyStornowacWszystkieCzesciPizzy);
                    Narzedzia.Parametry.PAR_CzyStornowacDobonowaneAutomatycznie = (bool)PobierzParametr(dr, "PAR_CzyStornowacDobonowaneAutomatycznie", false, Narzedzia.Parametry.PAR_CzyStornowacDobonowaneAutomatycznie);

                    // The default is the bool false. Converted to byte, it becomes 0.
                    Narzedzia.Parametry.PAR_CzyPytacOParagonPoWystawieniuFaktury = (byte)PobierzParametr(dr, "PAR_CzyPytacOParagonPoWystawieniuFaktury", false, Narzedzia.Parametry.PAR_CzyPytacOParagonPoWystawieniuFaktury);

                    Narzedzia.Parametry.PAR_TytulMailaPotwierdzajacegoRezerwacje = (string)PobierzParametr(dr, "PAR_TytulMailaPotwierdzajacegoRezerwacje", string.Empty, Narzedzia.Parametry.PAR_TytulMailaPotwierdzajacegoRezerwacje);

                    Narzedzia.Parametry.PAR_CzyArtykulyWgLokalu = (bool)PobierzParametr(dr, "PAR_CzyArtykulyWgLokalu", false, Narzedzia.Parametry.PAR_CzyArtykulyWgLokalu);

                    Narzedzia.Parametry.PAR_CzyBlokowacPZZCenaZero = (bool)PobierzParametr(dr, "PAR_CzyBlokowacPZZCenaZero", false, Narzedzia.Parametry.PAR_CzyBlokowacPZZCenaZero);

                    Narzedzia.Parametry.PAR_CzyBlokowacWydrukMakrOtwartyOkres = (bool)PobierzParametr(dr, "PAR_CzyBlokowacWydrukMakrOtwartyOkres", false, Narzedzia.Parametry.PAR_CzyBlokowacWydrukMakrOtwartyOkres);

      

                    Narzedzia.Parametry.PAR_CzyKontrolaStanuPrzyBonowaniu = (bool)PobierzParametr(dr, "PAR_CzyKontrolaStanuPrzyBonowaniu", false, Narzedzia.Parametry.PAR_CzyKontrolaStanuPrzyBonowaniu);

                    // The three storno and return question settings are ints with default 0.
                    Narzedzia.Parametry.PAR_PytanieOPowodStorna = (int)PobierzParametr(dr, "PAR_PytanieOPowodStorna", 0, Narzedzia.Parametry.PAR_PytanieOPowodStorna);
                    Narzedzia.Parametry.PAR_PytanieOPowodStornaCalosci = (int)PobierzParametr(dr, "PAR_PytanieOPowodStornaCalosci", 0, Narzedzia.Parametry.PAR_PytanieOPowodStornaCalosci);
                    Narzedzia.Parametry.PAR_PytanieOPowodZwrotu = (int)PobierzParametr(dr, "PAR_PytanieOPowodZwrotu", 0, Narzedzia.Parametry.PAR_PytanieOPowodZwrotu);

                    // MailDoKierownikaRecepcji reads PAR_EmailKierownikaRecepcji.
                    Narzedzia.Parametry.MailDoKierownikaRecepcji = (string)PobierzParametr(dr, "PAR_EmailKierownikaRecepcji", string.Empty, Narzedzia.Parametry.MailDoKierownikaRecepcji);

                    Narzedzia.Parametry.CzyZamowieniaProdukcjiWedlugJP = (bool)PobierzParametr(dr, "PAR_CzyZamowieniaProdukcjiWedlugJP", false, Narzedzia.Parametry.CzyZamowieniaProdukcjiWedlugJP);

                    Narzedzia.Parametry.CzyZatwierdzanieZMPAutomatyczne = (bool)PobierzParametr(dr, "PAR_CzyZatwierdzanieZMPAutomatyczne", false, Narzedzia.Parametry.CzyZatwierdzanieZMPAutomatyczne);

                    Narzedzia.Parametry.PAR_DodatekDoIDkontrahentaPrzyWysylcedoFK = (string)PobierzParametr(dr, "PAR_DodatekDoIDkontrahentaPrzyWysylcedoFK", "", Narzedzia.Parametry.PAR_DodatekDoIDkontrahentaPrzyWysylcedoFK);

                    // PAR_CzyOgraniczenieSprzedazyDoKATPrzypisanych is a byte target with default
                    // 0.
                    Narzedzia.Parametry.PAR_CzyOgraniczenieSprzedazyDoKATPrzypisanych = (byte)PobierzParametr(dr, "PAR_CzyOgraniczenieSprzedazyDoKATPrzypisanych", 0, Narzedzia.Parametry.PAR_CzyOgraniczenieSprzedazyDoKATPrzypisanych);
                    Narzedzia.Parametry.PAR_CzyDopisywacKontaKontrahentom = (bool)PobierzParametr(dr, "PAR_CzyDopisywacKontaKontrahentom", false, Narzedzia.Parametry.PAR_CzyDopisywacKontaKontrahentom);


                    Narzedzia.Parametry.PAR_NrDFRachunkuDoFaktury = (int)PobierzParametr(dr, "PAR_NrDFRachunkuDoFaktury", 0, Narzedzia.Parametry.PAR_NrDFRachunkuDoFaktury);
                    Narzedzia.Parametry.CzyWolnoWystawiacZeroweFakturyVATSprzedazy = (bool)PobierzParametr(dr, "PAR_CzyWolnoWystawiacZeroweFakturyVATSprzedazy", false, Narzedzia.Parametry.CzyWolnoWystawiacZeroweFakturyVATSprzedazy);
                    Narzedzia.Parametry.PAR_DlugoscOkresuLaczeniaRezerwacjiDni = (int)PobierzParametr(dr, "PAR_DlugoscOkresuLaczeniaRezerwacjiDni", 0, Narzedzia.Parametry.PAR_DlugoscOkresuLaczeniaRezerwacjiDni);

                    Narzedzia.Parametry.PAR_CzyMozliweWpisanieNumeruKartyZReki = (bool)PobierzParametr(dr, "PAR_CzyMozliweWpisanieNumeruKartyZReki", false, Narzedzia.Parametry.PAR_CzyMozliweWpisanieNumeruKartyZReki);

                    // PAR_CzyPytacODaneKontrahenta defaults to true.
                    Narzedzia.Parametry.PAR_CzyPytacODaneKontrahenta = (bool)PobierzParametr(dr, "PAR_CzyPytacODaneKontrahenta", true, Narzedzia.Parametry.PAR_CzyPytacODaneKontrahenta);


                    Narzedzia.Parametry.PAR_PaybackKodFirmy = (string)PobierzParametr(dr, "PAR_PaybackKodFirmy", string.Empty, Narzedzia.Parametry.PAR_PaybackKodFirmy);
                    Narzedzia.Parametry.PAR_PaybackKodStanowiska = (string)PobierzParametr(dr, "PAR_PaybackKodStanowiska", string.Empty, Narzedzia.Parametry.PAR_PaybackKodStanowiska);
                    Narzedzia.Parametry.PAR_PaybackKodWysylki = (string)PobierzParametr(dr, "PAR_PaybackKodWysylki", string.Empty, Narzedzia.Parametry.PAR_PaybackKodWysylki);
                    Narzedzia.Parametry.PAR_PaybackAdresFTP = (string)PobierzParametr(dr, "PAR_PaybackAdresFTP", string.Empty, Narzedzia.Parametry.PAR_PaybackAdresFTP);
                    Narzedzia.Parametry.PAR_PaybackUzytkownikFTP = (string)PobierzParametr(dr, "PAR_PaybackUzytkownikFTP", string.Empty, Narzedzia.Parametry.PAR_PaybackUzytkownikFTP);
                    Narzedzia.Parametry.PAR_PaybackHasloFTP = (string)PobierzParametr(dr, "PAR_PaybackHasloFTP", string.Empty, Narzedzia.Parametry.PAR_PaybackHasloFTP);

                    Narzedzia.Parametry.PAR_NazwaCechyP = (string)PobierzParametr(dr, "PAR_NazwaCechyP", string.Empty, Narzedzia.Parametry.PAR_NazwaCechyP);
                    Narzedzia.Parametry.PAR_NazwaCechyR = (string)PobierzParametr(dr, "PAR_NazwaCechyR", string.Empty, Narzedzia.Parametry.PAR_NazwaCechyR);
                    Narzedzia.Parametry.PAR_NazwaCechyK = (string)PobierzParametr(dr, "PAR_NazwaCechyK", string.Empty, Narzedzia.Parametry.PAR_NazwaCechyK);

                    Narzedzia.Parametry.PAR_CzyNieUnikalnyKodKreskowy = (bool)PobierzParametr(dr, "PAR_CzyNieUnikalnyKodKreskowy", false, Narzedzia.Parametry.PAR_CzyNieUnikalnyKodKreskowy);

                    Narzedzia.Parametry.PAR_RADIDRaportFakturyUproszczonej = (int)PobierzParametr(dr, "PAR_RADIDRaportFakturyUproszczonej", 0, Narzedzia.Parametry.PAR_RADIDRaportFakturyUproszczonej);
                    Narzedzia.Parametry.PAR_TekstReklamowyNaDF = (string)PobierzParametr(dr, "PAR_TekstReklamowyNaDF", string.Empty, Narzedzia.Parametry.PAR_TekstReklamowyNaDF);
                    Narzedzia.Parametry.PAR_CzyRozszerzonaListaTowarow = (bool)PobierzParametr(dr, "PAR_CzyRozszerzonaListaTowarow", false, Narzedzia.Parametry.PAR_CzyRozszerzonaListaTowarow);

                    Narzedzia.Parametry.PAR_CzyUkrytaOplataKlimatyczna = (bool)PobierzParametr(dr, "PAR_CzyUkrytaOplataKlimatyczna", false, Narzedzia.Parametry.PAR_CzyUkrytaOplataKlimatyczna);
                    
                    // PAR_KPDoRachunkow and PAR_KPDoFaktur are bytes with default 0.
                    Narzedzia.Parametry.PAR_KPDoRachunkow = (byte)PobierzParametr(dr, "PAR_KPDoRachunkow", 0, Narzedzia.Parametry.PAR_KPDoRachunkow);
                    Narzedzia.Parametry.PAR_KPDoFaktur = (byte)PobierzParametr(dr, "PAR_KPDoFaktur", 0, Narzedzia.Parametry.PAR_KPDoFaktur);

                    Narzedzia.Parametry.PAR_CzyBlokowacPrzeliczanieRabatow = (bool)PobierzParametr(dr, "PAR_CzyBlokowacPrzeliczanieRabatow", false, Narzedzia.Parametry.PAR_CzyBlokowacPrzeliczanieRabatow);

                    Narzedzia.Parametry.PAR_CzyGospodarkaMagazynowaWWalucie = (bool)PobierzParametr(dr, "PAR_CzyGospodarkaMagazynowaWWalucie", false, Narzedzia.Parametry.PAR_CzyGospodarkaMagazynowaWWalucie);
                    Narzedzia.Parametry.PAR_CzyVATZaleznyOdKasy = (bool)PobierzParametr(dr, "PAR_CzyVATZaleznyOdKasy", false, Narzedzia.Parametry.PAR_CzyVATZaleznyOdKasy);

                    Narzedzia.Parametry.PAR_CzyParagonWgKolejnosci = (bool)PobierzParametr(dr, "PAR_CzyParagonWgKolejnosci", false, Narzedzia.Parametry.PAR_CzyParagonWgKolejnosci);

                    // The presentation precision defaults to 2.
                    Narzedzia.Parametry.PAR_DokladnoscPrezentacjiKalkulacji = (byte)PobierzParametr(dr, "PAR_DokladnoscPrezentacjiKalkulacji", 2, Narzedzia.Parametry.PAR_DokladnoscPrezentacjiKalkulacji);

                    // The seven weekend flags default to false, so without these columns no day
                    // counts as a weekend day.
                    Narzedzia.Parametry.PAR_CzyPoniedzialekWeekend = (bool)PobierzParametr(dr, "PAR_CzyPoniedzialekWeekend", false, Narzedzia.Parametry.PAR_CzyPoniedzialekWeekend);
                    Narzedzia.Parametry.PAR_CzyWtorekWeekend = (bool)PobierzParametr(dr, "PAR_CzyWtorekWeekend", false, Narzedzia.Parametry.PAR_CzyWtorekWeekend);
                    Narzedzia.Parametry.PAR_CzySrodaWeekend = (bool)PobierzParametr(dr, "PAR_CzySrodaWeekend", false, Narzedzia.Parametry.PAR_CzySrodaWeekend);
                    Narzedzia.Parametry.PAR_CzyCzwartekWeekend = (bool)PobierzParametr(dr, "PAR_CzyCzwartekWeekend", false, Narzedzia.Parametry.PAR_CzyCzwartekWeekend);
                    Narzedzia.Parametry.PAR_CzyPiatekWeekend = (bool)PobierzParametr(dr, "PAR_CzyPiatekWeekend", false, Narzedzia.Parametry.PAR_CzyPiatekWeekend);
                    Narzedzia.Parametry.PAR_CzySobotaWeekend = (bool)PobierzParametr(dr, "PAR_CzySobotaWeekend", false, Narzedzia.Parametry.PAR_CzySobotaWeekend);
                    Narzedzia.Parametry.PAR_CzyNiedzielaWeekend = (bool)PobierzParametr(dr, "PAR_CzyNiedzielaWeekend", false, Narzedzia.Parametry.PAR_CzyNiedzielaWeekend);

                    Narzedzia.Parametry.PAR_CzySzczegoloweIlosciLudziWJP = (bool)PobierzParametr(dr, "PAR_CzySzczegoloweIlosciLudziWJP", false, Narzedzia.Parametry.PAR_CzySzczegoloweIlosciLudziWJP);

                    // PAR_CoPokazywacNaDiagramieRezerwacji defaults to 1.
                    Narzedzia.Parametry.PAR_CoPokazywacNaDiagramieRezerwacji = (byte)PobierzParametr(dr, "PAR_CoPokazywacNaDiagramieRezerwacji", 1, Narzedzia.Parametry.PAR_CoPokazywacNaDiagramieRezerwacji);
                    
                    Narzedzia.Parametry.PAR_CzyRezerwacjeHostelowe = (bool)PobierzParametr(dr, "PAR_CzyRezerwacjeHostelowe", false, Narzedzia.Parametry.PAR_CzyRezerwacjeHostelowe);
                    Narzedzia.Parametry.PAR_CzyZmianyZalogi = (bool)PobierzParametr(dr, "PAR_CzyZmianyZalogi", false, Narzedzia.Parametry.PAR_CzyZmianyZalogi);
                    // PAR_IloscEgzemplarzyWydrukowMagazynowych defaults to 1.
                    Narzedzia.Parametry.PAR_IloscEgzemplarzyWydrukowMagazynowych = (byte)PobierzParametr(dr, "PAR_IloscEgzemplarzyWydrukowMagazynowych",1, Narzedzia.Parametry.PAR_IloscEgzemplarzyWydrukowMagazynowych);

                    Narzedzia.Parametry.PAR_CzyBlokowacPoBlednymBarcode = (bool)PobierzParametr(dr, "PAR_CzyBlokowacPoBlednymBarcode", false, Narzedzia.Parametry.PAR_CzyBlokowacPoBlednymBarcode);


                    Narzedzia.Parametry.PAR_PKD = (string)PobierzParametr(dr, "PAR_PKD", "", Narzedzia.Parametry.PAR_PKD);

                    Narzedzia.Parametry.PAR_KONIDIncydentalnego = (int)PobierzParametr(dr, "PAR_KONIDIncydentalnego", 0, Narzedzia.Parametry.PAR_KONIDIncydentalnego);
                    // Both lock-programming time reserves are short targets with default 15.
                    Narzedzia.Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek = (short)PobierzParametr(dr, "PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek", 15, Narzedzia.Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek);
                    Narzedzia.Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaKoniec = (short)PobierzParametr(dr, "PAR_RezerwaCzasowaProgramowaniaZamkaKoniec", 15, Narzedzia.Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaKoniec);

                    Narzedzia.Parametry.PAR_CzyZamiennikiUniwersalneDotyczaAsygnat = (bool)PobierzParametr(dr, "PAR_CzyZamiennikiUniwersalneDotyczaAsygnat", false, Narzedzia.Parametry.PAR_CzyZamiennikiUniwersalneDotyczaAsygnat);

                    Narzedzia.Parametry.KONIDZamowienProdukcji = (int)PobierzParametr(dr, "PAR_KONIDZamowienProdukcji", 0, Narzedzia.Parametry.KONIDZamowienProdukcji);

                    // The default is the int 1. Converted to bool, it becomes true when the column
                    // is missing or NULL.
                    Narzedzia.Parametry.PAR_CzyZablokowacObliczanieSumRachunkowNaLiscie = (bool)PobierzParametr(dr, "PAR_CzyZablokowacObliczanieSumRachunkowNaLiscie", 1, Narzedzia.Parametry.PAR_CzyZablokowacObliczanieSumRachunkowNaLiscie);

                    // In order, the seven settings from here down to
                    // PAR_ZamykanieRachunkowDodanychDoGoscia default to 1, 2, 2, 1, 1, 1 and 1.
                    // The last of them reads the column
                    // PAR_MetodaZamykaniaRachunkowDodanychDoGoscia.
                    Narzedzia.Parametry.PAR_DomeldowanieDoIlosciOsob = (byte)PobierzParametr(dr, "PAR_DomeldowanieDoIlosciOsob",1, Narzedzia.Parametry.PAR_DomeldowanieDoIlosciOsob);

                    Narzedzia.Parametry.PAR_MeldowanieWBrudnymPokoju = (byte)PobierzParametr(dr, "PAR_MeldowanieWBrudnymPokoju",2, Narzedzia.Parametry.PAR_MeldowanieWBrudnymPokoju);
                    Narzedzia.Parametry.PAR_DomyslnaIloscOsobWPokoju = (byte)PobierzParametr(dr, "PAR_DomyslnaIloscOsobWPokoju",2, Narzedzia.Parametry.PAR_DomyslnaIloscOsobWPokoju);

                    Narzedzia.Parametry.PAR_WysylkaPotwRez = (byte)PobierzParametr(dr, "PAR_WysylkaPotwRez", 1, Narzedzia.Parametry.PAR_WysylkaPotwRez);

                    Narzedzia.Parametry.PAR_OdswiezaniePokoi = (byte)PobierzParametr(dr, "PAR_OdswiezaniePokoi", 1, Narzedzia.Parametry.PAR_OdswiezaniePokoi);

                    Narzedzia.Parametry.PAR_StolikiSSGDlaHotelu = (short)PobierzParametr(dr, "PAR_StolikiSSGDlaHotelu",1, Narzedzia.Parametry.PAR_StolikiSSGDlaHotelu);

                    Narzedzia.Parametry.PAR_ZamykanieRachunkowDodanychDoGoscia = (byte)PobierzParametr(dr, "PAR_MetodaZamykaniaRachunkowDodanychDoGoscia", 1, Narzedzia.Parametry.PAR_ZamykanieRachunkowDodanychDoGoscia);

                    Narzedzia.Parametry.PAR_AutomatyczneGenerowanieZadanHouseKeepingu = (bool)PobierzParametr(dr, "PAR_AutomatyczneGenerowanieZadanHouseKeepingu", false, Narzedzia.Parametry.PAR_AutomatyczneGenerowanieZadanHouseKeepingu);
                    Narzedzia.Parametry.PAR_CzySprzatnieciePokojuPodlegaSkontrolowaniu = (bool)PobierzParametr(dr, "PAR_CzySprzatnieciePokojuPodlegaSkontrolowaniu", false, Narzedzia.Parametry.PAR_CzySprzatnieciePokojuPodlegaSkontrolowaniu);

                    // The default is the bool false. Converted to byte, it becomes 0.
                    Narzedzia.Parametry.PAR_CzyWysylacSMSoNowejUsterce = (byte)PobierzParametr(dr, "PAR_CzyWysylacSMSoNowejUsterce", false, Narzedzia.Parametry.PAR_CzyWysylacSMSoNowejUsterce);

                    Narzedzia.Parametry.PAR_AutomatyczneOdswiezanieDiagramuRezerwacji = (bool)PobierzParametr(dr, "PAR_AutomatyczneOdswiezanieDiagramuRezerwacji", false, Narzedzia.Parametry.PAR_AutomatyczneOdswiezanieDiagramuRezerwacji);
                    Narzedzia.Parametry.PAR_NiewycenioneMiejscaWCeniePierwszego = (bool)PobierzParametr(dr, "PAR_NiewycenioneMiejscaWCeniePierwszego", false, Narzedzia.Parametry.PAR_NiewycenioneMiejscaWCeniePierwszego);

                    Narzedzia.Parametry.PAR_CzyKontrolaWyzywieniaZaPomocaKart = (bool)PobierzParametr(dr, "PAR_CzyKontrolaWyzywieniaZaPomocaKart", false, Narzedzia.Parametry.PAR_CzyKontrolaWyzywieniaZaPomocaKart);

                    Narzedzia.Parametry.PAR_MaskaOpisuFakturyZRezerwacji = (string)PobierzParametr(dr, "PAR_MaskaOpisuFakturyZRezerwacji", "", Narzedzia.Parametry.PAR_MaskaOpisuFakturyZRezerwacji);

                    Narzedzia.Parametry.PAR_ZmianaDatyMeldunkuPrzyWymeldowywaniu = (byte)PobierzParametr(dr, "PAR_ZmianaDatyMeldunkuPrzyWymeldowywaniu", 1, Narzedzia.Parametry.PAR_ZmianaDatyMeldunkuPrzyWymeldowywaniu);

                    // The four PAR_CzyWymagac flags and PAR_TraktujAwarieJakoWolnePokoje after
                    // them all default to false.
                    Narzedzia.Parametry.PAR_CzyWymagacTypuPobytu = (bool)PobierzParametr(dr, "PAR_CzyWymagacTypuPobytu", false, Narzedzia.Parametry.PAR_CzyWymagacTypuPobytu);
                    Narzedzia.Parametry.PAR_CzyWymagacZrodlaRezerwacji = (bool)PobierzParametr(dr, "PAR_CzyWymagacZrodlaRezerwacji", false, Narzedzia.Parametry.PAR_CzyWymagacZrodlaRezerwacji);
                    Narzedzia.Parametry.PAR_CzyWymagacKanaluRezerwacji = (bool)PobierzParametr(dr, "PAR_CzyWymagacKanaluRezerwacji", false, Narzedzia.Parametry.PAR_CzyWymagacKanaluRezerwacji);
                    Narzedzia.Parametry.PAR_CzyWymagacSegmentuRezerwacji = (bool)PobierzParametr(dr, "PAR_CzyWymagacSegmentuRezerwacji", false, Narzedzia.Parametry.PAR_CzyWymagacSegmentuRezerwacji);
                    Narzedzia.Parametry.PAR_TraktujAwarieJakoWolnePokoje = (bool)PobierzParametr(dr, "PAR_TraktujAwarieJakoWolnePokoje", false, Narzedzia.Parametry.PAR_TraktujAwarieJakoWolnePokoje);

                    Narzedzia.Parametry.PAR_NazwaWartosciPobytuZgodnaZCenaRezerwacji = (string)PobierzParametr(dr, "PAR_NazwaWartosciPobytuZgodnaZCenaRezerwacji", string.Empty, Narzedzia.Parametry.PAR_NazwaWartosciPobytuZgodnaZCenaRezerwacji);

                    // PAR_DOGIDSplatyKredytu is a short target with default 0.
                    Narzedzia.Parametry.PAR_DOGIDSplatyKredytu = (short)PobierzParametr(dr, "PAR_DOGIDSplatyKredytu", 0, Narzedzia.Parametry.PAR_DOGIDSplatyKredytu);


                    // The skin number is read directly rather than through PobierzParametr. The
                    // (byte) unbox requires the column to be a tinyint. Any other stored type
                    // would throw here. A missing or NULL value gives 0, which maps to an empty
                    // skin name.
                    byte bySKO = 0;
                    if (dr.Table.Columns.Contains("PAR_SKOID"))
                    {
                        bySKO = dr["PAR_SKOID"] == DBNull.Value ? (byte)0 : (byte)dr["PAR_SKOID"];
            
                    }

                    // Narzedzia.Parametry stores the skin name, not the number. A value outside 1
                    // to 34 therefore leaves only an empty name.
                    Narzedzia.Parametry.NazwaSkorkiProgramu = NazwaSkorki(bySKO); 
                    // The central-service flag and the fiscal printer number come from separate
                    // queries, not from the row. In the Lite version they do not depend on which
                    // row was used.
                    Narzedzia.Parametry.CzyMamySerwisCentral = SqlKomendy.CzyMamySerwisCentral(m_sqlPolaczenie);
                    Narzedzia.Parametry.NumerDrukarkiFiskalnejWymuszanejNaTymStanowisku = SqlKomendy.NumerDFDlaTegoStanowiska(m_sqlPolaczenie);
                    

                    
                    Narzedzia.Parametry.PAR_CzyDostawyTylkoWCenachUzgodnionych = (bool)PobierzParametr(dr, "PAR_CzyDostawyTylkoWCenachUzgodnionych", false, Narzedzia.Parametry.PAR_CzyDostawyTylkoWCenachUzgodnionych);
                    Narzedzia.Parametry.PAR_RodzajFakturSprzedazy = (byte)PobierzParametr(dr, "PAR_RodzajFakturSprzedazy", 0, Narzedzia.Parametry.PAR_RodzajFakturSprzedazy);
                    Narzedzia.Parametry.PAR_CzyKalkulacjaRozbioruWJednakowychCenach = (bool)PobierzParametr(dr, "PAR_CzyKalkulacjaRozbioruWJednakowychCenach", false, Narzedzia.Parametry.PAR_CzyKalkulacjaRozbioruWJednakowychCenach);
                    Narzedzia.Parametry.PAR_TypOgrzewaniaHotelowego = (byte)PobierzParametr(dr, "PAR_TypOgrzewaniaHotelowego", 0, Narzedzia.Parametry.PAR_TypOgrzewaniaHotelowego);
                    Narzedzia.Parametry.PAR_ParametryKomunikacjiZOgrzewaniem = (string)PobierzParametr(dr, "PAR_ParametryKomunikacjiZOgrzewaniem", string.Empty, Narzedzia.Parametry.PAR_ParametryKomunikacjiZOgrzewaniem);
                    Narzedzia.Parametry.PAR_CzasNagrzaniaPokojuMinut = (int)PobierzParametr(dr, "PAR_CzasNagrzaniaPokojuMinut", 0, Narzedzia.Parametry.PAR_CzasNagrzaniaPokojuMinut); 
                    Narzedzia.Parametry.PAR_CzyIgnorowacZwrotyWRozchodzie = (bool)PobierzParametr(dr, "PAR_CzyIgnorowacZwrotyWRozchodzie", false, Narzedzia.Parametry.PAR_CzyIgnorowacZwrotyWRozchodzie);
                    Narzedzia.Parametry.PAR_KOGIDZywieniaIndywidualnego = (int)PobierzParametr(dr, "PAR_KOGIDZywieniaIndywidualnego", 0, Narzedzia.Parametry.PAR_KOGIDZywieniaIndywidualnego);
                    Narzedzia.Parametry.PAR_DodatkoweKontoBankowe = (string)PobierzParametr(dr, "PAR_DodatkoweKontoBankowe", string.Empty, Narzedzia.Parametry.PAR_DodatkoweKontoBankowe);
                    Narzedzia.Parametry.PAR_FirmaTelefon = (string)PobierzParametr(dr, "PAR_FirmaTelefon", string.Empty, Narzedzia.Parametry.PAR_FirmaTelefon);
                    Narzedzia.Parametry.PAR_FirmaMailDoFirmy = (string)PobierzParametr(dr, "PAR_FirmaMailDoFirmy", string.Empty, Narzedzia.Parametry.PAR_FirmaMailDoFirmy);
                    Narzedzia.Parametry.PAR_CzyBlokowacDokumentyKasoweBezZmiany = (bool)PobierzParametr(dr, "PAR_CzyBlokowacDokumentyKasoweBezZmiany", false, Narzedzia.Parametry.PAR_CzyBlokowacDokumentyKasoweBezZmiany);
                    // The grid limits default to 6 rows and 6 columns. As bytes, a stored 0 is
                    // kept.
                    Narzedzia.Parametry.PAR_MaxIloscWierszyBonowania = (byte)PobierzParametr(dr, "PAR_MaxIloscWierszyBonowania", 6, Narzedzia.Parametry.PAR_MaxIloscWierszyBonowania); 
                    Narzedzia.Parametry.PAR_MaxIloscKolumnBonowania = (byte)PobierzParametr(dr, "PAR_MaxIloscKolumnBonowania", 6, Narzedzia.Parametry.PAR_MaxIloscKolumnBonowania); 
                    // CzyOsobneParagonyNaKazdaStawkeVAT reads PAR_CzyOsobneParagonyNaKazdaStawke,
                    // and CzyObslugujemyPowiazaniaGosciWHotelu reads
                    // PAR_CzyObslugaPowiazanOsobWHotelu.
                    Narzedzia.Parametry.CzyOsobneParagonyNaKazdaStawkeVAT = (bool)PobierzParametr(dr, "PAR_CzyOsobneParagonyNaKazdaStawke", false, Narzedzia.Parametry.CzyOsobneParagonyNaKazdaStawkeVAT);
                    Narzedzia.Parametry.CzyObslugujemyPowiazaniaGosciWHotelu = (bool)PobierzParametr(dr, "PAR_CzyObslugaPowiazanOsobWHotelu", false, Narzedzia.Parametry.CzyObslugujemyPowiazaniaGosciWHotelu);
                    // The SMS strings default to empty, and PAR_RodzajSystemuSMS defaults to 0.
                    Narzedzia.Parametry.PAR_SMSAPINazwaKlienta = (string)PobierzParametr(dr, "PAR_SMSAPINazwaKlienta", string.Empty, Narzedzia.Parametry.PAR_SMSAPINazwaKlienta);
                    Narzedzia.Parametry.PAR_SMSAPIHaslo = (string)PobierzParametr(dr, "PAR_SMSAPIHaslo", string.Empty, Narzedzia.Parametry.PAR_SMSAPIHaslo);
                    Narzedzia.Parametry.PAR_SMSAPITelefonZwrotny = (string)PobierzParametr(dr, "PAR_SMSAPITelefonZwrotny", string.Empty, Narzedzia.Parametry.PAR_SMSAPITelefonZwrotny);
                    Narzedzia.Parametry.PAR_RodzajSystemuSMS = (int)PobierzParametr(dr, "PAR_RodzajSystemuSMS", 0, Narzedzia.Parametry.PAR_RodzajSystemuSMS);
                    Narzedzia.Parametry.PAR_CzyKontrolaBezpieczenstwaHasla = (bool)PobierzParametr(dr, "PAR_CzyKontrolaBezpieczenstwaHasla", false, Narzedzia.Parametry.PAR_CzyKontrolaBezpieczenstwaHasla);
                    
                    Narzedzia.Parametry.PAR_KatalogPlikowZamowien = (string)PobierzParametr(dr, "PAR_KatalogPlikowZamowien", string.Empty, Narzedzia.Parametry.PAR_KatalogPlikowZamowien);
                    Narzedzia.Parametry.PAR_CzyZatwierdzanieZamowien = (bool)PobierzParametr(dr, "PAR_CzyZatwierdzanieZamowien", false, Narzedzia.Parametry.PAR_CzyZatwierdzanieZamowien);
                    // The amounts are decimal targets. The int default 0 becomes 0m, and an int or
                    // floating column is also converted to decimal, so the (decimal) unbox
                    // receives a decimal whenever the conversion succeeds.
                    Narzedzia.Parametry.PAR_KwotaZamowieniaMala = (decimal)PobierzParametr(dr, "PAR_KwotaZamowieniaMala", 0, Narzedzia.Parametry.PAR_KwotaZamowieniaMala);
                    Narzedzia.Parametry.PAR_KwotaZamowieniaDuza = (decimal)PobierzParametr(dr, "PAR_KwotaZamowieniaDuza", 0, Narzedzia.Parametry.PAR_KwotaZamowieniaDuza);
                    Narzedzia.Parametry.PAR_RodzajSystemuBankowego = (int)PobierzParametr(dr, "PAR_RodzajSystemuBankowego", 0, Narzedzia.Parametry.PAR_RodzajSystemuBankowego);
                    Narzedzia.Parametry.PAR_KatalogPlikowZBanku = (string)PobierzParametr(dr, "PAR_KatalogPlikowZBanku", string.Empty, Narzedzia.Parametry.PAR_KatalogPlikowZBanku);
                    // Individual catering is set only when the closed-catering mode is on. It is
                    // true exactly when the catering client group ID is above zero. Outside that
                    // mode, the flag is left as it was.
                    if (DanePobraneKlasa._CzyGastronomiaZamknieta == true)
                    {
                        if (Narzedzia.Parametry.PAR_KOGIDZywieniaIndywidualnego > 0)
                        {
                            DanePobraneKlasa._CzyZywienieIndywidualne = true;
                        }
                        else
                        {
                            DanePobraneKlasa._CzyZywienieIndywidualne = false;
                        }
                    }
                    Narzedzia.Parametry.PAR_FirmaILN = (string)PobierzParametr(dr, "PAR_FirmaILN", string.Empty, Narzedzia.Parametry.PAR_FirmaILN);
                    Narzedzia.Parametry.PAR_CzyZamowieniaSurowcowNaBazieCentralnej = (bool)PobierzParametr(dr, "PAR_CzyZamowieniaSurowcowNaBazieCentralnej", false, Narzedzia.Parametry.PAR_CzyZamowieniaSurowcowNaBazieCentralnej);
                    Narzedzia.Parametry.PAR_RodzajCzytnikaLiniiPapilarnych = (int)PobierzParametr(dr, "PAR_RodzajCzytnikaLiniiPapilarnych", 0, Narzedzia.Parametry.PAR_RodzajCzytnikaLiniiPapilarnych);
                    Narzedzia.Parametry.PAR_OBRIDLogo = (int)PobierzParametr(dr, "PAR_OBRIDLogo", 0, Narzedzia.Parametry.PAR_OBRIDLogo);
                    // Key strings like this one are copied as stored text with an empty default.
                    Narzedzia.Parametry.PAR_KluczGoogleMaps = (string)PobierzParametr(dr, "PAR_KluczGoogleMaps", string.Empty, Narzedzia.Parametry.PAR_KluczGoogleMaps);
                    Narzedzia.Parametry.PAR_CechaOpisujacaKodOdbiorcy = (int)PobierzParametr(dr, "PAR_CechaOpisujacaKodOdbiorcy", 0, Narzedzia.Parametry.PAR_CechaOpisujacaKodOdbiorcy);
                    Narzedzia.Parametry.PAR_CechaOpisujacaPunktDostawy = (int)PobierzParametr(dr, "PAR_CechaOpisujacaPunktDostawy", 0, Narzedzia.Parametry.PAR_CechaOpisujacaPunktDostawy);
                    Narzedzia.Parametry.PAR_CechaOpisujacaNaszNumerUDostawcy = (int)PobierzParametr(dr, "PAR_CechaOpisujacaNaszNumerUDostawcy", 0, Narzedzia.Parametry.PAR_CechaOpisujacaNaszNumerUDostawcy);
                    Narzedzia.Parametry.PAR_KodUrzeduSkarbowego = (string)PobierzParametr(dr, "PAR_KodUrzeduSkarbowego", string.Empty, Narzedzia.Parametry.PAR_KodUrzeduSkarbowego);
                    Narzedzia.Parametry.Kamera = (string)PobierzParametr(dr, "PAR_Kamera", string.Empty, Narzedzia.Parametry.Kamera);
                    // RodzajWysylkiNaPokoj reads PAR_WysylanieObciazenNaPokoj.
                    Narzedzia.Parametry.RodzajWysylkiNaPokoj = (byte)PobierzParametr(dr, "PAR_WysylanieObciazenNaPokoj", 0, Narzedzia.Parametry.RodzajWysylkiNaPokoj);
                    Narzedzia.Parametry.PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona = (bool)PobierzParametr(dr, "PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona", false, Narzedzia.Parametry.PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona);
                    Narzedzia.Parametry.CzyDuzaBazaKlientow = (bool)PobierzParametr(dr, "PAR_CzyDuzaBazaKlientow", false, Narzedzia.Parametry.CzyDuzaBazaKlientow);

                    // Here too the field and column names differ, and the column carries the
                    // PAR_ZALTAREN prefix.
                    Narzedzia.Parametry.FacebookAPIKey = (string)PobierzParametr(dr, "PAR_ZALTARENFacebookApiKey", string.Empty, Narzedzia.Parametry.FacebookAPIKey);

                    // RodzajCzytnikaDokumentow reads PAR_TypCzytnikaDokumentow.
                    Narzedzia.Parametry.RodzajCzytnikaDokumentow = (byte)PobierzParametr(dr, "PAR_TypCzytnikaDokumentow", 0, Narzedzia.Parametry.RodzajCzytnikaDokumentow);

                    Narzedzia.Parametry.PAR_ZewnetrznySystemBiletowParametry = (string)PobierzParametr(dr, "PAR_ZewnetrznySystemBiletowParametry", string.Empty, Narzedzia.Parametry.PAR_ZewnetrznySystemBiletowParametry);
                    Narzedzia.Parametry.PAR_ZewnetrznySystemBiletow = (int)PobierzParametr(dr, "PAR_ZewnetrznySystemBiletow", 0, Narzedzia.Parametry.PAR_ZewnetrznySystemBiletow);

                    Narzedzia.Parametry.PAR_CzyPytacORabatPrzyWydrukuRachunkuWstepnego = (bool)PobierzParametr(dr, "PAR_CzyPytacORabatPrzyWydrukuRachunkuWstepnego", false, Narzedzia.Parametry.PAR_CzyPytacORabatPrzyWydrukuRachunkuWstepnego);

                    Narzedzia.Parametry.PAR_CzyKontrolaIlosciZwracanychPOS = (bool)PobierzParametr(dr, "PAR_CzyKontrolaIlosciZwracanychPOS", false, Narzedzia.Parametry.PAR_CzyKontrolaIlosciZwracanychPOS);

                    // PAR_IloscMinutPrzedRezerwacjaStolika is a short target with default 0.
                    Narzedzia.Parametry.PAR_IloscMinutPrzedRezerwacjaStolika = (short)PobierzParametr(dr, "PAR_IloscMinutPrzedRezerwacjaStolika", 0, Narzedzia.Parametry.PAR_IloscMinutPrzedRezerwacjaStolika);

                    Narzedzia.Parametry.PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry = (string)PobierzParametr(dr, "PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry", string.Empty, Narzedzia.Parametry.PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry);
                    Narzedzia.Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry = (string)PobierzParametr(dr, "PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry", string.Empty, Narzedzia.Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry);
                    Narzedzia.Parametry.PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp = (byte)PobierzParametr(dr, "PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp", 0, Narzedzia.Parametry.PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp);
                    Narzedzia.Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp = (byte)PobierzParametr(dr, "PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp", 0, Narzedzia.Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp);

                    // This decimal target converts the int default 0 to 0m, like the order amounts
                    // above.
                    Narzedzia.Parametry.PAR_MaksymalnaWartoscPozycjiBonowania = (decimal)PobierzParametr(dr, "PAR_MaksymalnaWartoscPozycjiBonowania", 0, Narzedzia.Parametry.PAR_MaksymalnaWartoscPozycjiBonowania);

                    // The two PAR_Rodzaj... kinds in this block default to 0, and their
                    // PAR_Polaczenie... strings default to empty.
                    Narzedzia.Parametry.PAR_RodzajPrzywolywaczaKelnerow = (int)PobierzParametr(dr, "PAR_RodzajPrzywolywaczaKelnerow", 0, Narzedzia.Parametry.PAR_RodzajPrzywolywaczaKelnerow);
                    Narzedzia.Parametry.PAR_PolaczeniePrzywolywaczaKelnerow = (string)PobierzParametr(dr, "PAR_PolaczeniePrzywolywaczaKelnerow", string.Empty, Narzedzia.Parametry.PAR_PolaczeniePrzywolywaczaKelnerow);
                    Narzedzia.Parametry.PAR_RodzajPrzywolywaczaKlientow = (int)PobierzParametr(dr, "PAR_RodzajPrzywolywaczaKlientow", 0, Narzedzia.Parametry.PAR_RodzajPrzywolywaczaKlientow);
                    Narzedzia.Parametry.PAR_PolaczeniePrzywolywaczaKlientow = (string)PobierzParametr(dr, "PAR_PolaczeniePrzywolywaczaKlientow", string.Empty, Narzedzia.Parametry.PAR_PolaczeniePrzywolywaczaKlientow);

                    Narzedzia.Parametry.PAR_KluczYandex = (string)PobierzParametr(dr, "PAR_KluczYandex", string.Empty, Narzedzia.Parametry.PAR_KluczYandex);

                    Narzedzia.Parametry.PAR_SzafkiBasenoweTyp = (byte)PobierzParametr(dr, "PAR_SzafkiBasenoweTyp", 0, Narzedzia.Parametry.PAR_SzafkiBasenoweTyp);
                    Narzedzia.Parametry.PAR_SzafkiBasenoweParametry = (string)PobierzParametr(dr, "PAR_SzafkiBasenoweParametry", string.Empty, Narzedzia.Parametry.PAR_SzafkiBasenoweParametry);
                    Narzedzia.Parametry.PAR_BramkiBasenoweParametry = (string)PobierzParametr(dr, "PAR_BramkiBasenoweParametry", string.Empty, Narzedzia.Parametry.PAR_BramkiBasenoweParametry);

                    Narzedzia.Parametry.PAR_CzySzczegoloweZapisyOperacjiNaKontrahentach = (bool)PobierzParametr(dr, "PAR_CzySzczegoloweZapisyOperacjiNaKontrahentach", false, Narzedzia.Parametry.PAR_CzySzczegoloweZapisyOperacjiNaKontrahentach);

                    Narzedzia.Parametry.PAR_CzyObslugaStatusowStolikow = (bool)PobierzParametr(dr, "PAR_CzyObslugaStatusowStolikow", false, Narzedzia.Parametry.PAR_CzyObslugaStatusowStolikow);

                    // The nine report names default to empty.
                    Narzedzia.Parametry.PAR_RADNazwaBilety = (string)PobierzParametr(dr, "PAR_RADNazwaBilety", string.Empty, Narzedzia.Parametry.PAR_RADNazwaBilety);
                    Narzedzia.Parametry.PAR_RADNazwaBony = (string)PobierzParametr(dr, "PAR_RADNazwaBony", string.Empty, Narzedzia.Parametry.PAR_RADNazwaBony);
                    Narzedzia.Parametry.PAR_RADNazwaFaktura = (string)PobierzParametr(dr, "PAR_RADNazwaFaktura", string.Empty, Narzedzia.Parametry.PAR_RADNazwaFaktura);
                    Narzedzia.Parametry.PAR_RADNazwaFakturaUproszczona = (string)PobierzParametr(dr, "PAR_RADNazwaFakturaUproszczona", string.Empty, Narzedzia.Parametry.PAR_RADNazwaFakturaUproszczona);
                    Narzedzia.Parametry.PAR_RADNazwaRachunek = (string)PobierzParametr(dr, "PAR_RADNazwaRachunek", string.Empty, Narzedzia.Parametry.PAR_RADNazwaRachunek);
                    Narzedzia.Parametry.PAR_RADNazwaRachunekKopia = (string)PobierzParametr(dr, "PAR_RADNazwaRachunekKopia", string.Empty, Narzedzia.Parametry.PAR_RADNazwaRachunekKopia);
                    Narzedzia.Parametry.PAR_RADNazwaRachunekWstepny = (string)PobierzParametr(dr, "PAR_RADNazwaRachunekWstepny", string.Empty, Narzedzia.Parametry.PAR_RADNazwaRachunekWstepny);
                    Narzedzia.Parametry.PAR_RADNazwaRachunekWynos = (string)PobierzParametr(dr, "PAR_RADNazwaRachunekWynos", string.Empty, Narzedzia.Parametry.PAR_RADNazwaRachunekWynos);
                    Narzedzia.Parametry.PAR_RADNazwaRachunekWynosKopia = (string)PobierzParametr(dr, "PAR_RADNazwaRachunekWynosKopia", string.Empty, Narzedzia.Parametry.PAR_RADNazwaRachunekWynosKopia);

                    Narzedzia.Parametry.PAR_LoyaltyPlantServer = (string)PobierzParametr(dr, "PAR_LoyaltyPlantServer", string.Empty, Narzedzia.Parametry.PAR_LoyaltyPlantServer);
                    Narzedzia.Parametry.PAR_LoyaltyPlantWersja = (string)PobierzParametr(dr, "PAR_LoyaltyPlantWersja", string.Empty, Narzedzia.Parametry.PAR_LoyaltyPlantWersja);
                    Narzedzia.Parametry.PAR_LoyaltyPlantAPIKEY = (string)PobierzParametr(dr, "PAR_LoyaltyPlantAPIKEY", string.Empty, Narzedzia.Parametry.PAR_LoyaltyPlantAPIKEY);
                    Narzedzia.Parametry.PAR_LoyaltyPlantEstablishmentID = (string)PobierzParametr(dr, "PAR_LoyaltyPlantEstablishmentID", string.Empty, Narzedzia.Parametry.PAR_LoyaltyPlantEstablishmentID);


                    Narzedzia.Parametry.PAR_TypKoduQR = (int)PobierzParametr(dr, "PAR_TypKoduQR", 0, Narzedzia.Parametry.PAR_TypKoduQR);
                    Narzedzia.Parametry.PAR_SygnalizacjaBrakuObslugiStolikaMinut = (int)PobierzParametr(dr, "PAR_SygnalizacjaBrakuObslugiStolikaMinut", 0, Narzedzia.Parametry.PAR_SygnalizacjaBrakuObslugiStolikaMinut);

                    // RodzajSystemuParkingowego reads PAR_TypSystemuParkingowego, and
                    // ParametrySystemuParkingowego reads PAR_PolaczenieDoSystemuParkingowego.
                    Narzedzia.Parametry.RodzajSystemuParkingowego = (int)PobierzParametr(dr, "PAR_TypSystemuParkingowego", 0, Narzedzia.Parametry.RodzajSystemuParkingowego);
                    Narzedzia.Parametry.ParametrySystemuParkingowego = (string)PobierzParametr(dr, "PAR_PolaczenieDoSystemuParkingowego", string.Empty, Narzedzia.Parametry.ParametrySystemuParkingowego);

                    // The Boneter connection is always cleared here. It is not read from the
                    // configuration row.
                    Narzedzia.Parametry.PAR_PolaczenieBoneter = string.Empty;
                    

                    // Client credentials are assigned only when a store ID is set. The two
                    // semaphores below can then override them. UberTest is applied last and also
                    // replaces the store ID.
                    Narzedzia.Parametry.PAR_UberEatsStoreId = (string)PobierzParametr(dr, "PAR_UberEatsStoreId", string.Empty, Narzedzia.Parametry.PAR_UberEatsStoreId);
                    // Length can be read here because PobierzParametr returns a string for this
                    // field, and a missing or NULL column gives empty text. Only a stored
                    // non-empty ID leads to the fixed credentials being assigned.
                    if (Narzedzia.Parametry.PAR_UberEatsStoreId.Length > 0)
                    {
                        Narzedzia.Parametry.PAR_UberEatsClientId = @"UBER_EATS_CLIENT_ID";
                        Narzedzia.Parametry.PAR_UberEatsClientSecret = @"UBER_EATS_CLIENT_SECRET";
                    }


                    // With rav_test set to "1", the credentials come from the row. If those
                    // columns are missing, they are set to empty strings, even when the store ID
                    // check above assigned values.
                    if (Narzedzia.Semafory._WartoscSemafora("rav_test") == "1")
                    {
                        Narzedzia.Parametry.PAR_UberEatsClientId = (string)PobierzParametr(dr, "PAR_UberEatsClientId", string.Empty, Narzedzia.Parametry.PAR_UberEatsClientId);
                        Narzedzia.Parametry.PAR_UberEatsClientSecret = (string)PobierzParametr(dr, "PAR_UberEatsClientSecret", string.Empty, Narzedzia.Parametry.PAR_UberEatsClientSecret);
                    }

                    if (Narzedzia.Semafory._WartoscSemafora("UberTest") == "1")
                    {
                        // This step runs after the store-ID test, so the fixed test store ID is
                        // set even when the row had no store ID. It also replaces the credentials
                        // from both earlier steps.
                        Narzedzia.Parametry.PAR_UberEatsClientId = @"UBER_EATS_TEST_CLIENT_ID";
                        Narzedzia.Parametry.PAR_UberEatsClientSecret = @"UBER_EATS_TEST_CLIENT_SECRET";
                        Narzedzia.Parametry.PAR_UberEatsStoreId = "UBER_EATS_TEST_STORE_ID";
                    }

                    // The two link strings default to empty.
                    Narzedzia.Parametry.PAR_EspagoLinkGUID = (string)PobierzParametr(dr, "PAR_EspagoLinkGUID", string.Empty, Narzedzia.Parametry.PAR_EspagoLinkGUID); ;
                     Narzedzia.Parametry.PAR_EspagoLinkApiHaslo = (string)PobierzParametr(dr, "PAR_EspagoLinkApiHaslo", string.Empty, Narzedzia.Parametry.PAR_EspagoLinkApiHaslo);;


                    Narzedzia.Parametry.PAR_FPLIDLoyaltyPlant = (byte)PobierzParametr(dr, "PAR_FPLIDLoyaltyPlant", 0, Narzedzia.Parametry.PAR_FPLIDLoyaltyPlant);


                    // The delivery block reads a byte kind, three strings with empty defaults and
                    // an int client ID with default 0.
                    Narzedzia.Parametry.PAR_RodzajSystemuDowozu = (byte)PobierzParametr(dr, "PAR_RodzajSystemuDowozu", 0, Narzedzia.Parametry.PAR_RodzajSystemuDowozu);
                    Narzedzia.Parametry.PAR_AdresSerweraDowozu = (string)PobierzParametr(dr, "PAR_AdresSerweraDowozu", string.Empty, Narzedzia.Parametry.PAR_AdresSerweraDowozu);
                    Narzedzia.Parametry.PAR_KluczSerweraDowozu = (string)PobierzParametr(dr, "PAR_KluczSerweraDowozu", string.Empty, Narzedzia.Parametry.PAR_KluczSerweraDowozu);
                    Narzedzia.Parametry.PAR_ParametrySystemuDowozu = (string)PobierzParametr(dr, "PAR_ParametrySystemuDowozu", string.Empty, Narzedzia.Parametry.PAR_ParametrySystemuDowozu);
                    Narzedzia.Parametry.PAR_IDKlientaDowozu = (int)PobierzParametr(dr, "PAR_IDKlientaDowozu", 0, Narzedzia.Parametry.PAR_IDKlientaDowozu);
                    
                    #endregion

                    // Amounts are shown with 3 decimal digits when the database reports 3-digit
                    // amounts, and with 2 otherwise.
                    Kontrolki.StaleKontrolek.IloscCyfrDziesietnychDlaKwot = (byte)(SqlKomendy.Czy3CyfroweKwoty(m_sqlPolaczenie) ? 3 : 2);


                    #region stanowiska bonujące
                    // The linked ordering stations for this station are appended to the existing
                    // list, which is not cleared first. Calling this method again would add the
                    // same IDs a second time.
                    ds = SqlKomendy.ListaStanowiskBonownikow(m_sqlPolaczenie, Narzedzia.Parametry.STAID);
                    // A null result, or one with no tables, leaves the list as it was.
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            foreach (DataRow wr in ds.Tables[0].Rows)
                            {
                                // Int2Int converts the STA_ID cell to an int, so it is what
                                // handles a null value there.
                                Narzedzia.Parametry.StanowiskaBonownikowPowiazane.Add(WalkaZNullami.Int2Int(wr["STA_ID"]));
                            }
                        }
                    
                    }
                    #endregion

                    #region czy mamy Siec CEV
                    // The flags in this and the next two blocks are only ever set to true here.
                    // Empty lists leave the current value unchanged instead of resetting it to
                    // false.
                    ds = SqlKomendy.ProstaListaSystemowRezerwacyjnych(m_sqlPolaczenie);
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                Narzedzia.Parametry.CzySaSystemyRezerwacjiInternetowej = true;
                            }
                            
                        }

                    }
                    #endregion

                    #region czy mamy wagi programowalne
                    ds = SqlKomendy.ListaWagProgramowalnych(m_sqlPolaczenie);
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                Narzedzia.Parametry.CzySaWagiProgramowalne = true;
                            }
                            
                        }

                    }
                    #endregion

                    #region czy mamy podlaczone licznki alkoholi ogolna lista
                    ds = SqlKomendy.ListaLicznikowAlkoholi(m_sqlPolaczenie);
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                Narzedzia.Parametry.CzyPodlaczoneLicznikiAlkoholiDoStanowiska = true;
                            }
                            
                        }

                    }
                    #endregion

                    
                    #region typy otwarcia obslugiRezerwacji
                    // Only the first opening type marked as coming from a reservation is used as
                    // the hotel default. If there is none, the current value stays.
                    ds = SqlKomendy.ListaTypowOtwarciaRachunku(m_sqlPolaczenie);
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            foreach (DataRow wr in ds.Tables[0].Rows)
                            {
                                // The match depends on the row order that
                                // ListaTypowOtwarciaRachunku returns, because the loop stops at
                                // the first row whose flag is true. NULL flags are handled by the
                                // WalkaZNullami conversion.
                                if (WalkaZNullami.Bool2Bool(wr["TOR_CzyZRezerwacji"]) == true)
                                {
                                    // Byte2Byte converts TOR_ID to the byte that is stored in
                                    // TORIDDomyslnyDlaHotelu.
                                    Narzedzia.Parametry.TORIDDomyslnyDlaHotelu = WalkaZNullami.Byte2Byte(wr["TOR_ID"]);
                                    break;
                                }
                            }
                        }

                    }
                    #endregion
                 
                    #region trasy dostaw
                    // Unlike the flags above, this flag is reset before the query, so it reflects
                    // the current route list.
                    Narzedzia.Parametry.CzyMamyTrasyDostaw = false;
                    // A null result or an empty first table leaves the flag at the false value set
                    // just above.
                    ds = SqlKomendy.ListaTras(m_sqlPolaczenie);
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                Narzedzia.Parametry.CzyMamyTrasyDostaw = true;
                            }
                        }

                    }
                    #endregion

                    // UID and the alcohol-counter flag come from their own queries.
                    // CzyPodlaczoneLicznikiAlkoholi is set here from a separate call, while
                    // CzyPodlaczoneLicznikiAlkoholiDoStanowiska was set above from the counter
                    // list, so the two flags can differ.
                    Narzedzia.Parametry.UID = SqlKomendy.PobierzUID(m_sqlPolaczenie);
                    Narzedzia.Parametry.CzyPodlaczoneLicznikiAlkoholi = SqlKomendy.CzyPodlaczoneLicznikiAlkoholi(m_sqlPolaczenie);

                    // Any non-empty value of UkryjObrazki turns off button images, not only "1".
                    if (Narzedzia.Semafory._WartoscSemafora("UkryjObrazki").Length > 0)
                    {
                        // This flag is only ever set to false here. When the semaphore is empty,
                        // CzyGrafikiNaPrzyciskach keeps its previous value.
                        Narzedzia.Parametry.CzyGrafikiNaPrzyciskach = false;
                    }

                    // true is returned only here, after every step above has finished. The Lite
                    // branch returns false earlier, and the paths with no station row end the
                    // process.
                    return true;

                }
                else
                {
                    // The message text is looked up through Napisy.Napis with the given key.
                    // MessageBox.Show blocks until the user closes the box, so connection setup
                    // opens only after that.
                    System.Windows.Forms.MessageBox.Show(Napisy.Napis("Brak danych stanowiska"));
                    // After connection setup has run, execution falls through to Exit(0). The
                    // process ends and the user has to start the program again.
                    Narzedzia.KonfiguracjaPolaczenia.ZmienKonfiguracje(true);
                }
            }
            // This line is reached when the configuration query returns null, and after the
            // no-station-row branch. The return below it is never reached.
            System.Environment.Exit(0);
            return false;
        }

    }
}
