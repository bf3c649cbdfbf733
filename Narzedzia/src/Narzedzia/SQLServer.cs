/*
 * Reads SQL Server metadata for connection setup. The enumerator lists visible servers. Once
 * UstawParametrySerwera has stored the server, user and password, ZaladujListeBaz fills _BazySQL
 * with user databases read from master, and PodajListeStanowisk queries the given database for a
 * station list. Connection strings change form depending on whether a trimmed password is present.
 * Failures go through Wyjatki.Obsluz and reach the caller as null or false rather than as
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace Narzedzia
{
	public class SQLServer
	{
		private string m_strDataSource = string.Empty;
		private string m_strUserName = "sa";
		private string m_strPassword = string.Empty;

        /// <summary>
        /// _SerwerySQL holds bare instance names, possibly empty, while _PelneSerwerySQL holds the
        /// matching server or server\instance string at the same index.
        /// </summary>
        public List<string> _SerwerySQL = new List<string>();
        public List<string> _PelneSerwerySQL = new List<string>();
        public List<string> _BazySQL = new List<string>(); 

		public SQLServer()
		{
		}

		public void ZaladujListeSerwerow()
		{
            _SerwerySQL.Clear();
            _PelneSerwerySQL.Clear();
            _BazySQL.Clear();
			System.Data.Sql.SqlDataSourceEnumerator instance = System.Data.Sql.SqlDataSourceEnumerator.Instance;
  
            // In each row the first column is the server name and the second is the instance name,
            // as the enumerator returns them.
            DataTable table = instance.GetDataSources(); 
            string Pelny;
            foreach (DataRow row in table.Rows)
            {
                Pelny = row[0].ToString() ;
                // Example: server SRV with instance SQL gives SRV\SQL; a blank instance gives just
                // SRV.
                if (row[1].ToString().Trim().Length > 0)
                    Pelny = Pelny + "\\" + row[1].ToString().Trim();
                _PelneSerwerySQL.Add(Pelny);
                _SerwerySQL.Add(row[1].ToString().Trim());
            }
 		}

		public DataSet PodajListeStanowisk(string p_strNazwaBazy, bool p_bCzyWszystkieStanowiska)
		{
			
			SqlConnection conn = new SqlConnection();
			SqlDataReader reader= null;
			DataSet dataSet = null;
			string connString;
			try
			{
				connString = string.Empty;
				// With a password, the string names the user and password; without one, it uses
				// the Integrated Security form, whose value is filled from the user name field.
				if(m_strPassword.Trim().Length > 0)
				{
					connString = string.Format("Data Source={0};Initial Catalog={3};Persist Security Info=True;User ID={1};Password={2};"+ 
						"Connect Timeout = 120", m_strDataSource.Trim(),m_strUserName.Trim(),m_strPassword.Trim(), p_strNazwaBazy);
				}
				else
				{
					connString = string.Format("data source={0};database={3};persist security info=True;Integrated Security={1};" + 
						"Connect Timeout = 120", m_strDataSource.Trim(),m_strUserName.Trim(),m_strPassword.Trim(), p_strNazwaBazy);

				}
				conn = new SqlConnection(connString); 
			}
			catch(Exception ex)
			{
				Wyjatki.Obsluz(ex);
				return null;
			}
			string strQuery = string.Empty;

            // Limits the list to venues of stations that wrote LOG_LOTID 12 entries with an
            // operator in the last 30 days, excluding station 1. Those stations go into @stas, and
            // their venues, reached through the SSP and SSG tables, go into @loks, which the main
            // query later joins on.
            if (!p_bCzyWszystkieStanowiska)
            {
                strQuery += @"
declare @dt smalldatetime 
set @dt = getdate()
set @dt = dateadd(day,-30,@dt)

declare @stas table (stas_id int primary key)

insert into @stas SELECT DISTINCT LOG_STAID
    FROM LOG_LOG with (nolock) 
    WHERE LOG_LOTID = 12
        AND LOG_STAID <> 1
        AND LOG_OPRID IS NOT NULL 
        AND LOG_Czas > @dt

declare @loks table (loks_id int primary key)

insert into @loks select distinct SSG_LOKID
from @stas
join STA_Stanowiska with (nolock) on STA_ID = STAS_ID
join SSP_StanowiskaSprzedazy with (nolock) on SSP_ID = STA_SSPID
join SSG_StanowiskaSprzedazyGrupy with (nolock) on SSG_ID = SSP_SSGID";
            }
            // Returns one row per station number; max over the joined names picks a single label
            // such as 'station -> point -> group -> venue' when a number repeats.
            strQuery += @"
SELECT  
    STA_Nr as Numer,
    max(STA_Nazwa + ' -> ' + SSP_Nazwa + ' -> ' + SSG_Nazwa + ' -> '  + LOK_Nazwa) as Nazwa 
FROM STA_Stanowiska with (nolock) 
    JOIN dbo.SSP_StanowiskaSprzedazy with (nolock)  ON SSP_ID = STA_SSPID 
    JOIN dbo.SSG_StanowiskaSprzedazyGrupy with (nolock)  ON SSG_ID = SSP_SSGID 
    JOIN dbo.LOK_Lokale with (nolock)  ON LOK_ID = SSG_LOKID ";

            if (!p_bCzyWszystkieStanowiska)
            {
                strQuery += " join @loks on loks_id =LOK_ID ";
            }

            strQuery += @" group by STA_NR
ORDER BY STA_Nr";


     

            SqlCommand comm = new SqlCommand(strQuery, conn);
			
			comm.CommandType = System.Data.CommandType.Text;
			try
			{
				conn.Open();
			}
			catch(Exception ex)
			{
				Wyjatki.Obsluz(ex);
                return null;
            }

			try
			{
				reader = comm.ExecuteReader();
			}
			catch(Exception ex)
			{
                conn.Close();
                Wyjatki.Obsluz(ex);
                return null;
            }
			dataSet = new DataSet();
            dataSet.Tables.Add(new DataTable("T"));
			try
			{
                dataSet.Tables[0].Load(reader, LoadOption.OverwriteChanges);
			}
			catch(Exception ex)
			{
                conn.Close();
                Wyjatki.Obsluz(ex);
                return null;
            }
			conn.Close();
			// Marks the loaded rows Unchanged, so the returned table starts with no pending edits.
			dataSet.AcceptChanges();
			return dataSet;
			
		}

		public bool ZaladujListeBaz()
		{
			DataTable t = new DataTable();
			SqlConnection conn = new SqlConnection();	
			string connString;
			try
			{
				connString = string.Empty;
				if(m_strPassword.Trim().Length > 0)
				{
					connString = string.Format("Data Source={0};Initial Catalog=master;Persist Security Info=True;User ID={1};Password={2};"+ 
						"Connect Timeout = 15", m_strDataSource.Trim(),m_strUserName.Trim(),m_strPassword.Trim());
				}
				else
				{
					connString = string.Format("data source={0};database=master;persist security info=True;Integrated Security={1};" + 
						"Connect Timeout = 15", m_strDataSource.Trim(),m_strUserName.Trim());

				}
				conn = new SqlConnection(connString);
				conn.Open();
			}
			catch(Exception ex)
			{
				Wyjatki.Obsluz(ex);
				return false;
			}
			SqlCommand comm = new SqlCommand("SELECT name FROM sys.databases", conn);			
			comm.CommandType = System.Data.CommandType.Text;
            comm.CommandTimeout = 60000;
            SqlDataReader reader;
			try
			{
				reader = comm.ExecuteReader();
				t.Load(reader);
			}
			catch(Exception ex)
			{
				Wyjatki.Obsluz(ex);
				return false;
			}
			finally
			{
				conn.Close();
			}
			// The list is cleared only after the query succeeds, so a failed call leaves the
			// earlier database names in place.
			_BazySQL.Clear();
			List<string> DO_POMINIECIA = new List<string>();

			DO_POMINIECIA.Add("master");
			DO_POMINIECIA.Add("tempdb");
			DO_POMINIECIA.Add("model");
			DO_POMINIECIA.Add("msdb");

            string s;
			foreach (DataRow row in t.Rows)
			{
                s = row.ItemArray[0].ToString().Trim();    
                // Contains compares exactly, so only these four system database names, with this
                // exact casing, are skipped.
                if(!DO_POMINIECIA.Contains(s))
				    _BazySQL.Add(s);
			}
			return true;
		}

		/// <summary>
		/// Only stores the values: nothing is checked or connected, and it always returns true.
		/// Call it before loading databases or stations.
		/// </summary>
		public bool UstawParametrySerwera(string p_strServerName, string p_strUserName, string p_strPassword)
		{
			m_strDataSource = p_strServerName;
			m_strUserName = p_strUserName;
			m_strPassword = p_strPassword;
			return true;
		}
	}
}
