/*
 * Drops and rebuilds SQL Server schema objects during a database update: stored procedures,
 * functions, triggers and views are removed, tables are recreated with a new structure and their
 * rows copied across, and column descriptions, table objects and foreign keys are applied again.
 * Every method runs its SQL on the open connection the caller passes in, uses DB._TimeoutExec as
 * the command timeout and logs start and finish steps through Log.Get().Zlog. Most failures are
 * rethrown as a new Exception whose message carries the server's error text and the SQL that was
 * running. Where Wspolne._CzySemafor("SU") is true, some failures instead ask the user through a
 * Yes/No MessageBox whether to continue. The table methods take the old DBTable, or null when
 * there is none, and the new one, and keep no state of their own between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public partial class DBCreator
    {
        /// <summary>
        /// Drops every object that ReadObjectsList returns in a single batch: each script from
        /// GetDestroyStoredObjectScript is joined with CRLF into one command that is sent once.
        /// Unlike DestroyAllStoredObjects, any exception is swallowed and reported only by
        /// returning false, whether it comes from reading the list, building the scripts or running
        /// the batch. The "finished" log line is then not written.
        /// </summary>
        private static bool DestroyAllStoredObjectsAtOnce( SqlConnection p_sqlOpenConn )
        {
            Log.Get().Zlog(string.Format("Stored object destroying - started"));
            string strCom = String.Empty;
            try
            {
                DBReader dbr = new DBReader();
                DataTable dtSO = dbr.ReadObjectsList( p_sqlOpenConn );

                Log.Get().Zlog(string.Format("Destroing stored object preparing - started"));
                foreach ( DataRow dr in dtSO.Rows )
                {
                    // Types that GetDestroyStoredObjectScript does not handle produce an empty
                    // script, so they add only a blank line to the batch.
                    string destroyScript = GetDestroyStoredObjectScript(dr["name"].ToString(), dr["xtype"].ToString());

                    strCom += destroyScript + "\r\n";
                }
                Log.Get().Zlog(string.Format("Destroing stored object preparing - finished"));

                Log.Get().Zlog(string.Format("Destroing stored object executing - started"));
                // One failing statement makes ExecuteNonQuery throw, and the catch turns that into
                // false without saying which object failed.
                SqlCommand sqlCom = new SqlCommand(strCom, p_sqlOpenConn );
                sqlCom.CommandTimeout = DB._TimeoutExec;
                sqlCom.ExecuteNonQuery();
                Log.Get().Zlog(string.Format("Destroing stored object executing - finished"));
            }
            catch
            {
                return false;
            }
            Log.Get().Zlog(string.Format("Stored object destroying - finished"));

            return true;
        }

        /// <summary>
        /// Drops the objects from ReadObjectsList one command at a time, in the order the table
        /// returns them. The first failure stops the loop, and objects already dropped stay
        /// dropped. The exception thrown carries the server message plus the failing script, which
        /// is kept in strCom. It returns true when every drop ran and never returns false.
        /// </summary>
        private static bool DestroyAllStoredObjects( SqlConnection p_sqlOpenConn )
        {
            Log.Get().Zlog(string.Format("Stored object destroying - started"));
            string strCom = String.Empty;
            try
            {
                DBReader dbr = new DBReader();
                DataTable dtSO = dbr.ReadObjectsList( p_sqlOpenConn );

                foreach( DataRow dr in dtSO.Rows )
                {
                    Log.Get().Zlog(string.Format("Destroing stored object {0} - started", dr["name"].ToString()));
                    string destroyScript = GetDestroyStoredObjectScript(dr["name"].ToString(), dr["xtype"].ToString());

                    // strCom is kept only so the catch block can report the exact script that
                    // failed.
                    strCom = destroyScript;
                    SqlCommand sqlCom = new SqlCommand(destroyScript, p_sqlOpenConn );
                    sqlCom.CommandTimeout = DB._TimeoutExec;
                    sqlCom.ExecuteNonQuery();
                    Log.Get().Zlog(string.Format("Destroing stored object {0} - finished", dr["name"].ToString()));
                }
            }
            catch ( Exception e )
            {
                throw new Exception(String.Format("cannot destroy stored objects\r\ndetails:\r\n{0}\r\n{1}", e.Message, strCom));
            }
            Log.Get().Zlog(string.Format("Stored object destroying - finished"));

            return true;
        }

        /// <summary>
        /// Runs the same per-object loop as DestroyAllStoredObjects, but only for rows whose xtype
        /// text equals "TR", so procedures, functions and other listed objects are left in place.
        /// It writes the same "Stored object destroying" start and finish lines as that method.
        /// </summary>
        private static bool DestroyAllTriggers(SqlConnection p_sqlOpenConn)
        {
            Log.Get().Zlog(string.Format("Stored object destroying - started"));
            string strCom = String.Empty;
            try
            {
                DBReader dbr = new DBReader();
                DataTable dtSO = dbr.ReadObjectsList(p_sqlOpenConn);

                foreach (DataRow dr in dtSO.Rows)
                {
                    if (dr["xtype"].ToString() == "TR")
                    {
                        Log.Get().Zlog(string.Format("Destroing trigger {0} - started", dr["name"].ToString()));
                        string destroyScript = GetDestroyStoredObjectScript(dr["name"].ToString(), dr["xtype"].ToString());

                        strCom = destroyScript;
                        SqlCommand sqlCom = new SqlCommand(destroyScript, p_sqlOpenConn);
                        sqlCom.CommandTimeout = DB._TimeoutExec;
                        sqlCom.ExecuteNonQuery();
                        Log.Get().Zlog(string.Format("Destroing trigger {0} - finished", dr["name"].ToString()));
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("cannot destroy stored objects\r\ndetails:\r\n{0}\r\n{1}", e.Message, strCom));
            }
            Log.Get().Zlog(string.Format("Stored object destroying - finished"));

            return true;
        }

        /// <summary>
        /// Converts the raw xtype text into a DBStoredObjectTypes value through
        /// DBStoredObjectTypesHelper and passes it to the typed overload.
        /// </summary>
        private static string GetDestroyStoredObjectScript(string p_strName, string p_strType)
        {
            DBStoredObjectTypes typ = DBStoredObjectTypesHelper.GetTypByString(p_strType);
            return DBCreator.GetDestroyStoredObjectScript(p_strName, typ);
        }
        /// <summary>
        /// Builds a drop in the dbo schema that runs only when sys.objects or sys.triggers still
        /// lists the object, so dropping something already gone does nothing. P gets DROP
        /// PROCEDURE, FN, IF and TF share DROP FUNCTION, TR gets DROP TRIGGER, and any other type
        /// returns an empty string. For example, the name Calc with type FN gives an IF EXISTS
        /// check over the function types followed by DROP FUNCTION [dbo].[Calc].
        /// </summary>
        private static string GetDestroyStoredObjectScript(string p_strName, DBStoredObjectTypes typ)
        {
            string strScript = string.Empty;
            if (typ == DBStoredObjectTypes.P)
            {
                // The existence check also accepts type PC, and the function check below also
                // accepts FS and FT, so each guard is wider than the enum cases that reach it.
                strScript = string.Format(@"
IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{0}]') AND type in (N'P', N'PC'))
DROP PROCEDURE [dbo].[{0}]", p_strName);
            }
            else if (typ == DBStoredObjectTypes.FN || typ == DBStoredObjectTypes.IF || typ == DBStoredObjectTypes.TF)
            {
                strScript = string.Format(@"
IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{0}]') AND type in (N'FN', N'IF', N'TF', N'FS', N'FT'))
DROP FUNCTION [dbo].[{0}]", p_strName);
            }
            else if (typ == DBStoredObjectTypes.TR)
            {
                strScript = string.Format(@"
IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[{0}]'))
DROP TRIGGER [dbo].[{0}]", p_strName);
            }

            return strScript;
        }

        /// <summary>
        /// Drops every view from ReadViewsList in repeated passes. The names are read first, and a
        /// failure there throws at once. Each pass tries every remaining view. A drop that fails is
        /// only logged and stays in the list, so a view that could not go while others existed is
        /// tried again after they are gone. Passes stop when one removes nothing. Any views left
        /// over either raise an exception or, when Wspolne._CzySemafor("SU") holds, make the code
        /// ask the user whether to carry on.
        /// </summary>
        private static bool DestroyAllViews(SqlConnection p_sqlOpenConn)
        {
            Log.Get().Zlog(string.Format("Views destroying - started"));
            List<string> viewsList = new List<string>();
            try
            {
                DBReader dbr = new DBReader();
                DataTable dtSO = dbr.ReadViewsList(p_sqlOpenConn);

                foreach (DataRow dr in dtSO.Rows)
                {
                    viewsList.Add(dr["name"].ToString());
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Concat("cannot destroy Views\r\ndetails:\r\n", e.Message));
            }
            string strCom = string.Empty;
            // p1 holds the count at the start of a pass and p2 the count after it, so the loop
            // ends when a pass drops nothing. Example with 3 views: pass one drops 2 (p1 = 3, p2 =
            // 1), pass two drops the last (p1 = 1, p2 = 0), and pass three finds an empty list (p1
            // = 0, p2 = 0) and stops. With no views the test 0 != 0 is false and no pass runs.
            for (int p1 = 0, p2 = viewsList.Count; p1 != p2; p2 = viewsList.Count)
            {
                p1 = viewsList.Count;
                // The queue collects the views dropped successfully in this pass. They leave
                // viewsList only after the foreach, because changing the list while it is being
                // enumerated would throw.
                Queue<string> queueRetry = new Queue<string>();
                foreach (string viewName in viewsList)
                {
                    try
                    {
                        Log.Get().Zlog(string.Format("Destroing view {0} - started", viewName));
                        string destroyScript = string.Format(@"
IF  EXISTS (SELECT * FROM sys.views WHERE object_id = OBJECT_ID(N'[dbo].[{0}]'))
DROP VIEW [dbo].[{0}]", viewName);

                        strCom = destroyScript;

                        SqlCommand sqlCom = new SqlCommand(destroyScript, p_sqlOpenConn);
                        sqlCom.CommandTimeout = DB._TimeoutExec;
                        sqlCom.ExecuteNonQuery();
                        queueRetry.Enqueue(viewName);
                        Log.Get().Zlog(string.Format("Destroing view {0} - finished", viewName));
                    }
                    catch (Exception e)
                    {
                        // A failed drop is not rethrown: the view stays in viewsList and is tried
                        // again in the next pass, if that pass runs.
                        Log.Get().Zlog(string.Format("Destroing view {0} - add to retry queue\r\ndetails:\r\n{1}\r\n{2}", viewName, e.Message, strCom));
                    }
                }

                while (queueRetry.Count > 0)
                {
                    string strDroppedView = queueRetry.Dequeue();
                    viewsList.Remove(strDroppedView);
                }

            }
            // Reached when a full pass dropped nothing while views remained. Answering No, or
            // running without the "SU" semaphore, throws with the number of views left. Answering
            // Yes returns true with those views still in the database.
            if (viewsList.Count > 0)
            {
                if (Wspolne._CzySemafor("SU"))
                {
                    if (MessageBox.Show(string.Format("Update can not destroy all views. Number of views that are not destroyed = {0}.\r\nDo you want to continue?", viewsList.Count),"Update issue", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        throw new Exception(String.Format("Update can not destroy all views. Number of views that are not destroyed = {0}.", viewsList.Count));
                    }
                }
                else
                {
                    throw new Exception(String.Format("Update can not destroy all views. Number of views that are not destroyed = {0}.", viewsList.Count));
                }
            }
            Log.Get().Zlog(string.Format("Views destroying - finished"));

            return true;
        }

        /// <summary>
        /// Recreates one table with the structure of p_dbNew and moves the rows of p_dbOld into it.
        /// With no old table it only runs the create script. Otherwise it checks whether the old
        /// table has any row, renames it to &lt;name&gt;_old when the old and new names match
        /// ignoring case, and creates the new table. It copies the data with one INSERT ... SELECT
        /// when there were rows, and finally drops the old table or its _old copy. Each SQL step
        /// throws an exception carrying the server message and the SQL text.
        /// </summary>
        private static bool UpdateTableStruct( SqlConnection p_sqlOpenConn, DBTable p_dbOld, DBTable p_dbNew )
        {
            Log.Get().Zlog(string.Format("Updating struct for table {0} - started", p_dbNew._Name));
            string strCom = string.Empty;
            bool bData = false;
            if ( p_dbOld != null )
            {
                try
                {
                    // The query only asks whether any row exists and returns 1 or 0 in column c,
                    // rather than counting every row. bData records the answer.
                    strCom = string.Format("if exists (select 1 from {0} ) select 1 as c else select 0 as c", p_dbOld._Name);
                    SqlCommand sqlCom = new SqlCommand(strCom, p_sqlOpenConn);
                    sqlCom.CommandType = CommandType.Text;
                    sqlCom.CommandTimeout = DB._TimeoutExec;
                    sqlCom.Connection = p_sqlOpenConn;
                    DataTable dt = new DataTable();
                    SqlDataReader dr = sqlCom.ExecuteReader();
                    dt.Load(dr);
                    // The if/else always yields exactly one row, so Rows[0] is present.
                    int iCount = Convert.ToInt32(dt.Rows[0]["c"]);

                    if (iCount > 0)
                    {
                        bData = true;
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("count calculation - table: " + p_dbOld._Name + "\r\ndetails:\r\n" + e.Message + "\r\n" + strCom);
                }

                // The rename must come before the create, since the new table takes the same name;
                // names that differ only by case count as the same table. Any leftover <name>_old
                // from an earlier run is dropped first so that sp_rename does not collide with it.
                if ( p_dbOld._Name.ToUpper() == p_dbNew._Name.ToUpper() )
                {
                    try
                    {
                        Log.Get().Zlog(string.Format("Renaming table {0} to {0}_old - started", p_dbOld._Name));
                        strCom = string.Format( @"
IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{0}_old]') AND type in (N'U'))
    DROP TABLE [dbo].[{0}_old]
exec sp_rename '{0}', '{0}_old'
", p_dbOld._Name);

                        SqlCommand sqlCom = new SqlCommand(strCom, p_sqlOpenConn);
                        sqlCom.CommandTimeout = DB._TimeoutExec;
                        sqlCom.ExecuteNonQuery();
                        Log.Get().Zlog(string.Format("Renaming table {0} to {0}_old - finished", p_dbOld._Name));
                    }
                    catch ( Exception e )
                    {
                        throw new Exception( "cannot rename table: " + p_dbOld._Name + "\r\ndetails:\r\n" + e.Message+"\r\n"+ strCom);
                    }
                }
            }

            try
            {
                Log.Get().Zlog(string.Format("Creating table {0} - started", p_dbNew._Name));
                // The create runs whether or not there is an old table. When the names differ, the
                // old table keeps its name next to the new one until the final drop.
                string createTableScript = p_dbNew.GetSQLCreateTable();

                strCom = createTableScript;

                SqlCommand sqlCom = new SqlCommand(createTableScript, p_sqlOpenConn);
                sqlCom.CommandTimeout = DB._TimeoutExec;
                sqlCom.ExecuteNonQuery();
                Log.Get().Zlog(string.Format("Creating table {0} - finished", p_dbNew._Name));
            }
            catch (Exception e)
            {
                throw new Exception("cannot create table: " + p_dbNew._Name + "\r\ndetails:\r\n" + e.Message + "\r\n" + strCom);
            }

            // Data is copied only when the existence check found rows; an empty old table goes
            // straight to the drop.
            if (bData && p_dbOld != null)
            {
                Log.Get().Zlog(string.Format("Moving data for table {0} - started", p_dbNew._Name));
                string strComInsert = string.Empty;
                string listaKolumn = string.Empty;
                string listaWartosci = string.Empty;
                string listaDefault = string.Empty;

                SortedList<string, DBColumn> columnsnew = p_dbNew.GetColumnsList();
                SortedList<string, DBColumn> columnsOld = p_dbOld.GetColumnsList();
                // columns starts as a copy of the old column list, so the loops below can look up
                // each new column by the same key.
                SortedList<string, DBColumn> columns = new SortedList<string, DBColumn>();

                foreach (KeyValuePair<string, DBColumn> k in columnsOld)
                {
                    columns.Add(k.Key, k.Value);
                }

                // This first loop maps columns present in both tables. Timestamp, computed and
                // identity columns of the new table are never listed, because SQL Server rejects
                // explicit values for them in a plain INSERT. For each shared column the SELECT
                // expression starts from the old column name. It is wrapped in isnull(old,
                // default) when the column changes from nullable to NOT NULL, and converted when
                // the types differ.
                foreach (KeyValuePair<string,DBColumn> k in columnsnew)
                {
                    if (DBTypeHelper.ConvertDBType(k.Value._type) != DBTypes.TIMESTAMP && k.Value._is_computed == false && k.Value._is_identity == false)
                    {
                        if (columns.ContainsKey(k.Key))
                        {
                            DBColumn cnew = k.Value;
                            DBColumn cold = columns[k.Key];
                            listaKolumn += String.Format("{0},", cnew._name);
                            string dCol = cold._name;
                            // A nullable old column going into a NOT NULL new one needs a default
                            // to replace the old NULLs. Without one the run stops with an
                            // exception, unless the "SU" semaphore is set and the user answers
                            // Yes, in which case the bare old column is copied. Example: old Qty
                            // NULL and new Qty NOT NULL with default 0 give the expression
                            // isnull(Qty,0).
                            if (cold._is_nullable && !cnew._is_nullable)
                            {
                                if (cnew._default_value == string.Empty)
                                {
                                    if (Wspolne._CzySemafor("SU"))
                                    {
                                        if (MessageBox.Show(String.Format("The column {0} has no default value.\r\nDo you want to continue?", cnew._name), "Update issue", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                        {
                                            throw new Exception(String.Format("New column {0} has no default value", cnew._name));
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception(String.Format("New column {0} has no default value", cnew._name));
                                    }
                                }
                                else
                                {
                                    dCol = string.Format("isnull({0},{1})",cold._name, cnew._default_value);
                                }
                            }

                            // Three cases pick the value expression. Matching types copy it as it
                            // is. Image to nvarchar(max) goes through varbinary(max) and
                            // varchar(max) before the cast. Any other difference wraps it in
                            // Convert with the new column's SQL type, giving for example
                            // Convert(<type>,isnull(Qty,0)).
                            if (DBTypeHelper.ConvertDBType(cnew._type) == cold._type)
                            {
                                listaWartosci += String.Format("{0},", dCol);
                            }
                            else if (DBTypeHelper.ConvertDBType(cnew._type) == DBTypes.NVARCHAR_MAX_ && DBTypeHelper.ConvertDBType(cold._type) == DBTypes.IMAGE)
                            {
                                listaWartosci += String.Format("cast(Convert(varchar(max),Convert(varbinary(max),{0})) as nvarchar(max)),", dCol);
                            }
                            else
                            {
                                listaWartosci += String.Format("Convert({0},{1}),", DBTypeHelper.GetSQLColumnType(DBTypeHelper.ConvertDBType(cnew._type)), dCol);
                            }
                        }
                    }
                }

                // This second loop handles columns that exist only in the new table. A nullable
                // one is left out of the INSERT. A NOT NULL one with a default gets that default
                // written into the SELECT list as a constant. Without a default it throws, or in
                // "SU" mode asks the user, and if they continue the column is left out. Columns
                // already matched in the first loop are removed from columns here.
                foreach (KeyValuePair<string, DBColumn> k in columnsnew)
                {
                    if (DBTypeHelper.ConvertDBType(k.Value._type) != DBTypes.TIMESTAMP && k.Value._is_computed == false && k.Value._is_identity == false)
                    {
                        if (columns.ContainsKey(k.Key) == false)
                        {
                            DBColumn cnew = k.Value;
                            if (cnew._is_nullable == false)
                            {
                                if (cnew._default_value == string.Empty)
                                {
                                    if (Wspolne._CzySemafor("SU"))
                                    {
                                        if (MessageBox.Show(String.Format("New column {0} has no default value.\r\nDo you want to continue?", cnew._name), "Update issue", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                        {
                                            throw new Exception(String.Format("New column {0} has no default value", cnew._name));
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception(String.Format("New column {0} has no default value", cnew._name));
                                    }
                                }
                                else
                                {
                                    listaKolumn += String.Format("{0},", cnew._name);
                                    // The default text goes into the SELECT unquoted, so it must
                                    // already be a valid SQL expression, such as 0 or a quoted
                                    // string.
                                    listaWartosci += String.Format("{0},", cnew._default_value);
                                }
                            }
                        }
                        else
                        {
                            columns.Remove(k.Key);
                        }
                    }
                }

                // Substring drops the trailing comma. If no column qualifies, listaKolumn is empty and
                // Substring(0, -1) throws ArgumentOutOfRangeException. The source is <name>_old
                // when the table was renamed, otherwise the old name.
                strComInsert += String.Format(@"INSERT INTO {0} ({1}) SELECT {2} FROM {3} WITH (NOLOCK)",
                    p_dbNew._Name,
                    listaKolumn.Substring(0, listaKolumn.Length - 1),
                    listaWartosci.Substring(0, listaWartosci.Length - 1),
                    p_dbNew._Name.ToUpper() == p_dbOld._Name.ToUpper() ? p_dbOld._Name + "_old" : p_dbOld._Name);

                try
                {
                    // The whole copy is a single statement. If it fails, the new table exists, the
                    // old rows are still in the old or _old table, and the exception carries the
                    // INSERT text.
                    strCom = strComInsert;
                    SqlCommand scInsert = new SqlCommand(strComInsert, p_sqlOpenConn);
                    scInsert.CommandTimeout = DB._TimeoutExec;
                    scInsert.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw new Exception("cannot insert data to table: " + p_dbNew._Name + "\r\ndetails:\r\n" + e.Message+"\r\n"+ strCom);
                }
                Log.Get().Zlog(string.Format("Moving data for table {0} - finished", p_dbNew._Name));
            }
            // The old copy is dropped whenever an old table was given, even when it held no rows
            // and nothing was copied.
            if ( p_dbOld != null )
            {
                Log.Get().Zlog(string.Format("Droping copy of table {0} - started", p_dbNew._Name));
                try
                {
                    // The same case-insensitive name rule as the INSERT source applies: the _old
                    // copy when the names match, otherwise the old table under its own name.
                    string scriptDropOld = String.Format(@"drop table {0}", p_dbNew._Name.ToUpper() == p_dbOld._Name.ToUpper() ? p_dbOld._Name + "_old" : p_dbOld._Name);

                    strCom = scriptDropOld;

                    SqlCommand sqlCom = new SqlCommand(scriptDropOld, p_sqlOpenConn);
                    sqlCom.CommandTimeout = DB._TimeoutExec;
                    sqlCom.ExecuteNonQuery();
                }
                catch ( Exception e )
                {
                    throw new Exception( "cannot drop table: " + p_dbOld._Name + "\r\ndetails:\r\n" + e.Message+"\r\n"+ strCom);
                }
                Log.Get().Zlog(string.Format("Droping copy of table {0} - finished", p_dbNew._Name));
            }

            Log.Get().Zlog(string.Format("Updating struct for table {0} - finished", p_dbNew._Name));

            return true;
        }

        /// <summary>
        /// Brings the MS_Description extended property of each new column in line with the column
        /// metadata. For every column of p_dbNew the text is built as "&lt;symbol&gt;" for a
        /// nonzero column prefix, then "friendly name;", then the description. The same text is
        /// built for the old column with the same column id. Matching texts mean nothing is done.
        /// Otherwise any existing property is dropped and, if the new text is not empty, added
        /// again. p_bRebuildAll forces the drop and the add for every column.
        /// </summary>
        private static bool UpdateTableDescription( SqlConnection p_sqlOpenConn, DBTable p_dbOld, DBTable p_dbNew, bool p_bRebuildAll )
        {
            string strCom = String.Empty;

            SortedList<string, DBColumn> columnsNew = p_dbNew.GetColumnsList();

            foreach ( KeyValuePair<string, DBColumn> k in columnsNew )
            {
                bool  bIsSomethingToCreate = true;
                bool bCheckExists = true;
                string dbDescriptionOld = string.Empty;
                
                if ( p_dbOld == null )
                {
                    bCheckExists = false;
                }
                else
                {
                    // The old column is found by column id, not by name, so a column renamed at
                    // the same id still counts as having an old description.
                    DBColumn columnOl = p_dbOld.GetColumnByIx(k.Value._column_id);
                    if ( columnOl == null )
                    {
                        bCheckExists = false;
                    }
                    else
                    {
                        if (columnOl._column_prefix != 0)
                        {
                            dbDescriptionOld += String.Format("<{0}>", DBColumnPrefixesHelper.GetDBSymbolByColumnPrefix(columnOl._column_prefix));
                        }
                        // Example: friendly name Amount and description Net value with prefix 0
                        // give "Amount;Net value"; a column with only a description gets that
                        // description alone.
                        if ( columnOl._friendly_name.Length > 0 )
                        {
                            dbDescriptionOld += String.Format("{0};", columnOl._friendly_name);
                        }
                        if ( columnOl._description.Length > 0 )
                        {
                            dbDescriptionOld += columnOl._description;
                        }

                        // bCheckExists stays true only when the old column had non-empty text,
                        // which means a property may exist that has to be dropped.
                        if ( dbDescriptionOld.Length == 0 )
                        {
                            bCheckExists = false;
                        }
                    }
                }
                string dbDescriptionNew = string.Empty;
                if (k.Value._column_prefix != 0)
                {
                    dbDescriptionNew += String.Format("<{0}>", DBColumnPrefixesHelper.GetDBSymbolByColumnPrefix(k.Value._column_prefix));
                }
                if ( k.Value._friendly_name.Length > 0 )
                {
                    dbDescriptionNew += String.Format("{0};", k.Value._friendly_name);
                }
                if ( k.Value._description.Length > 0 )
                {
                    dbDescriptionNew += k.Value._description;
                }

                // Equal texts clear both flags. This also covers a column with no old counterpart
                // and an empty description, since both texts are then empty.
                if ( dbDescriptionNew == dbDescriptionOld )
                {
                    bCheckExists = false;
                    bIsSomethingToCreate = false;
                }

                // An empty new text never leads to an add unless p_bRebuildAll is set. A non-empty
                // old text still causes the drop, so clearing a description removes the property.
                if ( dbDescriptionNew.Length == 0 )
                {
                    bIsSomethingToCreate = false;
                }

                if ( bCheckExists || bIsSomethingToCreate || p_bRebuildAll )
                {
                    Log.Get().Zlog(string.Format("Updating description for field {0} - started", k.Value._name));
                }

                if ( bIsSomethingToCreate || bCheckExists || p_bRebuildAll )
                {
                    // The drop is guarded by fn_listextendedproperty, so it does nothing when no
                    // description exists. It must run before the add, because
                    // sp_addextendedproperty fails when the property is already there.
                    string strExists = string.Format(@"
if exists 
(
	select * from ::fn_listextendedproperty
	(
		N'MS_Description', 
		N'SCHEMA', 
		N'dbo', 
		N'TABLE', 
		N'{0}', 
		N'COLUMN',
		N'{1}'
	)
) 
EXEC sys.sp_dropextendedproperty 
	@name=N'MS_Description', 
	@level0type=N'SCHEMA',
	@level0name=N'dbo', 
	@level1type=N'TABLE',
	@level1name=N'{0}', 
	@level2type=N'COLUMN',
	@level2name=N'{1}'",
	p_dbNew._Name,
	k.Value._name);

                    try
                    {
                        strCom = strExists;
                        SqlCommand sqlCom = new SqlCommand(strExists, p_sqlOpenConn);
                        sqlCom.CommandTimeout = DB._TimeoutExec;
                        sqlCom.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        throw new Exception(
                              String.Format(
                                "Cannot drop description: {0} for field: {1}\r\ndetails:\r\n{2}\r\n{3}",
                                dbDescriptionNew, 
                                k.Value._name,
                                e.Message,
                                strCom
                              )
                           );
                    }
                }

                // Single quotes in the description are doubled for the N'...' literal, so it's
                // becomes it''s, while the table and column names are inserted as they are. With
                // p_bRebuildAll and an empty text, an empty property is added.
                if ( bIsSomethingToCreate || p_bRebuildAll )
                {
                    string strCreate = string.Format(@"
EXEC sys.sp_addextendedproperty 
	@name=N'MS_Description', 
	@value=N'{0}' , 
	@level0type=N'SCHEMA',
	@level0name=N'dbo', 
	@level1type=N'TABLE',
	@level1name=N'{1}', 
	@level2type=N'COLUMN',
	@level2name=N'{2}'", 
	string.IsNullOrEmpty(dbDescriptionNew) ? "" : dbDescriptionNew.Replace("'","''"), 
	p_dbNew._Name, 
	k.Value._name);

                    try
                    {
                        strCom = strCreate;
                        SqlCommand sqlComCreate = new SqlCommand(strCreate, p_sqlOpenConn);
                        sqlComCreate.CommandTimeout = DB._TimeoutExec;
                        sqlComCreate.ExecuteNonQuery();
                    }
                    catch ( Exception e )
                    {
                        throw new Exception(
                            String.Format(
                                "Cannot set description: {0} for field: {1}\r\ndetails:\r\n{2}\r\n{3}",
                                dbDescriptionNew,
                                k.Value._name,
                                e.Message,
                                strCom
                            )
                        );
                    }
                }

                if (bCheckExists || bIsSomethingToCreate || p_bRebuildAll)
                {
                    Log.Get().Zlog(string.Format("Updating description for field {0} - finished", k.Value._name));
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the drop scripts from p_dbOld.GetSQLDestroyObjects one by one and skips any whose
        /// key is in p_listSkippedObjects; List.Contains matches exactly and case-sensitively. It
        /// does nothing for a null old table. The first failing script stops the rest and throws
        /// with the server message and that script.
        /// </summary>
        private static bool DestroyTableObjects( SqlConnection p_sqlOpenConn, DBTable p_dbOld, List<string> p_listSkippedObjects )
        {
            string strCommand = String.Empty;
            if ( p_dbOld != null )
            {
                Log.Get().Zlog(string.Format("Destroing objects for table {0} - started", p_dbOld._Name));
                try
                {
                    Dictionary<string,string> dropObjects = p_dbOld.GetSQLDestroyObjects();
                    foreach ( KeyValuePair<string, string> k in dropObjects )
                    {
                        if ( p_listSkippedObjects.Contains(k.Key))
                        {
                            Log.Get().Zlog(string.Format("Destroing object {0} for table {1} - skipped", k.Key, p_dbOld._Name));
                            continue;
                        }
                        Log.Get().Zlog(string.Format("Destroing object {0} for table {1} - started", k.Key, p_dbOld._Name));
                        strCommand = k.Value;
                        SqlCommand sqlCom = new SqlCommand(k.Value,p_sqlOpenConn);
                        sqlCom.CommandTimeout = DB._TimeoutExec;
                        sqlCom.ExecuteNonQuery();
                        Log.Get().Zlog(string.Format("Destroing object {0} for table {1} - finished", k.Key, p_dbOld._Name));
                    }
                }
                catch ( Exception e )
                {
                    throw new Exception( "cannot destroy objects for table: " + p_dbOld._Name + "\r\ndetails:\r\n" + e.Message+"\r\n"+ strCommand);
                }
                Log.Get().Zlog(string.Format("Destroing objects for table {0} - finished", p_dbOld._Name));
            }
            return true;
        }

        /// <summary>
        /// Runs each create script from p_dbNew.GetSQLCreateObjects and skips keys listed in
        /// p_listSkippedObjects. A failing script whose upper-cased key contains ".IXU_" or ".MY"
        /// is logged and passed over. Any other failure asks the user in "SU" mode whether to
        /// continue, and otherwise stops the run. Every stop, including a No answer, reaches the
        /// outer catch, which wraps it in an exception naming the table and the last script.
        /// </summary>
        private static bool CreateTableObjects( SqlConnection p_sqlOpenConn, DBTable p_dbNew, List<string> p_listSkippedObjects )
        {
            Log.Get().Zlog(string.Format("Creating objects for table {0} - started", p_dbNew._Name));
            string strCommand = String.Empty;
            try
            {
                Dictionary<string, string> createObjects = p_dbNew.GetSQLCreateObjects();
                foreach (KeyValuePair<string, string> k in createObjects)
                {
                    if ( p_listSkippedObjects.Contains(k.Key))
                    {
                        Log.Get().Zlog(string.Format("Creating object {0} for table {1} - skipped", k.Key, p_dbNew._Name));
                        continue;
                    }
                    Log.Get().Zlog(string.Format("Creating object {0} for table {1} - started", k.Key, p_dbNew._Name));
                    strCommand = k.Value;
                    SqlCommand sqlCom = new SqlCommand(strCommand, p_sqlOpenConn);
                    sqlCom.CommandTimeout = DB._TimeoutExec;
                    try
                    {
                        sqlCom.ExecuteNonQuery();
                    }
                    catch ( Exception e )
                    {
                        // The match is a substring test anywhere in the key; a key such as
                        // dbo.T.ixu_code upper-cases to contain ".IXU_" and is skipped when it
                        // fails.
                        if (k.Key.ToUpper().Contains(".IXU_") || k.Key.ToUpper().Contains(".MY"))
                        {
                            Log.Get().Zlog(string.Format("Creating IXU/MY object {0} for table {1} - failed - will be skipped", k.Key, p_dbNew._Name));
                        }
                        else if (Wspolne._CzySemafor("SU"))
                        {
                            if (MessageBox.Show(String.Format("Update can not create object {0} for table {1}. \r\nDo you want to continue?\r\n{2}", k.Key, p_dbNew._Name, e.Message), "Update issue", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                throw e;
                            }
                        }
                        else
                        {
                            throw e;
                        }
                    }
                    // Also written after a failure that was skipped or accepted by the user, so
                    // the log alone does not show whether the object exists.
                    Log.Get().Zlog(string.Format("Creating object {0} for table {1} - finished", k.Key, p_dbNew._Name));
                }
            }
            catch (Exception e)
            {
                throw new Exception("cannot create objects for table: " + p_dbNew._Name + "\r\ndetails:\r\n" + e.Message + "\r\n" + strCommand);
            }
            Log.Get().Zlog(string.Format("Creating objects for table {0} - finished", p_dbNew._Name));

            return true;
        }

        /// <summary>
        /// Replaces the foreign keys of a table. When an old table exists and p_bIsObjectDestroyed
        /// is false, every script from p_dbOld.GetSQLDestroyFKs runs first, and any failure there
        /// stops the method. Then each script from p_dbNew.GetSQLCreateFKs runs. A failure asks the
        /// user in "SU" mode whether to go on with the remaining keys, and otherwise stops. The
        /// outer catch wraps every stop with the last script text.
        /// </summary>
        private static bool UpdateTableFKs( SqlConnection p_sqlOpenConn, DBTable p_dbOld, DBTable p_dbNew, bool p_bIsObjectDestroyed )
        {
            string strCommand = String.Empty;
            Log.Get().Zlog(string.Format("Updating FK for table {0} - started", p_dbNew._Name));
            try
            {
                // The create scripts are fetched before any drop runs. p_dbNew must not be null,
                // since its name is already used in the first log line.
                Dictionary<string, string> createFKs = p_dbNew.GetSQLCreateFKs();
                // When p_bIsObjectDestroyed is true, the creates below run without the old keys
                // being dropped here first.
                if ( p_dbOld != null && !p_bIsObjectDestroyed )
                {
                    Dictionary<string, string> dropFKs = p_dbOld.GetSQLDestroyFKs();
                    foreach ( KeyValuePair<string, string> k in dropFKs)
                    {
                        Log.Get().Zlog(string.Format("Destroing FK {0} for table {1} - started", k.Key, p_dbNew._Name));
                        strCommand = k.Value;
                        SqlCommand sqlCom = new SqlCommand(k.Value,p_sqlOpenConn);
                        sqlCom.CommandTimeout = DB._TimeoutExec;
                        sqlCom.ExecuteNonQuery();
                        Log.Get().Zlog(string.Format("Destroing FK {0} for table {1} - finished", k.Key, p_dbNew._Name));
                    }
                }
                foreach (KeyValuePair<string, string> k in createFKs )
                {
                    Log.Get().Zlog(string.Format("Creating FK {0} for table {1} - started", k.Key, p_dbNew._Name));
                    strCommand = k.Value;
                    SqlCommand sqlCom = new SqlCommand(k.Value, p_sqlOpenConn);
                    sqlCom.CommandTimeout = DB._TimeoutExec;
                    try
                    {
                        sqlCom.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        if (Wspolne._CzySemafor("SU"))
                        {
                            if (MessageBox.Show(String.Format("Update can not create FK {0}. \r\nDo you want to try to create other FKs for table {2}?\r\n{1}", k.Key, e.Message, p_dbNew._Name), "Update issue", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                throw e;
                            }
                            // A Yes answer logs the key as skipped, and the "finished" line below
                            // is still written for it.
                            Log.Get().Zlog(string.Format("Creating FK {0} for table {1} - skipped", k.Key, p_dbNew._Name));
                        }
                        else
                        {
                            throw e;
                        }
                    }
                    Log.Get().Zlog(string.Format("Creating FK {0} for table {1} - finished", k.Key, p_dbNew._Name));
                }
            }
            catch ( Exception e )
            {
                throw new Exception( "cannot create FK for table: " + p_dbNew._Name + "\r\ndetails:\r\n" + e.Message+"\r\n"+ strCommand);
            }
            Log.Get().Zlog(string.Format("Updating FK for table {0} - finished", p_dbNew._Name));

            return true;
        }

    }
}
