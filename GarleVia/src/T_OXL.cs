/*
 * Describes OXL_ObsXLok as a DBTable that links an OBS_Obszary area to a LOK_Lokale location. Each
 * row also holds an optional distance, a delivery article, several delivery amounts and two
 * channel flags. CreateTable adds the columns, a clustered primary key on OXL_ID and three foreign
 * keys: to the area, to the location, and from OXL_ARTIDDowozu to ART_Artykuly.
 */
using System.Windows.Forms;
using System.Xml.XPath;

namespace GarleVia
{
    public class T_OXL
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "OXL_ObsXLok";

			DBColumn column;
			
			column = new DBColumn();
			column._name = "OXL_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Indeks";
			column._description = "Identyfikator tabeli odległości obszarów od lokali.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OXL_OBSID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = "Obszar";
			column._description = "Identyfikator obszaru.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OXL_LOKID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = "Lokal";
			column._description = "Identyfikator lokalu.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// An INT column, so the kilometre distance in its description is held only as a whole
			// number; 2.5 km cannot be stored as such.
			column._name = "OXL_Odleglosc";
			column._type = DBTypes.INT;
			column._friendly_name = "Odległość";
			column._description = " Odległość (w km) obszaru od lokalu. ";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// Article used as the delivery charge item. The foreign key to ART_Artykuly.ART_ID at
			// the end checks it whenever it holds a value, since SQL Server foreign keys skip
			// nulls.
			column._name = "OXL_ARTIDDowozu";
			column._type = DBTypes.INT;
			column._friendly_name = "Artykuł dobonowany na wynos";
			column._description = "Artykuł dobonowany jako koszt dowozu na wynos";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// This amount and the three after it are DECIMAL(9,2): at most seven digits before the
			// point, e.g. 1234567.89.
			column._name = "OXL_KwotaDowozu";
			column._type = DBTypes.DECIMAL_9_2_;
			column._friendly_name = "Koszt dowozu";
			column._description = "Koszt dowozu przy sprzedaży z dostawą na wynos ";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// By their descriptions, the minimum and maximum bill amounts bound when the delivery
			// cost applies. No check constraint here keeps the minimum below the maximum, so
			// whoever writes the rows must keep that order.
			column._name = "OXL_MinimalnaKwotaRachunku";
			column._type = DBTypes.DECIMAL_9_2_;
			column._friendly_name = "Minimalna kwota rachunku";
			column._description = "Kwota rachunku do której nie naliczany jest koszt dowozu";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OXL_MaksymalnaKwotaRachunku";
			column._type = DBTypes.DECIMAL_9_2_;
			column._friendly_name = "Maksymalna kwota rachunku";
			column._description = "Kwota rachunku od której nie naliczany jest koszt dowozu";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OXL_KwotaDoRozliczeniaKierowcy";
			column._type = DBTypes.DECIMAL_9_2_;
			column._friendly_name = "Kwota rozlicz. kierowcy";
			column._description = "Kwota należna kierowcy przy sprzedaży z dostawą na wynos ";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// Both channel flags default to ((1)), so a row inserted without them applies to
			// S4HOnline and to other channels at once.
			column._name = "OXL_CzyS4HOnline";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			column._default_value = "((1))";
			column._friendly_name = "Kanał S4HOnline";
			column._description = "Flaga określa, że dany rekord (koszt dostawy i dostępność obszaru) dotyczy rachunków otwieranych przez S4HOnline ";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OXL_CzyDlaInnychKanalowSprzedazy";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			column._default_value = "((1))";
			column._friendly_name = "Inny kanał sprzedaży";
			column._description = "Flaga określa, że dany rekord (koszt dostawy i dostępność obszaru) dotyczy pozostałych kanałów sprzedaży, np telefonicznych";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OXL_Timestamp";
			column._type = DBTypes.TIMESTAMP;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
            DBIndex index;
			
			index = new DBIndex();
			index._name = "PK_OXL_ObsXLok";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField( 1, "OXL_ID", false, false );
				
			table.AddIndex( index );
			
			DBCheckConstraint check;
			
			DBForeignKey fgKey;
			
			fgKey = new DBForeignKey();
			// No index besides the primary key covers OXL_OBSID and OXL_LOKID, so the same
			// area–location pair may appear in several rows.
			fgKey._name = "FK_CD_OXL_ObsXLok_LOK_Lokale";
			fgKey._parent_column = "OXL_LOKID";
			fgKey._referenced_object = "LOK_Lokale";
			fgKey._referenced_column = "LOK_ID";
			
			table.AddForeignKey( fgKey );
			
			fgKey = new DBForeignKey();
			fgKey._name = "FK_CD_OXL_ObsXLok_OBS_Obszary";
			fgKey._parent_column = "OXL_OBSID";
			fgKey._referenced_object = "OBS_Obszary";
			fgKey._referenced_column = "OBS_ID";
			
			table.AddForeignKey( fgKey );
			
			fgKey = new DBForeignKey();
			fgKey._name = "FK_OXL_ObsXLok_ART_Artykuly";
			fgKey._parent_column = "OXL_ARTIDDowozu";
			fgKey._referenced_object = "ART_Artykuly";
			fgKey._referenced_column = "ART_ID";
			
			table.AddForeignKey( fgKey );
			

            return table;
        }

    }
}
