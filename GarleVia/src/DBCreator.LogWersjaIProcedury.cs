/*
 * Records installation events, reads the SQL Server version and edition, and runs two database
 * start-up procedures, all over a connection the caller has already opened. Each method builds its
 * SQL text, runs it with DB._TimeoutExec as the timeout and logs its start and finish through Log.
 * On any failure it throws a new Exception whose message carries the inner message and the SQL
 * text. VersionRead keeps its results in the static fields m_strVersion and m_strEdition, which
 * the whole class shares. CreateFKFromApp stands apart: it reads a live table and hands it, with
 * the matching definition from LoadTables, to UpdateTableFKs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace GarleVia
{
    public partial class DBCreator
    {
        /// <summary>
        /// Year prefix for the Wersja value that InsertIntoLogInstalacji writes for every event
        /// other than "DB Read"; it is public and static, so any caller can change it before
        /// logging.
        /// </summary>
        public static int _Year = 2021;

        /// <summary>
        /// Ensures LogInstalacji exists, then adds one row for p_strZdarzenia with the server's
        /// current time, object type 'DB' and the connection's current database as Obiekt. It
        /// returns true on success and never returns false; failures surface only as the wrapped
        /// exception.
        /// </summary>
        public static bool InsertIntoLogInstalacji(SqlConnection p_sqlOpenConn, string p_strZdarzenia)
        {
            Log.Get().Zlog(String.Format("Insert into log - started"));
            string strSQL = string.Empty;
            try
            {
                string l_dtVersionDivider = string.Empty;
                string strAssemblyVersion = string.Empty;
                if (p_strZdarzenia == "DB Read")
                {
                    DateTime now = DateTime.Now;
                    // A "DB Read" event is stamped with the local clock as yyyyMMddHHmmss, each
                    // part zero-padded, so 9 h 5 min 3 s becomes "090503" in the last six digits;
                    // the 14-digit result fits the bigint Wersja column.
                    l_dtVersionDivider = now.Year.ToString("D4") + now.Month.ToString("D2") + now.Day.ToString("D2") + now.Hour.ToString("D2") + now.Minute.ToString("D2") + now.Second.ToString("D2");
                }
                else
                {
                    // Any other event is stamped from the product version of S4HdbStart.exe in the
                    // start-up folder; a missing file or an empty version string ends in the catch
                    // below.
                    FileVersionInfo l_FileVersionInfo = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, "S4HdbStart.exe"));
                    strAssemblyVersion = l_FileVersionInfo.ProductVersion;
                    string[] l_arrVersion = strAssemblyVersion.Split('.');
                    string year = _Year.ToString();
                    // The stamp is _Year, then the last dot-separated part of the product version,
                    // then six zeros: a version ending in ".45" gives "2021" + "45" + "000000" =
                    // "202145000000". It is passed as a string and converted to bigint by the
                    // server, so a non-numeric last part makes the insert fail.
                    l_dtVersionDivider = year + l_arrVersion[l_arrVersion.Length - 1] + "000000";
                }
                {
                    // One batch both creates and inserts: CREATE TABLE runs only when sys.tables
                    // has no table named LogInstalacji, so later calls only insert, and the row
                    // values travel as parameters rather than being spliced into the text.
                    strSQL = "\r\n" 
+ "if not exists (select * from sys.tables where name = 'LogInstalacji') \r\n" 
+ "begin \r\n" 
+ "	CREATE TABLE [dbo].[LogInstalacji]( \r\n" 
+ "		[IDZapisu] [bigint] IDENTITY(1,1) NOT NULL, \r\n" 
+ "		[Czas] [datetime] NOT NULL, \r\n" 
+ "		[Wersja] [bigint] NOT NULL, \r\n" 
+ "		[TypObiektu] [nvarchar](5) NOT NULL, \r\n" 
+ "		[Obiekt] [nvarchar](255) NOT NULL, \r\n" 
+ "		[Zdarzenie] [nvarchar](512) NOT NULL \r\n" 
+ "	) ON [PRIMARY] \r\n" 
+ "	ALTER TABLE [dbo].[LogInstalacji] ADD  DEFAULT (getdate()) FOR [Czas] \r\n" 
+ "end \r\n" 
+ "\r\n" 
+ "INSERT INTO LogInstalacji\r\n" 
+ "           ([Czas]\r\n" 
+ "           ,[Wersja]\r\n" 
+ "           ,[TypObiektu]\r\n" 
+ "           ,[Obiekt]\r\n" 
+ "           ,[Zdarzenie])\r\n" 
+ "     VALUES\r\n" 
+ "           (getdate()\r\n" 
+ "           ,@Wersja\r\n" 
+ "           ,'DB'\r\n" 
+ "           ,@Obiekt\r\n" 
+ "           ,@Zdarzenie)\r\n";
                    SqlCommand l_cmd = new SqlCommand(strSQL, p_sqlOpenConn) { CommandTimeout = DB._TimeoutExec };
                    l_cmd.Parameters.AddWithValue("@Wersja", l_dtVersionDivider ?? string.Empty);
                    l_cmd.Parameters.AddWithValue("@Obiekt", p_sqlOpenConn.Database ?? string.Empty);
                    l_cmd.Parameters.AddWithValue("@Zdarzenie", p_strZdarzenia ?? string.Empty);
                    l_cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Only the inner message is copied into the new exception, followed by the SQL
                // text; the caught exception is not attached as InnerException.
                throw new Exception("cannot insert into log \r\ndetails:\r\n"+ex.Message+ "\r\n"+strSQL);
            }
            Log.Get().Zlog(String.Format("Insert into log - finished"));
            return true;
        }

        /// <summary>
        /// Results of VersionRead, for example "15.0" and "DEVELOPER". Each stays empty until a
        /// parse succeeds and keeps its last value when a later read cannot be parsed.
        /// </summary>
        static string m_strVersion = string.Empty;
        static string m_strEdition = string.Empty;

        /// <summary>
        /// Compares the live table p_strTable with its definition and updates its foreign keys. The
        /// definition is looked up by the upper-cased first three letters, so
        /// "zgn_ZywienieGrupyNazwy" uses key "ZGN". A name shorter than three characters throws
        /// from Substring, and a prefix missing from the list throws KeyNotFoundException. The
        /// result is whatever UpdateTableFKs returns.
        /// </summary>
        public static bool CreateFKFromApp(SqlConnection p_sqlConnSA, string p_strTable)
        {
            DBReader l_reader = new DBReader();
            SortedList<string, DBTable> l_hashTables = LoadTables();
            DBTable tblSrc = l_reader.ReadTable(p_strTable, p_sqlConnSA, false);
            DBTable tblDest = l_hashTables[p_strTable.ToUpper().Substring(0, 3)];
            return (UpdateTableFKs(p_sqlConnSA, tblSrc, tblDest, false));
        }

        public static bool VersionRead(SqlConnection p_sqlOpenConn)
        {
            Log.Get().Zlog(String.Format("Read version - started"));
            string strSQL = string.Empty;
            try
            {

                {
                    strSQL = "select @@version as V";
                    SqlCommand l_cmd = new SqlCommand(strSQL, p_sqlOpenConn) { CommandTimeout = DB._TimeoutExec, CommandType = CommandType.Text };
                    DataTable dtInfoDB = new DataTable();
                    dtInfoDB.Load(l_cmd.ExecuteReader());
                    if (dtInfoDB != null)
                    {
                        if (dtInfoDB.Rows.Count == 1)
                        {
                            string strV = dtInfoDB.Rows[0]["V"].ToString();
                            Log.Get().Zlog(strV);
                            string[] arrLinie = strV.Split(new char[] { '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                            if (arrLinie.Length > 0 && arrLinie[0].IndexOf('-') >= 0)
                            {
                                // The first line carries the version after the first " - " (or
                                // the first '-' if there is none); only major.minor is kept,
                                // e.g. "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5" gives "15.0".
                                int iSep = arrLinie[0].IndexOf(" - ");
                                string strWersja = arrLinie[0].Substring(iSep >= 0 ? iSep + 3 : arrLinie[0].IndexOf('-') + 1).Trim();
                                string[] arrObWersja = strWersja.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                                if (arrObWersja.Length > 1)
                                {
                                    strWersja = arrObWersja[0] + "." + arrObWersja[1];
                                    m_strVersion = strWersja;
                                }
                            }
                            // The edition comes from the fourth non-empty line after splitting on
                            // CR, LF and tab. The text before " Edition" is taken and upper-cased,
                            // so "Developer Edition (64-bit)" gives "DEVELOPER".
                            if (arrLinie.Length > 3 && arrLinie[3].IndexOf(" Edition") > -1)
                            {
                                string strEdycja = arrLinie[3].Substring(0, arrLinie[3].IndexOf(" Edition")).Trim();
                                m_strEdition = strEdycja.ToUpper();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("cannot read version \r\ndetails:\r\n" + ex.Message + "\r\n" + strSQL);
            }
            Log.Get().Zlog(String.Format("Read version - finished"));
            return true;
        }

        /// <summary>
        /// Runs spStartBazyDanych and reads its return code, reading a null code as 0. A code of
        /// zero or below is returned at once, so the "finished" log line is written only when the
        /// code is positive or the result lacks exactly one row; in those cases the method returns
        /// 0.
        /// </summary>
        private static int UruchomStartBazyDanych(SqlConnection p_sqlOpenConn)
        {
            Log.Get().Zlog(String.Format("spStartBazyDanych - started"));
            string strSQL = string.Empty;
            try
            {
                strSQL = "declare @i int exec @i=spStartBazyDanych select isnull(@i,0) as V";
                SqlCommand l_cmd = new SqlCommand(strSQL, p_sqlOpenConn) { CommandTimeout = DB._TimeoutExec, CommandType = CommandType.Text };
                DataTable dtInfoDB = new DataTable();
                dtInfoDB.Load(l_cmd.ExecuteReader());
                if (dtInfoDB != null)
                {
                    if (dtInfoDB.Rows.Count == 1)
                    {
                        int iErrNo = Convert.ToInt32(dtInfoDB.Rows[0]["V"]);
                        if (iErrNo <= 0)
                            return iErrNo;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("cannot execute start DB procedure \r\ndetails:\r\n" + ex.Message + "\r\n" + strSQL);
            }
            Log.Get().Zlog(String.Format("spStartBazyDanych - finished"));
            return 0;
        }

        /// <summary>
        /// Same pattern as UruchomStartBazyDanych, for spNaprawBazePoAktualizacji: codes of zero or
        /// below come back unchanged, and a positive code is reported as 0.
        /// </summary>
        private static int UruchomNaprawBazePoAktualizacji(SqlConnection p_sqlOpenConn)
        {
            Log.Get().Zlog(String.Format("spNaprawBazePoAktualizacji - started"));
            string strSQL = string.Empty;
            try
            {
                strSQL = "declare @i int exec @i=spNaprawBazePoAktualizacji select isnull(@i,0) as V";
                SqlCommand l_cmd = new SqlCommand(strSQL, p_sqlOpenConn) { CommandTimeout = DB._TimeoutExec, CommandType = CommandType.Text };
                DataTable dtInfoDB = new DataTable();
                dtInfoDB.Load(l_cmd.ExecuteReader());
                if (dtInfoDB != null)
                {
                    if (dtInfoDB.Rows.Count == 1)
                    {
                        int iErrNo = Convert.ToInt32(dtInfoDB.Rows[0]["V"]);
                        if (iErrNo <= 0)
                            return iErrNo;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("cannot execute fix DB procedure  \r\ndetails:\r\n" + ex.Message + "\r\n" + strSQL);
            }
            Log.Get().Zlog(String.Format("spNaprawBazePoAktualizacji - finished"));
            return 0;
        }
    }
}
