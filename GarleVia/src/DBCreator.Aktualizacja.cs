/*
 * Brings an existing SQL Server database in line with the table, view and stored-object
 * definitions the application loads, over one connection opened at the start and closed in the
 * finally block. UpdateDatabase reads the database's schema once, compares it with the
 * application's definitions and, when anything differs, drops foreign keys, triggers and views so
 * it can change tables, rebuild objects and then recreate foreign keys. Views, indexed views and
 * stored objects are each created in repeated passes, and each pass retries only what failed
 * before, because creating one may need another to exist first. FixOldTables and DestroyAllFKs are
 * helpers that UpdateDatabase calls for cleanup. Any exception is logged with the last SQL sent
 * and makes the method return false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace GarleVia
{
    public partial class DBCreator
    {
        /// <summary>
        /// Запускает обновление базы до последней версии
        /// В случае ошибок останавливает обновление и сообщает об этом
        /// </summary>
        /// <param name="p_strServer"></param>
        /// <param name="p_strSAUser"></param>
        /// <param name="p_strSAPass"></param>
        /// <param name="p_strDBName"></param>
        /// <returns></returns>
        public static bool UpdateDatabase(string p_strServer, string p_strSAUser, string p_strSAPass, string p_strDBName)
        {
            Log.Get().Zlog("Database updating - started");
            
            // The connection object is created here but opened inside the try block, so a failed
            // Open is caught, logged and returns false, and the finally block still runs.
            string strConn = DB.GetConnString(p_strServer, p_strSAUser, p_strSAPass, p_strDBName);
            SqlConnection connSQLConnection = new SqlConnection(strConn);
            // Holds the SQL statement most recently sent in some steps, so the outer catch can log
            // the failing statement. It is reset to empty before the description update, so
            // failures from there on are logged without SQL.
            string strActualSQL = string.Empty;
            // Collects the upper-cased names of tables whose structure was created or changed in
            // this run; the description update near the end uses it to pass its flag to
            // UpdateTableDescription.
            List<string> lNeedToUpdateDescList = new List<string>();
            try
            {
                #region open connection
                //открываем подключение
                Log.Get().Zlog("Connection opening - started");
                // Opening inside the try means a bad server name or bad credentials end in the
                // catch below ("Update failed", return false) rather than escaping to the caller.
                connSQLConnection.Open();
                Log.Get().Zlog("Connection opening - finished");
                #endregion open connection

                // A missing database returns false without an exception, so nothing is logged as a
                // failure. The finally block still closes the connection, but the closing
                // "finished" log line and Log.Get().Finish() at the end are not reached.
                if (!GetDBExistsFlag(p_strDBName, connSQLConnection)) 
                {
                    Log.Get().Zlog(string.Format("Database {0} not exists"
                        , p_strDBName));
                    return false;
                }

                #region version updating
                /// обновляем версию
                VersionRead(connSQLConnection);
                #endregion

                // The same check is made again after VersionRead. This time it throws, so the
                // outer catch logs the message and shows "Update failed".
                if (!GetDBExistsFlag(p_strDBName, connSQLConnection))
                {
                    throw new Exception(string.Format("Database {0} not exists"
                        , p_strDBName));
                }

                #region decimal establishing
                // Zero means the scale could not be read, which happens when the query below
                // returns no row. Zero is then treated as a new database, and no scale mismatch is
                // checked.
                int nDecimalExisting = 0;
                int nDecimalDesigned = 0;

                // The scale-3 settings are checked first, so if both a scale-2 and a scale-3
                // setting are present, 3 wins. If no setting is present, nDecimalDesigned stays 0
                // and the existing scale is kept.
                if (TortaDor.Wspolne._CzySemafor("decimal3") ||
                    TortaDor.Wspolne._CzySemafor("ForceDecimal3"))
                {
                    nDecimalDesigned = 3;
                }
                else if(TortaDor.Wspolne._CzySemafor("decimal2") ||
                    TortaDor.Wspolne._CzySemafor("ForceDecimal2"))
                {
                    nDecimalDesigned = 2;
                }
                
                // Reads the scale (xscale) of one price column from the sysobjects/syscolumns
                // catalog views. That single column is the only indicator this code uses for the
                // decimal scale of the whole database.
                SqlCommand sqlReadCmd = new SqlCommand(
                    @"
select xscale
from sysobjects T
join syscolumns C on T.id = C.id  
where OBJECT_NAME(T.id) = 'DSL_DokumentySprzedazyLinijki'
and C.name = 'DSL_CenaSprzedazyBrutto'
"
                    , connSQLConnection);

                sqlReadCmd.CommandType = System.Data.CommandType.Text;
                // Every command in this file uses the same DB._TimeoutExec timeout, so long schema
                // changes are limited by that one value.
                sqlReadCmd.CommandTimeout = DB._TimeoutExec;
                sqlReadCmd.Connection = connSQLConnection;

                System.Data.DataTable tableDB = new System.Data.DataTable();
                // The reader is loaded into a DataTable so the result can be read by row index.
                // Rows.Count is 0 when the table or the column does not exist.
                System.Data.SqlClient.SqlDataReader dataReader = sqlReadCmd.ExecuteReader();
                tableDB.Load(dataReader);

                // Only the first row is read. With no row, nDecimalExisting keeps its initial 0.
                if (tableDB.Rows.Count > 0)
                {
                    nDecimalExisting = Convert.ToInt32(tableDB.Rows[0]["xscale"]);
                }

                // Example: the database has scale 2 and the "decimal3" setting is on, so
                // existing=2 and designed=3 and the values differ. That is allowed only if
                // "FORCEDECIMAL3" is also set; otherwise the exception below stops the update.
                if (nDecimalExisting != 0)
                {
                    /// decimal = 0 - it is new database
                    if (nDecimalDesigned == 0)
                    {
                        // No setting means the database keeps the scale it already has, so the
                        // comparison just below always passes.
                        nDecimalDesigned = nDecimalExisting;
                    }
                    if (nDecimalExisting != nDecimalDesigned)
                    {
                        // The setting name is built from the designed scale, for example designed
                        // 3 gives "FORCEDECIMAL3", so forcing one scale does not allow a change to
                        // the other.
                        if (TortaDor.Wspolne._CzySemafor("FORCEDECIMAL" + nDecimalDesigned.ToString().Trim()))
                        {
                            Log.Get().Zlog(string.Format("An user has forced to convert to decimal {0}"
                                , nDecimalDesigned));
                        }
                        else
                        {
                            // This exception is raised before this method logs the installation
                            // start or touches any table, view or stored object. The database is
                            // left unchanged by the steps that follow.
                            throw new Exception(string.Format("Decimal setting inconsequence is {0} but want {1}. Please use \"ForceDecimalX\" setting to convert"
                                , nDecimalExisting, nDecimalDesigned));
                        }
                    }
                }

                #region decimal convertion
                // Conversions are registered only for scale 3, and only before LoadTables and
                // LoadStoredObjects are called further down. For scale 2 nothing is registered and
                // the loaded definitions stay as they are.
                if (nDecimalDesigned == 3)
                {
                    /// decimal conversion
                    DBTypeHelper.ConversionAdd(DBTypes.DECIMAL_9_2_, DBTypes.DECIMAL_9_3_);
                    // Type conversions for the two decimal sizes, (9,2) to (9,3) and (19,2) to
                    // (19,3).
                    DBTypeHelper.ConversionAdd(DBTypes.DECIMAL_19_2_, DBTypes.DECIMAL_19_3_);

                    // The patterns are written in regular-expression syntax, where \s* allows any
                    // whitespace, so text such as "decimal ( 9 , 2 )" matches as well as
                    // "decimal(9,2)".
                    TortaDor.DBStoredObject.ConversionAdd(
                      @"decimal\s*\(\s*9\s*,\s*2\s*\)"
                    , @"decimal(9,3)"
                    );

                    TortaDor.DBStoredObject.ConversionAdd(
                      @"decimal\s*\(\s*19\s*,\s*2\s*\)"
                    , @"decimal(19,3)"
                    );

                    // A plain-text pair that maps the name round2 to round3 wherever it appears.
                    TortaDor.DBStoredObject.ConversionAdd(
                      @"round2"
                    , @"round3"
                    );

                    TortaDor.DBStoredObject.ConversionAdd(
                      @"/\*\s*<Rdec3>\s*\*/"
                    , @"</Rdec3>\s*\*/"
                    );
                }
                #endregion decimal convertion

                #endregion

                // Records the start in the installation log only after the decimal check has
                // passed, so a run rejected above leaves no "Installation started" entry.
                InsertIntoLogInstalacji(connSQLConnection, "Installation started");

                /// обновление старых таблиц
                bool bRetv = FixOldTables(connSQLConnection);

                // The database schema is read once, here. Every later comparison, and every call
                // to UpdateTableFKs and UpdateTableDescription, gets this snapshot from before the
                // update, not a fresh read.
                DBReader dbReader = new DBReader();
                /// все таблицы в БД
                SortedList<string, DBTable> lTablesDB = dbReader.ReadAllTables(connSQLConnection,false);
                /// все таблицы в проекте
                SortedList<string, DBTable> lTablesApp = LoadTables();

                #region equalizing
                // Indexes that exist only in the database would make the comparison below report a
                // difference. Database indexes with the names matched here are copied into the
                // application definition so they count as expected.
                foreach (var item in lTablesDB)
                {
                    if (lTablesApp.ContainsKey(item.Key))
                    {
                        foreach (var indexItem in item.Value._Indexes)
                        {
                            /// если индекс иммет имя прикладной и указывает, что это прикладной индекс, то грузим его в таблицу, иначе индекс будет удален
                            /// и полноценно создан в другом месте
                            if (indexItem.Value._name.Length > 4)
                            {
                                // The Length > 4 test also keeps Substring(0, 4) inside the name.
                                // For example "MY_IDX" (6 characters, starts with MY) is copied,
                                // "IXU_A" (5 characters) is copied, and "MYIX" (4 characters) is
                                // skipped. ToUpper makes the prefix test case-insensitive.
                                if (indexItem.Value._name.Substring(0, 4).ToUpper() == "IXU_"
                                    || indexItem.Value._name.Substring(0, 2).ToUpper() == "MY"
                                    )
                                {
                                    // An index is only added when the application table has none
                                    // under that key, so definitions the application already has
                                    // win over the database copy.
                                    if (!lTablesApp[item.Key].IsIndexExists(indexItem.Key))
                                    {
                                        lTablesApp[item.Key].AddIndex(indexItem.Value);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region check update necessity
                /// флаг того, что БД требует обновления
                bool bNeedUpdating = false;
                // This pass only decides whether a full update is needed. It stops at the first
                // difference found, so the log names at most one changed table.
                Log.Get().Zlog(string.Format("Checking database - started"));
                /// если не получилось обработать старые таблицы, то форсируем обновление БД
                if (!bRetv)
                {
                    // If FixOldTables failed for any table, the full update path runs even when no
                    // table differs, and FixOldTables is tried again there.
                    bNeedUpdating = true;
                }
                else
                {
                    // Tables are checked in SortedList key order. Tables that exist only in the
                    // database are not compared and do not force an update.
                    foreach (var item in lTablesApp)
                    {
                        /// существует ли таблица
                        if (lTablesDB.ContainsKey(item.Key))
                        {
                            //если есть отличия, сразу отметим, что БД нужно обновить
                            DBTable dbTableDB = lTablesDB[item.Key];
                            #region struct equal
                            // Structure is compared first; a structural difference sets the flag
                            // and ends the check without comparing objects or foreign keys.
                            if (!item.Value.IsStructEqual(lTablesDB[item.Key]))
                            {
                                Log.Get().Zlog(string.Format("Struct of table {0} was changed"
                                    , item.Key));
                                bNeedUpdating = true;
                                break;
                            }
                            #endregion
                            #region stord object equal
                            // Objects here are the table's own database objects as compared by
                            // IsObjectsEqual; a difference there alone is enough to start a full
                            // update.
                            if (!item.Value.IsObjectsEqual(lTablesDB[item.Key]))
                            {
                                Log.Get().Zlog(string.Format("Table's objects {0} were changed"
                                    , item.Key));
                                bNeedUpdating = true;
                                break;
                            }
                            #endregion
                            #region fk equal
                            // A foreign-key difference by itself also forces the full path,
                            // because foreign keys are only rebuilt inside the block that runs
                            // after DestroyAllObjects.
                            if (!item.Value.IsFKsEqual(lTablesDB[item.Key]))
                            {
                                Log.Get().Zlog(string.Format("Table's FKs {0} were changed"
                                    , item.Key));
                                bNeedUpdating = true;
                                break;
                            }
                            #endregion
                        }
                        else
                        {
                            // An application table missing from the database always needs the full
                            // path, since the table has to be created.
                            Log.Get().Zlog(string.Format("New table {0}"
                                , item.Key));
                            bNeedUpdating = true;
                            break;
                        }
                    }

                }
                Log.Get().Zlog(string.Format("Checking database - finished"));
                #endregion

                #region table checking and updating

                //если необходимо обновление - подчищаем все FK, чтобы не мешались
                bool bOldObjectDestoyed = false;
                // The full path drops all foreign keys, triggers and views in one step, so tables
                // can then be changed without dependencies getting in the way.
                if (bNeedUpdating)
                {
                    DestroyAllObjects(connSQLConnection, lTablesDB, lTablesApp);
                    bOldObjectDestoyed = true;
                }
                else
                {
                    // Triggers are dropped on both paths, because DestroyAllObjects drops them
                    // too; the stored-object pass below then creates the application's objects
                    // again.
                    DestroyAllTriggers(connSQLConnection);
                }

                // Here bOldObjectDestoyed always has the same value as bNeedUpdating; the separate
                // flag also tells the view step whether views are already gone.
                if (bOldObjectDestoyed)
                {
                    #region struct update and destroy objects for update
                    // обработаем убогие таблицы
                    if (!bRetv)
                    {
                        /// если старые таблицы не были обработаны,
                        /// делаем это здесь для того, чтобы обновить 
                        /// при удалении некоторых объектов
                        FixOldTables(connSQLConnection);
                    }
                    // Per-table decision: a missing table or a structural difference means
                    // destroy, change the structure, then create; an objects-only difference means
                    // destroy and create without touching the structure; a table that matches is
                    // left alone.
                    foreach (var item in lTablesApp)
                    {
                        /// флаг того, что таблица содержит отличия от структуры БД
                        /// необходимо удалить все зависимости для этой таблицы
                        bool bTableHaveDifferences = false;
                        /// флаг того, что необходимо сделать манипуляции над таблицей
                        /// так как некоторые объекты отсутствуют или видоизменены
                        bool bTableIsNeedToUpdate = false;
                        // Stays null for a table that is not in the database. The null is passed
                        // on to DestroyTableObjects and UpdateTableStruct, which must treat it as
                        // "create from scratch".
                        DBTable dbTableDB = null;
                        /// существует ли таблица
                        if (lTablesDB.ContainsKey(item.Key))
                        {
                            //если есть отличия, сразу отметим, что БД нужно обновить
                            dbTableDB = lTablesDB[item.Key];
                            #region table objects update
                            if (!item.Value.IsStructEqual(lTablesDB[item.Key]))
                            {
                                bTableHaveDifferences = true;
                                bTableIsNeedToUpdate = true;
                            }
                            // The objects comparison is skipped once the structure differs,
                            // because that case already rebuilds all objects.
                            if (!bTableIsNeedToUpdate
                                && !item.Value.IsObjectsEqual(lTablesDB[item.Key]))
                            {
                                bTableIsNeedToUpdate = true;
                            }
                            #endregion
                        }
                        else
                        {
                            // A new table has no database objects, so both flags are set and the
                            // table is created from the application definition.
                            bTableHaveDifferences = true;
                            bTableIsNeedToUpdate = true;
                        }

                        /// требуется обновление таблицы
                        if (bTableIsNeedToUpdate)
                        {
                            #region delete
                            // Stays empty for new tables and for tables with structural
                            // differences. Only tables that differ in objects alone get the list
                            // of matching objects.
                            List<string> localNeedToCreateList = new List<string>();

                            /// таблица содержит различия и её необходимо обновить
                            /// таблицы нет
                            if (!bTableHaveDifferences)
                            {
                                /// определим те объекты, которые совпадают и их не надо будет создавать
                                localNeedToCreateList = item.Value.GetIdenticalObjects(lTablesDB[item.Key]);
                            }
                            /// удаление
                            if (bTableIsNeedToUpdate)
                            {
                                // Objects are removed before UpdateTableStruct so that nothing
                                // tied to the old columns is left when the structure changes.
                                // CreateTableObjects then rebuilds them on the new structure,
                                // given the same list.
                                DestroyTableObjects(connSQLConnection, dbTableDB, localNeedToCreateList);
                            }
                            #endregion
                            #region update
                            if (bTableHaveDifferences)
                            {
                                // The name is stored upper-cased, and the lookup before
                                // UpdateTableDescription upper-cases too, so a difference in
                                // letter case between runs does not lose the flag.
                                lNeedToUpdateDescList.Add(item.Value._Name.ToUpper());
                                UpdateTableStruct(connSQLConnection, dbTableDB, item.Value);
                            }
                            if (bTableIsNeedToUpdate)
                            {
                                CreateTableObjects(connSQLConnection, item.Value, localNeedToCreateList);
                            }
                            #endregion
                        }
                    }
                    #endregion

                    #region update FK
                    // Foreign keys are recreated only after every table has been created or
                    // changed, since a key can only point at a table that already exists.
                    foreach (var item in lTablesApp)
                    {
                        DBTable dbTableDB = null;
                        if (lTablesDB.ContainsKey(item.Key))
                        {
                            dbTableDB = lTablesDB[item.Key];
                        }
                        try
                        {
                            // dbTableDB is null for tables created in this run. bOldObjectDestoyed
                            // is always true inside this block.
                            UpdateTableFKs(connSQLConnection, dbTableDB, item.Value, bOldObjectDestoyed);
                        }
                        catch (Exception ec)
                        {
                            // With the "SU" setting the user can choose Yes to skip this table's
                            // foreign keys and go on with the next table; No stops the update
                            // through the outer catch.
                            if (TortaDor.Wspolne._CzySemafor("SU"))
                            {
                                if (System.Windows.Forms.MessageBox.Show(string.Format(
                                    "Update can not create FK {0}. \r\nDo you want to continue?\r\n{1}"
                                    , item.Value._Name
                                    , ec.Message)
                                    , "Update issue"
                                    , System.Windows.Forms.MessageBoxButtons.YesNo
                                    , System.Windows.Forms.MessageBoxIcon.Question) ==
                                    System.Windows.Forms.DialogResult.No)
                                {
                                    throw new Exception(string.Format(
                                        "Update can not create FK {0}.\r\n{1}"
                                        , item.Value._Name
                                        , ec.Message));
                                }
                            }
                            else
                            {
                                // Without "SU" any foreign-key failure stops the whole update, and
                                // the exception message names the table.
                                throw new Exception(string.Format(
                                    "Update can not create FK {0}.\r\n{1}"
                                    , item.Value._Name
                                    , ec.Message));
                            }
                        }
                    }
                    #endregion
                }
                #endregion

                #region view validation
                // Views are compared by name: one view missing from the database or different from
                // its definition rebuilds all views. Views that exist only in the database are not
                // looked at.
                SortedList<string, DBView> lViewApp = LoadViews();

                SortedList<string, DBView> lViewDB = dbReader.ReadAllViews(connSQLConnection);
                // True after the first missing or different view; the loop stops there because the
                // answer is already known.
                bool bViewNeedToUpdate = false;

                foreach (var item in lViewApp)
                {
                    if (lViewDB.ContainsKey(item.Key))
                    {
                        if (!item.Value.IsEqual(lViewDB[item.Key]))
                        {
                            bViewNeedToUpdate = true;
                            break;
                        }
                    }
                    else
                    {
                        bViewNeedToUpdate = true;
                        break;
                    }
                }
                #endregion

                #region view update
                if (bViewNeedToUpdate)
                {
                    // When DestroyAllObjects has already run, the views are gone and are not
                    // dropped a second time.
                    if (!bOldObjectDestoyed)
                    {
                        DestroyAllViews(connSQLConnection);
                    }
                    #region
                    /// лист индексированных видов
                    SortedList<string, DBView> lViewAppWithIndexes = new SortedList<string, DBView>();
                    // Indexed views are copied out before the creation loop, because that loop
                    // removes each created view from lViewApp.
                    foreach (var item in lViewApp)
                    {
                        if (item.Value.HasIndex())
                        {
                            lViewAppWithIndexes.Add(item.Key, item.Value);
                        }
                    }


                    // Retry loop: each pass tries every view still in lViewApp and stops when a
                    // pass creates none. Example: 5 views, pass 1 creates 3, pass 2 creates the 2
                    // that depended on them, and pass 3 starts with 0 left and ends. An empty list
                    // skips the loop, because 0 equals 0.
                    int nCount = 0;
                    int nCountAfter = lViewApp.Count;
                    while (nCount != nCountAfter)
                    {
                        nCount = lViewApp.Count;
                        // Created names are queued and removed after the foreach, because removing
                        // from a SortedList while enumerating it throws InvalidOperationException.
                        Queue<string> lCreatedListView = new Queue<string>();

                        #region create view
                        /// т.к. индексированные виды могу зависить от неиндексированных (нельзя создать индекс на индексированное виде)
                        /// то создаем сначала все обычные виды, потом индексированные
                        foreach (var item in lViewApp)
                        {
                            Log.Get().Zlog(string.Format("Creating view {0} - started"
                                , item.Key));

                            ///получим sql для создания вида
                            string strCreateViewSQL = item.Value.GetSQLCreateView();

                            /// запускаем его
                            try
                            {
                                // Each view runs as its own command, so one failing view does not
                                // block the others in the same pass.
                                SqlCommand sqlViewCommand = new SqlCommand(strCreateViewSQL, connSQLConnection);
                                sqlViewCommand.CommandTimeout = DB._TimeoutExec;
                                sqlViewCommand.ExecuteNonQuery();
                            }
                            catch (Exception ecv)
                            {
                                /// если по каким-то причинам не можем создать вид, то мы добавляем его в очередь априорных проблем
                                /// после создания всех видов пытаемся создать все виды, которые не создались ещё раз
                                /// если после очередной попытки создать все виды, ни один вид не может быть создан, значит невозможно создать весь список обычных видов,
                                /// значит возможно создать список видов как он есть
                                /// того не можем создание видов (хотя быть такого не может)
                                /// в этом случае уведомляем пользователя и прекращаем обновление БД
                                Log.Get().Zlog(string.Format("Creating view {0} - add to retry queue\r\ndetails:\r\n{1}\r\n{2}"
                                    , item.Key
                                    , ecv.Message
                                    , strCreateViewSQL));
                                // Skipping the Enqueue keeps the view in lViewApp, so the next
                                // pass tries it again, for example once a view it depends on
                                // exists.
                                continue;
                            }

                            lCreatedListView.Enqueue(item.Key);

                            Log.Get().Zlog(string.Format("Creating view {0} - finished"
                                , item.Key));
                        }
                        #endregion

                        #region delete created view
                        /// удаляем созданные виды
                        while (lCreatedListView.Count > 0)
                        {
                            string strKeyToRemove = lCreatedListView.Dequeue();
                            // Removing the created views makes the next pass shorter and gives the
                            // count used to detect a pass with no progress.
                            lViewApp.Remove(strKeyToRemove);
                        }
                        #endregion

                        // If this equals nCount from the start of the pass, nothing was created
                        // and the loop ends.
                        nCountAfter = lViewApp.Count;

                    }
                    // Views left over could not be created in any pass. With "SU" the user may
                    // continue; otherwise the update stops.
                    if (lViewApp.Count > 0)
                    {
                        ///  проверяем, решил ли пользователь сам разрулить ситуацию
                        if (TortaDor.Wspolne._CzySemafor("SU"))
                        {
                            // Yes continues with the indexed views and stored objects even though
                            // some views are missing, so those steps may also fail.
                            if (System.Windows.Forms.MessageBox.Show(string.Format(
                                "Update can not create all views. Number of views that are not created = {0}.\r\nDo you want to continue?"
                                , lViewApp.Count)
                                , "Update issue"
                                , System.Windows.Forms.MessageBoxButtons.YesNo
                                , System.Windows.Forms.MessageBoxIcon.Question) ==
                                System.Windows.Forms.DialogResult.No)
                            {
                                throw new Exception(string.Format(
                                    "Update can not create all views. Number of views that are not created = {0}."
                                    , lViewApp.Count));
                            }
                        }
                        else
                        {
                            throw new Exception(string.Format(
                                "Update can not create all views. Number of views that are not created = {0}."
                                , lViewApp.Count));
                        }
                    }

                    #region індексированные виды
                    // The same retry-until-no-progress loop, this time for the indexes of indexed
                    // views, which need their views created above.
                    nCount = 0;
                    nCountAfter = lViewAppWithIndexes.Count;
                    while (nCount != nCountAfter)
                    {
                        nCount = lViewAppWithIndexes.Count;
                        Queue<string> lCreatedListIndexView = new Queue<string>();

                        #region style
                        /// индексированные виды могу зависить от неиндексированных (нельзя создать индекс на индексированное виде)
                        /// то создаем сначала все обычные виды, потом индексированные
                        foreach (var item in lViewAppWithIndexes)
                        {

                            Log.Get().Zlog(string.Format("Creating indexes for view {0} - started"
                                , item.Key));

                            // Every entry in this list was chosen by HasIndex, so the else case
                            // does not happen here; the name is queued as done in either case.
                            if (item.Value.HasIndex())
                            {
                                string strSQLViewIndex = item.Value.GetSQLCreateIndexForView();
                                // Unlike view creation, the index SQL is saved for the outer catch
                                // log.
                                strActualSQL = strSQLViewIndex;

                                try
                                {
                                    SqlCommand sqlViewIndexCommand = new SqlCommand(strSQLViewIndex, connSQLConnection);
                                    sqlViewIndexCommand.CommandTimeout = DB._TimeoutExec;
                                    sqlViewIndexCommand.ExecuteNonQuery();
                                }
                                catch (Exception ecvi)
                                {
                                    /// если не смогли создать вид, то добавляем его в очередь априорных проблем
                                    Log.Get().Zlog(string.Format("Creating indexes for view {0} - add to retry queue\r\ndetails:\r\n{1}\r\n{2}"
                                        , item.Key
                                        , ecvi.Message
                                        , strSQLViewIndex));
                                    continue;
                                }

                                Log.Get().Zlog(string.Format("Creating indexes for view {0} - finished"
                                    , item.Key));
                            }
                            // Reached only when the index was created, because a failure takes the
                            // continue inside the catch.
                            lCreatedListIndexView.Enqueue(item.Key);
                            Log.Get().Zlog(string.Format("Creating view {0} - finished"
                                , item.Key));
                        }
                        #endregion

                        #region delete created view
                        /// удаляем созданные виды
                        while (lCreatedListIndexView.Count > 0)
                        {
                            string strKeyToRemove = lCreatedListIndexView.Dequeue();
                            lViewAppWithIndexes.Remove(strKeyToRemove);
                        }
                        #endregion

                        // If no index was created in this pass, the count stays the same and the
                        // loop ends.
                        nCountAfter = lViewAppWithIndexes.Count;

                    }
                    // Views whose index could not be created are handled like missing views:
                    // continue with "SU" and a Yes answer, otherwise stop.
                    if (lViewAppWithIndexes.Count > 0)
                    {
                        ///  проверяем, решил ли пользователь сам разрулить ситуацию
                        if (TortaDor.Wspolne._CzySemafor("SU"))
                        {
                            if (System.Windows.Forms.MessageBox.Show(string.Format(
                            "Update can not create all indexes for views. Number of views that are not fully created = {0}.\r\nDo you want to continue?"
                            , lViewAppWithIndexes.Count)
                            , "Update issue"
                            , System.Windows.Forms.MessageBoxButtons.YesNo
                            , System.Windows.Forms.MessageBoxIcon.Question) ==
                            System.Windows.Forms.DialogResult.No)
                            {
                                throw new Exception(string.Format(
                                    "Update can not create all indexes for views. Number of views that are not fully created = {0}."
                                    , lViewAppWithIndexes.Count));
                            }
                        }
                        else
                        {
                            throw new Exception(string.Format(
                                "Update can not create all indexes for views. Number of views that are not fully created = {0}."
                                , lViewAppWithIndexes.Count));
                        }
                    }
                    #endregion
                    #endregion
                }
                #endregion
     
                #region stored object update
                /// список объектов из БД
                System.Data.DataTable tlObjUpd = dbReader.ReadObjectsList(connSQLConnection);
                {
                    // Maps each upper-cased database object name to its xtype. SortedList.Add
                    // throws if two database names become equal after ToUpper.
                    SortedList<string, string> lStoredObjectsDB = new SortedList<string, string>();
                    foreach (System.Data.DataRow item in tlObjUpd.Rows)
                    {
                        lStoredObjectsDB.Add(item["name"].ToString().ToUpper()
                            , item["xtype"].ToString());
                    }
                    // Only the names and types copied into lStoredObjectsDB are used from here on.
                    tlObjUpd.Dispose();

                    #region stored object init
                    //а теперь объекты приложения
                    SortedList<string, TortaDor.DBStoredObject> lStoredObjectsApp = LoadStoredObjects();
                    #endregion

                    #region style
                    // Pass number, starting at 1 before the first pass. It picks the SQL strategy
                    // for objects that already exist in the database.
                    int nStyle = 0;
                    /// число необработанных объектов в начале прохода
                    /// нужно для того, чтобы проверить завершилсь обработка или зацикливание
                    int nStyledOn = 0;
                    /// число не созданных объектов
                    int nListCount = lStoredObjectsApp.Count;
                    #endregion

                    // The loop ends when every object is created, or when a pass makes no progress
                    // and manual mode is refused or not available.
                    bool bAllObjectsStyled = false;
                    /// флаг того, что обрабатываегьмя только те объекты, которые нельзя было обработать
                    /// на предыдущих прогонах
                    /// можно установить, если давно все не появлялись и обработка не заканчивается
                    bool bManualMode = false;
                    /// обрабатываем пока они все не обработаются, если объекты зависимы есть вероятность того,
                    /// что они будут обрабатываться корректно только в последнем прогоне
                    while (!bAllObjectsStyled)
                    {
                        ++nStyle;
                        // Number of objects still pending at the start of the pass, compared with
                        // the number after it to see whether the pass achieved anything.
                        nStyledOn = lStoredObjectsApp.Count;

                        /// очередь созданных объектов
                        Queue<string> lCreatedListObjects = new Queue<string>();

                        foreach (var item in lStoredObjectsApp)
                        {
                            Log.Get().Zlog(string.Format("Creating stored object {0} - started [{1}]"
                                , item.Key
                                , nStyle));

                            string srtDestroyStoredObject = string.Empty;
                            string strCreateStoredObject = string.Empty;

                            // Strategy for objects already in the database: pass 1 uses ALTER,
                            // pass 2 drops and then CREATEs, pass 3 and later use only CREATE,
                            // because the object was already dropped in pass 2. Example: a
                            // procedure whose ALTER fails in pass 1 is dropped and recreated in
                            // pass 2.
                            if (lStoredObjectsDB.ContainsKey(item.Key.ToUpper()))
                            {
                                /// первый проход пытаемся применить ALTER
                                /// второй проход пытаемся применить DROP/CREATE
                                /// остальные проходы пытаемся применить CREATE
                                if (nStyle > 1)
                                {
                                    /// на втором проходе пытаемся провести DROP
                                    if (nStyle == 2)
                                    {
                                        // The drop script is built from the application object's
                                        // _Typ, not from the xtype stored in the database.
                                        srtDestroyStoredObject = GetDestroyStoredObjectScript(item.Key, item.Value._Typ);
                                    }

                                    // CREATE is used from pass 2 on; in pass 2 it runs right after
                                    // the drop, in the same try block.
                                    strCreateStoredObject = item.Value.GetCreateSQL();
                                }
                                else
                                {
                                    // ALTER keeps an existing object in place, so objects that
                                    // depend on it are not affected when the new text is valid.
                                    strCreateStoredObject = item.Value.GetAlterSQL();
                                }
                            }
                            else
                            {
                                // Objects not in the database are created with CREATE in every
                                // pass until one succeeds.
                                strCreateStoredObject = item.Value.GetCreateSQL();
                            }

                            try
                            {
                                // If the drop succeeds and the CREATE below fails, the object is
                                // missing from the database and only later CREATE passes can bring
                                // it back.
                                if (srtDestroyStoredObject.Length > 0)
                                {
                                    strActualSQL = srtDestroyStoredObject;
                                    SqlCommand sqlDestroyStoredObjectCommand = new SqlCommand(srtDestroyStoredObject, connSQLConnection);
                                    sqlDestroyStoredObjectCommand.CommandTimeout = DB._TimeoutExec;
                                    sqlDestroyStoredObjectCommand.ExecuteNonQuery();
                                }

                                // Saved before running, so if this throws up to the outer catch,
                                // the log shows the statement that failed.
                                strActualSQL = strCreateStoredObject;
                                SqlCommand sqlStoredObjectCommand = new SqlCommand(strActualSQL, connSQLConnection);
                                sqlStoredObjectCommand.CommandTimeout = DB._TimeoutExec;
                                sqlStoredObjectCommand.ExecuteNonQuery();
                            }
                            catch (Exception ecso)
                            {
                                /// если не смогли создать процедуру (хранимую, тригер и т.п.),
                                /// то флагом отмечаем, что обновление не было полным
                                /// добавляем имя процедуры (хранимой, тригера и т.п.) в очередь на обновленеи
                                if (bManualMode)
                                {
                                    // Manual mode: each failure is logged with its SQL, and the
                                    // user can create the object by hand before answering.
                                    Log.Get().Zlog(string.Format("[MANUAL MODE {2}] Stored object {0} cannot be created \r\ndetails:\r\n{1} [{2}]"
                                        , item.Key
                                        , ecso.Message
                                        , nStyle));
                                    Log.Get().Zlog(strActualSQL);
                                    System.Windows.Forms.DialogResult drr = System.Windows.Forms.DialogResult.None;
                                    drr = System.Windows.Forms.MessageBox.Show(string.Format(
                                        "Stored object {0} cannot be created.\r\nTry to create it manual or add to retry queue.\r\nDo you want to add it to retry queue?"
                                        , item.Key)
                                         , "Update issue - MANUAL MODE"
                                         , System.Windows.Forms.MessageBoxButtons.YesNoCancel
                                         , System.Windows.Forms.MessageBoxIcon.Question);

                                    // Yes keeps the object pending and it is tried again in the
                                    // next pass.
                                    if (drr == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        Log.Get().Zlog(string.Format("[MANUAL MODE {2}] Creating stored object {0} - add to retry queue\r\ndetails:\r\n{1}"
                                            , item.Key
                                            , ecso.Message
                                            , nStyle));
                                        continue;
                                    }
                                    else if (drr == System.Windows.Forms.DialogResult.Cancel)
                                    {
                                        // After the user confirms, Cancel turns manual mode off
                                        // for the failures that follow. Like No, it then continues
                                        // below, where the object is counted as handled.
                                        if (System.Windows.Forms.MessageBox.Show(string.Format(
                                            "Are you sure, that you want to switch off manual mode?"
                                            , item.Key)
                                            , "Update issue - MANUAL MODE"
                                            , System.Windows.Forms.MessageBoxButtons.YesNo
                                            , System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            bManualMode = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // Normal mode: the failure is only logged, and continue keeps
                                    // the object pending for the next pass.
                                    Log.Get().Zlog(string.Format("Creating stored object {0} - add to retry queue\r\ndetails:\r\n{1} [{2}]"
                                        , item.Key
                                        , ecso.Message
                                        , nStyle));
                                    continue;
                                }
                            }
                            // An object reaches this point when it was created or changed, or in
                            // manual mode when the user answered No or Cancel.
                            lCreatedListObjects.Enqueue(item.Key);
                            /// если объект обработан, то удаляем его из списка от
                            /// определения того, что объекта нет в проекте и его можно удалить
                            if (lStoredObjectsDB.ContainsKey(item.Key.ToUpper()))
                            {
                                // A handled object is removed from the database list, so that what
                                // remains at the end is the set of database objects the
                                // application does not define, which are dropped below.
                                lStoredObjectsDB.Remove(item.Key.ToUpper());
                            }

                            Log.Get().Zlog(string.Format("Creating stored object {0} - finished [{1}]"
                                , item.Key
                                , nStyle));
                        }

                        #region destriy found objects
                        // Removed only after the foreach, for the same reason as the view queues:
                        // changing a SortedList during enumeration throws.
                        while (lCreatedListObjects.Count > 0)
                        {
                            string strKeyToRemove = lCreatedListObjects.Dequeue();
                            lStoredObjectsApp.Remove(strKeyToRemove);
                        }
                        #endregion

                        /// если все обработали, то завершаем обработку
                        nListCount = lStoredObjectsApp.Count;
                        // All objects handled: the loop ends normally.
                        if (nListCount == 0)
                        {
                            bAllObjectsStyled = true;
                        }
                        else
                        {
                            // No object was handled in this pass. Without "SU", or if the user
                            // declines manual mode, the loop ends and the leftover check below
                            // decides whether to stop.
                            if (nStyledOn == nListCount)
                            {
                                bManualMode = false;
                                if (TortaDor.Wspolne._CzySemafor("SU"))
                                {
                                    if (System.Windows.Forms.MessageBox.Show(string.Format(
                                        "Update can not create all stored objects. Number of stored objects that are not created = {0}.\r\nDo you want to try in a manual mode?"
                                        , lStoredObjectsApp.Count)
                                        , "Update issue"
                                        , System.Windows.Forms.MessageBoxButtons.YesNo
                                        , System.Windows.Forms.MessageBoxIcon.Question) ==
                                        System.Windows.Forms.DialogResult.Yes)
                                    {
                                        // The next pass runs in manual mode and asks about each
                                        // failure. If that pass also makes no progress, this
                                        // question comes up again.
                                        bManualMode = true;
                                    }
                                    else
                                    {
                                        bAllObjectsStyled = true;
                                    }
                                }
                                else
                                {
                                    bAllObjectsStyled = true;
                                }
                            }
                        }
                    }
                    // Objects still pending after the loop: with "SU" the user may continue;
                    // otherwise the update stops before unused objects are dropped.
                    if (lStoredObjectsApp.Count > 0)
                    {
                        ///  проверяем, решил ли пользователь сам разрулить ситуацию
                        if (TortaDor.Wspolne._CzySemafor("SU"))
                        {
                            if (System.Windows.Forms.MessageBox.Show(string.Format(
                                "Update can not create all stored objects. Number of stored objects that are not created = {0}.\r\nDo you want to continue?"
                                , lStoredObjectsApp.Count)
                            , "Update issue"
                            , System.Windows.Forms.MessageBoxButtons.YesNo
                            , System.Windows.Forms.MessageBoxIcon.Question) ==
                            System.Windows.Forms.DialogResult.No)
                            {
                                throw new Exception(string.Format(
                                    "Update can not create all stored objects. Number of stored objects that are not created = {0}."
                                    , lStoredObjectsApp.Count));
                            }

                        }
                        else
                        {
                            throw new Exception(string.Format(
                                "Update can not create all stored objects. Number of stored objects that are not created = {0}."
                                , lStoredObjectsApp.Count));
                        }
                    }

                    #region destroy unused object
                    // Drops every database object left in lStoredObjectsDB, using its database
                    // xtype. An application object that was never handled keeps its entry here
                    // too, so its database copy is dropped as well. A failing drop stops the
                    // update through the outer catch.
                    foreach (var item in lStoredObjectsDB)
                    {
                        Log.Get().Zlog(string.Format("Removing old stored object {0} - started"
                            , item.Key));

                        string strDestroyStoredObject = GetDestroyStoredObjectScript(item.Key, item.Value);

                        strActualSQL = strDestroyStoredObject;
                        SqlCommand sqlDestroyStoredObjectCommand = new SqlCommand(strDestroyStoredObject, connSQLConnection);
                        sqlDestroyStoredObjectCommand.CommandTimeout = DB._TimeoutExec;
                        sqlDestroyStoredObjectCommand.ExecuteNonQuery();

                        Log.Get().Zlog(string.Format("Removing old stored object {0} - finished"
                            , item.Key));
                    }
                    #endregion
                    #endregion

                    // Cleared so that a failure in the steps below does not log an unrelated
                    // earlier statement.
                    strActualSQL = string.Empty;
                    #region db descriptions
                    Log.Get().Zlog(string.Format("Description update - started"));
                    // Descriptions are updated for every application table; dbTableDB is the
                    // snapshot from before the update, or null for tables created in this run.
                    foreach (var item in lTablesApp)
                    {
                        DBTable dbTableDB = null;
                        if (lTablesDB.ContainsKey(item.Key))
                        {
                            dbTableDB = lTablesDB[item.Key];
                        }
                        // True only for tables whose structure was created or changed in this run,
                        // according to lNeedToUpdateDescList.
                        bool bTableChangedStruct = false;
                        /// флагом отмечаем те таблицы,
                        /// структура которых была изменена при обновлении
                        if (lNeedToUpdateDescList.Contains(item.Value._Name.ToUpper()))
                        {
                            bTableChangedStruct = true;
                        }
                        UpdateTableDescription(connSQLConnection, dbTableDB, item.Value
                            , bTableChangedStruct
                            );
                    }
                    Log.Get().Zlog(string.Format("Description update - finished"));
                    #endregion
 
                    // Written only after tables, views, stored objects and descriptions have all
                    // succeeded or were continued past by the user.
                    InsertIntoLogInstalacji(connSQLConnection, "Installation finished");

                    /// обновим базу данных
                    int nRetv = UruchomStartBazyDanych(connSQLConnection);
                    /// если установлен зафиктсированный код возврата, то сообщим об этом пользователю
                    if(nRetv < 0)
                    {
                        // A negative return code from the first database procedure call stops the
                        // update; zero or a positive value is accepted.
                        throw new Exception(
                            string.Format("DB start procedure cannot be executted correctly [{0}]"
                            , nRetv));
                    }
                    /// уничтожим ошибочные изменения, если они имеются
                    nRetv = UruchomNaprawBazePoAktualizacji(connSQLConnection);
                    /// если установлен зафиктсированный код возврата, то сообщим об этом пользователю
                    if (nRetv < 0)
                    {
                        throw new Exception(
                            string.Format("DB fix procedure cannot be executted correctly [{0}]"
                            , nRetv));
                    }
                }

            #region exception handling
            }
            catch (Exception e)
            {
                // The log keeps the exception message and strActualSQL, which is the last
                // statement saved by the steps that track it, or empty.
                Log.Get().Zlog(string.Format(
                    "\r\n******\r\n******\r\n******\r\nDatabase update failed\r\ndetails:{0}\r\n{1}\r\nIt is recommended to restore database from backup\r\n******\r\n******\r\n******\r\n"
                    , e.Message
                    , strActualSQL));
                // Only a short message is shown to the user; the details are in the log.
                System.Windows.Forms.MessageBox.Show(
                    "Update failed");
                // Any failure after Open returns false. The finally block still closes the
                // connection, but the "finished" log line and Log.Get().Finish() are skipped.
                return false;
            }
            #endregion exception handling
            finally
            {
                /// закрываем подключение в любом случае
                if (connSQLConnection != null)
                {
                    // Closes the connection on every exit path, including the early return for a
                    // missing database. A connection that is already closed is left alone.
                    if (connSQLConnection.State != System.Data.ConnectionState.Closed)
                    {
                        connSQLConnection.Close();
                    }
                }
            }

            // Reached only after the whole update succeeded; only this path logs "finished" and
            // calls Finish before returning true.
            Log.Get().Zlog("Database updating - finished");
            Log.Get().Finish();
            return true;
        }

        /// <summary>
        /// Fix tables that were created with my early updater tools
        /// </summary>
        /// <param name="p_sqlOpenConn"></param>
        /// <returns></returns>
        private static bool FixOldTables(SqlConnection p_sqlOpenConn)
        {
            // Holds the SQL of the step in progress so that a per-table failure can be logged with
            // it.
            string strActualSql = string.Empty;
            // Becomes false if any old table fails. UpdateDatabase then forces the full update
            // path and calls this method once more.
            bool bRetv = true;
            DBReader dbReader = new DBReader();
            // Each returned row names an old table. Its matching new table has the same name
            // without the last four characters.
            System.Data.DataTable tTablesListOld = dbReader.ReadOldTablesList(p_sqlOpenConn);

            foreach (System.Data.DataRow item in tTablesListOld.Rows)
            {
                string strTableOldName = item["name"].ToString();
                // Example: an old name of 10 characters, "ABCDEF1234", gives the new name
                // "ABCDEF".
                string strTableNewName = item["name"].ToString().Substring(0,item["name"].ToString().Length - 4);
                Log.Get().Zlog(string.Format("Fixing old tables. Table {0}", strTableOldName));
                try
                {
                    /// проверим количество записей в старой таблице
                    /// если их нет, тогда удалим эту таблицу со спокойной душой
                    strActualSql = "select count(*) as c from " + strTableOldName;
                    // Counts the rows in the old table. The name is joined into the SQL as it is,
                    // without quoting.
                    SqlCommand cmdCountRecordOldTable = new SqlCommand(strActualSql, p_sqlOpenConn);
                    cmdCountRecordOldTable.CommandType = System.Data.CommandType.Text;
                    cmdCountRecordOldTable.CommandTimeout = DB._TimeoutExec;
                    cmdCountRecordOldTable.Connection = p_sqlOpenConn;

                    System.Data.DataTable tbCountRecordOldTable = new System.Data.DataTable();
                    SqlDataReader drdrCountRecordOldTable = cmdCountRecordOldTable.ExecuteReader();
                    tbCountRecordOldTable.Load(drdrCountRecordOldTable);

                    // count(*) always returns exactly one row, so Rows[0] exists whenever the
                    // query succeeds.
                    int nRecordNumberinOldTable = Convert.ToInt32(tbCountRecordOldTable.Rows[0]["c"]);
                    // An empty old table holds no data to keep, so it is dropped without looking
                    // at the new table.
                    if (nRecordNumberinOldTable == 0)
                    {
                        Log.Get().Zlog(string.Format(
                            "Fixing old tables. Table {0} is empty"
                            , strTableOldName));
                        Log.Get().Zlog(string.Format("Fixing old tables. Deleting old table"));
                        /// удаляем таблицу
                        strActualSql = "DROP TABLE " + strTableOldName;
                        SqlCommand cmdDeleteOldTable = new SqlCommand(strActualSql, p_sqlOpenConn);
                        cmdDeleteOldTable.CommandType = System.Data.CommandType.Text;
                        cmdDeleteOldTable.CommandTimeout = DB._TimeoutExec;
                        cmdDeleteOldTable.Connection = p_sqlOpenConn;
                        // After the drop, the loop goes on to the next table through continue, so
                        // the success log line below is not written for this table.
                        cmdDeleteOldTable.ExecuteNonQuery();
                        /// переходим к следующей таблице
                        continue;
                    }

                    /// проверим количество записей в новой таблице
                    /// если в новой нет записей - удаляем её и переименуем старую как новую
                    /// если в старой и новой число записей одинаково - удаляем старую
                    /// если в старой меньше записей - переносим данные и удаляем прежде - удаляем новую таблицу

                    /// если в старой база есть данные, проверим есть ли оные данные в новой
                    strActualSql = "select count(*) as c from " + strTableNewName;
                    // If the new table does not exist, this query throws. The catch marks the run
                    // as failed and leaves the old table as it is.
                    SqlCommand cmdCountRecordNewTable = new SqlCommand(strActualSql, p_sqlOpenConn);
                    cmdCountRecordNewTable.CommandType = System.Data.CommandType.Text;
                    cmdCountRecordNewTable.CommandTimeout = DB._TimeoutExec;
                    cmdCountRecordNewTable.Connection = p_sqlOpenConn;

                    System.Data.DataTable tbCountRecordNewTable = new System.Data.DataTable();
                    SqlDataReader drdrCountDdRecordNewTable = cmdCountRecordNewTable.ExecuteReader();
                    tbCountRecordNewTable.Load(drdrCountDdRecordNewTable);

                    // The new table's row count is compared with the old table's to decide which
                    // table keeps the data.
                    int nRecordNumberinNewTable = Convert.ToInt32(tbCountRecordNewTable.Rows[0]["c"]);
                    // Example: old 50 rows, new 50 or more gives a drop of the old table. Old 120
                    // rows, new 80 gives the branch below, where the new table is dropped and the
                    // old one takes its name. Equal counts take this branch, as the log text says.
                    if (nRecordNumberinNewTable >= nRecordNumberinOldTable)
                    {
                        Log.Get().Zlog(string.Format(
                            "Fixing old tables. The same number of records in the old and the new table"));
                        Log.Get().Zlog(string.Format("Fixing old tables. Deleting old table"));

                        /// удаляем таблицу
                        strActualSql = "DROP TABLE " + strTableOldName;
                        SqlCommand cmdDeleteOldTable = new SqlCommand(strActualSql, p_sqlOpenConn);
                        cmdDeleteOldTable.CommandType = System.Data.CommandType.Text;
                        cmdDeleteOldTable.CommandTimeout = DB._TimeoutExec;
                        cmdDeleteOldTable.Connection = p_sqlOpenConn;
                        cmdDeleteOldTable.ExecuteNonQuery();
                        /// переходим к следующей таблице
                        continue;
                    }
                    else
                    {
                        // The old table has more rows, so its data is kept and the smaller new
                        // table is discarded.
                        Log.Get().Zlog(string.Format(
                            "Fixing old tables. The number of records in the new table is less then number of records in the old table."));
                        Log.Get().Zlog(string.Format("Fixing old tables. Renaming old to new table"));

                        ///  удаляем новую таблицу, а старую переименуем в новую
                        strActualSql = string.Format(@"
DROP TABLE  {1} 
exec sp_rename '{0}', '{1}'"
                            , strTableOldName
                            , strTableNewName);
                        /// запускаем его
                        SqlCommand cmdFixOldTables = new SqlCommand(strActualSql, p_sqlOpenConn);
                        // The DROP and the sp_rename run in a single command. If the rename fails
                        // after the drop, the new name is missing until this is repaired.
                        cmdFixOldTables.CommandTimeout = DB._TimeoutExec;
                        cmdFixOldTables.ExecuteNonQuery();
                    }
                }
                catch (Exception e)
                {
                    // A failing table is logged with its SQL. The remaining old tables are still
                    // processed.
                    Log.Get().Zlog(string.Format(
                        "Fixing old tables. Table {0}. Failed\r\ndetails:\r\n{1}\r\n{2}"
                        , strTableOldName
                        , e.Message
                        , strActualSql));
                    bRetv = false;
                    continue;
                }
                // Logged only for tables that reached the rename branch without error, because
                // both drop branches leave the loop through continue.
                Log.Get().Zlog(string.Format("Fixing old tables. Table {0}. Success", strTableOldName));
            }

            // True only if no old table raised an exception. An empty list of old tables also
            // returns true.
            return bRetv;
        }

        /// <summary>
        /// Destroy the DB objects
        /// </summary>
        /// <param name="p_sqlOpenConn"></param>
        /// <param name="p_listTablesDB"></param>
        /// <param name="p_listTablesApp"></param>
        /// <returns></returns>
        private static bool DestroyAllObjects(SqlConnection p_sqlOpenConn
            , SortedList<string, DBTable> p_listTablesDB, SortedList<string, DBTable> p_listTablesApp)
        {
            // Drops foreign keys first, then triggers, then views. An exception from any step goes
            // up to UpdateDatabase and stops the update.
            Log.Get().Zlog(string.Format("Object destroying - started"));
            #region FK destroying
            DestroyAllFKs(p_sqlOpenConn, p_listTablesDB, p_listTablesApp);
            #endregion

            #region triggers destroying
            DestroyAllTriggers(p_sqlOpenConn);
            #endregion

            #region view destroy
            DestroyAllViews(p_sqlOpenConn);
            #endregion
            Log.Get().Zlog(string.Format("Object destroying - finished"));
            // Always returns true when it returns at all; failures show up only as exceptions.
            return true;
        }

        /// <summary>
        /// Destroy all FKs between DB tables
        /// </summary>
        /// <param name="p_sqlOpenConn"></param>
        /// <param name="p_listTablesDB"></param>
        /// <param name="p_listTablesApp"></param>
        /// <returns></returns>
        private static bool DestroyAllFKs(SqlConnection p_sqlOpenConn
            , SortedList<string, DBTable> p_listTablesDB, SortedList<string, DBTable> p_listTablesApp)
        {
            // Starts as every table name in the database. Names handled in the first loop are
            // removed, so the second loop covers the tables that exist only in the database.
            List<string> lTablesToDestroy = new List<string>();
            foreach (var pair in p_listTablesDB)
            {
                lTablesToDestroy.Add(pair.Key);
            }
            string strActualSQL = string.Empty;
            Log.Get().Zlog(string.Format("Foreign keys destroying - started"));
            try
            {
                // The first loop goes over application tables that also exist in the database.
                // Tables that exist only in the application have no keys yet and are skipped.
                foreach (var item in p_listTablesApp)
                {
                    if (p_listTablesDB.ContainsKey(item.Key))
                    {
                        // Maps each foreign-key name to the SQL that drops it; an empty map means
                        // the table has no foreign keys to drop.
                        Dictionary<string, string> dictFKToDropForTable = p_listTablesDB[item.Key].GetSQLDestroyFKs();
                        if (dictFKToDropForTable.Count > 0)
                        {
                            Log.Get().Zlog(string.Format("Destroing FK for table {0} - started"
                                , item.Value._Name));
                            /// удаляем все найденные FK
                            foreach (KeyValuePair<string,string> pair in dictFKToDropForTable)
                            {
                                Log.Get().Zlog(string.Format("Destroing FK {0} for table {1} - started"
                                    , pair.Key
                                    , item.Value._Name));

                                strActualSQL = pair.Value;
                                // Each key is dropped with its own command, and strActualSQL is
                                // set first so the wrapping exception can name the failing
                                // statement.
                                SqlCommand cmdDestroyFKChain = new SqlCommand(pair.Value, p_sqlOpenConn);
                                cmdDestroyFKChain.CommandTimeout = DB._TimeoutExec;
                                cmdDestroyFKChain.ExecuteNonQuery();

                                Log.Get().Zlog(string.Format("Destroing FK {0} for table {1} - finished"
                                    , pair.Key
                                    , item.Value._Name));
                            }
                            Log.Get().Zlog(string.Format("Destroing FK for table {0} - finished"
                                , item.Value._Name));
                        }
                        /// если таблица есть в проекте, то удаляем её из списка старых таблиц
                        if(lTablesToDestroy.Contains(item.Key))
                        {
                            // Removing handled tables from the list keeps the second loop from
                            // trying to drop their keys a second time.
                            lTablesToDestroy.Remove(item.Key);
                        }
                    }
                }
                
                /// удаляем FK старых таблиц
                foreach (string item in lTablesToDestroy)
                {
                    // The second loop drops the keys of tables the application does not define.
                    // Together the two loops cover every table in the database snapshot.
                    if (p_listTablesDB.ContainsKey(item))
                    {
                        Dictionary<string, string> dictFKToDropForTable = p_listTablesDB[item].GetSQLDestroyFKs();
                        if (dictFKToDropForTable.Count > 0)
                        {
                            Log.Get().Zlog(string.Format("Destroing FK for old table {0} - started"
                                , item));
                            /// удаляем все найденные FK
                            foreach (KeyValuePair<string, string> pair in dictFKToDropForTable)
                            {
                                Log.Get().Zlog(string.Format("Destroing FK {0} for old  table {1} - started"
                                    , pair.Key
                                    , item));

                                strActualSQL = pair.Value;
                                SqlCommand cmdDestroyFKChain = new SqlCommand(pair.Value, p_sqlOpenConn);
                                cmdDestroyFKChain.CommandTimeout = DB._TimeoutExec;
                                cmdDestroyFKChain.ExecuteNonQuery();

                                Log.Get().Zlog(string.Format("Destroing FK {0} for old table {1} - finished"
                                    , pair.Key
                                    , item));
                            }
                            Log.Get().Zlog(string.Format("Destroing FK for old table {0} - finished"
                                , item));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The first failing drop ends both loops; keys not dropped yet stay in place, and
                // the new exception carries the message and the SQL.
                throw new Exception(string.Format(
                    "cannot destroy FKs\r\ndetails:\r\n{0}\r\n{1}"
                    , e.Message
                    , strActualSQL));
            }
            Log.Get().Zlog(string.Format("Foreign keys destroying - finished"));
            // Returns true only when every listed foreign key was dropped; otherwise the exception
            // above is thrown instead.
            return true;
        }

    }
}
