/*
 * Describes ZAL_Zalozenia as a DBTable keyed by ZAL_ID, each row carrying a year and month, a
 * planned turnover and a planned occupancy percentage. A row may optionally be tied to a location,
 * category and resource kind. Columns come first, then an index on ZAL_LOKID and the clustered
 * primary key, then three foreign keys whose names all start with FK_CD_.
 */
namespace GarleVia {
    public class T_ZAL
    {
        public static DBTable CreateTable() {
            DBTable tab = new DBTable();
            tab._Name = "ZAL_Zalozenia";
            DBColumn field = new DBColumn();

            field = new DBColumn();
            field._name = "ZAL_ID";
            field._type = DBTypes.INT;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            // The three link columns are nullable, so a row can leave any of them empty. When set,
            // they must match LOK_Lokale, KAT_Kategorie or ROZ_RodzajeZasobow.
            field._name = "ZAL_LOKID";
            field._type = DBTypes.INT;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "ZAL_KATID";
            field._type = DBTypes.INT;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "ZAL_ROZID";
            field._type = DBTypes.INT;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "ZAL_Rok";
            field._type = DBTypes.INT;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "ZAL_Miesiac";
            // The TINYINT type allows 0 to 255, and no check constraint is added to this table.
            field._type = DBTypes.TINYINT;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "ZAL_ZalozonyObrot";
            // DECIMAL_19_2_ keeps two decimal places for the planned turnover amount.
            field._type = DBTypes.DECIMAL_19_2_;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "ZAL_ZalozonyProcentOblozenia";
            // Four decimal places let a value such as 0.8525 be stored; the largest value is
            // 99999.9999.
            field._type = DBTypes.DECIMAL_9_4_;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "ZAL_Timestamp";
            // Nullable here, unlike the required timestamps in other tables.
            field._type = DBTypes.TIMESTAMP;
            tab.AddColumn(field);

            DBIndex index = new DBIndex();

            index = new DBIndex();
            // Only ZAL_LOKID gets a secondary index; ZAL_KATID and ZAL_ROZID have foreign keys but
            // no index here.
            index._name = "IX_ZAL_LOKID";
            index.AddField(1, "ZAL_LOKID");
            tab.AddIndex(index);

            index = new DBIndex();
            index._name = "PK_ZAL_Zalozenia";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "ZAL_ID");
            tab.AddIndex(index);

            DBCheckConstraint cons = new DBCheckConstraint();



            DBForeignKey fk = new DBForeignKey();

            fk = new DBForeignKey();
            fk._name = "FK_CD_ZAL_Zalozenia_KAT_Kategorie";
            fk._parent_column = "ZAL_KATID";
            fk._referenced_object = "KAT_Kategorie";
            fk._referenced_column = "KAT_ID";
            tab.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_CD_ZAL_Zalozenia_LOK_Lokale";
            fk._parent_column = "ZAL_LOKID";
            fk._referenced_object = "LOK_Lokale";
            fk._referenced_column = "LOK_ID";
            tab.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_CD_ZAL_Zalozenia_ROZ_RodzajeZasobow";
            fk._parent_column = "ZAL_ROZID";
            fk._referenced_object = "ROZ_RodzajeZasobow";
            fk._referenced_column = "ROZ_ID";
            tab.AddForeignKey(fk);


            return tab;
        }
    }
}
