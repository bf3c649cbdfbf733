/*
 * Finds SQL Server instances on the network and lists the user databases on a chosen server.
 * ZaladujListeSerwerow fills two parallel lists from the SQL Server enumerator, one with full
 * server\instance names and one with instance names alone. UstawParametrySerwera stores the server
 * and login that ZaladujListeBaz later uses to connect to master and read sys.databases into
 * _BazySQL, minus the four system databases. Connection or query failures are shown in a message
 * box and reported as a false return.
 */
using System;
using System.Collections.Generic;


using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace TorroVex
{
    public class SQLServer
    {

        /// <summary>
        /// Both lists use the same index for the same enumerated instance; _SerwerySQL holds only
        /// the instance name, which is empty for a default instance.
        /// </summary>
        public List<string> _SerwerySQL=new List<string>();
        public List<string> _PelneSerwerySQL = new List<string>();

        public List<string> _BazySQL=new List<string>();

        public SQLServer()
        {
        }

        public void ZaladujListeSerwerow()
        {
            
            // Also clears _BazySQL, so after a server reload there is no database list until
            // ZaladujListeBaz runs again.
            _SerwerySQL.Clear();
            _PelneSerwerySQL.Clear();
            _BazySQL.Clear();

            System.Data.Sql.SqlDataSourceEnumerator l_instance = System.Data.Sql.SqlDataSourceEnumerator.Instance;
            // GetDataSources searches the network and blocks until it returns; its columns are
            // ServerName, InstanceName, IsClustered and Version, so indexes 0 and 1 below are the
            // server and the instance.
            DataTable l_table = l_instance.GetDataSources();

            string l_strNazwaSerwera;
            foreach (System.Data.DataRow l_row in l_table.Rows)
            {
                // Example: ServerName "HOST" with InstanceName "EXPRESS" adds "HOST\EXPRESS" and
                // "EXPRESS"; with an empty InstanceName it adds "HOST" and "".
                l_strNazwaSerwera = l_row[0].ToString();
                if (l_row[1].ToString().Trim().Length > 0)
                    l_strNazwaSerwera += "\\" + l_row[1].ToString().Trim();
                _PelneSerwerySQL.Add(l_strNazwaSerwera);
                _SerwerySQL.Add(l_row[1].ToString().Trim());
            }
        }

        public bool ZaladujListeBaz()
        {

            DataTable l_table = new DataTable();

            SqlConnection l_SqlConnection = new SqlConnection();

            string l_strConnectionString;


            try
            {
                l_strConnectionString = string.Empty;
                // A non-empty password selects SQL authentication; otherwise the user name, "sa"
                // unless UstawParametrySerwera replaced it, is written as the Integrated Security
                // value.
                if(m_strPassword.Trim().Length>0)
                    l_strConnectionString = string.Format(@"Data Source={0};Initial Catalog=master;Persist Security Info=True;User ID={1};Password={2};Connect Timeout = 15",
                        m_strDataSource.Trim(), m_strUserName.Trim(), m_strPassword.Trim());
                else
                    l_strConnectionString = string.Format(@"data source={0};database=master;persist security info=True;Integrated Security={1};Connect Timeout = 15",
m_strDataSource.Trim(), m_strUserName.Trim());

                // Any failure while building or opening the connection shows its message and
                // returns false before _BazySQL is touched, so the previous list stays as it was.
                l_SqlConnection = new SqlConnection(l_strConnectionString);
                l_SqlConnection.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }


            SqlCommand l_SqlCommand = new SqlCommand("SELECT name FROM sys.databases", l_SqlConnection);

            l_SqlCommand.CommandType = CommandType.Text;
            l_SqlCommand.CommandTimeout = 60;
            SqlDataReader l_SqlDataReader;
            try
            {

                // A failed query also returns false, and the finally block closes the connection
                // on both the success and the failure path.
                l_SqlDataReader = l_SqlCommand.ExecuteReader();
                l_table.Load(l_SqlDataReader);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                l_SqlConnection.Close();
            }

            // Cleared only after a successful read, then refilled in the order the server returned
            // the rows.
            _BazySQL.Clear();

            // Names left out of the result: the four system databases; List.Contains compares
            // strings case-sensitively.
            List<string> l_liBusinessDatabase = new List<string>();
            l_liBusinessDatabase.Add("master");
            l_liBusinessDatabase.Add("tempdb");
            l_liBusinessDatabase.Add("model");
            l_liBusinessDatabase.Add("msdb");

            String l_strNazwaBazy;
            foreach (System.Data.DataRow l_row in l_table.Rows)
            {
                l_strNazwaBazy=l_row.ItemArray[0].ToString().Trim();
                if(!l_liBusinessDatabase.Contains(l_strNazwaBazy))_BazySQL.Add(l_strNazwaBazy);
            }
            return true;
        }

        /// <summary>
        /// Only stores the three values and returns true in every case; they are trimmed and
        /// checked only when ZaladujListeBaz builds its connection string.
        /// </summary>
        public bool UstawParametrySerwera(string p_strServerName, string p_strUserName, string p_strPassword)
        {
            m_strDataSource = p_strServerName;
            m_strUserName = p_strUserName;
            m_strPassword = p_strPassword;
            return true;
        }


        private string m_strDataSource = string.Empty;
        private string m_strUserName = "sa";
        private string m_strPassword = string.Empty;

    }
}
