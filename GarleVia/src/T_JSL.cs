/*
 * Builds the schema description of JSL_JadlospisySzablonyLinijki. Its rows belong to a
 * JSN_JadlospisySzablonyNaglowki row and point at ART_Artykuly, POS_Posilki and ZDI_ZywienieDiety
 * rows, and through JSL_RENID at a REN_RecepturyNaglowki row. CreateTable adds the columns and a
 * four-field unique index that keeps JSL_NrPozycji unique within each JSL_JSNID, JSL_Dzien and
 * JSL_ZDIID combination. It also adds a plain index on JSL_JSNID, the clustered primary key and
 * five foreign keys, then returns the new DBTable.
 */
namespace GarleVia
{
    public class T_JSL
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();
            _table._Name = "JSL_JadlospisySzablonyLinijki";

            DBColumn _column;

            _column = new DBColumn();
            _column._name = "JSL_ID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "JSL_JSNID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            // JSL_Dzien is a required TINYINT that takes part in the unique index; this method
            // puts no range on it beyond what the type allows.
            _column = new DBColumn();
            _column._name = "JSL_Dzien";
            _column._type = DBTypes.TINYINT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            // JSL_ZDIID is SMALLINT and JSL_POSID is TINYINT. Each must keep the same type as the
            // ZDI_ID or POS_ID column its foreign key references.
            _column = new DBColumn();
            _column._name = "JSL_ZDIID";
            _column._type = DBTypes.SMALLINT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "JSL_POSID";
            _column._type = DBTypes.TINYINT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "JSL_ARTID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            // Apart from JSL_Wariant below, JSL_RENID is the only column that does not set
            // _is_nullable, so it keeps DBColumn's default.
            _column = new DBColumn();
            _column._name = "JSL_RENID";
            _column._type = DBTypes.INT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "JSL_NrPozycji";
            _column._type = DBTypes.SMALLINT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "JSL_Wariant";
            _column._type = DBTypes.TINYINT;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "JSL_ILosc";
            _column._type = DBTypes.DECIMAL_9_3_;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "JSL_Zawartosc";
            _column._type = DBTypes.DECIMAL_9_3_;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "JSL_Timestamp";
            _column._type = DBTypes.TIMESTAMP;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            DBIndex _key;

            // Unique over JSNID, Dzien, ZDIID and NrPozycji, in that order. For JSNID 3, day 1 and
            // ZDIID 2, position 5 can be used once, while position 5 on day 2 is allowed. Its fill
            // factor of 70 leaves about 30 percent of each leaf page free.
            _key = new DBIndex();
            _key._name = "JSL_IndexUnikalnyNumerPozycji";
            _key._is_unique = true;
            _key._index_fill_factor = 70;
            _key.AddField(1, "JSL_JSNID", false);
            _key.AddField(2, "JSL_Dzien", false);
            _key.AddField(3, "JSL_ZDIID", false);
            _key.AddField(4, "JSL_NrPozycji", false);
            _table.AddIndex(_key);

            // This index shares its name with the column it covers. It sets no _is_unique, so many
            // lines may share a JSNID, and its fill factor of 60 leaves about 40 percent of each
            // leaf page free.
            _key = new DBIndex();
            _key._name = "JSL_JSNID";
            _key._index_fill_factor = 60;
            _key.AddField(1, "JSL_JSNID", false);
            _table.AddIndex(_key);

            // The primary key sets no fill factor, so it takes DBIndex's default.
            _key = new DBIndex();
            _key._name = "PK_JSL_JadlospisySzablonyLinijki";
            _key._is_unique = true;
            _key._is_primary_key = true;
            _key._is_clustered = true;
            _key._is_constraint = true;
            _key.AddField(1,"JSL_ID", false);
            _table.AddIndex(_key);

            DBForeignKey _reference;

            // Every foreign key below has a non-nullable parent column except the one on
            // JSL_RENID.
            _reference = new DBForeignKey();
            _reference._name = "FK_JSL_JadlospisySzablonyLinijki_ART_Artykuly";
            _reference._parent_column = "JSL_ARTID";
            _reference._referenced_object = "ART_Artykuly";
            _reference._referenced_column = "ART_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_JSL_JadlospisySzablonyLinijki_JSL_JadlospisySzablonyLinijki";
            _reference._parent_column = "JSL_ZDIID";
            _reference._referenced_object = "ZDI_ZywienieDiety";
            _reference._referenced_column = "ZDI_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_JSL_JadlospisySzablonyLinijki_JSN_JadlospisySzablonyNaglowki";
            _reference._parent_column = "JSL_JSNID";
            _reference._referenced_object = "JSN_JadlospisySzablonyNaglowki";
            _reference._referenced_column = "JSN_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_JSL_JadlospisySzablonyLinijki_POS_Posilki";
            _reference._parent_column = "JSL_POSID";
            _reference._referenced_object = "POS_Posilki";
            _reference._referenced_column = "POS_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_JSL_JadlospisySzablonyLinijki_REN_RecepturyNaglowki";
            _reference._parent_column = "JSL_RENID";
            _reference._referenced_object = "REN_RecepturyNaglowki";
            _reference._referenced_column = "REN_ID";
            _table.AddForeignKey(_reference);

            return _table;
        }

    }
}
