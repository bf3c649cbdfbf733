/*
 * Describes the two-column SRT_SortowanieTypy table as a DBTable: SRT_ID as INT and SRT_Nazwa as
 * NVARCHAR_50_, both required. A clustered primary key on SRT_ID is built and added through
 * AddIndex before the table is returned.
 */
namespace GarleVia {
    public class T_SRT
    {
        public static DBTable CreateTable() {
            DBTable tab = new DBTable();
            tab._Name = "SRT_SortowanieTypy";
            DBColumn field = new DBColumn();

            field = new DBColumn();
            field._name = "SRT_ID";
            field._type = DBTypes.INT;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SRT_Nazwa";
            field._type = DBTypes.NVARCHAR_50_;
            field._is_nullable = false;
            tab.AddColumn(field);

            DBIndex index = new DBIndex();

            index = new DBIndex();
            // No other index or foreign key is added, so this key is the only constraint placed on
            // the table's rows.
            index._name = "PK_SRT_SortowanieTypy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "SRT_ID");
            tab.AddIndex(index);

            DBCheckConstraint cons = new DBCheckConstraint();



            DBForeignKey fk = new DBForeignKey();


            return tab;
        }
    }
}
