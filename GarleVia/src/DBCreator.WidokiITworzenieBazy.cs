/*
 * Builds the catalogue of schema views and creates a SQL Server database with a dedicated owner
 * account. LoadViews gathers each view definition into one list sorted by view name.
 * CreateDatabase opens a connection to master with the administrator credentials and checks
 * through GetDBExistsFlag that the database does not exist yet. It then prepares the target
 * folder, runs CREATE DATABASE and ALTER DATABASE, and passes the same open connection to
 * CreateAccount. CreateAccount switches that connection to the new database, replaces any existing
 * login and user of that name, and switches back to master. Names and literals that cannot be sent
 * as parameters are spliced into the DDL through the two quoting helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace GarleVia
{
    public partial class DBCreator
    {
        #region Lista widoków w schemacie
        /// <summary>
        /// Calls CreateView on each view type once and stores the result under the view's name, so
        /// callers can look up a definition by name and walk the views in key order. SortedList.Add
        /// throws ArgumentException on a duplicate key, so adding a second entry under an existing
        /// name fails at load time. The key strings are written by hand, and nothing here checks
        /// that a key matches the type whose view it stores.
        /// </summary>
        public static SortedList<string, DBView> LoadViews()
        {
            SortedList<string, DBView> listRet = new SortedList<string, DBView>();
            listRet.Add("VARC_WidokArtykulyCechyNiekalkulowane", VARC_WidokArtykulyCechyNiekalkulowane.CreateView());
            listRet.Add("VARM_PowiazanieArtykulyMagazynySSP", VARM_PowiazanieArtykulyMagazynySSP.CreateView());
            listRet.Add("VART_ArtykulyDoRaportu", VART_ArtykulyDoRaportu.CreateView());
            listRet.Add("VART_ArtykulyWszystkie", VART_ArtykulyWszystkie.CreateView());
            listRet.Add("VARW_ArtukulyZPelnymOpisemIndeksowany", VARW_ArtukulyZPelnymOpisemIndeksowany.CreateView());
            listRet.Add("VBAL_DocumentDetails", VBAL_DocumentDetails.CreateView());
            listRet.Add("VBAL_DocumentHeading", VBAL_DocumentHeading.CreateView());
            listRet.Add("VBAL_ReceiptDetails", VBAL_ReceiptDetails.CreateView());
            listRet.Add("VBAL_ReceiptHeading", VBAL_ReceiptHeading.CreateView());
            listRet.Add("VBAL_ReceiptPayments", VBAL_ReceiptPayments.CreateView());
            listRet.Add("VBIL_Bilety", VBIL_Bilety.CreateView());
            listRet.Add("VBIL_Kontrahenci", VBIL_Kontrahenci.CreateView());
            listRet.Add("VCEL_WidokCennikiLinijki", VCEL_WidokCennikiLinijki.CreateView());
            listRet.Add("VDML_WidokDokumentyMagazynoweLinijki", VDML_WidokDokumentyMagazynoweLinijki.CreateView());
            listRet.Add("VDML_WidokIlosciTowarowRozchodowanych", VDML_WidokIlosciTowarowRozchodowanych.CreateView());
            listRet.Add("VDMN_PowiazanieTransferow", VDMN_PowiazanieTransferow.CreateView());
            listRet.Add("VDMW_DokumentyMagazynoweWartosc", VDMW_DokumentyMagazynoweWartosc.CreateView());
            listRet.Add("VDOK_DokumentyOkresyZamkniete", VDOK_DokumentyOkresyZamkniete.CreateView());
            listRet.Add("VDOM_DokumentyMagazynowe", VDOM_DokumentyMagazynowe.CreateView());
            listRet.Add("VDOS_DokumentySprzedazy", VDOS_DokumentySprzedazy.CreateView());
            listRet.Add("VDSL_PowiazanieDSLIZASID", VDSL_PowiazanieDSLIZASID.CreateView());
            listRet.Add("VDSL_WidokIlosciTowarowRozchodowanych", VDSL_WidokIlosciTowarowRozchodowanych.CreateView());
            listRet.Add("VDSL_WidokWskazaniePartiiRozchodowanejSklep", VDSL_WidokWskazaniePartiiRozchodowanejSklep.CreateView());
            listRet.Add("VDSR_RachunkiDoRezerwacjiHotelowychPodsumowanie", VDSR_RachunkiDoRezerwacjiHotelowychPodsumowanie.CreateView());
            listRet.Add("VDSR_SumaRachunkowDlaRezerwacji", VDSR_SumaRachunkowDlaRezerwacji.CreateView());
            listRet.Add("VDSR_WidokPowiazanieRachunkowZZasobami", VDSR_WidokPowiazanieRachunkowZZasobami.CreateView());
            listRet.Add("VDSS_WidokScalonychDokumentow", VDSS_WidokScalonychDokumentow.CreateView());
            listRet.Add("VDSW_DokumentySprzedazyWartosc", VDSW_DokumentySprzedazyWartosc.CreateView());
            listRet.Add("VDWL_WidokSumaPozyczonych", VDWL_WidokSumaPozyczonych.CreateView());
            listRet.Add("VDWN_RozliczoneDokumenty", VDWN_RozliczoneDokumenty.CreateView());
            listRet.Add("VDZN_Wartosc", VDZN_Wartosc.CreateView());
            listRet.Add("VFPL_FormyPlatnosciAktywne", VFPL_FormyPlatnosciAktywne.CreateView());
            listRet.Add("VFPL_FormyPlatnosciPrzelewNaRecepcje", VFPL_FormyPlatnosciPrzelewNaRecepcje.CreateView());
            listRet.Add("VFPL_FormyPlatnosciWymuszajaceDokumenty", VFPL_FormyPlatnosciWymuszajaceDokumenty.CreateView());
            listRet.Add("VFVK_WidokFakturyVATKosztowe", VFVK_WidokFakturyVATKosztowe.CreateView());
            listRet.Add("VFVW_FakturyVatWartosc", VFVW_FakturyVatWartosc.CreateView());
            listRet.Add("VFVZ_WidokFakturyZaliczkoweRozliczone", VFVZ_WidokFakturyZaliczkoweRozliczone.CreateView());
            listRet.Add("VIPN_IdentyfikowalnoscPartiiNieKupowanych", VIPN_IdentyfikowalnoscPartiiNieKupowanych.CreateView());
            listRet.Add("VIPP_IdentyfikowalnoscProdukcji", VIPP_IdentyfikowalnoscProdukcji.CreateView());
            listRet.Add("VIPT_IdentyfikowalnoscPartii", VIPT_IdentyfikowalnoscPartii.CreateView());
            listRet.Add("VJSN_WidokJadlospisySzablony", VJSN_WidokJadlospisySzablony.CreateView());
            listRet.Add("VKAL_WidokSwieta", VKAL_WidokSwieta.CreateView());
            listRet.Add("VKAT_KategorieArtykulowWyplaszczone", VKAT_KategorieArtykulowWyplaszczone.CreateView());
            listRet.Add("VKAT_ListaKategoriiSprzedawanych", VKAT_ListaKategoriiSprzedawanych.CreateView());
            listRet.Add("VKOB_KontrahenciObroty", VKOB_KontrahenciObroty.CreateView());
            listRet.Add("VKON_SzukanieNipowiKodowPocztowych", VKON_SzukanieNipowiKodowPocztowych.CreateView());
            listRet.Add("VKOP_KosztProdukcji", VKOP_KosztProdukcji.CreateView());
            listRet.Add("VKOS_KosztSprzedazy", VKOS_KosztSprzedazy.CreateView());
            listRet.Add("VOHN_WidokOfertyHotelowe", VOHN_WidokOfertyHotelowe.CreateView());
            listRet.Add("VOPB_OperatorzyBramki", VOPB_OperatorzyBramki.CreateView());
            listRet.Add("VOPR_OperatorzyAktywni", VOPR_OperatorzyAktywni.CreateView());
            listRet.Add("VOPR_OperatorzyKtorzyNieprzejmujaRachunkow", VOPR_OperatorzyKtorzyNieprzejmujaRachunkow.CreateView());
            listRet.Add("VOPR_UprawnieniaDoListyRachunkow", VOPR_UprawnieniaDoListyRachunkow.CreateView());
            listRet.Add("VPPN_SumaIlosciPowiazanych", VPPN_SumaIlosciPowiazanych.CreateView());
            listRet.Add("VPPN_SumaProcesowNadrzednych", VPPN_SumaProcesowNadrzednych.CreateView());
            listRet.Add("VPPN_WidokProcesowPodrzednychNiezawykorzystanych", VPPN_WidokProcesowPodrzednychNiezawykorzystanych.CreateView());
            listRet.Add("VPRI_Promocje", VPRI_Promocje.CreateView());
            listRet.Add("VPSK_PunktySprzedazyZamkniete", VPSK_PunktySprzedazyZamkniete.CreateView());
            listRet.Add("VPSL_Zamowienia", VPSL_Zamowienia.CreateView());
            listRet.Add("VRAK_RachunkiOperacjeKasowe", VRAK_RachunkiOperacjeKasowe.CreateView());
            listRet.Add("VRAR_WidokRachunkiNiezaplaconeRezerwacji", VRAR_WidokRachunkiNiezaplaconeRezerwacji.CreateView());
            listRet.Add("VRAW_RachunkiWartosc", VRAW_RachunkiWartosc.CreateView());
            listRet.Add("VREL_WidokRecepturyLinijki", VREL_WidokRecepturyLinijki.CreateView());
            listRet.Add("VREL_WidokRecepturyLinijkiZamienniki", VREL_WidokRecepturyLinijkiZamienniki.CreateView());
            listRet.Add("VREN_WidokReceptur", VREN_WidokReceptur.CreateView());
            listRet.Add("VRRZ_SumaObciazenRZM", VRRZ_SumaObciazenRZM.CreateView());
            listRet.Add("VRZM_WidokMeldunki", VRZM_WidokMeldunki.CreateView());
            listRet.Add("VSCH_SchematyDekretacjiPelny", VSCH_SchematyDekretacjiPelny.CreateView());
            listRet.Add("VSID_WidokDefinicjiSimprom", VSID_WidokDefinicjiSimprom.CreateView());
            listRet.Add("VSNN_KontrolaUnikalnosciSpisuZNatury", VSNN_KontrolaUnikalnosciSpisuZNatury.CreateView());
            listRet.Add("VSPO_StanowiskaPracyAktywne", VSPO_StanowiskaPracyAktywne.CreateView());
            listRet.Add("VSSP_WidokStanowiskSprzedazy", VSSP_WidokStanowiskSprzedazy.CreateView());
            listRet.Add("VSTA_Stany", VSTA_Stany.CreateView());
            listRet.Add("VSTA_WidokStanowiskaStanowiskaSprzedazy", VSTA_WidokStanowiskaStanowiskaSprzedazy.CreateView());
            listRet.Add("VSTM_SprzedazTowarowMagazynowych", VSTM_SprzedazTowarowMagazynowych.CreateView());
            listRet.Add("VSTP_StanyPomocnicze", VSTP_StanyPomocnicze.CreateView());
            listRet.Add("VSTR_StrukturaOrganizacyjna", VSTR_StrukturaOrganizacyjna.CreateView());
            listRet.Add("VSTS_StanySkrocone", VSTS_StanySkrocone.CreateView());
            listRet.Add("VTKL_IloscTKL", VTKL_IloscTKL.CreateView());
            listRet.Add("VTRA_WidokTras", VTRA_WidokTras.CreateView());
            listRet.Add("VTZR_TypyZamknieciaRachunkuAktywne", VTZR_TypyZamknieciaRachunkuAktywne.CreateView());
            listRet.Add("VZAS_WidokZasoby", VZAS_WidokZasoby.CreateView());
            listRet.Add("VZGZ_ZGZNadrzedne", VZGZ_ZGZNadrzedne.CreateView());
            listRet.Add("VZPD_WidokZamowieniaProdukcjiDostawy", VZPD_WidokZamowieniaProdukcjiDostawy.CreateView());
            listRet.Add("VZUN_WidokCoZamieniamy", VZUN_WidokCoZamieniamy.CreateView());
            listRet.Add("VZWY_ZasobyWyposazenie", VZWY_ZasobyWyposazenie.CreateView());
            return listRet;
        }
        #endregion
        #region Funkcje publiczne
        /// <summary>
        /// Read-only access to the static m_strVersion value; there is no setter here.
        /// </summary>
        public static string _Version
        {
            get { return m_strVersion; }
        }
        /// <summary>
        /// Read-only access to the static m_strEdition value, with no setter.
        /// </summary>
        public static string _Edition
        {
            get { return m_strEdition; }
        }
        /// <summary>
        /// Okreslanie czy taka baza juz istnieje
        /// </summary>
        /// <param name="p_strDBName"></param>
        /// <param name="p_sqlOpenConn"></param>
        /// <returns></returns>
        public static bool GetDBExistsFlag(string p_strDBName, SqlConnection p_sqlOpenConn)
        {
            // The name is passed as a parameter, not spliced into the text, so a name containing
            // quotes or brackets is compared as plain data. The connection must already be open,
            // because ExecuteReader is called directly on it.
            SqlCommand cmdDB = new SqlCommand("SELECT name FROM sys.databases where name = @name", p_sqlOpenConn);
            // A null name is replaced with an empty string so that the parameter always carries a
            // value.
            cmdDB.Parameters.AddWithValue("@name", p_strDBName ?? string.Empty);
            cmdDB.CommandType = CommandType.Text;
            cmdDB.CommandTimeout = DB._TimeoutExec;
            DataTable dt = new DataTable();
            SqlDataReader sqldr = cmdDB.ExecuteReader();
            dt.Load(sqldr);
            // Any returned row means sys.databases holds a database with that exact name under the
            // server's collation, and the method returns true; no rows returns false.
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Tworzenie konta
        /// </summary>
        /// <param name="p_strUserName">Uzytkownik</param>
        /// <param name="p_strPassword">Haslo</param>
        /// <param name="p_strDB">Nazwa bazy</param>
        /// <param name="p_sqlOpenConn">Polaczenie</param>
        /// <returns></returns>
        public static bool CreateAccount(string p_strUserName, string p_strPassword, string p_strDB, SqlConnection p_sqlOpenConn)
        {
            // The administrator login is refused before anything else runs, so it is never dropped
            // and recreated below. The comparison ignores case but not surrounding spaces.
            if (p_strUserName.ToLower() == "sa")
            {
                Log.Get().Zlog("Cannot perform operation on user sa");
                return false;
            }
            try
            {
                Log.Get().Zlog(string.Format("Start creating account {0}", p_strUserName));
                Log.Get().Zlog(string.Format("Database changing to {0}", p_strDB));
                // The user lookup in sysusers and the sp_grantdbaccess and sp_addrolemember calls
                // all act on the connection's current database, so the connection must point at
                // the target database first.
                p_sqlOpenConn.ChangeDatabase(p_strDB);
                Log.Get().Zlog(string.Format("Database changed to {0}", p_strDB));
                bool blLoginExists = false;
                Log.Get().Zlog("Checking login");
                // syslogins is qualified with master.dbo, so this login check still works while
                // the connection is on the target database.
                SqlCommand checkLogin = new SqlCommand("select 'X' as x from master.dbo.syslogins where loginname = @name", p_sqlOpenConn);
                checkLogin.Parameters.AddWithValue("@name", p_strUserName);
                checkLogin.CommandType = CommandType.Text;
                checkLogin.CommandTimeout = DB._TimeoutExec;
                DataTable dt = new DataTable();
                SqlDataReader sqldr = checkLogin.ExecuteReader();
                dt.Load(sqldr);
                if (dt.Rows.Count > 0)
                {
                    Log.Get().Zlog("Login exists");
                    blLoginExists = true;
                }
                else
                {
                    Log.Get().Zlog("Login does not exists");
                }
                bool blUserExists = false;
                Log.Get().Zlog("Checking user");
                // sysusers is unqualified and so is read from the current database. This finds the
                // database user, not the server login, and the two may exist independently.
                SqlCommand checkUser = new SqlCommand("select 'X' as x from sysusers where name = @name", p_sqlOpenConn);
                checkUser.Parameters.AddWithValue("@name", p_strUserName);
                checkUser.CommandType = CommandType.Text;
                checkUser.CommandTimeout = DB._TimeoutExec;
                DataTable dt2 = new DataTable();
                SqlDataReader sqldr2 = checkUser.ExecuteReader();
                dt2.Load(sqldr2);
                if (dt2.Rows.Count > 0)
                {
                    Log.Get().Zlog("User exists");
                    blUserExists = true;
                }
                else
                {
                    Log.Get().Zlog("User does not exists");
                }
                // An existing user is first removed from db_owner and then dropped, and an
                // existing login is dropped after that. This lets the creation steps below start
                // from nothing. Rerunning the method with the same name therefore replaces the
                // account and resets its password.
                if (blUserExists == true)
                {
                    Log.Get().Zlog("Droping DBO role");
                    SqlCommand dboRoleDroper = new SqlCommand(string.Format("sp_droprolemember db_owner, {0}", SqlQuoteIdentifier(p_strUserName)), p_sqlOpenConn);
                    dboRoleDroper.CommandType = CommandType.Text;
                    dboRoleDroper.CommandTimeout = DB._TimeoutExec;
                    dboRoleDroper.ExecuteNonQuery();
                    Log.Get().Zlog("DBO role dropped");
                    Log.Get().Zlog("User droping");
                    SqlCommand userDroper = new SqlCommand(string.Format("drop user {0}", SqlQuoteIdentifier(p_strUserName)), p_sqlOpenConn);
                    userDroper.CommandType = CommandType.Text;
                    userDroper.CommandTimeout = DB._TimeoutExec;
                    userDroper.ExecuteNonQuery();
                    Log.Get().Zlog("User dropped");
                }
                if (blLoginExists == true)
                {
                    Log.Get().Zlog("Login droping");
                    SqlCommand loginDroper = new SqlCommand(string.Format("drop login {0}", SqlQuoteIdentifier(p_strUserName)), p_sqlOpenConn);
                    loginDroper.CommandType = CommandType.Text;
                    loginDroper.CommandTimeout = DB._TimeoutExec;
                    loginDroper.ExecuteNonQuery();
                    Log.Get().Zlog("Login dropped");
                }
                Log.Get().Zlog("Login creating");
                // CREATE LOGIN does not accept its password as a parameter, so the password is
                // placed inside an N'' literal with its single quotes doubled. The login and
                // default database names are bracketed as identifiers. CHECK_POLICY and
                // CHECK_EXPIRATION are OFF, so the server's password complexity and expiry rules
                // are not applied to this login.
                SqlCommand loginCreator = new SqlCommand(string.Format(@"
CREATE LOGIN {0} 
WITH PASSWORD=N'{1}',  
DEFAULT_DATABASE={2},
DEFAULT_LANGUAGE=[us_english],  
CHECK_EXPIRATION=OFF,  
CHECK_POLICY=OFF  ", SqlQuoteIdentifier(p_strUserName), SqlEscapeLiteral(p_strPassword), SqlQuoteIdentifier(p_strDB)), p_sqlOpenConn);
                loginCreator.CommandType = CommandType.Text;
                loginCreator.CommandTimeout = DB._TimeoutExec;
                loginCreator.ExecuteNonQuery();
                Log.Get().Zlog("Login created");
                Log.Get().Zlog("User creating and granting");
                // Creates the database user in the current database from the login, using the same
                // name for both login and user.
                SqlCommand userCreator = new SqlCommand(string.Format(@"sp_grantdbaccess {0},{0}", SqlQuoteIdentifier(p_strUserName)), p_sqlOpenConn);
                userCreator.CommandType = CommandType.Text;
                userCreator.CommandTimeout = DB._TimeoutExec;
                userCreator.ExecuteNonQuery();
                Log.Get().Zlog("User created and granted");
                Log.Get().Zlog("Adding DBO role");
                // db_owner membership gives the new user full control of this one database only.
                SqlCommand dboAddrole = new SqlCommand(string.Format(@"sp_addrolemember db_owner, {0}", SqlQuoteIdentifier(p_strUserName)), p_sqlOpenConn);
                dboAddrole.CommandType = CommandType.Text;
                dboAddrole.CommandTimeout = DB._TimeoutExec;
                dboAddrole.ExecuteNonQuery();
                Log.Get().Zlog("DBO role added");
                Log.Get().Zlog("Database changing to master");
                // Returns the connection to master so the caller can keep using it as the master
                // connection it opened. CreateDatabase does nothing else with it afterwards except
                // close it.
                p_sqlOpenConn.ChangeDatabase("master");
                Log.Get().Zlog("Database changed to master");
                Log.Get().Zlog("Account created");
            }
            catch (Exception tException)
            {
                // Any exception from a query or from ChangeDatabase ends here. The caller learns
                // of the failure only through the false result and the log.
                Log.Get().Zlog("Account creation failed");
                Log.Get().Zlog(tException);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Tworzenie bazy danych
        /// </summary>
        /// <param name="p_strServer">Serwer</param>
        /// <param name="p_strUser">Uzytkownik</param>
        /// <param name="p_strPass">Haslo</param>
        /// <param name="p_strDBName">Nazwa bazy danych</param>
        /// <param name="p_strSAUser">Uzytkownik SA</param>
        /// <param name="p_strSAPass">Haslo SA</param>
        /// <param name="p_strFolder">Folder docelowy</param>
        /// <returns></returns>
        public static bool CreateDatabase(string p_strServer, string p_strUser, string p_strPass, string p_strDBName, string p_strSAUser, string p_strSAPass, string p_strFolder)
        {
            Log.Get().Zlog("Database creating");
            // The connection uses the administrator credentials against master, because creating a
            // database and server logins needs server-level rights. The account given by p_strUser
            // is only created later, inside CreateAccount.
            string strConn = DB.GetConnString(p_strServer, p_strSAUser, p_strSAPass, "master");
            SqlConnection sqlOpenConn = new SqlConnection(strConn);
            // Holds the text of the last DDL statement tried, so the failure log can show which
            // statement was running.
            string strLastQueryTryed = string.Empty;
            try
            {
                // The inner try turns every failure into a logged false result. The outer finally
                // closes the connection on every path, including that early return.
                try
                {
                    Log.Get().Zlog("Connection opening");
                    sqlOpenConn.Open();
                    Log.Get().Zlog("Connection opened");
                    // An existing database with this name aborts the process before any folder or
                    // file work. The exception is caught below and becomes a false result.
                    if (GetDBExistsFlag(p_strDBName, sqlOpenConn) == true)
                        throw new Exception(string.Format("Database {0} already exists", p_strDBName));
                    // Rejecting an empty folder here also keeps the Substring call below from
                    // getting a negative start index.
                    if (p_strFolder.Length == 0)
                        throw new Exception("Get no directory");
                    if (p_strFolder.Substring(p_strFolder.Length - 1, 1) != "//")
                        p_strFolder += "//";
                    // The folder is created if missing and then checked again. This means a
                    // creation that silently did not produce the folder still stops the process.
                    if (Directory.Exists(p_strFolder) == false)
                    {
                        Log.Get().Zlog("Folder creating");
                        Directory.CreateDirectory(p_strFolder);
                        Log.Get().Zlog("Folder created");
                    }
                    if (Directory.Exists(p_strFolder) == false)
                        throw new Exception(string.Format("Database folder {0} can not be created", p_strFolder));
                    Log.Get().Zlog("Database file checking");
                    // A data or log file already on disk under the target name stops the process
                    // before any SQL runs. This check uses Path.Combine, while the file names
                    // inside the CREATE DATABASE text are built by plain concatenation of folder
                    // and name.
                    if (File.Exists(Path.Combine(p_strFolder, p_strDBName + ".mdf")) == true)
                        throw new Exception(string.Format("File {0}.mdf exists at folder {1} - can not create database file", p_strDBName, p_strFolder));
                    if (File.Exists(Path.Combine(p_strFolder, p_strDBName + ".ldf")) == true)
                        throw new Exception(string.Format("File {0}.ldf exists at folder {1} - can not create database file", p_strDBName, p_strFolder));
                    Log.Get().Zlog("Database file checked");
                    Log.Get().Zlog("Database creating");
                    // Sizes carry no unit suffix, so SQL Server reads them as megabytes. Each file
                    // starts at 64 MB, grows in 64 MB steps and has no upper limit. For the name
                    // Hotel, the logical files are [Hotel_dat] and [Hotel_log], and the physical
                    // files are Hotel.mdf and Hotel.ldf in the folder. The logical names and the
                    // database name are bracketed. The folder and name go inside quoted path
                    // literals with their single quotes doubled.
                    string strDBCreator = string.Format(@"
create database {0} 
    on (
        name={1}, 
        filename='{2}{3}.mdf', 
        size=64,
        maxsize=unlimited, 
        filegrowth=64
    ) 
    log on ( 
        name={4},   
        filename='{2}{3}.ldf',  
        size=64,   
        maxsize=unlimited, 
        filegrowth=64
    )", SqlQuoteIdentifier(p_strDBName), SqlQuoteIdentifier(p_strDBName + "_dat"), SqlEscapeLiteral(p_strFolder), SqlEscapeLiteral(p_strDBName), SqlQuoteIdentifier(p_strDBName + "_log"));
                    // Recorded before execution, so if ExecuteNonQuery throws, the catch block
                    // logs this exact statement.
                    strLastQueryTryed = strDBCreator;
                    SqlCommand sqlDBCreator = new SqlCommand(strDBCreator, sqlOpenConn);
                    sqlDBCreator.CommandTimeout = DB._TimeoutExec;
                    sqlDBCreator.ExecuteNonQuery();
                    Log.Get().Zlog("Database created");
                    // The database's existence is checked again through sys.databases after
                    // creation, and a missing row is treated as a failure.
                    if (GetDBExistsFlag(p_strDBName, sqlOpenConn) == false)
                        throw new Exception(string.Format("Database {0} creation failure", p_strDBName));
                    Log.Get().Zlog("Database altering");
                    // auto_close off keeps the database open while no connections use it.
                    // auto_shrink on lets the server shrink the files automatically. recovery
                    // simple truncates the log at checkpoints, so no log backups are needed to
                    // keep it from growing.
                    string strDBAltering = string.Format(@"
alter database {0} set
    auto_close off,
    auto_shrink on,
    recovery simple", SqlQuoteIdentifier(p_strDBName));
                    strLastQueryTryed = strDBAltering;
                    SqlCommand sqlDBAltering = new SqlCommand(strDBAltering, sqlOpenConn);
                    sqlDBAltering.CommandTimeout = DB._TimeoutExec;
                    sqlDBAltering.ExecuteNonQuery();
                    Log.Get().Zlog("Database altered");
                    // No separate account is made when the requested user is the administrator.
                    // Here the name is trimmed and lowercased before comparison, while
                    // CreateAccount's own check only lowercases it.
                    if (p_strUser.ToLower().Trim() != "sa")
                        if (CreateAccount(p_strUser, p_strPass, p_strDBName, sqlOpenConn) == false)
                            throw new Exception("Problem with user creation");
                }
                catch (Exception tException)
                {
                    // The log line carries the exception message followed by the last DDL text
                    // recorded in strLastQueryTryed. That text is empty if the failure came before
                    // CREATE DATABASE was tried.
                    Log.Get().Zlog(string.Format("Database creation failed\r\ndetails:\r\n{0}\r\n{1}", tException.Message, strLastQueryTryed));
                    return false;
                }
            }
            finally
            {
                // The connection is closed only if it is not already closed. This runs after both
                // the success path and the early return in the catch block.
                if (sqlOpenConn != null && sqlOpenConn.State != ConnectionState.Closed)
                    sqlOpenConn.Close();
            }
            Log.Get().Zlog("Database created");
            return true;
        }
        #endregion
        #region Funkcje pomocnicze
        /// <summary>
        /// Wraps a name in square brackets and doubles each closing bracket inside it, so the name
        /// reads as a single identifier in DDL. For example, a]b becomes [a]]b], and null becomes
        /// [].
        /// </summary>
        private static string SqlQuoteIdentifier(string p_strName)
        {
            if (p_strName == null)
                return "[]";
            return "[" + p_strName.Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Doubles each single quote so that the value can sit inside a quoted SQL literal; for
        /// example, O'Hara becomes O''Hara. The surrounding quotes are not added here, so callers
        /// must write them in their own statement text. A null value yields an empty string.
        /// </summary>
        private static string SqlEscapeLiteral(string p_strValue)
        {
            if (p_strValue == null)
                return string.Empty;
            return p_strValue.Replace("'", "''");
        }
        #endregion
    }
}
