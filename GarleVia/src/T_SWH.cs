/*
 * Describes SWH_SposobyWycenyHotel as a DBTable with a required TINYINT ID, a required name and a
 * clustered primary key on the ID. Nothing else is added before it is returned.
 */
namespace GarleVia {
    public class T_SWH
    {
        public static DBTable CreateTable() {
            DBTable tab = new DBTable();
            tab._Name = "SWH_SposobyWycenyHotel";
            DBColumn field = new DBColumn();

            field = new DBColumn();
            field._name = "SWH_ID";
            // TINYINT takes 0 to 255, so under this primary key the table can hold at most 256
            // rows.
            field._type = DBTypes.TINYINT;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SWH_Nazwa";
            field._type = DBTypes.NVARCHAR_50_;
            field._is_nullable = false;
            tab.AddColumn(field);

            DBIndex index = new DBIndex();

            index = new DBIndex();
            index._name = "PK_SWH_SposobyWycenyHotel";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "SWH_ID");
            tab.AddIndex(index);

            DBCheckConstraint cons = new DBCheckConstraint();



            DBForeignKey fk = new DBForeignKey();


            return tab;
        }
    }
}
