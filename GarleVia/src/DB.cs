/*
 * Builds connection strings for a SQL Server database from server, user, password and database
 * name, and exposes fixed timeout values. The four-argument overload only forwards to the
 * five-argument one with the application name GarleViaStart, so both go through the same
 * formatting.
 */
using System;
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class DB
    {
        #region propsy
        /// <summary>
        /// timeout ecsecutowania zapytań
        /// </summary>
        public static Int32 _TimeoutExec
        {
            get { return 10000; } //10 sekund
        }
        /// <summary>
        /// timeout łączenia z bazą
        /// </summary>
        public static Int32 _TimeoutConnect
        {
            get { return 30; }
        }
        #endregion
        #region s_GetConnString
        /// <summary>
        /// zwraca connectstring
        /// </summary>
        public static string GetConnString(string p_strServer,
         string p_strUser, string p_strPass, string p_strDBName)
        {
            return GetConnString(p_strServer, p_strUser, p_strPass, p_strDBName, "GarleViaStart");
        }
        /// <summary>
        /// zwraca connectstring
        /// </summary>
        public static string GetConnString(string p_strServer, string p_strUser, string p_strPass, string p_strDBName, string p_strApplicationName)
        {

            string _Conn = string.Empty;

            // A password that is empty or only whitespace selects the second format, which writes
            // the user argument into Integrated Security instead of User ID. A null password
            // throws here, because Trim is called on it.
            if (p_strPass.Trim().Length > 0)
            {
                _Conn = String.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3};Application Name=ZALTARENTxtEd;Connect Timeout = 30",
                 p_strServer.Trim(),
                 p_strDBName,
                 p_strUser.Trim(),
                 p_strPass.Trim()
                );

            }
            else
            {
                _Conn = String.Format("data source={0};database={1};persist security info=True;Integrated Security={2};Application Name=ZALTARENTxtEd;Connect Timeout = 30",
                p_strServer.Trim(),
                p_strDBName,
                p_strUser.Trim()
                );

            }

            // Appends Application Name and Connect Timeout a second time, from the argument and
            // _TimeoutConnect, so with 30 the string gains ';Connect Timeout=30' after keys the
            // format already set. The database name is inserted untrimmed in both branches.
            _Conn += String.Format(";Application Name={0}; Connect Timeout={1}", p_strApplicationName, _TimeoutConnect.ToString());

            return _Conn;
        }
        #endregion

    }

}
