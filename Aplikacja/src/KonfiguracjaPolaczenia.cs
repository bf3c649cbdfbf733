/*
 * Keeps one hidden instance whose fields hold the database connection settings, and exposes them
 * through static properties. The base class does the file work: reading picks a file, decrypts it,
 * checks the marker, then calls mOdczytaj here to parse the text. Writing goes the other way:
 * mPodajKonfiguracje builds the text, and the base class encrypts it and writes it out.
 * CzytajKonfiguracje puts this together with a settings dialog and an optional test connection,
 * and keeps asking until the settings work or the user gives up.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using Narzedzia;

namespace Aplikacja
{
    /// <summary>
    /// Zawiera informacje konfiguracji połączenia z bazą danych.
    /// </summary>
    public class KonfiguracjaPolaczenia : KonfiguracjaPolaczeniaBazowa
    {
        /// <summary>
        /// Created when the type is initialised, so the file paths set in the private constructor
        /// exist before any static member reads or writes the fields.
        /// </summary>
        private static KonfiguracjaPolaczenia konfiguracja = new KonfiguracjaPolaczenia();

        #region Dane połączenia z serwerem

        private Int32 m_iNrStanowiska = 1;
        /// <summary>
        /// 0 is the default, and mZmienKonfiguracje always resets it to 0 after the dialog.
        /// </summary>
        private Int32 m_iRodzajPolaczenia = 0;
        private String m_strSerwer = "";
        private String m_strUzytkownik = "";
        private String m_strHaslo = "";
        private String m_strBazaDanych = "";
        private String m_strAdresSerwera = "";
        /// <summary>
        /// This is only the starting value: saving from the dialog sets it to 0, and reading a file
        /// overwrites it.
        /// </summary>
        private Int16 m_shoPortSerwera = 9001;

        /// <summary>
        /// Opcja określająca rodzaj połączenia:
        /// 0 - bezpośrednie połączenie z bazą
        /// 1 - połączenie za pośrednictwem bramki
        /// 2 - połączenie za pośrednictwem przeglądarki
        /// </summary>
        public static Int32 RodzajPolaczenia
        {
            get { return konfiguracja.m_iRodzajPolaczenia; }
            set { konfiguracja.m_iRodzajPolaczenia = value; }
        }

        public static Int32 NrStanowiska
        {
            get { return konfiguracja.m_iNrStanowiska; }
            set { konfiguracja.m_iNrStanowiska = value; }
        }

        public static String Serwer
        {
            get
            {
                // The server name is loaded lazily. While the field stays empty, whether the file
                // is missing or unreadable, every read of Serwer tries the file again.
                if (konfiguracja.m_strSerwer.Length < 1)
                {
                    konfiguracja.mOdczytajKonfiguracje();
                }

                return konfiguracja.m_strSerwer;
            }
            set { konfiguracja.m_strSerwer = value; }
        }

        public static String Uzytkownik
        {
            get { return konfiguracja.m_strUzytkownik; }
            set { konfiguracja.m_strUzytkownik = value; }
        }

        public static String Haslo
        {
            get { return konfiguracja.m_strHaslo; }
            set { konfiguracja.m_strHaslo = value; }
        }

        public static String BazaDanych
        {
            get { return konfiguracja.m_strBazaDanych; }
            set { konfiguracja.m_strBazaDanych = value; }
        }

        public static String AdresSerwera
        {
            get { return konfiguracja.m_strAdresSerwera; }
            set { konfiguracja.m_strAdresSerwera = value; }
        }

        public static Int16 PortSerwera
        {
            get { return konfiguracja.m_shoPortSerwera; }
            set { konfiguracja.m_shoPortSerwera = value; }
        }

        /// <summary>
        /// The value is kept in the base-class field m_strKlucz, so it is written and parsed as the
        /// last item of the stored text.
        /// </summary>
        public static String Klucz
        {
            get { return konfiguracja.m_strKlucz; }
            set { konfiguracja.m_strKlucz = value; }
        }

        #endregion Dane połączenia z serwerem

        private KonfiguracjaPolaczenia()
        {
            // The main file lives in a subfolder of the application-data directory, and a copy
            // sits in the startup directory; the base reader tries that copy first.
            m_strPlik = Path.Combine(Katalogi.DaneAplikacji, Katalogi.LokalnyKatalog + "configZALTAREN.dat");
            m_strPlikLokalny = Path.Combine(Katalogi.Startup, "configZALTAREN.dat");
        }

        /// <summary>
        /// Reads the file into the shared fields as a side effect, so any values set through the
        /// properties are overwritten when the read succeeds.
        /// </summary>
        public static Boolean CzyJestKonfiguracja()
        {
            return konfiguracja.mOdczytajKonfiguracje();
        }

        /// <summary>
        /// Odczytuje konfigurację i ustala wewnętrzne zmienne dla połączenia z bazą danych.
        /// </summary>
        public static Boolean CzytajKonfiguracje(String applicationDirectory, Boolean p_bWykonajProbePolaczenia)
        {
            // Only an empty or null directory argument leads to reading; any other value returns
            // false without touching the file.
            if(String.IsNullOrEmpty(applicationDirectory))
            {
                Boolean bCzyPrzeczytanaKonfiguracja = konfiguracja.mOdczytajKonfiguracje();
                // Example: the file is missing, so the first read fails and the dialog opens. If
                // the user confirms and the save succeeds, the loop checks again; with testing on,
                // it opens a connection using the new values and repeats the dialog if that fails.
                // If testing is off, one successful dialog ends the loop.
                while (!bCzyPrzeczytanaKonfiguracja || !WykonajProbePolaczenia(p_bWykonajProbePolaczenia))
                {
                    // Passing true makes the base reload the saved file before each dialog, so the
                    // dialog shows what was last written. Cancelling, or a failed save, ends the
                    // whole read with false.
                    if (!konfiguracja.mbZmienKonfiguracje(true))
                    {
                        return false;
                    }

                    bCzyPrzeczytanaKonfiguracja = true;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Odczytuje konfigurację i ustala wewnętrzne zmienne dla połączenia z bazą danych.
        /// </summary>
        public static Boolean CzytajKonfiguracje(Boolean p_bWykonajProbePolaczenia)
        {
            return CzytajKonfiguracje(String.Empty, p_bWykonajProbePolaczenia);
        }

        private static Boolean WykonajProbePolaczenia(Boolean p_bWykonajProbePolaczenia)
        {
            if (p_bWykonajProbePolaczenia)
            {
                // The answer is simply whatever Open returns for a new connection built from the
                // current static settings.
                SqlPolaczenie plSQL = new SqlPolaczenie();
                return plSQL.Open();
            }

            return true;
        }

        /// <summary>
        /// Zmienia konfigurację.
        /// </summary>
        public static Boolean ZmienKonfiguracje(Boolean p_bOdczytaj)
        {
            return konfiguracja.mbZmienKonfiguracje(p_bOdczytaj);
        }

        #region KonfiguracjaPolaczeniaBazowa

        /// <summary>
        /// The dialog is filled from the current fields. On OK the direct-connection values are
        /// taken, and the mode, address, port and key go back to 0, empty, 0 and empty. On cancel
        /// nothing changes.
        /// </summary>
        protected override Boolean mZmienKonfiguracje()
        {
            FrmOpcjeSerwera frmOpcje = new FrmOpcjeSerwera();
            frmOpcje.NrStanowiska = m_iNrStanowiska;
            frmOpcje.Serwer = m_strSerwer;
            frmOpcje.Uzytkownik = m_strUzytkownik;
            frmOpcje.Haslo = m_strHaslo;
            frmOpcje.BazaDanych = m_strBazaDanych;
            if (frmOpcje.ShowDialog() == DialogResult.OK)
            {
                m_iNrStanowiska = frmOpcje.NrStanowiska;
                m_iRodzajPolaczenia = 0;
                m_strSerwer = frmOpcje.Serwer;
                m_strUzytkownik = frmOpcje.Uzytkownik;
                m_strHaslo = frmOpcje.Haslo;
                m_strBazaDanych = frmOpcje.BazaDanych;
                m_strAdresSerwera = "";
                m_shoPortSerwera = 0;
                m_strKlucz = "";
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds text in a fixed order that mOdczytaj depends on: the marker, then "Name: value; "
        /// pairs. Example: station 1 gives "Test: Test; NrStanowiska: 1; RodzajPolaczenia: 0; ...",
        /// ending in "Klucz: ; " when the key is empty.
        /// </summary>
        protected override String mPodajKonfiguracje()
        {
            String strKonfiguracja = m_strTest;
            strKonfiguracja += "NrStanowiska: " + m_iNrStanowiska.ToString() + "; ";
            strKonfiguracja += "RodzajPolaczenia: " + m_iRodzajPolaczenia.ToString() + "; ";
            strKonfiguracja += "Serwer: " + m_strSerwer + "; ";
            strKonfiguracja += "Uzytkownik: " + m_strUzytkownik + "; ";
            strKonfiguracja += "Haslo: " + m_strHaslo + "; ";
            strKonfiguracja += "BazaDanych: " + m_strBazaDanych + "; ";
            strKonfiguracja += "AdresSerwera: " + m_strAdresSerwera + "; ";
            strKonfiguracja += "PortSerwera: " + m_shoPortSerwera.ToString() + "; ";
            strKonfiguracja += "Klucz: " + m_strKlucz + "; ";

            return strKonfiguracja;
        }

        /// <summary>
        /// Parses by consuming the text from the front. For each field it finds the end of the
        /// value, cuts the value out after its label, then moves past the "; " separator, which is
        /// why each step adds 2.
        /// </summary>
        protected override Boolean mOdczytaj(String p_strKonfiguracja)
        {
            try
            {
                String strTmp = m_strTest;
                Int32 i32Kropka = p_strKonfiguracja.IndexOf(strTmp);
                // The marker is cut off by its length, so the text must start with it, exactly as
                // mPodajKonfiguracje writes it.
                p_strKonfiguracja = p_strKonfiguracja.Substring(strTmp.Length, p_strKonfiguracja.Length - strTmp.Length);

                strTmp = "NrStanowiska: ";
                i32Kropka = p_strKonfiguracja.IndexOf(';');
                // Example: for "NrStanowiska: 3; Rodzaj...", the ';' is at index 15 and the label
                // is 14 characters long, so Substring(14, 1) gives "3". Adding 2 then skips "; ".
                m_iNrStanowiska = Convert.ToInt32(p_strKonfiguracja.Substring(strTmp.Length, i32Kropka - strTmp.Length));
                i32Kropka += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(i32Kropka, p_strKonfiguracja.Length - i32Kropka);

                strTmp = "RodzajPolaczenia: ";
                i32Kropka = p_strKonfiguracja.IndexOf(';');
                m_iRodzajPolaczenia = Convert.ToInt32(p_strKonfiguracja.Substring(strTmp.Length, i32Kropka - strTmp.Length));
                i32Kropka += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(i32Kropka, p_strKonfiguracja.Length - i32Kropka);

                strTmp = "Serwer: ";
                // For the server and the password the search is for the whole next label, not the
                // first ';', so a value like "a;b" is read whole.
                i32Kropka = p_strKonfiguracja.IndexOf("; Uzytkownik: ", StringComparison.Ordinal);
                m_strSerwer = p_strKonfiguracja.Substring(strTmp.Length, i32Kropka - strTmp.Length);
                i32Kropka += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(i32Kropka, p_strKonfiguracja.Length - i32Kropka);

                strTmp = "Uzytkownik: ";
                i32Kropka = p_strKonfiguracja.IndexOf(';');
                // The user, database, address and port fields end at the first ';'. A ';' inside
                // one of these values shifts every later field, and the parse usually fails in the
                // catch below.
                m_strUzytkownik = p_strKonfiguracja.Substring(strTmp.Length, i32Kropka - strTmp.Length);
                i32Kropka += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(i32Kropka, p_strKonfiguracja.Length - i32Kropka);

                strTmp = "Haslo: ";
                i32Kropka = p_strKonfiguracja.IndexOf("; BazaDanych: ", StringComparison.Ordinal);
                m_strHaslo = p_strKonfiguracja.Substring(strTmp.Length, i32Kropka - strTmp.Length);
                i32Kropka += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(i32Kropka, p_strKonfiguracja.Length - i32Kropka);

                strTmp = "BazaDanych: ";
                i32Kropka = p_strKonfiguracja.IndexOf(';');
                m_strBazaDanych = p_strKonfiguracja.Substring(strTmp.Length, i32Kropka - strTmp.Length);
                i32Kropka += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(i32Kropka, p_strKonfiguracja.Length - i32Kropka);

                strTmp = "AdresSerwera: ";
                i32Kropka = p_strKonfiguracja.IndexOf(';');
                m_strAdresSerwera = p_strKonfiguracja.Substring(strTmp.Length, i32Kropka - strTmp.Length);
                i32Kropka += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(i32Kropka, p_strKonfiguracja.Length - i32Kropka);

                strTmp = "PortSerwera: ";
                i32Kropka = p_strKonfiguracja.IndexOf(';');
                // Convert.ToInt16 throws for anything outside -32768..32767 or for non-numeric
                // text. Fields parsed before that point keep their new values.
                m_shoPortSerwera = Convert.ToInt16(p_strKonfiguracja.Substring(strTmp.Length, i32Kropka - strTmp.Length));
                i32Kropka += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(i32Kropka, p_strKonfiguracja.Length - i32Kropka);

                strTmp = "Klucz: ";
                i32Kropka = p_strKonfiguracja.IndexOf(';');
                // Written text always ends in "; ", so the else branch is the normal path; text
                // that stops right after the key is still accepted.
                if (i32Kropka == -1)
                {
                    i32Kropka = p_strKonfiguracja.Length;
                    m_strKlucz = p_strKonfiguracja.Substring(strTmp.Length, i32Kropka - strTmp.Length);
                    p_strKonfiguracja = "";
                }
                else
                {
                    m_strKlucz = p_strKonfiguracja.Substring(strTmp.Length, i32Kropka - strTmp.Length);
                    i32Kropka++;
                    p_strKonfiguracja = p_strKonfiguracja.Substring(i32Kropka, p_strKonfiguracja.Length - i32Kropka);
                }
            }
            catch (Exception _e)
            {
                // A missing separator makes IndexOf return -1, which gives Substring a negative
                // length and throws. Every such case, like bad numbers, is reported here and the
                // method returns false.
                Wyjatki.Obsluz(_e, Napisy.Napis("Nie udało się odczytać konfiguracji połączenia"));
                return false;
            }

            return true;
        }

        #endregion KonfiguracjaPolaczeniaBazowa

        public static void UsunPlik()
        {
            konfiguracja.mUsunPlik();
        }

        public static void ZapiszPlik()
        {
            konfiguracja.ZapiszKonfiguracjeDoPliku();
        }
    }
}
