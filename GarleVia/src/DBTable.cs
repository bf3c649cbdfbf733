/*
 * Models one SQL Server table in memory, filled through the Add methods, and turns that model into
 * T-SQL scripts, into C# source that rebuilds it, and into equality checks against another model.
 * Columns are stored twice, once as id to name and once as name to column. AddColumn fills both,
 * and every column loop walks the id list, so output follows column id order. Indexes, check
 * constraints and foreign keys are keyed by name. Scripts come back keyed "Table.Object", so the
 * drop and create scripts for one object share a key. An index must be added before AddIndexField
 * refers to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace GarleVia
{
    public class DBTable
    {

        #region Script properties

        /// <summary>
        /// Written at the head of the CREATE TABLE script so the table is created with ANSI_NULLS
        /// and QUOTED_IDENTIFIER switched on.
        /// </summary>
        public static string _SQLTableCreateSetting = @"
SET ANSI_NULLS ON;

SET QUOTED_IDENTIFIER ON;
";

        /// <summary>
        /// WITH block appended after primary key and unique constraint column lists. A fill factor
        /// is added by replacing ")" in this text, which works because the text holds only one;
        /// with factor 80 the block ends "..., FILLFACTOR = 80) ON [PRIMARY]". A second ")" added
        /// here would receive the clause twice.
        /// </summary>
        public static string _SQLPKCreateSetting = @"
WITH 
(
    PAD_INDEX  = OFF, 
    STATISTICS_NORECOMPUTE  = OFF, 
    SORT_IN_TEMPDB = OFF,
    IGNORE_DUP_KEY = OFF, 
    ONLINE = OFF, 
    ALLOW_ROW_LOCKS  = ON, 
    ALLOW_PAGE_LOCKS  = ON
) ON [PRIMARY]
";

        /// <summary>
        /// Plays the same role for plain CREATE INDEX scripts. It differs from the primary key
        /// block only by DROP_EXISTING = OFF, and it gets the fill factor the same way.
        /// </summary>
        public static string _SQLIXCreateSetting = @"
WITH 
(
    PAD_INDEX  = OFF, 
    STATISTICS_NORECOMPUTE  = OFF, 
    SORT_IN_TEMPDB = OFF,
    IGNORE_DUP_KEY = OFF, 
    DROP_EXISTING = OFF, 
    ONLINE = OFF, 
    ALLOW_ROW_LOCKS  = ON, 
    ALLOW_PAGE_LOCKS  = ON
) ON [PRIMARY]
";

        #endregion Script properties

        #region Private members
        /// <summary>
        /// Maps column id to column name, kept sorted by id. Every script, the C# output and the
        /// structure comparison walk this list, so it fixes column order.
        /// </summary>
        SortedList<int, string> m_listColumnsName = new SortedList<int, string>();
        /// <summary>
        /// Maps column name to column object. Names must be unique, because SortedList.Add throws
        /// ArgumentException on a repeated key.
        /// </summary>
        SortedList<string, DBColumn> m_listColumns = new SortedList<string, DBColumn>();
        /// <summary>
        /// These three lists are keyed by the object's _name as it was when added, so renaming the
        /// object afterwards leaves the old key in place.
        /// </summary>
        SortedList<string, DBIndex> m_listIndexes = new SortedList<string, DBIndex>();
        SortedList<string, DBCheckConstraint> m_listCheckConstraints = new SortedList<string, DBCheckConstraint>();
        SortedList<string, DBForeignKey> m_listForeignKeys = new SortedList<string, DBForeignKey>();

        string m_strName = string.Empty;
        long m_lID = 0; //(objekt_id) ID tabeli

        /// <summary>
        /// Returns the stored list itself, so indexes added or removed through it change this
        /// table.
        /// </summary>
        public SortedList<string, DBIndex> _Indexes
        {
            get
            {
                return m_listIndexes;
            }
        }
        public string _Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }
        public long _ID
        {
            get
            {
                return m_lID;
            }
            set
            {
                m_lID = value;
            }
        }

        /// <summary>
        /// Zwraca listę kolumn tabeli w takiej postaci jak dodawanie przez metodę AddColumn.
        /// </summary>
        /// <returns></returns>
        public SortedList<string, DBColumn> GetColumnsList()
        {
            // Hands out the stored name-keyed list, which is ordered by name rather than column
            // id. Changes made through it do not reach the id list.
            return (m_listColumns);
        }

        #endregion Private members

        #region Public members

        /// <summary>
        /// Registers a column under both its id and its name. A column with _column_id 0 gets the
        /// next number, which changes the caller's object: with two columns already stored, it
        /// becomes 3. If an explicitly numbered column already uses that number, the id Add throws
        /// ArgumentException.
        /// </summary>
        public void AddColumn(DBColumn p_dbColumn)
        {
            // jeśli v2005 to nada _column_id sam
            if (p_dbColumn._column_id == 0)
            {
                p_dbColumn._column_id = m_listColumns.Count + 1;
            }

            m_listColumnsName.Add(p_dbColumn._column_id, p_dbColumn._name);
            m_listColumns.Add(p_dbColumn._name, p_dbColumn);
        }

        /// <summary>
        /// Checks only for an index stored under exactly this name key.
        /// </summary>
        public bool IsIndexExists(string p_strIndexName)
        {
            return (m_listIndexes.ContainsKey(p_strIndexName));
        }

        public void AddIndex(DBIndex p_dbIndex)
        {
            m_listIndexes.Add(p_dbIndex._name, p_dbIndex);
        }

        /// <summary>
        /// The index must already be registered with AddIndex; an unknown name makes the indexer
        /// throw KeyNotFoundException before any field is added.
        /// </summary>
        public void AddIndexField(string p_strIndexName, int p_iKeyNo, string p_strColumnName, bool p_bIsDescending, bool p_bIsIncludedColumn)
        {
            m_listIndexes[p_strIndexName].AddField(p_iKeyNo, p_strColumnName, p_bIsDescending, p_bIsIncludedColumn);
        }

        /// <summary>
        /// Keyed by the constraint name; adding a second constraint with the same name throws
        /// ArgumentException.
        /// </summary>
        public void AddCheckConstraint(DBCheckConstraint p_dbCheckConstraint)
        {
            m_listCheckConstraints.Add(p_dbCheckConstraint._name, p_dbCheckConstraint);
        }

        /// <summary>
        /// Foreign keys follow the same rule: one per name, and a duplicate throws.
        /// </summary>
        public void AddForeignKey(DBForeignKey p_dbForeignKey)
        {
            m_listForeignKeys.Add(p_dbForeignKey._name, p_dbForeignKey);
        }


        #endregion Public members

        #region Scripting public members

        /// <summary>
        /// Produces C# source for a class whose static CreateTable rebuilds this table through the
        /// same Add calls, covering columns, indexes, check constraints and foreign keys. Fields
        /// still at their starting value are left out, such as nullable true, flags false, empty
        /// strings, NONE and NO_ACTION. Stored strings are inserted between quotes exactly as they
        /// are.
        /// </summary>
        public string GetCSScript()
        {
            string strReturn = string.Empty;
            strReturn += "\r\nusing System;\r\n" +
            "using System.Collections.Generic;\r\n" +
            "using System.Linq;\r\n" +
            "using System.Text;\r\n" +
            "using System.Data.SqlClient;\r\n" +
            "using System.Data;\r\n" +
            "using System.IO;\r\n\r\n" +
            "namespace GarleVia\r\n{\r\n" +
            "    public class T_";
            // The class name is "T_" plus the first three characters of the table name, so
            // "Orders" gives T_Ord. A name shorter than three characters makes Substring throw
            // ArgumentOutOfRangeException.
            strReturn += m_strName.Substring(0, 3);
            strReturn += "\r\n    {\r\n" +
            "        public static DBTable CreateTable()\r\n" +
            "        {\r\n" +
            "            DBTable dbTableReturn = new DBTable();\r\n" +
            "            \r\n" +
            "            dbTableReturn._Name = ";
            strReturn += "\"" + m_strName + "\";\r\n";


            // KOLUMNY
            #region Columns
            strReturn += "\r\n            //KOLUMNY\r\n" +
            "            DBColumn dbColumn = new DBColumn();\r\n";
            DBColumn dbc;
            // Columns are emitted in id order but without their ids, so AddColumn in the generated
            // code renumbers them 1, 2, 3 and so on; ids 1, 3, 7 come back as 1, 2, 3.
            foreach (KeyValuePair<int, string> kvp in m_listColumnsName)
            {
                dbc = m_listColumns[kvp.Value];

                strReturn += "\r\n" +
                "            dbColumn = new DBColumn();\r\n" +
                "            dbColumn._name = ";
                strReturn += "\"" + kvp.Value + "\";";

                strReturn += "\r\n" +
                "            dbColumn._type = DBTypes.";
                strReturn += dbc._type.ToString() + ";";

                // _is_nullable starts as true in DBColumn, so only the false case needs a line.
                if (!dbc._is_nullable)
                {
                    strReturn += "\r\n" +
                        "            dbColumn._is_nullable = false;";
                }

                if (dbc._is_identity)
                {
                    strReturn += "\r\n" +
                        "            dbColumn._is_identity = true;";
                    // Seed and increment are written only when they are not both 1; a (1,1)
                    // identity emits just the flag.
                    if (dbc._ident_seed != 1 || dbc._ident_incr != 1)
                    {
                        strReturn += "\r\n" +
                            "            dbColumn._ident_seed = ";
                        strReturn += dbc._ident_seed.ToString() + ";";

                        strReturn += "\r\n" +
                            "            dbColumn._ident_incr = ";
                        strReturn += dbc._ident_incr.ToString() + ";";
                    }
                }

                // The default value, expression, friendly name and description all go in verbatim
                // between quotes, so any SQL quoting they contain is kept as stored.
                if (dbc._default_value != string.Empty)
                {
                    strReturn += "\r\n" +
                        "            dbColumn._default_value = ";
                    strReturn += "\"" + dbc._default_value + "\";";
                }

                if (dbc._is_computed)
                {
                    strReturn += "\r\n" +
                        "            dbColumn._is_computed = true;";
                    strReturn += "\r\n" +
                        "            dbColumn._expression = ";
                    strReturn += "\"" + dbc._expression + "\";";
                }

                if (dbc._column_prefix != DBColumnPrefixes.NONE)
                {
                    strReturn += "\r\n" +
                        "            dbColumn._column_prefix = DBColumnPrefixes.";
                    strReturn += dbc._column_prefix.ToString() + ";";
                }

                if (dbc._friendly_name != string.Empty)
                {
                    strReturn += "\r\n" +
                        "            dbColumn._friendly_name = ";
                    strReturn += "\"" + dbc._friendly_name + "\";";
                }

                if (dbc._description != string.Empty)
                {
                    strReturn += "\r\n" +
                        "            dbColumn._description = ";
                    strReturn += "\"" + dbc._description + "\";";
                }

                strReturn += "\r\n" +
                "            dbTableReturn.AddColumn(dbColumn);\r\n";
            }
            #endregion Columns

            // INDEKSY
            #region Indexes
            strReturn += "\r\n            //INDEKSY\r\n" +
            "            DBIndex dbIndex = new DBIndex();\r\n";
            DBIndex dbi;
            // Indexes come out in name order, which is the SortedList key order, each followed by
            // its fields and then the AddIndex call.
            foreach (KeyValuePair<string, DBIndex> kvp in m_listIndexes)
            {
                dbi = kvp.Value;

                strReturn += "\r\n" +
                "            dbIndex = new DBIndex();\r\n" +
                "            dbIndex._name = ";
                strReturn += "\"" + dbi._name + "\";";

                if (dbi._is_unique)
                {
                    strReturn += "\r\n" +
                        "            dbIndex._is_unique = true;";
                }

                if (dbi._is_primary_key)
                {
                    strReturn += "\r\n" +
                        "            dbIndex._is_primary_key = true;";
                }

                if (dbi._is_clustered)
                {
                    strReturn += "\r\n" +
                        "            dbIndex._is_clustered = true;";
                }

                if (dbi._is_constraint)
                {
                    strReturn += "\r\n" +
                        "            dbIndex._is_constraint = true;";
                }

                // A fill factor of 0 or less is left out, so the rebuilt index keeps DBIndex's
                // starting value of 0.
                if (dbi._index_fill_factor > 0)
                {
                    strReturn += "\r\n" +
                        "            dbIndex._index_fill_factor = " + dbi._index_fill_factor.ToString() + ";";
                }

                // Fields come from GetIndexFields in key order and become AddField(keyno, column,
                // descending, included) calls, matching AddIndexField's argument order.
                foreach (KeyValuePair<int, DBIndexField> kvpi in dbi.GetIndexFields())
                {
                    strReturn += "\r\n" +
                        "            dbIndex.AddField(";
                    strReturn += kvpi.Value._keyno.ToString() + ", ";
                    strReturn += "\"" + kvpi.Value._column + "\",";

                    if (kvpi.Value._is_descending)
                    {
                        strReturn += "true,";
                    }
                    else
                    {
                        strReturn += "false,";
                    }

                    if (kvpi.Value._is_included_column)
                    {
                        strReturn += "true);";
                    }
                    else
                    {
                        strReturn += "false);";
                    }
                }

                strReturn += "\r\n" +
                "            dbTableReturn.AddIndex(dbIndex);\r\n";
            }
            #endregion Indexes

            // CHECK CONSTRAINTS
            #region Check constraints
            strReturn += "\r\n            //CHECK CONSTRAINTY\r\n" +
            "            DBCheckConstraint dbCheckConstraint = new DBCheckConstraint();\r\n";
            foreach (KeyValuePair<string, DBCheckConstraint> kvp in m_listCheckConstraints)
            {
                strReturn += "\r\n" +
                "            dbCheckConstraint = new DBCheckConstraint();\r\n" +
                "            dbCheckConstraint._name = ";
                strReturn += "\"" + kvp.Value._name + "\";";
                strReturn += "\r\n" +
                "            dbCheckConstraint._text = ";
                strReturn += "\"" + kvp.Value._text + "\";";

                strReturn += "\r\n" +
                "            dbTableReturn.AddCheckConstraint(dbCheckConstraint);\r\n";
            }
            #endregion Check constraints

            // FOREIGN KEYS
            #region Foreign keys
            strReturn += "\r\n            //FOREIGN KEYE\r\n" +
            "            DBForeignKey dbForeignKey = new DBForeignKey();\r\n";
            // Foreign keys always carry their four name fields. Referential actions are written
            // only when they are not NO_ACTION, which is DBForeignKey's starting value.
            foreach (KeyValuePair<string, DBForeignKey> kvp in m_listForeignKeys)
            {
                strReturn += "\r\n" +
                "            dbForeignKey = new DBForeignKey();\r\n" +
                "            dbForeignKey._name = ";
                strReturn += "\"" + kvp.Value._name + "\";";
                strReturn += "\r\n" +
                "            dbForeignKey._parent_column = ";
                strReturn += "\"" + kvp.Value._parent_column + "\";";
                strReturn += "\r\n" +
                "            dbForeignKey._referenced_object = ";
                strReturn += "\"" + kvp.Value._referenced_object + "\";";
                strReturn += "\r\n" +
                "            dbForeignKey._referenced_column = ";
                strReturn += "\"" + kvp.Value._referenced_column + "\";";

                if (kvp.Value._delete_referential_action != DBFKActions.NO_ACTION)
                {
                    strReturn += "\r\n" +
                    "            dbForeignKey._delete_referential_action = DBFKActions.";
                    strReturn += kvp.Value._delete_referential_action.ToString() + ";";
                }
                if (kvp.Value._update_referential_action != DBFKActions.NO_ACTION)
                {
                    strReturn += "\r\n" +
                    "            dbForeignKey._update_referential_action = DBFKActions.";
                    strReturn += kvp.Value._update_referential_action.ToString() + ";";
                }

                strReturn += "                \r\n" +
                "            dbTableReturn.AddForeignKey(dbForeignKey);\r\n";
            }
            #endregion Foreign keys

            // Closes CreateTable, the class and the namespace opened at the start.
            strReturn += "\r\n" +
            "            return (dbTableReturn);\r\n" +
            "        }\r\n" +
            "    }\r\n" +
            "}\r\n";

            return (strReturn);
        }

        /// <summary>
        /// Builds the CREATE TABLE script with columns in id order, then appends one
        /// default-constraint block per column that has a default value. Indexes, check constraints
        /// and foreign keys are not part of it; GetSQLCreateObjects and GetSQLCreateFKs produce
        /// those.
        /// </summary>
        public string GetSQLCreateTable()
        {
            string strReturn = _SQLTableCreateSetting;
            strReturn += String.Format(@"
CREATE TABLE [dbo].[{0}]
(
", _Name);

            DBColumn dbColumn;
            string strTemp;
            foreach (KeyValuePair<int, string> kvp in m_listColumnsName)
            {
                dbColumn = m_listColumns[kvp.Value];

                strTemp = "    [" + dbColumn._name + "] ";
                // A computed column is written as a persisted expression with no type, identity or
                // nullability, and the expression is inserted as stored.
                if (dbColumn._is_computed)
                {
                    strTemp += "AS (" + dbColumn._expression + ") PERSISTED";
                }
                else
                {
                    // The SQL type text comes from DBTypeHelper, after first converting the
                    // model's DBTypes value.
                    strTemp += DBTypeHelper.GetSQLColumnType(DBTypeHelper.ConvertDBType(dbColumn._type)) + " ";
                    if (dbColumn._is_identity)
                    {
                        // Seed and increment go in as stored; seed 100 and increment 10 give
                        // IDENTITY(100,10).
                        strTemp += String.Format(" IDENTITY({0},{1}) ", dbColumn._ident_seed, dbColumn._ident_incr);
                    }
                    if (dbColumn._is_nullable)
                    {
                        strTemp += " NULL ";
                    }
                    else
                    {
                        strTemp += " NOT NULL ";
                    }
                }
                // Every column line ends with ",\r\n"; the separator after the last column is
                // removed below.
                strReturn += strTemp + ",\r\n";
            }

            // primary keys
            string strPKs = string.Empty;

            // if none, we have to remove trailing comma
            if (strPKs.Length == 0)
            {
                // strPKs is always empty here, so this branch always runs and cuts the three
                // characters ",\r\n" left by the last column; "... NOT NULL ,\r\n" ends as "...
                // NOT NULL ".
                strReturn = strReturn.Substring(0, strReturn.Length - 3);
            }
            else
            {
                strReturn += strPKs;
            }

            strReturn += "\r\n" +
            ") ON [PRIMARY]\r\n";

            // ustawianie wartości domyślnych
            string strDelFKs = @"
declare @n nvarchar(256), @n2 nvarchar(256), @c nvarchar(1000)  

";
            // Each column with a default gets a block that runs in three steps. It first drops
            // whatever default the column currently has, found through sys.default_constraints by
            // table and column. It then drops any constraint already named DF_<table>_<column> on
            // whichever table owns it, and finally adds that name. For table Orders, column Status
            // and default ('N'), it adds DF_Orders_Status with DEFAULT ('N') FOR [Status]. The
            // default text is inserted as is, so it must be a valid SQL expression.
            foreach (KeyValuePair<int, string> kvp in m_listColumnsName)
            {
                dbColumn = m_listColumns[kvp.Value];

                if (dbColumn._default_value.Length > 0)
                {
                    // The variables are declared once for all blocks and reset to null here,
                    // because a SELECT assignment that finds no row leaves the previous block's
                    // value in place.
                    strTemp = String.Format(@"
set @n = null
set @n2 = null
set @c = null

SELECT @n = d.name 
FROM sys.default_constraints AS d
INNER JOIN sys.columns AS c ON d.parent_column_id = c.column_id and d.parent_object_id = c.object_id
WHERE d.parent_object_id = OBJECT_ID(N'[dbo].[{0}]') AND c.name = '{1}'

IF  isnull(@n,'') <> ''
BEGIN
	set @c = 'ALTER TABLE [dbo].[{0}] DROP CONSTRAINT ' + @n
	execute(@c)
END

SELECT @n2 = t.name 
FROM sys.default_constraints AS d
INNER JOIN sys.tables AS t ON d.parent_object_id = t.object_id
WHERE d.name = 'DF_{0}_{1}'

IF  isnull(@n2,'') <> ''
BEGIN
	set @c = 'ALTER TABLE [dbo].['+@n2+'] DROP CONSTRAINT [DF_{0}_{1}] '
	execute(@c)
END

ALTER TABLE [dbo].[{0}] 
ADD  CONSTRAINT [DF_{0}_{1}] 
DEFAULT {2} FOR [{1}]
", this._Name,
         dbColumn._name,
         dbColumn._default_value);

                    strDelFKs += strTemp;
                }
            }

            // The default blocks follow CREATE TABLE in the same returned string.
            strReturn += strDelFKs;

            return (strReturn);
        }

        /// <summary>
        /// Returns one guarded drop script per index, check constraint and column default. Keys are
        /// "Table.Name" and "Table.DF_Table_Column", the same as in GetSQLCreateObjects. The IF
        /// EXISTS guards make a script for an object that is already gone do nothing. Index and
        /// check constraint names share one dictionary, so the same name in both makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<string, string> GetSQLDestroyObjects()
        {
            string strTmp;
            Dictionary<string, string> dsReturn = new Dictionary<string, string>();

            // indeksy i klucze główne
            foreach (KeyValuePair<string, DBIndex> kvp in this.m_listIndexes)
            {
                // Constraint-backed indexes such as primary keys must be dropped with ALTER TABLE
                // DROP CONSTRAINT, because SQL Server rejects DROP INDEX on them; only plain
                // indexes use DROP INDEX.
                if (kvp.Value._is_constraint)
                {
                    strTmp = String.Format(@"IF  EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[{0}]') AND name = N'{1}') ALTER TABLE [dbo].[{0}] DROP CONSTRAINT [{1}]

", this._Name, kvp.Value._name);
                    dsReturn.Add(this._Name + "." + kvp.Key, strTmp);
                }
                else
                {
                    // Here argument {0} is the index name and {1} the table, the reverse of the
                    // constraint branch.
                    strTmp = String.Format(@"IF  EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[{1}]') AND name = N'{0}') DROP INDEX [{0}] ON [dbo].[{1}] WITH ( ONLINE = OFF )

", kvp.Value._name, this._Name);
                    dsReturn.Add(this._Name + "." + kvp.Key, strTmp);
                }
            }

            // check constraints
            foreach (KeyValuePair<string, DBCheckConstraint> kvp in this.m_listCheckConstraints)
            {
                // The check constraint is found by its own object id together with its parent
                // table, so a constraint of that name on another table is not dropped.
                strTmp = String.Format(@"IF  EXISTS (SELECT * FROM sys.check_constraints WHERE object_id = OBJECT_ID(N'[dbo].[{1}]') AND parent_object_id = OBJECT_ID(N'[dbo].[{0}]')) ALTER TABLE [dbo].[{0}] DROP CONSTRAINT [{1}]

", this._Name, kvp.Value._name);
                dsReturn.Add(this._Name + "." + kvp.Key, strTmp);
            }

            // usuwanie wartości domyślnych
            DBColumn dbColumn;
            foreach (KeyValuePair<int, string> kvp in m_listColumnsName)
            {
                dbColumn = m_listColumns[kvp.Value];

                if (dbColumn._default_value.Length > 0)
                {
                    // The default is found by column rather than by name, so it is dropped
                    // whatever it is called. Its key still uses the DF_ name that
                    // GetSQLCreateObjects creates.
                    strTmp = String.Format(@"
declare @n nvarchar(256), @c nvarchar(1000)    
SELECT @n = d.name 
FROM sys.default_constraints AS d
INNER JOIN sys.columns AS c ON d.parent_column_id = c.column_id and d.parent_object_id = c.object_id
WHERE d.parent_object_id = OBJECT_ID(N'[dbo].[{0}]')
AND c.name = '{1}'
IF  isnull(@n,'') <> ''
BEGIN
	set @c = 'ALTER TABLE [dbo].[{0}] DROP CONSTRAINT ' + @n
	execute(@c)
END
", this._Name,
dbColumn._name);

                    dsReturn.Add(String.Format("{0}.DF_{0}_{1}", this._Name, dbColumn._name), strTmp);
                }
            }

            return (dsReturn);
        }

        /// <summary>
        /// Returns guarded create scripts keyed like GetSQLDestroyObjects, covering the primary
        /// key, other indexes and unique constraints, check constraints and column defaults. Each
        /// script first drops an object of the same name if one exists, so rerunning it replaces
        /// the object rather than failing. Foreign keys come from GetSQLCreateFKs.
        /// </summary>
        public Dictionary<string, string> GetSQLCreateObjects()
        {
            string strTmp;
            SortedList<int, DBIndexField> listTmp;
            int i;
            Dictionary<string, string> dsReturn = new Dictionary<string, string>();

            // najpierw PK, bo ona wymaga indeksu
            foreach (KeyValuePair<string, DBIndex> kvp in this.m_listIndexes)
            {
                if (kvp.Value._is_primary_key == true)
                {
                    // {2} is empty for a clustered key and "NON" otherwise, giving PRIMARY KEY
                    // CLUSTERED or PRIMARY KEY NONCLUSTERED.
                    strTmp = String.Format(@"
IF  EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[{0}]') AND name = N'{1}') 
    ALTER TABLE [dbo].[{0}] DROP CONSTRAINT [{1}]

ALTER TABLE [dbo].[{0}] ADD CONSTRAINT [{1}] PRIMARY KEY {2}CLUSTERED", this._Name, kvp.Value._name,
                                    kvp.Value._is_clustered ? string.Empty : "NON");

                    strTmp += "\r\n(\r\n";
                    // wyszukujemy pola do indeksu
                    listTmp = kvp.Value.GetIndexFields();
                    i = 0;
                    // The counter puts a comma after every column but the last; fields A ascending
                    // and B descending give "    A ASC ,\r\n    B DESC \r\n".
                    foreach (KeyValuePair<int, DBIndexField> kvpi in listTmp)
                    {
                        i++;
                        strTmp += String.Format("    {0} {1} ", kvpi.Value._column,
                                                        kvpi.Value._is_descending ? "DESC" : "ASC");
                        if (i < listTmp.Count)
                        {
                            strTmp += ",\r\n";
                        }
                        else
                        {
                            strTmp += "\r\n";
                        }
                    }

                    strTmp += ")";
                    if (kvp.Value._index_fill_factor > 0)
                    {
                        // A positive fill factor is spliced into the WITH block by replacing its
                        // ")", as described for _SQLPKCreateSetting.
                        strTmp += _SQLPKCreateSetting.Replace(")", String.Format(", FILLFACTOR = {0})", kvp.Value._index_fill_factor));
                    }
                    else
                    {
                        strTmp += _SQLPKCreateSetting;
                    }

                    dsReturn.Add(this._Name + "." + kvp.Key, strTmp);
                    // Only the first primary key in name order is scripted. The second loop skips
                    // every index flagged as primary key, so any other one gets no script.
                    break;
                }
            }

            // teraz indeksy
            foreach (KeyValuePair<string, DBIndex> kvp in this.m_listIndexes)
            {
                if (kvp.Value._is_primary_key != true)
                {
                    if (kvp.Value._is_constraint == true)
                    {
                        // {0} is UNIQUE or empty, {1} is CLUSTERED or NONCLUSTERED, {2} is the
                        // constraint name and {3} is the table.
                        strTmp = String.Format(@"
IF  EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[{3}]') AND name = N'{2}') 
    ALTER TABLE [dbo].[{3}] DROP CONSTRAINT [{2}]

ALTER TABLE [dbo].[{3}] ADD CONSTRAINT [{2}] {0} {1}", kvp.Value._is_unique ? "UNIQUE" : "", kvp.Value._is_clustered ? "CLUSTERED" : "NONCLUSTERED",
                    kvp.Value._name, this._Name);

                        strTmp += "\r\n(\r\n";
                        // wyszukujemy pola do indeksu
                        listTmp = kvp.Value.GetIndexFields();
                        i = 0;
                        foreach (KeyValuePair<int, DBIndexField> kvpi in listTmp)
                        {
                            i++;
                            strTmp += String.Format("    {0} {1} ", kvpi.Value._column,
                                                            kvpi.Value._is_descending ? "DESC" : "ASC");
                            if (i < listTmp.Count)
                            {
                                strTmp += ",\r\n";
                            }
                            else
                            {
                                strTmp += "\r\n";
                            }
                        }

                        strTmp += ")";
                        if (kvp.Value._index_fill_factor > 0)
                        {
                            // Constraint-backed indexes reuse the primary key WITH block, the one
                            // without DROP_EXISTING.
                            strTmp += _SQLPKCreateSetting.Replace(")", String.Format(", FILLFACTOR = {0})", kvp.Value._index_fill_factor));
                        }
                        else
                        {
                            strTmp += _SQLPKCreateSetting;
                        }

                        dsReturn.Add(this._Name + "." + kvp.Key, strTmp);
                    }
                    else
                    {
                        // Plain indexes are dropped by name if present and then created with
                        // CREATE INDEX, using the same {0} to {3} arguments as the constraint
                        // branch.
                        strTmp = String.Format(@"
IF EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[{3}]') AND name = N'{2}') 
    DROP INDEX [{2}] ON [dbo].[{3}] WITH ( ONLINE = OFF )

CREATE {0} {1} INDEX [{2}] ON [dbo].[{3}]
", kvp.Value._is_unique ? "UNIQUE" : "", kvp.Value._is_clustered ? "CLUSTERED" : "NONCLUSTERED",
                    kvp.Value._name, this._Name);

                        strTmp += "\r\n(";

                        string strTmpInclude = string.Empty;

                        // wyszukujemy pola do indeksu
                        listTmp = kvp.Value.GetIndexFields();
                        foreach (KeyValuePair<int, DBIndexField> kvpi in listTmp)
                        {
                            // When DBCreator._Edition contains "EXPRESS", included columns become
                            // key columns with their sort order; otherwise they are gathered into
                            // a separate INCLUDE list. Every entry, key or included, ends with ",
                            // ".
                            if (kvpi.Value._is_included_column)
                            {
                                if (DBCreator._Edition.Contains("EXPRESS"))
                                {
                                    strTmp += String.Format(@"
 {0} {1}, ", kvpi.Value._column, kvpi.Value._is_descending ? "DESC" : "ASC");
                                }
                                else
                                {
                                    if (strTmpInclude.Length == 0)
                                    {
                                        strTmpInclude = "INCLUDE ( ";
                                    }

                                    strTmpInclude += String.Format(@"
 {0}, ", kvpi.Value._column);
                                }
                            }
                            else
                            {
                                strTmp += String.Format(@"
 {0} {1}, ", kvpi.Value._column, kvpi.Value._is_descending ? "DESC" : "ASC");
                            }
                        }
                        // Trim drops the trailing space and line breaks, Substring drops the last
                        // comma, and the key list is closed; a list ending "B DESC, " ends "B
                        // DESC)" followed by a line break.
                        strTmp = strTmp.Trim();
                        strTmp = strTmp.Substring(0, strTmp.Length - 1) + ")\r\n";

                        strTmpInclude = strTmpInclude.Trim();
                        // The INCLUDE list is closed the same way, and only when it holds at least
                        // one column.
                        if (strTmpInclude.Length > 0)
                        {
                            strTmpInclude = strTmpInclude.Substring(0, strTmpInclude.Length - 1) + ")\r\n";
                            strTmp += strTmpInclude;
                        }

                        // Plain indexes use the WITH block that also sets DROP_EXISTING = OFF.
                        if (kvp.Value._index_fill_factor > 0)
                        {
                            strTmp += _SQLIXCreateSetting.Replace(")", String.Format(", FILLFACTOR = {0})", kvp.Value._index_fill_factor));
                        }
                        else
                        {
                            strTmp += _SQLIXCreateSetting;
                        }

                        dsReturn.Add(this._Name + "." + kvp.Key, strTmp);
                    }
                }
            }

            // potem check constraints
            foreach (KeyValuePair<string, DBCheckConstraint> kvp in this.m_listCheckConstraints)
            {
                // The constraint is dropped if present, re-added WITH CHECK so existing rows are
                // validated, then enabled with CHECK CONSTRAINT. _text follows CHECK directly with
                // no parentheses added, so it must bring its own, as in "([Qty]>(0))".
                strTmp = String.Format(@"
IF  EXISTS 
(
    SELECT * FROM sys.check_constraints WHERE object_id = OBJECT_ID(N'[dbo].[{1}]') 
    AND 
    parent_object_id = OBJECT_ID(N'[dbo].[{0}]')
) 
    ALTER TABLE [dbo].[{0}] DROP CONSTRAINT [{1}]

ALTER TABLE [dbo].[{0}] WITH CHECK 
ADD CONSTRAINT [{1}] 
CHECK {2} 

ALTER TABLE [dbo].[{0}] 
CHECK CONSTRAINT [{1}]
", this._Name,
kvp.Value._name,
kvp.Value._text);

                dsReturn.Add(this._Name + "." + kvp.Key, strTmp);
            }

            // ustawianie wartości domyślnych
            DBColumn dbColumn;
            foreach (KeyValuePair<int, string> kvp in m_listColumnsName)
            {
                dbColumn = m_listColumns[kvp.Value];

                if (dbColumn._default_value.Length > 0)
                {
                    // This is the same block as in GetSQLCreateTable, but each default is a
                    // separate script with its own declare, so the variables start out null and
                    // need no reset.
                    strTmp = String.Format(@"
declare @n nvarchar(256), @n2 nvarchar(256), @c nvarchar(1000)    

SELECT @n = d.name 
FROM sys.default_constraints AS d
INNER JOIN sys.columns AS c ON d.parent_column_id = c.column_id and d.parent_object_id = c.object_id
WHERE d.parent_object_id = OBJECT_ID(N'[dbo].[{0}]') AND c.name = '{1}'

IF  isnull(@n,'') <> ''
BEGIN
	set @c = 'ALTER TABLE [dbo].[{0}] DROP CONSTRAINT ' + @n
	execute(@c)
END

SELECT @n2 = t.name 
FROM sys.default_constraints AS d
INNER JOIN sys.tables AS t ON d.parent_object_id = t.object_id
WHERE d.name = 'DF_{0}_{1}'

IF  isnull(@n2,'') <> ''
BEGIN
	set @c = 'ALTER TABLE [dbo].['+@n2+'] DROP CONSTRAINT [DF_{0}_{1}] '
	execute(@c)
END

ALTER TABLE [dbo].[{0}] 
ADD  CONSTRAINT [DF_{0}_{1}] 
DEFAULT {2} FOR [{1}]
", this._Name,
dbColumn._name,
dbColumn._default_value);

                    dsReturn.Add(String.Format("{0}.DF_{0}_{1}", this._Name, dbColumn._name), strTmp);
                }
            }

            return (dsReturn);
        }

        /// <summary>
        /// Builds one drop script per foreign key, keyed "Table.FK", which runs only when
        /// sys.foreign_keys holds that key with this table as parent.
        /// </summary>
        public Dictionary<string, string> GetSQLDestroyFKs()
        {
            string strTmp;
            Dictionary<string, string> dsReturn = new Dictionary<string, string>();

            foreach (KeyValuePair<string, DBForeignKey> kvp in this.m_listForeignKeys)
            {
                strTmp = String.Format(@"IF EXISTS (SELECT * FROM sys.foreign_keys WHERE object_id = OBJECT_ID(N'[dbo].[{0}]') AND parent_object_id = OBJECT_ID(N'[dbo].[{1}]')) ALTER TABLE [dbo].[{1}] DROP CONSTRAINT [{0}]

", kvp.Value._name, this._Name);

                dsReturn.Add(this._Name + "." + kvp.Key, strTmp);
            }

            return (dsReturn);
        }

        /// <summary>
        /// Builds one script per foreign key, keyed like GetSQLDestroyFKs. Unlike the other create
        /// scripts it has no IF EXISTS drop, so the key must be absent before it runs. Parent and
        /// referenced columns are inserted as stored, without brackets.
        /// </summary>
        public Dictionary<string, string> GetSQLCreateFKs()
        {
            string strTmp;
            Dictionary<string, string> dsReturn = new Dictionary<string, string>();

            foreach (KeyValuePair<string, DBForeignKey> kvp in this.m_listForeignKeys)
            {
                // WITH CHECK makes SQL Server validate existing rows against the new key when it
                // is added.
                strTmp = String.Format(@"
ALTER TABLE [dbo].[{0}] WITH CHECK ADD CONSTRAINT [{1}] 
FOREIGN KEY ({2})
REFERENCES [dbo].[{3}] ({4})", this._Name, kvp.Value._name, kvp.Value._parent_column,
            kvp.Value._referenced_object, kvp.Value._referenced_column);

                // NO_ACTION adds no clause, since NO ACTION is what SQL Server applies when ON
                // UPDATE is omitted; the same holds for ON DELETE below.
                switch (kvp.Value._update_referential_action)
                {
                    case DBFKActions.NO_ACTION:
                        break;
                    case DBFKActions.CASCADE:
                        strTmp += String.Format(@"
ON UPDATE CASCADE 
");
                        break;
                    case DBFKActions.SET_NULL:
                        strTmp += String.Format(@"
ON UPDATE SET NULL 
");
                        break;
                    case DBFKActions.SET_DEFAULT:
                        strTmp += String.Format(@"
ON UPDATE SET DEFAULT 
");
                        break;
                }

                switch (kvp.Value._delete_referential_action)
                {
                    case DBFKActions.NO_ACTION:
                        break;
                    case DBFKActions.CASCADE:
                        strTmp += String.Format(@"
ON DELETE CASCADE 
");
                        break;
                    case DBFKActions.SET_NULL:
                        strTmp += String.Format(@"
ON DELETE SET NULL 
");
                        break;
                    case DBFKActions.SET_DEFAULT:
                        strTmp += String.Format(@"
ON DELETE SET DEFAULT 
");
                        break;
                }

                // CHECK CONSTRAINT turns enforcement on for the new key.
                strTmp += String.Format(@"

ALTER TABLE [dbo].[{0}] CHECK CONSTRAINT [{1}]
", this._Name, kvp.Value._name);

                dsReturn.Add(this._Name + "." + kvp.Key, strTmp);
            }

            return (dsReturn);
        }


        #endregion Scripting public members

        #region utility public members

        /// <summary>
        /// Looks up a column by its id, not by position, and returns null when no column has that
        /// id; with ids 1 and 3, index 2 gives null.
        /// </summary>
        public DBColumn GetColumnByIx(int p_iIx)
        {
            if (this.m_listColumnsName.ContainsKey(p_iIx))
            {
                return (m_listColumns[m_listColumnsName[p_iIx]]);
            }
            
            return (null);
        }

        /// <summary>
        /// Ignoruje komentarze i informacje dodatkowe.
        /// </summary>
        /// <param name="p_dbB">table to compare</param>
        /// <returns>(true|false)</returns>
        public bool IsStructEqual(DBTable p_dbB)
        {

            // Tables with different names are never structurally equal, even when their columns
            // are identical.
            if (this._Name != p_dbB._Name)
            {
                return (false);
            }

            List<int> listCompared = new List<int>();

            DBColumn dbTmp;
            // Columns are paired by column id, not by name, and compared with p_bIgnoreDefaults
            // false, so the computed flag, expression, prefix, friendly name and description all
            // count. A missing id or any difference returns false at once.
            foreach (KeyValuePair<int, string> kvp in this.m_listColumnsName)
            {
                dbTmp = p_dbB.GetColumnByIx(kvp.Key);

                if (dbTmp == null)
                {
                    return (false);
                }

                if (!this.m_listColumns[kvp.Value].IsStructEqual(dbTmp, false))
                {
                    return (false);
                }

                // dodajemy do skomparowanych   
                listCompared.Add(kvp.Key);
            }

            // ostatni przypadek
            // porównujemy co zostało
            foreach (KeyValuePair<int, string> kvp in p_dbB.m_listColumnsName)
            {
                // After the first loop every id of this table is in listCompared, so an id still
                // unlisted exists only in p_dbB; GetColumnByIx then returns null and the result is
                // false.
                if (!listCompared.Contains(kvp.Key))
                {
                    dbTmp = this.GetColumnByIx(kvp.Key);
                    if (dbTmp == null)
                    {
                        return (false);
                    }
                    if (
                        !p_dbB.m_listColumns[kvp.Value].IsStructEqual(dbTmp, true)
                        )
                    {
                        return (false);
                    }
                }
            }

            return (true);
        }

        /// <summary>
        /// Compares the indexes and then the check constraints of two tables by name; foreign keys
        /// are compared by IsFKsEqual and columns by IsStructEqual. An object missing on either
        /// side, or one that differs by its own IsEqual, makes the result false.
        /// </summary>
        public bool IsObjectsEqual(DBTable p_dbB)
        {
            List<string> listCompared = new List<string>();

            DBIndex dbIndex;
            foreach (KeyValuePair<string, DBIndex> kvp in this.m_listIndexes)
            {
                dbIndex = null;
                if (p_dbB.m_listIndexes.ContainsKey(kvp.Key))
                {
                    dbIndex = p_dbB.m_listIndexes[kvp.Key];
                }
                else
                {
                    return (false);
                }

                if (
                    !kvp.Value.IsEqual(dbIndex)
                    )
                {
                    return (false);
                }

                // dodajemy do skomparowanych
                listCompared.Add(kvp.Key);
            }

            // ostatni przypadek
            // porównujemy co zostało
            foreach (KeyValuePair<string, DBIndex> kvp in p_dbB.m_listIndexes)
            {
                // Names not seen in the first loop exist only in p_dbB, so ContainsKey fails and
                // false is returned; this loop catches the extra indexes that p_dbB has.
                if (!listCompared.Contains(kvp.Key))
                {
                    dbIndex = null;
                    if (this.m_listIndexes.ContainsKey(kvp.Key))
                    {
                        dbIndex = this.m_listIndexes[kvp.Key];
                    }
                    else
                    {
                        return (false);
                    }

                    if (
                        !kvp.Value.IsEqual(dbIndex)
                        )
                    {
                        return (false);
                    }
                }
            }


            // ukończona prezentacja indeksów
            listCompared = new List<string>();

            // Check constraints are matched the same way, with listCompared started afresh for
            // their names.
            DBCheckConstraint dbCheckConstraint;
            foreach (KeyValuePair<string, DBCheckConstraint> kvp in this.m_listCheckConstraints)
            {
                dbCheckConstraint = null;
                if (p_dbB.m_listCheckConstraints.ContainsKey(kvp.Key))
                {
                    dbCheckConstraint = p_dbB.m_listCheckConstraints[kvp.Key];
                }
                else
                {
                    return (false);
                }

                if (
                    !kvp.Value.IsEqual(dbCheckConstraint)
                    )
                {
                    return (false);
                }

                listCompared.Add(kvp.Key);
            }

            // ostatni przypadek - porównujemy co zostało
            foreach (KeyValuePair<string, DBCheckConstraint> kvp in p_dbB.m_listCheckConstraints)
            {
                if (!listCompared.Contains(kvp.Key))
                {
                    dbCheckConstraint = null;
                    if (this.m_listCheckConstraints.ContainsKey(kvp.Key))
                    {
                        dbCheckConstraint = this.m_listCheckConstraints[kvp.Key];
                    }
                    else
                    {
                        return (false);
                    }

                    if (
                        !kvp.Value.IsEqual(dbCheckConstraint)
                        )
                    {
                        return (false);
                    }
                }
            }

            return (true);
        }

        /// <summary>
        /// Applies the same two-way, name-keyed comparison as IsObjectsEqual to foreign keys, using
        /// DBForeignKey.IsEqual.
        /// </summary>
        internal bool IsFKsEqual(DBTable p_dbB)
        {
            List<string> listCompared = new List<string>();

            DBForeignKey dbForeignKey;
            foreach (KeyValuePair<string, DBForeignKey> kvp in this.m_listForeignKeys)
            {
                dbForeignKey = null;
                if (p_dbB.m_listForeignKeys.ContainsKey(kvp.Key))
                {
                    dbForeignKey = p_dbB.m_listForeignKeys[kvp.Key];
                }
                else
                {
                    return (false);
                }

                if (
                    !kvp.Value.IsEqual(dbForeignKey)
                    )
                {
                    return (false);
                }

                // dodajemy do skomparowanych
                listCompared.Add(kvp.Key);
            }

            // ostatni przypadek
            // porównujemy co zostało
            foreach (KeyValuePair<string, DBForeignKey> kvp in p_dbB.m_listForeignKeys)
            {
                // As with indexes, any name still unlisted exists only in p_dbB and makes the
                // result false.
                if (!listCompared.Contains(kvp.Key))
                {
                    dbForeignKey = null;
                    if (this.m_listForeignKeys.ContainsKey(kvp.Key))
                    {
                        dbForeignKey = this.m_listForeignKeys[kvp.Key];
                    }
                    else
                    {
                        return (false);
                    }

                    if (
                        !kvp.Value.IsEqual(dbForeignKey)
                        )
                    {
                        return (false);
                    }
                }
            }

            return (true);
        }

        /// <summary>
        /// Lists "Table.Name" keys, the same key form the object scripts use, for indexes and check
        /// constraints that exist under the same name in both tables and are equal. Objects present
        /// on only one side, foreign keys and defaults never appear.
        /// </summary>
        internal List<string> GetIdenticalObjects(DBTable p_dbB)
        {
            List<string> listReturn = new List<string>();

            DBIndex dbIndex;
            foreach (KeyValuePair<string, DBIndex> kvp in this.m_listIndexes)
            {
                dbIndex = null;
                if (p_dbB.m_listIndexes.ContainsKey(kvp.Key))
                {
                    dbIndex = p_dbB.m_listIndexes[kvp.Key];
                    if (kvp.Value.IsEqual(dbIndex))
                    {
                        listReturn.Add(this._Name + "." + kvp.Key);
                    }
                }
            }

            DBCheckConstraint dbCheckConstraint;
            foreach (KeyValuePair<string, DBCheckConstraint> kvp in this.m_listCheckConstraints)
            {
                dbCheckConstraint = null;
                if (p_dbB.m_listCheckConstraints.ContainsKey(kvp.Key))
                {
                    dbCheckConstraint = p_dbB.m_listCheckConstraints[kvp.Key];
                    if (kvp.Value.IsEqual(dbCheckConstraint))
                    {
                        listReturn.Add(this._Name + "." + kvp.Key);
                    }
                }
            }

            return (listReturn);
        }

      
        #endregion utility public members
    }
}
