/*
 * Builds the DBTable for UST_Usterki with fifteen columns, a clustered primary key on UST_ID, and
 * four foreign keys added after the index. No column gets a friendly name or description, and
 * _is_nullable is set only where a column must be NOT NULL. Each foreign key links one local
 * column to the ID column of another table, so the database checks that reference whenever a row
 * is inserted or that column is updated.
 */
namespace GarleVia
{
    public class T_UST
    {
        public static GarleVia.DBTable CreateTable()
        {
            GarleVia.DBTable table = new GarleVia.DBTable();
            //
            // TABLE
            //
            table._Name = "UST_Usterki";
            //
            // COLUMNS
            //
            GarleVia.DBColumn col = new GarleVia.DBColumn();

            col = new GarleVia.DBColumn();
            col._name = "UST_ID";
            col._type = GarleVia.DBTypes.BIGINT;
            col._is_nullable = false;
            table.AddColumn(col);

            // UST_LOKID is NOT NULL and has a foreign key below, so every row must point at an
            // existing LOK_Lokale row.
            col = new GarleVia.DBColumn();
            col._name = "UST_LOKID";
            col._type = GarleVia.DBTypes.INT;
            col._is_nullable = false;
            table.AddColumn(col);

            // UST_ZASID and UST_PODID are nullable, and a NULL in either skips its foreign-key
            // check. A row can therefore point at a ZAS_Zasoby row, a POD_PomieszczeniaDodatkowe
            // row, both or neither.
            col = new GarleVia.DBColumn();
            col._name = "UST_ZASID";
            col._type = GarleVia.DBTypes.INT;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "UST_PODID";
            col._type = GarleVia.DBTypes.INT;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "UST_OPRIDZglaszajacego";
            col._type = GarleVia.DBTypes.INT;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "UST_Opis";
            col._type = GarleVia.DBTypes.NVARCHAR_1000_;
            col._is_nullable = false;
            table.AddColumn(col);

            // SMALLDATETIME holds minutes, not seconds, so this time and UST_CzasUsuniecia are
            // rounded to the nearest minute.
            col = new GarleVia.DBColumn();
            col._name = "UST_CzasZgloszenia";
            col._type = GarleVia.DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "UST_FVNID";
            col._type = GarleVia.DBTypes.BIGINT;
            table.AddColumn(col);

            // The removing operator and the removal time are nullable. UST_OPRIDUsuwajacego has no
            // foreign key, while UST_OPRIDZglaszajacego references OPR_Operatorzy.
            col = new GarleVia.DBColumn();
            col._name = "UST_OPRIDUsuwajacego";
            col._type = GarleVia.DBTypes.INT;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "UST_CzasUsuniecia";
            col._type = GarleVia.DBTypes.SMALLDATETIME;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "UST_Uwagi";
            col._type = GarleVia.DBTypes.NVARCHAR_1000_;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            // TINYINT limits UST_Rodzaj to 0 through 255. Rows inserted without it get the default
            // ((7)).
            col._name = "UST_Rodzaj";
            col._type = GarleVia.DBTypes.TINYINT;
            col._is_nullable = false;
            col._default_value = "((7))";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "UST_IDZinternetu";
            col._type = GarleVia.DBTypes.BIGINT;
            table.AddColumn(col);

            // UST_CzyWyslane is NOT NULL but has no default, so every insert must supply a value
            // for it.
            col = new GarleVia.DBColumn();
            col._name = "UST_CzyWyslane";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "UST_Timestamp";
            col._type = GarleVia.DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);


            //
            // INDEKSY
            //
            GarleVia.DBIndex idx = new GarleVia.DBIndex();

            idx = new GarleVia.DBIndex();
            idx._name = "PK_UST_Usterki";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "UST_ID", false, false);
            table.AddIndex(idx);


            //
            // CHECKS
            //
            GarleVia.DBCheckConstraint check = new GarleVia.DBCheckConstraint();


            //
            // FOREIGN KEY
            //
            GarleVia.DBForeignKey fk = new GarleVia.DBForeignKey();

            fk = new GarleVia.DBForeignKey();
            fk._name = "FK_UST_Usterki_LOK_Lokale";
            fk._parent_column = "UST_LOKID";
            fk._referenced_object = "LOK_Lokale";
            fk._referenced_column = "LOK_ID";
            table.AddForeignKey(fk);

            fk = new GarleVia.DBForeignKey();
            fk._name = "FK_UST_Usterki_OPR_Operatorzy";
            fk._parent_column = "UST_OPRIDZglaszajacego";
            fk._referenced_object = "OPR_Operatorzy";
            fk._referenced_column = "OPR_ID";
            table.AddForeignKey(fk);

            fk = new GarleVia.DBForeignKey();
            fk._name = "FK_UST_Usterki_POD_PomieszczeniaDodatkowe";
            fk._parent_column = "UST_PODID";
            fk._referenced_object = "POD_PomieszczeniaDodatkowe";
            fk._referenced_column = "POD_ID";
            table.AddForeignKey(fk);

            fk = new GarleVia.DBForeignKey();
            fk._name = "FK_UST_Usterki_ZAS_Zasoby";
            fk._parent_column = "UST_ZASID";
            fk._referenced_object = "ZAS_Zasoby";
            fk._referenced_column = "ZAS_ID";
            table.AddForeignKey(fk);


            return table;
        }
    }
}
