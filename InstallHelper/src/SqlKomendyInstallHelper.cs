/*
 * Static helpers that run SQL text and stored procedures through a SqlPolaczenieInstallHelpera,
 * plus wrappers for the procedures and functions used during install and update. Each runner opens
 * the connection only when it is not already open; the PobierzDataSet variants and Wykonaj close
 * it again only in that case, so a connection the caller opened stays open. PobierzDataSet runs
 * one query at a time through a shared one-slot semaphore and waits up to two minutes for it,
 * while PobierzDataSetNiezaleznie runs the same kind of query without it. Failures come back as
 * negative codes or null, except in Wykonaj, which rethrows SqlException.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Threading;


namespace InstallHelper
{
    public static class SqlKomendyInstallHelper
    {
       /// <summary>
       /// CommandTimeout is measured in seconds, so 90000 lets a single command run for up to 25
       /// hours.
       /// </summary>
       private static int CzasWykonaniaKomendy = 90000;
       private static int CzasWykonaniaKomendyZestawienia = 90000;
       
       
       /// <summary>
       /// Initial and maximum count are both 1, so only one PobierzDataSet call holds it at a time
       /// across threads. It is public, so code outside this class can also wait on or release it.
       /// </summary>
       public static Semaphore m_semafor = new Semaphore(1, 1);

       /// <summary>
       /// Null, DBNull and values that Convert.ToInt32 rejects all give 0. For example, "12" gives
       /// 12 and "abc" gives 0 through the catch.
       /// </summary>
       public static int Int2Int(Object Weszlo)
        {
            int Wyszlo = 0;
            if (Weszlo == null || Weszlo is System.DBNull)
            {
                Wyszlo = 0;
            }
            else
            {
                try
                {
                    Wyszlo = Convert.ToInt32(Weszlo);
                }
                catch
                {
                    Wyszlo = 0;
                }
            }
            return Wyszlo;
        }

        /// <summary>
        /// Null and DBNull give an empty string, and a value whose conversion throws gives "----".
        /// </summary>
        public static string String2String(Object Weszlo)
        {
            string Wyszlo = String.Empty;
            if (Weszlo == null || Weszlo is System.DBNull)
            {
                Wyszlo = String.Empty;
            }
            else
            {
                try
                {
                    Wyszlo = Convert.ToString(Weszlo);
                }
                catch
                {
                    Wyszlo = "----";
                }
            }
            return Wyszlo;
        }

        /// <summary>
        /// Doubles single quotes so the text can sit inside a T-SQL string literal, for example
        /// O'Neil becomes O''Neil. Null and empty input both give "".
        /// </summary>
        public static string Str(string p_strString)
        {
            if (!String.IsNullOrEmpty(p_strString))
            {
                return p_strString.Replace("'", "''");
            }
            else
            {
                return "";
            }
        }

        #region WykonajProcedure
        static private int WykonajProcedure(SqlPolaczenieInstallHelpera p_sqlPolaczenie, SqlCommand p_sqlKomenda)
        {
            return WykonajProcedure(p_sqlPolaczenie, p_sqlKomenda, null, true);
        }
        static private int WykonajProcedure(SqlPolaczenieInstallHelpera p_sqlPolaczenie, SqlCommand p_sqlKomenda, SqlTransaction p_sqlTran)
        {
            return WykonajProcedure(p_sqlPolaczenie, p_sqlKomenda, p_sqlTran, true);
        }
        static private int WykonajProcedure(SqlPolaczenieInstallHelpera p_sqlPolaczenie, SqlCommand p_sqlKomenda, SqlTransaction p_sqlTran, Boolean p_bCzyObsluzycWyjatek)
        {
            int iWyzwanie = 0;
            Boolean bPolaczenieZaOtwarto = false;

            if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
            {
                if (p_sqlPolaczenie.Open(p_bCzyObsluzycWyjatek) == false)
                {
                    return -100;
                }
                bPolaczenieZaOtwarto = (p_sqlTran != null);
            }

            p_sqlKomenda.Connection = p_sqlPolaczenie.Connection;
            p_sqlKomenda.CommandType = CommandType.StoredProcedure;
            p_sqlKomenda.CommandTimeout = CzasWykonaniaKomendy;

            p_sqlKomenda.Transaction = p_sqlTran;

            try
            {
                p_sqlKomenda.ExecuteNonQuery();

                // A null return value becomes 0 through Int2Int.
                iWyzwanie = Int2Int(p_sqlKomenda.Parameters["@RETURN_VALUE"].Value);
            }
            catch (SqlException e)
            {
                if (p_bCzyObsluzycWyjatek)
                {
                    MessageBox.Show(e.ToString(), Wspolne.Napis("Zapis danych do bazy"));
                }
                return -1;
            }
            finally
            { 
                if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed)
                {
                    if (bPolaczenieZaOtwarto)
                    { p_sqlPolaczenie.Close(); }

                }
            }
            return iWyzwanie;
        }
        #endregion

        #region PobierzDataSet
        static public DataSet PobierzDataSetNiezaleznie(SqlPolaczenieInstallHelpera p_sqlPolaczenie, string p_strKomenda, Boolean p_bCzyObsluzycWyjatek)
        {
            return PobierzDataSetNiezaleznie(p_sqlPolaczenie, p_strKomenda, p_bCzyObsluzycWyjatek, false);
        }

        /// <summary>
        /// Returns null when the connection cannot be opened or a SqlException occurs. Other
        /// exceptions pass to the caller. It does not touch the semaphore.
        /// </summary>
        static public DataSet PobierzDataSetNiezaleznie(SqlPolaczenieInstallHelpera p_sqlPolaczenie, string p_strKomenda, Boolean p_bCzyObsluzycWyjatek, Boolean p_bCzyWieleTabel)
        {
            DataSet dsDataSet = new DataSet();
            // Only text whose first six characters are SELECT, in any case, gets the READ
            // UNCOMMITTED prefix. Text such as " select" with a leading space, or text starting
            // with exec or declare, runs unchanged.
            if (p_strKomenda.ToUpper().IndexOf("SELECT") == 0) 
            {
                p_strKomenda = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED \r\n" + p_strKomenda ;   
            }

            Boolean bPolaczenieZaOtwarto = false;
            if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
            {
                if (p_sqlPolaczenie.Open(p_bCzyObsluzycWyjatek) == false)
                {
                    return null;
                }
                bPolaczenieZaOtwarto = true;
            }

            SqlCommand sqlKomenda = new SqlCommand(p_strKomenda, p_sqlPolaczenie.Connection);
            sqlKomenda.CommandType = CommandType.Text;
            sqlKomenda.CommandTimeout = CzasWykonaniaKomendyZestawienia;
            SqlDataReader dataReader = null;

            try
            {
                // With several tables the adapter adds one table per result set, named Table,
                // Table1 and so on. Otherwise only the first result set is loaded, into a table
                // named T.
                if (p_bCzyWieleTabel)
                {
                    SqlDataAdapter da = new SqlDataAdapter(sqlKomenda);
                    da.Fill(dsDataSet);
                }

                else
                {
                     dataReader = sqlKomenda.ExecuteReader(CommandBehavior.SingleResult);
                    dsDataSet.Tables.Add("T");
                    dsDataSet.Tables["T"].Load(dataReader);
                }
            }
            catch (SqlException e)
            {
                if (p_bCzyObsluzycWyjatek)
                {
                    MessageBox.Show(e.ToString(), Wspolne.Napis("Pobranie danych z bazy"));
                }
                return null;
            }
            finally 
            {
                 if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed)
                {
                    if (bPolaczenieZaOtwarto)
                    {
                        p_sqlPolaczenie.Close();
                    }
                }
                if (dataReader != null && !dataReader.IsClosed)
                {
                    dataReader.Close();
                }
            }
            return dsDataSet;
        }


        /// <summary>
        /// The defaults are one result set, loaded into table T, with errors shown in a message
        /// box.
        /// </summary>
        static public DataSet PobierzDataSet(SqlPolaczenieInstallHelpera p_sqlPolaczenie, string p_strKomenda)
        {
            return PobierzDataSet(p_sqlPolaczenie, p_strKomenda, false, true);
        }

        static public DataSet PobierzDataSet(SqlPolaczenieInstallHelpera p_sqlPolaczenie, string p_strKomenda, Boolean CzyWieleTabel)
        {
            return PobierzDataSet(p_sqlPolaczenie, p_strKomenda, CzyWieleTabel, true);           
        }

        static public DataSet PobierzDataSet(SqlPolaczenieInstallHelpera p_sqlPolaczenie, string p_strKomenda, Boolean CzyWieleTabel, Boolean p_bCzyObsluzycWyjatek)
        {
            // Makes up to 60 tries of 2000 ms each (120000 / 2000). A successful try breaks out
            // before the subtraction, so a positive iCzekajMs means this call now holds the
            // semaphore.
            int iCzekajMs = 120000;
            while (iCzekajMs > 0)
            {
                if (m_semafor.WaitOne(2000, true))
                { //czekamy maksymalnie 2 minuty na zwolnienie semafora
                    break;
                }
                iCzekajMs -= 2000;
            }

            // After a timeout null is returned without releasing the semaphore, since this call
            // never took it.
            if (iCzekajMs <= 0)
            {
                return null;

            }

           
            if (p_strKomenda.ToUpper().IndexOf("SELECT") == 0)
            { 
                p_strKomenda = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED \r\n" + p_strKomenda ;   
            }

            Boolean bPolaczenieZaOtwarto = false;
            if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
            {
                if (p_sqlPolaczenie.Open(p_bCzyObsluzycWyjatek) == false)
                {
                    // Released before returning, so a failed open does not keep the slot taken.
                    m_semafor.Release();
                    return null;
                }
                bPolaczenieZaOtwarto = true;
            }

            SqlCommand sqlKomenda = new SqlCommand(p_strKomenda, p_sqlPolaczenie.Connection);
            sqlKomenda.CommandType = CommandType.Text;
            sqlKomenda.CommandTimeout = CzasWykonaniaKomendy;
            SqlDataReader dataReader = null;
            string dataSetTable = "T";
            DataSet dsZwracany = new DataSet();
            try
            {
                
                if (CzyWieleTabel)
                {
                    SqlDataAdapter da = new SqlDataAdapter(sqlKomenda);
                    da.Fill(dsZwracany);
                }

                else
                {
                    dataReader = sqlKomenda.ExecuteReader(CommandBehavior.SingleResult);
                    dsZwracany.Tables.Add(dataSetTable);
                    dsZwracany.Tables[dataSetTable].Load(dataReader);
                }
            }
            catch (SqlException e)
            {
                // Both catch blocks release and then return, so the release at the end runs only
                // on success, and every path releases exactly once. The finally block still closes
                // the connection and reader after a catch.
                m_semafor.Release();

                if (p_bCzyObsluzycWyjatek)
                {
                    MessageBox.Show(e.ToString(), Wspolne.Napis("Pobranie danych z bazy"));
                }
                return null;
            }
            catch (Exception)
            {
                m_semafor.Release();
                return null;
            }
            finally
            {
                 if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed)
                {
                    if (bPolaczenieZaOtwarto)
                    {
                        p_sqlPolaczenie.Close();
                    }
                }
                if (dataReader != null && !dataReader.IsClosed)
                {
                    dataReader.Close();
                }
            }
            
            m_semafor.Release();

            return dsZwracany;
        }
        #endregion

        #region Wykonaj
        /// <summary>
        /// Returns the count from ExecuteNonQuery, which is -1 for statements that report no row
        /// count, or -100 when the connection cannot be opened. Open is asked to handle its own
        /// exceptions.
        /// </summary>
        static public int Wykonaj(SqlPolaczenieInstallHelpera p_sqlPolaczenie, string p_strKomenda)
        {
            Boolean bPolaczenieZaOtwarto = false;
            if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
            {
                if(p_sqlPolaczenie.Open(true) == false)
                {
                    return -100;
                }
                bPolaczenieZaOtwarto = true;
            }

            SqlCommand sqlKomenda = new SqlCommand(p_strKomenda, p_sqlPolaczenie.Connection);
            sqlKomenda.CommandType = CommandType.Text;
            sqlKomenda.CommandTimeout = CzasWykonaniaKomendy;

            int iWynik = 0;
            try
            {
                iWynik = sqlKomenda.ExecuteNonQuery();                
            }
            catch (SqlException)
            {
                // Passed on, so a failed delete or commit of the update's temporary files stops
                // the update instead of being taken for success.
                throw;
            }
            finally
            {
                if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed)
                {
                    if (bPolaczenieZaOtwarto)
                    {
                        p_sqlPolaczenie.Close();
                    }
                }
            }
            return iWynik;
        }
        #endregion

        #region WartoscZwracana
        /// <summary>
        /// Reads the first column of the first row of the first table. The codes are -9999 for a
        /// null set, -9998 for no tables, -9997 for no rows, -9996 for no columns, -9995 for DBNull
        /// and -9994 for any value that is not a boxed Int32; for example, a bigint arrives as a
        /// long and gives -9994.
        /// </summary>
        static public Int64 WartoscZwracana(DataSet DSTEMP)
        {
            if (DSTEMP == null)
            {
                return -9999;
            }

            if (DSTEMP.Tables.Count == 0)
            {
                return -9998;
            }

            if (DSTEMP.Tables[0].Rows.Count == 0)
            {
                return -9997;
            }

            if (DSTEMP.Tables[0].Rows[0].ItemArray.Length == 0)
            {
                return -9996;
            }

            object oZwrot = DSTEMP.Tables[0].Rows[0].ItemArray[0];

            if (oZwrot is DBNull)
            {
                return -9995;
            }else if(oZwrot is int )
            {
                    return Int2Int(oZwrot);
            }

            else
            {
                return -9994;
            }

        }
        #endregion
        
        #region EdytujPlik
        static public int EdytujPlik(SqlPolaczenieInstallHelpera p_sqlPolaczenie, int p_iPLK_ID, string p_strPLK_Nazwa, int p_iPLK_PLRID, byte[] p_tabbyPLK_Tresc, string hashPliku, string wersja)
        {
            // The name is passed unescaped as a parameter; a null name is passed as an empty
            // string.
            p_strPLK_Nazwa = p_strPLK_Nazwa ?? "";

            // Only the procedure name is set here; WykonajProcedure attaches the connection and
            // sets the StoredProcedure command type.
            SqlCommand sqlKomenda = new SqlCommand("spPLK_EdytujPlik");

            sqlKomenda.Parameters.Add("@PLK_ID", SqlDbType.Int);
            sqlKomenda.Parameters.Add("@PLK_Nazwa", SqlDbType.NVarChar);
            sqlKomenda.Parameters.Add("@PLK_PLRID", SqlDbType.Int);
            sqlKomenda.Parameters.Add("@PLK_Tresc", SqlDbType.Image);
            sqlKomenda.Parameters.Add("@PLK_Hash", SqlDbType.NChar);
            sqlKomenda.Parameters.Add("@PLK_Wersja", SqlDbType.NChar);
        

            // WykonajProcedure reads this parameter as the result. The result is -1 on a SQL error
            // and -100 when the connection cannot be opened.
            sqlKomenda.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
            sqlKomenda.Parameters["@RETURN_VALUE"].Direction = ParameterDirection.ReturnValue;

            sqlKomenda.Parameters["@PLK_ID"].Value = p_iPLK_ID;
            sqlKomenda.Parameters["@PLK_Nazwa"].Value = p_strPLK_Nazwa;
            sqlKomenda.Parameters["@PLK_PLRID"].Value = p_iPLK_PLRID;
            sqlKomenda.Parameters["@PLK_Tresc"].Value = p_tabbyPLK_Tresc;
            sqlKomenda.Parameters["@PLK_Hash"].Value = hashPliku;
            sqlKomenda.Parameters["@PLK_Wersja"].Value = wersja;

            return WykonajProcedure(p_sqlPolaczenie, sqlKomenda);
        }
        #endregion 

        #region EdytujRaportDevEx
        public static Int32 EdytujRaportDevEx(SqlPolaczenieInstallHelpera p_sqlPolaczenie, string pNazwaRaportu, string pNazwaUzytkownika, Byte[] Plik, Boolean czyDomyslny, Boolean czyWbudowany, bool czyWymuszonaZmianaDomyslnosci, Boolean czyUkryty, Boolean czyWymuszonaZmianaUkryty, Boolean Usuwanie)
        {

            SqlCommand sqlKomenda = new SqlCommand("spRAD_EdytujRaportDevEx");

            sqlKomenda.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
            sqlKomenda.Parameters["@RETURN_VALUE"].Direction = ParameterDirection.ReturnValue;

            sqlKomenda.Parameters.Add("@RAD_NazwaRaportu", SqlDbType.NVarChar, 200);
            sqlKomenda.Parameters.Add("@RAD_Nazwa", SqlDbType.NVarChar, 200);
            sqlKomenda.Parameters.Add("@RAD_Plik", SqlDbType.Image);
            sqlKomenda.Parameters.Add("@RAD_CzyDomyslny", SqlDbType.Bit);
            sqlKomenda.Parameters.Add("@RAD_CzyWbudowany", SqlDbType.Bit);
            sqlKomenda.Parameters.Add("@CzyUsuwanie", SqlDbType.Bit);
            sqlKomenda.Parameters.Add("@czyWymuszonaZmianaDomyslnosci", SqlDbType.Bit);
            sqlKomenda.Parameters.Add("@RAD_CzyUkryty", SqlDbType.Bit);
            sqlKomenda.Parameters.Add("@czyWymuszonaZmianaUkryty", SqlDbType.Bit);


            // Both names are bound unescaped, with null as an empty string, as in EdytujPlik.
            sqlKomenda.Parameters["@RAD_NazwaRaportu"].Value = pNazwaRaportu ?? "";
            sqlKomenda.Parameters["@RAD_Nazwa"].Value = pNazwaUzytkownika ?? "";
            sqlKomenda.Parameters["@RAD_Plik"].Value = Plik;
            // These three bits are bound as 1 or 0, while the three below are bound as booleans;
            // both forms map to bit.
            sqlKomenda.Parameters["@RAD_CzyDomyslny"].Value = (czyDomyslny) ? 1 : 0;
            sqlKomenda.Parameters["@RAD_CzyWbudowany"].Value = (czyWbudowany) ? 1 : 0;
            sqlKomenda.Parameters["@CzyUsuwanie"].Value = (Usuwanie) ? 1 : 0;
            sqlKomenda.Parameters["@czyWymuszonaZmianaDomyslnosci"].Value = czyWymuszonaZmianaDomyslnosci;
            sqlKomenda.Parameters["@RAD_CzyUkryty"].Value = czyUkryty;
            sqlKomenda.Parameters["@czyWymuszonaZmianaUkryty"].Value = czyWymuszonaZmianaUkryty;

            return WykonajProcedure(p_sqlPolaczenie,  sqlKomenda);
        }
        #endregion

        #region NaprawBazePoAktualizacji
        /// <summary>
        /// Runs through PobierzDataSetNiezaleznie, so it does not wait for the semaphore. Errors
        /// are shown in a message box and the returned data is dropped. The text starts with exec,
        /// so no READ UNCOMMITTED prefix is added.
        /// </summary>
        public static void NaprawBazePoAktualizacji(SqlPolaczenieInstallHelpera polaczenie) {

            var komenda = "exec spNaprawBazePoAktualizacji ";

            PobierzDataSetNiezaleznie(new SqlPolaczenieInstallHelpera(), komenda, true);
        
        }
        #endregion
        #region UsunPlikiTymczasoweAktualizacji
        /// <summary>
        /// This method and the next run through Wykonaj, so the row count is dropped and a
        /// SqlException reaches the caller.
        /// </summary>
        public static void UsunPlikiTymczasoweAktualizacji(SqlPolaczenieInstallHelpera polaczenie)
        {
            var komenda = String.Format("exec spPLK_UsunTymczasowePlikiAktualizacji");
            Wykonaj(polaczenie, komenda);
        }
        public static void ZatwierdzPlikiTymczasoweAplikacji(SqlPolaczenieInstallHelpera polaczenie)
        {
            var komenda = String.Format("exec spPLK_ZatwierdzPlikiTymczasoweAktualizacji");
            Wykonaj(polaczenie, komenda);
        }
        /// <summary>
        /// Uses a new connection object and goes through the semaphore. The text starts with
        /// select, so the READ UNCOMMITTED prefix is added.
        /// </summary>
        public static DataSet PobierzSkrotyPlikow()
        {
            string komenda = String.Format("select * from dbo.fnPLK_PobierzSkrotyPlikow()");
            return PobierzDataSet(new SqlPolaczenieInstallHelpera(), komenda);
        }
        public static DataSet PobierzPlik(string nazwa)
        {
            // The name is escaped with Str before it is inlined, so a'b.dll is sent as 'a''b.dll'.
            string komenda = String.Format("select * from fnPLK_PobierzPlik('{0}')", Str(nazwa));
            return PobierzDataSet(new SqlPolaczenieInstallHelpera(), komenda);
        }
        #endregion
        #region StartBazy
        public static int StartBazy(SqlPolaczenieInstallHelpera p_sqlPolaczenie)
        {
            string zapytanie = @"declare @i int exec @i=spStartBazyDanych select @i as Wynik";
            return (int)WartoscZwracana(PobierzDataSet(p_sqlPolaczenie, zapytanie));
        }
        #endregion
       
    }
}
