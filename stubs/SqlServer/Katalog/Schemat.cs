// Stand-in for Microsoft SQL Server (part of the catalog): the catalog tables of a database file (__k_*)
// and the views with SQL Server's names over them (sys.objects → sys_objects, sysobjects…), with only
// the columns code reads; master adds databases, logins, configuration and traces.
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.Sqlite;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        const int WersjaKatalogu = 1;

        /// <summary>
        /// These views give fixed values where SQL Server reports values per object: schema_id 1,
        /// principal_id NULL and is_ms_shipped 0. sys_triggers gives parent_class 1 even for a
        /// trigger with parent 0, where SQL Server gives 0 (DATABASE). sysindexes reports 0 for
        /// rowcnt, rows and page counts. INFORMATION_SCHEMA_COLUMNS gives NULL
        /// CHARACTER_MAXIMUM_LENGTH for text, ntext and image, where SQL Server gives their maximum
        /// lengths. It also gives a NUMERIC_PRECISION for date and time types with a precision,
        /// where SQL Server gives NULL.
        /// </summary>
        static readonly string[] s_tKatalog =
        {
            "CREATE TABLE __k_meta (klucz nvarchar(128) PRIMARY KEY, wartosc nvarchar(4000))",
            @"CREATE TABLE __k_obiekty (object_id int NOT NULL, name nvarchar(128) COLLATE NOCASE NOT NULL, type varchar(2) NOT NULL,
                type_desc nvarchar(60), parent_object_id int NOT NULL DEFAULT 0, create_date datetime, modify_date datetime,
                k_definicja nvarchar(-1), k_sqlite nvarchar(-1), k_kolumna int, k_odwolanie int, k_indeks int, k_usun tinyint, k_zmien tinyint,
                k_wylaczony bit NOT NULL DEFAULT 0, k_niezaufany bit NOT NULL DEFAULT 0, k_zamiast bit NOT NULL DEFAULT 0, k_zdarzenia nvarchar(100))",
            "CREATE UNIQUE INDEX __k_obiekty_id ON __k_obiekty(object_id)",
            "CREATE INDEX __k_obiekty_nazwa ON __k_obiekty(name)",
            "CREATE INDEX __k_obiekty_rodzic ON __k_obiekty(parent_object_id)",
            @"CREATE TABLE __k_kolumny (object_id int NOT NULL, column_id int NOT NULL, name nvarchar(128) COLLATE NOCASE NOT NULL,
                system_type_id tinyint, user_type_id int, max_length smallint, precision tinyint, scale tinyint, collation_name nvarchar(128),
                is_nullable bit, is_identity bit NOT NULL DEFAULT 0, is_computed bit NOT NULL DEFAULT 0, default_object_id int NOT NULL DEFAULT 0,
                k_typ nvarchar(128), k_seed bigint, k_incr bigint, k_definicja nvarchar(-1), k_sqlite nvarchar(-1), PRIMARY KEY (object_id, column_id))",
            @"CREATE TABLE __k_indeksy (object_id int NOT NULL, index_id int NOT NULL, name nvarchar(128) COLLATE NOCASE, is_unique bit, is_primary_key bit,
                is_unique_constraint bit, is_clustered bit, fill_factor tinyint, k_sqlite nvarchar(128), PRIMARY KEY (object_id, index_id))",
            @"CREATE TABLE __k_kolumny_indeksow (object_id int NOT NULL, index_id int NOT NULL, index_column_id int NOT NULL, column_id int,
                key_ordinal tinyint, is_descending_key bit, is_included_column bit, PRIMARY KEY (object_id, index_id, index_column_id))",
            @"CREATE TABLE __k_fk_kolumny (constraint_object_id int NOT NULL, constraint_column_id int NOT NULL, parent_object_id int, parent_column_id int,
                referenced_object_id int, referenced_column_id int, PRIMARY KEY (constraint_object_id, constraint_column_id))",
            "CREATE TABLE __k_teksty (id int NOT NULL, number smallint NOT NULL, colid smallint NOT NULL, text nvarchar(4000), PRIMARY KEY (id, number, colid))",
            @"CREATE TABLE __k_wlasciwosci (class tinyint NOT NULL, major_id int NOT NULL, minor_id int NOT NULL, name nvarchar(128) COLLATE NOCASE NOT NULL,
                value nvarchar(4000), PRIMARY KEY (class, major_id, minor_id, name))",
            @"CREATE TABLE __k_uzytkownicy (uid smallint NOT NULL PRIMARY KEY, name nvarchar(128) COLLATE NOCASE NOT NULL, login nvarchar(128),
                issqlrole bit NOT NULL DEFAULT 0, createdate datetime)",
            "CREATE TABLE __k_czlonkowie (role_principal_id int NOT NULL, member_principal_id int NOT NULL, PRIMARY KEY (role_principal_id, member_principal_id))",
            @"CREATE TABLE __k_typy (name nvarchar(128) NOT NULL, system_type_id tinyint, user_type_id int, max_length smallint, precision tinyint,
                scale tinyint, collation_name nvarchar(128), is_nullable bit, variable bit)",

            "CREATE VIEW sys_objects AS SELECT name, object_id, NULL AS principal_id, 1 AS schema_id, parent_object_id, type, type_desc, create_date, modify_date, 0 AS is_ms_shipped, 0 AS is_published, 0 AS is_schema_published FROM __k_obiekty",
            "CREATE VIEW sys_tables AS SELECT name, object_id, NULL AS principal_id, 1 AS schema_id, parent_object_id, type, type_desc, create_date, modify_date, 0 AS is_ms_shipped, 0 AS is_published, 0 AS is_schema_published, 0 AS lob_data_space_id, 0 AS is_replicated, 1 AS uses_ansi_nulls FROM __k_obiekty WHERE type = 'U'",
            "CREATE VIEW sys_views AS SELECT name, object_id, NULL AS principal_id, 1 AS schema_id, parent_object_id, type, type_desc, create_date, modify_date, 0 AS is_ms_shipped, 0 AS is_published, 0 AS is_schema_published FROM __k_obiekty WHERE type = 'V'",
            "CREATE VIEW sys_triggers AS SELECT name, object_id, 1 AS parent_class, 'OBJECT_OR_COLUMN' AS parent_class_desc, parent_object_id AS parent_id, type, type_desc, create_date, modify_date, 0 AS is_ms_shipped, k_wylaczony AS is_disabled, 0 AS is_not_for_replication, k_zamiast AS is_instead_of_trigger FROM __k_obiekty WHERE type = 'TR'",
            "CREATE VIEW sys_foreign_keys AS SELECT name, object_id, NULL AS principal_id, 1 AS schema_id, parent_object_id, type, type_desc, create_date, modify_date, 0 AS is_ms_shipped, 0 AS is_published, 0 AS is_schema_published, k_odwolanie AS referenced_object_id, k_indeks AS key_index_id, k_wylaczony AS is_disabled, 0 AS is_not_for_replication, k_niezaufany AS is_not_trusted, k_usun AS delete_referential_action, CASE k_usun WHEN 1 THEN 'CASCADE' WHEN 2 THEN 'SET_NULL' WHEN 3 THEN 'SET_DEFAULT' ELSE 'NO_ACTION' END AS delete_referential_action_desc, k_zmien AS update_referential_action, CASE k_zmien WHEN 1 THEN 'CASCADE' WHEN 2 THEN 'SET_NULL' WHEN 3 THEN 'SET_DEFAULT' ELSE 'NO_ACTION' END AS update_referential_action_desc, 0 AS is_system_named FROM __k_obiekty WHERE type = 'F'",
            "CREATE VIEW sys_foreign_key_columns AS SELECT * FROM __k_fk_kolumny",
            "CREATE VIEW sys_check_constraints AS SELECT name, object_id, NULL AS principal_id, 1 AS schema_id, parent_object_id, type, type_desc, create_date, modify_date, 0 AS is_ms_shipped, 0 AS is_published, 0 AS is_schema_published, k_wylaczony AS is_disabled, 0 AS is_not_for_replication, k_niezaufany AS is_not_trusted, IFNULL(k_kolumna, 0) AS parent_column_id, k_definicja AS definition, 1 AS uses_database_collation, 0 AS is_system_named FROM __k_obiekty WHERE type = 'C'",
            "CREATE VIEW sys_default_constraints AS SELECT name, object_id, NULL AS principal_id, 1 AS schema_id, parent_object_id, type, type_desc, create_date, modify_date, 0 AS is_ms_shipped, 0 AS is_published, 0 AS is_schema_published, k_kolumna AS parent_column_id, k_definicja AS definition, 0 AS is_system_named FROM __k_obiekty WHERE type = 'D'",
            "CREATE VIEW sys_sql_modules AS SELECT object_id, k_definicja AS definition, 1 AS uses_ansi_nulls, 1 AS uses_quoted_identifier, 0 AS is_schema_bound, 1 AS uses_database_collation, 0 AS is_recompiled, 0 AS null_on_null_input, NULL AS execute_as_principal_id FROM __k_obiekty WHERE type IN ('P','FN','IF','TF','TR','V')",
            "CREATE VIEW sys_columns AS SELECT object_id, name, column_id, system_type_id, user_type_id, max_length, precision, scale, collation_name, is_nullable, 0 AS is_ansi_padded, 0 AS is_rowguidcol, is_identity, is_computed, 0 AS is_filestream, 0 AS is_replicated, 0 AS is_non_sql_subscribed, 0 AS is_merge_published, 0 AS is_dts_replicated, 0 AS is_xml_document, 0 AS xml_collection_id, default_object_id, 0 AS rule_object_id, 0 AS is_sparse, 0 AS is_column_set FROM __k_kolumny",
            "CREATE VIEW sys_indexes AS SELECT object_id, name, index_id, CASE WHEN is_clustered = 1 THEN 1 ELSE 2 END AS type, CASE WHEN is_clustered = 1 THEN 'CLUSTERED' ELSE 'NONCLUSTERED' END AS type_desc, is_unique, 1 AS data_space_id, 0 AS ignore_dup_key, is_primary_key, is_unique_constraint, fill_factor, 0 AS is_padded, 0 AS is_disabled, 0 AS is_hypothetical, 1 AS allow_row_locks, 1 AS allow_page_locks, 0 AS has_filter, NULL AS filter_definition FROM __k_indeksy",
            "CREATE VIEW sys_index_columns AS SELECT object_id, index_id, index_column_id, column_id, key_ordinal, 0 AS partition_ordinal, is_descending_key, is_included_column FROM __k_kolumny_indeksow",
            "CREATE VIEW sysindexes AS SELECT object_id AS id, is_unique * 2 + is_clustered * 16 + is_primary_key * 2048 + is_unique_constraint * 4096 AS status, NULL AS first, index_id AS indid, NULL AS root, 0 AS minlen, (SELECT COUNT(*) FROM __k_kolumny_indeksow k WHERE k.object_id = i.object_id AND k.index_id = i.index_id AND k.is_included_column = 0) AS keycnt, 1 AS groupid, 0 AS dpages, 0 AS reserved, 0 AS used, 0 AS rowcnt, 0 AS rowmodctr, 0 AS xmaxlen, 0 AS maxirow, fill_factor AS OrigFillFactor, 0 AS StatVersion, NULL AS FirstIAM, 0 AS impid, 0 AS lockflags, 0 AS pgmodctr, NULL AS keys, name, NULL AS statblob, 0 AS maxlen, 0 AS rows FROM __k_indeksy i",
            "CREATE VIEW sysobjects AS SELECT name, object_id AS id, type AS xtype, 1 AS uid, 0 AS info, 0 AS status, 0 AS base_schema_ver, 0 AS replinfo, parent_object_id AS parent_obj, create_date AS crdate, 0 AS ftcatid, 0 AS schema_ver, 0 AS stats_schema_ver, CASE WHEN type IN ('PK','UQ') THEN 'K' ELSE type END AS type, 0 AS userstat, 0 AS sysstat, 0 AS indexdel, modify_date AS refdate, 0 AS version, 0 AS deltrig, 0 AS instrig, 0 AS updtrig, 0 AS seltrig, 0 AS category, 0 AS cache FROM __k_obiekty",
            "CREATE VIEW syscolumns AS SELECT name, object_id AS id, system_type_id AS xtype, 0 AS typestat, user_type_id AS xusertype, max_length AS length, precision AS xprec, scale AS xscale, column_id AS colid, 0 AS xoffset, 0 AS bitpos, 0 AS reserved, 0 AS colstat, default_object_id AS cdefault, 0 AS domain, 0 AS number, column_id AS colorder, NULL AS autoval, 0 AS offset, 0 AS collationid, is_identity * 128 + is_nullable * 8 AS status, system_type_id AS type, 0 AS usertype, NULL AS printfmt, CASE WHEN system_type_id IN (231, 239) AND max_length > 0 THEN max_length / 2 WHEN precision > 0 THEN precision ELSE max_length END AS prec, scale, is_computed AS iscomputed, 0 AS isoutparam, is_nullable AS isnullable, collation_name AS collation FROM __k_kolumny",
            "CREATE VIEW syscomments AS SELECT id, number, colid, 0 AS status, NULL AS ctext, 2 AS texttype, 0 AS language, 0 AS encrypted, 0 AS compressed, text FROM __k_teksty",
            "CREATE VIEW sys_extended_properties AS SELECT class, CASE class WHEN 0 THEN 'DATABASE' WHEN 1 THEN 'OBJECT_OR_COLUMN' WHEN 7 THEN 'INDEX' ELSE 'SCHEMA' END AS class_desc, major_id, minor_id, name, value FROM __k_wlasciwosci",
            "CREATE VIEW sys_types AS SELECT name, system_type_id, user_type_id, 4 AS schema_id, NULL AS principal_id, max_length, precision, scale, collation_name, is_nullable, 0 AS is_user_defined, 0 AS is_assembly_type, 0 AS default_object_id, 0 AS rule_object_id, 0 AS is_table_type FROM __k_typy",
            "CREATE VIEW systypes AS SELECT name, system_type_id AS xtype, 0 AS status, user_type_id AS xusertype, max_length AS length, precision AS xprec, scale AS xscale, 0 AS tdefault, 0 AS domain, 4 AS uid, 0 AS reserved, 0 AS collationid, 0 AS usertype, variable, is_nullable AS allownulls, system_type_id AS type, NULL AS printfmt, precision AS prec, scale, collation_name AS collation FROM __k_typy",
            "CREATE VIEW sys_schemas AS SELECT 'dbo' AS name, 1 AS schema_id, 1 AS principal_id UNION ALL SELECT 'guest', 2, 2 UNION ALL SELECT 'INFORMATION_SCHEMA', 3, 3 UNION ALL SELECT 'sys', 4, 4",
            "CREATE VIEW sysusers AS SELECT uid, 0 AS status, name, NULL AS sid, NULL AS roles, createdate, createdate AS updatedate, 0 AS altuid, NULL AS password, CASE WHEN issqlrole = 1 THEN uid ELSE 0 END AS gid, NULL AS environ, CASE WHEN issqlrole = 1 THEN 0 ELSE 1 END AS hasdbaccess, CASE WHEN login IS NULL THEN 0 ELSE 1 END AS islogin, 0 AS isntname, 0 AS isntgroup, 0 AS isntuser, CASE WHEN issqlrole = 1 THEN 0 ELSE 1 END AS issqluser, 0 AS isaliased, issqlrole, 0 AS isapprole FROM __k_uzytkownicy",
            "CREATE VIEW INFORMATION_SCHEMA_TABLES AS SELECT (SELECT wartosc FROM __k_meta WHERE klucz = 'nazwa') AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, CASE type WHEN 'U' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM __k_obiekty WHERE type IN ('U','V')",
            "CREATE VIEW INFORMATION_SCHEMA_COLUMNS AS SELECT (SELECT wartosc FROM __k_meta WHERE klucz = 'nazwa') AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, o.name AS TABLE_NAME, c.name AS COLUMN_NAME, c.column_id AS ORDINAL_POSITION, d.k_definicja AS COLUMN_DEFAULT, CASE WHEN c.is_nullable = 1 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, t.name AS DATA_TYPE, CASE WHEN c.system_type_id IN (167, 175, 231, 239, 165, 173) THEN CASE WHEN c.max_length < 0 THEN -1 WHEN c.system_type_id IN (231, 239) THEN c.max_length / 2 ELSE c.max_length END END AS CHARACTER_MAXIMUM_LENGTH, CASE WHEN c.precision > 0 THEN c.precision END AS NUMERIC_PRECISION, CASE WHEN c.precision > 0 THEN c.scale END AS NUMERIC_SCALE FROM __k_kolumny c JOIN __k_obiekty o ON o.object_id = c.object_id LEFT JOIN __k_obiekty d ON d.object_id = c.default_object_id AND c.default_object_id <> 0 LEFT JOIN __k_typy t ON t.user_type_id = c.user_type_id WHERE o.type IN ('U','V')",
        };

        /// <summary>
        /// master's views fix values that a live server reports per database or login. Every
        /// database gets collation Polish_CI_AS, owner_sid 0x01, state ONLINE and MULTI_USER.
        /// Logins get a NULL sid and password, and only the login named sa is sysadmin.
        /// </summary>
        static readonly string[] s_tMaster =
        {
            @"CREATE TABLE __k_bazy (name nvarchar(128) COLLATE NOCASE NOT NULL PRIMARY KEY, database_id int NOT NULL, create_date datetime,
                recovery_model_desc nvarchar(60), compatibility_level tinyint, is_auto_close_on bit NOT NULL DEFAULT 0, is_auto_shrink_on bit NOT NULL DEFAULT 0, plik nvarchar(260))",
            @"CREATE TABLE __k_loginy (name nvarchar(128) COLLATE NOCASE NOT NULL PRIMARY KEY, haslo nvarchar(128), default_database_name nvarchar(128),
                default_language_name nvarchar(128), create_date datetime, modify_date datetime, is_disabled bit NOT NULL DEFAULT 0)",
            @"CREATE TABLE __k_konfiguracja (configuration_id int, name nvarchar(35), value int, minimum int, maximum int, value_in_use int,
                description nvarchar(255), is_dynamic bit, is_advanced bit)",
            @"CREATE TABLE __k_slady (id int NOT NULL PRIMARY KEY, status int, path nvarchar(260), max_size bigint, stop_time datetime, max_files int,
                is_rowset bit, is_rollover bit, is_shutdown bit, is_default bit, buffer_count int, buffer_size int, file_position bigint,
                reader_spid int, start_time datetime, last_event_time datetime, event_count bigint, dropped_event_count int)",
            "CREATE VIEW sys_databases AS SELECT name, database_id, NULL AS source_database_id, X'01' AS owner_sid, create_date, compatibility_level, 'Polish_CI_AS' AS collation_name, 0 AS user_access, 'MULTI_USER' AS user_access_desc, 0 AS is_read_only, is_auto_close_on, is_auto_shrink_on, 0 AS state, 'ONLINE' AS state_desc, 0 AS is_in_standby, CASE recovery_model_desc WHEN 'FULL' THEN 1 WHEN 'BULK_LOGGED' THEN 2 ELSE 3 END AS recovery_model, recovery_model_desc FROM __k_bazy",
            "CREATE VIEW syslogins AS SELECT NULL AS sid, 9 AS status, create_date AS createdate, modify_date AS updatedate, create_date AS accdate, 0 AS totcpu, 0 AS totio, 0 AS spacelimit, 0 AS timelimit, 0 AS resultlimit, name, default_database_name AS dbname, NULL AS password, default_language_name AS language, is_disabled AS denylogin, 1 AS hasaccess, 0 AS isntname, 0 AS isntgroup, 0 AS isntuser, CASE WHEN name = 'sa' THEN 1 ELSE 0 END AS sysadmin, 0 AS securityadmin, 0 AS serveradmin, 0 AS setupadmin, 0 AS processadmin, 0 AS diskadmin, 0 AS dbcreator, 0 AS bulkadmin, name AS loginname FROM __k_loginy",
            "CREATE VIEW sys_configurations AS SELECT * FROM __k_konfiguracja",
            "CREATE VIEW sys_traces AS SELECT * FROM __k_slady",
        };

        /// <summary>System types: name, system_type_id, user_type_id, max_length, precision, scale, variable.</summary>
        static readonly object[][] s_tTypy =
        {
            new object[] { "image", 34, 34, 16, 0, 0, 0 }, new object[] { "text", 35, 35, 16, 0, 0, 0 },
            new object[] { "uniqueidentifier", 36, 36, 16, 0, 0, 0 }, new object[] { "date", 40, 40, 3, 10, 0, 0 },
            new object[] { "time", 41, 41, 5, 16, 7, 0 }, new object[] { "datetime2", 42, 42, 8, 27, 7, 0 },
            new object[] { "datetimeoffset", 43, 43, 10, 34, 7, 0 }, new object[] { "tinyint", 48, 48, 1, 3, 0, 0 },
            new object[] { "smallint", 52, 52, 2, 5, 0, 0 }, new object[] { "int", 56, 56, 4, 10, 0, 0 },
            new object[] { "smalldatetime", 58, 58, 4, 16, 0, 0 }, new object[] { "real", 59, 59, 4, 24, 0, 0 },
            new object[] { "money", 60, 60, 8, 19, 4, 0 }, new object[] { "datetime", 61, 61, 8, 23, 3, 0 },
            new object[] { "float", 62, 62, 8, 53, 0, 0 }, new object[] { "sql_variant", 98, 98, 8016, 0, 0, 0 },
            new object[] { "ntext", 99, 99, 16, 0, 0, 0 }, new object[] { "bit", 104, 104, 1, 1, 0, 0 },
            new object[] { "decimal", 106, 106, 17, 38, 38, 0 }, new object[] { "numeric", 108, 108, 17, 38, 38, 0 },
            new object[] { "smallmoney", 122, 122, 4, 10, 4, 0 }, new object[] { "bigint", 127, 127, 8, 19, 0, 0 },
            new object[] { "varbinary", 165, 165, 8000, 0, 0, 1 }, new object[] { "varchar", 167, 167, 8000, 0, 0, 1 },
            new object[] { "binary", 173, 173, 8000, 0, 0, 0 }, new object[] { "char", 175, 175, 8000, 0, 0, 0 },
            new object[] { "timestamp", 189, 189, 8, 0, 0, 0 }, new object[] { "nvarchar", 231, 231, 8000, 0, 0, 1 },
            new object[] { "nchar", 239, 239, 8000, 0, 0, 0 }, new object[] { "xml", 241, 241, -1, 0, 0, 0 },
            new object[] { "sysname", 231, 256, 256, 0, 0, 1 },
        };

        /// <summary>Creates the catalog in a database file that has none (its version in PRAGMA user_version).</summary>
        internal static void PrzygotujPlik(SqliteConnection c, string nazwaBazy, bool master)
        {
            if (Calkowita(Skalar(c, "PRAGMA user_version")) >= WersjaKatalogu) return;
            Sql(c, "PRAGMA journal_mode = WAL");
            Sql(c, "BEGIN IMMEDIATE");
            try
            {
                if (Calkowita(Skalar(c, "PRAGMA user_version")) < WersjaKatalogu)
                {
                    foreach (string s in s_tKatalog) Sql(c, s);
                    if (master) foreach (string s in s_tMaster) Sql(c, s);
                    Sql(c, "INSERT INTO __k_meta VALUES ('nazwa', @p0), ('nastepny_id', '100000'), ('dbts', '2000')", nazwaBazy);
                    // Every character type gets collation Polish_CI_AS here, rather than the
                    // collation of the database.
                    foreach (object[] t in s_tTypy)
                        Sql(c, "INSERT INTO __k_typy VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 1, @p7)", t[0], t[1], t[2], t[3], t[4], t[5],
                            (int)t[1] == 167 || (int)t[1] == 175 || (int)t[1] == 231 || (int)t[1] == 239 || (int)t[1] == 35 || (int)t[1] == 99 ? "Polish_CI_AS" : null, t[6]);
                    string[] role = { "public", "db_owner", "db_accessadmin", "db_securityadmin", "db_ddladmin", "db_backupoperator", "db_datareader", "db_datawriter", "db_denydatareader", "db_denydatawriter" };
                    Sql(c, "INSERT INTO __k_uzytkownicy (uid, name, login, createdate) VALUES (1, 'dbo', 'sa', @p0), (2, 'guest', NULL, @p0), (3, 'INFORMATION_SCHEMA', NULL, @p0), (4, 'sys', NULL, @p0)", Teraz());
                    // Role ids run public 0, then 16384 up to 16392 in list order. So
                    // db_backupoperator gets 16388, and each role after it gets one less than in
                    // SQL Server, where db_backupoperator is 16389 and db_denydatawriter is 16393.
                    for (int i = 0; i < role.Length; i++)
                        Sql(c, "INSERT INTO __k_uzytkownicy (uid, name, issqlrole, createdate) VALUES (@p0, @p1, 1, @p2)", i == 0 ? 0 : 16383 + i, role[i], Teraz());
                    Sql(c, "INSERT INTO __k_czlonkowie VALUES (16384, 1)");
                    Sql(c, "PRAGMA user_version = " + WersjaKatalogu);
                }
                Sql(c, "COMMIT");
            }
            catch
            {
                Sql(c, "ROLLBACK");
                throw;
            }
        }

        /// <summary>master's own rows: its system databases, the sa login, the configuration and the default trace.</summary>
        internal static void PrzygotujMaster(SqliteConnection c, string sciezkaSladu)
        {
            PrzygotujPlik(c, "master", true);
            if (Calkowita(Skalar(c, "SELECT COUNT(*) FROM __k_bazy")) == 0)
            {
                string[] bazy = { "master", "tempdb", "model", "msdb" };
                // All four system databases get SIMPLE recovery and compatibility level 150,
                // whatever a server would set.
                for (int i = 0; i < bazy.Length; i++)
                    Sql(c, "INSERT INTO __k_bazy (name, database_id, create_date, recovery_model_desc, compatibility_level) VALUES (@p0, @p1, @p2, 'SIMPLE', 150)", bazy[i], i + 1, Teraz());
                Sql(c, "INSERT INTO __k_loginy (name, default_database_name, default_language_name, create_date, modify_date) VALUES ('sa', 'master', 'us_english', @p0, @p0)", Teraz());
                // sys_configurations holds only this one option, where SQL Server lists every
                // server option.
                Sql(c, "INSERT INTO __k_konfiguracja VALUES (1579, 'backup compression default', 0, 0, 1, 0, 'Enable compression of backups by default', 1, 0)");
            }
            // Traces don't outlive the server; the default trace is there from the start.
            Sql(c, "DELETE FROM __k_slady");
            Sql(c, "INSERT INTO __k_slady (id, status, path, max_size, max_files, is_rowset, is_rollover, is_shutdown, is_default, buffer_count, buffer_size, start_time, event_count, dropped_event_count) "
                + "VALUES (1, 1, @p0, 20, 5, 0, 1, 0, 1, 2, 1024, @p1, 0, 0)", sciezkaSladu, Teraz());
        }
    }
}
