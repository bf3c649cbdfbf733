/*
 * Builds the schema description of the street list. CreateTable fills a new DBTable with seven
 * columns, adds a lookup index on the area link and a clustered primary key on ULI_ID, then adds a
 * foreign key to OBS_Obszary, and returns the table. Only the notes and description columns may be
 * NULL.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace GarleVia
{
    /// <summary>
    /// Describes the ULI_Ulice street list; every street must belong to an area in OBS_Obszary.
    /// </summary>
    public class T_ULI
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "ULI_Ulice";

            DBColumn col = new DBColumn();            		
            col = new DBColumn();
			col._name = "ULI_ID";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "Indeks";
			col._description = "Identyfikator tabeli spisu ulic.";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ULI_Skrot";		
			// NCHAR(10) is fixed length, so shorter values come back padded with spaces.
			col._type = DBTypes.NCHAR_10_;
			col._is_nullable = false;
			col._friendly_name = "Skrót";
			col._description = "Skrót nazwy ulicy.";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ULI_Nazwa";		
			col._type = DBTypes.NVARCHAR_50_;
			col._is_nullable = false;
			col._friendly_name = "Nazwa ulicy ";
			col._description = "Nazwa ulicy.";
			table.AddColumn(col);			
			col = new DBColumn();
			// Not nullable, so the area check added at the end of the method applies to every row,
			// not only to the rows where the column is filled.
			col._name = "ULI_OBSID";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._friendly_name = "Obszar";
			col._description = "Identyfikator obszaru do którego należy dana ulica.";
			table.AddColumn(col);			
			col = new DBColumn();
			// NVARCHAR(50), so a note is limited to 50 characters, while ULI_Opis below allows up
			// to 1000.
			col._name = "ULI_Uwagi";		
			col._type = DBTypes.NVARCHAR_50_;
			col._friendly_name = "Uwagi";
			col._description = " Uwagi dotyczące ulicy (np. od numeru do numeru, tylko parzyste)";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ULI_Opis";		
			col._type = DBTypes.NVARCHAR_1000_;
			col._friendly_name = "Opis";
			col._description = "Opis ulicy.";
			table.AddColumn(col);			
			col = new DBColumn();
			// Rowversion column that the server sets on each insert and update; callers do not
			// supply it.
			col._name = "ULI_Timestamp";		
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);			
			DBIndex inx = new DBIndex();            
			inx = new DBIndex();
			// Indexes the area foreign key so that listing the streets of one area does not scan
			// the whole table.
			inx._name = "IX_ULI_OBSID";					
			inx.AddField(1, "ULI_OBSID", false, false);
			table.AddIndex(inx);				
			// Clustered primary key on ULI_ID. With IX_ULI_OBSID as well the table has two
			// indexes, and neither of them keeps street names unique.
			inx = new DBIndex();
			inx._name = "PK_ULI_Ulice";
			inx._is_unique = true;
			inx._is_primary_key = true;
			inx._is_clustered = true;
			inx._is_constraint = true;			
			inx.AddField(1, "ULI_ID", false, false);
			table.AddIndex(inx);		
						
			DBCheckConstraint cc = new DBCheckConstraint();
			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_ULI_Ulice_OBS_Obszary";
			fk._parent_column = "ULI_OBSID";
			fk._referenced_object = "OBS_Obszary";
			fk._referenced_column = "OBS_ID";
			table.AddForeignKey(fk);
			
			return table;
		}
	}
}
