/*
 * Describes LOW_LokaleWyposazenie as a DBTable. Each row belongs to one LOK_Lokale row through
 * LOW_LOKID and holds a name, two TINYINT position fields for the KT1 summary, two counts and a
 * timestamp. CreateTable adds the columns in order, then a clustered primary key on LOW_ID and the
 * foreign key from LOW_LOKID to LOK_Lokale.LOK_ID.
 */
using System.Windows.Forms;
using System.Xml.XPath;

namespace GarleVia
{
    public class T_LOW
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "LOW_LokaleWyposazenie";

			DBColumn column;
			
			column = new DBColumn();
			column._name = "LOW_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "ID Rekordu";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "LOW_LOKID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = "Lokal";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "LOW_Nazwa";
			column._type = DBTypes.NVARCHAR_50_;
			column._is_nullable = false;
			column._friendly_name = "Nazwa";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// TINYINT holds 0–255 in SQL Server, so department and position numbers above 255
			// cannot be stored. Both are required with no default.
			column._name = "LOW_DzialKT1";
			column._type = DBTypes.TINYINT;
			column._is_nullable = false;
			column._friendly_name = "Dział w zestawieniu KT1";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "LOW_PozycjaKT1";
			column._type = DBTypes.TINYINT;
			column._is_nullable = false;
			column._friendly_name = "Pozycja w zestawieniu KT1";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// LOW_Ilosc is required with no default, while LOW_IloscMiejsc defaults to ((0)). An
			// insert may therefore leave out only the seat count.
			column._name = "LOW_Ilosc";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = "Ilość";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "LOW_IloscMiejsc";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._default_value = "((0))";
			column._friendly_name = "Ilość miejsc";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// The timestamp is hidden like LOW_ID, and its friendly name is the literal text with
			// a leading space.
			column._name = "LOW_Timestamp";
			column._type = DBTypes.TIMESTAMP;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = " Timestamp";
			
			table.AddColumn( column );
			
            DBIndex index;
			
			index = new DBIndex();
			index._name = "PK_LOW_LokaleWyposazenie";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField( 1, "LOW_ID", false, false );
				
			table.AddIndex( index );
			
			DBCheckConstraint check;
			
			DBForeignKey fgKey;
			
			fgKey = new DBForeignKey();
			fgKey._name = "FK_LOW_LokaleWyposazenie_LOK_Lokale";
			fgKey._parent_column = "LOW_LOKID";
			fgKey._referenced_object = "LOK_Lokale";
			fgKey._referenced_column = "LOK_ID";
			
			table.AddForeignKey( fgKey );
			

            return table;
        }

    }
}
