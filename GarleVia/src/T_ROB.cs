/*
 * Builds the schema description of the ROB_RodzajeObiektowHotelowych table and returns it as a new
 * DBTable on each call. The table has two required columns, an INT id and an NVARCHAR(50) name,
 * and a clustered primary key on the id.
 */
namespace GarleVia
{ 
    public class T_ROB
    {
        public static DBTable CreateTable()
        {
	        DBTable table = new DBTable();
            table._Name = "ROB_RodzajeObiektowHotelowych";


            DBColumn column = new DBColumn();
		        column = new DBColumn(); 
			        column._name = "ROB_ID";
			        column._type = DBTypes.INT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "ROB_Nazwa";
			        column._type = DBTypes.NVARCHAR_50_;
			        column._is_nullable = false;
			        table.AddColumn(column);


            DBIndex index = new DBIndex();
	            index = new DBIndex(); 
		            index._name = "PK_ROB_RodzajeObiektowHotelowych";
		            index._is_unique = true;
		            index._is_primary_key = true;
		            index._is_clustered = true;
		            index._is_constraint = true;

                    // Position 1 makes ROB_ID the only key column of the primary key.
                    index.AddField(1, "ROB_ID", false, false);
                table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();

            DBForeignKey foreignKey = new DBForeignKey();

	        return table;
        }
    }
}
