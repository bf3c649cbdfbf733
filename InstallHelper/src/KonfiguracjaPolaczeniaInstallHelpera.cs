/*
 * Holds one process-wide set of connection settings behind static properties, so every caller
 * reads and writes the same private instance created on first use of the class. The settings are
 * the station number, connection type, server, user, password, database, server address, port and
 * key. mPodajKonfiguracje flattens them into one "Label: value; " string after the inherited
 * m_strTest prefix. mOdczytaj parses that exact layout back, field by field in the same order, so
 * any change to one must be mirrored in the other. Only the Serwer and Uzytkownik getters call the
 * inherited mOdczytajKonfiguracje, and only when their field is empty. UsunPlik and ZapiszPlik
 * forward to inherited members.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace InstallHelper
{
    public class KonfiguracjaPolaczeniaInstallHelpera : Narzedzia.KonfiguracjaPolaczeniaBazowa
    {
        /// <summary>
        /// Every static property goes through this single instance; its constructor sets the
        /// inherited file paths, so Wspolne.DaneAplikacji must be usable when the class is first
        /// touched.
        /// </summary>
        private static KonfiguracjaPolaczeniaInstallHelpera konfiguracja = new KonfiguracjaPolaczeniaInstallHelpera();

        private int m_iRodzajPolaczenia;
        public static int RodzajPolaczenia
        {
            get { return konfiguracja.m_iRodzajPolaczenia; }
            set { konfiguracja.m_iRodzajPolaczenia = value; }
        }

        /// <summary>
        /// Defaults to station 1 until a configuration is parsed or the value is set.
        /// </summary>
        private int m_iNrStanowiska = 1;
        public static int NrStanowiska
        {
            get { return konfiguracja.m_iNrStanowiska; }
            set { konfiguracja.m_iNrStanowiska = value; }

        }

        private string m_strSerwer = "";
        public static string Serwer
        {
            get
            {
                // An empty server name triggers a read on every get, so if the stored
                // configuration also has an empty server, each access repeats the read.
                if (konfiguracja.m_strSerwer.Length < 1)
                    konfiguracja.mOdczytajKonfiguracje();

                return konfiguracja.m_strSerwer;
            }
            set { konfiguracja.m_strSerwer = value; }
        }

        private string m_strUzytkownik = "";
        public static string Uzytkownik
        {
            get
            {
                if (konfiguracja.m_strUzytkownik.Length < 1)
                    konfiguracja.mOdczytajKonfiguracje();

                return konfiguracja.m_strUzytkownik;
            }
            set { konfiguracja.m_strUzytkownik = value; }
        }

        private string m_strHaslo = "";
        public static string Haslo
        {
            // Unlike Serwer and Uzytkownik, this getter never triggers a read, so it returns the
            // current field, empty by default, until something else has loaded or set it.
            get { return konfiguracja.m_strHaslo; }
            set { konfiguracja.m_strHaslo = value; }
        }

        private string m_strBazaDanych = "";
        public static string BazaDanych
        {
            get { return konfiguracja.m_strBazaDanych; }
            set { konfiguracja.m_strBazaDanych = value; }
        }

        private string m_strAdresSerwera = "";
        public static string AdresSerwera
        {
            get { return konfiguracja.m_strAdresSerwera; }
            set { konfiguracja.m_strAdresSerwera = value; }
        }

        /// <summary>
        /// Stored as short, so ports above 32767 cannot be held; parsing such a value makes
        /// Convert.ToInt16 throw, and mOdczytaj then returns false.
        /// </summary>
        private short m_shoPortSerwera = 9001;
        public static short PortSerwera
        {
            get { return konfiguracja.m_shoPortSerwera; }
            set { konfiguracja.m_shoPortSerwera = value; }
        }

        /// <summary>
        /// Backed by the inherited m_strKlucz field rather than a field declared here.
        /// </summary>
        public static string Klucz
        {
            get { return konfiguracja.m_strKlucz; }
            set { konfiguracja.m_strKlucz = value; }
        }



        private KonfiguracjaPolaczeniaInstallHelpera()
            : base()
        {
            this.m_strPlik = System.IO.Path.Combine(Wspolne.DaneAplikacji, "configZALTAREN.dat");
            // The local directory name is concatenated straight onto the file name before Combine,
            // so it forms a subfolder only if Wspolne.LokalnyKatalog ends with a path separator.
            this.m_strPlikLokalny = System.IO.Path.Combine(Wspolne.DaneAplikacji, Wspolne.LokalnyKatalog + "configZALTAREN.dat");
        }

        private static bool WykonajProbePolaczenia()
        {
            SqlPolaczenieInstallHelpera sqlConn = new SqlPolaczenieInstallHelpera();
            // Reports whatever Open returns for a freshly created connection object.
            return sqlConn.Open();
        }

        #region metody abstrakcyjne
        protected override string mPodajKonfiguracje()
        {
            // Example with station 1, type 0 and port 9001: "<m_strTest>NrStanowiska: 1;
            // RodzajPolaczenia: 0; Serwer: ...; PortSerwera: 9001; Klucz: abc; ". The result ends
            // with "; " after the key.
            string konfiguracja = this.m_strTest + "NrStanowiska: " + this.m_iNrStanowiska.ToString() +
                "; RodzajPolaczenia: " + this.m_iRodzajPolaczenia.ToString() +
                "; Serwer: " + this.m_strSerwer +
                "; Uzytkownik: " + this.m_strUzytkownik +
                "; Haslo: " + this.m_strHaslo +
                "; BazaDanych: " + this.m_strBazaDanych +
                "; AdresSerwera: " + this.m_strAdresSerwera +
                "; PortSerwera: " + this.m_shoPortSerwera.ToString() +
                "; Klucz: " + this.m_strKlucz + "; ";
            return konfiguracja;
        }

        protected override bool mOdczytaj(string p_strKonfiguracja)
        {
            try
            {
                string strCzesc = this.m_strTest;
                int iCzesc = p_strKonfiguracja.IndexOf(strCzesc);
                // Drops as many leading characters as m_strTest has, without checking that they
                // match it.
                p_strKonfiguracja = p_strKonfiguracja.Substring(strCzesc.Length, p_strKonfiguracja.Length - strCzesc.Length);

                strCzesc = "NrStanowiska: ";
                iCzesc = p_strKonfiguracja.IndexOf(';');
                // Each field is read as the text after its label up to the next ';' (the server and
                // password, which may hold one, up to the next label), with the label assumed to sit
                // at the start; the label text itself is never compared, so fields must appear in
                // exactly this order.
                m_iNrStanowiska = Convert.ToInt32(p_strKonfiguracja.Substring(strCzesc.Length, iCzesc - strCzesc.Length));
                // Skips the ';' and the space after it, so the next label starts at index 0.
                // Example: in "NrStanowiska: 3; Rodzaj...", ';' is at 15 and the label length is
                // 14, so Substring(14, 1) gives "3" and the remainder starts at 17.
                iCzesc += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iCzesc, p_strKonfiguracja.Length - iCzesc);

                strCzesc = "RodzajPolaczenia: ";
                iCzesc = p_strKonfiguracja.IndexOf(';');
                m_iRodzajPolaczenia = Convert.ToInt32(p_strKonfiguracja.Substring(strCzesc.Length, iCzesc - strCzesc.Length));
                iCzesc += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iCzesc, p_strKonfiguracja.Length - iCzesc);

                strCzesc = "Serwer: ";
                iCzesc = p_strKonfiguracja.IndexOf("; Uzytkownik: ", StringComparison.Ordinal);
                m_strSerwer = p_strKonfiguracja.Substring(strCzesc.Length, iCzesc - strCzesc.Length);
                iCzesc += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iCzesc, p_strKonfiguracja.Length - iCzesc);

                strCzesc = "Uzytkownik: ";
                iCzesc = p_strKonfiguracja.IndexOf(';');
                // Cut at the first ';', so a user name containing ';' is truncated and misaligns
                // every later field.
                m_strUzytkownik = p_strKonfiguracja.Substring(strCzesc.Length, iCzesc - strCzesc.Length);
                iCzesc += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iCzesc, p_strKonfiguracja.Length - iCzesc);

                strCzesc = "Haslo: ";
                iCzesc = p_strKonfiguracja.IndexOf("; BazaDanych: ", StringComparison.Ordinal);
                m_strHaslo = p_strKonfiguracja.Substring(strCzesc.Length, iCzesc - strCzesc.Length);
                iCzesc += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iCzesc, p_strKonfiguracja.Length - iCzesc);

                strCzesc = "BazaDanych: ";
                iCzesc = p_strKonfiguracja.IndexOf(';');
                m_strBazaDanych = p_strKonfiguracja.Substring(strCzesc.Length, iCzesc - strCzesc.Length);
                iCzesc += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iCzesc, p_strKonfiguracja.Length - iCzesc);

                strCzesc = "AdresSerwera: ";
                iCzesc = p_strKonfiguracja.IndexOf(';');
                m_strAdresSerwera = p_strKonfiguracja.Substring(strCzesc.Length, iCzesc - strCzesc.Length);
                iCzesc += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iCzesc, p_strKonfiguracja.Length - iCzesc);

                strCzesc = "PortSerwera: ";
                iCzesc = p_strKonfiguracja.IndexOf(';');
                m_shoPortSerwera = Convert.ToInt16(p_strKonfiguracja.Substring(strCzesc.Length, iCzesc - strCzesc.Length));
                iCzesc += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iCzesc, p_strKonfiguracja.Length - iCzesc);

                strCzesc = "Klucz: ";
                iCzesc = p_strKonfiguracja.IndexOf(';');
                // The key is the last field, and its closing ';' is optional: without it the key
                // runs to the end of the text. With it, only the ';' itself is skipped, and
                // anything after it is ignored.
                if (iCzesc == -1)
                {
                    iCzesc = p_strKonfiguracja.Length;
                    m_strKlucz = p_strKonfiguracja.Substring(strCzesc.Length, iCzesc - strCzesc.Length);
                    p_strKonfiguracja = "";
                }
                else
                {
                    m_strKlucz = p_strKonfiguracja.Substring(strCzesc.Length, iCzesc - strCzesc.Length);
                    iCzesc++;
                    p_strKonfiguracja = p_strKonfiguracja.Substring(iCzesc, p_strKonfiguracja.Length - iCzesc);
                }
            }
            catch (Exception ex)
            {
                // A missing ';' in an earlier field gives IndexOf -1 and a negative Substring
                // length, which lands here too. Fields parsed before the failure keep their new
                // values and later ones keep their old values.
                MessageBox.Show(ex.ToString(), Wspolne.Napis("Nie udało się odczytać konfiguracji połączenia"));
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Delegates to the inherited mUsunPlik on the shared instance.
        /// </summary>
        public static void UsunPlik()
        {
            konfiguracja.mUsunPlik();
        }

        public static void ZapiszPlik()
        {
            // Delegates to the inherited ZapiszKonfiguracjeDoPliku on the shared instance.
            konfiguracja.ZapiszKonfiguracjeDoPliku();
        }
    }
}
