/*
 * Describes OHM_OfertyHoteloweMiedzynarodoweOpisy as a DBTable holding per-language text for rows
 * of OHN_OfertyHoteloweNaglowki. Each row links one header (OHM_OHNID) and one language
 * (OHM_JEZID) to a name, a description and an optional extended description. CreateTable adds the
 * columns, a clustered primary key on OHM_ID and two foreign keys for the links.
 */
using System.Windows.Forms;
using System.Xml.XPath;

namespace GarleVia
{
    public class T_OHM
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "OHM_OfertyHoteloweMiedzynarodoweOpisy";

			DBColumn column;
			
			column = new DBColumn();
			// Both ID columns are hidden and share the literal friendly name <H>.
			column._name = "OHM_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "<H>";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OHM_OHNID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "<H>";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// OHM_JEZID is a required TINYINT. Nothing in this definition makes the
			// header–language pair unique, so two descriptions in the same language for one header
			// are not rejected here.
			column._name = "OHM_JEZID";
			column._type = DBTypes.TINYINT;
			column._is_nullable = false;
			column._friendly_name = "Język";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OHM_Nazwa";
			column._type = DBTypes.NVARCHAR_50_;
			column._is_nullable = false;
			column._friendly_name = "Nazwa";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// Name and description are required, while OHM_OpisRozszerzony leaves _is_nullable
			// unset.
			column._name = "OHM_Opis";
			column._type = DBTypes.NVARCHAR_250_;
			column._is_nullable = false;
			column._friendly_name = "Opis";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OHM_OpisRozszerzony";
			column._type = DBTypes.NVARCHAR_1000_;
			column._friendly_name = "Opis rozszerzony";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OHM_Timestamp";
			column._type = DBTypes.TIMESTAMP;
			column._is_nullable = false;
			column._friendly_name = "Opis rozszerzony";
			
			table.AddColumn( column );
			
            DBIndex index;
			
			index = new DBIndex();
			index._name = "PK_OHM_OfertyHoteloweMiedzynarodoweOpisy";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField( 1, "OHM_ID", false, false );
				
			table.AddIndex( index );
			
			DBCheckConstraint check;
			
			DBForeignKey fgKey;
			
			fgKey = new DBForeignKey();
			fgKey._name = "FK_OHM_OfertyHoteloweMiedzynarodoweOpisy_JEZ_Jezyki";
			fgKey._parent_column = "OHM_JEZID";
			fgKey._referenced_object = "JEZ_Jezyki";
			fgKey._referenced_column = "JEZ_ID";
			
			table.AddForeignKey( fgKey );
			
			fgKey = new DBForeignKey();
			// Ties each description row to its header; once the constraint exists, an OHM_OHNID
			// with no matching OHN_ID is refused.
			fgKey._name = "FK_OHM_OfertyHoteloweMiedzynarodoweOpisy_OHN_OfertyHoteloweNaglowki";
			fgKey._parent_column = "OHM_OHNID";
			fgKey._referenced_object = "OHN_OfertyHoteloweNaglowki";
			fgKey._referenced_column = "OHN_ID";
			
			table.AddForeignKey( fgKey );
			

            return table;
        }

    }
}
