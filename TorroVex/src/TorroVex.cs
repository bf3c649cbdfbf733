/*
 * Keeps the service's connection settings in memory, turns them into one "Key: value; " text and
 * back, and lets a user edit them in a Windows Forms dialog. The settings are a local database
 * server, an optional target for transaction data with its own on/off flag, and a list of targets
 * for dictionary data with a second flag. mPodajKonfiguracje builds the text and mOdczytaj parses
 * it back into the same objects, so the two must keep the same keys, the same order and the same
 * encodings: enums as integers, booleans as "True"/"False", and times as minutes since midnight.
 * The data file is TorroVex.dat in a subfolder of the shared application-data folder, unless a
 * copy sits next to the executable. The public ZmienKonfiguracje and CzytajKonfiguracje only hand
 * off to helpers in KonfiguracjaPolaczeniaBazowa.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TorroVex
{
    #region TorroVex

    /// <summary>
    /// Klasa pozwala na odczytanie konfiguracji serwisu z pliku lub zapisanie jej pliku
    /// </summary>
    public class TorroVex : KonfiguracjaPolaczeniaBazowa
    {
        #region Stałe

        /// <summary>
        /// Nazwa podkatalogu w którym powinny byś zapisane plik z konfiguracją serwisu
        /// </summary>
        public static string NAZWAPODKATALOGU
        {
            // The name is fixed. Changing it moves the data folder that DaneAplikacji creates and
            // caches, so files saved under the old name would no longer be found.
            get { return "ZALTAREN"; }
        }

        /// <summary>
        /// Cache for the resolved data folder. An empty string means "not resolved yet", so the
        /// getter below repeats the folder check until a path has been stored here.
        /// </summary>
        private static string m_strDaneAplikacji = "";
        /// <summary>
        /// Ścieżka standardowa do pliku z danymi
        /// </summary>
        public static string DaneAplikacji
        {
            // Resolves the folder lazily on first access and caches it for every later call. The
            // folder is created as a side effect when it is missing.
            get
            {
                // Only the first successful call does the directory work. After that, the cached
                // path is returned even if the folder is later deleted.
                if (m_strDaneAplikacji.Length == 0)
                {
                    // Checks for the ZALTAREN subfolder under CommonApplicationData. The combined
                    // path is rebuilt three times, so all three Path.Combine calls must change
                    // together.
                    if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NAZWAPODKATALOGU)))
                    {
                        // Creating a folder under the common data root can fail, for example on
                        // permissions. Failure is handled here instead of leaking out of a
                        // property getter.
                        try
                        {
                            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NAZWAPODKATALOGU));
                        }
                        catch (Exception)
                        {
                            // The failure returns "" without caching anything, so the next access
                            // tries again. With "" the constructor's Path.Combine("",
                            // "TorroVex.dat") yields plain "TorroVex.dat", a path relative to the
                            // current working directory.
                            return "";
                        }
                    }
                    // Stored only after the folder is known to exist or was just created. A later
                    // call then skips the Exists/CreateDirectory step.
                    m_strDaneAplikacji = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NAZWAPODKATALOGU);
                }
                // Either the cached full path or the value just stored above. It never comes back
                // empty once the folder has been resolved.
                return m_strDaneAplikacji;
            }
        }
        #endregion

        #region Zmienne

        /// <summary>
        /// Parametry komunikacji z bazą lokalną
        /// </summary>
        private KonfiguracjaSerwera m_ksSerwerLokalny = new KonfiguracjaSerwera();
        /// <summary>
        /// Switch for sending transaction data. It is written as "WDT" and is kept separate from
        /// the target server settings in the next field.
        /// </summary>
        private bool m_bWysylajDaneTransakcyjne;
        /// <summary>
        /// One target for transaction data. mOdczytaj writes into this same instance rather than
        /// replacing it, so a reference taken from SerwerWysylajDaneTransakcyjne sees later reads.
        /// </summary>
        private KonfiguracjaSerwera m_ksSerwerWysylajDaneTransakcyjne = new KonfiguracjaSerwera();
        /// <summary>
        /// Switch for sending dictionary data, written as "WDS". It is independent of how many
        /// servers are in the list below.
        /// </summary>
        private bool m_bWysylajDaneSlownikowe;
        /// <summary>
        /// Targets for dictionary data. Their count is saved as WDSLiczbaSerwerow, and that count
        /// drives how many blocks mOdczytaj reads back.
        /// </summary>
        private List<KonfiguracjaSerwera> m_lksSerweryWysylajDaneSlownikowe = new List<KonfiguracjaSerwera>();
        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor ustawia domyślne wartości zmiennych
        /// </summary>
        public TorroVex()
        {
            //plik z danymi definiujemy we wspólnym katalogu danych aplikacji, chyba że istnieje w katalogu programu
            m_strPlik = Path.Combine(DaneAplikacji, "TorroVex.dat");
            // A TorroVex.dat next to the executable takes priority over the copy in the shared
            // data folder.
            if (File.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, "TorroVex.dat")))
            {
                // The check runs once, in the constructor. A TorroVex.dat placed next to the
                // program later is only used by a TorroVex created after it appears.
                m_strPlik = Path.Combine(System.Windows.Forms.Application.StartupPath, "TorroVex.dat");
            }
        }

        #endregion

        #region Właściwości

        /// <summary>
        /// Parametry komunikacji z bazą lokalną
        /// </summary>
        public KonfiguracjaSerwera SerwerLokalny
        {
            // The setter swaps the whole object. mOdczytaj and mZmienKonfiguracje then update
            // whichever instance is current at that moment.
            get { return m_ksSerwerLokalny; }
            set { m_ksSerwerLokalny = value; }
        }
        /// <summary>
        /// Flaga określa czy usługa będzie wysyłać również transakcje
        /// </summary>
        public bool WysylajDaneTransakcyjne
        {
            // Read from and written to the text as "WDT: True" or "WDT: False", using
            // bool.ToString and Convert.ToBoolean.
            get { return m_bWysylajDaneTransakcyjne; }
            set { m_bWysylajDaneTransakcyjne = value; }
        }
        /// <summary>
        /// Parametry konfiguracji serwera na który ma być wysłana transakcja
        /// </summary>
        public KonfiguracjaSerwera SerwerWysylajDaneTransakcyjne
        {
            // Holds the transaction target. mOdczytaj writes its fields one by one, so a failed
            // read can leave some fields new and some old.
            get { return m_ksSerwerWysylajDaneTransakcyjne; }
            set { m_ksSerwerWysylajDaneTransakcyjne = value; }
        }
        /// <summary>
        /// Flaga określa czy usługa będzie wysyłać również słowniki
        /// </summary>
        public bool WysylajDaneSlownikowe
        {
            // Saved as "WDS: True" or "WDS: False". mOdczytaj requires a readable value here, or
            // the whole read returns false.
            get { return m_bWysylajDaneSlownikowe; }
            set { m_bWysylajDaneSlownikowe = value; }
        }
        /// <summary>
        /// Parametry konfiguracji serwerów na które mają być wysłane słowniki
        /// </summary>
        public List<KonfiguracjaSerwera> SerweryWysylajDaneSlownikowe
        {
            // mOdczytaj clears and refills this same list, but mZmienKonfiguracje replaces it with
            // the list returned by the dialog. A list reference held by a caller may therefore
            // stop being the one in use after a dialog edit.
            get { return m_lksSerweryWysylajDaneSlownikowe; }
            set { m_lksSerweryWysylajDaneSlownikowe = value; }
        }
        #endregion

        #region Funkcje

        /// <summary>
        /// Funkcja odczytuje dane konfiguracyjne z odpowiednio sformatowanego tekstu umieszczonego w zmiennej p_strKonfiguracja
        /// </summary>
        /// <param name="p_strKonfiguracja">tekst zawierjący parametry konfuguracji w postaci NAZWA_PARAMETRU: WARTOSC_PARAMETRU;</param>
        /// <returns>Funkcja zwraca - true: poprawne zakończenie odczytu; false: wystąpiły problemy w czasie odczytu danych</returns>
        protected override bool mOdczytaj(string p_strKonfiguracja)
        {
            // Reused buffer for the optional values whose presence is checked before conversion:
            // the log level and both CzyZablokowany flags.
            string strDaneTest = "";
            // Every conversion below may throw. A single catch turns any failure into a false
            // result, and the fields assigned before the failure keep their new values.
            try
            {
                // Drops as many leading characters as m_strTest has, matching mPodajKonfiguracje,
                // which writes m_strTest first. Text shorter than that makes Substring throw, and
                // null input throws too; both end in the catch and return false.
                p_strKonfiguracja = p_strKonfiguracja.Substring(m_strTest.Length, p_strKonfiguracja.Length - m_strTest.Length);
                //serwer bazy lokalnej
                m_ksSerwerLokalny.TypStanowiska = (EnumTypStanowiska)Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "TypStanowiska: "));
                // Keys are read in the order mPodajKonfiguracje writes them, so add or reorder
                // keys in both methods together. Convert.ToInt32 throws FormatException on text
                // that is not a number, which makes the whole read return false.
                m_ksSerwerLokalny.NrStanowiska = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "NrStanowiska: "));
                m_ksSerwerLokalny.Serwer = mstrOdczytajParametr(ref p_strKonfiguracja, "Serwer: ");
                m_ksSerwerLokalny.Uzytkownik = mstrOdczytajParametr(ref p_strKonfiguracja, "Uzytkownik: ");
                // Read and written as plain text with no conversion. It goes into the file exactly
                // as stored in the object.
                m_ksSerwerLokalny.Haslo = mstrOdczytajParametr(ref p_strKonfiguracja, "Haslo: ");
                m_ksSerwerLokalny.BazaDanych = mstrOdczytajParametr(ref p_strKonfiguracja, "BazaDanych: ");
                // The log level may be absent or empty. Only a non-empty value is converted, and
                // otherwise the previous LogPoziomSzczegolow is kept.
                strDaneTest = mstrOdczytajParametr(ref p_strKonfiguracja, "LogPoziomSzczegolow: ");
                if (!String.IsNullOrEmpty(strDaneTest))
                {
                    m_ksSerwerLokalny.LogPoziomSzczegolow = (EnumLogPoziomSzczegolow)Convert.ToInt32(strDaneTest);
                }
                //flaga załączania serwisu wysyłania danych transakcyjnych
                m_bWysylajDaneTransakcyjne =
                        Convert.ToBoolean(mstrOdczytajParametr(ref p_strKonfiguracja, "WDT: "));
                //serwer na który podana transakcja ma być wysłana
                m_ksSerwerWysylajDaneTransakcyjne.RodzajInterfejsu = (EnumRodzajInterfejsu)Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTRodzajPolaczenia: "));
                // The connection type is stored as its integer value. A number with no matching
                // enum member is still accepted by the cast.
                m_ksSerwerWysylajDaneTransakcyjne.Serwer = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTSerwer: ");
                m_ksSerwerWysylajDaneTransakcyjne.Uzytkownik = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTUzytkownik: ");
                m_ksSerwerWysylajDaneTransakcyjne.Haslo = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTHaslo: ");
                m_ksSerwerWysylajDaneTransakcyjne.BazaDanych = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTBazaDanych: ");
                m_ksSerwerWysylajDaneTransakcyjne.Adres = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTAdresSerwera: ");
                // The port is parsed as a 16-bit signed value. Text above 32767 throws
                // OverflowException, which fails the whole read.
                m_ksSerwerWysylajDaneTransakcyjne.Port = Convert.ToInt16(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTPortSerwera: "));
                m_ksSerwerWysylajDaneTransakcyjne.Klucz = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTKlucz: ");
                m_ksSerwerWysylajDaneTransakcyjne.KatalogWymiany = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTKatalog: ");
                m_ksSerwerWysylajDaneTransakcyjne.SprawdzajZgodnoscBaz =
                        Convert.ToBoolean(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTSprawdzajSchemat: "));
                // The blocked flag is optional. When it is missing or empty it defaults to "false"
                // just below, so older text without this key still loads.
                strDaneTest = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzyZablokowany: ");
                if (strDaneTest.Length == 0)
                {
                    strDaneTest = "false";
                }
                m_ksSerwerWysylajDaneTransakcyjne.CzyZablokowany = Convert.ToBoolean(strDaneTest);
                // Only the first time slot is required, through Convert.ToInt32, which throws on
                // bad text. Slots 2 to 12 use TryParse, which sets the value to 0 on failure, so a
                // missing slot becomes midnight.
                int iMinuty = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina: "));
                int iMinuty2 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina2: "), out iMinuty2);
                int iMinuty3 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina3: "), out iMinuty3);
                int iMinuty4 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina4: "), out iMinuty4);
                int iMinuty5 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina5: "), out iMinuty5);
                int iMinuty6 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina6: "), out iMinuty6);
                int iMinuty7 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina7: "), out iMinuty7);
                int iMinuty8 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina8: "), out iMinuty8);
                int iMinuty9 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina9: "), out iMinuty9);
                int iMinuty10 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina10: "), out iMinuty10);
                int iMinuty11 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina11: "), out iMinuty11);
                int iMinuty12 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina12: "), out iMinuty12);
                // Minutes since midnight are turned into a time on the current date. For example,
                // 615 gives 615/60 = 10 hours and 615%60 = 15 minutes, so today at 10:15. A value
                // of 1500 gives 25 hours, which is tomorrow at 01:00, and mPodajKonfiguracje later
                // writes that back as 60.
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji = DateTime.Today.AddHours(iMinuty / 60).AddMinutes(iMinuty % 60);
                // The optional slots follow the same formula. Their TryParse default of 0 lands on
                // today at 00:00.
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji2 = DateTime.Today.AddHours(iMinuty2 / 60).AddMinutes(iMinuty2 % 60);
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji3 = DateTime.Today.AddHours(iMinuty3 / 60).AddMinutes(iMinuty3 % 60);
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji4 = DateTime.Today.AddHours(iMinuty4 / 60).AddMinutes(iMinuty4 % 60);
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji5 = DateTime.Today.AddHours(iMinuty5 / 60).AddMinutes(iMinuty5 % 60);
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji6 = DateTime.Today.AddHours(iMinuty6 / 60).AddMinutes(iMinuty6 % 60);
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji7 = DateTime.Today.AddHours(iMinuty7 / 60).AddMinutes(iMinuty7 % 60);
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji8 = DateTime.Today.AddHours(iMinuty8 / 60).AddMinutes(iMinuty8 % 60);
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji9 = DateTime.Today.AddHours(iMinuty9 / 60).AddMinutes(iMinuty9 % 60);
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji10 = DateTime.Today.AddHours(iMinuty10 / 60).AddMinutes(iMinuty10 % 60);
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji11 = DateTime.Today.AddHours(iMinuty11 / 60).AddMinutes(iMinuty11 % 60);
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji12 = DateTime.Today.AddHours(iMinuty12 / 60).AddMinutes(iMinuty12 % 60);
                // The first frequency is required and throws on bad text. Frequencies 2 to 12 fall
                // back to 0 through TryParse, matching the time slots above.
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc: "));
                int iCzestotliwosc = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc2: "), out iCzestotliwosc);
                // The parsed value is copied onto the server object right after its TryParse call.
                // Each of the 12 slots is handled the same way, so the keys and properties must
                // stay paired one to one.
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji2 = iCzestotliwosc;
                int iCzestotliwosc3 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc3: "), out iCzestotliwosc3);
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji3 = iCzestotliwosc3;
                int iCzestotliwosc4 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc4: "), out iCzestotliwosc4);
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji4 = iCzestotliwosc4;
                int iCzestotliwosc5 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc5: "), out iCzestotliwosc5);
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji5 = iCzestotliwosc5;
                int iCzestotliwosc6 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc6: "), out iCzestotliwosc6);
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji6 = iCzestotliwosc6;
                int iCzestotliwosc7 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc7: "), out iCzestotliwosc7);
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji7 = iCzestotliwosc7;
                int iCzestotliwosc8 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc8: "), out iCzestotliwosc8);
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji8 = iCzestotliwosc8;
                int iCzestotliwosc9 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc9: "), out iCzestotliwosc9);
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji9 = iCzestotliwosc9;
                int iCzestotliwosc10 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc10: "), out iCzestotliwosc10);
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji10 = iCzestotliwosc10;
                int iCzestotliwosc11 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc11: "), out iCzestotliwosc11);
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji11 = iCzestotliwosc11;
                int iCzestotliwosc12 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc12: "), out iCzestotliwosc12);
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji12 = iCzestotliwosc12;

                //flaga załączania serwisu wysyłania danych słownikowych
                m_bWysylajDaneSlownikowe =
                        Convert.ToBoolean(mstrOdczytajParametr(ref p_strKonfiguracja, "WDS: "));
                //liczba serwerów na które mają być wysłane słowniki
                int iLiczbaSerwerow = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSLiczbaSerwerow: "));
                // Cleared before refilling, so reading the same text twice does not duplicate
                // servers. If a later block fails, the list keeps only the servers read before the
                // error.
                m_lksSerweryWysylajDaneSlownikowe.Clear();
                // The per-server keys repeat with no index. Each pass reads one full block in the
                // same order that mPodajKonfiguracje's foreach writes it.
                for (int i = 0; i < iLiczbaSerwerow; i++)
                {
                    // A fresh object for each server, so list entries never share state with one
                    // another or with the transaction target.
                    KonfiguracjaSerwera ksS = new KonfiguracjaSerwera();
                    ksS.Nazwa = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSNazwa: ");
                    // Unlike the transaction target, each dictionary server also stores a station
                    // type and a number. Both are parsed as integers and throw on bad text.
                    ksS.TypStanowiska = (EnumTypStanowiska)Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSTypStanowiska: "));
                    ksS.NrStanowiska = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSNrStanowiska: "));
                    ksS.RodzajInterfejsu = (EnumRodzajInterfejsu)Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSRodzajPolaczenia: "));
                    ksS.Serwer = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSSerwer: ");
                    ksS.Uzytkownik = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSUzytkownik: ");
                    ksS.Haslo = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSHaslo: ");
                    ksS.BazaDanych = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSBazaDanych: ");
                    ksS.Adres = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSAdresSerwera: ");
                    // Same 16-bit port rule as the transaction target. A port above 32767 aborts
                    // the read with the servers added so far.
                    ksS.Port = Convert.ToInt16(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSPortSerwera: "));
                    ksS.Klucz = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSKlucz: ");
                    ksS.KatalogWymiany = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSKatalog: ");
                    ksS.SprawdzajZgodnoscBaz =
                            Convert.ToBoolean(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSSprawdzajSchemat: "));
                    // Optional, as for the transaction target. A missing value becomes false.
                    strDaneTest = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzyZablokowany: ");
                    if (strDaneTest.Length == 0)
                    {
                        strDaneTest = "false";
                    }
                    ksS.CzyZablokowany = Convert.ToBoolean(strDaneTest);
                    // The time and frequency locals declared for the transaction target are
                    // reused. Each is reset to 0 before TryParse, so no value leaks from the
                    // previous server.
                    iMinuty = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina: "));
                    iMinuty2 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina2: "), out iMinuty2);
                    iMinuty3 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina3: "), out iMinuty3);
                    iMinuty4 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina4: "), out iMinuty4);
                    iMinuty5 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina5: "), out iMinuty5);
                    iMinuty6 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina6: "), out iMinuty6);
                    iMinuty7 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina7: "), out iMinuty7);
                    iMinuty8 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina8: "), out iMinuty8);
                    iMinuty9 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina9: "), out iMinuty9);
                    iMinuty10 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina10: "), out iMinuty10);
                    iMinuty11 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina11: "), out iMinuty11);
                    iMinuty12 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina12: "), out iMinuty12);
                    // The same minutes-to-time rule as above. For example, 90 becomes today at
                    // 01:30.
                    ksS.GodzinaKomunikacji = DateTime.Today.AddHours(iMinuty / 60).AddMinutes(iMinuty % 60);
                    ksS.GodzinaKomunikacji2 = DateTime.Today.AddHours(iMinuty2 / 60).AddMinutes(iMinuty2 % 60);
                    ksS.GodzinaKomunikacji3 = DateTime.Today.AddHours(iMinuty3 / 60).AddMinutes(iMinuty3 % 60);
                    ksS.GodzinaKomunikacji4 = DateTime.Today.AddHours(iMinuty4 / 60).AddMinutes(iMinuty4 % 60);
                    ksS.GodzinaKomunikacji5 = DateTime.Today.AddHours(iMinuty5 / 60).AddMinutes(iMinuty5 % 60);
                    ksS.GodzinaKomunikacji6 = DateTime.Today.AddHours(iMinuty6 / 60).AddMinutes(iMinuty6 % 60);
                    ksS.GodzinaKomunikacji7 = DateTime.Today.AddHours(iMinuty7 / 60).AddMinutes(iMinuty7 % 60);
                    ksS.GodzinaKomunikacji8 = DateTime.Today.AddHours(iMinuty8 / 60).AddMinutes(iMinuty8 % 60);
                    ksS.GodzinaKomunikacji9 = DateTime.Today.AddHours(iMinuty9 / 60).AddMinutes(iMinuty9 % 60);
                    ksS.GodzinaKomunikacji10 = DateTime.Today.AddHours(iMinuty10 / 60).AddMinutes(iMinuty10 % 60);
                    ksS.GodzinaKomunikacji11 = DateTime.Today.AddHours(iMinuty11 / 60).AddMinutes(iMinuty11 % 60);
                    ksS.GodzinaKomunikacji12 = DateTime.Today.AddHours(iMinuty12 / 60).AddMinutes(iMinuty12 % 60);
                    // The first frequency is required for every server. The other eleven default
                    // to 0.
                    ksS.CzestotliwoscKomunikacji = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc: "));
                    iCzestotliwosc = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc2: "), out iCzestotliwosc);
                    ksS.CzestotliwoscKomunikacji2 = iCzestotliwosc;
                    iCzestotliwosc3 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc3: "), out iCzestotliwosc3);
                    ksS.CzestotliwoscKomunikacji3 = iCzestotliwosc3;
                    iCzestotliwosc4 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc4: "), out iCzestotliwosc4);
                    ksS.CzestotliwoscKomunikacji4 = iCzestotliwosc4;
                    iCzestotliwosc5 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc5: "), out iCzestotliwosc5);
                    ksS.CzestotliwoscKomunikacji5 = iCzestotliwosc5;
                    iCzestotliwosc6 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc6: "), out iCzestotliwosc6);
                    ksS.CzestotliwoscKomunikacji6 = iCzestotliwosc6;
                    iCzestotliwosc7 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc7: "), out iCzestotliwosc7);
                    ksS.CzestotliwoscKomunikacji7 = iCzestotliwosc7;
                    iCzestotliwosc8 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc8: "), out iCzestotliwosc8);
                    ksS.CzestotliwoscKomunikacji8 = iCzestotliwosc8;
                    iCzestotliwosc9 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc9: "), out iCzestotliwosc9);
                    ksS.CzestotliwoscKomunikacji9 = iCzestotliwosc9;
                    iCzestotliwosc10 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc10: "), out iCzestotliwosc10);
                    ksS.CzestotliwoscKomunikacji10 = iCzestotliwosc10;
                    iCzestotliwosc11 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc11: "), out iCzestotliwosc11);
                    ksS.CzestotliwoscKomunikacji11 = iCzestotliwosc11;
                    iCzestotliwosc12 = 0; Int32.TryParse(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc12: "), out iCzestotliwosc12);
                    ksS.CzestotliwoscKomunikacji12 = iCzestotliwosc12;
                    // The server is added only after all its keys have been parsed. A block that
                    // fails partway is never added.
                    m_lksSerweryWysylajDaneSlownikowe.Add(ksS);
                }

            }
            catch (Exception)
            {
                // No details of the failure are passed on. The caller only sees false, and the
                // object may be partly updated.
                return false;
            }
            // Reached only when every required key was converted without an exception.
            return true;
        }

        /// <summary>
        /// Funkcja zwraca konfigurację w postaci jednej zmiennej string
        /// </summary>
        /// <returns>Tekst zawierjący parametry konfuguracji w postaci NAZWA_PARAMETRU: WARTOSC_PARAMETRU;</returns>
        protected override string mPodajKonfiguracje()
        {
            // Built by concatenation. Every entry is "Key: value; " with a trailing space, and
            // that exact spacing is part of the keys mOdczytaj searches for.
            string strWynik;

            // Starts with m_strTest, which mOdczytaj strips by length. Enums are written as
            // integers, booleans as "True"/"False", and times as Hour*60+Minute, so 10:15 becomes
            // 615 and seconds and the date are dropped. The server count comes from the list's
            // Count, so it always matches the number of blocks appended below.
            strWynik = m_strTest +
                "TypStanowiska: " + Convert.ToInt32(m_ksSerwerLokalny.TypStanowiska).ToString() + "; " +
                "NrStanowiska: " + m_ksSerwerLokalny.NrStanowiska.ToString() + "; " +
                "Serwer: " + m_ksSerwerLokalny.Serwer + "; " +
                "Uzytkownik: " + m_ksSerwerLokalny.Uzytkownik + "; " +
                "Haslo: " + m_ksSerwerLokalny.Haslo + "; " +
                "BazaDanych: " + m_ksSerwerLokalny.BazaDanych + "; " +
                "LogPoziomSzczegolow: " + Convert.ToInt32(m_ksSerwerLokalny.LogPoziomSzczegolow).ToString() + "; " +
                "WDT: " + m_bWysylajDaneTransakcyjne.ToString() + "; " +
                "WDTRodzajPolaczenia: " + Convert.ToInt32(m_ksSerwerWysylajDaneTransakcyjne.RodzajInterfejsu).ToString() + "; " +
                "WDTSerwer: " + m_ksSerwerWysylajDaneTransakcyjne.Serwer + "; " +
                "WDTUzytkownik: " + m_ksSerwerWysylajDaneTransakcyjne.Uzytkownik + "; " +
                "WDTHaslo: " + m_ksSerwerWysylajDaneTransakcyjne.Haslo + "; " +
                "WDTBazaDanych: " + m_ksSerwerWysylajDaneTransakcyjne.BazaDanych + "; " +
                "WDTAdresSerwera: " + m_ksSerwerWysylajDaneTransakcyjne.Adres + "; " +
                "WDTPortSerwera: " + m_ksSerwerWysylajDaneTransakcyjne.Port.ToString() + "; " +
                "WDTKlucz: " + m_ksSerwerWysylajDaneTransakcyjne.Klucz + "; " +
                "WDTKatalog: " + m_ksSerwerWysylajDaneTransakcyjne.KatalogWymiany + "; " +
                "WDTSprawdzajSchemat: " + m_ksSerwerWysylajDaneTransakcyjne.SprawdzajZgodnoscBaz + "; " +
                "WDTCzyZablokowany: " + m_ksSerwerWysylajDaneTransakcyjne.CzyZablokowany + "; " +
                "WDTGodzina: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji.Minute).ToString() + "; " +
                "WDTGodzina2: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji2.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji2.Minute).ToString() + "; " +
                "WDTGodzina3: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji3.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji3.Minute).ToString() + "; " +
                "WDTGodzina4: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji4.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji4.Minute).ToString() + "; " +
                "WDTGodzina5: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji5.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji5.Minute).ToString() + "; " +
                "WDTGodzina6: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji6.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji6.Minute).ToString() + "; " +
                "WDTGodzina7: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji7.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji7.Minute).ToString() + "; " +
                "WDTGodzina8: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji8.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji8.Minute).ToString() + "; " +
                "WDTGodzina9: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji9.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji9.Minute).ToString() + "; " +
                "WDTGodzina10: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji10.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji10.Minute).ToString() + "; " +
                "WDTGodzina11: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji11.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji11.Minute).ToString() + "; " +
                "WDTGodzina12: " + (m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji12.Hour * 60 + m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji12.Minute).ToString() + "; " +
                "WDTCzestotliwosc: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji.ToString() + "; " +
                "WDTCzestotliwosc2: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji2.ToString() + "; " +
                "WDTCzestotliwosc3: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji3.ToString() + "; " +
                "WDTCzestotliwosc4: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji4.ToString() + "; " +
                "WDTCzestotliwosc5: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji5.ToString() + "; " +
                "WDTCzestotliwosc6: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji6.ToString() + "; " +
                "WDTCzestotliwosc7: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji7.ToString() + "; " +
                "WDTCzestotliwosc8: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji8.ToString() + "; " +
                "WDTCzestotliwosc9: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji9.ToString() + "; " +
                "WDTCzestotliwosc10: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji10.ToString() + "; " +
                "WDTCzestotliwosc11: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji11.ToString() + "; " +
                "WDTCzestotliwosc12: " + m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji12.ToString() + "; " +
                "WDS: " + m_bWysylajDaneSlownikowe.ToString() + "; " +
                "WDSLiczbaSerwerow: " + m_lksSerweryWysylajDaneSlownikowe.Count.ToString() + "; ";
            // One block per server, in list order. On reading, the blocks are rebuilt in this same
            // order.
            foreach (KonfiguracjaSerwera k in m_lksSerweryWysylajDaneSlownikowe)
            {
                // Every block holds the full key set, including the optional ones. A block written
                // here can therefore always be read back by the loop in mOdczytaj.
                strWynik += "WDSNazwa: " + k.Nazwa + "; " +
                "WDSTypStanowiska: " + Convert.ToInt32(k.TypStanowiska).ToString() + "; " +
                "WDSNrStanowiska: " + k.NrStanowiska.ToString() + "; " +
                "WDSRodzajPolaczenia: " + Convert.ToInt32(k.RodzajInterfejsu).ToString() + "; " +
                "WDSSerwer: " + k.Serwer + "; " +
                "WDSUzytkownik: " + k.Uzytkownik + "; " +
                "WDSHaslo: " + k.Haslo + "; " +
                "WDSBazaDanych: " + k.BazaDanych + "; " +
                "WDSAdresSerwera: " + k.Adres + "; " +
                "WDSPortSerwera: " + k.Port.ToString() + "; " +
                "WDSKlucz: " + k.Klucz + "; " +
                "WDSKatalog: " + k.KatalogWymiany + "; " +
                "WDSSprawdzajSchemat: " + k.SprawdzajZgodnoscBaz + "; " +
                "WDSCzyZablokowany: " + k.CzyZablokowany + "; " +
                "WDSGodzina: " + (k.GodzinaKomunikacji.Hour * 60 + k.GodzinaKomunikacji.Minute).ToString() + "; " +
                "WDSGodzina2: " + (k.GodzinaKomunikacji2.Hour * 60 + k.GodzinaKomunikacji2.Minute).ToString() + "; " +
                "WDSGodzina3: " + (k.GodzinaKomunikacji3.Hour * 60 + k.GodzinaKomunikacji3.Minute).ToString() + "; " +
                "WDSGodzina4: " + (k.GodzinaKomunikacji4.Hour * 60 + k.GodzinaKomunikacji4.Minute).ToString() + "; " +
                "WDSGodzina5: " + (k.GodzinaKomunikacji5.Hour * 60 + k.GodzinaKomunikacji5.Minute).ToString() + "; " +
                "WDSGodzina6: " + (k.GodzinaKomunikacji6.Hour * 60 + k.GodzinaKomunikacji6.Minute).ToString() + "; " +
                "WDSGodzina7: " + (k.GodzinaKomunikacji7.Hour * 60 + k.GodzinaKomunikacji7.Minute).ToString() + "; " +
                "WDSGodzina8: " + (k.GodzinaKomunikacji8.Hour * 60 + k.GodzinaKomunikacji8.Minute).ToString() + "; " +
                "WDSGodzina9: " + (k.GodzinaKomunikacji9.Hour * 60 + k.GodzinaKomunikacji9.Minute).ToString() + "; " +
                "WDSGodzina10: " + (k.GodzinaKomunikacji10.Hour * 60 + k.GodzinaKomunikacji10.Minute).ToString() + "; " +
                "WDSGodzina11: " + (k.GodzinaKomunikacji11.Hour * 60 + k.GodzinaKomunikacji11.Minute).ToString() + "; " +
                "WDSGodzina12: " + (k.GodzinaKomunikacji12.Hour * 60 + k.GodzinaKomunikacji12.Minute).ToString() + "; " +
                "WDSCzestotliwosc: " + k.CzestotliwoscKomunikacji.ToString() + "; " +
                "WDSCzestotliwosc2: " + k.CzestotliwoscKomunikacji2.ToString() + "; " +
                "WDSCzestotliwosc3: " + k.CzestotliwoscKomunikacji3.ToString() + "; " +
                "WDSCzestotliwosc4: " + k.CzestotliwoscKomunikacji4.ToString() + "; " +
                "WDSCzestotliwosc5: " + k.CzestotliwoscKomunikacji5.ToString() + "; " +
                "WDSCzestotliwosc6: " + k.CzestotliwoscKomunikacji6.ToString() + "; " +
                "WDSCzestotliwosc7: " + k.CzestotliwoscKomunikacji7.ToString() + "; " +
                "WDSCzestotliwosc8: " + k.CzestotliwoscKomunikacji8.ToString() + "; " +
                "WDSCzestotliwosc9: " + k.CzestotliwoscKomunikacji9.ToString() + "; " +
                "WDSCzestotliwosc10: " + k.CzestotliwoscKomunikacji10.ToString() + "; " +
                "WDSCzestotliwosc11: " + k.CzestotliwoscKomunikacji11.ToString() + "; " +
                "WDSCzestotliwosc12: " + k.CzestotliwoscKomunikacji12.ToString() + "; ";
            }
            // The text goes back to the base class and is not stored in this object. Calling the
            // method has no side effects.
            return strWynik;
        }

        /// <summary>
        /// Funkcja pozwala na zmianę parametrów konfiguracji za pomocą dialogu
        /// </summary>
        /// <returns></returns>
        protected override bool mZmienKonfiguracje()
        {
            // The form is created inside try, so a failure while building the form shows its
            // message and returns false without changing any setting.
            FrmKonfiguracja konf;
            try
            {
                konf = new FrmKonfiguracja();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
            // Current values are pushed into the form before it is shown. Each property copied
            // here should have a matching copy back in the OK branch.
            konf.Serwer = m_ksSerwerLokalny.Serwer;
            konf.Uzytkownik = m_ksSerwerLokalny.Uzytkownik;
            konf.Haslo = m_ksSerwerLokalny.Haslo;
            konf.BazaDanych = m_ksSerwerLokalny.BazaDanych;
            konf.TypStanowiska = m_ksSerwerLokalny.TypStanowiska;
            konf.NrStanowiska = m_ksSerwerLokalny.NrStanowiska;
            konf.LogPoziomSzczegolow = m_ksSerwerLokalny.LogPoziomSzczegolow;
            konf.WysylajDaneTransakcyjne = m_bWysylajDaneTransakcyjne;
            konf.WDTSerwer = m_ksSerwerWysylajDaneTransakcyjne.Serwer;
            konf.WDTUzytkownik = m_ksSerwerWysylajDaneTransakcyjne.Uzytkownik;
            konf.WDTHaslo = m_ksSerwerWysylajDaneTransakcyjne.Haslo;
            konf.WDTBazaDanych = m_ksSerwerWysylajDaneTransakcyjne.BazaDanych;
            konf.WDTAdres = m_ksSerwerWysylajDaneTransakcyjne.Adres;
            konf.WDTPort = m_ksSerwerWysylajDaneTransakcyjne.Port;
            konf.WDTKlucz = m_ksSerwerWysylajDaneTransakcyjne.Klucz;
            konf.WDTKatalogWymiany = m_ksSerwerWysylajDaneTransakcyjne.KatalogWymiany;
            konf.WDTSprawdzajZgodnoscBaz = m_ksSerwerWysylajDaneTransakcyjne.SprawdzajZgodnoscBaz;
            konf.WDTCzyZablokowany = m_ksSerwerWysylajDaneTransakcyjne.CzyZablokowany;
            // Times are passed as full DateTime values. The date part set by mOdczytaj goes to the
            // form unchanged.
            konf.WDTGodzinaKomunikacji = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji;
            konf.WDTGodzinaKomunikacji2 = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji2;
            konf.WDTGodzinaKomunikacji3 = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji3;
            konf.WDTGodzinaKomunikacji4 = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji4;
            konf.WDTGodzinaKomunikacji5 = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji5;
            konf.WDTGodzinaKomunikacji6 = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji6;
            konf.WDTGodzinaKomunikacji7 = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji7;
            konf.WDTGodzinaKomunikacji8 = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji8;
            konf.WDTGodzinaKomunikacji9 = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji9;
            konf.WDTGodzinaKomunikacji10 = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji10;
            konf.WDTGodzinaKomunikacji11 = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji11;
            konf.WDTGodzinaKomunikacji12 = m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji12;
            konf.WDTCzestotliwoscKomunikacji = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji;
            konf.WDTCzestotliwoscKomunikacji2 = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji2;
            konf.WDTCzestotliwoscKomunikacji3 = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji3;
            konf.WDTCzestotliwoscKomunikacji4 = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji4;
            konf.WDTCzestotliwoscKomunikacji5 = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji5;
            konf.WDTCzestotliwoscKomunikacji6 = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji6;
            konf.WDTCzestotliwoscKomunikacji7 = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji7;
            konf.WDTCzestotliwoscKomunikacji8 = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji8;
            konf.WDTCzestotliwoscKomunikacji9 = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji9;
            konf.WDTCzestotliwoscKomunikacji10 = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji10;
            konf.WDTCzestotliwoscKomunikacji11 = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji11;
            konf.WDTCzestotliwoscKomunikacji12 = m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji12;
            konf.WysylajDaneSlownikowe = m_bWysylajDaneSlownikowe;
            // The dictionary server list is passed to the form as it is, and the OK branch takes
            // the form's list back in place of the current one.
            konf.WDSSerwery = m_lksSerweryWysylajDaneSlownikowe;
            // Settings change only when the dialog ends with OK. Any other result returns false
            // below, and nothing is copied back from the form.
            if (konf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_ksSerwerLokalny.Serwer = konf.Serwer;
                m_ksSerwerLokalny.Uzytkownik = konf.Uzytkownik;
                m_ksSerwerLokalny.Haslo = konf.Haslo;
                m_ksSerwerLokalny.BazaDanych = konf.BazaDanych;
                m_ksSerwerLokalny.TypStanowiska = konf.TypStanowiska;
                m_ksSerwerLokalny.NrStanowiska = konf.NrStanowiska;
                m_ksSerwerLokalny.LogPoziomSzczegolow = konf.LogPoziomSzczegolow;
                m_bWysylajDaneTransakcyjne = konf.WysylajDaneTransakcyjne;
                // The connection type of the transaction target is taken from the form here, along
                // with the other transaction settings that follow.
                m_ksSerwerWysylajDaneTransakcyjne.RodzajInterfejsu = konf.WDTRodzajInterfejsu;
                m_ksSerwerWysylajDaneTransakcyjne.Serwer = konf.WDTSerwer;
                m_ksSerwerWysylajDaneTransakcyjne.Uzytkownik = konf.WDTUzytkownik;
                m_ksSerwerWysylajDaneTransakcyjne.Haslo = konf.WDTHaslo;
                m_ksSerwerWysylajDaneTransakcyjne.BazaDanych = konf.WDTBazaDanych;
                m_ksSerwerWysylajDaneTransakcyjne.Adres = konf.WDTAdres;
                m_ksSerwerWysylajDaneTransakcyjne.Port = konf.WDTPort;
                m_ksSerwerWysylajDaneTransakcyjne.Klucz = konf.WDTKlucz;
                m_ksSerwerWysylajDaneTransakcyjne.KatalogWymiany = konf.WDTKatalogWymiany;
                m_ksSerwerWysylajDaneTransakcyjne.SprawdzajZgodnoscBaz = konf.WDTSprawdzajZgodnoscBaz;
                m_ksSerwerWysylajDaneTransakcyjne.CzyZablokowany = konf.WDTCzyZablokowany;
                // Times returned by the form are stored as given. When the text is built later,
                // only their hour and minute are kept.
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji = konf.WDTGodzinaKomunikacji;
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji2 = konf.WDTGodzinaKomunikacji2;
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji3 = konf.WDTGodzinaKomunikacji3;
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji4 = konf.WDTGodzinaKomunikacji4;
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji5 = konf.WDTGodzinaKomunikacji5;
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji6 = konf.WDTGodzinaKomunikacji6;
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji7 = konf.WDTGodzinaKomunikacji7;
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji8 = konf.WDTGodzinaKomunikacji8;
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji9 = konf.WDTGodzinaKomunikacji9;
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji10 = konf.WDTGodzinaKomunikacji10;
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji11 = konf.WDTGodzinaKomunikacji11;
                m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji12 = konf.WDTGodzinaKomunikacji12;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji = konf.WDTCzestotliwoscKomunikacji;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji2 = konf.WDTCzestotliwoscKomunikacji2;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji3 = konf.WDTCzestotliwoscKomunikacji3;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji4 = konf.WDTCzestotliwoscKomunikacji4;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji5 = konf.WDTCzestotliwoscKomunikacji5;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji6 = konf.WDTCzestotliwoscKomunikacji6;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji7 = konf.WDTCzestotliwoscKomunikacji7;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji8 = konf.WDTCzestotliwoscKomunikacji8;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji9 = konf.WDTCzestotliwoscKomunikacji9;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji10 = konf.WDTCzestotliwoscKomunikacji10;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji11 = konf.WDTCzestotliwoscKomunikacji11;
                m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji12 = konf.WDTCzestotliwoscKomunikacji12;
                m_bWysylajDaneSlownikowe = konf.WysylajDaneSlownikowe;
                // The field now points at the form's list. Callers holding the old list from
                // SerwerWysylajDaneSlownikowe no longer see the current settings.
                m_lksSerweryWysylajDaneSlownikowe = konf.WDSSerwery;
                // True tells the caller that the settings were changed.
                return true;
            }
            // Cancel or close leaves the settings as they were before the dialog.
            return false; //wyszliśmy bez zmiany konfiguracji
        }

        /// <summary>
        /// Funkcja uruchamia konfigurator i umozliwia zmianę konfiguracji
        /// </summary>
        public void ZmienKonfiguracje()
        {
            // Hands off to the base class helper with true. The helper's result is not returned to
            // the caller.
            mbZmienKonfiguracje(true);
        }

        /// <summary>
        /// Funkcja odczytuje konfigurację z pliku dyskowego
        /// </summary>
        public bool CzytajKonfiguracje()
        {
            // Returns the base class result, which reports whether reading the configuration from
            // the file succeeded.
            return mOdczytajKonfiguracje();
        }
        #endregion
    }
    #endregion
}
