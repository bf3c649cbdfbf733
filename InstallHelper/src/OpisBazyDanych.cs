/*
 * Describes a SQL Server database target (server, login, password, database name) and works with
 * it. Connection strings and the helper connection object are built from these four properties.
 * The server name is resolved through InstanceNameHelper before connection tests, and the results
 * are mapped to WynikPolaczeniaDoBazy values and messages. Static helpers fill an instance from
 * KonfiguracjaPolaczeniaInstallHelpera and read the local registry to list installed SQL Server
 * instances and find an instance's data folder.
 */
using System;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.IO;

namespace InstallHelper
{
    /// <summary>
    /// Holds no connection of its own: each test method opens a connection, uses it and closes it
    /// in a finally block.
    /// </summary>
    public class OpisBazyDanych
    {
        private string m_strSerwer;

        public string Serwer
        {
            get { return m_strSerwer; }
            set { m_strSerwer = value; }
        }

        private string m_strUzytkownik;

        public string Uzytkownik
        {
            get { return m_strUzytkownik; }
            set { m_strUzytkownik = value; }
        }

        private string m_strHaslo;

        public string Haslo
        {
            get { return m_strHaslo; }
            set { m_strHaslo = value; }
        }

        private string m_strNazwaBazyDanych;

        public string NazwaBazyDanych
        {
            get { return m_strNazwaBazyDanych; }
            set { m_strNazwaBazyDanych = value; }
        }

        /// <summary>
        /// Copies all four fields unchanged into a new SqlPolaczenieInstallHelpera and lets it
        /// build the string. PobierzPolaczenie, by contrast, may rewrite the server name to
        /// "localhost".
        /// </summary>
        public string PobierzConnectionString()
        {
            SqlPolaczenieInstallHelpera SqlPolaczenieInstallHelpera = new SqlPolaczenieInstallHelpera();
            SqlPolaczenieInstallHelpera.mHaslo = m_strHaslo;
            SqlPolaczenieInstallHelpera.mSerwer = m_strSerwer;
            SqlPolaczenieInstallHelpera.mUzytkownik = m_strUzytkownik;
            SqlPolaczenieInstallHelpera.mBazaDanych = m_strNazwaBazyDanych;
            return SqlPolaczenieInstallHelpera.PodajConnectionString();
        }

        /// <summary>
        /// Returns true only when both the login and the switch to NazwaBazyDanych succeed. A
        /// SqlException whose first error number is 911 gives false. Any other SqlException, and
        /// any other exception type, reaches the caller.
        /// </summary>
        public bool CzyBazaIstnieje()
        {
            string nazwaInstancjiSerwera = InstanceNameHelper.PobierzNazweInstancji(this.Serwer);

            // Always uses SQL authentication and names no database, so the login opens its default
            // database first. The ChangeDatabase call that follows is the actual existence check.
            string cs = "Data Source=" + nazwaInstancjiSerwera + ";Integrated Security=False;User ID=" + this.Uzytkownik + ";Password=" + this.Haslo;
            SqlConnection dataConn = null;
            try
            {
                dataConn = new SqlConnection(cs);
                dataConn.Open();
                dataConn.ChangeDatabase(this.NazwaBazyDanych);
            }
            catch (SqlException ex)
            {
                if (ex.Errors.Count > 0 && ex.Errors[0].Number == 911)
                {
                    return false;
                }
                throw;
            }
            finally
            {
                if (dataConn != null)
                {
                    dataConn.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Turns connection problems into a WynikPolaczeniaDoBazy value instead of throwing. Only
        /// SqlException is caught, so other exception types still propagate. Unlike
        /// CzyBazaIstnieje, no database is named here, so only the server and login are tested.
        /// </summary>
        public WynikPolaczeniaDoBazy Testuj()
        {
            WynikPolaczeniaDoBazy wynikPolaczeniaDoBazy = WynikPolaczeniaDoBazy.OK;
            string nazwaInstancjiSerwera = InstanceNameHelper.PobierzNazweInstancji(this.Serwer);

            string cs = string.Empty;
            // A non-empty password selects SQL authentication with the given user. An empty one
            // switches to Windows integrated security, and Uzytkownik is then ignored. Haslo must
            // not be null, because Length is read on it directly.
            if (this.Haslo.Length > 0)
            {
                cs = string.Format("Data Source={0};Integrated Security=False;User ID={1};Password={2};", nazwaInstancjiSerwera, this.Uzytkownik, this.Haslo);
            }
            else
            {
                cs = string.Format("data source={0};persist security info=True;Integrated Security=True;", nazwaInstancjiSerwera);
            }

            SqlConnection dataConn = null;
            try
            {
                dataConn = new SqlConnection(cs);
                dataConn.Open();
                SqlCommand cmd = dataConn.CreateCommand();
                // The returned value is discarded; the command only has to run for the login to
                // count as working.
                cmd.CommandText = "select @@version";
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // Set before the switch so that any error number not listed below, or an exception
                // with no errors, stays NieokreslonyBlad. For example, a first error of 18456
                // changes the result to UzytkownikLubHasloNieprawidlowe, while 50000 leaves
                // NieokreslonyBlad.
                wynikPolaczeniaDoBazy = WynikPolaczeniaDoBazy.NieokreslonyBlad;
                if (ex.Errors.Count > 0)
                {
                    int errorNumber = ex.Errors[0].Number;
                    switch (errorNumber)
                    {
                        case -1:
                            wynikPolaczeniaDoBazy = WynikPolaczeniaDoBazy.NieokreslonyBlad;
                            break;
                        case 2:
                        case 53:
                            wynikPolaczeniaDoBazy = WynikPolaczeniaDoBazy.NieZnalezionoAdresuSieciowego;
                            break;
                        case 18452:
                        case 18456:
                            wynikPolaczeniaDoBazy = WynikPolaczeniaDoBazy.UzytkownikLubHasloNieprawidlowe;
                            break;
                        case 10054:
                            wynikPolaczeniaDoBazy = WynikPolaczeniaDoBazy.OdmowaDostepu;
                            break;
                        case 911:
                        case 4060:
                            wynikPolaczeniaDoBazy = WynikPolaczeniaDoBazy.BazaDanychNieIstnieje;
                            break;
                        case 547:
                        case 2627:
                        case 2601:
                            wynikPolaczeniaDoBazy = WynikPolaczeniaDoBazy.BladSQL;
                            break;
                    }
                }
            }
            finally
            {
                if (dataConn != null)
                {
                    dataConn.Close();
                }
            }
            return wynikPolaczeniaDoBazy;
        }

        /// <summary>
        /// Unlike PobierzConnectionString, this returns the helper object itself. The server is the
        /// one field that may be changed on the way.
        /// </summary>
        public SqlPolaczenieInstallHelpera PobierzPolaczenie()
        {
            SqlPolaczenieInstallHelpera SqlPolaczenieInstallHelpera = new SqlPolaczenieInstallHelpera();
            SqlPolaczenieInstallHelpera.mHaslo = this.Haslo;
            // Compares case-insensitively with StaleAktualizacji.NAZWA_DOMYSLNEJ_INSTANCJI and
            // substitutes "localhost" on a match; any other name passes through unchanged. Serwer
            // must not be null.
            SqlPolaczenieInstallHelpera.mSerwer = this.Serwer.ToLower().Equals(StaleAktualizacji.NAZWA_DOMYSLNEJ_INSTANCJI.ToLower()) ? "localhost" : this.Serwer;
            SqlPolaczenieInstallHelpera.mUzytkownik = this.Uzytkownik;
            SqlPolaczenieInstallHelpera.mBazaDanych = this.NazwaBazyDanych;
            return SqlPolaczenieInstallHelpera;
        }

        /// <summary>
        /// Server and database always come from KonfiguracjaPolaczeniaInstallHelpera. Login and
        /// password are taken from the arguments only as a pair. For example, login "sa" with an
        /// empty password discards both and uses the configured user and password.
        /// </summary>
        public static OpisBazyDanych PobierzOpisBazyDanych(string login, string haslo)
        {
            OpisBazyDanych obd = new OpisBazyDanych();
            obd.Serwer = KonfiguracjaPolaczeniaInstallHelpera.Serwer;
            obd.NazwaBazyDanych = KonfiguracjaPolaczeniaInstallHelpera.BazaDanych;

            if (!string.IsNullOrEmpty(login) && !string.IsNullOrEmpty(haslo))
            {
                obd.Haslo = haslo;
                obd.Uzytkownik = login;
            }
            else
            {
                obd.Haslo = KonfiguracjaPolaczeniaInstallHelpera.Haslo;
                obd.Uzytkownik = KonfiguracjaPolaczeniaInstallHelpera.Uzytkownik;
            }

            return obd;
        }

        /// <summary>
        /// Each known result goes through Wspolne.Napis; a value not listed below returns an empty
        /// string.
        /// </summary>
        public static string PodajKomunikatZaWynikPolaczenia(WynikPolaczeniaDoBazy p_wynikPolaczeniaDoBazy)
        {
            string strKomunikat = string.Empty;
            switch (p_wynikPolaczeniaDoBazy)
            {
                case WynikPolaczeniaDoBazy.NieokreslonyBlad:
                    strKomunikat = Wspolne.Napis("Wystąpił nieoczekiwany błąd podczas próby połączenia z bazą danych");
                    break;
                case WynikPolaczeniaDoBazy.BladSQL:
                    strKomunikat = Wspolne.Napis("Wystąpił błąd SQL podczas próby połączenia z bazą danych");
                    break;
                case WynikPolaczeniaDoBazy.NieZnalezionoAdresuSieciowego:
                    strKomunikat = Wspolne.Napis("Nie znaleziono adresu sieciowego serwera bazy danych");
                    break;
                case WynikPolaczeniaDoBazy.UzytkownikLubHasloNieprawidlowe:
                    strKomunikat = Wspolne.Napis("Wprowadzone dane użytkowanika i hasło są niepoprawne");
                    break;
                case WynikPolaczeniaDoBazy.OdmowaDostepu:
                    strKomunikat = Wspolne.Napis("Odmowa dostępu do bazy danych");
                    break;
                case WynikPolaczeniaDoBazy.BazaDanychNieIstnieje:
                    strKomunikat = Wspolne.Napis("Bazy danych nie istnieje");
                    break;
                case WynikPolaczeniaDoBazy.OK:
                    strKomunikat = Wspolne.Napis("Połączenie poprawne");
                    break;
            }
            return strKomunikat;
        }

        /// <summary>
        /// Returns null in three cases: no installed instances are listed, no entry contains the
        /// given name, or the instance's SQLPath is empty. Otherwise it returns SQLPath joined with
        /// "Data".
        /// </summary>
        public static string FolderDanychSerwera(string p_strNazwaInstancji)
        {
            string[] instancje = ZnaneSerwery();
            if (instancje == null || instancje.Length == 0) return null;
            bool blnZnaleziono = false;
            for (int i = 0; i < instancje.Length; i++)
            {
                // This is an ordinal substring test, not equality. For example, "SQL" matches an
                // installed instance named "MSSQLSERVER", and the loop stops at the first such
                // match.
                if (instancje[i].Contains(p_strNazwaInstancji))
                {
                    blnZnaleziono = true;
                    break;
                }
            }
            if (!blnZnaleziono) return null;

            // Maps the instance name to the key name used under the Microsoft SQL Server registry
            // branch. If the value is absent, the empty default makes the next path end in
            // "Microsoft SQL Server\Setup".
            string strNazwaInstancjiSerwera = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL", p_strNazwaInstancji, string.Empty);
            string keySetupInstancji = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + strNazwaInstancjiSerwera + @"\Setup";
            object katalogGlownyOprogramowania = Registry.GetValue(keySetupInstancji, "SQLPath", string.Empty);

            string katalog = (string)katalogGlownyOprogramowania;
            if (katalog.Length == 0) return null;
            return Path.Combine(katalog, "Data");
        }

        public static string[] ZnaneSerwery()
        {
            // InstalledInstances is read as a multi-string value. The 'as' cast returns null when
            // the value is missing (the empty-string default) or has another type, which
            // FolderDanychSerwera treats as no instances.
            object instalovaneInstancjie = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server", "InstalledInstances", string.Empty);
            return instalovaneInstancjie as string[];
        }
    }
}
