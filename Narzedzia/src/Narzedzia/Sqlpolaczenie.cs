/*
 * Wraps one SqlClient connection whose server, credentials, database and pool options are held in
 * settable properties, filled either from constructor arguments or from KonfiguracjaPolaczenia.
 * Every setter goes through TestZmiany, so settings can change only while the connection is closed
 * or not yet created. Open builds the connection string from the current settings with
 * PodajConnectionString, assigns it and opens the connection. A failed Open is either reported
 * through Wyjatki.Obsluz or rethrown to the caller. Close and Dispose both close the same
 * underlying connection object.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Narzedzia
{
    public class SqlPolaczenie : IDisposable
    {
        #region property

        /// <summary>
        /// Zero means no identifier has been drawn yet, so the first read of ID replaces it.
        /// </summary>
        private double m_doubleID = 0;

        public double ID
        {
            get
            {
                // The value is drawn on first access and then kept, so later reads on the same
                // object return the same number.
                if (m_doubleID == 0)
                {
                    Random losowanie = new Random();
                    m_doubleID = losowanie.NextDouble();
                }

                return m_doubleID;
            }
        }

        #endregion

        #region zmienne

        //poniżej ustawiamy domyślne wartości dla bazy danych.
        //w przypadku tworzenia nowej bazy - te wartości mogą być różne
        private string m_strSerwer = "";
        private string m_strUzytkownik = "";
        private string m_strHaslo = "";
        private string m_strBazaDanych = "";
        /// <summary>
        /// Created at the end of each constructor and never replaced, so Open and Close always act
        /// on this one object.
        /// </summary>
        SqlConnection m_sqlConnection;
        private string m_strNazwaStacji = "";
        private string m_strNazwaAplikacji = "ZALTARENGastronomia";
        /// <summary>
        /// Written into the connection string as Connection Timeout, so the default of 15 is in
        /// seconds.
        /// </summary>
        private int m_iCzasPolaczenia = 15;

        /// <summary>
        /// Returns the live connection itself, so a caller that opens it directly also blocks every
        /// setter through TestZmiany.
        /// </summary>
        public SqlConnection Connection 
        {
            get 
            {
                return m_sqlConnection;
            }
        }
        /// <summary>
        /// When false, PodajConnectionString leaves out application name, workstation, timeout and
        /// lifetime, so the provider's own defaults apply.
        /// </summary>
        bool m_bPelne;
        //Okres życia połączenia w puli (Connection Lifetime), 0 - bez ograniczenia
        int m_iCzasZycia = 0;

        #endregion

        #region constructor destructor

        public SqlPolaczenie(string pSerwer, string pHaslo, string pUzytkownik, string pBazaDanych, bool p_bPelne)
        {
            //poniżej ustawiamy domyślne wartości dla bazy danych.
            try
            {
                // The host name becomes Workstation ID in the full connection string, and
                // "localhost" is used if the lookup throws.
                m_strNazwaStacji = Dns.GetHostName();
            }
            catch
            {
                m_strNazwaStacji = "localhost";
            }

            // The setters run while m_sqlConnection is still null, which is why TestZmiany checks
            // for null before reading State.
            mSerwer = pSerwer;
            mHaslo = pHaslo;
            mUzytkownik = pUzytkownik;
            mBazaDanych = pBazaDanych;
            m_bPelne = p_bPelne;

            m_sqlConnection = new SqlConnection();
        }

        /// <summary>
        /// The parameterless form always asks for the full connection string.
        /// </summary>
        public SqlPolaczenie()
            : this(true)
        {
        }

        public SqlPolaczenie(bool p_bPelne)
        {
            //poniżej ustawiamy domyślne wartości dla bazy danych.
            try
            {
                m_strNazwaStacji = Dns.GetHostName();
            }
            catch
            {
                m_strNazwaStacji = "localhost";
            }

            // Reads the shared configuration values at construction time, so later changes to
            // KonfiguracjaPolaczenia do not reach an existing object.
            mSerwer = KonfiguracjaPolaczenia.Serwer;
            mHaslo = KonfiguracjaPolaczenia.Haslo;
            mUzytkownik = KonfiguracjaPolaczenia.Uzytkownik;
            mBazaDanych = KonfiguracjaPolaczenia.BazaDanych;
            m_bPelne = p_bPelne;

            m_sqlConnection = new SqlConnection();
        }

        /// <summary>
        /// Calls Dispose(false), which only marks the object as disposed, because other managed
        /// objects must not be touched from a finalizer.
        /// </summary>
        ~SqlPolaczenie()
        {
            Dispose(false);
        }

        #endregion

        #region Właściwości

        public string mSerwer
        {
            set
            {
                TestZmiany();
                m_strSerwer = value;
            }

            get
            {
                return m_strSerwer;
            }
        }

        public string mUzytkownik
        {
            set
            {
                TestZmiany();
                m_strUzytkownik = value;
            }

            get
            {
                return m_strUzytkownik;
            }
        }
        public string mHaslo
        {
            set
            {
                TestZmiany();
                m_strHaslo = value;
            }

            get
            {
                return m_strHaslo;
            }
        }
        public string mBazaDanych
        {
            set
            {
                TestZmiany();
                m_strBazaDanych = value;
            }

            get
            {
                return m_strBazaDanych;
            }
        }
  
        public string mNazwaStacji
        {
            set
            {
                TestZmiany();
                m_strNazwaStacji = value;
            }

            get
            {
                return m_strNazwaStacji;
            }
        }

        public string mNazwaAplikacji
        {
            set
            {
                TestZmiany();
                m_strNazwaAplikacji = value;
            }

            get
            {
                return m_strNazwaAplikacji;
            }
        }

        public int mCzasPolaczenia
        {
            set
            {
                TestZmiany();
                m_iCzasPolaczenia = value;
            }

            get
            {
                return m_iCzasPolaczenia;
            }
        }

        public int mCzasZycia
        {
            set
            {
                TestZmiany();
                m_iCzasZycia = value;
            }

            get
            {
                return m_iCzasZycia;
            }
        }
        #endregion

        #region Metody                


        /// <summary>
        /// Guards every setter and throws InvalidOperationException if the connection is in any
        /// state other than Closed, including Connecting, Open or Broken.
        /// </summary>
        private void TestZmiany()
        {
            if (m_sqlConnection != null)
            if (m_sqlConnection.State != System.Data.ConnectionState.Closed)
            {
                throw new System.InvalidOperationException(Napisy.Napis("Zmiana zabroniona na otwartym połączeniu"));
            }
        }

        public string PodajConnectionString()
        {
            // Uses the stored timeout, while the overload lets a caller pass a different
            // Connection Timeout for one string without changing the setting.
            return PodajConnectionString(m_iCzasPolaczenia); 
        }

        public string PodajConnectionString(int p_iCzasPolaczenia)
        {
            string strConnection = string.Empty;
            // A non-empty password selects SQL Server login with UID and PWD, and an empty one
            // selects Windows authentication.
            if (m_strHaslo.Length > 0)//jeżeli nie chcemy, żeby Windows logował nas na zasadzie NTLM
            {
                strConnection = string.Format("Server={0}; UID={1}; PWD={2}; Database={3}; Language=English;",
                    m_strSerwer,
                    m_strUzytkownik,
                    m_strHaslo,
                    m_strBazaDanych);
            }
            else
            {
                // In this branch the user name fills Integrated Security, so mUzytkownik must hold
                // a value that key accepts, such as True or SSPI, and the password is not used.
                strConnection = string.Format("data source={0};database={3};persist security info=True;Integrated Security={1};Language=English;",
                                              m_strSerwer,
                                              m_strUzytkownik, //Serwer MS SQL powinien zalogować aplikację na tym samym koncie, na którym została ona uruchomiona
                                              m_strHaslo,
                                              m_strBazaDanych);
            }

            // With defaults this appends the application name, the host name, Connection
            // Timeout=15 and Connection Lifetime=0.
            if (m_bPelne)
            {
                strConnection += string.Format("Application Name={0}; Workstation ID={1}; Connection Timeout={2}; Connection Lifetime={3}; ",
                                          m_strNazwaAplikacji,
                                          m_strNazwaStacji,
                                          p_iCzasPolaczenia.ToString(),
                                          m_iCzasZycia.ToString());
            }

            return strConnection;
        }

        public bool Open()
        {
            return Open(true);
        }

        public bool Open(bool p_bObsluzWyjatek)
        {
            // Polls every 10 ms until a connection attempt in progress leaves the Connecting
            // state, and waits without a time limit.
            while (m_sqlConnection.State == System.Data.ConnectionState.Connecting)
            {
                System.Threading.Thread.Sleep(10);
            }

            if (m_sqlConnection.State == System.Data.ConnectionState.Open)
            {
                return true;
            }

            // Any remaining state, for example Broken, is closed first so that the connection
            // string can be assigned and Open called again.
            if (m_sqlConnection.State != System.Data.ConnectionState.Closed)
            {
                m_sqlConnection.Close();
            }

            // The string is rebuilt before each Open, so settings changed while the connection
            // was closed are written into it.
            string strConnection = PodajConnectionString();
            // Assigns only when the text differs, so reopening with unchanged settings keeps the
            // same string.
            if (m_sqlConnection.ConnectionString != strConnection)
            {
                m_sqlConnection.ConnectionString = strConnection;
            }

            try
            {
                m_sqlConnection.Open();
            }
            catch (Exception wyjatek)
            {
                // With handling on, the error is passed to Wyjatki.Obsluz and the method returns
                // false. With handling off, the exception reaches the caller.
                if (p_bObsluzWyjatek)
                {
                    Wyjatki.Obsluz(wyjatek, Napisy.Napis("Nie udało się połączyć z bazą"));
                }
                else
                {
                    throw wyjatek;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Closing leaves the object usable, so a later Open rebuilds the string and opens again.
        /// </summary>
        public void Close()
        {
            if (m_sqlConnection != null)
            {
                if (m_sqlConnection.State != System.Data.ConnectionState.Closed)
                {
                    m_sqlConnection.Close();
                }
            }
        }

        #endregion

        #region Obsługa interfejsu Idispose

        /// <summary>
        /// Set after the first Dispose call, so repeated calls and the finalizer do nothing more.
        /// </summary>
        private bool m_diposed = false;

        /// <summary>
        /// Niszczy zasoby użyte przez obiekt połączenia
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running, since the connection has already been closed here.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Właściwa metoda zwalniająca zasoby użyte przez obiekt połączenia
        /// </summary>
        /// <param name="disposing">Parametr wskazujący na wywołanie z poziomu kodu, a nie z finalizatora</param>
        private void Dispose(bool disposing)
        {
            if (!m_diposed)
            {
                if (disposing)
                {
                    if (m_sqlConnection != null)
                    {
                        try
                        {
                            // Exceptions from Close are swallowed so that disposing never throws.
                            m_sqlConnection.Close();
                        }
                        catch { }
                    }
                }
            }
            m_diposed = true;
        }
        #endregion
    }
}
