/*
 * Each class here has one static CreateTable method that builds an in-memory description of a
 * single database table and returns it: the table name, its columns with type, nullability,
 * display settings and defaults, its indexes, and its foreign keys. The classes share no state,
 * and each call constructs fresh DBTable, DBColumn, DBIndex and DBForeignKey objects, so the
 * methods can be called in any order and any number of times. Tables refer to each other only by
 * name strings inside the foreign-key descriptions. Renaming a table or key column therefore means
 * editing every string that mentions it, both here and in the referenced table's own description.
 */
using System;

namespace GarleVia
{
    /// <summary>
    /// Describes the ROM_RodzajeZasobowMiedzynarodoweOpisy table, which holds a name and
    /// description per ROZ_RodzajeZasobow row and per JEZ_Jezyki language.
    /// </summary>
    public class T_ROM
    {
        /// <summary>
        /// Builds the description in three passes: six columns, then a single-column clustered
        /// primary key on ROM_ID, then foreign keys from ROM_JEZID and ROM_ROZID.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable TabelaROM = new DBTable();
            // The foreign-key and primary-key names below embed this table name, so renaming it
            // means renaming them too if the naming is to stay consistent.
            TabelaROM._Name = "ROM_RodzajeZasobowMiedzynarodoweOpisy";

            DBColumn ClmROM_ID = new DBColumn();

            // Every column block starts with a new DBColumn. Without the fresh instance, fields
            // set for the previous column would still be set on this one; for example, dropping
            // the new before ROM_JEZID would carry over the HIDE prefix from ROM_ROZID.
            ClmROM_ID = new DBColumn();
            ClmROM_ID._name = "ROM_ID";
            ClmROM_ID._type = DBTypes.INT;
            ClmROM_ID._is_nullable = false;
            // ROM_ID, ROM_ROZID and ROM_Timestamp get the HIDE prefix, and their friendly names
            // begin with a space. ROM_JEZID, ROM_Nazwa and ROM_Opis leave the prefix unset and use
            // plain friendly names.
            ClmROM_ID._column_prefix = DBColumnPrefixes.HIDE;
            ClmROM_ID._friendly_name = " ID";
            TabelaROM.AddColumn(ClmROM_ID);

            ClmROM_ID = new DBColumn();
            ClmROM_ID._name = "ROM_ROZID";
            ClmROM_ID._type = DBTypes.INT;
            ClmROM_ID._is_nullable = false;
            ClmROM_ID._column_prefix = DBColumnPrefixes.HIDE;
            ClmROM_ID._friendly_name = " powiazanie roz";
            TabelaROM.AddColumn(ClmROM_ID);

            ClmROM_ID = new DBColumn();
            ClmROM_ID._name = "ROM_JEZID";
            // TINYINT matches PNN_JEZID further down. Both point at JEZ_Jezyki.JEZ_ID, and SQL
            // Server requires a foreign-key column to have the same type as the column it
            // references.
            ClmROM_ID._type = DBTypes.TINYINT;
            ClmROM_ID._is_nullable = false;
            ClmROM_ID._friendly_name = "Język";
            TabelaROM.AddColumn(ClmROM_ID);

            ClmROM_ID = new DBColumn();
            ClmROM_ID._name = "ROM_Nazwa";
            ClmROM_ID._type = DBTypes.NVARCHAR_50_;
            ClmROM_ID._is_nullable = false;
            ClmROM_ID._friendly_name = "Nazwa";
            TabelaROM.AddColumn(ClmROM_ID);

            ClmROM_ID = new DBColumn();
            ClmROM_ID._name = "ROM_Opis";
            // Every ROM column is non-nullable and none has a default, so an insert must supply a
            // value for each of them.
            ClmROM_ID._type = DBTypes.NVARCHAR_1000_;
            ClmROM_ID._is_nullable = false;
            ClmROM_ID._friendly_name = "Opis";
            TabelaROM.AddColumn(ClmROM_ID);

            ClmROM_ID = new DBColumn();
            ClmROM_ID._name = "ROM_Timestamp";
            // As a SQL Server timestamp (rowversion), this value is generated by the server on
            // each insert and update, so callers do not write it.
            ClmROM_ID._type = DBTypes.TIMESTAMP;
            ClmROM_ID._is_nullable = false;
            ClmROM_ID._column_prefix = DBColumnPrefixes.HIDE;
            ClmROM_ID._friendly_name = " Timestamp";
            TabelaROM.AddColumn(ClmROM_ID);


            DBIndex IndROM = new DBIndex();

            // This is the table's only index. Its four flags make it the unique, clustered
            // primary-key constraint, and SQL Server allows only one clustered index per table.
            IndROM = new DBIndex();
            IndROM._name = "PK_ROM_RodzajeZasobowMiedzynarodoweOpisy";
            IndROM._is_unique = true;
            IndROM._is_primary_key = true;
            IndROM._is_clustered = true;
            IndROM._is_constraint = true;
            // Every index in this document has exactly one field, which is why the first argument
            // is always 1.
            IndROM.AddField(1, "ROM_ID", false, false);
            TabelaROM.AddIndex(IndROM);


            DBCheckConstraint CckROM = new DBCheckConstraint();

            DBForeignKey FckROM = new DBForeignKey();

            // This key checks that each ROM_JEZID value exists in JEZ_Jezyki.JEZ_ID. The
            // referenced table and column are plain strings, so a typo only surfaces when the
            // description is used.
            FckROM = new DBForeignKey();
            FckROM._name = "FK_ROM_RodzajeZasobowMiedzynarodoweOpisy_JEZ_Jezyki";
            FckROM._parent_column = "ROM_JEZID";
            FckROM._referenced_object = "JEZ_Jezyki";
            FckROM._referenced_column = "JEZ_ID";
            TabelaROM.AddForeignKey(FckROM);

            // Together with the language key above, this makes every row a pairing of one resource
            // kind with one language.
            FckROM = new DBForeignKey();
            FckROM._name = "FK_ROM_RodzajeZasobowMiedzynarodoweOpisy_ROZ_RodzajeZasobow";
            FckROM._parent_column = "ROM_ROZID";
            FckROM._referenced_object = "ROZ_RodzajeZasobow";
            FckROM._referenced_column = "ROZ_ID";
            TabelaROM.AddForeignKey(FckROM);

            return TabelaROM;

        }
    }

    /// <summary>
    /// Describes RMK_RezerwacjeMeldunkiKartyGosci, which links a row of RZM_RezerwacjeMeldunki to
    /// text stored on a card, a validity range and up to ten POD_PomieszczeniaDodatkowe slots.
    /// </summary>
    public class T_RMK
    {
        /// <summary>
        /// Unlike T_ROM, this method sets no friendly names, descriptions or prefixes on any
        /// column. It adds two non-unique indexes before the primary key, and it declares seven
        /// foreign keys.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable TabelaRMK = new DBTable();
            TabelaRMK._Name = "RMK_RezerwacjeMeldunkiKartyGosci";

            DBColumn ClmRMK_ID = new DBColumn();

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_ID";
            ClmRMK_ID._type = DBTypes.INT;
            ClmRMK_ID._is_nullable = false;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_RZMID";
            // BIGINT, unlike the INT RMK_ID, because this column must match the type of
            // RZM_RezerwacjeMeldunki.RZM_ID that its foreign key references.
            ClmRMK_ID._type = DBTypes.BIGINT;
            ClmRMK_ID._is_nullable = false;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_ZASID";
            ClmRMK_ID._type = DBTypes.INT;
            // This block sets no _is_nullable, so the column keeps whatever DBColumn defaults to.
            // The same applies to the PODID slots, RMK_DataOperacji and RMK_Timestamp.
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_ZapisNaKarcie";
            // VARCHAR rather than NVARCHAR, so the card text is stored in a single-byte code page
            // and is limited to 50 characters.
            ClmRMK_ID._type = DBTypes.VARCHAR_50_;
            ClmRMK_ID._is_nullable = false;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_DataOd";
            // As SQL Server smalldatetime, RMK_DataOd and RMK_DataDo are kept to the minute, so
            // any seconds written are rounded.
            ClmRMK_ID._type = DBTypes.SMALLDATETIME;
            ClmRMK_ID._is_nullable = false;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_DataDo";
            ClmRMK_ID._type = DBTypes.SMALLDATETIME;
            ClmRMK_ID._is_nullable = false;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_OPRID";
            ClmRMK_ID._type = DBTypes.INT;
            ClmRMK_ID._is_nullable = false;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            // RMK_PODID1 to RMK_PODID10 are ten parallel INT slots. Only the first four get
            // foreign keys below, so values in RMK_PODID5 to RMK_PODID10 are not checked against
            // POD_PomieszczeniaDodatkowe by this description.
            ClmRMK_ID._name = "RMK_PODID1";
            ClmRMK_ID._type = DBTypes.INT;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_PODID2";
            ClmRMK_ID._type = DBTypes.INT;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_PODID3";
            ClmRMK_ID._type = DBTypes.INT;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_PODID4";
            ClmRMK_ID._type = DBTypes.INT;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_PODID5";
            ClmRMK_ID._type = DBTypes.INT;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_PODID6";
            ClmRMK_ID._type = DBTypes.INT;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_PODID7";
            ClmRMK_ID._type = DBTypes.INT;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_PODID8";
            ClmRMK_ID._type = DBTypes.INT;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_PODID9";
            ClmRMK_ID._type = DBTypes.INT;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_PODID10";
            ClmRMK_ID._type = DBTypes.INT;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_DataOperacji";
            ClmRMK_ID._type = DBTypes.SMALLDATETIME;
            TabelaRMK.AddColumn(ClmRMK_ID);

            ClmRMK_ID = new DBColumn();
            ClmRMK_ID._name = "RMK_Timestamp";
            ClmRMK_ID._type = DBTypes.TIMESTAMP;
            TabelaRMK.AddColumn(ClmRMK_ID);


            DBIndex IndRMK = new DBIndex();

            IndRMK = new DBIndex();
            // This non-unique index on the card text supports lookups by RMK_ZapisNaKarcie. Since
            // it is not unique, two rows may hold the same text.
            IndRMK._name = "IX_RMK_Karta";
            IndRMK.AddField(1, "RMK_ZapisNaKarcie", false, false);
            TabelaRMK.AddIndex(IndRMK);

            IndRMK = new DBIndex();
            // A second non-unique index on RMK_RZMID serves lookups by reservation and the foreign
            // key into RZM_RezerwacjeMeldunki.
            IndRMK._name = "IX_RMKRZMID";
            IndRMK.AddField(1, "RMK_RZMID", false, false);
            TabelaRMK.AddIndex(IndRMK);

            // Adding the primary key after the two secondary indexes changes nothing about its
            // flags; only this index is clustered.
            IndRMK = new DBIndex();
            IndRMK._name = "PK_RMK_RezerwacjeMeldunkiKartyGosci";
            IndRMK._is_unique = true;
            IndRMK._is_primary_key = true;
            IndRMK._is_clustered = true;
            IndRMK._is_constraint = true;
            IndRMK.AddField(1, "RMK_ID", false, false);
            TabelaRMK.AddIndex(IndRMK);


            DBCheckConstraint CckRMK = new DBCheckConstraint();

            DBForeignKey FckRMK = new DBForeignKey();

            FckRMK = new DBForeignKey();
            FckRMK._name = "FK_RMK_RezerwacjeMeldunkiKartyGosci_OPR_Operatorzy";
            FckRMK._parent_column = "RMK_OPRID";
            FckRMK._referenced_object = "OPR_Operatorzy";
            FckRMK._referenced_column = "OPR_ID";
            TabelaRMK.AddForeignKey(FckRMK);

            // The four POD keys share one base name. The suffix is one less than the slot number,
            // and the first slot has no suffix: RMK_PODID1 maps to the bare name, RMK_PODID2 to
            // ...1, and RMK_PODID4 to ...3.
            FckRMK = new DBForeignKey();
            FckRMK._name = "FK_RMK_RezerwacjeMeldunkiKartyGosci_POD_PomieszczeniaDodatkowe";
            FckRMK._parent_column = "RMK_PODID1";
            FckRMK._referenced_object = "POD_PomieszczeniaDodatkowe";
            FckRMK._referenced_column = "POD_ID";
            TabelaRMK.AddForeignKey(FckRMK);

            FckRMK = new DBForeignKey();
            FckRMK._name = "FK_RMK_RezerwacjeMeldunkiKartyGosci_POD_PomieszczeniaDodatkowe1";
            FckRMK._parent_column = "RMK_PODID2";
            FckRMK._referenced_object = "POD_PomieszczeniaDodatkowe";
            FckRMK._referenced_column = "POD_ID";
            TabelaRMK.AddForeignKey(FckRMK);

            FckRMK = new DBForeignKey();
            FckRMK._name = "FK_RMK_RezerwacjeMeldunkiKartyGosci_POD_PomieszczeniaDodatkowe2";
            FckRMK._parent_column = "RMK_PODID3";
            FckRMK._referenced_object = "POD_PomieszczeniaDodatkowe";
            FckRMK._referenced_column = "POD_ID";
            TabelaRMK.AddForeignKey(FckRMK);

            // This is the last POD slot with a key, so adding keys for RMK_PODID5 onward would
            // continue the pattern with suffixes 4 and up.
            FckRMK = new DBForeignKey();
            FckRMK._name = "FK_RMK_RezerwacjeMeldunkiKartyGosci_POD_PomieszczeniaDodatkowe3";
            FckRMK._parent_column = "RMK_PODID4";
            FckRMK._referenced_object = "POD_PomieszczeniaDodatkowe";
            FckRMK._referenced_column = "POD_ID";
            TabelaRMK.AddForeignKey(FckRMK);

            // Links each card row to its parent reservation. RMK_RZMID is non-nullable, so every
            // row must point to an existing RZM_ID.
            FckRMK = new DBForeignKey();
            FckRMK._name = "FK_RMK_RezerwacjeMeldunkiKartyGosci_RZM_RezerwacjeMeldunki";
            FckRMK._parent_column = "RMK_RZMID";
            FckRMK._referenced_object = "RZM_RezerwacjeMeldunki";
            FckRMK._referenced_column = "RZM_ID";
            TabelaRMK.AddForeignKey(FckRMK);

            // RMK_ZASID sets no nullability here. Whether a row can omit its ZAS_Zasoby reference
            // depends on the DBColumn default.
            FckRMK = new DBForeignKey();
            FckRMK._name = "FK_RMK_RezerwacjeMeldunkiKartyGosci_ZAS_Zasoby";
            FckRMK._parent_column = "RMK_ZASID";
            FckRMK._referenced_object = "ZAS_Zasoby";
            FckRMK._referenced_column = "ZAS_ID";
            TabelaRMK.AddForeignKey(FckRMK);

            return TabelaRMK;

        }
    }

    /// <summary>
    /// Describes RAP_RezerwacjeAnulacjePrzyczyny, a three-column list of names: an ID, a name and a
    /// timestamp, with no foreign keys.
    /// </summary>
    public class T_RAP
    {
        public static DBTable CreateTable()
        {
            DBTable TabelaRAP = new DBTable();
            TabelaRAP._Name = "RAP_RezerwacjeAnulacjePrzyczyny";

            DBColumn ClmRAP_ID = new DBColumn();

            ClmRAP_ID = new DBColumn();
            ClmRAP_ID._name = "RAP_ID";
            // Among RAP's three columns, only RAP_ID is hidden and renamed. RAP_Timestamp sets
            // neither a prefix nor a friendly name, unlike ROM_Timestamp.
            ClmRAP_ID._type = DBTypes.INT;
            ClmRAP_ID._is_nullable = false;
            ClmRAP_ID._column_prefix = DBColumnPrefixes.HIDE;
            ClmRAP_ID._friendly_name = " ID";
            TabelaRAP.AddColumn(ClmRAP_ID);

            ClmRAP_ID = new DBColumn();
            ClmRAP_ID._name = "RAP_Nazwa";
            ClmRAP_ID._type = DBTypes.NVARCHAR_50_;
            ClmRAP_ID._is_nullable = false;
            ClmRAP_ID._friendly_name = "Nazwa";
            TabelaRAP.AddColumn(ClmRAP_ID);

            ClmRAP_ID = new DBColumn();
            ClmRAP_ID._name = "RAP_Timestamp";
            ClmRAP_ID._type = DBTypes.TIMESTAMP;
            ClmRAP_ID._is_nullable = false;
            TabelaRAP.AddColumn(ClmRAP_ID);


            DBIndex IndRAP = new DBIndex();

            IndRAP = new DBIndex();
            IndRAP._name = "PK_RAP_RezerwacjeAnulacjePrzyczyny";
            IndRAP._is_unique = true;
            IndRAP._is_primary_key = true;
            IndRAP._is_clustered = true;
            IndRAP._is_constraint = true;
            IndRAP.AddField(1, "RAP_ID", false, false);
            // The primary key on RAP_ID is the only index, so lookups by RAP_Nazwa have no index
            // and names are not forced to be unique.
            TabelaRAP.AddIndex(IndRAP);


            DBCheckConstraint CckRAP = new DBCheckConstraint();

            DBForeignKey FckRAP = new DBForeignKey();

            // No foreign key is added, so the table stands alone, although other tables'
            // descriptions may reference RAP_ID.
            return TabelaRAP;

        }
    }

    /// <summary>
    /// Describes PXG_PrcXSsg, a pairing table with one PXG_PRCID and one PXG_SSGID per row, both
    /// required.
    /// </summary>
    public class T_PXG
    {
        public static DBTable CreateTable()
        {
            DBTable TabelaPXG = new DBTable();
            TabelaPXG._Name = "PXG_PrcXSsg";

            DBColumn ClmPXG_ID = new DBColumn();

            ClmPXG_ID = new DBColumn();
            ClmPXG_ID._name = "PXG_ID";
            ClmPXG_ID._type = DBTypes.INT;
            ClmPXG_ID._is_nullable = false;
            TabelaPXG.AddColumn(ClmPXG_ID);

            ClmPXG_ID = new DBColumn();
            ClmPXG_ID._name = "PXG_PRCID";
            ClmPXG_ID._type = DBTypes.INT;
            ClmPXG_ID._is_nullable = false;
            TabelaPXG.AddColumn(ClmPXG_ID);

            ClmPXG_ID = new DBColumn();
            ClmPXG_ID._name = "PXG_SSGID";
            ClmPXG_ID._type = DBTypes.INT;
            ClmPXG_ID._is_nullable = false;
            TabelaPXG.AddColumn(ClmPXG_ID);

            ClmPXG_ID = new DBColumn();
            ClmPXG_ID._name = "PXG_Timestamp";
            ClmPXG_ID._type = DBTypes.TIMESTAMP;
            ClmPXG_ID._is_nullable = false;
            TabelaPXG.AddColumn(ClmPXG_ID);


            DBIndex IndPXG = new DBIndex();

            IndPXG = new DBIndex();
            // Only PXG_PRCID is indexed. Lookups by PXG_SSGID have no supporting index, and no
            // constraint stops the same PRCID and SSGID pair from appearing twice.
            IndPXG._name = "IX_PXG_PRCID";
            IndPXG.AddField(1, "PXG_PRCID", false, false);
            TabelaPXG.AddIndex(IndPXG);

            IndPXG = new DBIndex();
            IndPXG._name = "PK_PXG_PrcXSsg";
            IndPXG._is_unique = true;
            IndPXG._is_primary_key = true;
            IndPXG._is_clustered = true;
            IndPXG._is_constraint = true;
            IndPXG.AddField(1, "PXG_ID", false, false);
            TabelaPXG.AddIndex(IndPXG);


            DBCheckConstraint CckPXG = new DBCheckConstraint();

            DBForeignKey FckPXG = new DBForeignKey();

            // PXG declares no foreign keys, so PXG_PRCID and PXG_SSGID are not checked against any
            // other table by this description.
            return TabelaPXG;

        }
    }

    /// <summary>
    /// Describes PSS_PulpitySterowaniaSkroty, where each row belongs to one PUS_PulpitySterowania
    /// row and may point to a PUF_PulpityFunkcje row, with a key number, parameters and an order.
    /// </summary>
    public class T_PSS
    {
        public static DBTable CreateTable()
        {
            DBTable TabelaPSS = new DBTable();
            TabelaPSS._Name = "PSS_PulpitySterowaniaSkroty";

            DBColumn ClmPSS_ID = new DBColumn();

            ClmPSS_ID = new DBColumn();
            ClmPSS_ID._name = "PSS_ID";
            ClmPSS_ID._type = DBTypes.INT;
            ClmPSS_ID._is_nullable = false;
            TabelaPSS.AddColumn(ClmPSS_ID);

            ClmPSS_ID = new DBColumn();
            ClmPSS_ID._name = "PSS_PUSID";
            ClmPSS_ID._type = DBTypes.INT;
            ClmPSS_ID._is_nullable = false;
            TabelaPSS.AddColumn(ClmPSS_ID);

            ClmPSS_ID = new DBColumn();
            ClmPSS_ID._name = "PSS_NumerKlawisza";
            ClmPSS_ID._type = DBTypes.TINYINT;
            ClmPSS_ID._is_nullable = false;
            // The default uses SQL Server's doubly parenthesised form, so an insert that omits
            // PSS_NumerKlawisza stores 0. As a TINYINT, the column holds 0 to 255.
            ClmPSS_ID._default_value = "((0))";
            TabelaPSS.AddColumn(ClmPSS_ID);

            ClmPSS_ID = new DBColumn();
            ClmPSS_ID._name = "PSS_PUFID";
            ClmPSS_ID._type = DBTypes.INT;
            // PSS_PUFID sets no nullability, unlike PSS_PUSID, so whether a shortcut can exist
            // without a function depends on the DBColumn default.
            TabelaPSS.AddColumn(ClmPSS_ID);

            ClmPSS_ID = new DBColumn();
            ClmPSS_ID._name = "PSS_Parametry";
            ClmPSS_ID._type = DBTypes.NVARCHAR_100_;
            TabelaPSS.AddColumn(ClmPSS_ID);

            ClmPSS_ID = new DBColumn();
            ClmPSS_ID._name = "PSS_Kolejnosc";
            ClmPSS_ID._type = DBTypes.INT;
            ClmPSS_ID._is_nullable = false;
            // With a default of 0, rows inserted without an explicit PSS_Kolejnosc all tie at 0.
            // Ordering among them is then not fixed by this column.
            ClmPSS_ID._default_value = "((0))";
            TabelaPSS.AddColumn(ClmPSS_ID);

            ClmPSS_ID = new DBColumn();
            ClmPSS_ID._name = "PSS_Timestamp";
            ClmPSS_ID._type = DBTypes.TIMESTAMP;
            ClmPSS_ID._is_nullable = false;
            TabelaPSS.AddColumn(ClmPSS_ID);


            DBIndex IndPSS = new DBIndex();

            IndPSS = new DBIndex();
            // This non-unique index on the owning PUS row supports fetching all shortcuts of one
            // row.
            IndPSS._name = "IX_PSS_PUSID";
            IndPSS.AddField(1, "PSS_PUSID", false, false);
            TabelaPSS.AddIndex(IndPSS);

            IndPSS = new DBIndex();
            IndPSS._name = "PK_PSS_PulpitySterowaniaSkroty";
            IndPSS._is_unique = true;
            IndPSS._is_primary_key = true;
            IndPSS._is_clustered = true;
            IndPSS._is_constraint = true;
            IndPSS.AddField(1, "PSS_ID", false, false);
            TabelaPSS.AddIndex(IndPSS);


            DBCheckConstraint CckPSS = new DBCheckConstraint();

            DBForeignKey FckPSS = new DBForeignKey();

            // Rows with a PSS_PUFID must match an existing PUF_ID. If the column is left null, SQL
            // Server skips the check.
            FckPSS = new DBForeignKey();
            FckPSS._name = "FK_PSS_PulpitySterowaniaSkroty_PUF_PulpityFunkcje";
            FckPSS._parent_column = "PSS_PUFID";
            FckPSS._referenced_object = "PUF_PulpityFunkcje";
            FckPSS._referenced_column = "PUF_ID";
            TabelaPSS.AddForeignKey(FckPSS);

            FckPSS = new DBForeignKey();
            FckPSS._name = "FK_PSS_PulpitySterowaniaSkroty_PUS_PulpitySterowania";
            FckPSS._parent_column = "PSS_PUSID";
            FckPSS._referenced_object = "PUS_PulpitySterowania";
            FckPSS._referenced_column = "PUS_ID";
            TabelaPSS.AddForeignKey(FckPSS);

            return TabelaPSS;

        }
    }

    /// <summary>
    /// Describes PRA_ProwizjeAgentow, which holds a commission percentage and amount, scoped by two
    /// KOG_KontrahenciGrupy references and optional ROZ, OHN and TKN columns.
    /// </summary>
    public class T_PRA
    {
        public static DBTable CreateTable()
        {
            DBTable TabelaPRA = new DBTable();
            TabelaPRA._Name = "PRA_ProwizjeAgentow";

            DBColumn ClmPRA_ID = new DBColumn();

            ClmPRA_ID = new DBColumn();
            ClmPRA_ID._name = "PRA_ID";
            ClmPRA_ID._type = DBTypes.INT;
            ClmPRA_ID._is_nullable = false;
            TabelaPRA.AddColumn(ClmPRA_ID);

            ClmPRA_ID = new DBColumn();
            ClmPRA_ID._name = "PRA_KOGIDAgentow";
            ClmPRA_ID._type = DBTypes.INT;
            ClmPRA_ID._is_nullable = false;
            // Inserts that omit PRA_KOGIDAgentow store 1. Because the foreign key below also
            // covers this column, a KOG_KontrahenciGrupy row with KOG_ID 1 must exist, or such
            // inserts fail.
            ClmPRA_ID._default_value = "((1))";
            TabelaPRA.AddColumn(ClmPRA_ID);

            ClmPRA_ID = new DBColumn();
            ClmPRA_ID._name = "PRA_KOGID";
            ClmPRA_ID._type = DBTypes.INT;
            TabelaPRA.AddColumn(ClmPRA_ID);

            ClmPRA_ID = new DBColumn();
            ClmPRA_ID._name = "PRA_ROZID";
            ClmPRA_ID._type = DBTypes.INT;
            TabelaPRA.AddColumn(ClmPRA_ID);

            ClmPRA_ID = new DBColumn();
            ClmPRA_ID._name = "PRA_OHNID";
            ClmPRA_ID._type = DBTypes.INT;
            TabelaPRA.AddColumn(ClmPRA_ID);

            ClmPRA_ID = new DBColumn();
            // PRA_TKNID is BIGINT while the other reference columns are INT. It has no foreign key
            // here, so no type match is enforced by this description.
            ClmPRA_ID._name = "PRA_TKNID";
            ClmPRA_ID._type = DBTypes.BIGINT;
            TabelaPRA.AddColumn(ClmPRA_ID);

            ClmPRA_ID = new DBColumn();
            ClmPRA_ID._name = "PRA_ProcentProwizji";
            // Read as precision 9 and scale 4, DECIMAL_9_4_ gives five digits before the point and
            // four after. For example, 12.5 percent is stored as 12.5000, and the largest value is
            // 99999.9999.
            ClmPRA_ID._type = DBTypes.DECIMAL_9_4_;
            TabelaPRA.AddColumn(ClmPRA_ID);

            ClmPRA_ID = new DBColumn();
            ClmPRA_ID._name = "PRA_KwotaProwizji";
            // Read as precision 19 and scale 2, DECIMAL_19_2_ gives 17 integer digits and 2
            // fractional ones, so 1234.567 is rounded to 1234.57.
            ClmPRA_ID._type = DBTypes.DECIMAL_19_2_;
            TabelaPRA.AddColumn(ClmPRA_ID);

            ClmPRA_ID = new DBColumn();
            ClmPRA_ID._name = "PRA_Timestamp";
            ClmPRA_ID._type = DBTypes.TIMESTAMP;
            ClmPRA_ID._is_nullable = false;
            TabelaPRA.AddColumn(ClmPRA_ID);


            DBIndex IndPRA = new DBIndex();

            IndPRA = new DBIndex();
            IndPRA._name = "PK_PRA_ProwizjeAgentow";
            IndPRA._is_unique = true;
            IndPRA._is_primary_key = true;
            IndPRA._is_clustered = true;
            IndPRA._is_constraint = true;
            IndPRA.AddField(1, "PRA_ID", false, false);
            TabelaPRA.AddIndex(IndPRA);


            DBCheckConstraint CckPRA = new DBCheckConstraint();

            DBForeignKey FckPRA = new DBForeignKey();

            // Both KOG keys reference the same KOG_ID column; their names tell them apart by the
            // Agentow suffix.
            FckPRA = new DBForeignKey();
            FckPRA._name = "FK_PRA_ProwizjeAgentow_KOG_KontrahenciGrupy";
            FckPRA._parent_column = "PRA_KOGID";
            FckPRA._referenced_object = "KOG_KontrahenciGrupy";
            FckPRA._referenced_column = "KOG_ID";
            TabelaPRA.AddForeignKey(FckPRA);

            FckPRA = new DBForeignKey();
            FckPRA._name = "FK_PRA_ProwizjeAgentow_KOG_KontrahenciGrupyAgentow";
            FckPRA._parent_column = "PRA_KOGIDAgentow";
            FckPRA._referenced_object = "KOG_KontrahenciGrupy";
            FckPRA._referenced_column = "KOG_ID";
            TabelaPRA.AddForeignKey(FckPRA);

            FckPRA = new DBForeignKey();
            FckPRA._name = "FK_PRA_ProwizjeAgentow_ROZ_RodzajeZasobow";
            FckPRA._parent_column = "PRA_ROZID";
            FckPRA._referenced_object = "ROZ_RodzajeZasobow";
            FckPRA._referenced_column = "ROZ_ID";
            TabelaPRA.AddForeignKey(FckPRA);

            // PRA_OHNID and PRA_TKNID get no foreign keys in this method, so only KOG and ROZ
            // references are checked.
            return TabelaPRA;

        }
    }

    /// <summary>
    /// Describes PPP_ProcesyProdukcyjnePobraniaZeStanu, where each row records a quantity of one
    /// ART_Artykuly row taken for one PPN_ProcesyProdukcyjneNaglowki header, plus a DMP reference
    /// and a BIT flag.
    /// </summary>
    public class T_PPP
    {
        public static DBTable CreateTable()
        {
            DBTable TabelaPPP = new DBTable();
            TabelaPPP._Name = "PPP_ProcesyProdukcyjnePobraniaZeStanu";

            DBColumn ClmPPP_ID = new DBColumn();

            ClmPPP_ID = new DBColumn();
            ClmPPP_ID._name = "PPP_ID";
            // PPP_ID is BIGINT, and PPP_PPNID is BIGINT too so that it matches PPN_ID in its
            // foreign key.
            ClmPPP_ID._type = DBTypes.BIGINT;
            ClmPPP_ID._is_nullable = false;
            TabelaPPP.AddColumn(ClmPPP_ID);

            ClmPPP_ID = new DBColumn();
            ClmPPP_ID._name = "PPP_PPNID";
            ClmPPP_ID._type = DBTypes.BIGINT;
            ClmPPP_ID._is_nullable = false;
            TabelaPPP.AddColumn(ClmPPP_ID);

            ClmPPP_ID = new DBColumn();
            ClmPPP_ID._name = "PPP_ARTID";
            ClmPPP_ID._type = DBTypes.INT;
            ClmPPP_ID._is_nullable = false;
            TabelaPPP.AddColumn(ClmPPP_ID);

            ClmPPP_ID = new DBColumn();
            ClmPPP_ID._name = "PPP_Ilosc";
            // Read as precision 19 and scale 3, DECIMAL_19_3_ gives three fractional digits. A
            // quantity of 2.5 is stored as 2.500, and 0.0004 rounds to 0.000.
            ClmPPP_ID._type = DBTypes.DECIMAL_19_3_;
            ClmPPP_ID._is_nullable = false;
            TabelaPPP.AddColumn(ClmPPP_ID);

            ClmPPP_ID = new DBColumn();
            ClmPPP_ID._name = "PPP_DMPID";
            ClmPPP_ID._type = DBTypes.BIGINT;
            ClmPPP_ID._is_nullable = false;
            // PPP_DMPID is required but has no foreign key here, so its values are not checked
            // against another table by this description.
            TabelaPPP.AddColumn(ClmPPP_ID);

            ClmPPP_ID = new DBColumn();
            ClmPPP_ID._name = "PPP_CzyWyslane";
            // This BIT is non-nullable with no default, so every insert must supply 0 or 1
            // explicitly.
            ClmPPP_ID._type = DBTypes.BIT;
            ClmPPP_ID._is_nullable = false;
            TabelaPPP.AddColumn(ClmPPP_ID);

            ClmPPP_ID = new DBColumn();
            ClmPPP_ID._name = "PPP_Timestamp";
            ClmPPP_ID._type = DBTypes.TIMESTAMP;
            // Unlike the other timestamps in this document except RMK's, this one sets no
            // _is_nullable.
            TabelaPPP.AddColumn(ClmPPP_ID);


            DBIndex IndPPP = new DBIndex();

            IndPPP = new DBIndex();
            IndPPP._name = "PK_PPP_ProcesyProdukcyjnePobraniaZeStanu";
            IndPPP._is_unique = true;
            IndPPP._is_primary_key = true;
            IndPPP._is_clustered = true;
            IndPPP._is_constraint = true;
            IndPPP.AddField(1, "PPP_ID", false, false);
            TabelaPPP.AddIndex(IndPPP);


            DBCheckConstraint CckPPP = new DBCheckConstraint();

            DBForeignKey FckPPP = new DBForeignKey();

            // The ART and PPN keys are the only two added; both columns are non-nullable, so each
            // row must match existing rows in both tables.
            FckPPP = new DBForeignKey();
            FckPPP._name = "FK_PPP_ProcesyProdukcyjnePobraniaZeStanu_ART_Artykuly";
            FckPPP._parent_column = "PPP_ARTID";
            FckPPP._referenced_object = "ART_Artykuly";
            FckPPP._referenced_column = "ART_ID";
            TabelaPPP.AddForeignKey(FckPPP);

            FckPPP = new DBForeignKey();
            FckPPP._name = "FK_PPP_ProcesyProdukcyjnePobraniaZeStanu_PPN_ProcesyProdukcyjneNaglowki";
            FckPPP._parent_column = "PPP_PPNID";
            FckPPP._referenced_object = "PPN_ProcesyProdukcyjneNaglowki";
            FckPPP._referenced_column = "PPN_ID";
            TabelaPPP.AddForeignKey(FckPPP);

            return TabelaPPP;

        }
    }

    /// <summary>
    /// Describes PNN_PromocjeNazwy, which holds one name per PRN_PromocjeNaglowki row and
    /// JEZ_Jezyki language, like ROM does for resource kinds.
    /// </summary>
    public class T_PNN
    {
        public static DBTable CreateTable()
        {
            DBTable TabelaPNN = new DBTable();
            TabelaPNN._Name = "PNN_PromocjeNazwy";

            DBColumn ClmPNN_ID = new DBColumn();

            ClmPNN_ID = new DBColumn();
            ClmPNN_ID._name = "PNN_ID";
            ClmPNN_ID._type = DBTypes.INT;
            ClmPNN_ID._is_nullable = false;
            ClmPNN_ID._column_prefix = DBColumnPrefixes.HIDE;
            ClmPNN_ID._friendly_name = "Index";
            // PNN is the only table in this document whose columns carry _description texts
            // alongside their friendly names.
            ClmPNN_ID._description = "Index tabeli nazw promocji";
            TabelaPNN.AddColumn(ClmPNN_ID);

            ClmPNN_ID = new DBColumn();
            ClmPNN_ID._name = "PNN_PRNID";
            ClmPNN_ID._type = DBTypes.INT;
            ClmPNN_ID._is_nullable = false;
            ClmPNN_ID._friendly_name = "Promocja";
            ClmPNN_ID._description = "Promocja dla której ustawiana jest nazwa";
            TabelaPNN.AddColumn(ClmPNN_ID);

            ClmPNN_ID = new DBColumn();
            ClmPNN_ID._name = "PNN_JEZID";
            // TINYINT matches ROM_JEZID, because both reference JEZ_Jezyki.JEZ_ID.
            ClmPNN_ID._type = DBTypes.TINYINT;
            ClmPNN_ID._is_nullable = false;
            ClmPNN_ID._friendly_name = "Jezyk";
            ClmPNN_ID._description = "Język w którym wpisano nazwę promocji";
            TabelaPNN.AddColumn(ClmPNN_ID);

            ClmPNN_ID = new DBColumn();
            ClmPNN_ID._name = "PNN_Nazwa";
            ClmPNN_ID._type = DBTypes.NVARCHAR_50_;
            ClmPNN_ID._is_nullable = false;
            ClmPNN_ID._friendly_name = "Nazwa";
            ClmPNN_ID._description = "Nazwa danej promocji w danym języku ";
            TabelaPNN.AddColumn(ClmPNN_ID);

            ClmPNN_ID = new DBColumn();
            ClmPNN_ID._name = "PNN_Timestamp";
            ClmPNN_ID._type = DBTypes.TIMESTAMP;
            ClmPNN_ID._is_nullable = false;
            TabelaPNN.AddColumn(ClmPNN_ID);


            DBIndex IndPNN = new DBIndex();

            IndPNN = new DBIndex();
            IndPNN._name = "PK_PNN_PromocjeNazwy";
            IndPNN._is_unique = true;
            IndPNN._is_primary_key = true;
            IndPNN._is_clustered = true;
            IndPNN._is_constraint = true;
            // Only PNN_ID is indexed and unique, so nothing in this description stops two names
            // for the same promotion and language.
            IndPNN.AddField(1, "PNN_ID", false, false);
            TabelaPNN.AddIndex(IndPNN);


            DBCheckConstraint CckPNN = new DBCheckConstraint();

            DBForeignKey FckPNN = new DBForeignKey();

            // These two keys mirror the pair in T_ROM, with PRN_PromocjeNaglowki taking the place
            // of ROZ_RodzajeZasobow.
            FckPNN = new DBForeignKey();
            FckPNN._name = "FK_PNN_PromocjeNazwy_JEZ_Jezyki";
            FckPNN._parent_column = "PNN_JEZID";
            FckPNN._referenced_object = "JEZ_Jezyki";
            FckPNN._referenced_column = "JEZ_ID";
            TabelaPNN.AddForeignKey(FckPNN);

            FckPNN = new DBForeignKey();
            FckPNN._name = "FK_PNN_PromocjeNazwy_PRN_PromocjeNaglowki";
            FckPNN._parent_column = "PNN_PRNID";
            FckPNN._referenced_object = "PRN_PromocjeNaglowki";
            FckPNN._referenced_column = "PRN_ID";
            TabelaPNN.AddForeignKey(FckPNN);

            // The returned DBTable is newly built on each call, so changes a caller makes to it do
            // not affect later calls.
            return TabelaPNN;

        }
    }

}
