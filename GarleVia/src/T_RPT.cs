/*
 * Describes the RPT_RozliczenieProdukcjiTransfery table. Each row hangs off a
 * RPL_RozliczenieProdukcjiLinijki line and names a MAG_Magazyny warehouse, a quantity and a
 * receipt flag. CreateTable adds eight columns, a clustered primary key on the BIGINT RPT_ID, and
 * foreign keys for the line and the warehouse. RPT_DMLID is the only column whose nullability is
 * left at the DBColumn default, and it gets no foreign key here.
 */
namespace GarleVia
{ 
    public class T_RPT
    {
        public static DBTable CreateTable()
        {
	        DBTable table = new DBTable();
            table._Name = "RPT_RozliczenieProdukcjiTransfery";


            DBColumn column = new DBColumn();
		        column = new DBColumn(); 
			        column._name = "RPT_ID";
			        column._type = DBTypes.BIGINT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // The foreign key below needs RPL_ID to have this same BIGINT type, since SQL
			        // Server only links columns of matching type.
			        column._name = "RPT_RPLID";
			        column._type = DBTypes.BIGINT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RPT_CzyPrzyjecie";
			        column._type = DBTypes.BIT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RPT_MAGID";
			        column._type = DBTypes.INT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // DECIMAL(9,3) keeps three decimals and six integer digits, so the largest
			        // quantity is 999999.999, and 1.5 is stored as 1.500.
			        column._name = "RPT_Ilosc";
			        column._type = DBTypes.DECIMAL_9_3_;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RPT_DMLID";
			        column._type = DBTypes.BIGINT;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RPT_Timestamp";
			        column._type = DBTypes.TIMESTAMP;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // RPT_CzyWyslane is non-nullable and gets no default here, so every insert
			        // must supply it.
			        column._name = "RPT_CzyWyslane";
			        column._type = DBTypes.BIT;
			        column._is_nullable = false;
			        table.AddColumn(column);


            DBIndex index = new DBIndex();
	            index = new DBIndex(); 
		            index._name = "PK_RPT_RozliczenieProdukcjiTransfery";
		            index._is_unique = true;
		            index._is_primary_key = true;
		            index._is_clustered = true;
		            index._is_constraint = true;

                    index.AddField(1, "RPT_ID", false, false);
                table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();

            DBForeignKey foreignKey = new DBForeignKey();
	            // RPT_MAGID is required, so each row must name a warehouse that exists in
	            // MAG_Magazyny.
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_RPT_RozliczenieProdukcjiTransfery_MAG_Magazyny";
		            foreignKey._parent_column = "RPT_MAGID";
		            foreignKey._referenced_object = "MAG_Magazyny";
		            foreignKey._referenced_column = "MAG_ID";
                table.AddForeignKey(foreignKey);
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_RPT_RozliczenieProdukcjiTransfery_RPL_RozliczenieProdukcjiLinijki";
		            foreignKey._parent_column = "RPT_RPLID";
		            foreignKey._referenced_object = "RPL_RozliczenieProdukcjiLinijki";
		            foreignKey._referenced_column = "RPL_ID";
                table.AddForeignKey(foreignKey);

	        return table;
        }
    }
}
