/*
 * Describes the RNN_RezerwacjeNadrzedne table as a DBTable object. CreateTable fills in eight
 * columns, a clustered primary key on RNN_ID and one foreign key from RNN_OPRID to OPR_Operatorzy,
 * then returns the finished description to its caller. Nothing is sent to a database here; the
 * method only builds and returns the object.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace GarleVia
{
    public class T_RNN
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "RNN_RezerwacjeNadrzedne";

            DBColumn col = new DBColumn();            		
            col = new DBColumn();
			col._name = "RNN_ID";		
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RNN_Nr";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RNN_Opis";		
			col._type = DBTypes.NVARCHAR_1000_;
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			// RNN_KONID is the only column in this table that never sets _is_nullable, so it keeps
			// whatever value a new DBColumn starts with.
			col._name = "RNN_KONID";		
			col._type = DBTypes.INT;
					
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RNN_DataUtworzenia";		
			col._type = DBTypes.SMALLDATETIME;
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RNN_OPRID";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RNN_CzyWyslane";		
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			// A SQL Server timestamp is a row version that the server fills in on each write, so
			// code inserting rows does not supply a value for it.
			col._name = "RNN_Timestamp";		
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);			
			DBIndex inx = new DBIndex();                        
			inx = new DBIndex();
			inx._name = "PK_RNN_RezerwacjeNadrzedne";
			inx._is_unique = true;
			inx._is_primary_key = true;
			inx._is_clustered = true;
			inx._is_constraint = true;			
			inx.AddField(1, "RNN_ID", false, false);
			table.AddIndex(inx);		
						
			DBCheckConstraint cc = new DBCheckConstraint();
			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_RNN_RezerwacjeNadrzedne_OPR_Operatorzy";
			fk._parent_column = "RNN_OPRID";
			fk._referenced_object = "OPR_Operatorzy";
			fk._referenced_column = "OPR_ID";
			table.AddForeignKey(fk);
			
			return table;
		}
	}
}
