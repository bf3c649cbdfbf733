/*
 * Builds the schema description of RXM_RecXMag, a table that pairs a recipe header with a
 * warehouse and a start date. Besides the clustered primary key, it declares two single-column
 * indexes on the reference columns and a unique composite index. It also adds two foreign keys and
 * returns a new DBTable from the static CreateTable.
 */
namespace GarleVia
{
    public class T_RXM
    {
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            dbTable._Name = "RXM_RecXMag";

            DBColumn dbColumn = new DBColumn();
            dbColumn = new DBColumn();
            dbColumn._name = "RXM_ID";
            dbColumn._type = DBTypes.INT;
            dbColumn._is_nullable = false;
            dbColumn._column_prefix = DBColumnPrefixes.HIDE;
            dbColumn._friendly_name = "Indeks";
            dbColumn._description = " Identyfikator tabeli wariantów receptur.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RXM_RENID";
            dbColumn._type = DBTypes.INT;
            dbColumn._is_nullable = false;
            dbColumn._friendly_name = "Receptura";
            dbColumn._description = " Wskazanie na recepturę.";
            dbTable.AddColumn(dbColumn);

            // RXM_MAGID keeps DBColumn's default nullability, while the recipe reference and the
            // start date are set non-nullable.
            dbColumn = new DBColumn();
            dbColumn._name = "RXM_MAGID";
            dbColumn._type = DBTypes.INT;
            dbColumn._friendly_name = "Magazyn";
            dbColumn._description = " Wskazanie na magazyn w którym obowiązuje wersja receptury.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RXM_OdDnia";
            dbColumn._type = DBTypes.SMALLDATETIME;
            dbColumn._is_nullable = false;
            dbColumn._friendly_name = "Od dnia";
            dbColumn._description = " Data obowiązywania receptury.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RXM_Timestamp";
            dbColumn._type = DBTypes.TIMESTAMP;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);


            DBIndex dbIndex = new DBIndex();
            dbIndex = new DBIndex();
            // These two lookup indexes set only a name and one field each, leaving _is_unique and
            // the other flags at their defaults.
            dbIndex._name = "IX_REN_MAGID";
            dbIndex.AddField(1, "RXM_MAGID", false, false);
            dbTable.AddIndex(dbIndex);

            dbIndex = new DBIndex();
            dbIndex._name = "IX_RXM_RENID";
            dbIndex.AddField(1, "RXM_RENID", false, false);
            dbTable.AddIndex(dbIndex);

            dbIndex = new DBIndex();
            dbIndex._name = "PK_RXM_RecXMag";
            dbIndex._is_unique = true;
            dbIndex._is_primary_key = true;
            dbIndex._is_clustered = true;
            dbIndex._is_constraint = true;
            dbIndex.AddField(1, "RXM_ID", false, false);
            dbTable.AddIndex(dbIndex);

            // RXM_Dodatkowy is unique over recipe, warehouse and start date, numbered 1 to 3 in
            // that order. For example, recipe 5 in warehouse 2 from a given day can exist only
            // once. The same pair with a later RXM_OdDnia is a new row, so one recipe can have
            // several dated versions per warehouse.
            dbIndex = new DBIndex();
            dbIndex._name = "RXM_Dodatkowy";
            dbIndex._is_unique = true;
            dbIndex.AddField(1, "RXM_RENID", false, false);
            dbIndex.AddField(2, "RXM_MAGID", false, false);
            dbIndex.AddField(3, "RXM_OdDnia", false, false);
            dbTable.AddIndex(dbIndex);

            DBCheckConstraint dbCheck = new DBCheckConstraint();
            DBForeignKey dbFKey = new DBForeignKey();
            dbFKey = new DBForeignKey();
            // The warehouse and recipe columns, each indexed above, are each backed by one foreign
            // key.
            dbFKey._name = "FK_CD_RXM_RecXMag_MAG_Magazyny";
            dbFKey._parent_column = "RXM_MAGID";
            dbFKey._referenced_object = "MAG_Magazyny";
            dbFKey._referenced_column = "MAG_ID";
            dbTable.AddForeignKey(dbFKey);

            dbFKey = new DBForeignKey();
            dbFKey._name = "FK_CD_RXM_RecXMag_REN_RecepturyNaglowki";
            dbFKey._parent_column = "RXM_RENID";
            dbFKey._referenced_object = "REN_RecepturyNaglowki";
            dbFKey._referenced_column = "REN_ID";
            dbTable.AddForeignKey(dbFKey);

            return dbTable;
        }

    }
}
