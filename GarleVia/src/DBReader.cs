/*
 * Reads a SQL Server database schema from its catalog views (sysobjects, sys.columns, syscomments,
 * sys.extended_properties and related) into DBTable, DBView and DBStoredObject models. Each
 * ReadAll method first runs a list query returning id and name, then reads every listed object by
 * id and gathers the results in a SortedList. ReadTable builds one table from four per-table
 * queries, run in order: columns, indexes, check constraints, foreign keys. Every query runs on
 * the caller's connection, which must already be open, with DB._TimeoutExec as its timeout, and is
 * loaded whole into a DataTable before its rows are used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace GarleVia
{
    public class DBReader
    {
        /// <summary>
        /// Returns tables keyed by the first three characters of the name, the part before the
        /// underscore that ReadTablesList requires at position four; for example "ABC_Users" is
        /// stored under "ABC". When two tables share a prefix, the one earlier in name order is
        /// kept and the later one is only logged, because the list is sorted by name.
        /// p_bOdczytWzorca is passed through ReadTable to the type mapping of each column.
        /// </summary>
        public SortedList<string, DBTable> ReadAllTables(SqlConnection p_sqlOpenConn, bool p_bOdczytWzorca)
        {
            Log.Get().Zlog("Reading all tables - started ");

            DataTable list = ReadTablesList(p_sqlOpenConn);

            SortedList<string, DBTable> retval = new SortedList<string,DBTable>();

            DBTable dt;
            foreach (DataRow dr in list.Rows)
            {
                try
                {
                    // The table is read in full before the prefix check, so a table with a
                    // repeated prefix is still read and then discarded.
                    dt = ReadTable(Convert.ToInt64(dr["id"]), Convert.ToString(dr["name"]), p_sqlOpenConn, p_bOdczytWzorca);

                    if (retval.ContainsKey(Convert.ToString(dr["name"]).Substring(0, 3)))
                    {
                        Log.Get().Zlog(string.Format("Table with prefix {0} already exists!", Convert.ToString(dr["name"]).Substring(0, 3)));
                    }
                    else
                    {
                        retval.Add(Convert.ToString(dr["name"]).Substring(0, 3), dt);
                    }
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }

            Log.Get().Zlog("Reading all tables - finished");

            return retval;
        }
        /// <summary>
        /// Returns stored functions, procedures and triggers keyed by full object name, each with
        /// its definition text rebuilt by ReadObject.
        /// </summary>
        public SortedList<string, TortaDor.DBStoredObject> ReadAllStoredObjects(SqlConnection p_sqlOpenConn)
        {
            Log.Get().Zlog("Reading all stored objects - started ");

            DataTable list = ReadObjectsList(p_sqlOpenConn);

            SortedList<string, TortaDor.DBStoredObject> retval = new SortedList<string, TortaDor.DBStoredObject>();

            TortaDor.DBStoredObject dt;
            foreach (DataRow dr in list.Rows)
            {
                dt = ReadObject(Convert.ToInt64(dr["id"]), Convert.ToString(dr["name"]), p_sqlOpenConn);

                // Add throws on a repeated key. The list query uses distinct, so an object with
                // several extended properties appears only once here.
                retval.Add(Convert.ToString(dr["name"]), dt);
            }

            Log.Get().Zlog("Reading all stored objects - finished");

            return retval;
        }
        /// <summary>
        /// Returns views keyed by name, each read by ReadView with its definition text and indexes.
        /// </summary>
        public SortedList<string, DBView> ReadAllViews(SqlConnection p_sqlOpenConn)
        {
            Log.Get().Zlog("Reading all views - started ");

            DataTable list = ReadViewsList(p_sqlOpenConn);

            SortedList<string, DBView> retval = new SortedList<string, DBView>();

            DBView dt;
            foreach (DataRow dr in list.Rows)
            {
                dt = ReadView(Convert.ToInt64(dr["id"]), Convert.ToString(dr["name"]), p_sqlOpenConn);

                retval.Add(Convert.ToString(dr["name"]), dt);
            }

            Log.Get().Zlog("Reading all views - finished");

            return retval;
        }
        /// <summary>
        /// Zwraca ID odczytywanej str. Zwraca 0 je¿li nie znaleziono zadanej tabeli.
        /// </summary>
        public long ReadTableID(string p_strTable, SqlConnection p_sqlOpenConn)
        {
            // select tabel
            SqlCommand myCommand = new SqlCommand(@"
select id 
from sysobjects   
where xtype = 'U' and name = @name
", p_sqlOpenConn);
            // A null table name is sent as an empty string, because a parameter holding null
            // rather than DBNull is not sent and the query would fail.
            myCommand.Parameters.AddWithValue("@name", p_strTable ?? string.Empty);
            myCommand.CommandType = CommandType.Text;
            myCommand.CommandTimeout = DB._TimeoutExec;
            myCommand.Connection = p_sqlOpenConn;

            DataTable dt = new DataTable();
            SqlDataReader dr = myCommand.ExecuteReader();
            dt.Load(dr);

            // Only user tables, xtype 'U', are searched, so a view or procedure with that name
            // also gives 0.
            if (dt.Rows.Count == 0)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt64(dt.Rows[0]["id"]);
            }
        }
        /// <summary>
        /// Lists user tables whose fourth character is an underscore, meaning a three-character
        /// prefix, excluding names ending in "_old", names starting with "X" unless the second
        /// character is also "X", and one named table. For example "ABC_Users" and "XXA_Log" are
        /// listed, while "ABC_Users_old", "XYZ_Temp" and "AB_Users" are not. Rows are sorted by
        /// name, which ReadAllTables relies on to keep the first table of a shared prefix.
        /// </summary>
        public DataTable ReadTablesList(SqlConnection p_sqlOpenConn)
        {
            // select tabel
            SqlCommand myCommand = new SqlCommand(@"
select distinct OBJECT_NAME(id) as name, id 
from sysobjects   
where 
    xtype = 'U' 
    and substring(name,4,1) = '_' 
    and substring(name,len(name)-3,4) <> '_old'
    and (substring(name,1,1) <> 'X' or substring(name,2,1) = 'X')
    and name <> 'JEM_JednostkiMiaryKopiaTabelaGenerowana'
order by name", p_sqlOpenConn);
            myCommand.CommandType = CommandType.Text;
            myCommand.CommandTimeout = DB._TimeoutExec;
            myCommand.Connection = p_sqlOpenConn;

            DataTable dt = new DataTable();
            SqlDataReader dr = myCommand.ExecuteReader();
            dt.Load(dr);

            return dt;
        }
        /// <summary>
        /// Lists "_old" copies of tables, but only those whose name with the four-character "_old"
        /// suffix removed is itself a current prefixed table; "ABC_Users_old" is listed only if
        /// "ABC_Users" exists. The inner list applies the same prefix and exclusion rules as
        /// ReadTablesList except the "X" rule.
        /// </summary>
        public DataTable ReadOldTablesList(SqlConnection p_sqlOpenConn)
        {
            // select tabel
            SqlCommand myCommand = new SqlCommand(@"
select distinct OBJECT_NAME(id) as name, id 
from sysobjects   
where 
    xtype = 'U' 
    and substring(name,4,1) = '_' 
    and substring(name,len(name)-3,4) = '_old'
    and name <> 'JEM_JednostkiMiaryKopiaTabelaGenerowana'
	and substring(name,1,len(name)-4) in
	(
		select distinct OBJECT_NAME(id) as name 
		from sysobjects   
		where 
			xtype = 'U' 
			and substring(name,4,1) = '_' 
			and substring(name,len(name)-3,4) <> '_old'
			and name <> 'JEM_JednostkiMiaryKopiaTabelaGenerowana'
	)
order by name
", p_sqlOpenConn);
            myCommand.CommandType = CommandType.Text;
            myCommand.CommandTimeout = DB._TimeoutExec;
            myCommand.Connection = p_sqlOpenConn;

            DataTable dt = new DataTable();
            SqlDataReader dr = myCommand.ExecuteReader();
            dt.Load(dr);

            return dt;
        }

        /// <summary>
        /// Lists scalar functions (FN), inline and multi-statement table functions (IF, TF),
        /// procedures (P) and triggers (TR). The left join keeps objects with no extended
        /// properties, whose property name becomes '' through ISNULL, and drops those marked
        /// microsoft_database_tools_support; distinct folds the duplicate rows the join makes for
        /// an object with several properties.
        /// </summary>
        public DataTable ReadObjectsList(SqlConnection p_sqlOpenConn)
        {
            // select 
            SqlCommand myCommand = new SqlCommand(@"
SELECT distinct
	sysobjects.xtype, 
	sysobjects.name,
    sysobjects.id 
FROM sysobjects  
    left outer join sys.extended_properties ON sysobjects.id = sys.extended_properties.major_id 
WHERE 
    sysobjects.xtype IN ('FN','IF','P','TF','TR') 
    AND ISNULL(sys.extended_properties.name, '') <> 'microsoft_database_tools_support'
    --AND sysobjects.name not like 'AutoTrigger_%' 
order by sysobjects.name 
", p_sqlOpenConn);
            myCommand.CommandType = CommandType.Text;
            myCommand.CommandTimeout = DB._TimeoutExec;
            myCommand.Connection = p_sqlOpenConn;

            DataTable dt = new DataTable();
            SqlDataReader dr = myCommand.ExecuteReader();
            dt.Load(dr);

            return dt;
        }
        /// <summary>
        /// Lists views by the same rules as ReadObjectsList, with xtype 'V' as the only type.
        /// </summary>
        public DataTable ReadViewsList(SqlConnection p_sqlOpenConn)
        {
            // select 
            SqlCommand myCommand = new SqlCommand(@"
SELECT distinct
	sysobjects.xtype, 
	sysobjects.name,
    sysobjects.id 
FROM sysobjects  
    left outer join sys.extended_properties ON sysobjects.id = sys.extended_properties.major_id 
WHERE 
    sysobjects.xtype = 'V'
    AND ISNULL(sys.extended_properties.name, '') <> 'microsoft_database_tools_support'
order by sysobjects.name 
", p_sqlOpenConn);
            myCommand.CommandType = CommandType.Text;
            myCommand.CommandTimeout = DB._TimeoutExec;
            myCommand.Connection = p_sqlOpenConn;

            DataTable dt = new DataTable();
            SqlDataReader dr = myCommand.ExecuteReader();
            dt.Load(dr);

            return dt;
        }

        public DBTable ReadTable(string p_strTable, SqlConnection p_sqlOpenConn, bool p_bOdczytWzorca)
        {
            // When no such user table exists the ID is 0, and the per-table queries then find no
            // rows, so the result carries the name and ID 0 with no columns, indexes, check
            // constraints or foreign keys added.
            long lID = ReadTableID(p_strTable, p_sqlOpenConn);
            return ReadTable(lID, p_strTable, p_sqlOpenConn, p_bOdczytWzorca);
        }

        /// <summary>
        /// Reads columns, indexes, check constraints and foreign keys for one table by its object
        /// id and adds each to the DBTable; the name is used only for the model and the log.
        /// </summary>
        public DBTable ReadTable(long p_lIDTable, string p_strTable, SqlConnection p_sqlOpenConn, bool p_bOdczytWzorca)
        {
            Log.Get().Zlog(string.Format("Read table {0} - started", p_strTable));

            DBTable retval = new DBTable();
            retval._ID = p_lIDTable;
            retval._Name = p_strTable;

            // select columns
            DataTable alwsColumns = ReadColumns(p_lIDTable, p_sqlOpenConn);

            #region columns

            DBColumn col;
            foreach (DataRow dr in alwsColumns.Rows)
            {
                col = new DBColumn();
                
                col._name = dr["name"].ToString();
                col._column_id = Convert.ToInt32(dr["column_id"]);
                // DBTypeHelper resolves the type from the column name, the SQL type name, the
                // precision and scale computed in ReadColumns, and the p_bOdczytWzorca flag.
                col._type = DBTypeHelper.GetDBTypeByNameAndParameters(col._name, dr["xtype"].ToString(), Convert.ToInt32(dr["precision"]), Convert.ToInt32(dr["scale"]), p_bOdczytWzorca);
                col._is_computed = Convert.ToBoolean(dr["is_computed"]);
                col._is_nullable = Convert.ToBoolean(dr["is_nullable"]);
                col._is_identity = Convert.ToBoolean(dr["is_identity"]);
                // ReadColumns returns 0 for seed and increment on non-identity columns, so these
                // conversions always receive a number.
                col._ident_seed = Convert.ToInt32(dr["ident_seed"]);
                col._ident_incr = Convert.ToInt32(dr["ident_incr"]);
                // A column with no default gives DBNull from the outer join, whose ToString is an
                // empty string, so _default_value is empty rather than null.
                col._default_value = dr["default_value"].ToString();
                col._expression = dr["expression"].ToString();

                // A description may start with a three-character marker "<x>", where x is the
                // symbol of a DBColumnPrefixes value; DBColumnPrefixesHelper maps the symbol and
                // the marker is cut off. For example "<H>Password;Login password" sets the prefix
                // for symbol "H" and leaves "Password;Login password". An empty description fails
                // the Contains checks and skips this step.
                string strFieldDescription = dr["description"].ToString();
                if (strFieldDescription.Contains("<") && strFieldDescription.Contains(">") && strFieldDescription.Substring(0,1) == "<" && strFieldDescription.Substring(2,1) == ">")
                {
                    col._column_prefix = DBColumnPrefixesHelper.GetDBColumnPrefixesBySymbol(strFieldDescription.Substring(1, 1));
                    if (strFieldDescription.Length > 3)
                    {
                        strFieldDescription = strFieldDescription.Substring(3);
                    }
                }

                // The rest is split at the first semicolon: text before it is the friendly name,
                // text after it the description, so "Password;Login; hashed" gives "Password" and
                // "Login; hashed". Without a semicolon the whole text becomes the friendly name
                // and the description is empty.
                int iDescIndex = strFieldDescription.IndexOf(";");
                if (iDescIndex > 0)
                {
                    col._friendly_name = strFieldDescription.Substring(0, iDescIndex);
                    if (strFieldDescription.Length > iDescIndex)
                    {
                        col._description = strFieldDescription.Substring(iDescIndex + 1);
                    }
                }
                else
                {
                    col._friendly_name = strFieldDescription;
                    col._description = string.Empty;
                }


                retval.AddColumn(col);
            }

            #endregion

            // read indexes
            DataTable indexes = ReadIndexes(p_lIDTable, p_sqlOpenConn);
            #region indexes
            // ReadIndexes returns one row per index column, sorted by index name and then keyno,
            // so the first row of each index creates the DBIndex with its properties and every
            // further row only adds a column. An index "IX_A" on Col1 and Col2 gives two rows: the
            // first creates IX_A with Col1 at keyno 1, the second adds Col2 at keyno 2.
            foreach (DataRow dr in indexes.Rows)
            {
                try
                {
                    if (!retval.IsIndexExists(dr["name"].ToString()))
                    {
                        DBIndex index = new DBIndex();
                        index._name = dr["name"].ToString();
                        index._is_unique = Convert.ToBoolean(dr["is_unique"]);
                        index._is_clustered = Convert.ToBoolean(dr["is_clustered"]);
                        index._is_primary_key = Convert.ToBoolean(dr["is_primary_key"]);
                        index._is_stats_no_recompute = Convert.ToBoolean(dr["is_stats_no_recompute"]);
                        index._index_fill_factor = Convert.ToInt32(dr["index_fill_factor"]);
                        index._is_constraint = Convert.ToBoolean(dr["is_constraint"]);

                        retval.AddIndex(index);

                        retval.AddIndexField(dr["name"].ToString(), Convert.ToInt32(dr["keyno"]), dr["column"].ToString(), Convert.ToBoolean(dr["is_descending"]), Convert.ToBoolean(dr["is_included_column"]));
                    }
                    else
                    {
                        retval.AddIndexField(dr["name"].ToString(), Convert.ToInt32(dr["keyno"]), dr["column"].ToString(), Convert.ToBoolean(dr["is_descending"]), Convert.ToBoolean(dr["is_included_column"]));
                    }
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
            #endregion

            // read check constaints
            DataTable checks = ReadCheckConstraints(p_lIDTable, p_sqlOpenConn);
            #region check constraints
            // Each row becomes one DBCheckConstraint holding the constraint name and one
            // syscomments text row, in colid order.
            foreach (DataRow dr in checks.Rows)
            {
                DBCheckConstraint check = new DBCheckConstraint();
                check._name = dr["name"].ToString();
                check._text = dr["text"].ToString();
                retval.AddCheckConstraint(check);
            }
            #endregion

            // read foreign keys
            DataTable foreign = ReadForeignKeys(p_lIDTable, p_sqlOpenConn);
            #region foreign keys
            // ReadForeignKeys returns one row per column pair, so a key over two columns gives two
            // rows with the same name, each passed to AddForeignKey with its own parent and
            // referenced column.
            foreach (DataRow dr in foreign.Rows)
            {
                DBForeignKey fk = new DBForeignKey();
                fk._name = dr["name"].ToString();
                // The action columns hold the sys.foreign_keys codes 0 to 3 for no action,
                // cascade, set null and set default, the same order as DBFKActions;
                // DBFKActionHelper converts them.
                fk._delete_referential_action = DBFKActionHelper.GetActionByID(Convert.ToInt32(dr["delete_referential_action"]));
                fk._update_referential_action = DBFKActionHelper.GetActionByID(Convert.ToInt32(dr["update_referential_action"]));
                fk._parent_column = dr["parent_column"].ToString();
                fk._referenced_object = dr["referenced_object"].ToString();
                fk._referenced_column = dr["referenced_column"].ToString();
                retval.AddForeignKey(fk);
            }
            #endregion

            Log.Get().Zlog(string.Format("Read table {0} - finished", p_strTable));

            return retval;
        }

        #region SQLS
        /// <summary>
        /// Where a type has a precision it is used; otherwise the length comes from max_length,
        /// halved for nchar and nvarchar, which store two bytes per character. nvarchar(50) has
        /// max_length 100 and gives 50; nvarchar(max) has -1, which integer division turns into 0,
        /// while varchar(max) stays -1. The description is read only from the MS_Description
        /// property, and is empty when absent.
        /// </summary>
        public DataTable ReadColumns(long p_idTable, SqlConnection p_sqlOpenConn)
        {
            SqlCommand myCommand = new SqlCommand(string.Format(@"
select
	sys.columns.name,
	sys.columns.column_id,
	type_name(sys.columns.system_type_id) AS xtype,
	case when sys.columns.precision > 0 then sys.columns.precision else case when type_name(sys.columns.system_type_id) = 'nchar' or type_name(sys.columns.system_type_id) = 'nvarchar' then sys.columns.max_length/2 else  sys.columns.max_length end end as precision,
	sys.columns.scale,
	sys.columns.is_computed,
	sys.columns.is_nullable,
	sys.columns.is_identity,
	case when sys.columns.is_identity =1 then ident_seed(OBJECT_NAME(sys.columns.object_id)) else 0 end AS ident_seed, 
	case when sys.columns.is_identity =1 then ident_incr(OBJECT_NAME(sys.columns.object_id)) else 0 end AS ident_incr, 
	d.text as default_value,
	isnull(e.text,'') as expression,
	isnull(sys.extended_properties.value,'') as description
from sys.columns 
	left outer join syscomments d on sys.columns.default_object_id = d.id 
	left outer join syscomments e on sys.columns.object_id = e.id and sys.columns.column_id = e.number 
    left outer join sys.extended_properties on sys.extended_properties.major_id = sys.columns.object_id  and sys.extended_properties.minor_id = sys.columns.column_id and sys.extended_properties.name = 'MS_Description' 
where sys.columns.object_id = {0}
order by sys.columns.column_id
", p_idTable));

            myCommand.CommandType = CommandType.Text;
            myCommand.CommandTimeout = DB._TimeoutExec;
            myCommand.Connection = p_sqlOpenConn;

            DataTable dt = new DataTable();
            SqlDataReader dr = myCommand.ExecuteReader();
            dt.Load(dr);

            return dt;
        }
        /// <summary>
        /// Returns one row per index column, ordered by index name (column 1) and keyno (column 8).
        /// Included columns have key_ordinal 0 and get keyno 1000 plus their index_column_id, so
        /// they sort after key columns: an included column with index_column_id 3 gets 1003. Only
        /// entries with indid from 1 to 254 are read, and is_constraint is 1 when exactly one PK or
        /// UQ object has the index's name.
        /// </summary>
        public DataTable ReadIndexes(long p_idTable, SqlConnection p_sqlOpenConn)
        {
            SqlCommand myCommand = new SqlCommand(string.Format(@"
select 
    i.name,
    case when (i.status & 2)<>0 then 1 else 0 end as [is_unique],
    case when (i.status & 16)<>0 then 1 else 0 end as [is_clustered], 
    case (SELECT COUNT(*) from sysobjects where sysobjects.name = i.name and (sysobjects.xtype = 'PK' or sysobjects.xtype = 'UQ')) when 1 then 1 else 0 end as [is_constraint],
    case when (i.status & 2048)<>0 then 1 else 0 end as [is_primary_key],
    case when (i.status & 16777216)<>0 then 1 else 0 end as [is_stats_no_recompute],
    indexproperty({0}, i.name, 'IndexFillFactor') AS [index_fill_factor],
    case when key_ordinal = 0 then 1000+ic.index_column_id else key_ordinal end as keyno,
    c.name AS [column],
    ic.Is_Descending_key AS [is_descending],
	ic.is_included_column 
from sysindexes i
	left join sys.index_columns ic ON ic.[object_id] = i.id AND ic.index_id = i.indid
	left join sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
where 
    i.id = {0}
    and i.indid > 0 
    and i.indid < 255 
    and (i.status & 64) = 0 --index with duplicates
    and (i.status & 8388608) = 0 --auto created index
    and (i.status & 16777216)= 0 --stats no recompute
    order by 1, 8
", p_idTable));

            myCommand.CommandType = CommandType.Text;
            myCommand.CommandTimeout = DB._TimeoutExec;
            myCommand.Connection = p_sqlOpenConn;

            DataTable dt = new DataTable();
            SqlDataReader dr = myCommand.ExecuteReader();
            dt.Load(dr);

            return dt;
        }
        /// <summary>
        /// Returns one row per syscomments text row of each check constraint whose parent is the
        /// table, ordered by constraint and colid.
        /// </summary>
        public DataTable ReadCheckConstraints(long p_idTable, SqlConnection p_sqlOpenConn)
        {
            SqlCommand myCommand = new SqlCommand(string.Format(@"
SELECT 
	o.name, 
	c.text
FROM sysobjects o
	JOIN syscomments c ON c.id = o.id 
WHERE o.xtype = 'C' 
	AND o.parent_obj = {0} 
ORDER BY o.id, c.colid
", p_idTable));

            myCommand.CommandType = CommandType.Text;
            myCommand.CommandTimeout = DB._TimeoutExec;
            myCommand.Connection = p_sqlOpenConn;

            DataTable dt = new DataTable();
            SqlDataReader dr = myCommand.ExecuteReader();
            dt.Load(dr);

            return dt;
        }
        /// <summary>
        /// Returns one row per foreign key column pair, with column and table names resolved
        /// through COL_NAME and OBJECT_NAME, ordered by key name.
        /// </summary>
        public DataTable ReadForeignKeys(long p_idTable, SqlConnection p_sqlOpenConn)
        {
            SqlCommand myCommand = new SqlCommand(string.Format(@"
SELECT
	f.name,
	f.delete_referential_action,
	f.update_referential_action,
	COL_NAME(c.parent_object_id, c.parent_column_id) as parent_column,
	OBJECT_NAME(f.referenced_object_id) as referenced_object,
	COL_NAME(c.referenced_object_id, c.referenced_column_id) as referenced_column
FROM sys.foreign_keys as f
	INNER JOIN sys.foreign_key_columns AS c ON f.object_id = c.constraint_object_id
WHERE f.parent_object_id = {0} 
ORDER BY f.name
", p_idTable));

            myCommand.CommandType = CommandType.Text;
            myCommand.CommandTimeout = DB._TimeoutExec;
            myCommand.Connection = p_sqlOpenConn;

            DataTable dt = new DataTable();
            SqlDataReader dr = myCommand.ExecuteReader();
            dt.Load(dr);

            return dt;
        }
        /// <summary>
        /// Rebuilds an object's definition by joining its syscomments rows in colid order, since
        /// the text may span several rows. DISTINCT collapses the copies of each row that the
        /// extended_properties join makes for an object with several properties. The type comes
        /// from the first row's xtype through DBStoredObjectTypesHelper. With no rows, a new
        /// DBStoredObject is returned with none of these fields set.
        /// </summary>
        public TortaDor.DBStoredObject ReadObject(long p_lIDObject, string p_strObject, SqlConnection p_sqlOpenConn)
        {
            string strQuery = string.Format(@"
SELECT DISTINCT
	sysobjects.xtype, 
	sysobjects.name, 
	syscomments.colid, 
	syscomments.text
FROM sysobjects  
	JOIN syscomments ON sysobjects.id = syscomments.id 
    left outer join sys.extended_properties ON sysobjects.id = sys.extended_properties.major_id 
WHERE 
    sysobjects.id = {0} 
    AND ISNULL(sys.extended_properties.name, '') <> 'microsoft_database_tools_support' 
order by sysobjects.xtype, sysobjects.name, syscomments.colid
", p_lIDObject);

            SqlCommand myCommand = new SqlCommand(string.Format(strQuery));

            myCommand.CommandType = CommandType.Text;
            myCommand.CommandTimeout = DB._TimeoutExec;
            myCommand.Connection = p_sqlOpenConn;

            DataTable dt = new DataTable();
            SqlDataReader dr = myCommand.ExecuteReader();
            dt.Load(dr);

            TortaDor.DBStoredObject retval = new TortaDor.DBStoredObject();

            if (dt.Rows.Count > 0)
            {
                retval._Name = p_strObject;
                retval._Typ = TortaDor.DBStoredObjectTypesHelper.GetTypByString(dt.Rows[0]["xtype"].ToString());
                string strObject = string.Empty;
                foreach (DataRow row in dt.Rows)
                {
                    strObject += row["text"].ToString();
                }
                retval._Text = strObject;
            }

            return retval;
        }
        /// <summary>
        /// Reads a view's definition text the same way as ReadObject, then its indexes through
        /// ReadIndexes with the same per-row grouping as ReadTable; here index columns are added
        /// without the included-column flag.
        /// </summary>
        public DBView ReadView(long p_lIDView, string p_strObject, SqlConnection p_sqlOpenConn)
        {
            string strQuery = string.Format(@"
SELECT DISTINCT
	sysobjects.xtype, 
	sysobjects.name, 
	syscomments.colid, 
	syscomments.text
FROM sysobjects  
	JOIN syscomments ON sysobjects.id = syscomments.id 
    left outer join sys.extended_properties ON sysobjects.id = sys.extended_properties.major_id 
WHERE 
    sysobjects.id = {0} 
    AND ISNULL(sys.extended_properties.name, '') <> 'microsoft_database_tools_support' 
order by sysobjects.xtype, sysobjects.name, syscomments.colid
", p_lIDView);

            SqlCommand myCommand = new SqlCommand(string.Format(strQuery));

            myCommand.CommandType = CommandType.Text;
            myCommand.CommandTimeout = DB._TimeoutExec;
            myCommand.Connection = p_sqlOpenConn;

            DataTable dt = new DataTable();
            SqlDataReader dr = myCommand.ExecuteReader();
            dt.Load(dr);

            DBView retval = new DBView();

            if (dt.Rows.Count > 0)
            {
                retval._Name = p_strObject;
                string strObject = string.Empty;
                foreach (DataRow row in dt.Rows)
                {
                    strObject += row["text"].ToString();
                }
                retval._Text = strObject;
            }

            // read indexes
            DataTable indexes = ReadIndexes(p_lIDView, p_sqlOpenConn);
            #region indexes
            foreach (DataRow dr2 in indexes.Rows)
            {
                if (!retval.IsIndexExists(dr2["name"].ToString()))
                {
                    DBIndex index = new DBIndex();
                    index._name = dr2["name"].ToString();
                    index._is_unique = Convert.ToBoolean(dr2["is_unique"]);
                    index._is_clustered = Convert.ToBoolean(dr2["is_clustered"]);
                    index._is_primary_key = Convert.ToBoolean(dr2["is_primary_key"]);
                    index._is_stats_no_recompute = Convert.ToBoolean(dr2["is_stats_no_recompute"]);
                    index._index_fill_factor = Convert.ToInt32(dr2["index_fill_factor"]);
                    index._is_constraint = Convert.ToBoolean(dr2["is_constraint"]);

                    retval.AddIndex(index);

                    retval.AddIndexField(dr2["name"].ToString(), Convert.ToInt32(dr2["keyno"]), dr2["column"].ToString(), Convert.ToBoolean(dr2["is_descending"]));
                }
                else
                {
                    retval.AddIndexField(dr2["name"].ToString(), Convert.ToInt32(dr2["keyno"]), dr2["column"].ToString(), Convert.ToBoolean(dr2["is_descending"]));
                }
            }
            #endregion


            return retval;
        }
        #endregion
    }
}
