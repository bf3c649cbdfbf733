/*
 * Builds the schema description of FXD_FvnXDsnDodatkowaDlaJadlospisow, a table whose rows each
 * pair one FVN_FakturyVATNaglowki row with one DSN_DokumentySprzedazyNaglowki row. CreateTable
 * adds five non-nullable columns, a unique index over the pair, the clustered primary key on
 * FXD_ID and one foreign key to each referenced table. It then returns the new DBTable.
 */
namespace GarleVia
{
    public class T_FXD
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();
            _table._Name = "FXD_FvnXDsnDodatkowaDlaJadlospisow";

            DBColumn _column;

            _column = new DBColumn();
            _column._name = "FXD_ID";
            _column._type = DBTypes.BIGINT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "FXD_FVNID";
            _column._type = DBTypes.BIGINT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "FXD_DSNID";
            _column._type = DBTypes.BIGINT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            // FXD_CzyWyslane is non-nullable but, unlike the BIT flags of the DSR table, sets no
            // _default_value here.
            _column = new DBColumn();
            _column._name = "FXD_CzyWyslane";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "FXD_Timestamp";
            _column._type = DBTypes.TIMESTAMP;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            DBIndex _key;

            // Unique over DSNID then FVNID: the pair DSNID 10 with FVNID 7 can exist only once,
            // while 10 with 8 is still allowed. Because DSNID is the leading field, the index also
            // serves lookups by DSNID alone.
            _key = new DBIndex();
            _key._name = "IX_FXD_FvnXDsnDodatkowaDlaJadlospisow";
            _key._is_unique = true;
            _key.AddField(1, "FXD_DSNID", false);
            _key.AddField(2, "FXD_FVNID", false);
            _table.AddIndex(_key);

            _key = new DBIndex();
            _key._name = "PK_FXD_FvnXDsnDodatkowaDlaJadlospisow";
            _key._is_unique = true;
            _key._is_primary_key = true;
            _key._is_clustered = true;
            _key._is_constraint = true;
            _key.AddField(1,"FXD_ID", false);
            _table.AddIndex(_key);

            DBForeignKey _reference;

            // Both parent columns are non-nullable, so every row must point at an existing DSN_ID
            // and an existing FVN_ID.
            _reference = new DBForeignKey();
            _reference._name = "FK_FXD_FvnXDsnDodatkowaDlaJadlospisow_DSN_DokumentySprzedazyNaglowki";
            _reference._parent_column = "FXD_DSNID";
            _reference._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            _reference._referenced_column = "DSN_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_FXD_FvnXDsnDodatkowaDlaJadlospisow_FVN_FakturyVATNaglowki";
            _reference._parent_column = "FXD_FVNID";
            _reference._referenced_object = "FVN_FakturyVATNaglowki";
            _reference._referenced_column = "FVN_ID";
            _table.AddForeignKey(_reference);

            return _table;
        }

    }
}
