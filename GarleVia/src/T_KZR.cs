/*
 * Describes the KZR_KontrahenciZgodyRodo table as a DBTable. It has a BIGINT key, required
 * KZR_KONID and KZR_ZGRID columns, a grant date with a default and an optional revocation date,
 * optional KZR_SKAID and KZR_OPRID, and a timestamp.
 */
using System.Windows.Forms;
using System.Xml.XPath;

namespace GarleVia
{
    public class T_KZR
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "KZR_KontrahenciZgodyRodo";

			DBColumn column;
			
			column = new DBColumn();
			// KZR_ID is BIGINT, like KZR_SKAID; the other ID columns here are INT.
			column._name = "KZR_ID";
			column._type = DBTypes.BIGINT;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KZR_KONID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KZR_ZGRID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KZR_DataUdzielenia";
			column._type = DBTypes.SMALLDATETIME;
			column._is_nullable = false;
			column._default_value = "(((2000)-(1))-(1))";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// Unlike KZR_DataUdzielenia, this date leaves _is_nullable and the default unset.
			column._name = "KZR_DataOdwolania";
			column._type = DBTypes.SMALLDATETIME;
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KZR_SKAID";
			column._type = DBTypes.BIGINT;
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KZR_OPRID";
			column._type = DBTypes.INT;
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KZR_Timestamp";
			column._type = DBTypes.TIMESTAMP;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
            DBIndex index;
			
			index = new DBIndex();
			// Only the clustered primary key on KZR_ID is registered. No foreign keys are added,
			// so KZR_KONID and the other ID columns are plain integers in this definition.
			index._name = "PK_KZR_KontrahenciZgodyRodo";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField( 1, "KZR_ID", false, false );
				
			table.AddIndex( index );
			
			DBCheckConstraint check;
			
			DBForeignKey fgKey;
			

            return table;
        }

    }
}
