/*
 * Holds one server configuration: SQL Server login details, a name, interface and workstation
 * settings, twelve numbered communication time and frequency slots, an exchange directory and a
 * log level, mostly as plain get/set properties over private fields with defaults. The connection
 * string is built from Serwer, Uzytkownik, Haslo and BazaDanych on its first read and then cached,
 * so those properties must be set before _ConnectionString or _SqlConnection is first read.
 * _SqlConnection creates one SqlConnection from that string, keeps it, and on every read tries to
 * bring it to the Open state, sleeping one second between attempts. Opis builds a short text
 * summary from the server, the database and the first frequency.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using System.Threading;

namespace TorroVex
{
    public class KonfiguracjaSerwera
    {

        /// <summary>
        /// Returns the cached connection string and builds it only while the cache is empty;
        /// nothing in this class resets m_strConnectionString, so after the first build, later
        /// changes to Serwer, Uzytkownik, Haslo or BazaDanych do not change the string.
        /// </summary>
        public string _ConnectionString
        {
            get
            {
                if (m_strConnectionString.Length == 0)
                {
                    // A non-empty Haslo selects the uid/pwd format with pooling and the entry
                    // assembly's name as Application Name; an empty Haslo selects the second
                    // format.
                    if(Haslo.Length>0)
                    {
                        m_strConnectionString = string.Format(@"server={0};uid={1};pwd={2};database={3};pooling=true;Application Name={4};",Serwer,Uzytkownik,Haslo,BazaDanych,System.Reflection.Assembly.GetEntryAssembly().GetName().Name);
                    }
                    else
                    {
                        // Only placeholders 0, 1 and 3 appear in this format, so Uzytkownik fills
                        // the Integrated Security value and Haslo and the assembly name are passed
                        // but not written; for example Serwer "S", Uzytkownik "SSPI" and
                        // BazaDanych "D" give "data source=S;database=D;persist security
                        // info=True;Integrated Security=SSPI;".
                        m_strConnectionString = string.Format(@"data source={0};database={3};persist security info=True;Integrated Security={1};",Serwer,Uzytkownik,Haslo,BazaDanych,System.Reflection.Assembly.GetEntryAssembly().GetName().Name);
                   }
                }

                return m_strConnectionString;
            }
        }

        /// <summary>
        /// Returns the one shared connection for this configuration, creating it on first read and
        /// trying on each read to leave it Open; once the retry counts run out it can still return
        /// a connection that is not Open.
        /// </summary>
        public SqlConnection _SqlConnection
        {
            get
            {

                if (m_SqlConnection == null)
                {
                    // Created once from the cached string and reused by every later read; it is
                    // not disposed or replaced here.
                    m_SqlConnection = new SqlConnection(_ConnectionString);

                }

                // l_a caps the passes while the connection reports Executing or Fetching, and l_q
                // caps the passes in other states; l_q is reset to 10 on every busy pass, so a
                // busy connection can wait about 900 seconds, while a Closed, Broken or Connecting
                // one gets about 10 passes.
                int l_a = 900;
                int l_q = 10;
                while (l_q > 0 && l_a > 0)
                {
                    switch (m_SqlConnection.State)
                    {
                        // A Broken connection has to be closed before Open can be called on it
                        // again.
                        case System.Data.ConnectionState.Broken:
                            m_SqlConnection.Close();
                            m_SqlConnection.Open();
                            break;
                        case System.Data.ConnectionState.Closed:
                            // If Open throws, the exception leaves the getter at once, so the
                            // retry counters only cover passes where Open does not throw.
                            m_SqlConnection.Open();
                            break;
                        // Busy states open nothing and reset l_q. Trace: l_q is set to 10, drops
                        // to 9 after the decrement below, and returns to 10 on the next busy pass,
                        // so only l_a ends the wait.
                        case System.Data.ConnectionState.Executing:
                            l_q = 10;
                            l_a -= 1;
                            break;

                        case System.Data.ConnectionState.Fetching:
                            l_q = 10;
                            l_a -= 1;

                            break;

                        // Open, Connecting and any other state get no action here; the Open case
                        // is handled by the check below.
                        default:
                            break;

                    }
                    // Leaves as soon as the connection is Open and skips the sleep, so a
                    // connection that is already Open on entry returns without delay.
                    if (m_SqlConnection.State == System.Data.ConnectionState.Open) break;
                    // Blocks the calling thread for one second on each pass that does not end
                    // Open; on a UI thread the form stops responding for that time.
                    System.Threading.Thread.Sleep(1000);
                    l_q -= 1;
                }
                return m_SqlConnection;

            }
        }

        public string Nazwa
        {
            get { return m_strNazwa; }
            set { m_strNazwa = value; }
        }

        public EnumRodzajInterfejsu RodzajInterfejsu
        {
            get { return m_eriRodzajInterfejsu; }
            set { m_eriRodzajInterfejsu = value; }
        }

        public EnumTypStanowiska TypStanowiska
        {
            get { return m_etsTypStanowiska; }
            set { m_etsTypStanowiska = value; }
        }

        public bool SprawdzajZgodnoscBaz
        {
            get { return m_bSprawdzajZgodnoscBaz; }
            set { m_bSprawdzajZgodnoscBaz = value; }
        }

        public bool CzyZablokowany
        {
            get { return m_bCzyZablokowany; }
            set { m_bCzyZablokowany = value; }
        }


        public int NrStanowiska
        {
            get { return m_iNrStanowiska; }
            set { m_iNrStanowiska = value; }
        }

        /// <summary>
        /// Used as the server or data source in the connection string and as the first part of
        /// Opis.
        /// </summary>
        public String Serwer
        {
            get
            {
                return m_strSerwer;
            }
            set
            {
                m_strSerwer = value;
            }
        }

        public string Uzytkownik
        {
            get
            {
                return m_strUzytkownik;
            }
            set
            {
                m_strUzytkownik = value;
            }
        }

        /// <summary>
        /// Whether this is empty decides which connection-string format _ConnectionString uses;
        /// setting it after the string has been built does not change the string.
        /// </summary>
        public string Haslo
        {
            get
            {
                return m_strHaslo;
            }
            set
            {
                m_strHaslo = value;
            }
        }

        public string BazaDanych
        {
            get
            {
                return m_strBazaDanych;
            }
            set
            {
                m_strBazaDanych = value;
            }
        }

        public string Adres
        {
            get
            {
                return m_strAdres;
            }
            set
            {
                m_strAdres = value;
            }
        }

        public short Port
        {
            get
            {
                return m_sPort;
            }
            set
            {
                m_sPort = value;
            }
        }

        public string Klucz
        {
            get
            {
                return m_strKlucz;
            }
            set
            {
                m_strKlucz = value;
            }
        }

        /// <summary>
        /// First of twelve numbered communication times, GodzinaKomunikacji through
        /// GodzinaKomunikacji12, each backed by its own field and defaulting to the date of
        /// construction with a zero time of day.
        /// </summary>
        public DateTime GodzinaKomunikacji
        {
            get
            {
                return m_dtGodzinaKomunikacji;
            }
            set
            {
                m_dtGodzinaKomunikacji = value;
            }
        }

        public DateTime GodzinaKomunikacji2
        {
            get
            {
                return m_dtGodzinaKomunikacji2;
            }
            set
            {
                m_dtGodzinaKomunikacji2 = value;
            }
        }

		public DateTime GodzinaKomunikacji3
		{
			get
			{
				return m_dtGodzinaKomunikacji3;
			}
			set
			{
				m_dtGodzinaKomunikacji3 = value;
			}
		}

		public DateTime GodzinaKomunikacji4
		{
			get
			{
				return m_dtGodzinaKomunikacji4;
			}
			set
			{
				m_dtGodzinaKomunikacji4 = value;
			}
		}

		public DateTime GodzinaKomunikacji5
		{
			get
			{
				return m_dtGodzinaKomunikacji5;
			}
			set
			{
				m_dtGodzinaKomunikacji5 = value;
			}
		}

		public DateTime GodzinaKomunikacji6
		{
			get
			{
				return m_dtGodzinaKomunikacji6;
			}
			set
			{
				m_dtGodzinaKomunikacji6 = value;
			}
		}

        public DateTime GodzinaKomunikacji7
        {
            get
            {
                return m_dtGodzinaKomunikacji7;
            }
            set
            {
                m_dtGodzinaKomunikacji7 = value;
            }
        }

        public DateTime GodzinaKomunikacji8
        {
            get
            {
                return m_dtGodzinaKomunikacji8;
            }
            set
            {
                m_dtGodzinaKomunikacji8 = value;
            }
        }

        public DateTime GodzinaKomunikacji9
        {
            get
            {
                return m_dtGodzinaKomunikacji9;
            }
            set
            {
                m_dtGodzinaKomunikacji9 = value;
            }
        }

        public DateTime GodzinaKomunikacji10
        {
            get
            {
                return m_dtGodzinaKomunikacji10;
            }
            set
            {
                m_dtGodzinaKomunikacji10 = value;
            }
        }

        public DateTime GodzinaKomunikacji11
        {
            get
            {
                return m_dtGodzinaKomunikacji11;
            }
            set
            {
                m_dtGodzinaKomunikacji11 = value;
            }
        }

        public DateTime GodzinaKomunikacji12
        {
            get
            {
                return m_dtGodzinaKomunikacji12;
            }
            set
            {
                m_dtGodzinaKomunikacji12 = value;
            }
        }

        /// <summary>
        /// First of twelve numbered communication frequencies, each defaulting to 0; only this
        /// first one appears in Opis, where it is followed by "min.".
        /// </summary>
        public int CzestotliwoscKomunikacji
        {
            get
            {
                return m_iCzestotliwoscKomunikacji;
            }
            set
            {
                m_iCzestotliwoscKomunikacji = value;
            }
        }

        public int CzestotliwoscKomunikacji2
        {
            get
            {
                return m_iCzestotliwoscKomunikacji2;
            }
            set
            {
                m_iCzestotliwoscKomunikacji2 = value;
            }
        }

        public int CzestotliwoscKomunikacji3
        {
            get
            {
                return m_iCzestotliwoscKomunikacji3;
            }
            set
            {
                m_iCzestotliwoscKomunikacji3 = value;
            }
        }

        public int CzestotliwoscKomunikacji4
        {
            get
            {
                return m_iCzestotliwoscKomunikacji4;
            }
            set
            {
                m_iCzestotliwoscKomunikacji4 = value;
            }
        }

		public int CzestotliwoscKomunikacji5
		{
			get
			{
				return m_iCzestotliwoscKomunikacji5;
			}
			set
			{
				m_iCzestotliwoscKomunikacji5 = value;
			}
		}

		public int CzestotliwoscKomunikacji6
		{
			get
			{
				return m_iCzestotliwoscKomunikacji6;
			}
			set
			{
				m_iCzestotliwoscKomunikacji6 = value;
			}
		}

        public int CzestotliwoscKomunikacji7
        {
            get
            {
                return m_iCzestotliwoscKomunikacji7;
            }
            set
            {
                m_iCzestotliwoscKomunikacji7 = value;
            }
        }

        public int CzestotliwoscKomunikacji8
        {
            get
            {
                return m_iCzestotliwoscKomunikacji8;
            }
            set
            {
                m_iCzestotliwoscKomunikacji8 = value;
            }
        }

        public int CzestotliwoscKomunikacji9
        {
            get
            {
                return m_iCzestotliwoscKomunikacji9;
            }
            set
            {
                m_iCzestotliwoscKomunikacji9 = value;
            }
        }

        public int CzestotliwoscKomunikacji10
        {
            get
            {
                return m_iCzestotliwoscKomunikacji10;
            }
            set
            {
                m_iCzestotliwoscKomunikacji10 = value;
            }
        }

        public int CzestotliwoscKomunikacji11
        {
            get
            {
                return m_iCzestotliwoscKomunikacji11;
            }
            set
            {
                m_iCzestotliwoscKomunikacji11 = value;
            }
        }

        public int CzestotliwoscKomunikacji12
        {
            get
            {
                return m_iCzestotliwoscKomunikacji12;
            }
            set
            {
                m_iCzestotliwoscKomunikacji12 = value;
            }
        }

        public string KatalogWymiany
        {
            get
            {
                return m_strKatalogWymiany;
            }
            set
            {
                m_strKatalogWymiany = value;
            }
        }

        /// <summary>
        /// Defaults to TylkoBledy until something sets it.
        /// </summary>
        public EnumLogPoziomSzczegolow LogPoziomSzczegolow
        {
            get
            {
                return m_eLogPoziomSzczegolow;
            }
            set
            {
                m_eLogPoziomSzczegolow = value;
            }
        }


        /// <summary>
        /// Example: Serwer "SRV", BazaDanych "Baza" and CzestotliwoscKomunikacji 15 give "SRV/Baza
        /// @ 15 min."; with nothing set the text is "/ @ 0 min.".
        /// </summary>
        public string Opis
        {
            get
            {
                string l_strWynik=m_strSerwer+"/"+m_strBazaDanych;
                l_strWynik+=" @ "+m_iCzestotliwoscKomunikacji.ToString()+" min.";
                return l_strWynik;
            }
        }

        /// <summary>
        /// An empty value means the string has not been built yet; the first read of
        /// _ConnectionString fills it.
        /// </summary>
        string m_strConnectionString = string.Empty;

        string m_strNazwa = "";
        /// <summary>
        /// A new configuration starts with the SQL interface kind.
        /// </summary>
        EnumRodzajInterfejsu m_eriRodzajInterfejsu = EnumRodzajInterfejsu.SQL;

        String m_strSerwer = "";
        string m_strUzytkownik = "";
        string m_strHaslo = "";
        string m_strBazaDanych = "";
        string m_strAdres = "";
        /// <summary>
        /// Port starts at 1, not 0.
        /// </summary>
        short m_sPort = 1;
        string m_strKlucz = "";

        /// <summary>
        /// DateTime.Today is evaluated when each instance is created, so these twelve fields hold
        /// that day's date at midnight.
        /// </summary>
        DateTime m_dtGodzinaKomunikacji = System.DateTime.Today;
        DateTime m_dtGodzinaKomunikacji2 = System.DateTime.Today;
		DateTime m_dtGodzinaKomunikacji3 = System.DateTime.Today;
        DateTime m_dtGodzinaKomunikacji4 = System.DateTime.Today;
		DateTime m_dtGodzinaKomunikacji5 = System.DateTime.Today;
		DateTime m_dtGodzinaKomunikacji6 = System.DateTime.Today;
        DateTime m_dtGodzinaKomunikacji7 = System.DateTime.Today;
        DateTime m_dtGodzinaKomunikacji8 = System.DateTime.Today;
        DateTime m_dtGodzinaKomunikacji9 = System.DateTime.Today;
        DateTime m_dtGodzinaKomunikacji10 = System.DateTime.Today;
        DateTime m_dtGodzinaKomunikacji11 = System.DateTime.Today;
        DateTime m_dtGodzinaKomunikacji12 = System.DateTime.Today;

        string m_strKatalogWymiany = "";

        EnumLogPoziomSzczegolow m_eLogPoziomSzczegolow = EnumLogPoziomSzczegolow.TylkoBledy;

        /// <summary>
        /// The enum, bool and int fields from here on get their type defaults: the zero-valued enum
        /// member, false and 0.
        /// </summary>
        EnumTypStanowiska m_etsTypStanowiska;

        bool m_bSprawdzajZgodnoscBaz;
        bool m_bCzyZablokowany;

        int m_iNrStanowiska;
        int m_iCzestotliwoscKomunikacji;
        int m_iCzestotliwoscKomunikacji2;
		int m_iCzestotliwoscKomunikacji3;
        int m_iCzestotliwoscKomunikacji4;
		int m_iCzestotliwoscKomunikacji5;
		int m_iCzestotliwoscKomunikacji6;
        int m_iCzestotliwoscKomunikacji7;
        int m_iCzestotliwoscKomunikacji8;
        int m_iCzestotliwoscKomunikacji9;
        int m_iCzestotliwoscKomunikacji10;
        int m_iCzestotliwoscKomunikacji11;
        int m_iCzestotliwoscKomunikacji12;

        /// <summary>
        /// Created on the first read of _SqlConnection and shared by all its callers.
        /// </summary>
        SqlConnection m_SqlConnection;
    }
}
