/*
 * Describes the STS_StolikiStatusy table for its caller. It has four columns, a unique index on
 * STS_STOID, a clustered primary key on STS_ID and a foreign key from STS_STOID to STO_Stoliki.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace GarleVia
{
    public class T_STS
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "STS_StolikiStatusy";

            DBColumn col = new DBColumn();            		
            col = new DBColumn();
			col._name = "STS_ID";		
			col._type = DBTypes.INT;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "STS_STOID";		
			col._type = DBTypes.INT;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "STS_Status";		
			// TINYINT holds 0 to 255, so any status code stored here must fit that range.
			col._type = DBTypes.TINYINT;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "STS_Timestamp";		
			col._type = DBTypes.TIMESTAMP;
			table.AddColumn(col);			
			DBIndex inx = new DBIndex();            
			inx = new DBIndex();
			inx._name = "IX_STS_STOID";					
			inx.AddField(1, "STS_STOID", false, false);
			// Marking this index unique limits the table to one row per STS_STOID value, so a
			// second status row for the same value would be rejected.
			inx._is_unique = true;
			table.AddIndex(inx);				
			inx = new DBIndex();
			inx._name = "PK_STS_StolikiStatusy";
			inx._is_unique = true;
			inx._is_primary_key = true;
			inx._is_clustered = true;
			inx._is_constraint = true;			
			inx.AddField(1, "STS_ID", false, false);
			table.AddIndex(inx);		
						
			DBCheckConstraint cc = new DBCheckConstraint();
			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_STS_StolikiStatusy_STO_Stoliki";
			fk._parent_column = "STS_STOID";
			fk._referenced_object = "STO_Stoliki";
			fk._referenced_column = "STO_ID";
			table.AddForeignKey(fk);
			
			return table;
		}
	}
}
