/*
 * Describes the RPC_RodzajePobytuCenniki table, which ties a ROP_RodzajePobytu row to a
 * CEN_Cenniki row together with a date. CreateTable adds five required columns to a new DBTable.
 * It then adds a lookup index on RPC_ROPID and a clustered primary key on RPC_ID. Last come one
 * foreign key per link column, so both referenced tables must exist before these keys can be
 * created.
 */
namespace GarleVia
{ 
    public class T_RPC
    {
        public static DBTable CreateTable()
        {
	        DBTable table = new DBTable();
            table._Name = "RPC_RodzajePobytuCenniki";


            DBColumn column = new DBColumn();
		        column = new DBColumn(); 
			        column._name = "RPC_ID";
			        column._type = DBTypes.INT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // Both link columns are non-nullable, so once the foreign keys below are in
			        // place each row must point at an existing stay kind and an existing price
			        // list.
			        column._name = "RPC_ROPID";
			        column._type = DBTypes.INT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RPC_CENID";
			        column._type = DBTypes.INT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // RPC_Data is required and has no default, so every insert must supply a date.
			        column._name = "RPC_Data";
			        column._type = DBTypes.SMALLDATETIME;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RPC_Timestamp";
			        column._type = DBTypes.TIMESTAMP;
			        column._is_nullable = false;
			        table.AddColumn(column);


            DBIndex index = new DBIndex();
	            index = new DBIndex(); 
		            // Only RPC_ROPID gets a secondary index here; lookups by RPC_CENID have no
		            // index of their own.
		            index._name = "IX_RPC_ROPID";

                    index.AddField(1, "RPC_ROPID", false, false);
                table.AddIndex(index);
	            index = new DBIndex(); 
		            index._name = "PK_RPC_RodzajePobytuCenniki";
		            index._is_unique = true;
		            index._is_primary_key = true;
		            index._is_clustered = true;
		            index._is_constraint = true;

                    index.AddField(1, "RPC_ID", false, false);
                table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();

            DBForeignKey foreignKey = new DBForeignKey();
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_RPC_RodzajePobytuCenniki_CEN_Cenniki";
		            foreignKey._parent_column = "RPC_CENID";
		            foreignKey._referenced_object = "CEN_Cenniki";
		            foreignKey._referenced_column = "CEN_ID";
                table.AddForeignKey(foreignKey);
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_RPC_RodzajePobytuCenniki_ROP_RodzajePobytu";
		            foreignKey._parent_column = "RPC_ROPID";
		            foreignKey._referenced_object = "ROP_RodzajePobytu";
		            foreignKey._referenced_column = "ROP_ID";
                table.AddForeignKey(foreignKey);

	        return table;
        }
    }
}
