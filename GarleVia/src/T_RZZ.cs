/*
 * Builds the in-memory description of the RZZ_RezerwacjeZalaczniki table. It has eight
 * non-nullable columns, a non-unique index and a clustered primary key, plus a foreign key that
 * ties each row to RZN_RezerwacjeNaglowki through RZZ_RZNID. CreateTable returns the DBTable it
 * filled and opens no connection itself.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace GarleVia
{
    public class T_RZZ
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "RZZ_RezerwacjeZalaczniki";

            DBColumn col = new DBColumn();            		
            col = new DBColumn();
			col._name = "RZZ_ID";		
			col._type = DBTypes.BIGINT;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RZZ_RZNID";		
			col._type = DBTypes.BIGINT;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RZZ_NazwaPliku";		
			col._type = DBTypes.NVARCHAR_1000_;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			// The file content is held in a VARBINARY column declared non-nullable, so every row
			// must carry a byte value, even if that value has zero length.
			col._name = "RZZ_Zalacznik";		
			col._type = DBTypes.VARBINARY;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RZZ_Opis";		
			col._type = DBTypes.NVARCHAR_1000_;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			// SMALLDATETIME keeps minutes only, so seconds are rounded to the nearest minute when
			// a value is stored.
			col._name = "RZZ_CzasDodano";		
			col._type = DBTypes.SMALLDATETIME;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RZZ_CzyWyslane";		
			col._type = DBTypes.BIT;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RZZ_Timestamp";		
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);			
			DBIndex inx = new DBIndex();            
			inx = new DBIndex();
			// IX_RZZ_RZNID is not marked unique, so many rows may share one RZZ_RZNID value. It
			// indexes the same column that the foreign key below points from.
			inx._name = "IX_RZZ_RZNID";					
			inx.AddField(1, "RZZ_RZNID", false, false);
			table.AddIndex(inx);				
			inx = new DBIndex();
			inx._name = "PK_RZZ_RezerwacjeZalaczniki";
			inx._is_unique = true;
			inx._is_primary_key = true;
			inx._is_clustered = true;
			inx._is_constraint = true;			
			inx.AddField(1, "RZZ_ID", false, false);
			table.AddIndex(inx);		
						
			DBCheckConstraint cc = new DBCheckConstraint();
			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_RZZ_RezerwacjeZalaczniki_RZN_RezerwacjeNaglowki";
			fk._parent_column = "RZZ_RZNID";
			fk._referenced_object = "RZN_RezerwacjeNaglowki";
			fk._referenced_column = "RZN_ID";
			table.AddForeignKey(fk);
			
			return table;
		}
	}
}
