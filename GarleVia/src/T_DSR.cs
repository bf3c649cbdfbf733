/*
 * Builds an in-memory schema description of the DSR_DokumentySprzedazyRachunki table and returns
 * it to the caller. CreateTable creates a DBTable and adds one DBColumn per column, in the order
 * listed. It then adds the indexes, a check constraint and the foreign keys that tie the table's
 * ID columns to other tables. Those later parts refer to columns only through name strings, so
 * each name they use must match a column added earlier in the method.
 */
namespace GarleVia
{
    public class T_DSR
    {
        /// <summary>
        /// Static and stateless: every call builds a new DBTable from fresh DBColumn, DBIndex,
        /// DBCheckConstraint and DBForeignKey objects, so two calls never return the same instance.
        /// The method only sets fields and calls the Add methods, and it does no checking of its
        /// own on the names it passes. Renaming a column therefore means changing that string here
        /// and in every index, check text and foreign key that mentions it.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();
            _table._Name = "DSR_DokumentySprzedazyRachunki";

            // The one _column variable is reassigned for every column. Each block begins with new
            // DBColumn(), so settings made for the previous column, such as _is_nullable,
            // _default_value or _friendly_name, never carry over to the next one.
            DBColumn _column;

            _column = new DBColumn();
            // DSR_ID is the only field of the clustered primary key declared below, and the check
            // constraint requires it to be greater than zero, so it is made non-nullable.
            _column._name = "DSR_ID";
            _column._type = DBTypes.BIGINT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            // DSR_NrRachunku is required and falls under the same check constraint as DSR_ID, so
            // it must be at least 1; a row with DSR_NrRachunku = 0 is rejected even when its
            // DSR_ID is valid.
            _column._name = "DSR_NrRachunku";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_NrDzienny";
            _column._type = DBTypes.SMALLINT;
            // Columns like this one never assign _is_nullable, so they keep whatever value
            // DBColumn starts with. Only the columns that set it to false are certain to be
            // required.
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_NrNaWynos";
            _column._type = DBTypes.SMALLINT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_NumerParagonuFiskalnego";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_Opis";
            _column._type = DBTypes.NVARCHAR_150_;
            _table.AddColumn(_column);

            _column = new DBColumn();
            // DSR_DSNID is required and is covered by IX_DSR_DSNID. It is also the parent column
            // of the first of two foreign keys to DSN_DokumentySprzedazyNaglowki, so every row
            // must point at an existing DSN_ID.
            _column._name = "DSR_DSNID";
            _column._type = DBTypes.BIGINT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            // DSR_SSPID through DSR_ADRID each get a foreign key further down. If a column type in
            // that range changes, the referenced ID column must have the same type, because SQL
            // Server only accepts a foreign key between columns of matching type.
            _column = new DBColumn();
            _column._name = "DSR_SSPID";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_SSGID";
            _column._type = DBTypes.SMALLINT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_TORID";
            _column._type = DBTypes.TINYINT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_TZRID";
            _column._type = DBTypes.TINYINT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_CENID";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_STOID";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_KONID";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_FRBID";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_FRBIDFormyPlatnosci";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_WALIDWydruku";
            _column._type = DBTypes.TINYINT;
            _table.AddColumn(_column);

            // DSR_OPRID is the one required link to OPR_Operatorzy. The two OPR columns that
            // follow leave nullability at its default, and each of the three has its own foreign
            // key to the same OPR_ID column.
            _column = new DBColumn();
            _column._name = "DSR_OPRID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_OPRIDRachunekWyslanyDlaKelnera";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_OPRIDKierowcy";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_OBSID";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_ADRID";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            // Second link to DSN_DokumentySprzedazyNaglowki, kept apart from DSR_DSNID: it has its
            // own index and its own foreign key, the one whose name ends in 1.
            _column = new DBColumn();
            _column._name = "DSR_DSNIDPlanowaniaImprez";
            _column._type = DBTypes.BIGINT;
            _column._friendly_name = "planowanie powiazane";
            _table.AddColumn(_column);

            // This method declares an index for DSR_RZNID but no foreign key.
            _column = new DBColumn();
            _column._name = "DSR_RZNID";
            _column._type = DBTypes.BIGINT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            // DSR_DataOtwarcia is the only date column set non-nullable. SMALLDATETIME stores time
            // to the minute, so 12:30:29 is kept as 12:30 while 12:30:30 becomes 12:31.
            _column._name = "DSR_DataOtwarcia";
            _column._type = DBTypes.SMALLDATETIME;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_CzasZamowienia";
            _column._type = DBTypes.SMALLDATETIME;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_CzasPrzygotowania";
            _column._type = DBTypes.SMALLDATETIME;
            _column._friendly_name = "Data przygotowania";
            _column._description = " Data określająca kiedy rachunek ma zostać przygotowany (w delivery)";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_CzasDostarczenia";
            _column._type = DBTypes.SMALLDATETIME;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_DataOstatniejObslugi";
            _column._type = DBTypes.SMALLDATETIME;
            _table.AddColumn(_column);

            // DSR_DataZamkniecia is the single field of IX_DSR_DataZamkniecia declared below.
            _column = new DBColumn();
            _column._name = "DSR_DataZamkniecia";
            _column._type = DBTypes.SMALLDATETIME;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_DataRozliczeniaRachunkuZKasjerem";
            _column._type = DBTypes.SMALLDATETIME;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_OpisDostawy";
            _column._type = DBTypes.NVARCHAR_250_;
            _table.AddColumn(_column);

            // DSR_Telefon is required, but unlike the required BIT flags further down it is given
            // no _default_value here.
            _column = new DBColumn();
            _column._name = "DSR_Telefon";
            _column._type = DBTypes.NVARCHAR_50_;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_NrPokojuHotelowego";
            _column._type = DBTypes.NVARCHAR_50_;
            _table.AddColumn(_column);

            // Of this table's columns, only DSR_StanWydruku sets _column_prefix.
            _column = new DBColumn();
            _column._name = "DSR_StanWydruku";
            _column._type = DBTypes.TINYINT;
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Stan zamowienia";
            _column._description = "Uzyty do kontrolowania stanu dostawy do klienta";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_IloscGosci";
            _column._type = DBTypes.DECIMAL_9_3_;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_WartoscUstalona";
            _column._type = DBTypes.DECIMAL_19_2_;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_KursWalutyWydruku";
            _column._type = DBTypes.DECIMAL_9_6_;
            _table.AddColumn(_column);

            // Every BIT flag from here on is non-nullable and uses the default expression ((0)).
            // An insert that leaves a flag out therefore stores 0 instead of breaking the non-null
            // rule.
            _column = new DBColumn();
            _column._name = "DSR_CzyRachunekNaWynos";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_CzyZaplacony";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_CzyRachunekZKontrolaSalda";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_CzyWyslane";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_IdentyfikatorTransakcji";
            _column._type = DBTypes.VARCHAR_100_;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_CzyZaliczka";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_CzyWykorzystanoZaliczke";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_CzyRachunekDoWziecia";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _column._friendly_name = "Rachunek";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "DSR_CzyRachunekUkryty";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _table.AddColumn(_column);

            // No foreign key is declared for DSR_FPLIDWymuszona in this method.
            _column = new DBColumn();
            _column._name = "DSR_FPLIDWymuszona";
            _column._type = DBTypes.TINYINT;
            _column._friendly_name = "Wymuszona forma płatności";
            _column._description = "Forma płatności, która zostanie wybrana na ekranie zaplat w POS";
            _table.AddColumn(_column);

            // This is a TINYINT state, not a flag, and it defaults to 0. Its friendly name spells
            // out what 1 and 2 mean, so 0 is the value of a row that has been marked neither way.
            _column = new DBColumn();
            _column._name = "DSR_DopisanyDoRachunkuHotelowego";
            _column._type = DBTypes.TINYINT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _column._friendly_name = "1 oznacza wyslany z restauracji 2 oznacza dopisany w recepcji";
            _table.AddColumn(_column);

            _column = new DBColumn();
            // DSR_Timestamp uses SQL Server's timestamp (rowversion) type, which the server sets
            // and changes on every insert and update. Application code cannot write it, and
            // comparing it shows whether a row changed after it was read.
            _column._name = "DSR_Timestamp";
            _column._type = DBTypes.TIMESTAMP;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            // Indexes refer to columns by name. The first argument of AddField is the field's
            // position within the key, starting at 1.
            DBIndex _key;

            _key = new DBIndex();
            _key._name = "IX_DSR_DataZamkniecia";
            // A fill factor of 75 leaves about a quarter of each leaf page empty when the index is
            // built or rebuilt, giving room for new entries before pages split.
            _key._index_fill_factor = 75;
            _key.AddField(1, "DSR_DataZamkniecia", false);
            _table.AddIndex(_key);

            _key = new DBIndex();
            _key._name = "IX_DSR_DSNID";
            _key._index_fill_factor = 75;
            _key.AddField(1, "DSR_DSNID", false);
            _table.AddIndex(_key);

            // This index and IX_DSR_RZNID set no _index_fill_factor, so they take DBIndex's
            // default.
            _key = new DBIndex();
            _key._name = "IX_DSR_DSNIDPlanowaniaImprez";
            _key.AddField(1, "DSR_DSNIDPlanowaniaImprez", false);
            _table.AddIndex(_key);

            _key = new DBIndex();
            _key._name = "IX_DSR_RZNID";
            _key.AddField(1, "DSR_RZNID", false);
            _table.AddIndex(_key);

            // The primary key is unique, clustered and a constraint on DSR_ID alone, so the
            // table's rows are stored in DSR_ID order. Its fill factor of 80 leaves about a fifth
            // of each leaf page free.
            _key = new DBIndex();
            _key._name = "PK_RAN_RAchunkiNaglowki";
            _key._is_unique = true;
            _key._is_primary_key = true;
            _key._is_clustered = true;
            _key._is_constraint = true;
            _key._index_fill_factor = 80;
            _key.AddField(1,"DSR_ID", false);
            _table.AddIndex(_key);

            DBCheckConstraint _chk_key;

            // Rejects any row in which either value is zero or negative. DSR_ID = 12 with
            // DSR_NrRachunku = 3 passes, while DSR_ID = 12 with DSR_NrRachunku = 0 fails. Both
            // columns are non-nullable, so the NULL case, which a check constraint would let
            // through, never arises.
            _chk_key = new DBCheckConstraint();
            _chk_key._name = "CK_DSR_IDINumerWiekszyOdZera";
            _chk_key._text = "([DSR_ID]>(0) AND [DSR_NrRachunku]>(0))";
            _table.AddCheckConstraint(_chk_key);

            // Each foreign key names its parent column in this table plus the table and column it
            // points to. SQL Server does not check a foreign key whose parent column holds NULL,
            // so only the non-nullable DSR_DSNID and DSR_OPRID are sure to match a referenced row.
            DBForeignKey _reference;

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_ADR_Adresy";
            _reference._parent_column = "DSR_ADRID";
            _reference._referenced_object = "ADR_Adresy";
            _reference._referenced_column = "ADR_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_CEN_Cenniki";
            _reference._parent_column = "DSR_CENID";
            _reference._referenced_object = "CEN_Cenniki";
            _reference._referenced_column = "CEN_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_DSN_DokumentySprzedazyNaglowki";
            _reference._parent_column = "DSR_DSNID";
            _reference._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            _reference._referenced_column = "DSN_ID";
            _table.AddForeignKey(_reference);

            // Several keys point at the same referenced table (DSN, FRB and OPR). The 1 and 2
            // suffixes keep their constraint names distinct, which SQL Server requires within a
            // schema.
            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_DSN_DokumentySprzedazyNaglowki1";
            _reference._parent_column = "DSR_DSNIDPlanowaniaImprez";
            _reference._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            _reference._referenced_column = "DSN_ID";
            _table.AddForeignKey(_reference);

            // Both FRB keys reference FRB_ID: the key without a suffix links
            // DSR_FRBIDFormyPlatnosci, and the key ending in 1 links DSR_FRBID.
            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_FRB_FormyRabatowania";
            _reference._parent_column = "DSR_FRBIDFormyPlatnosci";
            _reference._referenced_object = "FRB_FormyRabatowania";
            _reference._referenced_column = "FRB_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_FRB_FormyRabatowania1";
            _reference._parent_column = "DSR_FRBID";
            _reference._referenced_object = "FRB_FormyRabatowania";
            _reference._referenced_column = "FRB_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_KON_Kontrahenci";
            _reference._parent_column = "DSR_KONID";
            _reference._referenced_object = "KON_Kontrahenci";
            _reference._referenced_column = "KON_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_OBS_Obszary";
            _reference._parent_column = "DSR_OBSID";
            _reference._referenced_object = "OBS_Obszary";
            _reference._referenced_column = "OBS_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_OPR_Operatorzy";
            _reference._parent_column = "DSR_OPRID";
            _reference._referenced_object = "OPR_Operatorzy";
            _reference._referenced_column = "OPR_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_OPR_Operatorzy1";
            _reference._parent_column = "DSR_OPRIDKierowcy";
            _reference._referenced_object = "OPR_Operatorzy";
            _reference._referenced_column = "OPR_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_OPR_Operatorzy2";
            _reference._parent_column = "DSR_OPRIDRachunekWyslanyDlaKelnera";
            _reference._referenced_object = "OPR_Operatorzy";
            _reference._referenced_column = "OPR_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_SSG_StanowiskaSprzedazyGrupy";
            _reference._parent_column = "DSR_SSGID";
            _reference._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
            _reference._referenced_column = "SSG_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_SSP_StanowiskaSprzedazy";
            _reference._parent_column = "DSR_SSPID";
            _reference._referenced_object = "SSP_StanowiskaSprzedazy";
            _reference._referenced_column = "SSP_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_STO_Stoliki";
            _reference._parent_column = "DSR_STOID";
            _reference._referenced_object = "STO_Stoliki";
            _reference._referenced_column = "STO_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_TOR_TypyOtwarciaRachunku";
            _reference._parent_column = "DSR_TORID";
            _reference._referenced_object = "TOR_TypyOtwarciaRachunku";
            _reference._referenced_column = "TOR_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_TZR_TypyZamknieciaRachunku";
            _reference._parent_column = "DSR_TZRID";
            _reference._referenced_object = "TZR_TypyZamknieciaRachunku";
            _reference._referenced_column = "TZR_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_DSR_DokumentySprzedazyRachunki_WAL_Waluty";
            _reference._parent_column = "DSR_WALIDWydruku";
            _reference._referenced_object = "WAL_Waluty";
            _reference._referenced_column = "WAL_ID";
            _table.AddForeignKey(_reference);

            // The caller gets the filled table; nothing is cached between calls.
            return _table;
        }

    }
}
