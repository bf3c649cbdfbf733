/*
 * Builds the DBTable description for SXF_SspXFpl, which pairs an SSP_StanowiskaSprzedazy row with
 * an FPL_FormyPlatnosci row. Each side is enforced by its own foreign key. Columns carry friendly
 * names and descriptions alongside their types, and CreateTable returns the filled object.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace GarleVia
{
    public class T_SXF
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "SXF_SspXFpl";

            DBColumn col = new DBColumn();            		
            col = new DBColumn();
			col._name = "SXF_ID";		
			col._type = DBTypes.INT;
					
			col._is_nullable = false;
			// The ID column gets the HIDE prefix together with the friendly name "<H>". No other
			// column in this table sets a prefix.
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "<H>";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXF_SSPID";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._friendly_name = "Stanowisko sprzedaży";
			col._description = "Identyfikator stanowiska sprzedaży, dla którego wykonuje się powiązanie. ";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXF_FPLID";		
			col._type = DBTypes.TINYINT;
			col._is_nullable = false;
			col._friendly_name = "Forma płatności";
			col._description = "Identyfikator formy płatności, dla którego wykonuje się powiązanie. ";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXF_Numer";		
			// TINYINT caps SXF_Numer at 255. This column also leaves _is_nullable unset, unlike
			// the other four.
			col._type = DBTypes.TINYINT;
					
			col._friendly_name = "Numer f.p. na kasie";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXF_Timestamp";		
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);			
			DBIndex inx = new DBIndex();                        
			inx = new DBIndex();
			inx._name = "PK_SXF_SspXFpl";
			inx._is_unique = true;
			inx._is_primary_key = true;
			inx._is_clustered = true;
			inx._is_constraint = true;			
			inx.AddField(1, "SXF_ID", false, false);
			table.AddIndex(inx);				
			inx = new DBIndex();
			// The key order is SXF_SSPID then SXF_FPLID, taken from ordinals 1 and 2. The index is
			// not marked unique, so the same pair may occur in several rows.
			inx._name = "SXF_SSPID_FPLID";		
			inx.AddField(1, "SXF_SSPID", false, false);
			inx.AddField(2, "SXF_FPLID", false, false);
			table.AddIndex(inx);		
						
			DBCheckConstraint cc = new DBCheckConstraint();
			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_CD_SXF_SspXFpl_FPL_FormyPlatnosci";
			fk._parent_column = "SXF_FPLID";
			fk._referenced_object = "FPL_FormyPlatnosci";
			fk._referenced_column = "FPL_ID";
			table.AddForeignKey(fk);			
			fk = new DBForeignKey();
			fk._name = "FK_CD_SXF_SspXFpl_SSP_StanowiskaSprzedazy";
			fk._parent_column = "SXF_SSPID";
			fk._referenced_object = "SSP_StanowiskaSprzedazy";
			fk._referenced_column = "SSP_ID";
			table.AddForeignKey(fk);
			
			return table;
		}
	}
}
