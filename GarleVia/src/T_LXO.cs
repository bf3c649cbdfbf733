/*
 * Describes LXO_LokXOpr as a DBTable in which each record pairs one LOK_Lokale row with one
 * OPR_Operatorzy row, and both links are required. CreateTable adds four columns, a clustered
 * primary key on LXO_ID and a foreign key for each link column.
 */
using System.Windows.Forms;
using System.Xml.XPath;

namespace GarleVia
{
    public class T_LXO
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "LXO_LokXOpr";

			DBColumn column;
			
			column = new DBColumn();
			column._name = "LXO_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Indeks";
			column._description = "Identyfikator tabeli lokali przypisanych do operatora";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "LXO_LOKID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = "Lokal";
			column._description = " Lokal, do którego przypisany jest operator";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "LXO_OPRID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = "Operator";
			column._description = " Operator, do którego przypisany jest lokal";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "LXO_Timestamp";
			column._type = DBTypes.TIMESTAMP;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
            DBIndex index;
			
			index = new DBIndex();
			// The key covers LXO_ID alone, and no index spans LXO_LOKID and LXO_OPRID. This
			// definition therefore does not stop the same location–operator pair from being stored
			// twice.
			index._name = "PK_LXO_LokXOpr";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField( 1, "LXO_ID", false, false );
				
			table.AddIndex( index );
			
			DBCheckConstraint check;
			
			DBForeignKey fgKey;
			
			fgKey = new DBForeignKey();
			// These foreign key names start with FK_CD_; they are literal names, and nothing in
			// this method derives them.
			fgKey._name = "FK_CD_LXO_LokXOpr_LOK_Lokale";
			fgKey._parent_column = "LXO_LOKID";
			fgKey._referenced_object = "LOK_Lokale";
			fgKey._referenced_column = "LOK_ID";
			
			table.AddForeignKey( fgKey );
			
			fgKey = new DBForeignKey();
			fgKey._name = "FK_CD_LXO_LokXOpr_OPR_Operatorzy";
			fgKey._parent_column = "LXO_OPRID";
			fgKey._referenced_object = "OPR_Operatorzy";
			fgKey._referenced_column = "OPR_ID";
			
			table.AddForeignKey( fgKey );
			

            return table;
        }

    }
}
