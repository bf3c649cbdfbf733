/*
 * Describes the KOX_KontrahenciPowiazania table as a DBTable. It has an ID, two required links to
 * KON_Kontrahenci (KOX_KONIDGlowny and KOX_KONIDDodatkowy), a required text and a timestamp.
 * CreateTable adds the columns, then an index per link column, the clustered primary key, and one
 * foreign key per link column.
 */
using System.Windows.Forms;
using System.Xml.XPath;

namespace GarleVia
{
    public class T_KOX
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "KOX_KontrahenciPowiazania";

			DBColumn column;
			
			// No column here sets a friendly name, description or default; each is only name, type
			// and a non-null flag.
			column = new DBColumn();
			column._name = "KOX_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOX_KONIDGlowny";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOX_KONIDDodatkowy";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOX_OpisPowiazania";
			column._type = DBTypes.NVARCHAR_200_;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOX_Timestamp";
			column._type = DBTypes.TIMESTAMP;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
            DBIndex index;
			
			// Each link column gets its own single-column index. _is_unique is not set for these
			// two, unlike the primary key.
			index = new DBIndex();
			index._name = "IX_KOX_KONIDDodatkowy";
				
			index.AddField( 1, "KOX_KONIDDodatkowy", false, false );
				
			table.AddIndex( index );
			
			index = new DBIndex();
			index._name = "IX_KOX_KONIDGlowny";
				
			index.AddField( 1, "KOX_KONIDGlowny", false, false );
				
			table.AddIndex( index );
			
			index = new DBIndex();
			index._name = "PK_KOX_KontrahenciPowiazania";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField( 1, "KOX_ID", false, false );
				
			table.AddIndex( index );
			
			DBCheckConstraint check;
			
			DBForeignKey fgKey;
			
			fgKey = new DBForeignKey();
			// Both foreign keys target KON_Kontrahenci.KON_ID; the suffix 1 on the second keeps
			// the constraint names distinct.
			fgKey._name = "FK_KOX_KontrahenciPowiazania_KON_Kontrahenci";
			fgKey._parent_column = "KOX_KONIDDodatkowy";
			fgKey._referenced_object = "KON_Kontrahenci";
			fgKey._referenced_column = "KON_ID";
			
			table.AddForeignKey( fgKey );
			
			fgKey = new DBForeignKey();
			fgKey._name = "FK_KOX_KontrahenciPowiazania_KON_Kontrahenci1";
			fgKey._parent_column = "KOX_KONIDGlowny";
			fgKey._referenced_object = "KON_Kontrahenci";
			fgKey._referenced_column = "KON_ID";
			
			table.AddForeignKey( fgKey );
			

            return table;
        }

    }
}
